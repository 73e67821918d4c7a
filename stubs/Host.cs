// Stand-in for Unity's time, input, screen, application, preferences, logging and resources
// (UnityEngine), plus the host side (UnityEngine.Hosting.Host) that the player and the tests use
// to build scenes, step frames, feed input and read what was logged, heard, opened and shown.
// Never called by the scripts in src/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { LandscapeLeft }

	public static class Time
	{
		static float scale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 and read-only here; in Unity it defaults to 0.02 but scripts can set it.
		/// </summary>
		public static float fixedDeltaTime { get; } = 0.02f;
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
		public static float timeSinceLevelLoad { get { return (float)Engine.levelTime; } }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		internal static void EndFrame()
		{
			Array.Clear(down, 0, 3);
			Array.Clear(up, 0, 3);
			keysDown.Clear();
			keysUp.Clear();
			// Touches last one frame here, so a finger held still vanishes unless the host sends
			// it again; Unity keeps reporting a held touch each frame with the Stationary phase.
			touchList = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static string dataPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "Data");
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.NotReachable;
		public static void LoadLevel(string name) { Host.RequestLoad(Host.SceneIndex(name), name); }
		public static void LoadLevel(int index) { Host.RequestLoad(index, index.ToString()); }
		/// <summary>
		/// Only raises QuitRequested and reports; frames go on until the host stops stepping,
		/// whereas a Unity player closes.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; Host.Report("quit", "application quit"); }
		/// <summary>
		/// Opens nothing; the URL is only reported.
		/// </summary>
		public static void OpenURL(string url) { Host.Report("url", url); }
		/// <summary>
		/// Writes no file and ignores superSize; only the file name is reported.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) { Host.Report("screenshot", filename); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static string file;

		internal static void Use(string path)
		{
			file = path;
			ints.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				int tab = line.LastIndexOf('\t');
				if (tab >= 0 && int.TryParse(line.Substring(tab + 1), out int v)) ints[line.Substring(0, tab)] = v;
			}
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key ?? "", out int v) ? v : defaultValue; }
		public static bool HasKey(string key) { return ints.ContainsKey(key ?? ""); }
		/// <summary>
		/// Writes the file on every SetInt, whereas Unity keeps changes in memory until Save is
		/// called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { ints[key ?? ""] = value; Save(); }
		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, ints.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Report("log", message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Report("error", message == null ? "Null" : message.ToString()); }
		public static void LogException(Exception e)
		{
			// Only the first line of the stack trace is kept, whereas Unity logs the whole trace.
			var frame = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Host.Report("error", e.GetType().Name + ": " + e.Message + " " + frame);
		}
		/// <summary>
		/// Empty bodies: nothing is drawn or recorded, not even in Host.GizmoLines, whereas Unity
		/// draws these lines in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public struct LayerMask
	{
		/// <summary>
		/// Knows only the names put in Host.Layers, so even Unity's built-in layers such as Default
		/// give -1 unless the host adds them.
		/// </summary>
		public static int NameToLayer(string layerName) { return Host.Layers.TryGetValue(layerName, out int l) ? l : -1; }
	}

	/// <summary>Loads the blank placeholder images under the Resources folder (PNG; the size is read from its header).</summary>
	public static class Resources
	{
		/// <summary>
		/// Only PNG files are read, and any type other than GUISkin still gives a Texture2D,
		/// whereas Unity loads any asset and gives null when the asset is not of the asked type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (Engine.constructing) throw new InvalidOperationException("Resources.Load is refused inside a component's constructor; load in Awake or Start");
			string file = Path.Combine(Host.ResourcesRoot, path + ".png");
			if (!File.Exists(file)) return null;
			byte[] b = File.ReadAllBytes(file);
			var texture = new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) { name = Path.GetFileName(path) };
			if (systemTypeInstance == typeof(GUISkin))
			{
				var skin = new GUISkin { name = texture.name };
				skin.button.normal.background = skin.button.active.background = texture;
				return skin;
			}
			return texture;
		}
		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}

namespace UnityEngine.Hosting
{
	/// <summary>The host's side of the stand-in: what Unity's player and editor do around the scripts.</summary>
	public static class Host
	{
		public struct Entry
		{
			public string kind, text;
			public override string ToString() { return kind + ": " + text; }
		}

		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static int pendingLoad = -1;
		public static readonly List<Entry> Reports = new List<Entry>();
		public static Action<Entry> Output;
		public static bool QuitRequested { get; internal set; }
		public static readonly Dictionary<string, int> Layers = new Dictionary<string, int>();
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static List<GUI.Item> Gui { get; internal set; } = new List<GUI.Item>();
		public static readonly List<KeyValuePair<Vector3, Vector3>> GizmoLines = new List<KeyValuePair<Vector3, Vector3>>();

		public static void Report(string kind, string text)
		{
			var e = new Entry { kind = kind, text = text };
			Reports.Add(e);
			if (Output != null) Output(e);
		}
		public static List<string> Reported(string kind) { return Reports.Where(r => r.kind == kind).Select(r => r.text).ToList(); }

		/// <summary>Back to a fresh start: no scene, clock at zero, no input, preferences in memory.</summary>
		public static void Reset()
		{
			Engine.ClearScene();
			Engine.scaledTime = Engine.fixedAccumulator = 0;
			Time.timeScale = 1f;
			Input.EndFrame();
			Array.Clear(Input.held, 0, 3);
			Input.keysHeld.Clear();
			Input.acceleration = Vector3.zero;
			PlayerPrefs.Use(null);
			Reports.Clear();
			GizmoLines.Clear();
			QuitRequested = false;
			pendingLoad = -1;
			scenes.Clear();
			MoPubAds.Reset();
			EventSystems.EventSystem.current = null;
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static void RequestLoad(int index, string name)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			pendingLoad = index;
		}
		public static void LoadLevel(string name) { LoadLevel(SceneIndex(name)); }
		public static void LoadLevel(int index)
		{
			Engine.ClearScene();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Report("scene", scenes[index].Key);
			scenes[index].Value();
		}
		internal static void EndFrame()
		{
			if (pendingLoad < 0) return;
			int index = pendingLoad;
			pendingLoad = -1;
			LoadLevel(index);
		}

		public static void Step(float dt = 1f / 60f) { Engine.Step(dt); }
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (int i = 0, n = (int)Math.Round(seconds / dt); i < n; i++) Step(dt);
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		public static void Seed(int seed) { Random.InitState(seed); }
		public static void UsePrefsFile(string path) { PlayerPrefs.Use(path); }

		/// <summary>This frame's touches; as on a phone, the first one also drives the mouse.</summary>
		public static void Touch(params Touch[] touches)
		{
			Input.touchList = touches;
			if (touches.Length == 0) return;
			var t = touches[0];
			Input.mousePosition = t.position;
			if (t.phase == TouchPhase.Began) { Input.down[0] = true; Input.held[0] = true; }
			else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { Input.up[0] = true; Input.held[0] = false; }
		}
		public static void Mouse(int button, bool pressed, Vector2 position)
		{
			Input.mousePosition = position;
			if (pressed && !Input.held[button]) Input.down[button] = true;
			if (!pressed && Input.held[button]) Input.up[button] = true;
			Input.held[button] = pressed;
		}
		public static void Key(KeyCode key, bool pressed)
		{
			if (pressed && Input.keysHeld.Add(key)) Input.keysDown.Add(key);
			if (!pressed && Input.keysHeld.Remove(key)) Input.keysUp.Add(key);
		}
		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
		/// <summary>The UI object that the current event system has selected, as a tap on it would select it.</summary>
		public static void Select(GameObject selected) { EventSystems.EventSystem.current.currentSelectedGameObject = selected; }

		public static IEnumerable<GameObject> Objects { get { return Engine.objects; } }
		/// <summary>An object outside the scene, as a prefab is: it gets no messages until instantiated.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, true); }
		public static GameObject Create(string name, Transform parent = null)
		{
			var go = new GameObject(name, parent != null && parent.gameObject.asset);
			if (parent != null) go.transform.SetParent(parent, false);
			return go;
		}
		public static Sprite Sprite(string name, float width = 100, float height = 100)
		{
			var s = UnityEngine.Sprite.Create(new Texture2D((int)width, (int)height) { name = name }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
			s.name = name;
			return s;
		}
		public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	}
}
