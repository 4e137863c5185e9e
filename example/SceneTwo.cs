// The engine's part: builds "Scene 2", the one scene the scripts name, in code, the way the scene
// would hold it. Every script of the game sits on an object with the name, tag, parent and field
// values that the scripts expect.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host registers Build under Name and then loads that name, so this class is the only source of
/// the scene's objects. Every object, every script field and every OnClick call is set in Build; a
/// reference that no assignment in Build sets stays at its default.
/// </summary>
public static class SceneTwo
{
	/// <summary>
	/// Host passes this one constant both to Engine.RegisterScene and to Engine.LoadScene, so the
	/// registered name and the loaded name cannot drift apart.
	/// </summary>
	public const string Name = "Scene 2";
	/// <summary>
	/// These are the x positions that road objects take, picked by index modulo 3. For example, i =
	/// 4 gives Lanes[1] = 0 and i = 5 gives Lanes[2] = 5.2. Adding a fourth value would not change
	/// any placement, because every loop indexes with i % 3.
	/// </summary>
	static readonly float[] Lanes = { -5.2f, 0f, 5.2f };

	/// <summary>The screens and panels that `show` lists when active.</summary>
	public static readonly List<GameObject> screens = new List<GameObject>();

	/// <summary>
	/// Every object in the scene is created here. The tag defaults to "Untagged", and the parent is
	/// attached before the active flag is set. Under Unity's rules, an object made active under an
	/// inactive parent still has activeInHierarchy false. Host.Show and Host.Click both filter on
	/// activeInHierarchy, so such an object is neither listed nor clickable until the parent is
	/// shown.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		// Host.Hit looks objects up by name first and by tag second. The tags given here, such as
		// "hurdle" or a power's name, are therefore what `hit` can reach.
		go.tag = tag;
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// A screen is an ordinary object that is also recorded in screens. Host.Show prints the names
	/// of the recorded ones whose activeInHierarchy is true.
	/// </summary>
	static GameObject Screen(string name, GameObject parent, bool active)
	{
		GameObject go = Make(name, parent, active);
		// The list is static and outlives a load. Build clears it first, so a second Build does
		// not leave the old screens in the list next to the new ones.
		screens.Add(go);
		return go;
	}

	/// <summary>
	/// The Text sits on its own child object, and the component is returned so that script fields
	/// can point at it directly. Its text starts empty, so Host.Show skips it until something fills
	/// it.
	/// </summary>
	static Text Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	/// <summary>
	/// The Image is added next to every Button. Host.Show prints a button's sprite name through
	/// button.image, and the sprites set on buttons in Build are set on this Image.
	/// </summary>
	static GameObject UIButton(string name, GameObject parent, bool active = true)
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<Image>();
		go.AddComponent<Button>();
		return go;
	}

	// An OnClick call of the button, after those it has: target script, method and the argument where the call has one.
	static GameObject OnClick(GameObject button, MonoBehaviour target, string method, string argument = null)
	{
		// Calls are appended, and Host.Click runs every call of the found button in list order.
		// With two calls, the first one added runs first. A call made without an argument stores
		// null, which matches Host's argument only when the `click` line has no third word.
		button.GetComponent<Button>().onClick.Add((target, method, argument));
		// Returning the button lets calls nest. OnClick(OnClick(b, x, "m1"), y, "m2") adds m1 and
		// then m2, so m1 runs first.
		return button;
	}

	// An object of the road: a collider and a renderer.
	static GameObject Solid(string name, string tag, GameObject parent, Vector3 at, bool active = true)
	{
		// The tag passed in is what marks the object's kind for `hit`. Road objects use "hurdle",
		// and each power pickup uses its own name.
		GameObject go = Make(name, parent, active, tag);
		// This sets the world position, even for objects with a parent.
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Coin(GameObject parent, Vector3 at)
	{
		// Every coin is named "Coin" with the tag "coin", and each one also gets a CoinRotate.
		GameObject coin = Solid("Coin", "coin", parent, at);
		coin.AddComponent<CoinRotate>();
		return coin;
	}

	static Terrain Ground(string name, float z)
	{
		GameObject go = Make(name);
		// The terrain's corner is at x = -50 and its width is 100, so it spans x from -50 to 50
		// and covers all three lanes. Along z it runs from the given z to z + 200. Terrain1 at
		// -100 covers -100..100, Terrain11 covers 100..300, and Terrain111 covers -300..-100.
		go.transform.position = new Vector3(-50, 0, z);
		Terrain terrain = go.AddComponent<Terrain>();
		terrain.terrainData = new TerrainData { size = new Vector3(100, 0, 200) };
		return terrain;
	}

	/// <summary>
	/// The new root object is named after the type, so Script&lt;HomeScreen&gt;() makes an object
	/// called "HomeScreen". Host.Click compares a call's target type name with the script part of
	/// its argument, so `click HomeScreen.tapToPlay` reaches the TapToPlay button.
	/// </summary>
	static T Script<T>() where T : MonoBehaviour
	{
		return Make(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>
	/// Build runs in three stages: it makes the objects and components, then fills the scripts'
	/// fields, then adds the OnClick calls. The calls and the fields refer to locals made in the
	/// first stage, so an object has to be created before the stage that uses it.
	/// </summary>
	public static void Build()
	{
		// Build can run again in the same process, for example when Host.Start is called twice.
		// The static list is emptied here so that Host.Show does not print screens from an earlier
		// build.
		screens.Clear();

		// The player and what it wears.
		GameObject player = Make("Player", null, true, "Player");
		// Host.Frame finds this object by the name "Player" and sets this Animator's deltaPosition
		// each frame. Renaming the object would stop that root motion and the jump.
		Animator animator = player.AddComponent<Animator>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>();
		player.AddComponent<Collider>();
		CharacterControl characterControl = player.AddComponent<CharacterControl>();
		CollisionDetectionWithPlayer collision = player.AddComponent<CollisionDetectionWithPlayer>();
		RocketAndGlider rocketAndGlider = player.AddComponent<RocketAndGlider>();
		AddPowersScript addPowers = player.AddComponent<AddPowersScript>();
		GameObject characterMesh = Make("CharacterMesh", player);
		characterMesh.AddComponent<Renderer>();
		// The Helmet and the power models start inactive. Each is still a child of the player, so
		// it follows the player's transform once shown.
		GameObject helmet = Make("Helmet", player, false);
		helmet.AddComponent<Renderer>();
		GameObject hairStyle = Make("HairStyle", player);
		GameObject shieldModel = Make("ShieldModel", player, false);
		GameObject eyeGlassModel = Make("EyeGlassModel", player, false);
		GameObject kiteModel = Make("KiteModel", player, false);
		GameObject rocketModel = Make("RocketModel", player, false);
		GameObject coinSpark = Make("CoinSpark", player, true, "CoinSpark");
		coinSpark.AddComponent<ParticleSystem>();
		GameObject collectorObject = Make("Collector", player);
		// The position is local to the player, so the Collector stays 30 units behind the player
		// along z while the player moves.
		collectorObject.transform.localPosition = new Vector3(0, 0, -30);
		collectorObject.AddComponent<BoxCollider>();
		collectorObject.AddComponent<collector>();

		// The ground: three terrains, the player on the middle one, and a second environment.
		Terrain terrain1 = Ground("Terrain1", -100);
		Terrain terrain11 = Ground("Terrain11", 100);
		Terrain terrain111 = Ground("Terrain111", -300);
		// Terrain2 spans z from -1000 to -800, apart from the three terrains the run starts on.
		Terrain terrain2 = Ground("Terrain2", -1000);
		LoopingScript looping = Script<LoopingScript>();

		// The road: obstacles, power pickups, coins and the things that clear them.
		GameObject staticSet = Make("StaticSet");
		List<GameObject> statics = new List<GameObject>();
		string[] staticNames = { "Road_barricades", "Road_barkade1", "Barrier" };
		// This loop makes 15 inactive hurdles under StaticSet. The name and the lane share the
		// index i % 3, so a given name always sits in the same lane. Road_barricades is at -5.2,
		// Road_barkade1 is at 0 and Barrier is at 5.2, each five times, all at z = 0.
		for (int i = 0; i < 15; i++)
			statics.Add(Solid(staticNames[i % 3], "hurdle", staticSet, new Vector3(Lanes[i % 3], 0, 0), false));
		// ExtraSet is a hurdle itself as well as a child of StaticSet, and it is handed to the
		// obstacles script separately from the statics array.
		GameObject extraSet = Solid("ExtraSet", "hurdle", staticSet, new Vector3(0, 0, 0), false);
		GameObject dynamicSet = Make("DynamicSet");
		List<GameObject> dynamics = new List<GameObject>();
		string[] vehicles = { "BUS", "BUS1", "Taxi_car", "Truck", "truck_2", "Police_car", "BUSYellow", "Car" };
		// The eight vehicles take lanes in the cycle -5.2, 0, 5.2, so BUS, Truck and BUSYellow
		// share the left lane. Each one gets a TranslateObject with moveSpeed 10 and starts
		// inactive.
		for (int i = 0; i < vehicles.Length; i++)
		{
			GameObject vehicle = Solid(vehicles[i], "hurdle", dynamicSet, new Vector3(Lanes[i % 3], 0, 0), false);
			vehicle.AddComponent<TranslateObject>().moveSpeed = 10;
			dynamics.Add(vehicle);
		}
		GameObject powers = Make("Powers");
		string[] powerNames = { "kite", "shield", "eyeglass", "magnet", "twox", "fourx" };
		GameObject[] pickups = new GameObject[powerNames.Length];
		// The pickups are active from the start, one every 40 units from z = 60: kite at 60,
		// shield at 100, eyeglass at 140, magnet at 180, twox at 220 and fourx at 260. The array
		// order matters, because other scripts are wired by index: entries 0 to 2 go to the powers
		// script, and all six go to the power manager's targets.
		for (int i = 0; i < powerNames.Length; i++)
			pickups[i] = Solid(powerNames[i], powerNames[i], powers, new Vector3(Lanes[i % 3], 0, 60 + 40 * i));
		GameObject coins = Make("Coins");
		// Ten coins lie at z = 15, 25, … 105 and cycle through the lanes, so the first coin is at
		// (-5.2, 0, 15).
		for (int i = 0; i < 10; i++)
			Coin(coins, new Vector3(Lanes[i % 3], 0, 15 + 10 * i));
		// CoinBunch starts inactive, so its five coins, at z = 0, 5, 10, 15 and 20 in the middle
		// lane, are hidden with it. The powers script holds a reference to this object.
		GameObject coinBunch = Make("CoinBunch", null, false);
		for (int i = 0; i < 5; i++)
			Coin(coinBunch, new Vector3(0, 0, 5 * i));
		Solid("Mine", "Untagged", null, new Vector3(5.2f, 0, 300)).AddComponent<MyExplosionScript>();
		Solid("Destroyer", "Untagged", null, new Vector3(0, 0, -60)).AddComponent<destroyobj>();
		// The obstacles script is disabled when the scene is built. Its fields are still filled
		// later in Build.
		ObstaclesControlScript obstacles = Script<ObstaclesControlScript>();
		obstacles.enabled = false;

		// Sound.
		GameObject firstScreenBg = Make("FirstScreenBg");
		firstScreenBg.AddComponent<AudioSource>();
		GameObject mainCamera = Make("Main Camera");
		// Main Camera's AudioSource is given to the countdown script as mainCamera, while the
		// camera object itself is given to other scripts as secondSceneBg.
		AudioSource music = mainCamera.AddComponent<AudioSource>();
		GameObject openAudio = Make("OpenAudio");
		openAudio.AddComponent<AudioSource>();
		GameObject closeAudio = Make("CloseAudio");
		closeAudio.AddComponent<AudioSource>();

		// The screens.
		GameObject canvas = Make("Canvas");
		// Only HomeScreen and PowerPanel are screens that start active at the root of the canvas.
		// Before any script changes them, `show` prints "Screens: HomeScreen, PowerPanel".
		GameObject homeScreenPanel = Screen("HomeScreen", canvas, true);
		// CountdownText is not a screen, so Show prints it only through its GUIText, and only when
		// that text is not empty. The same GUIText is handed to four scripts as guiTextCountdown.
		GUIText countdownText = Make("CountdownText", canvas).AddComponent<GUIText>();
		GameObject fps = Make("FPS", canvas);
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPSCounter>();

		GameObject scoreScreen = Screen("ScoreScreen", canvas, false);
		Text scoreText = Label("ScoreText", scoreScreen);
		Text coinText = Label("CoinText", scoreScreen);
		// PauseButton is active but sits under ScoreScreen, which starts inactive, so it cannot be
		// clicked until the score screen is shown.
		GameObject pauseButton = UIButton("PauseButton", scoreScreen);
		GameObject powerPanel = Screen("PowerPanel", canvas, true);
		// The three in-run power buttons start inactive, even though PowerPanel itself is shown.
		GameObject helmetButton = UIButton("HelmetButton", powerPanel, false);
		GameObject rocketButton = UIButton("RocketButton", powerPanel, false);
		GameObject energyDrinkButton = UIButton("EnergyDrinkButton", powerPanel, false);
		GameObject twoXTimer = Screen("TwoXTimer", canvas, false);
		GameObject fourXTimer = Screen("FourXTimer", canvas, false);

		GameObject continueScreen = Screen("ContinueScreen", canvas, false);
		Image circularSlider = Make("CircularSlider", continueScreen).AddComponent<Image>();
		Text continueCoins = Label("ContinueCoins", continueScreen);
		Text continueDiamonds = Label("ContinueDiamonds", continueScreen);
		Text diamondPrice = Label("DiamondPrice", continueScreen);
		GameObject watchTheVideoButton = UIButton("WatchTheVideoButton", continueScreen, false);
		GameObject diamondButton = UIButton("DiamondButton", continueScreen, false);
		GameObject diamondPurchasePanel = Screen("DiamondPurchasePanel", canvas, false);
		Text notEnoughDiamonds = Label("NotEnoughDiamonds", diamondPurchasePanel);

		GameObject exitScreen = Screen("ExitScreen", canvas, false);
		Text exitTotalCoins = Label("ExitTotalCoins", exitScreen);
		Text exitTotalDiamonds = Label("ExitTotalDiamonds", exitScreen);
		Text exitRunCoins = Label("ExitRunCoins", exitScreen);
		Text exitRunScore = Label("ExitRunScore", exitScreen);
		Text exitHighScore = Label("ExitHighScore", exitScreen);
		GameObject pauseScreen = Screen("PauseScreen", canvas, false);

		GameObject shopPanel = Screen("ShopPanel", canvas, false);
		GameObject powerTab = UIButton("PowerTab", shopPanel);
		GameObject storeTab = UIButton("StoreTab", shopPanel);
		GameObject freebiesTab = UIButton("FreebiesTab", shopPanel);
		// ShopPowerPanel starts active inside ShopPanel, which starts inactive. Show lists it only
		// after ShopPanel is active, and then its banners and power buttons become clickable.
		GameObject shopPowerPanel = Screen("ShopPowerPanel", shopPanel, true);
		GameObject helmetBanner = UIButton("HelmetBanner", shopPowerPanel);
		GameObject rocketBanner = UIButton("RocketBanner", shopPowerPanel);
		GameObject storePanel = Screen("StorePanel", shopPanel, false);
		GameObject freebiesPanel = Screen("FreebiesPanel", shopPanel, false);
		GameObject watchVideoButton = UIButton("WatchVideoButton", freebiesPanel);
		Text totalCoins = Label("ShopTotalCoins", shopPanel);
		Text totalDiamonds = Label("ShopTotalDiamonds", shopPanel);
		GameObject coinsOffer = Screen("CoinsOffer", shopPanel, false);
		GameObject coinsOfferImage = UIButton("CoinsOfferImage", coinsOffer);
		GameObject diamondsOffer = Screen("DiamondsOffer", shopPanel, false);
		GameObject diamondsOfferImage = UIButton("DiamondsOfferImage", diamondsOffer);
		GameObject powerToastBg = Screen("PowerToast", shopPanel, false);
		Text powerToast = Label("PowerToastText", powerToastBg);

		GameObject settingsPanel = Screen("SettingsPanel", canvas, false);
		GameObject sound = UIButton("Sound", settingsPanel);
		GameObject musicButton = UIButton("Music", settingsPanel);
		Text soundOnOff = Label("SoundOnOff", settingsPanel);
		Text musicOnOff = Label("MusicOnOff", settingsPanel);
		GameObject audioButton = UIButton("Audio", settingsPanel);
		// guibutton shares the Audio object with that object's Button and Image.
		guibutton guiButton = audioButton.AddComponent<guibutton>();
		Text settingsToast = Label("SettingsToast", canvas);
		// Here the Text component is disabled rather than the object being made inactive.
		// Host.Show skips disabled Text, so the toast prints only after something enables it.
		settingsToast.enabled = false;
		GameObject noVideoPanel = Screen("NoVideoPanel", canvas, false);
		GameObject noInternetPanel = Screen("NoInternetPanel", canvas, false);
		GameObject facebookPanel = Screen("FacebookPanel", canvas, false);
		GameObject exitDialog = Screen("ExitDialog", canvas, false);

		// The scripts that run the game, each on its own object.
		ContinueOrGameOver continueOrGameOver = Script<ContinueOrGameOver>();
		// Unlike the other game scripts, ContinueTimer sits on ContinueScreen itself, so it shares
		// that screen's active state.
		ContinueTimer continueTimer = continueScreen.AddComponent<ContinueTimer>();
		CountdownScript countdown = Script<CountdownScript>();
		HomeScreen homeScreen = Script<HomeScreen>();
		PlayAudioScript playAudio = Script<PlayAudioScript>();
		ScoreManagement scoreManagement = Script<ScoreManagement>();
		CoinsManagement coinsManagement = Script<CoinsManagement>();
		DiamondManagement diamondManagement = Script<DiamondManagement>();
		PowerManagerScript powerManager = Script<PowerManagerScript>();
		HelmetPower helmetPower = Script<HelmetPower>();
		RocketPower rocketPower = Script<RocketPower>();
		EnergyDrink energyDrink = Script<EnergyDrink>();
		videoAdds video = Script<videoAdds>();
		PluginScript plugin = Script<PluginScript>();
		TapjoySample tapjoy = Script<TapjoySample>();
		HelmetPowerStore helmetStore = Script<HelmetPowerStore>();
		RocketPowerStore rocketStore = Script<RocketPowerStore>();
		PowerStore powerStore = Script<PowerStore>();
		UnibillDemo unibill = Script<UnibillDemo>();
		Script<LoadFromCacheOrDownloadExample>();
		// PauseMenuScript likewise sits on the pause screen it is given as pausemenu.
		PauseMenuScript pauseMenu = pauseScreen.AddComponent<PauseMenuScript>();

		// Their fields, as the scene sets them.
		characterControl.countDownscriptObj = countdown;
		// Every reference wired in this part points at the single instance made above. All the
		// scripts that take, for example, continueOrGameOver or countdownText share one object.
		characterControl.continueOrGameoverObj = continueOrGameOver;
		characterControl.powersScriptObject = addPowers;
		characterControl.helmetPowerObject = helmetPower;
		characterControl.coinManagementobj = coinsManagement;
		characterControl.scoreCountText = scoreText;
		characterControl.coinCountText = coinText;
		characterControl.scoreManagementScriptObj = scoreManagement;
		characterControl.diamondManagementObj = diamondManagement;
		characterControl.powerManagerScriptObject = powerManager;
		characterControl.obstaclesControlScriptObj = obstacles;
		characterControl.rocketAndGliderObject = rocketAndGlider;
		characterControl.powerPanel = powerPanel;
		characterControl.guiTextCountdown = countdownText;

		collision.addPowerScriptObject = addPowers;
		collision.helmetPowerObject = helmetPower;
		collision.rocketPowerObject = rocketPower;
		collision.energyDrinkObject = energyDrink;
		collision.continueOrGameOverObject = continueOrGameOver;
		collision.coinsManagementObject = coinsManagement;
		collision.powerManagerScriptObject = powerManager;
		collision.continueTimerObj = continueTimer;
		collision.videoAddsObject = video;

		rocketAndGlider.kiteBody = kiteModel;
		rocketAndGlider.rocketBody = rocketModel;
		rocketAndGlider.addPowerScriptObject = addPowers;
		rocketAndGlider.rocketPowerObject = rocketPower;
		rocketAndGlider.helmetPowerObject = helmetPower;
		rocketAndGlider.characterControlObj = characterControl;
		rocketAndGlider.continueOrGameOverObject = continueOrGameOver;
		rocketAndGlider.guiTextCountdown = countdownText;

		addPowers.player = player;
		addPowers.characterSkinnedMesh = characterMesh;
		addPowers.helmetButton = helmetButton;
		addPowers.rocketButton = rocketButton;
		addPowers.energyDrinkButton = energyDrinkButton;
		addPowers.characterControlObject = characterControl;
		addPowers.shieldModel = shieldModel;
		addPowers.eyeGlassModel = eyeGlassModel;
		addPowers.kiteModel = kiteModel;
		addPowers.coinBunch = coinBunch;
		addPowers.PowerManagerScriptObject = powerManager;
		addPowers.obstaclesControlScriptObject = obstacles;
		addPowers.twoXTimer = twoXTimer;
		addPowers.fourXTimer = fourXTimer;
		addPowers.staticSet = staticSet;
		addPowers.dynamicSet = dynamicSet;
		// The order of the textures is kept: CharacterSkin comes first and CharacterMagnetSkin
		// second.
		addPowers.texture = new Texture[] { new Texture { name = "CharacterSkin" }, new Texture { name = "CharacterMagnetSkin" } };
		addPowers.helmetPowerObject = helmetPower;
		addPowers.rocketPowerObject = rocketPower;
		// Indexes 0, 1 and 2 of pickups are kite, shield and eyeglass, because of the order of
		// powerNames.
		addPowers.kiteObject = pickups[0];
		addPowers.shieldObject = pickups[1];
		addPowers.eyeglassObject = pickups[2];

		looping.linkedTerrain1 = terrain1;
		looping.linkedTerrain11 = terrain11;
		looping.linkedTerrain111 = terrain111;
		looping.linkedTerrain2 = terrain2;
		looping.PlayerObject = player;

		obstacles.staticObstacles = statics.ToArray();
		obstacles.dynamicObstacles = dynamics.ToArray();
		obstacles.powersArray = pickups;
		// These are field values for the obstacles script: seconds 1 and zDistance 100.
		obstacles.seconds = 1;
		obstacles.zDistance = 100;
		obstacles.PlayerObject = player;
		obstacles.powerManagerScriptObject = powerManager;
		obstacles.addPowerScriptObject = addPowers;
		obstacles.helmetPowerObject = helmetPower;
		obstacles.extraSet = extraSet;

		// The six targets follow powerNames in order, from kite at 0 to fourx at 5.
		powerManager.targetkite = pickups[0];
		powerManager.targetShield = pickups[1];
		powerManager.targeteyeglass = pickups[2];
		powerManager.targetMagnet = pickups[3];
		powerManager.targettwox = pickups[4];
		powerManager.targetfourx = pickups[5];

		countdown.character = player;
		countdown.scoreEnable = scoreScreen;
		countdown.loopingEnvironment = looping.gameObject;
		countdown.continueOrGameOverObject = continueOrGameOver;
		// Both fields get the same ContinueOrGameOver instance.
		countdown.ContinueOrGameOverObject = continueOrGameOver;
		countdown.mainCamera = music;
		countdown.countMax = 3;
		countdown.guiTextCountdown = countdownText;
		countdown.obstaclesControlScript = obstacles;
		// The countdown script is given a reference to itself.
		countdown.CountdownScriptrObject = countdown;
		countdown.characterControlObject = characterControl;
		countdown.helmetButton = helmetButton;
		countdown.rocketButton = rocketButton;
		countdown.energyDrinkButton = energyDrinkButton;
		countdown.addPowerScriptObject = addPowers;
		countdown.collisionDetetctionPlayerObject = collision;

		continueOrGameOver.countDownScriptObject = countdown;
		continueOrGameOver.coinManagementObject = coinsManagement;
		continueOrGameOver.scoreManagementObject = scoreManagement;
		continueOrGameOver.characterControlObject = characterControl;
		continueOrGameOver.energyDrinkObject = energyDrink;
		continueOrGameOver.helmetPowerObject = helmetPower;
		continueOrGameOver.rocketPowerObject = rocketPower;
		continueOrGameOver.PowerManagerScriptObject = powerManager;
		continueOrGameOver.powersScriptObject = addPowers;
		continueOrGameOver.diamondManagementObject = diamondManagement;
		continueOrGameOver.guiTextCountdown = countdownText;
		continueOrGameOver.watchTheVideoButton = watchTheVideoButton;
		continueOrGameOver.diamondButton = diamondButton;
		continueOrGameOver.continueScreen = continueScreen;
		continueOrGameOver.exitScreen = exitScreen;
		continueOrGameOver.pauseScreen = pauseScreen;
		continueOrGameOver.scoreScreen = scoreScreen;
		continueOrGameOver.powerPanel = powerPanel;
		continueOrGameOver.diamondPurchasePanel = diamondPurchasePanel;
		continueOrGameOver.coinsTextInContinueScreen = continueCoins;
		continueOrGameOver.totalDiamondsTextInContinueScreen = continueDiamonds;
		continueOrGameOver.diamondDeductInContinueScreen = diamondPrice;
		continueOrGameOver.scoreCountText = scoreText;
		continueOrGameOver.coinCountText = coinText;
		continueOrGameOver.coinsTextInExitScreen = exitTotalCoins;
		continueOrGameOver.totalDiamondsTextinExitScreen = exitTotalDiamonds;
		continueOrGameOver.currentCoinsInExitScreen = exitRunCoins;
		continueOrGameOver.currentscoreInExitScreen = exitRunScore;
		continueOrGameOver.highScoreTextInExitScreen = exitHighScore;
		continueOrGameOver.notEnoughDiamondsSub = notEnoughDiamonds;
		continueOrGameOver.continueTimerObj = continueTimer;
		continueOrGameOver.playAudioScript = playAudio;
		continueOrGameOver.videoAddsObject = video;

		continueTimer.circularSilder = circularSlider;
		// This sets the timer's time field to 1.
		continueTimer.time = 1;
		continueTimer.continueOrGameOver = continueOrGameOver;
		continueTimer.videoAddsObject = video;

		homeScreen.countDownScriptObject = countdown;
		homeScreen.tapToPlayScreen = homeScreenPanel;
		homeScreen.FirstScreenBg = firstScreenBg;
		homeScreen.continueOrGameOver = continueOrGameOver;
		homeScreen.playAudioScript = playAudio;

		playAudio.openAudioObject = openAudio;
		playAudio.closeAudioObject = closeAudio;
		playAudio.FirstScreenBg = firstScreenBg;
		playAudio.secondSceneBg = mainCamera;
		playAudio.homeScreenObject = homeScreen;

		scoreManagement.leaderboardID = "leaderboard_high_score";
		coinsManagement.countdownScriptObject = countdown;
		coinsManagement.coinSpark = coinSpark;
		// The clip exists only as a named object, "coin".
		coinsManagement.coinSound = new AudioClip { name = "coin" };

		helmetPower.helmetButton = helmetButton;
		helmetPower.helmet = helmet;
		helmetPower.hairStyle = hairStyle;
		// Four helmet textures are named Helmet1 to Helmet4, in that order.
		helmetPower.helmetTexture = new Texture[] { new Texture { name = "Helmet1" }, new Texture { name = "Helmet2" }, new Texture { name = "Helmet3" }, new Texture { name = "Helmet4" } };
		helmetPower.powersScriptObject = addPowers;
		rocketPower.rocketButton = rocketButton;
		rocketPower.rocketModel = rocketModel;
		rocketPower.powersScriptObject = addPowers;
		rocketPower.helmetPowerObject = helmetPower;
		energyDrink.energyDrinkBtn = energyDrinkButton;
		energyDrink.player = player;
		energyDrink.powerScriptObject = addPowers;
		energyDrink.helmetPowerObject = helmetPower;

		video.continueOrGameOverObject = continueOrGameOver;
		video.unibillDemoObject = unibill;
		video.shopPanel = shopPanel;
		tapjoy.diamondManagementObject = diamondManagement;

		helmetStore.coinsPurchase = coinsOffer;
		helmetStore.helmetTexture = helmetBanner;
		helmetStore.coinPurchaseTexture = coinsOfferImage;
		helmetStore.unibilldemoObject = unibill;
		helmetStore.powerStoreObject = powerStore;
		rocketStore.unibilldemoObject = unibill;
		rocketStore.rocketPurchaseTexture = diamondsOfferImage;
		rocketStore.diamondsPurchase = diamondsOffer;
		rocketStore.rocketTexture = rocketBanner;
		rocketStore.powerStoreObject = powerStore;
		powerStore.unibilldemoObject = unibill;
		powerStore.HelmetPowerStoreObject = helmetStore;
		powerStore.RocketPowerStoreObject = rocketStore;
		powerStore.diamondPurchaseTexture = diamondsOfferImage;
		powerStore.diamondsPurchase = diamondsOffer;
		powerStore.coinPurchaseTexture = coinsOfferImage;
		powerStore.coinsPurchase = coinsOffer;
		powerStore.PowerManagerScriptObject = powerManager;

		unibill.exitpanel = exitDialog;
		unibill.shopPanel = shopPanel;
		unibill.settings = settingsPanel;
		unibill.helmetPowerStoreObject = helmetStore;
		unibill.rocketPowerStoreObject = rocketStore;
		unibill.powerStoreObject = powerStore;
		unibill.playAudioScriptObject = playAudio;
		unibill.continueOrGameOverObject = continueOrGameOver;
		unibill.pluginScriptObject = plugin;
		unibill.homeScreenObject = homeScreen;
		unibill.powerToastBg = powerToastBg;
		unibill.sound = sound;
		unibill.Music = musicButton;
		unibill.noVideoPanel = noVideoPanel;
		unibill.NoInternetPanel = noInternetPanel;
		unibill.PowerPanel = shopPowerPanel;
		unibill.StorePanel = storePanel;
		unibill.FreebiesPanel = freebiesPanel;
		unibill.Power = powerTab;
		unibill.Store = storeTab;
		unibill.Freebies = freebiesTab;
		unibill.CoinsHelmetInAPp = coinsOffer;
		unibill.DiamondsRocketInApp = diamondsOffer;
		unibill.watchVideoButton = watchVideoButton;
		unibill.diamondPurchasePanel = diamondPurchasePanel;
		unibill.secondSceneBg = mainCamera;
		unibill.facebookPanel = facebookPanel;
		// Sprites are identified only by name. Host.Show prints a button's overrideSprite, or its
		// sprite when that is null, so these names appear in `show` output.
		unibill.ON = new Sprite { name = "On" };
		unibill.OFF = new Sprite { name = "Off" };
		unibill.greenPowerSprite = new Sprite { name = "Green" };
		unibill.redPowerSprite = new Sprite { name = "Red" };
		unibill.powerToast = powerToast;
		unibill.settingsToast = settingsToast;
		unibill.ShowTotalCoins = totalCoins;
		unibill.ShowTotalDiamonds = totalDiamonds;
		unibill.soundOnOffTxt = soundOnOff;
		unibill.musicOnOffTxt = musicOnOff;
		unibill.countDownScriptObject = countdown;
		unibill.videoAddsObject = video;
		unibill.TapjoySampleObject = tapjoy;

		guiButton.openpanel = settingsPanel;
		guiButton.newsprite = new Sprite { name = "Muted" };
		guiButton.newsprite1 = new Sprite { name = "Unmuted" };
		pauseMenu.pausemenu = pauseScreen;
		pauseMenu.scoremenu = scoreScreen;

		// A first launch's settings panel, as the scene holds it: setting 0 is on.
		soundOnOff.text = musicOnOff.text = "On";
		// Both settings buttons share the ON sprite instance, so once SettingsPanel is shown, Show
		// prints "[Sound] On" and "[Music] On".
		sound.GetComponent<Image>().sprite = musicButton.GetComponent<Image>().sprite = unibill.ON;

		// The buttons' OnClick calls, on the panels where the game's code shows and hides them.
		OnClick(UIButton("TapToPlay", homeScreenPanel), homeScreen, "tapToPlay");
		// Host.Click finds a button by any one of its calls but then runs all of them. This button
		// runs shop_tab first and PlayClickAudio second. SettingsButton also carries
		// PlayClickAudio, so a `click` naming only PlayAudioScript.PlayClickAudio takes whichever
		// matching button Engine.objects yields first. `click
		// SettingsButton/PlayAudioScript.PlayClickAudio` picks this one by name.
		OnClick(OnClick(UIButton("ShopButton", homeScreenPanel), unibill, "shop_tab"), playAudio, "PlayClickAudio");
		OnClick(OnClick(UIButton("SettingsButton", homeScreenPanel), unibill, "Setting"), playAudio, "PlayClickAudio");
		OnClick(UIButton("MenuButton", homeScreenPanel), guiButton, "settings");
		OnClick(UIButton("WebAdButton", homeScreenPanel), plugin, "showHorizontalClick");
		OnClick(UIButton("MoreGamesButton", homeScreenPanel), plugin, "showFullScreenClick");
		// The ApplicationManager object is made inline and kept only as this button's call target.
		OnClick(UIButton("QuitButton", homeScreenPanel), Script<ApplicationManager>(), "Quit");

		// These buttons were made inactive earlier, so their calls can run only after something
		// shows them.
		OnClick(helmetButton, helmetPower, "helmetButtonOnClick");
		OnClick(rocketButton, rocketPower, "rocketButtonOnClick");
		OnClick(energyDrinkButton, energyDrink, "energyDrinkOnClick");
		OnClick(pauseButton, continueOrGameOver, "pauseOnClickInGamePlay");
		// ResumeButton on the pause screen calls play_continue on the countdown script.
		OnClick(UIButton("ResumeButton", pauseScreen), countdown, "play_continue");
		OnClick(UIButton("PauseHomeButton", pauseScreen), continueOrGameOver, "homeInPauseScreenOnclick");

		OnClick(diamondButton, continueOrGameOver, "diamondInContinueScreenOnClick");
		OnClick(watchTheVideoButton, video, "watchTheVideoInGamePlay");
		// GiveUpButton is made active, but ContinueScreen starts inactive, so it is reachable only
		// while that screen is shown.
		OnClick(UIButton("GiveUpButton", continueScreen), continueOrGameOver, "giveUpInContinueScreenOnClick");
		OnClick(UIButton("BuyDiamondsButton", diamondPurchasePanel), continueOrGameOver, "diamondOnClick");
		OnClick(UIButton("ClosePurchaseButton", diamondPurchasePanel), continueOrGameOver, "diamondPurchasePopUpCloseOnClick");
		OnClick(UIButton("CancelPurchaseButton", diamondPurchasePanel), continueOrGameOver, "notEnoughCoinsCancel");
		OnClick(UIButton("HomeButton", exitScreen), continueOrGameOver, "homeInExitScreenOnclick");
		OnClick(UIButton("PlayAgainButton", exitScreen), continueOrGameOver, "playInExitScreenOnClick");
		OnClick(UIButton("PowerBanner", exitScreen), continueOrGameOver, "powerBannerInExitScreenOnClick");
		OnClick(UIButton("AppPromotion", exitScreen), continueOrGameOver, "AppPromotion");

		OnClick(powerTab, unibill, "OnclickPower");
		OnClick(storeTab, unibill, "OnclickStore");
		OnClick(freebiesTab, unibill, "OnclickFreebies");
		OnClick(OnClick(UIButton("ShopCloseButton", shopPanel), unibill, "shopTabCloseButton"), playAudio, "PlayCloseClickAudio");
		OnClick(helmetBanner, helmetStore, "helmetPowerClick");
		OnClick(rocketBanner, rocketStore, "rocketPowerClick");
		// The button and method names are built from the same word. "kite" gives the button
		// kitePower with the call powerStore.kitePowerClick, so `click PowerStore.kitePowerClick`
		// reaches it once the shop is shown.
		foreach (string power in new[] { "energyDrink", "sheild", "twoX", "fourX", "eyeGlasses", "kite", "magnet" })
			OnClick(UIButton(power + "Power", shopPowerPanel), powerStore, power + "PowerClick");
		// All twelve packs call the same method and differ only in the argument, which is the
		// pack's own name. Host.Click requires an equal argument, so it is written as a third
		// word, as in `click <script>.coinAndDiamonds coins1storeCoins`. Each button's sprite
		// takes the pack name too.
		foreach (string pack in new[] { "coins1storeCoins", "coins2Storewallet", "coins3Storeheap", "coins4Storecointainer", "coins5Storechest", "coins6Storecarton",
			"diamond1StoreTray", "diamond2StoreWallet", "diamond3StoreBox", "diamond4StoreCrate", "diamond5StoreTrunk", "diamond6StoreBash" })
			OnClick(UIButton(pack, storePanel), unibill, "coinAndDiamonds", pack).GetComponent<Image>().sprite = new Sprite { name = pack };
		// The freebies video button is already active inside FreebiesPanel, which starts inactive.
		OnClick(watchVideoButton, video, "watchTheVideoInFirstScreen");
		OnClick(coinsOfferImage, helmetStore, "HelmetSpriteName");
		OnClick(UIButton("CoinsOfferClose", coinsOffer), helmetStore, "coinsInAppPurchaseClose");
		OnClick(diamondsOfferImage, rocketStore, "rocketSpriteName");
		OnClick(UIButton("DiamondsOfferClose", diamondsOffer), rocketStore, "diamondsInAppPurchaseClose");
		// Every close button sits inside the panel it belongs to, so it is clickable only while
		// that panel is shown.
		OnClick(UIButton("PowerToastCloseButton", powerToastBg), unibill, "CloseShowMessageInPowerDialogBox");
		OnClick(UIButton("NoVideoCloseButton", noVideoPanel), unibill, "noVideoPanelCloseBtn");

		OnClick(sound, unibill, "SoundOnOff");
		OnClick(musicButton, unibill, "MusicOnOff");
		// guibutton is both the call target here and a component on the same Audio object.
		OnClick(audioButton, guiButton, "Onclick");
		// SettingsCloseButton runs OnpressSettingsCloseBtn first and PlayCloseClickAudio after it.
		OnClick(OnClick(UIButton("SettingsCloseButton", settingsPanel), unibill, "OnpressSettingsCloseBtn"), playAudio, "PlayCloseClickAudio");
		// ExitButton on the settings panel calls guibutton's exit.
		OnClick(UIButton("ExitButton", settingsPanel), guiButton, "exit");
		// The three buttons of ExitDialog start hidden with it, and each one calls a different
		// method on the same target.
		OnClick(UIButton("ExitOk", exitDialog), unibill, "exit_Ok");
		OnClick(UIButton("ExitCancel", exitDialog), unibill, "exit_Cancel");
		OnClick(UIButton("ExitCloseButton", exitDialog), unibill, "CloseExitDialogBox");
	}
}
