/*
 * Flows words and inline button images into lines of text. BBLayoutLine places BBLayoutWord
 * objects left to right from a draw point until the next one would pass maxX, then layout shifts
 * them for centre alignment or spreads them for justification. BBLayoutImage sets a button's
 * sprites and reports its width from the sprite's scale. BBLayoutImageManager hands out
 * BBInlineImage objects from a reusable pool and caches one per image name until clearCache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BBLayoutColumn : MonoBehaviour {
    public BBLayoutPage page;
}

public class BBLayoutImage : MonoBehaviour {
    public float imageScale = 0.5f;

    /// <summary>
    /// The hover sprite reuses the normal one. MakePixelPerfect scales the sprite to its pixel size
    /// before imageScale shrinks it, so an 80-pixel sprite at 0.5 ends up 40 wide.
    /// </summary>
    public void adjustSprite(string normalSpriteKey, string downSpriteKey) {
        UIImageButton theButton = GetComponent<UIImageButton>();

        theButton.hoverSprite = normalSpriteKey;
        theButton.normalSprite = normalSpriteKey;
        theButton.pressedSprite = downSpriteKey; 
        theButton.target.spriteName = theButton.normalSprite;
        theButton.target.MakePixelPerfect();

        theButton.target.gameObject.transform.localScale = theButton.target.gameObject.transform.localScale * imageScale;

    }

    public float pixelWidth() {
        UIImageButton theButton = GetComponent<UIImageButton>();
        UISprite theSprite = theButton.target;
        // The width is read from the sprite's scale, which after adjustSprite is pixel size times
        // imageScale.
        return theSprite.gameObject.transform.localScale.x;
    }



}



public class BBLayoutImageManager : MonoBehaviour {
    public GameObject maskedImagePrefab;
    public GameObject nonMaskedImagePrefab;


    public string resourceDirectory = string.Empty;

    /// <summary>
    /// Keyed by image name; each value holds "width", "height" and "imageName". It is assigned from
    /// outside this class.
    /// </summary>
    public Hashtable imageMeta;

    Hashtable imageMap = new Hashtable();
    bool doMaskImages = false;
    public float maxImageWidth;
    public float maxImageHeight;
    public bool forceExtension = false;
    public float defaultImageWidth = 768.0f;
    public float defaultImageHeight = 1024.0f;
    public string extension = "~ipad";

    void Start() {

        maxImageWidth = BBConfigManager.instance.floatForKey("unityInlineImageMaxWidth");
        maxImageHeight = BBConfigManager.instance.floatForKey("unityInlineImageMaxHeight");
        doMaskImages = BBConfigManager.instance.boolForKey("maskImages");

    }

    public void placeSpacerImage(Vector3 position) {
    }

    

    /// <summary>
    /// Returns the cached image for a name if there is one. Otherwise it builds one from imageMeta,
    /// or from the 768x1024 defaults when no metadata exists, and loads it. It also reports the
    /// image to the achievement controller, so showing an image can unlock image and art-lover
    /// achievements.
    /// </summary>
    public BBInlineImage imageForRecord(Hashtable record) {
        string imageName = record["value"] as string;

        // A cached image is returned without reloading it or rechecking achievements.
        BBInlineImage image = imageMap[imageName] as BBInlineImage;
        if (image != null) return image;

        Hashtable meta = imageMeta[imageName] as Hashtable;
        if (meta == null) {
            meta = new Hashtable();
            meta["width"] = defaultImageWidth;
            meta["height"] = defaultImageHeight;
            meta["imageName"] = imageName;
        }

        image = nextImage();
        image.maxWidth = maxImageWidth;
        image.maxHeight = maxImageHeight;
        
        image.imageWidth = BBSystemHelper.intFromHashObject(meta["width"]);
        image.imageHeight = BBSystemHelper.intFromHashObject(meta["height"]);
        image.imageName = meta["imageName"] as string;
        image.resourceDirectory = resourceDirectory;

        image.loadTexture();
        BBAchievementController.instance.gainAchievementWithImage(image.imageName);
        BBAchievementController.instance.checkAllImageAchievements();
        imageMap[imageName] = image;

        // The collider is turned off for non-gamebook content and on otherwise.
        if (BBGameController.instance.nonGameBook) 
            image.gameObject.collider.enabled = false;
        else
            image.gameObject.collider.enabled = true;

        return image;
    }


    /// <summary>
    /// Pooled images, reused in order; imageIndex is the next one to hand out.
    /// </summary>
    List<BBInlineImage> allImages = new List<BBInlineImage>();

    int imageIndex = 0;
    public BBInlineImage nextImage() {
        // The pool grows by one only when every existing image is in use. The prefab is chosen
        // when the image is created, so pooled objects keep whichever kind they were made as.
        if (allImages.Count <= imageIndex) {
            GameObject go;
            if (doMaskImages)
                go = (GameObject)Instantiate(maskedImagePrefab);
            else
                go = (GameObject)Instantiate(nonMaskedImagePrefab);
            
            BBInlineImage theImage = (BBInlineImage)go.GetComponent(typeof(BBInlineImage));
            allImages.Add(theImage);
        }

        BBInlineImage result = allImages[imageIndex];
        result.gameObject.SetActiveRecursively(true);

        imageIndex++;

        return result;
    }

    /// <summary>
    /// Images are deactivated rather than destroyed, and the index reset lets nextImage reuse them
    /// from the start.
    /// </summary>
    public void clearCache() {
        foreach(BBInlineImage anImage in allImages) {
            anImage.gameObject.SetActiveRecursively(false);
        }

        imageMap.Clear();
        imageIndex = 0;
    }


}


/// <summary>
/// A plain class, not a component. width must be set before clearToPoint, because maxX is derived
/// from it there.
/// </summary>
public class BBLayoutLine {
    public int spaceWidth = 2;
    ArrayList words = new ArrayList();

    public float width;
    public float height;
    public BBTextAlignment textAlignment = BBTextAlignment.JUSTIFY;

    public int inlineYOffset;

    public Vector3 drawPoint;     //start of line
    Vector3 insertionPoint;     //as it grows
    public float totalWordWidth;  //sum
    public bool linebreak;

    /// <summary>
    /// The right edge of the line, drawPoint.x + width, which addIndent pulls in.
    /// </summary>
    float maxX;

   /// <summary>
   /// Must be called before adding words to a new line.
   /// </summary>
   public void clearToPoint(Vector3 newDrawPoint) {
        words.Clear();

        drawPoint = newDrawPoint;
        insertionPoint = newDrawPoint;
        totalWordWidth = 0.0f;
        linebreak = false;
        maxX = drawPoint.x + width;
    }

    public bool addWord(BBLayoutWord word) {
        if (linebreak == true) return false;

        // check the size/// if too wide, return false
        float thisWordWidth = word.wordWidth();
        // The check ignores the trailing space: with maxX 300 and insertion at 250, a 50-wide word
        // fits but a 60-wide one returns false.
        if (thisWordWidth + insertionPoint.x > maxX) return false;
        
        word.gameObject.transform.position = insertionPoint;
        words.Add(word);

        totalWordWidth += thisWordWidth;

        insertionPoint.x += thisWordWidth + spaceWidth;
        
        return true;
    }
    
    // conform the words to the line's alignment
    public void layout() {
        // Left-aligned words are already in place from addWord.
        if (textAlignment == BBTextAlignment.LEFT) return;
        if (textAlignment == BBTextAlignment.CENTER) layoutCenterAlign();
        if (textAlignment == BBTextAlignment.JUSTIFY) layoutJustify();
    }

    public void layoutCenterAlign() {
        // insertionPoint includes a trailing space after the last word, which goes back into the
        // gap before halving it.
        float widthRemaining = maxX - insertionPoint.x;
        widthRemaining += spaceWidth;

        widthRemaining /= 2.0f;

        foreach(MonoBehaviour aWord in words) {
            Vector3 newPos = aWord.gameObject.transform.position;
            newPos.x += widthRemaining;
            aWord.gameObject.transform.position = newPos;
        }
    }

    public void layoutJustify() {
        // A line ended by a linebreak keeps its left-aligned positions.
        if (linebreak) return;

        // total space remaining
        float space = width - totalWordWidth;
        
        // divide by number of words, set this to move
        space /= (float)(words.Count - 1);
        
        // loop
        Vector3 insertPoint = drawPoint;

        foreach (MonoBehaviour aWord in words) {
            // Exact type checks, so subclasses of either type are not repositioned; words are
            // measured by renderer bounds, images by pixelWidth.
            if (aWord.GetType() == typeof(BBLayoutWord)) {
                aWord.gameObject.transform.position = insertPoint;
                insertPoint.x += aWord.gameObject.renderer.bounds.size.x + space;
            } else if (aWord.GetType() == typeof(BBLayoutImage)) {
                BBLayoutImage theImage = aWord as BBLayoutImage;
                float imageWidth = theImage.pixelWidth();
                aWord.gameObject.transform.position = insertPoint + imageOffset(theImage);
                insertPoint.x += imageWidth + space;
            }
        }
    }

    /// <summary>
    /// The indent moves the start right and pulls maxX in by the same amount. It also reduces
    /// width, so a later clearToPoint computes a narrower maxX too unless width is reset.
    /// </summary>
    public void addIndent(int indentWidth) {
        drawPoint.x += indentWidth;
        insertionPoint.x += indentWidth;
        maxX -= indentWidth;
        width -= indentWidth;
    }

    public Vector3 imageOffset(BBLayoutImage image) {
        Vector3 offset = Vector3.zero;

        UIImageButton theButton = image.gameObject.GetComponent<UIImageButton>();
        UISprite theSprite = theButton.target;
        
        // Raises the image by a quarter of the sprite's height, so a 40-high sprite moves up 10.
        offset.y += theSprite.transform.localScale.y / 4.0f;

        return offset;
    }

    public bool addButtonView(BBLayoutImage subview, BBLayoutWord word) {
        if (linebreak == true) return false;

        UIImageButton theButton = subview.gameObject.GetComponent<UIImageButton>();
        UISprite theSprite = theButton.target;
        float imageWidth = theSprite.transform.localScale.x;
        float wordWidth = word.wordWidth();
        
        // The word and image must fit together, without the space between them; once this passes,
        // addWord's own check also passes.
        if (imageWidth + wordWidth + insertionPoint.x > maxX) return false;

        // insert as a word... advance insertionPoint.
        addWord(word);
        // Steps back over the space addWord added, so the image sits directly after the word.
        insertionPoint.x -= spaceWidth;

        subview.gameObject.transform.position = insertionPoint + imageOffset(subview);

        // Tells components that handle MarkAsChanged to refresh after the move.
        subview.gameObject.BroadcastMessage("MarkAsChanged",SendMessageOptions.DontRequireReceiver);

        words.Add(subview);

        totalWordWidth += imageWidth;
        // The image counts toward totalWordWidth so that justification sees its width.
        insertionPoint.x += imageWidth + spaceWidth;
        
        
        
        return true;
    }
}
