/*
 * Drives the shop dialog. OnEnable finds the ads component and the ShopScript, caches the price
 * labels, marks the double-coins and ad-free items sold out from saved player flags, sets up the
 * ninja costume button and reopens the last active tab. Update copies price strings from
 * ShopScript whenever its priceTaken flag is false, then sets the flag so copying stops.
 * OnButtonPressed takes a button name and dispatches on it: real-money items go to OpenIAB, while
 * boosters and the costume are paid from Player.Coins and fall back to tab 1 when coins run short.
 */
using UnityEngine;
using System;

// Shop dialog
public class ShopDlgScript : DlgCommon
{
    /// <summary>
    /// OnEnable and the update methods call GetComponent or SetActive on these inspector references
    /// without null checks (goShop alone has a fallback), so each one must be assigned before the
    /// dialog is enabled.
    /// </summary>
    public GameObject goCostumeNinjaPrice;
    public GameObject goCostumeNinjaDesc;
    public GameObject goCoinsUI;
    public GameObject goShop;
    public GameObject goStackOfCoinsPrice;
    public GameObject goPileOfCoinsPrice;
    public GameObject goBagOfCoinsPrice;
    public GameObject goDoubleCoinsPrice;
    public GameObject goAdFreePrice;
    public GameObject goDoubleCoinsBtn;
    public GameObject goDoubleCoinsSoldOut;
    public GameObject goRestoreBtn;
    public GameObject goAdFreeBtn;
    public GameObject goAdFreeSoldOut;
    public GameObject goTab1;
    public GameObject goTab2;
    public GameObject goTab3;
    public GameObject goCoinMagnetBtn;
    public GameObject goCoinMagnetHeader;
    public GameObject goCoinMagnetCount;
    public GameObject goCoinMagnetPrice;
    public GameObject goBlockFreezeBtn;
    public GameObject goBlockFreezeHeader;
    public GameObject goBlockFreezeCount;
    public GameObject goBlockFreezePrice;
    public GameObject goShieldBtn;
    public GameObject goShieldHeader;
    public GameObject goShieldCount;
    public GameObject goShieldPrice;
    public GameObject goFoodMagnetBtn;
    public GameObject goFoodMagnetHeader;
    public GameObject goFoodMagnetCount;
    public GameObject goFoodMagnetPrice;
    
    private string price1;
    private string price2;
    private string price3;
    private string price4;
    private string price5;
    
    /// <summary>
    /// The five price label TextMesh components are looked up once in OnEnable, so UpdatePrices can
    /// write to them directly on any frame.
    /// </summary>
    private TextMesh tmStackOfCoinsPrice;
    private TextMesh tmPileOfCoinsPrice;
    private TextMesh tmBagOfCoinsPrice;
    private TextMesh tmDoubleCoinsPrice;
    private TextMesh tmAdFreePrice;
    
    /// <summary>
    /// The field lives on the component and survives disable and enable, and OnEnable passes it to
    /// SetTab. Reopening the dialog therefore shows the tab that was last selected, starting from
    /// tab 1.
    /// </summary>
    private int activeTab = 1;
    
    private ShopScript shopS;
    public AdsScript adsScript;
    
    void OnEnable()
    {
        // GetComponent returns null when the Ads object lacks AdsScript, and the exit handler
        // checks for that null before showing an ad.
        adsScript = GameObject.Find("Ads").GetComponent<AdsScript>();
        SetSortingLayers();
        CommonOnEnable();
        
        tmStackOfCoinsPrice = goStackOfCoinsPrice.GetComponent<TextMesh>();
        tmPileOfCoinsPrice = goPileOfCoinsPrice.GetComponent<TextMesh>();
        tmBagOfCoinsPrice = goBagOfCoinsPrice.GetComponent<TextMesh>();
        tmDoubleCoinsPrice = goDoubleCoinsPrice.GetComponent<TextMesh>();
        tmAdFreePrice = goAdFreePrice.GetComponent<TextMesh>();
        
        // Finding the Shop object by name is only a fallback for an unassigned inspector field;
        // after the first enable the found object stays stored and is reused.
        if(goShop == null)
        {
            goShop = GameObject.Find("Shop");
        }
        shopS = goShop.GetComponent<ShopScript>();
        
        // Each one-time purchase that is already owned shows its sold-out overlay and loses its
        // collider, so the button no longer registers presses. The else branch re-enables it, so
        // the state always follows the saved flag on each open.
        if(GameManager.Instance.gamePrefs.Player.DoubleCoins)
        {
            goDoubleCoinsSoldOut.SetActive(true);
            goDoubleCoinsBtn.GetComponent<BoxCollider2D>().enabled = false;
        }
        else
        {
            goDoubleCoinsSoldOut.SetActive(false);
            goDoubleCoinsBtn.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameManager.Instance.gamePrefs.Player.AdFree)
        {
            goAdFreeSoldOut.SetActive(true);
            goAdFreeBtn.GetComponent<BoxCollider2D>().enabled = false;
        }
        else
        {
            goAdFreeSoldOut.SetActive(false);
            goAdFreeBtn.GetComponent<BoxCollider2D>().enabled = true;
        }
        
        SetNinjaCostumeButton();
        SetTab(activeTab);
        
        // The restore button is hidden on every enable, whatever state it was left in.
        goRestoreBtn.SetActive(false);
    }
    
    /// <summary>
    /// The value is stored before switching, so a number other than 1 to 3 is remembered but
    /// changes no tab's visibility.
    /// </summary>
    void SetTab(int tab)
    {
        activeTab = tab;
        
        switch(activeTab)
        {
            case 1:
            {
                goTab1.SetActive(true);
                goTab2.SetActive(false);
                goTab3.SetActive(false);
                break;
            }
            
            case 2:
            {
                // Only tab 2 rebuilds its buttons on entry, because booster locks and owned counts
                // depend on MaxLevel and counts that may have changed since the last visit.
                UpdateBoosterButtons();
                
                goTab1.SetActive(false);
                goTab2.SetActive(true);
                goTab3.SetActive(false);
                break;
            }
            
            case 3:
            {
                goTab1.SetActive(false);
                goTab2.SetActive(false);
                goTab3.SetActive(true);
                break;
            }
        }
    }
    
    void ChangeSpriteAlpha(SpriteRenderer spr, float alpha)
    {
        if(spr != null)
        {
            // Color is a struct, so it is copied, edited and assigned back; assigning spr.color.a
            // directly would not compile.
            Color col = spr.color;
            col.a = alpha;
            spr.color = col;
        }
    }
    
    /// <summary>
    /// Locked buttons hide the picture and drop the button and booster sprites to half alpha. The
    /// collider is switched even when the three child paths are missing, so trBtn itself must carry
    /// a BoxCollider2D.
    /// </summary>
    void SetBoosterButton(Transform trBtn, bool active)
    {
        if(trBtn != null)
        {
            Transform trPic = trBtn.Find("BtnObj/PicSprite");
            Transform trBtnSpr = trBtn.Find("BtnObj/BtnSprite");
            Transform trBoosters = trBtn.Find("BtnObj/Boosters_0");
            
            if(trPic != null && trBtnSpr != null && trBoosters != null)
            {
                if(active == true)
                {
                    trPic.gameObject.SetActive(true);
                    ChangeSpriteAlpha(trBtnSpr.GetComponent<SpriteRenderer>(), 1.0f);
                    ChangeSpriteAlpha(trBoosters.GetComponent<SpriteRenderer>(), 1.0f);
                }
                else
                {
                    trPic.gameObject.SetActive(false);
                    ChangeSpriteAlpha(trBtnSpr.GetComponent<SpriteRenderer>(), 0.5f);
                    ChangeSpriteAlpha(trBoosters.GetComponent<SpriteRenderer>(), 0.5f);
                }
            }
            
            if(active == true)
            {
                trBtn.GetComponent<BoxCollider2D>().enabled = true;
            }
            else
            {
                trBtn.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }
    
    /// <summary>
    /// Each booster is unlocked when MaxLevel is at or above its threshold in GameConsts.Boosters.
    /// For example, MaxLevel 15 shows Coin Magnet, Block Freeze and Shield with their names, prices
    /// and counts, while Food Magnet shows question marks and "Available at level 21" with its
    /// button dimmed and its collider off.
    /// </summary>
    void UpdateBoosterButtons()
    {
        int lvl = GameManager.Instance.gamePrefs.Player.MaxLevel;
        int price;
        string s;
        
        // Check Coin Magnet
        if(lvl >= GameConsts.Boosters.CoinMagnetLvl)
        {
            SetBoosterButton(goCoinMagnetBtn.transform, true);
            // This displayed price is a literal that must match the cost BuyBooster charges for
            // the same booster; otherwise the label and the charge will differ.
            price = 40;
            
            goCoinMagnetHeader.GetComponent<TextMesh>().text = "Coin Magnet";
            goCoinMagnetPrice.GetComponent<TextMesh>().text = price.ToString();
            goCoinMagnetCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.MagnetCount;
        }
        else
        {
            SetBoosterButton(goCoinMagnetBtn.transform, false);
            
            goCoinMagnetHeader.GetComponent<TextMesh>().text = "???";
            goCoinMagnetPrice.GetComponent<TextMesh>().text = "?";
            // The placeholder is swapped by plain text replacement, so with CoinMagnetLvl 5 the
            // label reads "Available at level 5".
            s = "Available at level {lvl}".Replace("{lvl}", GameConsts.Boosters.CoinMagnetLvl.ToString());
            goCoinMagnetCount.GetComponent<TextMesh>().text = s;
        }
        
        // Check Block Freeze
        if(lvl >= GameConsts.Boosters.BlockFreezeLvl)
        {
            SetBoosterButton(goBlockFreezeBtn.transform, true);
            price = 80;
            
            goBlockFreezeHeader.GetComponent<TextMesh>().text = "Block Freeze";
            goBlockFreezePrice.GetComponent<TextMesh>().text = price.ToString();
            goBlockFreezeCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.MudFreezeCount;
        }
        else
        {
            SetBoosterButton(goBlockFreezeBtn.transform, false);
            
            goBlockFreezeHeader.GetComponent<TextMesh>().text = "???";
            goBlockFreezePrice.GetComponent<TextMesh>().text = "?";
            s = "Available at level {lvl}".Replace("{lvl}", GameConsts.Boosters.BlockFreezeLvl.ToString());
            goBlockFreezeCount.GetComponent<TextMesh>().text = s;
        }
        
        // Check Shield
        if(lvl >= GameConsts.Boosters.ShieldLvl)
        {
            SetBoosterButton(goShieldBtn.transform, true);
            price = 160;
            
            goShieldHeader.GetComponent<TextMesh>().text = "Shield";
            goShieldPrice.GetComponent<TextMesh>().text = price.ToString();
            goShieldCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.ShieldCount;
        }
        else
        {
            SetBoosterButton(goShieldBtn.transform, false);
            
            goShieldHeader.GetComponent<TextMesh>().text = "???";
            goShieldPrice.GetComponent<TextMesh>().text = "?";
            s = "Available at level {lvl}".Replace("{lvl}", GameConsts.Boosters.ShieldLvl.ToString());
            goShieldCount.GetComponent<TextMesh>().text = s;
        }
        
        // Check Food Magnet
        if(lvl >= GameConsts.Boosters.FoodMagnetLvl)
        {
            SetBoosterButton(goFoodMagnetBtn.transform, true);
            price = 320;
            
            goFoodMagnetHeader.GetComponent<TextMesh>().text = "Food Magnet";
            goFoodMagnetPrice.GetComponent<TextMesh>().text = price.ToString();
            goFoodMagnetCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.FoodMagnetCount;
        }
        else
        {
            SetBoosterButton(goFoodMagnetBtn.transform, false);
            
            goFoodMagnetHeader.GetComponent<TextMesh>().text = "???";
            goFoodMagnetPrice.GetComponent<TextMesh>().text = "?";
            s = "Available at level {lvl}".Replace("{lvl}", GameConsts.Boosters.FoodMagnetLvl.ToString());
            goFoodMagnetCount.GetComponent<TextMesh>().text = s;
        }
    }
    
    /// <summary>
    /// Copies the five localized price strings that ShopScript holds and then sets priceTaken. From
    /// then on Update skips this method until something sets the flag back to false, for example
    /// when new prices arrive.
    /// </summary>
    void UpdatePrices()
    {
        tmStackOfCoinsPrice.text = shopS.priceStackOfCoins;
        tmPileOfCoinsPrice.text = shopS.pricePileOfCoins;
        tmBagOfCoinsPrice.text = shopS.priceBagOfCoins;
        tmDoubleCoinsPrice.text = shopS.priceDoubleCoins;
        tmAdFreePrice.text = shopS.priceAdFree;
        
        shopS.priceTaken = true;
    }
    
    /// <summary>
    /// Polls once per frame while the dialog is active, using shopS, which OnEnable sets before the
    /// first Update.
    /// </summary>
    void Update()
    {
        if(shopS.priceTaken == false)
        {
            UpdatePrices();
        }
    }
    
    /// <summary>
    /// The name string must match a case exactly; any unknown name falls through to default and
    /// does nothing.
    /// </summary>
    void OnButtonPressed(string name)
    {
        switch (name)
        {
            case "ExitButton":
            {
                // Progress is saved before the optional timed interstitial and before DlgOut. This
                // is also the point where booster purchases, which do not save by themselves, get
                // written out.
                GameManager.Instance.Save();
                
                if(adsScript != null)
                {
                    adsScript.ShowTimedIntrestitial();
                }
                
                DlgOut();
                
                break;
            }
            
            case "BuyButton1":
            {
                // This only starts the store purchase flow; coins are not granted here, and the
                // outcome is handled outside this method.
                OnePF.OpenIAB.purchaseProduct("hdj_stackofcoins", string.Empty);
                break;
            }
            case "BuyButton2":
            {
                OnePF.OpenIAB.purchaseProduct("hdj_pileofcoins", string.Empty);
                break;
            }
            case "BuyButton3":
            {
                OnePF.OpenIAB.purchaseProduct("hdj_bagofcoins", string.Empty);
                break;
            }
            case "DoubleCoinButton":
            {
                OnePF.OpenIAB.purchaseProduct("hdj_doublecoins", string.Empty);
                break;
            }
            case "RestoreButton":
            {
                OnePF.OpenIAB.restoreTransactions();
                break;
            }
            
            case "Tab1Frame":
            {
                SetTab(1);
                break;
            }
            
            case "Tab2Frame":
            {
                SetTab(2);
                break;
            }
            
            case "Tab3Frame":
            {
                SetTab(3);
                break;
            }
            
            case "CoinMagnetButton":
            {
                BuyBooster(GameConsts.Boosters.CoinMagnet);
                break;
            }
            
            case "BlockFreezeButton":
            {
                BuyBooster(GameConsts.Boosters.BlockFreeze);
                break;
            }
            
            case "ShieldButton":
            {
                BuyBooster(GameConsts.Boosters.Shield);
                break;
            }
            
            case "FoodMagnetButton":
            {
                BuyBooster(GameConsts.Boosters.FoodMagnet);
                break;
            }
            
            case "AdsFreeButton":
            {
                OnePF.OpenIAB.purchaseProduct("hdj_adfree", string.Empty);
                break;
            }
            
            case "NinjaCostumeButton":
            {
                NinjaCostumePressed();
                break;
            }
            
            default:
            {
                break;
            }
        }
    }
    
    /// <summary>
    /// Shows three states: not owned shows the price 500 and the pitch text; owned shows no price
    /// and offers to wear or unwear, depending on WearedNinjaMask.
    /// </summary>
    void SetNinjaCostumeButton()
    {
        if(GameManager.Instance.gamePrefs.Player.OwnNinjaMask == true)
        {
            goCostumeNinjaPrice.SetActive(false);
            if(GameManager.Instance.gamePrefs.Player.WearedNinjaMask == true)
            {
                goCostumeNinjaDesc.GetComponent<TextMesh>().text = "Unwear ninja costume";
            }
            else
            {
                goCostumeNinjaDesc.GetComponent<TextMesh>().text = "Wear ninja costume";
            }
        }
        else
        {
            goCostumeNinjaPrice.SetActive(true);
            int cost = 500;
            goCostumeNinjaPrice.GetComponent<TextMesh>().text = cost.ToString();
            goCostumeNinjaDesc.GetComponent<TextMesh>().text = "Look like a ninja";
        }
    }
    
    /// <summary>
    /// If the costume is owned, a press toggles whether it is worn. Otherwise it buys the costume
    /// for 500 coins and puts it on at once, then saves and refreshes coin displays. For example,
    /// 620 coins become 120, while 499 coins just switch the dialog to tab 1.
    /// </summary>
    void NinjaCostumePressed()
    {
        if(GameManager.Instance.gamePrefs.Player.OwnNinjaMask == true)
        {
            if(GameManager.Instance.gamePrefs.Player.WearedNinjaMask == true)
            {
                GameManager.Instance.gamePrefs.Player.WearedNinjaMask = false;
            }
            else
            {
                GameManager.Instance.gamePrefs.Player.WearedNinjaMask = true;
            }
            
            SetNinjaCostumeButton();
        }
        else
        {
            int cost = 500;
            if(GameManager.Instance.gamePrefs.Player.Coins >= cost)
            {
                GameManager.Instance.gamePrefs.Player.DecreaseCoins(cost);
                GameManager.Instance.gamePrefs.Player.OwnNinjaMask = true;
                GameManager.Instance.gamePrefs.Player.WearedNinjaMask = true;
                GameManager.Instance.Save();
                GameManager.Instance.UpdateCoinsClients();
                SetNinjaCostumeButton();
            }
            else
            {
                SetTab(1);
            }
        }
    }
    
    /// <summary>
    /// A booster ID that is not one of the four returns before any coin check, so the 1000 default
    /// is never charged. Level locks are not checked here; locked buttons are kept from firing by
    /// their disabled colliders.
    /// </summary>
    void BuyBooster(int booster)
    {
        int cost = 1000;
        
        if(booster == GameConsts.Boosters.CoinMagnet)
        {
            cost = 40;
        }
        else if(booster == GameConsts.Boosters.BlockFreeze)
        {
            cost = 80;
        }
        else if(booster == GameConsts.Boosters.Shield)
        {
            cost = 160;
        }
        else if(booster == GameConsts.Boosters.FoodMagnet)
        {
            cost = 320;
        }
        else
        {
            return;
        }
        
        // The charge comes only from coins and adds one booster. For example, 200 coins buying a
        // Shield costs 160, leaving 40 with ShieldCount raised by 1, while 100 coins sends the
        // player to tab 1 and nothing changes.
        if(GameManager.Instance.gamePrefs.Player.Coins >= cost)
        {
            if(booster == GameConsts.Boosters.CoinMagnet)
            {
                GameManager.Instance.gamePrefs.Player.DecreaseCoins(40);
                GameManager.Instance.gamePrefs.Player.IncreaseMagnetCount(1);
                GameManager.Instance.UpdateCoinsClients();
                goCoinMagnetCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.MagnetCount;
            }
            else if(booster == GameConsts.Boosters.BlockFreeze)
            {
                GameManager.Instance.gamePrefs.Player.DecreaseCoins(80);
                GameManager.Instance.gamePrefs.Player.IncreaseMudFreezeCount(1);
                goBlockFreezeCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.MudFreezeCount;
                GameManager.Instance.UpdateCoinsClients();
            }
            else if(booster == GameConsts.Boosters.Shield)
            {
                GameManager.Instance.gamePrefs.Player.DecreaseCoins(160);
                GameManager.Instance.gamePrefs.Player.IncreaseShieldCount(1);
                goShieldCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.ShieldCount;
                GameManager.Instance.UpdateCoinsClients();
            }
            else if(booster == GameConsts.Boosters.FoodMagnet)
            {
                GameManager.Instance.gamePrefs.Player.DecreaseCoins(320);
                GameManager.Instance.gamePrefs.Player.IncreaseFoodMagnetCount(1);
                goFoodMagnetCount.GetComponent<TextMesh>().text = "You have: " + GameManager.Instance.gamePrefs.Player.FoodMagnetCount;
                GameManager.Instance.UpdateCoinsClients();
            }
        }
        else
        {
            SetTab(1);
        }
    }
    
    /// <summary>
    /// These are public so code outside this class can mark an item sold out once its purchase
    /// completes, mirroring what OnEnable does from the saved flags.
    /// </summary>
    public void SetAdFreeSoldOut()
    {
        goAdFreeSoldOut.SetActive(true);
        goAdFreeBtn.GetComponent<BoxCollider2D>().enabled = false;
    }
    
    public void SetDoubleCoinsSoldOut()
    {
        goDoubleCoinsSoldOut.SetActive(true);
        goDoubleCoinsBtn.GetComponent<BoxCollider2D>().enabled = false;
    }
}
