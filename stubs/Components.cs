// Stand-in for Unity's built-in components and immediate-mode GUI (UnityEngine, UnityEngine.UI,
// UnityEngine.EventSystems): cameras with their projections, renderers, sprites, textures, text,
// audio and animation (reported to the host, never played), GUI and GUILayout (recorded, and
// buttons clicked by the mouse), Gizmos (recorded lines). Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.Live)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		Vector3 Local(Vector3 screen, float depth)
		{
			float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
			if (orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, depth);
			float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * th * aspect * depth, ny * th * depth, depth);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = transform.position + transform.rotation * Local(position, nearClipPlane);
			Vector3 dir = orthographic ? transform.forward : near - transform.position;
			return new Ray(near, dir);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * Local(position, position.z); }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float sx, sy;
			if (orthographic) { sx = l.x / (orthographicSize * aspect); sy = l.y / orthographicSize; }
			else
			{
				float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				sx = l.x / (l.z * th * aspect); sy = l.y / (l.z * th);
			}
			return new Vector3((sx + 1f) * 0.5f * Screen.width, (sy + 1f) * 0.5f * Screen.height, l.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Rect rect, textureRect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect, textureRect = rect, name = texture.name };
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	/// <summary>Plays nothing; the clip heard is reported to the host as a "sound".</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play()
		{
			if (clip != null) Host.Report("sound", clip.name);
		}
		public void Stop() { }
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) Host.Report("sound", clip.name);
		}
	}

	/// <summary>Plays nothing; the clip played or stopped is reported to the host.</summary>
	public class Animation : Behaviour
	{
		string playing;
		public bool Play(string animation)
		{
			playing = animation;
			Host.Report("animation", gameObject.name + " " + animation);
			return true;
		}
		public void Stop()
		{
			if (playing != null) Host.Report("animation", gameObject.name + " " + playing + " stopped");
			playing = null;
		}
	}

	public class ParticleSystem : Component
	{
		public float startSpeed;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	/// <summary>Records what OnGUI draws (the host reads Host.Gui); a button is clicked when the mouse is released inside it.</summary>
	public static class GUI
	{
		public struct Item
		{
			public string kind, text;
			public Rect rect;
			public override string ToString() { return kind + " " + text; }
		}

		static List<Item> items = new List<Item>();
		public static GUISkin skin { get; set; }
		public static int depth { get; set; }

		internal static void BeginFrame()
		{
			items = new List<Item>();
			Host.Gui = items;
			GUILayout.Reset();
		}
		internal static void Add(string kind, Rect rect, string text) { items.Add(new Item { kind = kind, rect = rect, text = text }); }
		internal static bool Clicked(Rect rect)
		{
			return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void DrawTexture(Rect position, Texture image) { Add("texture", position, image != null ? image.name : "none"); }
		public static bool Button(Rect position, string text)
		{
			Add("button", position, skin != null ? skin.name + text : text);
			return Clicked(position);
		}
	}

	/// <summary>Lays elements out top-down from the corner, a row of 20 pixels a line, side by side inside a horizontal group.</summary>
	public static class GUILayout
	{
		static float x, y, rowHeight;
		static bool horizontal;

		internal static void Reset() { x = y = rowHeight = 0; horizontal = false; }
		static Rect Next(string text)
		{
			var lines = text.Split('\n');
			var r = new Rect(x, y, lines.Max(l => l.Length) * 7f + 8f, lines.Length * 20f);
			if (horizontal) { x += r.width; rowHeight = Math.Max(rowHeight, r.height); }
			else y += r.height;
			return r;
		}
		public static void Label(string text) { GUI.Add("label", Next(text), text); }
		public static bool Button(string text)
		{
			var r = Next(text);
			GUI.Add("button", r, text);
			return GUI.Clicked(r);
		}
		public static void BeginHorizontal() { horizontal = true; rowHeight = 0; }
		public static void EndHorizontal() { horizontal = false; x = 0; y += rowHeight; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { Host.GizmoLines.Add(new KeyValuePair<Vector3, Vector3>(from, to)); }
	}
}

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Text : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
	/// <summary>The current event system, if the host made one, and the UI object it has selected (set by the host).</summary>
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; internal set; }
		public GameObject currentSelectedGameObject { get; internal set; }
		void OnEnable() { current = this; }
		void OnDisable() { if (current == this) current = null; }
	}
}
