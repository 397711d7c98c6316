// Stand-in for the Unity engine, not Unity's own code: the built-in components and assets that the scripts use.
// Headless: nothing is drawn or sounded; what would be is recorded or printed through Host.Print.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(string name) {
			this.name = name;
		}
	}

	public class Mesh : Object {}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Renderer : Component {
		public Material material;
		internal bool visible;

		// A copied renderer gets its own material, so that its colour and texture are its own.
		internal override void Cloned(Dictionary<Object, Object> map) {
			if (material != null)
				material = (Material)material.Copy();
			visible = false;
		}
	}

	// A box centred on its object's position, its size the object's localScale.
	public class Collider : Behaviour {
		internal Vector3 Half {
			get { Vector3 s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; }
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			if (!enabled)
				return false;
			Vector3 c = transform.position, h = Half;
			float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] e = { h.x, h.y, h.z };
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-9f) {
					if (Math.Abs(o[i]) > e[i])
						return false;
					continue;
				}
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far)
				return false;
			hitInfo.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	// Nothing is simulated.
	public class Rigidbody : Component {
		public void AddForce(Vector3 force, ForceMode mode) {
		}
	}

	public class ConfigurableJoint : Component {
		public ConfigurableJointMotion angularXMotion, angularYMotion, angularZMotion;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;

		public void Play(bool withChildren) {
		}
	}

	// Play prints the source's name and volume; one that plays on awake plays when it wakes or is enabled.
	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool playOnAwake;

		public void Play() {
			Host.Print("sound " + name + " at " + volume.ToString("0.##"));
		}

		internal override void Awaken() {
			if (enabled && playOnAwake)
				Play();
		}

		internal override void Enabled() {
			if (playOnAwake)
				Play();
		}
	}

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	public class AnimationState {
		public string name;
		public float length, time, speed = 1;
		internal AnimationEvent[] events;
		internal bool playing, fresh;

		internal AnimationState Copy() {
			return (AnimationState)MemberwiseClone();
		}
	}

	// Named clips that only keep time and send their events to the scripts on this object as the time passes them.
	public class Animation : Behaviour {
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(string name, float length, params AnimationEvent[] events) {
			states.Add(new AnimationState { name = name, length = length, events = events });
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool isPlaying { get { return states.Exists(s => s.playing); } }

		public bool Play() {
			return Play(states[0].name);
		}

		// Starts from the state's time, or from the start of its direction when the time already stands at the end.
		public bool Play(string name) {
			foreach (AnimationState s in states)
				s.playing = false;
			AnimationState state = this[name];
			if (state.speed >= 0 ? state.time >= state.length : state.time <= 0)
				state.time = state.speed >= 0 ? 0 : state.length;
			state.playing = state.fresh = true;
			return true;
		}

		public void Stop(string name) {
			this[name].playing = false;
			this[name].time = 0;
		}

		public void Rewind() {
			foreach (AnimationState s in states)
				s.time = 0;
		}

		// Events at the time that a play starts from fire too; the state stops at the end before its events are sent,
		// so that an event may play it again.
		internal void Advance(float dt) {
			if (!enabled)
				return;
			foreach (AnimationState s in states.ToArray()) {
				if (!s.playing)
					continue;
				bool forward = s.speed >= 0;
				float t0 = s.time, t1 = t0 + dt * s.speed;
				bool end = forward ? t1 >= s.length : t1 <= 0;
				if (end)
					t1 = forward ? s.length : 0;
				List<AnimationEvent> due = new List<AnimationEvent>();
				foreach (AnimationEvent e in s.events)
					if (forward ? (e.time > t0 || s.fresh && e.time >= t0) && e.time <= t1 : (e.time < t0 || s.fresh && e.time <= t0) && e.time >= t1)
						due.Add(e);
				due.Sort((a, b) => forward ? a.time.CompareTo(b.time) : b.time.CompareTo(a.time));
				s.time = t1;
				s.fresh = false;
				if (end)
					s.playing = false;
				foreach (AnimationEvent e in due)
					foreach (Component c in gameObject.components.ToArray())
						if (c is MonoBehaviour)
							Host.Send((MonoBehaviour)c, e.functionName);
			}
		}

		internal override void Cloned(Dictionary<Object, Object> map) {
			states = states.ConvertAll(s => s.Copy());
		}
	}

	// Perspective, looking along +z from its position, with the screen's pixels.
	public class Camera : Behaviour {
		const float FieldOfView = 60;
		public float nearClipPlane = 0.3f;

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float HalfHeight(float depth) {
			return depth * (float)Math.Tan(FieldOfView * Math.PI / 360);
		}

		float Aspect { get { return (float)pixelWidth / pixelHeight; } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float h = HalfHeight(position.z);
			return transform.position + new Vector3((position.x / pixelWidth * 2 - 1) * h * Aspect, (position.y / pixelHeight * 2 - 1) * h, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			float h = HalfHeight(d.z);
			return new Vector3((d.x / (h * Aspect) + 1) / 2 * pixelWidth, (d.y / h + 1) / 2 * pixelHeight, d.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
		}
	}
}
