/*
 * Scales the cover sprite to fill a 768-unit-high view at the screen's aspect, then starts a fresh
 * game: a new book from the gamebookPrefix key, marked as a game book, with the character reset.
 */
using UnityEngine;

public class BBBookCoverAchievement : MonoBehaviour {
	public UISprite bookCoverImage;
	
	// Use this for initialization
	void Start () {
		float expectedHeight = 768.0f;
		float screenAspect = (float)BBGameScreen.Height() / (float)BBGameScreen.Width();
		
		float finalWidthExpected = expectedHeight / screenAspect;
		// The factor uses the scale set before MakePixelPerfect. For example, a 2048x1536 screen
		// gives aspect 0.75 and width 1024, and an x scale of 512 gives a factor of 2.
		float changingFactor = finalWidthExpected / bookCoverImage.gameObject.transform.localScale.x;
		
		bookCoverImage.MakePixelPerfect();
		bookCoverImage.gameObject.transform.localScale =  bookCoverImage.gameObject.transform.localScale * changingFactor;

		BBBook theBook = new BBBook( BBConfigManager.instance.stringForKey( "gamebookPrefix" ) );
		BBGameController.instance.book = theBook;
		BBGameController.instance.nonGameBook = false;
		BBGameController.instance.resetCharacter();
	}
}
