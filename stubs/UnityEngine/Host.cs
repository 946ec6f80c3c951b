// Stand-in for the Unity engine: the player loop, scenes, input, time and saved settings. Host is the
// part that the player's executable plays; the example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> world = new List<GameObject>();
		internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static Touch? touch;
		internal static KeyCode? key;
		internal static int frameCount;
		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static List<Component> waking;

		public static string CurrentScene { get; private set; }

		/// <summary>
		/// Every object of the running scenes, inactive ones too.
		/// </summary>
		public static IEnumerable<GameObject> Objects
		{
			get { return world.Where(g => !g.destroyed); }
		}

		public static IDictionary<string, object> Prefs
		{
			get { return PlayerPrefs.values; }
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>
		/// A prefab is built once, kept out of the world and never woken; Instantiate copies it.
		/// </summary>
		public static void RegisterPrefab(string name, Func<GameObject> build)
		{
			List<Component> outer = waking;
			waking = new List<Component>();
			GameObject prefab = build();
			waking = outer;
			world.RemoveAll(g => g.root == prefab);
			prefabs[name] = prefab;
		}

		public static void SetTouch(Vector2? at)
		{
			touch = at == null ? (Touch?)null : new Touch { position = at.Value, phase = touch == null ? TouchPhase.Began : TouchPhase.Moved };
		}

		public static void PressKey(KeyCode pressed)
		{
			key = pressed;
		}

		/// <summary>
		/// Runs the objects made by build, then wakes them in the order they were made.
		/// </summary>
		internal static void Build(Action build)
		{
			List<Component> outer = waking;
			List<Component> made = waking = new List<Component>();
			build();
			waking = outer;
			made.ForEach(c => c.Send("Awake"));
		}

		internal static void Wake(Component c)
		{
			if(waking != null)
			{
				waking.Add(c);
			}
			else
			{
				c.Send("Awake");
			}
		}

		internal static void Load(string name)
		{
			world.Where(g => !g.root.keep).ToList().ForEach(g => g.Kill());
			world.RemoveAll(g => g.destroyed);
			CurrentScene = name;
			Build(scenes[name]);
		}

		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// Unity may run FixedUpdate zero or several times a frame at its own step; here it is
			// sent exactly once per frame, right before Update.
			loads.ToList().ForEach(op => op.Advance(deltaTime));
			List<MonoBehaviour> behaviours = world.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach(MonoBehaviour b in behaviours.Where(b => !b.started && b.live))
			{
				b.started = true;
				b.Send("Start");
			}
			Each(behaviours, "FixedUpdate");
			Each(behaviours, "Update");
			foreach(var call in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(call);
				if(!call.owner.destroyed)
				{
					call.owner.Send(call.method);
				}
			}
			routines.RemoveAll(r => r.owner.destroyed);
			routines.Where(r => r.ready).ToList().ForEach(r => r.Step());
			foreach(var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				d.obj.Kill();
			}
			world.RemoveAll(g => g.destroyed);
			Each(behaviours, "LateUpdate");
			key = null;
			if(touch != null)
			{
				// A held touch turns Moved after every frame even when it stays still, where Unity
				// would report Stationary; there is no Ended phase.
				touch = new Touch { position = touch.Value.position, phase = TouchPhase.Moved };
			}
		}

		private static void Each(List<MonoBehaviour> behaviours, string method)
		{
			foreach(MonoBehaviour b in behaviours.Where(b => b.started && b.live))
			{
				b.Send(method);
			}
		}

		/// <summary>
		/// Clears the objects, saved settings, input and time; the registered scenes and prefabs stay.
		/// </summary>
		public static void Reset()
		{
			world.ForEach(g => g.Kill());
			world.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			loads.Clear();
			PlayerPrefs.values.Clear();
			touch = null;
			key = null;
			Time.time = 0;
			frameCount = 0;
			CurrentScene = null;
		}
	}

	internal class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator steps;
		private float since;
		private int frame;

		internal bool ready
		{
			get
			{
				switch(steps.Current)
				{
					case WaitForSeconds wait: return Time.time >= since + wait.seconds - 1e-4f;
					case AsyncOperation op: return op.isDone;
					default: return Host.frameCount > frame;
				}
			}
		}

		internal void Step()
		{
			since = Time.time;
			frame = Host.frameCount;
			if(!steps.MoveNext())
			{
				Host.routines.Remove(this);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The load of a scene: progress grows with the frames up to 0.9, and the scene is switched in
	/// only while allowSceneActivation is true.
	/// </summary>
	public class AsyncOperation
	{
		internal string scene;

		public float progress { get; private set; }
		public bool isDone { get; private set; }
		public bool allowSceneActivation { get; set; } = true;

		internal void Advance(float deltaTime)
		{
			// Progress grows by deltaTime per frame, not with real loading: at 0.02 seconds a
			// frame it reaches 0.9 after about 45 frames.
			progress = Math.Min(progress + deltaTime, 0.9f);
			if(progress >= 0.9f && allowSceneActivation)
			{
				Host.loads.Remove(this);
				Host.Load(scene);
				progress = 1f;
				isDone = true;
			}
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Host.Load(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = name };
			Host.loads.Add(op);
			return op;
		}

		public static void OpenURL(string url)
		{
			// Only prints the link; Unity opens it.
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
	}

	public enum KeyCode
	{
		Escape,
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount
		{
			get { return Host.touch == null ? 0 : 1; }
		}

		public static Touch GetTouch(int index)
		{
			// index is ignored, since there is at most one touch.
			return Host.touch.Value;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.key == key;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		private static T Get<T>(string key, T defaultValue)
		{
			return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		/// <summary>
		/// Does nothing, so values are lost when the run ends; Unity writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Host.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
