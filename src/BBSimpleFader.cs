using UnityEngine;

/// <summary>
/// A full-screen fader with its own camera: when a fade ends it sends action to target
/// (for example turnOffCamera to itself once the screen has faded back in).
/// </summary>
public class BBSimpleFader : BBFader {
	
	public GameObject target;
	public string action;
	
	protected override void fadeDidEnd() {
		target.SendMessage( action, SendMessageOptions.DontRequireReceiver );
	}
	
	public void turnOnCamera() {
		camera.enabled = true;
	}
	
	public void turnOffCamera() {
		camera.enabled = false;
	}
}
