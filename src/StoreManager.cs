/*
 * At Start, fills the grid with copies of the button templates and shows the gold and ring counts.
 * Each copy comes from Instantiate and is parented to grid. The template used decides whether
 * SetValue or Init is called and with what. UpLoad reads ParameterManager again on each call.
 */
using System;
using UnityEngine;

/// <summary>
/// 商店：金币，英雄，戒指，礼包，道具
/// </summary>
public class StoreManager : MonoBehaviour
{
    public GameObject goldButton;
    public GameObject heroButton;
    public GameObject ringButton;
    public GameObject giftButton;
    public GameObject itemButton;
    public Transform grid;
    public UILabel gold_Label;
    public UILabel ring_Label;
    public GameObject warning;
    public UIScrollView scrollView;

    void Start()
    {
        AddButton(goldButton).GetComponent<GoldButton>().SetValue("LB01", this);
        // Six gold buttons: LB01, then JB01 to JB05.
        for (int i = 1; i < 6; i++)
        {
            AddButton(goldButton).GetComponent<GoldButton>().SetValue("JB0" + i, this);
        }
        // One button for each of heroes 1 to 8 not yet owned; hero 0 is never offered.
        for (int i = 1; i < 9; i++)
        {
            if (!ParameterManager.role[i])
            {
                AddButton(heroButton).GetComponent<HeroButton>().SetValue(i, this);
            }
        }
        foreach (string p in ParameterManager.ItemList.Keys)
        {
            // Products not in iap, plus iap[2]; with the shown tables these are JZ01 to JZ03 and
            // WN01.
            if (Array.IndexOf(ParameterManager.iap, p) < 0 || p.Equals(ParameterManager.iap[2]))
            {
                AddButton(ringButton).GetComponent<RingButton>().SetValue(p, this);
            }
        }
        // Two gifts, for iap[0] and iap[1], each set through both its RingButton and its
        // GiftButton.
        for (int i = 0; i < 2; i++)
        {
            GameObject gift = AddButton(giftButton);
            gift.GetComponent<RingButton>().SetValue(ParameterManager.iap[i], this);
            gift.GetComponent<GiftButton>().SetValue(ParameterManager.iap[i]);
        }
        for (int i = 0; i < ParameterManager.itemdatas.Length; i++)
        {
            AddButton(itemButton).GetComponent<ItemButton>().Init(warning, ParameterManager.itemdatas[i], (ItemType)i, scrollView);
        }
        UpLoad();
    }

    GameObject AddButton(GameObject prefab)
    {
        GameObject btn = Instantiate(prefab) as GameObject;
        btn.transform.parent = grid;
        return btn;
    }

    public void UpLoad()
    {
        gold_Label.text = ParameterManager.gold.ToString();
        ring_Label.text = ParameterManager.ring.ToString();
    }
}
