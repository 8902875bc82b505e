/*
 * Gives a colour button and a black-and-white button the same achievement ID, and each then
 * refreshes its own display.
 */
using UnityEngine;



public class BBArtGalleryItem : MonoBehaviour {

    public BBBotZArtGalleryButton colorButton;
    public BBBotZArtGalleryButton BWButton;

    public void setArtGalleryID(string anID) {
        colorButton.achievementID = anID;
        colorButton.updateDisplay();

        BWButton.achievementID = anID;
        BWButton.updateDisplay();
    }
}
