/// <summary>
/// The kinds of story link, named by a link record's "linkType" (see BBStoryLink).
/// </summary>
public enum BBLinkType
{
	SIMPLE,
	ROLL,
	SKILL,
	STAT,
	POPUP,
	TRADE,
	COMBAT
}
