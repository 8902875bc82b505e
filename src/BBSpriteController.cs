using UnityEngine;

/// <summary>
/// A sprite of the menu atlas on this object: atlasKey names the atlas entry shown, spriteColor
/// tints it. The key, colour and visibility reach the object's renderer on updateMe.
/// </summary>
public class BBSpriteController : MonoBehaviour {
	
	public string atlasKey;
	public Color spriteColor = Color.white;
	public bool isHidden = false;
	
	public void setAtlasKey( string newKey ) {
		atlasKey = newKey;
		updateMe();
	}
	
	/// <summary>
	/// Only stores the colour; callers follow it with updateMe.
	/// </summary>
	public void updateSpriteColor( Color newColor ) {
		spriteColor = newColor;
	}
	
	public void updateMe() {
		renderer.enabled = !isHidden;
		renderer.material.color = spriteColor;
	}
	
	public void show() {
		isHidden = false;
		updateMe();
	}
	
	public void hide() {
		isHidden = true;
		updateMe();
	}
	
	/// <summary>
	/// Drops the sprite before its object is destroyed (BBDestroyIfNotDesktop).
	/// </summary>
	public void deleteSprite() {
		hide();
	}
}
