using UnityEngine;

public class BBUILabelContent : MonoBehaviour {

	// The key to the string in our configuration file we want to display
	public string stringKey;
  private UILabel theLabel;
  //force labels to fit inside a box
  public float maxWidth;
  public Vector3 originalScale;


	// Use this for initialization
	void Start () {
    originalScale = gameObject.transform.localScale;
		theLabel = gameObject.GetComponent<UILabel>();
    //lets allow the StringKey to be null, the game developer can set stuff up later
		if(stringKey == null) {
          return;
        }
		setLabelContentKey(stringKey);
	}
	
    public void setLabelContentKey(string key) {
      // A missing key leaves the current text unchanged.
      if(BBConfigManager.instance.stringForKey(key)==null) {
        return;
      }
      setLabelContent(BBConfigManager.instance.stringForKey(key));
    }
    
    //set the label to string
    public void setLabelContent(string content){
      if(theLabel == null) {
        theLabel = gameObject.GetComponent<UILabel>();
      }
		theLabel.text = content;
        // Marked changed before measuring, so autoSizeLabel measures the new text.
        theLabel.MarkAsChanged();
        autoSizeLabel();
      
      
        theLabel.MarkAsChanged();
    }
    
    public void updateDisplay() {
      autoSizeLabel();
    }
    
    //make the font smaller to fit inside maxWidth
	private void autoSizeLabel() {
	  if(theLabel == null) {
        theLabel = gameObject.GetComponent<UILabel>();
      }
      
		//reset from prior correct
		gameObject.transform.localScale = originalScale;
		
		// A maxWidth below 1 turns sizing off.
		if(maxWidth < 1) {
			return;
		}
      theLabel = gameObject.GetComponent<UILabel>();
      Vector2 relativeSize = theLabel.relativeSize;
      relativeSize.x *= gameObject.transform.localScale.x;
      relativeSize.y *= gameObject.transform.localScale.y;
      Vector3 newScale = gameObject.transform.localScale;
      
      // Steps x and y down one unit at a time until the scaled width fits. E.g. width 4.2 at scale
      // 75 is 315; with maxWidth 300 it stops at 71, giving 298.2.
      while(relativeSize.x > maxWidth) {
        newScale.x--;
        newScale.y--;
        newScale.z=1;
        gameObject.transform.localScale = newScale;
        relativeSize = theLabel.relativeSize;
        relativeSize.x *= gameObject.transform.localScale.x;
        relativeSize.y *= gameObject.transform.localScale.y;
      }
    }
    
    void OnDrawGizmos() {
		if(maxWidth < 1) {
			return;
		}
	// In the editor gizmo pass, sizing starts from a fixed scale of 75.
	originalScale = new Vector3(75,75,1);	
	autoSizeLabel();
    }
}
