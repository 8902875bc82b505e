// Stand-in for NGUI's UIWidget: the base of sprites and labels (colour, alpha, cached transform).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	public Transform cachedTransform { get { return transform; } }

	// Marks the geometry for a rebuild; drawing is not rebuilt here, so there is nothing to redo.
	public void MarkAsChanged () {}
}
