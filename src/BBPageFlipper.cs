/*
 * Moves between pages by shifting the page camera sideways by cameraPageDistance for each page. A
 * BBCameraPageFlipper plays the flip animation, and an overlay camera is shown during the flip.
 * BBFlipForward and BBFlipBackward keep pageIndex between 0 and the layout's pageCount minus one,
 * and ignore repeats within pageFlipRepeatDelay. BBMasterLayout calls prepareFlip before reflowing
 * a new section and doSectionChangeFlip after it. doSectionChangeFlip returns the camera to its
 * starting position.
 */
using UnityEngine;

public class BBPageFlipper : MonoBehaviour {
	
	public float pageFlipRepeatDelay = 0.35f;
	
	public float cameraPageDistance;
	
	public Camera overlayCamera;
	public Camera pageCamera;
	public Camera renderCamera;
    public BBCameraPageFlipper flipAnimator;
    public BBMasterLayout masterLayout;
    public BBPageMarkerController markerController;
	
	public bool portraitMode;
	public int pageIndex = 0;
	
	/// <summary>
	/// Page camera position at Start, taken as page 0.
	/// </summary>
	private Vector3 pageZeroPosition;
	
	private float flipTime;
    private float fullPageWidth;
    
    
    
    void Start () {

        float orthoSize = Camera.mainCamera.orthographicSize;
        float screenSize = BBGameScreen.Height();
        screenSize /= 2;
        float unitRatio = orthoSize / screenSize;
        float unitWidth = BBGameScreen.Width();
        unitWidth *= unitRatio;
        
        fullPageWidth = unitWidth;
        flipAnimator.pageWidth = fullPageWidth;  

        // This scaling happens only in landscape. For a full width of 16, scaleRatio is 64, so the
        // overlay size is 384 / 64 and the render size is 512 / 64.
        float scaleRatio = 1024 / fullPageWidth;
        
        if (BBGameScreen.Height() < BBGameScreen.Width()) {
            overlayCamera.orthographicSize = 384 / scaleRatio;
            renderCamera.orthographicSize = 512 / scaleRatio;            
        }
        
		BBNotificationServer.instance.addObserver(gameObject, "BBFlipForward");
		BBNotificationServer.instance.addObserver(gameObject, "BBFlipBackward");
        
        pageZeroPosition = pageCamera.transform.position;
        overlayCamera.enabled = false;
        flipAnimator.setup();
        
        updatePageMarker();
	}
	
	public void BBFlipForward() {
		// Calls faster than pageFlipRepeatDelay (0.35 s by default) are dropped, and a dropped
		// call does not reset the timer.
		if ( (Time.timeSinceLevelLoad - flipTime) < pageFlipRepeatDelay)
			return;

		flipTime = Time.timeSinceLevelLoad;
		
		// On the last page, the call only refreshes the marker.
		if(pageIndex < masterLayout.pageCount - 1) {
			doPageFlip(true);
			pageIndex++;
			
			BBNotificationServer.instance.postNotification("BBToggleHeader");
		}
		
		updatePageMarker();
	}
	
	public void BBFlipBackward() {
		
		if ( (Time.timeSinceLevelLoad - flipTime) < pageFlipRepeatDelay)
			return;
		
		flipTime = Time.timeSinceLevelLoad;
		
		if(pageIndex > 0) {
			doPageFlip(false);
			pageIndex--;
			
			BBNotificationServer.instance.postNotification("BBToggleHeader");
		}
		
		updatePageMarker();
	}
	
	public void updatePageMarker() {
		
        if (markerController == null)
            return;
        
        
		// If a reflow leaves pageIndex past the last page, the camera steps back one page with a
		// backward animation and the index is set to the last page.
		if(pageIndex >= masterLayout.pageCount) {
            BBNotificationServer.instance.postNotification("BBHidePageButtons");
			activateOverlay();
			updatePage(false);
			doAnimation(false);	
			pageIndex = masterLayout.pageCount - 1;
			
		}
		
		// The marker is 1-based: pageIndex 0 shows page 1.
		markerController.markerIndex = pageIndex + 1;
		markerController.pageCount = masterLayout.pageCount;
		markerController.updateMarker();
	}
	
    /// <summary>
    /// reset renders the render camera once and disables the overlay; the overlay is then enabled
    /// for the flip that follows.
    /// </summary>
    public void prepareFlip() {
        BBNotificationServer.instance.postNotification("BBHidePageButtons");
        reset();
        activateOverlay();
    }
    
	public void doSectionChangeFlip(bool flipForward) {
		pageCamera.transform.position = pageZeroPosition;
        
		doAnimation(flipForward);
		pageIndex = 0;
		updatePageMarker();
	}
		
	private void doPageFlip(bool flipForward) {
		
        prepareFlip();
		updatePage(flipForward);
		doAnimation(flipForward);
	}
        
	private void activateOverlay() {
		overlayCamera.enabled = true;
	}
	
	private void updatePage(bool flipForward) {
		
		Vector3 cameraPosition = pageCamera.transform.position;
		
		if (flipForward) 
			cameraPosition.x += cameraPageDistance;
		else 
			cameraPosition.x -= cameraPageDistance;
		
		pageCamera.transform.position = cameraPosition;
	}

	private void doAnimation(bool forward) {

        if (forward)
            flipAnimator.doFlipForward();
        else
		    flipAnimator.doFlipBackward();
        
        BBNotificationServer.instance.postNotification("BBPlayPageFlip");
        // Links are notified 0.5 s after the animation starts.
        Invoke("notifyAnimationDidEnd", 0.5f);
    }
    
    private void notifyAnimationDidEnd() {
        
        masterLayout.linkManager.notifyLinks();
    }
	
	private void reset() {
        renderCamera.Render();
        overlayCamera.enabled = false;
        
        Vector3 flipperPosition = transform.position;
        flipperPosition.x = pageCamera.transform.position.x;
        
        flipAnimator.reset();
        updatePageMarker();
    }
    
}
