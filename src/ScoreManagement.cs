/*
 * Keeps the best score in PlayerPrefs under HighScore. checkAndUpdateHighScore saves only a
 * strictly higher score and returns the best so far. SaveScoreToLeaderboard reports a score to the
 * platform's leaderboard named by leaderboardID.
 */
using UnityEngine;

public class ScoreManagement : MonoBehaviour {

	public string leaderboardID;

	public int getHighScore()
	{
		int highScore = PlayerPrefs.GetInt ("HighScore");
		return highScore;
	}

	public int checkAndUpdateHighScore(int currentScore)
	{
		int highScore = getHighScore ();
		if (currentScore > highScore) 
		{
			highScore = currentScore;
			PlayerPrefs.SetInt("HighScore", currentScore);
		}
		return highScore;
	}

	public void SaveScoreToLeaderboard(int score)
	{
		Social.ReportScore (score, leaderboardID, success => {});
	}
}
