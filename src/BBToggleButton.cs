/*
 * Two-state button backed by the integer preference named prefKey, where 1 means on and an unset
 * key counts as on. The sprite shows the up key for the current state and the matching down key
 * while pressed. Release flips isOn and saves it.
 */
using UnityEngine;

public class BBToggleButton : MonoBehaviour {
	
	public string downStateKeyOn;
	public string upStateKeyOn;
	
	public string downStateKeyOff;
	public string upStateKeyOff;
	
	protected BBSpriteController sprite;
	public bool isOn;
	
	public string prefKey = "BBSoundOn";
	
	void Start () {
		sprite = (BBSpriteController)gameObject.GetComponent(typeof(BBSpriteController));
		
		updateState();
	}
	
	public virtual void updateState () {
		// Skipped for inactive objects or when there is no sprite, leaving isOn as it was.
		if (!gameObject.active) {
			return;
		}
		if (sprite == null) {
			return;
		}
		
		
		int prefIsSoundOn = PlayerPrefs.GetInt(prefKey, 1);
		if (prefIsSoundOn == 1) {
			isOn = true;
			sprite.setAtlasKey(upStateKeyOn);
		} else {
			isOn = false;
			sprite.setAtlasKey(upStateKeyOff);
		}
	}
	
	void doTouchDown () {	
		if (isOn) {
			sprite.setAtlasKey(downStateKeyOn);
		} else {
			sprite.setAtlasKey(downStateKeyOff);
		}
	}
	
	public virtual void doTouchUp () {
		isOn = !isOn;
		
		if (isOn) {
			sprite.setAtlasKey(upStateKeyOn);
			PlayerPrefs.SetInt(prefKey, 1);
		
		} else {
			sprite.setAtlasKey(upStateKeyOff);
			PlayerPrefs.SetInt(prefKey, 0);
		}
	}
}
