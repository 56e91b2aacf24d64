// Stand-in for the Unity engine's plain types: vectors, colours, rects, bounds, planes, maths,
// random numbers and the attributes the scripts carry.
using System;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion {
	/// <summary>
	/// Holds no rotation here, unlike Unity's identity, which is the quaternion (0, 0, 0, 1).
	/// </summary>
	public static Quaternion identity;
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	public static Color white => new Color(1, 1, 1);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Bounds {
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public Vector3 min => center - size * 0.5f;
	public Vector3 max => center + size * 0.5f;
}

public struct Plane {
	public Vector3 normal;
	public float distance;
	public Plane(Vector3 normal, float d) { this.normal = normal; distance = d; }
}

public enum Space { World, Self }

public static class Mathf {
	public static float Round(float f) => (float)Math.Round(f);
	public static int RoundToInt(float f) => (int)Math.Round(f);
}

public static class Random {
	static System.Random r = new System.Random();
	public static int seed { set { r = new System.Random(value); } }
	/// <summary>
	/// The top is never returned here, since NextDouble stays below 1, unlike Unity's float Range,
	/// which can return max.
	/// </summary>
	public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
	// The top is left out, as the engine does for whole numbers.
	public static int Range(int min, int max) => max > min ? r.Next(min, max) : min;
	public static Vector3 insideUnitSphere {
		get {
			Vector3 v;
			do { v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); } while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
			return v;
		}
	}
}

public class RequireComponent : Attribute {
	public RequireComponent(Type type) { }
}

public class ExecuteInEditMode : Attribute { }
