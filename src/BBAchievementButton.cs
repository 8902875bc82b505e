using UnityEngine;

/// <summary>
/// One entry of the achievements screen: the achievement's description, with the gained or the
/// locked sprite. An empty achievementID clears the label.
/// </summary>
public class BBAchievementButton : MonoBehaviour {
	
	public string achievementID = string.Empty;
	public UILabel label;
	public UISprite mySprite;
	
	public void updateDisplay() {
		if ( achievementID.Length < 1 ) {
			label.text = string.Empty;
			return;
		}
		
		BBAchievement theAchievement = BBAchievementController.instance.achievementWithGameID( achievementID );
		label.text = theAchievement.description;
		
		if ( BBAchievementController.instance.hasGainedAchievement( theAchievement ) ) {
			mySprite.spriteName = "achievementGained";
		} else {
			mySprite.spriteName = "achievementLocked";
		}
		mySprite.MakePixelPerfect();
	}
}
