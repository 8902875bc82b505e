using UnityEngine;

public class BBLoadBookAction : MonoBehaviour
{
	public string sceneToLoad;
	public string bookPrefixKey;
	public bool isGameBook;
	public bool resetCharacter;

	private BBSceneLoadController loader = null;
	
	/// <summary>
	/// Finds the scene loader on every touch; without one nothing happens.
	/// </summary>
	private void doTouchUp() {
		loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		// A null key skips loading entirely; an empty key still proceeds.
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
				
		// With no game controller the scene loads without setting a book or character.
		if (BBGameController.instance == null) {
		
			loader.loadLevelInBackground(sceneToLoad);
			return;
			
		}
		
		BBBook theBook = new BBBook(BBConfigManager.instance.stringForKey(bookPrefixKey));
		BBGameController.instance.book = theBook;

		// Book, book type and character must be set before the scene load so the new scene reads
		// them.
		BBGameController.instance.nonGameBook = !isGameBook;
		//create character
		if (resetCharacter) {
			BBGameController.instance.resetCharacter();
			// A fresh character is marked fully created so it is not treated as still in setup, and
			// saved, so Continue brings back the new game rather than the abandoned one.
			BBGameController.instance.character.pickupItemWithID("CharacterFullyCreated", 1);
			BBGameController.instance.autoSave();
		} else {
			BBGameController.instance.loadCharacter();
		}
		
		if (!isGameBook) {
			// Non-game books always start at section 1; game books keep the loaded character's
			// section.
			BBGameController.instance.changeSection(1);
		}

		//now load the scene
		loader.loadLevelInBackground(sceneToLoad);
		
	}
	
	/// <summary>
	/// Loads sceneToLoad without touching book or character state.
	/// </summary>
	public void loadLevelInBackground() {
		
		if (loader == null) {
			loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		}
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		loader.loadLevelInBackground(sceneToLoad);
		
	}
}
