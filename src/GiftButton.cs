/*
 * Fills the gift-pack labels for the first two IAP product IDs, taking gold and item count from
 * ParameterManager.ItemList and adding a fixed pet text. Any other ID leaves the labels as they
 * were.
 */
using UnityEngine;

public class GiftButton : MonoBehaviour {
    public UILabel gold_Label;
    public UILabel item_Label;
    public UILabel pet_Label;

    public void SetValue(string p)
    {
        if (p.Equals(ParameterManager.iap[0]))
        {
            Value(ParameterManager.ItemList[p].Gold, ParameterManager.ItemList[p].ItemNum, "金币妖精（效果：关卡内金币收益翻倍）");
        }
        else if (p.Equals(ParameterManager.iap[1]))
        {
            Value(ParameterManager.ItemList[p].Gold, ParameterManager.ItemList[p].ItemNum, "护盾精灵（效果：关卡内拥有与房屋等血量护盾）");
        }
    }

    void Value(int gold, int item, string pet)
    {
        gold_Label.text = gold.ToString();
        item_Label.text = "所有药水各" + item.ToString() + "瓶";
        pet_Label.text = pet;
    }

}
