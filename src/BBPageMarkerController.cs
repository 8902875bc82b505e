using UnityEngine;

/// <summary>
/// Shows "page of pages" on the UILabel of its object; BBPageFlipper sets both numbers (1-based).
/// </summary>
public class BBPageMarkerController : MonoBehaviour {
    public int markerIndex;
    public int pageCount;

    public void updateMarker() {
        GetComponent<UILabel>().text = markerIndex + " of " + pageCount;
    }
}
