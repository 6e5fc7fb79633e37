/*
 * Holds a player's saved progress (per-level stars and scores, booster counts, coins, passes and
 * flags) and serializes it through ISerializable with a version number, so older saves load with
 * defaults. Most counters live in their fields encoded as (value + offset) XOR mask; each getter
 * decodes and each setter encodes, so every change must go through the setter. The saved stream
 * carries the encoded values as they are. MaxLevel limits progress by the stars earned per area
 * and the passes owned. Valid tells callers whether a load succeeded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Runtime.Serialization;

[Serializable]
public class PlayerData : ISerializable 
{
	/// <summary>
	/// Written into every save; loading reads a key only when the file version is at or above the
	/// version that added it. The ninja mask gate compares against this constant, so raising it
	/// changes which files read those keys.
	/// </summary>
	const int playerDataVersion = 15;
	int _fileVersion = 0;

	bool _valid = false;

	List<LevelScore> levelScores = null;

	public bool AwardJunglePassShown = false;
	public bool AwardDesertPassShown = false;
	public bool AwardCoinMagnetShown = false;
	public bool AwardMudFreezeShown = false;
	public bool AwardShieldShown = false;
	public bool AwardBooster4Shown = false;

	bool _dontRateAgain;

	bool _ownNinjaMask = false;
	bool _wearedNinjaMask = false;
	bool _adFree;
	bool _doubleCoins;
	bool _junglePass;
	bool _desertPass;
	int _lastLoginDate;

	long _timeticks1;
	long _timeticks2;

	int _startDaysCount;
	int _levelWinCount;
	int _resourcesCollected;
	int _magnetCount;
	int _foodmagnetCount;
	int _mudfreezeCount;
	int _shieldCount;
	int _coins;
	int _maxLevel;

	/// <summary>
	/// The level last counted by IncreaseLevelWinCount; it is not saved, so it starts again at -1
	/// after construction or load.
	/// </summary>
	int prevLevelCompleted = -1;

	public PlayerData()
	{
		init ();
		// init fills in defaults, yet Valid stays false, so callers can tell a new profile from a
		// loaded one.
		_valid = false;
	}
	
	/// <summary>
	/// Stored fields are assigned straight from the stream because they were saved already encoded;
	/// defaults for keys missing in older versions go through the setters so they are encoded too.
	/// Any exception leaves Valid false, with the fields only partly filled.
	/// </summary>
	public PlayerData(SerializationInfo info, StreamingContext ctxt)
	{
		try 
		{
			_fileVersion = (int)info.GetValue("jklsktqa", typeof(int));
			_maxLevel = (int)info.GetValue("qxk1ywg", typeof(int)); 
			
			if (levelScores == null)
			{
				levelScores = new List<LevelScore>();
			}
			else 
			{
				levelScores.Clear ();
			}
			// PlainMaxLevel decodes the max level read just above, so exactly that many level
			// entries are expected, with suffixes 0 up to max - 1.
			for (int i = 0; i < PlainMaxLevel; i++) 
			{
				LevelScore score = (LevelScore)info.GetValue("pxkf"+i, typeof(LevelScore));
				levelScores.Add (score);
			}

			if (_fileVersion < 2)
			{
				_dontRateAgain = false;
			}
			else 
			{
				_dontRateAgain = (bool)info.GetValue("qxwf8jg", typeof(bool)); 
			}

			if (_fileVersion < 3)
			{
				SetCoins (0);
			}
			else 
			{
				_coins = (int)info.GetValue("cxyu3ji", typeof(int)); 
			}

			if (_fileVersion < 4)
			{
				SetMagnetCount (GameConsts.Boosters.CoinMagnetDefCount);
			}
			else 
			{
				_magnetCount = (int)info.GetValue("mktu3ji", typeof(int));
			}

			if (_fileVersion < 5)
			{
				SetMudFreezeCount (GameConsts.Boosters.BlockFreezeDefCount);
			}
			else 
			{
				_mudfreezeCount = (int)info.GetValue("mfb8kg", typeof(int));
			}

			if (_fileVersion < 6)
			{
				SetShieldCount (GameConsts.Boosters.ShieldDefCount);
			}
			else 
			{
				_shieldCount = (int)info.GetValue("msb1kq", typeof(int));
			}

			if (_fileVersion < 7)
			{
				SetResourcesCollected (0);
				SetLevelWinCount (0);
				SetStartDaysCount (0);
			}
			else 
			{
				_resourcesCollected = (int)info.GetValue("mrc3ka", typeof(int));
				_levelWinCount = (int)info.GetValue("mlnfkq", typeof(int));
				_startDaysCount = (int)info.GetValue("mlmfkg", typeof(int));
			}

			if (_fileVersion < 8)
			{
				SetTimeTicks1 (0);
				SetTimeTicks2 (0);
			}
			else 
			{
				_timeticks1 = (long)info.GetValue("xzmfur", typeof(long));
				_timeticks2 = (long)info.GetValue("yxmfab", typeof(long));
			}

			if (_fileVersion < 9)
			{
				SetLastLoginDate (0);
			}
			else 
			{
				_lastLoginDate = (int)info.GetValue("ylafar", typeof(int));
			}

			if (_fileVersion < 10)
			{
				_junglePass = false;
				_desertPass = false;
			}
			else 
			{
				_junglePass = (bool)info.GetValue("jarfar", typeof(bool));
				_desertPass = (bool)info.GetValue("zakfad", typeof(bool));
			}

			if (_fileVersion < 11)
			{
				_doubleCoins = false;
			}
			else 
			{
				_doubleCoins = (bool)info.GetValue("zadfac", typeof(bool));
			}

			// Files before version 12 leave the award flags at their initial false.
			if (_fileVersion >= 12)
			{
				AwardJunglePassShown = (bool)info.GetValue("xadfac", typeof(bool));
				AwardDesertPassShown = (bool)info.GetValue("xadfbc", typeof(bool));
				AwardCoinMagnetShown = (bool)info.GetValue("xadfcc", typeof(bool));
				AwardMudFreezeShown = (bool)info.GetValue("xadfdc", typeof(bool));
				AwardShieldShown = (bool)info.GetValue("xadfec", typeof(bool));
				AwardBooster4Shown = (bool)info.GetValue("xadffc", typeof(bool));
			}

			if (_fileVersion >= 13)
			{
				_adFree = (bool)info.GetValue("saddaz", typeof(bool));
			}
			else 
			{
				_adFree = false;
			}

			if (_fileVersion >= 14)
			{
				_foodmagnetCount = (int)info.GetValue("mk318ji", typeof(int));
			}
			else
			{
				SetFoodMagnetCount (GameConsts.Boosters.FoodMagnetDefCount);
			}

			if (_fileVersion >= playerDataVersion)
			{
				_ownNinjaMask = (bool)info.GetValue("xnmonm", typeof(bool));
				_wearedNinjaMask = (bool)info.GetValue("xnmwec", typeof(bool));
			}
			else 
			{
				_ownNinjaMask = false;
				_wearedNinjaMask = false;
			}
			
			_valid = true;
			
		}
		catch
		{
			_valid = false;
		}
	}

	public bool OwnNinjaMask {
		get { return _ownNinjaMask; }
		set { _ownNinjaMask = value; }
	}

	public bool WearedNinjaMask {
		get { return _wearedNinjaMask; }
		set { _wearedNinjaMask = value; }
	}

	public bool DontRateAgain()
	{
		return _dontRateAgain;
	}
	
	public void SetDontRateAgain(bool val)
	{
		_dontRateAgain = val;
	}

	/// <summary>
	/// Sets up the starting profile; ForceSetMaxLevel(1) adds the first level entry, so the list
	/// length matches max level 1.
	/// </summary>
	void init()
	{
		levelScores = new List<LevelScore>();
		ForceSetMaxLevel (1); 
		SetCoins (0); 
		SetMagnetCount (GameConsts.Boosters.CoinMagnetDefCount); // new normal
		SetMudFreezeCount (GameConsts.Boosters.BlockFreezeDefCount); // new normal
		SetShieldCount (GameConsts.Boosters.ShieldDefCount); // new normal
		SetResourcesCollected (0); 
		SetLevelWinCount (0); 
		SetStartDaysCount (0); 
		_timeticks1 = 0; 
		_timeticks2 = 0;
		SetLastLoginDate (0); 
		SetJunglePass (false);
		SetDesertPass (false);
		SetDoubleCoins (false);
		AwardJunglePassShown = false;
		AwardDesertPassShown = false;
		AwardCoinMagnetShown = false;
		AwardMudFreezeShown = false;
		AwardShieldShown = false;
		AwardBooster4Shown = false;
		_adFree = false;
		_ownNinjaMask = false;
		_wearedNinjaMask = false;

		SetFoodMagnetCount (GameConsts.Boosters.FoodMagnetDefCount);
	}

	public bool AdFree {
		get {
			return _adFree;
		}
	}

	public void SetAdFree(bool v)
	{
		_adFree = v;
	}

	public bool DoubleCoins {
		get {
			return _doubleCoins;
		}
	}

	public void SetDoubleCoins(bool b)
	{
		_doubleCoins = b;
	}

	public bool JunglePass {
		get {
			return _junglePass;
		}
	}

	public void SetJunglePass(bool b)
	{
		_junglePass = b;
	}

	public bool DesertPass {
		get {
			return _desertPass;
		}
	}

	public void SetDesertPass(bool b)
	{
		_desertPass = b;
	}

	public int LastLoginDate {
		get{
			return _lastLoginDate;
		}
	}

	public void SetLastLoginDate(int d)
	{
		_lastLoginDate = d;
	}

	public long TimeTicks1
	{
		get {
			return _timeticks1;
		}
	}
	
	public void SetTimeTicks1(long ticks)
	{
		_timeticks1 = ticks;
	}
	
	public long TimeTicks2
	{
		get {
			return _timeticks2;
		}
	}
	
	public void SetTimeTicks2(long ticks)
	{
		_timeticks2 = ticks;
	}

	public int StartDaysCount {
		get {
			// XOR with the same mask undoes the setter's XOR, then the offset is taken away, so
			// any value round-trips unchanged.
			return (15278 ^ _startDaysCount) - 27425;
		}
	}

	void SetStartDaysCount(int value)
	{
		_startDaysCount = (value+27425) ^ 15278 ;
	}

	public void IncreaseStartDaysCount(int count)
	{
		int temp = StartDaysCount;
		temp+=count;
		SetStartDaysCount (temp);
	}

	public void ResetStartDaysCount()
	{
		SetStartDaysCount (0);
	}

	public int LevelWinCount {
		get {
			return (45221 ^ _levelWinCount) - 18921;
		}
	}

	void SetLevelWinCount(int value)
	{
		_levelWinCount = (value+18921) ^ 45221 ;
	}

	public void IncreaseLevelWinCount(int count)
	{
		// Counts a win only when currentLevel differs from the last level counted: winning levels
		// 5, 5, 6, 5 with count 1 adds 3.
		if (GameManager.Instance.currentLevel != prevLevelCompleted) 
		{
			prevLevelCompleted = GameManager.Instance.currentLevel;
			int temp = LevelWinCount;
			temp+=count;
			SetLevelWinCount (temp);
		}
	}

	public void ResetLevelWinCount()
	{
		SetLevelWinCount (0);
	}

	public int ResourcesCollected {
		get {
			return (21257 ^ _resourcesCollected) - 15897;
		}
	}
	
	void SetResourcesCollected(int value)
	{
		_resourcesCollected = (value+15897) ^ 21257 ;
	}
	
	public void IncreaseResourcesCollected(int count)
	{
		int temp = ResourcesCollected;
		temp+=count;
		SetResourcesCollected (temp);
	}

	public int MagnetCount {
		get {
			return (151241 ^ _magnetCount) - 31795;
		}
	}

	void SetMagnetCount(int count)
	{
		_magnetCount = (count+31795) ^ 151241 ;
	}

	public void DecreaseMagnetCount()
	{
		int count = MagnetCount;
		// Never drops below zero; at 0 the count is stored again as 0.
		if (count>0) count-=1;
		SetMagnetCount (count);
	}

	public void IncreaseMagnetCount(int count)
	{
		// No upper limit is applied when adding.
		int c = MagnetCount;
		c+=count;
		SetMagnetCount (c);
	}

	public int FoodMagnetCount {
		get {
			return (174247 ^ _foodmagnetCount) - 52697;
		}
	}

	void SetFoodMagnetCount(int count)
	{
		_foodmagnetCount = (count+52697) ^ 174247 ;
	}

	public void DecreaseFoodMagnetCount()
	{
		int count = FoodMagnetCount;
		if (count>0) count-=1;
		SetFoodMagnetCount (count);
	}
	
	public void IncreaseFoodMagnetCount(int count)
	{
		int c = FoodMagnetCount;
		c+=count;
		SetFoodMagnetCount (c);
	}

	public int MudFreezeCount {
		get {
			return (42647 ^ _mudfreezeCount) - 57781;
		}
	}

	void SetMudFreezeCount(int count)
	{
		_mudfreezeCount = (count+57781) ^ 42647 ;
	}

	public void DecreaseMudFreezeCount()
	{
		int count = MudFreezeCount;
		if (count>0) count-=1;
		SetMudFreezeCount (count);
	}

	public void IncreaseMudFreezeCount(int count)
	{
		int c = MudFreezeCount;
		c+=count;
		SetMudFreezeCount (c);
	}

	public int ShieldCount {
		get {
			return (13689 ^ _shieldCount) - 28563;
		}
	}

	void SetShieldCount(int count)
	{
		_shieldCount = (count+28563) ^ 13689 ;
	}

	public void DecreaseShieldCount()
	{
		int count = ShieldCount;
		if (count>0) count-=1;
		SetShieldCount (count);
	}

	public void IncreaseShieldCount(int count)
	{
		int c = ShieldCount;
		c+=count;
		SetShieldCount (c);
	}

	public int Coins {
		get {
			return (351247 ^ _coins) - 25793;
		}
	}

	void SetCoins(int c)
	{
		_coins = (c+25793) ^ 351247 ;
	}

	public void DecreaseCoins(int amount)
	{
		int c = Coins;
		c-=amount;
		// Clamps at zero: 3 coins minus 5 leaves 0.
		if (c<0) c=0;
		SetCoins(c);
	}
	
	public void IncreaseCoins(int amount)
	{
		int c = Coins;
		c+=amount;
		SetCoins(c);
	}

	/// <summary>
	/// The stored level without the star and pass caps that MaxLevel applies; it sets how many
	/// level entries are saved and loaded.
	/// </summary>
	int PlainMaxLevel {
		get {
			return (881234 ^ _maxLevel) - 12794;
		}
	}

	/// <summary>
	/// Caps in order: going above 10 needs 26 stars in levels 1–10 or the jungle pass, going above
	/// 20 needs 54 stars in levels 1–20 or the desert pass, and the result never exceeds 30.
	/// Example: stored 25, 30 stars in 1–10, 10 in 11–20, no desert pass: the first check passes,
	/// and 40 &lt; 54 returns 20.
	/// </summary>
	public int MaxLevel {
		get {
			int i = (881234 ^ _maxLevel) - 12794;

			if (i>10)
			{
				// Check Tuiran Forest Stars
				int s = GetTuiranForestStars();
				if (s<26 && !JunglePass)
				{
					// Stop at level 10
					return 10;
				}
			}

			if (i>20)
			{
				// Check Forest+Ruscon Stars
				int s = GetTuiranForestStars() + GetRuskonJungleStars();
				if (s<54 && !DesertPass)
				{
					// Stop at level 20
					return 20;
				}
			}

			if (i>30)
			{
				return 30;
			}

			return i;
		}
	}

	/// <summary>
	/// Always overwrites the stored level, even downward, but appends at most one blank entry when
	/// lvl exceeds the list length.
	/// </summary>
	void ForceSetMaxLevel(int lvl) 
	{
		if (lvl>levelScores.Count)
		{
			LevelScore s = new LevelScore ();
			s.SetStars (0);
			s.SetScore (0);
			levelScores.Add (s);
		}

		_maxLevel = (lvl+12794) ^ 881234;
	}

	/// <summary>
	/// Only raises the level: it acts when lvl exceeds the entry count, appending one blank entry
	/// and storing lvl. With 4 entries, SetMaxLevel(5) stores 5, while SetMaxLevel(3) does nothing.
	/// </summary>
	public void SetMaxLevel(int lvl)
	{
		if (lvl>levelScores.Count)
		{
			LevelScore s = new LevelScore ();
			s.SetStars (0);
			s.SetScore (0);
			levelScores.Add (s);

			_maxLevel = (lvl+12794) ^ 881234;
		}
	}

	public int GetLevelScore(int lvl)
	{
		// Levels are 1-based and map to entry lvl - 1; levels past the list read as 0.
		if (lvl <= levelScores.Count) 
		{
			return levelScores [lvl - 1].Score;
		}
		return 0;
	}

	public int GetLevelStars(int lvl)
	{
		if (lvl <= levelScores.Count) 
		{
			return levelScores [lvl - 1].Stars;
		}
		return 0;
	}

	public void SetLevelScore(int lvl, int stars, int score)
	{
		// A level past the list is appended at the end whatever its number, so callers must add
		// levels in order.
		if (lvl > levelScores.Count) 
		{
			LevelScore s = new LevelScore ();
			s.SetStars (stars);
			s.SetScore (score);
			levelScores.Add (s);
		} 
		else 
		{
			// Stars and score each keep their best separately: a stored 2 stars / 500 plus a new 3
			// stars / 400 becomes 3 / 500.
			if (levelScores[lvl-1].Stars < stars)
			{
				levelScores[lvl-1].SetStars (stars);
			}
			if (levelScores[lvl-1].Score < score)
			{
				levelScores[lvl-1].SetScore (score);
			}
		}


	}

	
	public bool Valid 
	{
		get {return _valid;}
	}
	
	
	/// <summary>
	/// Always writes the current version, so a save loaded from an older version is written back in
	/// the newest layout. Keys must match the loading constructor exactly, and levelScores must
	/// hold at least PlainMaxLevel entries.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		info.AddValue("jklsktqa", playerDataVersion);
		info.AddValue("qxk1ywg", _maxLevel);

		for (int i = 0; i < PlainMaxLevel; i++) 
		{
			info.AddValue("pxkf"+i, levelScores[i], typeof(LevelScore));
		}

		info.AddValue("qxwf8jg", _dontRateAgain); 
		info.AddValue("cxyu3ji", _coins); 
		info.AddValue("mktu3ji", _magnetCount); 
		info.AddValue("mfb8kg", _mudfreezeCount); 
		info.AddValue("msb1kq", _shieldCount); 
		info.AddValue("mrc3ka", _resourcesCollected); 
		info.AddValue("mlnfkq", _levelWinCount); 
		info.AddValue("mlmfkg", _startDaysCount); 
		info.AddValue("xzmfur", _timeticks1); 
		info.AddValue("yxmfab", _timeticks2); 
		info.AddValue("ylafar", _lastLoginDate); 
		info.AddValue("jarfar", _junglePass); 
		info.AddValue("zakfad", _desertPass); 
		info.AddValue("zadfac", _doubleCoins); 

		info.AddValue("xadfac", AwardJunglePassShown); 
		info.AddValue("xadfbc", AwardDesertPassShown); 
		info.AddValue("xadfcc", AwardCoinMagnetShown);
		info.AddValue("xadfdc", AwardMudFreezeShown);
		info.AddValue("xadfec", AwardShieldShown);
		info.AddValue("xadffc", AwardBooster4Shown);

		info.AddValue("saddaz", _adFree);

		info.AddValue("mk318ji", _foodmagnetCount); 

		info.AddValue("xnmonm", _ownNinjaMask); 
		info.AddValue("xnmwec", _wearedNinjaMask);

	}

	/// <summary>
	/// Each call requests the unlock for every area whose levels all have three stars, not only
	/// areas completed just now.
	/// </summary>
	public void CheckAreaMasterAchievements()
	{
		// Level 1-10 => All stars collected 
		// Level 11-20 => All stars collected 
		// Level 21-30 => All stars collected 

		if (IsAllStarsCollected (GameConsts.Levels.TuiranForestStartLevel, GameConsts.Levels.TuiranForestEndLevel)) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_AREA_MASTER_TUIRAN_FOREST");
		}
		if (IsAllStarsCollected (GameConsts.Levels.RuskonJungleStartLevel, GameConsts.Levels.RuskonJungleEndLevel)) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_AREA_MASTER_RUSKON_JUNGLE");
		}
		if (IsAllStarsCollected (GameConsts.Levels.NallikariDesertStartLevel, GameConsts.Levels.NallikariDesertEndLevel)) {
			GameManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_AREA_MASTER_NALLIKARI_DESERT");
		}
	}

	/// <summary>
	/// The range is inclusive; a level with no entry counts as 0 stars and fails the check. A range
	/// whose start is after its end returns true.
	/// </summary>
	public bool IsAllStarsCollected(int startLevel, int endLevel)
	{
		int stars;
		for (int i = startLevel; i <= endLevel; i++) 
		{
			stars = GetLevelStars(i);
			if (stars < 3)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Sums stars over the fixed levels 1–10, the same range MaxLevel compares against 26.
	/// </summary>
	public int GetTuiranForestStars()
	{
		int count = 0;
		
		for (int i = 1; i <= 10; i++) 
		{
			count += GetLevelStars (i); 
		}
		
		return count;
	}
	
	public int GetRuskonJungleStars()
	{
		int count = 0;
		
		for (int i = 11; i <= 20; i++) 
		{
			count += GetLevelStars (i); 
		}
		
		return count;
	}
	
	public int GetNallikariDesertStars()
	{
		int count = 0;
		
		for (int i = 21; i <= 30; i++) 
		{
			count += GetLevelStars (i); 
		}
		
		return count;
	}

	
}
