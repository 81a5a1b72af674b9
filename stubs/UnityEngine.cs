// Stand-in for UnityEngine (Unity 4): only the members that src/ calls, and what the host needs to
// drive them. There is no renderer, physics or device: GUI calls are recorded for the host's
// `screen`, physics reports what the host sets, and sounds and the activity indicator are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public HideFlags hideFlags;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static void DestroyImmediate(Object o)
		{
			o.destroyed = true;
			Engine.objects.Remove(o as GameObject);
		}
	}

	public enum HideFlags { None = 0, HideAndDontSave = 13 }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			foreach (var t in types)
				AddComponent(t);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public void SetActive(bool value) { active = value; }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// Unity's serializer leaves each public GUIStyle field as a default style.
			foreach (var f in type.GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null))
				f.SetValue(c, new GUIStyle());
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		/// <summary>
		/// StartCoroutine returns nothing here. In Unity it returns a Coroutine, which can be
		/// yielded on or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Run(routine); }
	}

	public class ExecuteInEditModeAttribute : Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component { public Vector3 position; }

	public class Collider : Component { }

	public class Collision { public GameObject gameObject; }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		/// <summary>
		/// Every wheel reports the one rpm that the host sets. Unity simulates each wheel's rpm on
		/// its own.
		/// </summary>
		public float rpm { get { return Engine.wheelRpm; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public float drag;
		/// <summary>
		/// The velocity always points along z at the host's speed. In Unity it comes from the
		/// physics simulation and can point any way.
		/// </summary>
		public Vector3 velocity { get { return new Vector3(0, 0, Engine.speed); } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float pitch = 1;
		public void PlayOneShot(AudioClip clip)
		{
			if (!AudioListener.pause)
				Engine.Print("sound " + clip.name);
		}
	}

	public static class AudioListener { public static bool pause; }

	public class Texture : Object { }

	/// <summary>
	/// Width and height are ignored here. In Unity they give the texture its size.
	/// </summary>
	public class Texture2D : Texture { public Texture2D(int width, int height) { } }

	public class GUITexture : Component
	{
		public Texture texture;
		// Screen pixels from the bottom-left.
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Component
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public static class Resources
	{
		// Resources/NAME.png loads as a Texture2D, Resources/NAME.wav as an AudioClip.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object asset = File.Exists(file + ".png") ? new Texture2D(1, 1) : File.Exists(file + ".wav") ? new AudioClip() : null;
			if (asset)
				asset.name = path;
			return asset;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in memory, so they last for one run. Unity saves PlayerPrefs to disk
		/// between runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return prefs.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static Vector3 acceleration;
		// 1 while Escape goes down in this frame, 2 while it comes up.
		internal static int escape;
		/// <summary>
		/// Keys other than Escape never report down or up here, unlike Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape == 1; }
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && escape == 2; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is always 1280 by 720 here. Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Array.IndexOf(Engine.Levels, Engine.scene); } }
		// The scene loads at the end of the frame.
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.Levels[index]); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		/// <summary>
		/// The body is empty, so the style is ignored, unlike Unity.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Engine.Print("spinner on"); }
		public static void StopActivityIndicator() { Engine.Print("spinner off"); }
	}

	// Makes the class of stubs/ whose full name is the Java class name, and calls its methods by name.
	public class AndroidJavaObject
	{
		object java;

		public AndroidJavaObject(string className, params object[] args)
		{
			java = Activator.CreateInstance(typeof(AndroidJavaObject).Assembly.GetType(className, true), args);
		}

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)java.GetType().GetMethod(methodName).Invoke(java, args); }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		public static void Box(Rect position, string text) { Engine.Draw("box", text, null, position); }
		public static void Box(Rect position, string text, GUIStyle style) { Engine.Draw("box", text, style.normal.background, position); }
		public static void Label(Rect position, Texture image) { Engine.Draw("label", "", image, position); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("label", text, style.normal.background, position); }
		public static void DrawTexture(Rect position, Texture image) { Engine.Draw("texture", "", image, position); }

		// True when the frame's tap lies in the button; the first button that takes it uses it up.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Draw("button", text, style.normal.background, position);
			if (Engine.tap == null || !position.Contains(Engine.tap.Value))
				return false;
			Engine.tap = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The pivot is ignored and angles simply add up. Unity rotates the GUI matrix around the
		/// pivot point.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix.rotation += angle; }
	}

	// Holds only the rotation, in degrees, that GUIUtility.RotateAroundPivot gives GUI.matrix.
	public struct Matrix4x4 { public float rotation; }

	public class GUISkin : Object { public GUIStyle[] customStyles; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public class GUIStyleState { public Texture2D background; }

	public enum FontStyle { Normal, Bold }

	public enum TextAnchor { MiddleCenter = 4 }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

		// Unsigned, 0 to 180 degrees; a zero vector gives 90.
		public static float Angle(Vector2 from, Vector2 to)
		{
			float m = from.magnitude * to.magnitude;
			return m == 0 ? 90 : (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / m, -1, 1)) * 180 / Math.PI);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return "(" + Engine.F(x) + "," + Engine.F(y) + "," + Engine.F(width) + "," + Engine.F(height) + ")"; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static bool Approximately(float a, float b) { return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8); }
	}
}
