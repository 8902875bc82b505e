// Stand-in for NGUI's UISprite: a widget showing one named sprite.

public class UISprite : UIWidget
{
	public string spriteName;

	// Scales the widget to the sprite's size in its atlas; no atlas is built here, so the scale stays.
	public void MakePixelPerfect () {}
}
