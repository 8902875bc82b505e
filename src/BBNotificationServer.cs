using UnityEngine;
using System.Collections;

/// <summary>
/// Named notifications between objects: an observer registers a name, and posting that name sends
/// the message of the same name to every observer still alive. Observers that were destroyed are
/// dropped when a post reaches them. The server sits on the config controller's object, which is
/// kept across scenes, so observers that live across scenes stay registered.
/// </summary>
public class BBNotificationServer : MonoBehaviour {

	// notification name -> ArrayList of observer GameObjects
	private Hashtable observers = new Hashtable();

	private static BBNotificationServer sharedInstance = null;
	public static BBNotificationServer instance {
		get {
			if (sharedInstance == null)
				sharedInstance = FindObjectOfType(typeof(BBNotificationServer)) as BBNotificationServer;
			return sharedInstance;
		}
	}

	public void addObserver(GameObject observer, string notificationName) {
		ArrayList list = observers[notificationName] as ArrayList;
		if (list == null) {
			list = new ArrayList();
			observers[notificationName] = list;
		}
		list.Add(observer);
	}

	/// <summary>
	/// Sends notificationName to each live observer, in the order they were added. Observers added
	/// while the post runs get the next post.
	/// </summary>
	public void postNotification(string notificationName) {
		ArrayList list = observers[notificationName] as ArrayList;
		if (list == null) return;

		foreach (GameObject observer in new ArrayList(list)) {
			if (observer == null) {
				list.Remove(observer);
				continue;
			}
			observer.SendMessage(notificationName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
