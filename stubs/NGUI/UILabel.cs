// Stand-in for NGUI's UILabel: a text widget wrapped to lineWidth pixels by its font.
using UnityEngine;

public class UILabel : UIWidget
{
	public UIFont font;
	public string text = string.Empty;
	public int lineWidth;

	// The text as printed: wrapped to lineWidth, which is in pixels while the label's scale is its
	// font size.
	public string processedText
	{
		get
		{
			if (font == null || lineWidth <= 0) return text;
			return font.WrapText(text, lineWidth / cachedTransform.localScale.x);
		}
	}

	// Printed size relative to the font size (multiply by the scale for pixels).
	public Vector2 relativeSize
	{
		get
		{
			if (font == null) return Vector2.one;
			return font.CalculatePrintedSize(processedText, false, UIFont.SymbolStyle.None);
		}
	}
}
