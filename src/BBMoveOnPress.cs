/*
 * Slides the object by movementVector while pressed and back on release or cancel, each move
 * taking movementTime via localPositionTo.
 */
using UnityEngine;

public class BBMoveOnPress : MonoBehaviour {
	
	public Vector3 movementVector;
	public float movementTime = 0.35f;
	
	Vector3 startPosition;
	Vector3 endPosition;
	
	void Start () {
		// Both ends are fixed from the local position at Start, so repeated presses never drift.
		startPosition = transform.localPosition;
		endPosition = startPosition + movementVector;
	}
	
	void doTouchDown () {
		transform.localPositionTo(movementTime, endPosition, false);
	}
	
	void doTouchUp () {
		transform.localPositionTo(movementTime, startPosition, false);
	}
	
	void doTouchCancel () {
		doTouchUp();
	}
	
}
