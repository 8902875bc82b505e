/*
 * Loads a scene in the background on touch-up, by build index when sceneToLoadNumber is zero or
 * more and by name otherwise.
 */
using UnityEngine;

public class BBSimpleSceneLoadAction : MonoBehaviour
{
    public string sceneToLoad;
    /// <summary>
    /// The default of -1 selects loading by name.
    /// </summary>
    public int sceneToLoadNumber = -1;

    //wait for touch-up
    private void doTouchUp()
    {
        BBSceneLoadController loader = (BBSceneLoadController)FindObjectOfType(typeof(BBSceneLoadController));

        if (loader == null)
        {
            print("CANNOT FIND SCENE LOADER!!");
            return;
        }

        if (sceneToLoadNumber >= 0)
        {
            loader.loadLevelInBackground(sceneToLoadNumber);
        }
        else
        {
            loader.loadLevelInBackground(sceneToLoad);
        }
    }
}
