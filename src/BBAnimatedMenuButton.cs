/*
 * On touch-up, spawns the animation prefab and hides a sprite almost at once. The sprite is shown
 * again when the spawned animated sprite reports that it has finished.
 */
using UnityEngine;

public class BBAnimatedMenuButton : MonoBehaviour
{
	public BBSpriteController spriteToHide;
	public GameObject animationPrefab;
	
	private void doTouchUp() {
		
		if (animationPrefab == null) {
			return;
		}
		
		GameObject instance = (GameObject)Instantiate(animationPrefab);
		BBAnimatedSpriteController controller = (BBAnimatedSpriteController)instance.GetComponent(typeof(BBAnimatedSpriteController));
		float runDuration = controller.frames * controller.frameTime;
		if (controller.backAndForth) {
			runDuration *= 2;	
		}
		Invoke("hideSprite", 0.02f);
		// The spawned controller sends spriteDidFinish back to this object, and that call shows
		// the hidden sprite again.
		controller.notificationDelegate = gameObject;
		controller.notificationMessage = "spriteDidFinish";
	}
	
	public void hideSprite() {
		spriteToHide.hide();
	}
	
	public void spriteDidFinish() {
		spriteToHide.show();
	}
}
