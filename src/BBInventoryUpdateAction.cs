/*
 * A quarter second after touch-up, tells every component under the inventory container to update
 * its display and asks the table to reposition.
 */
using UnityEngine;

public class BBInventoryUpdateAction : MonoBehaviour
{
	public GameObject inventoryContainer;
	public GameObject inventoryTable;
	
	private void doTouchUp() {
		Invoke("delayedResponse", 0.25f);
	}

	private void delayedResponse() {		
		inventoryContainer.BroadcastMessage("updateDisplay", SendMessageOptions.DontRequireReceiver);
		
		inventoryTable.SendMessage("Reposition", SendMessageOptions.DontRequireReceiver);
	}
}
