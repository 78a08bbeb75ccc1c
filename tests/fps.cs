/*
 * Runs the first-person scripts through host frames of 0.02 seconds and checks what they draw,
 * damage, move and load. The constructor resets the static engine and registers levels 0 and 1 as
 * empty builders, so a load only clears unkept root objects and logs its number. It then builds
 * the arrangement and steps once. Each test feeds damage, clicks, keys or axes, steps, and
 * compares health, positions, time scale, drawn textures and host.log.
 */
using UnityEngine;
using Xunit;
using static menu;

// The first-person scripts, on a small arrangement made as the engine would hold it: a defended
// object (tagged Respawn), the player with its camera, a gun with its flash, and Finish.
public class fps {
	GameObject player;
	GameObject cam;
	GameObject flash;
	/// <summary>
	/// guard is the destructor on the defended object and life is the player's; tests read their
	/// health, flags and textures.
	/// </summary>
	destructor guard;
	destructor life;
	gun weapon;

	public fps () {
		host.reset();
		host.level(0, () => { });
		host.level(1, () => { });
		build();
	}

	void build () {
		GameObject home = new GameObject("base");
		home.tag = "Respawn";
		home.transform.position = new Vector3(50, 0, 0);
		guard = dress(home.AddComponent<destructor>());
		guard.healthy = home;
		player = new GameObject("player");
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<joystick>();
		player.AddComponent<look>();
		life = dress(player.AddComponent<destructor>());
		life.regen = true;
		life.pause = new GameObject("lose");
		// Taken out of the scene, so find sees only the copy named lose(Clone) that a death makes.
		host.prefab(life.pause);
		guard.player = player;
		cam = new GameObject("cam");
		cam.tag = "MainCamera";
		cam.transform.parent = player.transform;
		weapon = new GameObject("gun").AddComponent<gun>();
		weapon.pax = weapon.gameObject.AddComponent<AudioSource>();
		weapon.cam = cam.transform;
		weapon.q = -1;
		weapon.sparkles = new GameObject("sparkles");
		flash = new GameObject("flash");
		flash.tag = "flash";
		weapon.bah = new GameObject("bah");
		weapon.bah.AddComponent<blink>().flash = flash;
		new GameObject("finish").tag = "Finish";
		// One frame, so every script has run Start and OnGUI has drawn before a test makes its
		// first check.
		step();
	}

	// Textures named after their fields.
	static T dress<T> (T script) {
		// GetFields returns public fields only; each gets a fresh texture, and drawn matches
		// textures by reference.
		foreach (var f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D { name = f.Name });
		}
		return script;
	}
	static void step () {
		host.step(0.02f);
	}
	static void wait (float seconds) {
		// Rounds to whole frames: wait(6.4f) is 320 steps and wait(0.1f) is 5.
		for (int i = 0; i < Mathf.Round(seconds / 0.02f); i++) step();
	}
	static bool drawn (Texture2D texture, float x, float y, float width, float height) {
		// Sums the differences of the four rect values and accepts below 0.01, which absorbs float
		// error in products like 480 * 0.076f.
		return host.drawn.Exists(d => d.texture == texture && Mathf.Abs(d.rect.x - x) + Mathf.Abs(d.rect.y - y) + Mathf.Abs(d.rect.width - width) + Mathf.Abs(d.rect.height - height) < 0.01f);
	}

	[Fact]
	public void the_health_bar_and_regeneration () {
		Assert.True(drawn(life.bar1, 480 * 0.076f, 480 * 0.108f, 480 * 0.236f, 480 * 0.034f));
		Assert.True(drawn(life.pricel, 352, 192, 96, 96));
		// 50 of 100 halves bar1's width on the next frame's draw.
		player.SendMessage("ApplyDamage", 50f);
		step();
		Assert.True(drawn(life.bar1, 480 * 0.076f, 480 * 0.108f, 480 * 0.236f / 2, 480 * 0.034f));
		// From 50, this wait reaches 55, and the next 3 seconds add 7.5, so regeneration runs at
		// 2.5 per second.
		wait(6.4f);
		Assert.Equal(55, life.health);
		wait(3);
		Assert.Equal(62.5f, life.health);
	}

	[Fact]
	public void regeneration_caps_at_100_and_starts_over_after_damage () {
		player.SendMessage("ApplyDamage", 1f);
		wait(6.4f);
		// 99 regenerates but stops at 100.
		Assert.Equal(100, life.health);
		wait(3.1f);
		// The hit leaves 90, and six seconds later only 95, the same +5 the first test sees, so
		// the wait before regeneration restarts at this hit.
		player.SendMessage("ApplyDamage", 10f);
		wait(6);
		Assert.Equal(95, life.health);
	}

	[Fact]
	public void the_player_dies_below_0 () {
		// The player's own destructor is found first; the one removed is the other.
		host.scene.Remove(guard.gameObject);
		host.scene.Add(guard.gameObject);
		player.SendMessage("ApplyDamage", 200f);
		// host removes objects in doomed only after OnGUI, so the checks come after a full step.
		step();
		Assert.Null(player.GetComponent<look>());
		Assert.Null(player.GetComponent<joystick>());
		Assert.Null(player.GetComponent<CharacterController>());
		Assert.Null(guard.gameObject.GetComponent<destructor>());
		Assert.Null(find("finish"));
		Assert.Null(find("flash"));
		Assert.Null(weapon.gameObject.GetComponent<gun>());
		// The gun script goes but its object stays, now with a BoxCollider, and its AudioSource is
		// muted.
		Assert.NotNull(weapon.gameObject.GetComponent<BoxCollider>());
		Assert.True(weapon.pax.mute);
		Assert.Equal(2, cam.GetComponent<CapsuleCollider>().height);
		Assert.NotNull(find("lose(Clone)"));
		Vector3 turn = cam.transform.eulerAngles;
		// The camera keeps turning on the frames after death.
		step();
		Assert.NotEqual(turn, cam.transform.eulerAngles);
		Assert.True(drawn(life.bar2, 0, 0, 800, 480));
		wait(4.8f);
		// Level 1 loads between 4.8 and 5.1 seconds after death: 240 steps do not reach it, and 15
		// more do.
		Assert.DoesNotContain("level 1", host.log);
		wait(0.3f);
		Assert.Contains("level 1", host.log);
	}

	[Fact]
	public void the_defended_object_falls_and_the_game_is_lost () {
		// 0.12 and 0.3 of 480 in from the right edge of 800 gives x 598.4; the bar is 144 wide and
		// 24 high.
		Assert.True(drawn(guard.bar, 800 - 480 * 0.12f - 480 * 0.3f, 48, 144, 24));
		guard.dead = new GameObject("ruin");
		host.prefab(guard.dead);
		guard.gameObject.SendMessage("ApplyDamage", 200f);
		step();
		Assert.NotNull(find("ruin(Clone)"));
		Assert.Null(find("base"));
		// The player's destructor learns of the loss through end2 in the same step.
		Assert.True(life.end2);
		step();
		// bar3 is 288 wide, centred on x 400.
		Assert.True(drawn(life.bar3, 400 - 144, 192, 288, 96));
		wait(5.1f);
		Assert.Contains("level 0", host.log);
	}

	[Fact]
	public void pause_and_play_not_in_the_same_frame_as_Escape () {
		// host clears clicked after each step, so a click acts in one frame only.
		host.click(760, 60);
		step();
		Assert.Equal(0, Time.timeScale);
		Assert.False(player.GetComponent<joystick>().youcan);
		// fon is centred vertically: 168 + 144 / 2 = 240, half of 480.
		Assert.True(drawn(guard.fon, 400 - 144, 168, 288, 144));
		host.click(470, 270);
		step();
		Assert.Equal(1, Time.timeScale);
		Assert.True(player.GetComponent<joystick>().youcan);
		// Escape and a play click in the same frame: Escape pauses and the click does not resume,
		// so play needs the click on the next frame.
		host.key(KeyCode.Escape);
		host.click(470, 270);
		step();
		Assert.Equal(0, Time.timeScale);
		host.click(470, 270);
		step();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void restart_and_menu_from_the_pause () {
		host.key(KeyCode.Escape);
		step();
		host.click(380, 270);
		step();
		Assert.Contains("level 1", host.log);
		// The level 1 load ran the empty builder, which removed every unkept root object, so the
		// arrangement is built again.
		build();
		host.key(KeyCode.Escape);
		step();
		host.click(290, 270);
		step();
		Assert.Contains("level 0", host.log);
		// Leaving for the menu puts the time scale back from the pause's 0 to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void the_pause_menu_object_pauses_until_play () {
		// The new pausemenu pauses once its Start runs in the next step; play removes it.
		dress(new GameObject("pausemenu").AddComponent<pausemenu>());
		step();
		Assert.Equal(0, Time.timeScale);
		Assert.False(player.GetComponent<joystick>().youcan);
		host.click(470, 270);
		step();
		Assert.Equal(1, Time.timeScale);
		Assert.True(player.GetComponent<joystick>().youcan);
		Assert.Null(find("pausemenu"));
	}

	[Fact]
	public void the_gun_shoots_spins_sounds_and_blinks () {
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(0, 0, 10);
		// The 2 by 2 by 2 box spans z 9 to 11, ahead of the camera at the origin.
		target.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		destructor hurt = dress(target.AddComponent<destructor>());
		float spin = weapon.transform.eulerAngles.y;
		step();
		// One step of 0.02 s takes 0.04, so a hit deals 2 health per second.
		Assert.Equal(99.96f, hurt.health, 4);
		// 7.2 degrees per 0.02 s step is a full turn each second.
		Assert.Equal(spin + 7.2f, weapon.transform.eulerAngles.y, 2);
		Assert.Equal(0.4f, weapon.pax.volume);
		// Sparkles sit on the box's near face, z 10 - 1 = 9, and point back along -z.
		Assert.Equal(new Vector3(0, 0, 9), weapon.sparkles.transform.position);
		Assert.Equal(-1, weapon.sparkles.transform.TransformDirection(Vector3.forward).z, 4);
		weapon.q = 0;
		step();
		Assert.Equal(99.96f, hurt.health, 4);
		wait(0.1f);
		// The flash blinks: off by 0.1 s, on again by 0.22 s, and off for good once shooting
		// stops.
		Assert.False(flash.active);
		wait(0.12f);
		Assert.True(flash.active);
		weapon.shooting = false;
		wait(0.3f);
		Assert.False(flash.active);
		Assert.Equal(0, weapon.pax.volume);
	}

	[Fact]
	public void the_enemy_gun_falls_off_with_distance_past_1 () {
		GameObject enemy = new GameObject("enemy");
		enemy.transform.position = new Vector3(0, 0, 20);
		enemy.AddComponent<gun_ai>().player = player;
		enemy.GetComponent<gun_ai>().q = -1;
		step();
		// At 20 units one step takes 20 / 19.5 × 0.02, about 0.0205.
		Assert.Equal(100 - 20 / 19.5f * 0.02f, life.health, 4);
		enemy.transform.position = new Vector3(0, 3, 0.2f);
		step();
		// From (0, 3, 0.2) the full 20 per second applies, 0.4 in this step.
		Assert.Equal(100 - 20 / 19.5f * 0.02f - 20 * 0.02f, life.health, 4);
	}

	[Fact]
	public void the_enemy_moves_by_distance_and_stays_above_the_player () {
		Monstr m = new GameObject("monstr").AddComponent<Monstr>();
		m.player = player.transform;
		m.monstr = new GameObject("model").transform;
		m.transform.position = new Vector3(0, 20, 20);
		step();
		// From √800 ≈ 28.28 one step closes 0.2, 10 per second; from √1800 ≈ 42.43 it closes 0.6,
		// 30 per second.
		Assert.Equal(System.MathF.Sqrt(800) - 0.2f, Vector3.Distance(m.transform.position, Vector3.zero), 3);
		m.transform.position = new Vector3(0, 30, 30);
		step();
		Assert.Equal(System.MathF.Sqrt(1800) - 0.6f, Vector3.Distance(m.transform.position, Vector3.zero), 3);
		m.transform.position = new Vector3(0, 60, 80);
		step();
		// From (0, 60, 80) y drops 0.2 and z 0.6, so the axes do not move in proportion.
		Assert.Equal(59.8f, m.transform.position.y, 3);
		Assert.Equal(79.4f, m.transform.position.z, 3);
		m.transform.position = new Vector3(0, 18, 10);
		step();
		// At y 18 the step leaves y unchanged.
		Assert.Equal(18, m.transform.position.y);
	}

	[Fact]
	public void the_death_plane_deals_1000 () {
		GameObject plane = new GameObject("plane");
		plane.transform.position = new Vector3(0, -50, 0);
		// host's physics reports an overlap only when at least one collider is a trigger.
		plane.AddComponent<BoxCollider>().isTrigger = true;
		plane.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		plane.AddComponent<deathplane>();
		GameObject faller = new GameObject("faller");
		faller.transform.position = new Vector3(0, -40, 0);
		faller.AddComponent<BoxCollider>();
		destructor fall = dress(faller.AddComponent<destructor>());
		fall.healthy = faller;
		fall.player = player;
		step();
		// At y -40 the faller does not reach the plane.
		Assert.Equal(100, fall.health);
		faller.transform.position = new Vector3(0, -50, 0);
		step();
		// Overlapping now: host sends OnTriggerEnter to both objects once, when the overlap
		// begins, so 100 - 1000 = -900.
		Assert.Equal(-900, fall.health);
	}

	[Fact]
	public void the_joystick_moves_the_player_while_youcan () {
		host.axis("Vertical", 1);
		step();
		// A Vertical axis of 1 moves the player 0.12 in one 0.02 s step, 6 units per second.
		Assert.Equal(0.12f, player.transform.position.z, 4);
		player.GetComponent<joystick>().youcan = false;
		wait(0.2f);
		Assert.Equal(0.12f, player.transform.position.z, 4);
	}

	[Fact]
	public void look_turns_the_view () {
		host.axis("Mouse X", 2);
		host.axis("Mouse Y", 1);
		step();
		// Mouse X of 2 turns the yaw 10 degrees; Mouse Y of 1 pitches to 355, which is -5 wrapped
		// into 0 to 360.
		Assert.Equal(10, player.transform.eulerAngles.y, 3);
		Assert.Equal(355, player.transform.eulerAngles.x, 3);
	}
}
