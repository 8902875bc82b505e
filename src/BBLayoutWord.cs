using UnityEngine;

/// <summary>
/// One laid-out word: a TextMesh object that BBLayoutLine measures and places.
/// </summary>
public class BBLayoutWord : MonoBehaviour {

    public float wordWidth() {
        return gameObject.renderer.bounds.size.x;
    }
}
