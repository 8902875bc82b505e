// Stand-in for NGUI's UICheckbox: a click flips isChecked, and a change sends functionName (OnActivate) with the new state.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;
	public bool startsChecked = true;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	bool mChecked = true;
	bool mStarted;

	public bool isChecked
	{
		get { return mChecked; }
		set { Set(value); }
	}

	void Start ()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick () { isChecked = !isChecked; }

	void Set (bool state)
	{
		if (!mStarted)
		{
			// Before Start only the starting state is kept; Start sends it.
			mChecked = state;
			startsChecked = state;
		}
		else if (mChecked != state)
		{
			mChecked = state;
			if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
		}
	}
}
