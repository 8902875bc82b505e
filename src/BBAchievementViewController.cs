/*
 * Fills every BBAchievementButton found in the scene with item achievements in the controller's
 * list order, one per button, in the order the search returns the buttons. Buttons beyond the
 * number of achievements get an empty ID and are deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BBAchievementViewController : MonoBehaviour {

    ArrayList achievementSprites = new ArrayList();

    void Start () {	

        achievementSprites.AddRange(FindObjectsOfType(typeof(BBAchievementButton) ));

        List<BBAchievement> achievements = BBAchievementController.instance.itemAchievementList();

        int loop = 0;
        foreach(BBAchievementButton theButton in achievementSprites) {
            if (achievements.Count > loop) {
                theButton.achievementID = achievements[loop].gameID;
                theButton.updateDisplay();
                loop++;
            } else {
                theButton.achievementID = string.Empty;
                theButton.updateDisplay();
                theButton.gameObject.SetActiveRecursively(false);
            }
        }
	}
}
