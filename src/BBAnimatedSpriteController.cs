using UnityEngine;
using System.Collections;

/// <summary>
/// Plays frames atlas entries named atlasKey + frame number (0 to frames - 1), frameTime seconds
/// each, and back again when backAndForth is set. Once played it sends notificationMessage to
/// notificationDelegate and destroys its object.
/// </summary>
public class BBAnimatedSpriteController : BBSpriteController {
	
	public int frames = 1;
	public float frameTime = 0.05f;
	public bool backAndForth = false;
	public GameObject notificationDelegate;
	public string notificationMessage;
	
	void Start () {
		StartCoroutine( playFrames() );
	}
	
	IEnumerator playFrames() {
		string baseKey = atlasKey;
		int steps = backAndForth ? frames * 2 : frames;
		for ( int i = 0; i < steps; i++ ) {
			int frame = ( i < frames ) ? i : ( frames * 2 - 1 - i );
			setAtlasKey( baseKey + frame );
			yield return new WaitForSeconds( frameTime );
		}
		
		notificationDelegate.SendMessage( notificationMessage );
		Destroy( gameObject );
	}
}
