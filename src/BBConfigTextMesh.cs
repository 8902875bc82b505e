/*
 * Sets a TextMesh's text and colour from a config key, shrinks the object until the text fits
 * maxWidth, applies the shared label font, and refreshes the text whenever BBConfigDidUpdate is
 * posted.
 */
using UnityEngine;

public class BBConfigTextMesh : MonoBehaviour {

	public string configKey;
	public Color textColor;
	public float maxWidth;

	TextMesh theMesh;
	
	void Start () {
		theMesh = (TextMesh)GetComponent(typeof(TextMesh));
		theMesh.text = BBConfigManager.instance.stringForKey(configKey);
		// The colour goes on the font's material, which every TextMesh using that font shares.
		theMesh.font.material.color = textColor;

        Vector3 originalScale = transform.localScale;

        // Shrinks all axes by 0.5 until the text fits, but not to nothing; a maxWidth of zero
        // sets no limit.
        while (maxWidth > 0 && renderer.bounds.size.x > maxWidth && originalScale.x > 0.5f) {
            originalScale.x -= 0.5f;
            originalScale.y -= 0.5f;
            originalScale.z -= 0.5f;
            transform.localScale = originalScale;
        }

        BBFontController.setLabelFont(theMesh);


        // Without a notification server, later config updates are not picked up.
        if (BBNotificationServer.instance != null) 
            BBNotificationServer.instance.addObserver(gameObject,"BBConfigDidUpdate");
	}
	
	public void BBConfigDidUpdate() {
		// Only the text is refreshed; the scale is not recomputed, so longer new text can exceed
		// maxWidth.
		theMesh.text = BBConfigManager.instance.stringForKey(configKey);
	}
}
