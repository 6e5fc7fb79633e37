/*
 * Shows the level-results dialog. When enabled, it places itself 4 units in front of the main
 * camera, hides all stars and schedules ActivateStar1 after 0.5 s. ActivateStar1 fills the text
 * meshes, works out stars and score, stores them on the player, and may open an area-pass award
 * dialog. The remaining stars then appear at 0.5 s steps, each with a sound, chained through
 * Invoke only as far as starsEarned reaches. Buttons hide the stars and forward a renamed command
 * to goMessageReceiver through SendMessage.
 */
using UnityEngine;

public class LevelCompleteScript : DlgCommon {
	public GameObject goAwardDlg;
	public GameObject goDoubleCoinsDlg;
	public GameObject goLevelText;
	public GameObject goTwoStarTime;
	public GameObject goTreeStarTime;
	public GameObject goUsedTime;
	public GameObject goScore;
	public GameObject goCoins;
	public GameObject goMessageReceiver;
	public GameObject goStatement;
	public GameObject goDoubleCoinsBtn;
	public GameObject goDoubleCointText;
	public GameObject goNextBtn;
	public GameObject goNextTxt;
	public GameObject goNewHighScore;
	public GameObject goStar1;
	public GameObject goStar2;
	public GameObject goStar3;
	public AudioClip audioStarIn;
	public AudioClip dialogInAudio;

	private Vector3 pos;
	private Renderer[] rends;
	private int mins;
	private int sec;
	private int mmsec;
	private int starsEarned;
	private int completeScore;
	private int oldScore;
	private GameManager gm;
	private TextMesh tmLevelText;
	private TextMesh tmTwoStarTime;
	private TextMesh tmTreeStarTime;
	private TextMesh tmUsedTime;
	private TextMesh tmCoins;
	private TextMesh tmStatement;
	private TextMesh tmScore;
	private PlayerData player;
	private Transform camTr;

	void Awake() {
		tmLevelText = goLevelText.GetComponent<TextMesh>();
		tmTwoStarTime = goTwoStarTime.GetComponent<TextMesh>();
		tmTreeStarTime = goTreeStarTime.GetComponent<TextMesh>();
		tmUsedTime = goUsedTime.GetComponent<TextMesh>();
		tmCoins = goCoins.GetComponent<TextMesh> ();
		tmStatement = goStatement.GetComponent<TextMesh> ();
		tmScore = goScore.GetComponent<TextMesh> ();
		camTr = Camera.main.transform;
		SetSortingLayers();
	}

	void OnDisable() {
		// Cancels any pending ActivateStar invoke, so the star sequence does not resume on a
		// hidden dialog.
		CancelInvoke();
	}

	void OnEnable() {
		gm = GameManager.Instance;
		player = gm.gamePrefs.Player;
		pos = camTr.position;
		pos.z += 4.0f;
		transform.position = pos;
		// Text and results are not filled here; they wait for ActivateStar1, so the dialog is
		// populated 0.5 s after being enabled.
		ResetStars();
		Invoke("ActivateStar1", 0.5f);
		CommonOnEnable();
	}

	private void SetupDlg() {
		// Set text to mesh
		tmLevelText.text = "LEVEL " + gm.currentLevel;
		tmTwoStarTime.text = GetTimeString(gm.targetTime2);
		tmTreeStarTime.text = GetTimeString(gm.targetTime3);
		tmUsedTime.text = GetTimeString(gm.usedTime);
		tmCoins.text = gm.coinsCollected.ToString();

		// Exactly one of the double-coins button and its text replacement is shown.
		if (gm.CanBuyDoubleCoins()) {
			goDoubleCoinsBtn.SetActive(true);
			goDoubleCointText.SetActive(false);
		}
		else {
			goDoubleCoinsBtn.SetActive(false);
			goDoubleCointText.SetActive(true);
		}

		// Next is hidden when the current level is at or above the player's MaxLevel.
		if (gm.currentLevel >= GameManager.Instance.gamePrefs.Player.MaxLevel) {
			goNextBtn.SetActive(false);
			goNextTxt.SetActive(false);
		}
		else {
			goNextBtn.SetActive(true);
			goNextTxt.SetActive(true);
		}
	}

	void Update() {
		// Compensation for camera motion
		pos = camTr.position;
		if (transform.position.y != pos.y) {
			pos.z += 4.0f;
			transform.position = pos;
		}
	}

	private void OnButtonPressed(string name) {
		switch(name) {
		case "ExitButton":
			if (goMessageReceiver != null) {
				ResetStars();
				// ExitButton and MapButton both forward the same "MapBtn" command.
				goMessageReceiver.SendMessage("OnButtonPressed", "MapBtn");
			}
			break;
		case "DoubleCoinsBtn":
			goDoubleCoinsDlg.SetActive(true);
			break;
		case "ReplayButton":
			if (goMessageReceiver != null) {
				ResetStars();
				goMessageReceiver.SendMessage("OnButtonPressed", "ReplayLevelBtn");
			}
			break;
		case "NextButton":
			if (goMessageReceiver != null) {
				ResetStars();
				goMessageReceiver.SendMessage("OnButtonPressed", "NextLevelBtn");
			}
			break;
		case "MapButton":
			if (goMessageReceiver != null) {
				ResetStars();
				goMessageReceiver.SendMessage("OnButtonPressed", "MapBtn");
			}
			break;
		}
	}

	private void CloseDialog() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Formats seconds as mm:ss.cc and leaves the parts in the mins, sec and mmsec fields. For
	/// example, 75.5 gives mins 1, sec 15 and (75.5 - 60 - 15) * 100 = 50, which becomes
	/// "01:15.50".
	/// </summary>
	private string GetTimeString(float utime) {
		try {
			// The cast applies to utime before the division, so this is integer division: 125.7
			// gives 125 / 60 = 2.
			mins = (int)utime / 60;
			sec = (int)utime - mins * 60;
			mmsec = (int)((utime - mins * 60 - sec)*100);
			return  mins.ToString("D2") + ":" + sec.ToString("D2") + "." + mmsec.ToString("D2");
		}
		catch {
			return "00:00:00";
		}
	}

	private void ResetStars() {
		goStar1.SetActive(false);
		goStar2.SetActive(false);
		goStar3.SetActive(false);
	}

	private void SetResults() {
		// The first star is for finishing. One more star is added for each target time met, and
		// equal times count. The two checks are independent, so meeting targetTime3 without
		// meeting targetTime2 still gives 2 stars.
		starsEarned = 1;
		if (gm.usedTime <= gm.targetTime2)
			starsEarned++;
		if (gm.usedTime <= gm.targetTime3)
			starsEarned++;
		
		if (starsEarned == 3)
			tmStatement.text = "EXCELLENT!";
		else if (starsEarned == 2)
			tmStatement.text = "VERY GOOD!";
		else
			tmStatement.text = "GOOD!";

		// With DoubleCoins owned, coins are halved with integer division. For example, 31 coins
		// and 2 resources give (15 + 2) * 100 = 1700; without it the score is (31 + 2) * 100 =
		// 3300.
		if (player.DoubleCoins) {
			completeScore = (gm.coinsCollected/2 + gm.resourcesCollected) * 100;
		}
		else {
			completeScore = (gm.coinsCollected + gm.resourcesCollected) * 100;
		}

		// A bonus applies only when the level is finished before targetTime1. The score grows by
		// score * deltaT, truncated, so 1700 with deltaT 2.5 becomes 1700 + 4250 = 5950. A zero
		// score instead gains 100 per second saved.
		float deltaT = gm.targetTime1 - gm.usedTime;
		if (deltaT > 0) {
			if (completeScore > 0) {
				completeScore = completeScore + (int)(completeScore * deltaT);
			}
			else {
				completeScore = completeScore + (int)(100 * deltaT);
			}
		}
		tmScore.text = completeScore.ToString();

		// Update score if new high score
		oldScore = player.GetLevelScore(gm.currentLevel);
		// This is compared before SetLevelScore, so the high-score marker reflects the previously
		// stored score.
		if (completeScore > oldScore)
			goNewHighScore.SetActive(true);
		else
			goNewHighScore.SetActive(false);

		player.SetLevelScore(gm.currentLevel, starsEarned, completeScore);
		gm.UpdateScore(gm.currentLevel);

		player.CheckAreaMasterAchievements();

		// The jungle pass needs 26 forest stars. The desert check then adds the jungle stars to
		// the same n and needs 54 combined. Each award is raised at most once, guarded by its
		// Shown flag and by the pass not already being owned.
		int n = player.GetTuiranForestStars();

		if (n >= 26 && !player.AwardJunglePassShown && !player.JunglePass) {
			player.AwardJunglePassShown = true;
			player.SetJunglePass(true);
			goAwardDlg.GetComponent<AwardDlgScript>().index = 1;
			goAwardDlg.SetActive(true);
		}

		n += player.GetRuskonJungleStars();
		if (n >= 54 && !player.AwardDesertPassShown && !player.DesertPass) {
			player.AwardDesertPassShown = true;
			player.SetDesertPass(true);
			goAwardDlg.GetComponent<AwardDlgScript>().index = 2;
			goAwardDlg.SetActive(true);
		}
	}
	
	public void DisableDoubleCoinBtn() {
		goDoubleCoinsBtn.SetActive(false);
	}

	/// <summary>
	/// Setup and scoring run once per enable, here rather than in OnEnable. With one star earned,
	/// the sequence ends after this star.
	/// </summary>
	void ActivateStar1() {
		SetupDlg();
		SetResults();
		goStar1.SetActive(true);
		AudioManager.Instance.PlayClip(audioStarIn);

		if (starsEarned>=2) {
			Invoke("ActivateStar2", 0.5f);
		}
	}

	void ActivateStar2() {
		goStar2.SetActive(true);
		AudioManager.Instance.PlayClip(audioStarIn);

		if (starsEarned>=3) {
			Invoke("ActivateStar3", 0.5f);
		}
	}

	void ActivateStar3() {
		goStar3.SetActive(true);
		AudioManager.Instance.PlayClip(audioStarIn);
	}

	/// <summary>
	/// Plays the dialog-in sound only when a clip has been assigned.
	/// </summary>
	void PlayInAudio() {
		if (dialogInAudio != null)
			AudioManager.Instance.PlayClip(dialogInAudio);
	}
}
