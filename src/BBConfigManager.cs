using UnityEngine;
using System.Collections;
using System.Globalization;

/// <summary>
/// The game's settings: texts, IDs, links and numbers read once from Resources/config (JSON).
/// One manager lives for the whole run; entries added with addTempConfigEntries overlay the file
/// until the program ends. A key that is missing reads as null, 0, false or Vector3.zero.
/// </summary>
public class BBConfigManager : MonoBehaviour {

	private Hashtable config = null;

	/// <summary>
	/// Found in the scene; when there is none, an object holding one is made (the reading scene
	/// instantiates its own prefab for this, other scenes rely on the one kept from before).
	/// </summary>
	private static BBConfigManager sharedInstance = null;
	public static BBConfigManager instance {
		get {
			if (sharedInstance == null) {
				sharedInstance = FindObjectOfType(typeof(BBConfigManager)) as BBConfigManager;
				if (sharedInstance == null) {
					GameObject holder = new GameObject("ConfigController");
					sharedInstance = (BBConfigManager) holder.AddComponent(typeof(BBConfigManager));
				}
			}
			return sharedInstance;
		}
	}

	/// <summary>
	/// The first manager is kept across scenes; a later copy (a scene's own or the reading
	/// scene's prefab) removes itself so temporary entries survive scene changes.
	/// </summary>
	void Awake () {
		if (sharedInstance != null && sharedInstance != this) {
			Destroy(this);
			return;
		}
		sharedInstance = this;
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

	private object valueForKey(string key) {
		if (key == null) return null;
		return entries[key];
	}

	public string stringForKey(string key) {
		object value = valueForKey(key);
		if (value == null || value is string) return value as string;
		return System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	public int intForKey(string key) {
		return BBSystemHelper.intFromHashObject(valueForKey(key));
	}

	public float floatForKey(string key) {
		return System.Convert.ToSingle(valueForKey(key), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// True for JSON true, a "YES" or "true" string (free choice stores "YES") or a non-zero number.
	/// </summary>
	public bool boolForKey(string key) {
		object value = valueForKey(key);
		if (value == null) return false;
		if (value is bool) return (bool) value;
		if (value is string) {
			string text = ((string) value).ToLowerInvariant();
			return text == "yes" || text == "true";
		}
		return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
	}

	/// <summary>
	/// The value is a JSON array [x, y, z].
	/// </summary>
	public Vector3 vector3ForKey(string key) {
		ArrayList values = valueForKey(key) as ArrayList;
		if (values == null) return Vector3.zero;
		return new Vector3(System.Convert.ToSingle(values[0], CultureInfo.InvariantCulture),
			System.Convert.ToSingle(values[1], CultureInfo.InvariantCulture),
			System.Convert.ToSingle(values[2], CultureInfo.InvariantCulture));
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
