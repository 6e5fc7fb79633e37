/*
 * Fills in and handles a purchase dialog for one of two area passes, chosen by passIndex (1
 * jungle, 2 desert), which the caller sets before enabling the dialog. Each time the dialog is
 * enabled it rewrites the header, the info text with its star threshold, the player's star count,
 * the pass sprites and the price, then applies sorting layers and DlgCommon's shared enable logic.
 * Buying deducts coins, grants the pass, saves, refreshes coin displays and closes the dialog. If
 * coins are short, it opens the coin shop instead.
 */
using UnityEngine;

public class PassDlgScript : DlgCommon {

	/// <summary>
	/// With any value other than 1 or 2, the labels keep their old text and BuyButton does nothing.
	/// </summary>
	public int passIndex;
	
	public GameObject goPassHeader;
	public GameObject goPassHeaderShadow;
	public GameObject goPassInfo;
	public GameObject goStarsTotal;
	public GameObject goPassSprite1;
	public GameObject goPassSprite2;
	public GameObject goPrice;
	public GameObject goCoinShop;	
	
	public Sprite[] sprPass;
	
	private string tmpStr;
	private int tmpStars;
	private int tmpInt;

	void OnEnable()
	{
		UpdateLabels();
		SetSortingLayers();

		CommonOnEnable();		
	}
	
	private void UpdateLabels()
	{
		switch (passIndex)
		{
			case 1:
				goPassHeader.GetComponent<TextMesh>().text = "Jungle Pass"; 
				goPassHeaderShadow.GetComponent<TextMesh>().text = "Jungle Pass"; 
				tmpStr = "The Jungle Pass is required to enter\nRuskon Jungle area.\nYou will receive The Jungle Pass after\nyou have earned at least {lvl} stars\nor you can buy it.";
				// The {lvl} placeholder becomes the star threshold for this pass.
				tmpStr = tmpStr.Replace("{lvl}", GameConsts.Levels.JunglePassStars.ToString());
				goPassInfo.GetComponent<TextMesh>().text = tmpStr;
				tmpStars = GameManager.Instance.gamePrefs.Player.GetTuiranForestStars();
				tmpStr = tmpStars.ToString()+"/"+GameConsts.Levels.JunglePassStars.ToString();
				goStarsTotal.GetComponent<TextMesh>().text = "You have "+tmpStr;
				goPassSprite1.GetComponent<SpriteRenderer>().sprite = sprPass[0];
				goPassSprite2.GetComponent<SpriteRenderer>().sprite = sprPass[0];
				// tmpStars is reused to hold the price shown, which matches the 500 charged in
				// BuyButton.
				tmpStars = 500;
				goPrice.GetComponent<TextMesh>().text = tmpStars.ToString();
				break;
			case 2:
				goPassHeader.GetComponent<TextMesh>().text = "Desert Pass";
				goPassHeaderShadow.GetComponent<TextMesh>().text = "Desert Pass";
				tmpStr = "The Desert Pass is required to enter\nNallikari Desert area.\nYou will receive The Desert Pass after\nyou have earned at least {lvl} stars\nor you can buy it.";
				tmpStr = tmpStr.Replace("{lvl}", GameConsts.Levels.DesertPassStars.ToString());
				goPassInfo.GetComponent<TextMesh>().text = tmpStr;
				// The desert count sums forest and jungle stars, the same total MapGUIScript shows
				// on its desert target.
				tmpStars = GameManager.Instance.gamePrefs.Player.GetTuiranForestStars() +
					GameManager.Instance.gamePrefs.Player.GetRuskonJungleStars();
				tmpStr = tmpStars.ToString()+"/"+GameConsts.Levels.DesertPassStars;
				goStarsTotal.GetComponent<TextMesh>().text = "You have "+tmpStr;
				goPassSprite1.GetComponent<SpriteRenderer>().sprite = sprPass[1];
				goPassSprite2.GetComponent<SpriteRenderer>().sprite = sprPass[1];
				tmpStars = 1000;
				goPrice.GetComponent<TextMesh>().text = tmpStars.ToString();
				break;
		}
	}
	
	private void OnButtonPressed(string name) 
	{    
		switch (name)
		{
			case "ExitButton":
				DlgOut();
				break;
			case "BuyButton":
				switch (passIndex)
				{
					case 1:
						tmpInt = 500;
						// Coins must be at least the price, so exactly 500 coins is enough.
						if (GameManager.Instance.gamePrefs.Player.Coins >= tmpInt)
						{
							// Save runs after both the coin deduction and the pass flag, so the
							// two are stored together before the dialog closes.
							GameManager.Instance.gamePrefs.Player.DecreaseCoins(tmpInt);
							GameManager.Instance.gamePrefs.Player.SetJunglePass(true);
							GameManager.Instance.Save();
							GameManager.Instance.UpdateCoinsClients();
							
							DlgOut();
						}
						else
						{
							// The pass dialog stays open behind the coin shop.
							goCoinShop.SetActive(true);
						}
						break;
					case 2:
						tmpInt = 1000;
						if (GameManager.Instance.gamePrefs.Player.Coins >= tmpInt)
						{
							GameManager.Instance.gamePrefs.Player.DecreaseCoins(tmpInt);
							GameManager.Instance.gamePrefs.Player.SetDesertPass(true);
							GameManager.Instance.Save();
							GameManager.Instance.UpdateCoinsClients();
							
							DlgOut();
						}
						else
						{
							goCoinShop.SetActive(true);
						}
						break;
				};
				break;
			case "PlusBtn":
				goCoinShop.SetActive(true);
				break;				
		}
	}

}
