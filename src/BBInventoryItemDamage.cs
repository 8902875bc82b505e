/*
 * Shows the description of the character's best damage item on this object's label, leaving the
 * label unchanged when there is none.
 */
using UnityEngine;

public class BBInventoryItemDamage : BBInventoryItemQuantity {

	public override void updateDisplay() {
		
		BBInventoryItem weapon = BBGameController.instance.character.bestDamage();
        
        if (weapon == null)
            return;
        
        setLabelContent(weapon.inventoryDescription());
	}
	

}
