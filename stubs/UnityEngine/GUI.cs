// Stand-in for the Unity engine: the immediate-mode GUI, recording what is drawn for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.white;
	}

	public class GUIStyle
	{
		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			fixedWidth = other.fixedWidth;
			normal.textColor = other.normal.textColor;
			hover.textColor = other.hover.textColor;
			active.textColor = other.active.textColor;
		}

		public int fontSize { get; set; }
		public float fixedWidth { get; set; }
		public GUIStyleState normal { get; } = new GUIStyleState();
		public GUIStyleState hover { get; } = new GUIStyleState();
		public GUIStyleState active { get; } = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button { get; set; } = new GUIStyle();
		public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();
		public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle();
	}

	/// <summary>
	/// Records each label, box and button drawn in a frame; Button answers true for the button whose
	/// text the host clicked.
	/// </summary>
	public static class GUI
	{
		static List<string> drawing = new List<string>(), last = new List<string>();
		static string clicked;

		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = Color.white;

		/// <summary>What the last frame drew, one line an element.</summary>
		public static IList<string> LastFrame { get { return last.AsReadOnly(); } }

		/// <summary>The host's click on the OnGUI button with this text, answered in the next frame.</summary>
		public static void Click(string text) { clicked = text; }

		internal static void BeginFrame() { drawing = new List<string>(); color = Color.white; }
		internal static void EndFrame() { last = drawing; clicked = null; }
		internal static void Clear() { drawing = new List<string>(); last = new List<string>(); clicked = null; skin = new GUISkin(); }

		static void Record(string kind, string text, GUIStyle style)
		{
			string look = "";
			if (color.r != 1 || color.g != 1 || color.b != 1) look += " [tint " + color + "]";
			if (style != null && style.normal.textColor.r == 0 && style.normal.textColor.g == 0 && style.normal.textColor.b == 0) look += " [black text]";
			drawing.Add(kind + ": " + text.Replace("\n", "\\n") + look);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", text, style);
			if (clicked != text) return false;
			clicked = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, style); }
		public static void Label(Rect position, Texture image) { Record("image", image == null ? "(none)" : image.name, null); }
		public static void Box(Rect position, string text) { Record("box", text, null); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("box", text, style); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
