/// <summary>
/// 存档：一个新的GameInfo就是新游戏
/// </summary>
public class GameInfo
{
    public enum Language { Chinese, English }

    public int levelUnlocked = 0;
    public int stageUnlocked = 0;
    //3个关卡，每个12小关，索引 level*12+stage
    public int[] star = new int[36];
    public int[] score = new int[36];
    public int gold = 0;
    public int ring = 0;
    /// <summary>
    /// Only index 0 starts true, matching heroSelect's first slot, Huoqiangshou.
    /// </summary>
    public bool[] role = { true, false, false, false, false, false, false, false, false };
    public bool[] roleUnlock = new bool[9];
    public bool[] house = { true, false, false };
    public bool[] pet = new bool[2];
    public bool[] superCombo = new bool[3];
    /// <summary>
    /// Three rows of nine, indexed heroMode[mode][hero] by ParameterManager.SetModeInfo.
    /// </summary>
    public int[][] heroMode = { new int[9], new int[9], new int[9] };
    public string[] heroSelect = { "Huoqiangshou", "", "" };
    public int[] itemNum = new int[5];
    /// <summary>
    /// Selected items as ItemType numbers; empty in a new save.
    /// </summary>
    public int[] itemSelect = new int[0];
    /// <summary>
    /// A nonzero infinitePhysical makes PhysicalValueManager show ∞ instead of this number.
    /// </summary>
    public int physical = 30;
    public int infinitePhysical = 0;
    public int goldStage = 0;
    public int helper = 0;
    public bool soundMute = false;
    /// <summary>
    /// These sizes bound the indexes AchievementSystem accepts in a new save.
    /// </summary>
    public int[] levelValue = new int[49];
    public int[] heroValue = new int[21];
    public int[] enemyValue = new int[26];
}
