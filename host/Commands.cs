/*
 * Turns one typed line into the input a player would give and returns a text picture of the screen
 * afterwards. run reads the screen first to number the links, then picks a target and reaches it
 * by one of three routes: a mouse click, a fake touch, or NGUI messages. Each route lets frames
 * pass through Simulation before look describes the result. look and pageText share a links list
 * that is filled in reading order, and that order is the numbering "link N" uses. The errors
 * counter persists across calls, so each logged error is printed once.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The typed commands. Each one makes the touch or click a reader would, runs the frames that its
/// animations and delays need, and answers with what the screen then shows.
/// </summary>
public class Commands {
	/// <summary>
	/// Set only by "quit"; the caller's read loop stops on it.
	/// </summary>
	public bool done;
	/// <summary>
	/// Seconds of simulated time run after each action; also the cap on the extra combat frames in
	/// touch.
	/// </summary>
	public float settleTime = 4;
	/// <summary>
	/// Index of the first entry of Simulation.Errors not yet printed; look moves it forward.
	/// </summary>
	int errors;

	public string run(string line) {
		// Splits at the first space only, so "tap Some Name" keeps "Some Name" whole as the
		// argument.
		string[] parts = line.Trim().Split(new char[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
		List<GameObject> links = new List<GameObject>();
		// The links are numbered from the screen as it stands before acting, which is the
		// numbering the previous reply showed if nothing ran in between.
		string screen = look(links);
		List<GameObject> none = new List<GameObject>();
		GameObject target = null;
		switch (parts[0]) {
			case "look": return screen;
			case "link": target = pick(links, arg); break;
			case "tap": target = GameObject.Find(arg); break;
			case "button": target = pick(popupButtons(), arg); break;
			// Taps 10 pixels in from the right edge for "next", or from the left edge for "back".
			case "next": turn(Screen.width - 10); return look(none);
			case "back": turn(10); return look(none);
			// Parses with the invariant culture, so "0.5" reads the same whatever the locale; text
			// that is not a number throws out of run.
			case "wait": Simulation.Run(float.Parse(arg, CultureInfo.InvariantCulture)); return look(none);
			case "autoplay": new GameObject("AutoPlayer").AddComponent<BBAutoPlayer>(); Simulation.Run(settleTime); return look(none);
			case "quit": done = true; return "bye";
			default: return "commands: look, link N, tap NAME, button N, next, back, wait SECONDS, autoplay, quit";
		}
		// Reached by an unknown name for tap, or a link or button number that is not a number or
		// is out of range.
		if (target == null) return "nothing to touch: " + line;
		touch(target);
		return look(none);
	}

	static GameObject pick(List<GameObject> items, string number) {
		int n;
		// Numbers are 1-based: with three items, "1" gives items[0], "3" gives items[2], and "0",
		// "4" or "x" give null.
		if (!int.TryParse(number, out n) || n < 1 || n > items.Count) return null;
		return items[n - 1];
	}

	static List<GameObject> popupButtons() {
		List<GameObject> buttons = new List<GameObject>();
		BBUIPopupPanel popup = (BBUIPopupPanel) Object.FindObjectOfType(typeof(BBUIPopupPanel));
		// Empty unless a popup exists and is popped; then its first buttonCount buttons are
		// listed.
		if (popup != null && popup.isPopped)
			for (int i = 0; i < popup.buttonCount; i++) buttons.Add(popup.buttons[i].gameObject);
		return buttons;
	}

	// Page words and links take touches (as BBAutoPlayer gives them); standalone buttons a mouse
	// click at their place; widgets take NGUI clicks.
	void touch(GameObject target) {
		// The order of tests matters: a touchable that also carries a UIButtonMessage falls
		// through to the NGUI messages.
		if (target.GetComponent<BBStandaloneButton>() != null) {
			Vector2 at = Camera.main.WorldToScreenPoint(target.transform.position);
			Simulation.MouseButton(0, true, at);
			Simulation.Frame();
			Simulation.MouseButton(0, false, at);
		} else if (target.GetComponent<BBTouchable>() != null && target.GetComponent<UIButtonMessage>() == null) {
			BBFakeTouchEvent touch = new BBFakeTouchEvent(target);
			touch.doFakeTouch(target);
			// Holds the touch for 0.15 seconds of simulated time before lifting it.
			Simulation.Run(0.15f);
			touch.touchOff();
		} else {
			// Press, release and click are sent back to back, with no frame between them.
			target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		Simulation.Run(settleTime);
		// A fight round (dice, kills, the zombies' blows) can outlast settleTime: frames go on, for
		// up to another settleTime, while the combat sheet is out and its popup not yet up.
		GameObject sheet = GameObject.FindGameObjectWithTag("combatController");
		// One more frame per pass, adding its deltaTime. The loop ends once settleTime has passed,
		// the sheet is missing, its x scale is 0.01 or less (combat() builds it at 0.001), or
		// popup buttons appear.
		for (float t = 0; t < settleTime && sheet != null && sheet.transform.localScale.x > 0.01f && popupButtons().Count == 0; t += Time.deltaTime)
			Simulation.Frame();
	}

	// A tap near the screen's left or right edge, through the touch input.
	void turn(float x) {
		Vector2 at = new Vector2(x, Screen.height / 2);
		Simulation.Touch(at, TouchPhase.Began);
		Simulation.Frame();
		Simulation.Touch(at, TouchPhase.Ended);
		Simulation.Run(settleTime);
	}

	/// <summary>
	/// The pages in view with their open links numbered, an open popup with its buttons numbered,
	/// and the labels and buttons on show.
	/// </summary>
	public string look(List<GameObject> links) {
		StringBuilder s = new StringBuilder("== " + Application.loadedLevelName + "\n");
		// Prints only the errors added since the last reply.
		for (; errors < Simulation.Errors.Count; errors++) s.Append("error: " + Simulation.Errors[errors] + "\n");
		BBMasterLayout master = (BBMasterLayout) Object.FindObjectOfType(typeof(BBMasterLayout));
		if (master != null && master.layoutSection != null)
			foreach (BBLayoutPage page in master.layoutSection.pages) {
				// A page counts as in view when its centre's screen x lies strictly between 0 and
				// the screen width; on a 1024-wide screen, a page at x 1536 is skipped.
				float x = Camera.mainCamera.WorldToScreenPoint(page.transform.position).x;
				if (x > 0 && x < Screen.width) pageText(page, s, links);
			}

		BBUIPopupPanel popup = (BBUIPopupPanel) Object.FindObjectOfType(typeof(BBUIPopupPanel));
		List<GameObject> buttons = popupButtons();
		// popup is not null here, since popupButtons only returns buttons when it found a popped
		// popup.
		if (buttons.Count > 0) s.Append("Popup: " + popup.contentsLabel.text + "\n");
		for (int i = 0; i < buttons.Count; i++)
			s.Append("  button " + (i + 1) + ": " + buttons[i].GetComponentInChildren<UILabel>().text + "\n");

		List<Transform> closed = new List<Transform>();
		// Reads the panel's private didPopup flag by reflection; a panel whose flag is false is
		// treated as closed, and hidden() then skips all of its children.
		FieldInfo popped = typeof(BBPopupPanelAction).GetField("didPopup", BindingFlags.NonPublic | BindingFlags.Instance);
		foreach (BBPopupPanelAction panel in Object.FindObjectsOfType(typeof(BBPopupPanelAction)))
			if (!(bool) popped.GetValue(panel)) closed.Add(panel.panelToPop.transform);
		// The shared popup is always added, so its label and buttons are not listed a second time
		// below; while it is up they were printed above.
		if (popup != null) closed.Add(popup.transform);

		foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
			if (label.text.Length > 0 && !hidden(label.transform, closed) && (label.transform.parent == null || label.transform.parent.GetComponent<UIButtonMessage>() == null))
				s.Append(label.name + ": " + label.text.Replace("\n", "; ") + "\n");
		foreach (TextMesh mesh in Object.FindObjectsOfType(typeof(TextMesh)))
			if (mesh.text.Length > 0 && mesh.GetComponent<BBLayoutWord>() == null && (master == null || mesh != master.referenceWordMesh) && !hidden(mesh.transform, closed))
				s.Append(mesh.name + ": " + mesh.text.Replace("\n", "; ") + "\n");
		foreach (UISprite sprite in Object.FindObjectsOfType(typeof(UISprite)))
			if (!string.IsNullOrEmpty(sprite.spriteName) && !hidden(sprite.transform, closed))
				s.Append(sprite.name + " shows " + sprite.spriteName + "\n");
		s.Append("Buttons:");
		foreach (Collider button in Object.FindObjectsOfType(typeof(Collider)))
			if ((button.GetComponent<UIButtonMessage>() != null || button.GetComponent<UICheckbox>() != null) && !hidden(button.transform, closed)) {
				UILabel label = button.GetComponentInChildren<UILabel>();
				UICheckbox box = button.GetComponent<UICheckbox>();
				// A checkbox is shown as [x] when checked and [ ] when not.
				s.Append(" " + button.name + (label != null && label.text.Length > 0 ? " \"" + label.text + "\"" : "") + (box != null ? (box.isChecked ? " [x]" : " [ ]") : "") + ",");
			}
		// Drops the trailing comma; with no buttons the line stays "Buttons:".
		return s.ToString().TrimEnd(',') + "\n";
	}

	static bool hidden(Transform t, List<Transform> closed) {
		// Walks up through the parents: hidden if any ancestor is closed, or has an x scale under
		// 0.01 in either sign.
		for (; t != null; t = t.parent)
			if (closed.Contains(t) || Mathf.Abs(t.localScale.x) < 0.01f) return true;
		return false;
	}

	// A page's words line by line (a new line where the height changes), open links marked <N>.
	static void pageText(BBLayoutPage page, StringBuilder text, List<GameObject> links) {
		StringBuilder s = new StringBuilder();
		// NaN equals nothing, so the first word always starts a new line.
		float y = float.NaN;
		BBStoryLink last = null;
		foreach (Transform child in page.transform) {
			BBInlineImage image = child.GetComponent<BBInlineImage>();
			TextMesh word = child.GetComponent<TextMesh>();
			if (image != null) s.Append("\n[picture " + image.imageRenderer.material.mainTexture.name + "]");
			if (word == null) continue;
			// Exact float comparison: words laid out on the same line share one y.
			s.Append(child.position.y == y ? " " : "\n");
			y = child.position.y;
			BBStoryLinkAction link = child.GetComponent<BBStoryLinkAction>();
			// A link spread over several words gets one number, on its first word with an enabled
			// collider. The following words share the same storyLink as last and are not counted.
			if (link != null && child.collider.enabled && link.storyLink != last) {
				links.Add(child.gameObject);
				s.Append("<" + links.Count + ">");
			}
			// Reset by any non-link word, so two separate runs of the same link get separate
			// numbers.
			last = link == null ? null : link.storyLink;
			s.Append(word.text);
		}
		// Trims the newline that the first word adds in front; the pages are separated by a blank
		// line.
		if (s.Length > 0) text.Append(s.ToString().Trim('\n') + "\n\n");
	}
}
