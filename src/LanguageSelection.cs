using UnityEngine;

/// <summary>
/// Simple example script of how a UI could be hooked up to the localization system.
/// The list of available languages is populated from the Localization file.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();
		UpdateList();

		// Choices made in the popup list come back through OnLanguageSelection.
		mList.eventReceiver = gameObject;
		mList.functionName = "OnLanguageSelection";
	}

	void UpdateList ()
	{
		// Without a Localization instance or language list, the popup keeps its current items.
		if (Localization.instance != null && Localization.instance.languages != null)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset lang = Localization.instance.languages[i];
				// Null language slots are skipped; each item is the asset's name.
				if (lang != null) mList.items.Add(lang.name);
			}
			mList.selection = Localization.instance.currentLanguage;
		}
	}

	void OnLanguageSelection (string language)
	{
		if (Localization.instance != null)
		{
			Localization.instance.currentLanguage = language;
		}
	}
}
