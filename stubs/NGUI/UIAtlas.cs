// Stand-in for NGUI's UIAtlas: named sprites with their pixel rectangles.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name;
		public Rect outer;
	}

	public List<Sprite> spriteList = new List<Sprite>();

	public Sprite GetSprite (string name)
	{
		foreach (Sprite sp in spriteList) if (sp.name == name) return sp;
		return null;
	}
}
