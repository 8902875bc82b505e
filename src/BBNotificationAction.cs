/*
 * Posts a named notification on tap. It posts immediately on touch down when notifyOnDown is set,
 * and otherwise 0.1 seconds after touch up via Invoke.
 */
using UnityEngine;

public class BBNotificationAction : MonoBehaviour {
	
	public string notification = "BBToggleMute";
	public bool notifyOnDown;
		
	
	void doTouchUp () {
		if (notifyOnDown) {
			return;
		}
		
		Invoke("doNotify", 0.1f);
	}
	
	void doTouchDown () {
		if (!notifyOnDown) {
			return;
		}
		
		
		doNotify();
	}
	
	void doNotify () {
		BBNotificationServer.instance.postNotification(notification);
	}
}
