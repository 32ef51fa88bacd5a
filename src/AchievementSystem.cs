/*
 * Gives static access to three achievement counter arrays in the current save. Each property reads
 * through GameInfoManager on every use, so after the save is replaced the setters act on the new
 * arrays. setDefault zeroes all three in place and SaveScoreValue writes the whole save to disk.
 * For a new save, indexes run below 49, 21 and 26.
 */
using System;

/// <summary>
/// 成就统计，数值存在存档里
/// </summary>
public class AchievementSystem
{
    public static int[] levelValue { get { return GameInfoManager.GetInstance().info.levelValue; } }
    public static int[] heroValue { get { return GameInfoManager.GetInstance().info.heroValue; } }
    public static int[] enemyValue { get { return GameInfoManager.GetInstance().info.enemyValue; } }

    public static void setLevelValue(int index, int value)
    {
        levelValue[index] = value;
    }

    public static void setHeroValue(int index, int value)
    {
        heroValue[index] = value;
    }

    public static void setEnemyValue(int index, int value)
    {
        enemyValue[index] = value;
    }

    public static void SaveScoreValue()
    {
        JsonManager.JsonWriter();
    }

    public static void setDefault()
    {
        Array.Clear(levelValue, 0, levelValue.Length);
        Array.Clear(heroValue, 0, heroValue.Length);
        Array.Clear(enemyValue, 0, enemyValue.Length);
    }
}
