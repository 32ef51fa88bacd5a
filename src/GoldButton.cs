/*
 * A store entry that trades rings for gold. SetValue maps a product code to a fixed gold amount
 * and price, sets the texts and keeps the StoreManager. Clicking buy spends the price through
 * SetRing. Only if that succeeds does it add the gold, play a sound, refresh the store and save.
 */
using UnityEngine;

public class GoldButton : MonoBehaviour {
    public UIButton buyBtn;
    public UILabel goldName_Label;
    public UILabel goldNum_Label;
    public UILabel rmbNum_Label;
    public UITexture goldTexture;
	public GameObject gift;

    int goldNum;
    int price;
	
	string products;
    
    StoreManager store;
    void Start()
    {
        EventDelegate.Add(buyBtn.onClick, BuyGold);      
    }
    public void SetValue(string p,StoreManager s)
    {
        products = p;
        // Example: "JB02" gives 48000 gold for 15. An unknown code calls no Value, so goldNum and
        // price keep their earlier values.
        switch (p)
        {
            case "LB01":
                Value(50000, 18);
                break;
            case "JB01":
                Value(10000, 6);
                break;
            case "JB02":
                Value(48000, 15);
                break;
            case "JB03":
                Value(126000, 30);
                break;
            case "JB04":
                Value(272000, 80);
                break;
            case "JB05":
                Value(726000, 198);
                break;
        }
        store = s;
    }

    /// <summary>
    /// The price is set after the code lookup, so the passed price replaces the table price; the
    /// gold amount still comes from the code.
    /// </summary>
    public void SetValue(string type, int p, StoreManager s)
    {
        SetValue(type, s);
        price = p;
    }

    void Value(int gold, int r)
    {
        goldNum = gold;
        goldNum_Label.text = goldNum.ToString();
        price = r;
        rmbNum_Label.text = price.ToString();
		// products is assigned before Value runs, so this switch sees the current code. "LB01"
		// matches no case here and keeps the existing texture and name.
		switch(products){
		case "JB01":
			goldTexture.mainTexture = Resources.Load("Textures/UI/Gold1") as Texture2D;
			goldName_Label.text = "少量金币";
			break;
		case "JB02":
			goldName_Label.text = "一袋金币";
			goldTexture.mainTexture = Resources.Load("Textures/UI/Gold2") as Texture2D;
			break;
		case "JB03":
			goldName_Label.text = "一筐金币";
			goldTexture.mainTexture = Resources.Load("Textures/UI/Gold3") as Texture2D;
			break;
		case "JB04":
			goldName_Label.text = "一车金币";
			goldTexture.mainTexture = Resources.Load("Textures/UI/Gold4") as Texture2D;
			break;
		case "JB05":
			goldName_Label.text = "巨量金币";
			goldTexture.mainTexture = Resources.Load("Textures/UI/Gold5") as Texture2D;
			break;
		}
    }

    void BuyGold()
    {
        // SetRing receives a negative amount, and its bool result gates the purchase; when it
        // returns false nothing else changes.
        if (ParameterManager.SetRing(-price))
        {
            ParameterManager.SetGold(goldNum);
            SoundManager.instance.PlayOneShot(1);
            store.UpLoad();
            JsonManager.JsonWriter();
        }
    }

}
