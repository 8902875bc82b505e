/*
 * Runs one dice-based fight between the player's character and a list of enemies, with two
 * variants picked from config (Kong and Yurr) that share the same turn flow. startCombat counts
 * the enemies and calls setupCombat, which picks the weapon, stamina and a per-enemy life list; a
 * popup then offers attack or grenade, and either choice rolls dice, instantly or through the dice
 * thrower. rollDidFinishWithValues totals the roll and sends the damage to the enemies or to the
 * character. After enemies die, zombiesFinishedDying (set as the zombies controller's notification
 * message, or invoked directly) schedules applyDamageToCharacter, which invokes showContinue.
 * showContinue either ends the fight through the win or lose checks or offers the next attack.
 * finalTap writes stamina and outcome back to the character, and the shared fields (zombies,
 * stamina, diceResultsTotal, grenade) carry state from one step of a turn to the next.
 */
using System;
using System.Collections;
using UnityEngine;

public class BBZombatController : MonoBehaviour
{
	/// <summary>
	/// Set from the game controller in startCombat; setupCombat reads it, so startCombat has to run
	/// first.
	/// </summary>
	private BBCharacter character;
	/// <summary>
	/// True only for the roll started by playerGrenade: the base becomes +1 and the kill sound
	/// becomes the grenade sound.
	/// </summary>
	private bool grenade;
	public BBZombatWeaponImage weaponImage;
	public BBZombatZombiesController zombiesController;
	public BBZombatDiceView diceView;
	public GameObject concussedSprite;
	public UILabel staminaValueLabel;
	public UILabel characterDamageLabel;
	public BBUILabelContent weaponDamageDiceLabel;
	public GameObject baseDamageLabel;
	public GameObject bloodSpatter;
	public AudioClip defaultSound;
	/// <summary>
	/// Set by the win and lose checks and passed to storyLink.pickupLinkItem in finalTap.
	/// </summary>
	public bool didWin;
	private bool isKong;
	private bool isYurr;
	private BBCombatLink storyLink;
	/// <summary>
	/// "weaponSound_" plus the weapon's gameID; used as the kill sound, with the chainsaw key
	/// handled separately.
	/// </summary>
	private string weaponSoundKey;
	private BBDiceThrower diceThrower;
	private BBMasterLayout masterLayout;
	/// <summary>
	/// A weapon hit deals the sum of numberOfDice rolls plus diceBase, which may be negative.
	/// </summary>
	private int numberOfDice;
	private int diceBase;
	/// <summary>
	/// Damage of the last roll after all modifiers, never below 0; also substituted into popup
	/// texts.
	/// </summary>
	private int diceResultsTotal;
	private int numberOfZombies;
	private int stamina;
	/// <summary>
	/// One boxed int per living enemy, holding its remaining life; damage is spent on the entries
	/// from front to back.
	/// </summary>
	private ArrayList zombies = new ArrayList();
	/// <summary>
	/// Index of the next yurrSlashes entry to reveal; reset to 0 in setupCombat.
	/// </summary>
	private int slashIndex;
	private GameObject soundFX;

	public GameObject[] yurrSlashes;
	public GameObject yurrTitle;
	public UILabel yurrStamina;

	/// <summary>
	/// soundFX is looked up only if it was not assigned in the inspector; a missing thrower or
	/// layout returns early, leaving the dice and the blood spatter as they were.
	/// </summary>
	private void Start()
	{
		if (this.soundFX == null)
		{
			this.soundFX = GameObject.Find("SoundFX");
		}
		this.diceThrower = GameObject.Find("DiceThrower").GetComponent<BBDiceThrower>();
		this.masterLayout = GameObject.FindGameObjectWithTag("masterLayout").GetComponent<BBMasterLayout>();
		if (this.diceThrower == null)
		{
			Debug.Log("CANNOT FIND DiceThrower!!");
			return;
		}
		if (this.masterLayout == null)
		{
			Debug.Log("CANNOT FIND masterLayout!!");
			return;
		}
		this.diceView.resetDice();
		this.bloodSpatter.SetActiveRecursively(false);
	}

	/// <summary>
	/// Example: (2, 3) gives "2D6+3"; (2, -1) gives "2D6-1" because the negative number carries its
	/// own minus; (2, 0) gives "2D6".
	/// </summary>
	private void updateWeaponDamageLabel(int count, int plusValue)
	{
		if (plusValue > 0)
		{
			this.weaponDamageDiceLabel.setLabelContent(string.Empty + count + "D6+" + plusValue);
			return;
		}
		if (plusValue < 0)
		{
			this.weaponDamageDiceLabel.setLabelContent(string.Empty + count + "D6" + plusValue);
		}
		else
		{
			this.weaponDamageDiceLabel.setLabelContent(string.Empty + count + "D6");
		}
	}

	/// <summary>
	/// Both mode flags are cleared first so the previous fight's mode never carries over; the same
	/// config key decides both modes, so at most one is switched on.
	/// </summary>
	public void setupCombat()
	{
		this.isKong = false;
		this.isYurr = false;
		this.zombiesController.isKong = false;
		this.zombiesController.isYurr = false;
		if (BBConfigManager.instance.stringForKey("zombatRollViewControllerClass") == "BBZombieYurrCombatController")
		{
			this.isYurr = true;
			this.zombiesController.isYurr = true;
			this.yurrStamina.gameObject.SetActiveRecursively(true);
			// The Yurr stamina label starts at "7" and gets each new remaining life appended by
			// applyDamageToYurr.
			this.yurrStamina.text = "7";
			this.yurrTitle.SetActiveRecursively(true);
			this.slashIndex = 0;
			GameObject[] array = this.yurrSlashes;
			for (int i = 0; i < array.Length; i++)
			{
				GameObject gameObject = array[i];
				gameObject.SetActiveRecursively(false);
			}
		}
		if (BBConfigManager.instance.stringForKey("zombatRollViewControllerClass") == "BBZombieKongCombatController")
		{
			this.isKong = true;
			this.zombiesController.isKong = true;
		}
		// numberOfZombies has to be set already, which startCombat does before calling this.
		this.zombiesController.zombieCount = this.numberOfZombies;
		this.zombiesController.updateZombies();
		BBInventoryItem bBInventoryItem = BBGameController.instance.character.bestDamage();
		// With the override on, the weapon is whatever item the character holds with the
		// configured gameID instead of the best damage item.
		if (BBConfigManager.instance.boolForKey("zombatDoOverrideWeapon"))
		{
			string gameID = BBConfigManager.instance.stringForKey("zombatWeaponGameID");
			bBInventoryItem = this.character.inventoryItem(gameID);
		}
		this.weaponSoundKey = "weaponSound_" + bBInventoryItem.gameID;
		BBInventoryItem bBInventoryItem2 = this.character.bestStatOfType("lifeStat");
		this.diceBase = bBInventoryItem.baseValue;
		this.numberOfDice = bBInventoryItem.diceValue;
		this.weaponImage.updateDisplay();
		this.updateWeaponDamageLabel(this.numberOfDice, this.diceBase);
		// Without a lifeStat item, stamina keeps whatever value it held before.
		if (bBInventoryItem2 != null)
		{
			this.stamina = bBInventoryItem2.quantity;
		}
		this.staminaValueLabel.text = string.Empty + this.stamina;
		// Example: 3 zombies with a per-zombie life of 4 gives zombies = [4, 4, 4].
		int num = BBConfigManager.instance.intForKey("zombatPerZombieLife");
		this.zombies.Clear();
		for (int i = 0; i < this.numberOfZombies; i++)
		{
			this.zombies.Add(num);
		}
		this.diceView.resetDice();
		this.bloodSpatter.SetActiveRecursively(false);
	}

	/// <summary>
	/// Entry point of a fight. Extra enemies come from the quantity of a configured inventory item:
	/// 5 from the link plus a quantity of 2 gives 7. The intro popup is delayed 0.45 s after the
	/// sheet is asked to show.
	/// </summary>
	public void startCombat(BBCombatLink theLink)
	{
		this.storyLink = theLink;
		this.concussedSprite.SetActiveRecursively(false);
		this.character = BBGameController.instance.character;
		string gameID = BBConfigManager.instance.stringForKey("zombatZombieCountGameID");
		int num = 0;
		if (gameID != null)
		{
			num = this.character.inventoryItemQuantity(gameID);
		}
		this.numberOfZombies = theLink.zombieCount + num;
		this.setupCombat();
		BBNotificationServer.instance.postNotification("BBOpenCombatNotification");
		base.SendMessage("showCombatSheet", SendMessageOptions.DontRequireReceiver);
		base.Invoke("showStartingPopup", 0.45f);
	}

	public void showStartingPopup()
	{
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("zombie combat intro"));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat attack"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "playerAttack", base.gameObject);
		// Grenades are offered only in plain mode and only while at least one "Grenade" is held;
		// buttonCount goes from 1 to 2 so the second button shows.
		if (!this.isKong && !this.isYurr && this.character.inventoryItemQuantity("Grenade") > 0)
		{
			BBUIPopupPanel.sharedPopupPanel.buttonCount = 2;
			BBUIPopupPanel.sharedPopupPanel.setButtonLabel(1, BBConfigManager.instance.stringForKey("zombie combat grenade"));
			BBUIPopupPanel.sharedPopupPanel.setButtonAction(1, "playerGrenade", base.gameObject);
		}
		this.diceView.resetDice();
		BBUIPopupPanel.sharedPopupPanel.showPopup();
	}

	/// <summary>
	/// Called after each counterattack. The win check runs before the lose check, and Kong and Yurr
	/// use their own popups. In plain mode &lt;damage&gt; is the remaining zombies times the
	/// per-zombie damage (2 zombies × 3 = 6), and &lt;total&gt; is the last roll.
	/// </summary>
	public void showContinue()
	{
		if (this.checkWin())
		{
			return;
		}
		if (this.checkLose())
		{
			return;
		}
		if (this.isKong)
		{
			this.showKongContinue();
			return;
		}
		if (this.isYurr)
		{
			this.showYurrContinue();
			return;
		}
		string lookUpKey = "zombie combat miss";
		if (this.diceResultsTotal > 0)
		{
			lookUpKey = "zombie combat hit";
		}
		int num = BBConfigManager.instance.intForKey("zombatPerZombieDamage");
		int num2 = this.zombies.Count * num;
		string text = BBConfigManager.instance.stringForKey(lookUpKey);
		text = text.Replace("<damage>", string.Empty + num2);
		text = text.Replace("<total>", string.Empty + this.diceResultsTotal);
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(text);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat attack"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "playerAttack", base.gameObject);
		if (this.character.inventoryItemQuantity("Grenade") > 0)
		{
			BBUIPopupPanel.sharedPopupPanel.buttonCount = 2;
			BBUIPopupPanel.sharedPopupPanel.setButtonLabel(1, BBConfigManager.instance.stringForKey("zombie combat grenade"));
			BBUIPopupPanel.sharedPopupPanel.setButtonAction(1, "playerGrenade", base.gameObject);
		}
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		this.diceThrower.reset();
	}

	/// <summary>
	/// Clears the grenade flag so a turn after a grenade uses the weapon's dice and base again.
	/// </summary>
	public void playerAttack()
	{
		this.grenade = false;
		this.bloodSpatter.SetActiveRecursively(false);
		this.diceView.resetDice();
		this.weaponImage.updateDisplay();
		this.updateWeaponDamageLabel(this.numberOfDice, this.diceBase);
		this.rollWithNumberOfDice(this.numberOfDice);
	}

	/// <summary>
	/// A grenade is 2 dice plus 1, shown as "2D6+1"; one Grenade is removed from the inventory
	/// before the roll.
	/// </summary>
	public void playerGrenade()
	{
		this.grenade = true;
		this.updateDamageLabel();
		this.diceView.resetDice();
		this.bloodSpatter.SetActiveRecursively(false);
		this.weaponImage.setGrenade();
		this.updateWeaponDamageLabel(2, 1);
		BBGameController.instance.character.dropItemWithID("Grenade", 1);
		this.rollWithNumberOfDice(2);
	}

	/// <summary>
	/// With the "BBQuickdiceOn" pref at 1 the animation is skipped and random values go straight to
	/// rollDidFinishWithValues; otherwise the thrower sends that same message to this object when
	/// it finishes.
	/// </summary>
	public void rollWithNumberOfDice(int numberOfDice)
	{
		if (PlayerPrefs.GetInt("BBQuickdiceOn", 0) == 1)
		{
			this.rollDidFinishWithValues(BBRollLink.randomDiceValues(numberOfDice));
			return;
		}
		this.diceThrower.rollDelegate = base.gameObject;
		this.diceThrower.delegateMessage = "rollDidFinishWithValues";
		this.diceThrower.throwDice(numberOfDice);
	}

	/// <summary>
	/// Example: a 2-die weapon with base +1 rolling 3 and 5 gives 9, or 5 with the concussion item.
	/// Rolls of 1 and 1 with base -1 and concussion give -3, clamped to 0. In plain mode a total of
	/// 0 means the character is hit with no zombies killed, while Kong and Yurr receive the total
	/// even when it is 0.
	/// </summary>
	public virtual void rollDidFinishWithValues(ArrayList rolledResults)
	{
		BBStoryLinkAction.checkAchievementWithValues(rolledResults);
		if (this.grenade)
		{
			// The grenade's displayed base of 1 matches the +1 added to the total below.
			this.diceView.setDiceResults(rolledResults, 1);
		}
		else
		{
			this.diceView.setDiceResults(rolledResults, this.diceBase);
		}
		this.diceResultsTotal = 0;
		foreach (int num in rolledResults)
		{
			this.diceResultsTotal += num;
		}
		if (this.grenade)
		{
			this.diceResultsTotal++;
		}
		else
		{
			this.diceResultsTotal += this.diceBase;
		}
		if (BBGameController.instance.character.inventoryItemQuantity(BBConfigManager.instance.stringForKey("botzConcussionID")) > 0)
		{
			this.diceResultsTotal -= 4;
			this.addConcussedView();
		}
		if (this.diceResultsTotal < 0)
		{
			this.diceResultsTotal = 0;
		}
		this.updateDamageLabel();
		if (this.isKong)
		{
			this.applyDamageToKong(this.diceResultsTotal);
			return;
		}
		if (this.isYurr)
		{
			this.applyDamageToYurr(this.diceResultsTotal);
			return;
		}
		if (this.diceResultsTotal > 0)
		{
			this.applyDamageToZombies(this.diceResultsTotal);
		}
		else
		{
			this.applyDamageToCharacter();
		}
	}

	public void updateDamageLabel()
	{
	}

	/// <summary>
	/// Counterattack: remaining zombies times the per-zombie damage, so after a clean sweep it is
	/// 0, yet the blood spatter and hit sound still play. Stamina stops at 0, which checkLose
	/// treats as a loss, and showContinue follows 1.1 s later.
	/// </summary>
	public void applyDamageToCharacter()
	{
		int num = BBConfigManager.instance.intForKey("zombatPerZombieDamage");
		int num2 = this.zombies.Count * num;
		this.stamina -= num2;
		if (this.stamina < 0)
		{
			this.stamina = 0;
		}
		this.staminaValueLabel.text = string.Empty + this.stamina;
		this.characterDamageLabel.text = string.Empty + num2;
		this.bloodSpatter.gameObject.SetActiveRecursively(true);
		this.soundFX.SendMessage("playSoundWithKey", "weaponSound_playerHit", SendMessageOptions.DontRequireReceiver);
		base.Invoke("showContinue", 1.1f);
	}

	public void addConcussedView()
	{
		this.concussedSprite.gameObject.SetActiveRecursively(true);
	}

	/// <summary>
	/// Spends damage on zombies in list order: each whose life fits in the remaining damage dies,
	/// the first that does not fit takes the rest, and later ones are untouched. Example: [4, 4, 4]
	/// with 9 gives 9→5→1, then the third drops to 3, so the list becomes [3] and 2 are killed.
	/// </summary>
	public void applyDamageToZombies(int damage)
	{
		Debug.Log("APPLY DAMAGE TO ZOMBIES");
		int count = this.zombies.Count;
		int num = damage;
		ArrayList arrayList = new ArrayList();
		foreach (int num2 in this.zombies)
		{
			if (num >= num2)
			{
				num -= num2;
			}
			else if (num > 0)
			{
				int value = num2 - num;
				arrayList.Add(value);
				num = 0;
			}
			else
			{
				arrayList.Add(num2);
			}
		}
		this.zombies.Clear();
		this.zombies.AddRange(arrayList);
		int count2 = this.zombies.Count;
		int num3 = count - count2;
		// More kills give a shorter delay per kill: over 5 gives 0.15 s, over 10 gives 0.1 s.
		this.zombiesController.killDelay = 0.2f;
		if (num3 > 5)
		{
			this.zombiesController.killDelay = 0.15f;
		}
		if (num3 > 10)
		{
			this.zombiesController.killDelay = 0.1f;
		}
		this.zombiesController.notificationDelegate = base.gameObject;
		this.zombiesController.notificationMessage = "zombiesFinishedDying";
		// The grenade and the chainsaw key pass an empty sound to the kill call and play their own
		// sound once instead.
		if (this.grenade)
		{
			this.zombiesController.killZombiesWithSound(string.Empty, num3);
			this.boom();
			return;
		}
		if (this.weaponSoundKey == "weaponSound_Chainsaw2D63")
		{
			this.zombiesController.killZombiesWithSound(string.Empty, num3);
			this.brrrraaaawww();
			return;
		}
		this.zombiesController.killZombiesWithSound(this.weaponSoundKey, num3);
	}

	/// <summary>
	/// Notification target for finished kill animations; the counterattack follows after 0.35 s.
	/// </summary>
	public void zombiesFinishedDying()
	{
		base.Invoke("applyDamageToCharacter", 0.35f);
	}

	private bool checkWin()
	{
		if (this.isKong)
		{
			return this.checkKongWin();
		}
		if (this.isYurr)
		{
			return this.checkYurrWin();
		}
		// Plain win needs stamina above 0 and no zombies left.
		if (this.stamina == 0 || this.zombies.Count > 0)
		{
			return false;
		}
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("zombie combat win").Replace("<total>", string.Empty + this.diceResultsTotal));
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat win ok"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "finalTap", base.gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		this.didWin = true;
		this.diceThrower.reset();
		return true;
	}

	/// <summary>
	/// Shared by all modes. Stamina at 0 or below loses, and if the last roll did damage, the "lose
	/// with hit" text gets that total in place of &lt;insert&gt;.
	/// </summary>
	private bool checkLose()
	{
		if (this.stamina > 0)
		{
			return false;
		}
		if (this.diceResultsTotal > 0)
		{
			string text = string.Empty + this.diceResultsTotal;
			string text2 = BBConfigManager.instance.stringForKey("zombie combat lose with hit").Replace("<insert>", text);
			BBUIPopupPanel.sharedPopupPanel.setPopupContents(text2);
		}
		else
		{
			BBUIPopupPanel.sharedPopupPanel.setPopupContents(BBConfigManager.instance.stringForKey("zombie combat lose"));
		}
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat lose ok"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "finalTap", base.gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		this.didWin = false;
		this.diceThrower.reset();
		return true;
	}

	/// <summary>
	/// Results are written to the character before the master layout's rollDidComplete; the variant
	/// enemy parent is hidden 0.5 s later.
	/// </summary>
	public void finalTap()
	{
		this.diceThrower.reset();
		base.SendMessage("hideCombatSheet", SendMessageOptions.DontRequireReceiver);
		BBMasterLayout component = GameObject.FindGameObjectWithTag("masterLayout").GetComponent<BBMasterLayout>();
		this.applyResultsToCharacter();
		component.rollDidComplete();
		if (this.isYurr)
		{
			base.Invoke("cleanUpYurr", 0.5f);
		}
		if (this.isKong)
		{
			base.Invoke("cleanUpKong", 0.5f);
		}
		BBNotificationServer.instance.postNotification("BBCrossfadeToBackground");
		BBNotificationServer.instance.postNotification("BBCloseCombatNotification");
	}

	/// <summary>
	/// Stamina goes into the first lifeStat item, not below 0. The zombie-count and concussion
	/// items are reset to 0, so the next startCombat adds no extra zombies and rolls without the
	/// -4.
	/// </summary>
	public void applyResultsToCharacter()
	{
		BBInventoryItem bBInventoryItem = this.character.firstItemOfType("lifeStat");
		bBInventoryItem.resetQuantity(this.stamina);
		if (bBInventoryItem.quantity < 0)
		{
			bBInventoryItem.resetQuantity(0);
		}
		this.storyLink.pickupLinkItem(this.didWin);
		string gameID = BBConfigManager.instance.stringForKey("zombatZombieCountGameID");
		BBInventoryItem bBInventoryItem2 = this.character.inventoryItem(gameID);
		if (bBInventoryItem2 != null)
		{
			bBInventoryItem2.resetQuantity(0);
		}
		Debug.Log("concussion item id " + BBConfigManager.instance.stringForKey("botzConcussionID"));
		BBInventoryItem bBInventoryItem3 = this.character.inventoryItem(BBConfigManager.instance.stringForKey("botzConcussionID"));
		if (bBInventoryItem3 != null)
		{
			Debug.Log("concussion item ! " + bBInventoryItem3.gameID);
			bBInventoryItem3.resetQuantity(0);
		}
	}

	/// <summary>
	/// One threshold per roll: damage of at least the per-zombie life clears the whole list and
	/// kills 1 with the handgun sound. A smaller roll changes nothing, since Kong's life is not
	/// reduced between rolls.
	/// </summary>
	public void applyDamageToKong(int damage)
	{
		Debug.Log("APPLY DAMAGE TO KONG");
		int num = BBConfigManager.instance.intForKey("zombatPerZombieLife");
		if (damage >= num)
		{
			this.zombies.Clear();
			this.zombiesController.killDelay = 0.2f;
			this.zombiesController.notificationDelegate = base.gameObject;
			this.zombiesController.notificationMessage = "zombiesFinishedDying";
			this.zombiesController.killZombiesWithSound("weaponSound_Handgun1D62", 1);
			return;
		}
		this.zombiesFinishedDying();
	}

	/// <summary>
	/// Same rule as the plain win check: stamina above 0 and an empty list.
	/// </summary>
	public bool checkKongWin()
	{
		Debug.Log("check kong win");
		if (this.stamina == 0 || this.zombies.Count > 0)
		{
			return false;
		}
		string text = string.Empty + this.diceResultsTotal;
		string text2 = BBConfigManager.instance.stringForKey("zombie combat win").Replace("<total>", text);
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(text2);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat win ok"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "finalTap", base.gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		this.didWin = true;
		this.diceThrower.reset();
		return true;
	}

	/// <summary>
	/// The hit or miss text depends on whether the list is empty, not on the roll total; the
	/// handgun sound plays twice, at 0.1 s and 0.3 s.
	/// </summary>
	public void showKongContinue()
	{
		Debug.Log("showKongContinue");
		string lookUpKey = "zombie combat miss";
		if (this.zombies.Count == 0)
		{
			lookUpKey = "zombie combat hit";
		}
		int num = BBConfigManager.instance.intForKey("zombatPerZombieDamage");
		int num2 = this.zombies.Count * num;
		string text = BBConfigManager.instance.stringForKey(lookUpKey);
		text = text.Replace("<damage>", string.Empty + num2);
		text = text.Replace("<total>", string.Empty + this.diceResultsTotal);
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(text);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat attack"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "playerAttack", base.gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		this.diceThrower.reset();
		base.Invoke("bang", 0.1f);
		base.Invoke("bang", 0.3f);
	}

	/// <summary>
	/// Each of these four helpers sends playSoundWithKey with one fixed key to soundFX.
	/// </summary>
	private void bang()
	{
		this.soundFX.SendMessage("playSoundWithKey", "weaponSound_Handgun1D62", SendMessageOptions.DontRequireReceiver);
	}

	private void smack()
	{
		this.soundFX.SendMessage("playSoundWithKey", "weaponSound_Barehanded1D63", SendMessageOptions.DontRequireReceiver);
	}

	private void boom()
	{
		this.soundFX.SendMessage("playSoundWithKey", "grenadeSound", SendMessageOptions.DontRequireReceiver);
	}

	private void brrrraaaawww()
	{
		this.soundFX.SendMessage("playSoundWithKey", "weaponSound_Chainsaw2D63", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Unlike Kong, Yurr's life in zombies[0] carries over between rolls, and zombies has to hold
	/// at least one entry. Example: life 7, hit 3 leaves 4, so "\n4" is appended and slash 0 is
	/// shown; a hit of 5 then clears the list, kills, and shows slash 1. Each hit reveals one more
	/// slash, so yurrSlashes needs an entry per possible hit.
	/// </summary>
	public void applyDamageToYurr(int damage)
	{
		Debug.Log("APPLY DAMAGE TO YURR");
		if (damage > 0)
		{
			this.smack();
		}
		int num = (int)this.zombies[0];
		num -= damage;
		if (num < 0)
		{
			num = 0;
		}
		this.zombies[0] = num;
		if (num <= 0)
		{
			this.zombies.Clear();
			this.zombiesController.killDelay = 0.2f;
			this.zombiesController.notificationDelegate = base.gameObject;
			this.zombiesController.notificationMessage = "zombiesFinishedDying";
			this.zombiesController.killZombiesWithSound("weaponSound_Barehanded1D63", 1);
			this.yurrSlashes[this.slashIndex].SetActiveRecursively(true);
			this.slashIndex++;
			return;
		}
		if (damage > 0)
		{
			this.yurrStamina.text = this.yurrStamina.text + "\n" + num;
			this.yurrSlashes[this.slashIndex].SetActiveRecursively(true);
			this.slashIndex++;
			// On a surviving hit smack plays here as well as at the top, and the counterattack
			// waits 1 s.
			this.smack();
			base.Invoke("zombiesFinishedDying", 1f);
			return;
		}
		this.zombiesFinishedDying();
	}

	/// <summary>
	/// Same text rules as plain mode, followed by two handgun shots.
	/// </summary>
	public void showYurrContinue()
	{
		Debug.Log("showYurrContinue");
		string lookUpKey = "zombie combat miss";
		if (this.diceResultsTotal > 0)
		{
			lookUpKey = "zombie combat hit";
		}
		int num = BBConfigManager.instance.intForKey("zombatPerZombieDamage");
		int num2 = this.zombies.Count * num;
		string text = BBConfigManager.instance.stringForKey(lookUpKey);
		text = text.Replace("<damage>", string.Empty + num2);
		text = text.Replace("<total>", string.Empty + this.diceResultsTotal);
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(text);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat attack"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "playerAttack", base.gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		this.diceThrower.reset();
		base.Invoke("bang", 0.1f);
		base.Invoke("bang", 0.3f);
	}

	/// <summary>
	/// Stamina is not checked here, only that the Yurr list is empty.
	/// </summary>
	private bool checkYurrWin()
	{
		Debug.Log("check yurr win");
		if (this.zombies.Count > 0)
		{
			return false;
		}
		string text = string.Empty + this.diceResultsTotal;
		string text2 = BBConfigManager.instance.stringForKey("zombie combat win").Replace("<total>", text);
		BBUIPopupPanel.sharedPopupPanel.setPopupContents(text2);
		BBUIPopupPanel.sharedPopupPanel.buttonCount = 1;
		BBUIPopupPanel.sharedPopupPanel.setButtonLabel(0, BBConfigManager.instance.stringForKey("zombie combat win ok"));
		BBUIPopupPanel.sharedPopupPanel.setButtonAction(0, "finalTap", base.gameObject);
		BBUIPopupPanel.sharedPopupPanel.showPopup();
		this.diceThrower.reset();
		this.didWin = true;
		return true;
	}

	/// <summary>
	/// Invoked from finalTap to hide the variant's enemy parent.
	/// </summary>
	private void cleanUpYurr()
	{
		this.zombiesController.yurrZombieParent.SetActiveRecursively(false);
	}

	private void cleanUpKong()
	{
		this.zombiesController.kongZombieParent.SetActiveRecursively(false);
	}
}
