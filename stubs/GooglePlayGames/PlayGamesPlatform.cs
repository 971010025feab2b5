// Stand-in for the Google Play Games plug-in and service, not the service: sign-in succeeds only
// when PLAY_GAMES_ACCOUNT names an account; it keeps what it is sent for this run, and its two UIs
// print that.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public readonly PlayGamesLocalUser localUser = new PlayGamesLocalUser();
		readonly List<string> unlocked = new List<string>();
		readonly Dictionary<string, int> steps = new Dictionary<string, int>();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public bool IsAuthenticated() { return localUser.userName != null; }

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (IsAuthenticated() && progress >= 100.0 && !unlocked.Contains(id))
			{
				unlocked.Add(id);
				Host.Say("play games: achievement unlocked: " + id);
			}
			callback(IsAuthenticated());
		}

		public void IncrementAchievement(string id, int count, Action<bool> callback)
		{
			// Steps are only summed here and never unlock anything, whereas the service unlocks an
			// incremental achievement once its steps reach the total.
			if (IsAuthenticated()) steps[id] = (steps.TryGetValue(id, out int n) ? n : 0) + count;
			callback(IsAuthenticated());
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (IsAuthenticated() && (!best.TryGetValue(board, out long old) || score > old)) best[board] = score;
			callback(IsAuthenticated());
		}

		public void ShowAchievementsUI()
		{
			Host.Say("play games: achievements of " + localUser.userName + ": unlocked [" + string.Join(", ", unlocked) + "]");
			foreach (KeyValuePair<string, int> kv in steps) Host.Say("play games:   " + kv.Key + " " + kv.Value + " steps");
		}

		public void ShowLeaderboardUI(string board)
		{
			Host.Say("play games: leaderboard " + board + ": " + (best.TryGetValue(board, out long score) ? "best " + score + " by " + localUser.userName : "no scores"));
		}
	}

	public class PlayGamesLocalUser
	{
		public string userName;

		public void Authenticate(Action<bool> callback)
		{
			string account = Environment.GetEnvironmentVariable("PLAY_GAMES_ACCOUNT");
			userName = string.IsNullOrEmpty(account) ? null : account;
			Host.Say(userName != null ? "play games: signed in as " + userName : "play games: sign-in failed, no account");
			callback(userName != null);
		}
	}
}
