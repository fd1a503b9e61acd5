// Stand-in for the engine (Unity 4 is not rebuilt): colliders as boxes, raycasts against them and the
// physics pass that sends the trigger and collision messages.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Bounds {
		public Vector3 center, size;

		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }

		internal bool Contains (Vector3 p) {
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		internal bool Intersects (Bounds b) {
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// Rotation is ignored, so the box stays axis-aligned around the pivot, while Unity's
		/// bounds enclose the rotated collider.
		/// </summary>
		public Bounds bounds { get { return new Bounds { center = transform.position + center, size = size }; } }
	}

	public class CharacterController : Collider {
		/// <summary>
		/// Moves straight through other colliders, while Unity's CharacterController.Move stops and
		/// slides along them.
		/// </summary>
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return (object)collider == null ? null : collider.transform; } }
	}

	public class Collision {
		public GameObject gameObject;
	}

	public static class Physics {
		static HashSet<int> ignored = new HashSet<int>();
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static void IgnoreLayerCollision (int layer1, int layer2) {
			ignored.Add(layer1 * 32 + layer2);
			ignored.Add(layer2 * 32 + layer1);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			// This overload hits every layer, while Unity's default mask leaves out the Ignore
			// Raycast layer.
			return Raycast(origin, direction, out hitInfo, Mathf.Infinity, ~0);
		}

		/// <summary>The nearest live non-trigger collider in the mask, by its bounds; one that holds the origin is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = distance;
			foreach (Collider c in Host.Live<Collider>()) {
				Bounds b = c.bounds;
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0 || b.Contains(origin))
					continue;
				float enter = 0, exit = Mathf.Infinity;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
				for (int i = 0; i < 3; i++) {
					if (v[i] == 0) {
						if (o[i] < lo[i] || o[i] > hi[i])
							exit = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo = new RaycastHit { point = origin + d * enter, collider = c };
				}
			}
			return (object)hitInfo.collider != null;
		}

		/// <summary>Every pair of live colliders whose bounds overlap, but for the layers set aside.</summary>
		internal static void Pass () {
			List<Collider> colliders = Host.Live<Collider>();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || ignored.Contains(a.gameObject.layer * 32 + b.gameObject.layer) || !a.bounds.Intersects(b.bounds))
						continue;
					var pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					bool entered = !touching.Contains(pair);
					if (a.isTrigger || b.isTrigger) {
						if (entered)
							Tell(a, b, "OnTriggerEnter");
						Tell(a, b, "OnTriggerStay");
					} else if (entered) {
						Tell(a, b, "OnCollisionEnter");
					}
				}
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Key && pair.Value && (pair.Key.isTrigger || pair.Value.isTrigger))
					Tell(pair.Key, pair.Value, "OnTriggerExit");
			touching = now;
		}

		static void Tell (Collider a, Collider b, string message) {
			bool trigger = message.StartsWith("OnTrigger");
			foreach (var side in new[] { new[] { a, b }, new[] { b, a } })
				foreach (Component component in side[0].gameObject.components)
					if (component is MonoBehaviour && side[0].gameObject.live)
						Host.Send((MonoBehaviour)component, message, trigger ? (object)side[1] : new Collision { gameObject = side[1].gameObject });
		}
	}
}
