// Stand-in for the Unity engine, not Unity's own code: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Models Unity's objects as plain lists and fields that Host walks; unlike Unity, turning an
	/// object or a behaviour off sends no OnDisable.
	/// </summary>
	public class Object {
		static int count;
		internal int id = ++count;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return (object)this == o; }
		public override int GetHashCode() { return id; }

		internal Object Copy() {
			Object c = (Object)MemberwiseClone();
			c.id = ++count;
			return c;
		}

		public static Object Instantiate(Object original) {
			return Host.Clone(original, null);
		}

		/// <summary>
		/// The rotation is ignored here, unlike Unity, which gives the copy that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone(original, position);
		}

		// The scripts destroy and keep whole objects only, and keep root objects.
		public static void DestroyImmediate(Object obj) {
			if (obj)
				Host.Destroy((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		internal void Attach(Component c) {
			c.owner = this;
			components.Add(c);
		}

		public void SetActive(bool value) {
			if (active == value)
				return;
			active = value;
			if (value)
				Host.Activate(this);
		}

		// Fills each public field of a plain class type that is null, as Unity's serialisation does; a GUIStyle takes
		// the field's name. A required component comes first.
		public T AddComponent<T>() where T : Component, new() {
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					Attach((Component)Activator.CreateInstance(r.type));
			T c = new T();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				Type t = f.FieldType;
				if (f.GetValue(c) == null && t.IsClass && !t.IsArray && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) {
					object v = Activator.CreateInstance(t);
					if (v is GUIStyle)
						((GUIStyle)v).name = f.Name;
					f.SetValue(c, v);
				}
			}
			Attach(c);
			return c;
		}

		Component GetComponent(Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>() where T : Component {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// Components of inactive objects are included here, unlike Unity's default, which leaves
		/// them out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<GameObject> tree = new List<GameObject>();
			Host.Collect(this, tree);
			List<T> found = new List<T>();
			foreach (GameObject g in tree)
				foreach (Component c in g.components)
					if (c is T)
						found.Add((T)c);
			return found.ToArray();
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Host.SceneObjects())
				if (g.tag == tag && g.activeInHierarchy)
					found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }

		// Called once when the object first becomes active in the scene.
		internal virtual void Awaken() {}

		// Called on a copy that Instantiate has just made; map leads from each original in the copied tree to its copy.
		internal virtual void Cloned(Dictionary<Object, Object> map) {}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				if (value && awoken && owner.activeInHierarchy)
					Enabled();
			}
		}

		// Called when the behaviour becomes enabled on an object that is awake and active.
		internal virtual void Enabled() {}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		public Coroutine StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { body = routine };
			routines.Add(r);
			Host.Resume(this, r);
			// Yielding this waits just one frame here, since Host treats it like null; in Unity it
			// waits until the started coroutine ends.
			return new Coroutine();
		}

		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null));
		}

		internal override void Awaken() {
			Host.Send(this, "Awake");
			if (enabled)
				Host.Send(this, "OnEnable");
		}

		internal override void Enabled() {
			Host.Send(this, "OnEnable");
		}

		// References into the copied tree, alone or in arrays, point at the copies.
		internal override void Cloned(Dictionary<Object, Object> map) {
			started = false;
			routines = new List<Routine>();
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(this);
					Object copy;
					if (v is Object && map.TryGetValue((Object)v, out copy))
						f.SetValue(this, copy);
					else if (v is Object[]) {
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out copy))
								a.SetValue(copy, i);
						f.SetValue(this, a);
					}
				}
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Kept by Rotate; clones copy it and the menu's test reads it.
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				// The local position is kept, so the world position moves, unlike Unity, which
				// keeps the world position when parent is set.
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		// The world position is the parent's plus the local one: rotation and scale move nothing.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public Transform FindChild(string name) {
			foreach (Transform c in children)
				if (c.name == name)
					return c;
			return null;
		}

		// Along the world axes.
		public void Translate(Vector3 translation) {
			localPosition += translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		/// <summary>
		/// Angles add without wrapping here; Unity keeps eulerAngles between 0 and 360.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		/// <summary>
		/// relativeTo is ignored and the angles just add up, unlike Unity, which turns about the
		/// axis in that space.
		/// </summary>
		public void Rotate(Vector3 axis, float angle, Space relativeTo) {
			eulerAngles += axis * angle;
		}

		// Nothing is rendered, so where an object faces changes nothing.
		public void LookAt(Transform target) {}
	}
}
