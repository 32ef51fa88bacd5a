/// <summary>
/// Lazily created singleton whose one action resets the save's helper value to zero.
/// </summary>
public class HelperManager
{
    private static HelperManager instance;
    public static HelperManager GetInistance()
    {
        if (instance == null)
        {
            instance = new HelperManager();
        }
        return instance;
    }

    public void SetDefault()
    {
        GameInfoManager.GetInstance().info.helper = 0;
    }
}
