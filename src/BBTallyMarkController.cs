/*
 * Draws the body-count achievement as tally marks, using the child objects as a pool. Start hides
 * every child, then setMarkValue splits the count into marks of 500, 50, 5 and a remainder. Each
 * mark activates one pooled child at a grid position and sends it its value.
 */
using UnityEngine;
using System.Collections.Generic;

public class BBTallyMarkController : MonoBehaviour
{
    int	markIndex;
    List<GameObject> tallyMarks = new List<GameObject>();
    
	public float maxWidth = 100;
	public float verticalSpacing = 30;
	public float horizontalSpacing = 50;
	
	void Start ()
    {
		foreach (Transform child in transform) {
			tallyMarks.Add(child.gameObject);	
			child.gameObject.SetActiveRecursively(false);
		}
		
		int bodyCount = BBAchievementController.instance.itemCount(BBConfigManager.instance.stringForKey("BBBotzBodyCountGameID"));
		setMarkValue(bodyCount);
	}
	
	public void placeNextMarkAtPosition(int markValue, int x, int y) {
		
		// Once the pool is used up, any further marks are dropped without notice.
		if (markIndex >= tallyMarks.Count) {return;}
		
		GameObject nextMark = tallyMarks[markIndex];
		markIndex ++;
		
		Vector3 temp = Vector3.zero;
		temp.x = x * horizontalSpacing;
		temp.y = y * -verticalSpacing;
		nextMark.transform.localPosition = temp;
		nextMark.SetActiveRecursively(true);
		
		nextMark.SendMessage("setMarkValue", markValue, SendMessageOptions.DontRequireReceiver);
	}
	
	public void setMarkValue(int count) {

		int x = 0;
		int y = 0;
		int wrapCount = 0;

		if (count >= 1000) {
			while (count > 500) {
				placeNextMarkAtPosition(500, x, y);
				count -= 500;
				// Positions walk a diagonal, each step moving right one column and up one row.
				// When y falls below 0 or x passes maxWidth, the next diagonal starts at x 0, one
				// row lower. From (0,0) the marks go to (0,1), (1,0), (0,2), (1,1), (2,0).
				x ++;
				y--;
				if (y<0) {
					wrapCount ++;
					y = wrapCount;
					x = 0;
				}
				
				if (x*horizontalSpacing > maxWidth) {
					wrapCount ++;
					y = wrapCount;
					x = 0;
				}
			}
		}
		
		// Example: 207 skips the 500 loop and places two 50-marks while the count is above 150
		// (207, then 157, leaving 107). It then places 21 fives and a final 2.
		if (count >= 200) {
			while (count > 150) {
				placeNextMarkAtPosition(50, x, y);
				count -= 50;
				x ++;
				y--;
				if (y<0) {
					wrapCount ++;
					y = wrapCount;
					x = 0;
				}
				
				if (x*horizontalSpacing > maxWidth) {
					wrapCount ++;
					y = wrapCount;
					x = 0;
				}
			}
		}
		
		int medium = (int)count/5;
		
		for (int i=0; i<medium; i++) {
			count-=5;
			placeNextMarkAtPosition(5, x, y);
			x ++;
			y--;
			if (y<0) {
				wrapCount ++;
				y = wrapCount;
				x = 0;
			}
			
			if (x*horizontalSpacing > maxWidth) {
				wrapCount ++;
				y = wrapCount;
				x = 0;
			}
		}		
		
		int small = count % 5;
		
		if (small > 0) {
			placeNextMarkAtPosition(small, x, y);
		}
	}
	
}
