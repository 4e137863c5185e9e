// Jobs 1 to 8: the start and the run.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Tests of the first launch, the countdown and the running player.
/// </summary>
public class RunTests
{
	[Fact]
	public void LaunchSetsUpFirstInstallAndLaterKeepsIt()
	{
		// A plain Launch is a first install. It grants 5 diamonds, sets each free power to 1,
		// leaves PaidKite at 0 and starts play_count at 1.
		Launch();
		Assert.Equal(5, Pref("TotalDiamonds"));
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { "FreeShield", "FreeMagnet", "FreeTwoX", "FreeFourX", "FreeEyeglass", "FreeKite" }.Select(Pref));
		Assert.Equal(0, Pref("PaidKite"));
		Assert.Equal(1, Pref("play_count"));
		Assert.True(Shown("HomeScreen"));
		Assert.True(Shown("kite") && Shown("fourx"));
		// The 12 purchasable items match the six coin packs and six diamond packs bought in
		// ShopTests.
		Assert.Equal(12, Unibiller.AllPurchasableItems.Length);
		Assert.True(Find("FirstScreenBg").GetComponent<AudioSource>().isPlaying);
		Assert.True(Logged("HandleInterstitialLoaded"));

		// Relaunch keeps the prefs, so values changed here survive while play_count goes up by
		// one. FreeKite 0 hides the kite, and a musiccheck of 2 keeps the menu music silent.
		PlayerPrefs.SetInt("TotalDiamonds", 2);
		PlayerPrefs.SetInt("FreeKite", 0);
		PlayerPrefs.SetInt("musiccheck", 2);
		Relaunch();
		Assert.Equal(2, Pref("TotalDiamonds"));
		Assert.Equal(2, Pref("play_count"));
		Assert.False(Shown("kite"));
		Assert.False(Find("FirstScreenBg").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TapToPlayCountsDownThenStartsTheRun()
	{
		Launch();
		Do("click HomeScreen.tapToPlay");
		Assert.False(Shown("HomeScreen"));
		// The countdown runs 3, then 2 after 1 s, then GO! at 3 s, and it hides at 4 s when the
		// panels appear. That is why other tests wait 4.1 s after the tap.
		Assert.Equal("3", Text("CountdownText"));
		Do("seconds 1");
		Assert.Equal("2", Text("CountdownText"));
		Do("seconds 2");
		Assert.Equal("GO!", Text("CountdownText"));
		Assert.False(Shown("PowerPanel"));
		Do("seconds 1");
		Assert.False(Find("CountdownText").GetComponent<GUIText>().enabled);
		Assert.True(Shown("PowerPanel") && Shown("ScoreScreen"));
		Assert.True(Shown("HelmetButton") && Shown("RocketButton") && Shown("EnergyDrinkButton"));
		Assert.True(Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		Assert.True(Script<ObstaclesControlScript>().enabled);
	}

	[Fact]
	public void PlayAgainStartsTheCountdownByItself()
	{
		// With playtoload set to 1 the home screen is skipped and the countdown starts by itself.
		// The pref is reset to 0, so the next launch shows home again.
		Launch(prefs: ("playtoload", 1));
		Assert.False(Shown("HomeScreen"));
		Assert.Equal("3", Text("CountdownText"));
		Assert.Equal(0, Pref("playtoload"));
		Do("seconds 4.1");
		Assert.True(Shown("ScoreScreen"));
	}

	[Fact]
	public void ScoreGrowsEachFrameAndStandsStillWhilePaused()
	{
		Launch();
		Run();
		Do("frames 100");
		Assert.Matches(@"^ Score: \d+$", Text("ScoreText"));
		int score = int.Parse(Text("ScoreText").Split(' ').Last());
		Do("frames 50");
		// 50 frames add 5 points, which is 0.1 per frame. ScoreText shows a whole number while
		// currentScore is a float, hence the rounding below.
		Assert.Equal(score + 5, int.Parse(Text("ScoreText").Split(' ').Last()));
		Assert.Equal(" Coins: 0", Text("CoinText"));
		// While paused, 50 more frames leave the score unchanged.
		Do("click ContinueOrGameOver.pauseOnClickInGamePlay", "frames 50");
		Assert.Equal(score + 5, Mathf.RoundToInt(Script<ContinueOrGameOver>().currentScore));
	}

	[Fact]
	public void SwipesMoveBetweenLanesAndUpJumps()
	{
		Launch();
		// A swipe during the countdown does nothing, so x stays 0.
		Do("click HomeScreen.tapToPlay", "swipe right");
		Assert.Equal(0, Player.x);
		Do("seconds 4.1", "swipe right");
		Assert.Equal(5.2f, Player.x);
		Do("swipe right");
		Assert.Equal(5.2f, Player.x);
		// Lanes sit at -5.2, 0 and 5.2. From 5.2, three left swipes go to 0, then -5.2, then stay
		// at the edge.
		Do("swipe left", "swipe left", "swipe left");
		Assert.Equal(-5.2f, Player.x);
		Do("swipe up");
		// An up swipe sets the animator's speed to 2, and within 10 frames the player is above 1.
		Assert.Equal(2f, Find("Player").GetComponent<Animator>().GetFloat("speed"));
		Do("frames 10");
		Assert.True(Player.y > 1);
		// Swipes are ignored while the game is paused.
		Do("click ContinueOrGameOver.pauseOnClickInGamePlay", "swipe right");
		Assert.Equal(-5.2f, Player.x);
	}
}
