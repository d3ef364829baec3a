// Stand-in for the Google Play Games sign-in and leaderboard service (no network): a sign-in succeeds
// only when the start sets an account; each board keeps its best; reports and the board's screen are printed lines.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi { }

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static string account;
		bool signedIn;
		Dictionary<string, long> best = new Dictionary<string, long>();

		public static void Activate() { Social.Active = new PlayGamesPlatform(); }
		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = account != null;
			callback(signedIn);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn && score > best.GetValueOrDefault(board))
				best[board] = score;
			Console.WriteLine("leaderboard " + board + ": " + score + (signedIn ? " reported" : " refused"));
			callback(signedIn);
		}

		public void ShowLeaderboardUI(string board) { Console.WriteLine("leaderboard " + board + ": best " + best.GetValueOrDefault(board) + " (" + account + ")"); }
	}
}
