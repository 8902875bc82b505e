/*
 * Shows one image achievement in the gallery. The colour variant writes the caption, and once the
 * achievement is gained the sprite shows its wall image; touching then sends the image name to the
 * object named bigImage.
 */
using UnityEngine;

public class BBBotZArtGalleryButton : MonoBehaviour {

    public UISprite mySprite;
    public string achievementID = string.Empty;
    public string emptyFrameKey = "emptyframe";
    public bool isColor = true;
    public UILabel label;

    public string imageName;

    public void updateDisplay() {
        
        // An empty ID hides the sprite and leaves the caption untouched.
        if (achievementID.Length < 1) {
            mySprite.gameObject.SetActiveRecursively(false);
            return;
        }

        BBAchievement theAchievement = BBAchievementController.instance.achievementWithGameID(achievementID);

        if (isColor) {
            // The caption is the description up to its first colon, so "Dragon: saw it" becomes
            // "Dragon".
            label.text = theAchievement.description.Split(":" [0]) [0];    
        }


        // Until the achievement is gained, imageName stays unset and the sprite is left as it is.
        if (BBAchievementController.instance.hasGainedAchievement(achievementID)) {
            mySprite.gameObject.SetActiveRecursively(true);

            string spriteName = theAchievement.wallImage.Replace(".png",string.Empty);
            imageName = theAchievement.imageRequired;

            if (isColor == false) {
                // The black-and-white variant drops "_col", so "map_col.png" gives the sprite
                // "map" and the image name without "_col".
                spriteName = spriteName.Replace("_col",string.Empty);
                imageName = imageName.Replace("_col",string.Empty);
            }

            mySprite.spriteName = spriteName;
            mySprite.MakePixelPerfect();
        }
    }

    public void doTouchUp() {
        // imageName is only filled once the achievement is gained, so touching a locked frame does
        // nothing.
        if (imageName == null || imageName.Length < 1) return;

        GameObject bigImageGameObject = GameObject.Find("bigImage");
        bigImageGameObject.SendMessage("showImage",imageName,SendMessageOptions.DontRequireReceiver);

        BBNotificationServer.instance.postNotification("BBPlayBoxCheck");
    }
}
