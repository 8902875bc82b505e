/*
 * Slides the combat sheet in on "showCombatSheet" and out on "hideCombatSheet", messages the
 * combat controller sends to its own object, tweening position and z rotation. After sliding out,
 * the sheet is shrunk to near zero scale. Showing cancels any pending shrink and restores full
 * scale; the parking position is the one captured in Start.
 */
using UnityEngine;

public class BBZombatSheetSlider : MonoBehaviour
{
	public float slideInTime = 0.35f;
	public float slideOutTime = 0.2f;
	public float showPositionX;
	public float showPositionWide;
	public float skewAngle = 3f;
	private Vector3 showPosition = Vector3.zero;
	private Vector3 parkingPosition;
	public BBZombatZombiesController zombiesController;

	private void Start()
	{
		if (this.zombiesController == null)
		{
			this.zombiesController = base.GetComponent<BBZombatZombiesController>();
		}
		this.parkingPosition = base.transform.localPosition;
	}

	private void showCombatSheet()
	{
		base.CancelInvoke("smash");
		base.transform.localScale = Vector3.one;
		Vector3 localEulerAngles = base.transform.localEulerAngles;
		localEulerAngles.z = this.skewAngle;
		this.zombiesController.updateZombies();
		this.showPosition = Vector3.zero;
		this.showPosition.x = this.showPositionX;
		// Width is the screen's width-to-height ratio times 1024: 1024×768 gives about 1365, which
		// uses showPositionWide, while 768×1024 gives 768, which keeps showPositionX.
		float num = (float)Screen.width / (float)Screen.height * 1024f;
		if (num > 768f)
		{
			this.showPosition.x = this.showPositionWide;
		}
		// updateZombies runs before slideOffset is read and subtracted from y.
		this.showPosition.y = this.showPosition.y - this.zombiesController.slideOffset;
		Debug.Log("slide offset " + this.zombiesController.slideOffset);
		base.BroadcastMessage("MarkAsChanged", SendMessageOptions.DontRequireReceiver);
		base.transform.localPositionTo(this.slideInTime, this.showPosition, false);
		base.transform.localEularAnglesTo(this.slideInTime, localEulerAngles, false);
	}

	private void hideCombatSheet()
	{
		Vector3 localEulerAngles = base.transform.localEulerAngles;
		localEulerAngles.z = 0f;
		base.transform.localPositionTo(this.slideOutTime, this.parkingPosition, false);
		base.transform.localEularAnglesTo(this.slideOutTime, localEulerAngles, false);
		// The shrink waits slideOutTime, so it happens once the slide-out tween has had its full
		// duration.
		base.Invoke("smash", this.slideOutTime);
	}

	private void smash()
	{
		base.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		base.BroadcastMessage("MarkAsChanged", SendMessageOptions.DontRequireReceiver);
	}
}
