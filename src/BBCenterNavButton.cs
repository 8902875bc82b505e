/*
 * A full-width touch strip that turns taps and swipes into page notifications. A tap in the left
 * quarter flips backward, one in the right quarter flips forward, and one in the middle toggles
 * the page buttons. Horizontal swipes flip pages and vertical ones toggle the buttons. Start
 * stretches the x scale to the screen width in orthographic units and tags the object touchable.
 */
using UnityEngine;

public class BBCenterNavButton : BBTouchable {
	
	Vector2 touchDown;
	int thisTouchID = -1;
	int swipeTouchID = -1;
	public string touchMessageUp = "doTouchUp";
	public string touchMessageDown = "doTouchDown";
	public GameObject target;
	public bool playButtonSound = true;
	public bool playCheckboxSound = false;
	// Use this for initialization
	void Start () {
		
		// Units per pixel are orthographicSize divided by half the screen height. For example,
		// size 384 on a 2048x1536 screen gives 0.5, so the x scale becomes 1024.
		float cameraHeight = Camera.mainCamera.orthographicSize;
		float fullScreenHeight = BBGameScreen.Height();
		fullScreenHeight /= 2.0f;
		float orthoHeightToScreenHeightRatio = cameraHeight / fullScreenHeight;
		float fullScreenWidth = BBGameScreen.Width();
		fullScreenWidth *= orthoHeightToScreenHeightRatio;
		
		Vector3 newScale = transform.localScale;
		newScale.x = fullScreenWidth;
		transform.localScale = newScale;
		
		if ( gameObject.collider == null )
		{
			print ( "NO COLLIDER FOR BUTTON: " + this.name );
		}
		if ( movementObject == null )
		{
			movementObject = gameObject;
		}
		
		if ( target == null ) target = gameObject;
		gameObject.tag = "touchable";
	}
	
	public override void singleTouch( BBTouchEvent touch )
	{
		if ( touch.touchedObject != gameObject ) return;
		
		// The first event of a new touch index only records where it went down; gestures are
		// judged on later events of the same touch.
		if ( thisTouchID != touch.touchIndex )
		{
			touchDown = touch.screenPosition;
			thisTouchID = touch.touchIndex;
			return;
		}
		
		float xDiff = touchDown.x - touch.screenPosition.x;
		float yDiff = touchDown.y - touch.screenPosition.y;
		
		// Movement over 40 pixels counts as a swipe, and vertical movement is checked first. yDiff
		// is the start minus the current position, so a negative value means larger y and calls
		// swipeUp.
		if ( Mathf.Abs( yDiff ) > 40.0f )
		{
			if ( yDiff < 0 ) swipeUp( thisTouchID );
			else swipeDown( thisTouchID );
			return;
		}
		if ( Mathf.Abs( xDiff ) > 40.0f )
		{
			if ( xDiff < 0 ) swipeRight( thisTouchID );
			else swipeLeft( thisTouchID );
			return;
		}
		
		if ( touch.phase == TouchPhase.Ended )
		{
			// A touch that already swiped, then ended back within 40 pixels of its start, is not
			// treated as a tap.
			if ( swipeTouchID == thisTouchID )
			{
				thisTouchID = -1;
				return;
			}
			thisTouchID = -1;
			// Example: on a 1024-wide screen, x below 256 flips backward and x above 768 flips
			// forward.
			if ( touch.screenPosition.x < BBGameScreen.Width() / 4.0f )
			{
				BBNotificationServer.instance.postNotification( "BBFlipBackward" );
			}
			else if ( touch.screenPosition.x > BBGameScreen.Width() - ( BBGameScreen.Width() / 4.0f ) )
			{
				BBNotificationServer.instance.postNotification( "BBFlipForward" );
			}
			else
			{
				BBNotificationServer.instance.postNotification( "BBTogglePageButtons" );
			}
			return;
		}
	}
	
	void swipeDown( int theTouchID )
	{
		if ( swipeTouchID == theTouchID ) return;
		swipeTouchID = theTouchID;
		BBNotificationServer.instance.postNotification( "BBTogglePageButtons" );
	}
	
	void swipeUp( int theTouchID )
	{
		if ( swipeTouchID == theTouchID ) return;
		swipeTouchID = theTouchID;
		BBNotificationServer.instance.postNotification( "BBTogglePageButtons" );
	}
	
	void swipeLeft( int theTouchID )
	{
		if ( swipeTouchID == theTouchID ) return;
		swipeTouchID = theTouchID;
		BBNotificationServer.instance.postNotification( "BBFlipForward" );
	}
	
	void swipeRight( int theTouchID )
	{
		if ( swipeTouchID == theTouchID ) return;
		swipeTouchID = theTouchID;
		BBNotificationServer.instance.postNotification( "BBFlipBackward" );
	}
}
