// The start: plays the engine's part. It registers "Scene 2", loads it, runs its frames and takes
// typed commands, one a line, until the input ends or the game quits:
//   frames N | seconds S | click [Object/]Script.method [argument] (through a shown button) | swipe left|right|up | doubletap
//   key escape | hit NAME [TARGET] | pause | resume | show | prefs
// While the run animation plays (Animator bool "start"), it gives the player's Animator a forward
// root motion, and it plays the jump clip, ending it with the OnJumpAnimationEnd event.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	const float RunSpeed = 20f;
	const int JumpFrames = 40;
	const float JumpHeight = 3f;
	static int jumpFrame;

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Execute(line);
	}

	/// <summary>Registers the scene and loads it, as the engine does when the app starts.</summary>
	public static void Start()
	{
		jumpFrame = 0;
		Engine.RegisterScene(SceneTwo.Name, SceneTwo.Build);
		Engine.LoadScene(SceneTwo.Name);
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string argument = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "frames": Frames(int.Parse(argument)); break;
			case "seconds": Frames((int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Engine.FrameTime)); break;
			case "click": Click(argument, words.Length > 2 ? string.Join(" ", words.Skip(2)) : null); break;
			case "swipe": Swipe(argument); break;
			case "doubletap": DoubleTap(); break;
			case "key": Frame(null, KeyCode.Escape); break;
			case "hit": Hit(argument, words.Length > 2 ? words[2] : null); break;
			case "pause": Engine.ApplicationPause(true); Frame(); break;
			case "resume": Engine.ApplicationPause(false); Frame(); break;
			case "show": Show(); break;
			case "prefs": foreach (var pref in PlayerPrefs.All()) Console.WriteLine(pref.Key + " = " + pref.Value); break;
			default: Console.WriteLine("Unknown command: " + words[0]); break;
		}
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Frame();
	}

	// One frame, after the Animator's part: root motion and the jump clip.
	static void Frame(Touch[] touches = null, params KeyCode[] keys)
	{
		GameObject player = GameObject.Find("Player");
		Animator animator = player == null ? null : player.GetComponent<Animator>();
		if (animator != null)
		{
			float step = Engine.FrameTime * Time.timeScale;
			animator.deltaPosition = animator.GetBool("start") ? new Vector3(0, 0, RunSpeed * step / 3) : Vector3.zero;
			if (animator.applyRootMotion && animator.GetFloat("speed") == 2 && step > 0)
			{
				jumpFrame++;
				float t = (float)jumpFrame / JumpFrames;
				Vector3 at = player.transform.position;
				player.transform.position = new Vector3(at.x, 4 * JumpHeight * t * (1 - t), at.z);
				if (jumpFrame == JumpFrames)
				{
					jumpFrame = 0;
					player.SendMessage("OnJumpAnimationEnd");
				}
			}
		}
		Input.SetFrameInput(touches, keys);
		Engine.Frame();
	}

	/// <summary>A tap on a shown, interactable button with an OnClick call of that script's method (and argument, where the call has one): all its calls run.</summary>
	static void Click(string target, string argument)
	{
		string objectName = target.Contains("/") ? target.Substring(0, target.IndexOf('/')) : null;
		string scriptName = target.Substring(target.LastIndexOf('/') + 1, target.LastIndexOf('.') - target.LastIndexOf('/') - 1);
		string method = target.Substring(target.LastIndexOf('.') + 1);
		Button button = Engine.objects.Where(o => o.activeInHierarchy)
			.Select(o => o.GetComponent<Button>())
			.FirstOrDefault(b => b != null && b.enabled && b.interactable && b.onClick.Any(c => c.target.GetType().Name == scriptName
				&& c.method == method && c.argument == argument && (objectName == null || b.name == objectName || c.target.name == objectName)));
		if (button == null)
		{
			Engine.Log("No button for " + target);
			return;
		}
		foreach (var call in button.onClick)
			Engine.Call(call.target, call.method, call.argument);
		Frame();
	}

	static void Swipe(string direction)
	{
		Vector2 from = new Vector2(500, 500);
		Vector2 to = direction == "left" ? new Vector2(300, 500) : direction == "right" ? new Vector2(700, 500) : new Vector2(500, 700);
		Frame(new[] { new Touch(TouchPhase.Began, from, 1) });
		Frame(new[] { new Touch(TouchPhase.Ended, to, 1) });
	}

	static void DoubleTap()
	{
		Vector2 at = new Vector2(500, 500);
		for (int tap = 1; tap <= 2; tap++)
		{
			Frame(new[] { new Touch(TouchPhase.Began, at, tap) });
			Frame(new[] { new Touch(TouchPhase.Ended, at, tap) });
		}
	}

	/// <summary>The physics: the active object named or tagged NAME (made where none is there) enters the target's trigger, the player's by default.</summary>
	static void Hit(string name, string targetName)
	{
		GameObject target = GameObject.Find(targetName ?? "Player");
		GameObject thing = GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name);
		if (thing == null)
		{
			thing = new GameObject(name);
			thing.tag = name;
			thing.AddComponent<BoxCollider>();
			thing.AddComponent<Renderer>();
			thing.transform.position = target.transform.position;
		}
		if (!Engine.Trigger(thing, target))
			Console.WriteLine("No trigger: " + name + " -> " + target.name);
		Frame();
	}

	/// <summary>What the screen would show.</summary>
	public static void Show()
	{
		Console.WriteLine("Screens: " + string.Join(", ", SceneTwo.screens.Where(s => s.activeInHierarchy).Select(s => s.name)));
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Text text = o.GetComponent<Text>();
			if (text != null && text.enabled && text.text != "")
				Console.WriteLine("  " + o.name + ": " + text.text);
			GUIText guiText = o.GetComponent<GUIText>();
			if (guiText != null && guiText.enabled && guiText.text != "")
				Console.WriteLine("  " + o.name + ": " + guiText.text);
			Button button = o.GetComponent<Button>();
			if (button != null)
			{
				Sprite sprite = button.image.overrideSprite ?? button.image.sprite;
				Console.WriteLine("  [" + o.name + "]" + (sprite == null ? "" : " " + sprite.name) + (button.interactable ? "" : " (locked)"));
			}
		}
		GameObject player = GameObject.Find("Player");
		if (player != null)
			Console.WriteLine("Player at " + player.transform.position);
		Console.WriteLine("timeScale " + Time.timeScale);
	}
}
