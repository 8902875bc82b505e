/*
 * Logs the note whenever a doTouchUp message reaches this object.
 */
using UnityEngine;

public class UIButtonMessageLogger : MonoBehaviour {
  public string note = "Note";
  
  void doTouchUp() {
    Debug.Log("DID PRESS BUTTON "+note);
  }
}
