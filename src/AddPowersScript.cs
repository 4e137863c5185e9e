/*
 * Runs the timed power-ups a runner picks up by collision: shield, kite, eyeglasses, magnet and
 * the 2X and 4X score multipliers. Each manage method moves the collected pickup behind this
 * object, turns on a model, texture or timer, and schedules its own end with Invoke after 10
 * seconds. Shield, kite and eyeglasses also lock the helmet, rocket and energy-drink buttons and
 * hide the other pickups until the power ends. TempPaidPowers, filled once in Start, tracks per
 * run whether each paid pickup is unused (1), used (0) or not paid (2), and
 * activatePanelAndSecuredPowers uses it to decide which pickups return.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AddPowersScript:MonoBehaviour 
{
	public GameObject player;
	public GameObject characterSkinnedMesh;
	public GameObject helmetButton;
	public GameObject rocketButton;
	public GameObject energyDrinkButton;

	/// <summary>
	/// Static, so other scripts read these flags without a reference to this component; they stay
	/// set until the matching destroy method runs.
	/// </summary>
	public static bool twoXAquired;
	public static bool fourXAquired;
	public static bool kiteHolded;

	public static bool invokeEyeGlasses;
	public static bool invokeTwoX;
	public static bool invokeFourX;

	public CharacterControl characterControlObject;

	public GameObject shieldModel;
	public GameObject eyeGlassModel;
	public GameObject kiteModel;
	public GameObject coinBunch;
	public static bool attractCoins;

	public static bool eyeglassesAquired;

	private Renderer characterSkinnedMeshRenderer;

	/// <summary>
	/// Distance behind this object's z that a collected pickup is moved to, e.g. z=200 puts it at
	/// 185.
	/// </summary>
	private int newZPos=15;
	public bool grabedPower;

	public PowerManagerScript PowerManagerScriptObject;

	public ObstaclesControlScript obstaclesControlScriptObject;

	public GameObject twoXTimer;
	public GameObject fourXTimer;

	public bool kiteEnabled;

	private Button helmetButtonComponant;
	private Button rocketButtonComponant;
	private Button energyDrinkButtonComponant;

	public GameObject staticSet;
	public GameObject dynamicSet;

	/// <summary>
	/// Obstacle set type cached by EnableCoinsBunch so DisableCoinsBunch re-shows the same set it
	/// hid.
	/// </summary>
	private int obstType;

	/// <summary>
	/// Per-run state keyed "shield", "kite", "eyeglass": 2 means free or not active, 1 means paid
	/// and not yet used, 0 means used.
	/// </summary>
	Dictionary<string,int> TempPaidPowers;

	public Texture[] texture;
	public HelmetPower helmetPowerObject;
	public RocketPower rocketPowerObject;

	public GameObject kiteObject;
	public GameObject eyeglassObject;
	public GameObject shieldObject;

	/// <summary>
	/// Caches components in Awake so they exist before Start or any collision handler uses them.
	/// </summary>
	void Awake()
	{
		Debug.Log ("----------------AddPowersScript Awake--------------");
		characterSkinnedMeshRenderer = characterSkinnedMesh.GetComponent<Renderer> ();
		helmetButtonComponant = helmetButton.GetComponent<Button> ();
		rocketButtonComponant = rocketButton.GetComponent<Button>();
		energyDrinkButtonComponant = energyDrinkButton.GetComponent<Button>();
	}



	void Start () 
	{
		Debug.Log ("----------------AddPowersScript STart--------------");
		// Must be created before enableSecuredPowers, which fills it with Add.
		TempPaidPowers = new Dictionary<string, int> ();
		enableSecuredPowers ();
	}

	public void manageKitePower(Collider collisionInfo)
	{

		// Clears the helmet's new-game-play flag while the power runs and sets doubleTap so the
		// matching destroy method restores the flag only if this power cleared it.
		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}

		rocketPowerObject.cameraPositionRocketKite = true;
		kiteHolded = true;
		kiteEnabled = true;
		Debug.Log ("kite power");
		// The flag is 1 only after an earlier pickup, so the very first pickup ever leaves the
		// kite entry unchanged, and every later one marks it used (0).
		if (PlayerPrefs.GetInt ("isFreekiteFirstInstalled") == 1) {
			TempPaidPowers ["kite"] = 0;
		}
		PowerManagerScriptObject.updatePower("kite",0);


		Debug.Log("manageKitePower     hold");
		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);
		// kiteEnabled is set above first, so EnableCoinsBunch takes its kite placement.
		EnableCoinsBunch ();
		kiteModel.SetActive (true);
		helmetPowerObject.disableHairStyleModel ();

		// The "kite" tag is passed so the pickup being collected is not hidden along with the
		// others.
		disablePanelAndSecuredPowers ("kite");
		PlayerPrefs.SetInt ("isFreekiteFirstInstalled", 1);
	}

	public bool isKitePowerEnabled()
	{
		return kiteEnabled;
	}

	/// <summary>
	/// Always returns false; restores the helmet flag only when manageKitePower had cleared it.
	/// </summary>
	public bool destroyKitePower()
	{
		kiteEnabled = false;
		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
			helmetPowerObject.doubleTap=false;
		}
		return kiteEnabled;
	}

	public void manage2XPower(Collider collisionInfo)
	{
		twoXTimer.SetActive (true);
		PowerManagerScriptObject.updatePower("twox",0);
		PlayerPrefs.SetInt ("isFree2XDoubleFirstInstalled", 1);

		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);
		twoXAquired = true;
		// Invoke calls by method name, so renaming destroy2XPower silently stops the 2X effect
		// from ending. An earlier pickup's end is cancelled, so the ten seconds count from this one.
		CancelInvoke ("destroy2XPower");
		Invoke ("destroy2XPower",10);
	}

	void destroy2XPower()
	{
		twoXAquired = false;
		twoXTimer.SetActive (false);
	}

	public void manage4XPower(Collider collisionInfo)
	{
		fourXTimer.SetActive (true);
		PowerManagerScriptObject.updatePower("fourx",0);
		PlayerPrefs.SetInt ("isFree4XMultiplierFirstInstalled", 1);

		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);
		fourXAquired = true;
		CancelInvoke ("destroy4XPower");
		Invoke ("destroy4XPower",10);
	}

	void destroy4XPower()
	{
		fourXAquired = false;
		fourXTimer.SetActive (false);
	}

	public void manageMagnetPower(Collider collisionInfo)
	{
		// Needs at least two textures: index 1 while the magnet runs, index 0 restored by
		// onMagnetTimeOut.
		characterSkinnedMeshRenderer.material.mainTexture = texture [1];
		Debug.Log ("magenet power");
		PowerManagerScriptObject.updatePower("magnet",0);
		PlayerPrefs.SetInt ("isFreeMagnetFirstInstalled", 1);

		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x, collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);
		Debug.Log ("magnet collection: " + collisionInfo.gameObject.transform.position);
		attractCoins = true;
		grabedPower = true;
		// Ends 10 seconds after the last pickup through onMagnetTimeOut, which clears attractCoins
		// and swaps the texture back.
		CancelInvoke ("onMagnetTimeOut");
		Invoke ("onMagnetTimeOut", 10);

	}

	void onMagnetTimeOut()
	{
		Debug.Log ("on magenet over");
		attractCoins = false;
		characterSkinnedMeshRenderer.material.mainTexture = texture [0];
	}

	public bool inMagnetAttracting()
	{
		Debug.Log ("on magenet over");
		return attractCoins;
	}

	/// <summary>
	/// Returns grabedPower, which is always true once this method has run.
	/// </summary>
	public bool manageShieldPower(Collider collisionInfo)
	{

		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}

		Debug.Log ("shield power");
		// Marks the paid shield as used only if a shield was picked up before, mirroring the kite
		// check.
		if (PlayerPrefs.GetInt ("isFreeShieldFirstInstalled") == 1) {
			TempPaidPowers ["shield"] = 0;
		}
		PowerManagerScriptObject.updatePower("shield",0);

		PlayerPrefs.SetInt ("isFreeShieldFirstInstalled", 1);

		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);

		disablePanelAndSecuredPowers ("shield");
		shieldModel.SetActive(true);

		grabedPower = true;
		CancelInvoke ("destroyShieldPower");
		Invoke ("destroyShieldPower", 10);

		return grabedPower;
	}

	/// <summary>
	/// Also called directly on give-up; it reopens the panel and lets activatePanelAndSecuredPowers
	/// decide which pickups come back.
	/// </summary>
	public void destroyShieldPower()
	{
		shieldModel.SetActive (false);

		activatePanelAndSecuredPowers ();

		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
			helmetPowerObject.doubleTap=false;
		}
	}
	public static bool eyeglassesAcquired = false;

	public bool manageEyeGlasesPower(Collider collisionInfo)
	{
		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}
		Debug.Log ("eyeglass power");
		if (PlayerPrefs.GetInt ("isFreeEyeglassFirstInstalled") == 1) {
			TempPaidPowers ["eyeglass"] = 0;
		}
		PowerManagerScriptObject.updatePower("eyeglass",0);
		PlayerPrefs.SetInt ("isFreeEyeglassFirstInstalled", 1);

		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,collisionInfo.gameObject.transform.position.y, gameObject.transform.position.z - newZPos);
		disablePanelAndSecuredPowers ("eyeglass");
		eyeGlassModel.SetActive(true);

		grabedPower = true;
		// Must be set before EnableCoinsBunch so it takes the eyeglasses branch, hiding obstacles
		// and placing coins further ahead.
		eyeglassesAquired = true;		
		// Obstacle control stays off until DisableCoinsBunch turns it back on when the power ends.
		obstaclesControlScriptObject.enabled = false;

		eyeglassObject.SetActive (false);
		EnableCoinsBunch();
		Invoke ("destroyEyeglassesPower", 10);

		return grabedPower;
	}

	void destroyEyeglassesPower()
	{
		eyeGlassModel.SetActive (false);

		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
			helmetPowerObject.doubleTap=false;
		}
		obstaclesControlScriptObject.powerIsOnRoad = false;
		eyeglassesAquired = false;
		DisableCoinsBunch ();
		activatePanelAndSecuredPowers ();
	}

	/// <summary>
	/// Every branch indexes TempPaidPowers directly, so enableSecuredPowers must have added all
	/// three keys first. For each power: if free, its pickup is shown; if paid and used (0) or
	/// unused (1), the other paid powers still marked 1 are shown, and an unused one also shows
	/// itself. Example: shield 0, kite 1, eyeglass 2 shows the kite pickup only.
	/// </summary>
	public void activatePanelAndSecuredPowers()
	{
		
		bool isShieldFreePower = false;
		bool isEyeglassFreePower = false;
		bool isKiteFreePower = false;

		// The buttons and panel are restored before the pickups so both return together when a
		// power ends.
		buttonInteractable ();
		characterControlObject.buttonPanelVisible ();


		if (PowerManagerScriptObject.isFreePower ("shield")) {
			Debug.Log ("this is free shield power------------");
			isShieldFreePower = true;
		} else {
			
				if (TempPaidPowers ["shield"] == 0) {
					Debug.Log ("this is paid shield power------------");
					if (TempPaidPowers ["kite"] == 1) {
						kiteObject.SetActive (true);
						Debug.Log ("kiteObject------------> " + kiteObject.activeInHierarchy);
					}
					if (TempPaidPowers ["eyeglass"] == 1) {
						eyeglassObject.SetActive (true);
						Debug.Log ("eyeglassObject------------> " + eyeglassObject.activeInHierarchy);
					}
				} else if (TempPaidPowers ["shield"] == 1) {
					Debug.Log (" paid shield power not used------------");
					shieldObject.SetActive (true);

					if (TempPaidPowers ["kite"] == 1) {
						kiteObject.SetActive (true);
						Debug.Log ("kiteObject------------> " + kiteObject.activeInHierarchy);
					}
					if (TempPaidPowers ["eyeglass"] == 1) {
						eyeglassObject.SetActive (true);
						Debug.Log ("eyeglassObject------------> " + eyeglassObject.activeInHierarchy);
					}
				}
		}

		// Applied after the paid branch; a free shield never reaches the paid checks.
		if (isShieldFreePower) {
			shieldObject.SetActive(true);
		}



		if (PowerManagerScriptObject.isFreePower ("kite")) {
			Debug.Log ("this is free kite power------------");
			isKiteFreePower = true;
		} else {
			
				if (TempPaidPowers ["kite"] == 0) {
					Debug.Log ("this is paid kite power------------");
					if (TempPaidPowers ["shield"] == 1) {
						shieldObject.SetActive (true);
						Debug.Log ("shieldObject------------>" + shieldObject.activeInHierarchy);
					}
					if (TempPaidPowers ["eyeglass"] == 1) {
						eyeglassObject.SetActive (true);
						Debug.Log ("eyeglassObject------------> " + eyeglassObject.activeInHierarchy);
					}
				} else if (TempPaidPowers ["kite"] == 1) {
					Debug.Log (" paid kite power is not used------------");
					kiteObject.SetActive (true);

					if (TempPaidPowers ["shield"] == 1) {
						shieldObject.SetActive (true);
						Debug.Log ("shieldObject------------>" + shieldObject.activeInHierarchy);
					}

					if (TempPaidPowers ["eyeglass"] == 1) {
						eyeglassObject.SetActive (true);
						Debug.Log ("eyeglassObject------------> " + eyeglassObject.activeInHierarchy);
					}
				}
		}

		if (isKiteFreePower) {
			kiteObject.SetActive(true);
		}

		if (PowerManagerScriptObject.isFreePower ("eyeglass")) {
			Debug.Log ("this is free eye power------------");
			isEyeglassFreePower = true;
		} else {
			
				if (TempPaidPowers ["eyeglass"] == 0) {
					
					Debug.Log ("this is paid eye power------------");
					if (TempPaidPowers ["shield"] == 1) {
						shieldObject.SetActive (true);
						Debug.Log ("shieldObject------------> " + shieldObject.activeInHierarchy);
					}
					if (TempPaidPowers ["kite"] == 1) {
						kiteObject.SetActive (true);
						Debug.Log ("kiteObject------------> " + kiteObject.activeInHierarchy);
					}
				} else if (TempPaidPowers ["eyeglass"] == 1) {
					Debug.Log ("paid eye power is not used------------");
					eyeglassObject.SetActive (true);

					if (TempPaidPowers ["shield"] == 1) {
						shieldObject.SetActive (true);
						Debug.Log ("shieldObject------------> " + shieldObject.activeInHierarchy);
					}
					if (TempPaidPowers ["kite"] == 1) {
						kiteObject.SetActive (true);
						Debug.Log ("kiteObject------------> " + kiteObject.activeInHierarchy);
					}
				}
		}

		if (isEyeglassFreePower) {
			eyeglassObject.SetActive(true);
		}
	}

	/// <summary>
	/// Counterpart of activatePanelAndSecuredPowers: locks buttons, hides the panel and removes the
	/// other pickups while a power is active.
	/// </summary>
	public void disablePanelAndSecuredPowers(string currentPowerTag)
	{
		buttonNonInteractable ();
		characterControlObject.buttonPanelInvisible ();
		disableSecuredPowers (currentPowerTag);
	}

	public void disableSecuredPowers(string currentPowerTag)
	{
		// FindGameObjectWithTag returns one active object or null, so already hidden pickups are
		// skipped and only the first match per tag is hidden.
		GameObject disableShield = GameObject.FindGameObjectWithTag ("shield");
		if (disableShield != null && !currentPowerTag.Equals ("shield")) {
			Debug.Log (" SHIELD");
			disableShield.SetActive(false);
		}

		GameObject disableKite = GameObject.FindGameObjectWithTag ("kite");
		if (disableKite != null && !currentPowerTag.Equals ("kite")) {
			Debug.Log (" KITE");
			disableKite.SetActive(false);
		}

		GameObject disableEyeglass = GameObject.FindGameObjectWithTag ("eyeglass");
		if (disableEyeglass != null && !currentPowerTag.Equals ("eyeglass")) {
			Debug.Log (" EYEGLASS");
			disableEyeglass.SetActive(false);
		}
	}

	/// <summary>
	/// Runs each timeout handler at once so shield, magnet, eyeglasses and multipliers end
	/// immediately on give-up.
	/// </summary>
	public void disablePowerOnClickOfGiveup()
	{
		destroyShieldPower ();
		onMagnetTimeOut ();
		destroyEyeglassesPower ();
		destroy2XPower ();
		destroy4XPower ();
	}

	/// <summary>
	/// With eyeglasses, hides the static (0) or dynamic (1) obstacle set and puts the bunch 130
	/// units ahead at its current height; otherwise it goes 80 units ahead at height 12.5. Example:
	/// player z=500 gives z=630 with eyeglasses, else 580.
	/// </summary>
	public void EnableCoinsBunch()
	{
		if (eyeglassesAquired) {
			// Stored in the field, not a local, because DisableCoinsBunch later reads the same
			// value.
			obstType = obstaclesControlScriptObject.obstType;
			if (obstType == 0) {
				staticSet.SetActive (false);
			} else if (obstType == 1) {
				dynamicSet.SetActive (false);
			}

			coinBunch.transform.position = new Vector3 (coinBunch.transform.position.x, coinBunch.transform.position.y, player.transform.position.z + 130f);
			coinBunch.SetActive (true);
		} else if (kiteEnabled) {
			coinBunch.transform.position = new Vector3 (coinBunch.transform.position.x, 12.5f, player.transform.position.z + 80f);
			coinBunch.SetActive (true);
		} else {
			coinBunch.transform.position = new Vector3 (coinBunch.transform.position.x, 12.5f, player.transform.position.z + 80f);
			coinBunch.SetActive (true);
		}
	}

	/// <summary>
	/// Re-enables the obstacle control that manageEyeGlasesPower turned off and shows the obstacle
	/// set hidden by the last eyeglasses placement.
	/// </summary>
	public void DisableCoinsBunch()
	{
		coinBunch.SetActive (false);
		obstaclesControlScriptObject.enabled = true;

		if (obstType == 0) {
			staticSet.SetActive (true);
		} else if (obstType == 1) {
			dynamicSet.SetActive (true);
		}
	}

	/// <summary>
	/// Only hides the coins; unlike DisableCoinsBunch it leaves obstacles and obstacle control
	/// untouched.
	/// </summary>
	public void DisableCoinsBunchForRocketAndGlider()
	{
		coinBunch.SetActive (false);
	}

	public void buttonInteractable()
	{
		helmetButtonComponant.interactable=true;
		rocketButtonComponant.interactable=true;
		energyDrinkButtonComponant.interactable=true;
	}

	public void buttonNonInteractable()
	{
		helmetButtonComponant.interactable = false;
		rocketButtonComponant.interactable = false;
		energyDrinkButtonComponant.interactable = false;
	}

	/// <summary>
	/// Uses Dictionary.Add, which throws on a duplicate key, so this can run only once per
	/// TempPaidPowers instance. Each power gets 1 only when it is active and not free; free or
	/// inactive powers get 2. The active-powers dictionary must hold all three keys.
	/// </summary>
	public void enableSecuredPowers()
	{
		Dictionary<string,int> getActivePowers = PowerManagerScriptObject.getActivePowers ();
		if (getActivePowers ["shield"] == 1) {
			if (PowerManagerScriptObject.isFreePower ("shield")) {
				TempPaidPowers.Add ("shield", 2);
			} else {
				TempPaidPowers.Add ("shield", 1);
			}
		} else {
			TempPaidPowers.Add ("shield", 2);
		}

		if (getActivePowers ["kite"] == 1) {
			if (PowerManagerScriptObject.isFreePower ("kite")) {
				TempPaidPowers.Add ("kite", 2);
			} else {
				TempPaidPowers.Add ("kite", 1);
			}
		} else {
			TempPaidPowers.Add ("kite", 2);
		}

		if (getActivePowers ["eyeglass"] == 1) {
			if (PowerManagerScriptObject.isFreePower ("eyeglass")) {
				TempPaidPowers.Add ("eyeglass", 2);
			} else {
				TempPaidPowers.Add ("eyeglass", 1);
			}
		} else {
			TempPaidPowers.Add ("eyeglass", 2);
		}
	}

	/// <summary>
	/// Keeps the bunch 80 units ahead but drops it to road height 0, unlike the 12.5 height set by
	/// EnableCoinsBunch.
	/// </summary>
	public void bringCoinsBunchOnRoad()
	{
		coinBunch.transform.position = new Vector3 (coinBunch.transform.position.x, 0, player.transform.position.z + 80f);
	}
}
