/*
 * Mirrors a UICheckbox to a PlayerPrefs int of 1 or 0: loads it in Start, then saves it and posts
 * the notification on each OnActivate.
 */
using UnityEngine;


public class BBUICheckboxToggle : MonoBehaviour {
    public string preferenceKey;
	public string notification;
    public bool didStart;
    // Use this for initialization
	void Start () {
		if(preferenceKey == null) {
			Debug.Log("NO PREFERENCE KEY SET!! "+gameObject.name);
			return;
		}
		
		UICheckbox tmp = gameObject.GetComponent<UICheckbox>();
		//set, or unset
		if(PlayerPrefs.GetInt(preferenceKey,0) == 1) {
			tmp.isChecked = true;
		} else {
			tmp.isChecked = false;
		}
        didStart = true;
	}
	
    /// <summary>
    /// didStart stays false until Start has applied the saved value, so activations before that, or
    /// with no preference key, neither save nor notify.
    /// </summary>
    void OnActivate() {
        if(didStart == false) {
            return;
        }
		UICheckbox tmp = gameObject.GetComponent<UICheckbox>();
		//set, or unset
		if(tmp.isChecked) {
			PlayerPrefs.SetInt(preferenceKey,1);
		} else {
			PlayerPrefs.SetInt(preferenceKey,0);
		}
		PlayerPrefs.Save();
		BBNotificationServer.instance.postNotification(notification);
	}
	
	
}
