/*
 * Coin pack dialog. On enable it shows the store price strings from the Shop object's ShopScript
 * and fixed coin amounts, then runs the shared dialog setup. The buy buttons only start an OpenIAB
 * purchase; coins are credited in ShopScript's purchase handlers.
 */
using UnityEngine;

public class CoinShopScript : DlgCommon 
{
	public GameObject goCoinsUI;
	public GameObject goShop;
	public GameObject goStackOfCoinsPrice;
	public GameObject goPileOfCoinsPrice;
	public GameObject goBagOfCoinsPrice;
	public GameObject goStackOfCoinsCount;
	public GameObject goPileOfCoinsCount;
	public GameObject goBagOfCoinsCount;

	ShopScript shopScript;

	void OnEnable() 
	{ 
		SetSortingLayers();


		// Looks up Shop by name when no reference was assigned. If no Shop, or no ShopScript on
		// it, is found, the three price labels are hidden.
		if(goShop == null)
		{
			goShop = GameObject.Find("Shop");
		}
		if(goShop != null)
		{
			shopScript = goShop.GetComponent<ShopScript>();
			if(shopScript != null)
			{

				// These are the store's formatted price strings, which stay empty until an
				// inventory query has filled them.
				goStackOfCoinsPrice.GetComponent<TextMesh>().text = shopScript.priceStackOfCoins;
				goPileOfCoinsPrice.GetComponent<TextMesh>().text = shopScript.pricePileOfCoins;
				goBagOfCoinsPrice.GetComponent<TextMesh>().text = shopScript.priceBagOfCoins;
				goStackOfCoinsPrice.SetActive(true);
				goPileOfCoinsPrice.SetActive(true);
				goBagOfCoinsPrice.SetActive(true);
			}else
			{
				goStackOfCoinsPrice.SetActive(false);
				goPileOfCoinsPrice.SetActive(false);
				goBagOfCoinsPrice.SetActive(false);
			}
		}else
		{
			goStackOfCoinsPrice.SetActive(false);
			goPileOfCoinsPrice.SetActive(false);
			goBagOfCoinsPrice.SetActive(false);
		}

		// These amounts match what ShopScript credits for each pack: 3000, 6000 and 12000.
		goStackOfCoinsCount.GetComponent<TextMesh>().text = "3000 Coins";
		goPileOfCoinsCount.GetComponent<TextMesh>().text = "6000 Coins";
		goBagOfCoinsCount.GetComponent<TextMesh>().text = "12000 Coins";

		CommonOnEnable();
	}

	void OnButtonPressed(string name)
	{
		switch (name)
		{
		case "ExitButton" :	
			GameManager.Instance.Save();
			DlgOut();
			break;

		case "BuyButton1":
			OnePF.OpenIAB.purchaseProduct(ShopScript.SKU_STACKOFCOINS, string.Empty);
			break;
		case "BuyButton2":
			OnePF.OpenIAB.purchaseProduct(ShopScript.SKU_PILEOFCOINS, string.Empty);
			break;
		case "BuyButton3":
			OnePF.OpenIAB.purchaseProduct(ShopScript.SKU_BAGOFCOINS, string.Empty);
			break;
		}

	}
}
