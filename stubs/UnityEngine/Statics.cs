// Stand-in for the Unity engine, not Unity's own code: time, screen, input, the application, stored preferences,
// resources, the immediate-mode GUI and the small classes that go with them. Host.cs drives them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public static class Time {
		internal static double now;

		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
	}

	public static class Screen {
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	// The mouse in pixels, origin bottom left; a button is down on the frame that it is pressed and up on the frame
	// that it is released.
	public static class Input {
		internal static bool held, wasHeld;
		internal static Vector3 position;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return position; } }
		public static Vector3 acceleration { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		// The mouse in GUI coordinates, origin top left.
		internal static Vector2 Gui { get { return new Vector2(position.x, Screen.height - position.y); } }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Host.pendingLevel = name;
		}

		public static void OpenURL(string url) {
			Host.Print("url " + url);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Host.Print("log " + message);
		}
	}

	public static class Handheld {
		public static void Vibrate() {
			Host.Print("vibrate");
		}
	}

	// Kept in memory; each write that changes a value is printed.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static float GetFloat(string key, float defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Set(key, value);
		}

		public static void SetFloat(string key, float value) {
			Set(key, value);
		}

		static void Set(string key, object value) {
			object old;
			if (values.TryGetValue(key, out old) && old.Equals(value))
				return;
			values[key] = value;
			Host.Print("prefs " + key + " = " + Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		public static void DeleteAll() {
			values.Clear();
			Host.Print("prefs cleared");
		}
	}

	// Prefabs are those that the player registered; art under GUI/, Textures/ and Materials/ is a blank placeholder
	// named by its path.
	public static class Resources {
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) {
			Object o;
			if (!loaded.TryGetValue(path, out o)) {
				if (path.StartsWith("Materials/"))
					o = new Material(path);
				else if (path.StartsWith("GUI/") || path.StartsWith("Textures/"))
					o = new Texture2D(128, 128) { name = path };
				if (o != null)
					loaded[path] = o;
			}
			return o;
		}
	}

	public class RectOffset {
		public int left, right;
	}

	public class GUIStyle {
		public string name = "";
		public float fixedWidth, fixedHeight;
		public RectOffset padding = new RectOffset();
	}

	// Called once a frame. What is drawn is recorded for the player's look; a button is pressed when the mouse is
	// released inside it on this frame and no earlier button took that click.
	public static class GUI {
		internal static readonly List<string> drawn = new List<string>();
		internal static bool taken;
		internal static int sliders, hot = -1;

		public static Color color = Color.white;

		static void Record(string what, Rect rect) {
			drawn.Add(what + " " + rect + (color.a < 1 ? " alpha " + color.a.ToString("0.##") : ""));
		}

		public static bool Button(Rect position, string text) {
			return Button(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			Record("button " + (text != "" ? "\"" + text + "\"" : style.name), position);
			if (taken || !Input.GetMouseButtonUp(0) || !position.Contains(Input.Gui))
				return false;
			return taken = true;
		}

		public static void DrawTexture(Rect position, Texture image) {
			Record("texture " + (image ? image.name : "none"), position);
		}

		public static void Label(Rect position, string text) {
			Record("label \"" + text + "\"", position);
		}

		// The first slider that holds the press follows the held mouse across its width.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) {
			int index = sliders++;
			if (Input.GetMouseButtonDown(0) && hot < 0 && position.Contains(Input.Gui))
				hot = index;
			if (Input.GetMouseButton(0) && hot == index)
				value = leftValue + (rightValue - leftValue) * Math.Min(1, Math.Max(0, (Input.Gui.x - position.x) / position.width));
			Record("slider " + thumb.name + " " + value.ToString("0.##"), position);
			return value;
		}
	}

	public class Coroutine {}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}
}
