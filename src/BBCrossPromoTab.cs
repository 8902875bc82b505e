/*
 * Fetches a JSON config of promo tabs, chooses the entry for this build's key or else the default
 * key, and passes its image and link URLs to sibling components through SendMessage. When the
 * image arrives, webTextureDidFinish places the tab just off the right edge of the camera view, at
 * the top or the bottom, and tweens it in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class BBCrossPromoTab : MonoBehaviour {
    public bool topEdge;
    public string webConfigURL = "http://promo-config.example/crossPromo/webConfigAndroidUnity.json";
    public string webConfigAppKey = "default";
    private string defaultKey = "default";

    void Awake() {
        transform.localPosition = new Vector3(1000, 1000, 0);

    }
    /// <summary>
    /// For each BBConfigManager flag that is set, the same suffix is added to both keys, so the
    /// lookup and its fallback both name that variant's entries.
    /// </summary>
    void Start()
    {
        if(BBConfigManager.instance.isNook) {
            defaultKey = defaultKey + "nook";
            webConfigAppKey = webConfigAppKey + "nook";
        }
        if (BBConfigManager.instance.isAmazon) {
		        webConfigAppKey = webConfigAppKey + "amazon";
				defaultKey = defaultKey + "amazon";
        }
		if (BBConfigManager.instance.isSamsungIndie) {
				webConfigAppKey = webConfigAppKey + "samsungindie";
				defaultKey = defaultKey + "samsungindie";
		}
		StartCoroutine(doWebLoad(webConfigURL));
    }


	private IEnumerator doWebLoad(string url) 
	{
		yield return new WaitForSeconds(0.01f);
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null) yield break;
		
		string rawJSON = www.text;
			Hashtable newConfigTable =  (Hashtable) BBJSONParser.JsonDecode(rawJSON);
        
		// The app key entry is used if present and the default key entry otherwise; in both cases
		// nothing is sent unless its doShow value is exactly the string YES.
		if(newConfigTable.ContainsKey(webConfigAppKey)) {
				Hashtable bundleConfig =  newConfigTable[webConfigAppKey] as Hashtable;
				if((bundleConfig["doShow"] as string)!="YES") {
           yield break;
        }
				gameObject.SendMessage("setTextureURL",bundleConfig["tabImageURL"]);
				gameObject.SendMessage("setExternalURL",bundleConfig["tabLinkURL"]);
		}	else {
				Hashtable bundleConfig =  newConfigTable[defaultKey] as Hashtable;
				if((bundleConfig["doShow"] as string)!="YES") {
           yield break;
        }
				gameObject.SendMessage("setTextureURL",bundleConfig["tabImageURL"]);
				gameObject.SendMessage("setExternalURL",bundleConfig["tabLinkURL"]);
		}
    
        
	}
    
    
    
    	
	public void moveToEdge() {
		Vector3 newPosition = Vector3.zero;
		newPosition.x = Camera.mainCamera.transform.position.x;
		newPosition.y = Camera.mainCamera.transform.position.y;
		
		//half heights, widths
		float halfH = Camera.mainCamera.orthographicSize;
		float longEdge = BBGameScreen.Height();
		longEdge = longEdge/2;
		// Ratio of world units to BBGameScreen units. For example, orthographicSize 5 and Height
		// 800 give 5/400 = 0.0125, and Width 480 then gives 240 × 0.0125 = 3, so x = camera x + 3
		// + the tab's half width.
		float crossOverPoint = halfH / longEdge; 
		
		if(topEdge) {
			newPosition.y += halfH - renderer.bounds.extents.y;
		}	else {
			newPosition.y -= halfH - renderer.bounds.extents.y;
		}

		newPosition.z = 0;
        
		
		float halfGW = BBGameScreen.Width();
		halfGW = halfGW/2;
		halfGW *= crossOverPoint;
		
		newPosition.x +=  halfGW+renderer.bounds.extents.x;
	
		transform.localPosition = newPosition;
	}
	
	
	//tween in from right to left
	public void webTextureDidFinish() {
		moveToEdge();
		transform.localPositionTo(0.6f,new Vector3((renderer.bounds.size.x - 1)*-1,0,0),true);
	}
}
