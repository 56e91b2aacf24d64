// Stand-in for the Unity engine's player loop, time, fingers, screen, levels and saved prefs.
// Engine is the host's side of it: scene builders, prefabs kept out of the scene, and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	public static List<GameObject> objects = new List<GameObject>();
	public static bool quit;
	internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
	internal static List<(Object o, float t)> destroys = new List<(Object o, float t)>();
	internal static string next;
	static List<routine> routines = new List<routine>();
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	static float fixedtime;
	static int frame;

	class routine {
		public MonoBehaviour owner;
		public IEnumerator e;
		public float until;
		public int frame;
	}

	// The host keeps a prefab outside the scene: no messages, no physics, not found.
	public static GameObject prefab(GameObject g) {
		objects.Remove(g);
		return g;
	}

	public static void load(string name) {
		next = null;
		foreach (var g in objects.ToArray()) kill(g);
		starting.Clear();
		routines.Clear();
		destroys.Clear();
		Physics2D.touching.Clear();
		Time.timeSinceLevelLoad = 0;
		Application.loadedLevelName = name;
		scenes[name]();
	}

	// One frame of 1/60 s of real time.
	public static void step() {
		frame++;
		Time.realtimeSinceStartup += 1 / 60f;
		// Game time per frame is always timeScale / 60 here, while in Unity deltaTime varies from
		// frame to frame.
		Time.deltaTime = Time.timeScale / 60;
		Time.time += Time.deltaTime;
		Time.timeSinceLevelLoad += Time.deltaTime;
		while (fixedtime + 0.02f <= Time.time) {
			fixedtime += 0.02f;
			send("FixedUpdate");
			Physics2D.step();
		}
		send("Update");
		foreach (var r in routines.ToArray()) {
			if (r.owner.gameObject.destroyed) routines.Remove(r);
			else if (r.frame != frame && Time.time >= r.until) resume(r);
		}
		send("LateUpdate");
		GUI.drawn.Clear();
		send("OnGUI");
		foreach (var d in destroys.ToArray()) {
			if (d.t > Time.time) continue;
			destroys.Remove(d);
			kill(d.o);
		}
		if (next != null) load(next);
		Input.advance();
	}

	internal static void awake(MonoBehaviour b) {
		call(b, "Awake");
		starting.Add(b);
	}

	internal static object call(MonoBehaviour b, string message, params object[] args) {
		var k = (b.GetType(), message);
		if (!methods.TryGetValue(k, out var m)) methods[k] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length > 0 ? args : null, null);
	}

	// Start comes before a script's first other message.
	static void send(string message) {
		// Start is called here whether or not the behaviour is enabled, unlike Unity, which waits
		// until it is enabled.
		while (starting.Count > 0) {
			var b = starting[0];
			starting.RemoveAt(0);
			if (!objects.Contains(b.gameObject)) continue;
			b.started = true;
			if (call(b, "Start") is IEnumerator e) run(b, e);
		}
		foreach (var g in objects.ToArray())
			if (!g.destroyed)
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && b.started) call(b, message);
	}

	internal static void run(MonoBehaviour b, IEnumerator e) {
		var r = new routine { owner = b, e = e };
		routines.Add(r);
		resume(r);
	}

	static void resume(routine r) {
		r.frame = frame;
		if (!r.e.MoveNext()) routines.Remove(r);
		else r.until = Time.time + (r.e.Current is WaitForSeconds w ? w.seconds : 0);
	}

	static void kill(Object o) {
		if (o.destroyed) return;
		o.destroyed = true;
		if (o is Component c) {
			c.gameObject.components.Remove(c);
			return;
		}
		var g = (GameObject)o;
		objects.Remove(g);
		foreach (var k in g.components) k.destroyed = true;
		g.transform._parent?.children.Remove(g.transform);
		foreach (var t in g.transform.children.ToArray()) kill(t.gameObject);
	}
}

public static class Time {
	public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad, realtimeSinceStartup;
}

public enum TouchPhase { Began, Stationary, Ended }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

// The host's fingers. As on a phone, the first finger is also mouse button 0.
public static class Input {
	static List<Touch> fingers = new List<Touch>();
	public static Touch[] touches => fingers.ToArray();
	public static int touchCount => fingers.Count;
	public static Vector3 mousePosition => fingers.Count > 0 ? fingers[0].position : new Vector2();
	/// <summary>
	/// The button number is ignored here, unlike Unity, which reports each mouse button on its own.
	/// </summary>
	public static bool GetMouseButtonUp(int button) => fingers.Count > 0 && fingers[0].phase == TouchPhase.Ended;

	public static void press(Vector2 position) {
		fingers.Add(new Touch { position = position, phase = TouchPhase.Began });
	}

	public static void lift() {
		set(TouchPhase.Ended);
	}

	// A tap's finger, the last one down, lifts alone.
	public static void liftlast() {
		fingers[fingers.Count - 1] = new Touch { position = fingers[fingers.Count - 1].position, phase = TouchPhase.Ended };
	}

	internal static void advance() {
		fingers.RemoveAll(t => t.phase == TouchPhase.Ended);
		set(TouchPhase.Stationary);
	}

	static void set(TouchPhase phase) {
		for (int i = 0; i < fingers.Count; i++) fingers[i] = new Touch { position = fingers[i].position, phase = phase };
	}
}

public static class Screen {
	/// <summary>
	/// The screen is a fixed 800 by 600 here, unlike Unity, which reports the real display's size.
	/// </summary>
	public static int width = 800, height = 600;
}

public static class Application {
	public static bool isEditor;
	public static string loadedLevelName;

	// At the end of the frame the host builds the named scene.
	public static void LoadLevel(string name) {
		Engine.next = name;
	}

	public static void Quit() {
		Engine.quit = true;
	}
}

// Saved to a file in the working folder and read at the next start.
public static class PlayerPrefs {
	const string file = "playerprefs.txt";
	static Dictionary<string, int> values = new Dictionary<string, int>();

	static PlayerPrefs() {
		if (!File.Exists(file)) return;
		foreach (var line in File.ReadAllLines(file)) {
			var kv = line.Split('=');
			values[kv[0]] = int.Parse(kv[1]);
		}
	}

	public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;

	public static void SetInt(string key, int value) {
		values[key] = value;
	}

	/// <summary>
	/// Values that are set but not saved are lost when the host exits, unlike Unity, which also
	/// writes them on quit.
	/// </summary>
	public static void Save() {
		var lines = new List<string>();
		foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
		File.WriteAllLines(file, lines);
	}
}
