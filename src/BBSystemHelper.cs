using UnityEngine;
using System.Globalization;
using System.IO;

/// <summary>
/// Small helpers for numbers read from JSON and for text files in the user's documents folder.
/// </summary>
public class BBSystemHelper {

	/// <summary>
	/// Any boxed number or numeric string as an int (fractions are cut off); null gives 0.
	/// </summary>
	public static int intFromHashObject(object value) {
		return (int) System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The folder where the game keeps its files, ending in '/'.
	/// </summary>
	public static string documentsDirectory() {
		return Application.persistentDataPath + "/";
	}

	/// <summary>
	/// Null when there is no such file.
	/// </summary>
	public static string stringWithContentsOfFile(string path) {
		if (!File.Exists(path)) return null;
		return File.ReadAllText(path);
	}

	public static void saveStringToFile(string text, string path) {
		File.WriteAllText(path, text);
	}

	public static void writeStringToFile(string path, string text, bool append) {
		if (append) {
			File.AppendAllText(path, text);
		} else {
			File.WriteAllText(path, text);
		}
	}
}
