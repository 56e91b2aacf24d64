/*
 * Test helpers that drive the host one frame at a time. load resets the shared state a test may
 * have changed, loads a scene and keeps the rock prefab from its rocks spawner, which rock later
 * instantiates. press and tap turn a named target into a screen point and step frames.
 */
using UnityEngine;

// Drives the host's scenes as a player would.
static class play {
	public static void load(string scene, int frames = 1) {
		// Clears fingers, time, audio, the quit and editor flags, and seeds Random with 1 so rock
		// positions repeat between runs.
		Input.lift();
		Engine.step();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.quit = false;
		Application.isEditor = false;
		Random.seed = 1;
		scenes.register();
		Engine.load(scene);
		var maker = GameObject.Find("rocks")?.GetComponent<creatEvrySeconds>();
		// Kept from the last scene that had a spawner, so rock still works after drive destroys
		// the spawner.
		if (maker) rockprefab = maker.prefab;
		run(frames);
	}

	static Transform rockprefab;

	// The game after its countdown and the timer's fade, with no rocks falling and the tire at that
	// speed.
	public static movescript drive(float speed) {
		load("game", 150);
		Object.Destroy(GameObject.Find("rocks"));
		var move = GameObject.Find("tire").GetComponent<movescript>();
		move.speed = speed;
		return move;
	}

	public static void run(int frames) {
		for (int i = 0; i < frames; i++) Engine.step();
	}

	public static void press(string target) {
		Input.press(scenes.target(target).Value);
		Engine.step();
	}

	public static void tap(string target) {
		press(target);
		// liftlast lifts only the newest finger, so targets pressed earlier stay held.
		Input.liftlast();
		Engine.step();
	}

	public static void rock(float x, float y) {
		Object.Instantiate(rockprefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	public static GameObject first(string name) {
		// Steps up to 600 frames waiting; returns null if the object never appears.
		for (int i = 0; i < 600 && !GameObject.Find(name); i++) Engine.step();
		return GameObject.Find(name);
	}

	public static int count(string name) {
		int n = 0;
		foreach (var g in Engine.objects) if (g.name == name) n++;
		return n;
	}
}
