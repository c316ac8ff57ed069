// A plain stand-in of the Google Play Games plug-in, not the plug-in: sign-in needs no account and
// succeeds, and the leaderboards and achievements are kept in memory for this run only.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public static bool DebugLogEnabled { get; set; }

		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		/// <summary>
		/// Makes this platform the one that the Social API hands on to.
		/// </summary>
		public static void Activate() => Social.Active = Instance;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void SignOut() => authenticated = false;

		/// <summary>
		/// Keeps the best score a leaderboard; answers false while signed out.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated && (!best.TryGetValue(board, out long kept) || score > kept))
			{
				best[board] = score;
			}
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double percent, Action<bool> callback)
		{
			if (authenticated)
			{
				progress[achievementID] = percent;
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI()
		{
			foreach (var entry in best)
			{
				Console.WriteLine($"leaderboard {entry.Key}: {entry.Value}");
			}
		}

		public void ShowAchievementsUI()
		{
			foreach (var entry in progress)
			{
				Console.WriteLine($"achievement {entry.Key}: {entry.Value}%");
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameClient { }
}
