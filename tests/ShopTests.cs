// Jobs 24 to 35: the shop, the settings and the first screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Tests of the shop tabs, power upgrades, store packs, free video, settings, the back key, web
/// ads, quitting, the FPS counter and SpHelper.Divide.
/// </summary>
public class ShopTests
{
	/// <summary>
	/// Prefix of every pack's store id. The expected purchase log lines are built from it plus the
	/// pack name.
	/// </summary>
	const string Id = "com.jaltedex.beachrun.";

	/// <summary>
	/// Name of the sprite on an object's UI Image, used to check which banner or offer picture is
	/// shown.
	/// </summary>
	static string Sprite(string name)
	{
		return Find(name).GetComponent<Image>().sprite.name;
	}

	[Fact]
	public void TheShopOpensOnItsPowerTabWithBannersTotalsAndTabs()
	{
		// At helmetgrade 2 the banner shows grade 3, so the banner offers the next grade. Rocket
		// grade is unset, so rocket1 is shown.
		Launch(prefs: ("helmetgrade", 2));
		Do("click UnibillDemo.shop_tab");
		Assert.True(Shown("ShopPanel") && Shown("ShopPowerPanel"));
		Assert.False(Shown("StorePanel") || Shown("FreebiesPanel"));
		// Opening the shop stores isAppFirstInstalled as 1.
		Assert.Equal(1, Pref("isAppFirstInstalled"));
		Assert.Equal("grade3StoreHelmet", Sprite("HelmetBanner"));
		Assert.Equal("rocket1", Sprite("RocketBanner"));
		Assert.Equal("5", Text("ShopTotalDiamonds"));
		Assert.Equal("0", Text("ShopTotalCoins"));
		// The offerwall's diamonds are added from the second visit on, once.
		Environment.SetEnvironmentVariable("GAME_OFFERWALL_DIAMONDS", "7");
		Do("click UnibillDemo.shopTabCloseButton", "click UnibillDemo.shop_tab");
		Assert.Equal("12", Text("ShopTotalDiamonds"));
		Assert.Equal(12, Pref("TotalDiamonds"));
		Do("click UnibillDemo.shopTabCloseButton", "click UnibillDemo.shop_tab");
		Assert.Equal(12, Pref("TotalDiamonds"));
		// Each tab button shows its own panel and hides the one that was open.
		Do("click UnibillDemo.OnclickStore");
		Assert.True(Shown("StorePanel"));
		Assert.False(Shown("ShopPowerPanel"));
		Do("click UnibillDemo.OnclickFreebies");
		Assert.True(Shown("FreebiesPanel"));
		Assert.False(Shown("StorePanel"));
		Do("click UnibillDemo.OnclickPower");
		Assert.True(Shown("ShopPowerPanel"));
		Do("click UnibillDemo.shopTabCloseButton");
		Assert.False(Shown("ShopPanel"));
	}

	[Fact]
	public void HelmetUpgradesCostCoinsByGradeAndShortfallsOfferACoinPack()
	{
		// Starting with 25000 coins, grade 1 costs 5000 (25000 to 20000) and grade 2 costs 20000
		// (down to 0).
		Launch(prefs: ("TotalCoins", 25000));
		Do("click UnibillDemo.shop_tab", "click HelmetPowerStore.helmetPowerClick");
		Assert.Equal(1, Pref("helmetgrade"));
		Assert.Equal(20000, Pref("TotalCoins"));
		Assert.Equal("Grade1 Helmet purchased successfully", Text("PowerToastText"));
		Assert.Equal("grade2StoreHelmet", Sprite("HelmetBanner"));
		Do("click UnibillDemo.CloseShowMessageInPowerDialogBox");
		Assert.False(Shown("PowerToast"));
		Do("click HelmetPowerStore.helmetPowerClick");
		Assert.Equal(2, Pref("helmetgrade"));
		Assert.Equal(0, Pref("TotalCoins"));
		// With no coins left the grade stays 2 and CoinsOffer shows the 50k pack. Clicking its
		// picture asks the store for that pack, which the test store logs as not paid.
		Do("click HelmetPowerStore.helmetPowerClick");
		Assert.Equal(2, Pref("helmetgrade"));
		Assert.True(Shown("CoinsOffer"));
		Assert.Equal("coins3Storeheap", Sprite("CoinsOfferImage"));
		Do("click HelmetPowerStore.HelmetSpriteName");
		Assert.True(Logged("purchase of " + Id + "50kcoins not paid"));
		// 80000 coins buy grades 3 and 4 together and leave 0. Grade 4 is the last, so another
		// click only shows the last-level message.
		PlayerPrefs.SetInt("TotalCoins", 80000);
		Do("click HelmetPowerStore.helmetPowerClick", "click HelmetPowerStore.helmetPowerClick");
		Assert.Equal("Grade4 Helmet purchased successfully", Text("PowerToastText"));
		Assert.Equal(0, Pref("TotalCoins"));
		Do("click HelmetPowerStore.helmetPowerClick");
		Assert.Equal("Already upgraded to last level", Text("PowerToastText"));
	}

	[Fact]
	public void RocketUpgradesCostDiamondsAndShortfallsOfferADiamondPack()
	{
		// Presetting isDiamondFirstInstalled keeps the first-install grant from replacing the 90
		// diamonds. Rocket grade 1 costs 50, leaving 40.
		Launch(prefs: new[] { ("isDiamondFirstInstalled", 1), ("TotalDiamonds", 90) });
		Do("click UnibillDemo.shop_tab", "click RocketPowerStore.rocketPowerClick");
		Assert.Equal(1, Pref("rocketgrade"));
		Assert.Equal(40, Pref("TotalDiamonds"));
		Assert.Equal("rocket1 purchased successfully", Text("PowerToastText"));
		Assert.Equal("rocket2", Sprite("RocketBanner"));
		// 40 diamonds fall short of grade 2, so DiamondsOffer shows the 100-diamond pack.
		Do("click RocketPowerStore.rocketPowerClick");
		Assert.True(Shown("DiamondsOffer"));
		Assert.Equal("diamond3StoreBox", Sprite("DiamondsOfferImage"));
		Do("click RocketPowerStore.rocketSpriteName");
		Assert.True(Logged("purchase of " + Id + "100diamonds not paid"));
		// With 100 diamonds one click reaches grade 2, and the next reports the last level, so the
		// rocket stops at grade 2.
		PlayerPrefs.SetInt("TotalDiamonds", 100);
		Do("click RocketPowerStore.rocketPowerClick", "click RocketPowerStore.rocketPowerClick");
		Assert.Equal(2, Pref("rocketgrade"));
		Assert.Equal("Already upgraded to last level", Text("PowerToastText"));
	}

	/// <summary>
	/// Each row gives the button, the currency pref, the price, both toast texts, and the Paid flag
	/// to check. The energy drink row has null because no flag is checked for it.
	/// </summary>
	[Theory]
	[InlineData("energyDrinkPowerClick", "TotalDiamonds", 75, "EnergyDrink purchased successfully", "EnergyDrink already purchased", null)]
	[InlineData("sheildPowerClick", "TotalCoins", 5000, "Shield purchased successfully", "Shield already purchased", "PaidShield")]
	[InlineData("twoXPowerClick", "TotalCoins", 5000, "2x purchased successfully", "2X already purchased", "PaidTwoX")]
	[InlineData("fourXPowerClick", "TotalDiamonds", 50, "4x purchased successfully", "4X already purchased", "PaidFourX")]
	[InlineData("eyeGlassesPowerClick", "TotalDiamonds", 20, "Eyeglasses purchased successfully", "Eyeglass already purchased", "PaidEyeglass")]
	[InlineData("kitePowerClick", "TotalDiamonds", 50, "Kite purchased successfully", "Kite already purchased", "PaidKite")]
	[InlineData("magnetPowerClick", "TotalCoins", 5000, "Magnet power purchased successfully", "Magnet already purchased", "PaidMagnet")]
	public void PowersAreBoughtOnceForTheirPrice(string click, string money, int price, string bought, string already, string paid)
	{
		// The currency decides which offer panel, picture, offer button and pack the shortfall
		// path uses.
		bool coins = money == "TotalCoins";
		// Starting one below the price makes the first click show the smallest pack offer, 5k
		// coins or 20 diamonds.
		Launch(prefs: new[] { ("isDiamondFirstInstalled", 1), (money, price - 1) });
		Do("click UnibillDemo.shop_tab", "click PowerStore." + click);
		Assert.True(Shown(coins ? "CoinsOffer" : "DiamondsOffer"));
		Assert.Equal(coins ? "coins1storeCoins" : "diamond1StoreTray", Sprite(coins ? "CoinsOfferImage" : "DiamondsOfferImage"));
		Do(coins ? "click HelmetPowerStore.HelmetSpriteName" : "click RocketPowerStore.rocketSpriteName");
		Assert.True(Logged("purchase of " + Id + (coins ? "5kcoins" : "20diamonds") + " not paid"));
		// With exactly the price, the purchase spends it all, so the balance ends at 0.
		PlayerPrefs.SetInt(money, price);
		Do("click PowerStore." + click);
		Assert.Equal(bought, Text("PowerToastText"));
		Assert.Equal(0, Pref(money));
		if (paid != null)
			Assert.Equal(1, Pref(paid));
		// A second click doesn't charge again; it shows the already-purchased toast.
		Do("click PowerStore." + click);
		Assert.Equal(already, Text("PowerToastText"));
	}

	[Fact]
	public void PacksAskTheStoreAndACompletedPurchaseAddsThePack()
	{
		Launch(prefs: new[] { ("isDiamondFirstInstalled", 1) });
		Do("click UnibillDemo.shop_tab", "click UnibillDemo.OnclickStore");
		// banners, packs and amounts are parallel arrays. Index i picks one pack, and the first
		// six are coin packs.
		string[] banners = { "coins1storeCoins", "coins2Storewallet", "coins3Storeheap", "coins4Storecointainer", "coins5Storechest", "coins6Storecarton",
			"diamond1StoreTray", "diamond2StoreWallet", "diamond3StoreBox", "diamond4StoreCrate", "diamond5StoreTrunk", "diamond6StoreBash" };
		string[] packs = { "5kcoins", "25kcoins", "50kcoins", "1lcoins", "3lcoins", "7lcoins", "20diamonds", "50diamonds", "100diamonds", "250diamonds", "600diamonds", "2000diamonds" };
		int[] amounts = { 5000, 25000, 50000, 100000, 300000, 700000, 20, 50, 100, 250, 600, 2000 };
		for (int i = 0; i < banners.Length; i++)
		{
			string total = i < 6 ? "TotalCoins" : "TotalDiamonds";
			int before = Pref(total);
			Do("click UnibillDemo.coinAndDiamonds " + banners[i]);
			// Clicking a banner only asks the store, which logs the purchase as not paid and
			// leaves the total alone. CompletePurchase then adds the pack's amount.
			Assert.True(Logged("purchase of " + Id + packs[i] + " not paid"));
			Assert.Equal(before, Pref(total));
			CompletePurchase(Id + packs[i]);
			Assert.Equal(before + amounts[i], Pref(total));
		}
	}

	[Fact]
	public void AWatchedVideoInTheShopGivesHundredCoins()
	{
		Launch();
		Do("click UnibillDemo.shop_tab", "click UnibillDemo.OnclickFreebies", "click videoAdds.watchTheVideoInFirstScreen");
		// The video pauses the game with timeScale 0. Within 3 frames it pays 100 coins, updates
		// the shop text and sets timeScale back to 1.
		Assert.Equal(0, Time.timeScale);
		Do("frames 3");
		Assert.Equal(100, Pref("TotalCoins"));
		Assert.Equal("100", Text("ShopTotalCoins"));
		Assert.Equal(1, Time.timeScale);

		// Launch starts from fresh prefs, so coins are 0 again. With "none", no video plays:
		// NoVideoPanel opens and no coins are added.
		Launch("none");
		Do("click UnibillDemo.shop_tab", "click UnibillDemo.OnclickFreebies", "click videoAdds.watchTheVideoInFirstScreen", "frames 3");
		Assert.True(Shown("NoVideoPanel"));
		Assert.Equal(0, Pref("TotalCoins"));
		Do("click UnibillDemo.noVideoPanelCloseBtn");
		Assert.False(Shown("NoVideoPanel"));
	}

	[Fact]
	public void SoundAndMusicSettingsFlipAndAreKept()
	{
		Launch();
		Do("click UnibillDemo.Setting");
		Assert.True(Shown("SettingsPanel"));
		// Opening settings plays OpenAudio. Sound shows its state as text, and music shows it as a
		// sprite.
		Assert.True(Find("OpenAudio").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("On", Text("SoundOnOff"));
		Assert.Equal("On", Sprite("Music"));
		// Turning sound off stores soundcheck 2. Turning music off stops the menu music.
		Do("click UnibillDemo.SoundOnOff", "click UnibillDemo.MusicOnOff");
		Assert.Equal(2, Pref("soundcheck"));
		Assert.Equal("Off", Text("SoundOnOff"));
		Assert.Equal("Off", Sprite("Music"));
		Assert.False(Find("FirstScreenBg").GetComponent<AudioSource>().isPlaying);
		Do("click UnibillDemo.OnpressSettingsCloseBtn");
		// With sound off, closing the panel plays no CloseAudio.
		Assert.False(Find("CloseAudio").GetComponent<AudioSource>().isPlaying);
		Assert.False(Shown("SettingsPanel"));

		// After a relaunch both settings are still off. Turning both back on stores 1, restarts
		// the music and plays the close sound.
		Relaunch();
		Do("click UnibillDemo.Setting");
		Assert.Equal("Off", Text("MusicOnOff"));
		Assert.False(Find("FirstScreenBg").GetComponent<AudioSource>().isPlaying);
		Do("click UnibillDemo.SoundOnOff", "click UnibillDemo.MusicOnOff", "click UnibillDemo.OnpressSettingsCloseBtn");
		Assert.Equal(1, Pref("soundcheck"));
		Assert.Equal(1, Pref("musiccheck"));
		Assert.True(Find("FirstScreenBg").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("CloseAudio").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheMuteButtonTogglesTheVolumeWhileItsPanelIsOpen()
	{
		Launch();
		// Onclick sets AudioListener.volume to 0 and shows the Muted sprite. A second click sets
		// it back to 1, and settings toggles the panel closed.
		Do("click guibutton.settings", "click guibutton.Onclick");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Muted", Find("Audio").GetComponent<Image>().overrideSprite.name);
		Do("click guibutton.Onclick");
		Assert.Equal(1, AudioListener.volume);
		Do("click guibutton.settings");
		Assert.False(Shown("SettingsPanel"));
		Do("click guibutton.settings", "click guibutton.exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheBackKeyClosesPanelsInTurnThenAsksToExit()
	{
		Launch();
		// Escape closes the topmost layer first: the coin offer, then the shop, then settings.
		// With nothing open it shows the exit dialog, and escape closes that too.
		Do("click UnibillDemo.shop_tab", "click HelmetPowerStore.helmetPowerClick", "key escape");
		Assert.False(Shown("CoinsOffer"));
		Assert.True(Shown("ShopPanel"));
		Do("key escape");
		Assert.False(Shown("ShopPanel"));
		Do("click UnibillDemo.Setting", "key escape");
		Assert.False(Shown("SettingsPanel"));
		Do("key escape");
		Assert.True(Shown("ExitDialog"));
		Do("key escape");
		Assert.False(Shown("ExitDialog"));
		Do("key escape", "click UnibillDemo.CloseExitDialogBox");
		Assert.False(Shown("ExitDialog"));
		// Cancel closes the dialog and opens a full-screen web view. The next escape hides that
		// view instead of opening the dialog.
		Do("key escape", "click UnibillDemo.exit_Cancel");
		Assert.False(Shown("ExitDialog"));
		Assert.True(Logged("Android activity: showFullScreenWebview"));
		Do("key escape");
		Assert.True(Logged("Android activity: hideWebview"));
		Assert.False(Shown("ExitDialog"));
		// Ok in the exit dialog quits the app.
		Do("key escape", "click UnibillDemo.exit_Ok");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void WebAdsShowAndHideThroughTheAndroidActivity()
	{
		Launch();
		Do("click PluginScript.showHorizontalClick");
		// Web ads go through the Android activity, which the test harness writes to the log.
		Assert.True(Logged("Android activity: showWebview http://ads.example/gameads.php?id=com.example.potshoot&cat=games (web view shown)"));
		Do("click PluginScript.showFullScreenClick");
		Assert.True(Script<PluginScript>().isWebViewActiveInHierachy);
		// Escape hides the full-screen view and clears isWebViewActiveInHierachy.
		Do("key escape");
		Assert.True(Logged("(web view hidden)"));
		Assert.False(Script<PluginScript>().isWebViewActiveInHierachy);
	}

	[Fact]
	public void QuitEndsTheApp()
	{
		Launch();
		Do("click ApplicationManager.Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheFpsCounterShowsTheRateEveryHalfSecond()
	{
		Launch();
		// The FPS text starts empty and shows 59 to 61 FPS after 1.1 s, once the half-second
		// updates have run.
		Assert.Equal("", Text("FPS"));
		Do("seconds 1.1");
		Assert.Matches(@"^ *(59|60|61) FPS$", Text("FPS"));
	}

	[Fact]
	public void DivideGivesZeroForAZeroDivisor()
	{
		// A zero divisor gives 0 instead of throwing.
		Assert.Equal(0, SpHelper.Divide(6, 0));
		Assert.Equal(2, SpHelper.Divide(6, 3));
	}
}
