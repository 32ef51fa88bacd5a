/*
 * A store entry for one hero. SetValue reads the price, image and display name from
 * ParameterManager.heroMessage for the index and, at price 0, shows the placeholder panel instead
 * of the buy controls. A purchase spends rings. On success it unlocks the hero, destroys this
 * entry, refreshes the store and saves.
 */
using UnityEngine;

public class HeroButton : MonoBehaviour {

    public UITexture heroImage;
    public UILabel name_Label;
    public UILabel price_Label;
    public UIButton buyButton;
	public GameObject qidai;

    int heroID;
    int price;

    StoreManager store;

	// Use this for initialization
	void Start () {
        EventDelegate.Add(buyButton.onClick, BuyHero);
	}

    public void SetValue(int i, StoreManager s)
    {
        price = ParameterManager.heroMessage[i].rmb;
        heroID = i;
        price_Label.text = price.ToString();
		heroImage.mainTexture = Resources.Load("Textures/HeroImage/" + ParameterManager.heroMessage[i].heroName) as Texture;
		name_Label.text = ParameterManager.heroMessage[i].heroNameCN;
		store = s; 
		// At price 0 the buy button is hidden, so BuyHero cannot be clicked for that hero.
		if(price == 0)
		{
			qidai.SetActive(true);
			price_Label.gameObject.SetActive(false);
			buyButton.gameObject.SetActive(false);
			heroImage.width = 214;
		}
		
    }

    void BuyHero()
    {
        if (ParameterManager.SetRing(-price))
        {
            ParameterManager.SetRoleInfo(heroID);
            ParameterManager.SetRoleUnlockInfo(heroID);
            // Heroes at index 7 or higher also get modes 1 and 2 unlocked on purchase.
            if (heroID >= 7)
            {
                ParameterManager.SetModeInfo(1, 1, heroID);
                ParameterManager.SetModeInfo(2, 1, heroID);
            }
            // Unity destroys the object at the end of the frame, so the refresh and save below
            // still run.
            Destroy(gameObject);
            store.UpLoad();
            JsonManager.JsonWriter();
        }
    }
}
