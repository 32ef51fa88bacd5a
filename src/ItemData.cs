/// <summary>
/// 道具：名字，数量，价格，说明
/// </summary>
public class ItemData
{
    public string itemName;
    public int itemNum;
    public int price;
    public string explain;
    int index;

    public ItemData(int index, string itemName, int price, string explain)
    {
        this.index = index;
        this.itemName = itemName;
        this.price = price;
        this.explain = explain;
    }

    /// <summary>
    /// Charges price × n gold first; if gold is short, SetGold refuses and nothing is added or
    /// saved. For example, two of a 300 item need 600.
    /// </summary>
    public void Buy(int n)
    {
        if (ParameterManager.SetGold(-price * n))
        {
            Add(n);
            JsonManager.JsonWriter();
        }
    }

    /// <summary>
    /// Keeps the count in step with the save slot at index.
    /// </summary>
    public void Add(int n)
    {
        itemNum += n;
        GameInfoManager.GetInstance().info.itemNum[index] = itemNum;
    }
}
