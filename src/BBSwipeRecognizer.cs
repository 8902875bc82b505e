/*
 * Fires its message at most once per press. It fires when the drag total since touch-down passes
 * triggerDistance in the chosen direction while staying within offAxisThreshold on the other axis.
 */
using UnityEngine;

public class BBSwipeRecognizer : BBGestureRecognizer
{
	public float triggerDistance = 20;
	public float offAxisThreshold = 50;
	public SwipeDirection detectionDirection;
	
	private Vector2 swipeDistance;
	private bool didTrigger = false;
	
	protected override void OnPress(bool isPressed) {
		if (isPressed) {
			// Resetting on press lets each new touch trigger once; didTrigger blocks any further
			// messages for the rest of that drag.
			didTrigger = false;
			swipeDistance = Vector2.zero;
		}
	}
	
	protected override void OnDrag (Vector2 delta) {

		if (didTrigger) { return;}

		swipeDistance = swipeDistance + delta;
		
		// Example for SwipeUp with the defaults: a drag totalling (10, 25) fires, since 25 > 20
		// and |10| < 50, but (60, 25) fails the off-axis test.
		if (detectionDirection == SwipeDirection.SwipeUp && swipeDistance.y > triggerDistance && Mathf.Abs(swipeDistance.x) < offAxisThreshold) {
			
			//send message
			notifyTarget();
			
			didTrigger = true;
		}
		
		if (detectionDirection == SwipeDirection.SwipeDown && swipeDistance.y < -triggerDistance && Mathf.Abs(swipeDistance.x) < offAxisThreshold) {
			
			//send message
			notifyTarget();
			
			didTrigger = true;
		}
		
		if (detectionDirection == SwipeDirection.SwipeLeft && swipeDistance.x < -triggerDistance && Mathf.Abs(swipeDistance.y) < offAxisThreshold) {
			
			//send message
			notifyTarget();
			
			didTrigger = true;
		}
		
		if (detectionDirection == SwipeDirection.SwipeRight && swipeDistance.x > triggerDistance && Mathf.Abs(swipeDistance.y) < offAxisThreshold) {
			
			//send message
			notifyTarget();
			
			didTrigger = true;
		}
	}

}
