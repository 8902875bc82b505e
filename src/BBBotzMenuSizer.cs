/*
 * When width/height × 1024 exceeds 768, meaning any screen wider than 3:4, moves this object to
 * adjustmentPosition and multiplies its scale by scaleFactor. A 768x1024 screen gives exactly 768
 * and is left alone.
 */
using UnityEngine;

public class BBBotzMenuSizer : MonoBehaviour {
	public Vector3 adjustmentPosition;
	public float scaleFactor;
	
	// Use this for initialization
	void Start () {
		float screenAspect = (float)Screen.width / (float)Screen.height * 1024.0f;
		if ( screenAspect > 768.0f )
		{
			transform.localPosition = adjustmentPosition;
			transform.localScale = transform.localScale * scaleFactor;
		}
	}
}
