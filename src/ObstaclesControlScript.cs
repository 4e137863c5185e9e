/*
 * Spawns obstacles ahead of the player in batches that alternate between a static set and a
 * dynamic set. OnEnable builds the lists and starts a coroutine that, every `seconds`, activates
 * one unused obstacle from the current array and moves it zDistance ahead. Update hides obstacles
 * once they are 25 units behind the player, and once a batch ends it resets the counters and
 * switches type. For static batches, slot 14 holds an active power object or extraSet. While a
 * kite, shield or eyeglass is active on the road, the power buttons are non-interactable;
 * doPanelIntract restores them three seconds after it is passed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ObstaclesControlScript : MonoBehaviour {

	/// <summary>
	/// Values of obstType.
	/// </summary>
	private const int STATIC_OBSTACLES = 0;
	private const int DYNAMIC_OBSTACLES = 1;
	private const int FROM = 0;
	private const int TO = 2;

	public GameObject[] staticObstacles;
	public GameObject[] dynamicObstacles;
	public GameObject[] powersArray ;

	public float seconds;
	public float zDistance;
	public GameObject PlayerObject;


	private GameObject  generatedObject;
	private float initialZ;
	private List<int> usedValuesList;
	private List<GameObject> generatedObstaclesList ;
	private List<GameObject> tempObstaclesList;
	private int counter; //no of obstacles per instance
	public int obstType;
	private IEnumerator coroutine;
	private int inActiveCounter;
	private int j;
	private int previousObstType ;
	public PowerManagerScript powerManagerScriptObject;
	private string powerName ;
	private Vector3 mVector;
	private Transform playerTransform;
	private Transform obstTransform;
	public AddPowersScript addPowerScriptObject;
	public HelmetPower helmetPowerObject;
	public bool powerIsOnRoad;
	private TranslateObject[] scripts;



	private int maxNumbers;
	private List<int> uniqueNumbers;
	private List<int> finishedNumbers;
	private List<int> powersList ;
	private List<GameObject> temp;
	public GameObject extraSet;

	// Finding all the TranslateObject scripts.
	void Awake () {
		Debug.Log("Find all instances of TranslateObject script");
		// Resources.FindObjectsOfTypeAll also returns inactive instances, so scripts includes
		// components on disabled objects.
		scripts = Resources.FindObjectsOfTypeAll(typeof (TranslateObject)) as TranslateObject[];

	}

	void OnEnable(){
		playerTransform = PlayerObject.transform;
		usedValuesList = new List<int> ();
		generatedObstaclesList = new List<GameObject> ();
		tempObstaclesList = new List<GameObject> ();

		uniqueNumbers = new List<int>();
		finishedNumbers = new List<int> () ;
		powersList = new List<int>();
		temp = new List<GameObject>();

		StartMyCoroutine ();
	}

	//generate obstacles continuously with some delay.
	public void StartMyCoroutine () {
		// Every restart begins with a dynamic batch.
		obstType = 1;
		previousObstType = obstType;
		coroutine = GenerateObstacles ();
		StartCoroutine (coroutine);
	}


	IEnumerator GenerateObstacles () {

		while (true) {
			DoKeepGeneratingObstacles ();
			yield return new WaitForSeconds (seconds);
		}
	}

	public void StopMyCoroutine () {
		if (coroutine != null) {
			StopCoroutine (coroutine);
		}
	}

	void Update () {
		//do check on every inactive
		InactiveObstacles ();

		// Once the power object placed in slot 14 becomes inactive, extraSet takes its place.
		if(staticObstacles[14] != null && !staticObstacles [14].activeInHierarchy){
			staticObstacles [14] = extraSet;
		}
	}

	//generate obstacles till counter does not reach list length
	//static or dynamic
	private void DoKeepGeneratingObstacles () {

		SetCoinsVisible ();

		if (obstType == STATIC_OBSTACLES) {

			// j is 0 only on the first step of a static batch; it is reset when the batch ends.
			if (j == 0) {
				temp = new List<GameObject>();
				foreach(GameObject powerobj in powersArray){
					if(powerobj.activeInHierarchy == true)
						temp.Add(powerobj);
				}

				// powersList refers to finishedNumbers itself, so its Clear at the end of a batch
				// also empties the list that the next shuffle appends to.
				powersList = GenerateRandomList (temp.Count);

				if (powersList.Count > 0) {
					// Each pass overwrites slot 14, so the last shuffled index wins: for the order
					// [2,0,1], temp[1] is used.
					foreach(int i in powersList){
						staticObstacles[14] = temp[i];
					}
				}  else {
					staticObstacles[14] = extraSet;
				}

				j++;
			}

			// One obstacle is placed per coroutine tick; after every index is used, nothing spawns
			// until InactiveObstacles resets the batch.
			if (counter < staticObstacles.Length) {
				// Within a batch, usedValuesList grows in step with counter, so the counter check
				// guarantees that an unused index exists for the retry loop.
				int index = GenerateUniqueRandomInt (0, staticObstacles.Length, staticObstacles);
				usedValuesList.Add (index);

				GameObject obs = staticObstacles [index];
				// Power objects with these names are placed but keep their current active state;
				// every other obstacle is switched on.
				if (obs.name.Equals ("kite") || obs.name.Equals ("twox") || 
					obs.name.Equals ("eyeglass") || obs.name.Equals ("fourx") || 
					obs.name.Equals ("shield") || obs.name.Equals ("magnet")) {
				} else {
					obs.SetActive (true);
				}
				tempObstaclesList.Add (obs);
				generatedObstaclesList.Add (obs);	
				SetXPosition (obs);
				counter++;

			}

		} else if (obstType == DYNAMIC_OBSTACLES) {

			if (counter < dynamicObstacles.Length) {
				int index = GenerateUniqueRandomInt (0, dynamicObstacles.Length, dynamicObstacles);
				usedValuesList.Add (index);

				GameObject obs = dynamicObstacles [index];
				obs.SetActive (true);
				tempObstaclesList.Add (obs);
				generatedObstaclesList.Add (obs);	
				SetXPosition (obs);
				counter++;


			}

		}

	}

	private void InactiveObstacles(){
		if (generatedObstaclesList.Count > 0) {
			foreach (GameObject obs in generatedObstaclesList) {

				// While any such power is active, the power buttons are set non-interactable every
				// frame.
				if (obs.name.Equals ("kite") || obs.name.Equals ("shield") || obs.name.Equals ("eyeglass")) {
					if (obs.activeInHierarchy) {

						powerIsOnRoad = true;
						addPowerScriptObject.buttonNonInteractable ();

						if (helmetPowerObject.isNewGamePlay ()) {
							helmetPowerObject.setNewGamePlay (false);
							helmetPowerObject.doubleTap = true;
						}

					}
				}

				// An obstacle counts as passed once the player is more than 25 units beyond it: an
				// obstacle at z=100 is hidden when the player passes z=125.
				float obsMinZ =obs.transform.position.z + 25f;
				float playerMaxZ = playerTransform.position.z;
				if (playerMaxZ > obsMinZ) {
					if (obs.activeInHierarchy) {
						// A static batch ends only when this count of active obstacles hidden here
						// equals counter.
						inActiveCounter++;
					}


					if (obs.name.Equals ("kite") || obs.name.Equals ("shield") || obs.name.Equals ("eyeglass")) {
						if (obs.activeInHierarchy) {
							powerIsOnRoad = false;

							// StartCoroutine by string requires this exact method name.
							StartCoroutine ("doPanelIntract");
						}
					}
					obs.SetActive (false);
				}
			}
		}
		//after counter has crossed the list we will clear list for righ obstacles
		if ((obstType == STATIC_OBSTACLES && counter == staticObstacles.Length && counter == inActiveCounter)
			||(obstType == DYNAMIC_OBSTACLES && counter == dynamicObstacles.Length))
		{
			counter = 0;
			inActiveCounter = 0;
			usedValuesList.Clear ();
			generatedObstaclesList.Clear ();
			powersList.Clear();
			temp.Clear();

			// Range(0, 2) gives 0 or 1, and the two checks below flip any repeat, so the type
			// always alternates: 1 is always followed by 0, and 0 by 1.
			obstType = UnityEngine.Random.Range (0, 2);
			j = 0;
			if (obstType == previousObstType && obstType == 1) {
				obstType = 0;
			}
			if (obstType == previousObstType && obstType == 0) {
				obstType = 1;
			}
			previousObstType = obstType;
		}


		//set inactive all those previously generated obstacles
		if (tempObstaclesList.Count > 0) {
			for (int i = 0; i < tempObstaclesList.Count; i++) {
				GameObject tempObs = tempObstaclesList [i];
				float obsMaxZ = tempObs.transform.position.z + 25f;
				float playerMaxZ = playerTransform.position.z;
				if (playerMaxZ > obsMaxZ) {
					if (tempObs.name.Equals ("kite") || tempObs.name.Equals ("shield") || tempObs.name.Equals ("eyeglass")) {
						if (tempObs.activeInHierarchy) {
							powerIsOnRoad = false;

							StartCoroutine ("doPanelIntract");
						}
					}
					tempObs.SetActive (false);
				}
			}
		}

	}

	//random order of the numbers 0 to maxNumbers - 1.
	public List<int> GenerateRandomList (int maxNumbers){
		// Draws without replacement to build a shuffle: 3 can give [1,2,0]. Results are appended
		// to the shared lists, so they must be empty on entry.
		for(int i = 0; i < maxNumbers; i++){
			uniqueNumbers.Add(i);
		}

		for(int i = 0; i < maxNumbers; i++){
			int randomPick = uniqueNumbers[UnityEngine.Random.Range(0, uniqueNumbers.Count)];
			finishedNumbers.Add(randomPick);
			uniqueNumbers.Remove(randomPick);
		}
		
		return finishedNumbers;

	}

	//activate translate script for non powerups or player movement
	private void ActivateTranslateScript () {
		for (int i = 0; i < scripts.Length; i++) {
			scripts [i].enabled = true;
		}

	}

	//deactivate translate script for non powerups or player movement
	private void DeActivateTranslateScript () {
		for (int i = 0; i < scripts.Length; i++) {
			scripts [i].enabled = false;
		}
	}

	//gets random int with no duplicate during generation
	private int GenerateUniqueRandomInt (int min, int max, GameObject[] currentObstArray) {
		// With int arguments, Range excludes max, so indices run from min to max-1.
		int index = UnityEngine.Random.Range (min, max);
			
		while (usedValuesList.Contains (index)) {
			index = UnityEngine.Random.Range (min, max);
		}

		return index;
	}

	public  void SetCoinsVisible () {

	}

	//places the obstacle zDistance ahead of the player.
	private void SetXPosition (GameObject obst) {

		mVector.x = obst.transform.position.x;
		mVector.y = obst.transform.position.y;
		// Keeps the obstacle's lane (x and y) and sets z to the player's z plus zDistance.
		mVector.z = playerTransform.position.z + zDistance;
		obst.transform.position = mVector;
		
	}


	/// <summary>
	/// Stops spawning and resets the batch; OnEnable later rebuilds the lists and restarts with a
	/// dynamic batch.
	/// </summary>
	void OnDisable () {
		StopMyCoroutine ();
		counter = 0;
		inActiveCounter = 0;
		usedValuesList.Clear ();
		generatedObstaclesList.Clear ();
	}

	void OnDestroy(){
		usedValuesList = null;
		generatedObstaclesList = null ;
		tempObstaclesList = null;

		uniqueNumbers = null;
		finishedNumbers = null ;
		powersList = null;
		temp = null;
	}


	private IEnumerator doPanelIntract(){


		// After the delay the buttons come back; the doubleTap check undoes the suspension made in
		// InactiveObstacles.
		yield return new WaitForSeconds (3f);

		addPowerScriptObject.buttonInteractable ();

		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
			helmetPowerObject.doubleTap = false;
		}


	}


}
