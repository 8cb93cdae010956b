// Stand-in for the Unity engine, which is not part of this code: only the types and members that the
// game's scripts call, plus Engine, a plain frame loop that the player and the tests drive. Nothing is
// drawn; scenes come from Scenes.cs, and PlayerPrefs live in a text file in the working folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component c in source.components)
				if (!(c is Transform)) copy.Attach(c.Copy());
			copy.transform.localPosition = position;
			Engine.Awake(copy);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }
		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the method on every script of this object that has it, with value when it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, Engine.Methods);
				if (method != null)
					Engine.Call(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName) { Engine.StartCoroutine(this, methodName); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Time
	{
		/// <summary>Game time passes at this rate; 0 freezes WaitForSeconds.</summary>
		public static float timeScale = 1f;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
		public static void InitState(int seed) { generator = new System.Random(seed); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Scenes.Resource(path); }
	}

	public static class Application
	{
		/// <summary>As in Unity, the scene changes at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void OpenURL(string url) { Debug.Log("[browser] open " + url); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}
	}

	/// <summary>PlayerPrefs kept as key=value lines in a text file, read on first use and written on each set.</summary>
	public static class PlayerPrefs
	{
		public static string FilePath = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) Reload();
				return values;
			}
		}

		public static void Reload()
		{
			values = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int i; return Values.ContainsKey(key) && int.TryParse(Values[key], out i) ? i : 0; }
		public static string GetString(string key) { return Values.ContainsKey(key) ? Values[key] : ""; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>
	/// The frame loop in Unity's order: Start on new scripts, queued input, Update, coroutines, OnGUI,
	/// then a requested scene load, whose scripts get Awake, then Start, at once. An exception in a
	/// script is logged and the game goes on.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string pendingScene;
		internal static double time;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Action> queued = new List<Action>();
		static int frameCount;

		public static Action<string> Log = Console.WriteLine;
		public static string SceneName { get; private set; }
		/// <summary>Set when the Android activity is closed: the program ends.</summary>
		public static bool Stopped;
		/// <summary>The mouse click of this frame, in screen points from the top left, if any.</summary>
		public static Vector3? Click;
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Starts afresh: no objects, time 0, the named scene loaded and started.</summary>
		public static void Start(string scene)
		{
			objects.Clear();
			routines.Clear();
			queued.Clear();
			keys.Clear();
			Click = null;
			pendingScene = null;
			Stopped = false;
			time = 0;
			Time.timeScale = 1f;
			Load(scene);
		}

		/// <summary>Input delivered in the next frame, after Start and before Update.</summary>
		public static void Queue(Action input) { queued.Add(input); }

		public static void Press(KeyCode key) { keys.Add(key); }

		public static void Frame()
		{
			frameCount++;
			time += FrameTime * Time.timeScale;
			StartScripts();
			Action[] input = queued.ToArray();
			queued.Clear();
			foreach (Action action in input)
				Guard(action);
			foreach (MonoBehaviour script in Scripts())
				Call(script, "Update");
			foreach (Routine routine in routines.ToArray())
				if (!routine.stopped && routine.Ready())
					Step(routine);
			routines.RemoveAll(r => r.stopped);
			foreach (MonoBehaviour script in Scripts())
				Call(script, "OnGUI");
			keys.Clear();
			Click = null;
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		/// <summary>Runs fixed frames for that long; game time passes by Time.timeScale.</summary>
		public static void Wait(float seconds)
		{
			for (int n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); n > 0 && !Stopped; n--)
				Frame();
		}

		static void Load(string scene)
		{
			objects.RemoveAll(go => !go.keep);
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
			SceneName = scene;
			Log("[scene] " + scene);
			int kept = objects.Count;
			Scenes.Build(scene);
			foreach (GameObject go in objects.Skip(kept).ToArray())
				Awake(go);
			StartScripts();
		}

		/// <summary>Start, once, on each script that has not had it, before its first Update.</summary>
		static void StartScripts()
		{
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
		}

		internal static void Awake(GameObject go)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToArray())
			{
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		static MonoBehaviour[] Scripts()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Call(MonoBehaviour script, string methodName)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, Methods, null, Type.EmptyTypes, null);
			if (method != null) Call(script, method, null);
		}

		internal static object Call(MonoBehaviour script, MethodInfo method, object[] args)
		{
			try { return method.Invoke(script, args); }
			catch (TargetInvocationException e) { Report(e.InnerException, script.GetType().Name + "." + method.Name); }
			return null;
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Report(e, "input"); }
		}

		static void Report(Exception e, string where)
		{
			Log("[exception] " + e.GetType().Name + ": " + e.Message + " in " + where);
		}

		internal static void StartCoroutine(MonoBehaviour owner, string methodName)
		{
			MethodInfo method = owner.GetType().GetMethod(methodName, Methods);
			if (method == null)
			{
				Log("[error] Coroutine '" + methodName + "' couldn't be started");
				return;
			}
			Routine routine = new Routine { owner = owner, name = methodName, body = (IEnumerator)Call(owner, method, null) };
			routines.Add(routine);
			Step(routine);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string methodName)
		{
			foreach (Routine routine in routines.Where(r => r.owner == owner && r.name == methodName))
				routine.stopped = true;
		}

		/// <summary>Runs a coroutine on to its next yield, and notes what it waits for.</summary>
		static void Step(Routine routine)
		{
			bool more = false;
			try { more = routine.body != null && routine.body.MoveNext(); }
			catch (Exception e) { Report(e, routine.owner.GetType().Name + "." + routine.name); }
			if (!more)
			{
				routine.stopped = true;
				return;
			}
			object wait = routine.body.Current;
			routine.frame = frameCount;
			routine.www = wait as WWW;
			routine.wakeAt = time + (wait is WaitForSeconds ? ((WaitForSeconds)wait).seconds : 0);
		}

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public bool stopped;
			public int frame;
			public double wakeAt;
			public WWW www;

			/// <summary>Not before the next frame; a WWW is waited for, a delay on game time.</summary>
			public bool Ready()
			{
				if (frameCount <= frame) return false;
				if (www != null) return www.Finish();
				return time + 1e-6 >= wakeAt;
			}
		}
	}
}
