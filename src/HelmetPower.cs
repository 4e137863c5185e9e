/*
 * Manages the helmet power: its button, the switch between helmet model and hair style, and a
 * texture per grade stored under "helmetgrade" in PlayerPrefs. initHelmet runs first to reset the
 * models and pick the button sprite. helmetButtonOnClick uses the power, shows the helmet with its
 * grade's texture and marks the free helmet as used. EnergyDrink and ObstaclesControlScript toggle
 * isNewGameplay and doubleTap as a pair to suspend this state and later restore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelmetPower : MonoBehaviour {

	public GameObject helmetButton;
	public GameObject helmet;
	public GameObject hairStyle;
	public Texture[] helmetTexture;
	public Sprite helmetBtnSpriteImage;
	/// <summary>
	/// Set true by initHelmet and cleared on click or by other scripts; doubleTap records that
	/// another script cleared it and must set it back.
	/// </summary>
	bool isNewGameplay;
	public AddPowersScript powersScriptObject;
	public bool doubleTap;


	public void initHelmet() {
		isNewGameplay = true;
		disableHelmetModel (); 
		enableHairStyleModel ();

		int helmetGrade = PlayerPrefs.GetInt ("helmetgrade");
		string path = string.Empty ;

		// A paid grade takes priority; without one, a free grade-1 helmet is offered until
		// "isFreeHelmetInstalled" becomes nonzero. If neither holds, the button state is left as
		// it was and path stays empty.
		if (helmetGrade > 0) {
			enableHelmetButton ();
			path = getHelmetSpriteName (helmetGrade);
		} else {
			int isFreeHelmet = PlayerPrefs.GetInt("isFreeHelmetInstalled");
			if(isFreeHelmet == 0){
				enableHelmetButton ();
				path = getHelmetSpriteName (1);
			}
		}

		// An empty path means no sprite is loaded; a grade outside 1–4 enables the button but
		// leaves its sprite unchanged.
		if(path != string.Empty){
			Image helmetImage = helmetButton.GetComponent<Image>(); 
			helmetBtnSpriteImage = Resources.Load<Sprite> (path); 
			helmetImage.sprite = helmetBtnSpriteImage ;
		}
	}

	public void changeHelmetModelTexture(){
		int helmetGrade = PlayerPrefs.GetInt ("helmetgrade");
		if(helmetGrade > 0){
			// Grades are 1-based and the texture array is 0-based: grade 3 uses helmetTexture[2],
			// and grade 0 (the free helmet) uses index 0.
			helmetGrade--;
		}
		enableHelmetModel ();
		disableHairStyleModel ();
		helmet.GetComponent<Renderer> ().material.mainTexture = helmetTexture[helmetGrade];
	}

	public void disableHelmetModel(){
		helmet.SetActive (false);
	}

	public void disableHelmetButton(){
		helmetButton.SetActive (false);
	}

	public void enableHelmetModel(){
		helmet.SetActive (true);
	}

	public void enableHelmetButton(){
		helmetButton.SetActive (true);
	}

	public void enableHairStyleModel(){
		hairStyle.SetActive (true);
	}

	public void disableHairStyleModel(){
		hairStyle.SetActive (false);
	}

	public bool isHelmetModelActiveInHierarchy(){
		bool helmetModel = false;
		if(helmet != null){
			helmetModel = helmet.activeInHierarchy;
		}
		return helmetModel;
	}

	/// <summary>
	/// Maps grades 1–4 to resource names for Resources.Load; any other value gives an empty string.
	/// </summary>
	public string getHelmetSpriteName(int level){
		string path = string.Empty;

		if(level == 1){
			path = "grade1Helmet";
		} else if(level == 2){
			path = "grade2Helmet";
		} else if(level == 3){
			path = "grade3Helmet";
		} else if(level == 4){
			path = "grade4Helmet";
		}
		return path;
	}

	public bool isHelmetPowerAvailable(){
		bool isHelmetAvailable = false;
		int helmetLevel = PlayerPrefs.GetInt ("helmetgrade");
		// A grade above 4 does not count here, so the free-helmet flag decides.
		if(helmetLevel > 0 && helmetLevel <= 4){
			isHelmetAvailable = true;
		} else {
			int isFreeHelmet = PlayerPrefs.GetInt("isFreeHelmetInstalled");
			if(isFreeHelmet == 0){
				isHelmetAvailable = true;
			}
		}

		return isHelmetAvailable;
	}
	public void rocketHelmetPower(){
		int rocketLevel = PlayerPrefs.GetInt ("rocketgrade");
		int index = 0;
		// Same 1-based to 0-based mapping as the helmet grade, but read from "rocketgrade": level
		// 2 uses index 1.
		if (rocketLevel > 0) {
			index = rocketLevel - 1;
		} 
		enableHelmetModel ();
		disableHairStyleModel ();
		helmet.GetComponent<Renderer> ().material.mainTexture = helmetTexture [index];

	}

	public int getHelmetGradeValue(){
		return PlayerPrefs.GetInt ("helmetgrade");
	}

	public bool isGradeHelmet(){
		bool isGrade = false;
		int helmetLevel = PlayerPrefs.GetInt ("helmetgrade");
		if (helmetLevel > 0) {
			isGrade = true;
		}
		return isGrade;
	}

	/// <summary>
	/// Always uses the first texture and, unlike the other two texture methods, leaves the hair
	/// style active.
	/// </summary>
	public void kiteHelmetPower(){
		enableHelmetModel ();
		helmet.GetComponent<Renderer> ().material.mainTexture = helmetTexture [0];

	}

	public bool isNewGamePlay(){
		return isNewGameplay;
	}

	public void setNewGamePlay(bool newGamePlay){
		isNewGameplay = newGamePlay;
	}

	public void setHelmetButtonInteractable(bool helmetBtn){
		helmetButton.GetComponent<Button> ().interactable = helmetBtn;
	}

	public void helmetButtonOnClick(){
		// Clearing both flags means any pending expiry handler that checks doubleTap will not
		// restore the new-gameplay state.
		isNewGameplay = false;
		doubleTap = false;
		powersScriptObject.disablePanelAndSecuredPowers ("helmet");
		disableHelmetButton ();
		changeHelmetModelTexture ();
		// Without a graded helmet, the one just used was the free helmet, so only then is it
		// marked as installed.
		if (!isGradeHelmet ()) {
			PlayerPrefs.SetInt ("isFreeHelmetInstalled", 1);
		}
		Debug.Log ("On button click : " + PlayerPrefs.GetInt ("isFreeHelmetInstalled"));
	}

}
