// Stand-in for the Unity player that runs these scripts: scene loading, the frame loop (Awake,
// Start, Update, coroutines, OnGUI, messages found by name as Unity does), the frame's input and
// what the last frame drew. The host (example/) builds each scene through Build and feeds the
// input before each Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		// The build settings: scene names by build index.
		public static string[] Levels = new string[0];
		public static Action<string> Build;
		public static string scene;
		public static List<GameObject> objects = new List<GameObject>();
		// What OnGUI drew in the last frame, a line an element.
		public static List<string> gui = new List<string>();
		// A tap at GUI pixels from the top-left, seen by the next frame's OnGUI.
		public static Vector2? tap;
		// What the physics engine reports: the wheels' rpm and the car's speed in m/s.
		public static float wheelRpm, speed;
		internal static string pending;
		static int frame;
		static double clock;
		static Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();
		static List<Routine> routines = new List<Routine>();

		class Routine { public IEnumerator it; public int frame; public float at; }

		public static void Print(string line) { Out.WriteLine(line); }

		public static string F(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

		public static void Reset()
		{
			PlayerPrefs.DeleteAll();
			frame = 0;
			clock = 0;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			fingers.Clear();
			tap = null;
			Input.escape = 0;
			Input.acceleration = new Vector3(0, 0, 0);
			wheelRpm = speed = 0;
		}

		// Drops the scene's objects and coroutines, builds the new scene and wakes its scripts.
		public static void Load(string name)
		{
			objects.Clear();
			routines.Clear();
			pending = null;
			scene = name;
			Print("scene " + name);
			Build(name);
			foreach (var go in objects.ToArray())
				Send(go, "Awake");
		}

		public static void Finger(TouchPhase phase, float x, float y, int fingerId)
		{
			fingers[fingerId] = new Touch { phase = phase, position = new Vector2(x, y), fingerId = fingerId };
		}

		// Escape goes down in the next frame and up in the one after.
		public static void Escape() { Input.escape = 1; }

		public static void Frame()
		{
			frame++;
			Time.realtimeSinceStartup = frame / 60f;
			Time.deltaTime = Time.timeScale / 60f;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			Input.touches = fingers.Values.ToArray();
			var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live.Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in live)
				Call(b, "Update");
			foreach (var r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.at)
					Step(r);
			gui.Clear();
			foreach (var b in live)
				Call(b, "OnGUI");
			tap = null;
			Input.escape = Input.escape == 1 ? 2 : 0;
			foreach (var t in Input.touches)
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
					fingers.Remove(t.fingerId);
				else
					fingers[t.fingerId] = new Touch { phase = TouchPhase.Stationary, position = t.position, fingerId = t.fingerId };
			if (pending != null)
				Load(pending);
		}

		// Calls the method on each of the object's components that has it, as SendMessage does.
		public static void Send(GameObject go, string method, params object[] args)
		{
			foreach (var c in go.components.ToArray())
				Call(c, method, args);
		}

		static void Call(Component c, string method, params object[] args)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.Invoke(c, args) is IEnumerator routine)
				Run(routine);
		}

		// Runs a coroutine at once to its first yield; Frame steps it on.
		internal static void Run(IEnumerator routine) { Step(new Routine { it = routine }); }

		static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.it.MoveNext())
				return;
			r.frame = frame;
			r.at = r.it.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(r);
		}

		internal static void Draw(string kind, string text, Texture image, Rect position)
		{
			gui.Add(kind + " \"" + text + "\" " + (image ? image.name : "-") + " " + position
				+ (GUI.matrix.rotation != 0 ? " rot " + F(GUI.matrix.rotation) : ""));
		}
	}
}
