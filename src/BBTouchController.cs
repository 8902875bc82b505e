using UnityEngine;
using System.Collections;

/// <summary>
/// Turns Input touches and left mouse clicks into singleTouch messages on the object that the main
/// camera's ray hits (on the layers it draws) when the touch begins; moves and the release go to
/// that same object, and a release away from it arrives as Canceled. Also tracks whether a popup
/// is open and posts BBBackquoteButtonPressed for the backquote key.
/// </summary>
public class BBTouchController : MonoBehaviour {
	
	const int MOUSE_ID = -1;
	
	public bool hasPopup = false;
	
	Hashtable touches = new Hashtable();   // touchID -> BBTouchEvent
	int touchCounter = 0;
	bool panelWasPopped = false;
	
	private static BBTouchController sharedInstance = null;
	public static BBTouchController instance {
		get {
			if ( sharedInstance == null ) sharedInstance = FindObjectOfType( typeof( BBTouchController ) ) as BBTouchController;
			return sharedInstance;
		}
	}
	
	void Start () {
		BBNotificationServer.instance.addObserver( gameObject, "BBOpenPopupNotification" );
		BBNotificationServer.instance.addObserver( gameObject, "BBCloseSettingsNotification" );
	}
	
	void Update () {
		if ( Input.GetKeyDown( KeyCode.BackQuote ) ) {
			BBNotificationServer.instance.postNotification( "BBBackquoteButtonPressed" );
		}
		
		for ( int i = 0; i < Input.touchCount; i++ ) {
			Touch touch = Input.GetTouch( i );
			handleTouch( touch.fingerId, touch.phase, touch.position );
		}
		
		Vector2 mouse = Input.mousePosition;
		if ( Input.GetMouseButtonDown( 0 ) ) handleTouch( MOUSE_ID, TouchPhase.Began, mouse );
		else if ( Input.GetMouseButtonUp( 0 ) ) handleTouch( MOUSE_ID, TouchPhase.Ended, mouse );
		else if ( Input.GetMouseButton( 0 ) ) handleTouch( MOUSE_ID, TouchPhase.Moved, mouse );
		
		checkPopupPanel();
	}
	
	GameObject objectAt( Vector2 screenPosition ) {
		RaycastHit hit;
		Camera cam = Camera.main;
		if ( Physics.Raycast( cam.ScreenPointToRay( screenPosition ), out hit, Mathf.Infinity, cam.cullingMask ) ) return hit.collider.gameObject;
		return null;
	}
	
	void handleTouch( int touchID, TouchPhase phase, Vector2 screenPosition ) {
		if ( phase == TouchPhase.Began ) {
			GameObject touched = objectAt( screenPosition );
			if ( touched == null ) return;
			BBTouchEvent newTouch = new BBTouchEvent();
			newTouch.touchID = touchID;
			newTouch.touchedObject = touched;
			newTouch.touchIndex = ++touchCounter;
			touches[ touchID ] = newTouch;
		}
		
		BBTouchEvent touch = touches[ touchID ] as BBTouchEvent;
		if ( touch == null ) return;
		
		touch.phase = phase;
		touch.screenPosition = screenPosition;
		if ( phase == TouchPhase.Ended || phase == TouchPhase.Canceled ) {
			touches.Remove( touchID );
			// Lifting the finger off the object that was pressed cancels the press.
			if ( phase == TouchPhase.Ended && objectAt( screenPosition ) != touch.touchedObject ) touch.phase = TouchPhase.Canceled;
		}
		
		touch.touchedObject.SendMessage( "singleTouch", touch, SendMessageOptions.DontRequireReceiver );
	}
	
	public void BBOpenPopupNotification() {
		hasPopup = true;
	}
	
	/// <summary>
	/// The settings panels, the big image and the achievement popup post this when they close.
	/// </summary>
	public void BBCloseSettingsNotification() {
		popupDidClose();
	}
	
	/// <summary>
	/// The shared popup panel closes through its own buttons and posts nothing, so its isPopped is
	/// watched while a popup is open.
	/// </summary>
	void checkPopupPanel() {
		if ( !hasPopup ) return;
		bool panelPopped = BBUIPopupPanel.sharedPopupPanel.isPopped;
		if ( panelWasPopped && !panelPopped ) {
			popupDidClose();
			return;
		}
		panelWasPopped = panelPopped;
	}
	
	void popupDidClose() {
		panelWasPopped = false;
		if ( !hasPopup ) return;
		hasPopup = false;
		BBNotificationServer.instance.postNotification( "BBPopupDidClose" );
	}
}
