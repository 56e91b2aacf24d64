/*
 * Exercises the game scene as a player would: each test loads it through play, presses or taps
 * named on-screen targets, steps a counted number of frames, then checks speeds, positions, texts
 * and components found by name. The helpers above the tests read that state: text and y look
 * objects up by name on every call, countdown records the starttimer texts while time is slowed,
 * and angle with turn measure how far the tire rotates in one frame. Most tests start with
 * play.drive, so they begin after the countdown with no rocks falling and a chosen speed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class gametests {
	/// <summary>
	/// Looked up on every access, so it reflects the tire of whichever scene was loaded last.
	/// </summary>
	static GameObject tire => GameObject.Find("tire");
	static GUIText text(string name) => GameObject.Find(name).GetComponent<GUIText>();
	static float y(string name) => GameObject.Find(name).transform.position.y;

	// The texts the new starttimer shows until time runs at full speed again.
	static List<string> countdown(Action midway = null) {
		var seen = new List<string>();
		// Stops when Time.timeScale reaches 1 or after 600 frames, so a countdown that never
		// restores full speed cannot hang the test.
		for (int i = 0; i < 600 && Time.timeScale < 1; i++) {
			var t = text("starttimer").text;
			// Empty texts and repeats are skipped, so a "3" shown for many frames is recorded once
			// and the list keeps first-seen order.
			if (t != "" && !seen.Contains(t)) seen.Add(t);
			// midway runs on every frame while exactly two texts have been seen, that is while the
			// second one is showing.
			if (seen.Count == 2 && midway != null) midway();
			play.run(1);
		}
		return seen;
	}

	static float angle() {
		var r = tire.transform.right;
		// Atan2 of the tire's right vector gives its rotation about z in degrees, from -180 to
		// 180.
		return MathF.Atan2(r.y, r.x) * 180 / MathF.PI;
	}

	static float turn() {
		var a = angle();
		play.run(1);
		// Clockwise degrees turned in one frame; adding 360 and taking the remainder keeps the
		// result in 0..360 across the wrap, e.g. going from -179 to 179 gives (-179 - 179 + 360) %
		// 360 = 2.
		return (a - angle() + 360) % 360;
	}

	[Fact]
	public void countdown_shows_3_2_1_go_in_slowed_time() {
		play.load("game");
		var sound = GameObject.Find("start").GetComponent<AudioSource>();
		// The scene starts with time slowed to 0.3 and the start sound playing.
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(sound.isPlaying);
		Assert.Equal(new[] { "3", "2", "1" }, countdown());
		Assert.Equal("Go !", text("starttimer").text);
		Assert.False(sound.isPlaying);
		// Ninety frames after "Go !" the starttimer object has been removed.
		play.run(90);
		Assert.Null(GameObject.Find("starttimer"));
	}

	[Fact]
	public void the_gas_speeds_up_and_the_view_follows() {
		var move = play.drive(1);
		play.press("c_right");
		play.run(9);
		// press already stepped one frame, so ten gas frames took speed from 1 to 1.5, which is
		// 0.05 per frame.
		Assert.Equal(1.5f, move.speed, 2);
		// While the gas is held the tire turns by gazrotate each frame; turn steps one more gas
		// frame.
		Assert.Equal(move.gazrotate, turn(), 1);
		var x = tire.transform.position.x;
		// The camera leads the tire by 1.6, the 0-background sits at 0.95 of the camera's x, and
		// the destroyer sits at the tire's x.
		Assert.Equal(x + 1.6f, Camera.main.transform.position.x, 3);
		Assert.Equal((x + 1.6f) * 0.95f, GameObject.Find("0-background").transform.position.x, 3);
		Assert.Equal(x, GameObject.Find("destroyer").transform.position.x, 3);
		// The score is the tire's x divided by 4 and rounded, e.g. x 40 shows "score: 10".
		Assert.Equal("score: " + Mathf.Round(x / 4), text("GUIscore").text);
		Input.lift();
		play.run(10);
		// The frame stepped inside turn raised speed to 1.55; each of the ten frames without gas
		// then takes nongazspeedmines off.
		Assert.Equal(1.55f - 10 * move.nongazspeedmines, move.speed, 2);
		play.run(100);
		// Without gas, speed settles between 0.99 and 1 rather than falling further.
		Assert.InRange(move.speed, 0.99f, 1);
	}

	[Fact]
	public void a_new_press_at_the_threshold_boosts_while_fuel_lasts() {
		var move = play.drive(4.9f);
		play.press("c_right");
		// Held gas alone keeps the speed near 5 after 60 frames.
		play.run(60);
		Assert.InRange(move.speed, 4.9f, 5.05f);
		// A further press at that speed starts the boost: within 40 frames speed passes 5.3,
		// nosbox drops to 70–85, and the blur, fireout and a tint on the tire appear.
		play.press("c_right");
		play.run(40);
		Assert.True(move.speed > 5.3f);
		Assert.InRange(move.nosbox, 70, 85);
		Assert.Equal(0.6f, Camera.main.GetComponent<MotionBlur>().blurAmount);
		Assert.NotNull(GameObject.Find("fireout"));
		Assert.True(tire.renderer.material.color.g < 1);
		Input.lift();
		play.run(60);
		// After release the boost ends: speed drops under nosspeed and the blur returns to 0.
		Assert.True(move.speed < move.nosspeed);
		Assert.Equal(0, Camera.main.GetComponent<MotionBlur>().blurAmount);
		var fuel = move.nosbox;
		play.run(1);
		// Outside the boost, nosbox refills by 0.03 each frame.
		Assert.Equal(fuel + 0.03f, move.nosbox, 3);
	}

	[Fact]
	public void no_fuel_no_boost() {
		var move = play.drive(4.9f);
		play.press("c_right");
		play.run(60);
		// With nosbox emptied, the same second press must leave speed at the gas-only level.
		move.nosbox = 0;
		play.press("c_right");
		play.run(60);
		Assert.InRange(move.speed, 4.9f, 5.1f);
	}

	[Fact]
	public void the_brake_slows_to_the_least_speed_with_smoke() {
		var move = play.drive(3);
		play.press("c_break");
		play.run(9);
		// press stepped once, so ten braking frames take 3 down to 2.2, which is 0.08 per frame;
		// sixty more frames reach the floor just under 1.
		Assert.Equal(2.2f, move.speed, 2);
		Assert.NotNull(GameObject.Find("smokebreak"));
		play.run(60);
		Assert.InRange(move.speed, 0.92f, 1);
	}

	[Fact]
	public void a_jump_only_from_the_ground_spinning_until_it_lands() {
		var move = play.drive(1);
		var body = tire.GetComponent<Rigidbody2D>();
		play.tap("c_jump");
		play.run(5);
		// The tire rests at y -1.8 on the ground, so a y above -1.6 means it has left it.
		Assert.True(tire.transform.position.y > -1.6f);
		// In the air the tire spins at jumprotatespeed per frame.
		Assert.Equal(move.jumprotatespeed, turn(), 1);
		var rise = body.velocity.y;
		play.tap("c_jump");
		// tap steps two frames in which gravity alone lowers the upward velocity; a second jump
		// from the air would have raised it instead.
		Assert.True(body.velocity.y < rise);
		play.run(60);
		Assert.Equal(-1.8f, tire.transform.position.y, 2);
		// On the ground the spin goes back to speed times normalrotate.
		Assert.Equal(move.speed * move.normalrotate, turn(), 1);
		// A tap in the air while the gas is held brings no jump on landing.
		move.speed = 2.5f;
		play.press("c_right");
		// tap lifts only the jump finger, so c_right stays held through the air tap.
		play.tap("c_jump");
		play.run(12);
		play.tap("c_jump");
		play.run(40);
		Assert.Equal(-1.8f, tire.transform.position.y, 2);
	}

	[Fact]
	public void meeting_the_destroyer_saves_the_score_and_ends_the_run() {
		var move = play.drive(1);
		// Places the tire at x 40 and down at the destroyer's height of -4.5; 40 / 4 gives the
		// saved lastscore of 10.
		tire.transform.position = new Vector3(40, -4.5f, 0);
		play.run(3);
		Assert.Equal(10, PlayerPrefs.GetInt("lastscore"));
		Assert.Equal(1, play.count("explosion(Clone)"));
		// Meeting the destroyer sets speed to 0.5 and spawns exactly one explosion.
		Assert.Equal(0.5f, move.speed);
		play.run(20);
		// The tire is still there after 20 frames; the scoremenu scene is loaded by frame 73.
		Assert.NotNull(GameObject.Find("tire"));
		play.run(50);
		Assert.Equal("scoremenu", Application.loadedLevelName);
	}

	[Fact]
	public void the_ground_reaches_ten_widths_ahead_and_goes_behind() {
		play.drive(2);
		play.run(120);
		// least and most start beyond any expected x, so the first land piece replaces both.
		float x = tire.transform.position.x, least = 1000, most = -1000;
		foreach (var g in Engine.objects) {
			if (g.name != "land") continue;
			least = Math.Min(least, g.transform.position.x);
			most = Math.Max(most, g.transform.position.x);
		}
		// At speed 2 after 120 frames, land runs from about 3 to 4 units behind the tire to about
		// 10 to 11 ahead.
		Assert.InRange(least, x - 4.1f, x - 2.9f);
		Assert.InRange(most, x + 9.9f, x + 11.1f);
	}

	[Fact]
	public void a_rock_breaks_only_a_piece_that_made_its_successor() {
		// Speed 0 keeps the ground still, so the chosen pieces stay where the rocks land.
		play.drive(0);
		GameObject old = null, newest = null;
		foreach (var g in Engine.objects) {
			if (g.name != "land") continue;
			// newest ends as the rightmost land piece; !newest holds only while none has been
			// picked yet.
			if (!newest || g.transform.position.x > newest.transform.position.x) newest = g;
			// old is a piece centred within 0.5 of a point three units ahead of the tire.
			if (Math.Abs(g.transform.position.x - tire.transform.position.x - 3) < 0.5f) old = g;
		}
		play.rock(old.transform.position.x, -2.1f);
		play.rock(newest.transform.position.x, -2.1f);
		play.run(3);
		Assert.False(old);
		Assert.True(newest);
		// Only old broke, into four partland pieces, and those are gone within 125 frames.
		Assert.Equal(4, play.count("partland(Clone)"));
		play.run(125);
		Assert.Equal(0, play.count("partland(Clone)"));
	}

	[Fact]
	public void rocks_fall_ahead_and_burst_on_the_ground() {
		play.load("game", 90);
		var move = tire.GetComponent<movescript>();
		// minspeed is raised along with speed, so the tire holds at 2.
		move.speed = move.minspeed = 2;
		var rock = play.first("rock(Clone)").transform;
		// x is two units behind the tire; the first rock appears between 2.9 and 9.1 past it, at
		// height 3.
		var x = tire.transform.position.x - 2;
		Assert.InRange(rock.position.x, x + 2.9f, x + 9.1f);
		Assert.Equal(3, rock.position.y);
		// Removing the spawner and stopping the tire leaves only the rocks already falling and the
		// ones placed by the test.
		UnityEngine.Object.Destroy(GameObject.Find("rocks"));
		move.speed = 0;
		play.rock(x - 5, 0);
		play.run(1);
		Assert.Equal(1, play.count("rock(Clone)"));
		// Waits up to 600 frames for the first rock to hit the ground and be destroyed.
		for (int i = 0; i < 600 && rock; i++) play.run(1);
		Assert.Equal(1, play.count("explosion(Clone)"));
		// The burst shakes the camera and plays landexplosionsound; the explosion is gone 70
		// frames later, and the sound's AudioSource 240 frames after that.
		Assert.True(Camera.main.GetComponent<camerashake>().Shaking);
		var sound = GameObject.Find("landexplosionsound(Clone)");
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		play.run(70);
		Assert.Equal(0, play.count("explosion(Clone)"));
		play.run(240);
		Assert.Null(sound.GetComponent<AudioSource>());
	}

	[Fact]
	public void rocks_that_meet_shatter_and_fragments_puff_on_the_ground() {
		play.drive(0);
		var x = tire.transform.position.x + 3;
		// Two rocks placed at the same point, three units ahead, meet at once.
		play.rock(x, -1);
		play.rock(x, -1);
		play.run(2);
		Assert.Equal(0, play.count("rock(Clone)"));
		// Each rock breaks into four partrock pieces with its own sound, and the explosion is
		// drawn at scale 0.6.
		Assert.Equal(8, play.count("partrock(Clone)"));
		Assert.Equal(2, play.count("rockexplosionsound(Clone)"));
		Assert.Equal(0.6f, GameObject.Find("explosion(Clone)").transform.localScale.x);
		// Waits up to 60 frames for a fragment to reach the ground and make a puff.
		for (int i = 0; i < 60 && !GameObject.Find("puff(Clone)"); i++) play.run(1);
		var puff = GameObject.Find("puff(Clone)");
		play.run(6);
		// The puff starts fading within 6 frames and is removed within 106.
		Assert.True(puff.GetComponent<Renderer>().material.color.a < 1);
		play.run(100);
		Assert.False(puff);
	}

	[Fact]
	public void the_hud_follows_speed_fuel_fingers_and_screen() {
		var move = play.drive(4.9f);
		var gauge = GameObject.Find("c_right").GetComponent<GUITexture>();
		play.press("c_right");
		play.run(40);
		// Held gas at 4.9 swaps the c_right texture to c_rightfast and narrows it to 95 wide.
		Assert.Equal("c_rightfast", gauge.texture.name);
		Assert.Equal(95, gauge.pixelInset.width);
		move.nosbox = 50;
		play.run(2);
		foreach (var d in GUI.drawn) {
			// The speedbar width is 200 * speed / 6 within 7, e.g. about 163 at speed 4.9; the
			// nosbar is one pixel per nosbox unit and the nosborder a fixed 100.
			if (d.texture.name == "speedbar") Assert.InRange(d.shown.width, 200 * move.speed / 6 - 7, 200 * move.speed / 6 + 7);
			if (d.texture.name == "nosbar") Assert.InRange(d.shown.width, 49, 51);
			if (d.texture.name == "nosborder") Assert.Equal(100, d.shown.width);
		}
		Input.lift();
		play.run(60);
		Assert.Equal("c_right", gauge.texture.name);
		Assert.Equal(100, gauge.pixelInset.width);
		// The layout scales with Screen.height: at 1200 the 100-wide gauge becomes 200 and the
		// score font is 40. Height is set back to 600 before asserting, but the checked values
		// were laid out during the frames at 1200.
		Screen.height = 1200;
		play.run(2);
		Screen.height = 600;
		Assert.Equal(200, gauge.pixelInset.width);
		Assert.Equal(40, text("GUIscore").fontSize);
	}

	[Fact]
	public void pause_stops_time_and_shows_the_menu() {
		play.drive(1);
		play.tap("pause");
		// Pause stops time, moves GUIongame up to y 5 and pusemenus down to 0, pauses audio and
		// turns on BlurEffect.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(5, y("GUIongame"));
		Assert.Equal(0, y("pusemenus"));
		Assert.True(AudioListener.pause);
		Assert.True(Camera.main.GetComponent<BlurEffect>().enabled);
	}

	[Fact]
	public void resume_counts_down_and_the_pause_icon_waits_for_full_time() {
		play.drive(1);
		play.tap("pause");
		play.tap("resume");
		Assert.Equal(5, y("pusemenus"));
		Assert.False(Camera.main.GetComponent<BlurEffect>().enabled);
		// A pause tapped while the second number shows must not keep the countdown from finishing.
		Assert.Equal(new[] { "3", "2", "1" }, countdown(() => play.tap("pause")));
		Assert.Equal("Go !", text("starttimer").text);
		Assert.False(AudioListener.pause);
		// GUIongame returns to y 0 only once the countdown has brought time back to full speed.
		Assert.Equal(0, y("GUIongame"));
	}

	[Fact]
	public void the_leftmost_background_part_moves_behind_the_last() {
		// Zero frames, so the background parts are read before any of them has moved.
		play.load("game", 0);
		var background = GameObject.Find("0-background").transform;
		Transform first = background.GetChild(0), last = background.GetChild(2);
		play.run(2);
		// Within two frames the first child has moved to 8 past the third.
		Assert.Equal(last.position.x + 8, first.position.x, 2);
	}

	[Fact]
	public void the_pause_menu_goes_back_to_the_menu_or_quits() {
		play.drive(1);
		play.tap("pause");
		play.tap("menu");
		// menu loads the menu scene with time and audio restored; exit sets Engine.quit.
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		play.drive(1);
		play.tap("pause");
		play.tap("exit");
		Assert.True(Engine.quit);
	}
}
