// Stands in for the Unity engine: the host's side that Unity's player loop would be. It registers
// scene builders, loads scenes, takes a frame's input and runs frames (fixed steps with the plain
// physics, Start, Update, Invokes, LateUpdate, end-of-frame destroys and scene loads).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static List<Object> destroyQueue = new List<Object>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static float fixedAccumulator;
		internal static string activeScene = "";
		internal static string pendingScene;
		internal static Touch[] touches = new Touch[0];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>Every line that Debug wrote.</summary>
		public static List<string> Log = new List<string>();

		public static void AddScene(string name, Action build) { builders[name] = build; }

		/// <summary>A template root outside every scene; nothing runs on it or on what is under it.</summary>
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		/// <summary>Loads a scene now, as the editor would.</summary>
		public static void Load(string scene)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.persistent) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			activeScene = scene;
			Action build;
			if (!builders.TryGetValue(scene, out build))
			{
				Debug.LogError("Scene '" + scene + "' has no builder");
				return;
			}
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			// Awake and OnEnable run once the builder has set every field.
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parent == null) Activate(go);
		}

		public static void Touch(TouchPhase phase, Vector2 screenPosition)
		{
			touches = new Touch[] { new Touch { phase = phase, position = screenPosition } };
		}

		public static void Key(KeyCode key) { keys.Add(key); }

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60f);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			// Every frame here advances exactly 1/60 s of unscaled time, so Run(1f) gives 60
			// frames; in Unity, deltaTime is the measured length of the previous frame.
			float dt = 1f / 60f;
			Time.unscaledTime += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;

			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 0.0001f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				float frameDelta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Starts();
				Each("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
				Time.deltaTime = frameDelta;
			}

			Starts();
			Each("Update");
			Invokes();
			foreach (var d in timedDestroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				timedDestroys.Remove(d);
				Destroy(d.Key, 0f);
			}
			Each("LateUpdate");

			// End of frame
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			objects.RemoveAll(o => o.destroyed);
			// In this stub a touch lasts one frame, and the next frame has no touches unless
			// Host.Touch is called again; Unity keeps reporting a held finger with the Moved or
			// Stationary phase.
			touches = new Touch[0];
			keys.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		/// <summary>Destroys everything and forgets scenes, time, input and the physics matrix.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			builders.Clear();
			timedDestroys.Clear();
			destroyQueue.Clear();
			activeScene = "";
			pendingScene = null;
			touches = new Touch[0];
			keys.Clear();
			QuitRequested = false;
			Log.Clear();
			fixedAccumulator = 0f;
			Time.time = Time.unscaledTime = 0f;
			Time.timeScale = 1f;
			Physics2D.Reset();
			PlayerPrefs.Forget();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.IsLive || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed && !mb.pendingDestroy) yield return mb;
			}
		}

		static void Starts()
		{
			foreach (MonoBehaviour mb in Live())
			{
				if (mb.started) continue;
				mb.started = true;
				Call(mb, "Start", null);
			}
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started) Call(mb, method, null);
		}

		static void Invokes()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.IsLive) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					while (!mb.destroyed && !go.destroyed)
					{
						MonoBehaviour.Invocation next = null;
						foreach (var i in mb.invokes)
							if (i.due <= Time.time + 0.00001f && (next == null || i.due < next.due)) next = i;
						if (next == null) break;
						if (next.rate > 0f) next.due += next.rate;
						else mb.invokes.Remove(next);
						Call(mb, next.method, null);
					}
				}
			}
		}

		/// <summary>Calls a method found by name (any visibility) with no or one parameter; logs what it throws.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg)
		{
			Type type = mb.GetType();
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = null;
				for (Type t = type; t != null && m == null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
				methods[key] = m;
			}
			if (m == null) return false;
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError("Exception in " + type.Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		/// <summary>Awake (the first time) and OnEnable on the active parts of a hierarchy.</summary>
		internal static void Activate(GameObject go)
		{
			if (building || !go.IsLive || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				if (!mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake", null);
				}
				if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable", null);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			if (building || !go.IsLive || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) Deactivate(child.gameObject);
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && !building && c.gameObject.IsLive && c.gameObject.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
				if (mb.enabled) Call(mb, "OnEnable", null);
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (t > 0f)
			{
				timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
				return;
			}
			// Removed at the end of the frame; until then nothing runs on it.
			destroyQueue.Add(obj);
			if (obj is GameObject go) MarkPending(go);
			else obj.pendingDestroy = true;
		}

		static void MarkPending(GameObject go)
		{
			go.pendingDestroy = true;
			foreach (Transform child in go.transform.children) MarkPending(child.gameObject);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Kill(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>
	/// Only phase and position are kept here; Unity's Touch also carries fingerId, deltaPosition,
	/// tapCount and other fields.
	/// </summary>
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// Only three key codes exist in this stub, unlike Unity's full KeyCode enum, so casting one to
	/// int gives a different number than in Unity.
	/// </summary>
	public enum KeyCode { None, Escape, Home }

	public static class Input
	{
		public static Touch[] touches { get { return Host.touches; } }
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
		// No mouse on the phone.
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		/// <summary>
		/// Mouse queries always give false here and mousePosition is always zero; Unity by default
		/// also reports the first touch through them (Input.simulateMouseWithTouches).
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>Done at the end of the frame, as in Unity.</summary>
		public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }

		public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
	}
}
