using UnityEngine;

/// <summary>
/// The reading scene: the master layout with its page prefabs, the page flipper and cameras, the
/// dice thrower, the combat sheet, the page buttons and the inventory.
/// </summary>
public static partial class Scenes {

	static GameObject imagePrefab() {
		GameObject image = prefab("InlineImage", typeof(BBInlineImage), typeof(BoxCollider), typeof(BBTouchable), typeof(BBImageBigifier));
		GameObject picture = make("Picture", image, typeof(MeshRenderer));
		image.GetComponent<BBInlineImage>().imageRenderer = picture.renderer;
		image.GetComponent<BBImageBigifier>().imageToBigify = picture;
		return image;
	}

	// Without the controllers (opened directly) the master layout makes them from its prefabs.
	public static void gamePage() {
		Camera main = common(false);

		GameObject layout = make("MasterLayout", null, typeof(BBMasterLayout), typeof(BBLayoutLinkManager), typeof(BBLayoutImageManager));
		layout.tag = "masterLayout";
		BBMasterLayout master = layout.GetComponent<BBMasterLayout>();
		master.gameControllerPrefab = controllerPrefab;
		master.configControllerPrefab = configPrefab;
		master.regularFont = font();
		master.boldFont = font();
		master.italicFont = font();
		master.fontColor = Color.black;
		master.pagePrefab = prefab("Page", typeof(BBLayoutPage));
		master.placeholderPagePrefab = prefab("Placeholder", typeof(BBLayoutPage));
		master.pageHolder = make("Pages", null);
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

		GameObject nav = make("PageNav", null, typeof(BoxCollider), typeof(BBCenterNavButton));
		nav.transform.localPosition = new Vector3(0, 0, 5);
		nav.transform.localScale = new Vector3(1, 768, 1);

		make("DiceThrower", null, typeof(BBDiceThrower)).GetComponent<BBDiceThrower>().diceCamera = camera("DiceCamera", null, null);
		combat();
		bigImage();
		make("SimpleFader", null, typeof(Camera), typeof(MeshRenderer), typeof(BBSimpleFader));
		BBBookmarkAnimator bookmark = animated("BookmarkAnimator", null, "slideIn", "slideOut").AddComponent<BBBookmarkAnimator>();
		bookmark.bookmark = add<UISprite>("BookmarkSprite", bookmark.gameObject);

		BBButtonSlider slider = add<BBButtonSlider>("PageButtons", null);
		BBButtonPlacement placement = slider.gameObject.AddComponent<BBButtonPlacement>();
		slider.topButtons = make("TopButtons", null);
		slider.cheatButtons = make("CheatButtons", null);
		slider.bottomButtons = make("BottomButtons", null);
		slider.bottomButtonsNonGame = make("BottomButtonsNonGame", null);
		slider.pageMarker = make("PageMarker", null, typeof(BBPageMarkerController));
		flipper.markerController = slider.pageMarker.GetComponent<BBPageMarkerController>();
		slider.pageMarker.AddComponent<UILabel>().font = uiFont;
		make("SectionNumber", slider.topButtons, typeof(UILabel), typeof(BBPageNumberDisplay));

		button("MainMenu", slider.topButtons, null, typeof(BBSimpleSceneLoadAction)).GetComponent<BBSimpleSceneLoadAction>().sceneToLoad = "mainMenu";
		settings(slider.topButtons);
		GameObject[] gameOnly = {
			button("Bookmark", slider.topButtons, null, typeof(BBAddBookmarkAction)),
			button("Restart", slider.topButtons, null, typeof(BBRestartBookAction)),
			inventory(slider.topButtons),
			placement.freeChoiceButton = button("FreeChoice", slider.cheatButtons, null, typeof(BBFreeChoiceButtonAction)),
			placement.healMeButton = button("HealMe", slider.cheatButtons, null, typeof(BBHealMeButtonAction)),
			placement.backButton = button("GoBack", slider.cheatButtons, null, typeof(BBGoBackButton)) };
		foreach (GameObject go in gameOnly) go.AddComponent<BBNonGamebookDetector>();
	}

	static GameObject inventory(GameObject parent) {
		GameObject p = panel("InventoryPanel", parent, "Inventory", null);
		category("Stats", p, "lifeStat", "talentStat", "stat", "attackStat", "defendStat");
		category("Items", p, "melee", "ranged", "misc", "armour", "shield", "healing", "currency", "extra", "award", "knowledge", "perk", "buff", "debuff", "ailment");
		category("Bookmarks", p, "bookmark", "placedBookmark");
		make("Weapon", p, typeof(UILabel), typeof(BBInventoryItemDamage));
		make("WeaponDice", p, typeof(UILabel), typeof(BBInventoryItemDamageDice));
		p.AddComponent<BBNonGamebookDetector>();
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
		c.diceView.dice = new UISprite[] { add<UISprite>("Die1", c.diceView.gameObject), add<UISprite>("Die2", c.diceView.gameObject), add<UISprite>("Die3", c.diceView.gameObject) };
		c.diceView.baseLabel = label("DiceBase", c.diceView.gameObject, null).gameObject.AddComponent<BBUILabelContent>();
		c.concussedSprite = make("Concussed", sheet);
		label("StaminaTitle", sheet, "default life");
		c.staminaValueLabel = label("Stamina", sheet, null);
		c.characterDamageLabel = label("DamageTaken", sheet, null);
		c.weaponDamageDiceLabel = label("WeaponDamage", sheet, null).gameObject.AddComponent<BBUILabelContent>();
		c.baseDamageLabel = make("BaseDamage", sheet);
		c.bloodSpatter = make("BloodSpatter", sheet);
		c.yurrSlashes = new GameObject[0];
	}

}
