/*
 * Builds the menu and run levels as object trees in code and wires the scripts' fields to them.
 * Every object comes from thing, which names it and places it at a local position under an
 * optional parent. shown adds a Renderer with a blank texture, knob adds a collider, a button
 * script and a textured child, and digits lays out seven tiles. Objects that should start hidden
 * are switched off with SetActiveRecursively only after their children exist, because that call
 * reaches only children already attached. prompt hands back its Close and Rate buttons so that run
 * can point other buttons at them.
 */
using UnityEngine;

// The two levels, built in code as the engine's scenes would hold them: objects, scripts and the
// fields the inspector would set. Textures are blank placeholders named after their field.
public static class levels {

	//Главное меню (уровень 0).
	public static void menu () {
		// The camera keeps the default orthographicSize of 5, so the view is 10 units high and 10
		// * 800 / 480 ≈ 16.67 units wide on the 800x480 screen. That places page2 exactly one
		// screen to the right of page1.
		float shag = 10f * Screen.width / Screen.height;  //Ширина страницы: ширина экрана.
		GameObject camera = thing("camera", null, 0, 0, -10);
		// Camera.main finds the camera by this tag. ScreenPointToRay and the example host's screen
		// placement both go through it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		menucamera mc = camera.AddComponent<menucamera>();
		GameObject menu = thing("menu", null, 0, 0, 0);
		GameObject slider = thing("slider", menu, 0, 0, 0);
		GameObject panel = thing("panel", slider, 0, 0, 0);
		menuslider ms = slider.AddComponent<menuslider>();
		ms.cam = camera;
		ms.obj1 = thing("page1", panel, 0, 0, 0);
		ms.obj2 = thing("page2", panel, shag, 0, 0);
		ms.pan = panel;
		ms.count = 2;
		mc.state = 2;
		mc.container = slider;
		mc.q = thing("q", null, 0, 0, 0);
		mc.w = thing("w", null, 0, 0, 0);
		mc.f = thing("f", camera, 0, 0, 0);
		mc.t = thing("t", camera, 0, 0, 0);
		// The prompt is built hidden in each level; here only its root is kept, in mc.e.
		mc.e = prompt(out button close, out button rate);

		button start = knob("Start", panel, 0, 1.5f, 0, 1);
		start.tag = menu;
		start.tag1 = shown("loading", null, 0, 0, -1, "loading");
		// The loading screen has no children, so clearing active on its root is enough to hide it.
		start.tag1.active = false;
		load loader = thing("loader", null, 0, 0, 0).AddComponent<load>();
		loader.backgroundBar = tex("backgroundBar");
		loader.lineBar = tex("lineBar");
		start.tag2 = loader.gameObject;
		knob("Sound", panel, 0, -1.5f, 0, 4);
		knob("More games", panel, shag, 1.5f, 0, 3);
		knob("Quit", panel, shag, -1.5f, 0, 2);
		// This is a child of panel, so it moves with the pages when the panel slides.
		highscore best = thing("best", panel, -4, 4, 0).AddComponent<highscore>();
		best.ch = digits("best", best.gameObject);

		Languge language = thing("language", null, 0, 0, 0).AddComponent<Languge>();
		language.gb = new GameObject[] { shown("title", menu, 0, 3.5f, 0, "title") };
		language.ch = new Texture2D[15];
		// One texture for each of the 15 slots, named ch0 to ch14.
		for (int i = 0; i < 15; i++) language.ch[i] = tex("ch" + i);
		GameObject music = thing("music", null, 0, 0, 0);
		music.tag = "Respawn";
		music.AddComponent<AudioSource>();
		music.AddComponent<dontme>();
		host.prefab(music);
		thing("placer", null, 0, 0, 0).AddComponent<placer>().muz = music;
		thing("edge", null, 0, 0, 0).AddComponent<offset>();
		shown("sprite", null, 6, -4, 0, "sprite").AddComponent<sprite>();
	}

	//Забег (уровень 1).
	public static void run () {
		GameObject camera = thing("camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject vote = prompt(out button close, out button rate);
		camera.AddComponent<menucamera>().e = vote;

		GameObject qwer = thing("qwer", null, 0, 0, 0);
		qwer.tag = "qwer";
		Score score = thing("score", qwer, 6, 4, 0).AddComponent<Score>();
		score.ch = digits("score", score.gameObject);
		GameObject finish = thing("finish", null, 0, 0, 0);
		finish.tag = "Finish";
		button pause = knob("Pause", finish, -7, 4, 0, 11);
		pause.tag1 = score.gameObject;

		GameObject countdown = thing("countdown", null, 0, 0, 0);
		timer tm = countdown.AddComponent<timer>();
		tm.q2 = shown("q2", countdown, 0, 0, 9, "q2");
		tm.q3 = shown("q3", countdown, 0, 0, 9, "q3");
		tm.q4 = shown("q4", countdown, 0, 0, 9, "q4");
		// The order matters: first everything under countdown is switched off, then the root alone
		// is switched back on. This leaves q2, q3 and q4 hidden under an active parent. In the
		// reverse order, all four would end up hidden.
		countdown.SetActiveRecursively(false);
		countdown.active = true;
		host.prefab(countdown);
		GameObject pausemenu = shown("pausemenu", null, 0, 0, -1, "fon");
		button resume = knob("Resume", pausemenu, -2, 0, 0, 9);
		resume.tag1 = countdown;
		resume.tag = pausemenu;
		knob("Menu", pausemenu, 2, 0, 0, 10);
		// This runs after Resume and Menu are attached, so the whole pause menu starts hidden.
		pausemenu.SetActiveRecursively(false);
		pause.tag2 = pausemenu;
		pause.gameObject.SetActiveRecursively(false);

		GameObject gameover = shown("gameover", null, 0, 0, -1, "gameover");
		highscore best = thing("best", gameover, 3, 1, 0).AddComponent<highscore>();
		best.ch = digits("best", best.gameObject);
		Score1 final = thing("final", gameover, 3, 2.5f, 0).AddComponent<Score1>();
		final.ch = digits("final", final.gameObject);
		final.scr = best.gameObject;
		button menu = knob("Menu", gameover, -2, -2, 0, 7);
		button restart = knob("Restart", gameover, 2, -2, 0, 8);
		// Both game-over buttons share the same prompt and the same Close and Rate objects.
		foreach (button b in new button[] { menu, restart }) {
			b.tag = vote;
			b.tag1 = close.gameObject;
			b.tag2 = rate.gameObject;
		}
		// Each button holds the other one in tag0.
		menu.tag0 = restart.gameObject;
		restart.tag0 = menu.gameObject;
		// This comes after every child has been added, so the whole game-over screen starts
		// hidden.
		gameover.SetActiveRecursively(false);

		GameObject wreck = shown("wreck", null, 0, 0, 0, "wreck");
		wreck.AddComponent<Rigidbody>();
		host.prefab(wreck);
		GameObject ship = shown("sub", null, 0, 0, 5, "sub");
		GameObject body = thing("body", ship, 0, 0, 0);
		body.AddComponent<BoxCollider>();
		body.AddComponent<hiter>().parent = ship;
		sub s = ship.AddComponent<sub>();
		// The scenery pieces are turned round, so their right is the world's left.
		s.plant = new GameObject[] { shown("trava1", null, 0, -4, 6, "trava"), shown("trava2", null, 8, -4, 6, "trava") };
		foreach (GameObject piece in s.plant) {
			piece.transform.rotation = Quaternion.Euler(0, 180, 0);
			piece.AddComponent<trava>();
		}
		s.score = score.gameObject;
		s.reboot = gameover;
		s.destr = wreck;
		s.score2 = final.gameObject;
		s.pausemenu = pausemenu;
		s.pause = pause.gameObject;
		// x = -12 lies beyond the view's left edge at about -8.33 (5 * 800 / 480), so the rock
		// starts off screen.
		shown("rock", null, -12, 0, 5, "rock").AddComponent<BoxCollider>().isTrigger = true;
		GameObject start = shown("starter", null, 0, 0, -3, "starter");
		// A 20 by 12 box covers the full 16.67 by 10 view. At z = -3 it is nearer the camera, at z
		// = -10, than the objects at z = 0 and beyond.
		start.AddComponent<BoxCollider>().size = new Vector3(20, 12, 1);
		start.AddComponent<starter>().pause = pause.gameObject;
	}

	//Вопрос про оценивание, скрытый: Close и Rate.
	static GameObject prompt (out button close, out button rate) {
		GameObject vote = shown("prompt", null, 0, 0, -2, "prompt");
		close = knob("Close", vote, -2, -2, 0, 5);
		close.tag = vote;
		rate = knob("Rate", vote, 2, -2, 0, 6);
		rate.tag = vote;
		// This is called after Close and Rate exist, so they are hidden along with the prompt.
		vote.SetActiveRecursively(false);
		return vote;
	}

	static Texture2D tex (string name) {
		// Only the name is set, and the example host's show command prints that name.
		return new Texture2D { name = name };
	}

	static GameObject thing (string name, GameObject parent, float x, float y, float z) {
		GameObject g = new GameObject(name);
		// The parent is set before the position. The parent setter keeps the world position, so
		// setting localPosition afterwards makes (x, y, z) relative to the parent.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject shown (string name, GameObject parent, float x, float y, float z, string texture) {
		GameObject g = thing(name, parent, x, y, z);
		g.AddComponent<Renderer>().material.mainTexture = tex(texture);
		return g;
	}

	// A button as button.cs expects it: a collider with the script, and a child whose texture changes.
	static button knob (string name, GameObject parent, float x, float y, float z, int clas) {
		GameObject g = thing(name, parent, x, y, z);
		// Each button gets a 3 by 1.5 by 0.5 box to be hit by taps.
		g.AddComponent<BoxCollider>().size = new Vector3(3, 1.5f, 0.5f);
		button b = g.AddComponent<button>();
		b.clas = clas;
		b.child = shown(name + " face", g, 0, 0, 0, "pass");
		// pass is the face's own starting texture; act, pass1 and act1 are fresh blank textures.
		b.pass = b.child.renderer.material.mainTexture;
		b.act = tex("act");
		b.pass1 = tex("pass1");
		b.act1 = tex("act1");
		return b;
	}

	// Seven digit tiles of a 4x3 sheet, the ones digit first.
	static GameObject[] digits (string name, GameObject parent) {
		GameObject[] ch = new GameObject[7];
		// Tile i sits at x = -0.5 * i, so the ones tile is at 0 and the seventh tile is at -3,
		// running leftward.
		for (int i = 0; i < 7; i++) ch[i] = shown(name + i, parent, -0.5f * i, 0, 0, "digits");
		return ch;
	}
}
