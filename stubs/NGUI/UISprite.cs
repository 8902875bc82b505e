// Stand-in for NGUI's UISprite: a widget showing one sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	// Scales the widget to the sprite's size in the atlas; a sprite the atlas lacks keeps its scale.
	public void MakePixelPerfect ()
	{
		UIAtlas.Sprite sp = (atlas != null) ? atlas.GetSprite(spriteName) : null;
		if (sp == null) return;
		cachedTransform.localScale = new Vector3(sp.outer.width, sp.outer.height, 1f);
	}
}
