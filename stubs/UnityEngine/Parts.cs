// Stand-in for the game engine's services and plain parts: time, scenes, saved prefs, log, physics
// queries, input, audio, cameras, materials and the immediate GUI. They hold their values; nothing is
// drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Host.pendingScene = name;
		public static AsyncOperation LoadLevelAsync(string name) => Host.LoadAsync(name);
		/// <summary>
		/// Here this only writes the address to the console, whereas Unity opens it in the system's
		/// browser or handler.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Resources
	{
		public static Object Load(string path) => Host.resources.TryGetValue(path, out var g) ? g : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// The body is empty in this stub, unlike Unity, which draws the ray as a line in the Scene
		/// view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>Stand-in setting: where set, the prefs are read from this file at first use and written on each change.</summary>
		public static string FilePath;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (FilePath != null && File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						values[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(v) : (object)v;
					}
				return values;
			}
		}

		static void Set(string key, object v)
		{
			if (Values.TryGetValue(key, out var old) && old.Equals(v)) return;
			Values[key] = v;
			Save();
		}

		static void Save()
		{
			if (FilePath == null) return;
			File.WriteAllLines(FilePath, values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : "s") + "\t" +
				Uri.EscapeDataString(System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		static T Get<T>(string key, T fallback) => Values.TryGetValue(key, out var v) && v is T t ? t : fallback;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Tests the ray against the enabled box colliders of active objects; a box that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float best = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (var g in Host.Scene().Where(g => g.activeInHierarchy).ToList())
			{
				// Only box colliders are tested here. Each box is treated as axis-aligned at its
				// object's position, ignoring the collider's center and the object's rotation.
				// Unity hits every collider type and honours both center and rotation.
				var box = g.GetComponent<BoxCollider>();
				if (box == null || !box.enabled) continue;
				Vector3 half = Vector3.Scale(box.size, g.transform.lossyScale) / 2, c = g.transform.position;
				float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
				if (o.Select((v, i) => Math.Abs(v) <= h[i]).All(x => x)) continue;
				float tmin = 0, tmax = maxDistance;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(dir[i]) < 1e-6f) { miss = Math.Abs(o[i]) > h[i]; continue; }
					float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2));
					tmax = Math.Min(tmax, Math.Max(t1, t2));
					miss = tmin > tmax;
				}
				if (!miss && tmin < best) { best = tmin; hit = new RaycastHit { transform = g.transform, distance = tmin }; }
			}
			return best != float.MaxValue;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> current = new List<Touch>();

		public static int touchCount => current.Count;
		public static Touch[] touches => current.ToArray();
		public static Touch GetTouch(int index) => current[index];
		public static Vector3 mousePosition => current.Count > 0 ? (Vector3)current[0].position : Vector3.zero;
		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;

		/// <summary>Host side: sets an axis the way a device would.</summary>
		public static void SetAxis(string name, float value) => axes[name] = value;

		/// <summary>Host side: one finger. Began and Moved last one frame, then Stationary; Ended lasts one frame.</summary>
		public static void SetTouch(TouchPhase phase, float x, float y)
		{
			current.Clear();
			current.Add(new Touch { phase = phase, position = new Vector2(x, y) });
		}

		internal static void EndFrame()
		{
			for (int i = current.Count - 1; i >= 0; i--)
			{
				var t = current[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) current.RemoveAt(i);
				else { t.phase = TouchPhase.Stationary; current[i] = t; }
			}
		}

		/// <summary>Host side: the frame's GUI events: a layout before the finger's pointer event, then a layout and the repaint.</summary>
		internal static IEnumerable<EventType> GUIEvents()
		{
			foreach (var t in current)
				if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved || t.phase == TouchPhase.Ended)
				{
					yield return EventType.Layout;
					yield return t.phase == TouchPhase.Began ? EventType.MouseDown : t.phase == TouchPhase.Moved ? EventType.MouseDrag : EventType.MouseUp;
				}
			yield return EventType.Layout;
			yield return EventType.Repaint;
		}

		internal static void Clear() { axes.Clear(); current.Clear(); TouchScreenKeyboard.current = null; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 in this stub, whereas Unity reports the current window
		/// or display size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		/// <summary>Host side: the keyboard opened last, the one that typing goes into.</summary>
		public static TouchScreenKeyboard current;
		public string text = "";
		public bool active;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type) =>
			current = new TouchScreenKeyboard { text = text ?? "", active = true };
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main =>
			Host.Scene().Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(string name = "Material") { this.name = name; }
		public void SetInt(string prop, int value) => props[prop] = value;
		public void SetFloat(string prop, float value) => props[prop] = value;
		public void SetTextureOffset(string prop, Vector2 offset) => props[prop] = offset;
		public Vector2 GetTextureOffset(string prop) => props.TryGetValue(prop, out var v) ? (Vector2)v : Vector2.zero;
	}

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Sprite : Object
	{
		public Sprite(string name = "Sprite") { this.name = name; }
	}

	public class Font : Object { }

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public enum EventType { MouseDown, MouseUp, MouseDrag, Repaint, Layout }

	/// <summary>The GUI event that OnGUI is called for.</summary>
	public class Event
	{
		public static Event current;
		public EventType type;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static void Label(Rect position, string text) { }
	}
}
