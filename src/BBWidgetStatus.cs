/*
 * On updateMe, writes the character's life and talent counts as two lines of text into this
 * object's TextMesh. The update is skipped while there is no game controller, no character or no
 * lifeStat item.
 */
using UnityEngine;

public class BBWidgetStatus : MonoBehaviour
{
	TextMesh theMesh;
	string lifeLabel;
	string skillLabel;
	
	void updateMe() {
		
		if (BBGameController.instance == null) {
			return;	
		}
		
		if (BBGameController.instance.character == null) {
			return;	
		}
		
		BBInventoryItem lifeItem = BBGameController.instance.character.firstItemOfType("lifeStat");
		if(lifeItem == null) {
			return;
		}
		
		int lifeCount = lifeItem.quantity;
		// A missing talentStat item counts as none held.
		BBInventoryItem skillItem = BBGameController.instance.character.firstItemOfType("talentStat");
		int skillCount = skillItem == null ? 0 : skillItem.quantity;

		// The mesh and both config labels are fetched on the first update that gets this far and
		// reused afterwards.
		if (theMesh == null) {
			theMesh = (TextMesh)GetComponent(typeof(TextMesh));
			lifeLabel = BBConfigManager.instance.stringForKey("default life") + ": ";
			skillLabel = BBConfigManager.instance.stringForKey("default talent") + ": ";
		}
		
		theMesh.text = lifeLabel + lifeCount + "\n" + skillLabel + skillCount;
	}
}
