/*
 * Keeps the best score in PlayerPrefs under HighScore. checkAndUpdateHighScore saves only a
 * strictly higher score and returns the best so far.
 */
using UnityEngine;

public class ScoreManagement : MonoBehaviour {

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
		
	}
}
