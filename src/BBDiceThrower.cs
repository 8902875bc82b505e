using UnityEngine;
using System.Collections;

/// <summary>
/// The dice table (the object named "DiceThrower"): throwDice turns its camera over to the dice, and once
/// they have settled sends delegateMessage with the faces (ArrayList of int) to rollDelegate. The dice's
/// tumbling is the engine's physics; here the faces are drawn at once and reported after settleTime.
/// </summary>
public class BBDiceThrower : MonoBehaviour
{
	public GameObject rollDelegate;
	public string delegateMessage;
	
	public Camera diceCamera;
	public Vector3 cameraSlide = new Vector3(0, -20, 0);
	public float slideTime = 0.35f;
	public float settleTime = 1.5f;
	
	private Vector3 cameraRest;
	private ArrayList faces;
	
	void Start() {
		if (diceCamera != null)
			cameraRest = diceCamera.transform.localPosition;
	}
	
	public void throwDice(int count) {
		faces = BBRollLink.randomDiceValues(count);
		
		if (diceCamera != null)
			diceCamera.transform.localPositionTo(slideTime, cameraRest + cameraSlide, false);
		
		Invoke("diceDidSettle", settleTime);
	}
	
	void diceDidSettle() {
		if (rollDelegate != null)
			rollDelegate.SendMessage(delegateMessage, faces);
	}
	
	/// <summary>
	/// Drops a throw still in the air, forgets the delegate and brings the camera back.
	/// </summary>
	public void reset() {
		CancelInvoke("diceDidSettle");
		rollDelegate = null;
		slideCamera();
	}
	
	/// <summary>
	/// Slides the camera back from the dice to where it rests.
	/// </summary>
	public void slideCamera() {
		if (diceCamera != null)
			diceCamera.transform.localPositionTo(slideTime, cameraRest, false);
	}
}
