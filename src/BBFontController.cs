using UnityEngine;

/// <summary>
/// Label fonts: a TextMesh draws with its font's material, so a colour set on the font shows.
/// </summary>
public class BBFontController {

	public static void setLabelFont(TextMesh label) {
		label.renderer.material = label.font.material;
	}
}
