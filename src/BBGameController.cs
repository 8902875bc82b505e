using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the open book, the character and the section being read across scenes. It starts with
/// the game book (config "gamebookPrefix") and the saved character, or a new one.
/// </summary>
public class BBGameController : MonoBehaviour
{
	public BBBook book;
	public BBCharacter character;
	public BBSection section;
	public bool nonGameBook;
	public BBSaveGameController saveGameController = new BBSaveGameController();
	
	private static BBGameController sharedInstance = null;
	public static BBGameController instance {
		get {
			if (sharedInstance == null)
				sharedInstance = FindObjectOfType(typeof(BBGameController)) as BBGameController;
			return sharedInstance;
		}
	}
	
	/// <summary>
	/// Kept across scenes.
	/// </summary>
	void Awake() {
		DontDestroyOnLoad(gameObject);
		
		book = new BBBook(BBConfigManager.instance.stringForKey("gamebookPrefix"));
		loadCharacter();
	}
	
	/// <summary>
	/// Reads the saved character (a new one when nothing is saved); the section is loaded later.
	/// </summary>
	public void loadCharacter() {
		character = saveGameController.loadCharacter();
		if (character == null) {
			resetCharacter();
			return;
		}
		character.updateWithBook(book);
		section = null;
	}
	
	/// <summary>
	/// A new character with the book's starting items and the difficulty chosen with the special
	/// links, at the book's start section. It is not saved until the game saves.
	/// </summary>
	public void resetCharacter() {
		character = new BBCharacter();
		foreach (Hashtable startingItem in book.startingItems)
			character.addItemWithID(startingItem["gameID"] as string, BBSystemHelper.intFromHashObject(startingItem["quantity"]));
		
		string difficulty = PlayerPrefs.GetString("BBCharacterCreateDifficulty", string.Empty);
		if (difficulty.Length > 0)
			character.addItemWithID(difficulty, 1);
		
		character.currentSection = book.startSection;
		section = null;
	}
	
	/// <summary>
	/// Turns to a section. In a game book the character moves there and the game is saved; a
	/// non-game book (rules, lore, credits) leaves the character alone. -1 ends the book: a game
	/// book's character starts over as a new player, unless it is dead (Continue then offers its
	/// last bookmark, if any).
	/// </summary>
	public void changeSection(int sectionID) {
		if (sectionID == -1) {
			if (!nonGameBook && !deadPlayer()) {
				resetCharacter();
				autoSave();
			}
			return;
		}
		
		section = book.sectionWithID(sectionID);
		if (nonGameBook)
			return;
		
		character.visitSection(sectionID);
		autoSave();
	}
	
	public void loadCurrentCharacterSection() {
		section = book.sectionWithID(character.currentSection);
	}
	
	/// <summary>
	/// Saves a game book's character and tells the observers (achievements save their counts).
	/// </summary>
	public void autoSave() {
		if (!nonGameBook)
			saveGameController.saveCharacter(character);
		BBNotificationServer.instance.postNotification("BBGameSaveNotification");
	}
	
	public bool deadPlayer() {
		BBInventoryItem lifeItem = character.firstItemOfType("lifeStat");
		return lifeItem != null && lifeItem.quantity <= 0;
	}
	
	public bool hasPlacedBookmarks() {
		return character.firstItemOfType("placedBookmark") != null;
	}
	
	/// <summary>
	/// The character as it was when the last bookmark was placed becomes the saved game.
	/// </summary>
	public void loadLastBookmark() {
		character = saveGameController.loadBookmark();
		character.updateWithBook(book);
		saveGameController.saveCharacter(character);
		section = null;
	}
	
	public void goBackOneStep() {
		character.goBackOneStep();
		loadCurrentCharacterSection();
		autoSave();
	}
}
