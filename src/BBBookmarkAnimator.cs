/*
 * Slides a bookmark sprite in or out on notification, chaining steps through completionMessage:
 * every animation or fade ends by sending the method name that field holds to this object. Sliding
 * in plays slideIn at full alpha, then slideInComplete fades the sprite to 0. Sliding out starts
 * at alpha 0 and fades up while slideOut plays.
 */
using UnityEngine;
using System.Collections;

public class BBBookmarkAnimator : MonoBehaviour {

	string completionMessage = "slideInComplete";
	public UISprite bookmark;
	
	// Use this for initialization
	void Start () {
		BBNotificationServer.instance.addObserver( this.gameObject, "BBSlideInBookmark" );
		BBNotificationServer.instance.addObserver( this.gameObject, "BBSlideOutBookmark" );
	}
	
	public void BBSlideInBookmark()
	{
		loadAndPlay( "slideIn" );
		bookmark.alpha = 1.0f;
		completionMessage = "slideInComplete";
	}
	
	public void BBSlideOutBookmark()
	{
		bookmark.alpha = 0.0f;
		StartCoroutine( fadeTo( 1.0f ) );

		loadAndPlay( "slideOut" );
		completionMessage = "slideOutComplete";
	}
	
	public void slideInComplete()
	{
		// This is set before the fade starts, so the fade's own completion send goes to nop
		// instead of running slideInComplete again.
		completionMessage = "nop";
		
		StartCoroutine( fadeTo( 0.0f ) );
	}
	
	public void slideOutComplete()
	{
	}
	
	public void loadAndPlay( string clipName )
	{
		animation.clip = animation.GetClip( clipName );
		animation.Rewind();         
		animation.Play();         
		StartCoroutine( waitForCompletion() );
	}
	
	IEnumerator waitForCompletion()
	{
		while ( animation.isPlaying )
		{
			yield return new WaitForSeconds( 0.10f );
		}
		SendMessage( completionMessage, SendMessageOptions.DontRequireReceiver );
	}
	
	IEnumerator fadeTo( float alphaDestination )
	{
		float fStartTime = Time.time;
		float fLerpLength = 0.5f;
		float fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
		while ( fCurrLerp <= 1.0f )
		{	
			fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
			// Each step lerps from the current alpha rather than the start value, so the change
			// eases out. Once fCurrLerp passes 1 the clamped lerp lands exactly on the target.
			bookmark.alpha = Mathf.Lerp( bookmark.alpha, alphaDestination, fCurrLerp );      
			yield return new WaitForSeconds( 0.01f );
		}
		SendMessage( completionMessage, SendMessageOptions.DontRequireReceiver );
	}
	
}
