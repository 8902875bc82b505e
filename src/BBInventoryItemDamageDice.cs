/*
 * Shows a weapon's damage as dice text such as "2D6+1". A config flag can replace the best damage
 * item with an item looked up by ID.
 */
using UnityEngine;

public class BBInventoryItemDamageDice : BBInventoryItemQuantity
{
    public override void updateDisplay ()
    {
        
        BBInventoryItem weapon = BBGameController.instance.character.bestDamage();
        
        if(BBConfigManager.instance.boolForKey("zombatDoOverrideWeapon"))
        {
            // With the flag set, the looked-up item replaces the best one; if the lookup gives
            // null, the label is left unchanged.
            string weaponGameID = BBConfigManager.instance.stringForKey("zombatWeaponGameID");
            weapon = BBGameController.instance.character.inventoryItem (weaponGameID);
        }
        
        if (weapon == null)
            return;
        
        // A negative baseValue prints its own minus sign, so diceValue 2 with baseValue -1 gives
        // "2D6-1"; baseValue 0 gives just "2D6".
        if (weapon.baseValue > 0)
            setLabelContent(string.Empty + weapon.diceValue + "D6+" + weapon.baseValue);
        else if(weapon.baseValue < 0)
            setLabelContent(string.Empty + weapon.diceValue + "D6" + weapon.baseValue);
        else
            setLabelContent(string.Empty + weapon.diceValue + "D6");
    }
    
    
}
