/*
 * Plays button click sounds and background music based on "soundcheck" and "musiccheck" in
 * PlayerPrefs, where 2 mutes and 0 or 1 plays. firstScreenBackground caches the four AudioSources,
 * so it must run before PlayClickAudio or PlayCloseClickAudio. While the tap-to-play screen shows,
 * it plays the first-screen track; otherwise it plays the second-scene track.
 */
using UnityEngine;
using DG.Tweening;

public class PlayAudioScript : MonoBehaviour {

	public GameObject openAudioObject;
	public GameObject closeAudioObject;
	public GameObject FirstScreenBg;
	public GameObject secondSceneBg;
	private int soundcheck;
	private int musiccheck;
	public HomeScreen homeScreenObject;

	private AudioSource openAudioObjectAudioSource;
	private AudioSource closeAudioObjectAudioSource;
	private AudioSource FirstScreenBgAudioSource;
	private AudioSource secondSceneBgAudioSource;

	void Awake(){
		Debug.Log ("Awake is called in playaudio");
	}

	public void PlayClickAudio() {
		soundcheck =PlayerPrefs.GetInt ("soundcheck");

		// 0 is also what GetInt returns for a missing key, so sound plays by default; values
		// outside 0–2 do nothing.
		if (soundcheck == 2) {
			openAudioObjectAudioSource.Pause ();
		} else if (soundcheck == 1) {
			openAudioObjectAudioSource.Play ();
		} else if (soundcheck == 0) {
			openAudioObjectAudioSource.Play ();
		}

	}


	public void PlayCloseClickAudio() {

		soundcheck = PlayerPrefs.GetInt ("soundcheck");

		if (soundcheck == 2) {
			closeAudioObjectAudioSource.Pause ();
		} else if (soundcheck == 1) {
			closeAudioObjectAudioSource.Play ();
		} else if (soundcheck == 0) {
			closeAudioObjectAudioSource.Play ();
		}
	}



	public void firstScreenBackground(){
		openAudioObjectAudioSource = openAudioObject.GetComponent<AudioSource> ();
		closeAudioObjectAudioSource = closeAudioObject.GetComponent<AudioSource> ();
		FirstScreenBgAudioSource = FirstScreenBg.GetComponent<AudioSource> ();
		secondSceneBgAudioSource = secondSceneBg.GetComponent<AudioSource> ();

		musiccheck = PlayerPrefs.GetInt ("musiccheck");
		// With music off, only the first track is paused while the tap screen shows; otherwise
		// both are paused.
		if (musiccheck == 2) {
			if (homeScreenObject.tapToPlayScreen.activeInHierarchy) {
				FirstScreenBgAudioSource.Pause ();
			}else {
				FirstScreenBgAudioSource.Pause ();
				secondSceneBgAudioSource.Pause ();
			}
		}
		else if (musiccheck == 1) {
			// Values 1 and 0 behave the same: the track that matches the current screen plays.
			if (homeScreenObject.tapToPlayScreen.activeInHierarchy) {
				FirstScreenBgAudioSource.Play ();
			} else {
				FirstScreenBgAudioSource.Pause ();
				secondSceneBgAudioSource.Play ();
			}
		} else if (musiccheck == 0) {
			if (homeScreenObject.tapToPlayScreen.activeInHierarchy) {
				FirstScreenBgAudioSource.Play ();
			} else {
				FirstScreenBgAudioSource.Pause ();
				secondSceneBgAudioSource.Play ();
			}
		}
	}
}
