using System.Collections;

/// <summary>
/// The player: every item, stat and marker keyed by gameID, the section being read and the
/// sections read before it (for going back). Markers have no book entry: "section_&lt;id&gt;" items
/// (type "section") count visits, "roll_&lt;id&gt;" items (type "roll") hold roll and fight results.
/// </summary>
public class BBCharacter
{
	public Hashtable inventory = new Hashtable();
	public int currentSection;
	public ArrayList history = new ArrayList();
	
	int nextPickupOrder = 0;
	
	public BBCharacter() {
	}
	
	/// <summary>
	/// Restores a character from archiveRepresentation; items keep their archived values until
	/// updateWithBook.
	/// </summary>
	public BBCharacter(Hashtable archive) {
		currentSection = BBSystemHelper.intFromHashObject(archive["currentSection"]);
		
		foreach (object sectionID in (ArrayList)archive["history"])
			history.Add(BBSystemHelper.intFromHashObject(sectionID));
		
		foreach (Hashtable itemArchive in (ArrayList)archive["items"]) {
			BBInventoryItem item = new BBInventoryItem(itemArchive);
			inventory[item.gameID] = item;
			if (item.pickupOrder >= nextPickupOrder)
				nextPickupOrder = item.pickupOrder + 1;
		}
	}
	
	public Hashtable archiveRepresentation() {
		Hashtable archive = new Hashtable();
		archive["currentSection"] = currentSection;
		archive["history"] = new ArrayList(history);
		
		ArrayList items = new ArrayList();
		foreach (BBInventoryItem item in inventory.Values)
			items.Add(item.archiveRepresentation());
		archive["items"] = items;
		
		return archive;
	}
	
	public void updateWithBook(BBBook book) {
		foreach (BBInventoryItem item in inventory.Values)
			item.updateWithBook(book);
	}
	
	public BBInventoryItem inventoryItem(string gameID) {
		return inventory[gameID] as BBInventoryItem;
	}
	
	public int inventoryItemQuantity(string gameID) {
		BBInventoryItem item = inventoryItem(gameID);
		if (item == null)
			return 0;
		return item.quantity;
	}
	
	/// <summary>
	/// The earliest picked up item of the type, or null.
	/// </summary>
	public BBInventoryItem firstItemOfType(string type) {
		BBInventoryItem first = null;
		foreach (BBInventoryItem item in inventory.Values) {
			if (item.type == type && (first == null || item.pickupOrder < first.pickupOrder))
				first = item;
		}
		return first;
	}
	
	/// <summary>
	/// The item of the type with the highest quantity, or null.
	/// </summary>
	public BBInventoryItem bestStatOfType(string type) {
		BBInventoryItem best = null;
		foreach (BBInventoryItem item in inventory.Values) {
			if (item.type == type && (best == null || item.quantity > best.quantity))
				best = item;
		}
		return best;
	}
	
	/// <summary>
	/// The held weapon (an item with dice) with the most dice, and among equal dice the highest
	/// base value; null when nothing with dice is held.
	/// </summary>
	public BBInventoryItem bestDamage() {
		BBInventoryItem best = null;
		foreach (BBInventoryItem item in inventory.Values) {
			if (item.diceValue < 1 || item.quantity < 1)
				continue;
			if (best == null || item.diceValue > best.diceValue ||
				(item.diceValue == best.diceValue && item.baseValue > best.baseValue))
				best = item;
		}
		return best;
	}
	
	/// <summary>
	/// Adds quantity to the item, creating it from the book's entry (the current game controller's
	/// book) when it is new; an id without entry is a "section_"/"roll_" marker of that type, or
	/// hidden. The pickup is counted for achievements. Returns the held item.
	/// </summary>
	public BBInventoryItem pickupItemWithID(string gameID, int quantity) {
		BBInventoryItem item = addItemWithID(gameID, quantity);
		BBAchievementController.instance.didPickup(new BBInventoryItem(gameID, item.type, item.name, quantity, 0), this);
		
		return item;
	}
	
	/// <summary>
	/// Adds without counting for achievements (starting items).
	/// </summary>
	public BBInventoryItem addItemWithID(string gameID, int quantity) {
		BBInventoryItem item = inventoryItem(gameID);
		
		if (item != null) {
			item.resetQuantity(item.quantity + quantity);
			return item;
		}
		
		Hashtable itemData = BBGameController.instance.book.gameObjectWithID(gameID);
		if (itemData == null) {
			string type = null;
			if (gameID.StartsWith("section_"))
				type = "section";
			if (gameID.StartsWith("roll_"))
				type = "roll";
			item = new BBInventoryItem(gameID, type, null, quantity, 0);
		} else {
			item = new BBInventoryItem(gameID, itemData["type"] as string, itemData["name"] as string,
				quantity, BBSystemHelper.intFromHashObject(itemData["slots"]));
			item.diceValue = BBSystemHelper.intFromHashObject(itemData["diceValue"]);
			item.baseValue = BBSystemHelper.intFromHashObject(itemData["baseValue"]);
			item.updateWithBook(BBGameController.instance.book);
		}
		
		item.pickupOrder = nextPickupOrder++;
		inventory[gameID] = item;
		return item;
	}
	
	/// <summary>
	/// Takes quantity away from a held item; it stays held at zero.
	/// </summary>
	public void dropItemWithID(string gameID, int quantity) {
		BBInventoryItem item = inventoryItem(gameID);
		item.resetQuantity(item.quantity - quantity);
	}
	
	/// <summary>
	/// Spends one of the item (none when it is used up) and raises its stat (statID) by its
	/// statValue: a Medkit heals Vitality.
	/// </summary>
	public void useItem(BBInventoryItem item) {
		if (item.quantity < 1)
			return;
		
		dropItemWithID(item.gameID, 1);
		
		BBInventoryItem stat = inventoryItem(item.statID);
		stat.resetQuantity(stat.quantity + item.statValue);
	}
	
	/// <summary>
	/// A character counts as made once it holds "CharacterFullyCreated" (BBLoadBookAction).
	/// </summary>
	public bool isNewPlayer() {
		return inventoryItemQuantity("CharacterFullyCreated") == 0;
	}
	
	/// <summary>
	/// Moves to a section: the one left goes on the history and the visit is counted.
	/// </summary>
	public void visitSection(int sectionID) {
		history.Add(currentSection);
		currentSection = sectionID;
		pickupItemWithID("section_" + sectionID, 1);
	}
	
	/// <summary>
	/// Returns to the section read before this one, if there is one.
	/// </summary>
	public void goBackOneStep() {
		if (history.Count == 0)
			return;
		
		currentSection = (int)history[history.Count - 1];
		history.RemoveAt(history.Count - 1);
	}
}
