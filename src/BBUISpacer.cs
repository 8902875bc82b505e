/*
 * Places the object horizontally at a fraction of the screen width, measured in a frame 768 units
 * high, plus a random jitter.
 */
using UnityEngine;

public class BBUISpacer : MonoBehaviour {

    float pixelJitter;
    public float normalizedXPosition = 0.5f;

    void Start () {
        float referenceHeight = 768.0f;
        float aspectRatio = (float)BBGameScreen.Height() / (float)BBGameScreen.Width();
        // A 1024x768 screen gives an aspect of 0.75 and a width of 1024, so a normalizedXPosition
        // of 0.5 gives x 0 and 0 gives -512.
        float screenWidth = referenceHeight / aspectRatio;

        Vector3 position = transform.localPosition;
        position.x = screenWidth / -2.0f + normalizedXPosition * screenWidth;
        // The offset falls within half the jitter on either side of the computed position.
        position.x += Random.Range(-pixelJitter / 2.0f, pixelJitter / 2.0f);
        transform.localPosition = position;
    }
}
