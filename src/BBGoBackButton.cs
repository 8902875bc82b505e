/*
 * Asks for confirmation, then steps the game back one section behind a fade. doGoBack points the
 * scene's SimpleFader at fadeOutComplete and fades out. fadeOutComplete rewinds the game
 * controller, clears the image cache, reflows and flips to the current section, then fades back in
 * with the fader's own turnOffCamera as callback.
 */
using UnityEngine;

public class BBGoBackButton : MonoBehaviour {
	
	/// <summary>
	/// Set by doGoBack; fadeOutComplete depends on it, so it must run only as that fade's callback.
	/// </summary>
	BBSimpleFader theFader;

	public void doTouchUp () {
		
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("go back popup"));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 2;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("go back yes"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "doGoBack", gameObject);
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(1, BBConfigManager.instance.stringForKey("go back no"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(1, "nop", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		
	}
	
	public void doGoBack () {
	
		GameObject faderGo = GameObject.Find("SimpleFader");
		theFader = faderGo.GetComponent<BBSimpleFader>();
		
		theFader.target = gameObject;
		theFader.action = "fadeOutComplete";
		theFader.turnOnCamera();
		theFader.startFade();

	}
	
	public void fadeOutComplete () {
		BBGameController.instance.goBackOneStep();
		
		BBMasterLayout mLayout = FindObjectOfType(typeof(BBMasterLayout)) as BBMasterLayout;
		mLayout.imageManager.clearCache();
		mLayout.reflowWithSection(BBGameController.instance.section);
		mLayout.pageFlipper.doSectionChangeFlip(false);
		
		theFader.target = theFader.gameObject;
		theFader.action = "turnOffCamera";
		theFader.startFadeIn(true);
	}
	
}
