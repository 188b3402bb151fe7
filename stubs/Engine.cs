// Stand-in for the Unity engine, not Unity itself: a plain engine that runs the scripts frame by
// frame (Start, Update, Invoke, coroutines, Destroy), with only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public virtual string name { get; set; }
	internal bool destroyed;

	// A destroyed object tests false and equals null, as in Unity.
	public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
	public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
	public static bool operator !=(Object a, Object b) => !(a == b);

	public static void Destroy(GameObject obj, float t = 0) => Engine.Later(t, obj, () => Engine.Remove(obj), true);
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public Transform transform => (Transform)components[0];
	public Animation animation => GetComponent<Animation>();
	public bool activeSelf { get; private set; } = true;
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public Transform transform => gameObject.transform;
	public Animation animation => GetComponent<Animation>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public AudioSource audio => GetComponent<AudioSource>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() where T : Component {
		if (!gameObject.activeInHierarchy) return null;
		T found = GetComponent<T>();
		foreach (Transform child in transform) found = found ?? child.GetComponentInChildren<T>();
		return found;
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public static void print(object message) => Console.WriteLine(message);
	private List<string> invoking = new List<string>();
	public void Invoke(string methodName, float time) {
		invoking.Add(methodName);
		Engine.Later(time, this, () => { invoking.Remove(methodName); Call(methodName); });
	}
	public bool IsInvoking(string methodName) => invoking.Contains(methodName);
	public void StartCoroutine(IEnumerator routine) {
		// A coroutine goes on when its object is deactivated, unlike Unity, which stops it; only a
		// destroyed owner ends it here.
		if (routine.MoveNext()) Engine.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, this, () => StartCoroutine(routine));
	}
	internal bool Running => enabled && !destroyed && gameObject.activeInHierarchy;
	internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Transform : Component, IEnumerable {
	public Vector3 localPosition;
	private Quaternion localRotation = Quaternion.identity;
	private Transform parentTransform;
	private List<Transform> children = new List<Transform>();

	// Children move and turn with their parent; setting the parent keeps the world pose.
	public Transform parent {
		get => parentTransform;
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = p;
			rotation = r;
		}
	}
	public Vector3 position {
		get => parent ? parent.position + parent.rotation * localPosition : localPosition;
		set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
	}
	public Quaternion rotation {
		get => parent ? parent.rotation * localRotation : localRotation;
		set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
	public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
	public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
	/// <summary>
	/// Only a direct child's own name matches, unlike Unity, which also takes a path with slashes.
	/// </summary>
	public Transform Find(string name) => children.Find(c => c.name == name);
	public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public static class Time {
	/// <summary>
	/// timeScale is never read: Frame sets deltaTime and time unscaled, and waits count plain
	/// seconds, unlike Unity, where timeScale scales them.
	/// </summary>
	public static float deltaTime, time, timeScale = 1;
}

// Runs the scene: one call a frame, as the game loop would.
public static class Engine {
	internal static List<GameObject> objects = new List<GameObject>();
	private static List<(double due, Object owner, Action act, bool destroy)> pending = new List<(double, Object, Action, bool)>();
	private static double now;

	internal static void Later(float delay, Object owner, Action act, bool destroy = false) => pending.Add((now + delay, owner, act, destroy));

	internal static void Remove(GameObject obj) {
		objects.Remove(obj);
		obj.destroyed = true;
		obj.components.ForEach(c => c.destroyed = true);
		foreach (Transform child in obj.transform) Remove(child.gameObject);
	}

	// Starts what is new, updates what runs, then calls the due invokes and coroutines, then the due destroys.
	public static void Frame(float deltaTime) {
		now += deltaTime;
		Time.time = (float)now;
		Time.deltaTime = deltaTime;
		List<MonoBehaviour> all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		foreach (MonoBehaviour b in all) if (!b.started && b.Running) { b.started = true; b.Call("Start"); }
		foreach (MonoBehaviour b in all) if (b.started && b.Running) b.Call("Update");
		RunDue(false);
		RunDue(true);
	}
	private static void RunDue(bool destroy) {
		var due = pending.Where(p => p.destroy == destroy && p.due <= now + 1e-6).OrderBy(p => p.due).ToList();
		foreach (var p in due) {
			pending.Remove(p);
			if (p.owner) p.act();
		}
	}

	// Empties the scene and starts the clock again.
	public static void Clear() {
		objects.Clear();
		pending.Clear();
		now = Time.time = 0;
		Random.generator = new System.Random(0);
	}
}
}
