/*
 * Steps the stored BBFontSize preference (default 10) by fontAdjustmentStep on each tap, shows the
 * result in fontSizeLabel and posts BBUpdateFont.
 */
using UnityEngine;

public class BBFontSizeAdjustmentAction : MonoBehaviour {

	public UILabel fontSizeLabel;
	public int fontAdjustmentStep = 1;
	
	void Start () {
		float fontSize = PlayerPrefs.GetFloat("BBFontSize", 10.0f);
		fontSizeLabel.text = "" + fontSize;
	}
	
	void doTouchUp () {
		
		float newFontSize = PlayerPrefs.GetFloat("BBFontSize", 10.0f);
		int maxFontSize = BBConfigManager.instance.intForKey("maxFontSize");
		int minFontSize = BBConfigManager.instance.intForKey("minFontSize");
		
		newFontSize += fontAdjustmentStep;
		
		// Clamped to the configured range; the minimum is applied last, so it wins if min exceeds
		// max. Example: 10 plus step 1 with max 10 stays 10.
		if (newFontSize > maxFontSize) {
			newFontSize = maxFontSize;
		}
		
		if (newFontSize < minFontSize) {
			newFontSize = minFontSize;
		}
		
		PlayerPrefs.SetFloat("BBFontSize", newFontSize);
		fontSizeLabel.text = "" + newFontSize;
		BBNotificationServer.instance.postNotification("BBUpdateFont");
	
	}
	
}
