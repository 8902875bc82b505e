using UnityEngine;
using System.Collections;

/// <summary>
/// Roll, skill and stat links: "dice" six-sided dice, plus the character's stat for skill and stat
/// links, against an optional "target" (record format in BBStoryLink).
/// </summary>
public class BBRollLink : BBStoryLink
{
	private int total;
	
	public virtual bool isSimpleRoll() {
		return true;
	}
	
	public static ArrayList randomDiceValues(int count) {
		ArrayList values = new ArrayList();
		for (int i = 0; i < count; i++)
			values.Add(Random.Range(1, 7));
		return values;
	}
	
	/// <summary>
	/// Quick dice: the faces go straight to the thrower's delegate, with no throw.
	/// </summary>
	public void quickRoll(BBDiceThrower diceThrower) {
		diceThrower.rollDelegate.SendMessage(diceThrower.delegateMessage, randomDiceValues(intForKey(record, "dice")));
	}
	
	public void rollWithDiceThrower(BBDiceThrower diceThrower) {
		diceThrower.throwDice(intForKey(record, "dice"));
	}
	
	/// <summary>
	/// Adds the stat to the dice and keeps the result: passed (1) or failed (0) against the target, or the
	/// total when there is no target.
	/// </summary>
	public void rollDidCompleteWithTotal(int diceTotal) {
		total = diceTotal;
		
		BBCharacter character = BBGameController.instance.character;
		if (type == BBLinkType.STAT)
			total += character.inventoryItemQuantity((string)record["stat"]);
		
		if (type == BBLinkType.SKILL)
			total += character.bestStatOfType((string)record["stat"]).quantity;
		
		if (record["target"] == null)
			keepResult(total);
		else if (total >= intForKey(record, "target"))
			keepResult(1);
		else
			keepResult(0);
	}
	
	public string simpleRollPopupContent() {
		string key = "roll result";
		if (record["target"] != null)
			key = total >= intForKey(record, "target") ? "roll success" : "roll failure";
		
		string content = BBConfigManager.instance.stringForKey(key).Replace("<total>", string.Empty + total);
		return content.Replace("<target>", string.Empty + intForKey(record, "target"));
	}
	
	public string simpleRollPopupOkButton() {
		return BBConfigManager.instance.stringForKey("roll ok");
	}
}
