// Stand-in for NGUI's UICamera: turns Input into OnPress/OnDrag/OnClick on what its camera's ray hits.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Vector2 lastTouchPosition = Vector2.zero;

	const int mouseID = -1;
	// fingerId -> the object pressed and where the touch was last seen
	Dictionary<int, GameObject> pressedObjects = new Dictionary<int, GameObject>();
	Dictionary<int, Vector2> lastPositions = new Dictionary<int, Vector2>();

	void Update ()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			handle(touch.fingerId, touch.phase, touch.position);
		}
		Vector2 mouse = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) handle(mouseID, TouchPhase.Began, mouse);
		else if (Input.GetMouseButtonUp(0)) handle(mouseID, TouchPhase.Ended, mouse);
		else if (Input.GetMouseButton(0)) handle(mouseID, TouchPhase.Moved, mouse);
	}

	GameObject raycast (Vector2 position)
	{
		RaycastHit hit;
		if (Physics.Raycast(camera.ScreenPointToRay(position), out hit, Mathf.Infinity, camera.cullingMask))
			return hit.collider.gameObject;
		return null;
	}

	void handle (int id, TouchPhase phase, Vector2 position)
	{
		lastTouchPosition = position;
		if (phase == TouchPhase.Began)
		{
			GameObject hit = raycast(position);
			if (hit == null) return;
			pressedObjects[id] = hit;
			lastPositions[id] = position;
			hit.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			return;
		}
		GameObject pressed;
		if (!pressedObjects.TryGetValue(id, out pressed)) return;
		if (pressed == null) { pressedObjects.Remove(id); return; }

		Vector2 delta = position - lastPositions[id];
		lastPositions[id] = position;
		// Any movement counts as a drag here. NGUI waits for a drag threshold and withholds
		// OnClick from a touch that moved past it, while this stub still clicks.
		if (delta != Vector2.zero) pressed.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		if (phase != TouchPhase.Ended && phase != TouchPhase.Canceled) return;

		pressedObjects.Remove(id);
		pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		// A click is a release over the object that was pressed.
		if (phase == TouchPhase.Ended && raycast(position) == pressed)
			pressed.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
