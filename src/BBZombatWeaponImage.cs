using UnityEngine;

/// <summary>
/// Shows the weapon used in zombie combat: the sprite named spritePrefix + the weapon's gameID, the
/// same weapon BBZombatController picks (the best damage, or the configured override).
/// </summary>
public class BBZombatWeaponImage : MonoBehaviour {
	
	public UISprite weaponSprite;
	public string spritePrefix = "weapon_";
	public string grenadeSprite = "weapon_Grenade";
	
	public void updateDisplay() {
		BBInventoryItem weapon = BBGameController.instance.character.bestDamage();
		if ( BBConfigManager.instance.boolForKey( "zombatDoOverrideWeapon" ) ) {
			weapon = BBGameController.instance.character.inventoryItem( BBConfigManager.instance.stringForKey( "zombatWeaponGameID" ) );
		}
		// With no weapon, the image keeps what it showed.
		if ( weapon == null ) return;
		showSprite( spritePrefix + weapon.gameID );
	}
	
	public void setGrenade() {
		showSprite( grenadeSprite );
	}
	
	void showSprite( string spriteName ) {
		weaponSprite.spriteName = spriteName;
		weaponSprite.MakePixelPerfect();
	}
}
