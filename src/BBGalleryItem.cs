using UnityEngine;

/// <summary>
/// Marks the parent of a gallery image; BBImageBigifier looks it up and does nothing more with it.
/// </summary>
public class BBGalleryItem : MonoBehaviour {
}
