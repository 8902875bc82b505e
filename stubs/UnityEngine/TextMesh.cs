// Stand-in for the Unity engine's TextMesh and Font: text whose renderer bounds grow with its characters and lines (nothing is drawn).
using System;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

	public class Font : Object
	{
		public Material material = new Material();
		public Font() { name = ""; }
		public Font(string name) { this.name = name; }
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public float characterSize = 1f;
		public float lineSpacing = 1f;
		public float offsetZ;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public TextAlignment alignment = TextAlignment.Left;
		public Color color = Color.white;

		/// <summary>
		/// Each character is 0.5 wide and each line 1 high, times characterSize; lines after the first add lineSpacing.
		/// The anchor says which point of that box sits at the transform's position. Empty text has no size.
		/// </summary>
		internal Bounds WorldBounds()
		{
			string[] lines = (text ?? "").Split('\n');
			float width = lines.Max(l => l.Length) * 0.5f * characterSize;
			float height = text == null || text.Length == 0 ? 0 : characterSize * (1 + (lines.Length - 1) * lineSpacing);
			int column = (int)anchor % 3, row = (int)anchor / 3;
			float left = -width * column / 2f, top = height * row / 2f;
			Vector3 s = transform.lossyScale;
			Vector3 p = transform.position;
			Vector3 center = new Vector3(p.x + (left + width / 2) * s.x, p.y + (top - height / 2) * s.y, p.z + offsetZ * s.z);
			return new Bounds(center, new Vector3(Math.Abs(width * s.x), Math.Abs(height * s.y), 0));
		}
	}
}
