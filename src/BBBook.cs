using UnityEngine;
using System.Collections;

/// <summary>
/// A book read from Resources/GAML/&lt;prefix&gt;/book.json through BBJSONParser:
/// { "startSection": 1,
///   "objects": [ {"gameID": "Sword", "type": "melee", "name": "Sword", "diceValue": 2, "baseValue": 1}, ... ],
///   "startingItems": [ {"gameID": "Vitality", "quantity": 10}, ... ],
///   "imageMeta": { "gate_col": {"width": 300, "height": 200, "imageName": "gate_col"} },
///   "sections": [ {"sectionID": 1, "displayID": 1, "records": [ RECORD, ... ]} ] }
/// RECORD is {"type": "text", "value", "font": regular|bold|italic, "align": left|center|justify},
/// {"type": "image", "value": imageName} or {"type": "link", "value", "link": LINK} (see BBStoryLink).
/// Extensions of the team format, read by the model classes:
/// - objects may carry "slots"; "healing" items carry "statID" (the gameID of the stat they raise)
///   and "statValue" (by how much), which BBCharacter.useItem applies.
/// - "achievement" objects: "achievementID" (sort key), "description", "counts" ({gameID: count}:
///   gained once every listed item was picked up that often, see BBAchievement).
///   "imageAchievement" objects: "achievementID", "description", "imageRequired" (the image whose
///   showing unlocks it), "wallImage" (gallery sprite). A black-and-white copy of each "_col" image
///   sits beside it without "_col".
/// - a section's "displayID" may be left out (it is then the sectionID).
/// - the difficulty chosen with the special links -100..-102 (PlayerPrefs BBCharacterCreateDifficulty)
///   is given to every new character as a hidden item of that name, e.g. "DifficultyLevelClassic".
/// </summary>
public class BBBook
{
	public string prefix;
	public int startSection;
	public Hashtable imageMeta;
	public ArrayList startingItems;
	
	ArrayList objects;
	Hashtable sections = new Hashtable();
	
	public BBBook(string bookPrefix) {
		prefix = bookPrefix;
		
		TextAsset bookText = Resources.Load(resourceDirectory() + "book") as TextAsset;
		Hashtable bookData = (Hashtable)BBJSONParser.JsonDecode(bookText.text);
		
		startSection = BBSystemHelper.intFromHashObject(bookData["startSection"]);
		imageMeta = (Hashtable)bookData["imageMeta"];
		objects = (ArrayList)bookData["objects"];
		startingItems = (ArrayList)bookData["startingItems"];
		
		foreach (Hashtable sectionData in (ArrayList)bookData["sections"]) {
			BBSection section = new BBSection(sectionData);
			sections[section.sectionID] = section;
		}
	}
	
	public string resourceDirectory() {
		return "GAML/" + prefix + "/";
	}
	
	public Hashtable gameObjectWithID(string gameID) {
		foreach (Hashtable obj in objects) {
			if (obj["gameID"] as string == gameID)
				return obj;
		}
		return null;
	}
	
	public ArrayList gameObjectsOfType(string type) {
		ArrayList result = new ArrayList();
		foreach (Hashtable obj in objects) {
			if (obj["type"] as string == type)
				result.Add(obj);
		}
		return result;
	}
	
	/// <summary>
	/// Null for an id the book does not hold.
	/// </summary>
	public BBSection sectionWithID(int sectionID) {
		return sections[sectionID] as BBSection;
	}
}
