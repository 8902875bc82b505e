using System.Collections;

/// <summary>
/// A fight: BBZombatController takes it instead of the dice thrower and keeps its outcome through
/// pickupLinkItem (record format in BBStoryLink).
/// </summary>
public class BBCombatLink : BBRollLink
{
	public int zombieCount {
		get { return intForKey(record, "zombies"); }
	}
	
	public override bool isSimpleRoll() {
		return false;
	}
	
	/// <summary>
	/// Keeps the fight's result; a win also counts the zombies slain (the body count tally).
	/// </summary>
	public void pickupLinkItem(bool didWin) {
		keepResult(didWin ? 1 : 0);
		if (didWin)
			BBGameController.instance.character.pickupItemWithID(BBConfigManager.instance.stringForKey("BBBotzBodyCountGameID"), zombieCount);
	}
}
