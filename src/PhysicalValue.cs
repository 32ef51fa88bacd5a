/// <summary>
/// 体力
/// </summary>
public class PhysicalValue
{
    public static void SetDefault()
    {
        // Restores a new save's stamina values: 30, with infinite mode off.
        GameInfoManager.GetInstance().info.physical = 30;
        GameInfoManager.GetInstance().info.infinitePhysical = 0;
    }
}
