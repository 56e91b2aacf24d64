/*
 * Tests the menu scene: rocks falling at whole x positions, blowing them up with a tap, the
 * destroyer at y -4.5, the play and exit buttons with their ads, and the world scores sign-in. Two
 * tests swap Console output for a StringWriter so they can read what the ad and leaderboard calls
 * print. AndroidClient.best is cleared before the sign-in tests so only that test's reports are
 * seen.
 */
using System;
using System.IO;
using GooglePlayGames.Android;
using UnityEngine;
using Xunit;

public class menutests {
	[Fact]
	public void menu_rocks_fall_from_a_whole_x_every_second() {
		play.load("menu");
		var rock = play.first("rock(Clone)").transform.position;
		Assert.Equal(3, rock.y);
		Assert.InRange(rock.x, -3, 2);
		// The rock's x is a whole number between -3 and 2, at height 3.
		Assert.Equal(Math.Round(rock.x), rock.x);
		play.run(65);
		// 65 frames later a second rock has fallen.
		Assert.Equal(2, play.count("rock(Clone)"));
	}

	[Fact]
	public void a_tapped_rock_blows_up_but_not_under_two_fingers() {
		play.load("menu");
		play.first("rock(Clone)");
		// One finger on the rock and a second at 10,10 are held together for a frame and then
		// lifted; the rock must survive.
		Input.press(scenes.target("rock(Clone)").Value);
		Input.press(new Vector2(10, 10));
		play.run(1);
		Input.lift();
		play.run(1);
		Assert.Equal(1, play.count("rock(Clone)"));
		// A single tap destroys it, leaving four partrock pieces, one explosion and one sound.
		play.tap("rock(Clone)");
		Assert.Equal(0, play.count("rock(Clone)"));
		Assert.Equal(4, play.count("partrock(Clone)"));
		Assert.Equal(1, play.count("explosion(Clone)"));
		Assert.Equal(1, play.count("landexplosionsound(Clone)"));
	}

	[Fact]
	public void the_destroyer_takes_what_enters_it_or_its_parent() {
		play.load("menu");
		var lone = new GameObject("lone");
		var parent = new GameObject("parent");
		var child = new GameObject("child");
		child.transform.parent = parent.transform;
		lone.transform.position = new Vector3(-3, -4.5f, 0);
		child.transform.position = new Vector3(3, -4.5f, 0);
		foreach (var g in new[] { lone, child }) {
			g.AddComponent<BoxCollider2D>();
			// gravityScale 0 keeps both objects where they were placed, at y -4.5 inside the
			// destroyer.
			g.AddComponent<Rigidbody2D>().gravityScale = 0;
		}
		play.run(3);
		Assert.False(lone);
		// Only child entered, yet its parent is removed along with it.
		Assert.False(parent);
		Assert.False(child);
	}

	[Fact]
	public void play_loads_the_game_and_the_banner_hides_there() {
		play.load("menu");
		Assert.True(AdMobPlugin.shown);
		// With time stopped before the tap, the play button still loads the game.
		Time.timeScale = 0;
		play.tap("play");
		Assert.Equal("game", Application.loadedLevelName);
		play.run(1);
		// The banner shown in the menu is hidden after one frame of the game.
		Assert.False(AdMobPlugin.shown);
	}

	[Fact]
	public void the_menu_exit_shows_an_ad_and_quits_after_it() {
		play.load("menu");
		var output = new StringWriter();
		Console.SetOut(output);
		play.tap("exit");
		Assert.Contains("interstitial: shown", output.ToString());
		// Quitting happens between 80 and 95 frames after the tap, once the ad has been shown.
		play.run(80);
		Assert.False(Engine.quit);
		play.run(15);
		Assert.True(Engine.quit);
		// Where quitting leaves the game running, a second tap's ad stays up.
		Engine.quit = false;
		play.tap("exit");
		Assert.False(Engine.quit);
	}

	[Fact]
	public void world_scores_sign_in_report_the_best_and_show_it() {
		PlayerPrefs.SetInt("highestscore", 42);
		play.load("menu");
		AndroidClient.best.Clear();
		var output = new StringWriter();
		Console.SetOut(output);
		play.tap("worldscores");
		Assert.True(Social.localUser.authenticated);
		// Sign-in succeeds and reports the highestscore of 42 to the leaderboard.
		Assert.Contains("leaderboard LEADERBOARD_ID_PLACEHOLDER, best 42", output.ToString());
		PlayerPrefs.SetInt("highestscore", 50);
		play.tap("worldscores");
		// A later tap reports the raised best of 50.
		Assert.Equal(50, AndroidClient.best["LEADERBOARD_ID_PLACEHOLDER"]);
	}

	[Fact]
	public void in_the_editor_sign_in_fails_and_nothing_is_reported() {
		play.load("menu");
		// Set after loading, since play.load resets isEditor to false.
		Application.isEditor = true;
		AndroidClient.best.Clear();
		play.tap("worldscores");
		Assert.False(Social.localUser.authenticated);
		Assert.Empty(AndroidClient.best);
	}
}
