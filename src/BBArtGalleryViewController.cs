/*
 * Assigns image achievements, sorted by achievement ID, to the gallery items found in the scene,
 * one per item in the order found. Items beyond the number of achievements are deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BBArtGalleryViewController : MonoBehaviour {

    ArrayList galleryItems = new ArrayList();
    

    void Start () {
        galleryItems.AddRange(FindObjectsOfType(typeof(BBArtGalleryItem) ));

        List<BBAchievement> achievements = BBAchievementController.instance.imageAchievementList();

        int loop = 0;
        foreach(BBArtGalleryItem galleryItem in galleryItems) {
            if (achievements.Count > loop) {
                galleryItem.setArtGalleryID(achievements[loop].gameID);
                loop++;
            } else {
                galleryItem.gameObject.SetActiveRecursively(false);
            }
        }


	}
}
