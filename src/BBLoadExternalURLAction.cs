/*
 * Opens url in the system browser on tap, first filling an empty url from the config entry named
 * by urlKey.
 */
using UnityEngine;

public class BBLoadExternalURLAction : MonoBehaviour {
	
	public string url;
	public string urlKey;
	
	public void setExternalURL (string newUrl) {
		url = newUrl;
	}
	
	void doTouchUp () {
		if (url == null || url == string.Empty) {
			// The looked-up value is stored in url, so later taps and delayOpen reuse it.
			url = BBConfigManager.instance.stringForKey(urlKey);
		}
		
		Application.OpenURL(url);
	}
	
	public void delayOpen () {
		Application.OpenURL(url);
	}
	
}
