/*
 * On touch-up, finds the scene loader and, if a book key is set, installs that book, prepares the
 * character and loads the target scene. Without a game controller it only loads the scene.
 * Non-game books also jump to section 1, and resetCharacter starts a new character instead of
 * loading the saved one.
 */
using UnityEngine;

public class BBSceneLoadAction : MonoBehaviour
{
	public string sceneToLoad;
	public string bookPrefixKey;
	public bool isGameBook;
	public bool resetCharacter;

	private BBSceneLoadController loader = null;
	
	private void doTouchUp() {
		// The loader is kept in a field so setBookToLoad can reuse it, or look it up itself when
		// it is called directly.
		loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		if (bookPrefixKey != null) {
			setBookToLoad();
		}
	}
	
	public virtual void setBookToLoad() {
		
		if (loader == null) {
			loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		}
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
				
		if (BBGameController.instance == null) {
		
			loader.loadLevelInBackground(sceneToLoad);
			return;
			
		}
		
		BBBook theBook = new BBBook(BBConfigManager.instance.stringForKey(bookPrefixKey));
		BBGameController.instance.book = theBook;

		BBGameController.instance.nonGameBook = !isGameBook;
		//create character
		if (resetCharacter) {
			BBGameController.instance.resetCharacter();
			BBGameController.instance.character.pickupItemWithID("CharacterFullyCreated", 1);
		} else {
			BBGameController.instance.loadCharacter();
		}
		
		if (!isGameBook) {
			BBGameController.instance.changeSection(1);
		}

		//now load the scene
		loader.loadLevelInBackground(sceneToLoad);
		
	}
}
