/*
 * Turns on free-read mode by adding the temporary config entry freeReadModeActive=YES and posting
 * BBUpdateFont. The first tap instead shows a one-button popup whose button calls
 * activateFreeChoice.
 */
using UnityEngine;
using System.Collections;

public class BBFreeChoiceButtonAction : MonoBehaviour {
	
	
	
	void doTouchUp () {
		if (PlayerPrefs.GetInt("BBHasSeenFreeChoicePopup", 0) == 1) {
			activateFreeChoice();
			return;
		}
		
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("free choice popup"));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("free choice yes"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "activateFreeChoice", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	
		// Recorded as soon as the popup shows, so later taps go straight to activateFreeChoice
		// even if its button was never pressed.
		PlayerPrefs.SetInt("BBHasSeenFreeChoicePopup", 1);
	}
	
	public void activateFreeChoice () {
	
		Hashtable dict = new Hashtable();
		dict ["freeReadModeActive"] = "YES";
		BBConfigManager.instance.addTempConfigEntries(dict);
		
		BBNotificationServer.instance.postNotification("BBUpdateFont");
	}
}
