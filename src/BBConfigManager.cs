using UnityEngine;
using System.Collections;

/// <summary>
/// The game's settings: texts, IDs, links and numbers read once from Resources/config (JSON).
/// One manager lives for the whole run; entries added with addTempConfigEntries overlay the file
/// until the program ends. A key that is missing reads as null, 0, false or Vector3.zero.
/// </summary>
public class BBConfigManager : MonoBehaviour {

	private Hashtable config = null;

	/// <summary>
	/// Lazily found in the scene (the reading scene instantiates its own prefab when it is opened
	/// first, other scenes rely on the one kept from before).
	/// </summary>
	private static BBConfigManager sharedInstance = null;
	public static BBConfigManager instance {
		get {
			if (sharedInstance == null)
				sharedInstance = FindObjectOfType(typeof(BBConfigManager)) as BBConfigManager;
			return sharedInstance;
		}
	}

	/// <summary>
	/// Kept across scenes, with the notification server on the same object, so temporary entries
	/// survive scene changes.
	/// </summary>
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The file is read on the first lookup, so a manager found before its Awake still answers.
	/// </summary>
	private Hashtable entries {
		get {
			if (config == null) {
				TextAsset configFile = Resources.Load("config") as TextAsset;
				config = (Hashtable) BBJSONParser.JsonDecode(configFile.text);
			}
			return config;
		}
	}

	public string stringForKey(string key) {
		return entries[key] as string;
	}

	public int intForKey(string key) {
		return BBSystemHelper.intFromHashObject(entries[key]);
	}

	public float floatForKey(string key) {
		return System.Convert.ToSingle(entries[key]);
	}

	/// <summary>
	/// True for JSON true or the string "YES" (free choice stores "YES", the file "NO").
	/// </summary>
	public bool boolForKey(string key) {
		object value = entries[key];
		if (value is string) return (string) value == "YES";
		return value is bool && (bool) value;
	}

	/// <summary>
	/// The value is a JSON array [x, y, z].
	/// </summary>
	public Vector3 vector3ForKey(string key) {
		ArrayList values = entries[key] as ArrayList;
		if (values == null) return Vector3.zero;
		return new Vector3(System.Convert.ToSingle(values[0]), System.Convert.ToSingle(values[1]), System.Convert.ToSingle(values[2]));
	}

	/// <summary>
	/// Overlays the entries for this run (the file is not changed) and tells the observers of
	/// BBConfigDidUpdate, which re-read their keys.
	/// </summary>
	public void addTempConfigEntries(Hashtable newEntries) {
		foreach (DictionaryEntry entry in newEntries) {
			entries[entry.Key] = entry.Value;
		}
		BBNotificationServer.instance.postNotification("BBConfigDidUpdate");
	}

	public bool isAmazon {
		get { return boolForKey("isAmazon"); }
	}

	public bool isNook {
		get { return boolForKey("isNook"); }
	}

	public bool isSamsungIndie {
		get { return boolForKey("isSamsungIndie"); }
	}
}
