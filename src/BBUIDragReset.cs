/*
 * Records the starting local position and restores it whenever BBResetDragPositionNotification is
 * posted.
 */
using UnityEngine;

public class BBUIDragReset : MonoBehaviour {
	
	private Vector3 startPosition;
	// Use this for initialization
	void Start () {
		startPosition = transform.localPosition;
		BBNotificationServer.instance.addObserver(gameObject, "BBResetDragPositionNotification");
	}
	
	void BBResetDragPositionNotification() {
		transform.localPosition = startPosition;
	}
}
