using UnityEngine;

/// <summary>
/// One page object of a section's layout; its words and inline images are its children, so
/// positioning the page moves them all.
/// </summary>
public class BBLayoutPage : MonoBehaviour {
    public float fontSize = 10;
}
