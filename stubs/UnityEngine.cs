// Stand-in for the Unity engine: only the members the game's scripts call, and PlayerLoop,
// which runs one frame the way Unity's player does. Unity itself can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;
    internal static List<GameObject> roots = new List<GameObject>();
    internal static HashSet<GameObject> kept = new HashSet<GameObject>();

    /// <summary>
    /// Unity destroys at the end of the frame and also accepts components; this stub takes only a
    /// GameObject and marks it and its children destroyed at once.
    /// </summary>
    public static void Destroy(Object o)
    {
        GameObject g = (GameObject)o;
        g.transform.parent = null;
        roots.Remove(g);
        foreach (GameObject x in Tree(g))
        {
            x.destroyed = true;
            x.components.ForEach(c => c.destroyed = true);
        }
    }

    public static Object Instantiate(Object original)
    {
        GameObject go = (GameObject)original;
        Dictionary<Object, Object> map = new Dictionary<Object, Object>();
        GameObject copy = Clone(go, null, map);
        copy.name = go.name + "(Clone)";
        foreach (KeyValuePair<Object, Object> pair in map)
        {
            if (pair.Key is Component && !(pair.Key is Transform))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
        }
        return copy;
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        // The rotation is ignored here; Unity applies it.
        GameObject copy = (GameObject)Instantiate(original);
        copy.transform.position = position;
        return copy;
    }

    static GameObject Clone(GameObject go, Transform parent, Dictionary<Object, Object> map)
    {
        GameObject c = new GameObject(go.name);
        c.active = go.active;
        c.transform.parent = parent;
        c.transform.localPosition = go.transform.localPosition;
        c.transform.localScale = go.transform.localScale;
        map[go] = c;
        map[go.transform] = c.transform;
        foreach (Component comp in go.components.Where(x => !(x is Transform)))
        {
            map[comp] = c.AddComponent(comp.GetType());
        }
        foreach (Transform child in go.transform.children)
        {
            Clone(child.gameObject, c.transform, map);
        }
        return c;
    }

    // Unity's rule: references inside the copied object point at the copy; lists are copied.
    static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
    {
        for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                object v = f.GetValue(from);
                if (v is Object && map.ContainsKey((Object)v))
                {
                    v = map[(Object)v];
                }
                else if (v is IList && !(v is Array))
                {
                    v = Activator.CreateInstance(v.GetType(), v);
                }
                f.SetValue(to, v);
            }
        }
    }

    public static void DontDestroyOnLoad(Object o)
    {
        Transform t = ((Component)o).transform;
        while (t.parent != null)
        {
            t = t.parent;
        }
        kept.Add(t.gameObject);
    }

    public static T FindObjectOfType<T>() where T : Object => All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();

    internal static IEnumerable<GameObject> All() => roots.ToArray().SelectMany(Tree);

    internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));

    static Object Live(Object o) => (object)o == null || o.destroyed ? null : o;

    public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));

    public static bool operator !=(Object a, Object b) => !(a == b);

    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    internal bool active = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        roots.Add(this);
        transform = AddComponent<Transform>();
    }

    public bool activeSelf => active;

    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// Unity's SetActive also calls OnEnable or OnDisable; here only the flag changes.
    /// </summary>
    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        Component c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Renderer renderer => GetComponent<Renderer>();

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    /// <summary>
    /// Unity's parameterless GetComponentsInChildren skips inactive objects; this stub includes
    /// them.
    /// </summary>
    public T[] GetComponentsInChildren<T>() => Tree(gameObject).SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class Transform : Component
{
    Transform up;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;

    public Transform parent
    {
        get { return up; }
        set
        {
            Vector3 world = position;
            if (up != null)
            {
                up.children.Remove(this);
            }
            else
            {
                roots.Remove(gameObject);
            }
            up = value;
            if (up != null)
            {
                up.children.Add(this);
            }
            else
            {
                roots.Add(gameObject);
            }
            position = world;
        }
    }

    /// <summary>
    /// These positions ignore parent rotation and scale, which Unity applies.
    /// </summary>
    public Vector3 position
    {
        get { return up == null ? localPosition : up.position + localPosition; }
        set { localPosition = up == null ? value : value - up.position; }
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

    /// <summary>
    /// Unity honours yielded waits such as WaitForSeconds and returns a Coroutine; here every yield
    /// lasts exactly one frame and nothing is returned.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
        }
    }

    public static void print(object message) => Console.WriteLine(message);
}

// Not in Unity: the host calls Frame() where Unity's player would run a frame, and
// Application.LoadLevel calls build, where Unity would read the scene file.
public static class PlayerLoop
{
    public static string[] scenes = new string[0];
    public static Action<string> build;

    /// <summary>
    /// Unity calls Awake and OnEnable as soon as an object is created, and FixedUpdate on its own
    /// timestep; here both wait for Frame, and FixedUpdate runs once per frame right after Update.
    /// </summary>
    public static void Frame()
    {
        // What Start creates or loads starts in the same frame.
        for (List<MonoBehaviour> fresh = Running().FindAll(b => !b.started); fresh.Count > 0; fresh = Running().FindAll(b => !b.started))
        {
            foreach (MonoBehaviour b in fresh)
            {
                b.started = true;
                Call(b, "Awake");
                Call(b, "OnEnable");
            }
            fresh.ForEach(b => Call(b, "Start"));
        }
        foreach (MonoBehaviour b in Running())
        {
            Call(b, "Update");
            Call(b, "FixedUpdate");
        }
        foreach (KeyValuePair<MonoBehaviour, IEnumerator> r in MonoBehaviour.routines.ToArray())
        {
            if (!r.Key || !r.Value.MoveNext())
            {
                MonoBehaviour.routines.Remove(r);
            }
        }
    }

    static List<MonoBehaviour> Running() => Object.All().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs).ToList();

    static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

    static void Call(MonoBehaviour b, string method)
    {
        MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
        if (m != null && Runs(b))
        {
            m.Invoke(b, null);
        }
    }
}

public struct Vector3
{
    public float x, y, z;
    public static Vector3 zero = new Vector3(0, 0, 0);
    public static Vector3 one = new Vector3(1, 1, 1);

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion
{
    public static Quaternion identity = new Quaternion();
}

public static class Mathf
{
    public static int Abs(int value) => Math.Abs(value);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void LogError(object message) => Console.WriteLine(message);
}

public class ExecuteInEditMode : Attribute { }

public class TextAsset : Object
{
    public string text;

    public override string ToString() => text;
}

public class Texture : Object { }

public class Texture2D : Texture { }

public class Material : Object
{
    public int renderQueue;
}

public class Renderer : Component
{
    public Material sharedMaterial;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public bool mute;

    /// <summary>
    /// Logs the clip's name instead of playing sound.
    /// </summary>
    public void PlayOneShot(AudioClip clip)
    {
        if (!mute)
        {
            Debug.Log("(sound) " + clip.name);
        }
    }
}

public static class Resources
{
    public static Object Load(string path)
    {
        string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
        string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
        if (file == null)
        {
            return null;
        }
        if (file.EndsWith(".png"))
        {
            return new Texture2D { name = Path.GetFileName(path) };
        }
        return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
    }

    public static T Load<T>(string path) where T : Object => Load(path) as T;
}

public static class Application
{
    static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".towerdefence");
    public static bool isPlaying = true;
    public static bool quit;
    public static int loadedLevel;
    public static string loadedLevelName;

    public static string persistentDataPath
    {
        // Unity's persistentDataPath is read-only and chosen by platform; this stub can be set and
        // creates the folder when read.
        get { return Directory.CreateDirectory(dataPath).FullName; }
        set { dataPath = value; }
    }

    public static void LoadLevel(int index) => LoadLevel(PlayerLoop.scenes[index]);

    /// <summary>
    /// Unity completes the load after the current frame; here the roots are destroyed and the new
    /// scene is built at once.
    /// </summary>
    public static void LoadLevel(string name)
    {
        foreach (GameObject g in Object.roots.Where(g => !Object.kept.Contains(g)).ToArray())
        {
            Object.Destroy(g);
        }
        loadedLevel = Array.IndexOf(PlayerLoop.scenes, name);
        loadedLevelName = name;
        PlayerLoop.build(name);
    }

    public static void Quit() => quit = true;
}
