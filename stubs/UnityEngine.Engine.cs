// Stand-in for the Unity engine: the host's side. It holds the loaded scene, loads scenes that the
// host registered, and runs frames on a simulated clock of 1/60 s: Start, FixedUpdate and a plain
// physics step, Update, Invoke, coroutines, LateUpdate, then destroys and a level load. Input and
// trigger events come from the host. Errors in scripts are printed and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Every line that Debug.Log, print and the stand-ins wrote.</summary>
		public static readonly List<string> output = new List<string>();
		/// <summary>Set by Application.Quit: the host's frame loop ends.</summary>
		public static bool quit;
		public static string loadedScene;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(float time, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		static readonly List<KeyValuePair<int, Action>> afterFrame = new List<KeyValuePair<int, Action>>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<Tuple<Type, string, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();
		static string pendingLevel;
		static bool loading;

		public static void Log(string line)
		{
			output.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>The host's code that builds a scene, creating its objects and setting their fields.</summary>
		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Back to a new start: no scene, clock at zero, PlayerPrefs read again from their file.</summary>
		public static void Reset()
		{
			Unload();
			quit = false;
			pendingLevel = null;
			loadedScene = null;
			output.Clear();
			afterFrame.Clear();
			Time.Reset();
			Input.SetFrameInput(null);
			AudioListener.volume = 1;
			Random.generator = new System.Random(1);
			PlayerPrefs.Reload();
		}

		/// <summary>Unloads the scene, builds the named one, then wakes its active scripts.</summary>
		public static void LoadScene(string name)
		{
			Unload();
			loadedScene = name;
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			for (int i = 0; i < objects.Count; i++)
				if (objects[i].activeInHierarchy)
					Wake(objects[i]);
		}

		static void Unload()
		{
			foreach (MonoBehaviour script in Scripts())
				DestroyScript(script);
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			toDestroy.Clear();
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
		}

		static bool Running(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		/// <summary>One frame of the game.</summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && script.awoken && Running(script))
				{
					script.started = true;
					Call(script, "Start", null);
				}
			if (Time.deltaTime > 0)
			{
				CallRunning("FixedUpdate");
				foreach (Rigidbody body in objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
					body.Step(Time.deltaTime);
			}
			CallRunning("Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
				if (invokes.Remove(due) && !due.owner.destroyed)
					Guard(() => Call(due.owner, due.method, null));
			foreach (Coroutine c in coroutines.ToList())
				if (coroutines.Contains(c) && c.frame < Time.frameCount && c.resumeAt <= Time.time)
					Step(c);
			CallRunning("LateUpdate");
			foreach (KeyValuePair<int, Action> due in afterFrame.Where(a => a.Key <= Time.frameCount).ToList())
			{
				afterFrame.Remove(due);
				Guard(due.Value);
			}
			foreach (Object obj in toDestroy.ToList())
				DestroyNow(obj);
			toDestroy.Clear();
			Input.SetFrameInput(null);
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		// A frame's message to every started script whose object is active and which is enabled.
		static void CallRunning(string methodName)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Running(script))
					Call(script, methodName, null);
		}

		/// <summary>Runs an action at the end of the next frame (a service answering later).</summary>
		public static void AfterNextFrame(Action action)
		{
			afterFrame.Add(new KeyValuePair<int, Action>(Time.frameCount + 1, action));
		}

		/// <summary>The physics: one object enters the other's trigger, and the scripts of both are told. Physics stands still while timeScale is 0.</summary>
		public static bool Trigger(GameObject entering, GameObject target)
		{
			Collider a = Enabled(entering), b = Enabled(target);
			if (a == null || b == null || Time.timeScale == 0)
				return false;
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				Call(script, "OnTriggerEnter", a);
			foreach (MonoBehaviour script in entering.components.OfType<MonoBehaviour>().ToList())
				Call(script, "OnTriggerEnter", b);
			return true;
		}

		static Collider Enabled(GameObject go)
		{
			return go.activeInHierarchy ? go.components.OfType<Collider>().FirstOrDefault(c => c.enabled) : null;
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.awoken && script.gameObject.activeInHierarchy)
					Call(script, "OnApplicationPause", paused);
		}

		internal static void RequestLevel(string name)
		{
			pendingLevel = name;
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour script = c as MonoBehaviour;
			if (script != null && !loading && c.gameObject.activeInHierarchy)
				Wake(script);
		}

		static void Wake(GameObject go)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
				if (go.activeInHierarchy)
					Wake(script);
		}

		static void Wake(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Call(script, "Awake", null);
			}
			if (script.enabled && script.gameObject.activeInHierarchy)
				Call(script, "OnEnable", null);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (loading)
				return;
			if (nowActive)
				Wake(go);
			else
			{
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
					if (script.awoken && script.enabled)
						Call(script, "OnDisable", null);
				coroutines.RemoveAll(c => c.owner.gameObject == go);
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf)
					ActiveChanged(child.gameObject, nowActive);
		}

		internal static void EnabledChanged(Behaviour behaviour)
		{
			MonoBehaviour script = behaviour as MonoBehaviour;
			if (script == null || !script.awoken || !script.gameObject.activeInHierarchy)
				return;
			Call(script, script.enabled ? "OnEnable" : "OnDisable", null);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!ReferenceEquals(obj, null))
				toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
					DestroyScript(script);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.transform.parent = null;
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component component = (Component)obj;
			if (component is MonoBehaviour)
				DestroyScript((MonoBehaviour)component);
			component.destroyed = true;
			component.gameObject.components.Remove(component);
		}

		static void DestroyScript(MonoBehaviour script)
		{
			if (!script.awoken)
				return;
			if (script.enabled && script.gameObject.activeInHierarchy)
				Call(script, "OnDisable", null);
			Call(script, "OnDestroy", null);
			coroutines.RemoveAll(c => c.owner == script);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			coroutines.RemoveAll(c => c.owner == owner && c.routine == routine);
		}

		// Runs the coroutine to its next yield and notes when it resumes.
		static void Step(Coroutine c)
		{
			while (true)
			{
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception e)
				{
					Error(e);
					coroutines.Remove(c);
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0)
					{
						coroutines.Remove(c);
						return;
					}
					continue;
				}
				object current = c.stack.Peek().Current;
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					c.stack.Push(nested);
					continue;
				}
				WaitForSeconds wait = current as WaitForSeconds;
				c.resumeAt = wait != null ? Time.time + wait.seconds : 0;
				c.frame = Time.frameCount;
				return;
			}
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			invokes.Add((Time.time + time, owner, methodName));
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			invokes.RemoveAll(i => i.owner == owner && i.method == methodName);
		}

		/// <summary>Calls a script's method by name, with or without its one argument; a missing method is skipped.</summary>
		public static object Call(MonoBehaviour script, string methodName, object value)
		{
			var key = Tuple.Create(script.GetType(), methodName, value == null);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
					.OrderByDescending(m => m.GetParameters().Length == (value == null ? 0 : 1))
					.FirstOrDefault();
			if (method == null)
				return null;
			object[] args = method.GetParameters().Length == 0 ? new object[0] : new object[] { value };
			try
			{
				return method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
				return null;
			}
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Error(e); }
		}

		static void Error(Exception e)
		{
			Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}
}
