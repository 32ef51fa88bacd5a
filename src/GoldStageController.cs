/// <summary>
/// Resets the save's goldStage counter to zero.
/// </summary>
public class GoldStageController
{
    public static void SetDefault()
    {
        GameInfoManager.GetInstance().info.goldStage = 0;
    }
}
