/*
 * Collects one battle's statistics in a single shared instance and, when SaveValue runs, merges
 * them into the AchievementSystem level, hero and enemy tables before AchievementSystem saves.
 * ValueInit must run first, because it allocates every counter array. During play the recording
 * methods then increment counters or raise peak values. SaveValue adds plain counts such as kills
 * to the stored totals. Peak values such as the largest attack replace the stored value only when
 * they are larger.
 */
using UnityEngine;

public class AchievementController
{

    /// <summary>
    /// Static flag that ValueInit sets back to true. The two noHurt-gated awards in
    /// SetLevelTypeScore are granted only while it is still true.
    /// </summary>
    public static bool noHurt = false;
    /// <summary>
    /// Star total for the current level. It is zeroed only in ValueInit, and SetLevelTypeScore adds
    /// all twelve stage ratings to it.
    /// </summary>
    int starNum;

    #region value

    string[] useHeroName;
    string useHeroNameSum;
    int i;
    int[] heroKillNum;
    int[] heroSkillKillNum;
    int[] houseSkillKillNum;
    int[] enemyDeathNum;
    int[] superComboKill;
    /// <summary>
    /// Slots 0 and 6 are counts added to enemy entries 24 and 25. Slots 1 to 5 are compared with
    /// level entries 41 to 45 and can be overwritten through the two-argument SetEnemyOther.
    /// </summary>
    int[] enemyOther;

    int maxAttack;
    int monvAttack;
    int changqiangKill;
    #endregion



    private static AchievementController instance;
    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static AchievementController GetInistance()
    {
        if (instance == null)
        {
            instance = new AchievementController();
        }
        return instance;
    }

    /// <summary>
    /// Every array is null until this runs. The array lengths fix the valid index range of each
    /// recorder; for example, SetEnemyKillNum accepts 0 to 20 and HouseSkillKillNum accepts 0 to 2.
    /// </summary>
    public void ValueInit()
    {
        noHurt = true;
        useHeroNameSum = string.Empty;
        starNum = 0;
        useHeroName = new string[3];
        heroKillNum = new int[7];
        heroSkillKillNum = new int[6];
        houseSkillKillNum = new int[3];
        enemyDeathNum = new int[21];
        superComboKill = new int[3];
        enemyOther = new int[7];
        monvAttack = 0;
        maxAttack = 0;
        changqiangKill = 0;

    }

    /// <summary>
    /// Pushes the counters into AchievementSystem and then saves. Nothing here clears the counters;
    /// only ValueInit zeroes them.
    /// </summary>
    public void SaveValue()
    {
        SetLevelTypeScore();
        SetHeroTypeScore();
        SetEnemyTypeScore();
        AchievementSystem.SaveScoreValue();
    }

    void SetLevelTypeScore()
    {
        #region 全关卡及团灭

        // Saving at level 0, stage 0 sets level entry 0.
        if (ParameterManager.nowLevelId == 0 && ParameterManager.nowStageId == 0)
        {
            AchievementSystem.setLevelValue(0, 1);

        }

        // Each level has 12 stages, so x is a global stage index, and entry x + 1 marks a 3-star
        // result. For example, level 1, stage 4 gives x = 16 and sets entry 17.
        int x = ParameterManager.nowLevelId * 12 + ParameterManager.nowStageId;
        if (ParameterManager.levelStar == 3)
        {
            AchievementSystem.setLevelValue(x + 1, 1);
        }

        // Sums the star ratings of all twelve stages. A total of 36 means three stars on every
        // stage and sets entry 37 plus the level index.
        for (int i = 0; i < 12; i++)
        {
            starNum += GameInfoManager.GetInstance().GetScoreStarInfo(ParameterManager.nowLevelId, i);
        }
        if (starNum == 36)
        {
            AchievementSystem.setLevelValue(ParameterManager.nowLevelId + 37, 1);

        }
        #endregion

        #region 三关无伤成就
        // Level 0, stage 5 with noHurt still true sets entry 40.
        if(noHurt && ParameterManager.nowLevelId == 0 && ParameterManager.nowStageId == 5)
        {
            AchievementSystem.setLevelValue(40, 1);
        }
		#endregion
        //boss出现与第一次击杀
        for (int i = 0; i < 5; i++)
        {
            // Keeps the highest value seen: enemyOther slot 1 + i maps to level entry 41 + i and
            // replaces it only when the battle value is larger.
            if (enemyOther[1 + i] > AchievementSystem.levelValue[41 + i])
            {
                AchievementSystem.setLevelValue(41 + i, enemyOther[1 + i]);
            }
        }
        //hardLevel通关成就
        if (noHurt && ParameterManager.nowStageId == 11)
        {
            // Stage 11 is the last of a level's twelve. Saving there with noHurt true sets entry
            // 46 plus the level index.
            AchievementSystem.setLevelValue(46 + ParameterManager.nowLevelId, 1);
        }
    }

    void SetHeroTypeScore()
    {
        #region 英雄使用类

        // Each slot must hold a non-null string; an empty string marks an unused slot and is
        // skipped below.
        useHeroName[0] = ParameterManager.topHeroName;
        useHeroName[1] = ParameterManager.centerHeroName;
        useHeroName[2] = ParameterManager.bottomHeroName;
        // The concatenated names let later checks test the team as a whole. Equals("Huoqiangshou")
        // is true only when that hero is the sole one and the other two slots are empty.
        useHeroNameSum = useHeroName[0] + useHeroName[1] + useHeroName[2];
        if (!useHeroName[0].Equals(string.Empty))
        {
            GetHeroUseNum(useHeroName[0]);
        }
        if (!useHeroName[1].Equals(string.Empty))
        {
            GetHeroUseNum(useHeroName[1]);

        }
        if (!useHeroName[2].Equals(string.Empty))
        {
            GetHeroUseNum(useHeroName[2]);
        }
        #endregion

        #region 英雄战类

        // Level 0, stage 11 with all three named heroes in any slots sets hero entry 7.
        if (ParameterManager.nowLevelId == 0 && ParameterManager.nowStageId == 11 && useHeroNameSum.Contains("Huoqiangshou") && useHeroNameSum.Contains("Lianjinshi") && useHeroNameSum.Contains("Monv"))
        {
            AchievementSystem.setHeroValue(7, 1);
        }
        // Uses the field i as the loop counter. House skill kills 0 to 2 are added to hero entries
        // 8 to 10.
        for (i = 0; i < 3; i++)
        {
            AchievementSystem.setHeroValue(i + 8, AchievementSystem.heroValue[i + 8] + houseSkillKillNum[i]);
        }

        if (useHeroNameSum.Equals("Huoqiangshou")&&ParameterManager.nowLevelId == 0 && ParameterManager.nowStageId == 3)
        {
            AchievementSystem.setHeroValue(11, 1);
        }

        // heroKillNum slots 1 to 6 are added to hero entries 12 to 17; slot 0 is not read here.
        for (i = 1; i < 7; i++)
        {
            AchievementSystem.setHeroValue(i + 11, AchievementSystem.heroValue[i + 11] + heroKillNum[i]);
        }

        if (useHeroName[2].Equals("Jinglinggongshou"))
        {
            AchievementSystem.setHeroValue(18, AchievementSystem.heroValue[18] + 1);
        }
        #endregion
        // The two single-battle peaks go to hero entries 19 and 20, each only when larger than the
        // stored value.
        if (monvAttack > AchievementSystem.heroValue[19])
        {
            AchievementSystem.setHeroValue(19, monvAttack);
        }
        if (changqiangKill > AchievementSystem.heroValue[20])
        {
            AchievementSystem.setHeroValue(20, changqiangKill);
        }
    }
    /// <summary>
    /// 敌人类
    /// </summary>
    void SetEnemyTypeScore()
    {
        #region 敌人
        // Adds each of the 21 enemy death counts to enemy entries 0 to 20.
        for (i = 0; i < 21; i++)//21个可击破敌人，不包括BontiBuster
        {
            AchievementSystem.setEnemyValue(i, AchievementSystem.enemyValue[i] + enemyDeathNum[i]);
        }
        // Slot 0 of superComboKill is added to enemy entry 21.
        AchievementSystem.setEnemyValue(21, AchievementSystem.enemyValue[21] + superComboKill[0]);
        if (maxAttack > AchievementSystem.enemyValue[22])
        {
            AchievementSystem.setEnemyValue(22, maxAttack);
        }

        #endregion
        //单次消灭敌人数
        #region 其他敌人成就
        //单场最大致土司攻击
        if (maxAttack > AchievementSystem.enemyValue[23])
        {
            AchievementSystem.setEnemyValue(23, maxAttack);
        }
        //击毙瑞比希*7
        AchievementSystem.setEnemyValue(24, AchievementSystem.enemyValue[24] + enemyOther[0]);
        //击毙丹迟*20
        AchievementSystem.setEnemyValue(25, AchievementSystem.enemyValue[25] + enemyOther[6]);
    }
    #endregion

    /// <summary>
    /// IDs from 0 to 50 index heroKillNum directly. Negative IDs encode a combo slot: -1 counts in
    /// slot 0 and -3 in slot 2. IDs above 50 are ignored.
    /// </summary>
    public void SetKillNum(int heroID)
    {
        if (heroID <= 50)
        {
            if (heroID >= 0)
            {
                heroKillNum[heroID]++;
            }
                //小于0为连环屠戮，将存储的ID取正,除去因为在AchievementSystem中Enum为1，取ID后减1
            else
            {
                // Example: heroID -2 gives Abs 2, minus 1, which is slot 1.
                superComboKill[Mathf.Abs(heroID) - 1]++;
            }
        }
    }
    /// <summary>
    /// 记录英雄技能击杀
    /// </summary>
    /// <param name="heroID">英雄技能ID</param>
    public void HeroSkillKillNum(int heroID)
    {
        heroSkillKillNum[heroID]++;
    }
    /// <summary>
    /// 记录房屋技能击杀
    /// </summary>
    /// <param name="houseId">房屋ID</param>
    public void HouseSkillKillNum(int houseId, int value)
    {
        houseSkillKillNum[houseId] += value;
    }

    /// <summary>
    /// Maps each known hero name to hero entry 0 to 6; unknown names count nothing.
    /// </summary>
    void GetHeroUseNum(string str)
    {
        switch (str)
        {
            case "Huoqiangshou":
                HeroUseNum(0);
                break;
            case "Lianjinshi":
                HeroUseNum(1);
                break;
            case "Monv":
                HeroUseNum(2);
                break;
            case "Jinglinggongshou":
                HeroUseNum(3);
                break;
            case "Renougongzhu":
                HeroUseNum(4);
                break;
            case "Shimozhaohuanshi":
                HeroUseNum(5);
                break;
            case "Geji":
                HeroUseNum(6);
                break;
            default:
                break;
        }
    }

    void HeroUseNum(int id)
    {
        AchievementSystem.setHeroValue(id, AchievementSystem.heroValue[id] + 1);
    }

    /// <summary>
    /// 记录成就统计的敌人死亡人数
    /// </summary>
    /// <param name="enemyID">敌人ID</param>
    public void SetEnemyKillNum(int enemyID)
    {
        enemyDeathNum[enemyID]++;
    }

    /// <summary>
    /// This overload increments the slot; the overload below overwrites it.
    /// </summary>
    public void SetEnemyOther(int otherID)
    {
        enemyOther[otherID]++;
    }
    /// <summary>
    /// 记录-是否受伤，0完全无伤；1被击中；2被摧毁,3boss出现与击杀的判定
    /// </summary>
    /// <param name="otherID"></param>
    /// <param name="x"></param>
    public void SetEnemyOther(int otherID, int x)
    {
        enemyOther[otherID] = x;
    }
    //单场最大致土司攻击
    public void SetMaxAttack(int attack)
    {
        // Keeps only the largest value of the battle. ValueInit resets it to 0, so values of 0 or
        // less never change it.
        if (attack > maxAttack)
        {
            maxAttack = attack;
        }
    }
    //单场致守护使伤害最大
    public void SetMonvAttack(int attack)
    {
        if (attack > monvAttack)
        {
            monvAttack = attack;
        }
    }
    //单场镳枪消灭敌人数
    public void SetChangqiangKill(int kill)
    {
        if (kill > changqiangKill)
        {
            changqiangKill = kill;
        }
    }
}
