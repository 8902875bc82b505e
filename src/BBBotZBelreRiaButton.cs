/*
 * A button for one configured achievement that shows a thumbnail once the achievement is gained.
 * When touched, it opens the large image if unlocked, or shows the achievement popup if still
 * locked.
 */
using UnityEngine;

public class BBBotZBelreRiaButton : MonoBehaviour {

    public UISprite mySprite;
    public string achievementID = "111BelreriaMasterpiece";
    public string imageName = "belreriamasterpiece";
    public string thumbImageName = "altCoverThumb~ipad";

    public float forceWidth = 640.0f;
    public float forceHeight = 960.0f;

    /// <summary>
    /// Set only by updateDisplay, which runs at Start, and never cleared here.
    /// </summary>
    public bool didAchieve = false;

    public Texture forceBigTexture;
    
    void Start () {
        updateDisplay();
    }

    public void updateDisplay() {
        if (achievementID.Length < 1) {            
            return;
        }

        

        if (BBAchievementController.instance.hasGainedAchievement(achievementID)) {
            mySprite.gameObject.SetActiveRecursively(true);

            mySprite.spriteName = thumbImageName;
            mySprite.MakePixelPerfect();

            didAchieve = true;
        }

    }

    public void doTouchUp() {

        // A forced texture takes priority once achieved and is shown at forceWidth by forceHeight
        // instead of loading imageName.
        if ((forceBigTexture != null) && didAchieve) {
            GameObject bigImageGo = GameObject.Find("bigImage");
            BBBigImage theBigImage = bigImageGo.GetComponent<BBBigImage>();

            theBigImage.showTexture(forceBigTexture, forceWidth, forceHeight);

            return;
        }


        if (imageName == null || imageName.Length < 1) return;

        // While locked, the touch shows the achievement message instead of the image.
        if (didAchieve == false) {
            BBAchievementPopup.popupWithAchievement(achievementID);
            return;
        }

        GameObject bigImageGameObject = GameObject.Find("bigImage");
        BBBigImage bigImage = bigImageGameObject.GetComponent<BBBigImage>();

        bigImage.showImage(imageName);
    }

}
