using UnityEngine;

/// <summary>
/// The size of the screen in pixels.
/// </summary>
public class BBGameScreen {

	public static int Width() {
		return Screen.width;
	}

	public static int Height() {
		return Screen.height;
	}
}
