/*
 * On tap, posts BBHidePageButtons. If this object has a BBInlineImage, it asks the scene object
 * named bigImage to showImage with imageToBigify; otherwise it looks for a BBGalleryItem on the
 * parent.
 */
using UnityEngine;

public class BBImageBigifier : MonoBehaviour {
	
	public GameObject imageToBigify;
	
	void doTouchUp () {
		
		BBNotificationServer.instance.postNotification("BBHidePageButtons");
		
		BBInlineImage inlineImage = GetComponent<BBInlineImage>();
		
		if (inlineImage != null) {
			handleInline(inlineImage);
			return;
		}
		
		BBGalleryItem galleryImage = (BBGalleryItem)transform.parent.GetComponent(typeof( BBGalleryItem ));
		
		if (galleryImage != null) {
			handleGalleryItem(galleryImage);
			return;
		}
	}
	
	void handleInline (BBInlineImage inlineImage) {
		
		GameObject bigImageObject = GameObject.Find("bigImage");
		// DontRequireReceiver keeps the send silent when bigImage has no matching method.
		bigImageObject.SendMessage("showImage", imageToBigify, SendMessageOptions.DontRequireReceiver);
	}
	
	void handleGalleryItem (BBGalleryItem galleryItem) {
	
	}
}
