/*
 * Runs one typed command line against the scenes the host is running. The first word picks an
 * action, and the remaining words are read as an object name, a float or a touch phase. Actions
 * that change UI state (click, slide, touch, back) end with Step. Step advances one frame, or two
 * when that frame switched scenes, so the next command sees the new scene already started. Bad
 * arguments print a usage line and change nothing, and quit is accepted silently because the
 * caller ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// One typed line: click, slide, touch, back, wait, load, look (quit is the caller's).
/// </summary>
public static class Commands
{
	public static void Run(string line, TextWriter output)
	{
		// A null separator array splits on any whitespace and RemoveEmptyEntries drops the runs,
		// so "  click   BtnPlay " gives ["click", "BtnPlay"]; a blank line gives no words and
		// returns.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		float num;
		switch (w[0]) {
		case "click":
			if (w.Length < 2) { output.WriteLine("usage: click NAME"); return; }
			Click(w[1], output);
			break;
		case "slide":
			if (w.Length < 3 || !Number(w[2], out num)) { output.WriteLine("usage: slide NAME VALUE"); return; }
			Slider slider = Find<Slider>(w[1]);
			if (slider == null) { output.WriteLine("no slider: " + w[1]); return; }
			// Setting the value in code clamps it to the slider's range and fires onValueChanged
			// when it changes, e.g. "slide speedSlider 2" on the 0-2 speed slider.
			slider.value = num;
			Step();
			break;
		case "touch":
			TouchPhase phase;
			if (w.Length < 3 || !Phase(w[1], out phase) || !Number(w[2], out num)) { output.WriteLine("usage: touch began|moved|ended X"); return; }
			// Only X is typed and Y is fixed at 0, so "touch moved 120" passes (120, 0) to
			// Host.Touch.
			Host.Touch(phase, new Vector2(num, 0f));
			Step();
			break;
		case "back":
			Host.Key(KeyCode.Escape);
			Step();
			break;
		case "wait":
			if (w.Length < 2 || !Number(w[1], out num)) { output.WriteLine("usage: wait SECONDS"); return; }
			// The seconds go straight to Host.Run, and no Step follows.
			Host.Run(num);
			break;
		case "load":
			if (w.Length < 2) { output.WriteLine("usage: load SCENE"); return; }
			// The name is checked against the scene list first, so a typo prints an error instead
			// of reaching Host.Load. The one frame after loading lets the new scene start.
			if (!Scenes.Has(w[1])) { output.WriteLine("unknown scene: " + w[1]); return; }
			Host.Load(w[1]);
			Host.Frame();
			break;
		case "look":
			Look(output);
			break;
		case "quit":
			break;
		default:
			output.WriteLine("unknown command: " + w[0] + " (click, slide, touch, back, wait, load, look, quit)");
			break;
		}
	}

	// The active Button of that name is clicked, else the active Toggle is turned on.
	static void Click(string name, TextWriter output)
	{
		Button button = Find<Button>(name);
		// The Toggle is searched only when no Button matched, so a Button wins when both share a
		// name.
		Toggle toggle = button == null ? Find<Toggle>(name) : null;
		if (button != null)
			button.onClick.Invoke();
		else if (toggle != null)
			toggle.isOn = true;
		else {
			output.WriteLine("no button: " + name);
			return;
		}
		// Reached only after something was clicked; a missing name returns above without advancing
		// a frame.
		Step();
	}

	// One frame; when it loaded another scene, one more so that scene has started (its screen is drawn).
	static void Step()
	{
		// Cameras are captured before the frame. If that frame loaded another scene, the first
		// captured camera is destroyed and compares equal to null through Unity's overloaded ==.
		Camera[] cams = UnityEngine.Object.FindObjectsOfType<Camera>();
		Host.Frame();
		// Each scene's cameras go with it.
		if (cams.Length > 0 && cams[0] == null)
			Host.Frame();
	}

	/// <summary>
	/// Prints the active scene name, every active Text with line breaks flattened to " | ", the
	/// names of all active Buttons, then the tag counts.
	/// </summary>
	static void Look(TextWriter output)
	{
		output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
			output.WriteLine(t.name + ": " + (t.text ?? "").Replace("\r", "").Replace("\n", " | "));

		List<string> names = new List<string>();
		foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>())
			names.Add(b.name);
		output.WriteLine("buttons: " + string.Join(" ", names));

		// Counts by tag, in order of first appearance.
		List<string> tags = new List<string>();
		Dictionary<string, int> counts = new Dictionary<string, int>();
		// Each Transform stands for one GameObject. With tags Brick, Ball, Brick found in that
		// order, the line reads "objects: Brick=2 Ball=1".
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>()) {
			string tag = t.gameObject.tag;
			if (string.IsNullOrEmpty(tag) || tag == "Untagged")
				continue;
			if (!counts.ContainsKey(tag)) { tags.Add(tag); counts[tag] = 0; }
			counts[tag]++;
		}
		List<string> parts = new List<string>();
		foreach (string tag in tags)
			parts.Add(tag + "=" + counts[tag]);
		output.WriteLine("objects: " + string.Join(" ", parts));
	}

	/// <summary>
	/// Returns the first active component of type T whose GameObject name matches exactly, or null.
	/// When names are duplicated, the one Unity enumerates first wins.
	/// </summary>
	static T Find<T>(string name) where T : Component
	{
		foreach (T c in UnityEngine.Object.FindObjectsOfType<T>())
			if (c.gameObject.name == name)
				return c;
		return null;
	}

	static bool Number(string s, out float value)
	{
		// The invariant culture makes "0.5" parse the same under any system locale, and
		// NumberStyles.Float accepts a sign, a decimal point and an exponent.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static bool Phase(string s, out TouchPhase phase)
	{
		// An out value must be set on every path, so Began is also what comes back alongside false
		// for an unknown word.
		phase = TouchPhase.Began;
		switch (s) {
		case "began": phase = TouchPhase.Began; return true;
		case "moved": phase = TouchPhase.Moved; return true;
		case "ended": phase = TouchPhase.Ended; return true;
		}
		return false;
	}
}
