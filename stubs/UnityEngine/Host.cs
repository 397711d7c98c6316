// Stand-in for the Unity engine, not Unity's own code: the part that Unity itself plays. It keeps the scene, the
// prefabs that Resources serves and the scenes that LoadLevel builds, all registered by the player, and runs frames:
// messages, coroutines, animations, triggers, visibility and the GUI. The scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	internal class Routine {
		internal IEnumerator body;
		internal double until;
		internal int frame;
	}

	public static class Host {
		public const float Step = 0.02f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static Action<string> Print = s => {};

		internal static string pendingLevel;
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Dictionary<(int, int), Collider[]> touching = new Dictionary<(int, int), Collider[]>();
		static int frame;

		// Clears the scene, the registrations, time and input; stored preferences stay, as on a device.
		public static void Reset() {
			foreach (GameObject g in roots.ToArray())
				Destroy(g);
			Scenes.Clear();
			Resources.loaded.Clear();
			touching.Clear();
			Time.now = 0;
			Time.timeScale = 1;
			Input.held = Input.wasHeld = false;
			Input.keys.Clear();
			Input.acceleration = new Vector3();
			GUI.drawn.Clear();
			pendingLevel = null;
			frame = 0;
		}

		// A root object of the scene that is being built.
		public static void Add(GameObject root) {
			roots.Add(root);
		}

		// An object outside the scene that Resources.Load serves under path: never updated, never found by tag.
		public static void Prefab(string path, GameObject root) {
			roots.Remove(root);
			Resources.loaded[path] = root;
		}

		public static void Mouse(float x, float y, bool held) {
			Input.position = new Vector3(x, Screen.height - y, 0);
			Input.held = held;
		}

		public static void Key(KeyCode key) {
			Input.keys.Add(key);
		}

		public static void Tilt(float x) {
			Input.acceleration = new Vector3(x, 0, 0);
		}

		public static List<string> Drawn { get { return new List<string>(GUI.drawn); } }

		// Destroys every object not kept, then builds the scene registered under name and wakes it.
		public static void Load(string name) {
			foreach (GameObject g in roots.ToArray())
				if (!g.kept)
					Destroy(g);
			Application.loadedLevelName = name;
			int first = roots.Count;
			Scenes[name]();
			Print("scene " + name + " loaded");
			foreach (GameObject g in roots.GetRange(first, roots.Count - first))
				Activate(g);
		}

		public static IEnumerable<GameObject> SceneObjects() {
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject g in roots.ToArray())
				Collect(g, all);
			return all;
		}

		// The object and its descendants, depth first.
		internal static void Collect(GameObject g, List<GameObject> all) {
			all.Add(g);
			foreach (Transform c in g.transform.children.ToArray())
				Collect(c.gameObject, all);
		}

		static List<T> Live<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject g in SceneObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T)
							found.Add((T)c);
			return found;
		}

		static bool Alive(Component c) {
			return !c.destroyed && c.gameObject.activeInHierarchy;
		}

		// The GUI point of a world position that the camera sees, or null.
		public static Vector2? ScreenPoint(Camera cam, Vector3 world) {
			if (cam == null)
				return null;
			Vector3 s = cam.WorldToScreenPoint(world);
			if (s.z <= cam.nearClipPlane || s.x < 0 || s.x > Screen.width || s.y < 0 || s.y > Screen.height)
				return null;
			return new Vector2(s.x, Screen.height - s.y);
		}

		// One frame of 0.02 s of game time, scaled by Time.timeScale.
		public static void Frame() {
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			Time.now += Time.deltaTime;
			bool started;
			do {
				started = false;
				foreach (MonoBehaviour b in Live<MonoBehaviour>())
					if (!b.started && b.awoken && b.enabled && Alive(b)) {
						b.started = started = true;
						Send(b, "Start");
					}
			} while (started);
			bool fixedStep = Time.timeScale > 0;
			if (fixedStep)
				Each("FixedUpdate");
			Each("Update");
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				foreach (Routine r in b.routines.ToArray())
					if (Alive(b) && b.routines.Contains(r) && r.frame < frame && Time.now + 1e-6 >= r.until)
						Resume(b, r);
			foreach (Animation a in Live<Animation>())
				if (Alive(a))
					a.Advance(Time.deltaTime);
			if (fixedStep)
				Triggers();
			Camera main = Camera.main;
			foreach (Renderer r in Live<Renderer>()) {
				bool visible = ScreenPoint(main, r.transform.position) != null;
				if (Alive(r) && visible != r.visible) {
					r.visible = visible;
					SendAll(r.gameObject, visible ? "OnBecameVisible" : "OnBecameInvisible", null);
				}
			}
			GUI.drawn.Clear();
			GUI.taken = false;
			GUI.sliders = 0;
			if (!Input.held)
				GUI.hot = -1;
			Each("OnGUI");
			Input.wasHeld = Input.held;
			Input.keys.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Each(string message) {
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && b.enabled && Alive(b))
					Send(b, message);
		}

		// Enter and exit go to the scripts of both objects when two enabled colliders start or stop overlapping.
		static void Triggers() {
			List<Collider> all = Live<Collider>().FindAll(c => c.enabled);
			Dictionary<(int, int), Collider[]> now = new Dictionary<(int, int), Collider[]>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Vector3 d = a.transform.position - b.transform.position, h = a.Half + b.Half;
					if (Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z)
						now[(Math.Min(a.id, b.id), Math.Max(a.id, b.id))] = new[] { a, b };
				}
			Dictionary<(int, int), Collider[]> before = touching;
			touching = now;
			foreach (KeyValuePair<(int, int), Collider[]> p in now)
				if (!before.ContainsKey(p.Key))
					Touch(p.Value, "OnTriggerEnter");
			foreach (KeyValuePair<(int, int), Collider[]> p in before)
				if (!now.ContainsKey(p.Key) && Array.TrueForAll(p.Value, c => Alive(c) && c.enabled))
					Touch(p.Value, "OnTriggerExit");
		}

		// Each side hears of the other, unless the first one's script has destroyed either.
		static void Touch(Collider[] pair, string message) {
			for (int i = 0; i < 2; i++)
				if (Alive(pair[0]) && Alive(pair[1]))
					SendAll(pair[i].gameObject, message, pair[1 - i]);
		}

		internal static MethodInfo Method(Type type, string name, int parameters) {
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (c.Name == name && c.GetParameters().Length == parameters)
							m = c;
				methods[key] = m;
			}
			return m;
		}

		// Calls the script's method of that name, if it has one; an exception is printed, as Unity's console shows it,
		// and the frame goes on.
		internal static void Send(MonoBehaviour b, string message, object arg = null) {
			MethodInfo m = Method(b.GetType(), message, arg == null ? 0 : 1);
			if (m == null)
				return;
			try {
				m.Invoke(b, arg == null ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Report(b, message, e.InnerException);
			}
		}

		static void SendAll(GameObject g, string message, object arg) {
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Send((MonoBehaviour)c, message, arg);
		}

		static void Report(MonoBehaviour b, string where, Exception e) {
			Print("exception in " + b.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much scaled time.
		internal static void Resume(MonoBehaviour b, Routine r) {
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Report(b, "coroutine", e);
				more = false;
			}
			if (!more || b.destroyed) {
				b.routines.Remove(r);
				return;
			}
			r.frame = frame;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.now + wait.seconds;
		}

		// Wakes the components of an object that has become active in the scene, and its children's: Awake and
		// OnEnable the first time, OnEnable after that.
		internal static void Activate(GameObject g) {
			if (!g.activeInHierarchy || !InScene(g))
				return;
			foreach (Component c in g.components.ToArray()) {
				if (!c.awoken) {
					c.awoken = true;
					c.Awaken();
				} else if (c is Behaviour && ((Behaviour)c).enabled) {
					((Behaviour)c).Enabled();
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
				Activate(child.gameObject);
		}

		static bool InScene(GameObject g) {
			Transform t = g.transform;
			while (t.parent != null)
				t = t.parent;
			return roots.Contains(t.gameObject);
		}

		// Copies the whole tree with every component and its field values; the copy is named "NAME(Clone)" and wakes
		// at once.
		internal static Object Clone(Object original, Vector3? position) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			if (position != null)
				copy.transform.position = position.Value;
			foreach (Object o in new List<Object>(map.Values))
				if (o is Component)
					((Component)o).Cloned(map);
			roots.Add(copy);
			Activate(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(source.name) { tag = source.tag };
			g.SetActive(source.activeSelf);
			Transform from = source.transform, to = g.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.eulerAngles = from.eulerAngles;
			map[source] = g;
			map[from] = to;
			foreach (Component c in source.components)
				if (c != from) {
					Component k = (Component)c.Copy();
					k.awoken = false;
					g.Attach(k);
					map[c] = k;
				}
			foreach (Transform child in from.children)
				CopyTree(child.gameObject, map).transform.parent = to;
			return g;
		}

		// Removes the object and its children from the scene and ends their coroutines.
		internal static void Destroy(GameObject g) {
			if (g.destroyed)
				return;
			foreach (Transform child in g.transform.children.ToArray())
				Destroy(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) {
				c.destroyed = true;
				if (c is MonoBehaviour)
					((MonoBehaviour)c).routines.Clear();
			}
			if (g.transform.parent != null)
				g.transform.parent = null;
			else
				roots.Remove(g);
		}
	}
}
