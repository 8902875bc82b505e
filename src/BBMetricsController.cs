using UnityEngine;

/// <summary>
/// Usage events. The analytics service they went to is not part of this build, so each event is
/// only written to the log.
/// </summary>
public class BBMetricsController {

	public static void logEvent(string eventName) {
		Debug.Log("Metric event: " + eventName);
	}

	public static void logEvent(string eventName, string parameterKey, string parameterValue) {
		Debug.Log("Metric event: " + eventName + " " + parameterKey + "=" + parameterValue);
	}
}
