// Stand-in for the Unity engine's object model: objects that equal null once destroyed, game
// objects with their components, transforms, and Instantiate and Destroy as the engine does them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Mimics the engine's object model: objects compare equal to null once flagged destroyed, a game
/// object keeps its components in a list, Instantiate copies a hierarchy through a map from each
/// original to its copy, and transforms chain positions through their parents.
/// </summary>
public class Object {
	internal bool destroyed;
	public virtual string name { get; set; }

	static bool live(Object o) => (object)o != null && !o.destroyed;
	public static bool operator ==(Object a, Object b) => live(a) ? (object)a == b : !live(b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => live(o);

	// Takes effect at the end of the frame, t seconds of scaled time on.
	public static void Destroy(Object o, float t = 0) {
		Engine.destroys.Add((o, Time.time + t));
	}

	// Copies the object with its children. Only the identity rotation is ever asked for.
	public static Object Instantiate(Object o, Vector3 position, Quaternion rotation) {
		var map = new Dictionary<Object, Object>();
		var g = o is Component c ? c.gameObject : (GameObject)o;
		var copy = g.copy(null, map);
		copy.name = g.name + "(Clone)";
		copy.transform.position = position;
		copy.transform.angle = 0;
		// References into the copied hierarchy point into the copy.
		foreach (var n in map.Values)
			foreach (var f in n.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(n) is Object v && map.TryGetValue(v, out var w)) f.SetValue(n, w);
		foreach (var n in map.Values) if (n is MonoBehaviour b) Engine.awake(b);
		return map[o];
	}
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	public Transform transform;

	GameObject() { }

	public GameObject(string name) {
		this.name = name;
		Engine.objects.Add(this);
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(string type) => AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + type));

	Component AddComponent(Type type) {
		var c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		if (c is MonoBehaviour b && Engine.objects.Contains(this)) Engine.awake(b);
		return c;
	}

	public T GetComponent<T>() where T : Component {
		foreach (var c in components) if (c is T t) return t;
		return null;
	}

	public GUITexture guiTexture => GetComponent<GUITexture>();
	public Renderer renderer => GetComponent<Renderer>();

	public static GameObject Find(string name) {
		foreach (var g in Engine.objects) if (g.name == name) return g;
		return null;
	}

	internal GameObject copy(Transform parent, Dictionary<Object, Object> map) {
		var g = new GameObject { name = name };
		map[this] = g;
		Engine.objects.Add(g);
		foreach (var c in components) {
			var k = c.copy();
			k.gameObject = g;
			g.components.Add(k);
			map[c] = k;
		}
		g.transform = (Transform)map[transform];
		g.transform.children = new List<Transform>();
		g.transform._parent = parent;
		if (parent) parent.children.Add(g.transform);
		foreach (var t in transform.children) t.gameObject.copy(g.transform, map);
		return g;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public GUITexture guiTexture => GetComponent<GUITexture>();
	public Renderer renderer => GetComponent<Renderer>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Collider2D collider2D => GetComponent<Collider2D>();
	public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

	// An engine component keeps its state in a copy.
	internal virtual Component copy() => (Component)MemberwiseClone();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public void StartCoroutine(IEnumerator routine) {
		Engine.run(this, routine);
	}

	// A script is copied as a new instance with its public fields, so private fields keep their
	// first values.
	internal override Component copy() {
		var b = Activator.CreateInstance(GetType());
		foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(b, f.GetValue(this));
		return (Component)b;
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Transform : Component {
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
	internal float angle;
	internal Transform _parent;
	internal List<Transform> children = new List<Transform>();

	public Transform parent {
		get => _parent;
		set {
			var p = position;
			_parent?.children.Remove(this);
			_parent = value;
			value?.children.Add(this);
			position = p;
		}
	}

	public Vector3 position {
		// A child's position is its parent's position plus its local offset, without the parent's
		// rotation or scale, unlike Unity, which applies both.
		get => _parent ? _parent.position + localPosition : localPosition;
		set => localPosition = _parent ? value - _parent.position : value;
	}

	public Vector3 right => new Vector3(MathF.Cos(angle * MathF.PI / 180), MathF.Sin(angle * MathF.PI / 180), 0);
	public int childCount => children.Count;
	public Transform GetChild(int i) => children[i];

	// Only the z angle turns in 2D.
	public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) {
		angle += z;
	}

	public void Translate(Vector3 v, Space relativeTo) {
		// relativeTo is ignored, so the move is always along world axes, unlike Unity, where
		// Space.Self moves along the transform's own rotated axes.
		position += v;
	}
}
