// The dialogs of a level's end and of pause in Game1: level complete (with double coins and the
// award of a pass), level failed with each target's result, pause with the sound and music
// toggles, the rate prompt, the coin shop that the booster dialog opens, the pause button, and the
// dialogs that Escape closes.
using UnityEngine;

public static class Game1Dialogs
{
	public static void Build(Game1GUIScript gui)
	{
		GameObject g = gui.gameObject;
		GameObject coinShop = MapScene.CoinShop();
		gui.goInfoDlg.GetComponent<LvlGoalsDlgScript>().goBoosterInfo.GetComponent<BoosterDlgScript>().goCoinShop = coinShop;
		GameObject doubleCoins = DoubleCoins(g);
		gui.goCompleteDialog = gui.goCompleteDlgScript = Complete(gui, doubleCoins);
		gui.goFailDialog = Failed(g);
		gui.goPauseDialog = Pause(g);
		gui.goRateDialog = Rate(g);
		Kit.Button("PauseBtn", g, g);
		gui.goCloseCheckPool = new[] { coinShop, gui.goCloseCheckPool[0], gui.goAwardDlg, doubleCoins, gui.goRateDialog };
	}

	// The dialog follows the camera; its content slides in and out.
	static GameObject Sliding(string name, GameObject gui, out GameObject content)
	{
		GameObject dlg = Kit.Obj(name, gui);
		content = Kit.Obj("Content", dlg);
		return dlg;
	}

	static GameObject Complete(Game1GUIScript gui, GameObject doubleCoins)
	{
		GameObject c;
		GameObject dlg = Sliding("LevelCompleteDlg", gui.gameObject, out c);
		LevelCompleteScript s = dlg.AddComponent<LevelCompleteScript>();
		s.sortingLayer = GameSortingLayers.DialogsBack;
		s.goAwardDlg = gui.goAwardDlg;
		s.goDoubleCoinsDlg = doubleCoins;
		s.goMessageReceiver = gui.gameObject;
		s.goLevelText = Kit.Text("LevelText", c);
		s.goUsedTime = Kit.Text("UsedTime", c);
		s.goTwoStarTime = Kit.Text("TwoStarTime", c);
		s.goTreeStarTime = Kit.Text("ThreeStarTime", c);
		s.goCoins = Kit.Text("Coins", c);
		s.goStatement = Kit.Text("Statement", c);
		s.goScore = Kit.Text("Score", c);
		s.goNewHighScore = Kit.Sprite("NewHighScore", c);
		s.goStar1 = Kit.Sprite("Star1", c, "Star");
		s.goStar2 = Kit.Sprite("Star2", c, "Star");
		s.goStar3 = Kit.Sprite("Star3", c, "Star");
		s.goDoubleCoinsBtn = Kit.Button("DoubleCoinsBtn", c, dlg);
		s.goDoubleCointText = Kit.Text("DoubleCoinsText", c, "Double coins on");
		s.goNextBtn = Kit.Button("NextButton", c, dlg);
		s.goNextTxt = Kit.Text("NextText", c, "Next");
		Kit.Button("ReplayButton", c, dlg);
		Kit.Button("MapButton", c, dlg);
		s.audioStarIn = Kit.Clip("StarIn");
		s.dialogInAudio = Kit.Clip("DialogIn");
		Kit.Slide(dlg).goObjToMove = c;
		dlg.SetActive(false);
		return dlg;
	}

	// The flag and each food with its result, placed by how many targets the level has.
	static GameObject Failed(GameObject gui)
	{
		GameObject dlg = Kit.Obj("LevelFailedDlg", gui);
		dlg.AddComponent<Animator>();
		LevelFailedDlgScript s = dlg.AddComponent<LevelFailedDlgScript>();
		s.goMessageReceiver = gui;
		s.dialogInAudio = Kit.Clip("DialogIn");
		s.goLevelText = Kit.Text("LevelText", dlg);
		s.goTargets = Game1Scene.Targets(dlg);
		s.posX2 = Game1Scene.X2; s.posX3 = Game1Scene.X3; s.posX4 = Game1Scene.X4; s.posX5 = Game1Scene.X5;
		Kit.Button("ReplayButton", dlg, dlg);
		Kit.Button("MapButton", dlg, dlg);
		dlg.SetActive(false);
		return dlg;
	}

	static GameObject Pause(GameObject gui)
	{
		GameObject c;
		GameObject dlg = Sliding("PauseDlg", gui, out c);
		PauseDlgScript s = dlg.AddComponent<PauseDlgScript>();
		s.sortingLayer = GameSortingLayers.DialogsTop;
		s.goMessageReceiver = gui;
		s.goLevelText = Kit.Text("LevelText", c);
		Kit.Toggle("BtnAudio", c, dlg, out s.goAudioDisable, out s.goAudioText);
		Kit.Toggle("BtnMusics", c, dlg, out s.goMusicsDisable, out s.goMusicsText);
		Kit.Button("ResumeButton", c, dlg);
		Kit.Button("ReplayButton", c, dlg);
		Kit.Button("MapButton", c, dlg);
		DialogSlide ds = Kit.Slide(dlg, dlg);
		ds.goObjToMove = c;
		dlg.SetActive(false);
		return dlg;
	}

	static GameObject Rate(GameObject gui)
	{
		GameObject dlg = Kit.Obj("RateDlg", gui);
		RateDialogScript s = dlg.AddComponent<RateDialogScript>();
		s.goCheckNotAgain = Kit.Sprite("Check", Kit.Button("CheckBox", dlg, dlg));
		Kit.Text("Text", dlg, "Do you like the game? Rate it!");
		Kit.Button("SureButton", dlg, dlg);
		Kit.Button("NotNowButton", dlg, dlg);
		dlg.SetActive(false);
		return dlg;
	}

	// Its "DoubleCoinOut" clip ends by calling DialogOut, as the clip's event does.
	static GameObject DoubleCoins(GameObject gui)
	{
		GameObject dlg = Kit.Obj("DoubleCoinsDlg", gui);
		dlg.AddComponent<Animator>().events["DoubleCoinOut"] = "DialogOut";
		DoubleCoinsScript s = dlg.AddComponent<DoubleCoinsScript>();
		s.aClip = Kit.Clip("Click");
		s.goPrice = Kit.Text("Price", dlg);
		Kit.Button("BuyButton", dlg, dlg);
		Kit.Button("NotNowButton", dlg, dlg);
		dlg.SetActive(false);
		return dlg;
	}
}
