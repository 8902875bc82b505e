/*
 * A reusable synthetic touch, with ID 10001 and index 0, that sends Began and then Ended to a
 * target's singleTouch receivers to mimic a tap. touchOff goes to the object last passed to
 * doFakeTouch, so the two calls must be paired in order.
 */
using UnityEngine;

public class BBFakeTouchEvent : BBTouchEvent {
	public BBFakeTouchEvent( GameObject target )
	{
		this.touchID = 10001;
		this.touchedObject = target;
		this.phase = TouchPhase.Began;
		this.touchIndex = 0;
	}
	
	public void doFakeTouch( GameObject target )
	{
		touchedObject = target;
		this.phase = TouchPhase.Began;
		if ( this.touchedObject != null ) touchedObject.SendMessage( "singleTouch", this, SendMessageOptions.DontRequireReceiver);
	}
	
	public void touchOff()
	{
		this.phase = TouchPhase.Ended;
		if ( this.touchedObject != null ) touchedObject.SendMessage( "singleTouch", this, SendMessageOptions.DontRequireReceiver);
	}
}
