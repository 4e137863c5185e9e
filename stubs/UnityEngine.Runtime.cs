// Stand-in for the Unity engine: time on a simulated clock, input that the host sets for a frame,
// PlayerPrefs kept in a file, Application, Resources read from the shipped Resources folder, Debug,
// Random and Mathf.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A simulated clock, summed in double so that 60 frames make a second.</summary>
	public static class Time
	{
		static float scale = 1;
		static float frameStep;
		static double scaledTime, unscaledTime;

		public static float timeScale { get { return scale; } set { scale = value; } }
		public static float deltaTime { get { return frameStep * scale; } }
		public static float time { get { return (float)scaledTime; } }
		public static float realtimeSinceStartup { get { return (float)unscaledTime; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			frameCount++;
			frameStep = step;
			unscaledTime += 1.0 / 60;
			scaledTime += scale / 60.0;
		}

		internal static void Reset()
		{
			scale = 1;
			frameStep = 0;
			scaledTime = 0;
			unscaledTime = 0;
			frameCount = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public int tapCount;

		public Touch(TouchPhase phase, Vector2 position, int tapCount)
		{
			this.phase = phase;
			this.position = position;
			this.tapCount = tapCount;
		}
	}

	public static class Input
	{
		static Touch[] frameTouches = new Touch[0];
		static KeyCode[] frameKeys = new KeyCode[0];

		public static Touch[] touches { get { return frameTouches; } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static bool GetKeyDown(KeyCode key) { return frameKeys.Contains(key); }

		/// <summary>The host's input for the next frame; the frame clears it.</summary>
		public static void SetFrameInput(Touch[] touchesThisFrame, params KeyCode[] keysDown)
		{
			frameTouches = touchesThisFrame ?? new Touch[0];
			frameKeys = keysDown ?? new KeyCode[0];
		}
	}

	/// <summary>Kept in the file that the environment variable GAME_PREFS names (default playerprefs.txt), so values outlive the program.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					Reload();
				return values;
			}
		}

		internal static void Reload()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 3)
					values[parts[0]] = parts[1] == "i" ? (object)int.Parse(parts[2]) : parts[2];
			}
		}

		static void Save()
		{
			File.WriteAllLines(FilePath, values.Select(v => v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value));
		}

		public static int GetInt(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		/// <summary>For the host: every key with its value.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All()
		{
			return Values.OrderBy(v => v.Key, StringComparer.Ordinal);
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>Unloads the scene and loads the named one at the end of the current frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		public static void Quit()
		{
			Engine.Log("Application quits");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Engine.Log("OpenURL " + url);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Reads what the game ships in Resources beside the build: a file's name less its last extension is its resource name.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder)
				? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path)
				: null;
			if (file == null)
				return null;
			if (file.EndsWith(".png"))
				return new Sprite { name = path };
			return new TextAsset { name = path, text = File.ReadAllText(file) };
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		/// <summary>Every component of that type in the scene, as an array of that type.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			Object[] found = Engine.objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			Object[] typed = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return typed;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log(message == null ? "Null" : message.ToString());
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random(1);

		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		/// <summary>Halves round to the even number, as Unity's does.</summary>
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}
}
