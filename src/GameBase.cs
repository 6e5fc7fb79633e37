/*
 * Base for a game-mode component that owns the shared HUD. Score, level and lives are drawn with
 * digit sprites or icons, the pause menu and game-over panel are toggled, and the social buttons
 * follow the GameManager's sign-in state. Initialize must run first: it caches the GameManager,
 * game prefs and the sprite renderers that UpdateScore indexes. Score flows from IncreaseScore
 * into UpdateScore, and OnGameOver hides continue, shows the game-over panel and pauses. Progress
 * is saved through the GameManager when the application quits or goes into pause.
 */
using UnityEngine;

public class GameBase : MonoBehaviour
{
	public GameObject goLvlDigit0;
	public GameObject goLvlDigit1;
	public GameObject goLvlDigit2;

	public GameObject goCongratsDlg;

	protected bool isPaused;

	public GUISkin gSkin;
	public GameObject goPosContinue;
	protected Vector2 posContinue;

	public GameObject goMenu;
	public GameObject goGameOver;
	public GameObject goLeft;
	public GameObject goRight;

	public GameObject goPlayer;

	public GameObject goContinueBtn;
	public GameObject[] goScoreDigits;
	public GameObject[] goHighScoreDigits;
	public Sprite[] spriteNumbers;
	public Sprite[] spriteHighScoreDigits;
	protected SpriteRenderer[] scoreSpriteRenderers;
	protected SpriteRenderer[] highScoreSpriteRenderers;

	public GameObject goLevelUpNote;
	public GameObject goLevelUpSpawn;
	public GameObject[] goLives;

	protected GamePrefs gamePrefs;

	protected bool ignoreLevelUp;

	// score variables
	public int baseScore = 1;
	public int levelBonus = 2;

	protected GameManager gmInstance;
	protected string tmpStr;

	public GameObject goPosGameResults;
	protected Transform trPosGameResults;
	protected Vector2 posGameResults;

	protected float origTimeScale;

	protected void Initialize()
	{
		gmInstance = GameManager.Instance;
		goGameOver.SetActive(false);
		origTimeScale = Time.timeScale;

		gamePrefs = gmInstance.gamePrefs;

		int len = goScoreDigits.Length;
		// Renderers are cached in the same order as goScoreDigits, so index i in both arrays
		// refers to the same digit object.
		scoreSpriteRenderers = new SpriteRenderer[len];
		for (int i=0; i<goScoreDigits.Length; i++)
		{
			scoreSpriteRenderers[i] = goScoreDigits[i].GetComponent<SpriteRenderer>();
		}

		len = goHighScoreDigits.Length;
		highScoreSpriteRenderers = new SpriteRenderer[len];
		for (int i=0; i<goHighScoreDigits.Length; i++)
		{
			highScoreSpriteRenderers[i] = goHighScoreDigits[i].GetComponent<SpriteRenderer>();
		}

		// This relies on gmInstance, which is assigned at the top of this method.
		SetSocialButtons();
	}

	[SerializeField]
	public GameObject goLeaderboardBtn;
	[SerializeField]
	public GameObject goAchievementBtn;
	[SerializeField]
	public GameObject goGooglePlayBtn;
	[SerializeField]
	public GameObject goGoogleSignInTxt;
	[SerializeField]
	public GameObject goGoogleSigningInTxt;

	protected void SetSocialButtons()
	{
		if (gmInstance.Authenticated)
		{
			goLeaderboardBtn.SetActive(true);
			goAchievementBtn.SetActive(true);
			goGooglePlayBtn.SetActive(false);
		}
		else
		{
			goLeaderboardBtn.SetActive(false);
			goAchievementBtn.SetActive(false);
			goGooglePlayBtn.SetActive(true);
		}
	}

	protected void ResumeGameMode()
	{
		gmInstance.gamePaused = false;
		isPaused = false;
		goMenu.SetActive(false);
	}

	protected void PauseGameMode()
	{
		gmInstance.gamePaused = true;
		isPaused = true;
		goMenu.SetActive(true);
		UpdateHighScore();
	}

	protected void UpdateLives()
	{
		// Clamps lives to the number of icons, so 5 lives with 3 icons becomes 3. The loop then
		// shows the first lives icons and hides the rest; zero or a negative count hides all of
		// them.
		if (lives > goLives.Length)
		{
			lives = goLives.Length;
		}

		for (int i=0; i<goLives.Length; i++)
		{
			if (i < lives)
			{
				goLives[i].SetActive(true);
			}
			else
			{
				goLives[i].SetActive(false);
			}
		}
	}

	protected void UpdateHighScore()
	{

	}

	public int GetLevel()
	{
		return level;
	}

	protected void SaveCurrentGame()
	{
	}

	protected int score;
	protected int lives;
	protected int level;
	protected void UpdateScore()
	{
		updScore = score.ToString();
		// setScoreLength remembers how many digit objects are shown. Their active state is
		// therefore only changed when the score gains or loses a digit, for example going from 99
		// to 101.
		if (setScoreLength != updScore.Length)
		{
			SetScoreDigits(updScore.Length);
		}

		for (int i=0; i<updScore.Length; i++)
		{
			if (i < goScoreDigits.Length)
			{
				// Subtracting 48, the character code of '0', turns a digit character into its
				// index in spriteNumbers. Digits past the last slot are dropped, so the leading
				// digits remain. A negative score would yield '-', which has no valid index.
				scoreSpriteRenderers[i].sprite = spriteNumbers[updScore[i]-48];
			}
		}
	}

	protected int setScoreLength;
	protected void SetScoreDigits(int len)
	{
		for (int i=0; i<goScoreDigits.Length; i++)
		{
			if (i < len)
			{
				goScoreDigits[i].SetActive(true);
			}
			else
			{
				goScoreDigits[i].SetActive(false);
			}
		}
		// Recorded so UpdateScore can tell when the digit count changes.
		setScoreLength = len;
	}

	void OnApplicationQuit()
	{
		gmInstance.Save(false);
	}

	/// <summary>
	/// Saves only when pauseStatus is true, that is when the app is paused; resuming saves nothing.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus == true)
		{
			gmInstance.Save(false);
		}
	}

	private string updScore;

	private string strLevel;
	/// <summary>
	/// Fills goLvlDigit0 onward from the left with one to three digits. A level of four or more
	/// digits shows 999. The level is read from its string form, so it must not be negative.
	/// </summary>
	protected void SetLevel(int lvl)
	{
		strLevel = lvl.ToString();
		if (strLevel.Length == 1)
		{
			goLvlDigit1.SetActive(false);
			goLvlDigit2.SetActive(false);
			goLvlDigit0.SetActive(true);
			goLvlDigit0.GetComponent<SpriteRenderer>().sprite = spriteNumbers[strLevel[0]-48];
		}
		else if (strLevel.Length == 2)
		{
			goLvlDigit2.SetActive(false);
			goLvlDigit0.SetActive(true);
			goLvlDigit1.SetActive(true);
			goLvlDigit0.GetComponent<SpriteRenderer>().sprite = spriteNumbers[strLevel[0]-48];
			goLvlDigit1.GetComponent<SpriteRenderer>().sprite = spriteNumbers[strLevel[1]-48];
		}
		else if (strLevel.Length == 3)
		{
			goLvlDigit0.SetActive(true);
			goLvlDigit1.SetActive(true);
			goLvlDigit2.SetActive(true);
			goLvlDigit0.GetComponent<SpriteRenderer>().sprite = spriteNumbers[strLevel[0]-48];
			goLvlDigit1.GetComponent<SpriteRenderer>().sprite = spriteNumbers[strLevel[1]-48];
			goLvlDigit2.GetComponent<SpriteRenderer>().sprite = spriteNumbers[strLevel[2]-48];
		}
		else
		{
			goLvlDigit0.SetActive(true);
			goLvlDigit1.SetActive(true);
			goLvlDigit2.SetActive(true);
			goLvlDigit0.GetComponent<SpriteRenderer>().sprite = spriteNumbers[9];
			goLvlDigit1.GetComponent<SpriteRenderer>().sprite = spriteNumbers[9];
			goLvlDigit2.GetComponent<SpriteRenderer>().sprite = spriteNumbers[9];
		}
	}
	
	protected void IncreaseScore()
	{
		// Each call adds baseScore plus level times levelBonus. With the defaults 1 and 2 at level
		// 3, that is 1 + 3*2 = 7 points.
		score += baseScore + level*levelBonus;
		UpdateScore();
	}

	protected void OnGameOver()
	{
		goContinueBtn.SetActive(false);
		goGameOver.SetActive(true);
		PauseGameMode();
	}
}
