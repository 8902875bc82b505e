/*
 * Base class for gesture recognizers. Subclasses override the press and drag hooks and call
 * notifyTarget, which sends the message name to the target, or to this object when no target is
 * set.
 */
using UnityEngine;

public class BBGestureRecognizer : MonoBehaviour
{
	public GameObject target;
	public string message = "onSwipe";

	// Use this for initialization
	void Start ()
	{
		if (target == null) {
			target = gameObject;	
		}
	}
	
	public void notifyTarget(){
		
		target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}
	
	protected virtual void OnPress (bool isPressed) {}
	protected virtual void OnDrag (Vector2 delta) {}	

}
