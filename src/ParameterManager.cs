/*
 * Static runtime copy of the save, plus fixed shop tables. LoadData copies every part in one pass.
 * The bool and int arrays are the save's own arrays, so Set*Info writes reach the save directly;
 * gold, ring and the unlock numbers are copies that SetGold, SetRing and SetStageInfo keep in
 * step. Once the save object is replaced, the arrays still point at the old one until LoadData
 * runs again. Nothing here writes the file; that is JsonManager.JsonWriter.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏运行时的数值，Get*Info从存档读取，数组引用存档里的数组
/// </summary>
public class ParameterManager
{
    public static int levelUnlocked;
    public static int stageUnlocked;
    public static int nowLevelId;
    public static int nowStageId;
    public static int levelStar;
    public static bool[] role;
    public static bool[] roleUnlock;
    public static bool[] pet;
    public static bool[] house;
    public static bool[] superCombo;
    public static int[][] heroMode;
    public static string topHeroName;
    public static string centerHeroName;
    public static string bottomHeroName;
    public static int gold;
    public static int ring;
    public static List<ItemType> itemToggles = new List<ItemType>();

    public static GameInfo.Language language = GameInfo.Language.Chinese;
    public static string android_pay = "mobileMGPay";
    public static string userName = "";

    /// <summary>
    /// Keys of ItemList; StoreManager shows the first two as gifts and the third among the ring
    /// buttons.
    /// </summary>
    public static string[] iap = { "LB02", "LB03", "WN01" };
    public static Dictionary<string, BuyInfo> ItemList = new Dictionary<string, BuyInfo>
    {
        { "JZ01", new BuyInfo("一小袋戒指", 10, 1, "", "UI/Ring1", 0, 0) },
        { "JZ02", new BuyInfo("一袋戒指", 60, 6, "", "UI/Ring2", 0, 0) },
        { "JZ03", new BuyInfo("一箱戒指", 320, 30, "zhekou9", "UI/Ring3", 0, 0) },
        { "LB02", new BuyInfo("金币妖精礼包", 0, 6, "", "UI/Gift1", 10000, 2) },
        { "LB03", new BuyInfo("护盾精灵礼包", 0, 18, "", "UI/Gift2", 50000, 5) },
        { "WN01", new BuyInfo("屋女执照", 0, 10, "", "UI/Gift3", 5000, 2) }
    };
    public static HeroMessage[] heroMessage =
    {
        new HeroMessage("Huoqiangshou", "火枪手", 0),
        new HeroMessage("Lianjinshi", "炼金师", 30),
        new HeroMessage("Monv", "魔女", 30),
        new HeroMessage("Jinglinggongshou", "精灵弓手", 50),
        new HeroMessage("Renougongzhu", "人偶公主", 50),
        new HeroMessage("Shimozhaohuanshi", "使魔召唤师", 80),
        new HeroMessage("Geji", "歌姬", 80),
        new HeroMessage("Changqiangshou", "长枪手", 100),
        new HeroMessage("Shengnv", "圣女", 0)
    };
    /// <summary>
    /// Each entry's index must equal its position, since Add writes itemNum[index] while
    /// GetItemNumInfo reads by position.
    /// </summary>
    public static ItemData[] itemdatas =
    {
        new ItemData(0, "Hongyao", 200, "恢复房屋的生命值"),
        new ItemData(1, "Lanyao", 200, "恢复英雄的魔法值"),
        new ItemData(2, "Gongji", 300, "提升英雄的攻击力"),
        new ItemData(3, "Fangyu", 300, "提升房屋的防御力"),
        new ItemData(4, "Jiasu", 300, "提升英雄的攻击速度")
    };

    static GameInfo Info()
    {
        return GameInfoManager.GetInstance().info;
    }

    /// <summary>
    /// Run after JsonReader or SetDefault, so every field points at the current save.
    /// </summary>
    public static void LoadData()
    {
        GetStageInfo();
        GetAllLevelInfo();
        GetUnlockInfo();
        GetHouseSelectInfo();
        GetHeroSelectInfo();
        GetModeInfo();
        GetHeroModeInfo();
        GetItemNumInfo();
        GetItemSelectInfo();
        GetGoldInfo();
        GetGuardStoneInfo();
    }

    public static void GetStageInfo()
    {
        levelUnlocked = Info().levelUnlocked;
        stageUnlocked = Info().stageUnlocked;
    }

    /// <summary>
    /// Moves the current level and stage to the furthest unlocked one; GetStageInfo alone does not
    /// move them.
    /// </summary>
    public static void GetAllLevelInfo()
    {
        nowLevelId = Info().levelUnlocked;
        nowStageId = Info().stageUnlocked;
    }

    public static void GetUnlockInfo()
    {
        role = Info().role;
        roleUnlock = Info().roleUnlock;
        pet = Info().pet;
    }

    public static void GetHouseSelectInfo()
    {
        house = Info().house;
    }

    public static void GetHeroSelectInfo()
    {
        topHeroName = Info().heroSelect[0];
        centerHeroName = Info().heroSelect[1];
        bottomHeroName = Info().heroSelect[2];
    }

    public static void GetModeInfo()
    {
        superCombo = Info().superCombo;
    }

    public static void GetHeroModeInfo()
    {
        heroMode = Info().heroMode;
    }

    public static void GetItemNumInfo()
    {
        // Reads five counts; a save whose itemNum is shorter than itemdatas throws here.
        for (int i = 0; i < itemdatas.Length; i++)
        {
            itemdatas[i].itemNum = Info().itemNum[i];
        }
    }

    public static void GetItemSelectInfo()
    {
        // A new list, so an older reference to itemToggles keeps the old selection; numbers
        // outside 0 to 4 become unnamed ItemType values.
        itemToggles = new List<ItemType>();
        foreach (int i in Info().itemSelect)
        {
            itemToggles.Add((ItemType)i);
        }
    }

    public static void GetGoldInfo()
    {
        gold = Info().gold;
    }

    //守护石即戒指
    public static void GetGuardStoneInfo()
    {
        ring = Info().ring;
    }

    public static void SetRoleInfo(int i)
    {
        // Writes into the save's own array through the shared reference; it reaches disk only with
        // JsonWriter.
        role[i] = true;
    }

    public static void SetRoleUnlockInfo(int i)
    {
        roleUnlock[i] = true;
    }

    public static void SetHouseInfo(int i)
    {
        house[i] = true;
    }

    public static void SetPetInfo(int i)
    {
        pet[i] = true;
    }

    public static void SetSuperComboInfo(int i)
    {
        superCombo[i] = true;
    }

    /// <summary>
    /// Mode comes first, then hero: SetModeInfo(1, 2, 4) sets heroMode[1][4] = 2.
    /// </summary>
    public static void SetModeInfo(int mode, int value, int hero)
    {
        heroMode[mode][hero] = value;
    }

    /// <summary>
    /// Refuses, returning false and changing nothing, when the result would be negative. With ring
    /// 5, n = -6 fails and n = -5 leaves 0; a sum past int.MaxValue wraps below zero and is refused
    /// too.
    /// </summary>
    public static bool SetRing(int n)
    {
        if (ring + n < 0)
        {
            return false;
        }
        ring += n;
        Info().ring = ring;
        return true;
    }

    /// <summary>
    /// Follows the same rule as SetRing, for gold.
    /// </summary>
    public static bool SetGold(int n)
    {
        if (gold + n < 0)
        {
            return false;
        }
        gold += n;
        Info().gold = gold;
        return true;
    }

    public static void SetItemSelectInfo()
    {
        // The reverse of GetItemSelectInfo.
        Info().itemSelect = itemToggles.ConvertAll(t => (int)t).ToArray();
    }

    public static void SetInfinitePhysicalValue(int v)
    {
        Info().infinitePhysical = v;
    }
}
