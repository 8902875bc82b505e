// Stand-in for NGUI's TweenColor: moves a widget's (or renderer's) colour to a target over time.
using UnityEngine;

public class TweenColor : MonoBehaviour
{
	public Color from = Color.white;
	public Color to = Color.white;
	public float duration = 1f;
	float mElapsed;

	public Color color
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) return widget.color;
			return (renderer != null) ? renderer.material.color : Color.white;
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null) widget.color = value;
			else if (renderer != null) renderer.material.color = value;
		}
	}

	/// <summary>
	/// This stub plays once and stops silently, while NGUI's tweener can also loop or ping-pong and
	/// notifies a receiver when it finishes.
	/// </summary>
	void Update ()
	{
		mElapsed += Time.deltaTime;
		float factor = (duration > 0f) ? Mathf.Clamp01(mElapsed / duration) : 1f;
		color = Color.Lerp(from, to, factor);
		if (factor >= 1f) enabled = false;
	}

	public static TweenColor Begin (GameObject go, float duration, Color color)
	{
		TweenColor comp = go.GetComponent<TweenColor>();
		if (comp == null) comp = go.AddComponent<TweenColor>();
		comp.from = comp.color;
		comp.to = color;
		comp.duration = duration;
		comp.mElapsed = 0f;
		comp.enabled = true;
		if (duration <= 0f)
		{
			comp.color = color;
			comp.enabled = false;
		}
		return comp;
	}
}
