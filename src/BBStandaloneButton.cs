/*
 * Turns a finished tap or mouse release into a doTouchUp message on this object. Each frame it
 * casts a ray from raycastCamera through the input point against cullingMask. didHit sends the
 * message only when the hit object is this one, so each button instance tests the same ray on its
 * own.
 */
using UnityEngine;

public class BBStandaloneButton : MonoBehaviour {
	
	public Camera raycastCamera;
	public LayerMask cullingMask;

	RaycastHit hit = new RaycastHit();
	
	public void Update () {
		if (Input.touchCount == 1) {
			// Only a lone touch reaching its Ended phase counts as a tap here.
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				if (Physics.Raycast(raycastCamera.ScreenPointToRay(Input.GetTouch(0).position), out hit, Mathf.Infinity, cullingMask.value)) {
					didHit(hit.transform.gameObject);
				}
			
			}
		}
		
		// A frame with one touch skips the mouse, since the touch also raises emulated mouse events.
		else if (Input.GetMouseButtonUp(0)) {
			if (Physics.Raycast(raycastCamera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, cullingMask.value)) {
				didHit(hit.transform.gameObject);
			}
		}
		
		
		
	}
	
	public void didHit (GameObject hitObject) {
		if (hitObject != gameObject) {
			return;
		}
		
		gameObject.SendMessage("doTouchUp", SendMessageOptions.DontRequireReceiver);
	}
}
