/*
 * Shows the end-of-level result panel: it writes the level, fruit count, finish and target times,
 * rating and score, counts the stars earned, saves them with the score, and reveals the stars one
 * by one with their sounds. SetTargetTimes and SetLevel must run before SetResults, which reads
 * the stored targets and level. Each reveal step schedules the next one half a second later
 * through Invoke while starsEarned allows it. Awake hides the parent, and OnEnable clears the
 * stars and restores the start position each time.
 */
using UnityEngine;

public class CompleteDlg : MonoBehaviour {
	
	private Animator anim;
	private Vector3 origPos;
	
	public GameObject goNewHighScore;
	/// <summary>
	/// Exactly three star objects are used by index 0 to 2, and each one also carries an
	/// AudioSource and a DisableAnimation component.
	/// </summary>
	public GameObject[] goStars;
	public GameObject goLevelValue;
	public GameObject goCompleted;
	public GameObject goFailed;
	public GameObject goNextButton;
	public GameObject goReplayButton;
	public GameObject goMapButton;
	public GameObject msgReceiver;
	
	private int collectCount;
	private int targetCount;
	private int completeScore;
	
	public float scoreUpdateTime = 0.5f;
	
	private GameManager gm;
	private AudioSource asStars1;
	private AudioSource asStars2;
	private AudioSource asStars3;
	
	public GameObject goFruitsResult;
	public GameObject goTimeResult;
	public GameObject goScore;
	public GameObject goTimeTarget;
	
	private TextMesh tmFruitsResult;
	private TextMesh tmTimeResult;
	private TextMesh tmScore;
	private TextMesh tmTimeTarget;
	private TextMesh tmStatement;
	
	private int mins;
	private int sec;
	private int mmsec;
	
	/// <summary>
	/// Stars from the last SetResults, 0 to 3; it decides how far the reveal chain goes.
	/// </summary>
	private int starsEarned;
	
	private int currentLevel;
	
	private float targetTime1;
	private float targetTime2;
	private float targetTime3;
	
	// Use this for initialization
	void Awake () {
		gm = GameManager.Instance;
		origPos = gameObject.transform.position;
		
		anim = gameObject.GetComponent<Animator>();
		
		ResetStars();
		
		tmFruitsResult = goFruitsResult.GetComponent<TextMesh>();
		tmTimeResult = goTimeResult.GetComponent<TextMesh>();
		tmScore = goScore.GetComponent<TextMesh>();
		tmTimeTarget =goTimeTarget.GetComponent<TextMesh>();
		tmStatement = goCompleted.transform.FindChild("Statement Text").GetComponent<TextMesh>();
		
		asStars1 = goStars[0].GetComponent<AudioSource>();
		asStars2 = goStars[1].GetComponent<AudioSource>();
		asStars3 = goStars[2].GetComponent<AudioSource>();
		
		// Hides the whole dialog right after the references are cached, so it stays hidden until
		// something activates it.
		transform.parent.gameObject.SetActive(false);
	}
	
	private void ResetStars() {
		goStars[0].SetActive(false);
		goStars[1].SetActive(false);
		goStars[2].SetActive(false);
	}
	
	private void OnEnable() {
		ResetStars();
		
		gameObject.transform.position = origPos;
		
		anim.enabled = true;
		
		if(gm.IsAudioOn()) {
			audio.Play();
		}
	}
	
	private void StartScoreCalc() {
		// The reveal chain starts only when the fruit target was met; otherwise no star is shown,
		// even if time stars were earned.
		if(collectCount >= targetCount) {
			ActivateStar1();
		}
		
	}
	
	private void DisableAnimator() {
		anim.enabled = false;
	}
	
	public void SetNewHighScore(bool val) {
		goNewHighScore.SetActive(val);
	}
	
	public void EnableStar(int index, bool val) {
		if(index >= 0 && index <= 2) {
			goStars[index].SetActive(val);
		}
	}
	
	public void SetComplete(bool val) {
		if(val) {
			goCompleted.SetActive(true);
			goFailed.SetActive(false);
			
			goNextButton.SetActive(true);
			goMapButton.SetActive(true);
			goReplayButton.SetActive(true);
		} else {
			goCompleted.SetActive(false);
			goFailed.SetActive(true);
			
			goNextButton.SetActive(false);
			goMapButton.SetActive(true);
			goReplayButton.SetActive(true);
		}
	}
	
	public void SetLevel(int level) {
		currentLevel = level;
		goLevelValue.GetComponent<TextMesh>().text = "LEVEL " + level.ToString();
	}
	
	/// <summary>
	/// The displayed target is targetTime3. Each star is counted on its own: one for meeting the
	/// fruit target, one for a time at or under targetTime2 and one for a time at or under
	/// targetTime3. For example, 8 of 8 fruits in 25 seconds with targets 30, 28 and 20 earns 2
	/// stars and shows VERY GOOD!.
	/// </summary>
	public void SetResults(int fcount, int tcount, float utime) {
		collectCount = fcount;
		targetCount = tcount;
		
		SetTimeString(utime);
		SetTargetTimeString(targetTime3);
		
		starsEarned = 0;
		
		if(collectCount >= targetCount) {
			starsEarned++;
		}
		
		if(utime <= targetTime2) {
			starsEarned++;
		}
		
		if(utime <= targetTime3) {
			starsEarned++;
		}
		
		if(starsEarned == 3) {
			tmStatement.text = "EXCELLENT!";
		} else if(starsEarned == 2) {
			tmStatement.text = "VERY GOOD!";
		} else {
			tmStatement.text = "GOOD!";
		}
		
		// Base score is 100 per fruit, plus that base times the seconds left under targetTime1,
		// truncated to int. For example, 8 fruits gives 800; with targetTime1 at 30 and a time of
		// 25.5, diff is 4.5, so the score is 800 + 3600 = 4400. Finishing at or after targetTime1
		// adds nothing.
		completeScore = collectCount * 100;
		
		float diff = targetTime1 - utime;
		
		if(diff > 0) {
			completeScore += (int)(completeScore * diff);
		}
		
		tmFruitsResult.text = collectCount.ToString() + " / " + targetCount.ToString();
		tmScore.text = completeScore.ToString();
		
		StartScoreCalc();
		
		// Saves for the level given to SetLevel; currentLevel is 0 if SetLevel was never called.
		gm.gamePrefs.Player.SetLevelScore(currentLevel, starsEarned, completeScore);
	}
	
	private void SetTimeString(float utime) {
		// The cast applies before the division, so whole seconds are split into minutes. For
		// example, 75.5 gives 1 minute, 15 seconds and 50 hundredths, shown as 01:15.50.
		mins = (int)utime / 60;
		sec = (int)(utime - mins * 60);
		mmsec = (int)((utime - mins * 60 - sec) * 100);
		
		tmTimeResult.text = mins.ToString("D2") + ":" + sec.ToString("D2") + "." + mmsec.ToString("D2");
	}
	
	private void SetTargetTimeString(float utime) {
		mins = (int)utime / 60;
		sec = (int)(utime - mins * 60);
		mmsec = (int)((utime - mins * 60 - sec) * 100);
		
		tmTimeTarget.text = "/" + mins.ToString("D2") + ":" + sec.ToString("D2") + "." + mmsec.ToString("D2");
	}
	
	public void SetFruitsCount(int count, int tcount) {
		collectCount = count;
		targetCount = tcount;
	}
	
	public void SetTargetTimes(float time1, float time2, float time3) {
		targetTime1 = time1;
		targetTime2 = time2;
		targetTime3 = time3;
	}
	
	private void ActivateStar1() {
		goStars[0].GetComponent<DisableAnimation>().EnableAnimator();
		goStars[0].SetActive(true);
		
		if(gm.IsAudioOn()) {
			asStars1.Play();
		}
		
		if(starsEarned >= 2) {
			Invoke("ActivateStar2", 0.5f);
		}
	}
	
	private void ActivateStar2() {
		goStars[1].GetComponent<DisableAnimation>().EnableAnimator();
		goStars[1].SetActive(true);
		
		if(gm.IsAudioOn()) {
			asStars2.Play();
		}
		
		if(starsEarned >= 3) {
			Invoke("ActivateStar3", 0.5f);
		}
	}
	
	private void ActivateStar3() {
		goStars[2].GetComponent<DisableAnimation>().EnableAnimator();
		goStars[2].SetActive(true);
		
		if(gm.IsAudioOn()) {
			asStars3.Play();
		}
	}
}
