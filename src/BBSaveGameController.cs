using System.Collections;

/// <summary>
/// Keeps the character in the documents directory as JSON: "character" is the running game,
/// "bookmark" the copy taken when the last bookmark was placed.
/// </summary>
public class BBSaveGameController
{
	public void saveCharacter(BBCharacter character) {
		saveCharacterToFile(character, "character");
	}
	
	public BBCharacter loadCharacter() {
		return loadCharacterFromFile("character");
	}
	
	public BBCharacter loadBookmark() {
		return loadCharacterFromFile("bookmark");
	}
	
	/// <summary>
	/// Spends one "bookmark" item and marks the section as bookmarked with a "placedBookmark" item,
	/// then keeps a copy of the character as it stands for a dead player to go back to. Once the
	/// bookmarks are spent nothing happens.
	/// </summary>
	public void useNextBookmarkForCharacter(BBCharacter character, int displayID) {
		BBInventoryItem bookmark = character.firstItemOfType("bookmark");
		if (bookmark.quantity < 1)
			return;
		
		character.dropItemWithID(bookmark.gameID, 1);
		
		BBInventoryItem placed = character.addItemWithID("placedBookmark_" + displayID, 1);
		placed.type = "placedBookmark";
		placed.name = bookmark.name + " " + displayID;
		
		saveCharacterToFile(character, "bookmark");
		saveCharacter(character);
	}
	
	void saveCharacterToFile(BBCharacter character, string filename) {
		BBSystemHelper.saveStringToFile(BBJSONParser.JsonEncode(character.archiveRepresentation()), BBSystemHelper.documentsDirectory() + filename);
	}
	
	/// <summary>
	/// Null when nothing was saved under that name.
	/// </summary>
	BBCharacter loadCharacterFromFile(string filename) {
		string data = BBSystemHelper.stringWithContentsOfFile(BBSystemHelper.documentsDirectory() + filename);
		if (data == null)
			return null;
		return new BBCharacter((Hashtable)BBJSONParser.JsonDecode(data));
	}
}
