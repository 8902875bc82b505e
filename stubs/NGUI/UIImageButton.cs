// Stand-in for NGUI's UIImageButton: swaps its target sprite for the normal and pressed states (nothing sends hover here).
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	void OnEnable () { show(normalSprite); }
	void OnPress (bool pressed) { show(pressed ? pressedSprite : normalSprite); }

	void show (string spriteName)
	{
		if (target != null && !string.IsNullOrEmpty(spriteName)) target.spriteName = spriteName;
	}
}
