/*
 * Shows or hides a menu by switching this object's camera and activating or deactivating the
 * parent's whole hierarchy; a closed popup always brings the menu back.
 */
using UnityEngine;

public class BBDesktopMenuHide : MonoBehaviour {

	// Use this for initialization
	void Start () {
		BBNotificationServer.instance.addObserver( this.gameObject, "BBPopupDidClose" );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void BBPopupDidClose()
	{
		gameObject.camera.enabled = true;
		transform.parent.gameObject.SetActiveRecursively( true );
	}
	
	public void toggleVisible()
	{
		gameObject.camera.enabled = ! gameObject.camera.enabled;
		transform.parent.gameObject.SetActiveRecursively( gameObject.camera.enabled );
		// Switching the parent off recursively also switched this object off, so it is
		// re-activated here.
		gameObject.active = true;
	}
}
