// Stand-in for NGUI's UIPopupList: a list of items whose selection change is sent to eventReceiver.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	public UILabel textLabel;

	string mSelection;

	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value) return;
			mSelection = value;
			if (textLabel != null) textLabel.text = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, mSelection, SendMessageOptions.DontRequireReceiver);
		}
	}

	// A click opens the list; here it picks the item after the selected one.
	void OnClick ()
	{
		if (items.Count > 0) selection = items[(items.IndexOf(mSelection) + 1) % items.Count];
	}
}
