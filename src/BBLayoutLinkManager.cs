using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the link words of the current layout. Each gets a BBStoryLinkAction, a touch receiver, its link
/// sound and a collider; notifyLinks opens the ones whose link is not blocked and closes the rest.
/// </summary>
public class BBLayoutLinkManager : MonoBehaviour {

    public BBMasterLayout linkDelegate;

    // BBStoryLinkAction of every link word laid out now.
    public ArrayList links = new ArrayList();

    public void clearLinks() {
        links.Clear();
    }

    public void addLink(BBLayoutWord word, BBStoryLink storyLink) {
        GameObject go = word.gameObject;

        BBStoryLinkAction action = go.AddComponent<BBStoryLinkAction>();
        action.storyLink = storyLink;
        action.linkDelegate = linkDelegate;

        go.AddComponent<BBTouchable>();
        go.AddComponent<BBLinkButtonSoundAction>();

        // As in the engine, a new box collider fits the word's text.
        go.AddComponent<BoxCollider>();
        go.tag = "touchable";
        links.Add(action);
    }

    /// <summary>
    /// A link that is not blocked now can be touched and is named for BBAutoPlayer; a blocked one
    /// loses its collider.
    /// </summary>
    public void notifyLinks() {
        foreach (BBStoryLinkAction action in links) {
            bool active = !action.storyLink.isBlock();
            action.gameObject.name = active ? "Autoplay_activeLink" : "Autoplay_blockedLink";
            action.gameObject.collider.enabled = active;
        }
    }
}
