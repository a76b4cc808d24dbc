/*
 * Activates the Google Play Games platform at start with debug logging on. It can show the
 * leaderboard UI or report the SaveManager high score, and the callback ignores the report's
 * result.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayGames : MonoBehaviour {
	public SaveManager SV;
    
	void Start () {
        PlayGamesPlatform.DebugLogEnabled = true;
       PlayGamesPlatform.Activate();
        
    }

    public void ShowLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }
    public void SetHS2LB()
    {
        PlayGamesPlatform.Instance.ReportScore(SV._HighScore, "YOUR_LEADERBOARD_ID", (bool success) => {});
    }
}
