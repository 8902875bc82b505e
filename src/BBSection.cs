using System.Collections;

/// <summary>
/// One section of a book: the records the layout places (text, image and link records, see BBBook).
/// displayID is the number shown to the reader; section 0 holds the credits.
/// </summary>
public class BBSection
{
	public int sectionID;
	public int displayID;
	public ArrayList records;
	
	public BBSection(Hashtable sectionData) {
		sectionID = BBSystemHelper.intFromHashObject(sectionData["sectionID"]);
		displayID = sectionID;
		if (sectionData["displayID"] != null)
			displayID = BBSystemHelper.intFromHashObject(sectionData["displayID"]);
		records = (ArrayList)sectionData["records"];
	}
}
