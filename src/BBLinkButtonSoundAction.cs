/*
 * Plays a tap sound picked from the link type of this object's BBStoryLinkAction.
 */
using UnityEngine;

public class BBLinkButtonSoundAction : MonoBehaviour {
	
	public AudioClip linkSound;
	public AudioClip combatSound;
	public AudioClip skillSound;
	public AudioClip rollSound;
	public AudioClip tradeSound;
	
	void doTouchUp () {
		
		BBStoryLinkAction sla = (BBStoryLinkAction)gameObject.GetComponent(typeof(BBStoryLinkAction));
		
		if (sla == null) {
			return;
		}
		
		// Checks run in order and stop at the first match; STAT reuses rollSound, and any other
		// type gets linkSound. Without a BBStoryLinkAction nothing plays.
		if (sla.storyLink.type == BBLinkType.COMBAT) {
			playSound(combatSound);
			return;
		}
		
		if (sla.storyLink.type == BBLinkType.ROLL) {
			playSound(rollSound);
			return;
		}
		
		if (sla.storyLink.type == BBLinkType.SKILL) {
			playSound(skillSound);
			return;
		}
		
		if (sla.storyLink.type == BBLinkType.STAT) {
			playSound(rollSound);
			return;
		}
		
		if (sla.storyLink.type == BBLinkType.TRADE) {
			playSound(tradeSound);
			return;
		}
		
		playSound(linkSound);
	}
	
	public void playSound (AudioClip clip) {
		// Sound goes through the object named SoundFX via a playClip message, skipped if that
		// object is absent.
		GameObject sfxManager = GameObject.Find("SoundFX");
		
		if (sfxManager != null) {
			sfxManager.SendMessage("playClip", clip, SendMessageOptions.DontRequireReceiver);
		}
	
	}
}
