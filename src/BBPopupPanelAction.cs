using UnityEngine;

/*
 * 
 *  This class will tween a panel on and off screen in response to a button being pressed.
 *  
 */

public class BBPopupPanelAction : MonoBehaviour {
	
	// The panel to pop
	public GameObject panelToPop;
	/// <summary>
	/// Keeps an open panel from being popped again and a closed one from being unpopped.
	/// </summary>
	private bool didPopup = false;
	public string popAnimation = "boingPop";
	public string unpopAnimation = "boingUnPop";
	
	// Do the panel pop when the button is pressed
	public bool popupOnTouch = true;
	
	// Use this for initialization
	void Start () {
		// Every close-settings notification hides this panel if it is up, including the one that
		// unpop posts itself.
		BBNotificationServer.instance.addObserver(gameObject,"BBCloseSettingsNotification");
	}
	
	// Messaging in UI calls doTouchUp in response to a touch
	void doTouchUp() {
		if(popupOnTouch == false) {
			return;
		}
		
		if(didPopup == false) {
			popup();
		}
	}
	
	void BBCloseSettingsNotification() {
		if(didPopup) {
			unpop();
		}
	}
	
	
	public void popup() {
		BBNotificationServer.instance.postNotification("BBOpenPopupNotification");
		didPopup = true;
		panelToPop.BroadcastMessage("updateDisplay",SendMessageOptions.DontRequireReceiver);
		panelToPop.animation.clip = panelToPop.animation.GetClip(popAnimation);
		panelToPop.animation.Rewind();
		panelToPop.animation.Play();
		// markPanel runs after the animation has started, so cached widget sizes are refreshed at
		// the new scale.
		Invoke("markPanel",0.01f);
	}
	
	public void unpop() {
		didPopup = false;
		// didPopup is cleared before posting, so this object's own handler sees false and does not
		// unpop a second time.
		BBNotificationServer.instance.postNotification("BBCloseSettingsNotification");
		panelToPop.animation.clip = panelToPop.animation.GetClip(unpopAnimation);
		panelToPop.animation.Rewind();
		panelToPop.animation.Play();
		// Waits for the whole unpop clip so sizes are refreshed at the final scale.
		Invoke("markPanel",panelToPop.animation.clip.length);
		
	}
		
		
	
	// Bust the panel size cache
	public void markPanel() {
		panelToPop.BroadcastMessage("MarkAsChanged",SendMessageOptions.DontRequireReceiver);
	}
	
	
	
}
