using UnityEngine;

/// <summary>
/// Changes scene for the buttons and actions that find it in the scene; the new scene loads in
/// the background and replaces this one at the next frame.
/// </summary>
public class BBSceneLoadController : MonoBehaviour {

	public void loadLevelInBackground(string sceneName) {
		Application.LoadLevelAsync(sceneName);
	}

	public void loadLevelInBackground(int sceneIndex) {
		Application.LoadLevelAsync(sceneIndex);
	}
}
