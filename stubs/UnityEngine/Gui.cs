// Stand-in for the engine (Unity 4 is not rebuilt): immediate-mode GUI, textures, resources and gizmos.
// Nothing is drawn; each call that shows something adds a line to what the frame showed.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUISkin { }

	public class Texture2D : Object {
		public int width, height;
	}

	public static class Resources {
		/// <summary>A Texture2D sized as Resources/name.png beside the program, or null when there is none.</summary>
		public static Object Load (string path) {
			string file = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".png");
			if (!System.IO.File.Exists(file))
				return null;
			byte[] png = System.IO.File.ReadAllBytes(file);
			return new Texture2D { name = path, width = BigEndian(png, 16), height = BigEndian(png, 20) };
		}

		static int BigEndian (byte[] data, int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
	}

	public static class GUI {
		internal static List<string> shown = new List<string>(), clicks = new List<string>();

		public static GUISkin skin;
		public static Color color = Color.white;

		public static void Label (Rect position, string text) { shown.Add(text); }
		public static void DrawTexture (Rect position, Texture2D image) { shown.Add(image == null ? "" : image.name); }

		public static bool Button (Rect position, string text) { return Pressed(text); }

		internal static bool Pressed (string text) {
			shown.Add(text);
			return clicks.Remove(text);
		}
	}

	public static class GUILayout {
		public static void BeginArea (Rect screenRect) { }
		public static void EndArea () { }
		public static void BeginVertical () { }
		public static void EndVertical () { }
		public static void BeginHorizontal () { }
		public static void EndHorizontal () { }
		public static void FlexibleSpace () { }

		public static void Label (string text) { GUI.shown.Add(text); }
		public static void Box (Texture2D image) { GUI.DrawTexture(new Rect(), image); }
		public static bool Button (string text) { return GUI.Pressed(text); }
		public static bool Button (Texture2D image) { return GUI.Pressed(image == null ? "" : image.name); }

		/// <summary>Shows its size of its range, as "size/range".</summary>
		public static float HorizontalScrollbar (float value, float size, float leftValue, float rightValue) {
			GUI.shown.Add(size + "/" + (rightValue - leftValue));
			return value;
		}
	}

	public static class Gizmos {
		public static Color color;
		/// <summary>Each line drawn in the gizmo pass, with the colour it had.</summary>
		public static List<KeyValuePair<Color, Vector3[]>> lines = new List<KeyValuePair<Color, Vector3[]>>();

		public static void DrawLine (Vector3 from, Vector3 to) { lines.Add(new KeyValuePair<Color, Vector3[]>(color, new[] { from, to })); }
	}
}
