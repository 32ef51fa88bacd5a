// The host: it plays the part of Unity's player and of the scene files, which aren't here. It builds
// each scene from the game's classes, wiring their public fields as a scene file would, runs a frame
// after each command, and reads: scene NAME, show, click N, quit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Root of the Start scene's objects, held apart from scene so Shown lists it first even after
    /// Build has cleared scene for a later scene.
    /// </summary>
    static GameObject boot;
    /// <summary>
    /// Roots made by the current Build through New with a null parent. This includes the inactive
    /// Prefabs root, which Walk then skips.
    /// </summary>
    static List<GameObject> scene = new List<GameObject>();

    /// <summary>
    /// Builds the first scene and prints it, then runs one command per input line until
    /// Application.Quit sets the flag or input ends; whatever Command returns is printed, which is
    /// empty except for show and unknown words.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.Write(Show());
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Command(line));
        }
    }

    /// <summary>
    /// Registers the scene names and Build with PlayerLoop before the first load, because LoadLevel
    /// calls build for every load. It destroys a boot root left by an earlier Start, clears the
    /// quit flag, loads Start and runs one frame. In that frame GameStart's Start loads Main, and
    /// Frame keeps starting new behaviours until none are fresh, so Main is running once this
    /// returns.
    /// </summary>
    public static void Start()
    {
        PlayerLoop.scenes = new[] { "Start", "Main", "Select", "Store" };
        PlayerLoop.build = Build;
        if (boot != null)
        {
            // The stub's == treats a destroyed object as null, so this runs only while the earlier
            // boot root is still alive.
            Object.Destroy(boot);
        }
        Application.quit = false;
        Application.LoadLevel("Start");
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Splits at single spaces and uses the first word and, for scene and click, the second. A
    /// missing second word throws, and so do a non-numeric N or one outside the list. Each known
    /// command is followed by one frame, so Start, Update and coroutines react to it before show
    /// reads the state.
    /// </summary>
    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ');
        if (words[0] == "scene")
        {
            Application.LoadLevel(words[1]);
        }
        else if (words[0] == "click")
        {
            // N indexes the list as show numbered it, but Shown is recomputed here, so it matches
            // only if nothing changed since the last show.
            Click(Shown()[int.Parse(words[1])]);
        }
        else if (words[0] == "quit")
        {
            Application.Quit();
        }
        else if (words[0] != "show")
        {
            // An empty line also lands here, since Split gives it one empty word; no frame runs.
            return "commands: scene Main|Select|Store, show, click N, quit\n";
        }
        PlayerLoop.Frame();
        return words[0] == "show" ? Show() : "";
    }

    // A button's click, a toggle's flip.
    public static void Click(GameObject g)
    {
        UIToggle toggle = g.GetComponent<UIToggle>();
        if (g.GetComponent<UIButton>())
        {
            EventDelegate.Execute(g.GetComponent<UIButton>().onClick);
        }
        if (toggle)
        {
            toggle.value = !toggle.value;
        }
    }

    // Each active object, in the order that show numbers them.
    public static List<GameObject> Shown()
    {
        List<GameObject> list = new List<GameObject>();
        // Boot comes first, then each scene root in creation order, depth first. Distinct matters
        // while the Start scene is current, because New also put boot into scene.
        foreach (GameObject g in new[] { boot }.Concat(scene).Distinct())
        {
            Walk(g, list);
        }
        return list;
    }

    static void Walk(GameObject g, List<GameObject> list)
    {
        // An inactive object hides its whole subtree, so the prefab templates and hidden labels
        // never get a number.
        if (g && g.activeSelf)
        {
            list.Add(g);
            for (int i = 0; i < g.transform.childCount; i++)
            {
                Walk(g.transform.GetChild(i).gameObject, list);
            }
        }
    }

    /// <summary>
    /// Writes one line per object from Shown: index and name, then the parts present. These are
    /// quoted label text, sprite name, texture name (only when mainTexture is set), [on] or [off]
    /// for a toggle, and [click] for a button; a plain button named yes might read 3 yes [click].
    /// </summary>
    static string Show()
    {
        StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        List<GameObject> list = Shown();
        for (int i = 0; i < list.Count; i++)
        {
            UILabel label = list[i].GetComponent<UILabel>();
            UISprite sprite = list[i].GetComponent<UISprite>();
            UITexture texture = list[i].GetComponent<UITexture>();
            UIToggle toggle = list[i].GetComponent<UIToggle>();
            s.AppendLine(i + " " + list[i].name + (label ? " \"" + label.text + "\"" : "") + (sprite ? " sprite:" + sprite.spriteName : "")
                + (texture && texture.mainTexture ? " texture:" + texture.mainTexture.name : "")
                + (toggle ? (toggle.value ? " [on]" : " [off]") : "") + (list[i].GetComponent<UIButton>() ? " [click]" : ""));
        }
        return s.ToString();
    }

    /// <summary>
    /// Called by Application.LoadLevel after it has destroyed every root not kept. It wires public
    /// fields by hand before the frame in which the new behaviours' Awake and Start run; an unknown
    /// name builds nothing.
    /// </summary>
    static void Build(string name)
    {
        scene.Clear();
        if (name == "Start")
        {
            boot = New("Start", null);
            boot.AddComponent<DontDestroyOnLoadScene>();
            SoundManager sound = boot.AddComponent<SoundManager>();
            // PlayOneShot(0) plays the clip named click and PlayOneShot(1) the one named buy; any
            // other index is out of range.
            sound.audioSource = boot.AddComponent<AudioSource>();
            sound.clips = new[] { new AudioClip { name = "click" }, new AudioClip { name = "buy" } };
            // The loading label starts hidden until OpenWwwLoad shows it.
            boot.AddComponent<FloatingWindowManager>().wwwLoad = Label("wwwLoad", boot.transform, "加载中…", false);
            // Added last, yet every behaviour on boot gets Awake before any Start in the first
            // frame, so SoundManager.instance is set when GameStart.Start uses it.
            boot.AddComponent<GameStart>();
        }
        else if (name == "Main")
        {
            AllUnLock unlock = Add<AllUnLock>("AllUnLock", null);
            // Each name is both a child's name and an AllUnLock method; CreateDelegate binds it as
            // a parameterless callback and throws if no such method exists.
            foreach (string method in new[] { "OnXiaoguanUnLock", "OnHeroUnLock", "OnModeUnLock", "OnKeyLock" })
            {
                EventDelegate.Add(Add<UIButton>(method, unlock.transform).onClick, (EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback), unlock, method));
            }
            ChangeUser change = Add<ChangeUser>("ChangeUser", null);
            // The warning label starts active and holds yes and no as children, so hiding it hides
            // both buttons.
            change.warning = Label("warning", change.transform, "删除存档，更换用户？", true);
            change.yes = Add<UIButton>("yes", change.warning.transform);
            change.no = Add<UIButton>("no", change.warning.transform);
        }
        else if (name == "Select")
        {
            Transform prefabs = Prefabs();
            UIScrollView view = Add<UIScrollView>("ScrollView", null);
            // Named from the current level id, e.g. Level0 for nowLevelId 0, with twelve slots
            // below it at x = 0 to 11.
            SelectSceneController level = Add<SelectSceneController>("Level" + ParameterManager.nowLevelId, view.transform);
            level.levelNum = ParameterManager.nowLevelId;
            for (int i = 0; i < 12; i++)
            {
                New("Slot" + i, level.transform).transform.localPosition = new Vector3(i, 0, 0);
            }
            // Templates built under the inactive Prefabs root are neither listed nor started
            // themselves.
            level.selectButton = Wired<SelectSceneButton>("StageButton", prefabs).gameObject;
            level.lockButton = Sprite("LockButton", prefabs, "Lock").gameObject;
            level.playerImage = Sprite("Player", view.transform, "Player").transform;
        }
        else if (name == "Store")
        {
            Transform prefabs = Prefabs();
            StoreManager store = Wired<StoreManager>("Store", null);
            // Needs Wired to have run first, since Wired gave store.scrollView its own child
            // object to hang grid under.
            store.grid = New("grid", store.scrollView.transform).transform;
            // Hidden at first; StoreManager hands it to each item button.
            store.warning = Label("warning", store.transform, "最多选择两种道具", false);
            store.goldButton = Wired<GoldButton>("GoldButton", prefabs).gameObject;
            HeroButton hero = Wired<HeroButton>("HeroButton", prefabs);
            hero.qidai = Label("qidai", hero.transform, "敬请期待", false);
            store.heroButton = hero.gameObject;
            store.ringButton = Wired<RingButton>("RingButton", prefabs).gameObject;
            store.giftButton = Wired<GiftButton>("GiftButton", prefabs).gameObject;
            // The gift template also carries a RingButton, because StoreManager's Start calls
            // SetValue on both parts of each gift copy.
            Wire(store.giftButton.AddComponent<RingButton>());
            store.itemButton = Wired<ItemButton>("ItemButton", prefabs).gameObject;
            Wired<PhysicalValueManager>("PhysicalValue", null);
        }
    }

    /// <summary>
    /// A null parent makes g a scene root and records it in scene; otherwise it only joins the
    /// parent, so scene holds roots only.
    /// </summary>
    static GameObject New(string name, Transform parent)
    {
        GameObject g = new GameObject(name);
        if (parent == null)
        {
            scene.Add(g);
        }
        else
        {
            g.transform.parent = parent;
        }
        return g;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return New(name, parent).AddComponent<T>();
    }

    static GameObject Label(string name, Transform parent, string text, bool active)
    {
        UILabel label = Add<UILabel>(name, parent);
        label.text = text;
        label.gameObject.SetActive(active);
        return label.gameObject;
    }

    static UISprite Sprite(string name, Transform parent, string sprite)
    {
        UISprite s = Add<UISprite>(name, parent);
        s.spriteName = sprite;
        return s;
    }

    // Prefabs live under an inactive root, as assets do.
    static Transform Prefabs()
    {
        // Select and Store each make a fresh one, and the next load destroys it with the other
        // roots.
        GameObject prefabs = New("Prefabs", null);
        prefabs.SetActive(false);
        return prefabs.transform;
    }

    static T Wired<T>(string name, Transform parent) where T : Component
    {
        T c = Add<T>(name, parent);
        Wire(c);
        return c;
    }

    // Each public NGUI field gets a child of its own, named after the field.
    static void Wire(Component c)
    {
        // Matches on the type name's prefix, so every public field whose type name starts with UI
        // is filled, overwriting any earlier value; other fields are left for Build to set.
        foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType.Name.StartsWith("UI")))
        {
            f.SetValue(c, New(f.Name, c.transform).AddComponent(f.FieldType));
        }
    }
}
