/*
 * Runs a play session: on start it loads the current level and resets the scene, then it reacts to
 * button messages, the goals dialog sliding away, the player's death, the level finish and the
 * Escape key. ResetLevel places the player and camera, picks ground and music by level range,
 * copies level info into GameManager and shows the goals dialog with the player disabled. The
 * player is enabled again only when that dialog finishes sliding out. Finishing a level writes
 * progress, coins and achievements to GameManager before the complete or fail dialog is shown.
 */
using UnityEngine;

public class Game1GUIScript : MonoBehaviour {
	
	public GameObject goGroundBg;
	public Sprite[] sprGrounds;
	public GameObject goAwardDlg;
	public GameObject goCompleteDialog;
	public GameObject goFailDialog;
	public GameObject goPlayer;
	public Transform trPlayerSpawn;
	public GameObject goGoalDialog;
	public GameObject goLevelText;
	public GameObject goInfoDlg;
	public GameObject goRateDialog;
	public GameObject goPauseDialog;
	private CreateXMLTextFile levelManager;
	public GameObject goCompleteDlgScript;
	
	public GameObject goBoostersUI;
	
	public GameObject goLevelFruits;
	
	public AudioClip area1Music;
	public AudioClip area2Music;
	public AudioClip area3Music;

    public GameObject[] goCloseCheckPool;
	
	private GoalDialogScript scriptGoalDialog;
	private float usedTime = 0f;
	private JM_PlayerScript scriptPlayer;
	private Vector3 camOrigPos = Vector3.zero;
	private TextMesh tmLevelText;
	private GameManager gm;
	
	FruitCollider fruitScript;
	
	public AdsScript adsScript;
	
	void Awake() {
		// A value of -1 lets the platform use its default frame rate.
		Application.targetFrameRate = -1;
		
		// The camera start position is captured once, so every level reset returns the camera
		// here.
		camOrigPos = Camera.main.transform.position;
		
		tmLevelText = goLevelText.GetComponent<TextMesh>();
		goLevelText.renderer.sortingLayerID = (int)GameSortingLayers.GameDialog;
		
	}
	
	// Use this for initialization
	void Start () {
		adsScript = GameObject.Find("Ads").GetComponent<AdsScript>();
		
		gm = GameManager.Instance;
		scriptGoalDialog = goGoalDialog.GetComponent<GoalDialogScript>();
		scriptPlayer = goPlayer.GetComponent<JM_PlayerScript>();
		levelManager = Camera.main.GetComponent<CreateXMLTextFile>();
		
		levelManager.LoadLevel(gm.currentLevel);
		
		ResetLevel();
	}
	
	/// <summary>
	/// Returns true when an award dialog was opened. Several award checks can match in one call;
	/// each one marks its flag and saves, and the last match sets the dialog index, so all matching
	/// flags get set but only one award is shown.
	/// </summary>
	private bool ResetLevel() {
		bool award = false;
		
		gm.goalScript = scriptGoalDialog;
		
		goPlayer.transform.position = trPlayerSpawn.position;
		
		Camera.main.transform.position = camOrigPos;
		
		Camera.main.GetComponent<JM_CameraScript>().Reset();
		
		if(gm.currentLevel < GameConsts.Levels.NallikariDesertStartLevel) {
			goGroundBg.GetComponent<SpriteRenderer>().sprite = sprGrounds[0];
		} else {
			goGroundBg.GetComponent<SpriteRenderer>().sprite = sprGrounds[1];
		}
		
		tmLevelText.text = "LEVEL " + gm.currentLevel.ToString();
		
		gm.levelInfo1 = levelManager.LevelInfoTxt1;
		gm.levelInfo2 = levelManager.LevelInfoTxt2;
		gm.levelInfo3 = levelManager.LevelInfoTxt3;
		
		// The player stays disabled while the goals dialog is up; OnSlidingOutEnd enables it
		// again.
		goPlayer.SetActive(false);
		
		goBoostersUI.GetComponent<BoostersUI>().UpdateBoostersUI();
		goInfoDlg.SetActive(true);
		// Levels up to TuiranForestEndLevel get area 1 music, levels from
		// NallikariDesertStartLevel on get area 3, and levels in between get area 2.
		if(gm.currentLevel <= GameConsts.Levels.TuiranForestEndLevel) {
			ChangeBackgroundMusic(area1Music);
		} else if(gm.currentLevel >= GameConsts.Levels.NallikariDesertStartLevel) {
			ChangeBackgroundMusic(area3Music);
		} else {
			ChangeBackgroundMusic(area2Music);
		}
		
		if(gm.currentLevel >= GameConsts.Boosters.CoinMagnetLvl && !GameManager.Instance.gamePrefs.Player.AwardCoinMagnetShown) {
		  goAwardDlg.GetComponent<AwardDlgScript>().index = 3;
		  GameManager.Instance.gamePrefs.Player.AwardCoinMagnetShown = true;
			GameManager.Instance.Save();
			award = true;
		  goAwardDlg.SetActive(true);
		}
		
		if(gm.currentLevel >= GameConsts.Boosters.BlockFreezeLvl && !GameManager.Instance.gamePrefs.Player.AwardMudFreezeShown) {
		  goAwardDlg.GetComponent<AwardDlgScript>().index = 4;
		  GameManager.Instance.gamePrefs.Player.AwardMudFreezeShown = true;
			GameManager.Instance.Save();
			award = true;
		  goAwardDlg.SetActive(true);
		}
		
		if(gm.currentLevel >= GameConsts.Boosters.ShieldLvl && !GameManager.Instance.gamePrefs.Player.AwardShieldShown) {
		  goAwardDlg.GetComponent<AwardDlgScript>().index = 5;
		  GameManager.Instance.gamePrefs.Player.AwardShieldShown = true;
			GameManager.Instance.Save();
			award = true;
		  goAwardDlg.SetActive(true);
		}
		
		if(gm.currentLevel >= GameConsts.Boosters.FoodMagnetLvl && !GameManager.Instance.gamePrefs.Player.AwardBooster4Shown) {
		  goAwardDlg.GetComponent<AwardDlgScript>().index = 6;
		  GameManager.Instance.gamePrefs.Player.AwardBooster4Shown = true;
			GameManager.Instance.Save();
			award = true;
		  goAwardDlg.SetActive(true);
		}
		
		return award;
	}
	
	void OnSlidingOutEnd(GameObject go) {
		switch(go.name) {
		case "LvlGoalsDlg":
			bool booster1 = GameManager.Instance.Booster1;
			bool booster4 = GameManager.Instance.Booster4;
			Transform trPlayer = goPlayer.transform;
			// Magnets are set on each fruit child only when at least one of these two boosters is
			// active.
			if(booster1 || booster4) {
				foreach(Transform child in goLevelFruits.transform) {
					//child is your child transform
					fruitScript = child.gameObject.GetComponent<FruitCollider>();
					if(fruitScript != null) {
						fruitScript.ActivateMagnets(trPlayer, booster1, booster4);
					}
				}
			}
			goBoostersUI.GetComponent<BoostersUI>().UpdateBoostersUI();
			goPlayer.SetActive(true);
			// Reset runs only after the player object has been activated again.
			goPlayer.GetComponent<JM_PlayerScript>().Reset();
			break;
		case "BoosterDlg":
		  goInfoDlg.GetComponent<LvlGoalsDlgScript>().SetBoosters();
			break;
		}
	}
	
	void OnButtonPressed(string name) {
		
		switch(name) {
		// Saves, advances the rate counter, loads the next level and syncs currentLevel before
		// ResetLevel reads it. If no award dialog opened, the rate dialog appears when the player
		// has not opted out, MaxLevel is 5 or more and the counter has reached 5, which also
		// resets the counter; otherwise a timed interstitial is requested.
		case "NextLevelBtn":
			gm.Save();
			gm.RateCounter++;
			levelManager.LoadNextLevel();
		    gm.currentLevel = levelManager.levelNum;
			bool skipped = ResetLevel();
		  
			if(!skipped) {
				if(!GameManager.Instance.gamePrefs.Player.DontRateAgain()){
					if(gm.gamePrefs.Player.MaxLevel >= 5 && gm.RateCounter >= 5) {
						gm.RateCounter = 0;
						goRateDialog.SetActive(true);
					} else {
						ShowTimedInterstitial();
					}
				} else {
						ShowTimedInterstitial();	
				}
			}
			CloseDialogs();
			break;
		case "ReplayLevelBtn":
			gm.Save();
			
			CloseDialogs();
			// The level is reloaded before ResetLevel, so ResetLevel reads the info texts of the
			// reloaded level.
			levelManager.LoadCurrentLevel();

			ShowTimedInterstitial();
			ResetLevel();
			break;
		case "MapBtn":
			gm.Save();
			
			CloseDialogs();
			ShowTimedInterstitial();
			Application.LoadLevel("Map");
			break;
		case "PauseBtn":
			goPlayer.SetActive(false);
			goPauseDialog.SetActive(true);
			break;
		case "PauseResumed":
			goPlayer.SetActive(true);
			break;
		}
	}
	
	void Update() {
		if(Input.GetKeyUp(KeyCode.Escape)) {
		// Closes only the first active dialog in the pool and then returns, so each Escape press
		// closes one dialog. Booster and coin shop dialogs slide out through their scripts, and
		// the others are deactivated at once. A reduced time scale is set back to 1.
		for( int i = 0; i < goCloseCheckPool.Length; i++ ){
	            if( goCloseCheckPool[ i ].activeSelf )
				{
		           
	            	if(goCloseCheckPool[i].name == "BoosterDlg") {
		              goCloseCheckPool[i].GetComponent<BoosterDlgScript>().DlgOut();
		            } else if(goCloseCheckPool[i].name == "CoinShopDlg") {
			          goCloseCheckPool[i].GetComponent<CoinShopScript>().DlgOut();
		            }else{
		                goCloseCheckPool[ i ].SetActive( false );
		            }
		            if(Time.timeScale < 1.0f){
		              Time.timeScale = 1.0f;
		            }
	                return;
	               
	            }
	        }
					
			// With no dialog open, Escape saves and goes back to the map scene.
			gm.Save();
			Application.LoadLevel("Map");
		}
	}
	
	private void CloseDialogs() {
		if(goCompleteDialog.activeSelf) {
			goCompleteDialog.SetActive(false);
		}
		
		if(goFailDialog.activeSelf) {
			goFailDialog.SetActive(false);
		}
	}
	
	void OnPlayerDied() {
		ShowBanner();
		gm.goalScript = scriptGoalDialog;
		goPlayer.SetActive(false);
		goFailDialog.SetActive(true);
	}
	
	public void OnLevelFinish() {
		ShowBanner();
		gm.goalScript = scriptGoalDialog;
		scriptGoalDialog.SetFlagCollected();
		
		// Seconds since the start time the player recorded.
		gm.usedTime = Time.time - scriptPlayer.GetStartTime();
		
		if(scriptGoalDialog.IsGoalsReached()) {
			// Unlocks the level after the one levelManager has loaded.
			gm.gamePrefs.Player.SetMaxLevel(levelManager.levelNum + 1);
			gm.coinsCollected = scriptGoalDialog.GetCollectedCoins();
			gm.resourcesCollected = scriptGoalDialog.GetResourcesCollected();
			gm.gamePrefs.Player.IncreaseResourcesCollected(gm.resourcesCollected);
            gm.gamePrefs.Player.IncreaseCoins(gm.coinsCollected);
			
			gm.targetTime1 = scriptGoalDialog.GetTargetTime1();
			gm.targetTime2 = scriptGoalDialog.GetTargetTime2();
			gm.targetTime3 = scriptGoalDialog.GetTargetTime3();
			
			gm.gamePrefs.Player.IncreaseLevelWinCount(1);
			
			gm.Save();
			
			// LevelWinCount is reset whenever a finish misses the goals, so these thresholds count
			// wins since the last such finish.
			if(gm.gamePrefs.Player.LevelWinCount >= 5) {
				gm.UnlockAchievement("YOUR_ACHIEVEMENT_ID_WINS_5");
			}
			
			if(gm.gamePrefs.Player.LevelWinCount >= 10) {
				gm.UnlockAchievement("YOUR_ACHIEVEMENT_ID_WINS_10");
			}
			
			if(gm.currentLevel >= 2) {
				gm.UnlockAchievement ("YOUR_ACHIEVEMENT_ID_LEVEL_2");
			}
			
			int totalCollected = gm.gamePrefs.Player.ResourcesCollected;
			
			if(totalCollected > 0) {
				// Progress is passed as a fraction of each goal; for example, 75 resources in
				// total gives 0.5, 0.25 and 0.15.
				gm.IncrementAchievement("YOUR_ACHIEVEMENT_ID_COLLECT_150", (float)totalCollected / 150);
				
				gm.IncrementAchievement("YOUR_ACHIEVEMENT_ID_COLLECT_300", (float)totalCollected / 300);
				
				gm.IncrementAchievement("YOUR_ACHIEVEMENT_ID_COLLECT_500", (float)totalCollected / 500);
			}
			
			goCompleteDialog.SetActive(true);
		} else {
			GameManager.Instance.gamePrefs.Player.ResetLevelWinCount();
			goFailDialog.SetActive(true);
		}
		
		goPlayer.SetActive(false);
	}
	
	void OnCompleteDlgReady() {
		
	}
	
	void ChangeBackgroundMusic(AudioClip ac) {
		GameObject go = GameObject.Find("GameMusic");
		
		if(go != null) {
			// The track changes only when no clip is set or the clip has a different name, so
			// levels in the same area keep the music running.
			if(go.audio.clip == null || go.audio.clip.name != ac.name) {
				GameMusicScript mscript = go.GetComponent<GameMusicScript>();
				
				if(mscript != null) {
					mscript.ChangeAudioTrack(ac);
				}
			}
		}
	}
	
	void ShowTimedInterstitial() {
		if(adsScript != null) {
			adsScript.ShowTimedIntrestitial();		
		}
	}
	
	void ShowBanner() {
		if(adsScript != null) {
			adsScript.ShowBanner ();	
		}
	}
}
