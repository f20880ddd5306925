// Stand-in for the Unity engine's player loop, and the small driver that a host uses in its place:
// scene builders, frames, clicks, keys and trigger contacts. Not part of the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Every frame lasts this long in unscaled time.
		public const float frameTime = 0.02f;
		const double early = 1e-6;

		internal class Routine
		{
			public IEnumerator body;
			public double at;
			public int frame;
		}

		internal class Call
		{
			public string method;
			public double at;
			public float every;
		}

		internal static double now;
		internal static int frame;
		internal static bool building;
		internal static int loadedLevel;
		internal static int? pending;
		internal static Vector2? click;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<string> log = new List<string>();
		internal static System.Random random = new System.Random();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

		// What Debug.Log and print wrote, in order; each line also goes to Output when one is set.
		public static IReadOnlyList<string> Log { get { return log; } }

		public static TextWriter Output;

		// The objects of the loaded scene, in the order they were made.
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		public static GameObject Find(string name)
		{
			return objects.FirstOrDefault(o => o.name == name);
		}

		public static void RegisterScene(int buildIndex, Action build)
		{
			builders[buildIndex] = build;
		}

		// Destroys the loaded scene, builds the one of that build index and wakes its active scripts.
		public static void LoadScene(int buildIndex)
		{
			Action build;
			if (!builders.TryGetValue(buildIndex, out build))
			{
				throw new ArgumentException("no scene is registered for build index " + buildIndex);
			}
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (script.awake)
				{
					Send(script, "OnDestroy");
				}
				script.destroyed = true;
			}
			objects.Clear();
			scripts.Clear();
			loadedLevel = buildIndex;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (!script.awake && script.gameObject.activeInHierarchy)
				{
					Wake(script);
				}
			}
		}

		// A fresh start of the game: no scene, no saved values, time at 0, and every static field of
		// the scripts' classes in these assemblies back at its default.
		public static void Reset(params Assembly[] scriptAssemblies)
		{
			objects.Clear();
			scripts.Clear();
			log.Clear();
			builders.Clear();
			PlayerPrefs.DeleteAll();
			now = 0;
			frame = 0;
			pending = null;
			loadedLevel = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			AdsManager.defaultManager = new AdsManager();
			foreach (Type type in scriptAssemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!field.IsLiteral && !field.IsInitOnly)
					{
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
					}
				}
			}
		}

		// Runs frames for that many seconds of unscaled time.
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
			{
				Frame();
			}
		}

		// One frame in which a click lands at that screen point (GUI coordinates).
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
			Frame();
		}

		public static void KeyDown(KeyCode key)
		{
			keysDown.Add(key);
			Frame();
		}

		public static void KeyUp(KeyCode key)
		{
			keysUp.Add(key);
			Frame();
		}

		// The collider of other enters the trigger: its active scripts get OnTriggerEnter.
		public static void Trigger(GameObject trigger, GameObject other)
		{
			if (!trigger.activeInHierarchy || !other.activeInHierarchy)
			{
				return;
			}
			Collider collider = other.GetComponent<Collider>();
			foreach (MonoBehaviour script in trigger.GetComponents<MonoBehaviour>())
			{
				Send(script, "OnTriggerEnter", collider);
			}
		}

		public static void Frame()
		{
			frame++;
			now += frameTime * Time.timeScale;
			MonoBehaviour[] live = scripts.ToArray();
			foreach (MonoBehaviour script in live)
			{
				if (Running(script) && !script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (MonoBehaviour script in live)
			{
				if (Running(script) && script.started)
				{
					Send(script, "Update");
				}
			}
			foreach (MonoBehaviour script in live)
			{
				foreach (Call call in script.calls.ToArray())
				{
					if (!script.destroyed && script.calls.Contains(call) && now >= call.at - early)
					{
						if (call.every > 0f)
						{
							call.at += call.every;
						}
						else
						{
							script.calls.Remove(call);
						}
						Send(script, call.method);
					}
				}
				foreach (Routine routine in script.routines.ToArray())
				{
					if (!script.destroyed && routine.frame < frame && now >= routine.at - early)
					{
						Step(script, routine);
					}
				}
			}
			foreach (MonoBehaviour script in live)
			{
				if (Running(script) && script.started)
				{
					Send(script, "OnGUI");
				}
			}
			click = null;
			keysDown.Clear();
			keysUp.Clear();
			if (pending.HasValue)
			{
				int index = pending.Value;
				pending = null;
				LoadScene(index);
			}
		}

		static bool Running(MonoBehaviour script)
		{
			return !script.destroyed && script.awake && script.gameObject.activeInHierarchy;
		}

		internal static void Wake(MonoBehaviour script)
		{
			if (!script.awake)
			{
				script.awake = true;
				Send(script, "Awake");
			}
			Send(script, "OnEnable");
		}

		// The object has just become active in the hierarchy: so have its children that are active.
		internal static void Enable(GameObject gameObject)
		{
			foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
			{
				Wake(script);
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Enable(child.gameObject);
				}
			}
		}

		// Runs the coroutine to its next yield, and plans when it goes on.
		internal static void Step(MonoBehaviour script, Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			script.routines.Remove(routine);
			if (more)
			{
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.at = now + (wait == null ? 0 : wait.seconds);
				routine.frame = frame;
				script.routines.Add(routine);
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a message method of the script, private ones too, if it has one. Like the engine, an
		// exception in a script is reported and the frame goes on.
		static void Send(MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo method;
			if (!methods.TryGetValue((script.GetType(), name), out method))
			{
				method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(script.GetType(), name)] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message);
			Console.Error.WriteLine(e);
		}
	}
}
