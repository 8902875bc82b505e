/*
 * On each BBTogglePageButtons notification, shows or hides the free choice, heal and back buttons.
 * Each one is visible only while the character holds at least one of the item whose ID comes from
 * its config key. A null button reference is skipped.
 */
using UnityEngine;

public class BBButtonPlacement : MonoBehaviour {
	public GameObject freeChoiceButton;
	public GameObject healMeButton;
	public GameObject backButton;
	
	// Use this for initialization
	void Start () {
		BBNotificationServer.instance.addObserver( this.gameObject, "BBTogglePageButtons" );
	}
	
	/// <summary>
	/// This runs on every toggle, whether the bars are coming in or going out, so visibility
	/// follows the inventory at that moment.
	/// </summary>
	public void BBTogglePageButtons()
	{
		if ( freeChoiceButton != null && BBGameController.instance.character.inventoryItemQuantity( BBConfigManager.instance.stringForKey( "freeChoiceButtonGameID" ) ) > 0 )
		{
			freeChoiceButton.SetActiveRecursively( true );
		}
		else if ( freeChoiceButton != null )
		{
			freeChoiceButton.SetActiveRecursively( false );
		}
		
		if ( healMeButton != null && BBGameController.instance.character.inventoryItemQuantity( BBConfigManager.instance.stringForKey( "healButtonGameID" ) ) > 0 )
		{
			healMeButton.SetActiveRecursively( true );
		}
		else if ( healMeButton != null )
		{
			healMeButton.SetActiveRecursively( false );
		}
		
		if ( backButton != null && BBGameController.instance.character.inventoryItemQuantity( BBConfigManager.instance.stringForKey( "backButtonGameID" ) ) > 0 )
		{
			backButton.SetActiveRecursively( true );
		}
		else if ( backButton != null )
		{
			backButton.SetActiveRecursively( false );
		}
	}

}
