using UnityEngine;

/*
 * Sometimes, we need a UI widget to listen for when the player has clicked on something,
 * but the widget needs to be nested inside a parent object that is scaling (zooming, popping etc).
 * 
 * The parent scaling breaks UI collider tracking. Without scale, the UI collider is spot on, but when the widget is scaled, the collider no longer has the created rectangle.
 *
 * To remedy this, we create a new collider on the widget, parent the new collider to the entire scene, then attempt to place the collider invisibly over the widget, ignoring
 * the scale on all parents. 
 * 
 * This parasite doesn't get its signal to update until after everything else is completely sized and scaled in. This means that
 * its a good idea to call placeRemoteCollider at some point after the widget is considered live.
 *   
 * remoteCamera - The new collider will be located along the x and y axes according to the scene. This scene would be the remote camera. 
 * 
 * renderingCamera - Usually the Camera.mainCamera, this is for unscaled viewback location. 
 * 
 * remoteZDepth - The placement of the new collider on the remoteCamera's z axis
 * 
 * topLeftAnchor - specifies if the new collider should be placed with respect to the collider's edges or to the widget's center.
 * 				   Use 'true' to be the top left, false for center (with respect to the entire scene).
 * 
 * NOTE
 * MUST USE UIBUTTONMESSAGE over UIBUTTON for this to work
 */
	public class BBUIRemoteColliderParasite : MonoBehaviour {
		public Camera remoteCamera;
		public Camera renderingCamera;
		public float remoteZDepth = 1;
		public bool topLeftAnchor = true;
	
		private BoxCollider myCollider;
		private bool didWakeUp;
		private Vector2 originalSize;
		public bool isImage;
	
		// Use this for initialization
	    void Start() {
        // Placed once here. Flip notifications, or the repeating timer for images, place it again
        // later.
        placeRemoteCollider();
		}
		
		//recover my original size
		private void wakeUp() {
			myCollider = GetComponent<BoxCollider>();
			if(myCollider == null) {
				Debug.Log("cannot find collider!");
			}

			// The designed size is captured once, so every placement starts from it rather than
			// from the last converted size.
			originalSize = myCollider.size;
	// Images place themselves again every 0.5 s instead of listening for flips.
	if(isImage == false) {
			BBNotificationServer.instance.addObserver(gameObject,"BBFlipForward");
			BBNotificationServer.instance.addObserver(gameObject,"BBFlipBackward");
	}
			didWakeUp = true;
		}
		
		private void BBFlipForward() {
	
			// Waits 0.3 s so the flip has moved the widget before the collider is measured.
			Invoke("placeRemoteCollider", 0.3f);
		}
	
		private void BBFlipBackward() {
			Invoke("placeRemoteCollider", 0.3f);
		}
		
		
		//park our collider less an update specifies that we need to be to the screen to update ourselves
		private void parkRemoteCollider() {
		myCollider.center = Vector3.zero;
		myCollider.size = originalSize;
		}
	
		private void placeRemoteCollider () {
			if(renderingCamera==null) {
				renderingCamera = Camera.mainCamera;
			}
		
			if(remoteCamera==null) {
				remoteCamera = GameObject.FindGameObjectWithTag("UICamera").camera;
			}
		
			if(didWakeUp == false) {
				wakeUp();
			}
			
			Vector3 parentPoint = transform.position;
			
		/* Resize our collider, pardoning parent scale, to match the 
		   current camera's units
		*/
			myCollider.size = originalSize;
			
			Vector3 originPoint = myCollider.bounds.min + parentPoint;
			Vector3 endPoint = myCollider.bounds.max + parentPoint;
			
			
			// Each point goes from world to screen through the rendering camera, then back to
			// world through the remote camera. The resulting size ignores parent scale.
			Vector3 convv = renderingCamera.WorldToScreenPoint(originPoint);
			Vector3 convv2 = renderingCamera.WorldToScreenPoint(endPoint);
			Vector3 convv3 = renderingCamera.WorldToScreenPoint(parentPoint);
			originPoint = remoteCamera.ScreenToWorldPoint(convv);
			endPoint = remoteCamera.ScreenToWorldPoint(convv2);
			parentPoint = remoteCamera.ScreenToWorldPoint(convv3);
			
			Vector3 finalSize = myCollider.size;
			finalSize.x = endPoint.x - originPoint.x;
        	finalSize.y = endPoint.y - originPoint.y;
			// Zero depth makes the collider a flat rectangle.
			finalSize.z = 0;
			myCollider.size = finalSize;
			
			Vector3 newCenter = parentPoint-transform.position;
			
			// The depth offset puts the collider at remoteZDepth regardless of the widget's own z.
			newCenter.z = remoteZDepth - transform.position.z;
			
			//should move us to top edge
			if(topLeftAnchor) {
				// Shifts by half the size so the widget point becomes the top-left corner, e.g. a
				// 4 x 2 size moves the center by +2 and -1.
				newCenter.x += finalSize.x/2;
				newCenter.y -= finalSize.y/2;
			}
			
			
			myCollider.center = newCenter;
        if (isImage) {
            // Image colliders keep re-placing every 0.5 s for as long as the object lives.
            Invoke("placeRemoteCollider", 0.5f);
        }
		}
	}
