// Stand-in for the engine (Unity 4 is not rebuilt): a perspective camera, its screen projection and
// frustum planes. Nothing is rendered.
namespace UnityEngine {

	public class Camera : Component {
		public float fieldOfView = 60;
		internal const float near = 0.3f, far = 1000;

		/// <summary>The live object tagged "MainCamera" that has a Camera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		internal float focal { get { return Screen.height / 2f / (float)System.Math.Tan(fieldOfView * System.Math.PI / 360); } }

		/// <summary>Pixels, y from the bottom; z is the depth along the view.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + p.x * focal / p.z, Screen.height / 2f + p.y * focal / p.z, p.z);
		}
	}

	public struct Plane {
		public Vector3 normal;
		public float distance;

		public Plane (Vector3 inNormal, Vector3 inPoint) {
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}
	}

	public static class GeometryUtility {
		/// <summary>Left, right, bottom, top, near and far, each facing into the view.</summary>
		public static Plane[] CalculateFrustumPlanes (Camera camera) {
			Transform t = camera.transform;
			float x = Screen.width / 2f / camera.focal, y = Screen.height / 2f / camera.focal;
			Vector3[] normals = { new Vector3(1, 0, x), new Vector3(-1, 0, x), new Vector3(0, 1, y), new Vector3(0, -1, y), Vector3.forward, -Vector3.forward };
			var planes = new Plane[6];
			for (int i = 0; i < 6; i++)
				planes[i] = new Plane(t.rotation * normals[i], t.position + t.forward * (i == 4 ? Camera.near : i == 5 ? Camera.far : 0));
			return planes;
		}

		/// <summary>False when the box lies wholly behind one of the planes.</summary>
		public static bool TestPlanesAABB (Plane[] planes, Bounds bounds) {
			foreach (Plane plane in planes) {
				Vector3 n = plane.normal, p = bounds.min, q = bounds.max;
				Vector3 far = new Vector3(n.x > 0 ? q.x : p.x, n.y > 0 ? q.y : p.y, n.z > 0 ? q.z : p.z);
				if (Vector3.Dot(n, far) + plane.distance < 0)
					return false;
			}
			return true;
		}
	}
}
