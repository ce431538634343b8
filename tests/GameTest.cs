/*
 * Gives each xunit test a clean game. The constructor boots offline through Boot, which resets the
 * host, points PlayerPrefs at a fresh folder, zeroes the DataManager statics, registers scenes and
 * runs frames from Boot until Intro; Dispose resets the host and removes the folder. Tests drive
 * play with Do, which passes command lines to Commands.Run and returns what they print. Because
 * tests share static state, the assembly turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test: its own preferences folder, fresh statics, booted to Intro.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A new GUID per test object, so the preferences file starts absent.
	/// </summary>
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "bbtest-" + Guid.NewGuid().ToString("N"));

	protected GameTest() { Boot(false); }

	protected void Boot(bool online)
	{
		Host.Reset();
		Application.persistentDataPath = dir;
		Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		DataManager.miCurrentStage = DataManager.miCurrentLevel = DataManager.miPlayCount = 0;
		DataManager.miSpeedIndex = 1;
		DataManager.miBGMIndex = DataManager.miUserLevel = DataManager.miCurrentBest = 0;
		DataManager.mbLoaded = DataManager.mbReviewed = false;
		Scenes.Register();
		Host.Load("Boot");
		// Runs at most 600 frames; if Intro never comes, the loop just stops and the test goes on.
		for (int i = 0; i < 600 && Scene != "Intro"; i++) Host.Frame();
	}

	public void Dispose()
	{
		Host.Reset();
		// A folder that was never written gives DirectoryNotFoundException, which is an
		// IOException and is ignored.
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}

	protected string Do(params string[] lines)
	{
		var w = new StringWriter();
		foreach (string l in lines) Commands.Run(l, w);
		return w.ToString();
	}

	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
	protected static string Log { get { return string.Join("\n", Host.Log); } }

	// First active Text of that name.
	protected static string Txt(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<Text>().First(t => t.name == name).text;
	}

	protected static T Find<T>(string name = null) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => name == null || c.name == name);
	}

	protected static object Field(object o, string name)
	{
		// An unknown field name makes GetField return null, so this throws NullReferenceException;
		// SetField and Call behave the same way.
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	protected static void SetField(object o, string name, object v)
	{
		o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, v);
	}

	protected static object Call(object o, string name, params object[] args)
	{
		return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
	}

	// Opens a level from the Intro and waits until play starts.
	protected void Play(int stage, int level)
	{
		DataManager.miCurrentStage = stage;
		DataManager.miCurrentLevel = level;
		Do("load Game", "wait 1");
	}

	protected static GameObject Ball { get { return GameObject.FindGameObjectsWithTag("Ball")[0]; } }
	protected static Paddle Paddle { get { return Find<Paddle>(); } }
}
