/*
 * Plays the game unattended by sending fake touches to objects tagged touchable, on a timer that
 * survives scene loads. playLoop picks a target and presses it, finishTouch releases it 0.15 s
 * later, and then the next playLoop is scheduled after loopDelay. Restart, book cover and OK
 * buttons win over story links, and among active links one is picked at random.
 */
using UnityEngine;
using System.Collections;

public class BBAutoPlayer : MonoBehaviour {

	private BBFakeTouchEvent myFakeTouch = null;
	private float loopDelay = 2.5f;
	
	// Use this for initialization
	void Start () {
		myFakeTouch = new BBFakeTouchEvent( gameObject );
		DontDestroyOnLoad( gameObject );
		PlayerPrefs.SetInt( "BBQuickdiceOn", 1 );
		Invoke( "playLoop", 1.5f );
	}
	
	void finishTouch()
	{
		myFakeTouch.touchOff();
		Invoke( "playLoop", loopDelay );
	}
	
	void playLoop()
	{
		GameObject[] touchables = GameObject.FindGameObjectsWithTag( "touchable" );
		ArrayList linkGOs = new ArrayList();
		foreach( GameObject aTouchable in touchables )
		{
			// The first matching button in tag-search order is pressed and the loop ends, so links
			// are only considered when none of these is present.
			if ( aTouchable.name == "AutoPlay_Restart" || aTouchable.name == "Autoplay_bookCover" )
			{
				myFakeTouch.doFakeTouch( aTouchable );
				loopDelay = 2.5f;
				Invoke( "finishTouch", 0.15f );
				return;
			}
			
			if ( aTouchable.name == "Autoplay_OneButtonOK" )
			{
				myFakeTouch.doFakeTouch( aTouchable );
				loopDelay = 2.5f;
				Invoke( "finishTouch", 0.15f );
				return;
			}
			
			if ( aTouchable.name == "Autoplay_activeLink" )
			{
				linkGOs.Add( aTouchable );
			}
		}
		
		// Nothing to press yet (a scene still loading): look again after the delay.
		if ( linkGOs.Count == 0 )
		{
			Invoke( "playLoop", loopDelay );
			return;
		}
		
		// With int bounds the upper bound is excluded, so randIndex runs from 0 to Count-1.
		int randIndex = Random.Range( 0, linkGOs.Count );
		GameObject link = linkGOs[ randIndex ] as GameObject;
		BBStoryLinkAction storyAction = (BBStoryLinkAction)link.GetComponent( typeof( BBStoryLinkAction) );
		BBStoryLink theLink = storyAction.storyLink;
		// The pause before the next loop depends on the exact link type: 2.0 s for roll and trade
		// links, 4.5 s for a link whose sectionID is -1, and 1.5 s otherwise.
		if ( theLink.GetType() == typeof( BBRollLink) )
		{
			 print( "roll link" );
			loopDelay = 2.0f;
		}
		else if ( theLink.GetType() == typeof( BBTradeLink) )
		{
			print( "trade link" );
			loopDelay = 2.0f;
		}
		else if ( theLink.sectionID == -1 )
		{
			print( "end link" );
			loopDelay = 4.5f;
		}
		else loopDelay = 1.5f;
		
		myFakeTouch.doFakeTouch( linkGOs[ randIndex ] as GameObject );
		Invoke( "finishTouch", 0.15f );
	}
}
