// Stand-in of the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent, GUISkin). Nothing is drawn; buttons are never pressed, controls return the value passed in.
using System;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			if (other == null) return;
			name = other.name;
			font = other.font;
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			richText = other.richText;
			clipping = other.clipping;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
			stretchWidth = other.stretchWidth;
			stretchHeight = other.stretchHeight;
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
			hover = new GUIStyleState { textColor = other.hover.textColor, background = other.hover.background };
			active = new GUIStyleState { textColor = other.active.textColor, background = other.active.background };
			onNormal = new GUIStyleState { textColor = other.onNormal.textColor, background = other.onNormal.background };
			onHover = new GUIStyleState { textColor = other.onHover.textColor, background = other.onHover.background };
			onActive = new GUIStyleState { textColor = other.onActive.textColor, background = other.onActive.background };
			padding = new RectOffset(other.padding.left, other.padding.right, other.padding.top, other.padding.bottom);
			margin = new RectOffset(other.margin.left, other.margin.right, other.margin.top, other.margin.bottom);
		}

		// A style named like a skin style ("Button", "Label", "Toggle" …) starts as a copy of that style.
		public static implicit operator GUIStyle(string str)
		{
			// Unity returns the skin's own style instance, so edits to it change the skin. Here a
			// copy is returned, and editing it never affects GUI.skin.
			GUIStyle s = new GUIStyle(GUI.skin.GetStyle(str));
			s.name = str;
			return s;
		}

		public string name { get; set; } = string.Empty;
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public bool richText { get; set; } = true;
		public TextClipping clipping { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public bool stretchWidth { get; set; } = true;
		public bool stretchHeight { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
		public GUIStyleState onNormal { get; set; } = new GUIStyleState();
		public GUIStyleState onHover { get; set; } = new GUIStyleState();
		public GUIStyleState onActive { get; set; } = new GUIStyleState();
		public RectOffset padding { get; set; } = new RectOffset();
		public RectOffset margin { get; set; } = new RectOffset();
		/// <summary>
		/// Unity derives this from the font. Here it is fontSize, or a fixed 13 when fontSize is 0.
		/// </summary>
		public float lineHeight { get { return fontSize > 0 ? fontSize : 13f; } }

		public static GUIStyle none { get { return new GUIStyle(); } }

		public Vector2 CalcSize(GUIContent content)
		{
			string t = content != null ? content.text ?? string.Empty : string.Empty;
			// Unity measures the text with the font, but this estimates the width as half a line
			// height per character. For example, "Hello" with fontSize 0 and no padding gives 5 ×
			// 13 × 0.5 = 32.5 wide by 13 high.
			return new Vector2(t.Length * lineHeight * 0.5f + padding.horizontal, lineHeight + padding.vertical);
		}

		/// <summary>
		/// The width is ignored, so word-wrapped text still measures one line high, unlike in
		/// Unity.
		/// </summary>
		public float CalcHeight(GUIContent content, float width) { return CalcSize(content).y; }
	}

	public enum TextClipping
	{
		Overflow = 0,
		Clip = 1
	}

	public class GUIContent
	{
		public GUIContent() { text = string.Empty; }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }

		public string text { get; set; }
		public Texture image { get; set; }
		public string tooltip { get; set; }

		public static GUIContent none { get { return new GUIContent(string.Empty); } }
	}

	public sealed class GUISkin : ScriptableObject
	{
		public Font font { get; set; }
		public GUIStyle box { get; set; } = new GUIStyle { name = "Box" };
		public GUIStyle label { get; set; } = new GUIStyle { name = "Label" };
		public GUIStyle button { get; set; } = new GUIStyle { name = "Button", alignment = TextAnchor.MiddleCenter };
		public GUIStyle toggle { get; set; } = new GUIStyle { name = "Toggle" };
		public GUIStyle textField { get; set; } = new GUIStyle { name = "TextField" };
		public GUIStyle textArea { get; set; } = new GUIStyle { name = "TextArea" };
		public GUIStyle window { get; set; } = new GUIStyle { name = "Window" };
		public GUIStyle horizontalSlider { get; set; } = new GUIStyle { name = "HorizontalSlider" };
		public GUIStyle verticalSlider { get; set; } = new GUIStyle { name = "VerticalSlider" };

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			// An unknown name yields a fresh blank style here, whereas Unity logs a warning and
			// returns its error style.
			return s ?? new GUIStyle { name = styleName };
		}

		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in new GUIStyle[] { box, label, button, toggle, textField, textArea, window, horizontalSlider, verticalSlider })
			{
				if (string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			}
			return null;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		private static GUISkin s_Skin;

		public static GUISkin skin
		{
			get
			{
				// The first read creates a skin whose styles are blank apart from their names and
				// the button's alignment, not Unity's built-in skin.
				if (s_Skin == null) s_Skin = ScriptableObject.CreateInstance<GUISkin>();
				return s_Skin;
			}
			set { s_Skin = value; }
		}

		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static bool changed { get; set; }

		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Label(Rect position, GUIContent content) { }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { }
		public static void Label(Rect position, Texture image) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, Texture image) { }
		public static void Box(Rect position, GUIContent content) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static bool Button(Rect position, GUIContent content) { return false; }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return false; }
		public static bool Button(Rect position, Texture image) { return false; }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return false; }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return value; }
		public static bool Toggle(Rect position, bool value, GUIContent content) { return value; }
		public static string TextField(Rect position, string text) { return text; }
		public static string TextField(Rect position, string text, GUIStyle style) { return text; }
		public static string TextArea(Rect position, string text) { return text; }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
		/// <summary>
		/// The window function is never called here, whereas Unity calls it to draw the window's
		/// contents.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return clientRect; }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) { return clientRect; }
		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void FocusControl(string name) { }
		public static void SetNextControlName(string name) { }
	}

	public enum ScaleMode
	{
		StretchToFill = 0,
		ScaleAndCrop = 1,
		ScaleToFit = 2
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		/// <summary>
		/// The size and expand arguments are dropped, so the returned options carry no value,
		/// unlike Unity's.
		/// </summary>
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
	}
}
