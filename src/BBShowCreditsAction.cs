using UnityEngine;

public class BBShowCreditsAction : MonoBehaviour
{
	//wait for touch-up
	private void doTouchUp() {
		showCredits();
	}

	/// <summary>
	/// Credits open the game book as a non-game book at section 0 on the game page.
	/// </summary>
	public void showCredits() {
		
		BBSceneLoadController loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		//show credits (legal and contact + achievements)
		BBBook theBook = new BBBook(BBConfigManager.instance.stringForKey("gamebookPrefix"));
		BBGameController.instance.book = theBook;
		BBGameController.instance.nonGameBook = true;
		
		//create character
		BBGameController.instance.loadCharacter();
		// Section 0 holds the credits, separate from the story starting at section 1.
		BBGameController.instance.changeSection(0);
		
		//now jump to game scene
		loader.loadLevelInBackground("GamePage");
	}
}
