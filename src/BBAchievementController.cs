/*
 * Tracks collected item counts and earned achievements in one hashtable, saves it as JSON in the
 * documents directory, and awards achievements when their conditions are met. Achievement
 * definitions come from the book's objects of type "achievement" and "imageAchievement", kept in
 * two separate lists. Pickups and viewed images add counts through incrementItem, then
 * checkItemAchievements tests each item achievement against the counts. Gaining an achievement
 * records two counters and saves the file. loadItems and loadAchievements are each guarded by a
 * flag, so the instance getter and Start can both call them and loading still happens once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BBAchievementController : MonoBehaviour {
    /// <summary>
    /// didLoad guards loadAchievements and didLoadItems guards loadItems, so any second call
    /// returns at once.
    /// </summary>
    bool didLoad = false;
    bool didLoadItems = false;

    /// <summary>
    /// Item achievements are tested against the collected counts; image achievements are matched to
    /// images as they are shown.
    /// </summary>
    List<BBAchievement> itemAchievements = new List<BBAchievement>();
    List<BBAchievement> imageAchievements = new List<BBAchievement>();
    public BBBook theBook;

    private static BBAchievementController sharedInstance = null;
    public static BBAchievementController instance {
        get {
            // The first access searches the scene and loads items and achievements before
            // returning, so a caller that reaches the controller before its Start still sees
            // loaded data.
            if (sharedInstance == null) {
                sharedInstance = FindObjectOfType (typeof(BBAchievementController)) as BBAchievementController;
                if (sharedInstance == null) {
					Debug.Log("Could not locate a BBAchievementController object. You have to have exactly one BBAchievementController in the scene.");
                    // With no controller in the scene the getter logs and returns null, and later
                    // accesses search again.
                    return null;
                }	
				sharedInstance.loadItems();
				sharedInstance.loadAchievements();
            } 


            return sharedInstance;
        }
    }

    public void Start() {
		// These are no-ops if the instance getter has already loaded.
		loadItems();
		loadAchievements();
        // The method named BBGameSaveNotification below saves the counts.
        BBNotificationServer.instance.addObserver(gameObject,"BBGameSaveNotification");

        // A null character means the classic-win achievement cannot be granted by this check,
        // because gainAchievement returns early for it without a character.
        checkItemAchievements(null);
        checkAllImageAchievements();
    }

	public void loadAchievements() {
        if (didLoad) return;
        didLoad = true;

        // A book assigned in the inspector is kept; otherwise one is built from the configured
        // gamebook prefix.
        if (theBook == null) {
            string bookPrefix = BBConfigManager.instance.stringForKey("gamebookPrefix");
            theBook = new BBBook(bookPrefix);
        }

        string achievementIDstring = string.Empty;

        ArrayList achievementGameObjects = theBook.gameObjectsOfType("achievement");
        foreach(Hashtable obj in achievementGameObjects) {
            BBAchievement anAchievement = new BBAchievement(obj);
            achievementIDstring += "," + anAchievement.gameID;
            itemAchievements.Add(anAchievement);
        }

        ArrayList galleryGameObjects = theBook.gameObjectsOfType("imageAchievement");
        foreach(Hashtable obj in galleryGameObjects) {
            BBAchievement anAchievement = new BBAchievement(obj);
            imageAchievements.Add(anAchievement);
        }
    }

    /// <summary>
    /// The character is passed through so that the classic-win achievement can be checked against
    /// its inventory.
    /// </summary>
    public void didPickup(BBInventoryItem pickupItem, BBCharacter character) {
        incrementItem(pickupItem.gameID, pickupItem.quantity);
        checkItemAchievements(character);
    }

    public void incrementItem(string gameID, int quantity) {
        // A new key takes the quantity as given; an existing key adds to it, so incrementing "gem"
        // by 2 and then by 3 stores 5.
        if (allItemsCollected.ContainsKey(gameID) == false) {
            allItemsCollected[gameID] = quantity;
            return;
        }        

        int count = (int)allItemsCollected[gameID];
        count += quantity;
        allItemsCollected[gameID] = count;
    }

    /// <summary>
    /// Holds both item counts and achievement markers keyed by ID, always as boxed ints; any key
    /// with a count above zero counts as gained in hasGainedAchievement.
    /// </summary>
    Hashtable allItemsCollected = new Hashtable();

    public void saveItems() {
        // Writes the whole table each time, replacing the previous file contents.
        BBSystemHelper.saveStringToFile(BBJSONParser.JsonEncode(allItemsCollected),filepath());
    }

    public void loadItems() {
        if (didLoadItems) return;
        didLoadItems = true;

        string data = BBSystemHelper.stringWithContentsOfFile(filepath());
        // A missing file leaves the table empty, so every achievement starts as not gained.
        if (data == null) {
            return;
        }

        Hashtable readDict = (Hashtable)BBJSONParser.JsonDecode(data);
        foreach(string key in readDict.Keys) {
            // Decoded JSON numbers are converted to int so that the (int) unboxing casts elsewhere
            // succeed.
            allItemsCollected[key] = BBSystemHelper.intFromHashObject(readDict[key]);
        }
    }

    /// <summary>
    /// Orders achievements ascending by their numeric achievementID.
    /// </summary>
    static int compareAchievementIDs(BBAchievement a, BBAchievement b) {
        if (a.achievementID > b.achievementID) return 1;
        if (a.achievementID < b.achievementID) return -1;
        return 0;
    }

    public List<BBAchievement> imageAchievementList() {
        // The stored list is sorted in place and returned itself, not a copy.
        imageAchievements.Sort(compareAchievementIDs);
        return imageAchievements;
    }

    public List<BBAchievement> itemAchievementList() {
        // With autoSortAchievements set, the item list is returned sorted by ID. Otherwise the
        // comma-separated "achievementOrder" config decides the order: IDs that match no
        // achievement are dropped, and an ID listed twice appears twice.
        if (BBConfigManager.instance.boolForKey("autoSortAchievements")) {

            itemAchievements.Sort(BBAchievementController.compareAchievementIDs);
            return itemAchievements;
            
        } else {
            List<BBAchievement> userOrderedAchievements = new List<BBAchievement>();

            string achievementOrder = BBConfigManager.instance.stringForKey("achievementOrder");
            // "," [0] is the char ',' needed by Split.
            string[] files = achievementOrder.Split("," [0]);

            foreach(string fileKey in files) {
                // achievementWithGameID also searches image achievements, so those can appear in
                // this list as well.
                BBAchievement nextAchievement = achievementWithGameID(fileKey);
                if (nextAchievement == null) continue;

                userOrderedAchievements.Add(nextAchievement);
            }

            return userOrderedAchievements;

        }
    }

    public string filepath() {
		string filename = "allItemsWithCounts";
		string userpath = BBSystemHelper.documentsDirectory();
		// No separator is inserted between the directory and the file name.
		return userpath + filename;
	}

    public void checkItemAchievements(BBCharacter character) {
        foreach(BBAchievement anAchievement in itemAchievements) {
            // gainAchievement ignores achievements already gained, so repeated checks never award
            // twice.
            if (anAchievement.didGainAchievement(allItemsCollected)) {
                gainAchievement(anAchievement,true,character);
            }
        }
    }

    public void checkAllImageAchievements() {
        string artLoverAchievementID = BBConfigManager.instance.stringForKey("artLoverAchievementGameID");

        // The art-lover award is given once, after every image achievement is gained; an empty
        // image list awards it immediately.
        if (hasGainedAchievement(artLoverAchievementID)) return;

        foreach(BBAchievement anAchievement in imageAchievements) {
            if (hasGainedAchievement(anAchievement) == false) return;
        }

        // gainAchievementWithID only searches item achievements, so the art-lover ID must be an
        // item achievement. The recheck then lets achievements that depend on the new counts fire.
        gainAchievementWithID(artLoverAchievementID,true);
        checkItemAchievements(null);

    }

    public void gainAchievement(BBAchievement achievementToGain, bool doShowPopup, BBCharacter character ) {
        // Gained status is keyed by idKeyWithAchievement, not by gameID.
        if (hasGainedAchievement(BBAchievement.idKeyWithAchievement(achievementToGain))) return;
        string classicWinID = BBConfigManager.instance.stringForKey("classicWinAchievementGameID");
        // The classic-win achievement needs a character whose DifficultyLevelClassic quantity is
        // nonzero; otherwise nothing is recorded.
        if (achievementToGain.gameID == classicWinID) {
            if (character == null) return;
            if (character.inventoryItemQuantity("DifficultyLevelClassic") == 0) return;
        }

        // Two counters are kept: the id key marks the achievement as gained, and the gameID count
        // lets other item achievements depend on this one.
        incrementItem(BBAchievement.idKeyWithAchievement(achievementToGain),1);
        incrementItem(achievementToGain.gameID, 1);

        if (doShowPopup) {
            BBAchievementPopup.popupWithAchievement(achievementToGain.gameID);   
        }

        // Saves immediately after every gain.
        BBGameSaveNotification();
    }

    public void gainAchievementWithImage(string imageName) {
        foreach(BBAchievement anAchievement in imageAchievements) {
            // Only the first image achievement requiring this image is gained; the recheck runs
            // whether or not any match.
            if (anAchievement.imageRequired == imageName) {
                gainAchievement(anAchievement,false, null);
                checkItemAchievements(null);
                return;
            }
        }

        checkItemAchievements(null);

    }

    public int itemCount(string gameID) {
        // Unknown IDs count as zero.
        if (allItemsCollected.ContainsKey(gameID) == false) return 0;

        int count = (int)allItemsCollected[gameID];
        return count;
    }

    public void gainImageAchievementWithID(string imageID) {
        foreach(BBAchievement anAchievement in imageAchievements) {
            // Matches on gameID, whereas gainAchievementWithImage matches on imageRequired.
            if (anAchievement.gameID == imageID) {
                gainAchievement(anAchievement,false, null);
                checkItemAchievements(null);
                return;
            }
        }

        checkItemAchievements(null);          
    }

    public void BBGameSaveNotification() {
        saveItems();
    }

    public bool hasGainedAchievement(BBAchievement achievement) {
        return hasGainedAchievement(BBAchievement.idKeyWithAchievement(achievement));
    }

    public bool hasGainedAchievement(string gameID) {
        // Works for any key in the table, either an item gameID or an achievement id key.
        if (allItemsCollected.ContainsKey(gameID) == false) return false;
        int count = (int)allItemsCollected[gameID];
        if (count > 0) return true;
        return false;

    }

    public void gainAchievementWithID(string achievementID, bool doShowPopup) {
        foreach(BBAchievement anAchievement in itemAchievements) {
            // An ID that matches no item achievement does nothing.
            if (anAchievement.gameID == achievementID) {
                gainAchievement(anAchievement,doShowPopup, null);
                return;
            }
        }
    }

    public BBAchievement achievementWithGameID(string gameID) {
        // Item achievements are searched first, so an ID present in both lists resolves to the
        // item one; null if none match.
        foreach(BBAchievement theAchievement in itemAchievements) {
            if (theAchievement.gameID == gameID) return theAchievement;
        }

        foreach(BBAchievement theAchievement in imageAchievements) {
            if (theAchievement.gameID == gameID) return theAchievement;
        }

        return null;
    }


}
