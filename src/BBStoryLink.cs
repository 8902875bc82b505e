using System.Collections;

/// <summary>
/// A link in a section, built by linkWithRecord from the LINK of a book record
/// {"type":"link", "value":"words of the link", "link": LINK} (the layout hands it record["link"]).
///
/// LINK fields (numbers are ints):
///   "linkType"  "simple" | "roll" | "skill" | "stat" | "popup" | "trade" | "combat"
///   "sectionID" target of a simple link (-1 ends the book, below -1 special actions); the other types
///               do not turn the page (give 0): their outcome links do.
/// Outcome fields, on any simple link that follows a roll, fight or choice of the same section:
///   "resultMin", "resultMax"  open only while the section's result is in this range (either may be left out)
///   "afterRoll": true         open only once the section has a result, whatever it is
///   A link with none of these is always open.
/// Result: a roll, fight or popup choice keeps its result on the character as an item of type "roll",
///   gameID "roll_<current sectionID>" (or the link's "resultID" if given; its outcome links then name the
///   same "resultID"), quantity = result + 1 (so no item / 0 means no result yet). The link that made
///   the result is blocked once there is one (one roll, fight or choice a section).
///   roll/skill/stat with "target": 1 = total >= target (passed), 0 = failed; without "target": the total.
///   combat: 1 = won, 0 = lost (a win also picks up config "BBBotzBodyCountGameID" x zombies, the body count).
///   popup/trade: the index of the chosen button (0 = first).
/// "roll"   {"dice": 2, "target": 8}                  roll that many six-sided dice
/// "skill"  {"dice": 2, "target": 8, "stat": "talentStat"}  adds the character's best stat of that type
/// "stat"   {"dice": 2, "target": 8, "stat": "Luck"}  adds the quantity of that item (gameID)
/// "combat" {"zombies": 3}                           the fight of BBZombatController against that many
/// "popup"  {"text": "popup words", "buttons": [ {"label": "Take it", "items": {"Rope": 1, "Gold": -2}},
///                                             {"label": "Leave it"} ]}
///          items: gameID -> quantity given (> 0) or taken (< 0) when that button is chosen
/// "trade"  as popup; the first button is the trade: while the character lacks what it takes the link is
///          blocked (also in free choice) and choosing it does nothing.
/// Free choice (config "freeReadModeActive") opens every other link.
/// </summary>
public class BBStoryLink
{
	public const BBLinkType BBRESULT_SIMPLE_LINK = BBLinkType.SIMPLE;
	
	public BBLinkType type;
	public int sectionID;
	
	protected Hashtable record;
	
	public static BBStoryLink linkWithRecord(Hashtable link) {
		BBLinkType linkType = (BBLinkType)System.Enum.Parse(typeof(BBLinkType), (string)link["linkType"], true);
		
		BBStoryLink storyLink = new BBStoryLink();
		if (linkType == BBLinkType.ROLL || linkType == BBLinkType.SKILL || linkType == BBLinkType.STAT)
			storyLink = new BBRollLink();
		else if (linkType == BBLinkType.COMBAT)
			storyLink = new BBCombatLink();
		else if (linkType == BBLinkType.POPUP)
			storyLink = new BBPopupLink();
		else if (linkType == BBLinkType.TRADE)
			storyLink = new BBTradeLink();
		
		storyLink.type = linkType;
		storyLink.record = link;
		storyLink.sectionID = intForKey(link, "sectionID");
		return storyLink;
	}
	
	protected static int intForKey(Hashtable table, string key) {
		return BBSystemHelper.intFromHashObject(table[key]);
	}
	
	/// <summary>
	/// Outcome links wait for the section's result and open for their range; a roll, fight or choice is
	/// closed once it has one. Free choice opens all.
	/// </summary>
	public virtual bool isBlock() {
		if (BBConfigManager.instance.boolForKey("freeReadModeActive"))
			return false;
		
		int result = keptResult();
		
		if (record["afterRoll"] != null || record["resultMin"] != null || record["resultMax"] != null) {
			if (result < 0)
				return true;
			if (record["resultMin"] != null && result < intForKey(record, "resultMin"))
				return true;
			return record["resultMax"] != null && result > intForKey(record, "resultMax");
		}
		
		return type != BBLinkType.SIMPLE && result >= 0;
	}
	
	string resultID() {
		if (record["resultID"] != null)
			return (string)record["resultID"];
		return "roll_" + BBGameController.instance.section.sectionID;
	}
	
	/// <summary>
	/// The section's result, or -1 before there is one.
	/// </summary>
	int keptResult() {
		return BBGameController.instance.character.inventoryItemQuantity(resultID()) - 1;
	}
	
	protected void keepResult(int result) {
		string gameID = resultID();
		BBGameController.instance.character.inventory[gameID] = new BBInventoryItem(gameID, "roll", gameID, result + 1, 0);
	}
}
