/*
 * On touch-up, sends the press message with this button's tag to the popup delegate. It does
 * nothing if no delegate is set.
 */
using UnityEngine;

public class BBPopupButtonAction : MonoBehaviour
{
	public GameObject popupDelegate;
	public int buttonTag;
	public string pressedMessage = "buttonPressed";
	
	//wait for touch-up
	void doTouchUp() {
		if (popupDelegate == null) {
			return;	
		}
		
		popupDelegate.SendMessage(pressedMessage, buttonTag, SendMessageOptions.DontRequireReceiver);
	}
}
