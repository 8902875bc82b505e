using UnityEngine;

/// <summary>
/// Fades the alpha of this object's renderer: startFade takes it to opaque (the screen fades out
/// behind it, or the image appears), startFadeIn back to clear. fadeDidEnd runs when a fade ends,
/// after startFadeIn only when it was asked to notify.
/// </summary>
public class BBFader : MonoBehaviour {
	
	const float fadeTime = 0.5f;
	public float alpha = 0.0f;
	
	float fromAlpha;
	float toAlpha;
	float elapsed;
	bool isFading = false;
	bool notifyAtEnd;
	
	void Start () {
		applyAlpha();
	}
	
	public void startFade() {
		beginFade( 1.0f, true );
	}
	
	public void startFadeIn( bool notify ) {
		beginFade( 0.0f, notify );
	}
	
	void beginFade( float target, bool notify ) {
		fromAlpha = alpha;
		toAlpha = target;
		elapsed = 0.0f;
		notifyAtEnd = notify;
		isFading = true;
	}
	
	void Update () {
		if ( !isFading ) return;
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01( elapsed / fadeTime );
		alpha = Mathf.Lerp( fromAlpha, toAlpha, t );
		applyAlpha();
		if ( t < 1.0f ) return;
		isFading = false;
		if ( notifyAtEnd ) fadeDidEnd();
	}
	
	void applyAlpha() {
		Color c = renderer.material.color;
		c.a = alpha;
		renderer.material.color = c;
	}
	
	protected virtual void fadeDidEnd() {
	}
}
