/*
 * Hides every sprite in spritesToHide on tap and shows them all again timeToHide seconds later
 * through Invoke.
 */
using UnityEngine;

public class BBSpriteHiderAction : MonoBehaviour {

	public float timeToHide = 0.5f;
	public BBSpriteController[] spritesToHide;
	
	void doTouchUp () {
		foreach (BBSpriteController sprite in spritesToHide) {
			sprite.hide();
		}
		
		Invoke("showSprites", timeToHide);
	}
	
	public void showSprites () {
		foreach (BBSpriteController sprite in spritesToHide) {
			sprite.show();
		}
	}
}
