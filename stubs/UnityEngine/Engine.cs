// Stand-in for the engine (Unity 4 is not rebuilt): time, input, prefs, screen, levels, logging and the
// plain components that the scripts switch on and off.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second and writable here; in Unity deltaTime is read-only and
		/// is the time the last frame took.
		/// </summary>
		public static float deltaTime = 1 / 60f;
		public static float time;
	}

	/// <summary>
	/// Only twelve keys, numbered from 0 in the order they are declared, unlike Unity's KeyCode,
	/// whose letters take their character codes.
	/// </summary>
	public enum KeyCode { A, D, E, R, S, T, W, Y, Tab, Escape, Mouse0, Mouse1 }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKey (KeyCode key) { return held.Contains(key) || down.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
	}

	/// <summary>Kept in memory; 0 when unset.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Screen {
		public const int width = 800, height = 600;
		public static bool lockCursor;
	}

	public static class Application {
		public static int loadedLevel;
		internal static int? pendingLevel;
		internal static bool quit;

		public static void LoadLevel (int index) { pendingLevel = index; }
		public static void LoadLevel (string name) { pendingLevel = Host.scenes.FindIndex(s => s.Key == name); }
		public static void Quit () { quit = true; }
	}

	public static class Debug {
		public static void Log (object message) { System.Console.Error.WriteLine(message); }
		public static void DrawLine (Vector3 start, Vector3 end) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public class Light : Component {
		public float intensity = 1;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy () {
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class ParticleSystem : Component {
		public bool enableEmission;
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
		public int particleCount;

		public void Emit (int count) { particleCount += count; }
	}

	public class Animation : Component {
		public string clip = "Default";
		string playing;

		public void Play () { Play(clip); }
		public void Play (string animation) { playing = animation; }
		public bool IsPlaying (string animation) { return playing == animation; }
	}

	public class LineRenderer : Component {
		public Vector3[] positions = new Vector3[2];

		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
	}
}
