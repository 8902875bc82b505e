using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The scenes as Unity would load them: each builder makes the scene's objects with the real
/// components, wired the way the scripts look them up (the engine wakes them once the builder is
/// done, as a loaded scene). Prefabs are made with Simulation.Prefab.
/// </summary>
public static partial class Scenes {

	static UIFont uiFont;
	static GameObject configPrefab, controllerPrefab;

	public static void register() {
		Simulation.RegisterScene("mainMenu", mainMenu);
		Simulation.RegisterScene("BookCover", bookCover);
		Simulation.RegisterScene("GamePage", gamePage);
		Simulation.RegisterScene("Achievements", achievements);
		Simulation.RegisterScene("Gallery", gallery);
		Simulation.RegisterScene("Lore", lore);
	}

	/// <summary>
	/// The repo's Resources folder, found above the program or the current folder.
	/// </summary>
	public static string resources() {
		foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			for (string dir = start; dir != null; dir = Path.GetDirectoryName(dir))
				if (Directory.Exists(Path.Combine(dir, "Resources"))) return Path.Combine(dir, "Resources");
		return "Resources";
	}

	static GameObject make(string name, GameObject parent, params Type[] components) {
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject prefab(string name, params Type[] components) {
		GameObject go = Simulation.Prefab(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static T add<T>(string name, GameObject parent) where T : Component {
		return (T) make(name, parent, typeof(T)).GetComponent(typeof(T));
	}

	static UILabel label(string name, GameObject parent, string key) {
		UILabel l = add<UILabel>(name, parent);
		l.font = uiFont;
		if (key != null) l.gameObject.AddComponent<BBUILabelContent>().stringKey = key;
		return l;
	}

	// An NGUI button: a click reaches its UIButtonMessage, which sends doTouchUp to its actions.
	static GameObject button(string name, GameObject parent, string key, params Type[] actions) {
		GameObject b = make(name, parent, actions);
		b.AddComponent<BoxCollider>();
		UIButtonMessage m = b.AddComponent<UIButtonMessage>();
		m.target = b;
		m.functionName = "doTouchUp";
		if (key != null) label(name + "Label", b, key);
		return b;
	}

	// A touchable that BBAutoPlayer presses by its name; it clicks the button it sits under.
	static GameObject autoplayTouch(string name, GameObject button) {
		GameObject go = make(name, button, typeof(BBTouchable), typeof(BBDelegateAction));
		go.tag = "touchable";
		go.GetComponent<BBDelegateAction>().delegateObject = button;
		go.GetComponent<BBDelegateAction>().delegateAction = "OnClick";
		return go;
	}

	static GameObject animated(string name, GameObject parent, params string[] clips) {
		GameObject go = make(name, parent, typeof(Animation));
		foreach (string clip in clips) go.animation.AddClip(new AnimationClip(0.5f), clip);
		go.animation.clip = go.animation.GetClip(clips[0]);
		return go;
	}

	// A panel that a button pops with BBPopupPanelAction.
	static GameObject panel(string name, GameObject parent, string buttonName, string key) {
		GameObject p = animated(name, parent, "boingPop", "boingUnPop");
		button(buttonName, parent, key, typeof(BBPopupPanelAction)).GetComponent<BBPopupPanelAction>().panelToPop = p;
		button("Close" + name, p, null, typeof(BBCloseSettingsWindowAction));
		return p;
	}

	static Camera camera(string name, GameObject parent, string tag) {
		Camera c = add<Camera>(name, parent);
		c.orthographic = true;
		c.orthographicSize = 384;
		c.transform.localPosition = new Vector3(0, 0, -10);
		if (tag != null) c.gameObject.tag = tag;
		return c;
	}

	// A book font, imported at size 16.
	static Font font() {
		Font f = new Font();
		f.material = new Material(Shader.Find("Diffuse"));
		f.fontSize = 16;
		return f;
	}

	/// <summary>
	/// The config, notification server and debug console, and the game controller with the
	/// achievements: kept across scenes, made once (the reading scene makes them from its prefabs).
	/// </summary>
	static void controllers() {
		if (configPrefab == null) {
			configPrefab = prefab("ConfigController", typeof(BBConfigManager), typeof(BBNotificationServer), typeof(BBDebugConsole));
			controllerPrefab = prefab("GameController", typeof(BBGameController), typeof(BBAchievementController));
			uiFont = prefab("Font", typeof(UIFont)).GetComponent<UIFont>();
		}
	}

	static void persist() {
		if (UnityEngine.Object.FindObjectOfType(typeof(BBConfigManager)) == null) UnityEngine.Object.Instantiate(configPrefab);
		if (UnityEngine.Object.FindObjectOfType(typeof(BBGameController)) == null)
			UnityEngine.Object.Instantiate(controllerPrefab).name = "GameController";
	}

	/// <summary>
	/// What every scene holds (the controllers too, but the reading scene's own): cameras, touch input, the scene loader, the popup panel and its
	/// popper, the achievement popup and the sound player's name.
	/// </summary>
	static Camera common(bool withControllers) {
		controllers();
		if (withControllers) persist();
		Camera main = camera("Main Camera", null, "MainCamera");
		camera("UI Camera", null, "UICamera").gameObject.AddComponent<UICamera>();
		make("Input", null, typeof(BBTouchController), typeof(BBSceneLoadController));
		make("PopupPopper", null, typeof(BBPopupper));
		make("SoundFX", null);

		BBUIPopupPanel popup = add<BBUIPopupPanel>("PopupPanel", null);
		popup.panelToPop = animated("Panel", popup.gameObject, "pop").AddComponent<UIPanel>();
		popup.widgetsToSize = new UIWidget[] { add<UISprite>("Background", popup.panelToPop.gameObject) };
		popup.contentsLabel = label("Contents", popup.panelToPop.gameObject, null);
		popup.buttons = new UIImageButton[4];
		for (int i = 0; i < 4; i++) {
			popup.buttons[i] = button("Button" + i, popup.panelToPop.gameObject, null, typeof(UIImageButton)).GetComponent<UIImageButton>();
			popup.buttons[i].target = add<UISprite>("Sprite", popup.buttons[i].gameObject);
			label("Label", popup.buttons[i].gameObject, null);
		}

		BBAchievementPopup achievement = add<BBAchievementPopup>("BBAchievementPopup", null);
		achievement.achievementLabel = label("AchievementLabel", achievement.gameObject, null);
		achievement.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		return main;
	}

	static GameObject settings(GameObject parent) {
		GameObject p = panel("SettingsPanel", parent, "Settings", "main menu settings");
		label("FontSize", p, "settings font size");
		UILabel size = label("FontSizeValue", p, null);
		button("FontBigger", p, null, typeof(BBFontSizeAdjustmentAction)).GetComponent<BBFontSizeAdjustmentAction>().fontSizeLabel = size;
		BBFontSizeAdjustmentAction smaller = button("FontSmaller", p, null, typeof(BBFontSizeAdjustmentAction)).GetComponent<BBFontSizeAdjustmentAction>();
		smaller.fontSizeLabel = size;
		smaller.fontAdjustmentStep = -1;
		checkbox("QuickDice", p, "settings quick dice", "BBQuickdiceOn", "BBQuickdiceToggled");
		checkbox("SkinMode", p, "settings skin mode", "BBSkinMode", "BBSkinModeToggled");
		return p;
	}

	static void checkbox(string name, GameObject parent, string key, string pref, string notification) {
		GameObject c = make(name, parent, typeof(BoxCollider), typeof(UICheckbox), typeof(BBUICheckboxToggle));
		c.GetComponent<BBUICheckboxToggle>().preferenceKey = pref;
		c.GetComponent<BBUICheckboxToggle>().notification = notification;
		label(name + "Label", c, key);
	}

	public static void mainMenu() {
		common(true);
		label("Title", null, "book title");
		logged(button("Continue", null, "main menu continue", typeof(BBCheckPlayerStateAction)));
		GameObject newGame = logged(button("NewGame", null, "main menu new game", typeof(BBSimpleSceneLoadAction)));
		newGame.GetComponent<BBSimpleSceneLoadAction>().sceneToLoad = "BookCover";
		autoplayTouch("AutoPlay_Restart", newGame);
		GameObject panel = settings(null);
		language(panel);
		make("DiceIcon", panel, typeof(MeshRenderer), typeof(BBDynamicTexture));
		extras(button("Extras", null, "main menu extras", typeof(BBExtrasButtonAction)));
		logged(button("Credits", null, null, typeof(BBShowCreditsAction)));
		spriteMenu();
		crossPromo();
	}

	// A menu button whose presses are logged as metrics and tint its label (NGUI's UIButton).
	static GameObject logged(GameObject b) {
		b.AddComponent<BBLogEventAction>().param = b.name;
		b.AddComponent<UIButtonMessageLogger>().note = b.name;
		UILabel text = b.GetComponentInChildren<UILabel>();
		if (text != null) b.AddComponent<UIButton>().tweenTarget = text.gameObject;
		return b;
	}

	// The extras popup's choices: the actions named after them under the Extras button.
	static void extras(GameObject b) {
		b.GetComponent<UIButtonMessage>().functionName = "didPressButton";
		make("Rules", b, typeof(BBLoadNonGameBookAction));
		add<BBSimpleSceneLoadAction>("Lore", b).sceneToLoad = "Lore";
		add<BBSimpleSceneLoadAction>("Gallery", b).sceneToLoad = "Gallery";
		add<BBSimpleSceneLoadAction>("Achievements", b).sceneToLoad = "Achievements";
	}

	// A loading scene: it opens the lore book on its own after a moment.
	public static void lore() {
		common(true);
		BBSceneLoadAction load = make("LoreLoader", null, typeof(BBSceneLoadAction), typeof(BBAutoLoadBook)).GetComponent<BBSceneLoadAction>();
		load.sceneToLoad = "GamePage";
		load.bookPrefixKey = "lore";
	}

	// The languages shipped in Resources, chosen with a popup list in the settings.
	static void language(GameObject parent) {
		add<Localization>("Localization", null).languages = new TextAsset[] { (TextAsset) Resources.Load("English"), (TextAsset) Resources.Load("Deutsch") };
		GameObject list = make("Language", parent, typeof(BoxCollider), typeof(UIPopupList), typeof(LanguageSelection));
		list.GetComponent<UIPopupList>().textLabel = label("LanguageLabel", list, null);
	}

	// A sprite that takes touches (BBTouchable): its actions answer doTouchDown and doTouchUp.
	static GameObject sprite(string name, GameObject parent, string atlasKey, params Type[] actions) {
		GameObject s = make(name, parent, typeof(MeshRenderer), typeof(BBSpriteController), typeof(BoxCollider), typeof(BBTouchable));
		foreach (Type t in actions) s.AddComponent(t);
		s.GetComponent<BBSpriteController>().atlasKey = atlasKey;
		s.transform.localScale = new Vector3(64, 64, 1);
		return s;
	}

	// The sprite menu: a sound toggle and the logo, spaced over the screen's width, sized for wide
	// screens, shown again when a popup closes; its desktop part goes away on this (mobile) build.
	static void spriteMenu() {
		GameObject menu = make("SpriteMenu", null, typeof(BBBotzMenuSizer));
		menu.GetComponent<BBBotzMenuSizer>().adjustmentPosition = new Vector3(0, -300, 0);
		menu.GetComponent<BBBotzMenuSizer>().scaleFactor = 1.25f;
		make("MenuCamera", menu, typeof(Camera), typeof(BBDesktopMenuHide));
		BBToggleButton sound = sprite("SoundToggle", menu, null, typeof(BBToggleButton), typeof(BBMakeDarkOnPress), typeof(BBUISpacer)).GetComponent<BBToggleButton>();
		sound.upStateKeyOn = "soundOn";
		sound.downStateKeyOn = "soundOnDown";
		sound.upStateKeyOff = "soundOff";
		sound.downStateKeyOff = "soundOffDown";
		sound.GetComponent<BBUISpacer>().normalizedXPosition = 0.25f;

		GameObject logo = sprite("Logo", menu, "logo", typeof(BBPressDownState), typeof(BBMoveOnPress), typeof(BBAnimatedMenuButton), typeof(BBSpriteHiderAction), typeof(BBTestAction), typeof(BBUISpacer));
		logo.GetComponent<BBPressDownState>().downStateKey = "logoDown";
		logo.GetComponent<BBMoveOnPress>().movementVector = new Vector3(0, -8, 0);
		BBAnimatedMenuButton animated = logo.GetComponent<BBAnimatedMenuButton>();
		animated.spriteToHide = logo.GetComponent<BBSpriteController>();
		animated.animationPrefab = prefab("LogoSparkle", typeof(MeshRenderer), typeof(BBAnimatedSpriteController));
		BBAnimatedSpriteController frames = animated.animationPrefab.GetComponent<BBAnimatedSpriteController>();
		frames.atlasKey = "logoSparkle";
		frames.frames = 4;
		frames.frameTime = 0.1f;
		frames.backAndForth = true;
		logo.GetComponent<BBSpriteHiderAction>().spritesToHide = new BBSpriteController[] { sound.GetComponent<BBSpriteController>() };
		logo.GetComponent<BBSpriteHiderAction>().timeToHide = 0.8f;

		sprite("DesktopHint", make("DesktopOnly", menu, typeof(BBDestroyIfNotDesktop)), "desktopHint");
	}

	// The cross-promo tab, where the config names its web config's address: that names its picture and link.
	static void crossPromo() {
		if (string.IsNullOrEmpty(BBConfigManager.instance.stringForKey("crossPromoWebConfigURL"))) return;
		GameObject tab = sprite("CrossPromoTab", null, null, typeof(BBMakeDarkOnPress), typeof(BBWebTexture), typeof(BBLoadExternalURLAction), typeof(BBCrossPromoTab), typeof(BBDestroyIfDesktop));
		tab.GetComponent<BBCrossPromoTab>().webConfigURL = BBConfigManager.instance.stringForKey("crossPromoWebConfigURL");
		tab.GetComponent<BBLoadExternalURLAction>().urlKey = "appStoreLinkCompany";
		tab.GetComponent<BBWebTexture>().spinner = make("Spinner", tab, typeof(BBCrossPromoSpinner));
	}

	static void menuButton() {
		button("MainMenu", null, null, typeof(BBSimpleSceneLoadAction)).GetComponent<BBSimpleSceneLoadAction>().sceneToLoad = "mainMenu";
	}

	public static void bookCover() {
		Camera main = common(true);
		add<BBBookCoverAchievement>("Cover", null).bookCoverImage = add<UISprite>("CoverImage", null);
		label("Title", null, "book title");
		BBLoadBookAction begin = button("Begin", null, null, typeof(BBLoadBookAction)).GetComponent<BBLoadBookAction>();
		begin.sceneToLoad = "GamePage";
		begin.bookPrefixKey = "gamebookPrefix";
		begin.isGameBook = true;
		begin.resetCharacter = true;
		make("Cursor", begin.gameObject, typeof(MeshRenderer), typeof(BBBlinkingCursor));
		autoplayTouch("Autoplay_bookCover", begin.gameObject);
		menuButton();
		fullScreenImage(main);
	}

	static BBFader fader(string name, GameObject parent) {
		return make(name, parent, typeof(MeshRenderer), typeof(BBFader)).GetComponent<BBFader>();
	}

	// The cover's picture over the whole screen: it fades in, and a click fades it out and removes it.
	static void fullScreenImage(Camera main) {
		BBFullScreenImage full = make("FullScreenImage", null, typeof(BBFullScreenImage), typeof(BoxCollider), typeof(BBStandaloneButton)).GetComponent<BBFullScreenImage>();
		full.transform.localPosition = new Vector3(0, 0, -1);
		full.GetComponent<BoxCollider>().size = new Vector3(2048, 2048, 1);
		full.GetComponent<BBStandaloneButton>().raycastCamera = main;
		full.GetComponent<BBStandaloneButton>().cullingMask = -1;
		full.blackBackdrop = fader("Backdrop", full.gameObject);
		full.blackBackdrop.transform.localScale = new Vector3(2048, 2048, 1);
		full.image = add<BBInlineImage>("Image", full.gameObject);
		full.imageFader = fader("Picture", full.image.gameObject);
		full.image.imageRenderer = full.imageFader.renderer;
		full.image.imageWidth = 300;
		full.image.imageHeight = 200;
		full.resourceDirectory = "GAML/" + BBConfigManager.instance.stringForKey("gamebookPrefix") + "/";
		full.imageName = "gate_col";
		full.showOnStart = true;
	}

	static void bigImage() {
		BBBigImage big = add<BBBigImage>("bigImage", null);
		big.imageCanvas = make("ImageCanvas", big.gameObject, typeof(MeshRenderer));
		big.blackFlag = button("CloseImage", big.gameObject, null, typeof(BBDelegateAction));
		big.blackFlag.GetComponent<BBDelegateAction>().delegateObject = big.gameObject;
		big.blackFlag.GetComponent<BBDelegateAction>().delegateAction = "doCloseImage";
	}

	public static void achievements() {
		common(true);
		GameObject view = make("AchievementView", null, typeof(BBAchievementViewController));
		for (int i = 1; i <= 6; i++) {
			BBAchievementButton b = add<BBAchievementButton>("Achievement" + i, view);
			b.label = label("Achievement" + i + "Label", b.gameObject, null);
			b.mySprite = add<UISprite>("Achievement" + i + "Sprite", b.gameObject);
		}
		menuButton();
	}

	public static void gallery() {
		common(true);
		bigImage();
		GameObject view = make("GalleryView", null, typeof(BBArtGalleryViewController));
		for (int i = 1; i <= 6; i++) {
			BBArtGalleryItem item = add<BBArtGalleryItem>("Picture" + i, view);
			item.colorButton = galleryButton("Color" + i, item.gameObject, true);
			item.BWButton = galleryButton("BW" + i, item.gameObject, false);
		}
		masterpiece();
		menuButton();
	}

	// The picture that the Art Lover achievement unlocks: locked, a tap shows what it takes.
	static void masterpiece() {
		BBBotZBelreRiaButton b = button("Masterpiece", null, null, typeof(BBBotZBelreRiaButton)).GetComponent<BBBotZBelreRiaButton>();
		b.mySprite = add<UISprite>("MasterpieceSprite", b.gameObject);
		b.mySprite.gameObject.active = false;
		b.achievementID = BBConfigManager.instance.stringForKey("artLoverAchievementGameID");
		b.imageName = b.thumbImageName = "tower_col";
		b.forceBigTexture = (Texture) Resources.Load("GAML/" + BBConfigManager.instance.stringForKey("gamebookPrefix") + "/tower_col");
	}

	static BBBotZArtGalleryButton galleryButton(string name, GameObject parent, bool color) {
		BBBotZArtGalleryButton b = button(name, parent, null, typeof(BBBotZArtGalleryButton)).GetComponent<BBBotZArtGalleryButton>();
		b.isColor = color;
		b.mySprite = add<UISprite>(name + "Sprite", b.gameObject);
		b.label = label(name + "Label", b.gameObject, null);
		return b;
	}
}
