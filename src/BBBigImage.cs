/*
 * Shows a texture enlarged on imageCanvas and hides it again. Each show method sizes imageCanvas,
 * assigns its texture, then calls popImage. popImage activates imageCanvas and blackFlag, sets
 * isPopped and posts BBOpenPopupNotification; doCloseImage undoes this and posts
 * BBCloseSettingsNotification. Start closes first, then subscribes to that same notification, so
 * closes posted elsewhere also dismiss the image.
 */
using UnityEngine;

public class BBBigImage : MonoBehaviour {
	
	public GameObject blackFlag;
	public GameObject imageCanvas;
	public float defaultImageWidth = 768;
	public float defaultImageHeight = 1024;
	
	bool isPopped;
	// Use this for initialization
	void Start () {
		doCloseImage();
		
		BBNotificationServer.instance.addObserver(gameObject, @"BBCloseSettingsNotification");
	
	}
	
	/// <summary>
	/// doCloseImage clears isPopped before posting, so if its own post arrives here the handler
	/// does nothing.
	/// </summary>
	public void BBCloseSettingsNotification () {
		if (isPopped) {
			doCloseImage();
		}
	}
	
	public void popImage () {
		blackFlag.SetActiveRecursively(true);
		imageCanvas.SetActiveRecursively(true);
		isPopped = true;
		BBNotificationServer.instance.postNotification("BBOpenPopupNotification");
	}
	
	public void showImage (GameObject originalImage) {
	
		// Twice the orthographic size is the camera's visible height in world units; dividing by
		// the Height/Width ratio gives the visible width.
		float bigImageCameraBaseSize = Camera.mainCamera.orthographicSize*2;
		float bigImageAspectActual = (float)BBGameScreen.Height() / (float)BBGameScreen.Width();
		float bigImageSetWidth = bigImageCameraBaseSize/bigImageAspectActual;
		
		// One factor scales both axes below, so the source keeps its proportions.
		float adjustmentFactor = bigImageSetWidth / originalImage.transform.localScale.x;
		
		// Exceeds 768 exactly when width/height is over 0.75: 1024x768 gives about 1365 and fits
		// the height, while 768x1024 gives 768 and fits the width.
		float checkAspect = ((float)Screen.width / (float)Screen.height) * 1024;
		
		if (checkAspect > 768) {
		
			float bigImageSetHeight = bigImageCameraBaseSize;
			adjustmentFactor = bigImageSetHeight / originalImage.transform.localScale.y;
		}
		
		imageCanvas.transform.localScale = originalImage.transform.localScale * adjustmentFactor;
		imageCanvas.renderer.material.mainTexture = originalImage.renderer.material.mainTexture;
		
	
		
		popImage();
	}
	
	public void showImage (string imageName) {
		Texture newImage = findImage(imageName);

		// A fixed 768-unit base replaces the camera size here.
		float bigImageCameraBaseSize = 512*1.5f;
		float bigImageAspectActual = (float)BBGameScreen.Height() / (float)BBGameScreen.Width();
		float bigImageSetWidth = bigImageCameraBaseSize/bigImageAspectActual;

		float realOriginalAspect = defaultImageHeight / defaultImageWidth;
		
		float checkAspect = ((float)Screen.width / (float)Screen.height) * 1024;
		
		if (checkAspect > 768) {
		
			float bigImageSetHeight = bigImageCameraBaseSize;
			// Example with the 768x1024 defaults: factor 0.75 gives a 576 by 768 canvas.
			float adjustFactor = bigImageSetHeight / defaultImageHeight;
			
			imageCanvas.transform.localScale = new Vector3(defaultImageWidth * adjustFactor, bigImageCameraBaseSize, 1.0f);
		} else {
			// Width-fitted case: the height follows the image's height-to-width ratio.
			imageCanvas.transform.localScale = new Vector3(bigImageSetWidth, bigImageSetWidth * realOriginalAspect, 1.0f);
		}
		
		imageCanvas.renderer.material.mainTexture = newImage;
		
		popImage();
	}

	public void showTexture (Texture texture) {
		showTexture(texture, defaultImageWidth, defaultImageHeight);
	}
	
	public void showTexture (Texture texture, float useWidth, float useHeight) {
	
		float bigImageCameraBaseSize = 512*1.5f;
		float bigImageAspectActual = (float)BBGameScreen.Height() / (float)BBGameScreen.Width();
		float bigImageSetWidth = bigImageCameraBaseSize/bigImageAspectActual;

		float realOriginalAspect = useHeight / useWidth;
		
		float checkAspect = ((float)Screen.width / (float)Screen.height) * 1024;
		
		if (checkAspect > 768) {
		
			float bigImageSetHeight = bigImageCameraBaseSize;
			float adjustFactor = bigImageSetHeight / useHeight;
			
			imageCanvas.transform.localScale = new Vector3(useWidth * adjustFactor, bigImageCameraBaseSize, 1.0f);
		} else {
			imageCanvas.transform.localScale = new Vector3(bigImageSetWidth, bigImageSetWidth * realOriginalAspect, 1.0f);
		}
		
		imageCanvas.renderer.material.mainTexture = texture;
		
		popImage();
	}
	
	public Texture findImage (string name) {
	
		// Every occurrence of each extension is removed, not just a suffix.
		string coolName = name.Replace(".png", "").Replace(".jpg", "").Replace(".jpeg", "");
		
		string gamebookPrefix = BBConfigManager.instance.stringForKey("gamebookPrefix");
		
		string folder = "GAML/" + gamebookPrefix + "/";

		// Tries the plain name, then @2x, ~ipad and @2x~ipad, returning the first Texture found,
		// or null if none loads.
		Texture partTexture = Resources.Load(folder + coolName) as Texture;
		
		if (partTexture != null) {
			return partTexture;
		}
			
		partTexture = Resources.Load(folder + coolName + "@2x") as Texture;
		
		if (partTexture != null) {
			return partTexture;
		}	
		partTexture = Resources.Load(folder + coolName + "~ipad") as Texture;
		
		if (partTexture != null) {
			return partTexture;
		}	
		
		partTexture = Resources.Load(folder + coolName + "@2x~ipad") as Texture;
			
		return partTexture;
		
	}
	
	public void doCloseImage () {
		isPopped = false;
		BBNotificationServer.instance.postNotification("BBCloseSettingsNotification");
		blackFlag.SetActiveRecursively(false);
		imageCanvas.SetActiveRecursively(false);
	}
}
