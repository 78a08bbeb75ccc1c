/*
 * Drives the menu level that program.start sets up through program.command strings such as "tap
 * Sound", "swipe left" and "wait 1.5", then checks the scene, textures, PlayerPrefs and host.log.
 * host keeps all engine state in statics, so parallel tests are turned off for the whole assembly
 * and each test's constructor calls program.start. find, texture, offset and go are internal
 * static, so fps and run reuse them through using static menu.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Level 0, built by the example host and played through its commands.
public class menu {
	public menu () {
		program.start();
	}

	internal static GameObject find (string name) {
		// Returns the first object with that name in creation order, or null; objects removed or
		// taken out by host.prefab are not in scene.
		return host.scene.Find(o => o.name == name);
	}
	internal static string texture (string name) {
		// Throws when no object has the name, so the test fails there.
		return find(name).renderer.material.mainTexture.name;
	}
	internal static Vector2 offset (string name) {
		// The offset picks a cell of a texture sheet; digit tiles and the sprite are read this
		// way.
		return find(name).renderer.material.GetTextureOffset("_MainTex");
	}
	internal static void go (params string[] commands) {
		foreach (string c in commands) program.command(c);
	}

	[Fact]
	public void start_shows_the_loading_bar_and_loads_level_1 () {
		go("tap Start");
		Assert.True(find("loading").active);
		Assert.False(find("menu").active);
		go("wait 0.02");
		float p = Object.FindObjectOfType<load>().p;
		// host adds 0.25 to a loading operation's progress each frame, and the bar is 480 × 0.6 ×
		// p, 72 wide.
		Assert.Equal(0.25f, p);
		Assert.Equal(480 * 0.6f * p, host.drawn.Find(d => d.texture.name == "lineBar").rect.width, 3);
		// Three more frames bring progress to 1, and host loads level 1 at the end of that step.
		go("wait 0.1");
		Assert.Contains("level 1", host.log);
		Assert.NotNull(find("sub"));
	}

	[Fact]
	public void the_quit_button_quits () {
		// The left swipe and 1.5 s of settling bring up the page holding Quit and More games.
		go("swipe left", "wait 1.5", "tap Quit");
		Assert.Contains("quit", host.log);
	}

	[Fact]
	public void more_games_opens_the_developer_page () {
		go("swipe left", "wait 1.5", "tap More games");
		Assert.Contains("open http://play.google.com/store/apps/developer?id=Room+710+games", host.log);
	}

	[Fact]
	public void sound_toggles_the_volume_and_its_texture () {
		go("tap Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("pass1", texture("Sound face"));
		Vector2 at = program.place("Sound").Value;
		// A press without release shows act1; release on the same spot turns the volume back to 1
		// and the face to pass.
		host.touch(at.x, at.y, TouchPhase.Began);
		host.step(0.02f);
		Assert.Equal("act1", texture("Sound face"));
		host.touch(at.x, at.y, TouchPhase.Ended);
		host.step(0.02f);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("pass", texture("Sound face"));
		AudioListener.volume = 0;
		// host.load leaves AudioListener.volume alone, so the rebuilt menu picks pass1 from the
		// volume of 0.
		host.load(0);
		go("wait 0.02");
		Assert.Equal("pass1", texture("Sound face"));
	}

	[Fact]
	public void the_rating_prompt_shows_past_5_starts_until_voted () {
		// PlayerPrefs outlive host.load; a count above 5 shows the prompt and resets the count to
		// 0.
		PlayerPrefs.SetInt("count", 6);
		host.load(0);
		go("wait 0.02");
		Assert.True(find("prompt").active);
		Assert.Equal(0, PlayerPrefs.GetInt("count"));
		go("tap Rate");
		Assert.Equal(1, PlayerPrefs.GetInt("voted"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=evronex.DeadCity3D", host.log);
		Assert.Null(find("prompt"));
		// Once voted is 1, a high count still resets but the prompt stays hidden.
		PlayerPrefs.SetInt("count", 6);
		host.load(0);
		go("wait 0.02");
		Assert.False(find("prompt").active);
		Assert.Equal(0, PlayerPrefs.GetInt("count"));
	}

	[Fact]
	public void close_removes_the_prompt () {
		PlayerPrefs.SetInt("count", 6);
		host.load(0);
		go("wait 0.02", "tap Close");
		Assert.Null(find("prompt"));
		Assert.DoesNotContain(host.log, l => l.StartsWith("open"));
	}

	[Fact]
	public void a_swipe_moves_one_page_within_the_ends () {
		// One page is 10 × 800 / 480 ≈ 16.67 world units.
		float shag = 10f * 800 / 480;
		go("swipe right", "wait 1.5");
		Assert.Equal(0, find("panel").transform.localPosition.x, 3);
		go("swipe left", "wait 1.5");
		Assert.Equal(-shag, find("panel").transform.localPosition.x, 3);
		go("swipe left", "wait 1.5");
		// A second left swipe on the last page stays put, and the slider returns to 0.
		Assert.Equal(-shag, find("panel").transform.localPosition.x, 3);
		Assert.Equal(0, find("slider").transform.position.x, 3);
		go("swipe right", "wait 1.5");
		Assert.Equal(0, find("panel").transform.localPosition.x, 3);
	}

	[Fact]
	public void a_left_swipe_over_several_narrow_pages_moves_on_by_each () {
		float shag = 10f * 800 / 480 / 5;
		find("page2").transform.localPosition = new Vector3(shag, 0, 0);
		// Pages a fifth as wide: with page2 one narrow width away and count 4, one left swipe
		// carries the panel three widths.
		find("slider").GetComponent<menuslider>().count = 4;
		go("swipe left", "wait 1.5");
		Assert.Equal(-3 * shag, find("panel").transform.localPosition.x, 3);
	}

	[Fact]
	public void a_short_drag_springs_back () {
		host.touch(400, 100, TouchPhase.Began);
		host.step(0.02f);
		host.touch(440, 100, TouchPhase.Moved);
		host.step(0.02f);
		// 40 of 800 pixels moves the slider 40 / 800 × 16.67 ≈ 0.83 units; too short to change
		// page, it springs back.
		Assert.Equal(40f / 800 * 10f * 800 / 480, find("slider").transform.position.x, 3);
		go("wait 1");
		Assert.Equal(0, find("slider").transform.position.x, 3);
		Assert.Equal(0, find("panel").transform.localPosition.x, 3);
	}

	[Fact]
	public void the_best_score_on_seven_tiles () {
		PlayerPrefs.SetInt("score", 42);
		go("wait 0.02");
		// best0 holds the last digit: 42 shows 2 on best0, 4 on best1 and a leading zero on best6.
		Assert.Equal(new Vector2(0.25f, 0), offset("best0"));
		Assert.Equal(new Vector2(0.75f, 0), offset("best1"));
		Assert.Equal(new Vector2(0.25f, -0.666f), offset("best6"));
		PlayerPrefs.SetInt("score", 123456789);
		// 123456789 has more digits than seven tiles, and every tile then shows the same cell.
		find("best").SendMessage("repeat");
		for (int i = 0; i < 7; i++) Assert.Equal(new Vector2(0, -0.666f), offset("best" + i));
	}

	[Fact]
	public void edges_follow_the_aspect () {
		go("wait 0.02");
		// Each position sits a fixed amount in from ±prop × 5, about ±8.33 here, so the edges move
		// with the aspect.
		float prop = 800f / 480;
		Assert.Equal(new Vector3(-prop * 5 + 2, -4, -5), find("q").transform.position);
		Assert.Equal(new Vector3(-prop * 5 + 2, -0.5f, -5), find("w").transform.position);
		Assert.Equal(new Vector3(prop * 5 - 0.4f, 3.4f, 0), find("f").transform.localPosition);
		Assert.Equal(new Vector3(prop * 5 - 0.4f, 3.4f, 4), find("t").transform.localPosition);
		Assert.Equal(new Vector3(-prop * 5, 0, 0), find("edge").transform.position);
	}

	[Fact]
	public void the_title_takes_the_system_language () {
		go("wait 0.02");
		Assert.Equal("title", texture("title"));
		Application.systemLanguage = SystemLanguage.Russian;
		host.load(0);
		go("wait 0.02");
		// A Russian system shows ch8 and removes the language object.
		Assert.Equal("ch8", texture("title"));
		Assert.Null(find("language"));
	}

	[Fact]
	public void one_music_object_through_level_loads () {
		go("wait 0.04");
		host.load(1);
		go("wait 0.04");
		host.load(0);
		go("wait 0.04");
		// After loads 0, 1, 0 the kept object survives, and the rebuilt menu adds no second one.
		GameObject music = Assert.Single(host.scene.FindAll(o => o.tag == "Respawn"));
		Assert.NotNull(music.GetComponent<dontme>());
	}

	[Fact]
	public void the_sprite_steps_through_four_frames () {
		go("wait 0.02");
		// The offsets walk a 2 by 2 sheet through four cells, one change within each 0.22 s, then
		// start over.
		Assert.Equal(new Vector2(0, 0.5f), offset("sprite"));
		go("wait 0.22");
		Assert.Equal(new Vector2(0.5f, 0.5f), offset("sprite"));
		go("wait 0.22");
		Assert.Equal(new Vector2(0, 0), offset("sprite"));
		go("wait 0.22");
		Assert.Equal(new Vector2(0.5f, 0), offset("sprite"));
		go("wait 0.22");
		Assert.Equal(new Vector2(0, 0.5f), offset("sprite"));
	}

	[Fact]
	public void the_clip_starts_within_its_length () {
		GameObject g = new GameObject("monster");
		Animation a = g.AddComponent<Animation>();
		a["viwe"].length = 2;
		g.AddComponent<delay>();
		go("wait 0.02");
		// Only a range is checked, since delay may start the clip anywhere in its 2 second length.
		Assert.InRange(a["viwe"].time, 0, 2);
		Assert.True(a.isPlaying);
	}
}
