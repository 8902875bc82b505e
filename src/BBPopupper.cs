/*
 * Scales a transform in two timed phases to pop it in or shrink it out: first an overshoot to 1.1,
 * then a settle. The static helpers find the instance by the name PopupPopper, which Start
 * assigns, so they work only after that instance's Start has run. The coroutines then run on that
 * instance.
 */
using UnityEngine;
using System.Collections;

public class BBPopupper : MonoBehaviour {
	public BBPopupper() {
	}
	
	/// <summary>
	/// The default pop takes 0.15 s to grow from 0.001 to 1.1, then 0.03 s to settle at 1.0.
	/// lerpUnpop reverses the timing: 0.03 s up to 1.1, then 0.15 s down to 0.001.
	/// </summary>
	public static void lerpPop(Transform itemToPop) {
		GameObject popupPopper = GameObject.Find("PopupPopper");
		BBPopupper popper = popupPopper.GetComponent<BBPopupper>();
		popper.lerpPopup(itemToPop,0.15f,0.03f);
	}
	
	public static void lerpUnpop(Transform itemToPop) {
		GameObject popupPopper = GameObject.Find("PopupPopper");
		BBPopupper popper = popupPopper.GetComponent<BBPopupper>();
		popper.lerpUnPopup(itemToPop,0.03f,0.15f);
	}
	
	
	public static void lerpPop(Transform itemToPop,float time1, float time2) {
		GameObject popupPopper = GameObject.Find("PopupPopper");
		BBPopupper popper = popupPopper.GetComponent<BBPopupper>();
		popper.lerpPopup(itemToPop,time1,time2);
	}
	
	public static void lerpUnpop(Transform itemToPop,float time1, float time2) {
		GameObject popupPopper = GameObject.Find("PopupPopper");
		BBPopupper popper = popupPopper.GetComponent<BBPopupper>();
		popper.lerpUnPopup(itemToPop,time1,time2);
	}
	
     
    // Use this for initialization
    void Start () {
      name = "PopupPopper";
	}
        
	public void lerpPopup(Transform itemToPop,float time1, float time2) {
            StartCoroutine(doLerpPopup(itemToPop,time1,time2));
	}
        
	public void lerpUnPopup(Transform itemToPop,float time1, float time2) {
            StartCoroutine(doLerpUnpop(itemToPop,time1,time2));
	}
        
        
        
      private IEnumerator doLerpPopup(Transform itemToPop,float time1, float time2) {
          float startScale = 0.001f;
          float scale = 0.001f;
          float fStartTime = Time.time;
          // A zero length makes the first ratio 0/0, which is NaN. The comparison below is then
          // false, so this phase is skipped and the scale is left unchanged.
          float fLerpLength = time1;
          float fCurrLerp = (Time.time - fStartTime)/fLerpLength;
          
          // Progress is recomputed at the top of each pass, so the last pass sees a value above 1.
          // Mathf.Lerp clamps it, which leaves exactly the target scale. With steps of about 1/30
          // s, a 0.15 s phase takes roughly five steps.
          while(fCurrLerp <= 1) {
            fCurrLerp = (Time.time-fStartTime)/fLerpLength;
            scale = Mathf.Lerp(startScale,1.1f,fCurrLerp);
            itemToPop.localScale = new Vector3(scale,scale,scale);
            yield return new WaitForSeconds(0.033333335f);
          }
          
          fStartTime = Time.time;
          fLerpLength = time2;
          fCurrLerp = (Time.time - fStartTime)/fLerpLength;
          while(fCurrLerp <= 1) {
            fCurrLerp = (Time.time-fStartTime)/fLerpLength;
            scale = Mathf.Lerp(1.1f,1.0f,fCurrLerp);
            itemToPop.localScale = new Vector3(scale,scale,scale);
            yield return new WaitForSeconds(0.033333335f);
          }
      }
      
      private IEnumerator doLerpUnpop(Transform itemToPop,float time1, float time2) {
          float startScale = 1.0f;
          float scale = 1.0f;
          float fStartTime = Time.time;
          float fLerpLength = time1;
          float fCurrLerp = (Time.time - fStartTime)/fLerpLength;
          while(fCurrLerp <= 1) {
            fCurrLerp = (Time.time-fStartTime)/fLerpLength;
            scale = Mathf.Lerp(startScale,1.1f,fCurrLerp);
            itemToPop.localScale = new Vector3(scale,scale,scale);
            yield return new WaitForSeconds(0.033333335f);
          }
          
          fStartTime = Time.time;
          fLerpLength = time2;
          fCurrLerp = (Time.time - fStartTime)/fLerpLength;
          while(fCurrLerp <= 1) {
            fCurrLerp = (Time.time-fStartTime)/fLerpLength;
            // Ends at 0.001 rather than 0, which is the same scale the pop starts from.
            scale = Mathf.Lerp(1.1f,0.001f,fCurrLerp);
            itemToPop.localScale = new Vector3(scale,scale,scale);
            yield return new WaitForSeconds(0.033333335f);
          }
      }
      
}
