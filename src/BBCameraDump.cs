using UnityEngine;

/// <summary>
/// Prints camera and screen sizes every frame, for checking layout on a device.
/// </summary>
public class BBCameraDump : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		print ( "width " + Camera.mainCamera.pixelWidth );
		print ( "aspect " + Camera.mainCamera.aspect );
		print ( "screen " + Screen.width );
	}
}
