// Stand-in for the Unity engine: the host side. It registers and loads levels, steps frames, sets the
// next frame's input and reads what was drawn and recorded. The engine's state is static: one run at a time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class host {
		// Live objects of the level, in the order they were made.
		public static List<GameObject> scene = new List<GameObject>();
		// What GUI drew this frame.
		public static List<(Texture2D texture, Rect rect)> drawn = new List<(Texture2D, Rect)>();
		// Levels loaded, addresses opened, Quit and errors.
		public static List<string> log = new List<string>();

		static Dictionary<int, System.Action> levels = new Dictionary<int, System.Action>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<AsyncOperation> loading = new List<AsyncOperation>();
		internal static int next = -1;
		internal static Vector2? clicked;
		static List<routine> routines = new List<routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
		static int frame;
		static double time;

		class routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			public int frame;
			public double until;
		}

		public static void reset () {
			foreach (GameObject g in scene.ToArray()) remove(g);
			drawn.Clear();
			log.Clear();
			levels.Clear();
			doomed.Clear();
			loading.Clear();
			routines.Clear();
			touching.Clear();
			PlayerPrefs.values.Clear();
			Input.axes.Clear();
			Input.end();
			Input.next = new bool[3];
			Input.begin();
			Input.mousePosition = Vector3.zero;
			next = -1;
			clicked = null;
			time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			AudioListener.volume = 1;
			Application.isEditor = false;
			Application.systemLanguage = SystemLanguage.English;
		}

		public static void level (int number, System.Action build) {
			levels[number] = build;
		}

		// Puts the level in place of every object not kept by DontDestroyOnLoad.
		public static void load (int number) {
			foreach (GameObject g in scene.ToArray()) {
				if (g.transform.parent is null && !g.kept) remove(g);
			}
			loading.Clear();
			say("level " + number);
			levels[number]();
		}

		// Takes the object out of the level: it gets no messages and no search finds it.
		public static void prefab (GameObject original) {
			scene.Remove(original);
			foreach (Transform t in original.transform.children) prefab(t.gameObject);
		}

		// Input for the next frame.
		public static void touch (float x, float y, TouchPhase phase) {
			Input.touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
		}
		public static void mouse (float x, float y, bool left, bool right) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.next[0] = left;
			Input.next[1] = right;
		}
		public static void key (KeyCode key) {
			Input.keys.Add(key);
		}
		public static void axis (string name, float value) {
			Input.axes[name] = value;
		}
		// A GUI click, from the screen's top left as GUI counts.
		public static void click (float x, float y) {
			clicked = new Vector2(x, y);
		}

		// One frame of the given length.
		public static void step (float seconds) {
			frame++;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Input.begin();
			foreach (MonoBehaviour b in scripts()) {
				if (!b.started && live(b)) {
					b.started = true;
					call(b, "Start", null);
				}
			}
			run("FixedUpdate");
			physics();
			run("Update");
			foreach (routine r in routines.ToArray()) {
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frame > r.frame && time >= r.until && !advance(r)) routines.Remove(r);
			}
			drawn.Clear();
			run("OnGUI");
			foreach (Object o in doomed.ToArray()) remove(o);
			doomed.Clear();
			foreach (AsyncOperation async in loading.ToArray()) {
				async.progress += 0.25f;
				if (async.progress >= 1) {
					async.isDone = true;
					next = async.level;
				}
			}
			Input.end();
			clicked = null;
			if (next >= 0) {
				int number = next;
				next = -1;
				load(number);
			}
		}

		static List<MonoBehaviour> scripts () {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray()) {
				if (!g.activeInHierarchy) continue;
				foreach (Component k in g.components) {
					if (k is MonoBehaviour b) list.Add(b);
				}
			}
			return list;
		}
		static bool live (MonoBehaviour b) {
			return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}
		static void run (string name) {
			foreach (MonoBehaviour b in scripts()) {
				if (b.started && live(b)) call(b, name, null);
			}
		}

		internal static List<Collider> colliders () {
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in scene) {
				if (!g.activeInHierarchy) continue;
				foreach (Component k in g.components) {
					if (k is Collider c) list.Add(c);
				}
			}
			return list;
		}

		// Rigidbodies move and turn; a trigger that begins to overlap another collider tells both objects.
		static void physics () {
			foreach (GameObject g in scene.ToArray()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body is null || !g.activeInHierarchy) continue;
				g.transform.position += body.velocity * Time.deltaTime;
				float turn = body.angularVelocity.magnitude * Time.deltaTime / Mathf.Deg2Rad;
				if (turn > 0) g.transform.rotation = Quaternion.AngleAxis(turn, body.angularVelocity) * g.transform.rotation;
			}
			List<Collider> list = colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < list.Count; i++) {
				for (int j = i + 1; j < list.Count; j++) {
					Collider a = list[i];
					Collider b = list[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
				}
			}
			touching = now;
		}

		// Calls the script's method of that name, public or private; false when it has none.
		internal static bool call (MonoBehaviour b, string name, object value) {
			System.Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = m;
			}
			if (m is null) return false;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				error(e.InnerException.ToString());
			} catch (System.ArgumentException e) {
				error("calling " + type.Name + "." + name + ": " + e.Message);
			}
			return true;
		}

		internal static void start (MonoBehaviour owner, IEnumerator it) {
			routine r = new routine { owner = owner, it = it };
			if (advance(r)) routines.Add(r);
		}

		// Runs the routine to its next yield; WaitForSeconds waits scaled time, anything else a frame.
		static bool advance (routine r) {
			try {
				if (!r.it.MoveNext()) return false;
			} catch (System.Exception e) {
				error(e.ToString());
				return false;
			}
			r.frame = frame;
			r.until = time + (r.it.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}

		internal static void remove (Object o) {
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject g) {
				foreach (Transform t in g.transform.children.ToArray()) remove(t.gameObject);
				foreach (Component k in g.components) k.destroyed = true;
				if (g.transform.parent is not null) g.transform.parent.children.Remove(g.transform);
				scene.Remove(g);
			} else if (o is Component k) {
				k.gameObject.components.Remove(k);
			}
		}

		internal static void say (string line) {
			log.Add(line);
			System.Console.WriteLine(line);
		}
		internal static void error (string message) {
			say("error: " + message);
		}
	}
}
