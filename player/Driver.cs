/*
 * Turns typed command lines into simulated phone input. Run splits a line into words and
 * dispatches it. Each gesture first finds its target by name through OnScreen, which projects
 * every active object that shows a sprite or text through the enabled cameras. Tap, Hold and Drag
 * then send one touch per frame to Host, each followed by Host.Step of one Frame, and Key presses
 * and releases over two frames, so every command advances game time by a known number of frames.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;

/// <summary>
/// The player's typed commands: a user's taps, holds, drags and keys on the 800x480 phone,
/// each stepping frames of 1/60 s; time passes only through these commands and "wait".
/// </summary>
public static class Driver
{
	public const float Frame = 1f / 60f;
	public static Action<string> Say = Console.WriteLine;

	/// <summary>Runs one command line; false once the player should stop.</summary>
	public static bool Run(string line)
	{
		// Spaces and tabs both separate words and empty entries are dropped, so a blank line gives
		// no words and returns true without stepping a frame.
		var p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return true;
		try
		{
			switch (p[0])
			{
				case "tap": Tap(p[1]); break;
				case "hold": Hold(p[1], Number(p[2])); break;
				case "drag": Drag(p[1], Number(p[2]), Number(p[3]), Number(p[4])); break;
				// Key names are matched ignoring case; an unknown name throws ArgumentException.
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); break;
				case "wait": Host.Run(Number(p[1]), Frame); break;
				case "look": foreach (var item in Look()) Say(item); break;
				case "quit": return false;
				default: Say("commands: tap NAME, hold NAME SECONDS, drag NAME DX DY SECONDS, key KEY, wait SECONDS, look, quit"); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			// Only a missing word, a malformed number or an unknown key lands here; other
			// exceptions still propagate.
			Say("cannot read: " + line);
		}
		return !Host.QuitRequested;
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same everywhere and 0,5 throws FormatException.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>Active objects that show a sprite or text, with where an enabled camera shows them on screen.</summary>
	public static List<KeyValuePair<GameObject, Vector2>> OnScreen()
	{
		// Orthographic cameras are tried first, and OrderBy keeps the rest in object order, so an
		// object an orthographic camera shows gets that camera's position.
		var cameras = Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>())
			.Where(c => c != null && c.enabled).OrderBy(c => c.orthographic ? 0 : 1).ToList();
		var list = new List<KeyValuePair<GameObject, Vector2>>();
		foreach (var go in Host.Objects.ToList())
		{
			if (!go.activeInHierarchy || Shows(go) == null) continue;
			foreach (var cam in cameras)
			{
				var at = cam.WorldToScreenPoint(go.transform.position);
				// Zero or negative z is behind the camera, and the screen origin is bottom-left:
				// an orthographic camera's centre maps to 400,240 on the 800x480 screen.
				if (at.z <= 0 || at.x < 0 || at.x > Screen.width || at.y < 0 || at.y > Screen.height) continue;
				list.Add(new KeyValuePair<GameObject, Vector2>(go, at));
				break;
			}
		}
		return list;
	}

	/// <summary>
	/// A TextMesh wins over a sprite and is listed even when empty, as two quotes.
	/// </summary>
	static string Shows(GameObject go)
	{
		var text = go.GetComponent<TextMesh>();
		if (text != null) return "\"" + text.text + "\"";
		var sprite = go.GetComponent<SpriteRenderer>();
		return sprite != null && sprite.enabled && sprite.sprite != null ? sprite.sprite.name : null;
	}

	public static List<string> Look()
	{
		var lines = new List<string> { "scene " + Application.loadedLevelName };
		foreach (var item in OnScreen())
			lines.Add(string.Format(CultureInfo.InvariantCulture, "  {0}: {1} at {2:0},{3:0}", item.Key.name, Shows(item.Key), item.Value.x, item.Value.y));
		return lines;
	}

	/// <summary>Where the named object is on screen; when it is not, the user is told and nothing happens.</summary>
	static bool Find(string name, out Vector2 at)
	{
		// The first match by name wins; a missing name leaves the default pair, whose Key is null
		// and Value zero.
		var found = OnScreen().FirstOrDefault(item => item.Key.name == name);
		at = found.Value;
		if (found.Key == null) Say(name + " is not on screen");
		return found.Key != null;
	}

	static void Touch(TouchPhase phase, Vector2 at, Vector2 delta)
	{
		Host.Touch(new Touch { fingerId = 0, phase = phase, position = at, deltaPosition = delta, deltaTime = Frame });
		Host.Step(Frame);
	}

	public static bool Tap(string name)
	{
		if (!Find(name, out Vector2 at)) return false;
		Touch(TouchPhase.Began, at, Vector2.zero);
		Touch(TouchPhase.Ended, at, Vector2.zero);
		return true;
	}

	public static bool Hold(string name, float seconds)
	{
		if (!Find(name, out Vector2 at)) return false;
		Touch(TouchPhase.Began, at, Vector2.zero);
		// The frame count is rounded: 0.5 s gives 30 Stationary frames, 32 with Began and Ended;
		// zero or negative seconds give none.
		for (int i = 0, n = (int)Math.Round(seconds / Frame); i < n; i++) Touch(TouchPhase.Stationary, at, Vector2.zero);
		Touch(TouchPhase.Ended, at, Vector2.zero);
		return true;
	}

	public static bool Drag(string name, float dx, float dy, float seconds)
	{
		if (!Find(name, out Vector2 at)) return false;
		// There is at least one move: drag X 90 0 0.5 gives 30 steps of 3 px and ends 90 px right,
		// and 0 s moves the whole way in one frame.
		int n = Math.Max(1, (int)Math.Round(seconds / Frame));
		var step = new Vector2(dx / n, dy / n);
		Touch(TouchPhase.Began, at, Vector2.zero);
		for (int i = 0; i < n; i++)
		{
			at += step;
			Touch(TouchPhase.Moved, at, step);
		}
		Touch(TouchPhase.Ended, at, Vector2.zero);
		return true;
	}

	public static void Key(KeyCode key)
	{
		Host.Key(key, true);
		Host.Step(Frame);
		Host.Key(key, false);
		Host.Step(Frame);
	}
}
