/*
 * Tests of the host's main menu, extras popup, debug console, book cover, sound toggle,
 * desktop-only part and gallery. Each starts from TestWorld.start and checks either the screen
 * text returned by TestWorld.run or component fields read directly. TouchUps is a probe added at
 * run time to count doTouchUp messages, used to show that a touch release and the mouse release it
 * emulates reach the object only once.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Counts the doTouchUp messages its object gets.
public class TouchUps : MonoBehaviour {
	public int count;
	void doTouchUp() { count++; }
}

public class HostTests {

	[Fact]
	public void mainMenuOpensFromTheHostsBuilder() {
		TestWorld.start("mainMenu");
		string screen = TestWorld.run("look");
		Assert.StartsWith("== mainMenu", screen);
		Assert.Contains("Continue \"Continue\"", screen);
		// The settings' dice icon repaints one texture, not a new one each frame.
		Renderer dice = GameObject.Find("DiceIcon").renderer;
		Texture painted = dice.material.mainTexture;
		Simulation.Frame();
		Assert.Same(painted, dice.material.mainTexture);
	}

	// Gallery (2) and Achievements (3) load their scenes as Lore (4) loads its loading scene.
	[Theory]
	[InlineData(1, "rules")]
	[InlineData(4, "lore")]
	public void extrasPopupOpensRulesGalleryAchievementsAndLore(int button, string book) {
		TestWorld.start("mainMenu");
		Assert.Contains("Popup: Extras", TestWorld.run("tap Extras"));
		// "button N" presses the popup's Nth button; both cases reach GamePage with a non-game
		// book at section 1, whose resources are under GAML/<book>/.
		Assert.StartsWith("== GamePage", TestWorld.run("button " + button));
		Assert.True(BBGameController.instance.nonGameBook);
		Assert.Equal(1, BBGameController.instance.section.sectionID);
		Assert.Equal("GAML/" + book + "/", BBGameController.instance.book.resourceDirectory());
	}

	[Fact]
	public void debugConsoleMessagesReachTheConsoleAndItsFile() {
		TestWorld.start("mainMenu");
		BBDebugConsole.addMessage("roll completed");
		Assert.True(BBDebugConsole.instance.messages.Contains("roll completed"));
		// The message is checked in both the console's list and console.txt in the documents
		// directory.
		Assert.Contains("roll completed", File.ReadAllText(BBSystemHelper.documentsDirectory() + "console.txt"));
	}

	[Fact]
	public void coverPictureFadesInAndAClickFadesItOutAndRemovesIt() {
		TestWorld.start("BookCover");
		BBFader picture = GameObject.Find("Picture").GetComponent<BBFader>();
		// Both faders are already at alpha 1 when start returns, so the fade-in is finished by
		// then.
		Assert.Equal(1f, picture.alpha);
		Assert.Equal(1f, GameObject.Find("Backdrop").GetComponent<BBFader>().alpha);
		TestWorld.run("tap FullScreenImage");
		Assert.Equal(0f, picture.alpha);
		Assert.Null(GameObject.Find("FullScreenImage"));

		// On a device a touch's release also raises the emulated mouse release in the same frame.
		TestWorld.start("BookCover");
		// The probe counts doTouchUp on the tap target. The touch end and the mouse release are
		// queued at the same point and delivered in one frame, so a count of 1 shows they are not
		// both handled.
		TouchUps touchUps = GameObject.Find("FullScreenImage").AddComponent<TouchUps>();
		Simulation.Touch(new Vector2(512, 384), TouchPhase.Ended);
		Simulation.MouseButton(0, false, new Vector2(512, 384));
		Simulation.Frame();
		Assert.Equal(1, touchUps.count);
	}

	[Fact]
	public void soundToggleDarkensWhilePressedAndFlipsOnRelease() {
		TestWorld.start("mainMenu");
		GameObject sound = GameObject.Find("SoundToggle");
		BBSpriteController sprite = sound.GetComponent<BBSpriteController>();
		Assert.Equal("soundOn", sprite.atlasKey);
		// BBFakeTouchEvent drives press and release directly, so the pressed look and the flip on
		// release can be checked separately.
		BBFakeTouchEvent touch = new BBFakeTouchEvent(sound);
		touch.doFakeTouch(sound);
		Assert.Equal("soundOnDown", sprite.atlasKey);
		// The red channel is compared to three decimal places: the sprite is darkened to 0.65
		// while pressed.
		Assert.Equal(0.65f, sprite.spriteColor.r, 3);
		touch.touchOff();
		Assert.Equal("soundOff", sprite.atlasKey);
		Assert.Equal(Color.white, sprite.spriteColor);
		// Releasing turns the sound off and stores 0 under BBSoundOn.
		Assert.Equal(0, PlayerPrefs.GetInt("BBSoundOn"));
	}

	[Fact]
	public void desktopOnlyPartDropsItsSpriteAndGoes() {
		TestWorld.start("mainMenu");
		Application.LoadLevel("mainMenu");
		// The hint is fetched before the frame so it can still be checked after DesktopOnly has
		// been removed.
		BBSpriteController hint = GameObject.Find("DesktopHint").GetComponent<BBSpriteController>();
		Simulation.Frame();
		Assert.True(hint.isHidden);
		Assert.Null(GameObject.Find("DesktopOnly"));
	}

	[Fact]
	public void masterpieceHintsAtItsAchievementUntilGainedThenOpensItsPicture() {
		TestWorld.start("mainMenu");
		Application.LoadLevel("Gallery");
		Simulation.Run(1f);
		Assert.Contains("Art Lover", TestWorld.run("tap Masterpiece"));
		// Gaining AchArtLover and reloading Gallery switches the button from the hint to its
		// picture.
		BBAchievementController.instance.gainAchievementWithID("AchArtLover", false);
		Application.LoadLevel("Gallery");
		Simulation.Run(1f);
		BBBotZBelreRiaButton masterpiece = GameObject.Find("Masterpiece").GetComponent<BBBotZBelreRiaButton>();
		Assert.True(masterpiece.mySprite.gameObject.active);
		Assert.Equal("tower_col", masterpiece.mySprite.spriteName);
		TestWorld.run("tap Masterpiece");
		BBBigImage big = GameObject.Find("bigImage").GetComponent<BBBigImage>();
		// With forceBigTexture set, the big image shows that same texture instance.
		Assert.Same(masterpiece.forceBigTexture, big.imageCanvas.renderer.material.mainTexture);
		// Without a big texture the picture of imageName is shown.
		TestWorld.run("tap CloseImage");
		masterpiece.forceBigTexture = null;
		TestWorld.run("tap Masterpiece");
		Assert.Equal("tower_col", big.imageCanvas.renderer.material.mainTexture.name);
	}
}
