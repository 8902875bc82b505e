using UnityEngine;

public class BBWidgetStatus : MonoBehaviour
{
	TextMesh theMesh;
	string lifeLabel;
	string skillLabel;
	
	/// <summary>
	/// Rewrites the life and talent text; does nothing until the game controller, its character and
	/// a lifeStat item all exist.
	/// </summary>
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
		// Unlike lifeStat, a missing talentStat item is not guarded here.
		int skillCount = BBGameController.instance.character.firstItemOfType("talentStat").quantity;

		// Mesh and labels are fetched once and cached on first successful update.
		if (theMesh == null) {
			theMesh = (TextMesh)GetComponent(typeof(TextMesh));
			lifeLabel = BBConfigManager.instance.stringForKey("default life") + ": ";
			skillLabel = BBConfigManager.instance.stringForKey("default talent") + ": ";
		}
		
		theMesh.text = lifeLabel + lifeCount + "\n" + skillLabel + skillCount;
	}
}
