/*
 * One row of the item list. Init binds it to an ItemData and ItemType, wires the buy and toggle
 * callbacks and fills the labels. FixedUpdate keeps the owned-count label in step with the data.
 * Toggling adds or removes the type in ParameterManager.itemToggles. The static itemNum caps
 * selections across all rows at two, and a third selection is undone and the warning window is
 * shown.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour {

    //道具图片和名字
    public UISprite itemImage;
    public UISprite itemName;
    //购买金币多少
    public UILabel goldNum_Label;
    //购买所需要增加道具的数量
    public UILabel itemNum_Label;
    //道具说明
    public UILabel itemType_Label;
    public UIButton buyButton;
    public UIToggle toggle;
    public UIDragScrollView drag;
    GameObject warningWindow;

    //记录当前toggle是否选中
    bool isTrigger;

    ItemData _Data;
	ItemType _Type;
    
    /// <summary>
    /// Shared by every row, so the two-item limit applies to the whole list at once.
    /// </summary>
    public static int itemNum = 0;

    void FixedUpdate()
    {
        if (_Data != null)
        {
            itemNum_Label.text = _Data.itemNum.ToString();
        }
        
    }

    public void Init(GameObject warning, ItemData data, ItemType type, UIScrollView view)
    {
        _Data = data;
        _Type = type;
        warningWindow = warning;
        isTrigger = false;
        // The delegates are added on every Init call, so calling Init twice on one row registers
        // each callback twice.
        EventDelegate.Add(buyButton.onClick, BuyItem);
        EventDelegate.Add(toggle.onChange, SetType);
        //初始化   
        goldNum_Label.text = _Data.price.ToString();
        itemNum_Label.text = _Data.itemNum.ToString();
        itemName.spriteName = _Data.itemName + "Name";
        itemName.MakePixelPerfect();
        // MakePixelPerfect sizes the sprite to its native pixels, and the size is then doubled.
        itemName.width *= 2;
        itemName.height *= 2;
        itemImage.spriteName = _Data.itemName;
        
		itemType_Label.text = data.explain;
        drag.scrollView = view;

    }

    /// <summary>
    /// 按钮回调，增加道具多少，扣除金币多少
    /// </summary>
    public void BuyItem()
    {
		_Data.Buy(1);
    }

    /// <summary>
    /// 道具选中回调，如果选中，则添加进道具使用列表，如果反选，移除该道具
    /// </summary>
    public void SetType()
    {
        // Trace: when itemNum is 1, selecting a row raises it to 2. Selecting a third row then
        // reaches the last branch, which clears the toggle and shows the warning. If clearing the
        // toggle fires onChange again, this row's isTrigger is false, so no branch changes the
        // count.
        if (toggle.value && itemNum < 2)
        {
            itemNum++;
            isTrigger = true;
            // The Contains check prevents a duplicate entry for the same type.
            if (!ParameterManager.itemToggles.Contains(_Type))
            {
                ParameterManager.itemToggles.Add(_Type);
                ParameterManager.SetItemSelectInfo();
            }
        }
        else if (!toggle.value && isTrigger)
        {
            // Only a row that counted itself (isTrigger) decrements, so a refused selection never
            // lowers the shared count.
            itemNum--;
            isTrigger = false;
            ParameterManager.itemToggles.Remove(_Type);
            ParameterManager.SetItemSelectInfo();
        }
        else if (toggle.value && itemNum >= 2)
        {
            toggle.value = false;
            warningWindow.SetActive(true);
        }
    }
}
