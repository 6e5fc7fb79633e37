/*
 * Shop dialog for one of four boosters. SetBooster picks the booster, fills in its name,
 * description, owned count and price, and stores the price in encoded form in _price. The Buy
 * button compares the player's coins with Price. If there are enough, it deducts a fixed amount,
 * adds one booster, refreshes the count label and notifies coin displays; otherwise it opens the
 * coin shop. Closing saves the game before DlgOut.
 */
using UnityEngine;

public class BoosterDlgScript : DlgCommon 
{
	public GameObject goBoosterName;
	public GameObject goInfoText;
	public GameObject goCountText;
	public GameObject goCoinsUI;
	public GameObject goPrice;
	public GameObject goCoinShop;
	public Sprite[] sprBoosters;
	public GameObject goHeaderSprite;
	public GameObject goBuyButtonSprite;

	//Booster ID
	//1 - Coin Magnet
	//2 - Block Freeze
	//3 - Shield
	//4 - Food Magnet
	private int boosterindex = 0;

	private int _price;
	public int Price {
		get
		{
			// Reverses SetPrice: SetPrice(40) stores (40 + 1795) ^ 51241, XOR with 51241 again
			// gives 1835, and 1835 minus 1795 gives 40.
			return (_price ^ 51241) - 1795;
		}
	}
	private void SetPrice(int count)
	{
		// Addition binds tighter than ^, so this is (count + 1795) ^ 51241, the form the Price
		// getter reverses.
		_price = count + 1795 ^ 51241;
	}


	void OnEnable() 
	{
		SetSortingLayers();
		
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
		case "BuyButton":
			// The comparison is strict: with exactly Price coins, the coin shop opens instead of a
			// purchase.
			if(GameManager.Instance.gamePrefs. Player.Coins > Price)
			{
				// The deducted amounts are literals that match the prices set in SetBooster, so a
				// price change must be made in both places.
				switch (boosterindex)
				{
				case 1:
					GameManager.Instance.gamePrefs. Player.DecreaseCoins(40);
					GameManager.Instance.gamePrefs. Player.IncreaseMagnetCount(1);
					SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.MagnetCount);
					GameManager.Instance.UpdateCoinsClients();
					break;

				case 2:
					GameManager.Instance.gamePrefs. Player.DecreaseCoins(80);
					GameManager.Instance.gamePrefs. Player.IncreaseMudFreezeCount(1);
					SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.MudFreezeCount);
					GameManager.Instance.UpdateCoinsClients();
					break;
				
				case 3:
					GameManager.Instance.gamePrefs. Player.DecreaseCoins(160);
					GameManager.Instance.gamePrefs. Player.IncreaseShieldCount(1);
					SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.ShieldCount);
					GameManager.Instance.UpdateCoinsClients();
					break;
				case 4:
					GameManager.Instance.gamePrefs. Player.DecreaseCoins(320);
					GameManager.Instance.gamePrefs. Player.IncreaseFoodMagnetCount(1);
					SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.FoodMagnetCount);
					GameManager.Instance.UpdateCoinsClients();
					break;
				// With boosterindex 0 or above 4, nothing is bought even though the coin check has
				// passed.
				default:
					break;
				}
			}else
			{
				goCoinShop.SetActive(true);
			}
			break;
		case "PlusBtn":
			goCoinShop.SetActive(true);
			break;
		}
	}


	/// <summary>
	/// Stores the booster for the Buy button and redraws the dialog. Sprites change only when index
	/// - 1 is below sprBoosters.Length. An index outside 1 to 4 leaves the texts as they were and
	/// shows a price of 1000.
	/// </summary>
	public void SetBooster(int index)
	{
		boosterindex = index;
		if (index - 1 < sprBoosters.Length) {
			goHeaderSprite.GetComponent<SpriteRenderer>().sprite = sprBoosters [index - 1];
			goBuyButtonSprite.GetComponent<SpriteRenderer>().sprite = sprBoosters [index - 1];
		}
		switch (boosterindex)
		{
		case 1:
			SetPrice(40);
			goBoosterName.GetComponent<TextMesh>().text = "Coin Magnet";
			// The name is written twice: to goBoosterName and to its child named Header.
			goBoosterName.transform.FindChild("Header").GetComponent<TextMesh>().text = "Coin Magnet";
			goInfoText.GetComponent<TextMesh>().text = "The Coin Magnet booster automatically\ncollects the player's nearby coins.";
			SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.MagnetCount);
			break;
		case 2:
			SetPrice(80);
			goBoosterName.GetComponent<TextMesh>().text = "Block Freeze";
			goBoosterName.transform.FindChild("Header").GetComponent<TextMesh>().text = "Block Freeze";
			goInfoText.GetComponent<TextMesh>().text = "The Block Freeze booster freezes\nbreaking blocks and blocks do not break\nanymore.";
			SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.MudFreezeCount);
			break;
		case 3:
			SetPrice(160);
			goBoosterName.GetComponent<TextMesh>().text = "Shield";
			goBoosterName.transform.FindChild("Header").GetComponent<TextMesh>().text = "Shield";
			goInfoText.GetComponent<TextMesh>().text = "The Shield booster protects against\nknockouts caused by bad bones,\nmonkeys, death fish etc...";
			SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.ShieldCount);
			break;

		case 4:
			SetPrice(320);
			goBoosterName.GetComponent<TextMesh>().text = "Food Magnet";
			goBoosterName.transform.FindChild("Header").GetComponent<TextMesh>().text = "Food Magnet";
			goInfoText.GetComponent<TextMesh>().text = "The Food Magnet booster automatically\ncollect the player's nearby foods.";
			SetBoosterCount(goCountText.transform, GameManager.Instance.gamePrefs.Player.FoodMagnetCount);

			break;
		default:
			SetPrice(1000);
			break;
		}
		goPrice.GetComponent<TextMesh>().text = Price.ToString();
	}

	/// <summary>
	/// Labels a count: above 99 shows &gt;99, 1 to 99 shows the number, and zero or less shows +.
	/// </summary>
	private void SetBoosterCount(Transform trB, int count)
	{
		if(count > 99)
		{
			trB.GetComponent<TextMesh>().text = ">99";
		}else if(count > 0)
		{
			trB.GetComponent<TextMesh>().text = count.ToString();
		}else
		{
			trB.GetComponent<TextMesh>().text = "+";
		}
	}

}
