using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Story links of the sample book (Resources/GAML/sample/book.json), played in the reading scene.
public class LinkTests {

	static BBMasterLayout master() {
		return (BBMasterLayout) Object.FindObjectOfType(typeof(BBMasterLayout));
	}

	static int held(string gameID) {
		return BBGameController.instance.character.inventoryItemQuantity(gameID);
	}

	static void read(int section) {
		TestWorld.start("GamePage");
		master().jumpToSection(section);
		Simulation.Run(3);
	}

	// The section's links in reading order (each word of a link shares its link).
	static List<BBStoryLink> links() {
		List<BBStoryLink> list = new List<BBStoryLink>();
		foreach (BBStoryLinkAction action in master().linkManager.links)
			if (!list.Contains(action.storyLink)) list.Add(action.storyLink);
		return list;
	}

	// "o" for an open link, "x" for a blocked one.
	static string blocked() {
		string s = "";
		foreach (BBStoryLink link in links()) s += link.isBlock() ? "x" : "o";
		return s;
	}

	static BBStoryLinkAction action(int index) {
		foreach (BBStoryLinkAction a in master().linkManager.links)
			if (a.storyLink == links()[index]) return a;
		return null;
	}

	[Fact]
	public void autoPlayerPlaysTheBookOnToAnotherSection() {
		TestWorld.start("Achievements");
		TestWorld.run("autoplay");   // nothing to press here: the player waits for the next scene
		Application.LoadLevel("GamePage");
		Simulation.Run(1);
		master().jumpToSection(1);
		for (int i = 0; i < 30 && BBGameController.instance.section.sectionID == 1; i++) TestWorld.run("wait 2");
		Assert.NotEqual(1, BBGameController.instance.section.sectionID);
	}

	[Fact]
	public void endLinkReturnsToTheMainMenuAndTheNextContinueStartsOver() {
		TestWorld.start("BookCover");
		TestWorld.run("tap Begin");
		master().jumpToSection(6);
		Simulation.Run(3);
		Assert.StartsWith("== mainMenu", TestWorld.run("link 1"));
		TestWorld.run("tap Continue");
		Assert.Equal("BookCover", Application.loadedLevelName);
	}

	[Fact]
	public void specialLinkOpensTheProblemReportAndStays() {
		read(0);
		TestWorld.run("link 4");
		Assert.Contains(BBConfigManager.instance.stringForKey("problemReportLink"), Simulation.OpenedURLs);
		Assert.Equal(0, BBGameController.instance.section.sectionID);
	}

	// Free choice is a temporary config entry: it reaches the links and the scene's BBConfigTextMesh, and lasts for the run.
	[Fact]
	public void blockedLinkDoesNothingUntilFreeChoiceOpensItForTheRun() {
		read(2);
		TextMesh mode = GameObject.Find("FreeChoiceMode").GetComponent<TextMesh>();
		Assert.Equal("NO", mode.text);
		Assert.Equal("oxx", blocked());
		action(1).SendMessage("doTouchUp");
		Assert.Equal(2, BBGameController.instance.section.sectionID);

		Assert.Contains("Popup: Free choice", TestWorld.run("tap FreeChoice"));
		TestWorld.run("button 1");
		Assert.Equal("ooo", blocked());
		Assert.Equal("YES", mode.text);
		TestWorld.run("link 2");
		Assert.Equal(4, BBGameController.instance.section.sectionID);
		TestWorld.run("tap MainMenu");
		Assert.True(BBConfigManager.instance.boolForKey("freeReadModeActive"));
	}

	// The quick-dice checkbox in the settings makes the roll at once; else the DiceThrower reports once its dice settle.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void rollGoesThroughTheDiceThrowerOrAtOnceWithQuickDiceAndOpensTheMatchingOutcome(bool quickDice) {
		read(2);
		if (quickDice) {
			TestWorld.run("tap Settings");
			TestWorld.run("tap QuickDice");
		}
		action(0).SendMessage("doTouchUp");
		Assert.Equal(quickDice, held("roll_2") > 0);
		Assert.Contains("Popup: You rolled", TestWorld.run("wait 2"));
		int result = held("roll_2") - 1;
		Assert.Equal(result == 1 ? "xox" : "xxo", blocked());
		Assert.DoesNotContain("Popup:", TestWorld.run("button 1"));
		Assert.True(BBDebugConsole.instance.messages.Contains("roll completed"));
	}

	[Theory]
	[InlineData(6, "AchLucky", "AchUnlucky")]
	[InlineData(1, "AchUnlucky", "AchLucky")]
	public void threeSixesOrThreeOnesGiveTheLuckyOrUnluckyRollerAchievement(int face, string gained, string notGained) {
		read(2);
		action(0).rollDidFinishWithValues(new ArrayList { face, face, face });
		Assert.True(BBAchievementController.instance.hasGainedAchievement(gained));
		Assert.False(BBAchievementController.instance.hasGainedAchievement(notGained));
	}

	[Fact]
	public void popupChoiceGivesItsItemsAndOpensTheTrade() {
		read(1);
		Assert.Contains("Popup: In the guardhouse", TestWorld.run("link 1"));
		TestWorld.run("button 2");
		Assert.Equal(8, held("Coins"));
		Assert.Equal("xoooo", blocked());

		TestWorld.run("link 1");
		TestWorld.run("button 1");
		Assert.Equal(3, held("Coins"));
		Assert.Equal(2, held("Medkit"));
		Assert.Equal("xxooo", blocked());
	}

	// Three zombies of 2 life, each hitting for 1, against Fists (1D6+1) and Vitality 2: a first blow of 4 or
	// more leaves at most one zombie and wins the next round; a lesser one leaves two, and they kill.
	[Fact]
	public void combatFightsItsZombiesAndKeepsTheOutcome() {
		read(5);
		PlayerPrefs.SetInt("BBQuickdiceOn", 1);
		BBGameController.instance.character.inventoryItem("Vitality").resetQuantity(2);
		Assert.Contains("Popup: " + BBConfigManager.instance.stringForKey("zombie combat intro"), TestWorld.run("link 1"));
		bool won = int.Parse(Regex.Match(TestWorld.run("button 1"), @"dealt? (\d+)").Groups[1].Value) >= 4;
		for (int i = 0; i < 4 && held("roll_5") == 0; i++) TestWorld.run("button 1");
		Assert.Equal(won ? 2 : 1, held("roll_5"));
		Assert.Equal(won ? "xox" : "xxo", blocked());
		Assert.Equal(won ? 3 : 0, BBAchievementController.instance.itemCount("ZombieKill"));
	}

	[Fact]
	public void attackAnswersWithTheRoundsPopupHoweverLongTheRound() {
		read(10);
		BBGameController.instance.character.pickupItemWithID("Sword", 1);
		BBGameController.instance.character.inventoryItem("Sword").baseValue = 20;   // all ten fall at once
		TestWorld.run("link 1");
		Assert.Contains("Popup: The zombies are down.", TestWorld.run("button 1"));
	}

	// Section 2: three dice against 8 (7 fails, 8 passes); 3: two dice and the best talent stat (Luck 3)
	// against 9; 4: one die and Vitality (10) against 13: each passes only with its stat.
	[Theory]
	[InlineData(2, false, 2, 2, 3)]
	[InlineData(2, true, 2, 3, 3)]
	[InlineData(3, true, 3, 3)]
	[InlineData(4, true, 3)]
	public void rollTotalAgainstTargetOpensPassOrFailLink(int section, bool passed, params int[] dice) {
		read(section);
		Assert.Equal("oxx", blocked());
		action(0).rollDidFinishWithValues(new ArrayList(dice));
		Assert.Equal(passed ? "xox" : "xxo", blocked());
		Assert.Contains(passed ? "succeed" : "fail", BBUIPopupPanel.sharedPopupPanel.contentsLabel.text);
	}

	[Fact]
	public void tradeWithoutTheItemStaysBlockedAndDoesNothing() {
		read(1);
		TestWorld.run("tap FreeChoice");
		TestWorld.run("button 1");
		Assert.Equal("oxooo", blocked());
		action(1).SendMessage("doTouchUp");
		Assert.DoesNotContain("Popup:", TestWorld.run("wait 1"));
		Assert.Equal(3, held("Coins"));
		Assert.Equal(1, held("Medkit"));
	}
}
