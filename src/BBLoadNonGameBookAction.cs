/*
 * Opens a non-game book on touch-up. It installs the book named by the bookKey config entry,
 * "rules" by default, loads the character, moves to section 1 and switches to the game page.
 */
using UnityEngine;

public class BBLoadNonGameBookAction : MonoBehaviour
{
	public string bookKey = "rules";
		
	private void doTouchUp() {

		BBBook theBook = new BBBook(BBConfigManager.instance.stringForKey(bookKey));
		BBGameController.instance.book = theBook;
		BBGameController.instance.nonGameBook = true;
		
		//create character
		BBGameController.instance.loadCharacter();
		BBGameController.instance.changeSection(1);
		
		//now jump to scene
		BBSceneLoadController loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		loader.loadLevelInBackground("GamePage");
	}
}
