/*
 * Triggers the game controller's autoSave when tapped.
 */
using UnityEngine;

public class BBSaveGameAction : MonoBehaviour {

	void doTouchUp () {
		BBGameController.instance.autoSave();
	}
}
