/*
 * Logs eventKey on tap, adding param under "action" when param is non-empty.
 */
using UnityEngine;

public class BBLogEventAction : MonoBehaviour {
	public string eventKey = "button_metric";
	public string param;
	
	void doTouchUp () {
		if (string.IsNullOrEmpty(param)) {
			BBMetricsController.logEvent(eventKey);
		
		} else {
			BBMetricsController.logEvent(eventKey, "action", param);
		}
		
	}
}
