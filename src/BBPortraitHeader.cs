/*
 * In portrait, places the title header and the section header in the same spot and shows one at a
 * time. They swap invokeDelay seconds after each BBToggleHeader notification, which BBPageFlipper
 * posts on each page turn within a section. In landscape the object destroys itself.
 */
using UnityEngine;

public class BBPortraitHeader : MonoBehaviour {
	
	public BBConfigTextMesh titleHeader;
	public TextMesh sectionHeader;
	public float invokeDelay = 0.17f;
	
	void Start() {
		
        if (BBGameScreen.Height() < BBGameScreen.Width()) {
            Destroy(gameObject);
            return;
        }
        
		sectionHeader.transform.position = titleHeader.transform.position;
		
		titleHeader.gameObject.active = false;
		BBNotificationServer.instance.addObserver(gameObject, "BBToggleHeader");
	}
	
	void toggle() {
		if (titleHeader.gameObject.active) {
			titleHeader.gameObject.active = false;
			sectionHeader.gameObject.active = true;
		} else {
			titleHeader.gameObject.active = true;
			sectionHeader.gameObject.active = false;
		}
	}
	
	void BBToggleHeader() {
		Invoke("toggle", invokeDelay);
	}
	
}
