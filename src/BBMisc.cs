/*
 * Holds inventory item data and sorts a character's items for display. BBInventoryItem stores an
 * item's counts, stats and dice values. It converts to and from a Hashtable archive, copies itself
 * and formats its own description text. BBInventorySorter either returns flat lists filtered by
 * type, or splits items into named category lists that itemsInCategory hands out after a sort has
 * run. Every sort here uses InventoryItemComparer, which orders items by pickupOrder.
 */
using System.Collections;
using System.Collections.Generic;

public class BBInventoryItem
{
    public string gameID;
    public int quantity;
    public string type;
    public string name;
    public int slots;
    public int pickupOrder;
    
    public string statID;
    public int statValue;
    public bool equipped;
    
    public string bonusID;
    public int bonusValue;
    
    public int attackValue;
    public int defendValue;
    
    /// <summary>
    /// The quantity before any bonus; setNoBonus restores quantity to it, and resetQuantity sets
    /// both together.
    /// </summary>
    public int preBonusQuantity;
    public int damageModifier;
    
    public int diceValue;
    public int baseValue;
    
    /// <summary>
    /// Restores an item written by archiveRepresentation. Strings are read with as, so a missing or
    /// non-string entry leaves them null. equipped is neither written nor read, so a restored item
    /// starts unequipped.
    /// </summary>
    public BBInventoryItem(Hashtable archive) {
        
        quantity = (int)BBSystemHelper.intFromHashObject(archive["quantity"]);
        
        statValue = (int)BBSystemHelper.intFromHashObject(archive["statValue"]);
        bonusValue = (int)BBSystemHelper.intFromHashObject(archive["bonusValue"]);
        slots = (int)BBSystemHelper.intFromHashObject(archive["slots"]);
        damageModifier = (int)BBSystemHelper.intFromHashObject(archive["damageModifier"]);
        
        diceValue = (int)BBSystemHelper.intFromHashObject(archive["diceValue"]);
        baseValue = (int)BBSystemHelper.intFromHashObject(archive["baseValue"]);

        attackValue = (int)BBSystemHelper.intFromHashObject(archive["attackValue"]);
        defendValue = (int)BBSystemHelper.intFromHashObject(archive["defendValue"]);
        pickupOrder = (int)BBSystemHelper.intFromHashObject(archive["pickupOrder"]);
        
        preBonusQuantity = (int)BBSystemHelper.intFromHashObject(archive["preBonusQuantity"]);
        
        gameID = archive["gameID"] as string ;
        type = archive["type"] as string;
        name = archive["name"] as string;

        // statID and bonusID are archived only when set, so they are read only when present.
        if (archive["statID"] != null)
            statID = archive["statID"] as string;
        
        if (archive["bonusID"] != null)
            bonusID = archive["bonusID"] as string;
    }
    
    /// <summary>
    /// An item made this way has quantity 1 and no slots.
    /// </summary>
    public BBInventoryItem(string anID, string aType, string aName) : this(anID, aType, aName, 1, 0) {
        
    }
    
    public BBInventoryItem(string anID, string aType, string aName, int qty, int newSlots) {
        
        gameID = anID;
        
        type = aType;
        // A null type becomes "hidden", which filteredList never returns, and a null name falls
        // back to gameID.
        if (type == null)
            type = "hidden";
        
        name = aName;
        if (name == null)
            name = gameID;
        
        quantity = qty;
        preBonusQuantity = qty;
        
        slots = newSlots;
        
        statID = null;
        statValue = 0;
        
        bonusID = null;
        bonusValue = 0;
        
        damageModifier = 0;
        
        equipped = false;
        
        // Attack and defend default to 1, while every other number starts at 0.
        attackValue = 1;
        defendValue = 1;
        
        baseValue = 0;
        diceValue = 0;
        
        pickupOrder = 0;
    }
    
    public Hashtable archiveRepresentation() {
        
        Hashtable archive = new Hashtable();
        
        archive["quantity"] = quantity;
        
        archive["statValue"] = statValue;
        archive["bonusValue"] = bonusValue;
        archive["slots"] = slots;
        
        archive["diceValue"] = diceValue;
        archive["baseValue"] = baseValue;
        
        archive["attackValue"] = attackValue;
        archive["defendValue"] = defendValue;
        
        archive["pickupOrder"] = pickupOrder;
        archive["preBonusQuantity"] = preBonusQuantity;
        archive["damageModifier"] = damageModifier;
        
        archive["gameID"] = gameID;
        archive["type"] = type;
        archive["name"] = name;
        
        if (statID != null) 
            archive["statID"] = statID;

        if (bonusID != null) 
            archive["bonusID"] = bonusID;
        
        return archive;
    }
    
    public BBInventoryItem deepCopy() {
        // The five-argument constructor sets preBonusQuantity to quantity; the source's
        // preBonusQuantity overwrites it below. equipped is not copied, so the copy starts
        // unequipped.
        BBInventoryItem copyItem = new BBInventoryItem(gameID, type, name, quantity, slots);
        
        copyItem.statValue = statValue;
        copyItem.bonusValue = bonusValue;
        
        copyItem.attackValue = attackValue;
        copyItem.defendValue = defendValue;

        copyItem.diceValue = diceValue;
        copyItem.baseValue = baseValue;
        
        copyItem.pickupOrder = pickupOrder;
        copyItem.preBonusQuantity = preBonusQuantity;
        copyItem.damageModifier = damageModifier;
        
        copyItem.statID = statID;
        copyItem.bonusID = bonusID;
        
        return copyItem;
    }
    
    /// <summary>
    /// Drops any bonus applied on top: an item with quantity 5 and preBonusQuantity 3 goes back to
    /// 3.
    /// </summary>
    public void setNoBonus() {
        quantity = preBonusQuantity;
    }
    
    /// <summary>
    /// Sets both values, so a later setNoBonus returns to this amount.
    /// </summary>
    public void resetQuantity(int aQuantity) {
        quantity = aQuantity;
        preBonusQuantity = aQuantity;
    }
    
    public string damageDescription() {
        
        if (statValue == 0) 
            return inventoryDescription();
        
        // For example, statValue 2 with damageModifier 1 gives "Sword 2d6+1". A negative modifier
        // keeps its minus sign, so -1 gives "2d6-1".
        string descString = name + " " + statValue + "d6";
        
        if (damageModifier != 0) {
            descString += (damageModifier > 0 ? "+" : "") + damageModifier;
        }
        return descString;
    }
    
    /// <summary>
    /// The first matching format wins. Type "name" gives "Name:Torch", "proxy" gives "Torch VIT:5",
    /// and slots 3 with quantity 2 gives "Torch:2/3". No slots with quantity 12 gives "Torch x12".
    /// Anything else, such as quantity 1 or 0, gives the name alone.
    /// </summary>
    public string inventoryDescription() {
        
        if (type == "name") 
            return "Name:" + name;
        
        if (type == "proxy") 
            return name + " VIT:" + quantity;
               
        if (slots > 0) 
            return name + ":" + quantity + "/" + slots;
        
        if (quantity > 1 && slots > 0) 
            return name + ":" + quantity + "/" + slots;
        
        if (quantity > 1 && slots == 0)
            return name + " x" + quantity;
        
        return name;
    }
    
    /// <summary>
    /// Refreshes stat, attack, defend and bonus values from the book's data for this gameID;
    /// quantity, name and type are left as they are. Section and roll items, and IDs for which the
    /// book returns null, are skipped.
    /// </summary>
    public void updateWithBook(BBBook theBook) {
        
        if (type == "section")
            return;
        
        if (type == "roll")
            return;
        
        Hashtable itemData = theBook.gameObjectWithID(gameID);
        
        if (itemData == null)
            return;

        // Each ID is taken with its value. A value is parsed from its text, so a missing or
        // non-numeric statValue makes int.Parse throw a FormatException.
        if (itemData["statID"] != null) {
            statID = itemData["statID"] as string;
            statValue = int.Parse(string.Empty + itemData["statValue"]); 
        }
        
        if (itemData["attackValue"] != null) 
            attackValue = int.Parse(string.Empty + itemData["attackValue"]); 
        
        if (itemData["defendValue"] != null) 
            defendValue = int.Parse(string.Empty + itemData["defendValue"]); 
        
        if (itemData["bonusID"] != null) {
            bonusID = itemData["bonusID"] as string;
            bonusValue = int.Parse(string.Empty + itemData["bonusValue"]); 
        }
        
    }
}

public class BBInventorySorter
{


    /// <summary>
    /// Category lists from the last sortWithItems, keyed by names such as "stats" and "cash"; empty
    /// until then.
    /// </summary>
    private Hashtable sortedItems = new Hashtable();
    protected InventoryItemComparer itemComparer = new InventoryItemComparer();
    /// <summary>
    /// An item is added once for each entry in categoryTypes equal to its type, so a repeated
    /// category adds it twice. Hidden and roll items are never added. The result is sorted by
    /// pickupOrder.
    /// </summary>
    public static ArrayList filteredList(BBCharacter character, string[] categoryTypes) {

        ArrayList unsortedList = new ArrayList();
        unsortedList.AddRange(character.inventory.Values);

        ArrayList sortedList = new ArrayList();
        
        foreach (BBInventoryItem item in unsortedList) {
            
            foreach (string filterType in categoryTypes) {
            
                if (item.type == "hidden" || item.type == "roll" )
                    continue;

                if (item.type == filterType)
                    sortedList.Add(item);
            }
        }
        
        
        InventoryItemComparer itemComparer = new InventoryItemComparer();
        sortedList.Sort(itemComparer);
        
        return sortedList;
    }
    
    /// <summary>
    /// Returns every item, including hidden, roll and zero-quantity ones, sorted by pickupOrder.
    /// </summary>
    public static ArrayList specialItems(BBCharacter character) {
        
        ArrayList unsortedList = new ArrayList();
        unsortedList.AddRange(character.inventory.Values); 
        
        InventoryItemComparer aComp = new InventoryItemComparer();
        unsortedList.Sort(aComp);
        
        return unsortedList;
    }   
    
    
    public void sortWithCharacter(BBCharacter character) {
        ArrayList allItems = new ArrayList();
        // The values are copied into a new list, so the sort below does not reorder the
        // character's inventory collection.
        allItems.AddRange(character.inventory.Values);       
        sortWithItems(allItems);
    }
    
    public void sortWithItems(ArrayList allItems) {
        
       


        // Sorts the caller's list in place; this order decides which stats count as primary below.
        allItems.Sort(itemComparer);
 
        
        ArrayList statsList = new ArrayList();
        ArrayList skndStatsList = new ArrayList();
        ArrayList miscList = new ArrayList();
        ArrayList hiddenList = new ArrayList();
        ArrayList equippedList = new ArrayList();
        ArrayList healingList = new ArrayList();
        ArrayList bookmarkList = new ArrayList();   
        ArrayList buffList = new ArrayList();
        ArrayList knowledgeList = new ArrayList();
        ArrayList ailmentsList = new ArrayList();
        ArrayList perksList = new ArrayList();
        ArrayList metaList = new ArrayList();
        ArrayList moneyList = new ArrayList();
        ArrayList awardsList = new ArrayList();
        ArrayList proxyList = new ArrayList();
        ArrayList extrasList = new ArrayList();
        
        foreach (BBInventoryItem item in allItems) {

            // Proxies and the stat types are kept whatever their quantity; every other item needs
            // a quantity of 1 or more.
            if (item.type == "proxy") {
                proxyList.Add(item);   
            } else if (item.type == "stat" || item.type == "lifeStat" || item.type == "talentStat" ||
                item.type == "attackStat" || item.type == "defendStat" || item.type == "rangedAttackStat") { 
                // The first five stats by pickupOrder are primary; a sixth or later stat goes to
                // secondaryStats.
                if (statsList.Count < 5) {
                    statsList.Add(item);
                    
                } else {
                    skndStatsList.Add(item);                    
                }
            } else {
                
                if (item.quantity < 1)
                    continue;
                
                // An equipped item goes to the equipped list whatever its type, so it is left out
                // of misc.
                if (item.equipped) {
                    equippedList.Add(item);
                }
                else if (item.type == "misc" || item.type == "melee" || item.type == "ranged" ||
                    item.type == "armour" || item.type == "helmet" || item.type == "gloves" || 
                    item.type == "boots" || item.type == "legArmour" || item.type == "ring" ||
                    item.type == "trinket" || item.type == "shield" ) {
                    
                    miscList.Add(item);
                    
                }  else if (item.type == "healing") {
                    healingList.Add(item);
                   
                } else if (item.type == "playerName") {
                    // Player name items, and any type not matched below, end up in the hidden
                    // list.
                    hiddenList.Add(item);
                    
                } else if (item.type == "extra") {
                    extrasList.Add(item);                    
                 
                } else if (item.type == "currency") {
                    moneyList.Add(item);
                    
                } else if (item.type == "award") {
                    awardsList.Add(item);                    
                 
                } else if (item.type == "bookmark" || item.type == "placedBookmark") {
                    bookmarkList.Add(item);
                    
                }else if (item.type == "buff" || item.type == "debuff") {
                    buffList.Add(item);
                    
                } else if (item.type == "knowledge") {
                    knowledgeList.Add(item);
                    
                } else if (item.type == "ailment") {
                    ailmentsList.Add(item);
                    
                } else if (item.type == "perk") {
                    perksList.Add(item);
                    
                } else if (item.type == "misc" || item.type == "melee"|| item.type == "ranged") {
                    metaList.Add(item);
                } else {
                    hiddenList.Add(item);
                }  
               
            }
        }

        // Replaces the previous result; every key below maps to a list, which may be empty. Buffs
        // and debuffs are stored under "feats" and currency under "cash".
        sortedItems.Clear();
        
        sortedItems["proxies"] = proxyList;
        
        sortedItems["equipped"] = equippedList;
        
        sortedItems["stats"] = statsList;
        sortedItems["secondaryStats"] = skndStatsList;
        
        sortedItems["misc"] = miscList;
        sortedItems["healing"] = healingList;
        
        sortedItems["extras"] = extrasList;
        
        sortedItems["hidden"] = hiddenList;
        sortedItems["perks"] = perksList;
        sortedItems["awards"] = awardsList;
        sortedItems["ailments"] = ailmentsList;
        sortedItems["knowledge"] = knowledgeList;
        sortedItems["feats"] = buffList;
        sortedItems["bookmarks"] = bookmarkList;
        sortedItems["cash"] = moneyList;
        sortedItems["meta"] = metaList;
        
    }
    
    /// <summary>
    /// Returns null for an unknown category or before any sort, since as on a missing key gives
    /// null.
    /// </summary>
    public ArrayList itemsInCategory(string category) {
        return sortedItems[category] as ArrayList;
    }
}

/// <summary>
/// Orders items by ascending pickupOrder and compares equal values as 0. ArrayList.Sort is not
/// stable, so items with equal pickupOrder may come out in any order.
/// </summary>
public class InventoryItemComparer : IComparer {
    
    private static BBInventoryItem i1;
    private static BBInventoryItem i2;
    
    int IComparer.Compare( object a, object b ) {
        i1 = (BBInventoryItem)a;
        i2 = (BBInventoryItem)b;
        
        if (i1.pickupOrder > i2.pickupOrder)
            return 1;
        
        if (i1.pickupOrder < i2.pickupOrder)
            return -1;
        
        return 0;
    }
    
}
