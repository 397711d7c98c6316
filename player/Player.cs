// The start: it does the host's part that Unity plays on a phone. It builds each scene and prefab that the scripts
// expect (Scenes.cs), registers them with the stand-in engine in stubs/UnityEngine, loads the first scene and runs
// frames, driven by typed commands, printing what the game does as it happens.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public partial class Player {
	readonly TextWriter output;

	// Builds and loads scene and runs its first frame.
	public Player(TextWriter output, string scene = "SplashScreen") {
		this.output = output;
		Host.Reset();
		Host.Print = output.WriteLine;
		Register();
		Host.Load(scene);
		Host.Frame();
	}

	public static void Main(string[] args) {
		Player player = new Player(Console.Out, args.Length > 0 ? args[0] : "SplashScreen");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			player.Run(line);
	}

	static float F(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public void Run(string command) {
		string[] a = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		try {
			switch (a[0]) {
			case "wait":
				for (int n = (int)Math.Round(F(a[1]) / Host.Step); n > 0; n--)
					Host.Frame();
				break;
			case "tap":
				Drag(F(a[1]), F(a[2]), F(a[1]), F(a[2]), 0);
				break;
			case "drag":
				Drag(F(a[1]), F(a[2]), F(a[3]), F(a[4]), 4);
				break;
			case "key":
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
				Host.Frame();
				break;
			case "tilt":
				Host.Tilt(F(a[1]));
				break;
			case "look":
				Look();
				break;
			default:
				output.WriteLine("unknown command: " + command);
				break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			output.WriteLine("bad command: " + command);
		}
	}

	// Presses at the first point for a frame, moves to the second over steps frames and releases there.
	void Drag(float x1, float y1, float x2, float y2, int steps) {
		Host.Mouse(x1, y1, true);
		Host.Frame();
		for (int i = 1; i <= steps; i++) {
			Host.Mouse(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, true);
			Host.Frame();
		}
		Host.Mouse(x2, y2, false);
		Host.Frame();
	}

	// The scene and its time, what the GUI drew on the last frame, and each object on screen that has a renderer or a
	// collider, with the GUI point to tap it.
	void Look() {
		output.WriteLine("scene " + Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s");
		foreach (string d in Host.Drawn)
			output.WriteLine("  " + d);
		Camera cam = Camera.main;
		foreach (GameObject g in Host.SceneObjects()) {
			Renderer r = g.GetComponent<Renderer>();
			Vector2? p = Host.ScreenPoint(cam, g.transform.position);
			if (!g.activeInHierarchy || p == null || r == null && g.GetComponent<Collider>() == null)
				continue;
			string line = "  " + g.name + " at " + p.Value.x.ToString("0") + "," + p.Value.y.ToString("0");
			if (r != null && r.material != null) {
				line += " material " + r.material.name;
				if (r.material.mainTexture != null)
					line += " texture " + r.material.mainTexture.name;
				if (r.material.color.a < 1)
					line += " alpha " + r.material.color.a.ToString("0.###");
			}
			Animation a = g.GetComponent<Animation>();
			if (a != null && a.enabled && a.isPlaying)
				line += " playing";
			MeshFilter m = g.GetComponent<MeshFilter>();
			if (m != null && m.mesh != null)
				line += " mesh " + m.mesh.name;
			output.WriteLine(line);
		}
	}
}
