/*
 * Routes a touch-up once the saved character is loaded. A new player restarts at the book cover. A
 * dead player with bookmarks gets a popup to go to the last bookmark or restart, and one without
 * bookmarks restarts. Anyone else resumes the saved section on the game page. Resuming from the
 * save or from the last bookmark first installs the gamebook named by the gamebookPrefix config
 * key and then loads the character's section. Every path that changes scene needs a
 * BBSceneLoadController in the scene.
 */
using UnityEngine;

public class BBCheckPlayerStateAction : MonoBehaviour
{
	//wait for touch-up
	public void doTouchUp() {
		//create character
		BBGameController gameController = BBGameController.instance;
		// Loading comes first so the new-player and dead-player checks below read the saved
		// character.
		gameController.loadCharacter();
		
		if (BBConfigManager.instance.boolForKey("backgroundMusicOnlyInMenu")) {
			BBNotificationServer.instance.postNotification("BBCrossfadeToNothing");
		}
		
		if (gameController.character.isNewPlayer()) {
			
			restartBook();
			return;
			
		}
		
		if (gameController.deadPlayer()) {

			if (gameController.hasPlacedBookmarks()) {
				showBookmarkPopup();
			} else {
				restartBook();
			}

			return;
		}

		
		//deal with historical saved books.
		BBBook theBook = new BBBook(BBConfigManager.instance.stringForKey("gamebookPrefix"));
		// The same book setup is repeated in gotoLastBookmark; it happens before
		// loadCurrentCharacterSection on both paths.
		BBGameController.instance.book = theBook;
		BBGameController.instance.nonGameBook = false;
		//load this save
		gameController.loadCurrentCharacterSection();
		
		//show game page!
		BBSceneLoadController loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		loader.loadLevelInBackground("GamePage");
		
	}
	
	public void restartBook() {
		BBSceneLoadController loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		loader.loadLevelInBackground("BookCover");
	}
	
	public void showBookmarkPopup() {
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("bookmark endgame"));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 2;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("bookmark endgame goto last"));
		// The popup buttons name gotoLastBookmark and restartBook on this object, so renaming
		// either breaks this popup.
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "gotoLastBookmark", gameObject);
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(1, BBConfigManager.instance.stringForKey("bookmark endgame restart"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(1, "restartBook", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	}
	
	public void gotoLastBookmark() {
		BBGameController gameController = BBGameController.instance;
		
		gameController.loadLastBookmark();
		
		BBBook theBook = new BBBook(BBConfigManager.instance.stringForKey("gamebookPrefix"));
		BBGameController.instance.book = theBook;
		BBGameController.instance.nonGameBook = false;
		//load this save
		gameController.loadCurrentCharacterSection();
		
		//show game page!
		BBSceneLoadController loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		loader.loadLevelInBackground("GamePage");
	}
	
}
