// Starts the game as the start does, on a new PlayerPrefs file, and types commands into it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>A new launch; prefs are written before it, and videoAds names the networks with a video ready.</summary>
	public static void Launch(string videoAds = "unityads", params (string key, int value)[] prefs)
	{
		Environment.SetEnvironmentVariable("GAME_PREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		Environment.SetEnvironmentVariable("GAME_VIDEO_ADS", videoAds);
		Environment.SetEnvironmentVariable("GAME_OFFERWALL_DIAMONDS", null);
		// Statics outlive a scene, as in Unity; each test starts from a new process's values.
		foreach (Type type in typeof(HomeScreen).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsInitOnly && !field.IsLiteral && !type.ContainsGenericParameters)
					field.SetValue(null, null);
		Engine.Reset();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Host.Start();
		Do("frames 1");
	}

	/// <summary>Relaunches on the same PlayerPrefs file.</summary>
	public static void Relaunch()
	{
		Engine.Reset();
		Host.Start();
		Do("frames 1");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Execute(command);
			// A test taps only what a player could: a shown, interactable button.
			if (command.StartsWith("click"))
				Assert.False(Logged("No button for"), command);
		}
	}

	/// <summary>Tap to play and wait out the countdown.</summary>
	public static void Run()
	{
		Do("click HomeScreen.tapToPlay", "seconds 4.1");
	}

	public static T Script<T>() where T : MonoBehaviour
	{
		return Engine.objects.SelectMany(o => o.GetComponentsInChildren<T>()).First();
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	public static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}

	public static string Text(string name)
	{
		GameObject go = Find(name);
		return go.GetComponent<Text>() != null ? go.GetComponent<Text>().text : go.GetComponent<GUIText>().text;
	}

	public static bool Interactable(string name)
	{
		return Find(name).GetComponent<Button>().interactable;
	}

	public static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static Vector3 Player
	{
		get { return Find("Player").transform.position; }
	}

	public static bool Logged(string line)
	{
		return Engine.output.Any(l => l.Contains(line));
	}

	/// <summary>The store completes a purchase: only test code does this.</summary>
	public static void CompletePurchase(string id)
	{
		var complete = (Action<Unibill.PurchaseEvent>)typeof(Unibiller).GetField("onPurchaseCompleteEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		complete(new Unibill.PurchaseEvent(Unibiller.AllPurchasableItems.First(i => i.Id == id)));
	}
}

static class Wait
{
	/// <summary>Runs frames until the condition holds, at most the given number.</summary>
	public static bool Until(System.Func<bool> condition, int maxFrames = 3000)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (condition())
				return true;
			Play.Do("frames 1");
		}
		return condition();
	}
}
