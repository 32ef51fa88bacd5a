/// <summary>
/// 商店计费商品
/// </summary>
public class BuyInfo
{
    public string Name;
    public int Ring;
    /// <summary>
    /// Ring, Gold and ItemNum are zero in entries that don't use them; in ParameterManager.ItemList
    /// the JZ entries set only Ring.
    /// </summary>
    public float RMB;
    public string zhekou;
    /// <summary>
    /// A resource-style path such as UI/Ring1.
    /// </summary>
    public string imgName;
    public int Gold;
    public int ItemNum;

    public BuyInfo(string name, int ring, float rmb, string zhekou, string imgName, int gold, int itemNum)
    {
        Name = name;
        Ring = ring;
        RMB = rmb;
        this.zhekou = zhekou;
        this.imgName = imgName;
        Gold = gold;
        ItemNum = itemNum;
    }
}
