/*
 * Swaps the sprite's atlas key to downStateKey while pressed and back on release.
 */
using UnityEngine;

public class BBPressDownState : MonoBehaviour {
	
	BBSpriteController sprite;
	
	public string downStateKey;
	public string upStateKey;
	
	// Use this for initialization
	void Start () {
		
		sprite = (BBSpriteController)gameObject.GetComponent(typeof(BBSpriteController));
	}
	
	void doTouchDown () {
		
		// Overwrites upStateKey with the current key at each press, so release restores whatever
		// was showing.
		upStateKey = sprite.atlasKey;
		
		sprite.setAtlasKey(downStateKey);
	}
	
	void doTouchUp () {
		
		sprite.setAtlasKey(upStateKey);
	}
}
