using System;
using System.Globalization;
using UnityEngine;

// The example host: does the engine's part for the two levels, at 50 frames a second on an 800x480
// phone screen, and plays them from commands typed one a line. What the stand-in records (levels
// loaded, addresses opened, Quit, errors) it prints as it happens.
public static class program {

	public static void Main () {
		start();
		string line;
		while (!host.log.Contains("quit") && (line = Console.ReadLine()) != null) command(line);
	}

	public static void start () {
		host.reset();
		Screen.width = 800;
		Screen.height = 480;
		host.level(0, levels.menu);
		host.level(1, levels.run);
		host.load(0);
	}

	public static void command (string line) {
		string[] words = line.Trim().Split(' ', 2);
		string what = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "tap":
			Vector2? at = place(what);
			if (at == null) {
				Console.WriteLine("nothing called " + what + " is on screen");
				break;
			}
			host.touch(at.Value.x, at.Value.y, TouchPhase.Began);
			frame();
			host.touch(at.Value.x, at.Value.y, TouchPhase.Ended);
			frame();
			break;
		case "swipe":
			// Half the screen, from the right quarter to the left one or back.
			float from = what == "left" ? 0.75f : 0.25f;
			float to = 1 - from;
			for (int i = 0; i <= 5; i++) {
				host.touch(Screen.width * (from + (to - from) * i / 5), Screen.height / 2, i == 0 ? TouchPhase.Began : i == 5 ? TouchPhase.Ended : TouchPhase.Moved);
				frame();
			}
			break;
		case "key":
			host.key(Enum.Parse<KeyCode>(what));
			frame();
			break;
		case "wait":
			for (int i = 0; i < Math.Round(float.Parse(what, CultureInfo.InvariantCulture) * 50); i++) frame();
			break;
		case "show":
			foreach (GameObject o in host.scene) {
				if (!o.activeInHierarchy || o.renderer == null) continue;
				Material m = o.renderer.material;
				Console.WriteLine(o.name + ": " + (m.mainTexture == null ? "none" : m.mainTexture.name) + " " + m.GetTextureOffset("_MainTex") + " " + m.color);
			}
			foreach (var d in host.drawn) Console.WriteLine("GUI " + d.texture.name + " " + d.rect);
			break;
		default:
			Console.WriteLine("commands: tap NAME, swipe left|right, key Escape, wait S, show");
			break;
		}
	}

	// Where the active object of that name is on screen, for the main camera.
	public static Vector2? place (string name) {
		GameObject g = host.scene.Find(o => o.name == name && o.activeInHierarchy);
		if (g == null) return null;
		Camera cam = Camera.main;
		Vector3 p = g.transform.position - cam.transform.position;
		return new Vector2((p.x / (cam.orthographicSize * Screen.width / Screen.height) + 1) * Screen.width / 2, (p.y / cam.orthographicSize + 1) * Screen.height / 2);
	}

	static void frame () {
		host.step(0.02f);
	}
}
