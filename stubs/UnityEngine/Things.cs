// Stand-in for the Unity engine: materials, sound, animation, GUI, input, time, screen, levels and saved values.
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture2D : Object {
	}

	public class Material {
		public Texture2D mainTexture;
		public Color color = Color.white;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset (string name, Vector2 offset) {
			offsets[name] = offset;
		}
		public Vector2 GetTextureOffset (string name) {
			offsets.TryGetValue(name, out Vector2 offset);
			return offset;
		}
		internal Material copy () {
			Material m = (Material)MemberwiseClone();
			m.offsets = new Dictionary<string, Vector2>(offsets);
			return m;
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
		internal override void copied () {
			material = material.copy();
		}
	}

	public class AnimationState {
		public float time;
		public float length;
	}

	public class Animation : Component {
		public bool isPlaying;
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		public AnimationState this [string name] {
			get {
				// An unknown name creates an empty state here, with time and length 0; Unity
				// returns null for a clip the Animation does not have.
				if (!clips.ContainsKey(name)) clips[name] = new AnimationState();
				return clips[name];
			}
		}
		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool mute;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class GUIStyle {
	}

	public enum ScaleMode { StretchToFill }

	// Records what is drawn this frame; a button is pressed when the host's click falls inside it.
	public static class GUI {
		public static void DrawTexture (Rect position, Texture2D image) {
			host.drawn.Add((image, position));
		}
		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			DrawTexture(position, image);
		}
		public static bool Button (Rect position, Texture2D image, GUIStyle style) {
			DrawTexture(position, image);
			return host.clicked is Vector2 click && position.Contains(click);
		}
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host for the next frame; the first touch also moves the mouse and its left button, as on a phone.
	public static class Input {
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool[] next = new bool[3];
		static bool[] now = new bool[3];
		static bool[] before = new bool[3];
		public static Vector3 mousePosition;

		internal static void begin () {
			if (touches.Count > 0) {
				mousePosition = new Vector3(touches[0].position.x, touches[0].position.y, 0);
				next[0] = touches[0].phase < TouchPhase.Ended;
			}
			before = now;
			now = (bool[])next.Clone();
		}
		internal static void end () {
			touches.Clear();
			keys.Clear();
		}

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key); }
		public static float GetAxis (string axisName) {
			// An axis that was never set reads as 0 in this stub; Unity throws for an axis name
			// not set up in its input settings.
			axes.TryGetValue(axisName, out float value);
			return value;
		}
		public static bool GetMouseButton (int button) { return now[button]; }
		public static bool GetMouseButtonDown (int button) { return now[button] && !before[button]; }
		public static bool GetMouseButtonUp (int button) { return !now[button] && before[button]; }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public enum SystemLanguage { Arabic, Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Turkish, Ukrainian, Vietnamese }

	public class AsyncOperation {
		public bool isDone;
		public float progress;
		internal int level;
	}

	// A level is the one the host registered under its number; it replaces every object not kept.
	public static class Application {
		public static bool isEditor;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static void LoadLevel (int index) {
			host.next = index;
		}
		public static AsyncOperation LoadLevelAsync (int index) {
			AsyncOperation async = new AsyncOperation { level = index };
			host.loading.Add(async);
			return async;
		}
		public static void OpenURL (string url) {
			host.say("open " + url);
		}
		public static void Quit () {
			host.say("quit");
		}
	}

	// Kept for the process.
	public static class PlayerPrefs {
		/// <summary>
		/// Unity writes these values to disk, so they outlast the process; here they are lost when
		/// the process ends.
		/// </summary>
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt (string key) {
			values.TryGetValue(key, out int value);
			return value;
		}
		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}
}
