/*
 * Persistent in-app billing manager built on OpenIAB for the Google store. Awake keeps a single
 * instance across scenes and subscribes to the billing events, and Start maps the SKUs and
 * initialises OpenIAB with the key from GameManager. Once billing is reported as supported, an
 * inventory query runs. Its result fills the price strings read by CoinShopScript and grants owned
 * or unconsumed items. Purchase and restore events then credit coins or set flags on the player,
 * refresh open dialogs and show short notes.
 */
using UnityEngine;
using System.Collections;
using OnePF;

public class ShopScript : MonoBehaviour 
{
	public const string SKU_STACKOFCOINS = "hdj_stackofcoins";
	public const string SKU_PILEOFCOINS = "hdj_pileofcoins";
	public const string SKU_BAGOFCOINS = "hdj_bagofcoins";

	public const string SKU_DOUBLECOINS = "hdj_doublecoins";
	public const string SKU_ADFREE = "hdj_adfree";

	public const string SKU_TESTPURCHASE = "android.test.purchased";	
	public const string SKU_TESTCANCELED = "android.test.canceled";
	public const string SKU_TESTREFUNDED = "android.test.refunded";


	/// <summary>
	/// Holds the first ShopScript to wake; later copies destroy their own GameObject.
	/// </summary>
	private static ShopScript _instance = null;
	public ShopScript Instance
	{
		get
		{
			return _instance;
		}
	}

	private bool eventsSubscribed = false;
	private bool billingSupported = false;

	/// <summary>
	/// Store-formatted price strings. Each stays empty until a successful inventory query, and
	/// becomes empty again if a query has no details for that SKU.
	/// </summary>
	public string priceStackOfCoins = string.Empty;
	public string pricePileOfCoins = string.Empty;
	public string priceBagOfCoins = string.Empty;
	public string priceDoubleCoins = string.Empty;
	public string priceAdFree = string.Empty;

	public bool priceTaken = false;
	/// <summary>
	/// Scratch holder for the coin amount being credited.
	/// </summary>
	private int tmpInt;
	private GameObject gObj;

	public AdsScript adsScript;

	public NotePoolScript notepool;

	void Awake()
	{
		// A duplicate, for example from a reloaded scene, removes itself before subscribing, so
		// each event is handled once.
		if(_instance != null && _instance != this)
		{
			Destroy(this.gameObject);
			return;
		}else{
			_instance = this;
		}
		priceTaken = false;
		DontDestroyOnLoad(this.gameObject);
		SubscribeIABEvents();	
	}

	// Use this for initialization
	void Start () 
	{
		// Each SKU maps to the same name on the Google store; the test purchase SKU is mapped but
		// never queried.
		OpenIAB.mapSku(SKU_STACKOFCOINS, OpenIAB_Android.STORE_GOOGLE, SKU_STACKOFCOINS);
		OpenIAB.mapSku(SKU_PILEOFCOINS, OpenIAB_Android.STORE_GOOGLE, SKU_PILEOFCOINS);
		OpenIAB.mapSku(SKU_BAGOFCOINS, OpenIAB_Android.STORE_GOOGLE, SKU_BAGOFCOINS);
		OpenIAB.mapSku(SKU_DOUBLECOINS, OpenIAB_Android.STORE_GOOGLE, SKU_DOUBLECOINS);
		OpenIAB.mapSku(SKU_ADFREE, OpenIAB_Android.STORE_GOOGLE, SKU_ADFREE);
		OpenIAB.mapSku(SKU_TESTPURCHASE, OpenIAB_Android.STORE_GOOGLE, SKU_TESTPURCHASE);
		
		var options = new OnePF.Options();
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		string key = GameManager.Instance.Key();
		options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, key);
		
		OpenIAB.init(options);
		priceTaken = false;
		// An object named Ads must exist in the scene at Start, because every ad-free activation
		// uses adsScript.
		adsScript = GameObject.Find("Ads").GetComponent<AdsScript>();
	}

	void OnDestroy()
	{
		UnSubscribeIABEvents();
	}

	#region Subscribe
	/// <summary>
	/// The eventsSubscribed flag stops the handlers from being added twice and lets
	/// UnSubscribeIABEvents remove exactly what was added.
	/// </summary>
	private void SubscribeIABEvents()
	{
		if(!eventsSubscribed)
		{
			OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
			OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
			OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
			OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
			OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
			OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
			OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
			OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
			OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
			OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
			OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
			eventsSubscribed = true;
		}
	}
	#endregion

	#region UnSubscribe
	private void UnSubscribeIABEvents()
	{
		if(eventsSubscribed)
		{
			OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
			OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
			OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
			OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
			OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
			OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
			OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
			OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
			OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
			OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
			OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;
			eventsSubscribed = false;
		}
	}
	#endregion

	/// <summary>
	/// Returns true for any payload, so every check below that calls it passes whenever a purchase
	/// exists.
	/// </summary>
	private bool VerifyDeveloperPayload(string developerPayload)
	{
		return true;
	}



	/// <summary>
	/// Does nothing until OnBillingSupported has run, since billingSupported starts false.
	/// </summary>
	public void QueryInventory()
	{
		if( billingSupported )
		{
			
			OpenIAB.queryInventory(new string[] {SKU_STACKOFCOINS, SKU_PILEOFCOINS, SKU_BAGOFCOINS, SKU_DOUBLECOINS, SKU_ADFREE });
		}
	}

	#region OnBillingSupported
	/// <summary>
	/// Runs when OpenIAB raises billingSupportedEvent. It marks billing as usable and queries the
	/// five store SKUs at once.
	/// </summary>
	private void OnBillingSupported()
	{
		billingSupported = true;
		OpenIAB.queryInventory(new string[] { SKU_STACKOFCOINS, SKU_PILEOFCOINS, SKU_BAGOFCOINS, SKU_DOUBLECOINS, SKU_ADFREE });
	}
	#endregion
	#region OnBillingNotSupported
	private void OnBillingNotSupported(string error)
	{
		billingSupported = false;
	}
	#endregion
	#region OnQueryInventorySucceeded
	private string UpdatePriceString(SkuDetails sd)
	{
		if(sd != null)
			return sd.Price;
		
		return string.Empty;
	}

	/// <summary>
	/// Looks up NotePool by name the first time and reuses it afterwards; if none is found, the
	/// note is dropped silently.
	/// </summary>
	void ShowNote(string txt)
	{
		if (notepool == null) {
			GameObject goNotePool = GameObject.Find ("NotePool");
			if (goNotePool != null) {
				notepool = goNotePool.GetComponent<NotePoolScript> ();
			}
		}
		if (notepool != null) {
			notepool.ShowNote (txt);
		}
	}

	/// <summary>
	/// Prices are refreshed first. Owned double coins and ad free set the player flags. Each coin
	/// pack still present as a purchase is credited and then consumed, so a pack bought but not
	/// consumed earlier is granted on this query; for example, a pending pile of coins adds 6000.
	/// </summary>
	private void OnQueryInventorySucceeded(Inventory inventory)
	{
		priceDoubleCoins = UpdatePriceString(inventory.GetSkuDetails(SKU_DOUBLECOINS));
		priceStackOfCoins = UpdatePriceString(inventory.GetSkuDetails(SKU_STACKOFCOINS));
		pricePileOfCoins = UpdatePriceString(inventory.GetSkuDetails(SKU_PILEOFCOINS));
		priceBagOfCoins = UpdatePriceString(inventory.GetSkuDetails(SKU_BAGOFCOINS));
		priceAdFree = UpdatePriceString(inventory.GetSkuDetails(SKU_ADFREE));
		priceTaken = false;

		Purchase tmp = inventory.GetPurchase(SKU_DOUBLECOINS);
		if(tmp != null && VerifyDeveloperPayload(tmp.DeveloperPayload)) {
			GameManager.Instance.gamePrefs.Player.SetDoubleCoins(true);
		}else{
		}

		tmp = inventory.GetPurchase(SKU_ADFREE);
		if (tmp != null && VerifyDeveloperPayload(tmp.DeveloperPayload)) {
			GameManager.Instance.gamePrefs.Player.SetAdFree(true);
			adsScript.Clear();
		} else {
		}
		
		tmp = inventory.GetPurchase(SKU_STACKOFCOINS);
		if(tmp != null && VerifyDeveloperPayload(tmp.DeveloperPayload)) {
			tmpInt = 3000;
			GameManager.Instance.gamePrefs.Player.IncreaseCoins(tmpInt);
			
			// Consuming removes the pack from the inventory, so the next query does not credit it
			// again and the pack can be bought again.
			OpenIAB.consumeProduct(inventory.GetPurchase(SKU_STACKOFCOINS));
		}else{
		}
		tmp = inventory.GetPurchase(SKU_PILEOFCOINS);
		if(tmp != null && VerifyDeveloperPayload(tmp.DeveloperPayload)) {
			tmpInt = 6000;
			GameManager.Instance.gamePrefs.Player.IncreaseCoins(tmpInt);
			
			OpenIAB.consumeProduct(inventory.GetPurchase(SKU_PILEOFCOINS));
		}else{
		}
		tmp = inventory.GetPurchase(SKU_BAGOFCOINS);
		if(tmp != null && VerifyDeveloperPayload(tmp.DeveloperPayload)) {
			tmpInt = 12000;
			GameManager.Instance.gamePrefs.Player.IncreaseCoins(tmpInt);
			
			OpenIAB.consumeProduct(inventory.GetPurchase(SKU_BAGOFCOINS));
		}else{
		}
	}
	#endregion
	#region OnQueryInventoryFailed
	private void OnQueryInventoryFailed(string error)
	{
	}
	
	/// <summary>
	/// For whichever of the shop and level complete dialogs is open, marks items as bought based on
	/// the player's saved flags.
	/// </summary>
	private void UpdateSoldOuts()
	{
		gObj = GameObject.Find("ShopDlg");
		if(gObj != null) {
			if (GameManager.Instance.gamePrefs.Player.AdFree) {
				gObj.GetComponent<ShopDlgScript>().SetAdFreeSoldOut();
			}
			if (GameManager.Instance.gamePrefs.Player.DoubleCoins) {
				gObj.GetComponent<ShopDlgScript>().SetDoubleCoinsSoldOut();
			}				
		}
		gObj = GameObject.Find("LevelCompleteDlg");
		if(gObj != null)
		{
			if(GameManager.Instance.gamePrefs.Player.DoubleCoins)
				gObj.GetComponent<LevelCompleteScript>().DisableDoubleCoinBtn();
		}
	}
	/// <summary>
	/// Runs for every paid purchase, not only ad free, because coin packs and double coins also
	/// remove ads. It saves at once so the flag persists, and updates the shop dialog only if that
	/// dialog is open.
	/// </summary>
	private void ActivateAdFree()
	{
		GameManager.Instance.gamePrefs.Player.SetAdFree(true);
		GameManager.Instance.Save();
		adsScript.Clear();
		gObj = GameObject.Find("ShopDlg");
		if(gObj != null)
		{
			gObj.GetComponent<ShopDlgScript>().SetAdFreeSoldOut();
		}
	}
	#endregion
	
	#region OnPurchase events
	/// <summary>
	/// Coin packs are credited by amount (3000, 6000, 12000), consumed, and also turn off ads
	/// before coin displays are told to refresh. Ad free and double coins only set flags and are
	/// not consumed.
	/// </summary>
	private void OnPurchaseSucceded(Purchase purchase)
	{
		if(!VerifyDeveloperPayload(purchase.DeveloperPayload)) {
			return;
		}
		switch (purchase.Sku)
		{
		case SKU_ADFREE:
			ActivateAdFree();
			ShowNote("Ad Free Purchased!\nThank You!");
			break;
		case SKU_STACKOFCOINS:
			tmpInt = 3000;
			GameManager.Instance.gamePrefs.Player.IncreaseCoins(tmpInt);
			OpenIAB.consumeProduct(purchase);
			ActivateAdFree();
			UpdateCoins();
			ShowNote("Stack of Coins Purchased!\nThank You!");
			break;
		case SKU_PILEOFCOINS:
			tmpInt = 6000;
			GameManager.Instance.gamePrefs.Player.IncreaseCoins(tmpInt);
			OpenIAB.consumeProduct(purchase);
			ActivateAdFree();
			UpdateCoins();
			ShowNote("Pile of Coins Purchased!\nThank You!");
			break;
		case SKU_BAGOFCOINS:
			tmpInt = 12000;
			GameManager.Instance.gamePrefs.Player.IncreaseCoins(tmpInt);
			OpenIAB.consumeProduct(purchase);
			ActivateAdFree();
			UpdateCoins();
			ShowNote("Bag of Coins Purchased!\nThank You!");
			break;
		case SKU_DOUBLECOINS:
			ShowNote("Double Coins Purchased!\nThank You!");
			SetDoubleCoins();
			break;
		default:
			break;
		}
	}
	private void UpdateCoins()
	{

		GameManager.Instance.UpdateCoinsClients();
	}
	/// <summary>
	/// Sets the double coins flag, removes ads, and disables the matching buttons in the level
	/// complete and shop dialogs when they are open.
	/// </summary>
	private void SetDoubleCoins()
	{
		GameManager.Instance.gamePrefs.Player.SetDoubleCoins(true);
		ActivateAdFree();
		gObj = GameObject.Find("LevelCompleteDlg");
		if(gObj != null) {
			gObj.GetComponent<LevelCompleteScript>().DisableDoubleCoinBtn();
		}
		gObj = GameObject.Find("ShopDlg");
		if(gObj != null) {
			gObj.GetComponent<ShopDlgScript>().SetDoubleCoinsSoldOut();
		}
	}
	private void OnPurchaseFailed(string error)
	{
		ShowNote("Purchase Failed!\nPlease try again!");
	}
	private void OnConsumePurchaseSucceeded(Purchase purchase)
	{
	}
	private void OnConsumePurchaseFailed(string error)
	{
		ShowNote("Purchase Failed!\nPlease try again!");
	}
	#endregion
	
	private void OnPurchaseFailed(int errorCode, string error)
	{
		ShowNote("Purchase Failed!\nPlease try again!");
	}
	#region OnTransactionRestored
	/// <summary>
	/// Only double coins and ad free can be restored; coin pack SKUs fall to the default case and
	/// do nothing.
	/// </summary>
	private void OnTransactionRestored(string sku)
	{
		switch (sku)
		{
		case SKU_DOUBLECOINS:
			SetDoubleCoins();
			ShowNote("Double Coins Restored!");
			break;
		case SKU_ADFREE:
			ActivateAdFree();
			ShowNote("Ad Free Restored!");
			break;
		default:
				break;
		}
	}
	#endregion
	#region OnRestoreSucceeded
	private void OnRestoreSucceeded()
	{
		ShowNote("Restore Succeeded!");
	}
	private void OnRestoreFailed(string error)
	{
		ShowNote("Restore Failed!");
	}
	#endregion
	
}
