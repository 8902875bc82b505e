/*
 * Forwards a tap to another object: doTouchUp sends delegateAction as a message name to
 * delegateObject, and does nothing if either is null. Both setters are ignored while
 * disallowDelegateChange is set, which locks the target.
 */
using UnityEngine;

public class BBDelegateAction : MonoBehaviour {

	public GameObject delegateObject;
	public string delegateAction;
	
	public bool disallowDelegateChange;
	
	void setButtonDelegateObject (GameObject newDelegate) {
		if (disallowDelegateChange) {
			return;
		}
		
		delegateObject = newDelegate;
	}
	
	void setButtonDelegateAction (string newAction) {
		if (disallowDelegateChange) {
			return;
		}
		
		delegateAction = newAction;
	}
	
	void doTouchUp () {
		if (delegateObject == null || delegateAction == null) {
			return;
		}
		
		delegateObject.SendMessage(delegateAction, SendMessageOptions.DontRequireReceiver);
	}
}
