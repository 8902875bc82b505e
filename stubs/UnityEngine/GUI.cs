// Stand-in for the Unity engine's immediate-mode GUI: calls draw nothing.
namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Box(Rect position, string text) { }
	}
}
