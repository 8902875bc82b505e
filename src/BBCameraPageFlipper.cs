/*
 * Animates a page turn by squeezing a camera's viewport to zero width while sliding the camera
 * sideways and moving a page cell object across the view. setup computes a rest viewport that fits
 * a pageWidth×pageHeight page, centred in the camera's pixel area. reset restores that viewport
 * and the camera position; the flip coroutines leave them changed. The BBSkinMode preference
 * decides which cell object moves.
 */
using UnityEngine;
using System.Collections;

public class BBCameraPageFlipper : MonoBehaviour {

	public Camera pageFlipCam;
	public GameObject pageCell;
	public GameObject pageCell2;
	Rect resetRect;
	Vector3 resetPosition;
	
	public float duration = 0.5f;
	public float animFPS = 30.0f;
	
	public float pageWidth = 1024.0f;
	public float pageHeight = 768.0f;
	public float pageCellWidth = 200.0f;
	
	// Use this for initialization
	void Start () {
		setup();
	}
	
	public void setup()
	{
		if ( pageFlipCam == null )
		{
			pageFlipCam = (Camera)GetComponent( typeof( Camera) );
		}	
		
		// Example: a 1024x768 page on a 1920x1080 camera gives width 1080 × 1.333 = 1440, a rect
		// width of 0.75 and an x of 0.125. On a 2048x1536 camera the rect width is 1.0 and x is 0.
		float pageAspect = pageWidth / pageHeight;
		float changeToWidth = pageFlipCam.pixelHeight * pageAspect;
		float changeToRect = changeToWidth / pageFlipCam.pixelWidth;
		
		resetRect = pageFlipCam.rect;
		resetRect.width = changeToRect;
		resetRect.x = ( 1.0f - changeToRect ) / 2.0f;
		resetPosition = pageFlipCam.transform.localPosition;
	}

	public void reset()
	{
		pageFlipCam.rect = resetRect;
		pageFlipCam.transform.localPosition = resetPosition;
	}
	
	public void doFlipForward()
	{
		StartCoroutine( flipForward() );
	}
	
	public void doFlipBackward()
	{
		StartCoroutine( flipBackward() );
	}
	
	IEnumerator flipForward()
	{
		float startWidth = resetRect.width;
		float endWidth = 0.0f;
		float startX = 0.0f;
		float endX = -512.0f;
		float startCell = 512.0f;
		float endCell = -620.0f;
		
		// Landscape uses fixed offsets. On a screen taller than it is wide they come from
		// pageWidth: with 1024, endX is -512 and the cell goes from 512 to -612.
		if ( BBGameScreen.Height() > BBGameScreen.Width() )
		{
			endX = pageWidth / -2.0f;
			startCell = -endX;
			endCell = endX - 100.0f;
		}
		
		float fStartTime = Time.time;
		float fLerpLength = duration;
		float fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
		
		Rect cameraRect = pageFlipCam.rect;
		Vector3 position = pageFlipCam.transform.localPosition;
		
		Vector3 pageCellPosition = new Vector3( startCell, 0.0f, 0.0f );
		GameObject objectToMove = pageCell;
		// pageCell2 is used only when it is set and BBSkinMode is 1; otherwise pageCell is moved.
		if ( pageCell2 != null && PlayerPrefs.GetInt("BBSkinMode" ) == 1 )
		{
			objectToMove = pageCell2;
		}
		objectToMove.transform.localPosition = pageCellPosition;
		objectToMove.SetActiveRecursively( true );
		
		// The last pass has fCurrLerp above 1, which Mathf.Lerp clamps, so the viewport width ends
		// at exactly 0.
		while ( fCurrLerp <= 1.0f )
		{	
			fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
			cameraRect.width = Mathf.Lerp( startWidth, endWidth, fCurrLerp );
			pageFlipCam.rect = cameraRect;
			
			position.x = Mathf.Lerp( startX, endX, fCurrLerp );
			pageFlipCam.transform.localPosition = position;
			
			pageCellPosition.x = Mathf.Lerp( startCell, endCell, fCurrLerp );
			objectToMove.transform.localPosition = pageCellPosition;
			
			yield return new WaitForSeconds( 1.0f / animFPS );
		}
		
		// Only the cell is deactivated here; the camera stays collapsed until reset is called.
		objectToMove.SetActiveRecursively( false );
	}
	
	IEnumerator flipBackward()
	{
		float startWidth = resetRect.width;
		float endWidth = 0.0f;
		// Backward also slides rect x from the left edge to the right edge of the rest viewport,
		// so the strip shrinks toward the right. With a rest x of 0.125 and width 0.75, x goes
		// from 0.125 to 0.875.
		float startCamX = resetRect.x;
		float endCamX = resetRect.width + resetRect.x;
		float startX = 0.0f;
		float endX = 512.0f;
		float startCell = -620.0f;
		float endCell = 560.0f;
		
		// On a screen taller than wide with pageWidth 1024, endX is 512 and the cell goes from
		// -612 to 562.
		if ( BBGameScreen.Height() > BBGameScreen.Width() )
		{
			endX = pageWidth / 2.0f;
			startCell = -( endX + 100.0f );
			endCell = endX + 50.0f;
		}
		
		float fStartTime = Time.time;
		float fLerpLength = duration;
		float fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
		
		Rect cameraRect = pageFlipCam.rect;
		Vector3 position = pageFlipCam.transform.localPosition;
		
		Vector3 pageCellPosition = new Vector3( startCell, 0.0f, 0.0f );
		GameObject objectToMove = pageCell;
		if ( pageCell2 != null && PlayerPrefs.GetInt("BBSkinMode" ) == 1 )
		{
			objectToMove = pageCell2;
		}
		objectToMove.transform.localPosition = pageCellPosition;
		objectToMove.SetActiveRecursively( true );
		
		while ( fCurrLerp <= 1.0f )
		{	
			fCurrLerp = ( Time.time - fStartTime ) / fLerpLength;	
			cameraRect.width = Mathf.Lerp( startWidth, endWidth, fCurrLerp );
			cameraRect.x = Mathf.Lerp( startCamX, endCamX, fCurrLerp );
			pageFlipCam.rect = cameraRect;
			
			position.x = Mathf.Lerp( startX, endX, fCurrLerp );
			pageFlipCam.transform.localPosition = position;
			
			pageCellPosition.x = Mathf.Lerp( startCell, endCell, fCurrLerp );
			objectToMove.transform.localPosition = pageCellPosition;
			
			yield return new WaitForSeconds( 1.0f / animFPS );
		}
		
		objectToMove.SetActiveRecursively( false );
	}
}
