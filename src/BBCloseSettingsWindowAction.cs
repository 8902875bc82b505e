/*
 * Closes the settings window on touch-up, then after 0.8 seconds asks listeners to reset their
 * drag position.
 */
using UnityEngine;

public class BBCloseSettingsWindowAction : MonoBehaviour
{
	private void doTouchUp(){
		BBNotificationServer.instance.postNotification("BBCloseSettingsNotification");
		
		Invoke("notifyDragReset", 0.8f);
	}
	
	public void notifyDragReset() {
		BBNotificationServer.instance.postNotification("BBResetDragPositionNotification");
	}
}
