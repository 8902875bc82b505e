// Stand-in for NGUI's UIButtonColor: tints tweenTarget on press, back to defaultColor after; nothing hovers here.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color pressed = Color.grey;
	public float duration = 0.2f;

	protected Color mColor;
	bool mStarted;

	public Color defaultColor
	{
		get { Init(); return mColor; }
		set { Init(); mColor = value; }
	}

	protected void Start () { Init(); }

	void Init ()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		if (widget != null) mColor = widget.color;
		else if (tweenTarget.renderer != null) mColor = tweenTarget.renderer.material.color;
		else mColor = Color.white;
	}

	protected virtual void OnEnable ()
	{
		if (mStarted) TweenColor.Begin(tweenTarget, 0f, mColor);
	}

	protected virtual void OnHover (bool isOver) { }

	/// <summary>
	/// NGUI tints only while the component is enabled; this stub tints even when it is disabled.
	/// </summary>
	protected virtual void OnPress (bool isPressed)
	{
		Init();
		TweenColor.Begin(tweenTarget, duration, isPressed ? pressed : mColor);
	}
}
