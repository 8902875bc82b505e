/*
 * Starts the process at applicationPath when doTest is called, and logs a marker line from
 * OnApplicationFocus.
 */
using UnityEngine;
using System.Diagnostics;

public class BBTestExternalAppOpen : MonoBehaviour
{
	public string applicationPath = "/Users/devuser/Desktop/deployment/sample app/Sample App";
	
	// Use this for initialization
	void Start () {
	}
	
	private void doTest() {
		Process.Start(applicationPath);
	}
	
	private void OnApplicationFocus() {
		UnityEngine.Debug.Log("<------------------------------- WOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO");
	}
}
