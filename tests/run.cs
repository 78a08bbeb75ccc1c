/*
 * Plays the run level through program commands. The constructor starts the program, loads level 1,
 * steps once so Start runs, and clears host.log so log checks see only what the test causes. begin
 * taps the starter that sets time running; crash also waits six seconds so the sub reaches the
 * rock. Tests cover buttons, scores, scenery, the crash, the pause with its countdown, and the
 * rating prompt.
 */
using UnityEngine;
using Xunit;
using static menu;

// Level 1, built by the example host and played through its commands.
public class run {
	public run () {
		program.start();
		host.load(1);
		go("wait 0.02");
		host.log.Clear();
	}

	static void begin () {
		go("tap starter");
	}
	// The sub meets the rock about 11 units to the left.
	static void crash () {
		begin();
		// At 2 units per second the sub covers the 11 units in about 5.5 s.
		go("wait 6");
	}

	[Fact]
	public void press_release_elsewhere_and_the_right_button_cancel () {
		begin();
		Vector2 at = program.place("Pause").Value;
		host.touch(at.x, at.y, TouchPhase.Began);
		host.step(0.02f);
		Assert.Equal("act", texture("Pause face"));
		// Releasing elsewhere restores pass without pausing.
		host.touch(10, 10, TouchPhase.Ended);
		host.step(0.02f);
		Assert.Equal("pass", texture("Pause face"));
		// In the editor the mouse drives the button: left down presses, adding the right button
		// cancels, and the final release leaves time at 1.
		Application.isEditor = true;
		host.mouse(at.x, at.y, true, false);
		host.step(0.02f);
		Assert.Equal("act", texture("Pause face"));
		host.mouse(at.x, at.y, true, true);
		host.step(0.02f);
		Assert.Equal("pass", texture("Pause face"));
		host.mouse(at.x, at.y, false, false);
		host.step(0.02f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void a_button_of_another_class_turns_yellow () {
		begin();
		// With clas 12 and a Renderer added, the tap tints the material yellow.
		find("Pause").GetComponent<button>().clas = 12;
		find("Pause").AddComponent<Renderer>();
		go("tap Pause");
		Assert.Equal(Color.yellow, find("Pause").renderer.material.color);
	}

	[Fact]
	public void the_starter_tap_sets_time_running () {
		Assert.Equal(0, Time.timeScale);
		Assert.False(find("Pause").activeInHierarchy);
		begin();
		Assert.Equal(1, Time.timeScale);
		Assert.True(find("Pause").activeInHierarchy);
		Assert.Null(find("starter"));
	}

	[Fact]
	public void the_running_score_shows_the_distance () {
		begin();
		// Three seconds take the sub about 6 units left, shown as 6 on score0 and 0 on score1.
		go("wait 3");
		Assert.Equal(6, Mathf.Round(-find("sub").transform.position.x));
		Assert.Equal(new Vector2(0.25f, -0.333f), offset("score0"));
		Assert.Equal(new Vector2(0.25f, -0.666f), offset("score1"));
	}

	[Fact]
	public void scenery_moves_wraps_and_stops () {
		begin();
		trava piece = find("trava1").GetComponent<trava>();
		float x = piece.transform.localPosition.x;
		go("wait 1");
		Assert.Equal(x - piece.speed, piece.transform.localPosition.x, 1);
		// Just inside -prop - 1 - e, one step carries the piece past and it wraps to +prop + 1 +
		// e.
		piece.transform.localPosition = new Vector3(-piece.prop - 1 - piece.e + 0.01f, -4, 6);
		go("wait 0.02");
		Assert.Equal(new Vector3(piece.prop + 1 + piece.e, -4, 6), piece.transform.localPosition);
		piece.gameObject.SendMessage("stop", 1);
		go("wait 1");
		Assert.Equal(piece.prop + 1 + piece.e, piece.transform.localPosition.x);
	}

	[Fact]
	public void a_crash_ends_the_run () {
		crash();
		Assert.True(find("gameover").active);
		// One wreck, moving at -2 along x, the sub's pace, through host's rigidbody step.
		GameObject wreck = Assert.Single(host.scene.FindAll(o => o.name == "wreck(Clone)"));
		Assert.Equal(new Vector3(-2, 0, 0), wreck.rigidbody.velocity);
		Assert.Equal(1, PlayerPrefs.GetInt("played"));
		Assert.Equal(0, find("trava1").GetComponent<trava>().speed);
		Assert.Equal(0, find("trava2").GetComponent<trava>().speed);
		Assert.Equal(1, Time.timeScale);
		foreach (string gone in new string[] { "sub", "score", "Pause", "pausemenu" }) Assert.Null(find(gone));
		// host logs exceptions from script methods and routines as error lines, so none means no
		// script threw.
		Assert.DoesNotContain(host.log, l => l.StartsWith("error"));
	}

	[Fact]
	public void a_second_hit_spawns_no_second_wreck () {
		begin();
		find("sub").SendMessage("hit", 1);
		// Two hits in one frame still make one wreck.
		find("sub").SendMessage("hit", 1);
		go("wait 0.02");
		Assert.Single(host.scene.FindAll(o => o.name == "wreck(Clone)"));
	}

	[Fact]
	public void the_final_score_counts_up_and_saves_the_best () {
		crash();
		Score1 final = find("final").GetComponent<Score1>();
		// Right after the crash the final score is still counting; 1.5 s later it reaches 11 and
		// is saved as the best.
		Assert.InRange(final.score, 1, 10);
		go("wait 1.5");
		Assert.Equal(11, final.score);
		Assert.Equal(11, PlayerPrefs.GetInt("score"));
		Assert.Equal(new Vector2(0, 0), offset("final1"));
		Assert.Equal(new Vector2(0, 0), offset("best1"));
	}

	[Fact]
	public void a_lower_score_keeps_the_best () {
		PlayerPrefs.SetInt("score", 1000);
		crash();
		go("wait 1.5");
		// A stored 1000 is not replaced by 11; best3 shows 1 and best0 shows 0.
		Assert.Equal(1000, PlayerPrefs.GetInt("score"));
		Assert.Equal(new Vector2(0, 0), offset("best3"));
		Assert.Equal(new Vector2(0.25f, -0.666f), offset("best0"));
	}

	static void paused () {
		Assert.Equal(0, Time.timeScale);
		Assert.False(find("score").active);
		Assert.False(find("Pause").active);
		Assert.True(find("pausemenu").active);
	}

	[Fact]
	public void escape_pauses_while_time_runs () {
		// Escape does nothing before the starter sets time running.
		go("key Escape");
		Assert.False(find("pausemenu").active);
		begin();
		go("key Escape");
		paused();
	}

	[Fact]
	public void the_pause_button_pauses () {
		begin();
		go("tap Pause");
		paused();
	}

	[Fact]
	public void resume_counts_down_then_plays () {
		begin();
		go("key Escape", "tap Resume");
		Assert.False(find("pausemenu").active);
		// The stages q2 to q4 advance each second while timeScale is 0, where a WaitForSeconds in
		// host would never end; time runs again after the fourth second.
		Assert.Equal(new Vector3(0, 0, -10), find("countdown(Clone)").transform.position);
		go("wait 1");
		Assert.True(find("q2").active);
		Assert.Equal(0, Time.timeScale);
		go("wait 1");
		Assert.True(find("q3").active);
		Assert.False(find("q2").active);
		go("wait 1");
		Assert.True(find("q4").active);
		go("wait 1");
		Assert.False(find("q4").active);
		Assert.Equal(1, Time.timeScale);
		Assert.True(find("Pause").activeInHierarchy);
		Assert.True(find("score").activeInHierarchy);
	}

	[Fact]
	public void pause_to_the_menu () {
		begin();
		go("key Escape", "tap Menu");
		// Menu from the pause restores the time scale to 1 and loads level 0.
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("level 0", host.log);
	}

	[Fact]
	public void menu_and_restart_after_the_run () {
		crash();
		go("tap Menu");
		Assert.Contains("level 0", host.log);
		host.load(1);
		go("wait 0.02");
		crash();
		go("tap Restart");
		// Two level 1 lines: the load in this test and the Restart; the constructor's was cleared.
		Assert.Equal(2, host.log.FindAll(l => l == "level 1").Count);
	}

	[Fact]
	public void every_20th_run_asks_for_a_rating_until_voted () {
		// 19 earlier runs plus this crash make 20: Menu shows the prompt instead of loading, with
		// Restart gone and lvl 0 on Close and Rate.
		PlayerPrefs.SetInt("played", 19);
		crash();
		go("tap Menu");
		Assert.True(find("prompt").active);
		Assert.Null(find("Restart"));
		Assert.Equal(0, find("Close").GetComponent<button>().lvl);
		Assert.Equal(0, find("Rate").GetComponent<button>().lvl);
		Assert.DoesNotContain("level 0", host.log);
		go("tap Rate", "tap Menu");
		Assert.Contains("level 0", host.log);
	}
}
