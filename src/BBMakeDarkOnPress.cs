/*
 * Darkens the object while pressed and restores it on release or cancel. It works on the color of
 * the BBSpriteController when one is assigned or found in Start, and otherwise on the renderer's
 * material color.
 */
using UnityEngine;

public class BBMakeDarkOnPress : MonoBehaviour {
	
	Color upColor;
	public float greyAdjust = 0.35f;
	public BBSpriteController sprite;
	
	void Start () {
		if (sprite == null) {
			sprite = (BBSpriteController)gameObject.GetComponent(typeof(BBSpriteController));
		}
	}
	
	void doTouchDown (){
		if (sprite == null) {
			doTouchDownWithRenderer();
		} else {
			// The pre-press color is saved for release. Each channel drops by greyAdjust with
			// alpha unchanged, so white at 0.35 becomes 0.65 grey.
			upColor = sprite.spriteColor;
			Color downColor = upColor;
			downColor.r -= greyAdjust;
			downColor.g -= greyAdjust;
			downColor.b -= greyAdjust;
			
			sprite.updateSpriteColor(downColor);
			sprite.updateMe();
		}
	}
	
	void doTouchUp () {
		if (sprite == null) {
			doTouchUpWithRenderer();
		} else {
			sprite.updateSpriteColor(upColor);
			sprite.updateMe();
		}
	}
	
	void doTouchCancel () {
		doTouchUp();
	}
	
	void doTouchDownWithRenderer () {
		// Re-checks sprite so a call while a sprite exists goes to the sprite path instead.
		if (sprite != null) {
			doTouchDown();
			return;
		}
		
		upColor = renderer.material.color;
		
		Color downColor = upColor;
		downColor.r -= greyAdjust;
		downColor.g -= greyAdjust;
		downColor.b -= greyAdjust;
		
		renderer.material.color = downColor;
	}
	
	void doTouchUpWithRenderer () {
		if (sprite != null) {
			doTouchUp();
			return;
		}
		
		renderer.material.color = upColor;
	}
}
