/*
 * Keeps one shared game state object that loads and saves the player's preferences to a single
 * data file, tracks daily-start achievements, and relays scores and achievements to the active
 * social platform. The static instance is built when the type is first used; its constructor loads
 * the file, takes the current level from the saved maximum, checks the consecutive-days counter
 * and writes the file back. Social calls all go through the Authenticated property. Each reported
 * achievement or leaderboard best is cached in memory so it is sent only once per session.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class GameManager
{
	public int currentLevel = 1;
	private bool mAuthenticating = false;
	
	public GamePrefs gamePrefs;
	public bool DisableGUITexts = false;
	public bool AutoSignTried = false;
	public string NavigationParent = null;
	public bool gamePaused = false;
	public float targetTime1;
	public float targetTime2;
	public float targetTime3;
	public float usedTime;
	public int coinsCollected;
	public int resourcesCollected;
	public int levelScore;
	public GoalDialogScript goalScript;
	public string levelInfo1;
	public string levelInfo2;
	public string levelInfo3;
	public List<string> avoidObjects;
	
	public bool Booster1 = false;
	public bool Booster2 = false;
	public bool Booster3 = false;
	public bool Booster4 = false;
	public int RateCounter = 0;
	
	/// <summary>
	/// Load must run before currentLevel is read, because Load can replace gamePrefs entirely. Save
	/// then persists any day-count change made by CheckUserAchievement.
	/// </summary>
	private GameManager()
	{
		avoidObjects = new List<string>();
		gamePrefs = new GamePrefs();
		Load();
		currentLevel = gamePrefs.Player.MaxLevel;
		
		CheckUserAchievement();
		
		Save();
	}
	private static GameManager sInstance = new GameManager();
	public static 	GameManager Instance
	{
		get
		{
			return sInstance;
		}
	}	
	
	
	/// <summary>
	/// Linear scan, so a name is stored at most once and duplicates are ignored.
	/// </summary>
	public void AddAvoidObject(string name)
	{
		bool isExist = false;
		for(int i = 0; i < avoidObjects.Count; i++)
		{
			if(avoidObjects[i] == name){
				isExist = true;
			}
		}
		if(isExist == false){
			avoidObjects.Add(name);
		}
	}

	
	/// <summary>
	/// These start at -1, so the first authenticated update for an area is always reported, even a
	/// total of 0.
	/// </summary>
	private int updatedTuiranForestScore = -1;
	private int updatedRuskonJungleScore = -1;
	private int updatedNallikariDesertScore = -1;
	private int tmpScore = 0;
	
	/// <summary>
	/// TimeTicks2 is refreshed at the end of every call, so ts2 is the time since the previous
	/// check. TimeTicks1 moves only when a day is counted or the streak resets. If either gap
	/// exceeds 2.2 days the streak resets; otherwise a gap over 0.9 days since the last counted day
	/// adds one. Example: with starts every 12 hours, ts2 stays near 0.5 and ts1 reaches 1.0 on the
	/// third start, so the count rises by one.
	/// </summary>
	private void CheckUserAchievement()
	{
		DateTime now = DateTime.Now;
		
		TimeSpan ts2 = new TimeSpan(now.Ticks - gamePrefs.Player.TimeTicks2);
		
		TimeSpan ts1 = new TimeSpan(now.Ticks - gamePrefs.Player.TimeTicks1);
		
		if(ts1.TotalDays > 2.2f || ts2.TotalDays > 2.2f){
			gamePrefs.Player.ResetStartDaysCount();
			gamePrefs.Player.SetTimeTicks1(now.Ticks);
			gamePrefs.Player.SetTimeTicks2(now.Ticks);
		}
		else if(ts1.TotalDays > 0.9f)
		{
			gamePrefs.Player.IncreaseStartDaysCount(1);
			gamePrefs.Player.SetTimeTicks1(now.Ticks);
			gamePrefs.Player.SetTimeTicks2(now.Ticks);
		}
		
		// These thresholds are not exclusive, so a count of 8 attempts all three unlocks;
		// UnlockAchievement skips any already sent this session.
		if(gamePrefs.Player.StartDaysCount >= 2){
			UnlockAchievement("ACHIEVEMENT_ID_2_DAYS");
		}
		if(gamePrefs.Player.StartDaysCount >= 4){
			UnlockAchievement("ACHIEVEMENT_ID_4_DAYS");
		}
		if(gamePrefs.Player.StartDaysCount >= 8){
			UnlockAchievement("ACHIEVEMENT_ID_8_DAYS");
		}
		gamePrefs.Player.SetTimeTicks2(now.Ticks);
	}
	
	
	/// <summary>
	/// Each character of the three passages is offset by the next entry of GameConsts.Level.data,
	/// and one shared index j runs across all three loops. Only the third loop stops at the end of
	/// data, so data must be at least as long as the first two passages combined, or indexing
	/// throws.
	/// </summary>
	public string Key()
	{
		string newKey = string.Empty;
		int j = 0;
		for(int i = 0; i < ("The purpose of the Design is to descripe the content of the game and present a plan for the implementation. You create design document including high concept, genre, story features, rules, flowcharts, schedule, etc...").Length; i++){
			int ii = GameConsts.Level.data[j] + ("The purpose of the Design is to descripe the content of the game and present a plan for the implementation. You create design document including high concept, genre, story features, rules, flowcharts, schedule, etc...")[i];
			newKey = newKey + (char)(ii);
			j++;
		}
		for(int i = 0; i < ("In the implementation phase the game is actually created. Here you start programming code, make graphics, levels, audio, etc...").Length; i++){
			int ii = GameConsts.Level.data[j] + ("In the implementation phase the game is actually created. Here you start programming code, make graphics, levels, audio, etc...")[i];
			newKey = newKey + (char)(ii);
			j++;
		}
		for(int i = 0; i < ("Quality is important. In the testing phase you find and fix all bugs.").Length; i++){
			int ii = GameConsts.Level.data[j] + ("Quality is important. In the testing phase you find and fix all bugs.")[i];
			newKey = newKey + (char)(ii);
			j++;
			if(j >= GameConsts.Level.data.Length){
				break;
			}
		}
		
		return newKey;
	}
	public bool CanShowRateBtn()
	{
		// The button appears from level 6 upward; a maximum level of exactly 5 returns false.
		if(gamePrefs.Player.MaxLevel > 5){
			return true;
		}
		else{
			return false;
		}
	}
	
	public bool CanShowAds()
	{
		return true;
	}
	public void DisableAds()
	{
	}
	
	public void Load()
	{
		string sPath = Path.Combine(Application.persistentDataPath, "objB.data");
		
		FileInfo fInfo = new FileInfo(sPath);
		// When the file is missing, the existing gamePrefs from the constructor gets default data
		// and is not written here; the constructor's Save writes it.
		if(fInfo == null || !fInfo.Exists){
			gamePrefs.InitializeData();
			return;
		}
		
		gamePrefs = (GamePrefs)EasySerializer.DeserializeObjectFromFile(sPath);
		// A null result rebuilds defaults and saves them at once, replacing the unreadable file.
		if(gamePrefs == null){
			InitializeGamePrefs();   
		}
	}
	
	/// <summary>
	/// Both branches currently write the same file in the same way.
	/// </summary>
	public void Save(bool saveSocial)
	{
		if(saveSocial == true){
			Save();
		}
		else{
			string sPath = Path.Combine(Application.persistentDataPath, "objB.data");
			EasySerializer.SerializeObjectToFile(gamePrefs, sPath);
		}
	}
	public void Save()
	{
		string sPath = Path.Combine(Application.persistentDataPath, "objB.data");
		EasySerializer.SerializeObjectToFile(gamePrefs, sPath);
	}
	
	public void InitializeGamePrefs()
	{
		gamePrefs = new GamePrefs();
		gamePrefs.InitializeData();
		Save();
	}
    
	public bool Sounds
	{
		get{ return gamePrefs.Settings.AudioOn; }
	}
	public bool IsAudioOn()
	{
		return gamePrefs.Settings.AudioOn;
	}
	
	private void ReportAllProgress() {
        FlushAchievements();
        PostToLeaderboard();
    }
	
	/// <summary>
	/// Progress is a fraction scaled to percent; for example, 0.25 is sent as 25, and anything at
	/// or above 1 is capped at 100. Only a complete report marks the id as unlocked, which stops
	/// further reports for that id in this session.
	/// </summary>
	public void IncrementAchievement(string achId, float progress)
	{
		if(Authenticated && !mUnlockedAchievements.ContainsKey(achId)){
			if(progress >= 1.0f){
				Social.ReportProgress(achId, 100.0f, (bool success) => { });
			}
			else{
				Social.ReportProgress(achId, progress * 100.0f, (bool success) => { });
			}
		}
		
		if(Authenticated && !mUnlockedAchievements.ContainsKey(achId) && progress >= 1.0f){
			mUnlockedAchievements[achId] = true;
		}
	}
	/// <summary>
	/// The unlocked cache lives only in memory, so after a restart the same id can be reported
	/// again.
	/// </summary>
	public void UnlockAchievement(string achId)
	{
		if(Authenticated && !mUnlockedAchievements.ContainsKey(achId)){
			Social.ReportProgress(achId, 100.0f, (bool success) => { });
			mUnlockedAchievements[achId] = true;
		}
	}
	public void FlushAchievements()
	{
		if (Authenticated) { 
            // This casts Social.Active to PlayGamesPlatform, so it requires Authenticate to have
            // activated that platform. Pending counts are cleared only when signed in.
            foreach (string inc in mPendingIncrements.Keys) {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement(inc, mPendingIncrements[inc], (bool success) => { });
            }
            mPendingIncrements.Clear();
        }
	}
	
	private Dictionary<string,bool> mUnlockedAchievements = new Dictionary<string, bool>();
	
	private Dictionary<string,int> mPendingIncrements = new Dictionary<string,int>();
	private Dictionary<string,int> mLeaderBoard = new Dictionary<string, int>();
	
	public void SignOut()
	{
		if (Authenticated) {
			((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
			gamePrefs.Settings.SetAutoSignIn(false);
		}
	}
	public void ShowLeaderboardUI()
	{
		if (Authenticated) {
			Social.ShowLeaderboardUI();
		}
	}
	public void ShowAchievementsUI()
	{
		if (Authenticated) {
			Social.ShowAchievementsUI();
		}
	}
	/// <summary>
	/// The per-board best starts at 0, so zero or negative scores are never sent. The entry is
	/// created even when not signed in.
	/// </summary>
	public void PostToLeaderboard(string lbId, int score)
	{
		if(!mLeaderBoard.ContainsKey(lbId)){
			mLeaderBoard[lbId] = 0;
		}
		if (Authenticated && score > mLeaderBoard[lbId]) {
			mLeaderBoard[lbId] = score;
			Social.ReportScore(score, lbId, (bool success) => { });
		}
    }
    public void PostToLeaderboard() { }
	
	public bool Authenticated { get { return Social.Active.localUser.authenticated; }	}
    public bool Authenticating { get { return mAuthenticating; } }
	
	public void ToggleMusic()
	{
		gamePrefs.Settings.ToggleMusic();
        GameObject gameMusic = GameObject.Find("GameMusic");
		// The setting has already been flipped, so this only brings the GameMusic object's
		// playback in line with it. A missing object is ignored.
		if(!gamePrefs.Settings.MusicOn){
			if(gameMusic != null){
				if(gameMusic.audio.isPlaying){
					gameMusic.audio.Stop();
				}
			}
		}
        else{
			if(gameMusic != null){
				if(!gameMusic.audio.isPlaying){
					gameMusic.audio.Play();
				}
			}
		}
	}
	
	/// <summary>
	/// mAuthenticating blocks a second sign-in while the callback is pending. Activate makes Play
	/// Games the Social.Active platform before Authenticate is called.
	/// </summary>
	public void Authenticate()
	{
		if (Authenticated || mAuthenticating) {
            return;
        }
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
        GooglePlayGames.PlayGamesPlatform.Activate();
		mAuthenticating = true;
        // The callback clears the flag on both success and failure. On success it rechecks
        // achievements, because unlocks attempted while signed out were skipped.
        Social.localUser.Authenticate((bool success) => {
            mAuthenticating = false;
            if (success) {
			   gamePrefs.Settings.SetAutoSignIn(true);
			   CheckUserAchievement();
            }
        });
	}
	
	public void LoadAchievements()
	{
	
	}
	
	/// <summary>
	/// Separate ifs mean a level inside several configured ranges updates each matching area.
	/// </summary>
	public void UpdateScore(int level){
		if(level >= GameConsts.Levels.TuiranForestStartLevel && level <= GameConsts.Levels.TuiranForestEndLevel){
			UpdateTuiranForestScore();
		}
		if(level >= GameConsts.Levels.RuskonJungleStartLevel && level <= GameConsts.Levels.RuskonJungleEndLevel){
			UpdateRuskonJungleScore();
		}
		if(level >= GameConsts.Levels.NallikariDesertStartLevel && level <= GameConsts.Levels.NallikariDesertEndLevel){
			UpdateNallikariDesertScore();
		}
	}
	/// <summary>
	/// The area total is recomputed from the saved level scores and sent only when it beats the
	/// last value reported this session. tmpScore is shared by all three area updaters.
	/// </summary>
	public void UpdateTuiranForestScore()
	{
		if (Authenticated) {
			tmpScore = GetTuiranForestScore();
			
			if(tmpScore > updatedTuiranForestScore){
				updatedTuiranForestScore = tmpScore;
				Social.ReportScore(tmpScore,"LEADERBOARD_ID_TUIRAN_FOREST", (bool success) => { });
			}
        }
	}
	public void UpdateRuskonJungleScore()
	{
		if (Authenticated) {
			tmpScore = GetRuskonJungleScore();
			
			if(tmpScore > updatedRuskonJungleScore){
				updatedRuskonJungleScore = tmpScore;
				Social.ReportScore(tmpScore,"LEADERBOARD_ID_RUSKON_JUNGLE", (bool success) => { });
			}
        }
	}
	public void UpdateNallikariDesertScore()
	{
		if (Authenticated) {
			tmpScore = GetNallikariDesertScore();
			
			if(tmpScore > updatedNallikariDesertScore){
				updatedNallikariDesertScore = tmpScore;
				Social.ReportScore(tmpScore,"LEADERBOARD_ID_NALLIKARI_DESERT", (bool success) => { });
			}
        }
	}
	/// <summary>
	/// Both ends of the range are included, so a range from 1 to 10 sums ten level scores.
	/// </summary>
	public int GetTuiranForestScore()
	{
		int tfScore = 0;
		for(int i = GameConsts.Levels.TuiranForestStartLevel; i <= GameConsts.Levels.TuiranForestEndLevel; i++){
			tfScore += gamePrefs.Player.GetLevelScore(i);
		}
		return tfScore;
	}
	public string GetTuiranForestScoreString()
	{
		int tfScore = 0;
		for(int i = GameConsts.Levels.TuiranForestStartLevel; i <= GameConsts.Levels.TuiranForestEndLevel; i++){
			tfScore += gamePrefs.Player.GetLevelScore(i);
		}
		return tfScore.ToString();
	}
	public int GetRuskonJungleScore()
	{
		int rjScore = 0;
		for(int i = GameConsts.Levels.RuskonJungleStartLevel; i <= GameConsts.Levels.RuskonJungleEndLevel; i++){
			rjScore += gamePrefs.Player.GetLevelScore(i);
		}
		return rjScore;
	}
	public string GetRuskonJungleScoreString()
	{
		int rjScore = 0;
		for(int i = GameConsts.Levels.RuskonJungleStartLevel; i <= GameConsts.Levels.RuskonJungleEndLevel; i++){
			rjScore += gamePrefs.Player.GetLevelScore(i);
		}
		return rjScore.ToString();
	}
	public int GetNallikariDesertScore()
	{
		int ndScore = 0;
		for(int i = GameConsts.Levels.NallikariDesertStartLevel; i <= GameConsts.Levels.NallikariDesertEndLevel; i++){
			ndScore += gamePrefs.Player.GetLevelScore(i);
		}
		return ndScore;
	}
	public string GetNallikariDesertScoreString()
	{
		int ndScore = 0;
		for(int i = GameConsts.Levels.NallikariDesertStartLevel; i <= GameConsts.Levels.NallikariDesertEndLevel; i++){
			ndScore += gamePrefs.Player.GetLevelScore(i);
		}
		return ndScore.ToString();
	}
	
	public int GetTuiranForestStars()
	{
		return gamePrefs.Player.GetTuiranForestStars();
	}
	public int GetRuskonJungleStars()
	{
		return gamePrefs.Player.GetRuskonJungleStars();
	}
	public int GetNallikariDesertStars()
	{
		return gamePrefs.Player.GetNallikariDesertStars();
	}
	
	public bool IsLevelCompleted()
	{
		return true;
	}
	
	public bool CanBuyDoubleCoins()
	{
		if(gamePrefs.Player.DoubleCoins) return false;
		
		return true;
	}
	
	private CoinsUIScript coinsUIScript;
    /// <summary>
    /// Each object tagged CoinsUI is refreshed; tagged objects without a CoinsUIScript are skipped.
    /// </summary>
    public void UpdateCoinsClients()
    {
    	GameObject[] coinsUIObjects = GameObject.FindGameObjectsWithTag("CoinsUI");
        
		foreach(GameObject coinsUIObject in coinsUIObjects){
			coinsUIScript = coinsUIObject.GetComponent<CoinsUIScript>();
			if(coinsUIScript != null){
				coinsUIScript.UpdateCoins();
			}
		}
    }	
}
