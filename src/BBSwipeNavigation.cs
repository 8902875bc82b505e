/*
 * Turns gesture messages into page notifications. Vertical swipes and a centre tap toggle the page
 * buttons, a left swipe or right tap flips forward, and a right swipe or left tap flips backward.
 */
using UnityEngine;

public class BBSwipeNavigation : MonoBehaviour
{
	void Start () {
	}
	
	private void swipeDown() {
		BBNotificationServer.instance.postNotification("BBTogglePageButtons");
	}
	
	private void swipeUp() {
		BBNotificationServer.instance.postNotification("BBTogglePageButtons");
	}
	
	private void tapCenter() {
		BBNotificationServer.instance.postNotification("BBTogglePageButtons");
	}
	
	private void swipeLeft() {
		BBNotificationServer.instance.postNotification("BBFlipForward");
	}
	
	private void tapRight() {
		BBNotificationServer.instance.postNotification("BBFlipForward");
	}
	
	private void tapLeft() {
		BBNotificationServer.instance.postNotification("BBFlipBackward");
	}
	
	private void swipeRight() {
		BBNotificationServer.instance.postNotification("BBFlipBackward");
	}
	
}
