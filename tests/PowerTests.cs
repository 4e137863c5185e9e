// Jobs 15 to 23: the powers in the run.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test launches and runs, then takes a pickup with a hit or taps a power button, and follows
/// the power over simulated seconds. A hurdle hit tells whether a power protects: a time scale of 1
/// means the run went on, 0 means a crash. The models shown, the button states, the textures worn,
/// the player's height and scale, the score rate and the Free, Paid and Installed prefs show each
/// power's state. Relaunch checks what outlasts a launch on the same prefs file.
/// </summary>
public class PowerTests
{
	/// <summary>
	/// Gives the main texture of the named object's material; tests compare its name, such as
	/// Helmet1 to Helmet3 by grade.
	/// </summary>
	static Texture Worn(string name)
	{
		return Find(name).GetComponent<Renderer>().material.mainTexture;
	}

	[Fact]
	public void AShieldTakesHurdlesForTenSecondsAndLocksTheOtherPowers()
	{
		Launch();
		Run();
		Do("hit shield");
		Assert.True(Shown("ShieldModel"));
		Assert.False(Shown("kite") || Shown("eyeglass"));
		Assert.False(Interactable("HelmetButton") || Interactable("RocketButton") || Interactable("EnergyDrinkButton"));
		// The shield still takes a hurdle at 9.5 seconds, is gone by 10.1, and a hurdle 3 seconds
		// later crashes.
		Do("seconds 9.5", "hit hurdle");
		Assert.Equal(1, Time.timeScale);
		Do("seconds 0.6");
		Assert.False(Shown("ShieldModel"));
		Assert.True(Shown("kite") && Interactable("HelmetButton"));
		Do("seconds 3", "hit hurdle");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void AKiteGlidesOverACoinBunchThenLandsWithItsHelmet()
	{
		Launch();
		Run();
		Do("hit kite");
		Assert.True(Shown("KiteModel") && Shown("CoinBunch"));
		// The coin bunch lies 78 to 80 units ahead at a height of 12.5, one above the 11.5 at
		// which the kite glides.
		Assert.InRange(Find("CoinBunch").transform.position.z - Player.z, 78f, 80f);
		Assert.Equal(12.5f, Find("CoinBunch").transform.position.y);
		Do("seconds 1.5");
		Assert.Equal(11.5f, Player.y);
		// The glide holds its height for 10.5 seconds and ends within the next second with a grade
		// 1 helmet; the player is on the ground 3 seconds later.
		Do("seconds 9");
		Assert.Equal(11.5f, Player.y);
		Do("seconds 1");
		Assert.False(Shown("KiteModel") || Shown("CoinBunch"));
		Assert.True(Shown("Helmet"));
		Assert.Equal("Helmet1", Worn("Helmet").name);
		Do("seconds 3");
		Assert.Equal(0, Player.y);
	}

	[Fact]
	public void AMagnetDrawsNearCoinsForTenSeconds()
	{
		Launch();
		Run();
		GameObject coin = Find("Coins").GetComponentsInChildren<Transform>()[1].gameObject;
		GameObject spark = Find("CoinSpark");
		// The coin's distance to the spark is measured before the magnet and 5 frames after, and
		// it must shrink by more than 3.
		float before = Vector3.Distance(coin.transform.position, spark.transform.position);
		Do("hit magnet", "frames 5");
		Assert.Equal("CharacterMagnetSkin", Worn("CharacterMesh").name);
		Assert.True(Vector3.Distance(coin.transform.position, spark.transform.position) < before - 3);
		Do("seconds 10");
		Assert.False(AddPowersScript.attractCoins);
		Assert.Equal("CharacterSkin", Worn("CharacterMesh").name);
	}

	[Fact]
	public void EyeglassesHideTheObstaclesForTenSeconds()
	{
		Launch();
		Run();
		Do("hit eyeglass");
		Assert.True(Shown("EyeGlassModel"));
		// Eyeglasses hide the obstacle set and disable its control script, with a coin bunch 129
		// to 130 units ahead; all of it returns after ten seconds.
		Assert.False(Shown("DynamicSet"));
		Assert.False(Script<ObstaclesControlScript>().enabled);
		Assert.InRange(Find("CoinBunch").transform.position.z - Player.z, 129f, 130f);
		Do("seconds 10");
		Assert.False(Shown("EyeGlassModel") || Shown("CoinBunch"));
		Assert.True(Shown("DynamicSet"));
		Assert.True(Script<ObstaclesControlScript>().enabled);
	}

	[Theory]
	[InlineData("twox", "TwoXTimer", 4f)]
	[InlineData("fourx", "FourXTimer", 10f)]
	public void MultipliersRaiseTheScoreForTenSeconds(string power, string timer, float perTenFrames)
	{
		Launch();
		Run();
		ContinueOrGameOver game = Script<ContinueOrGameOver>();
		Do("hit " + power);
		Assert.True(Shown(timer));
		float score = game.currentScore;
		// Over 10 frames the score grows by 4 with twox and by 10 with fourx, and by 1 once the
		// timer is gone.
		Do("frames 10");
		Assert.Equal(score + perTenFrames, game.currentScore, 2);
		Do("seconds 10");
		Assert.False(Shown(timer));
		score = game.currentScore;
		Do("frames 10");
		Assert.Equal(score + 1f, game.currentScore, 2);
	}

	[Fact]
	public void AFreePowerIsUsedUpAndABoughtOneIsOnTheRoad()
	{
		Launch();
		Run();
		// Taking the free magnet sets FreeMagnet to 0, so the magnet is missing after a relaunch.
		// Buying one with 5000 coins sets PaidMagnet to 1 and puts it back on the road.
		Do("hit magnet");
		Assert.Equal(0, Pref("FreeMagnet"));
		Relaunch();
		Assert.False(Shown("magnet"));
		PlayerPrefs.SetInt("TotalCoins", 5000);
		Do("click UnibillDemo.shop_tab", "click PowerStore.magnetPowerClick");
		Assert.Equal(1, Pref("PaidMagnet"));
		Relaunch();
		Assert.True(Shown("magnet"));
	}

	[Fact]
	public void APaidPickupCountsAsUsedOnceTakenWhileAnUnusedOneComesBack()
	{
		Launch(prefs: new[] { ("isDiamondFirstInstalled", 1), ("PaidShield", 1), ("isFreeShieldFirstInstalled", 1), ("PaidKite", 1) });
		Run();
		// With a paid shield and kite, both pickups are on the road but the eyeglass is not.
		Assert.True(Shown("shield") && Shown("kite"));
		Assert.False(Shown("eyeglass"));
		Do("hit shield");
		// The kite pickup is hidden while the shield is on and returns after it; PaidShield stays
		// at 1.
		Assert.False(Shown("kite"));
		Do("seconds 10.1");
		Assert.False(Shown("ShieldModel"));
		Assert.True(Shown("kite"));
		Assert.False(Shown("eyeglass"));
		Assert.Equal(1, Pref("PaidShield"));
	}

	[Fact]
	public void AGradeThreeHelmetTakesTwoHurdlesAndTheThirdTakesItOff()
	{
		Launch(prefs: ("helmetgrade", 3));
		Run();
		Do("click HelmetPower.helmetButtonOnClick");
		Assert.True(Shown("Helmet"));
		Assert.False(Shown("HelmetButton") || Shown("HairStyle"));
		Assert.Equal("Helmet3", Worn("Helmet").name);
		// Two hurdles within three seconds each get their collider back.
		Do("seconds 3", "hit Truck", "hit BUSYellow", "seconds 3");
		Assert.True(Shown("Helmet"));
		Assert.True(Find("Truck").GetComponent<Collider>().enabled);
		// The third hurdle takes the helmet off without a crash; the next one crashes and
		// isFreeHelmetInstalled is 0.
		Do("hit hurdle", "seconds 3");
		Assert.False(Shown("Helmet"));
		Assert.Equal(1, Time.timeScale);
		Do("hit hurdle");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Pref("isFreeHelmetInstalled"));
	}

	[Fact]
	public void ADoubleTapPutsOnTheFreeHelmetWhichTheFirstHurdleTakesOff()
	{
		Launch();
		Run();
		// The double tap records the free helmet in isFreeHelmetInstalled, so after a relaunch the
		// helmet button is not shown.
		Do("doubletap");
		Assert.True(Shown("Helmet"));
		Assert.Equal("Helmet1", Worn("Helmet").name);
		Assert.Equal(1, Pref("isFreeHelmetInstalled"));
		Do("hit hurdle");
		Assert.False(Shown("Helmet"));
		Assert.Equal(1, Time.timeScale);
		Relaunch();
		Run();
		Assert.False(Shown("HelmetButton"));
	}

	[Fact]
	public void ARocketFliesTwelveSecondsAtGradeTwoAndLandsWithAHelmetForOneHurdle()
	{
		Launch(prefs: ("rocketgrade", 2));
		Run();
		Do("click RocketPower.rocketButtonOnClick");
		Assert.True(Shown("RocketModel") && Shown("CoinBunch"));
		Assert.False(Shown("RocketButton"));
		// At rocket grade 2 the player flies at a height of 13 for about 12 seconds.
		Do("seconds 1.5");
		Assert.Equal(13f, Player.y);
		Do("seconds 11");
		Assert.Equal(13f, Player.y);
		Do("seconds 1");
		Assert.False(Shown("RocketModel") || Shown("CoinBunch"));
		Assert.True(Shown("Helmet"));
		Assert.Equal("Helmet2", Worn("Helmet").name);
		// The grade 2 helmet stays on through the first hurdle, and the second takes it off
		// without a crash.
		Do("seconds 3", "hit hurdle", "seconds 3");
		Assert.True(Shown("Helmet"));
		Do("hit hurdle");
		Assert.False(Shown("Helmet"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnEnergyDrinkGrowsThePlayerAndPassesHurdlesForTenSeconds()
	{
		Launch();
		Run();
		Do("click EnergyDrink.energyDrinkOnClick");
		// The drink scales the player to 1.8, marks the free drink used and hides its button.
		// Hurdles pass for ten seconds; after that the scale is 1 and a hurdle crashes.
		Assert.Equal(1.8f, Find("Player").transform.localScale.x, 2);
		Assert.Equal(1, Pref("isFreeEnergyDrinkFirstInstalled"));
		Assert.False(Shown("EnergyDrinkButton"));
		Do("hit hurdle");
		Assert.Equal(1, Time.timeScale);
		Do("seconds 10");
		Assert.Equal(1f, Find("Player").transform.localScale.x);
		Do("seconds 3", "hit hurdle");
		Assert.Equal(0, Time.timeScale);
	}
}
