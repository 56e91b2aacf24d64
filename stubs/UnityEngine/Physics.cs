// Stand-in for the Unity engine's camera, renderers and 2D physics: boxes from position and
// scale, gravity, landing on solid colliders and trigger messages. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Camera : Behaviour {
	public float orthographicSize = 5;

	public static Camera main {
		get {
			foreach (var g in Engine.objects) {
				var c = g.GetComponent<Camera>();
				if (c) return c;
			}
			return null;
		}
	}

	float unit => orthographicSize * 2 / Screen.height;

	public Vector3 ScreenToWorldPoint(Vector3 p) {
		var c = transform.position;
		return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
	}

	public Vector3 WorldToScreenPoint(Vector3 p) {
		var c = transform.position;
		return new Vector3(Screen.width / 2f + (p.x - c.x) / unit, Screen.height / 2f + (p.y - c.y) / unit, p.z);
	}
}

public static class GeometryUtility {
	// The four sides of the orthographic view; a point p is inside where normal·p + distance >= 0.
	public static Plane[] CalculateFrustumPlanes(Camera camera) {
		var c = camera.transform.position;
		float h = camera.orthographicSize, w = h * Screen.width / Screen.height;
		return new[] {
			new Plane(new Vector3(1, 0, 0), w - c.x), new Plane(new Vector3(-1, 0, 0), w + c.x),
			new Plane(new Vector3(0, 1, 0), h - c.y), new Plane(new Vector3(0, -1, 0), h + c.y)
		};
	}

	public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
		var e = bounds.size * 0.5f;
		foreach (var p in planes) {
			var n = p.normal;
			var c = bounds.center;
			if (n.x * c.x + n.y * c.y + n.z * c.z + p.distance + Math.Abs(n.x) * e.x + Math.Abs(n.y) * e.y + Math.Abs(n.z) * e.z < 0) return false;
		}
		return true;
	}
}

public class Material {
	public Color color = Color.white;
}

public class Renderer : Component {
	public Material material = new Material();
	public Bounds bounds => new Bounds(transform.position, transform.localScale);

	// A copied renderer gets its own material.
	internal override Component copy() {
		var r = (Renderer)base.copy();
		r.material = new Material { color = material.color };
		return r;
	}
}

public class ParticleSystem : Component {
	public Color startColor = Color.white;
}

public class Rigidbody2D : Component {
	public float mass = 1, gravityScale = 1;
	public Vector2 velocity;
	Vector2 force;

	// The force counts in the next physics step.
	public void AddForce(Vector2 f) {
		force.x += f.x;
		force.y += f.y;
	}

	internal void step(float dt) {
		velocity.x += force.x / mass * dt;
		velocity.y += (force.y / mass - 9.81f * gravityScale) * dt;
		force = new Vector2();
		transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0);
	}
}

// Every collider here is a box.
public class Collider2D : Behaviour {
	public Vector2 size = new Vector2(1, 1);
	public bool isTrigger;
	internal Bounds bounds => new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0));

	internal bool overlaps(Collider2D o) {
		Vector3 a = bounds.min, b = bounds.max, c = o.bounds.min, d = o.bounds.max;
		return a.x < d.x && b.x > c.x && a.y < d.y && b.y > c.y;
	}
}

public class BoxCollider2D : Collider2D { }

public static class Physics2D {
	internal static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

	static List<Collider2D> colliders() {
		var l = new List<Collider2D>();
		foreach (var g in Engine.objects) foreach (var c in g.components) if (c is Collider2D k) l.Add(k);
		return l;
	}

	// Gravity and forces move the bodies; a body that sinks into a solid collider is set back on
	// top and stops falling. Two objects whose colliders start to overlap, one a trigger and one
	// side with a body, are both told.
	internal static void step() {
		var all = colliders();
		foreach (var g in Engine.objects.ToArray()) {
			var body = g.GetComponent<Rigidbody2D>();
			if (!body) continue;
			body.step(0.02f);
			foreach (var c in g.components)
				foreach (var b in all)
					if (c is Collider2D a && !a.isTrigger && !b.isTrigger && b.gameObject != g && a.overlaps(b)) {
						g.transform.position += new Vector3(0, b.bounds.max.y - a.bounds.min.y, 0);
						if (body.velocity.y < 0) body.velocity.y = 0;
					}
		}
		var now = new HashSet<(GameObject, GameObject)>();
		foreach (var a in all)
			foreach (var b in all) {
				var pair = (a.gameObject, b.gameObject);
				if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || now.Contains(pair) || !a.overlaps(b) || !(a.rigidbody2D || b.rigidbody2D)) continue;
				now.Add(pair);
				now.Add((b.gameObject, a.gameObject));
				if (touching.Contains(pair)) continue;
				tell(a.gameObject, b);
				tell(b.gameObject, a);
			}
		touching = now;
	}

	static void tell(GameObject g, Collider2D other) {
		foreach (var c in g.components.ToArray())
			if (c is MonoBehaviour b && b.enabled) Engine.call(b, "OnTriggerEnter2D", other);
	}

	static Collider2D hit(Vector2 from, Vector2 to) {
		foreach (var c in colliders()) {
			Vector3 a = c.bounds.min, b = c.bounds.max;
			if (Math.Min(from.x, to.x) <= b.x && Math.Max(from.x, to.x) >= a.x && Math.Min(from.y, to.y) <= b.y && Math.Max(from.y, to.y) >= a.y) return c;
		}
		return null;
	}

	// Whether a collider meets the line. The box around the line is tested, which is the line
	// itself for the upright lines the scripts cast.
	public static bool Linecast(Vector2 start, Vector2 end) => hit(start, end);

	public static Collider2D OverlapPoint(Vector2 point) => hit(point, point);
}
