/*
 * Drives rewarded videos and interstitial ads. Awake sets up Unity Ads, Vungle and AdColony, and
 * Start loads an AdMob interstitial. A video request tries Unity Ads first, then Vungle, then
 * AdColony. Every network's completion callback pays out in the same way: videoAddFirstScreen, set
 * when the shop starts a video, together with whether shopPanel is active, chooses between adding
 * 100 coins to the saved total and continuing the run through ContinueOrGameOver. Skipped or
 * failed videos clear the shop flag and mostly the diamond panel flag.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;



public class videoAdds : MonoBehaviour {

	/// <summary>
	/// Overwritten in Awake before use, so an Inspector value never reaches
	/// Advertisement.Initialize.
	/// </summary>
	[SerializeField] private string gameID;
	public ContinueOrGameOver continueOrGameOverObject;
	public UnibillDemo unibillDemoObject;
	/// <summary>
	/// Filled by ConfigureZoneString in Awake before AdColony.Configure reads them; zoneId is also
	/// the zone that is checked and shown for AdColony videos.
	/// </summary>
	public string appId;
	public string zoneId;
	public string appVersion="1.8";
	/// <summary>
	/// True from when the shop starts a video until that video pays or ends unwatched; with
	/// shopPanel's active state it tells each reward callback whether to add coins or continue the game.
	/// </summary>
	private bool videoAddFirstScreen=false;
	public GameObject shopPanel;
	/// <summary>
	/// Created by RequestInterstitial, so ShowInterstitial and DestroyInterstitialAd need Start to
	/// have run first.
	/// </summary>
	private InterstitialAd interstitial;



	void Awake(){	
		gameID = "YOUR_UNITY_ADS_GAME_ID";
		Advertisement.Initialize (gameID);
		Vungle.init ("YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID");
		// Must come before AdColony.Configure, which reads the appId and zoneId set here.
		ConfigureZoneString ();
		AdColony.Configure (appVersion, appId, zoneId);
		// These are assigned rather than added, so they replace any AdColony handlers set earlier.
		AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
		AdColony.OnV4VCResult = OnV4VCResult;
	}

	void Start(){

		RequestInterstitial ();
	}



	/// <summary>
	/// Called from the continue screen: it marks the diamond panel active, then uses the first
	/// network that has a video ready; appPausedDueToAd is set only on those branches, and if no
	/// network is ready nothing plays and the diamond flag stays true.
	/// </summary>
	public void watchTheVideoInGamePlay(){
		continueOrGameOverObject.diamondPanelActiveInHierarchy=true;
		if (Advertisement.isReady ("rewardedVideoZone")) {

				continueOrGameOverObject.appPausedDueToAd=true;				
				Debug.Log(" UnityAds %%%%%%%%%%%%%%:Advertisement.isReady():");
				ShowAd("rewardedVideoZone"); 

			} else if (Vungle.isAdvertAvailable()) {
				continueOrGameOverObject.appPausedDueToAd=true;
				Vungle.playAd();
				Debug.Log("Vungle Ads (((((((((((((((((((((((");
		
			} else if (AdColony.IsVideoAvailable (zoneId)) {
				continueOrGameOverObject.appPausedDueToAd=true;
						Debug.Log(" triggered playing a video ad from Adcolony.");									
						// The result comes back through OnV4VCResult, which Awake assigns.
						AdColony.ShowV4VC(false,zoneId);
					 
				
			}

		

	}





	 /// <summary>
	 /// The Vungle events are reached through the type, so handlers are attached only while this
	 /// component is enabled and removed again in OnDisable; a video that ends while the component
	 /// is disabled pays nothing here.
	 /// </summary>
	 void OnEnable(){
		// Add this class as a delegate to the Vungle Event Manager.
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdEndedEvent += onAdEndedEvent;
		Vungle.onAdViewedEvent += onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
		
		
	}

	void OnDisable(){
		// Remove all delegate bindings when the object is disabled.
		// Do not leave 'dangling' delegate bindings.
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdEndedEvent -= onAdEndedEvent;
		Vungle.onAdViewedEvent -= onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent -= onCachedAdAvailableEvent;
	}

	
	void onAdStartedEvent() {
		Debug.Log( "onAdStartedEvent ----- started" );
	}
	
	/// <summary>
	/// Runs for every Vungle video end, rewarded or not, so the diamond flag clears even when
	/// onAdViewedEvent pays nothing.
	/// </summary>
	void onAdEndedEvent() {
		continueOrGameOverObject.diamondPanelActiveInHierarchy = false;


	}
	
	/// <summary>
	/// Vungle completion pays out whatever watched and length are, using the same two branches as
	/// AdCallbackhandler and OnV4VCResult, so a reward change must be made in all three.
	/// </summary>
	void onAdViewedEvent( double watched, double length ) {
		if (videoAddFirstScreen && shopPanel.activeInHierarchy) {
						// The reward starts from the saved total, not from Currentcoins; for
						// example a saved TotalCoins of 250 becomes 350, is written back and is
						// then displayed.
						unibillDemoObject.purchasedCoins = 100;			
						unibillDemoObject.Currentcoins = PlayerPrefs.GetInt ("TotalCoins"); 
						unibillDemoObject.Currentcoins += unibillDemoObject.purchasedCoins;
						PlayerPrefs.SetInt("TotalCoins",unibillDemoObject.Currentcoins);
						unibillDemoObject.ShowToatalCoins_Diamonds ();
						Debug.Log ("onAdViewedEvent. watched: in first scene=============");
						// Cleared so that later videos count as in-game continues.
						videoAddFirstScreen = false;

				} else if (!videoAddFirstScreen && !shopPanel.activeInHierarchy) {
						// The continue path hides the watch button, clears the diamond flag, shows
						// the score screen and resumes the run through play_continue.
						continueOrGameOverObject.watchTheVideoButton.SetActive (false);
						continueOrGameOverObject.diamondPanelActiveInHierarchy = false;
						continueOrGameOverObject.scoreScreen.SetActive (true);
						continueOrGameOverObject.countDownScriptObject.play_continue ();

						Debug.Log ("onAdViewedEvent. in game play watched:+++++++++++++ " + watched + ", length: " + length);
				}
	}
	
	void onCachedAdAvailableEvent() {
		Debug.Log( "onCachedAdAvailableEvent+++++++++++++++++++++++" );
	}




	/// <summary>
	/// Unity Ads only: an empty zone becomes null so that the default placement is used, and if the
	/// zone is not ready the call shows nothing and no callback fires.
	/// </summary>
	public void ShowAd (string zone = "") 
	{ 
		
		if(string.Equals(zone,string.Empty))
			zone = null; 
		
		
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler; 
		
		
		if (Advertisement.isReady(zone)) 
		{ 
			Advertisement.Show(zone, options); 
			StartCoroutine(WaitForAd());
		} 
	} 
	
	
	
	/// <summary>
	/// Finished pays out like the other networks; Skipped and Failed clear the shop flag, and the
	/// diamond flag unless the saved watchthevideofirstscene value is 1.
	/// </summary>
	private void AdCallbackhandler (ShowResult result) 
	{ 
		switch (result) 
		{ 
		case ShowResult.Finished: 
						if (videoAddFirstScreen && shopPanel.activeInHierarchy) {
							unibillDemoObject.purchasedCoins = 100;			
							unibillDemoObject.Currentcoins = PlayerPrefs.GetInt ("TotalCoins"); 
							unibillDemoObject.Currentcoins += unibillDemoObject.purchasedCoins;
							PlayerPrefs.SetInt("TotalCoins",unibillDemoObject.Currentcoins);
							unibillDemoObject.ShowToatalCoins_Diamonds ();
							Debug.Log ("onAdViewedEvent. watched: in first scene=============");
							videoAddFirstScreen = false;

					} else if (!videoAddFirstScreen && !shopPanel.activeInHierarchy) {
							Debug.Log ("Ad Finished. in game play Rewarding player...");
							continueOrGameOverObject.watchTheVideoButton.SetActive (false);
							continueOrGameOverObject.diamondPanelActiveInHierarchy = false;
							continueOrGameOverObject.scoreScreen.SetActive (true);
							continueOrGameOverObject.countDownScriptObject.play_continue();
					}
			break; 
		case ShowResult.Skipped: 
			Debug.Log ("Ad skipped. in game play Son, I am dissapointed in you");
			videoAddFirstScreen = false;
			if(PlayerPrefs.GetInt("watchthevideofirstscene")==1){}
			else{
			continueOrGameOverObject.diamondPanelActiveInHierarchy=false;}

			break; 
		case ShowResult.Failed: 
			videoAddFirstScreen = false;
			if(PlayerPrefs.GetInt("watchthevideofirstscene")==1){}else{
			Debug.Log ("I swear this in game play has never happened to me before");
			continueOrGameOverObject.diamondPanelActiveInHierarchy=false;}
			break; 
		} 


	} 
	




	/// <summary>
	/// Freezes game time while a Unity Ads video shows. The first yield waits one frame so that
	/// isShowing can turn true before it is polled.
	/// </summary>
	private IEnumerator WaitForAd()  
	{ 
		// Saved so that the earlier scale is restored exactly; for example 0.5 is still 0.5
		// afterwards rather than 1.
		float currentTimeScale = Time.timeScale; 
		Time.timeScale = 0f; 
		
		yield return null; 
		
		while (Advertisement.isShowing) 
			yield return null; 
		
		Time.timeScale = currentTimeScale; 
	} 



	/// <summary>
	/// Runs in Awake before AdColony.Configure, so these values replace whatever was set in the
	/// Inspector.
	/// </summary>
	public void ConfigureZoneString(){
			appId = "YOUR_ADCOLONY_APP_ID"; 
			zoneId = "YOUR_ADCOLONY_ZONE_ID";


	}	
	
	/// <summary>
	/// Fills the delegate slot that Awake assigns; availability is checked on demand through
	/// IsVideoAvailable instead.
	/// </summary>
	public void OnAdAvailabilityChange(bool available, string zoneIdChanged){
		
	}
	
	/// <summary>
	/// AdColony result: success picks the same payout branches as the other networks, and name and
	/// amount are ignored, so the reward is always 100 coins or a continue.
	/// </summary>
	public void OnV4VCResult(bool success, string name, int amount){
		Debug.Log("On Video Finished in game play->");
		if (success) {
						if (videoAddFirstScreen && shopPanel.activeInHierarchy) {
							unibillDemoObject.purchasedCoins = 100;			
							unibillDemoObject.Currentcoins = PlayerPrefs.GetInt ("TotalCoins"); 
							unibillDemoObject.Currentcoins += unibillDemoObject.purchasedCoins;
							PlayerPrefs.SetInt("TotalCoins",unibillDemoObject.Currentcoins);
							unibillDemoObject.ShowToatalCoins_Diamonds ();
							Debug.Log ("onAdViewedEvent. watched: in first scene=============");
							videoAddFirstScreen = false;


						
					} else if (!videoAddFirstScreen && !shopPanel.activeInHierarchy) {
							Debug.Log (("ad_was_shown---in game play--------------------------------------------->" + success.ToString ()));
							continueOrGameOverObject.watchTheVideoButton.SetActive (false);
							continueOrGameOverObject.diamondPanelActiveInHierarchy = false;
							continueOrGameOverObject.scoreScreen.SetActive (true);
							continueOrGameOverObject.countDownScriptObject.play_continue ();
					}

		} else {
			Debug.Log("ad_was_shown******in game play*******************************************>");
			// A failed view clears the shop and diamond flags whichever screen started it.
			videoAddFirstScreen = false;
			continueOrGameOverObject.diamondPanelActiveInHierarchy=false;
			 
		}
		
	}






	/// <summary>
	/// Shop entry point, with the same network order as the in-game path, but it sets
	/// videoAddFirstScreen so the callback pays coins, and it shows noVideoPanel when no network
	/// has a video.
	/// </summary>
	public void watchTheVideoInFirstScreen(){

		Debug.Log ("ShowAd called");
		
		if (Advertisement.isReady("rewardedVideoZone")) {
						Debug.Log(" UnityAds %%%%%%%%%%%%%%:Advertisement.isReady():");
						ShowAd("rewardedVideoZone"); 
						videoAddFirstScreen=true;
				} else if (Vungle.isAdvertAvailable ()) {
						Vungle.playAd ();
						Debug.Log ("Vungle Ads (((((((((((((((((((((((");
						videoAddFirstScreen = true;
				} else if (AdColony.IsVideoAvailable (zoneId)) {
						Debug.Log("Play AdColony V4VC Ad");									
						AdColony.ShowV4VC(false,zoneId);
						videoAddFirstScreen=true;
				} else {
						Debug.Log ("No video Available");
						unibillDemoObject.noVideoPanel.SetActive (true);
			
				}
		

		

	}








	/// <summary>
	/// Each call makes a new interstitial and wires its events before loading, so ShowInterstitial
	/// shows nothing until loading completes.
	/// </summary>
	public void RequestInterstitial()
	{
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		
		
		
		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closed.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the user returns from the app after an ad click.
		interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load the ad request.
		interstitial.LoadAd(createAdRequest());
	}
	
	// Builds the ad request, including the test device IDs.
	private AdRequest createAdRequest()
	{
		
		
		// RequestInterstitial calls this for every load, so these targeting values go with each
		// request.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")             // My test device.
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // An example device ID.
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new System.DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	
	
	public void ShowInterstitial()
	{
		
		// Shows the ad only once loading has finished; otherwise it just logs and does not request
		// another load.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	
	/// <summary>
	/// Both branches call Destroy, so the ad is released whether or not it loaded, and no new one
	/// exists until RequestInterstitial runs again.
	/// </summary>
	public void DestroyInterstitialAd(){
		
		if(interstitial.IsLoaded())
		{
			
			interstitial.Destroy();	}
		
		else{
			
			interstitial.Destroy();	
		}
		
	}	
	
	#region InterstitialAd callback handlers
	
	/// <summary>
	/// The handlers below only log, so nothing reloads after a close or a failed load.
	/// </summary>
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
		
		
		
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		
		
		
		
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
		
		
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
		
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
		
		
	}
	
	#endregion

}
