/*
 * Shows an image over a black backdrop by fading both in; a touch fades them out and destroys the
 * whole object.
 */
using UnityEngine;

public class BBFullScreenImage : MonoBehaviour {

	public BBFader blackBackdrop;
	public BBFader imageFader;
	public BBInlineImage image;

	public bool showOnStart;
	public string resourceDirectory = string.Empty;
	public string imageName = string.Empty;
	public Camera popupCamera;

	// Use this for initialization
	void Start () {
		// With showOnStart unset, something else must call showImage.
		if (showOnStart) showImage();
	}

	public void showImage() {
		image.resourceDirectory = resourceDirectory;
		image.imageName = imageName;
	
		image.loadTexture();

		blackBackdrop.startFade();
		imageFader.startFade();

	}
	
	void doTouchUp() {		
		blackBackdrop.startFadeIn(false);
		imageFader.startFadeIn(false);

		// The one-second delay gives the fade-out time to play before the object is destroyed.
		Invoke("delayedDestroy", 1.0f);
	}
	
	void delayedDestroy() {
		Destroy(gameObject);
	}
}
