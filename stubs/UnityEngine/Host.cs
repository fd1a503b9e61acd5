// Stand-in for the engine (Unity 4 is not rebuilt): the host's side, used by the example and the tests
// only. It runs the frames, loads the scenes it was given, sets prefabs aside and feeds the input.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal class Call { public MonoBehaviour script; public string method; public float due; }

		/// <summary>The scene list: index and name of each scene, with the code that builds it.</summary>
		public static List<KeyValuePair<string, System.Action>> scenes = new List<KeyValuePair<string, System.Action>>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Call> invokes = new List<Call>();

		public static bool quit { get { return Application.quit; } }

		public static void AddScene (string name, System.Action build) {
			scenes.Add(new KeyValuePair<string, System.Action>(name, build));
		}

		/// <summary>Destroys every object and builds scene index at once.</summary>
		public static void Load (int index) {
			Clear();
			Application.loadedLevel = index;
			scenes[index].Value();
		}

		static void Clear () {
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			Physics.touching.Clear();
		}

		/// <summary>Neither the object nor its children are live; Instantiate clones it.</summary>
		public static void SetPrefab (GameObject go) {
			go.prefab = true;
			foreach (Transform child in go.transform.children)
				SetPrefab(child.gameObject);
		}

		public static void Hold (KeyCode key) { Input.held.Add(key); }
		public static void Release (KeyCode key) { Input.held.Remove(key); }
		/// <summary>Down for exactly the next frame.</summary>
		public static void Press (KeyCode key) { Input.down.Add(key); }

		/// <summary>The next frame's Button with this text or texture name returns true once.</summary>
		public static void Click (string text) { GUI.clicks.Add(text); }
		/// <summary>What the last frame showed, a line a call.</summary>
		public static List<string> shown { get { return GUI.shown; } }

		public static void Frames (int count) {
			for (int i = 0; i < count && !quit; i++)
				Frame();
		}

		public static void Frame () {
			List<MonoBehaviour> scripts;
			while ((scripts = Scripts().FindAll(s => !s.started)).Count > 0)
				foreach (MonoBehaviour script in scripts) {
					script.started = true;
					Send(script, "Start");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.started && script.gameObject.live)
					Send(script, "Update");
			foreach (Call call in invokes.FindAll(c => c.due <= Time.time)) {
				invokes.Remove(call);
				if (call.script.gameObject.live)
					Send(call.script, call.method);
			}
			Physics.Pass();
			GUI.shown.Clear();
			foreach (MonoBehaviour script in Scripts())
				if (script.started)
					Send(script, "OnGUI");
			GUI.clicks.Clear();
			Input.down.Clear();
			foreach (Object obj in destroyQueue)
				Kill(obj is Component ? ((Component)obj).gameObject : (GameObject)obj);
			destroyQueue.Clear();
			Time.time += Time.deltaTime;
			if (Application.pendingLevel != null) {
				int level = Application.pendingLevel.Value;
				Application.pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Empties the scene and clears input, prefs, time and what was shown.</summary>
		public static void Reset () {
			Clear();
			scenes.Clear();
			Input.held.Clear();
			Input.down.Clear();
			PlayerPrefs.ints.Clear();
			GUI.shown.Clear();
			GUI.clicks.Clear();
			Time.time = 0;
			Time.deltaTime = 1 / 60f;
			Application.pendingLevel = null;
			Application.quit = false;
			Screen.lockCursor = false;
		}

		/// <summary>The editor's gizmo pass: OnDrawGizmos on every live script, OnDrawGizmosSelected on those of selected.</summary>
		public static void DrawGizmos (GameObject selected) {
			Gizmos.lines.Clear();
			foreach (MonoBehaviour script in Scripts())
				Send(script, "OnDrawGizmos");
			foreach (Component component in selected.components)
				if (component is MonoBehaviour)
					Send((MonoBehaviour)component, "OnDrawGizmosSelected");
		}

		static void Kill (GameObject go) {
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent = null;
			foreach (Transform child in go.transform.children.ToArray())
				Kill(child.gameObject);
		}

		static List<MonoBehaviour> Scripts () { return Live<MonoBehaviour>(); }

		/// <summary>The components of type T on live objects, in the order the objects were made.</summary>
		internal static List<T> Live<T> () where T : Component {
			var found = new List<T>();
			foreach (GameObject go in objects)
				if (go.live)
					foreach (Component component in go.components)
						if (component is T)
							found.Add((T)component);
			return found;
		}

		/// <summary>Calls a message by name, private or not, as the engine does; an exception is logged and the frame goes on.</summary>
		internal static void Send (MonoBehaviour script, string message, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}
}
