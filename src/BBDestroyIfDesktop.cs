using UnityEngine;

/// <summary>
/// Start is empty, so attaching this leaves the object unchanged.
/// </summary>
public class BBDestroyIfDesktop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
