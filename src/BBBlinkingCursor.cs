/*
 * Toggles this object's renderer every blinkSpeed seconds from Start; stopBlinking clears the
 * flag, so the coroutine exits at its next check and leaves the renderer in whatever state it had.
 */
using UnityEngine;
using System.Collections;

public class BBBlinkingCursor : MonoBehaviour {

	bool blink = false;
	
	public float blinkSpeed = 0.25f;
	
	Renderer localRenderer;
	// Use this for initialization
	void Start () {
		startBlinking();
	}
	
	void startBlinking()
	{
		blink = true;
		StartCoroutine( doBlink() );
	}
	
	void stopBlinking()
	{
		blink = false;
	}
	
	IEnumerator doBlink()
	{
		while( blink )
		{
			renderer.enabled = ! renderer.enabled;
			yield return new WaitForSeconds( blinkSpeed );
		}
	}
}
