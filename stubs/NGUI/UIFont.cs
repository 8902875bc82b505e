// Stand-in for NGUI's UIFont: measures and wraps text (a glyph is half as wide as a line is high).
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None, Uncolored }

	// Sizes are relative to the line height, as a label's scale is the font size.
	const float glyphWidth = 0.5f;

	public Vector2 CalculatePrintedSize (string text, bool encoding, SymbolStyle symbolStyle)
	{
		string[] lines = (text ?? string.Empty).Split('\n');
		int longest = 0;
		foreach (string line in lines) if (line.Length > longest) longest = line.Length;
		return new Vector2(longest * glyphWidth, lines.Length);
	}

	// Breaks text into lines no wider than maxWidth (relative units) at spaces; 0 means no limit.
	public string WrapText (string text, float maxWidth)
	{
		if (text == null || maxWidth <= 0f) return text;
		int maxChars = Mathf.Max(1, (int)(maxWidth / glyphWidth));
		StringBuilder sb = new StringBuilder();
		string[] paragraphs = text.Split('\n');
		for (int p = 0; p < paragraphs.Length; p++)
		{
			if (p > 0) sb.Append('\n');
			int lineLength = 0;
			foreach (string word in paragraphs[p].Split(' '))
			{
				if (lineLength > 0 && lineLength + 1 + word.Length > maxChars)
				{
					sb.Append('\n');
					lineLength = 0;
				}
				else if (lineLength > 0)
				{
					sb.Append(' ');
					lineLength++;
				}
				sb.Append(word);
				lineLength += word.Length;
			}
		}
		return sb.ToString();
	}
}
