/*
 * Drives views with simulated input and time and checks what the screen and its controllers show.
 * Link taps by touch and by mouse, the GoBack popup and its close notification, the console key,
 * the logo animation and the GoBack fade each start a scene and then advance simulated time. fight
 * builds a combat link record, chooses the controller class through a temp config entry, and sends
 * startCombat to the tagged sheet. roll then feeds die faces straight into
 * rollDidFinishWithValues, and the Simulation.Run calls between rolls let timed deaths, hits back
 * and popups play out before the asserts. The last two tests read the achievements and gallery
 * screens built from gained achievements.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Hears the notifications a test asks for.
public class NotificationEar : MonoBehaviour {
	/// <summary>
	/// Records each BBPopupDidClose that reaches this component, in order, so a test can check that
	/// it arrived exactly once.
	/// </summary>
	public List<string> heard = new List<string>();
	void BBPopupDidClose() { heard.Add("BBPopupDidClose"); }
}

public class ViewTests {

	/// <summary>
	/// The observer is registered on the GameObject before the component is added. The returned
	/// component holds whatever reaches that object.
	/// </summary>
	static NotificationEar ear(string notification) {
		GameObject go = new GameObject("Ear");
		BBNotificationServer.instance.addObserver(go, notification);
		return go.AddComponent<NotificationEar>();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void touchOrClickOnALinkReachesItsDoTouchUp(bool touch) {
		TestWorld.start("GamePage");
		BBStoryLinkAction link = null;
		Vector2 at = Vector2.zero;
		foreach (BBStoryLinkAction a in Object.FindObjectsOfType(typeof(BBStoryLinkAction))) {
			at = Camera.main.WorldToScreenPoint(a.collider.bounds.center);
			// Takes the first link whose collider is enabled, whose link is exactly BBStoryLink
			// and not a subclass, which leads to a positive section, and whose centre lies within
			// the screen's width. at is computed before the test, so at the break it holds the
			// chosen link's point.
			if (a.collider.enabled && a.storyLink.GetType() == typeof(BBStoryLink) && a.storyLink.sectionID > 0 && at.x > 0 && at.x < Screen.width) { link = a; break; }
		}
		Assert.NotNull(link);
		if (touch) Simulation.Touch(at, TouchPhase.Began); else Simulation.MouseButton(0, true, at);
		// One frame between press and release, so the two are seen as separate events.
		Simulation.Frame();
		if (touch) Simulation.Touch(at, TouchPhase.Ended); else Simulation.MouseButton(0, false, at);
		// Three simulated seconds let the section change finish before it is read back.
		Simulation.Run(3f);
		Assert.Equal(link.storyLink.sectionID, BBGameController.instance.section.sectionID);
	}

	[Fact]
	public void popupHoldsHasPopupUntilItClosesThenPostsPopupDidClose() {
		TestWorld.start("GamePage");
		NotificationEar heard = ear("BBPopupDidClose");
		TestWorld.run("tap GoBack");
		Assert.True(BBTouchController.instance.hasPopup);
		// While the popup is open, hasPopup holds and no close notification has been posted yet.
		Assert.Empty(heard.heard);
		TestWorld.run("button 2");
		Assert.False(BBTouchController.instance.hasPopup);
		// Button 2 closes the popup, clears hasPopup, and posts exactly one notification.
		Assert.Equal(new List<string> { "BBPopupDidClose" }, heard.heard);
	}

	[Fact]
	public void backquoteKeyTogglesTheDebugConsole() {
		TestWorld.start("mainMenu");
		Simulation.Key(KeyCode.BackQuote);
		Simulation.Run(0.1f);
		Assert.True(BBDebugConsole.instance.showConsole);
	}

	[Fact]
	public void logoShowsItsPressedStateThenHidesUntilItsAnimationHasPlayed() {
		TestWorld.start("mainMenu");
		GameObject logo = GameObject.Find("Logo");
		BBSpriteController sprite = logo.GetComponent<BBSpriteController>();
		BBFakeTouchEvent touch = new BBFakeTouchEvent(logo);
		touch.doFakeTouch(logo);
		Assert.Equal("logoDown", sprite.atlasKey);
		touch.touchOff();
		Assert.Equal("logo", sprite.atlasKey);
		// Over these 0.35 s the logo must be hidden while the sparkle animation is on its
		// logoSparkle3 frame.
		Simulation.Run(0.35f);   // 4 frames of 0.1 s, there and back
		BBAnimatedSpriteController playing = (BBAnimatedSpriteController) Object.FindObjectOfType(typeof(BBAnimatedSpriteController));
		Assert.True(sprite.isHidden);
		Assert.Equal("logoSparkle3", playing.atlasKey);
		Simulation.Run(0.5f);
		Assert.False(sprite.isHidden);
		// Half a second later the animation object is gone and the logo is shown again.
		Assert.Null(Object.FindObjectOfType(typeof(BBAnimatedSpriteController)));
	}

	[Fact]
	public void goBackFadesOutStepsBackFadesInAndTurnsTheFaderCameraOff() {
		TestWorld.start("GamePage");
		int first = BBGameController.instance.section.sectionID;
		// The section is changed directly, so GoBack has a step to go back to.
		BBGameController.instance.changeSection(2);
		TestWorld.run("tap GoBack");
		TestWorld.run("button 1");
		BBSimpleFader fader = GameObject.Find("SimpleFader").GetComponent<BBSimpleFader>();
		Assert.Equal(first, BBGameController.instance.section.sectionID);
		Assert.Equal(0f, fader.alpha);
		// After the fade in, the fader must be fully transparent and its camera switched off.
		Assert.False(fader.camera.enabled);
	}

	// A fight as BBStoryLinkAction starts it, against zombies of 2 life that hit for 1 each.
	static BBZombatController fight(int zombies, string mode) {
		TestWorld.start("GamePage");
		Hashtable config = new Hashtable();
		// The value names the roll view controller class; the tests pass the plain, Kong and Yurr
		// controllers.
		config["zombatRollViewControllerClass"] = mode;
		BBConfigManager.instance.addTempConfigEntries(config);
		Hashtable link = new Hashtable();
		link["linkType"] = "combat";
		link["sectionID"] = 0;
		link["zombies"] = zombies;
		GameObject sheet = GameObject.FindGameObjectWithTag("combatController");
		// The record becomes a story link and reaches the sheet as a message, and the second of
		// simulation lets the sheet set up.
		sheet.SendMessage("startCombat", BBStoryLink.linkWithRecord(link));
		Simulation.Run(1f);
		return sheet.GetComponent<BBZombatController>();
	}

	static void roll(BBZombatController combat, params int[] dice) {
		// Skips the dice view and its animation: each int is a die face, handed over in an
		// ArrayList.
		combat.rollDidFinishWithValues(new ArrayList(dice));
	}

	static string popupText() {
		return BBUIPopupPanel.sharedPopupPanel.contentsLabel.text;
	}

	[Fact]
	public void attackKillsWholeZombiesOneByOneAndTheRestHitBack() {
		BBZombatController combat = fight(3, "BBZombieCombatController");
		BBZombatZombiesController zombies = combat.zombiesController;
		roll(combat, 4);   // 4 + Fists' 1 = 5 on [2, 2, 2]: two die, one keeps 1 life
		Assert.Equal(3, zombies.zombieCount);
		Simulation.Run(0.25f);
		// Deaths are spaced in time: 3 zombies are left at once, 2 after 0.25 s and 1 after 0.45
		// s. The last one then hits back, taking stamina from 10 to 9.
		Assert.Equal(2, zombies.zombieCount);
		Simulation.Run(0.2f);
		Assert.Equal(1, zombies.zombieCount);
		Simulation.Run(2f);
		Assert.Equal(1, zombies.zombieCount);
		Assert.Equal("9", combat.staminaValueLabel.text);
		Assert.Equal("You deal 5 damage. The zombies left hit you for 1.", popupText());
	}

	[Fact]
	public void theSheetShownAgainWhileItSlidesOutStaysShown() {
		BBZombatController combat = fight(1, "BBZombieCombatController");
		combat.SendMessage("hideCombatSheet");
		// Show comes before the slide out has finished, yet the sheet must end at full scale.
		combat.SendMessage("showCombatSheet");
		Simulation.Run(1f);
		Assert.Equal(Vector3.one, combat.transform.localScale);
	}

	[Fact]
	public void aLeftoverWoundsOnlyTheNextZombie() {
		BBZombatController combat = fight(3, "BBZombieCombatController");
		roll(combat, 2);   // 3 on [2, 2, 2] leaves [1, 2]
		Simulation.Run(2f);
		roll(combat, 1);   // 2 on [1, 2] leaves [1]
		Simulation.Run(2f);
		Assert.Equal(1, combat.zombiesController.zombieCount);
		// Two rolls of 3 and 2 damage, 5 in all against 6 life, leave one zombie, so the fight is
		// not won.
		Assert.False(combat.didWin);
	}

	[Fact]
	public void kongDiesOnlyToOneRollOfHisFullLife() {
		BBZombatController combat = fight(1, "BBZombieKongCombatController");
		roll(combat, 0);   // 1 damage, twice: Kong keeps no wound
		Simulation.Run(2f);
		roll(combat, 0);
		Simulation.Run(2f);
		Assert.Equal(1, combat.zombiesController.zombieCount);
		// 1 + 1 = 2 in one roll, equal to Kong's life, which ends the fight.
		roll(combat, 1);
		Simulation.Run(2f);
		Assert.True(combat.didWin);
		Assert.Equal("The zombies are down. Your last blow dealt 2.", popupText());
	}

	[Fact]
	public void yurrCarriesDamageOverRounds() {
		BBZombatController combat = fight(1, "BBZombieYurrCombatController");
		// 0 + 1 = 1 damage each round, and the second round brings Yurr's total to 2, which wins.
		roll(combat, 0);
		Simulation.Run(3f);
		Assert.False(combat.didWin);
		roll(combat, 0);
		Simulation.Run(3f);
		Assert.True(combat.didWin);
	}

	[Fact]
	public void grenadeRollsTwoDicePlusOneWhateverTheWeapon() {
		BBZombatController combat = fight(3, "BBZombieCombatController");
		BBGameController.instance.character.inventoryItem("Fists").baseValue = 3;
		// setupCombat re-reads the weapon after the base change, so the grenade's +1 is seen
		// against a base of 3.
		combat.setupCombat();   // the fists now hit for 1D6+3
		PlayerPrefs.SetInt("BBQuickdiceOn", 1);
		combat.playerGrenade();
		// total starts at the grenade's +1 and adds each active die face, read from the first
		// character of its sprite name.
		int total = 1;
		foreach (UISprite die in combat.diceView.dice)
			if (die.gameObject.active) total += int.Parse(die.spriteName.Substring(0, 1));
		Assert.Equal("+1", combat.diceView.baseLabel.GetComponent<UILabel>().text);
		Simulation.Run(3f);
		Assert.Equal(0, BBGameController.instance.character.inventoryItemQuantity("Grenade"));
		// Each zombie has 2 life, so total / 2 zombies die. For dice of 3 and 4, total is 8, so 4
		// would die, and Max clamps 3 - 4 to 0.
		Assert.Equal(System.Math.Max(0, 3 - total / 2), combat.zombiesController.zombieCount);
	}

	[Fact]
	public void concussionTakesFourFromTheRollButNotBelowZero() {
		BBZombatController combat = fight(3, "BBZombieCombatController");
		BBGameController.instance.character.addItemWithID("Concussion", 1);
		roll(combat, 2);   // 2 + 1 - 4 = -1, counted as 0: a miss, all three hit back
		Simulation.Run(2f);
		Assert.Equal(3, combat.zombiesController.zombieCount);
		// A miss lets all three zombies hit, taking stamina from 10 to 7.
		Assert.Equal("7", combat.staminaValueLabel.text);
		Assert.True(combat.concussedSprite.active);
		Assert.Equal("You miss. The zombies hit you for 3.", popupText());
	}

	[Fact]
	public void achievementsScreenShowsEachAchievementGainedOrLocked() {
		TestWorld.start("mainMenu");
		// The achievement is gained without a popup, so none can cover the screen.
		BBAchievementController.instance.gainAchievementWithID("AchLucky", false);
		Application.LoadLevel("Achievements");
		Simulation.Run(1f);
		BBAchievement lucky = BBAchievementController.instance.achievementWithGameID("AchLucky");
		int shown = 0;
		foreach (BBAchievementButton b in Object.FindObjectsOfType(typeof(BBAchievementButton))) {
			shown++;
			Assert.Equal(b.achievementID == "AchLucky" ? lucky.description : BBAchievementController.instance.achievementWithGameID(b.achievementID).description, b.label.text);
			// Every button shows its achievement's description; only AchLucky's sprite is the
			// gained one.
			Assert.Equal(b.achievementID == "AchLucky" ? "achievementGained" : "achievementLocked", b.mySprite.spriteName);
		}
		// One button per entry in itemAchievementList.
		Assert.Equal(BBAchievementController.instance.itemAchievementList().Count, shown);
	}

	[Fact]
	public void galleryShowsGainedPicturesOpensThemAndLeavesLockedFramesEmpty() {
		TestWorld.start("GamePage");   // the gate picture on the first page unlocks ImgGate
		Application.LoadLevel("Gallery");
		Simulation.Run(1f);
		List<string> shown = new List<string>();
		foreach (BBBotZArtGalleryButton b in Object.FindObjectsOfType(typeof(BBBotZArtGalleryButton)))
			if (b.mySprite.gameObject.active && !string.IsNullOrEmpty(b.mySprite.spriteName)) shown.Add(b.mySprite.spriteName);
		shown.Sort();
		Assert.Equal(new List<string> { "gate", "gate_col" }, shown);
		GameObject canvas = GameObject.Find("bigImage").GetComponent<BBBigImage>().imageCanvas;
		TestWorld.run("tap Color2");
		// Color2 holds a locked picture, so tapping it leaves the canvas without a texture.
		Assert.Null(canvas.renderer.material.mainTexture);
		TestWorld.run("tap BW1");
		// BW1 holds the unlocked gate picture, which loads onto the canvas under the name gate.
		Assert.Equal("gate", canvas.renderer.material.mainTexture.name);
	}
}
