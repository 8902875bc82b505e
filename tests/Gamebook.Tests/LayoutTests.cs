/*
 * Checks the reading scene's text layout: line wrapping, page breaks, landscape spreads with
 * blanks, single pages in portrait, page turns by swipes, taps and next/back, font size, inline
 * images and which links can be touched. Most tests build their page through open, which loads
 * GamePage at a chosen resolution and can replace the current section with generated paragraphs
 * before forcing a reflow. The words and lines helpers then read a page's BBLayoutWord children,
 * grouped by height, and onScreen tells which pages the main camera shows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LayoutTests {

	// The reading scene at that screen size; with words > 0 the current section becomes that many
	// words ("lorem", 40 wide at font 10 in the book fonts of size 16) in left-aligned paragraphs of 100.
	static BBMasterLayout open(int width, int height, int words) {
		TestWorld.start("mainMenu");
		// The resolution is set before GamePage loads, so the layout is built for that screen.
		Screen.SetResolution(width, height, false);
		Application.LoadLevel("GamePage");
		Simulation.Run(1f);
		BBMasterLayout master = (BBMasterLayout) Object.FindObjectOfType(typeof(BBMasterLayout));
		if (words > 0) {
			ArrayList records = new ArrayList();
			// One record for each started hundred, each a paragraph of exactly 100 words, so the
			// count is rounded up to a multiple of 100: 700 gives 7 paragraphs, 1200 gives 12.
			for (int i = 0; i < words; i += 100)
				records.Add(new Hashtable { { "type", "text" }, { "align", "left" }, { "value", string.Join(" ", Enumerable.Repeat("lorem", 100)) } });
			BBSection section = new BBSection(new Hashtable { { "sectionID", 1 }, { "records", records } });
			BBGameController.instance.section = section;
			// The section is set on the controller and the layout reflowed with it, then the
			// marker is refreshed so its text matches the new page count.
			master.forceUpdate();
			master.reflowWithSection(section);
			master.pageFlipper.updatePageMarker();
		}
		return master;
	}

	// A page's words, as the page holds them.
	static List<BBLayoutWord> words(BBLayoutPage page) {
		// Only direct children of the page are read; children without a BBLayoutWord are skipped.
		return page.transform.Cast<Transform>().Select(t => t.GetComponent<BBLayoutWord>()).Where(w => w != null).ToList();
	}

	// Words a line, line by line, of a page.
	static List<int> lines(BBLayoutPage page) {
		// Words at the same world y make one line; GroupBy keeps the order in which each height
		// first appears among the children.
		return words(page).GroupBy(w => w.transform.position.y).Select(g => g.Count()).ToList();
	}

	static bool onScreen(Component c) {
		// Only the x of the page's origin is tested: a page counts as shown when that point lies
		// strictly inside the screen width.
		float x = Camera.mainCamera.WorldToScreenPoint(c.transform.position).x;
		return x > 0 && x < Screen.width;
	}

	static string marker(BBMasterLayout master) {
		return master.pageFlipper.markerController.GetComponent<UILabel>().text;
	}

	// Lines break at the page width, pages end at the page height, and landscape shows spreads with a blank to even them out.
	[Fact]
	public void wordsFillLinesAndPagesShownInSpreads() {
		BBMasterLayout master = open(1024, 768, 700);
		BBLayoutSection s = master.layoutSection;
		// The test takes each word as 40 wide with a gap of 2, so n words need 42n - 2 and perLine
		// = (pageWidth + 2) / 42; a width of 754 gives 18.
		int perLine = (int) ((s.pageWidth + 2) / 42);
		Assert.Equal(new[] { perLine, perLine }, lines(s.pageAtIndex(0)).Take(2));
		Assert.Equal(100 % perLine, lines(s.pageAtIndex(0))[100 / perLine]);
		// A full first page holds as many lines as whole line heights fit in the page height.
		Assert.Equal((int) (s.pageHeight / s.lineHeight), lines(s.pageAtIndex(0)).Count);
		// The 700 words fill pages 0 to 2; empty page 3 evens the count to 4, which master shows
		// as 2 spreads.
		Assert.Equal(700, Enumerable.Range(0, 3).Sum(i => lines(s.pageAtIndex(i)).Sum()));
		Assert.Equal(4, s.pageCount());
		Assert.Equal(2, master.pageCount);
		Assert.Empty(lines(s.pageAtIndex(3)));
		// A spread shows pages 0 and 1 side by side, page 0 on the left; page 2 stays off screen.
		Assert.True(onScreen(s.pageAtIndex(0)) && onScreen(s.pageAtIndex(1)));
		Assert.False(onScreen(s.pageAtIndex(2)));
		Assert.True(s.pageAtIndex(0).transform.position.x < s.pageAtIndex(1).transform.position.x);
	}

	[Fact]
	public void portraitShowsOnePageAtATimeAndTheMarkerSectionNumberAndHeaderFollowTheFlips() {
		// In portrait the same 700 words take 2 pages, each shown alone.
		BBMasterLayout master = open(768, 1024, 700);
		BBPortraitHeader header = (BBPortraitHeader) Object.FindObjectOfType(typeof(BBPortraitHeader));
		Assert.Equal(2, master.pageCount);
		Assert.True(onScreen(master.layoutSection.pageAtIndex(0)));
		Assert.False(onScreen(master.layoutSection.pageAtIndex(1)));
		Assert.Equal("1 of 2", marker(master));
		string screen = TestWorld.run("next");
		Assert.True(onScreen(master.layoutSection.pageAtIndex(1)));
		Assert.Equal("2 of 2", marker(master));
		// Screen text after the turn shows the section number; the title header is active on page
		// 2 and inactive again on page 1.
		Assert.Contains("SectionNumber: 1", screen);
		Assert.True(header.titleHeader.gameObject.active);
		TestWorld.run("back");
		Assert.Equal("1 of 2", marker(master));
		Assert.False(header.titleHeader.gameObject.active);
	}

	[Fact]
	public void swipesOnTheCentreStripAndTapsOnTheQuartersTurnPagesAndStopAtTheEnds() {
		BBMasterLayout master = open(1024, 768, 700);
		// SwipeNavigation's collider is turned off so the swipe goes to the other page navigation;
		// the swipe-navigation test below turns off PageNav instead.
		GameObject.Find("SwipeNavigation").collider.enabled = false;
		swipe(500, 300);
		Assert.Equal(1, master.pageFlipper.pageIndex);
		Simulation.Run(1f);
		// next on the last spread keeps index 1; page 2 is on screen because the second spread
		// starts with it.
		TestWorld.run("next");
		Assert.Equal(1, master.pageFlipper.pageIndex);
		Assert.True(onScreen(master.layoutSection.pageAtIndex(2)));
		TestWorld.run("back");
		Assert.Equal(0, master.pageFlipper.pageIndex);
		// back at index 0 stays at 0.
		TestWorld.run("back");
		Assert.Equal(0, master.pageFlipper.pageIndex);
	}

	/// <summary>
	/// Began, Moved and Ended each get their own frame; equal from and to points make a tap.
	/// </summary>
	static void swipe(float fromX, float toX, float y = 300) {
		Simulation.Touch(new Vector2(fromX, y), TouchPhase.Began);
		Simulation.Frame();
		Simulation.Touch(new Vector2(toX, y), TouchPhase.Moved);
		Simulation.Frame();
		Simulation.Touch(new Vector2(toX, y), TouchPhase.Ended);
		Simulation.Frame();
	}

	[Fact]
	public void aFingerOnALinkNearTheEdgeFollowsItAndDoesNothingElse() {
		TestWorld.start("mainMenu");
		TestWorld.run("tap Extras");
		// In the rules book (Extras button 1), the second page has a link whose centre lies in the
		// left quarter of the screen.
		TestWorld.run("button 1");
		TestWorld.run("next");
		List<GameObject> links = new List<GameObject>();
		TestWorld.commands.look(links);
		Vector3 at = Camera.main.WorldToScreenPoint(links[0].collider.bounds.center);
		Assert.True(at.x < Screen.width / 4);
		// TopButtons' height is read before the touch and checked after it, so a touch on the link
		// must not also bring out the page buttons.
		float buttons = GameObject.Find("TopButtons").transform.position.y;
		swipe(at.x, at.x, at.y);
		// Four simulated seconds let the link's section change finish; section 2 shows the link
		// was followed.
		Simulation.Run(4);
		Assert.Equal(2, BBGameController.instance.section.sectionID);
		Assert.Equal(buttons, GameObject.Find("TopButtons").transform.position.y);
	}

	[Fact]
	public void aCentreTapAwayFromLinksShowsThePageButtonsAndTheNextHidesThem() {
		open(1024, 768, 700);
		Transform top = GameObject.Find("TopButtons").transform;
		float parked = top.position.y;
		// A tap at the centre moves TopButtons down from where they were parked; a second tap
		// brings them back exactly.
		swipe(512, 512);
		Simulation.Run(1);
		Assert.True(top.position.y < parked);
		swipe(512, 512);
		Simulation.Run(1);
		Assert.Equal(parked, top.position.y);
	}

	[Fact]
	public void swipesAndTapsOfTheSwipeNavigationTurnPagesOnceADelay() {
		// 1200 words in portrait give enough pages for two turns.
		BBMasterLayout master = open(768, 1024, 1200);
		GameObject.Find("PageNav").collider.enabled = false;
		swipe(500, 300);
		// The second swipe comes straight after the first and is ignored, leaving index 1; after
		// one simulated second the next swipe turns to 2.
		swipe(500, 300);
		Assert.Equal(1, master.pageFlipper.pageIndex);
		Simulation.Run(1f);
		swipe(500, 300);
		Assert.Equal(2, master.pageFlipper.pageIndex);
		Simulation.Run(1f);
		TestWorld.run("back");
		Assert.Equal(1, master.pageFlipper.pageIndex);
	}

	[Fact]
	public void biggerFontIsStoredAndMakesMorePagesAndSmallerPullsTheIndexBack() {
		BBMasterLayout master = open(1024, 768, 500);
		Assert.Equal(1, master.pageCount);
		TestWorld.run("tap Settings");
		// Font size goes from 10 to 11, is stored under BBFontSize and reaches the pages; 500
		// words then take 2 pages where 1 was enough.
		Assert.Contains("FontSizeValue: 11", TestWorld.run("tap FontBigger"));
		Assert.Equal(11f, PlayerPrefs.GetFloat("BBFontSize", 10));
		Assert.Equal(11f, master.layoutSection.pageAtIndex(0).fontSize);
		Assert.Equal(2, master.pageCount);
		TestWorld.run("tap CloseSettingsPanel");
		TestWorld.run("next");
		Assert.Equal(1, master.pageFlipper.pageIndex);
		TestWorld.run("tap Settings");
		TestWorld.run("tap FontSmaller");
		// Back at the smaller font only one page is left, so index 1 is pulled back to 0.
		Assert.Equal(0, master.pageFlipper.pageIndex);
		Assert.Equal("1 of 1", marker(master));
	}

	[Fact]
	public void inlineImageIsPlacedOnThePageAndTapEnlargesIt() {
		BBMasterLayout master = open(1024, 768, 0);
		BBInlineImage image = master.layoutSection.pageAtIndex(1).GetComponentInChildren<BBInlineImage>();
		Assert.Equal(new Vector3(300, 200, 1), image.imageRenderer.transform.localScale);
		// The picture is 200 high; adding 100 to the image's y checks that its upper half stays
		// below the page's fourth word.
		BBLayoutWord above = words(master.layoutSection.pageAtIndex(1))[3];
		Assert.True(image.transform.position.y + 100 <= above.transform.position.y);
		TestWorld.run("tap " + image.name);
		BBBigImage big = (BBBigImage) Object.FindObjectOfType(typeof(BBBigImage));
		Assert.True(big.imageCanvas.active);
	}

	// The tower picture (200x300) of section 6 under a configured max size: the height or else the width bounds it.
	[Theory]
	[InlineData(100, 150, 100, 150)]
	[InlineData(150, 400, 150, 225)]
	public void inlineImageKeepsToTheConfiguredMaxSize(int maxWidth, int maxHeight, float width, float height) {
		// Traced: a max of 100x150 scales the 200x300 picture by 0.5 either way, giving 100x150;
		// 150x400 is bound by width, 150 / 200 = 0.75, giving 150x225. The config entries are
		// added after open, and GamePage is loaded again so a fresh layout reads them.
		open(1024, 768, 0);
		BBConfigManager.instance.addTempConfigEntries(new Hashtable { { "unityInlineImageMaxWidth", maxWidth }, { "unityInlineImageMaxHeight", maxHeight } });
		Application.LoadLevel("GamePage");
		Simulation.Run(1f);
		BBMasterLayout master = (BBMasterLayout) Object.FindObjectOfType(typeof(BBMasterLayout));
		master.jumpToSection(6);
		Simulation.Run(1f);
		BBInlineImage image = master.layoutSection.pageAtIndex(1).GetComponentInChildren<BBInlineImage>();
		Assert.Equal(new Vector3(width, height, 1), image.imageRenderer.transform.localScale);
	}

	[Fact]
	public void aMissingPictureShowsThePlaceholder() {
		BBMasterLayout master = open(1024, 768, 0);
		// A section whose only record is an image named nosuch, reflowed in place of the current
		// one.
		BBSection section = new BBSection(new Hashtable { { "sectionID", 1 }, { "records", new ArrayList { new Hashtable { { "type", "image" }, { "value", "nosuch" } } } } });
		master.forceUpdate();
		master.reflowWithSection(section);
		BBInlineImage image = master.layoutSection.pageAtIndex(1).GetComponentInChildren<BBInlineImage>();
		Assert.Equal("placeholder", image.imageRenderer.material.mainTexture.name);
	}

	[Fact]
	public void aSinglePageGetsItsBlankInFront() {
		// With no generated words the scene's own section fits one page; the blank goes in front
		// as page 0, so the text stands on page 1, the right side of the spread.
		BBLayoutSection s = open(1024, 768, 0).layoutSection;
		Assert.Equal(2, s.pageCount());
		Assert.Empty(lines(s.pageAtIndex(0)));
		Assert.NotEmpty(lines(s.pageAtIndex(1)));
	}

	[Fact]
	public void onlyOpenLinksCanBeTouched() {
		BBMasterLayout master = open(1024, 768, 0);
		master.jumpToSection(2);
		Simulation.Run(1f);
		// Each word of a link has its own BBStoryLinkAction, hence Distinct on the names.
		string[] before = master.linkManager.links.Cast<BBStoryLinkAction>().Select(a => a.name).Distinct().ToArray();
		Assert.Equal(new[] { "Autoplay_activeLink", "Autoplay_blockedLink" }, before);
		// All BBLayoutWord objects in the scene are on page 1, so the words of the section shown
		// before the jump are gone.
		Assert.Equal(words(master.layoutSection.pageAtIndex(1)).Count, Object.FindObjectsOfType(typeof(BBLayoutWord)).Length);
		TestWorld.run("link 1");
		// After link 1, only actions with an enabled collider count as touchable; they all belong
		// to one SIMPLE link named Autoplay_activeLink.
		List<BBStoryLinkAction> opened = master.linkManager.links.Cast<BBStoryLinkAction>().Where(a => a.collider.enabled).ToList();
		Assert.Single(opened.Select(a => a.storyLink).Distinct());
		Assert.All(opened, a => Assert.Equal("Autoplay_activeLink", a.name));
		Assert.Equal(BBLinkType.SIMPLE, opened[0].storyLink.type);
	}
}
