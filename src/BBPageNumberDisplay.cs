/*
 * Shows the current section's display ID on this object's UILabel after each BBSectionDidReflow
 * and once 0.2 s after Start; non-game books show nothing.
 */
using UnityEngine;

public class BBPageNumberDisplay : MonoBehaviour {
	UILabel myLabel;
	void Start () {
		
		myLabel = gameObject.GetComponent<UILabel>();
		BBNotificationServer.instance.addObserver(gameObject, "BBSectionDidReflow");
        Invoke("BBSectionDidReflow", 0.2f);

	}
	
	void BBSectionDidReflow () {

        if (BBGameController.instance.nonGameBook)
            myLabel.text = string.Empty;
        else
            myLabel.text = string.Empty + BBGameController.instance.section.displayID;
	}
}
