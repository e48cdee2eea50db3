// Stand-in for the Unity engine's immediate-mode GUI (not the engine's code), written from the calls in
// src/: nothing is painted; each call is recorded in screen pixels for the host to print, and a button
// answers true in the frame a click lands inside it, after GUI.matrix is applied.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill }
	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public static GUIStyle none { get { return new GUIStyle(); } }
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
		public static implicit operator GUIStyle(string styleName) { return new GUIStyle(); }
	}

	// One thing the GUI drew in the last frame: kind (Texture, Box, Button), place in screen pixels, and
	// the texture name or text.
	public class GUIRecord
	{
		public string kind;
		public Rect rect;
		public string content;
		public override string ToString() { return kind + " " + content + " @ " + rect.x + "," + rect.y + " " + rect.width + "x" + rect.height; }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static Rect OnScreen(Rect position)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
			return new Rect(System.Math.Min(a.x, b.x), System.Math.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
		}
		static void Record(string kind, Rect position, string content)
		{
			Engine.drawn.Add(new GUIRecord { kind = kind, rect = OnScreen(position), content = content });
		}
		static string NameOf(Texture image) { return image == null ? "(none)" : image.name; }

		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, NameOf(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

		public static void Box(Rect position, Texture image) { Record("Box", position, NameOf(image)); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Box(position, image); }
		public static void Box(Rect position, string text) { Record("Box", position, "\"" + text + "\""); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }

		// The first button that holds this frame's click takes it, as the engine's GUI events do.
		public static bool Button(Rect position, Texture image) { return Press(position, NameOf(image)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Press(position, "\"" + text + "\""); }
		static bool Press(Rect position, string content)
		{
			Record("Button", position, content);
			if (Engine.click == null || Engine.clickTaken || !OnScreen(position).Contains(Engine.click.Value)) return false;
			Engine.clickTaken = true;
			return true;
		}
	}
}
