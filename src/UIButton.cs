using UnityEngine;

/// <summary>
/// Button script extinds the color script, allowing you to specify a disabled color and change the widgets' colors.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	public Color disabledColor = Color.grey;

	/// <summary>
	/// A disabled button skips the base enable and snaps straight to disabledColor.
	/// </summary>
	protected override void OnEnable()
    {
        if (isEnabled)
        {
            base.OnEnable();
        }
        else
        {
            UpdateColor(false, true);
        }
    }

	/// <summary>
	/// Hover and press are ignored while disabled.
	/// </summary>
	protected override void OnHover(bool isOver) { if (isEnabled) base.OnHover(isOver); }
	protected override void OnPress(bool isPressed) { if (isEnabled) base.OnPress(isPressed); }

	/// <summary>
	/// Whether the button is enabled. Setting this property will update its visuals.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			// Enabled state lives in the collider. With no collider the button reads as disabled,
			// and setting the property does nothing.
			Collider mCol = collider;
			return mCol && mCol.enabled;
		}
		set
		{
			Collider mCol = collider;
			if (!mCol) return;

			// Visuals change only when the state actually changes, fading over 0.15 s.
			if (mCol.enabled != value)
			{
				mCol.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	/// <summary>
	/// Update the button's visual state if it's enabled.
	/// </summary>

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			Color c = shouldBeEnabled ? defaultColor : disabledColor;
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);
			// Immediate mode sets the final color and stops the tween at once.
			if (immediate) { tc.color = c; tc.enabled = false; }
		}
	}
}
