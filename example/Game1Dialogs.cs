// The end-of-level dialogs of Game1 (LevelCompleteDlg, LevelFailedDlg, PauseDlg, RateDlg,
// DoubleCoinsDlg, CoinShopDlg, PauseBtn) go here. For now: plain inactive placeholders for the
// ones that Game1GUIScript and BoosterDlgScript open, so that a level's end has something to show.
using UnityEngine;

public static class Game1Dialogs
{
	public static void Build(Game1GUIScript gui)
	{
		gui.goCompleteDialog = Placeholder("LevelCompleteDlg", gui);
		gui.goFailDialog = Placeholder("LevelFailedDlg", gui);
		gui.goPauseDialog = Placeholder("PauseDlg", gui);
		gui.goRateDialog = Placeholder("RateDlg", gui);
		gui.goInfoDlg.GetComponent<LvlGoalsDlgScript>().goBoosterInfo.GetComponent<BoosterDlgScript>().goCoinShop = Placeholder("CoinShopDlg", gui);
	}

	static GameObject Placeholder(string name, Game1GUIScript gui)
	{
		GameObject go = Kit.Obj(name, gui.gameObject);
		go.SetActive(false);
		return go;
	}
}
