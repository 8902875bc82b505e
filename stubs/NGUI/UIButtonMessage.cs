// Stand-in for NGUI's UIButtonMessage: sends functionName to target (or its own object), passing its own GameObject.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick () { if (trigger == Trigger.OnClick) Send(); }

	void OnPress (bool isPressed) { if (isPressed && trigger == Trigger.OnPress) Send(); }

	void Send ()
	{
		GameObject receiver = (target != null) ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
