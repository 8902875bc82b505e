/*
 * Posts BBHidePageButtons when tapped and keeps no state of its own.
 */
using UnityEngine;

public class BBHidePageButtonsAction : MonoBehaviour {

	void doTouchUp () {
		BBNotificationServer.instance.postNotification("BBHidePageButtons");
	
	}
}
