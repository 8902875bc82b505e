using System.IO;
using UnityEngine;
using Xunit;

public class HostTests {

	[Fact]
	public void mainMenuOpensFromTheHostsBuilder() {
		TestWorld.start("mainMenu");
		string screen = TestWorld.run("look");
		Assert.StartsWith("== mainMenu", screen);
		Assert.Contains("Continue \"Continue\"", screen);
	}

	[Theory]
	[InlineData(1, "GamePage", "rules")]
	[InlineData(2, "Gallery", null)]
	[InlineData(3, "Achievements", null)]
	[InlineData(4, "GamePage", "lore")]
	public void extrasPopupOpensRulesGalleryAchievementsAndLore(int button, string scene, string book) {
		TestWorld.start("mainMenu");
		Assert.Contains("Popup: Extras", TestWorld.run("tap Extras"));
		Assert.StartsWith("== " + scene, TestWorld.run("button " + button));
		if (book == null) return;
		Assert.True(BBGameController.instance.nonGameBook);
		Assert.Equal("GAML/" + book + "/", BBGameController.instance.book.resourceDirectory());
	}

	[Fact]
	public void debugConsoleMessagesReachTheConsoleAndItsFile() {
		TestWorld.start("mainMenu");
		BBDebugConsole.addMessage("roll completed");
		Assert.True(BBDebugConsole.instance.messages.Contains("roll completed"));
		Assert.Contains("roll completed", File.ReadAllText(BBSystemHelper.documentsDirectory() + "console.txt"));
	}

	[Fact]
	public void pictureShownInTheBookUnlocksItsGalleryImage() {
		TestWorld.start("GamePage");
		Assert.True(BBAchievementController.instance.hasGainedAchievement("ImgGate"));
		Assert.False(BBAchievementController.instance.hasGainedAchievement("ImgTower"));
	}

	[Fact]
	public void readerStartsANewGameAndFollowsALink() {
		TestWorld.start("mainMenu");
		TestWorld.run("tap NewGame");
		Assert.Contains("The Gate", TestWorld.run("tap Begin"));
		Assert.Contains("The Wall", TestWorld.run("link 2"));
	}
}
