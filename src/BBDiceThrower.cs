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
	
	const float slideTime = 0.35f;
	const float settleTime = 1.5f;
	
	private Vector3 cameraRest;
	private ArrayList faces;
	
	void Start() {
		cameraRest = diceCamera.transform.localPosition;
	}
	
	public void throwDice(int count) {
		faces = BBRollLink.randomDiceValues(count);
		diceCamera.transform.localPositionTo(slideTime, cameraRest + new Vector3(0, -20, 0), false);
		Invoke("diceDidSettle", settleTime);
	}
	
	void diceDidSettle() {
		rollDelegate.SendMessage(delegateMessage, faces);
	}
	
	/// <summary>
	/// Drops a throw still in the air and brings the camera back.
	/// </summary>
	public void reset() {
		CancelInvoke("diceDidSettle");
		slideCamera();
	}
	
	/// <summary>
	/// Slides the camera back from the dice to where it rests.
	/// </summary>
	public void slideCamera() {
		diceCamera.transform.localPositionTo(slideTime, cameraRest, false);
	}
}
