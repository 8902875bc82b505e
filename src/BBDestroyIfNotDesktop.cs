/*
 * On start, tells its children to deleteSprite, then destroys this whole object.
 */
using UnityEngine;

public class BBDestroyIfNotDesktop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.BroadcastMessage( "deleteSprite", SendMessageOptions.DontRequireReceiver );
		Destroy( this.gameObject );
	}
}
