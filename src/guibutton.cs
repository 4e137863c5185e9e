/*
 * Handles menu buttons: settings shows or hides a panel, Onclick toggles sound and swaps this
 * button's sprite, and exit quits. Sound toggles only while that panel is open and the object
 * named Audio has an interactable Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class guibutton : MonoBehaviour {

	public GameObject openpanel;
	public GameObject temp1;
	/// <summary>
	/// Sound toggle state: 0 means the next click applies newsprite and inverts volume, and 1 means
	/// it applies newsprite1 and sets volume to 1.
	/// </summary>
	int c=0;

	public GameObject helmetPannel;
	public GameObject ScroleView_Store;
	public GameObject Helmet1;
	public GameObject Helmet2;
	public GameObject Helmet3;
	public GameObject Helmet4;
	public GameObject Helmet5;
	public GameObject Helmet6;
	public GameObject Helmet7;
	public GameObject Helmet8;
	public GameObject Helmet9;
	private Button button;
	private Button tapToPlay;
	public GameObject character;
	public GameObject helmetobj;
	public Sprite newsprite;
	public Sprite newsprite1;

	void Start () {
		button = GetComponent<Button>();

	}

	public void Update(){
	}
	public void settings(){
		Debug.Log ("Ssettings btn");
		if (openpanel.activeInHierarchy == true) {
			openpanel.SetActive(false);
		
		} else {
			openpanel.SetActive(true);
		
		}


	}
	public void Onclick(){
		temp1 = GameObject.Find ("Audio");
		if(openpanel.activeInHierarchy == true && temp1.GetComponent<Button>().IsInteractable()==true){
			Debug.Log ("onclikc");
		if(c==0){
				
					button.image.overrideSprite = newsprite;
					// Inverts the volume: from full volume 1 this gives 0, which mutes all audio.
					AudioListener.volume =1- AudioListener.volume;
					c=1;
				
				
		}
									
		else if(c==1){

					button.image.overrideSprite = newsprite1;
					c=0;
					AudioListener.volume =1;
				
			}
		}
		
	}
	public void exit(){
		Debug.Log ("exit btn");	
		Application.Quit ();
	}
}
