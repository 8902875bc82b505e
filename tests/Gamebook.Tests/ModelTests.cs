/*
 * Plays the book through the host's scenes and typed commands, then checks the model underneath:
 * where Continue and Begin lead, what survives a restart, healing, bookmarks, the inventory,
 * achievements, difficulty, fights and death. Every test begins with TestWorld.start, directly or
 * through newGame, so no state leaks from one test to the next. restartProgram is the only helper
 * that reuses the current data folder, so anything seen after it must have been written to saved
 * data. gc and ch are re-read on each access, so they follow whatever controller and character
 * exist after a scene load.
 */
using System.Collections;
using UnityEngine;
using Xunit;

// Book, character, saves and achievements, played through the host's scenes and commands.
public class ModelTests {
	/// <summary>
	/// A property rather than a cached field, so after TestWorld.start resets the engine this
	/// yields the new controller, not the one from before the reset.
	/// </summary>
	static BBGameController gc { get { return BBGameController.instance; } }
	static BBCharacter ch { get { return gc.character; } }

	/// <summary>
	/// Needs a scene with a BBMasterLayout, since a missing one casts to null and throws. The
	/// simulated second afterwards lets the new section finish loading before callers read it.
	/// </summary>
	static void turnTo(int sectionID) {
		((BBMasterLayout) Object.FindObjectOfType(typeof(BBMasterLayout))).jumpToSection(sectionID);
		Simulation.Run(1f);
	}

	// Quits and starts the program again on the same saved data.
	static void restartProgram() {
		// Passing the current PersistentDataPath makes TestWorld.start skip the fresh temp folder,
		// so the reset engine starts on whatever the game has saved so far.
		TestWorld.start("mainMenu", Simulation.PersistentDataPath);
	}

	/// <summary>
	/// Starts on a new temp folder, so the character here is the one that Begin creates from
	/// scratch.
	/// </summary>
	static void newGame() {
		TestWorld.start("BookCover");
		TestWorld.run("tap Begin");
	}

	[Fact]
	public void continueTakesANewPlayerToTheCoverAndASavedOneToItsSection() {
		// The new temp folder holds no save, so Continue falls back to the cover.
		TestWorld.start("mainMenu");
		TestWorld.run("tap Continue");
		Assert.Equal("BookCover", Application.loadedLevelName);
		TestWorld.run("tap Begin");
		turnTo(3);
		// No Save is tapped, so the test counts on turning to section 3 having stored the section
		// itself.
		restartProgram();
		TestWorld.run("tap Continue");
		Assert.Equal("GamePage", Application.loadedLevelName);
		Assert.Equal(3, gc.section.sectionID);
	}

	[Fact]
	public void beginOnTheCoverStartsAFreshCharacterAtTheStart() {
		TestWorld.start("mainMenu");
		// The sword is taken before NewGame so that the later assert can show Begin throws it
		// away.
		BBGameController.instance.character.pickupItemWithID("Sword", 1);
		TestWorld.run("tap NewGame");
		Assert.Contains("The Gate", TestWorld.run("tap Begin"));
		Assert.Equal("GamePage", Application.loadedLevelName);
		Assert.Equal(1, gc.section.sectionID);
		Assert.False(ch.isNewPlayer());
		Assert.Equal(10, ch.inventoryItemQuantity("Vitality"));
		Assert.Equal(0, ch.inventoryItemQuantity("Sword"));
		// Link 2 on section 1 must lead to a page titled The Wall, which shows that the fresh game
		// really sits on section 1.
		Assert.Contains("The Wall", TestWorld.run("link 2"));
	}

	[Fact]
	public void creditsOpenAtSectionZeroAsANonGameBook() {
		TestWorld.start("mainMenu");
		TestWorld.run("tap Credits");
		Assert.True(gc.nonGameBook);
		Assert.Equal(0, gc.section.sectionID);
	}

	[Fact]
	public void saveKeepsTheCharacterAsItStandsOverARestart() {
		newGame();
		ch.pickupItemWithID("Sword", 1);
		// The sword arrives after Begin's save, so only this tap can bring it back across the
		// restart.
		TestWorld.run("tap Save");
		restartProgram();
		TestWorld.run("tap Continue");
		Assert.Equal(1, ch.inventoryItemQuantity("Sword"));
	}

	[Fact]
	public void aRollIsSavedAndSurvivesARestart() {
		newGame();
		PlayerPrefs.SetInt("BBQuickdiceOn", 1);
		turnTo(2);
		TestWorld.run("link 1");
		// Following link 1 on section 2 must leave a roll_2 item, and after the restart that item
		// must still be there alongside section 2.
		Assert.True(ch.inventoryItemQuantity("roll_2") > 0);
		restartProgram();
		TestWorld.run("tap Continue");
		Assert.Equal(2, gc.section.sectionID);
		Assert.True(ch.inventoryItemQuantity("roll_2") > 0);
	}

	[Fact]
	public void healBookmarkAndRestartWorkFromTheirButtons() {
		newGame();
		ch.inventory.Remove("Luck");   // as in a book without a talent stat
		// With Luck removed, the status line still lists it, as 0.
		Assert.Contains("Status: Vitality: 10; Luck: 0", TestWorld.run("tap PageMarker"));
		ch.inventoryItem("Vitality").resetQuantity(5);
		TestWorld.run("tap HealMe");
		TestWorld.run("button 1");
		// Healing from 5 gives 9, a gain of 4, the same as each medkit in the inventory test.
		Assert.Equal(9, ch.inventoryItemQuantity("Vitality"));

		TestWorld.run("tap Bookmark");
		TestWorld.run("button 1");
		// New games start with 2 bookmarks, as the final assert of this test shows, so placing one
		// leaves 1.
		Assert.Equal(1, ch.inventoryItemQuantity("Bookmark"));
		Assert.True(gc.hasPlacedBookmarks());

		turnTo(3);
		TestWorld.run("tap Restart");
		TestWorld.run("button 1");
		Assert.Equal("BookCover", Application.loadedLevelName);
		// After Restart the character counts as new again, as on a first launch.
		Assert.True(ch.isNewPlayer());

		// Begin saves the new game, so Continue after a new start does not bring back the old one.
		TestWorld.run("tap Begin");
		restartProgram();
		TestWorld.run("tap Continue");
		Assert.Equal(1, gc.section.sectionID);
		// Section 1 and both bookmarks come back, where the old game had one spent and stood on
		// section 3.
		Assert.Equal(2, ch.inventoryItemQuantity("Bookmark"));
	}

	[Fact]
	public void inventoryListsTheItemsAndUsingAMedkitHeals() {
		newGame();
		TestWorld.run("tap Inventory");
		// The wait lets the opened panel fill in before its text is read.
		string screen = TestWorld.run("wait 1");
		Assert.Contains("Grenade", screen);
		Assert.Contains("Vitality", screen);
		Assert.Contains("1D6", screen);

		screen = TestWorld.run("tap UseItem");
		// One medkit takes Vitality from 10 to 14 and is used up, so its UseItem button leaves the
		// screen.
		Assert.Equal(14, ch.inventoryItemQuantity("Vitality"));
		Assert.Equal(0, ch.inventoryItemQuantity("Medkit"));
		Assert.Contains("VitalityValue: 14", screen);
		Assert.DoesNotContain("UseItem", screen);

		// A medkit bought at the market after the first is used up can be used in its turn.
		TestWorld.run("tap CloseInventoryPanel");
		TestWorld.run("link 1");
		TestWorld.run("button 2");
		TestWorld.run("link 1");
		TestWorld.run("button 1");
		Assert.Contains("UseItem \"Medkit\"", TestWorld.run("tap Inventory"));
		TestWorld.run("tap UseItem");
		// The second medkit adds another 4, from 14 to 18.
		Assert.Equal(18, ch.inventoryItemQuantity("Vitality"));
	}

	[Fact]
	public void pickupsGainAchievementsWhosePopupsQueue() {
		newGame();
		BBAchievementController ac = BBAchievementController.instance;
		ch.pickupItemWithID("ZombieKill", 5);
		Assert.True(ac.hasGainedAchievement("AchZombieSlayer"));
		// The achievement controller keeps its own count of the picked-up item, here 5.
		Assert.Equal(5, ac.itemCount("ZombieKill"));
		ac.gainAchievementWithID("AchLucky", true);
		string screen = TestWorld.run("wait 1");
		Assert.Contains("Zombie Slayer", screen);
		// Popups queue: after one second only the first one, Zombie Slayer, is up, and Lucky shows
		// within the next four seconds.
		Assert.DoesNotContain("Lucky", screen);
		Assert.Contains("Lucky", TestWorld.run("wait 4"));
	}

	[Fact]
	public void picturesShownInTheBookUnlockTheGalleryAndAllOfThemArtLover() {
		newGame();   // the gate picture on the first page
		BBAchievementController ac = BBAchievementController.instance;
		Assert.True(ac.hasGainedAchievement("ImgGate"));
		Assert.False(ac.hasGainedAchievement("ImgTower"));
		turnTo(6);
		Assert.True(ac.hasGainedAchievement("ImgTower"));
		// The tower is the last picture, so seeing it must also bring up the Art Lover popup.
		Assert.Contains("Art Lover", TestWorld.run("wait 1"));
		turnTo(1);
		// Seeing a picture again on section 1 must not gain Art Lover a second time; its count
		// stays 1.
		Assert.Equal(1, ac.itemCount("AchArtLover"));
	}

	[Theory]
	[InlineData(false, "AchZombieSlayer,AchLucky", "AchZombieSlayer,AchLucky")]
	[InlineData(true, "AchZombieSlayer,AchLucky", "AchClassicWin,AchLucky,AchUnlucky,AchArtLover,AchZombieSlayer")]
	public void achievementsScreenFollowsTheConfiguredOrderOrSortsByID(bool autoSort, string order, string shown) {
		TestWorld.start("mainMenu");
		// The temp entries go in before Achievements loads, so the screen reads them as it builds.
		// With NO, only the configured IDs show, in the configured order; with YES, that order is
		// ignored and all five IDs show in the order the test expects.
		BBConfigManager.instance.addTempConfigEntries(new Hashtable { { "autoSortAchievements", autoSort ? "YES" : "NO" }, { "achievementOrder", order } });
		Application.LoadLevel("Achievements");
		Simulation.Run(1f);
		System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
		foreach (BBAchievementButton b in Object.FindObjectsOfType(typeof(BBAchievementButton)))
			if (b.gameObject.active) ids.Add(b.achievementID);
		Assert.Equal(shown, string.Join(",", ids));
	}

	[Fact]
	public void theBodyCountShowsAsTallyMarksOfFive() {
		newGame();
		ch.pickupItemWithID("ZombieKill", 7);
		// Reloading GamePage makes the body count get drawn from the new total of 7 kills, which
		// must show as 2 active marks.
		Application.LoadLevel("GamePage");
		Simulation.Run(1f);
		int marks = 0;
		foreach (Transform mark in GameObject.Find("BodyCount").transform) if (mark.gameObject.active) marks++;
		Assert.Equal(2, marks);
	}

	[Fact]
	public void classicWinNeedsTheClassicDifficulty() {
		newGame();
		turnTo(6);
		// On the default difficulty, reaching section 6 gains nothing.
		Assert.False(BBAchievementController.instance.hasGainedAchievement("AchClassicWin"));
		TestWorld.run("tap MainMenu");
		TestWorld.run("tap Extras");
		TestWorld.run("button 1");   // the rules book, its Difficulty section: Classic
		turnTo(3);
		TestWorld.run("link 1");
		Assert.Equal("DifficultyLevelClassic", PlayerPrefs.GetString("BBCharacterCreateDifficulty"));
		TestWorld.run("tap MainMenu");
		// The difficulty preference only takes effect on a character created after it was set, so
		// the test starts a new game.
		TestWorld.run("tap NewGame");
		TestWorld.run("tap Begin");
		turnTo(6);
		Assert.True(BBAchievementController.instance.hasGainedAchievement("AchClassicWin"));
	}

	// The fight arms the held weapon of most dice, then of highest base: a club of the sword's two dice and a higher base.
	[Fact]
	public void theFightArmsTheWeaponOfMostDiceThenHighestBase() {
		newGame();
		ch.pickupItemWithID("Sword", 1);
		BBInventoryItem club = ch.addItemWithID("Club", 1);
		club.diceValue = 2;
		club.baseValue = 3;
		// The item fields are changed before the fight page opens, so the fight sees the club's
		// new dice and base.
		turnTo(10);
		Assert.Contains("WeaponDamage: 2D6+3", TestWorld.run("link 1"));
	}

	[Fact]
	public void bookmarksAreSpentAndStopWhenNoneAreLeft() {
		newGame();
		// Tries at sections 2, 3 and 4 against a stock of 2: the first two place a placedBookmark
		// item named for their section, and the third finds none left and places nothing.
		for (int i = 2; i <= 4; i++) {
			turnTo(i);
			TestWorld.run("tap Bookmark");
			TestWorld.run("button 1");
		}
		Assert.Equal(0, ch.inventoryItemQuantity("Bookmark"));
		Assert.Equal(1, ch.inventoryItemQuantity("placedBookmark_3"));
		Assert.Null(ch.inventoryItem("placedBookmark_4"));
	}

	[Fact]
	public void aDeadPlayerGoesBackToTheLastBookmarkOrElseToTheCover() {
		newGame();
		turnTo(4);
		TestWorld.run("tap Bookmark");
		TestWorld.run("button 1");
		turnTo(5);
		ch.inventoryItem("Vitality").resetQuantity(0);
		// autoSave stores the dead character, so Continue later reads it as dead.
		gc.autoSave();
		turnTo(-1);
		Assert.True(gc.deadPlayer());
		TestWorld.run("tap Continue");
		Assert.Contains("button 1", TestWorld.run("look"));
		TestWorld.run("button 1");
		Assert.Equal("GamePage", Application.loadedLevelName);
		// Continue on a dead player offers a button that returns to the bookmark on section 4 with
		// Vitality refilled to 10.
		Assert.Equal(4, gc.section.sectionID);
		Assert.Equal(10, ch.inventoryItemQuantity("Vitality"));

		newGame();
		ch.inventoryItem("Vitality").resetQuantity(0);
		gc.autoSave();
		TestWorld.run("tap MainMenu");
		TestWorld.run("tap Continue");
		// With no bookmark placed, a dead player's Continue goes to the cover instead.
		Assert.Equal("BookCover", Application.loadedLevelName);
	}
}
