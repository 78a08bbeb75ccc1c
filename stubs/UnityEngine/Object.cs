// Stand-in for the Unity engine: objects, components and scripts, as the scripts in src/ use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object equals null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool an = a is null || a.destroyed;
			bool bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		// Copies the object with its children and scripts; references into its own hierarchy point into the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// Because of this cast, only a GameObject can be copied in this stub. Unity also
			// accepts a component, copies its object and returns the copied component.
			GameObject c = copy((GameObject)original, null, map);
			c.name = original.name + "(Clone)";
			foreach (Object o in map.Values) {
				if (o is Component k) relink(k, map);
			}
			c.transform.position = position;
			c.transform.rotation = rotation;
			return c;
		}

		static GameObject copy (GameObject o, Transform parent, Dictionary<Object, Object> map) {
			GameObject c = new GameObject(o.name);
			c.tag = o.tag;
			c.layer = o.layer;
			c.active = o.active;
			c.transform.parent = parent;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			map[o] = c;
			map[o.transform] = c.transform;
			foreach (Component k in o.components) {
				if (k is Transform) continue;
				// MemberwiseClone copies every field, private ones included, whereas Unity's copy
				// carries over only serialized fields.
				Component n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				n.copied();
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform t in o.transform.children) copy(t.gameObject, c.transform, map);
			return c;
		}

		static void relink (Component k, Dictionary<Object, Object> map) {
			for (System.Type t = k.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(k);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(k, n);
					if (v is Object[] a) {
						a = (Object[])a.Clone();
						for (int i = 0; i < a.Length; i++) {
							if (a[i] is not null && map.TryGetValue(a[i], out Object m)) a[i] = m;
						}
						f.SetValue(k, a);
					}
				}
			}
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			if (obj is not null) host.doomed.Add(obj);
		}
		public static void DestroyObject (Object obj) {
			Destroy(obj);
		}
		/// <summary>
		/// Only a GameObject is accepted here; Unity also accepts a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
		public static T FindObjectOfType<T> () where T : Object {
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}
		// On active objects, in the order the objects were made.
		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject g in host.scene) {
				if (!g.activeInHierarchy) continue;
				foreach (Component k in g.components) {
					if (k is T one) found.Add(one);
				}
			}
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			host.scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActiveRecursively (bool state) {
			active = state;
			foreach (Transform t in transform.children) t.gameObject.SetActiveRecursively(state);
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component k in components) {
				if (k is T found) return found;
			}
			return null;
		}
		/// <summary>
		/// Adding a component runs no script method in this stub, while Unity calls Awake at once
		/// on a new script added to an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T k = new T();
			k.gameObject = this;
			components.Add(k);
			return k;
		}

		// Calls the method on every script of an active object, with the value or with none where it takes none.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool taken = false;
			if (activeInHierarchy) {
				foreach (Component k in components.ToArray()) {
					if (k is MonoBehaviour b && host.call(b, methodName, value)) taken = true;
				}
			}
			if (!taken && options == SendMessageOptions.RequireReceiver) host.error("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject FindWithTag (string tag) {
			return host.scene.Find(g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag(tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(methodName, value, options);
		}
		internal virtual void copied () {
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Runs the routine at once up to its first yield.
		public void StartCoroutine (IEnumerator routine) {
			host.start(this, routine);
		}
		internal override void copied () {
			started = false;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		// Keeps the world position and rotation, as in the engine.
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (up is not null) up.children.Remove(this);
				up = value;
				if (up is not null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return up is null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up is null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}
		public Quaternion rotation {
			get { return up is null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up is null ? value : Quaternion.Inverse(up.rotation) * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}
		public Vector3 localEulerAngles {
			// This is a setter only here; Unity's localEulerAngles can also be read.
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// Moves along the object's own axes.
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
		public void LookAt (Transform target) {
			LookAt(target.position);
		}
		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
}
