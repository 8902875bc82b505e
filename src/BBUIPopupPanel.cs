using UnityEngine;

/// <summary>
/// The one shared popup: a text label over a frame sized to fit it, with up to buttons.Length
/// buttons whose presses go to delegate objects.
/// </summary>
public class BBUIPopupPanel : MonoBehaviour {
	// Grows and shrink to contain the text contents
	public UIWidget[] widgetsToSize;
	
	// Panel pops in an out
	public UIPanel panelToPop;
	// Label containing text
	public UILabel contentsLabel;
	// The width of the entire popup
	public float panelWidth = 350;
	// Button header contains a YES or NO button
	public UIImageButton[] buttons;
	// How many buttons do we need
	public int buttonCount = 1;
	// Padding on either side of the label
	public int labelSidePadding = 10;
	// Padding on the top
	public int topMargin = 10;
	// Padding on the bottom
	public int bottomMargin = 10;
	// Padding on either side of the buttons
	public int gutterTwixtLabelAndButtons = 15;
	// Padding twixt the two buttons
	public int buttonPadding = 10;
	// Time to allow popup to blow up, or for popup to shrink
	public float popTime1 = 0.5f;
	//time for overshoot and undershoot
	public float popTime2 = 0.1f;
	
	// Array of actions/methods each of which is executed when its corresponding button is pressed
	// Each item in the array is a method name to be called if its corresponding button is pressed.
	// For example, if we had two buttons and we set:
	// buttonActions[0] = "printTest";
	// buttonActions[1] = "doAThing";
	// Then if the first button were pushed, it would call "printTest" on "delegateObject"
	// If the second button were pushed the function "doAThing" would be called on "delegateObject"
	// If a button is pushed that does not correspond to an entry in buttonActions then no method is called.
	private string[] buttonActions;
	
	// Array of objects for each button that should receive the messages.
	// Indices into buttonActions and buttonTargets are like this:
	// buttonActions[0] = call this method
	// buttonTargets[0] = on this object
	// buttonActions[1] = call this method
	// buttonTargets[1] = on this object
	private GameObject[] buttonTargets;
	private BBPopupLink[] linkButtonTargets;
	/// <summary>
	/// Chooses which target array performAction reads. Whichever setButtonAction overload ran last
	/// decides this for every button.
	/// </summary>
	private bool targetsAreNotGameobjects;
   
	// Singleton access
	private static 	BBUIPopupPanel sharedStaticPanel;
	public static BBUIPopupPanel sharedPopupPanel {
		get {
		 // The panel is cached after the first successful search. If none is found, each access
		 // searches again and returns null.
		 if (sharedStaticPanel == null) {
			 sharedStaticPanel = FindObjectOfType(typeof (BBUIPopupPanel)) as BBUIPopupPanel;
			 if (sharedStaticPanel == null) {
				 Debug.Log("Could not locate a BBUIPopupPanel object. You have to have exactly one BBUIPopupPanel in the scene.");
				 return null;
			 }	
		 }
	 
		 return sharedStaticPanel;
		} 
	}
	
	// The most useful form of calling a popup
	public static void popupSingleButton(string content,string buttonLabel,string delegateAction,GameObject delegateObject,bool offsetForPortrait) {
		// Without a panel in the scene sharedPopupPanel is null, and these calls throw.
		sharedPopupPanel.setPopupContents(content);
		// Only the first button is laid out; resizeFrame hides the rest.
		sharedPopupPanel.buttonCount = 1;
		sharedPopupPanel.setButtonLabel(0,buttonLabel);
		sharedPopupPanel.setButtonAction(0,delegateAction,delegateObject);
		if(offsetForPortrait) {
                  Vector3 panelPosition = BBConfigManager.instance.vector3ForKey("unityPopupPortraitOffset");
                  sharedPopupPanel.transform.position = panelPosition;
        } else {
                  sharedPopupPanel.transform.position = Vector3.zero;
        }
		sharedPopupPanel.showPopup();
	}
	
	// Use this for initialization
	void Start () {
		// Starts hidden at a near-zero scale until popup grows it.
		panelToPop.transform.localScale = new Vector3(float.Epsilon,float.Epsilon,float.Epsilon);
        buttonActions = new string[buttons.Length];
		buttonTargets = new GameObject[buttons.Length];
		linkButtonTargets = new BBPopupLink[buttons.Length];
		int i = 0;
		foreach(UIImageButton theButton in buttons) {
			buttonActions[i] = null;
			buttonTargets[i] = null;
			linkButtonTargets[i] = null;
			// This name is how buttonWasPressed recovers the index, e.g. button_1 gives 1.
			theButton.gameObject.name = "button_"+i;
			i++;
			
			// Locate the UIButtonMessage component
			UIButtonMessage buttonMessager = theButton.gameObject.GetComponent<UIButtonMessage>();
			if(buttonMessager == null) {
				print("BUTTON IS MISSING UIBUTTONMESSAGE");
			} else {
				buttonMessager.target = gameObject;
				buttonMessager.functionName = "buttonWasPressed";
			}
		}
		
		BBNotificationServer.instance.addObserver(gameObject,"BBCloseSettingsNotification");
	}
	
	public void testAction() {
		print("this works!");
	}
	
	// Should only receive calls fron UIButtonMessage.functionName, which we set to buttonWasPressed
	public void buttonWasPressed(GameObject button) {
		//button name format is button_x, where x is the index matching corresponding to buttonActions.
		int index = 0;
		
		                                           
		// Splits on the underscore. A name that does not split into exactly two parts uses index
		// 0, and a non-numeric suffix makes int.Parse throw.
		string[] nameParts = button.name.Split("_"[0]);
		if(nameParts.Length == 2) {
			index = int.Parse(nameParts[1]);
		}
		
		performAction(index);
		
		// The panel closes 0.1 s after every press, whatever the action did.
		Invoke("unpop",0.1f);
	}
	
	
	public void performAction(int actionIndex) {
		if(targetsAreNotGameobjects) {
			performActionOnStoryLink(actionIndex);
			return;
		}
		// If the action or target is unset, the press only closes the popup. A target without the
		// method is tolerated.
		if(buttonActions[actionIndex] != null && buttonTargets[actionIndex] != null) {
			buttonTargets[actionIndex].SendMessage(buttonActions[actionIndex],SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// The two perform methods hand off to each other based on targetsAreNotGameobjects, so either
	/// one can be called.
	/// </summary>
	public void performActionOnStoryLink(int actionIndex) {
		Debug.Log("perform "+actionIndex);

		if(targetsAreNotGameobjects == false) {
			performAction(actionIndex);
			return;
		}
		
		Debug.Log("perform "+actionIndex);
		if(buttonActions[actionIndex] != null && linkButtonTargets[actionIndex] != null) {
			Debug.Log("perform "+actionIndex);
			// The link target receives the index, not the action name; the name only has to be
			// non-null here.
			linkButtonTargets[actionIndex].performPopupButtonAction(actionIndex);
		}
	}
	
	public void setButtonAction(int buttonIndex,string action,GameObject target) {
		// The arrays are sized to buttons.Length in Start, so a call before Start or with a larger
		// index throws.
		buttonActions[buttonIndex] = action;
		buttonTargets[buttonIndex] = target;
		targetsAreNotGameobjects = false;
	}
	
	public void setButtonAction(int buttonIndex,string action,BBPopupLink target) {
		buttonActions[buttonIndex] = action;
		linkButtonTargets[buttonIndex] = target;
		targetsAreNotGameobjects = true;
	}

	public void setButtonLabel(int buttonIndex,string label) {
		// Indexes past the last button are ignored. Every UILabel directly under the button gets
		// the text.
		if(buttonIndex >= buttons.Length) {
			return;
		}
		UIImageButton button = buttons[buttonIndex];
		foreach(Transform subChild in button.gameObject.transform) {
			UILabel childLabel = subChild.gameObject.GetComponent<UILabel>();
			  if(childLabel != null) {
				childLabel.text = label;
			  }
		}
	}
	
	
	public void test() {
		popupSingleButton("Bacon ipsum dolor sit amet magna aliquip quis bacon, in veniam culpa. Pork belly tongue tempor ad venison strip steak sausage. Est pancetta incididunt, qui tail pork belly bacon reprehenderit eiusmod venison exercitation.","Test this Button","testAction",gameObject,false);
	}
	
	// Set the contents of our label
	public void setPopupContents(string newContents) {
		contentsLabel.text = newContents;
		// Wraps at the panel width less one padding, e.g. 350 - 10 = 340.
		contentsLabel.lineWidth = (int)panelWidth-labelSidePadding;
		contentsLabel.MarkAsChanged();
	}
	
	
	public void showPopup() {
		// Layout comes before the pop so the frame fits the new text.
		resizeFrame();
		popup();
	}
	
	
	public void resizeFrame() {
		// Height is top margin + scaled label + gutter + each shown button and its padding +
		// bottom margin, e.g. 10 + 60 + 15 + (40 + 10) + 10 = 145.
		float frameHeight = topMargin;
		
		UIFont font = contentsLabel.font;
		
		Vector2 labelSize = 	font.CalculatePrintedSize(contentsLabel.processedText,false,UIFont.SymbolStyle.Uncolored);
		labelSize.y *= contentsLabel.transform.localScale.y;
        frameHeight += labelSize.y;
        frameHeight += gutterTwixtLabelAndButtons;
        for(int i=0;i<buttonCount;i++) {
			UIImageButton thisButton = buttons[i];
			// A button's height is its target widget's y scale times the button's own y scale.
			frameHeight += thisButton.target.cachedTransform.localScale.y * thisButton.transform.localScale.y;
			frameHeight += buttonPadding;
			thisButton.gameObject.SetActiveRecursively(true);
		}
		frameHeight += bottomMargin;
		
		//Turn off other buttons
		for(int i=buttonCount;i<buttons.Length;i++) {
			UIImageButton thisButton = buttons[i];
			thisButton.gameObject.SetActiveRecursively(false);
		}
		
		Vector3 newPos = Vector3.zero;
		//reset layering for like labels and buttons
		newPos.z = -1;
		
		
	
		//Cool, so it looks like the anchor is the center of the superObject
		newPos.y += frameHeight/2;
		newPos.y -= topMargin;
		newPos.y -= labelSize.y/2;
		contentsLabel.cachedTransform.localPosition = newPos;
		newPos.y -= labelSize.y/2;
		newPos.y -= gutterTwixtLabelAndButtons;
        for(int i=0;i<buttonCount;i++) {
		
			UIImageButton thisButton = buttons[i];
			//Cool, so it looks like the anchor is the center of the superObject
			float buttonHeight = thisButton.target.cachedTransform.localScale.y * thisButton.transform.localScale.y;
			newPos.y -= buttonHeight/2;
			thisButton.transform.localPosition = newPos;
			newPos.y -= buttonHeight/2;
			if(i < buttonCount) 
				newPos.y -= buttonPadding;
		}
		
		foreach(UIWidget theWidget in widgetsToSize) {
			// Background widgets take the full width and the computed height.
			theWidget.cachedTransform.localScale = new Vector3(panelWidth,frameHeight,1);
		}
		markPanel();
	}
	
	

	
	
	//popups
	public bool isPopped = false;
	public void BBCloseSettingsNotification() {
		if(isPopped) {
			unpop();
		}
	}
	
	public void popup() {
		BBNotificationServer.instance.postNotification("BBOpenPopupNotification");
		isPopped = true;
		
		BBPopupper.lerpPop(panelToPop.transform);
		Invoke("markPanel",0.01f);
	}
	
	public void unpop() {
		isPopped = false;
		BBPopupper.lerpUnpop(panelToPop.transform);
		// The delay reads panelToPop's animation clip, so panelToPop needs an Animation with a
		// clip assigned.
		Invoke("markPanel",panelToPop.animation.clip.length);
		
	}
	
	// Bust the panel size cache
	public void markPanel() {
		panelToPop.BroadcastMessage("MarkAsChanged",SendMessageOptions.DontRequireReceiver);
	}
	
	
}
