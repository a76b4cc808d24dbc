// Stand-in for the Google Play Games plug-in: nobody is signed in on this machine, so a score
// report always fails and the leaderboard UI only logs that.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;

		static PlayGamesPlatform instance;

		public static PlayGamesPlatform Instance {
			get {
				if (instance == null) {
					instance = new PlayGamesPlatform();
				}
				return instance;
			}
		}

		public static void Activate() {
			if (instance == null) {
				instance = new PlayGamesPlatform();
			}
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (callback != null) {
				callback(false);
			}
		}

		public void ShowLeaderboardUI(string board) {
			UnityEngine.Debug.Log("Play Games stand-in: nobody is signed in, leaderboard " + board + " not shown.");
		}
	}
}
