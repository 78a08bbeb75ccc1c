// Stand-in for the Unity engine: colliders as boxes in world space, rays, triggers, rigidbodies and the camera.
namespace UnityEngine {

	public class Collider : Component {
		public bool isTrigger;
		internal virtual Vector3 half { get { return Vector3.zero; } }

		internal bool overlaps (Collider other) {
			for (int i = 0; i < 3; i++) {
				// Boxes stay aligned with the world axes in this stub and ignore the object's
				// rotation and scale, which Unity applies to colliders.
				if (Mathf.Abs(transform.position[i] - other.transform.position[i]) > half[i] + other.half[i]) return false;
			}
			return true;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 half { get { return size * 0.5f; } }
	}

	// Upright, as a box radius wide and height tall.
	public class CapsuleCollider : Collider {
		internal float radius = 0.5f;
		public float height = 2;
		internal override Vector3 half { get { return new Vector3(radius, height / 2, radius); } }
	}

	public class CharacterController : CapsuleCollider {
		public void Move (Vector3 motion) {
			// This moves by the full motion with no collision, unlike Unity's CharacterController,
			// which stops at colliders and returns CollisionFlags.
			transform.position += motion;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		internal Vector3 angularVelocity;
		public void AddTorque (Vector3 torque) {
			angularVelocity += torque;
		}
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int mask) { return new LayerMask { value = mask }; }
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;
		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			// A mask of -1 tests every layer, whereas Unity's overload without a mask skips the
			// Ignore Raycast layer.
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, -1);
		}

		// The nearest collider on the ray in the layer mask; one the ray starts in is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in host.colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float near = float.NegativeInfinity;
				float far = float.PositiveInfinity;
				Vector3 normal = Vector3.zero;
				for (int i = 0; i < 3 && near <= far; i++) {
					float lo = c.transform.position[i] - c.half[i];
					float hi = c.transform.position[i] + c.half[i];
					if (Mathf.Abs(d[i]) < 1e-6f) {
						if (origin[i] < lo || origin[i] > hi) far = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo - origin[i]) / d[i];
					float t2 = (hi - origin[i]) / d[i];
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > near) {
						near = t1;
						normal = new Vector3(i == 0 ? -System.MathF.Sign(d.x) : 0, i == 1 ? -System.MathF.Sign(d.y) : 0, i == 2 ? -System.MathF.Sign(d.z) : 0);
					}
					if (t2 < far) far = t2;
				}
				if (near > far || near < 0 || near > distance) continue;
				distance = near;
				hitInfo = new RaycastHit { point = origin + d * near, normal = normal, collider = c };
			}
			return hitInfo.collider is not null;
		}
	}

	// An orthographic view, orthographicSize units high each side of centre.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g is null ? null : g.GetComponent<Camera>();
			}
		}
		public Ray ScreenPointToRay (Vector3 position) {
			float h = orthographicSize;
			float w = h * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, 0);
			return new Ray(transform.position + transform.rotation * local, transform.rotation * Vector3.forward);
		}
	}
}
