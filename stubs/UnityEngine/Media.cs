// Stand-in for the Unity engine's GUI elements, textures and audio. Nothing is drawn or heard:
// GUI keeps what OnGUI drew for the host to read, and a clip plays for its length.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Texture : Object {
	public int width, height;
}

public class Texture2D : Texture {
	public Texture2D(int width, int height) {
		this.width = width;
		this.height = height;
	}
}

// Its screen rect starts at its position in screen fractions, moved and sized by the inset.
public class GUITexture : Behaviour {
	public Texture texture;
	public Color color = Color.white;
	public Rect pixelInset;

	public bool HitTest(Vector3 p) {
		float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
		return p.x >= x && p.x < x + pixelInset.width && p.y >= y && p.y < y + pixelInset.height;
	}
}

public class GUIText : Behaviour {
	public string text = "";
	public Color color = Color.white;
	public int fontSize;
	public Vector2 pixelOffset;
}

public static class GUI {
	// Each texture drawn this frame, with the part of it that its group leaves visible.
	public static List<(Texture texture, Rect shown)> drawn = new List<(Texture texture, Rect shown)>();
	static Rect group;

	public static void BeginGroup(Rect position) {
		group = position;
	}

	public static void DrawTexture(Rect position, Texture image) {
		float w = Math.Clamp(group.width - position.x, 0, position.width), h = Math.Clamp(group.height - position.y, 0, position.height);
		drawn.Add((image, new Rect(group.x + position.x, group.y + position.y, w, h)));
	}

	public static void EndGroup() {
		group = new Rect();
	}
}

public class AudioClip : Object {
	public float length;
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool loop;
	public float volume = 1, pitch = 1;
	bool playing;
	float started;

	public float time {
		get => Time.realtimeSinceStartup - started;
		set => started = Time.realtimeSinceStartup - value;
	}

	public bool isPlaying => playing && clip && (loop || time < clip.length);

	public void Play() {
		playing = true;
		time = 0;
	}

	public void Stop() {
		playing = false;
	}
}

public static class AudioListener {
	public static bool pause;
}
