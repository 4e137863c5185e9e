/*
 * Runs the home and shop screens of a game and handles in-app purchases for them. Awake hooks this
 * component to the billing events and starts billing. Store buttons reach one purchase method per
 * catalogue slot through coinAndDiamonds, and each of those methods sets purchaseButtonPressed.
 * When onPurchased later receives a completed item, it checks that flag and adds the item's fixed
 * coin or diamond amount to the totals stored in PlayerPrefs. Update maps the Escape key to
 * closing the topmost open panel, falling back to pausing play. The settings toggles store sound
 * and music state in PlayerPrefs as 1 for on and 2 for off.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Unibill;
using Unibill.Impl;

[AddComponentMenu("Unibill/UnibillDemo")]

public class UnibillDemo: MonoBehaviour
{
		[SerializeField]
		private string gameID;
	
		private int selectedItemIndex;
		public static int collisionHelmet = 0;
		private int coinsLeft;
		/// <summary>
		/// Amount granted by the latest coin purchase; onPurchased sets it just before adding it to
		/// the stored total.
		/// </summary>
		public int purchasedCoins;
		/// <summary>
		/// Working copy of the stored TotalCoins value while a coin pack is credited.
		/// </summary>
		public int Currentcoins;
		public Font font;
		public GameObject exitpanel;
		
		private Animator animator;
	    public GameObject shopPanel;
	    public GameObject settings;
	    /// <summary>
	    /// Working values for diamond crediting, used the same way as purchasedCoins and
	    /// Currentcoins.
	    /// </summary>
	    int purchasedDiamonds;
	    int diamondLeft;
		public HelmetPowerStore helmetPowerStoreObject;
		public RocketPowerStore rocketPowerStoreObject;
		public PowerStore powerStoreObject;
		public PlayAudioScript playAudioScriptObject;
		public ContinueOrGameOver continueOrGameOverObject;
		public PluginScript pluginScriptObject;
		public HomeScreen homeScreenObject;
		
		public GameObject powerToastBg;
		public GameObject sound;	
		public GameObject Music;
		public GameObject Leaderboard;
		public GameObject facebook;
		public GameObject facebookShareButton;
		public GameObject noVideoPanel;
		public GameObject NoInternetPanel;
		public GameObject PowerPanel;
		public GameObject StorePanel;
		public GameObject FreebiesPanel;
		public GameObject Power;
		public GameObject Store;
		public GameObject Freebies;
		public GameObject CoinsHelmetInAPp;
		public GameObject DiamondsRocketInApp;
		public GameObject watchVideoButton;
		public GameObject diamondPurchasePanel;
		public GameObject loadingPanelApears;
		public GameObject secondSceneBg;
		public GameObject facebookPanel;

		public string message;
		public int soundcheck;
		public int musiccheck;
		public Sprite ON;
		public Sprite OFF;
		public Sprite greenPowerSprite;
		public Sprite redPowerSprite;
		public Sprite facebookActiveSprite;


		public Text powerToast;
		public Text settingsToast;
		public Text ShowTotalCoins;
		public Text ShowTotalDiamonds;
		public Text soundOnOffTxt;
		public Text musicOnOffTxt;
		public Text fbOnOffTxt;
		public Text userName;

		 /// <summary>
		 /// Set by every purchase method and cleared after a credit. Coin packs are credited only
		 /// while it is true, so a purchase event that arrives without a button press in this
		 /// instance grants no coins.
		 /// </summary>
		 bool purchaseButtonPressed;
		 /// <summary>
		 /// Lets Escape close shopPanel. shop_tab and the Escape handling of sub-panels set it, and
		 /// it is cleared when Escape closes the shop.
		 /// </summary>
		 bool panelActive;
		 /// <summary>
		 /// Lets Escape close the settings panel. Setting() and closing the power toast set it.
		 /// </summary>
		 bool panelSettingsActive;
		 	
		public CountdownScript countDownScriptObject;
		public videoAdds videoAddsObject;
		public TapjoySample TapjoySampleObject;
		
		

		private static Dictionary<string, int> itemLookup;

		public string url="http://www.shareads.example/share_ads.php?id=com.jaltedex.BeachRun&cat=games";

		/// <summary>
		/// Plays the first-screen background audio before the inventory check, so it still plays
		/// when billing is off. If the inventory resource is missing, the whole GameObject is
		/// deactivated and no billing handlers are attached. The handlers are attached before
		/// Initialise is called, so any event it raises finds them in place.
		/// </summary>
		void Awake()
		{
			 
			playAudioScriptObject.firstScreenBackground();
			if(Resources.Load("unibillInventory.json") == null) {
				
				gameObject.SetActive(false);
				return;
			}
			Unibiller.onBillerReady += onBillerReady;
			Unibiller.onTransactionsRestored += onTransactionsRestored;
			Unibiller.onPurchaseFailed += onFailed;
			Unibiller.onPurchaseCompleteEvent += onPurchased;
			Unibiller.onPurchaseDeferred += onDeferred;
			Unibiller.Initialise();


			// A stored "powerbanner" value of 1 opens the shop straight away, once. It is reset to
			// 0 first, so the next Awake starts on the normal screen.
			int checkPowerCount = PlayerPrefs.GetInt("powerbanner");
			if(checkPowerCount == 1){
				PlayerPrefs.SetInt("powerbanner",0);
				shop_tab();
			}
		}

		
		private void onBillerReady(UnibillState state){
			
		}
				
		private void onTransactionsRestored(bool success){
			
		} 
				
		private void onDeferred(PurchasableItem item){
			;
		}	
				
		private void onFailed(Unibill.PurchaseFailedEvent e){
		}
				
		/// <summary>
		/// Compares the purchased id against a fixed ladder of product ids. The first branch that
		/// matches adds its amount to TotalCoins or TotalDiamonds, refreshes the counters and
		/// clears both the field flag and the stored flag. An id that matches no branch credits
		/// nothing, but the in-app panels are still hidden below.
		/// </summary>
		private void onPurchased(Unibill.PurchaseEvent e){


			// Each coin branch starts from the stored total rather than Currentcoins, so the
			// credit is added to the latest persisted value. Example: stored 1200 plus this 5000
			// pack stores 6200.
			if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.5kcoins") &&purchaseButtonPressed){
				purchasedCoins=5000;
				Currentcoins=PlayerPrefs.GetInt("TotalCoins");
				Currentcoins+=purchasedCoins;
				PlayerPrefs.SetInt("TotalCoins",Currentcoins);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}
			
			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.25kcoins") && purchaseButtonPressed){
				purchasedCoins=25000;
				Currentcoins=PlayerPrefs.GetInt("TotalCoins");
				Currentcoins+=purchasedCoins;
				PlayerPrefs.SetInt("TotalCoins",Currentcoins);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}

			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.50kcoins") && purchaseButtonPressed){
				purchasedCoins=50000;
				Currentcoins=PlayerPrefs.GetInt("TotalCoins");
				Currentcoins+=purchasedCoins;
				PlayerPrefs.SetInt("TotalCoins",Currentcoins);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}

			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.1lcoins") && purchaseButtonPressed){
				purchasedCoins=100000;
				Currentcoins=PlayerPrefs.GetInt("TotalCoins");
				Currentcoins+=purchasedCoins;
				PlayerPrefs.SetInt("TotalCoins",Currentcoins);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}

			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.3lcoins") && purchaseButtonPressed){
				purchasedCoins=300000;
				Currentcoins=PlayerPrefs.GetInt("TotalCoins");
				Currentcoins+=purchasedCoins;
				PlayerPrefs.SetInt("TotalCoins",Currentcoins);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}
			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.7lcoins") && purchaseButtonPressed){
				purchasedCoins=700000;
				Currentcoins=PlayerPrefs.GetInt("TotalCoins");
				Currentcoins+=purchasedCoins;
				PlayerPrefs.SetInt("TotalCoins",Currentcoins);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
			}
			
			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.20diamonds") && (purchaseButtonPressed|| PlayerPrefs.GetInt("purchaseButtonPressed")==1)){
				
				purchasedDiamonds=20;
				diamondLeft=PlayerPrefs.GetInt("TotalDiamonds");
				diamondLeft+=purchasedDiamonds;
				PlayerPrefs.SetInt("TotalDiamonds",diamondLeft);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}
				
			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.50diamonds") && (purchaseButtonPressed|| PlayerPrefs.GetInt("purchaseButtonPressed")==1)) {
				purchasedDiamonds=50;
				diamondLeft=PlayerPrefs.GetInt("TotalDiamonds");
				diamondLeft+=purchasedDiamonds;
				PlayerPrefs.SetInt("TotalDiamonds",diamondLeft);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
			}

			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.100diamonds") && (purchaseButtonPressed|| PlayerPrefs.GetInt("purchaseButtonPressed")==1) ){
				purchasedDiamonds=100;
				diamondLeft=PlayerPrefs.GetInt("TotalDiamonds");
				diamondLeft+=purchasedDiamonds;
				PlayerPrefs.SetInt("TotalDiamonds",diamondLeft);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}
			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.250diamonds") && (purchaseButtonPressed|| PlayerPrefs.GetInt("purchaseButtonPressed")==1)){
				purchasedDiamonds=250;
				diamondLeft=PlayerPrefs.GetInt("TotalDiamonds");
				diamondLeft+=purchasedDiamonds;
				PlayerPrefs.SetInt("TotalDiamonds",diamondLeft);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}
			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.600diamonds") && (purchaseButtonPressed|| PlayerPrefs.GetInt("purchaseButtonPressed")==1)){
				purchasedDiamonds=600;
				diamondLeft=PlayerPrefs.GetInt("TotalDiamonds");
				diamondLeft+=purchasedDiamonds;
				PlayerPrefs.SetInt("TotalDiamonds",diamondLeft);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
				
			}
			else if (e.PurchasedItem.Id.Equals("com.jaltedex.beachrun.2000diamonds") && (purchaseButtonPressed|| PlayerPrefs.GetInt("purchaseButtonPressed")==1))
			{

				purchasedDiamonds=2000;
				diamondLeft=PlayerPrefs.GetInt("TotalDiamonds");
				diamondLeft+=purchasedDiamonds;
				PlayerPrefs.SetInt("TotalDiamonds",diamondLeft);
				ShowToatalCoins_Diamonds();
				purchaseButtonPressed=false;
				PlayerPrefs.SetInt("purchaseButtonPressed",0);
			}
			// Runs after every purchase event, whichever branch matched, and hides both in-app
			// panels if either one is showing.
			if (CoinsHelmetInAPp != null || DiamondsRocketInApp != null) {
				if (CoinsHelmetInAPp.activeInHierarchy || DiamondsRocketInApp.activeInHierarchy) {
					CoinsHelmetInAPp.SetActive (false);
					DiamondsRocketInApp.SetActive (false); 
				}
			}
						
		}

		/// <summary>
		/// Each Escape press acts on at most one layer, checked in this order: exit dialog, in-app
		/// panels, power toast, settings, no-video panel, facebook panel, shop, web view, home
		/// screen, then the game-over screens. Pausing is the fallback when none of them is open.
		/// Reordering these branches changes which layer a single press closes.
		/// </summary>
		void Update ()
		{
			if(Input.GetKeyDown(KeyCode.Escape)){
				if(exitpanel.activeInHierarchy){
					
					backPressPanelInActive(exitpanel);
				}
				
				else if(CoinsHelmetInAPp.activeInHierarchy){
					panelActive=true;
					backPressPanelInActive(CoinsHelmetInAPp);
				}

				else if(DiamondsRocketInApp.activeInHierarchy){
					panelActive=true;
					backPressPanelInActive(DiamondsRocketInApp);
				}else if(powerToastBg.activeInHierarchy){
					// Closing the power toast also sets both panel flags, so the next presses can
					// close the settings panel and the shop beneath it.
					panelActive=true;
					panelSettingsActive=true;
					backPressPanelInActive(powerToastBg);
				}
				
				else if(settings.activeInHierarchy && panelSettingsActive){
					settings.SetActive(false);
					panelSettingsActive=false;
				}

				else if(noVideoPanel.activeInHierarchy){
					panelActive=true;
					backPressPanelInActive(noVideoPanel);
				}else if(facebookPanel.activeInHierarchy){
					panelActive=true;
					
				}else if(shopPanel.activeInHierarchy && panelActive){
					backPressPanelInActive(shopPanel);
					panelActive=false;
				}else if(pluginScriptObject.isWebViewActiveInHierachy){
					
					pluginScriptObject.hideWebview();
				}
				else if(homeScreenObject.tapToPlayScreen.activeInHierarchy){
					
					// On the home screen, Escape shows the exit confirmation instead of quitting.
					exitpanel.SetActive(true);
				}else if(continueOrGameOverObject.pauseScreen.activeInHierarchy){
					
					countDownScriptObject.mainCamera.Pause();
				}

				else if(continueOrGameOverObject.diamondPurchasePanel.activeInHierarchy){
					// Backing out of the diamond purchase panel moves to the exit screen. The exit
					// screen's totals are refreshed first, and the panel flag held by the
					// game-over script is cleared.
					continueOrGameOverObject.diamondsScoreCoinsDisplayInExitScreen();
					continueOrGameOverObject.diamondPurchasePanel.SetActive(false);
					continueOrGameOverObject.continueScreen.SetActive(false);
					continueOrGameOverObject.exitScreen.SetActive(true);
					continueOrGameOverObject.diamondPanelActiveInHierarchy = false;
				}
				else if(continueOrGameOverObject.continueScreen.activeInHierarchy){
					
					// Leaving the continue screen counts as giving up: active powers are disabled
					// and an interstitial ad is shown.
					continueOrGameOverObject.continueScreen.SetActive(false);
					continueOrGameOverObject.diamondsScoreCoinsDisplayInExitScreen();
					continueOrGameOverObject.exitScreen.SetActive(true);
					continueOrGameOverObject.powersScriptObject.disablePowerOnClickOfGiveup();
					videoAddsObject.ShowInterstitial();
				}
				else if(continueOrGameOverObject.exitScreen.activeInHierarchy){
					continueOrGameOverObject.powersScriptObject.disablePowerOnClickOfGiveup();
					Application.LoadLevel ("Scene 2");	
				}

				
				else{
					// Pauses play by saving scores, pausing background audio, showing the pause
					// screen and setting Time.timeScale to 0. That stops all time-scaled movement
					// until something else restores the scale.
					continueOrGameOverObject.pauseCoin = true;
					continueOrGameOverObject.paused = true;
					continueOrGameOverObject.saveScores ();
					secondSceneBg.GetComponent<AudioSource>().Pause();
					continueOrGameOverObject.pauseScreen.SetActive (true);
					continueOrGameOverObject.scoreScreen.SetActive (false);
					Time.timeScale = 0;
				}
			}
		}

		private void backPressPanelInActive(GameObject panelsInactive){
			panelsInactive.SetActive(false);
		}
		
		/// <summary>
		/// Each purchase method picks its product by position in AllPurchasableItems. Slot 0 here
		/// must therefore hold the id that onPurchased credits as 5000 coins. The counter refresh
		/// runs straight after the request, before onPurchased has added anything.
		/// </summary>
		public void Coins5k()
		{
			purchaseButtonPressed=true;
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[0].Id,"");
			ShowToatalCoins_Diamonds();

		}
		public void Walletmoney()
		{
			purchaseButtonPressed=true;
			
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[1].Id,"");
			ShowToatalCoins_Diamonds();
			
		}
		public void Heapofcoins()
		{
			purchaseButtonPressed=true;
			
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[2].Id,"");
			ShowToatalCoins_Diamonds();
			
		}
		public void Coinscontainer()
		{
			purchaseButtonPressed=true;
			
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[3].Id,"");
			ShowToatalCoins_Diamonds();
			
		}
		public void Coinschest()
		{
			purchaseButtonPressed=true;
						
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[4].Id,"");
			ShowToatalCoins_Diamonds();
		}
		public void Coinscarton()
		{
			purchaseButtonPressed=true;
						
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[5].Id,"");
			ShowToatalCoins_Diamonds();
		}

		/// <summary>
		/// Diamond packs take slots 6 to 11, after the six coin packs in slots 0 to 5. The order of
		/// the inventory must match these indexes.
		/// </summary>
		public void Diamond(){
			purchaseButtonPressed = true;
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems [6].Id);
			ShowToatalCoins_Diamonds();
		}
		
		public void Diamondwallet(){
			purchaseButtonPressed = true;
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems [7].Id);
			ShowToatalCoins_Diamonds();
		}
		
		public void DiamondBox(){
			purchaseButtonPressed = true;
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems [8].Id);
			ShowToatalCoins_Diamonds();
		}
		
		public void Diamondcrate(){
			purchaseButtonPressed = true;
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems [9].Id);
			ShowToatalCoins_Diamonds();
		}
		
		public void Diamondtrunk(){
			purchaseButtonPressed = true;
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems [10].Id);
			ShowToatalCoins_Diamonds();
		}
		public void DiamondBash(){
			purchaseButtonPressed = true;
			Unibiller.initiatePurchase(Unibiller.AllPurchasableItems [11].Id);
			ShowToatalCoins_Diamonds();
		}

	
		/// <summary>
	/// onClick of shop tab and set helmgrade and rockets grade
	 /// </summary>


		public void shop_tab ()
		{

			// Opens the shop on the Power tab with the other tabs and both in-app panels hidden.
			// It also sets panelActive so that Escape can close the shop later.
			panelActive = true;
			shopPanel.SetActive (true);
			OnclickPower();
			StorePanel.SetActive (false);
			FreebiesPanel.SetActive (false);
			CoinsHelmetInAPp.SetActive (false);
			DiamondsRocketInApp.SetActive (false);
			// GetInt returns 0 when the key was never set, which selects the first-run call on
			// TapjoySampleObject. Any other stored value adds that object's diamonds to the total
			// instead.
			int checkTapjoyDiamodsInstalledFirsrt = PlayerPrefs.GetInt("isAppFirstInstalled");

			if(checkTapjoyDiamodsInstalledFirsrt == 0){
				TapjoySampleObject.CallTapjoyMethodFirst();
				
			}else{
				TapjoySampleObject.AddTapjoyDiamondsToTotalDiamonds();
				
			}
			
			// The helmet banner shows the next grade to buy. Grades below 4 load the banner for
			// grade+1, and grade 4 and above load their own. Example: grade 2 loads banner 3,
			// grade 4 stays at 4.
			int helmetgrade=PlayerPrefs.GetInt("helmetgrade");
			Image helmetTexture=helmetPowerStoreObject.helmetTexture.GetComponent<Image>();
			
			string helmetSpriteImageName;
			if(helmetgrade<4){
				helmetSpriteImageName = helmetPowerStoreObject.getHelmetBannerName (helmetgrade+1);
			}else{
				helmetSpriteImageName = helmetPowerStoreObject.getHelmetBannerName (helmetgrade);			}
			helmetPowerStoreObject.spriteImage = Resources.Load <Sprite>(helmetSpriteImageName);
			helmetTexture.sprite = helmetPowerStoreObject.spriteImage;
			
			// Rockets follow the same rule with a cap of 2. Example: grade 0 loads 1, and grade 2
			// stays at 2.
			int rocketgrade=PlayerPrefs.GetInt("rocketgrade");
			Image rocketTexture=rocketPowerStoreObject.rocketTexture.GetComponent<Image>();
			string rocketSpriteImageName;
			if(rocketgrade<2){
				rocketSpriteImageName = rocketPowerStoreObject.getRocketStoreSpriteTexture (rocketgrade+1);
			}else{
				rocketSpriteImageName = rocketPowerStoreObject.getRocketStoreSpriteTexture (rocketgrade);
			}

			rocketPowerStoreObject.spriteImage = Resources.Load <Sprite>(rocketSpriteImageName);
			rocketTexture.sprite = rocketPowerStoreObject.spriteImage;
			
			ShowToatalCoins_Diamonds();
		}

		public void shopTabCloseButton(){			
			shopPanel.SetActive(false);		
		}
		public void more()
		{
			
			pluginScriptObject.showFullScreenClick();
		}
		
		public void exit_Cancel()
		{
			pluginScriptObject.showFullScreenClick();
			if (exitpanel.activeInHierarchy) {
				exitpanel.SetActive (false);
			}
		}
		
		public void exit_Ok()
		{
			Debug.Log("EXIT FROM GAME-------------->");
			
			// Application.Quit has no effect when running in the Unity editor.
			Application.Quit();
		}

		void OnDestroy(){
			Debug.Log("this is unibill destroy called--------------------------->");
			// Frees the interstitial ad when this component is destroyed, for example when another
			// scene loads.
			videoAddsObject.DestroyInterstitialAd ();
		}


		public void panel_click()
		{
			
			
			
			// Loads the scene by name, so "Scene 2" has to be listed in the build settings.
			Application.LoadLevel("Scene 2");
			
		}
		
		/// <summary>
		/// Routes a store tile's sprite name to its purchase method. Names must match these
		/// literals exactly, and an unknown name does nothing.
		/// </summary>
		public void coinAndDiamonds(string spriteNAmeTexture){
			switch(spriteNAmeTexture){
			case "coins1storeCoins":
				
				Coins5k();
				
				break;
				
			case "coins2Storewallet":
				Walletmoney ();
				
				break;
				
			case "coins3Storeheap":
				Heapofcoins();
				
				break;
			case "coins4Storecointainer":
				Coinscontainer();
				
				break;
				
			case "coins5Storechest":
				Coinschest();
				break;
				
			case "coins6Storecarton":
				Coinscarton();
				break;
				
				
			case "diamond1StoreTray":
				Diamond();
				
				break;
				
			case "diamond2StoreWallet":
				Diamondwallet();
				
				break;
				
			case "diamond3StoreBox":
				DiamondBox();
				
				break;
			case "diamond4StoreCrate":
				Diamondcrate();
				
				break;
				
			case "diamond5StoreTrunk":
				Diamondtrunk();
				
				break;
				
			case "diamond6StoreBash":
				DiamondBash();
				
				break;
				
			default:
				break;
				
			}
			
		}
		
		public void Setting()
		{
			// Opens settings, sets panelSettingsActive for Escape, and makes both toggles match
			// the stored state.
			settings.SetActive(true);
			panelSettingsActive =true;
			CheckSoundOnOff();
			CheckMusicOnOff();
								
		}

		public void CheckSoundOnOff(){
			// A stored 1 shows On and 2 shows Off. The unset value 0 leaves the sprite and text as
			// they already were.
			soundcheck=PlayerPrefs.GetInt("soundcheck");	
			Image soundImage=sound.GetComponent<Image>();
			
			if(soundcheck==1)//it is on
			{
				
				soundImage.sprite=ON;
				soundOnOffTxt.text = "On";
				
			}
			else if(soundcheck==2)//it is off
			{
				soundImage.sprite=OFF;
				soundOnOffTxt.text = "Off";
				
			}
		}

		public void CheckMusicOnOff(){
			musiccheck=PlayerPrefs.GetInt("musiccheck");	
			Image MusicImage=Music.GetComponent<Image>();
			
			if(musiccheck==1)//it is on
			{
				
				MusicImage.sprite=ON;
				musicOnOffTxt.text = "On";
			}
			else if(musiccheck==2)//it is off
			{
				MusicImage.sprite=OFF;
				musicOnOffTxt.text = "Off";
				
			}
		}

		public void SoundOnOff()
		{
			
			// Switches the stored value between 1 and 2, and enables or disables the AudioSource
			// on the open and close audio objects to match. An unset 0 counts as on, so the first
			// tap stores 2 and turns sound off. Any other stored value leaves everything
			// unchanged.
			soundcheck=PlayerPrefs.GetInt("soundcheck");	
			
			Image soundImage=sound.GetComponent<Image>();
			
			if(soundcheck==1)//it is on
			{
				
				soundImage.sprite=OFF;
				soundOnOffTxt.text = "Off";
				PlayerPrefs.SetInt("soundcheck",2);
				playAudioScriptObject.openAudioObject.GetComponent<AudioSource>().enabled=false;
				playAudioScriptObject.closeAudioObject.GetComponent<AudioSource>().enabled=false;
			}
			else if(soundcheck==2)//it is off
			{
				soundImage.sprite=ON;
				PlayerPrefs.SetInt("soundcheck",1);
				soundOnOffTxt.text = "On";
				playAudioScriptObject.openAudioObject.GetComponent<AudioSource>().enabled=true;
				playAudioScriptObject.closeAudioObject.GetComponent<AudioSource>().enabled=true;
			}else if(soundcheck==0)
			{
				soundImage.sprite=OFF;
				soundOnOffTxt.text = "Off";
				PlayerPrefs.SetInt("soundcheck",2);
				playAudioScriptObject.openAudioObject.GetComponent<AudioSource>().enabled=false;
				playAudioScriptObject.closeAudioObject.GetComponent<AudioSource>().enabled=false;
			}
			
		}

		/// <summary>
		/// Music on off method.
		/// </summary>
		public void MusicOnOff()
		{
			
			// Uses the same 1/2 toggle as sound, with 0 counted as on. Each branch writes
			// musiccheck before calling firstScreenBackground, so that call sees the new value if
			// it reads the preference.
			musiccheck=PlayerPrefs.GetInt("musiccheck");	
			
			Image MusicImage=Music.GetComponent<Image>();
			
			if(musiccheck==1)//it is on
			{
				MusicImage.sprite=OFF;
				musicOnOffTxt.text = "Off";
				PlayerPrefs.SetInt("musiccheck",2);
				playAudioScriptObject.firstScreenBackground();
			}
			else if(musiccheck==2)//it is off
			{
				MusicImage.sprite=ON;
				PlayerPrefs.SetInt("musiccheck",1);
				musicOnOffTxt.text = "On";
				playAudioScriptObject.firstScreenBackground();
				
			}else if (musiccheck == 0) {
				MusicImage.sprite=OFF;
				PlayerPrefs.SetInt("musiccheck",2);
				musicOnOffTxt.text = "Off";
				playAudioScriptObject.firstScreenBackground();
			}
			
		}

		public void OnpressSettingsCloseBtn()
		{
			settings.SetActive(false);
			panelSettingsActive=false;
			
		}


		private void activatePlayVideoButton(){
			watchVideoButton.GetComponent<Button> ().interactable = true;

		}

		public void ShowToatalCoins_Diamonds()
		{
			// Concatenating with an empty string turns the stored int into text; a missing key
			// shows 0. This method also closes the game-over diamond purchase screen, while
			// display() only refreshes the counters.
			ShowTotalCoins.text=""+PlayerPrefs.GetInt("TotalCoins");
			ShowTotalDiamonds.text=""+PlayerPrefs.GetInt("TotalDiamonds");			
			continueOrGameOverObject.disablePurchaseDiamondScreen();
		}

		public void display(){
			ShowTotalCoins.text=""+PlayerPrefs.GetInt("TotalCoins");
			ShowTotalDiamonds.text=""+PlayerPrefs.GetInt("TotalDiamonds");
		}
	
		
		public void OnclickPower()
		{
			// All three tab methods follow one pattern. The chosen tab gets redPowerSprite and its
			// panel is shown, the other two get greenPowerSprite and their panels are hidden, and
			// both in-app panels are closed.
			Image powerBgColor=Power.GetComponent<Image>();
			powerBgColor.sprite=redPowerSprite;
			PowerPanel.SetActive(true);
			
			CoinsHelmetInAPp.SetActive(false);
			DiamondsRocketInApp.SetActive(false);
			
			Image storeBgColor=Store.GetComponent<Image>();
			storeBgColor.sprite=greenPowerSprite;			
			StorePanel.SetActive(false);
			
			Image freebieBgColor=Freebies.GetComponent<Image>();
			freebieBgColor.sprite=greenPowerSprite;			
			FreebiesPanel.SetActive(false);
			
			
		}
		
		
		public void OnclickStore()
		{
			
			Image powerBgColor=Power.GetComponent<Image>();
			powerBgColor.sprite=greenPowerSprite;			
			PowerPanel.SetActive(false);
			
			CoinsHelmetInAPp.SetActive(false);
			DiamondsRocketInApp.SetActive(false);
			
			Image storeBgColor=Store.GetComponent<Image>();
			storeBgColor.sprite=redPowerSprite;
			StorePanel.SetActive(true);
			
			Image freebieBgColor=Freebies.GetComponent<Image>();
			freebieBgColor.sprite=greenPowerSprite;			
			FreebiesPanel.SetActive(false);
			
		}
		
		public void OnclickFreebies()
		{
			Image powerBgColor=Power.GetComponent<Image>();
			powerBgColor.sprite=greenPowerSprite;			
			PowerPanel.SetActive(false);
			
			CoinsHelmetInAPp.SetActive(false);
			DiamondsRocketInApp.SetActive(false);
			
			Image storeBgColor=Store.GetComponent<Image>();
			storeBgColor.sprite=greenPowerSprite;			
			StorePanel.SetActive(false);
			
			Image freebieBgColor=Freebies.GetComponent<Image>();
			freebieBgColor.sprite=redPowerSprite;
			FreebiesPanel.SetActive(true);
			
		}
		
		public void NoInternetPanelCloseBtn()
		{
			NoInternetPanel.SetActive(false);
		}
		
		
		public void noVideoPanelCloseBtn()
		{
			noVideoPanel.SetActive(false);
		}
		
		
		public void ShowMessageInPower(string text){
			// The toast stays visible until CloseShowMessageInPowerDialogBox or Escape hides
			// powerToastBg.
			powerToastBg.SetActive(true);
			powerToast.text =""+text;
		}
		
		public IEnumerator ShowMessageInSettings(string text, float delay){
			// Must be started with StartCoroutine. WaitForSeconds counts scaled time, so while
			// Time.timeScale is 0 the settings toast stays visible until play resumes.
			settingsToast.enabled=true;
			settingsToast.text = ""+text;
			yield return new WaitForSeconds (delay);
			settingsToast.enabled=false;
		}

		public void CloseExitDialogBox(){
			exitpanel.SetActive (false);
		}
		public void CloseShowMessageInPowerDialogBox(){
			powerToastBg.SetActive(false);
		}
}
