// Stand-in for the Unity engine (namespace UnityEngine): only the members that the scripts in src/
// call, plus the few a host needs to play Unity's part (set the screen, input and a click; read
// what was drawn and which scene was asked for). It renders nothing, plays no sound and loads no
// scene: it writes down what the scripts ask for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public Component GetComponent (string type)
		{
			return gameObject.components.Find (c => c.GetType ().Name == type);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine through at once; the host has no frames to spread it over.
		public void StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		// Like Unity's serializer, fills each public GUIStyle field left null with a new GUIStyle.
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			foreach (FieldInfo field in typeof(T).GetFields ())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue (component) == null)
					field.SetValue (component, new GUIStyle ());
			components.Add (component);
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public Vector3 up { get { return rotation * new Vector3 (0, 1, 0); } }

		// Turns in local space.
		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Degrees, applied as Unity does: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public static class Mathf
	{
		public static float Min (float a, float b)
		{
			return Math.Min (a, b);
		}

		public static float Clamp (float value, float min, float max)
		{
			// Math.Clamp throws ArgumentException when min is above max; Unity's Mathf.Clamp does
			// not throw.
			return Math.Clamp (value, min, max);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return string.Format ("(x:{0:F0}, y:{1:F0}, width:{2:F0}, height:{3:F0})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape }

	// The host sets what the player does in this frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName)
		{
			// An axis never set gives 0 here, unlike Unity, which throws an ArgumentException for
			// an axis not set up in its input settings.
			return axes.TryGetValue (axisName, out float value) ? value : 0;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width = 1200;
		public static int height = 720;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static int GetInt (string key)
		{
			return GetInt (key, 0);
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		/// <summary>
		/// Does nothing, unlike Unity, which writes the prefs to disk.
		/// </summary>
		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Resources
	{
		// Returns a texture when the art file stands in the output's Resources folder, else null.
		public static Object Load (string path)
		{
			if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Texture2D { name = path };
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// The scene asked for last: its name, or its build index.
		public static object levelAsked;

		public static void LoadLevel (string name)
		{
			Ask (name);
		}

		public static void LoadLevel (int index)
		{
			Ask (index);
		}

		static void Ask (object level)
		{
			levelAsked = level;
			Console.WriteLine ("LoadLevel: " + level);
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	// A device: there is no activity indicator to show.
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
		}
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// The seconds are ignored, so a routine yielding this under this StartCoroutine waits for
		/// nothing; in Unity it suspends the coroutine for that many seconds of scaled time.
		/// </summary>
		public WaitForSeconds (float seconds)
		{
		}
	}

	public static class GUI
	{
		public class Drawn
		{
			public Rect rect;
			public Texture texture;
			public GUIStyle style;
			public string text;
		}

		public static GUISkin skin;
		// Set by the host: where the player clicks in this frame, in GUI coordinates (y down).
		public static Vector2? click;
		// What was drawn, with each rect on the screen.
		public static readonly List<Drawn> drawn = new List<Drawn> ();
		static readonly Stack<Vector2> groups = new Stack<Vector2> ();

		static Rect OnScreen (Rect rect)
		{
			Vector2 offset = groups.Count > 0 ? groups.Peek () : new Vector2 ();
			return new Rect (rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
		}

		static Rect Draw (Rect rect, Texture texture, GUIStyle style, string text)
		{
			Rect screen = OnScreen (rect);
			drawn.Add (new Drawn { rect = screen, texture = texture, style = style, text = text });
			return screen;
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw (position, image, null, null);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Rect screen = Draw (position, null, style, text);
			return click.HasValue && screen.Contains (click.Value);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Draw (position, null, style, text);
		}

		public static void BeginGroup (Rect position)
		{
			Rect screen = OnScreen (position);
			groups.Push (new Vector2 (screen.x, screen.y));
		}

		public static void EndGroup ()
		{
			groups.Pop ();
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyleState hover = new GUIStyleState ();
		public GUIStyleState active = new GUIStyleState ();
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public bool loop;
		public float volume;
		public float pitch;
		public AudioClip clip;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}
