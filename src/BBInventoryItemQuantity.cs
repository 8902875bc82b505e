/*
 * Shows the quantity of the item named by itemID on the UILabel of this same object. It refreshes
 * 0.2 s after Start and 0.1 s after each item-used notification. Subclasses override updateDisplay
 * and keep this schedule.
 */
using UnityEngine;

public class BBInventoryItemQuantity : MonoBehaviour {

    public string itemID = "stamina";
	// Use this for initialization
	void Start () {
		
		Invoke("updateDisplay", 0.2f);
		BBNotificationServer.instance.addObserver(gameObject, "BBItemWasUsedNotification");
	}
	
	public void BBItemWasUsedNotification() {
		Invoke("updateDisplay", 0.1f);
	}
	
	public virtual void updateDisplay() {
		
        int staminaInt = BBGameController.instance.character.inventoryItemQuantity(itemID);
		setLabelContent(string.Empty + staminaInt);
	}
    
    public void setLabelContent(string content) {
        UILabel label = gameObject.GetComponent<UILabel>();
        label.text = content;
        label.MarkAsChanged();
    }
}
