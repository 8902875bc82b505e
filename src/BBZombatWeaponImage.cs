using UnityEngine;

/// <summary>
/// Shows the weapon used in zombie combat: the sprite named "weapon_" + the weapon's gameID, the
/// same weapon BBZombatController picks (the best damage, or the configured override).
/// </summary>
public class BBZombatWeaponImage : MonoBehaviour {
	
	public UISprite weaponSprite;
	
	public void updateDisplay() {
		BBInventoryItem weapon = BBGameController.instance.character.bestDamage();
		if ( BBConfigManager.instance.boolForKey( "zombatDoOverrideWeapon" ) ) {
			weapon = BBGameController.instance.character.inventoryItem( BBConfigManager.instance.stringForKey( "zombatWeaponGameID" ) );
		}
		showSprite( "weapon_" + weapon.gameID );
	}
	
	public void setGrenade() {
		showSprite( "weapon_Grenade" );
	}
	
	void showSprite( string spriteName ) {
		weaponSprite.spriteName = spriteName;
		weaponSprite.MakePixelPerfect();
	}
}
