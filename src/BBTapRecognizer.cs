/*
 * Sends its message on release only under two conditions. The release point must lie inside the
 * normalized screen rectangle, and it must have moved no more than tapMovementThreshold on each
 * axis from the press point.
 */
using UnityEngine;

public class BBTapRecognizer : BBGestureRecognizer
{
	private Vector2 touchDownPosition;
	
	public Vector2 normalizedMinimum = Vector2.zero;
	public Vector2 normalizedMaximum = Vector2.one;
	
	public Vector2 tapMovementThreshold = new Vector2(10,10);
	
	protected override void OnPress (bool isPressed) {
		
		if (isPressed == false) {
			onTouchUp();
		} else {
			onTouchDown();
		}
	}
	
	private void onTouchUp () {
		
		Vector2 touchUp = UICamera.lastTouchPosition;
		
		// The bounds scale the normalized corners by the screen size. On a 1024-wide screen, x
		// limits of 0.5 to 1 give 512 to 1024, and the edges count as inside.
		Vector2 maximum = new Vector2(BBGameScreen.Width() * normalizedMaximum.x, BBGameScreen.Height() * normalizedMaximum.y);
		Vector2 minimum = new Vector2(BBGameScreen.Width() * normalizedMinimum.x, BBGameScreen.Height() * normalizedMinimum.y);
		
		//outside bounds
		if (touchUp.x > maximum.x) {
			return;
		}
		
		if (touchUp.y > maximum.y) {
			return;
		}
		
		if (touchUp.x < minimum.x) {
			return;
		}

		if (touchUp.y < minimum.y) {
			return;
		}

		//movement threshold
		if (Mathf.Abs(touchUp.x - touchDownPosition.x) > tapMovementThreshold.x) {
			return;
		}
		
		if (Mathf.Abs(touchUp.y - touchDownPosition.y) > tapMovementThreshold.y) {
			return;
		}
		
		target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}
	
	private void onTouchDown() {
		touchDownPosition = UICamera.lastTouchPosition;
	}
}
