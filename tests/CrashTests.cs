// Jobs 9 to 14: the crash, the continue screen, giving up, the exit screen and pause.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Each test launches the game on a new PlayerPrefs file, with the named video networks ready
/// (unityads unless given), taps to play and waits out the countdown. It then sends host commands
/// through Do: hits, clicks on script methods, waits in frames or seconds, the background pause and
/// the back key. Screens, texts, prefs, the log and Time.timeScale are then checked, with a scale
/// of 0 meaning the run has crashed or paused and 1 meaning it goes on. Launch clears the statics
/// first, and Play turns off xunit parallelism, so the tests run one at a time.
/// </summary>
public class CrashTests
{
	/// <summary>
	/// Reads the score from the first ContinueOrGameOver script found in the scene, so that the
	/// exit screen, high score and Social checks can compare against it.
	/// </summary>
	static int Score()
	{
		return Script<ContinueOrGameOver>().getCurrentScore();
	}

	[Fact]
	public void ACrashStopsTimeAndOffersTheVideoFirst()
	{
		Launch();
		Run();
		// Two seconds of running come before the crash, so the checks below compare the score of a
		// run in progress.
		Do("seconds 2");
		// Fetched before the hit, because the assertion below expects the crash to leave this
		// hurdle 30 units behind the player on z.
		GameObject hurdle = GameObject.FindGameObjectWithTag("hurdle");
		Do("hit hurdle");
		// With the default unityads video ready, the crash freezes time and offers the video but
		// not the diamond button.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("ScoreScreen"));
		Assert.True(Shown("ContinueScreen") && Shown("WatchTheVideoButton"));
		Assert.False(Shown("DiamondButton"));
		// The continue timer's circular fill starts empty; the comparison is to two decimal
		// places.
		Assert.Equal(0, Find("CircularSlider").GetComponent<Image>().fillAmount, 2);
		// On a new prefs file the crash score becomes the high score and is the last value
		// reported to Social.
		Assert.Equal(Score(), Pref("HighScore"));
		Assert.Equal(Score(), Social.reported.Last().Value);
		Assert.Equal(Player.z - 30, hurdle.transform.position.z);
		// A second hit while crashed must not add a report, so the count stays the same.
		int reports = Social.reported.Count;
		Do("hit hurdle");
		Assert.Equal(reports, Social.reported.Count);
	}

	[Fact]
	public void TheCrashPriceDoublesAndTheVideoIsOfferedOnce()
	{
		// Starting with 100 diamonds and no video, the price doubles on each crash: 1, 2, then 4,
		// which leaves 100 - 7 = 93. The 85 frames outlast the paid countdown, which the paying
		// test shows ending within 80.
		Launch("none", ("TotalDiamonds", 100), ("isDiamondFirstInstalled", 1));
		Run();
		foreach (string price in new[] { "1 Diamond", "2 Diamonds", "4 Diamonds" })
		{
			Do("hit hurdle");
			Assert.Equal(price, Text("DiamondPrice"));
			Assert.False(Shown("WatchTheVideoButton"));
			Do("click ContinueOrGameOver.diamondInContinueScreenOnClick", "frames 85");
		}
		Assert.Equal(93, Pref("TotalDiamonds"));

		// A new launch with a vungle video. A continue bought by watching the video leaves the
		// next price at 1 Diamond.
		Launch("vungle");
		Run();
		Do("hit hurdle");
		Assert.True(Shown("WatchTheVideoButton"));
		Do("click videoAdds.watchTheVideoInGamePlay", "frames 85", "hit hurdle");
		Assert.Equal("1 Diamond", Text("DiamondPrice"));
	}

	[Fact]
	public void PayingTheDiamondsCountsDownAndGoesOn()
	{
		// No diamonds are set, so the 4 left after paying the 1-diamond price show a new install
		// holding 5.
		Launch("none");
		Run();
		Do("hit hurdle", "click ContinueOrGameOver.diamondInContinueScreenOnClick");
		Assert.Equal(4, Pref("TotalDiamonds"));
		Assert.False(Shown("ContinueScreen"));
		// The countdown reads 3 and shows 1 after 40 frames, with time still frozen; 40 more
		// frames restart time and hide the countdown text.
		Assert.Equal("3", Text("CountdownText"));
		Do("frames 40");
		Assert.Equal("1", Text("CountdownText"));
		Assert.Equal(0, Time.timeScale);
		Do("frames 40");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("CountdownText").GetComponent<GUIText>().enabled);
		Assert.True(Shown("ScoreScreen"));
	}

	/// <summary>
	/// Each row holds fewer diamonds than the price and checks the shortfall and the pack offered:
	/// 1 - 0 = 1 offers 20, 60 - 0 = 60 offers 100, and 2600 - 100 = 2500 offers 2000.
	/// </summary>
	[Theory]
	[InlineData(1, 0, "You need 1 more diamond Buy 20 for Rs.60.00", "20diamonds")]
	[InlineData(60, 0, "You need 60 more diamonds Buy 100 for Rs.186.00", "100diamonds")]
	[InlineData(2600, 100, "You need 2500 more diamonds Buy 2000 for Rs.1245.00", "2000diamonds")]
	public void TooFewDiamondsOfferThePackThatCoversTheShortfall(int price, int diamonds, string offer, string pack)
	{
		Launch("none", ("TotalDiamonds", diamonds), ("isDiamondFirstInstalled", 1));
		Run();
		Do("hit hurdle");
		// The price is written to the diamondtext pref after the crash and before the tap, and the
		// shortfall message reflects it.
		PlayerPrefs.SetInt("diamondtext", price);
		Do("click ContinueOrGameOver.diamondInContinueScreenOnClick");
		Assert.True(Shown("DiamondPurchasePanel"));
		Assert.Equal(offer, Text("NotEnoughDiamonds"));
		Assert.Equal(diamonds, Pref("TotalDiamonds"));
		Do("click ContinueOrGameOver.diamondOnClick");
		// The store only logs the purchase as not paid, so the diamond count is unchanged.
		Assert.True(Logged("purchase of com.jaltedex.beachrun." + pack + " not paid"));
		Assert.Equal(diamonds, Pref("TotalDiamonds"));
	}

	[Fact]
	public void TheOfferClosesOrCancelsToTheExitScreen()
	{
		Launch("none", ("TotalDiamonds", 0), ("isDiamondFirstInstalled", 1));
		Run();
		// Closing the offer returns to the continue screen; cancelling it goes to the exit screen
		// and shows an interstitial ad.
		Do("hit hurdle", "click ContinueOrGameOver.diamondInContinueScreenOnClick", "click ContinueOrGameOver.diamondPurchasePopUpCloseOnClick");
		Assert.False(Shown("DiamondPurchasePanel"));
		Assert.True(Shown("ContinueScreen"));
		Do("click ContinueOrGameOver.diamondInContinueScreenOnClick", "click ContinueOrGameOver.notEnoughCoinsCancel");
		Assert.False(Shown("DiamondPurchasePanel") || Shown("ContinueScreen"));
		Assert.True(Shown("ExitScreen"));
		Assert.True(Logged("Interstitial ad shown"));
	}

	[Theory]
	[InlineData("unityads")]
	[InlineData("vungle")]
	[InlineData("adcolony")]
	public void AWatchedVideoContinuesTheRunWhichTheBackgroundThenPauses(string network)
	{
		Launch(network);
		Run();
		// Within two frames of the tap, each network's watched video hides the offer and the
		// continue screen. After the countdown the run goes on, and the background pause then
		// freezes it.
		Do("hit hurdle", "click videoAdds.watchTheVideoInGamePlay", "frames 2");
		Assert.False(Shown("WatchTheVideoButton"));
		Assert.False(Shown("ContinueScreen"));
		Do("frames 85");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("ScoreScreen"));
		Do("seconds 1", "pause");
		Assert.True(Shown("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void WithNoVideoReadyNothingPlays()
	{
		Launch();
		Run();
		Do("hit hurdle");
		// The offered video is gone by the time of the tap.
		System.Environment.SetEnvironmentVariable("GAME_VIDEO_ADS", "none");
		// The tap finds no video, so the continue screen stays up and time stays frozen.
		Do("click videoAdds.watchTheVideoInGamePlay", "frames 10");
		Assert.True(Shown("ContinueScreen"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void GivingUpShowsTheExitScreenWithTheRunAdded()
	{
		Launch("none", ("TotalCoins", 10), ("TotalDiamonds", 3), ("isDiamondFirstInstalled", 1));
		Run();
		// Starting from 10 coins and 3 diamonds, two coins are taken before the 2x pickup. So the
		// exit screen shows 2 for the run, 12 in total, 3 diamonds, and the run's score as the
		// high score. The 2x flag and its timer are cleared, and the music stops.
		Do("hit coin", "seconds 1", "hit coin", "hit twox", "hit hurdle", "click ContinueOrGameOver.giveUpInContinueScreenOnClick");
		Assert.True(Shown("ExitScreen"));
		Assert.False(Shown("ContinueScreen"));
		Assert.Equal("12", Text("ExitTotalCoins"));
		Assert.Equal("3", Text("ExitTotalDiamonds"));
		Assert.Equal("2", Text("ExitRunCoins"));
		Assert.Equal(Score().ToString(), Text("ExitRunScore"));
		Assert.Equal(Score().ToString(), Text("ExitHighScore"));
		Assert.False(AddPowersScript.twoXAquired || Shown("TwoXTimer"));
		Assert.True(Logged("Interstitial ad shown"));
		Assert.False(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheRunsCoinsAreAddedOnce()
	{
		Launch("none", ("TotalDiamonds", 0), ("isDiamondFirstInstalled", 1));
		Run();
		// Closing the offer, giving up and pressing escape on the exit screen all follow one coin,
		// and a total of 1 shows that the coin is added only once.
		Do("hit coin", "hit hurdle", "click ContinueOrGameOver.diamondInContinueScreenOnClick",
			"click ContinueOrGameOver.diamondPurchasePopUpCloseOnClick", "click ContinueOrGameOver.giveUpInContinueScreenOnClick", "key escape");
		Assert.Equal(1, Pref("TotalCoins"));
	}

	[Fact]
	public void TheContinueTimerGivesUpWhenFull()
	{
		Launch("none");
		Run();
		// The continue screen gives up on its own between 135 and 145 frames after the crash.
		Do("hit hurdle", "frames 135");
		Assert.True(Shown("ContinueScreen"));
		Do("frames 10");
		Assert.True(Shown("ExitScreen"));
		Assert.False(Shown("ContinueScreen"));
	}

	[Fact]
	public void TheExitScreensButtonsReloadTheScene()
	{
		Launch("none");
		Run();
		// The promotion button opens a store URL, and home reloads to the home screen with
		// play_count at 2.
		Do("hit hurdle", "click ContinueOrGameOver.giveUpInContinueScreenOnClick", "click ContinueOrGameOver.AppPromotion");
		Assert.True(Logged("OpenURL market://details?id=com.Jaltedex.FatBoyRun"));
		Do("click ContinueOrGameOver.homeInExitScreenOnclick");
		Assert.Equal(2, Pref("play_count"));
		Assert.True(Shown("HomeScreen"));

		Run();
		// The power banner on the exit screen opens the shop, which is closed before the next run.
		Do("hit hurdle", "click ContinueOrGameOver.giveUpInContinueScreenOnClick", "click ContinueOrGameOver.powerBannerInExitScreenOnClick");
		Assert.True(Shown("ShopPanel"));

		Do("click UnibillDemo.shopTabCloseButton");
		Run();
		// The exit screen's play button skips the home screen and starts the countdown at 3; after
		// this third run play_count is 4.
		Do("hit hurdle", "click ContinueOrGameOver.giveUpInContinueScreenOnClick", "click ContinueOrGameOver.playInExitScreenOnClick");
		Assert.False(Shown("HomeScreen"));
		Assert.Equal("3", Text("CountdownText"));
		Do("seconds 4.1");
		Assert.True(Shown("ScoreScreen"));
		Assert.Equal(4, Pref("play_count"));
	}

	[Fact]
	public void PauseFromTheButtonTheBackgroundOrTheBackKeyThenResumeOrGoHome()
	{
		Launch();
		Run();
		// The pause button hides the score screen and freezes time; play_continue resumes after
		// its countdown.
		Do("hit coin", "click ContinueOrGameOver.pauseOnClickInGamePlay");
		Assert.True(Shown("PauseScreen"));
		Assert.False(Shown("ScoreScreen"));
		Assert.Equal(0, Time.timeScale);
		Do("click CountdownScript.play_continue", "frames 85");
		Assert.False(Shown("PauseScreen"));
		Assert.Equal(1, Time.timeScale);

		Do("pause");
		Assert.True(Shown("PauseScreen"));
		// After the background pause and resume, the back key pauses again; home then restores a
		// time scale of 1 and adds the run's coin.
		Do("resume", "click CountdownScript.play_continue", "frames 85", "key escape");
		Assert.True(Shown("PauseScreen"));
		Assert.Equal(0, Time.timeScale);

		Do("click ContinueOrGameOver.homeInPauseScreenOnclick");
		Assert.Equal(1, Pref("TotalCoins"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("HomeScreen"));

		// The background and the back key pause the music and add the run's coins on home too.
		foreach (string pause in new[] { "pause", "key escape" })
		{
			Run();
			Do("hit coin", pause);
			Assert.False(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
			Do("click ContinueOrGameOver.homeInPauseScreenOnclick");
		}
		// One coin from each of the three runs ended from pause gives 3.
		Assert.Equal(3, Pref("TotalCoins"));
	}

	[Fact]
	public void ATapOnAHiddenOrLockedButtonChangesNothing()
	{
		// With the shield on, each of the three taps aims at a button a player can't use.
		// Host.Execute is called directly because Do fails on the "No button for" log; the test
		// counts those three lines and checks that nothing is shown.
		Launch(prefs: ("isFreeHelmetInstalled", 1));
		Run();
		Do("hit shield");
		Host.Execute("click HelmetPower.helmetButtonOnClick");
		Host.Execute("click ContinueOrGameOver.giveUpInContinueScreenOnClick");
		Host.Execute("click RocketPower.rocketButtonOnClick");
		Assert.False(Shown("Helmet") || Shown("ExitScreen") || Shown("RocketModel"));
		Assert.Equal(3, Engine.output.Count(l => l.StartsWith("No button for")));
	}
}
