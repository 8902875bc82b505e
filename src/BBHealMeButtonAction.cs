/*
 * Offers healing through a two-button popup showing the current quantity of the first lifeStat
 * item. Choosing yes waits 0.65 seconds. Then showLastPopup adds the configured heal amount and
 * shows the new quantity in a one-button popup.
 */
using UnityEngine;

public class BBHealMeButtonAction : MonoBehaviour {
	
	void doTouchUp () {
		BBInventoryItem lifeItem = BBGameController.instance.character.firstItemOfType("lifeStat");

		// The config text carries an <insert> placeholder that is replaced with the number.
		string popupContents = BBConfigManager.instance.stringForKey("heal popup").Replace("<insert>", "" + lifeItem.quantity);
		
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(popupContents);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 2;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("heal yes"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "doHeal", gameObject);
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(1, BBConfigManager.instance.stringForKey("heal no"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(1, "nop", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	}
	
	void doHeal () {
		Invoke("showLastPopup", 0.65f);
	}
	
	public void showLastPopup () {
		BBInventoryItem lifeItem = BBGameController.instance.character.firstItemOfType("lifeStat");
		int healAmount = BBConfigManager.instance.intForKey("heal amount");
		// Example: quantity 4 with heal amount 10 resets it to 14, which the second popup then
		// shows.
		lifeItem.resetQuantity(lifeItem.quantity + healAmount);
		string popupContents = BBConfigManager.instance.stringForKey("heal completed").Replace("<insert>", "" + lifeItem.quantity);
		
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(popupContents);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("heal ok"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "nop", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	}
}
