// Stand-in for NGUI's UICheckbox: a click flips isChecked, and a change sends OnActivate with the new state.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	bool mChecked = true;
	bool mStarted;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (mChecked == value) return;
			mChecked = value;
			// Before Start only the state is kept; Start sends it.
			if (mStarted) Activate();
		}
	}

	void Start ()
	{
		mStarted = true;
		Activate();
	}

	void OnClick () { isChecked = !isChecked; }

	void Activate () { gameObject.SendMessage("OnActivate", mChecked, SendMessageOptions.DontRequireReceiver); }
}
