/*
 * Plays slideIntoView or slideOutOfView on this object's Animation when page-button notifications
 * arrive, and tracks its side in isOutOfView. A hide while already out of view does nothing; a
 * toggle always plays a clip and flips the flag.
 */
using UnityEngine;

public class BBButtonToggler : MonoBehaviour {
	
	public bool isOutOfView = true;//starts out of view
	
	
	// Use this for initialization
	void Start () {
		BBNotificationServer.instance.addObserver( this.gameObject, "BBTogglePageButtons" );
		BBNotificationServer.instance.addObserver( this.gameObject, "BBHidePageButtons" );
	}
	
	public void BBHidePageButtons()
	{
		if ( isOutOfView ) return;
		
		loadAndPlay( "slideOutOfView" );
		isOutOfView = !isOutOfView;
	}
	
	public void BBTogglePageButtons()
	{
		if ( isOutOfView )
		{
			loadAndPlay( "slideIntoView" );
		}
		else
		{
			loadAndPlay( "slideOutOfView" );
		}
		isOutOfView = !isOutOfView;
	}
	
	public void loadAndPlay( string clipName )
	{
		animation.clip = animation.GetClip( clipName );
		animation.Rewind();         
		animation.Play();         
	}
}
