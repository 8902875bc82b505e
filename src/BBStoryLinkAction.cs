/*
 * Acts on a tapped story link. Blocked links do nothing, roll links start a simple dice roll or
 * the combat controller, popup links show their popup, and simple links move the master layout to
 * the target section. A simple roll reports back through rollDidFinishWithValues, which checks the
 * dice achievements, sums the dice, passes the total to the link and shows its result popup.
 * Dismissing that popup resets the dice and restores the background music.
 */
using UnityEngine;
using System.Collections;

public class BBStoryLinkAction : MonoBehaviour
{
	public BBMasterLayout linkDelegate;
	public BBStoryLink storyLink;
	
	private BBDiceThrower diceThrower;
	private BBMasterLayout masterLayout;
	
	// Use this for initialization
	void Start ()
    {
		GameObject diceThrowerObject = GameObject.Find("DiceThrower");
		if (diceThrowerObject != null) diceThrower = diceThrowerObject.GetComponent<BBDiceThrower>();
		
		masterLayout = GameObject.FindGameObjectWithTag("masterLayout").GetComponent<BBMasterLayout>();
		
		if (diceThrower == null)
        {
			Debug.Log("CANNOT FIND DiceThrower!!");
			return;
		}
		
		if (masterLayout == null)
        {
			Debug.Log("CANNOT FIND masterLayout!!");
			return;
		}
	}
	
	void doTouchUp()
	{
		if (storyLink.isBlock())
		{
			return;
		}
		
		if (storyLink is BBRollLink)
		{
			doRoll();
			
			return;
		}
		
		if (storyLink is BBPopupLink)
		{
			BBNotificationServer.instance.postNotification("BBPlayBoxCheck");
			
			((BBPopupLink)storyLink).popupDelegate = gameObject;
			((BBPopupLink)storyLink).doPopup();
			
			return;
		}
		
		// A link that is not blocked, not a roll or popup link and not a simple link falls through
		// and does nothing.
		if (storyLink.type == BBStoryLink.BBRESULT_SIMPLE_LINK)
		{
			masterLayout.linkActionTo(storyLink.sectionID);
		}
	}
	
	public void doRoll() {
		
		if (((BBRollLink)storyLink).isSimpleRoll()) {
			startSimpleRoll();
		} else {	
			startRollController();	
		}
		
		// Both roll kinds start the combat music and hide the page buttons. In this class only the
		// simple-roll popup's dismissal stops that music.
		startCombatMusic();
		BBNotificationServer.instance.postNotification("BBHidePageButtons");
	}
	
	public void startRollController() {
		BBNotificationServer.instance.postNotification("BBPlayFight");
		
		var combat = GameObject.FindGameObjectWithTag("combatController");
		
		combat.SendMessage("startCombat",storyLink, SendMessageOptions.DontRequireReceiver);
		
	}
	
	public void startSimpleRoll() {	
		
		diceThrower.reset();
		// The thrower is given this object and rollDidFinishWithValues as its callback before
		// either roll method runs.
		diceThrower.rollDelegate = gameObject;
		diceThrower.delegateMessage = "rollDidFinishWithValues";
		
		// The BBQuickdiceOn preference defaults to 0; only a stored value of exactly 1 selects
		// quickRoll.
		if(PlayerPrefs.GetInt("BBQuickdiceOn",0) == 1)
		{
			((BBRollLink)storyLink).quickRoll(diceThrower);
		}
		else
		{
			((BBRollLink)storyLink).rollWithDiceThrower(diceThrower);
		}
		
	}
	
	public static void checkAchievementWithValues(ArrayList rolledResults)
	{
		
		// Counts sixes and ones across all the dice; three or more of either grants the lucky or
		// unlucky achievement. For example, rolls 6,6,6,2 give greatCount 3, which is above 2, so
		// the lucky one is granted.
		int greatCount = 0;
		int terribleCount = 0;
		
		// foreach unboxes each ArrayList entry as an int, so an element that is not an int throws
		// InvalidCastException.
		foreach(int value in rolledResults){
			if (value == 6) {
				greatCount ++;
			}
			
			if (value == 1) {
				terribleCount ++;	
			}
		}
		
		if (greatCount > 2) {
			//give them the achievement
			string itemID = BBConfigManager.instance.stringForKey("luckyRollerAchievementGameID");
			BBAchievementController.instance.gainAchievementWithID(itemID, true);
		}
		
		if (terribleCount > 2) {
			//give them the achievement
			string itemID = BBConfigManager.instance.stringForKey("unluckyRollerAchievementGameID");
			BBAchievementController.instance.gainAchievementWithID(itemID, true);
		}
	}
	
	public virtual void rollDidFinishWithValues(ArrayList rolledResults) {
		
		checkAchievementWithValues(rolledResults);
		
		int sum = 0;
		foreach (int die in rolledResults)
		{
			BBDebugConsole.addMessage("roll completed with die: " +die);
			sum = sum + (int)die;
		}
		
		BBDebugConsole.addMessage("roll completed with total: " +sum);
		((BBRollLink)storyLink).rollDidCompleteWithTotal(sum);
		
		string popupResult = ((BBRollLink)storyLink).simpleRollPopupContent();
		string popupOKString = ((BBRollLink)storyLink).simpleRollPopupOkButton();
		
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(popupResult);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, popupOKString);
		// Dismissing this popup calls popupDismissed, which resets the dice and restores the
		// background music.
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "popupDismissed", gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		
		masterLayout.rollDidComplete();
		
		//move the camera back to normal.
		diceThrower.slideCamera();
	}
	
	void popupRollDidComplete() {
		
		
		masterLayout.rollDidComplete();
		
	}
	
	void popupDismissed() {
		diceThrower.reset();
		
		BBDebugConsole.addMessage("roll completed");
		
		stopCombatMusic();
	}

	void startCombatMusic() {
		BBNotificationServer.instance.postNotification("BBCrossfadeToCombat");
	}
	
	void stopCombatMusic() {
		BBNotificationServer.instance.postNotification("BBCrossfadeToBackground");
	}
}
