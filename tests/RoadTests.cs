// Jobs 5 to 8: obstacles, the endless ground, moving and clearing objects, coins.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Tests of the running road, each starting the game through Play's Launch and Run helpers and then
/// driving it with Do commands such as "seconds", "frames" and "hit A B".
/// </summary>
public class RoadTests
{
	[Fact]
	public void ObstaclesComeOneAtATimeAndAPowerLocksTheButtonsTillItPasses()
	{
		// Only the kite is active, so slot 14 of the static set takes it.
		Launch(prefs: new[] { ("isDiamondFirstInstalled", 1), ("FreeKite", 1) });
		Run();
		ObstaclesControlScript obstacles = Script<ObstaclesControlScript>();
		// Only active dynamic obstacles count, so Single checks that one vehicle is out at a time
		// and that it is placed 95 to 100 units ahead of the player.
		GameObject[] placed = obstacles.dynamicObstacles.Where(o => o.activeSelf).ToArray();
		Assert.Single(placed);
		Assert.InRange(placed[0].transform.position.z - Player.z, 95f, 100f);
		// Wait.Until returns a bool, so each wait sits in Assert.True and a wait that gives up
		// fails the test. Here obstType reaching 0, plus one more second, gives the static
		// obstacle time to appear.
		Assert.True(Wait.Until(() => obstacles.obstType == 0));
		Do("seconds 1");
		Assert.Equal("kite", obstacles.staticObstacles[14].name);
		// While the kite is on the road, the helmet button can't be pressed.
		Assert.True(Wait.Until(() => !Interactable("HelmetButton")));
		GameObject kite = Find("kite");
		Assert.InRange(kite.transform.position.z - Player.z, 95f, 100f);
		// The kite is switched off once it is between 25 and 26 units behind the player.
		Assert.True(Wait.Until(() => !kite.activeSelf));
		Assert.InRange(Player.z - kite.transform.position.z, 25f, 26f);
		// After 2.9 s the button is still locked, and 0.2 s later both power buttons work, so the
		// lock ends about 3 s after the kite is cleared.
		Do("seconds 2.9");
		Assert.False(Interactable("HelmetButton"));
		Do("seconds 0.2");
		Assert.True(Interactable("HelmetButton") && Interactable("RocketButton"));
		// No active hurdle is left more than 26 units behind the player, the same clearing
		// distance the kite showed.
		Assert.DoesNotContain(Engine.objects, o => o.activeSelf && o.tag == "hurdle" && Player.z - o.transform.position.z > 26);
	}

	[Fact]
	public void TheTerrainBehindMovesAheadAndEveryThirdMoveSwapsTheEnvironment()
	{
		Launch();
		Run();
		// Terrain111 starts at -300. Once the player passes 100.5 it jumps 600 ahead to 300, and
		// by 500.5 the piece placed at 700 is Terrain2, a different environment.
		Assert.Equal(100f, Find("Terrain11").transform.position.z);
		Assert.Equal(-300f, Find("Terrain111").transform.position.z);
		Assert.True(Wait.Until(() => Player.z > 100.5f));
		Assert.Equal(300f, Find("Terrain111").transform.position.z);
		Assert.True(Wait.Until(() => Player.z > 500.5f));
		Assert.Equal(700f, Find("Terrain2").transform.position.z);
	}

	[Fact]
	public void VehiclesMoveTowardThePlayerAndAreClearedOnContact()
	{
		Launch();
		Run();
		GameObject vehicle = Script<ObstaclesControlScript>().dynamicObstacles.First(o => o.activeSelf);
		float z = vehicle.transform.position.z;
		Do("seconds 1");
		// In one second the vehicle comes 10 units closer, compared to two decimal places.
		Assert.Equal(z - 10f, vehicle.transform.position.z, 2);
		Do("hit " + vehicle.name + " Collector");
		// Unity's overloaded == reports a destroyed object as null, so the check is written as ==
		// null rather than Assert.Null.
		Assert.True(vehicle == null);
		// Any object with a collider, even one made by the test, is destroyed when it touches the
		// Destroyer.
		GameObject rock = new GameObject("Rock");
		rock.AddComponent<BoxCollider>();
		Do("hit Rock Destroyer");
		Assert.True(rock == null);
		GameObject mine = Find("Mine");
		Do("hit Mine");
		Assert.True(mine == null);
	}

	[Fact]
	public void ACoinCountsSoundsSparksAndComesBackHalfASecondLater()
	{
		Launch();
		Run();
		GameObject coin = GameObject.FindGameObjectWithTag("coin");
		Do("hit coin");
		Assert.Equal(1, Script<CoinsManagement>().getCurrentCoins());
		Assert.True(Find("One shot audio").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("CoinSpark").GetComponent<ParticleSystem>().isPlaying);
		// On pickup the coin's renderer is switched off, and 0.5 s later it is back on. CoinText
		// shows the count after a leading space.
		Assert.False(coin.GetComponent<Renderer>().enabled);
		Do("seconds 0.5");
		Assert.True(coin.GetComponent<Renderer>().enabled);
		Assert.Equal(" Coins: 1", Text("CoinText"));
	}

	[Fact]
	public void WithSoundOffTheCoinIsSilent()
	{
		// A soundcheck of 2 is the Off setting, the same value the settings toggle stores.
		Launch(prefs: ("soundcheck", 2));
		Run();
		Do("hit coin");
		Assert.Equal(1, Script<CoinsManagement>().getCurrentCoins());
		Assert.False(Find("One shot audio").GetComponent<AudioSource>().isPlaying);
	}
}
