/*
 * Keeps six power-ups (shield, magnet, twox, fourx, eyeglass, kite) in PlayerPrefs as a pair of
 * integer counters each, one under a Free key and one under a Paid key. Public calls take short
 * lower-case names, which the convert helpers map to those keys. The private dictionaries are
 * reloaded from PlayerPrefs before every update, so the stored values are what count.
 * getActivePowers merges each pair into one value per power, and activatePowerObjects uses that
 * merge to switch the matching scene objects on or off. Recording a paid power zeroes its free
 * counterpart.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PowerManagerScript : MonoBehaviour {

	/// <summary>
	/// Rebuilt from scratch by getActivePowers; read it only after that call, as powerValue and
	/// activatePowerObjects do.
	/// </summary>
	public Dictionary<string,int> activePowers;


	public GameObject targetShield;
	public GameObject targetMagnet;
	public GameObject targetkite;
	public GameObject targeteyeglass;
	public GameObject targettwox;
	public GameObject targetfourx;

	Dictionary<string, int> freePowers = new Dictionary<string, int> ();

	Dictionary<string, int> paidPowers = new Dictionary<string, int>();

	public void start()
	{

	

	}
	/// <summary>
	/// Stores a paid count for a short power name; a value of 0 returns at once, so this never
	/// clears a paid power. For example updatePaidPower("shield", 1) writes PaidShield = 1 and then
	/// FreeShield = 0.
	/// </summary>
	public void updatePaidPower(string power,int value){
	
				if(value == 0){
				
						return;		
					
			   }
			    
			   string paidPowerName = convertToPaidPowerName(power);
			
			   // Both loads run first so the key check below sees all six entries even if
			   // initPaidPower was never called, because loadPaidPower adds missing keys through
			   // the indexer.
			   loadPaidPower ();
			
			   loadFreePower ();
			
			   if (paidPowers.ContainsKey (paidPowerName)) {
			
							 paidPowers [paidPowerName] = value;
							
							 PlayerPrefs.SetInt(paidPowerName,value);
					
						     // Clearing the free counter hands the power over to the paid one, so
						     // getActivePowers then reports the paid value.
						     updateFreePower(power,0);
						
					                					  
		                     }else {
						
							 print("Wrong paid power name");
							
				                  }
	
	
	}
	/// <summary>
	/// Only changes free counters: a value of 1 is ignored, and the write happens only while the
	/// power still has a free count above 0, so a free power already at 0 cannot be raised here.
	/// </summary>
	public void updatePower(string powerName,int value){
		
		   
		if(value == 1){
			
			return;
		
		
		}
		
		if(isFreePower(powerName)){
			
			updateFreePower(powerName,value);
		
		
		}else {
		
		
			print("It's a paid power");
		}

		
		
	}
	/// <summary>
	/// Throws KeyNotFoundException for any name other than the six short names, because the merged
	/// dictionary holds only those keys.
	/// </summary>
	public int powerValue(string power)
	{

		getActivePowers ();

		int value = activePowers [power];

		return value;

	}

	public Dictionary<string,int> getActivePowers()
	{
					
					activePowers = new Dictionary<string, int> ();
					
					
					
					// For each power the larger of the free and paid counters wins; on a tie the
					// paid value is taken, which is the same number. Missing keys read as 0, so
					// FreeShield 1 with no PaidShield gives shield = 1.
					if (PlayerPrefs.GetInt ("FreeShield") > PlayerPrefs.GetInt ("PaidShield")) {
							
								activePowers.Add ("shield", PlayerPrefs.GetInt ("FreeShield"));
								
						}else {
								
								activePowers.Add ("shield", PlayerPrefs.GetInt ("PaidShield"));
						
							  }
					
				   
					 if (PlayerPrefs.GetInt ("FreeMagnet") > PlayerPrefs.GetInt ("PaidMagnet")) {
							
							activePowers.Add ("magnet", PlayerPrefs.GetInt ("FreeMagnet"));
							
						} else {
								
								activePowers.Add ("magnet", PlayerPrefs.GetInt ("PaidMagnet"));
						
							   }
					
					
					
					 if (PlayerPrefs.GetInt ("FreeTwoX") > PlayerPrefs.GetInt ("PaidTwoX")) {
							
							activePowers.Add ("twox", PlayerPrefs.GetInt ("FreeTwoX"));
							
						} else {
							
								activePowers.Add ("twox", PlayerPrefs.GetInt ("PaidTwoX"));
							
							   }
					
					 if (PlayerPrefs.GetInt ("FreeFourX") > PlayerPrefs.GetInt ("PaidFourX")) {
							
							activePowers.Add ("fourx", PlayerPrefs.GetInt ("FreeFourX"));
							
						} else {
							  
								activePowers.Add ("fourx", PlayerPrefs.GetInt ("PaidFourX"));
							
							   }
					
					
					
					 if (PlayerPrefs.GetInt ("FreeEyeglass") > PlayerPrefs.GetInt ("PaidEyeglass")) {
							
							activePowers.Add ("eyeglass", PlayerPrefs.GetInt ("FreeEyeglass"));
							
						} else {
								
								activePowers.Add ("eyeglass", PlayerPrefs.GetInt ("PaidEyeglass"));
						
							   }
					
					
					
					 if (PlayerPrefs.GetInt ("FreeKite") > PlayerPrefs.GetInt ("PaidKite")) {
							
							activePowers.Add ("kite", PlayerPrefs.GetInt ("FreeKite"));
							
						 } else {
							  
								activePowers.Add ("kite", PlayerPrefs.GetInt ("PaidKite"));
							
							    }
					
					
				   return activePowers;
				   
	}

	/// <summary>
	/// Seeds every free counter at 1 in memory and in PlayerPrefs. Dictionary.Add throws
	/// ArgumentException if a key is already present, as after a second call or after loadFreePower
	/// has filled the map.
	/// </summary>
	public void initFreePower(){
	
	
			freePowers.Add ("FreeShield", 1);
			
			freePowers.Add("FreeMagnet",1);
			
			freePowers.Add("FreeTwoX",1);
			
			freePowers.Add("FreeFourX",1);
			
			freePowers.Add("FreeEyeglass", 1);
			
			freePowers.Add("FreeKite",1);
			
			PlayerPrefs.SetInt("FreeShield",1);
			
			PlayerPrefs.SetInt("FreeMagnet",1);
			
			PlayerPrefs.SetInt("FreeTwoX",1);
			
			PlayerPrefs.SetInt("FreeFourX",1);
			
			PlayerPrefs.SetInt("FreeEyeglass",1);
			
			PlayerPrefs.SetInt("FreeKite",1);

		
 	}

	/// <summary>
	/// Same pattern as initFreePower with every paid counter at 0; it overwrites stored paid
	/// values, so calling it after a purchase resets them.
	/// </summary>
	public void initPaidPower(){
	
	
			paidPowers.Add ("PaidShield",0);
			
			paidPowers.Add ("PaidMagnet",0);
			
			paidPowers.Add ("PaidTwoX",0);
			
			paidPowers.Add ("PaidFourX",0);
			
			paidPowers.Add ("PaidEyeglass",0);
			
			paidPowers.Add ("PaidKite",0);
			
			PlayerPrefs.SetInt("PaidShield",0);
			
			PlayerPrefs.SetInt("PaidMagnet",0);
			
			PlayerPrefs.SetInt("PaidTwoX",0);
			
			PlayerPrefs.SetInt("PaidFourX",0);
			
			PlayerPrefs.SetInt("PaidEyeglass",0);
			
			PlayerPrefs.SetInt("PaidKite",0);

		
 	}

	/// <summary>
	/// Reads the stored free counter directly from PlayerPrefs; a missing key reads as 0 and yields
	/// false.
	/// </summary>
	public bool isFreePower(string powerName){
	
		       string freePowerName = convertToFreePowerName (powerName);

	          int value = PlayerPrefs.GetInt (freePowerName);

		      if (value > 0) {
			
			return true;
		}else {
		
			return false;
		}

			
		  
 	}

	/// <summary>
	/// Reloads both maps before writing, then sets the in-memory entry and PlayerPrefs together so
	/// they hold the same value.
	/// </summary>
	void updateFreePower(string power,int value)
	{


			string freePowerName =  convertToFreePowerName(power);
			
			loadPaidPower ();
			
			loadFreePower ();
			
			if (freePowers.ContainsKey (freePowerName)) {
			
			    freePowers[freePowerName] = value;
			
				PlayerPrefs.SetInt(freePowerName,value);
					

		}else
		{
			
			
			print("Wrong free power name");
		}

  	}

	void loadFreePower()

	{

		freePowers ["FreeShield"] = PlayerPrefs.GetInt ("FreeShield");
		
		freePowers["FreeMagnet"] = PlayerPrefs.GetInt("FreeMagnet");
		
		freePowers["FreeTwoX"] = PlayerPrefs.GetInt("FreeTwoX");
		
		freePowers["FreeFourX"] = PlayerPrefs.GetInt("FreeFourX");
		
		freePowers["FreeEyeglass"] = PlayerPrefs.GetInt("FreeEyeglass");
		
		freePowers["FreeKite"] = PlayerPrefs.GetInt("FreeKite");
	}

	void loadPaidPower()
	
	{

		
		
		paidPowers ["PaidShield"] = PlayerPrefs.GetInt ("PaidShield");
		
		paidPowers["PaidMagnet"] = PlayerPrefs.GetInt("PaidMagnet");
		
		paidPowers["PaidTwoX"] = PlayerPrefs.GetInt("PaidTwoX");
		
		paidPowers["PaidFourX"] = PlayerPrefs.GetInt("PaidFourX");
		
		paidPowers["PaidEyeglass"] = PlayerPrefs.GetInt("PaidEyeglass");
		
		paidPowers["PaidKite"] = PlayerPrefs.GetInt("PaidKite");


	}

	string conversionFromPaidToFree(string power){
	
		string freePowerName = null;

		if(power.Equals ("PaidShield"))
		{
			freePowerName = "FreeShield";

		}else if (power.Equals ("PaidMagnet")) {

			freePowerName = "FreeMagnet";
			
		}else if (power.Equals ("PaidTwoX")) {
			
			freePowerName = "FreeTwoX";
			
		}else if (power.Equals ("PaidFourX")) {
			
			freePowerName = "FreeFourX";
			
		} else if (power.Equals ("PaidEyeglass")) {
			
			freePowerName = "FreeEyeglass";
			
		}else if (power.Equals ("PaidKite")) {
			
			freePowerName = "FreeKite";
			
		}

		return freePowerName;
	}

	/// <summary>
	/// Maps a short name to its PlayerPrefs key; any other name gives null. String.Equals is
	/// case-sensitive, so "Shield" also gives null.
	/// </summary>
	string convertToFreePowerName(string power)
	
	{
		
		string freePowerName = null;
		
		if(power.Equals ("shield"))
		{
			freePowerName = "FreeShield";
			
		}else if (power.Equals ("magnet")) {
			
			freePowerName = "FreeMagnet";
			
		}else if (power.Equals ("twox")) {
			
			freePowerName = "FreeTwoX";
			
		}else if (power.Equals ("fourx")) {
			
			freePowerName = "FreeFourX";
			
		} else if (power.Equals ("eyeglass")) {
			
			freePowerName = "FreeEyeglass";
			
		}else if (power.Equals ("kite")) {
			
			freePowerName = "FreeKite";
			
		}
			

		return freePowerName;
	}


	string  convertToPaidPowerName(string power)
	
	{
		
		string paidPowerName = null;
		
		if(power.Equals ("shield"))
		{
			paidPowerName = "PaidShield";
			
		}else if (power.Equals ("magnet")) {
			
			paidPowerName = "PaidMagnet";
			
		}else if (power.Equals ("twox")) {
			
			paidPowerName = "PaidTwoX";
			
		}else if (power.Equals ("fourx")) {
			
			paidPowerName = "PaidFourX";
			
		} else if (power.Equals ("eyeglass")) {
			
			paidPowerName = "PaidEyeglass";
			
		}else if (power.Equals ("kite")) {
			
			paidPowerName = "PaidKite";
			
		}
		

		return paidPowerName;
	}

	/// <summary>
	/// A power's object is shown only when its merged value is exactly 1; 0, and any other value
	/// such as 2, hides it. All six target objects must be assigned, since each is touched on every
	/// call.
	/// </summary>
	public void activatePowerObjects()
	{
		
		
		
		getActivePowers ();
		
		if (activePowers ["shield"] == 1) {

			targetShield.SetActive(true);


		}else {
			
			targetShield.SetActive(false);
		}
			
		if (activePowers ["magnet"] == 1) {
			
			targetMagnet.SetActive(true);
			
			
		}else {
			
			targetMagnet.SetActive(false);
		}
		
		if (activePowers ["twox"] == 1) {
			
			
			
			targettwox.SetActive(true);
			
			
		}else {
			
			targettwox.SetActive(false);
		}
		
		if (activePowers ["fourx"] == 1) {
			
			targetfourx.SetActive(true);
			
			
		}else {
			
			targetfourx.SetActive(false);
		}
		
		if (activePowers ["eyeglass"] == 1) {
			
			targeteyeglass.SetActive(true);
			
		
		}else {
			
			targeteyeglass.SetActive(false);
		}
		
		if (activePowers ["kite"] == 1) {
			
			targetkite.SetActive(true);
			
			
		}else {
			
			targetkite.SetActive(false);
		}
		
		

	}

}
