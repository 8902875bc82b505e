/*
 * After loadDelay seconds (0.5 by default), asks this object's components to run setBookToLoad, if
 * any has it.
 */
using UnityEngine;

public class BBAutoLoadBook : MonoBehaviour {
	
	public float loadDelay = 0.5f;
	// Use this for initialization
	void Start () {
		Invoke( "doIt", loadDelay );
	}
	
	void doIt () {
		gameObject.SendMessage( "setBookToLoad", SendMessageOptions.DontRequireReceiver );
	}
}
