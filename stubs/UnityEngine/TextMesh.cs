// Stand-in for the Unity engine's TextMesh and Font: text whose renderer bounds grow with its characters and lines (nothing is drawn).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Font : Object
	{
		public Material material = new Material();
		public int fontSize = 10;   // the size it was imported at: a line is fontSize / 10 high at scale 1
		public Font() { name = ""; }
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;

		/// <summary>
		/// Each character is 0.5 wide and each line 1 high, times the font's size / 10 and the transform's scale.
		/// The box's upper left corner sits at the transform's position (the upper left anchor). Empty text has no size.
		/// </summary>
		internal Bounds WorldBounds()
		{
			string[] lines = (text ?? "").Split('\n');
			float size = font != null ? font.fontSize / 10f : 1;
			float width = lines.Max(l => l.Length) * 0.5f * size;
			float height = string.IsNullOrEmpty(text) ? 0 : lines.Length * size;
			Vector3 s = transform.lossyScale;
			Vector3 p = transform.position;
			Vector3 center = new Vector3(p.x + width / 2 * s.x, p.y - height / 2 * s.y, p.z);
			return new Bounds(center, new Vector3(Math.Abs(width * s.x), Math.Abs(height * s.y), 0));
		}
	}
}
