// The host's part: plays this build's scenes in the console. It makes each scene's objects and sets
// their fields as Unity's inspector would, and reads the player's input as commands, one a line
// (README.md lists them), until the input ends.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main() { Run(Console.In); }

	public static void Run(TextReader input)
	{
		Engine.Reset();
		Engine.Levels = new[] { "mainmenu", "1", "2", "3", "4", "5", "6", "levels" };
		Engine.Build = Build;
		Engine.Load("mainmenu");
		string line;
		while ((line = input.ReadLine()) != null)
		{
			var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0)
				continue;
			// Commands that break out of the switch run one frame; those that continue run none.
			switch (a[0])
			{
			case "scene":
				if (!Engine.Levels.Contains(a[1]))
				{
					Engine.Print("no scene " + a[1]);
					continue;
				}
				Engine.Load(a[1]);
				break;
			case "pref":
				if (a.Length == 2)
					Engine.Print(a[1] + " " + (PlayerPrefs.GetString(a[1]) != "" ? PlayerPrefs.GetString(a[1]) : PlayerPrefs.GetInt(a[1]).ToString()));
				else if (int.TryParse(a[2], out int number))
					PlayerPrefs.SetInt(a[1], number);
				else
					PlayerPrefs.SetString(a[1], a[2]);
				continue;
			case "wait":
				for (int frames = (int)Math.Round(Number(a[1]) * 60); frames > 0; frames--)
					Engine.Frame();
				continue;
			case "tap":
				Engine.tap = new Vector2(Number(a[1]), Number(a[2]));
				break;
			case "touch":
				var phase = a[1] == "began" ? TouchPhase.Began : a[1] == "moved" ? TouchPhase.Moved : TouchPhase.Ended;
				Engine.Finger(phase, Number(a[2]), Number(a[3]), a.Length > 4 ? int.Parse(a[4]) : 0);
				break;
			case "escape":
				Engine.Escape();
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(a[1]), 0, 0);
				continue;
			case "physics":
				Engine.wheelRpm = Number(a[1]);
				Engine.speed = Number(a[2]);
				continue;
			case "trigger":
			case "collide":
				var other = Engine.objects.FirstOrDefault(o => o.name == a[1]) ?? new GameObject(a[1]) { tag = a.Length > 2 ? a[2] : "Untagged" };
				object hit = a[0] == "trigger" ? new Collider { gameObject = other } : new Collision { gameObject = other };
				if (other.activeSelf)
					foreach (var go in Engine.objects.ToArray())
						Engine.Send(go, a[0] == "trigger" ? "OnTriggerEnter" : "OnCollisionEnter", hit);
				break;
			case "message":
				foreach (var go in Engine.objects.Where(o => o.name == a[1]).ToArray())
					Engine.Send(go, a[2]);
				break;
			case "screen":
				Show();
				continue;
			default:
				Engine.Print("unknown command: " + line);
				continue;
			}
			Engine.Frame();
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Build(string scene)
	{
		if (scene == "mainmenu")
			new GameObject("Ads", typeof(AdmobInterstitial), typeof(ChartBoost), typeof(HeyZap), typeof(LeadboltAd), typeof(ShowFps));
		else if (scene == "levels")
			new GameObject("Levels", typeof(AudioSource), typeof(LevelsScript));
		else
		{
			var car = new GameObject("Car", typeof(Rigidbody), typeof(AudioSource)).AddComponent<PlayerCar_Script>();
			car.FrontLeftWheel = new GameObject("FrontLeftWheel").AddComponent<WheelCollider>();
			car.FrontRightWheel = new GameObject("FrontRightWheel").AddComponent<WheelCollider>();
			car.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.12f, 0.82f };
			car.race = new GameObject("race").AddComponent<GUITexture>();
			car.brake = new GameObject("brake").AddComponent<GUITexture>();
			// Where the brake stays when TurnControl is unset.
			car.brake.pixelInset = new Rect(908.8f, 64.8f, 153.6f, 153.6f);
			// Styles 2-6, 11 and 12 are the pause, game-over and win panels and their buttons: blank
			// placeholders named for what they show stand in for their art.
			car.mySkin = new GUISkin { customStyles = new[] { null, null, "PausePanel", "Resume", "Restart", "Home", "GameOverPanel", null, null, null, null, "WinPanel", "Next" }
				.Select(art => new GUIStyle { normal = { background = art == null ? null : new Texture2D(1, 1) { name = art } } }).ToArray() };
			car.WinEffect1 = new GameObject("WinEffect1");
			car.CarDemage = new GameObject("CarDemage");
			car.BrakeLight = new GameObject("BrakeLight");
		}
	}

	// What is on screen: the last frame's GUI, the active objects and the components that show.
	static void Show()
	{
		foreach (var element in Engine.gui)
			Engine.Print(element);
		Engine.Print("active: " + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
		foreach (var go in Engine.objects)
		{
			var texture = go.GetComponent<GUITexture>();
			if (texture)
				Engine.Print("GUITexture " + go.name + " " + (texture.texture ? texture.texture.name : "-") + " " + texture.pixelInset);
			if (go.guiText)
				Engine.Print("GUIText " + go.name + " \"" + go.guiText.text + "\"");
			var wheel = go.GetComponent<WheelCollider>();
			if (wheel)
				Engine.Print("WheelCollider " + go.name + " steer " + Engine.F(wheel.steerAngle) + " motor " + Engine.F(wheel.motorTorque) + " brake " + Engine.F(wheel.brakeTorque));
			var source = go.GetComponent<AudioSource>();
			if (source)
				Engine.Print("AudioSource " + go.name + " pitch " + Engine.F(source.pitch));
		}
	}
}
