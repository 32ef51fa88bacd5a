/// <summary>
/// Lazily created singleton that owns the current save object. JsonReader and SetDefault replace
/// info as a whole, while ParameterManager keeps references to its arrays. SetStageInfo records a
/// stage result, adds the gold and refreshes ParameterManager's unlock numbers.
/// </summary>
public class GameInfoManager
{
    public GameInfo info = new GameInfo();

    private static GameInfoManager instance;
    public static GameInfoManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameInfoManager();
        }
        return instance;
    }

    public int GetScoreStarInfo(int level, int stage)
    {
        return info.star[level * 12 + stage];
    }

    public void SetStageInfo(int level, int stage, int score, int gold, int star, bool pass)
    {
        int x = level * 12 + stage;
        if (score > info.score[x])
        {
            info.score[x] = score;
        }
        if (star > info.star[x])
        {
            info.star[x] = star;
        }
        // Gold is added even when the stage is not passed; SetGold refuses a change that would
        // drop below zero.
        ParameterManager.SetGold(gold);
        //通关最前的关卡，解锁下一关，最后一关不变
        if (pass && level == info.levelUnlocked && stage == info.stageUnlocked && x + 1 < info.star.Length)
        {
            // Example: clearing level 0 stage 11 (x = 11) unlocks x = 12, i.e. level 1 stage 0;
            // clearing x = 35 changes nothing.
            info.levelUnlocked = (x + 1) / 12;
            info.stageUnlocked = (x + 1) % 12;
        }
        ParameterManager.GetStageInfo();
    }

    public void SetDefault()
    {
        info = new GameInfo();
    }
}
