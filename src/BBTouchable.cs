using UnityEngine;

/// <summary>
/// Receives singleTouch from BBTouchController (or a BBFakeTouchEvent) and turns it into the
/// doTouchDown, doTouchUp and doTouchCancel messages that the action scripts on its object answer.
/// </summary>
public class BBTouchable : MonoBehaviour {
	public GameObject movementObject;
	
	public virtual void singleTouch( BBTouchEvent touch )
	{
		if ( touch.phase == TouchPhase.Began ) gameObject.SendMessage( "doTouchDown", SendMessageOptions.DontRequireReceiver );
		else if ( touch.phase == TouchPhase.Ended ) gameObject.SendMessage( "doTouchUp", SendMessageOptions.DontRequireReceiver );
		else if ( touch.phase == TouchPhase.Canceled ) gameObject.SendMessage( "doTouchCancel", SendMessageOptions.DontRequireReceiver );
	}
}
