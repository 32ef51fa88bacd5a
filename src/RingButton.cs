/*
 * A store entry for a paid package. SetValue loads its display data for a product ID from
 * ParameterManager.ItemList. Clicking buy starts the Unipay payment, stores this button in
 * Unipay.ring and opens a loading window. PayFailed only closes that window. GetRing closes it,
 * credits rings, sends Countly revenue and event data, grants the extras of the three bundle IDs,
 * refreshes the store and saves. GetBuyInfo is a second route: it asks RegistLogin for the bought
 * item and calls GetRing when the name matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class RingButton : MonoBehaviour {
    public UIButton buyBtn;
    public UILabel name_Label;
    public UILabel ring_Label;
    public UILabel price_Label;
    public UISprite zhekou;
    public UITexture goldTexture;
    
    int ringNum;
    float rmb;
    int type;
    int price;
    string products;
    
    StoreManager store;

    BuyInfo buyInfo;
    void Start()
    {
        EventDelegate.Add(buyBtn.onClick, BuyRing);      
    }

    public void SetValue(string p,StoreManager s)
    {
        products = p;
        buyInfo = ParameterManager.ItemList[p];
        Value(buyInfo.Ring, buyInfo.RMB,buyInfo.zhekou,buyInfo.imgName,buyInfo.Name);      
        store = s;
    }

    public void SetValue(string type, int p, StoreManager s)
    {
        SetValue(type, s);
        // Within this class, price is only printed by BuyRing; the payment uses the product ID.
        price = p;
    }

    void Value(int ring,float r,string z,string image,string n)
    {
        ringNum = ring;
        // For that one package name no ring count is written, so the label keeps its existing
        // text.
        if (!n.Equals("屋女执照"))
        {
            ring_Label.text = ringNum.ToString();
        }

        rmb = r;
        // Chinese adds an "&" prefix and English a "$" prefix; any other language leaves
        // price_Label unchanged.
        if (ParameterManager.language == GameInfo.Language.Chinese)
        {
            price_Label.text = "&" + rmb.ToString();
        }
        else if(ParameterManager.language == GameInfo.Language.English)
        {
            price_Label.text = "$" + rmb.ToString();
        }
        
        zhekou.spriteName = z;
        goldTexture.mainTexture = Resources.Load("Textures/" + image) as Texture2D;
        name_Label.text = n;
    }

    void BuyRing()
    {

        Debug.Log("kqz click: " + ParameterManager.android_pay);

        // Payment is started with the product ID, and this button is stored in Unipay.ring right
        // after the call.
        Unipay.getInstance().callToPay("mobileMGPay", products);
        Unipay.ring = this;
        FloatingWindowManager.GetInistance().OpenWwwLoad();
        print(products + "   ++++   " + price);
    }

    public void PayFailed()
    {
        FloatingWindowManager.GetInistance().CloseWwwLoad();
    }
    

    public void GetRing()
    {
        FloatingWindowManager.GetInistance().CloseWwwLoad();
        // The ItemList ring amount is credited for every product before the bundle checks below.
        ParameterManager.SetRing(ringNum);
        SoundManager.instance.PlayOneShot(1);
        //Countly计费消息
        CountlyManager.SendLogMessage("payed Durable", products+"--"+ParameterManager.userName, rmb.ToString());
        CountlyManager.SendRevenue(rmb);
        //事件
        Dictionary<string, string> segmentation = new Dictionary<string, string>();
        segmentation.Add("道具", "类型" + products);
        CountlyManager.Emit("充值", 1, rmb, segmentation);


        // iap[0] grants 10000 gold, pet 1 and 2 of each of the first five items. iap[1] grants
        // 50000 gold, pet 0 and 5 of each. iap[2] grants infinite physical value, 5000 gold and 2
        // of each. These bundle rows then remove themselves, while other products keep their
        // button.
        if (products.Equals(ParameterManager.iap[0]))
        {
            ParameterManager.SetGold(10000);
            ParameterManager.SetPetInfo(1);
            for (int i = 0; i < 5; i++)
            {
                ParameterManager.itemdatas[i].Add(2);
            }
            Destroy(gameObject);
        }
        else if (products.Equals(ParameterManager.iap[1]))
        {
            ParameterManager.SetGold(50000);
            ParameterManager.SetPetInfo(0);
            for (int i = 0; i < 5; i++)
            {
                ParameterManager.itemdatas[i].Add(5);
            }
            Destroy(gameObject);
        }
        else if (products.Equals(ParameterManager.iap[2]))
        {
            ParameterManager.SetInfinitePhysicalValue(1);
            ParameterManager.SetGold(5000);
            for (int i = 0; i < 5; i++)
            {
                ParameterManager.itemdatas[i].Add(2);
            }
            Destroy(gameObject);
        }

        store.UpLoad();
        JsonManager.JsonWriter();
        // The refresh runs only when GetInstance returns an object that Unity treats as non-null.
        if (PhysicalValueManager.GetInstance())
        {
            PhysicalValueManager.GetInstance().BtnUpdate();
        }
    }

    public void GetBuyInfo()
    {
        // Runs the RegistLogin coroutine on this component, with BuyReturn as the callback.
        StartCoroutine(RegistLogin.GetInstance().WWWGetBuyInfo(5f, BuyReturn));
    }

    private void BuyReturn(string item_name)
    {
        // A name that differs from products is ignored, so nothing is granted.
        if (products.Equals(item_name))
        {
            GetRing();
            Debug.Log("   wp8  海外  成功  ");
        }
    }
}
