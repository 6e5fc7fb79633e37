// The Home scene: the menu buttons, the settings and credits dialogs, the shop dialog with its
// three tabs, the coins counter and Escape handling.
using UnityEngine;

public static class HomeScene
{
	public static void Build()
	{
		Kit.Common("HomeMusic");
		Kit.Camera();
		GameObject gui = Kit.Obj("HomeGUI");
		HomeGUIScript home = gui.AddComponent<HomeGUIScript>();
		Kit.CoinsUI(gui, 2, 3.5f);
		home.goSettingsBtn = Kit.Button("SettingsButton", gui, gui);
		home.goShopBtn = Kit.Button("ShopButton", gui, gui);
		home.goGoogleSignInBtn = Kit.Button("GoogleSignInButton", gui, gui);
		home.goAcievementsBtn = Kit.Button("AchievementsButton", gui, gui);
		home.goLeaderboardsBtn = Kit.Button("LeaderboardsButton", gui, gui);
		Kit.Button("PlayBtn", gui, gui);
		Kit.Button("FBButton", gui, gui);

		GameObject credits = Credits();
		home.goSettingsDlg = Settings(credits);
		home.goShopDlg = Shop();

		DlgClosePool close = Kit.Obj("DlgClosePool").AddComponent<DlgClosePool>();
		close.goCloseCheckPool = new[] { credits, home.goShopDlg, home.goSettingsDlg };
		close.goEscReceiver = gui;
	}

	static GameObject Credits()
	{
		GameObject dlg = Kit.Obj("CreditsDlg");
		CreditsDlg c = dlg.AddComponent<CreditsDlg>();
		c.goVersionInfo = Kit.Text("VersionInfo", dlg);
		Kit.Text("CreditsText", dlg, "Credits");
		Kit.Button("BackButton", dlg, dlg);
		Kit.Slide(dlg);
		dlg.SetActive(false);
		return dlg;
	}

	static GameObject Settings(GameObject credits)
	{
		GameObject dlg = Kit.Obj("SettingsDlg");
		SettingsDlg s = dlg.AddComponent<SettingsDlg>();
		Kit.Toggle("BtnAudio", dlg, dlg, out s.goAudioDisable, out s.goAudioText);
		Kit.Toggle("BtnMusics", dlg, dlg, out s.goMusicDisable, out s.goMusicText);
		s.goVersionInfo = Kit.Text("VersionInfo", dlg);
		s.goCreditsDlg = credits;
		Kit.Button("BtnCredits", dlg, dlg);
		s.goRateBtn = Kit.Button("BtnRate", dlg, dlg);
		s.goMoreGames = Kit.Button("BtnMoreGames", dlg, dlg);
		s.goGPSignOut = Kit.Button("BtnGPSignOut", dlg, dlg);
		Kit.Button("ExitButton", dlg, dlg);
		Kit.Slide(dlg);
		dlg.SetActive(false);
		return dlg;
	}

	static GameObject Shop()
	{
		GameObject dlg = Kit.Obj("ShopDlg");
		ShopDlgScript s = dlg.AddComponent<ShopDlgScript>();
		s.sortingLayer = GameSortingLayers.Shop;
		s.goCoinsUI = Kit.CoinsUI(dlg, 2, 3);
		Kit.Button("Tab1Frame", dlg, dlg);
		Kit.Button("Tab2Frame", dlg, dlg);
		Kit.Button("Tab3Frame", dlg, dlg);
		Kit.Button("ExitButton", dlg, dlg);

		GameObject tab1 = s.goTab1 = Kit.Obj("Tab1", dlg);
		s.goStackOfCoinsPrice = Kit.Text("Price", Kit.Button("BuyButton1", tab1, dlg));
		s.goPileOfCoinsPrice = Kit.Text("Price", Kit.Button("BuyButton2", tab1, dlg));
		s.goBagOfCoinsPrice = Kit.Text("Price", Kit.Button("BuyButton3", tab1, dlg));
		s.goDoubleCoinsBtn = Kit.Button("DoubleCoinButton", tab1, dlg);
		s.goDoubleCoinsPrice = Kit.Text("Price", s.goDoubleCoinsBtn);
		s.goDoubleCoinsSoldOut = Kit.Sprite("SoldOut", s.goDoubleCoinsBtn);
		s.goAdFreeBtn = Kit.Button("AdsFreeButton", tab1, dlg);
		s.goAdFreePrice = Kit.Text("Price", s.goAdFreeBtn);
		s.goAdFreeSoldOut = Kit.Sprite("SoldOut", s.goAdFreeBtn);
		s.goRestoreBtn = Kit.Button("RestoreButton", tab1, dlg);

		GameObject tab2 = s.goTab2 = Kit.Obj("Tab2", dlg);
		s.goCoinMagnetBtn = Booster("CoinMagnetButton", tab2, dlg, out s.goCoinMagnetHeader, out s.goCoinMagnetCount, out s.goCoinMagnetPrice);
		s.goBlockFreezeBtn = Booster("BlockFreezeButton", tab2, dlg, out s.goBlockFreezeHeader, out s.goBlockFreezeCount, out s.goBlockFreezePrice);
		s.goShieldBtn = Booster("ShieldButton", tab2, dlg, out s.goShieldHeader, out s.goShieldCount, out s.goShieldPrice);
		s.goFoodMagnetBtn = Booster("FoodMagnetButton", tab2, dlg, out s.goFoodMagnetHeader, out s.goFoodMagnetCount, out s.goFoodMagnetPrice);

		GameObject tab3 = s.goTab3 = Kit.Obj("Tab3", dlg);
		GameObject ninja = Kit.Button("NinjaCostumeButton", tab3, dlg);
		s.goCostumeNinjaPrice = Kit.Text("Price", ninja);
		s.goCostumeNinjaDesc = Kit.Text("Desc", ninja);

		Kit.Slide(dlg);
		dlg.SetActive(false);
		return dlg;
	}

	static GameObject Booster(string name, GameObject tab, GameObject dlg, out GameObject header, out GameObject count, out GameObject price)
	{
		GameObject btn = Kit.Button(name, tab, dlg);
		GameObject obj = Kit.Obj("BtnObj", btn);
		Kit.Sprite("PicSprite", obj, name.Replace("Button", ""));
		Kit.Sprite("BtnSprite", obj, "BoosterButton");
		Kit.Sprite("Boosters_0", obj, "Boosters");
		header = Kit.Text("Header", btn);
		count = Kit.Text("Count", btn);
		price = Kit.Text("Price", btn);
		return btn;
	}
}
