using UnityEngine;

public class BBExtrasButtonAction : MonoBehaviour
{
	/// <summary>
	/// Opens a four-button extras popup; each button calls the named method on this object.
	/// </summary>
	private void didPressButton() {
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("main menu extras"));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 4;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("main menu rules"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "loadRules", gameObject);
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(1, BBConfigManager.instance.stringForKey("main menu gallery"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(1, "loadGallery", gameObject);
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(2, BBConfigManager.instance.stringForKey("main menu achievements"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(2, "loadAchieves", gameObject);
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(3, BBConfigManager.instance.stringForKey("main menu lore"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(3, "loadLore", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	}
	
	private void loadRules() { openBook("rules"); }
	private void loadLore() { openBook("lore"); }
	private void loadGallery() { ((BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController))).loadLevelInBackground("Gallery"); }
	private void loadAchieves() { ((BBSceneLoadController) FindObjectOfType(typeof(BBSceneLoadController))).loadLevelInBackground("Achievements"); }
	
	// Rules and lore open as non-game books, as BBLoadNonGameBookAction does.
	private void openBook(string bookKey) {
		BBLoadNonGameBookAction action = new GameObject(bookKey).AddComponent<BBLoadNonGameBookAction>();
		action.bookKey = bookKey;
		action.SendMessage("doTouchUp");
	}
	
}
