/*
 * On start, removes this object when the current book's kind matches a set flag. By default it is
 * kept only in game books.
 */
using UnityEngine;

public class BBNonGamebookDetector : MonoBehaviour
{
	public bool destroyIfGameBook;
	public bool destroyIfNotGameBook = true;
	
	// Use this for initialization
	void Start () {
		if (destroyIfNotGameBook && BBGameController.instance.nonGameBook) {
			Destroy(gameObject);
		}
		
		if (destroyIfGameBook && !BBGameController.instance.nonGameBook) {
			Destroy(gameObject);
		}
	}
}
