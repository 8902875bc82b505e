/*
 * Loads a texture from Resources onto a renderer, scaling it to the stated image size within
 * maxWidth, maxHeight and the screen width. The name is tried as given and then through
 * findImage's suffix variants. If none is found, a placeholder is shown while a coroutine tries a
 * PNG file on disk. With loadFromConfig, Start sets the resource directory from the gamebook
 * prefix before loading.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class BBInlineImage : MonoBehaviour {

	public string resourceDirectory = string.Empty;
	public bool showAtStart;
	public bool loadFromConfig;
	public string imageName = string.Empty;
	public float imageWidth;
	public float imageHeight;
	public float finalWidth;
	public float finalHeight;
	public Renderer imageRenderer;

	public float maxWidth = 300.0f;
	public float maxHeight = 500.0f;

	public string placeholderName = "placeholder";
	
	// Use this for initialization
	void Start () {
		if (loadFromConfig) {
			string gamebookPrefix = BBConfigManager.instance.stringForKey("gamebookPrefix");
			
			// A prefix of "abc" gives "GAML/abc/".
			resourceDirectory = "GAML/" +  gamebookPrefix + "/";
		}
		if (showAtStart) loadTexture();
	}
	
	public Texture findImage(string name) {
		// get rid of the extension
		string imageWithoutExtension = name.Replace(".png",string.Empty).
			Replace(".jpg",string.Empty).Replace(".jpeg",string.Empty);
			
		// Resources paths take no extension; the variants tried in turn are plain, "@2x", "~ipad"
		// and "@2x~ipad", and the result is null if none exist.
		Texture result = Resources.Load(resourceDirectory + imageWithoutExtension) as Texture;
		if (result != null) return result;

		result = Resources.Load(resourceDirectory + imageWithoutExtension + "@2x") as Texture;
		if (result != null) return result;
			
		result = Resources.Load(resourceDirectory + imageWithoutExtension + "~ipad") as Texture;
		if (result != null) return result;
			
		result = Resources.Load(resourceDirectory + imageWithoutExtension + "@2x~ipad") as Texture;
		
		return result;
	}
	
	public void loadTexture() {
		string useImageName = imageName;
		// Skin mode 1 drops "_col", so "map_col" loads "map".
		if (PlayerPrefs.GetInt("BBSkinMode",0) == 1) {
			useImageName = imageName.Replace("_col",string.Empty);
		}

		// The size comes from imageWidth and imageHeight, not from the loaded texture.
		setSize();
		
		Texture t = Resources.Load(resourceDirectory + useImageName) as Texture;
		
		if (t == null) {
			t = findImage(useImageName);
		}
		

		if (t == null) {
			t = Resources.Load(placeholderName) as Texture;
			StartCoroutine(loadAlternateImage(useImageName));
		}
		
		// The renderer's scale is the final size in pixels, and a BoxCollider on this object, if
		// there is one, is sized to match.
		imageRenderer.gameObject.transform.localScale = new Vector3(finalWidth,finalHeight,1.0f);
		imageRenderer.material.mainTexture = t;

        BoxCollider box = gameObject.GetComponent<BoxCollider>();
        if (box != null)
           box.size = new Vector3(finalWidth,finalHeight,1.0f);
	}

	IEnumerator loadAlternateImage(string useImageName) {
		// Drops the last two tokens and skips empty ones: "GAML/abc/" splits into "GAML", "abc"
		// and "", giving "/GAML/name.png".
		string[] tokens = resourceDirectory.Split("/" [0]);
		
		string localPath = string.Empty;
		
		for (int i = 0; i < tokens.Length - 2; i++) {
			if (tokens[i].Length == 0) continue;
			localPath = localPath + "/" + tokens[i];
		}
		
		localPath = localPath + "/" + useImageName + ".png";
		
		// Without the file, the placeholder stays.
		if (File.Exists(localPath) == false) yield break;
		
		string filename = "file://" + localPath;
		WWW www = new WWW(filename);
		
		yield return www;
		
		// The loaded texture replaces the placeholder without resizing.
		imageRenderer.material.mainTexture = www.texture;
	}

    /// <summary>
    /// Images smaller than the max on both axes keep their size. Otherwise the tighter of the
    /// height and width bounds is used, and then the result is clamped to the screen width. E.g.
    /// 600x400 with max 300 becomes 300x200.
    /// </summary>
    void setSize() {
        finalWidth = imageWidth;
        finalHeight = imageHeight;
        // The test is strict, so an image exactly at the limit, such as 300x500 with limits
        // 300x500, still runs through the scaling with a factor of 1.
        if (imageWidth < maxWidth && imageHeight < maxHeight) return;

        float scaleAmount = maxHeight / imageHeight;

        if (imageWidth * scaleAmount > maxWidth) scaleAmount = maxWidth / imageWidth;

        finalWidth *= scaleAmount;
        finalHeight *= scaleAmount;

        // A 300x200 result on a screen 240 wide is scaled by 0.8 to 240x160.
        if (finalWidth > BBGameScreen.Width()) {
            scaleAmount = BBGameScreen.Width() / finalWidth;
            finalWidth *= scaleAmount;
            finalHeight *= scaleAmount;
        }

    }
}
