/*
 * Lists a character's inventory items as lines of text in a UILabel. It lists either the items of
 * the chosen categories or, when showHiddenItems is set, every item. The list is built 0.2 s after
 * Start. When nothing with a nonzero quantity remains, handleEmpty hides the object's children
 * unless showsWhenEmpty is set.
 */
using UnityEngine;
using System.Collections;

public class BBInventoryCategory : MonoBehaviour {
    
	public string[] categories;
    public bool showsWhenEmpty = false;
    
    public UILabel listLabel;
    public bool showHiddenItems = false;
	
	void Start () {

        if (listLabel == null) 
            listLabel = labelInHierarchy(transform);
        
        Invoke("updateDisplay", 0.2f);
	}
    
    /// <summary>
    /// Only direct children are checked, not deeper descendants; it returns the first UILabel
    /// found, or null.
    /// </summary>
    public UILabel labelInHierarchy(Transform parentTransform) {
        
        foreach(Transform aTransform in parentTransform) {
            UILabel target = aTransform.gameObject.GetComponent<UILabel>();
            
            if (target != null)
                return target;
        }
        
        return null;
    }
	
	public virtual void updateDisplay () {
		
		ArrayList items;
        if (showHiddenItems) {
            items = BBInventorySorter.specialItems(BBGameController.instance.character);
        }
        else 
		  items = BBInventorySorter.filteredList(BBGameController.instance.character, categories);
		
		if (items.Count == 0) {
            handleEmpty();
			return;
		}
		
        gameObject.SetActiveRecursively(true);
        
		string content = string.Empty;
		
		foreach (BBInventoryItem item in items) {
            // Only a zero quantity is skipped; a negative quantity is still listed.
            if (item.quantity == 0)
                continue;
            
			content = content + item.inventoryDescription() + "\n";
		}

        if (content.Length == 0) {
            handleEmpty();
            return;
        }
        
		setLabelContent(content);
	}
    
    public void setLabelContent(string content) {
        
        listLabel.text = content;
        listLabel.MarkAsChanged();
        
    }
    
    public void handleEmpty() {
        
        // With showsWhenEmpty set, the label keeps whatever text it showed before.
        if (showsWhenEmpty) 
            return;
        
        // Every child is hidden, then this object alone is reactivated, so it stays active while
        // its contents are hidden.
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
    }
}
