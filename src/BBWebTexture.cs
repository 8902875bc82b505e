/*
 * Loads an image into this renderer's material, either from a URL or from a PNG copy cached under
 * persistentDataPath/promoCache. It then notifies sibling components through webTextureDidFinish
 * and removes the spinner object.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class BBWebTexture : MonoBehaviour {
 
  public string textureName;
  
	void Start() {
      
	}

  public GameObject spinner;
  public string defaultURL = "http://promo-assets.example/crossPromo/images/GA1WebIcon.jpeg";
  public void setTextureURL(string newURL) {
    defaultURL = newURL;
    loadTexture(defaultURL);
    
  }
  
  public void loadTexture(string url) {
    string[] nameURLs = url.Split("/"[0]);
    // The cache name joins the last two path segments; for example, .../images/icon.jpeg gives
    // images_icon.jpeg, which is stored as images_icon.jpeg.png.
    textureName = nameURLs[nameURLs.Length - 2]+"_"+nameURLs[nameURLs.Length - 1];
    textureName = WWW.UnEscapeURL(textureName);
    
    StartCoroutine(doWebload(url));
  }
    
    IEnumerator doWebload(string url) {
      // If a cached file exists, it replaces the URL and the network is skipped. If a load fails,
      // that file is deleted so the next attempt goes to the network.
      if(File.Exists(Application.persistentDataPath+"/promoCache/"+textureName+".png")) {
        Debug.Log("load cached version: "+textureName);
        url = "file://"+Application.persistentDataPath+"/promoCache/"+textureName+".png";
      }
      
        WWW www = new WWW(url);
        
        yield return www;
      if(www.error==null) {
        renderer.material.mainTexture = www.texture;
        renderer.material.mainTexture.wrapMode = TextureWrapMode.Clamp;
        gameObject.SendMessage("webTextureDidFinish",SendMessageOptions.DontRequireReceiver);
        // Runs after every successful load, whether cached or not, and rewrites the file because
        // of FileMode.Create.
        cacheTextureToDisk();
      } else{
        //lets assume the cached image is busted
        //cachedImage (may be corrupt and could not auto-delete) 
        if(File.Exists(Application.persistentDataPath+"/promoCache/"+textureName+".png")) File.Delete(Application.persistentDataPath+"/promoCache/"+textureName+".png");
      }
        // The spinner is destroyed whether the load succeeded or failed.
        Destroy(spinner);
        spinner = null;
    }
    
    public void cacheTextureToDisk() {
      if(!Directory.Exists(Application.persistentDataPath+"/promoCache")) {
        Directory.CreateDirectory(Application.persistentDataPath+"/promoCache");
      }
      Texture2D tex = renderer.material.mainTexture as Texture2D;
      Debug.Log("Cache file: "+textureName);
      FileStream fs = new FileStream(Application.persistentDataPath+"/promoCache/"+textureName+".png", FileMode.Create);
      BinaryWriter writer = new BinaryWriter(fs);
      writer.Write(tex.EncodeToPNG());
      writer.Close();
      fs.Close();
    }
}
