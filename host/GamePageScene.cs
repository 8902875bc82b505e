/*
 * Builds the reading scene by wiring real components into a tree of objects made with the Scenes
 * helpers. gamePage calls common(false), so the persistent controllers are not instantiated; the
 * master layout instead receives their prefabs. The steps run in a set order: the page flipper
 * needs the master and the main camera. autoplayButton needs the popup panel that common made. The
 * page buttons collect the game-only buttons in an array whose first entry is treated as the
 * bookmark. AutoplayButton and UseItemButton are small components that keep the autoplay touchable
 * and the use button in step with the popup and the inventory.
 */
using UnityEngine;

/// <summary>
/// The reading scene: the master layout with its page prefabs, the page flipper and cameras, the
/// dice thrower, the combat sheet, the page buttons and the inventory.
/// </summary>
public static partial class Scenes {

	/// <summary>
	/// The Picture child is the renderer and also the object that is enlarged; the same prefab
	/// serves as both the masked and the unmasked image.
	/// </summary>
	static GameObject imagePrefab() {
		GameObject image = prefab("InlineImage", typeof(BBInlineImage), typeof(BoxCollider), typeof(BBTouchable), typeof(BBImageBigifier));
		GameObject picture = make("Picture", image, typeof(MeshRenderer));
		image.GetComponent<BBInlineImage>().imageRenderer = picture.renderer;
		image.GetComponent<BBImageBigifier>().imageToBigify = picture;
		return image;
	}

	// Without the controllers (opened directly) the master layout makes them from its prefabs.
	public static void gamePage() {
		// false: controllers() still makes the prefabs, but persist() is not called.
		Camera main = common(false);

		GameObject layout = make("MasterLayout", null, typeof(BBLayoutImageManager), typeof(BBMasterLayout), typeof(BBLayoutLinkManager));
		layout.tag = "masterLayout";
		BBMasterLayout master = layout.GetComponent<BBMasterLayout>();
		master.gameControllerPrefab = controllerPrefab;
		master.configControllerPrefab = configPrefab;
		// font() makes a new Font each call, so the three styles are separate objects.
		master.regularFont = font();
		master.boldFont = font();
		master.italicFont = font();
		master.fontColor = Color.black;
		master.pagePrefab = prefab("Page", typeof(BBLayoutPage));
		master.placeholderPagePrefab = prefab("Placeholder", typeof(BBLayoutPage));
		master.pageHolder = make("Pages", null);
		// Commands.look leaves this mesh out of the screen text.
		master.referenceWordMesh = make("ReferenceWord", null, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>();
		master.referenceWordMesh.font = master.regularFont;
		master.referenceWordMesh.text = "Wg";
		master.pageLayoutDistance = 512;
		master.columnLayoutDistance = 384;
		master.linkManager = layout.GetComponent<BBLayoutLinkManager>();
		master.imageManager = layout.GetComponent<BBLayoutImageManager>();
		master.imageManager.maskedImagePrefab = imagePrefab();
		master.imageManager.nonMaskedImagePrefab = master.imageManager.maskedImagePrefab;

		BBPageFlipper flipper = add<BBPageFlipper>("PageFlipper", null);
		master.pageFlipper = flipper;
		flipper.masterLayout = master;
		flipper.pageCamera = main;
		flipper.renderCamera = camera("RenderCamera", null, null);
		flipper.overlayCamera = camera("OverlayCamera", null, null);
		flipper.flipAnimator = flipper.overlayCamera.gameObject.AddComponent<BBCameraPageFlipper>();
		flipper.flipAnimator.pageFlipCam = flipper.overlayCamera;
		flipper.flipAnimator.pageCell = make("PageCell", flipper.overlayCamera.gameObject);

		// A child of the main camera, 15 units in front of it. Its one-unit box is scaled to 768
		// tall, the camera's full height, since camera() sets orthographicSize to 384.
		GameObject nav = make("PageNav", main.gameObject, typeof(BoxCollider), typeof(BBCenterNavButton));
		nav.transform.localPosition = new Vector3(0, 0, 15);
		nav.transform.localScale = new Vector3(1, 768, 1);
		swipeNavigation(main);

		make("DiceThrower", null, typeof(BBDiceThrower)).GetComponent<BBDiceThrower>().diceCamera = camera("DiceCamera", null, null);
		combat();
		bigImage();
		make("SimpleFader", null, typeof(Camera), typeof(MeshRenderer), typeof(BBSimpleFader));
		BBBookmarkAnimator bookmark = animated("BookmarkAnimator", null, "slideIn", "slideOut").AddComponent<BBBookmarkAnimator>();
		bookmark.bookmark = add<UISprite>("BookmarkSprite", bookmark.gameObject);
		// Must come after common(), which made the PopupPanel that this looks up.
		autoplayButton();

		BBButtonSlider slider = add<BBButtonSlider>("PageButtons", null);
		BBButtonPlacement placement = slider.gameObject.AddComponent<BBButtonPlacement>();
		slider.topButtons = make("TopButtons", null);
		slider.cheatButtons = make("CheatButtons", null);
		slider.bottomButtons = make("BottomButtons", null);
		slider.bottomButtonsNonGame = make("BottomButtonsNonGame", null);
		slider.pageMarker = make("PageMarker", null, typeof(BBPageMarkerController));
		// The flipper drives the marker controller on the page buttons' marker.
		flipper.markerController = slider.pageMarker.GetComponent<BBPageMarkerController>();
		slider.pageMarker.AddComponent<UILabel>().font = uiFont;
		// The marker has no collider yet, so clickable adds one, plus a message that sends
		// doTouchUp with the default trigger.
		clickable(slider.pageMarker, "doTouchUp").AddComponent<BBNotificationAction>().notification = "BBShowPageButtons";
		make("SectionNumber", slider.topButtons, typeof(UILabel), typeof(BBPageNumberDisplay));
		make("Status", slider.topButtons, typeof(TextMesh), typeof(BBWidgetStatus));
		button("HideButtons", slider.topButtons, null, typeof(BBHidePageButtonsAction), typeof(BBPlaySoundAction));
		portraitHeader(main);

		button("MainMenu", slider.topButtons, null, typeof(BBSimpleSceneLoadAction)).GetComponent<BBSimpleSceneLoadAction>().sceneToLoad = "mainMenu";
		settings(slider.topButtons);
		// The assignments inside the initializer also fill placement's fields. Entry 0 must stay
		// the Bookmark, because the two lines after the loop configure it by index.
		GameObject[] gameOnly = {
			clickable(button("Bookmark", slider.topButtons, null, typeof(BBAddBookmarkAction), typeof(BBNotificationAction)), "doTouchDown"),
			button("Restart", slider.topButtons, null, typeof(BBRestartBookAction)),
			button("Save", slider.topButtons, null, typeof(BBSaveGameAction)),
			inventory(slider.topButtons),
			placement.freeChoiceButton = button("FreeChoice", slider.cheatButtons, null, typeof(BBFreeChoiceButtonAction)),
			placement.healMeButton = button("HealMe", slider.cheatButtons, null, typeof(BBHealMeButtonAction)),
			placement.backButton = button("GoBack", slider.cheatButtons, null, typeof(BBGoBackButton)) };
		foreach (GameObject go in gameOnly) go.AddComponent<BBNonGamebookDetector>();
		gameOnly[0].GetComponent<BBNotificationAction>().notification = "BBSlideOutBookmark";
		gameOnly[0].GetComponent<BBNotificationAction>().notifyOnDown = true;
		freeChoiceIndicator(slider.cheatButtons);
	}

	static GameObject inventory(GameObject parent) {
		// panel() also puts a button named "Inventory" under parent to pop this panel, and a close
		// button inside it.
		GameObject p = panel("InventoryPanel", parent, "Inventory", null);
		category("Stats", p, "lifeStat", "talentStat", "stat", "attackStat", "defendStat");
		category("Items", p, "melee", "ranged", "misc", "armour", "shield", "healing", "currency", "extra", "award", "knowledge", "perk", "buff", "debuff", "ailment");
		category("Bookmarks", p, "bookmark", "placedBookmark");
		make("Weapon", p, typeof(UILabel), typeof(BBInventoryItemDamage));
		make("WeaponDice", p, typeof(UILabel), typeof(BBInventoryItemDamageDice));
		// This label is tied to the item ID "Vitality".
		make("VitalityValue", p, typeof(UILabel), typeof(BBInventoryItemQuantity)).GetComponent<BBInventoryItemQuantity>().itemID = "Vitality";
		GameObject use = button("UseItem", p, null, typeof(BBUseItemAction), typeof(BBInventoryUpdateAction), typeof(BBUIRemoteColliderParasite));
		use.GetComponent<BBUseItemAction>().valueLabel = label("UseItemLabel", use, null);
		use.GetComponent<BBInventoryUpdateAction>().inventoryContainer = p;
		use.GetComponent<BBInventoryUpdateAction>().inventoryTable = p;
		p.AddComponent<UseItemButton>().button = use.GetComponent<BBUseItemAction>();
		BBTallyMarkController tally = add<BBTallyMarkController>("BodyCount", p);
		// Twelve tally sprites, Mark1 to Mark12.
		for (int i = 1; i <= 12; i++) add<UISprite>("Mark" + i, tally.gameObject);
		p.AddComponent<BBUIDragReset>();
		p.AddComponent<BBNonGamebookDetector>();
		// Returns the Inventory button rather than the panel, so the caller's array tags the
		// button; the panel got its own BBNonGamebookDetector just above.
		return parent.transform.Find("Inventory").gameObject;
	}

	static void category(string name, GameObject parent, params string[] types) {
		BBInventoryCategory c = add<BBInventoryCategory>(name, parent);
		c.categories = types;
		c.listLabel = label(name + "List", c.gameObject, null);
	}

	static void combat() {
		GameObject sheet = make("CombatSheet", null, typeof(BBZombatZombiesController), typeof(BBZombatSheetSlider), typeof(BBZombatController));
		sheet.tag = "combatController";
		// Near-zero scale: Commands.hidden then hides the whole sheet, and touch() stops waiting
		// on it.
		sheet.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		BBZombatController c = sheet.GetComponent<BBZombatController>();
		c.zombiesController = sheet.GetComponent<BBZombatZombiesController>();
		c.zombiesController.zombieParent = make("Zombies", sheet);
		for (int i = 1; i <= 10; i++) add<UISprite>("Zombie" + i, c.zombiesController.zombieParent);
		c.zombiesController.kongZombieParent = make("Kong", sheet);
		c.zombiesController.yurrZombieParent = make("Yurr", sheet);
		c.weaponImage = add<BBZombatWeaponImage>("WeaponImage", sheet);
		c.weaponImage.weaponSprite = add<UISprite>("WeaponSprite", c.weaponImage.gameObject);
		c.diceView = add<BBZombatDiceView>("Dice", sheet);
		// Exactly three die sprites.
		c.diceView.dice = new UISprite[] { add<UISprite>("Die1", c.diceView.gameObject), add<UISprite>("Die2", c.diceView.gameObject), add<UISprite>("Die3", c.diceView.gameObject) };
		c.diceView.baseLabel = label("DiceBase", c.diceView.gameObject, null).gameObject.AddComponent<BBUILabelContent>();
		c.concussedSprite = make("Concussed", sheet);
		label("StaminaTitle", sheet, "default life");
		c.staminaValueLabel = label("Stamina", sheet, null);
		c.characterDamageLabel = label("DamageTaken", sheet, null);
		c.weaponDamageDiceLabel = label("WeaponDamage", sheet, null).gameObject.AddComponent<BBUILabelContent>();
		c.baseDamageLabel = make("BaseDamage", sheet);
		c.bloodSpatter = make("BloodSpatter", sheet);
		c.yurrStamina = label("YurrStamina", sheet, null);
		c.yurrTitle = make("YurrTitle", sheet);
		c.yurrSlashes = new GameObject[7];
		// Slash1 to Slash7, filling the seven slots.
		for (int i = 0; i < 7; i++) c.yurrSlashes[i] = make("Slash" + (i + 1), sheet);
	}

	// A second UIButtonMessage on the object: its press (not its click) sends functionName.
	static GameObject clickable(GameObject go, string functionName) {
		// Adds a box collider only when the object has none.
		if (go.collider == null) go.AddComponent<BoxCollider>();
		UIButtonMessage m = go.AddComponent<UIButtonMessage>();
		m.target = go;
		m.functionName = functionName;
		// Any other function name keeps UIButtonMessage's default trigger.
		if (functionName == "doTouchDown") m.trigger = UIButtonMessage.Trigger.OnPress;
		return go;
	}

	static TextMesh textMesh(string name, GameObject parent, System.Type type) {
		TextMesh mesh = add<TextMesh>(name, parent);
		if (type != null) mesh.gameObject.AddComponent(type);
		mesh.font = font();
		return mesh;
	}

	// Portrait only (it removes itself in landscape): the book title and the section header swap on each flip.
	static void portraitHeader(Camera main) {
		BBPortraitHeader header = add<BBPortraitHeader>("PortraitHeader", main.gameObject);
		header.transform.localPosition = new Vector3(-300, 480, 10);
		header.titleHeader = textMesh("TitleHeader", header.gameObject, typeof(BBConfigTextMesh)).GetComponent<BBConfigTextMesh>();
		header.titleHeader.configKey = "book title";
		header.titleHeader.maxWidth = 600;
		header.sectionHeader = textMesh("SectionHeader", header.gameObject, null);
	}

	// Shows "YES" while free choice is on (a temporary config entry, BBConfigDidUpdate).
	static void freeChoiceIndicator(GameObject parent) {
		BBConfigTextMesh mesh = textMesh("FreeChoiceMode", parent, typeof(BBConfigTextMesh)).GetComponent<BBConfigTextMesh>();
		mesh.configKey = "freeReadModeActive";
		mesh.maxWidth = 600;
	}

	// NGUI gestures over the whole screen, seen by the UI camera only (the main camera's touches go to PageNav and the links).
	// Its taps count only where no page text or picture can lie (the side margins, the band above the page), so a tap on a
	// link or picture reaches it alone.
	static void swipeNavigation(Camera main) {
		GameObject swipe = make("SwipeNavigation", null, typeof(BoxCollider), typeof(BBSwipeNavigation));
		swipe.layer = 8;
		// Clears bit 8 alone, so the main camera stops drawing layer 8 and draws all the other
		// layers it drew before.
		main.cullingMask = ~(1 << 8);
		swipe.transform.localPosition = new Vector3(0, 0, -1);
		// A 4000 by 4000 box, one unit in front of the origin, so it spans the whole screen.
		swipe.transform.localScale = new Vector3(4000, 4000, 1);
		foreach (SwipeDirection d in new SwipeDirection[] { SwipeDirection.SwipeLeft, SwipeDirection.SwipeRight, SwipeDirection.SwipeUp, SwipeDirection.SwipeDown }) {
			BBSwipeRecognizer r = swipe.AddComponent<BBSwipeRecognizer>();
			r.detectionDirection = d;
			// Drops the leading capital and adds "s": SwipeLeft becomes "swipeLeft".
			r.message = "s" + d.ToString().Substring(1);
		}
		// Tap regions in screen fractions. Left is x 0 to 0.05 and right is x 0.95 to 1, both over
		// the full height. Centre is x 0.25 to 0.75, only from y 0.9 up. On a 1024-wide screen the
		// side strips are about 51 pixels wide, so Commands.turn's taps at 10 pixels from each
		// edge land inside them.
		tap(swipe, "tapLeft", 0, 0.05f, 0);
		tap(swipe, "tapCenter", 0.25f, 0.75f, 0.9f);
		tap(swipe, "tapRight", 0.95f, 1, 0);
	}

	static void tap(GameObject go, string message, float from, float to, float bottom) {
		BBTapRecognizer r = go.AddComponent<BBTapRecognizer>();
		r.message = message;
		// bottom is the lower y bound; the upper bound is always the top, 1.
		r.normalizedMinimum = new Vector2(from, bottom);
		r.normalizedMaximum = new Vector2(to, 1);
	}

	// What BBAutoPlayer presses on a popup: a touchable under the first button that clicks it, there while the popup is up.
	static void autoplayButton() {
		BBUIPopupPanel popup = (BBUIPopupPanel) Object.FindObjectOfType(typeof(BBUIPopupPanel));
		// The touchable is placed under the popup's first button, and clicking it clicks that
		// button.
		popup.gameObject.AddComponent<AutoplayButton>().button = autoplayTouch("Autoplay_OneButtonOK", popup.buttons[0].gameObject);
	}
}

/// <summary>Plays the scene's part for the auto player: its OK touchable is active only while the popup is up.</summary>
public class AutoplayButton : MonoBehaviour {
	public GameObject button;
	/// <summary>
	/// Every frame, the touchable's active state is copied from the popup's isPopped.
	/// </summary>
	void Update() { button.active = GetComponent<BBUIPopupPanel>().isPopped; }
}

/// <summary>Plays the inventory list's part: at each update hands the use button the character's healing item, shown only while one is held.</summary>
public class UseItemButton : MonoBehaviour {
	public BBUseItemAction button;
	void updateDisplay() {
		// Only the character's first healing item is considered.
		BBInventoryItem item = BBGameController.instance.character.firstItemOfType("healing");
		// Hides the button and its children when no healing item is held or its quantity is 0. An
		// item with quantity 0 is still handed to the hidden button.
		button.gameObject.SetActiveRecursively(item != null && item.quantity > 0);
		if (item != null) button.setInventoryItem(item);
	}
}
