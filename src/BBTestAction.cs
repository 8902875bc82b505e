/*
 * Prints a console line on each touch down and touch up.
 */
using UnityEngine;

public class BBTestAction : MonoBehaviour {
	
	void doTouchUp () {
		print ("touch UP!!");
	}
	
	void doTouchDown () {
		print ("touch Down!!");
	}
}
