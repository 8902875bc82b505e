/*
 * Plays clip through the SoundFX object on tap. With no clip assigned, it posts soundNotification
 * instead.
 */
using UnityEngine;

public class BBPlaySoundAction : MonoBehaviour {

	public AudioClip clip;
	
	public string soundNotification = "BBPlayBoxCheck";
	
	void doTouchUp () {
		if (clip == null) {
			BBNotificationServer.instance.postNotification(soundNotification);
			
			return;
		}
		
		
		
		GameObject sfxManager = GameObject.Find("SoundFX");
		
		if (sfxManager != null) {
			sfxManager.SendMessage("playClip", clip, SendMessageOptions.DontRequireReceiver);
		}
		
	}
}
