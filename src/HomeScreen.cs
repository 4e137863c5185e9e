/*
 * Starts the countdown and pauses the home-screen music, either when the player taps to play or at
 * Awake if "playtoload" was saved as 1.
 */
using UnityEngine;
using DG.Tweening;

public class HomeScreen : MonoBehaviour {

	public CountdownScript countDownScriptObject;
	public GameObject tapToPlayScreen;
	public GameObject FirstScreenBg;
	public ContinueOrGameOver continueOrGameOver;
	public PlayAudioScript playAudioScript;

	void Awake(){
		// The flag is reset to 0, so only the next load skips the tap screen.
		if (PlayerPrefs.GetInt ("playtoload") == 1) {
			tapToPlayScreen.SetActive (false);
			StartCoroutine (countDownScriptObject.CountdownFunction ());
			FirstScreenBg.GetComponent<AudioSource> ().Pause ();
			PlayerPrefs.SetInt ("playtoload", 0);
		}
	}

	public void tapToPlay(){
		Debug.Log ("========Home screen tap to play========");
		tapToPlayScreen.SetActive (false);
		StartCoroutine(countDownScriptObject.CountdownFunction());
		FirstScreenBg.GetComponent<AudioSource> ().Pause ();
	}
}
