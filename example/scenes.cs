// The host's scenes: menu, game and scoremenu and their prefabs, built from the game's classes as
// the editor's scenes would hold them. Art and sound are blank placeholders: textures of a size,
// clips of a length.
using System.Globalization;
using UnityEngine;

/// <summary>
/// Each builder makes its scene from scratch when Engine.load calls it by name, and the shared
/// prefabs come from register, so every builder needs register to have run.
/// </summary>
public static class scenes {
	/// <summary>
	/// These prefabs are made once in register; being outside Engine.objects, they outlive every
	/// scene load, and each new scene wires up the same ones.
	/// </summary>
	static GameObject explosion, puff, partrock, landsound, rocksound;

	public static void register() {
		Engine.scenes["menu"] = menu;
		Engine.scenes["game"] = game;
		Engine.scenes["scoremenu"] = scoremenu;
		explosion = prefab("explosion");
		explosion.AddComponent<ParticleSystem>();
		explosion.AddComponent<explosionscript>();
		puff = prefab("puff");
		puff.AddComponent<Renderer>();
		puff.AddComponent<smallexplosion>();
		partrock = prefab("partrock");
		body(partrock, 1, 0);
		partrock.AddComponent<rockpartscript>().explosion_prefabs = puff.transform;
		landsound = prefab("landexplosionsound");
		var land = landsound.AddComponent<rockexplodeland>();
		land.sound_explosion = clip(1);
		land.sound_after_explosion = clip(2);
		rocksound = prefab("rockexplosionsound");
		var rock = rocksound.AddComponent<rockexplosionsound>();
		rock.sound_explosion = clip(1);
		rock.sound_after_explosion = clip(2);
	}

	// A finger's place on the screen: "X Y" in pixels, the middle of a button, or where an object
	// of that name is seen.
	public static Vector2? target(string name) {
		var xy = name.Split(' ');
		// Two numbers are taken as pixels as given: "400 300" is the middle of the 800 by 600
		// screen.
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y)) return new Vector2(x, y);
		var g = GameObject.Find(name);
		if (!g) return null;
		var t = g.guiTexture;
		var p = g.transform.position;
		// A GUI texture's position is a screen fraction, so its centre is that fraction of the
		// screen plus the inset's offset and half its size: the play button at (0.4, 0.5) with a
		// 100-pixel inset gives 0.4 * 800 + 50 = 370 and 0.5 * 600 + 50 = 350.
		if (t) return new Vector2(p.x * Screen.width + t.pixelInset.x + t.pixelInset.width / 2, p.y * Screen.height + t.pixelInset.y + t.pixelInset.height / 2);
		return Camera.main.WorldToScreenPoint(p);
	}

	static void menu() {
		camera();
		var rock = prefab("rock");
		// Menu rocks fall at 0.3 of gravity; the game's rock below gets 0, so gravity alone never
		// moves it there.
		body(rock, 0.5f, 0.3f);
		var boom = rock.AddComponent<rocktouchboom>();
		boom.explosion_prefabs = explosion.transform;
		boom.partrock_prefabs = partrock.transform;
		boom.au_landex_prefabs = landsound.transform;
		make("rocks", 0, 0).AddComponent<createvrysecondsmenu>().prefab = rock.transform;
		// A trigger box 30 by 1 at y -4.5 sits below the view, which reaches down only to y -3
		// with the camera's orthographic size of 3 at y 0.
		destroyer();
		button("play", 0.4f, 0.5f, 100).gameObject.AddComponent<ontouchgotolevel>().levelname = "game";
		button("worldscores", 0.4f, 0.3f, 100).gameObject.AddComponent<GUIworldscores>();
		button("exit", 0.4f, 0.1f, 100).gameObject.AddComponent<chartboostshow>();
		banner().AddComponent<admobshow>();
	}

	static void game() {
		var cam = camera();
		cam.transform.position = new Vector3(1.6f, 0, -10);
		cam.AddComponent<MotionBlur>();
		cam.AddComponent<BlurEffect>().enabled = false;
		cam.AddComponent<camerashake>();
		var background = make("0-background", 1.52f, 0);
		background.AddComponent<ScrollingScript>().isLooping = true;
		// Three panels at x -8, 0 and 8, each as wide as the view: a half height of 3 times 800 /
		// 600 gives a half width of 4, so the view is 8 units wide.
		for (int i = -1; i < 2; i++) {
			var part = make("background", i * 8, 0, background.transform);
			part.AddComponent<Renderer>();
			part.transform.localScale = new Vector3(8, 6, 1);
		}
		// With the default scale of 1, the ground's solid box tops out at y -2, which is where the
		// tire's 0.4 box at y -1.8 has its bottom: -1.8 - 0.2 = -2.
		var land = make("land", 0, -2.5f);
		land.AddComponent<Renderer>();
		land.AddComponent<BoxCollider2D>();
		var partland = prefab("partland");
		partland.AddComponent<Renderer>();
		partland.AddComponent<landpart>();
		land.AddComponent<landscript>().partland_prefabs = partland.transform;

		var tire = make("tire", 0, -1.8f);
		tire.transform.localScale = new Vector3(0.4f, 0.4f, 1);
		tire.AddComponent<Renderer>();
		tire.AddComponent<Rigidbody2D>().mass = 20;
		tire.AddComponent<BoxCollider2D>();
		// The second box is a trigger 1.1 times the size of the solid one, 0.44 units at the 0.4
		// scale, so it meets other colliders a little before the solid box does.
		var feel = tire.AddComponent<BoxCollider2D>();
		feel.isTrigger = true;
		feel.size = new Vector2(1.1f, 1.1f);
		var move = tire.AddComponent<movescript>();
		// At the script's 0.02, the coasting loss cancels what a boost adds over its drain, and the
		// boost never passes nosspeed.
		move.nongazspeedmines = 0.01f;
		move.smokeout = particles("smokeout");
		move.smokein = particles("smokein");
		move.smokebreak = particles("smokebreak");
		move.firein = particles("firein");
		move.fireout = particles("fireout");
		move.tireexplosion = explosion.transform;
		move.s_break = clip(1);
		move.s_jump = clip(0.5f);
		move.s_speedup = clip(3);
		move.s_speednormal = clip(1);
		move.s_speedupfast = clip(1);
		move.s_nosspeed = clip(1);
		move.s_nosstart = clip(1);
		destroyer().AddComponent<movewithtire>().dissable_y = true;

		var rock = prefab("rock");
		body(rock, 0.5f, 0);
		var fall = rock.AddComponent<rockmovement>();
		fall.explosion_prefabs = explosion.transform;
		fall.partrock_prefabs = partrock.transform;
		fall.au_rockex_prefabs = rocksound.transform;
		fall.au_landex_prefabs = landsound.transform;
		make("rocks", 0, 0).AddComponent<creatEvrySeconds>().prefab = rock.transform;

		var start = make("start", 0, 0);
		start.AddComponent<AudioSource>().clip = clip(3);
		start.AddComponent<startscript>();
		text("starttimer", 0.5f, 0.6f, 40);
		// There are two starttimer texts: the first stays in the scene, and the second is taken
		// out as a prefab and given to the resume button.
		var timer = Engine.prefab(text("starttimer", 0.5f, 0.6f, 40).gameObject);

		var ongame = make("GUIongame", 0, 0).transform;
		var right = button("c_right", 0.85f, 0.05f, 100, ongame);
		var gauge = right.gameObject.AddComponent<GUIchange>();
		gauge.c_raght = (Texture2D)right.texture;
		gauge.c_raghtfast = texture("c_rightfast", 100, 100);
		button("c_break", 0.7f, 0.05f, 100, ongame);
		button("c_jump", 0.05f, 0.05f, 100, ongame);
		button("pause", 0.92f, 0.88f, 50, ongame).gameObject.AddComponent<GUIpuseicon>();
		text("GUIscore", 0.02f, 0.95f, 20, ongame);
		var speedbar = make("speedbar", 0, 0, ongame).AddComponent<GUIcropengain>();
		speedbar.position = new Vector2(10, 10);
		speedbar.mytexture = texture("speedbar", 200, 30);
		var nosbar = make("nosbar", 0, 0, ongame).AddComponent<GUIcropnos>();
		nosbar.position = new Vector2(10, 50);
		nosbar.mytexture = texture("nosbar", 200, 30);
		var border = make("nosborder", 0, 0, ongame).AddComponent<GUInosborder>();
		border.position = new Vector2(10, 50);
		border.mytexture = texture("nosborder", 200, 30);

		// The pause buttons hang under this parent at y 5, which lifts their screen fractions
		// above 1 and so keeps them off the screen while the parent stays there.
		var pause = make("pusemenus", 0, 5).transform;
		button("resume", 0.4f, 0.5f, 100, pause).gameObject.AddComponent<GUIresume>().starttimer = timer.transform;
		button("menu", 0.4f, 0.3f, 100, pause).gameObject.AddComponent<ontouchgotolevel>().levelname = "menu";
		button("exit", 0.4f, 0.1f, 100, pause).gameObject.AddComponent<exitbutton>();
		banner().AddComponent<admobhide>();
	}

	static void scoremenu() {
		camera();
		text("lastscore", 0.5f, 0.7f, 30).gameObject.AddComponent<lastscore>();
		text("highestscore", 0.5f, 0.6f, 30).gameObject.AddComponent<highestscore>();
		button("retry", 0.2f, 0.3f, 100).gameObject.AddComponent<ontouchgotolevel>().levelname = "game";
		button("menu", 0.45f, 0.3f, 100).gameObject.AddComponent<ontouchgotolevel>().levelname = "menu";
		button("worldscores", 0.7f, 0.3f, 100).gameObject.AddComponent<GUIworldscores>();
		banner().AddComponent<admobshow>();
	}

	/// <summary>
	/// The parent is set before the local position, so x and y count from the parent; for GUI
	/// objects they are screen fractions.
	/// </summary>
	static GameObject make(string name, float x, float y, Transform parent = null) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// The object joins the scene list when made and is taken out at once, so later scene loads
	/// never destroy it.
	/// </summary>
	static GameObject prefab(string name) => Engine.prefab(new GameObject(name));
	static Texture2D texture(string name, int width, int height) => new Texture2D(width, height) { name = name };
	static AudioClip clip(float length) => new AudioClip { length = length };

	static GameObject camera() {
		var g = make("Main Camera", 0, 0);
		// An orthographic size of 3 is half the view's height: 6 units over 600 pixels, or 0.01
		// unit to a pixel.
		g.AddComponent<Camera>().orthographicSize = 3;
		return g;
	}

	static GUITexture button(string name, float x, float y, int size, Transform parent = null) {
		var t = make(name, x, y, parent).AddComponent<GUITexture>();
		// The inset starts at the position, so the hit area reaches size pixels right and up from
		// it: play at (0.4, 0.5) covers x 320 to 420 and y 300 to 400.
		t.texture = texture(name, size, size);
		t.pixelInset = new Rect(0, 0, size, size);
		t.gameObject.AddComponent<GUITextureResizer>();
		return t;
	}

	static GUIText text(string name, float x, float y, int size, Transform parent = null) {
		var t = make(name, x, y, parent).AddComponent<GUIText>();
		t.fontSize = size;
		t.gameObject.AddComponent<GUItextresizer>();
		return t;
	}

	// A flying piece: a box of that size that triggers, with a body that falls at that scale.
	static void body(GameObject g, float size, float gravity) {
		g.AddComponent<Renderer>();
		g.transform.localScale = new Vector3(size, size, 1);
		// As a trigger, the piece is never set back onto solid colliders, so it falls through them
		// and only reports overlaps.
		g.AddComponent<BoxCollider2D>().isTrigger = true;
		g.AddComponent<Rigidbody2D>().gravityScale = gravity;
	}

	static Transform particles(string name) {
		var g = prefab(name);
		g.AddComponent<ParticleSystem>();
		return g.transform;
	}

	static GameObject destroyer() {
		var g = make("destroyer", 0, -4.5f);
		var box = g.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(30, 1);
		g.AddComponent<destroyerscript>();
		return g;
	}

	static GameObject banner() {
		var g = make("admob", 0, 0);
		g.AddComponent<AdMobPlugin>();
		return g;
	}
}
