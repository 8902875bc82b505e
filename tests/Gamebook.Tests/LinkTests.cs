using System.Collections;
using System.Collections.Generic;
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

	static void freeChoice() {
		Hashtable entries = new Hashtable();
		entries["freeReadModeActive"] = "YES";
		BBConfigManager.instance.addTempConfigEntries(entries);
	}

	[Fact]
	public void autoPlayerPlaysTheBookOnToAnotherSection() {
		read(1);
		TestWorld.run("autoplay");
		for (int i = 0; i < 30 && BBGameController.instance.section.sectionID == 1; i++) TestWorld.run("wait 2");
		Assert.NotEqual(1, BBGameController.instance.section.sectionID);
	}

	[Fact]
	public void endLinkReturnsToTheMainMenu() {
		read(6);
		Assert.StartsWith("== mainMenu", TestWorld.run("link 1"));
	}

	[Fact]
	public void specialLinkOpensTheProblemReportAndStays() {
		read(0);
		TestWorld.run("link 4");
		Assert.Contains(BBConfigManager.instance.stringForKey("problemReportLink"), Simulation.OpenedURLs);
		Assert.Equal(0, BBGameController.instance.section.sectionID);
	}

	[Fact]
	public void blockedLinkDoesNothingUntilFreeChoiceOpensIt() {
		read(2);
		Assert.Equal("oxx", blocked());
		action(1).SendMessage("doTouchUp");
		Assert.Equal(2, BBGameController.instance.section.sectionID);

		TestWorld.run("tap FreeChoice");
		TestWorld.run("button 1");
		Assert.Equal("ooo", blocked());
		TestWorld.run("link 2");
		Assert.Equal(4, BBGameController.instance.section.sectionID);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void rollShowsItsResultAndOpensTheMatchingOutcome(int quickDice) {
		read(2);
		PlayerPrefs.SetInt("BBQuickdiceOn", quickDice);
		Assert.Contains("Popup: You rolled", TestWorld.run("link 1"));
		int result = held("roll_2") - 1;
		Assert.Equal(result == 1 ? "xox" : "xxo", blocked());
	}

	[Fact]
	public void threeOnesGiveTheUnluckyRollerAchievement() {
		read(2);
		action(0).rollDidFinishWithValues(new ArrayList { 1, 1, 1 });
		Assert.True(BBAchievementController.instance.hasGainedAchievement("AchUnlucky"));
		Assert.False(BBAchievementController.instance.hasGainedAchievement("AchLucky"));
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

	[Fact]
	public void combatFightsItsZombiesAndKeepsTheOutcome() {
		read(5);
		PlayerPrefs.SetInt("BBQuickdiceOn", 1);
		Assert.Contains("Popup: " + BBConfigManager.instance.stringForKey("zombie combat intro"), TestWorld.run("link 1"));
		Assert.Equal(3, ((BBZombatZombiesController) Object.FindObjectOfType(typeof(BBZombatZombiesController))).zombieCount);

		for (int i = 0; i < 40 && held("roll_5") == 0; i++)
			if (TestWorld.run("button 1").StartsWith("nothing")) TestWorld.run("wait 1");

		bool won = held("roll_5") == 2;
		Assert.True(won || held("roll_5") == 1);
		Assert.Equal(won ? "xox" : "xxo", blocked());
		Assert.Equal(won ? 3 : 0, BBAchievementController.instance.itemCount("ZombieKill"));
	}

	// Section 2: two dice against 8; 3: two dice and the best talent stat (Luck 3) against 9;
	// 4: one die and Vitality (10) against 13.
	[Theory]
	[InlineData(2, false, 3, 4)]
	[InlineData(2, true, 4, 4)]
	[InlineData(3, false, 3, 2)]
	[InlineData(3, true, 3, 3)]
	[InlineData(4, false, 2)]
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
		freeChoice();
		Assert.Equal("oxooo", blocked());
		BBPopupLink trade = (BBPopupLink) links()[1];
		trade.popupDelegate = action(1).gameObject;
		trade.performPopupButtonAction(0);
		Assert.Equal(3, held("Coins"));
		Assert.Equal(1, held("Medkit"));
		Assert.Equal(0, held("market"));
	}
}
