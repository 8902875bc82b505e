// Stand-in for NGUI's Localization: lists the language files and keeps the chosen language.
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInst;

	public static Localization instance
	{
		get
		{
			if (mInst == null) mInst = Object.FindObjectOfType(typeof(Localization)) as Localization;
			return mInst;
		}
	}

	public TextAsset[] languages;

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
	}
}
