/*
 * Slides the page's button bars between a showing position and a parking position off screen,
 * driven by show, hide and toggle notifications. Start records each bar's scene position as its
 * showing spot, then parks it movementDistance away: the top and cheat bars above, the bottom bars
 * below. doShow and doHide move the bars in steps at animFPS and tell their children to updateMe
 * after each step. nonGameBook picks between moving the non-game bottom bar alone and moving the
 * three game bars. The page marker moves the opposite way.
 */
using UnityEngine;
using System.Collections;

public class BBButtonSlider : MonoBehaviour {

	public GameObject topButtons;
	public GameObject cheatButtons;
	public GameObject bottomButtons;
	public GameObject bottomButtonsNonGame;
	public GameObject pageMarker;
	
	Vector3 topShowingPosition;
	Vector3 bottomShowingPosition;
	Vector3 cheatShowingPosition;
	
	Vector3 topParkingPosition;
	Vector3 bottomParkingPosition;
	Vector3 cheatParkingPosition;
	
	public float duration = 0.5f;
	public float movementDistance = 150.0f;	
	public bool nonGameBook = false;
	public float animFPS = 30.0f;
	
	/// <summary>
	/// Becomes true only when doShow finishes and false only when doHide finishes. While a move
	/// runs, a second request of the same kind therefore starts another coroutine.
	/// </summary>
	bool areShowing = false;
	
	// Use this for initialization
	void Start () {
		topShowingPosition = topButtons.transform.position;
		bottomShowingPosition = bottomButtons.transform.position;
		cheatShowingPosition = cheatButtons.transform.position;
		
		topParkingPosition = topShowingPosition;
		topParkingPosition.y += movementDistance;
		topButtons.transform.position = topParkingPosition;

		cheatParkingPosition = cheatShowingPosition;
		cheatParkingPosition.y += movementDistance;
		cheatButtons.transform.position = cheatParkingPosition;
		
		bottomParkingPosition = bottomShowingPosition;
		bottomParkingPosition.y -= movementDistance;
		bottomButtons.transform.position = bottomParkingPosition;
		// The non-game bottom bar takes the game bottom bar's positions, not its own.
		bottomButtonsNonGame.transform.position = bottomParkingPosition;

		bottomButtonsNonGame.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
		bottomButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
		topButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
		cheatButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
		
		BBNotificationServer.instance.addObserver( this.gameObject, "BBHidePageButtons" );
		BBNotificationServer.instance.addObserver( this.gameObject, "BBShowPageButtons" );
		BBNotificationServer.instance.addObserver( this.gameObject, "BBTogglePageButtons" );
	}
	
	public void BBTogglePageButtons()
	{
		toggle();
	}
	
	public void BBShowPageButtons()
	{
		// Showing is refused while a popup is open; hiding is not.
		if ( BBTouchController.instance.hasPopup ) return;
		
		startShow();
	}
	
	public void BBHidePageButtons()
	{
		startHide();
	}
	
	public void startShow()
	{
		if ( areShowing ) return;
		StartCoroutine( doShow() );
	}
	
	public void startHide()
	{
		if ( !areShowing ) return;
		StartCoroutine( doHide() );
	}
	
	public void toggle()
	{
		if ( areShowing )
		{
			startHide();
		}
		else if ( ! BBTouchController.instance.hasPopup )
		{
			startShow();
		}
	}
	
	IEnumerator doShow()
	{
		float fStartTime = Time.time;
		float fLerpLength = duration;
		// fCurrLerp starts at 0 and is recomputed at the top of each pass. The loop runs one more
		// pass after elapsed time reaches duration, and since t is clamped at 1 that pass lands
		// exactly on the target. At duration 0.5 and 30 fps this is about 16 steps.
		float fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
		while ( fCurrLerp <= 1.0f )
		{	
			fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;
			if ( nonGameBook )
			{
				bottomButtonsNonGame.transform.position = Vector3.Lerp( bottomButtonsNonGame.transform.position, bottomShowingPosition, fCurrLerp );
				bottomButtonsNonGame.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
			}
			else
			{
				cheatButtons.transform.position = Vector3.Lerp( cheatButtons.transform.position, cheatShowingPosition, fCurrLerp );
				cheatButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
				topButtons.transform.position = Vector3.Lerp( topButtons.transform.position, topShowingPosition, fCurrLerp );
				topButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
				bottomButtons.transform.position = Vector3.Lerp( bottomButtons.transform.position, bottomShowingPosition, fCurrLerp );
				bottomButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
			}
			// While the bars come in, the marker heads for the bottom bar's parking position;
			// doHide sends it back to the bottom showing position.
			pageMarker.transform.position = Vector3.Lerp( pageMarker.transform.position, bottomParkingPosition, fCurrLerp );
			
			yield return new WaitForSeconds( 1.0f / animFPS );
		}
		areShowing = true;
	}
	
	IEnumerator doHide()
	{
		float fStartTime = Time.time;
		float fLerpLength = duration;
		float fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
		while ( fCurrLerp <= 1.0f )
		{	
			fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
			if ( nonGameBook )
			{
				bottomButtonsNonGame.transform.position = Vector3.Lerp( bottomButtonsNonGame.transform.position, bottomParkingPosition, fCurrLerp );
				bottomButtonsNonGame.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
			}
			else
			{
				cheatButtons.transform.position = Vector3.Lerp( cheatButtons.transform.position, cheatParkingPosition, fCurrLerp );
				cheatButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
				topButtons.transform.position = Vector3.Lerp( topButtons.transform.position, topParkingPosition, fCurrLerp );
				topButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
				bottomButtons.transform.position = Vector3.Lerp( bottomButtons.transform.position, bottomParkingPosition, fCurrLerp );
				bottomButtons.BroadcastMessage( "updateMe", SendMessageOptions.DontRequireReceiver ); 
			}
			pageMarker.transform.position = Vector3.Lerp( pageMarker.transform.position, bottomShowingPosition, fCurrLerp );
			
			yield return new WaitForSeconds( 1.0f / animFPS );
		}
		areShowing = false;
	}
}
