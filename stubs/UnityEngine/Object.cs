// Stand-in for the engine (Unity 4 is not rebuilt): objects, components and the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool dead { get { return destroyed; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.dead, bNull = (object)b == null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			// The root copy keeps the source's name in this stub, while Unity's Instantiate
			// appends "(Clone)" to it.
			GameObject clone = source.Clone(null, map);
			foreach (Object copy in map.Values)
				if (copy is Component)
					((Component)copy).Remap(map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return map[original];
		}

		/// <summary>Takes effect at the end of the frame, with the object's children.</summary>
		public static void Destroy (Object obj) {
			Host.destroyQueue.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool prefab;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		internal bool live { get { return !destroyed && !prefab; } }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public static GameObject Find (string name) {
			foreach (GameObject go in Host.objects)
				if (go.live && go.name == name)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that is not defined gives an empty array here, and null from
			// FindGameObjectWithTag, whereas Unity throws for an undefined tag.
			return Host.objects.FindAll(go => go.live && go.tag == tag).ToArray();
		}

		internal GameObject Clone (Transform parent, Dictionary<Object, Object> map) {
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.layer = layer;
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			foreach (Component component in components) {
				if (component is Transform)
					continue;
				Component copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(clone.transform, map);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		internal override bool dead { get { return destroyed || gameObject.destroyed; } }

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy () { return (Component)MemberwiseClone(); }

		/// <summary>Points every field (or array element) that holds an object of the cloned hierarchy at its clone.</summary>
		internal void Remap (Dictionary<Object, Object> map) {
			for (System.Type type = GetType(); type != typeof(Component); type = type.BaseType)
				foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(this);
					if (value is Object && map.ContainsKey((Object)value))
						field.SetValue(this, map[(Object)value]);
					else if (value is Object[]) {
						var array = (System.Array)((System.Array)value).Clone();
						for (int i = 0; i < array.Length; i++) {
							var item = array.GetValue(i) as Object;
							if ((object)item != null && map.ContainsKey(item))
								array.SetValue(map[item], i);
						}
						field.SetValue(this, array);
					}
				}
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public void Invoke (string methodName, float time) {
			Host.invokes.Add(new Host.Call { script = this, method = methodName, due = Time.time + time });
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			// Parent scale plays no part here, while Unity's Transform also applies the parents'
			// scale when converting between local and world position.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate (Vector3 translation) { position += TransformDirection(translation); }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
