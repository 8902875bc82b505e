// Stand-in for NGUI's Localization: loads a language's "key = value" lines and looks keys up.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInst;

	public static Localization instance
	{
		get
		{
			if (mInst == null)
			{
				mInst = Object.FindObjectOfType(typeof(Localization)) as Localization;
				if (mInst == null)
				{
					GameObject go = new GameObject("_Localization");
					DontDestroyOnLoad(go);
					mInst = go.AddComponent<Localization>();
				}
			}
			return mInst;
		}
	}

	public TextAsset[] languages;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	string mLanguage;

	// The chosen language is kept in PlayerPrefs ("Language"); it defaults to the first of languages.
	public string currentLanguage
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage))
			{
				currentLanguage = PlayerPrefs.GetString("Language");
				if (string.IsNullOrEmpty(mLanguage) && languages != null && languages.Length > 0) currentLanguage = languages[0].name;
			}
			return mLanguage;
		}
		set
		{
			if (mLanguage == value || string.IsNullOrEmpty(value)) return;
			if (languages != null)
			{
				foreach (TextAsset lang in languages)
				{
					if (lang != null && lang.name == value) { Load(lang); return; }
				}
			}
			TextAsset asset = Resources.Load(value) as TextAsset;
			if (asset != null) Load(asset);
		}
	}

	void Load (TextAsset asset)
	{
		mLanguage = asset.name;
		PlayerPrefs.SetString("Language", mLanguage);
		mDictionary.Clear();
		foreach (string line in asset.text.Split('\n'))
		{
			int eq = line.IndexOf('=');
			if (eq < 0 || line.StartsWith("//")) continue;
			mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}
}
