// A plain stand-in for the sign-in service: a local player signs in at once, and what is
// reported is kept (the best per id) and printed; the two Show...UI calls print what was kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		static PlayGamesPlatform instance;

		bool signedIn;
		readonly SortedDictionary<string, double> achievements = new SortedDictionary<string, double>(StringComparer.Ordinal);
		readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>(StringComparer.Ordinal);

		public static PlayGamesPlatform Activate()
		{
			if (instance == null)
				instance = new PlayGamesPlatform();
			UnityEngine.Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Answer(callback);
		}

		public void SignOut()
		{
			signedIn = false;
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn) {
				double kept;
				if (!achievements.TryGetValue(achievementID, out kept) || progress > kept)
					achievements[achievementID] = progress;
				UnityEngine.Debug.Log("Achievement " + achievementID + " progress " + Text(progress));
			}
			Answer(callback);
		}

		public void IncrementAchievement(string id, int steps, Action<bool> callback)
		{
			if (signedIn) {
				double kept;
				achievements.TryGetValue(id, out kept);
				achievements[id] = kept + steps;
				UnityEngine.Debug.Log("Achievement " + id + " incremented by " + steps + " to " + Text(kept + steps));
			}
			Answer(callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn) {
				long kept;
				if (!scores.TryGetValue(board, out kept) || score > kept)
					scores[board] = score;
				UnityEngine.Debug.Log("Score " + score + " on " + board);
			}
			Answer(callback);
		}

		public void ShowAchievementsUI()
		{
			var parts = new List<string>();
			foreach (var a in achievements)
				parts.Add(a.Key + " " + Text(a.Value));
			UnityEngine.Debug.Log("Achievements: " + (parts.Count > 0 ? string.Join(", ", parts) : "none"));
		}

		public void ShowLeaderboardUI()
		{
			var parts = new List<string>();
			foreach (var s in scores)
				parts.Add(s.Key + " " + s.Value);
			UnityEngine.Debug.Log("Leaderboards: " + (parts.Count > 0 ? string.Join(", ", parts) : "none"));
		}

		void Answer(Action<bool> callback)
		{
			if (callback != null)
				callback(signedIn);
		}

		static string Text(double value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
