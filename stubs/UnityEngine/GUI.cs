// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent, GUISkin, GUITexture): calls draw nothing.
namespace UnityEngine
{
	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public bool wordWrap;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.grey;
	}
}
