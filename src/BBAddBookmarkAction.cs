/*
 * Places a bookmark on touch-up: it posts the slide-in notification and marks the current
 * character's next bookmark at the current section's display ID. After 0.7 seconds it shows a
 * one-button confirmation popup.
 */
using UnityEngine;

public class BBAddBookmarkAction : MonoBehaviour
{	
	//wait for touch-up
	void doTouchUp() {
		BBNotificationServer.instance.postNotification("BBSlideInBookmark");
		BBGameController.instance.saveGameController.useNextBookmarkForCharacter(BBGameController.instance.character,BBGameController.instance.section.displayID);
		// Invoke finds showPopup by its name, so renaming that method stops the popup.
		Invoke("showPopup",0.7f);
	}
	
	public void showPopup() {
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("bookmark placed"));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("bookmark placed ok"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "nop", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	}
}
