// The host: it does the engine's part. It starts at menu, or at the scene named as its argument,
// reads commands from its input, one a line, runs the frames they take and prints the state after
// each. The stand-ins print what they do as it happens.
using System;
using System.Globalization;
using UnityEngine;

scenes.register();
// The scene is picked by the name it was registered under in scenes.register, and menu is used
// when no argument is given.
Engine.load(args.Length > 0 ? args[0] : "menu");
// One frame runs first, so the new scene's behaviours have had Start before the first state line
// is printed.
frames(1);
Console.WriteLine(state());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	// Extra spaces vanish: "press   10  20" gives the words press, 10 and 20, and rest "10 20".
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	var rest = string.Join(" ", words, 1, words.Length - 1);
	if (words[0] == "press" || words[0] == "tap") {
		var at = scenes.target(rest);
		if (at == null) {
			Console.WriteLine("no " + rest);
			continue;
		}
		Input.press(at.Value);
		frames(1);
		// Press leaves the finger down into the following frames; tap lifts only that finger after
		// one frame in its Began phase, then runs one more frame for the release.
		if (words[0] == "tap") {
			Input.liftlast();
			frames(1);
		}
	} else if (words[0] == "lift") {
		Input.lift();
		frames(1);
	} else if (words[0] == "wait" && double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) {
		frames((int)Math.Round(seconds * 60));
	} else {
		Console.WriteLine("commands: press TARGET, lift, tap TARGET, wait SECONDS");
		continue;
	}
	Console.WriteLine(state());
}

static void frames(int n) {
	// Stops as soon as a frame sets quit, so no frame runs after a quit.
	for (int i = 0; i < n && !Engine.quit; i++) Engine.step();
}

// Up to two decimals, no trailing zeros and always a dot: 2.25f prints 2.25 and 3f prints 3.
static string number(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

static string state() {
	var s = Application.loadedLevelName + " | time " + number(Time.timeScale);
	var tire = GameObject.Find("tire");
	if (tire) {
		var move = tire.GetComponent<movescript>();
		var p = tire.transform.position;
		s += " | tire x " + number(p.x) + " y " + number(p.y) + " speed " + number(move.speed) + " nos " + number(move.nosbox);
	}
	int rocks = 0, land = 0, fragments = 0, explosions = 0;
	foreach (var g in Engine.objects) {
		var t = g.GetComponent<GUIText>();
		var p = g.transform.position;
		// A text is listed only when it is not empty, not fully transparent and placed inside the
		// 0 to 1 screen fractions.
		if (t && t.text != "" && t.color.a > 0 && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1) s += " | " + g.name + " \"" + t.text + "\"";
		if (g.name == "rock(Clone)") rocks++;
		if (g.name == "land") land++;
		if (g.name == "partrock(Clone)" || g.name == "partland(Clone)") fragments++;
		if (g.name == "explosion(Clone)" || g.name == "puff(Clone)") explosions++;
	}
	s += " | rocks " + rocks + " land " + land + " fragments " + fragments + " explosions " + explosions;
	foreach (var d in GUI.drawn) s += " | " + d.texture.name + " " + number(d.shown.width);
	s += " | banner " + (AdMobPlugin.shown ? "shown" : "hidden");
	var blur = Camera.main.GetComponent<MotionBlur>();
	if (blur) s += " | blur " + number(blur.blurAmount) + (Camera.main.GetComponent<BlurEffect>().enabled ? " | paused blur on" : "");
	return s;
}
