/*
 * Runs a timed power that enlarges the player for ten seconds and decides at start whether its
 * button shows. initEnergyDrink reads a saved purchase string and a first-use flag. The click
 * handler scales the player, hides the button, calls disablePanelAndSecuredPowers and schedules
 * DestroyEnergyDrinkPower, which restores the scale and calls activatePanelAndSecuredPowers. It
 * shares HelmetPower's doubleTap and new-gameplay pair: the click sets it and expiry reverses it.
 */
using UnityEngine;
using UnityEngine.UI;


public class EnergyDrink : MonoBehaviour {

	public GameObject energyDrinkBtn;
	public GameObject player;
	private bool energyDrinkAcquired;
	public AddPowersScript powerScriptObject;
	public HelmetPower helmetPowerObject;

	// Use this for initialization
	public void initEnergyDrink () {
		// The button shows when the stored string is exactly "True", or when the free-use flag is
		// still 0; GetInt returns 0 for a missing key, so a fresh install qualifies.
		string purchasedString =  PlayerPrefs.GetString("EnergyDrinkPurchased");
		if(purchasedString.Equals("True")){  
			enableEnergyDrinkButton();
		} else {
			int isFreeDrink = PlayerPrefs.GetInt("isFreeEnergyDrinkFirstInstalled");
			if(isFreeDrink == 0){
				enableEnergyDrinkButton();
			}
		}
	}

	public void energyDrinkOnClick(){
		// Adds to the current scale rather than setting it, so (1,1,1) becomes (1.8,1.8,1.5).
		player.transform.localScale = new Vector3(player.transform.localScale.x + 0.8f, player.transform.localScale.y + 0.8f, player.transform.localScale.z + 0.5f);

		energyDrinkAcquired = true;
		disableEnergyDrinkButton ();

		// Suspends HelmetPower's new-gameplay state and sets doubleTap so that
		// DestroyEnergyDrinkPower knows to restore it.
		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}


		// Invoke finds the method by this exact name string and runs it after 10 seconds.
		Invoke ("DestroyEnergyDrinkPower", 10f);
		PlayerPrefs.SetInt("isFreeEnergyDrinkFirstInstalled", 1);
		powerScriptObject.disablePanelAndSecuredPowers ("energydrink");

	}

	void DestroyEnergyDrinkPower(){
		// Sets an absolute unit scale instead of subtracting the boost, so the player always ends
		// at (1,1,1).
		player.transform.localScale = new Vector3(1, 1 , 1);
		energyDrinkAcquired = false;
		powerScriptObject.activatePanelAndSecuredPowers ();

		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
			helmetPowerObject.doubleTap = false;
		}

	}

	public void enableEnergyDrinkButton(){
		energyDrinkBtn.SetActive (true);
	}

	public void disableEnergyDrinkButton(){
		energyDrinkBtn.SetActive (false);
	}

	public bool isEnergyDrinkAcquired(){
		return energyDrinkAcquired;
	}

	public void setEnergyDrinkButtonInteractable(bool energyBtn){
		energyDrinkBtn.GetComponent<Button> ().interactable = energyBtn;
	}

}
