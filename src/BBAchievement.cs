using System.Collections;

/// <summary>
/// An "achievement" or "imageAchievement" object of the book (see BBBook). An item achievement is
/// gained once every item in its "counts" was picked up at least that often; one without counts
/// is only granted by name (lucky roller, art lover) and an image achievement by its image.
/// </summary>
public class BBAchievement
{
	public string gameID;
	public int achievementID;
	public string description;
	public string imageRequired;
	public string wallImage;
	
	Hashtable counts;
	
	public BBAchievement(Hashtable data) {
		gameID = data["gameID"] as string;
		achievementID = BBSystemHelper.intFromHashObject(data["achievementID"]);
		description = data["description"] as string;
		imageRequired = data["imageRequired"] as string;
		wallImage = data["wallImage"] as string;
		counts = data["counts"] as Hashtable;
	}
	
	/// <summary>
	/// itemCounts maps gameIDs to how often they were picked up (boxed ints).
	/// </summary>
	public bool didGainAchievement(Hashtable itemCounts) {
		if (counts == null || counts.Count == 0)
			return false;
		
		foreach (string itemID in counts.Keys) {
			int have = 0;
			if (itemCounts.ContainsKey(itemID))
				have = (int)itemCounts[itemID];
			if (have < BBSystemHelper.intFromHashObject(counts[itemID]))
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// The key under which a gained achievement is counted, apart from the items of the same gameID.
	/// </summary>
	public static string idKeyWithAchievement(BBAchievement achievement) {
		return "achievement_" + achievement.gameID;
	}
}
