// Stand-in for the Unity engine: vectors, rotations, colours and rectangles.
namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;
		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static float Distance (Vector2 a, Vector2 b) {
			return System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
		public override string ToString () {
			return "(" + x.ToString("0.###") + ", " + y.ToString("0.###") + ")";
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, whereas Unity throws for an index
		/// outside 0 to 2.
		/// </summary>
		internal float this [int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
		}
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		internal float magnitude { get { return System.MathF.Sqrt(Dot(this, this)); } }
		internal Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this * (1 / m) : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		internal static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
	}

	// Angles in degrees, turned z, then x, then y, as in the engine.
	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;
		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal static Quaternion AngleAxis (float angle, Vector3 axis) {
			Vector3 a = axis.normalized * System.MathF.Sin(angle * Mathf.Deg2Rad / 2);
			return new Quaternion(a.x, a.y, a.z, System.MathF.Cos(angle * Mathf.Deg2Rad / 2));
		}
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}
		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection) {
			Vector3 a = fromDirection.normalized;
			Vector3 b = toDirection.normalized;
			Vector3 axis = Vector3.Cross(a, b);
			float angle = System.MathF.Acos(System.Math.Clamp(Vector3.Dot(a, b), -1f, 1f)) / Mathf.Deg2Rad;
			if (axis.magnitude < 1e-6f) axis = System.MathF.Abs(a.x) < 0.9f ? Vector3.Cross(a, Vector3.right) : Vector3.Cross(a, Vector3.up);
			return AngleAxis(angle, axis);
		}
		// Turns forward to the direction, keeping the world's up.
		internal static Quaternion LookRotation (Vector3 forward) {
			Vector3 d = forward.normalized;
			return Euler(-System.MathF.Asin(System.Math.Clamp(d.y, -1f, 1f)) / Mathf.Deg2Rad, System.MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
		}
		internal static Quaternion Inverse (Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}
		internal Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x);
				float ax = System.MathF.Asin(System.Math.Clamp(-m12, -1f, 1f));
				float ay = System.MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float az = System.MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(degrees(ax), degrees(ay), degrees(az));
			}
		}
		static float degrees (float radians) {
			float d = radians / Mathf.Deg2Rad;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		internal const float Deg2Rad = System.MathF.PI / 180;
		public static float Round (float f) { return System.MathF.Round(f); }
		public static float Abs (float f) { return System.MathF.Abs(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float Range (float min, float max) {
			// NextDouble stays below 1, so max itself is never returned here, while Unity's float
			// Range includes max. The generator is an unseeded System.Random.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		internal static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public override string ToString () {
			return "RGBA(" + r.ToString("0.###") + ", " + g.ToString("0.###") + ", " + b.ToString("0.###") + ", " + a.ToString("0.###") + ")";
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;
		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		internal bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
		public override string ToString () {
			return "(x:" + x.ToString("0.##") + ", y:" + y.ToString("0.##") + ", width:" + width.ToString("0.##") + ", height:" + height.ToString("0.##") + ")";
		}
	}
}
