/*
 * Shows achievement messages one at a time from a FIFO queue, in a label that pops in and out.
 * popupWithAchievement finds the scene object named BBAchievementPopup (Start renames its own
 * object to that name), queues the ID and starts the queue if nothing is showing. Each message
 * closes after about four seconds through checkUnpop, or earlier on BBCloseSettingsNotification.
 * Closing shows the next queued ID half a second later, or, when the queue is empty, clears
 * isPopped and posts the close notification.
 */
using UnityEngine;
using System.Collections;

public class BBAchievementPopup : MonoBehaviour {

	public string contentKey = "achievement gained";
	
	public UILabel achievementLabel;

	/// <summary>
	/// Stays true from the first popNextAchievement until the queue empties in unPop, so
	/// startPopQueue does not start a second chain while messages remain.
	/// </summary>
	bool isPopped = false;
	ArrayList achievementQueue = new ArrayList();
	/// <summary>
	/// ID of the message on screen; the timer coroutines compare against it to tell whether their
	/// message is still showing.
	/// </summary>
	string currentlyPopped = string.Empty;
	
	public void BBCloseSettingsNotification() {
		if (isPopped) unPop();
	}

	public static void popupWithAchievement(string achievementID) {

		GameObject RootObject = GameObject.Find ("BBAchievementPopup");
		BBAchievementPopup thePopup = RootObject.GetComponent<BBAchievementPopup>();

		thePopup.addAchievementToQueue(achievementID);
		thePopup.startPopQueue();
	}
	
	void Start () {
		gameObject.name = "BBAchievementPopup";
		BBNotificationServer.instance.addObserver(gameObject,"BBCloseSettingsNotification");
	}
	
	
	void test() {
		BBAchievementPopup.popupWithAchievement("105EliteZombieKiller");
		BBAchievementPopup.popupWithAchievement("113BirthdayWarlock");
		BBAchievementPopup.popupWithAchievement("117PhoneJacker");
	}
	
	public void addAchievementToQueue(string achievementID) {
		achievementQueue.Add(achievementID);
	}
	
	public void popupWithAchievementID(string achievementID) {
		BBAchievement theAchievement = BBAchievementController.instance.achievementWithGameID(achievementID);
		// The configured message has "<insert>" replaced by the achievement's description.
		string messageWithCategory = BBConfigManager.instance.stringForKey(contentKey).Replace("<insert>",theAchievement.description);
		achievementLabel.text = messageWithCategory;
		currentlyPopped = achievementID;
		
		
		BBPopupper.lerpPop(transform);
		
		StartCoroutine(checkUnpop(achievementID));
	}

	public void startPopQueue() {
		// While a chain is running, the newly queued ID is shown when its turn comes.
		if (isPopped) return;
		popNextAchievement();
	}

	public void popNextAchievement() {
		if (achievementQueue.Count == 0) return;

		BBNotificationServer.instance.postNotification("BBOpenPopupNotification");


		isPopped = true;

		// The oldest queued ID is shown first.
		string nextAchievement = achievementQueue[0] as string;
		achievementQueue.RemoveAt(0);
		
		popupWithAchievementID(nextAchievement);
	}
	
	public void unPop() {
		if (isPopped == false) return;
		
		BBPopupper.lerpUnpop(transform);

		if (achievementQueue.Count == 0) {
			// isPopped is cleared before posting, so this object's own handler for the close
			// notification returns early in unPop.
			isPopped = false;
			BBNotificationServer.instance.postNotification("BBCloseSettingsNotification");
		} else {
			Invoke("popNextAchievement",0.5f);
		}
	}
	
	IEnumerator checkUnpop(string achievementToUnpop) {
		// Polls every 0.25 s for 4 s in total (16 waits) and stops early once a different ID is
		// shown.
		float checkUnpopTime = 4.0f;
		while (checkUnpopTime > 0.0f) {
			if (achievementToUnpop != currentlyPopped) yield break;
			yield return new WaitForSeconds(0.25f);
			
			checkUnpopTime -= 0.25f;
		}
		
		if (achievementToUnpop == currentlyPopped) {
			unPop();
		}
	}
	
}
