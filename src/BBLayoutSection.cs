using UnityEngine;
using System.Collections;

/// <summary>
/// Turns a section's records into pages under pageHolder. Words are TextMesh objects scaled by the
/// stored font size and filled into BBLayoutLine lines of pageWidth; a page takes lines of
/// lineHeight down to pageHeight. Each text or link record is a paragraph and ends with a hard line
/// break; an image takes its own rows and goes to the next page when it does not fit.
/// A page's origin is its centre: its text starts at (-pageWidth/2, pageHeight/2).
/// </summary>
public class BBLayoutSection {

    public GameObject pagePrefab;
    public GameObject placeholderPrefab;
    public GameObject pageHolder;

    public float pageWidth;
    public float pageHeight;
    public float pageDistance;
    public float columnDistance;
    public float lineHeight;

    public Font normalFont;
    public Font boldFont;
    public Font italicFont;

    public BBLayoutLinkManager linkManager;
    public BBLayoutImageManager imageManager;

    // BBLayoutPage of every page, placeholders included, in reading order.
    public ArrayList pages = new ArrayList();

    BBLayoutPage page;
    BBLayoutLine line;
    BBTextAlignment alignment;
    float lineY;
    float fontSize;

    public void layoutSection(BBSection section) {
        clearPages();
        linkManager.clearLinks();

        fontSize = PlayerPrefs.GetFloat("BBFontSize", 10);
        // The page keeps a fifth of the screen height free for the header and page marker.
        pageHeight = Camera.mainCamera.orthographicSize * 2 * 0.8f;

        newPage();

        foreach (Hashtable record in section.records) {
            string type = record["type"] as string;

            if (type == "image") {
                addImage(imageManager.imageForRecord(record));
                continue;
            }

            BBStoryLink storyLink = null;
            if (type == "link")
                storyLink = BBStoryLink.linkWithRecord(record["link"] as Hashtable);

            alignment = alignmentFor(record["align"] as string);
            Font font = fontFor(record["font"] as string);

            foreach (string text in ((string)record["value"]).Split(' ')) {
                BBLayoutWord word = makeWord(text, font);
                if (storyLink != null) linkManager.addLink(word, storyLink);
            }

            line.linebreak = true;
            closeLine();
        }
    }

    public int pageCount() {
        return pages.Count;
    }

    public BBLayoutPage pageAtIndex(int index) {
        return (BBLayoutPage)pages[index];
    }

    public void insertPlaceholderAtBeginning() {
        pages.Insert(0, placeholderPage());
    }

    public void addPlaceholderToEnd() {
        pages.Add(placeholderPage());
    }

    /// <summary>
    /// Landscape: pages 2n and 2n+1 make spread n, centred at n * 2 * pageDistance (the page
    /// camera's step), the left page columnDistance before that centre and the right one after it.
    /// </summary>
    public void positionPages() {
        for (int i = 0; i < pages.Count; i++) {
            float x = (i / 2) * pageDistance * 2;
            x += (i % 2 == 0) ? -columnDistance : columnDistance;
            pageAtIndex(i).transform.localPosition = new Vector3(x, 0, 0);
        }
    }

    /// <summary>
    /// Portrait: one page per camera step of 2 * columnDistance.
    /// </summary>
    public void positionPagesPortrait() {
        for (int i = 0; i < pages.Count; i++) {
            pageAtIndex(i).transform.localPosition = new Vector3(i * columnDistance * 2, 0, 0);
        }
    }

    /// <summary>
    /// The old pages are hidden at once and destroyed; pooled inline images are taken off them
    /// first, as the image manager reuses them.
    /// </summary>
    void clearPages() {
        foreach (BBLayoutPage oldPage in pages) {
            ArrayList children = new ArrayList();
            foreach (Transform child in oldPage.transform) children.Add(child);
            foreach (Transform child in children) {
                if (child.GetComponent<BBInlineImage>() != null) child.parent = null;
            }
            oldPage.gameObject.SetActiveRecursively(false);
            Object.Destroy(oldPage.gameObject);
        }
        pages.Clear();
        line = null;
    }

    void newPage() {
        page = addPage(pagePrefab);
        pages.Add(page);
        lineY = 0;
    }

    BBLayoutPage placeholderPage() {
        return addPage(placeholderPrefab);
    }

    BBLayoutPage addPage(GameObject prefab) {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = pageHolder.transform;
        go.transform.localPosition = Vector3.zero;

        BBLayoutPage newPage = go.GetComponent<BBLayoutPage>();
        newPage.fontSize = fontSize;
        return newPage;
    }

    /// <summary>
    /// A new line starts on a new page when it would pass the page's bottom.
    /// </summary>
    void openLine() {
        if (lineY + lineHeight > pageHeight) newPage();

        line = new BBLayoutLine();
        line.width = pageWidth;
        line.textAlignment = alignment;
        line.clearToPoint(page.transform.position + new Vector3(-pageWidth / 2, pageHeight / 2 - lineY, 0));
    }

    void closeLine() {
        line.layout();
        lineY += lineHeight;
        line = null;
    }

    BBLayoutWord makeWord(string text, Font font) {
        GameObject go = new GameObject(text);
        TextMesh mesh = go.AddComponent<TextMesh>();
        mesh.font = font;
        mesh.text = text;
        BBFontController.setLabelFont(mesh);

        BBLayoutWord word = go.AddComponent<BBLayoutWord>();
        placeWord(word);
        return word;
    }

    /// <summary>
    /// A word the line refuses goes to a new line.
    /// </summary>
    void placeWord(BBLayoutWord word) {
        if (line == null) openLine();
        if (fitWord(word)) return;

        closeLine();
        openLine();
        fitWord(word);
    }

    bool fitWord(BBLayoutWord word) {
        word.transform.parent = page.transform;
        word.transform.localScale = new Vector3(fontSize, fontSize, fontSize);
        return line.addWord(word);
    }

    void addImage(BBInlineImage image) {
        if (line != null) {
            line.linebreak = true;
            closeLine();
        }

        if (lineY + image.finalHeight > pageHeight) newPage();

        image.transform.parent = page.transform;
        image.transform.position = page.transform.position + new Vector3(0, pageHeight / 2 - lineY - image.finalHeight / 2, 0);
        lineY += image.finalHeight;
    }

    Font fontFor(string name) {
        if (name == "bold") return boldFont;
        if (name == "italic") return italicFont;
        return normalFont;
    }

    BBTextAlignment alignmentFor(string name) {
        if (name == "left") return BBTextAlignment.LEFT;
        if (name == "center") return BBTextAlignment.CENTER;
        return BBTextAlignment.JUSTIFY;
    }
}
