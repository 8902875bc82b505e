/*
 * Asks for confirmation before restarting. The yes button runs doRestart, which loads the book
 * cover scene, and the no button names nop.
 */
using UnityEngine;

public class BBRestartBookAction : MonoBehaviour
{
	private void doTouchUp() {

		//show a message asking if they are sure
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("restart popup"));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 2;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("restart yes"));
		// The popup reaches doRestart by its name, so it must keep that name.
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "doRestart", gameObject);
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(1, BBConfigManager.instance.stringForKey("restart no"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(1, "nop", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		
	}
	
	public void doRestart() {
		
		BBSceneLoadController loader = (BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController));
		
		if (loader == null) {
			print ("CANNOT FIND SCENE LOADER!!");
			return;
		}
		
		loader.loadLevelInBackground("BookCover");
	}
}
