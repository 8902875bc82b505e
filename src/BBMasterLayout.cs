/*
 * Sets up the book reading screen: it makes sure a game controller exists, applies font colour and
 * size, and lays out the current section into pages through a BBLayoutSection. Section changes go
 * through turnto. turnto sends IDs below -1 to special actions and -1 to the main menu; any other
 * ID gets a reflow and a page-flip animation run by the BBPageFlipper. reflowWithSection sets page
 * width and spacing by orientation. It redoes the full layout only for a new section or a pending
 * forced update, then positions the pages and notifies links.
 */
using UnityEngine;

public class BBMasterLayout : MonoBehaviour {

	public BBGameController gameController;
	
	public GameObject gameControllerPrefab;
	public GameObject configControllerPrefab;
	
    public BBPageFlipper pageFlipper;
	
	public bool portrait;
	public bool modifyCharacter = true;
	
	public Font regularFont;
	public Font boldFont;
	public Font italicFont;
	
	public Color fontColor;
    public Color headerFontColor;
    
    public GameObject pagePrefab;
	public GameObject placeholderPagePrefab;

    public GameObject pageHolder;
    public TextMesh referenceWordMesh;
    
    public bool showSectionNumbers = true;
    
    public BBLayoutSection layoutSection;
    /// <summary>
    /// ID of the section last laid out; reflowWithSection compares it with the incoming section to
    /// decide whether a full layout is needed.
    /// </summary>
    private int sectionID;
    /// <summary>
    /// In landscape this counts two-page spreads, not pages; BBPageFlipper bounds its page index by
    /// it.
    /// </summary>
    public int pageCount;
    
    public BBLayoutLinkManager linkManager;
    public BBLayoutImageManager imageManager;

    /// <summary>
    /// Starts true so the first reflow always does a full layout; reflowWithSection clears it after
    /// each pass.
    /// </summary>
    private bool isForceUpdate = true;
    
    public string bookName;
	
	public float pageLayoutDistance;
    public float columnLayoutDistance;
	
	
	void Awake () {
        
        if (BBGameScreen.Height() < BBGameScreen.Width())
            portrait = false;
        else
            portrait = true;
        
		gameController = BBGameController.instance;
		
		if(!gameController) {
			Instantiate(configControllerPrefab);
			GameObject newController = (GameObject) Instantiate(gameControllerPrefab);
			newController.name = "GameController";
			gameController = (BBGameController) newController.GetComponent(typeof(BBGameController));
		}
	}
	
	void Start () {
		regularFont.material.color = fontColor;
		boldFont.material.color = fontColor;
		italicFont.material.color = fontColor;
        


        linkManager.linkDelegate = this; 
        
        imageManager.imageMeta = gameController.book.imageMeta;
        imageManager.resourceDirectory = gameController.book.resourceDirectory();
        
        // A missing or zero stored font size is seeded from the config default before the first
        // BBUpdateFont reads it.
        if (PlayerPrefs.GetFloat("BBFontSize", 0) == 0) {
            float newVal =  BBConfigManager.instance.floatForKey("unityDefaultFontScale");
            PlayerPrefs.SetFloat("BBFontSize", newVal);
        }
        
        // The section and layout may not exist yet here, so this call may only scale the reference
        // mesh; the full reflow comes at the end of Start.
        BBUpdateFont();
        BBNotificationServer.instance.addObserver(gameObject, "BBUpdateFont");
        
        
		if (gameController.section == null)
			gameController.loadCurrentCharacterSection();
        
        if (portrait)
            BBNotificationServer.instance.postNotification("BBSetPortraitMode");
        
		reflowWithSection(gameController.section);
	}

    /// <summary>
    /// Makes the next reflowWithSection redo the full layout even when the section is unchanged.
    /// </summary>
    public void forceUpdate() {
        if (!isForceUpdate) 
            isForceUpdate = true;
    }
    
    /// <summary>
    /// -100 to -102 pick a character creation difficulty, -900 opens the problem report link and
    /// -300 opens a review link. -200 to -299 open a store link. Any other value below -1 does
    /// nothing.
    /// </summary>
    public void handleSpecialSection(int sectionID) {
        
        if (sectionID == -100) {
            PlayerPrefs.SetString("BBCharacterCreateDifficulty", "DifficultyLevelClassic");
            return;
        } else if (sectionID == -101) {
            PlayerPrefs.SetString("BBCharacterCreateDifficulty", "DifficultyLevelBookworm");            
            return;
        } else if (sectionID == -102) {
            PlayerPrefs.SetString("BBCharacterCreateDifficulty", "DifficultyLevelNovice");            
            return;
        } else if (sectionID == -900) {
            string problemReportLink = BBConfigManager.instance.stringForKey("problemReportLink");
            if (problemReportLink != null) 
                Application.OpenURL(problemReportLink);
            return;
        } else if (sectionID == -300) {


            string storeLink = "http://bookstore.example";
                
            // On Amazon or Nook builds, the platform review link is used when configured;
            // otherwise the generic review link is used.
            if (BBConfigManager.instance.isAmazon) {
                string amazonLink = BBConfigManager.instance.stringForKey("appStoreReviewLinkamazon");
                
                if (amazonLink != null) {
                    Application.OpenURL(amazonLink);
                    return;
                }
            }
            
            if (BBConfigManager.instance.isNook) {
                string nookLink = BBConfigManager.instance.stringForKey("appStoreReviewLinknook");
                
                if (nookLink != null) {
                    Application.OpenURL(nookLink);
                    return;
                }
            }
            
            storeLink = BBConfigManager.instance.stringForKey("appStoreReviewLink");
            if (storeLink != null) 
                Application.OpenURL(storeLink);
            
            return;
        }
        
        if (sectionID > -200)
            return;
        
        if (sectionID <= -300)
            return;
        
        // Turns the ID into an index: -200 gives 0 and -203 gives 3.
        sectionID *= -1;
        sectionID -= 200;
        
        string idFormat = "appStoreLinkCompany";
        
        // Platform company links come first, so on Amazon or Nook the index is ignored whenever
        // that link is configured.
        if (BBConfigManager.instance.isAmazon) {
            string amazonLink = BBConfigManager.instance.stringForKey(idFormat + "amazon");
            
            if (amazonLink != null) {
                Application.OpenURL(amazonLink);
                return;
            }
        }
        
        if (BBConfigManager.instance.isNook) {
            string nookLink = BBConfigManager.instance.stringForKey(idFormat + "nook");
            
            if (nookLink != null) {
                Application.OpenURL(nookLink);
                return;
            }
        }
        
        // Index 0 keeps the company key; -203 reads "appStoreLinkGA3".
        if (sectionID > 0) 
            idFormat = "appStoreLinkGA" + sectionID; 
        
        string link = BBConfigManager.instance.stringForKey(idFormat);
        if (link != null) 
            Application.OpenURL(link);
    }
    
    public void jumpToSection(int sectionID) {
        imageManager.clearCache();
        turnto(sectionID);
    }
    
    public void linkActionTo(int sectionID) {
        imageManager.clearCache();
        turnto(sectionID);
    }
    
    public void rollDidComplete() {
        gameController.autoSave();
        reflowWithSection(gameController.section);
    }
    
    public void turnto(int sectionID) {
        
        // Read before changeSection replaces the current section; it is compared with the new ID
        // below to pick the flip direction.
        int oldSection = gameController.section.sectionID;
                
        if(sectionID < -1) {
            handleSpecialSection(sectionID);
            return;
        }
        
        gameController.changeSection(sectionID);
        
        // -1 ends the book. After the section changes, the end notification is posted for game
        // books and the main menu loads in the background, with no reflow or flip.
        if (sectionID == -1) {
            
            if (!gameController.nonGameBook) 
                BBNotificationServer.instance.postNotification("BBPlayTheEnd");
                        
            BBSceneLoadController loadController = FindObjectOfType(typeof(BBSceneLoadController)) as BBSceneLoadController;
			loadController.loadLevelInBackground("mainMenu");
			return;            
        }
        
        // prepareFlip runs before the reflow, so its render of the render camera happens while the
        // old pages are still in place.
        pageFlipper.prepareFlip();
        reflowWithSection(gameController.section);
        
        // A higher section ID flips forward and a lower or equal one flips back; going from 12 to
        // 40 flips forward.
        if (sectionID > oldSection)
            pageFlipper.doSectionChangeFlip(true);
        else 
            pageFlipper.doSectionChangeFlip(false);
    }
    
    public void BBUpdateFont() {
        float fSize = PlayerPrefs.GetFloat("BBFontSize", 10);
        if (layoutSection != null && layoutSection.pages != null) {
            for (int i = 0; i < layoutSection.pages.Count; i++) {
                layoutSection.pageAtIndex(i).fontSize = fSize;
            }
        }
        
        // reflowWithSection takes the line height from this mesh's bounds, so the mesh must be
        // scaled before the reflow below.
        referenceWordMesh.transform.localScale = new Vector3(fSize, fSize, fSize);
        
        if (gameController != null && gameController.section != null) {
            // The section ID is unchanged, so without forcing, the reflow would skip the new
            // layout.
            forceUpdate();
            reflowWithSection(gameController.section);
            pageFlipper.updatePageMarker();
        }
    }
	
	public void testFont() {
		
		float fSize = PlayerPrefs.GetFloat ("BBFontSize", 10);
		
		fSize -= 1;
		
		PlayerPrefs.SetFloat("BBFontSize", fSize);

        BBNotificationServer.instance.postNotification("BBUpdateFont");
        Invoke("testFont", 10);
	}

    /// <summary>
    /// Converts the screen width from pixels to world units of the orthographic main camera, whose
    /// orthographicSize is half the view height. For example, orthoSize 5 on an 800 by 600 screen
    /// gives 5 / 300 units per pixel and a width of about 13.3.
    /// </summary>
    public float fullWidth() {
        float orthoSize = Camera.mainCamera.orthographicSize;
        float screenSize = BBGameScreen.Height();
        
        screenSize /= 2;
        
        float unitRatio = orthoSize / screenSize;
        float unitWidth = BBGameScreen.Width();
        unitWidth *= unitRatio;
        
        return unitWidth;
    }
        
	/// <summary>
	/// Rebuilds the page layout for a section. It runs on start, on a font change, after a roll and
	/// on every section turn; after a roll only the link states are refreshed.
	/// </summary>
	public void reflowWithSection(BBSection section) {
        
        if (layoutSection == null) {
            isForceUpdate = true;
            layoutSection = new BBLayoutSection();
        }
        
        float pageWidth;
        
		// Portrait uses one page 80 % of the screen wide. Landscape uses pages 35 % wide and a
		// column distance of a quarter width. The camera step is the column distance doubled in
		// portrait and the page distance doubled in landscape.
		if (portrait) {
            pageWidth = fullWidth() * 0.8f;
			pageFlipper.cameraPageDistance = columnLayoutDistance * 2;
        } else {
            pageWidth = fullWidth() * 0.35f;
            columnLayoutDistance = fullWidth() / 4;
            
            pageFlipper.cameraPageDistance = pageLayoutDistance * 2;
        }
		
        
		layoutSection.pagePrefab = pagePrefab;
		layoutSection.pageHolder = pageHolder;
        layoutSection.pageWidth = pageWidth;
		layoutSection.placeholderPrefab = placeholderPagePrefab;
        
		layoutSection.pageDistance = pageLayoutDistance;
        layoutSection.columnDistance = columnLayoutDistance;
        
        // The reference word mesh is scaled by font size in BBUpdateFont, so line height follows
        // the font setting.
        layoutSection.lineHeight = referenceWordMesh.renderer.bounds.size.y;
        
        layoutSection.normalFont = regularFont;
        layoutSection.boldFont = boldFont;
        layoutSection.italicFont = italicFont;
        layoutSection.linkManager = linkManager;
        layoutSection.imageManager = imageManager;
        
        
        if (sectionID != section.sectionID)
            isForceUpdate = true;
        
        sectionID = section.sectionID;
        // A reflow of the section on show keeps its words, so a popup's target link stays alive.
        if (isForceUpdate)
            layoutSection.layoutSection(section);
        
        if (!portrait) {
            // Rounds up to whole spreads: 5 pages gives (int)3.0 = 3 and 4 gives (int)2.5 = 2. The
            // count is taken before any placeholder is added.
            pageCount = (int)(layoutSection.pageCount() / 2f + 0.5f);
            
            // A single page gets a placeholder in front of it, and any other odd count gets one at
            // the end, so each spread holds two pages.
            if (layoutSection.pageCount() == 1)
                layoutSection.insertPlaceholderAtBeginning();
            else if (layoutSection.pageCount() % 2 == 1)
                layoutSection.addPlaceholderToEnd();
            
        }
        else {
            pageCount = layoutSection.pageCount();
        }

       
        

        if (portrait)
		    layoutSection.positionPagesPortrait();
        else
            layoutSection.positionPages();
        
        isForceUpdate = false;

        linkManager.notifyLinks();
        BBNotificationServer.instance.postNotification("BBSectionDidReflow");
    }
    
    public void flowDoubleColumnSpread() {
        
    }
    
    
}
