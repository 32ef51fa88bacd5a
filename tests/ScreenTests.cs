/*
 * Plays the game's scenes through Host the way a player would. Host.Start loads the save and the
 * Main scene, and Host.Command switches scenes or clicks an object by its index in Host.Shown().
 * The helpers wrap this: All collects one component type from the shown objects, Click turns a
 * component or an object name into a click command, and Store writes a chosen gold and ring
 * balance to the save before opening the store. The asserts then read UI labels and
 * ParameterManager state.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Fresh
{
    static List<T> All<T>() where T : Component
    {
        // Objects without a T are dropped, so the list holds only components of that type, in
        // Host.Shown() order.
        return Host.Shown().Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();
    }

    static void Click(Component c)
    {
        // If the object is not shown, IndexOf gives -1 and that index is sent.
        Host.Command("click " + Host.Shown().IndexOf(c.gameObject));
    }

    static void Click(string name)
    {
        // When several shown objects share a name, the first in Host.Shown() order is clicked. If
        // none matches, the index sent is -1.
        Host.Command("click " + Host.Shown().FindIndex(g => g.name == name));
    }

    static void Store(int gold, int ring)
    {
        Info.gold = gold;
        Info.ring = ring;
        // The balances are saved before Host.Start, which loads the save, so the store opens with
        // exactly these amounts.
        JsonManager.JsonWriter();
        Host.Start();
        Host.Command("scene Store");
    }

    [Fact]
    public void StartLoadsTheSaveAndShowsMain()
    {
        Info.gold = 123;
        Info.soundMute = true;
        JsonManager.JsonWriter();
        Host.Start();
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Single(All<AllUnLock>());
        Assert.Equal(123, ParameterManager.gold);
        Assert.True(SoundManager.instance.audioSource.mute);
        // With the save deleted, a second start falls back to zero gold and unmuted sound.
        JsonManager.DeleteAll();
        Host.Start();
        Assert.Equal(0, ParameterManager.gold);
        Assert.False(SoundManager.instance.audioSource.mute);
    }

    [Fact]
    public void StageSelectShowsStarsLocksAndThePlayer()
    {
        Info.levelUnlocked = 1;
        Info.stageUnlocked = 4;
        Info.star[3] = 2;
        JsonManager.JsonWriter();
        Host.Start();
        Host.Command("scene Select");
        // The first view shows 5 stage buttons and 7 lock buttons, 12 slots in all, which matches
        // stageUnlocked 4 counted from 0.
        Assert.Equal(5, All<SelectSceneButton>().Count);
        Assert.Equal(7, Host.Shown().Count(g => g.name == "LockButton(Clone)"));
        Transform player = All<UISprite>().Single(s => s.spriteName == "Player").transform;
        Assert.Equal(4f, player.position.x);
        Assert.Equal(-0.25f, player.position.y);
        ParameterManager.nowLevelId = 0;
        // Level 0 is below levelUnlocked, so all 12 stages get buttons and no Player sprite is
        // shown. buttons[3] shows the label "4" and the Star2 sprite for star[3].
        Host.Command("scene Select");
        List<SelectSceneButton> buttons = All<SelectSceneButton>();
        Assert.Equal(12, buttons.Count);
        Assert.Equal("4", buttons[3].num_Label.text);
        Assert.Equal("Star2", buttons[3].star.spriteName);
        Assert.DoesNotContain(All<UISprite>(), s => s.spriteName == "Player");
    }

    [Fact]
    public void GoldPackTradesRingsForGold()
    {
        Store(0, 20);
        GoldButton pack = All<GoldButton>()[0];
        Click(pack.buyBtn);
        // The pack costs 18 rings: 20 rings drop to 2, and gold rises from 0 to 50000.
        Assert.Equal(50000, ParameterManager.gold);
        Assert.Equal(2, ParameterManager.ring);
        Assert.Equal("50000", All<StoreManager>()[0].gold_Label.text);
        Assert.Equal("2", All<StoreManager>()[0].ring_Label.text);
        Assert.Contains("\"gold\":50000", File.ReadAllText(Path.Combine(Application.persistentDataPath, "GameInfo.json")));
        // With 2 rings left, the second click changes nothing.
        Click(pack.buyBtn);
        Assert.Equal(50000, ParameterManager.gold);
        Assert.Equal(2, ParameterManager.ring);
    }

    [Fact]
    public void HeroIsBoughtWithRings()
    {
        Store(0, 100);
        // Finds a hero by label text. SingleOrDefault gives null once that hero's button is no
        // longer shown.
        HeroButton Hero(string name) => All<HeroButton>().SingleOrDefault(h => h.name_Label.text == name);
        Click(Hero("长枪手").buyButton);
        Assert.True(ParameterManager.role[7] && ParameterManager.roleUnlock[7]);
        Assert.Equal(1, ParameterManager.heroMode[1][7]);
        Assert.Equal(1, ParameterManager.heroMode[2][7]);
        Assert.Null(Hero("长枪手"));
        Assert.True(Hero("圣女").qidai.activeSelf);
        Assert.False(Hero("圣女").buyButton.gameObject.activeSelf);
        // The rings end at 0 and role[1] stays false, so this second purchase is not granted.
        Click(Hero("炼金师").buyButton);
        Assert.False(ParameterManager.role[1]);
        Assert.Equal(0, ParameterManager.ring);
    }

    [Fact]
    public void ItemsAreBoughtAndAtMostTwoSelected()
    {
        Store(1000, 0);
        List<ItemButton> items = All<ItemButton>();
        Click(items[0].buyButton);
        // The first item costs 200: gold drops from 1000 to 800, and its count label shows 1.
        Assert.Equal(800, ParameterManager.gold);
        Assert.Equal("1", items[0].itemNum_Label.text);
        for (int i = 0; i < 3; i++)
        {
            Click(items[i].toggle);
        }
        // The third toggle is switched back off and a warning is shown, so itemSelect keeps only
        // items 0 and 1.
        Assert.False(items[2].toggle.value);
        Assert.Contains(Host.Shown(), g => g.name == "warning");
        Assert.Equal(new[] { 0, 1 }, Info.itemSelect);
    }

    [Fact]
    public void RingsAndPacksAreGrantedOnlyWhenPaid()
    {
        Store(0, 0);
        RingButton rings = All<RingButton>()[0];
        GameObject loading = FloatingWindowManager.GetInistance().wwwLoad;
        Host.Click(rings.buyBtn.gameObject);
        Assert.True(loading.activeSelf);
        // One frame later the loading object is hidden again.
        PlayerLoop.Frame();
        Assert.False(loading.activeSelf);
        // With buyInfo as the Fresh constructor left it, GetBuyInfo grants nothing. After buyInfo
        // is set, it grants 10 rings.
        rings.GetBuyInfo();
        PlayerLoop.Frame();
        Assert.Equal(0, ParameterManager.ring);
        RegistLogin.buyInfo = "JZ01";
        rings.GetBuyInfo();
        PlayerLoop.Frame();
        Assert.Equal(10, ParameterManager.ring);
        // With Unipay.paid set, clicking the first gift pack grants 10000 gold, pet[1] and 2 of
        // item 4 at once, and destroys the pack's object.
        Unipay.paid = true;
        RingButton gift = All<GiftButton>()[0].GetComponent<RingButton>();
        Click(gift.buyBtn);
        Assert.Equal(10000, ParameterManager.gold);
        Assert.True(ParameterManager.pet[1]);
        Assert.Equal(2, ParameterManager.itemdatas[4].itemNum);
        Assert.False(gift);
    }

    [Fact]
    public void GiftPacksShowWhatTheyHold()
    {
        Store(0, 0);
        List<GiftButton> gifts = All<GiftButton>();
        // Each pack's labels show its gold, a potion amount and a pet name. Pack 0 shows 10000
        // gold and pack 1 shows 50000.
        Assert.Equal("10000", gifts[0].gold_Label.text);
        Assert.Equal("所有药水各2瓶", gifts[0].item_Label.text);
        Assert.StartsWith("金币妖精", gifts[0].pet_Label.text);
        Assert.Equal("50000", gifts[1].gold_Label.text);
        Assert.Equal("所有药水各5瓶", gifts[1].item_Label.text);
        Assert.StartsWith("护盾精灵", gifts[1].pet_Label.text);
    }

    [Fact]
    public void DebugPanelUnlocksAndResets()
    {
        Host.Start();
        AllUnLock panel = All<AllUnLock>()[0];
        // Buttons are clicked by object name. After this first click the panel component is
        // destroyed, but the remaining buttons are still clicked by name.
        Click("OnXiaoguanUnLock");
        Assert.Equal(1, ParameterManager.stageUnlocked);
        Assert.Equal(3, Info.star[0]);
        Assert.False(panel);
        Click("OnHeroUnLock");
        Assert.All(ParameterManager.role.Concat(ParameterManager.house).Concat(ParameterManager.pet), Assert.True);
        Click("OnModeUnLock");
        Assert.All(ParameterManager.heroMode[1].Concat(ParameterManager.heroMode[2]), v => Assert.Equal(1, v));
        Assert.All(ParameterManager.superCombo, Assert.True);
        // The save is written just before OnKeyLock, so the false read that follows shows that the
        // reset removed the file. The reset also clears progress and sets Application.quit.
        JsonManager.JsonWriter();
        Click("OnKeyLock");
        Assert.False(JsonManager.JsonReader());
        Assert.Equal(0, ParameterManager.stageUnlocked);
        Assert.False(ParameterManager.role[1]);
        Assert.Equal(0, ParameterManager.heroMode[1][0]);
        Assert.True(Application.quit);
    }

    [Fact]
    public void ChangeUserStartsANewGame()
    {
        Info.gold = 500;
        JsonManager.JsonWriter();
        Host.Start();
        ParameterManager.userName = "player";
        ChangeUser dialog = All<ChangeUser>()[0];
        // Choosing yes clears the gold and the user name. The read that follows succeeds with 0
        // gold, so the new game is also written to the save.
        Click("yes");
        Assert.Equal(0, ParameterManager.gold);
        Assert.Equal("", ParameterManager.userName);
        Assert.True(JsonManager.JsonReader());
        Assert.Equal(0, Info.gold);
        Assert.False(dialog);
        // A click on no is expected not to show a warning.
        Click("no");
        Assert.DoesNotContain(Host.Shown(), g => g.name == "warning");
    }
}
