using UnityEngine;
using System.Collections;

/// <summary>
/// A choice shown in the shared popup: each button gives or takes items, and its index is kept as the
/// section's result (record format in BBStoryLink).
/// </summary>
public class BBPopupLink : BBStoryLink
{
	public GameObject popupDelegate;
	
	protected ArrayList buttons {
		get { return (ArrayList)record["buttons"]; }
	}
	
	public void doPopup() {
		BBUIPopupPanel.sharedPopupPanel.setPopupContents((string)record["text"]);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = buttons.Count;
		for (int i = 0; i < buttons.Count; i++) {
			BBUIPopupPanel.sharedPopupPanel.setButtonLabel(i, (string)((Hashtable)buttons[i])["label"]);
			BBUIPopupPanel.sharedPopupPanel.setButtonAction(i, "performPopupButtonAction", this);
		}
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	}
	
	/// <summary>
	/// Gives (quantity above 0) and takes (below 0) the button's items, keeps the choice, and lets the
	/// delegate reflow the section.
	/// </summary>
	public virtual void performPopupButtonAction(int index) {
		Hashtable items = ((Hashtable)buttons[index])["items"] as Hashtable;
		if (items != null) {
			foreach (DictionaryEntry item in items) {
				int quantity = BBSystemHelper.intFromHashObject(item.Value);
				if (quantity > 0)
					BBGameController.instance.character.pickupItemWithID((string)item.Key, quantity);
				else
					BBGameController.instance.character.dropItemWithID((string)item.Key, -quantity);
			}
		}
		
		keepResult(index);
		popupDelegate.SendMessage("popupRollDidComplete");
	}
	
	/// <summary>
	/// Whether the character holds everything the button takes.
	/// </summary>
	protected bool canPay(int index) {
		Hashtable items = ((Hashtable)buttons[index])["items"] as Hashtable;
		if (items == null)
			return true;
		foreach (DictionaryEntry item in items) {
			if (BBGameController.instance.character.inventoryItemQuantity((string)item.Key) < -BBSystemHelper.intFromHashObject(item.Value))
				return false;
		}
		return true;
	}
}
