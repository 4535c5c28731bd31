// Stand-in for the Unity engine: its objects, components, scenes and frame loop, as far as src/ calls them.
// Unity can't run here; Engine is this stand-in's own driver, which the host (example/) and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Object has no == override, so a destroyed object still compares unequal to null, unlike
	/// Unity, where a destroyed object equals null.
	/// </summary>
	public class Object {
		string mName;
		public virtual string name { get { return mName; } set { mName = value; } }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public override string ToString() { return name; }

		// A copy of the whole hierarchy, placed at the root; references into it point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			var copy = Engine.CopyTree((GameObject)original, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Every field is carried over, private and unserialized ones included, through
			// MemberwiseClone and this loop, unlike Unity, which clones only serialized fields.
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Engine.Remap(f.GetValue(c), map));
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here: passing a component throws
		/// InvalidCastException, while Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.sDestroy.Add((GameObject)obj); }
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag, unlike Unity, which throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		internal List<Component> mComponents = new List<Component>();
		internal bool mDestroyed;

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.sObjects.Add(this);
		}

		/// <summary>
		/// Only the flag changes; no OnEnable or OnDisable is sent, as Unity would send.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Awake is not called here, unlike Unity, which calls it as the component is added; the
		/// engine never calls Awake, OnEnable, FixedUpdate or LateUpdate at all.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			mComponents.Add(c);
			return c;
		}

		public T GetComponent<T>() { return mComponents.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return mComponents.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// Self first, then the children in order; active objects only.
		public T[] GetComponentsInChildren<T>() {
			if (!activeSelf) return new T[0];
			return mComponents.OfType<T>().Concat(transform.mChildren.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public static GameObject Find(string name) {
			return Engine.sObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	// Place in the world; a child keeps its place relative to its parent (rotation applied, no scale).
	public class Transform : Component {
		Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return mParent; } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }

		// Keeps the local place, as Unity's SetParent(parent, false).
		public void SetParent(Transform value) {
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = value;
			if (value != null) value.mChildren.Add(this);
		}

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation {
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}

	public class MonoBehaviour : Component {
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine) {
			var r = new Engine.Routine { owner = this, steps = routine };
			if (Engine.Step(r)) Engine.sRoutines.Add(r);
			return new Coroutine();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine { }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class Collider : Component { }

	// A box along the world axes around the object's position.
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public float until; }

		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<Routine> sRoutines = new List<Routine>();
		internal static List<GameObject> sDestroy = new List<GameObject>();
		internal static string sLoad;
		static HashSet<(BoxCollider, BoxCollider)> sContacts = new HashSet<(BoxCollider, BoxCollider)>();
		static Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		static int sFrame;

		// Exceptions thrown by scripts, printed and counted as Unity's console would show them.
		public static int Exceptions;

		public static IEnumerable<GameObject> Objects { get { return sObjects; } }

		public static void Register(string scene, Action build) { sScenes[scene] = build; }

		// Drops every object of the scene and builds the named one; statics stay.
		public static void Load(string scene) {
			sObjects.Clear();
			sRoutines.Clear();
			sDestroy.Clear();
			sContacts.Clear();
			Console.WriteLine("scene: " + scene);
			sScenes[scene]();
		}

		public static void Frame(float dt) {
			sFrame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Physics();
			foreach (var b in Behaviours())
				if (!b.mStarted && Live(b)) {
					b.mStarted = true;
					if (Call(b, "Start") is IEnumerator e) b.StartCoroutine(e);
				}
			foreach (var b in Behaviours())
				if (b.mStarted && Live(b)) Call(b, "Update");
			foreach (var r in sRoutines.ToList())
				if (!Live(r.owner)) sRoutines.Remove(r);
				else if (r.frame < sFrame && Time.time >= r.until && !Step(r)) sRoutines.Remove(r);
			foreach (var o in sDestroy.ToList()) Remove(o);
			sDestroy.Clear();
			if (sLoad != null) {
				var scene = sLoad;
				sLoad = null;
				Load(scene);
			}
			Input.EndFrame();
		}

		// The host's input for the next frame: a key that goes down, a finger's touch.
		public static void Press(KeyCode key) { Input.sKey = key; }
		public static void Touch(TouchPhase phase, float x, float y) { Input.sTouch = new Touch { phase = phase, position = new Vector2(x, y) }; }

		// The editor's frame: Update of [ExecuteInEditMode] behaviours, then every OnDrawGizmos.
		public static void EditFrame() {
			Application.isPlaying = false;
			foreach (var b in Behaviours())
				if (Live(b) && b.GetType().IsDefined(typeof(ExecuteInEditMode), true)) Call(b, "Update");
			foreach (var b in Behaviours())
				if (Live(b)) Call(b, "OnDrawGizmos");
			Application.isPlaying = true;
		}

		// Runs a script's callback or event; an exception prints and the engine goes on.
		public static void Run(Action action) {
			try { action(); }
			catch (Exception e) { Report(e); }
		}

		static void Report(Exception e) {
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Exceptions++;
			Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
		}

		static List<MonoBehaviour> Behaviours() {
			return sObjects.SelectMany(o => o.mComponents.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(Component c) { return !c.gameObject.mDestroyed && c.gameObject.activeInHierarchy; }

		static object Call(MonoBehaviour b, string method, object arg = null) {
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object result = null;
			if (m != null) Run(() => result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }));
			return result;
		}

		// One step of a coroutine: false when it has ended or thrown.
		internal static bool Step(Routine r) {
			r.frame = sFrame;
			bool more = false;
			Run(() => more = r.steps.MoveNext());
			// Only WaitForSeconds delays a coroutine; any other yielded value, a nested coroutine
			// included, resumes it the next frame, whereas Unity waits for a yielded coroutine to
			// finish.
			if (more && r.steps.Current is WaitForSeconds w) r.until = Time.time + w.seconds;
			return more;
		}

		static void Remove(GameObject go) {
			foreach (var child in go.transform.mChildren.ToList()) Remove(child.gameObject);
			go.mDestroyed = true;
			go.transform.SetParent(null);
			sObjects.Remove(go);
		}

		internal static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.SetParent(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var c in original.mComponents.Where(c => !(c is Transform))) {
				var clone = (Component)c.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.mStarted = false;
				copy.mComponents.Add(clone);
				map[c] = clone;
			}
			foreach (var child in original.transform.mChildren) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// A field's value in the copy: references into the copied hierarchy point at the copy; arrays and lists are new.
		internal static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
			if (value is Array a) {
				var array = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) array.SetValue(Remap(a.GetValue(i), map), i);
				return array;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		// Trigger or collision messages for each pair of boxes that overlap: Enter, then Stay, then Exit.
		static void Physics() {
			// Any two overlapping boxes get messages, with no Rigidbody needed, unlike Unity,
			// where at least one of the pair must have one.
			var boxes = sObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.mComponents.OfType<BoxCollider>()).ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (!Related(boxes[i].transform, boxes[j].transform) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
			foreach (var pair in now) Send(pair, sContacts.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in sContacts.Where(p => !now.Contains(p))) Send(pair, "Exit");
			sContacts = now;
		}

		static bool Related(Transform a, Transform b) {
			for (var t = a; t != null; t = t.parent) if (t == b) return true;
			for (var t = b; t != null; t = t.parent) if (t == a) return true;
			return false;
		}

		static bool Overlap(BoxCollider a, BoxCollider b) {
			var d = (a.transform.position + a.center) - (b.transform.position + b.center);
			return Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && Math.Abs(d.y) < (a.size.y + b.size.y) / 2 && Math.Abs(d.z) < (a.size.z + b.size.z) / 2;
		}

		static void Send((BoxCollider a, BoxCollider b) pair, string phase) {
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			Deliver(pair.a, pair.b, trigger, phase);
			Deliver(pair.b, pair.a, trigger, phase);
		}

		static void Deliver(BoxCollider to, BoxCollider other, bool trigger, string phase) {
			if (!Live(to)) return;
			object arg = trigger ? (object)other : new Collision { collider = other };
			foreach (var b in to.gameObject.mComponents.OfType<MonoBehaviour>().ToList())
				Call(b, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
		}
	}
}
