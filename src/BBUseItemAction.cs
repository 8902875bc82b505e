/*
 * Shows one inventory item and uses it on touch-up. It refreshes the label, hides this object once
 * the quantity falls below 1 and notifies listeners. With no item set, a tap does nothing.
 */
using UnityEngine;

public class BBUseItemAction : MonoBehaviour
{
	private BBInventoryItem itemToUse;

	public UILabel valueLabel;
	private GameObject delegateTarget;
	
	public void setInventoryItem(BBInventoryItem newItem) {
		itemToUse = newItem;
		valueLabel.text = newItem.inventoryDescription();
	}
	
	public void doTouchUp() {
		
		if (itemToUse != null) {
			BBGameController.instance.character.useItem(itemToUse);
			valueLabel.text = itemToUse.inventoryDescription();
			if (itemToUse.quantity < 1) {
				gameObject.SetActiveRecursively(false);
			}
			
			BBNotificationServer.instance.postNotification("BBItemWasUsedNotification");
		}
	}
}
