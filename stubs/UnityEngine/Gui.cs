// Stand-in for Unity's immediate-mode GUI (Unity is not on these machines): nothing is drawn; each
// pass lists its boxes, labels, [buttons], {text fields} and <sliders> for the screen line, and a
// button, text field or slider answers what the host asked of it in the pass after.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		internal static List<string> drawn = new List<string>();
		internal static string click, typed;
		internal static float? slide;

		internal static void Clear()
		{
			drawn = new List<string>();
			click = typed = null;
			slide = null;
		}

		internal static void Draw(string item)
		{
			item = item?.Replace("\n", " / ");
			if (!string.IsNullOrEmpty(item) && (drawn.Count == 0 || drawn[drawn.Count - 1] != item)) drawn.Add(item);
		}

		public static void Box(Rect position, string text) => Draw(text);
		public static void Label(Rect position, string text) => Draw(text);
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
		public static bool Button(Rect position, Texture image) => Button(position, image.name);

		public static bool Button(Rect position, string text)
		{
			Draw("[" + text + "]");
			if (click != text) return false;
			click = null;
			return true;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typed != null) text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			typed = null;
			Draw("{" + text + "}");
			return text;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
		public static void Box(string text, params GUILayoutOption[] options) => GUI.Draw(text);

		public static float HorizontalSlider(float value, float leftValue, float rightValue)
		{
			if (GUI.slide is float v) value = v < leftValue ? leftValue : v > rightValue ? rightValue : v;
			GUI.slide = null;
			GUI.Draw($"<slider {value:0.#}>");
			return value;
		}
	}

	public sealed class GUILayoutOption { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public float fixedHeight, fixedWidth;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle(), textField = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}
}
