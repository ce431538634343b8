// Stands in for the Unity engine: Debug, Resources from disk, PlayerPrefs kept in a file, Application,
// and the phone's Java side (AndroidJavaClass / AndroidJavaObject), whose calls are only logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Unlike Unity, which keeps the message text as given, this stub adds a "Warning: " or
		/// "Error: " prefix. Every line also goes to Host.Log and to standard error.
		/// </summary>
		static void Write(string kind, object message)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			Host.Log.Add(line);
			Console.Error.WriteLine(line);
		}

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Reads Resources/&lt;path&gt; beside the program.</summary>
	public static class Resources
	{
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(Root, path + ".txt");
			// Only a TextAsset read from a .txt file loads here; any other type gives null. Unity
			// loads any asset type.
			if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
			return (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}

		/// <summary>One sprite per file in the folder, sorted by name.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			if (typeof(T) != typeof(Sprite) || !Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => (T)(Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	/// <summary>Kept in a file under Application.persistentDataPath, so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string File_ { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null && loadedFrom == File_) return values;
				values = new Dictionary<string, string>();
				loadedFrom = File_;
				if (File.Exists(File_))
					foreach (string line in File.ReadAllLines(File_))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				return values;
			}
		}

		internal static void Forget() { values = null; }

		static void Set(string key, string value)
		{
			Values[key] = value;
			// Each set writes the whole file at once. Unity writes to disk only on Save or on
			// quit.
			Save();
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v; int i;
			return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(File_, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-player");
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		// A 1 x 1 blank PNG: there is no renderer to read pixels from.
		static readonly byte[] BLANK_PNG = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

		public static void CaptureScreenshot(string filename)
		{
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), BLANK_PNG);
			Debug.Log("Application.CaptureScreenshot: " + filename);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Unity ends the player here; this stub only sets a flag that the host reads.
			Host.QuitRequested = true;
		}
	}

	/// <summary>The phone's Java side: each call is logged with its class, method and arguments.</summary>
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (!(this is AndroidJavaClass)) Debug.Log("Android: new " + className + "(" + Args(args) + ")");
		}

		protected AndroidJavaObject() { }

		static string Args(object[] args) { return string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())); }

		public override string ToString() { return className; }

		T Result<T>(string what)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject { className = what };
			return default(T);
		}

		public void Call(string methodName, params object[] args) { Debug.Log("Android: " + className + "." + methodName + "(" + Args(args) + ")"); }

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Result<T>(className + "." + methodName + "()");
		}

		public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(string)) return (T)(object)(className + "." + fieldName);
			return Result<T>(className + "." + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard { }
}
