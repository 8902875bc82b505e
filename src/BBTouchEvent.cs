using UnityEngine;

/// <summary>
/// One touch as BBTouchController hands it to singleTouch. touchID is the finger (or mouse) id,
/// touchIndex counts touches, so each new touch gets a new index while its moves keep it.
/// </summary>
public class BBTouchEvent {
	public int touchID;
	public GameObject touchedObject;
	public TouchPhase phase;
	public int touchIndex;
	public Vector2 screenPosition;
}
