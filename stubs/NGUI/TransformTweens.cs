// Stand-in for the tween library's Transform extensions (localPositionTo, localEularAnglesTo): eases a transform through the frame loop.
using UnityEngine;

public static class TransformTweens
{
	/// <summary>
	/// The library's extension returns the tween it starts; this stub returns nothing.
	/// </summary>
	public static void localPositionTo (this Transform transform, float duration, Vector3 endValue, bool isRelative)
	{
		tweenOf(transform).begin(false, duration, isRelative ? transform.localPosition + endValue : endValue);
	}

	public static void localEularAnglesTo (this Transform transform, float duration, Vector3 endValue, bool isRelative)
	{
		tweenOf(transform).begin(true, duration, isRelative ? transform.localEulerAngles + endValue : endValue);
	}

	static TransformTween tweenOf (Transform transform)
	{
		TransformTween tween = transform.gameObject.GetComponent<TransformTween>();
		return (tween != null) ? tween : transform.gameObject.AddComponent<TransformTween>();
	}
}

// Runs one position and one rotation tween at a time; a new one of a kind replaces the running one.
public class TransformTween : MonoBehaviour
{
	struct Channel
	{
		public bool running;
		public float duration, elapsed;
		public Vector3 from, to;
	}

	Channel position;
	Channel angles;

	public void begin (bool isAngles, float duration, Vector3 endValue)
	{
		if (isAngles) start(ref angles, transform.localEulerAngles, duration, endValue);
		else start(ref position, transform.localPosition, duration, endValue);
	}

	static void start (ref Channel channel, Vector3 from, float duration, Vector3 endValue)
	{
		channel.from = from;
		channel.to = endValue;
		channel.duration = duration;
		channel.elapsed = 0f;
		channel.running = true;
	}

	void Update ()
	{
		step(ref position, false, Time.deltaTime);
		step(ref angles, true, Time.deltaTime);
	}

	void step (ref Channel channel, bool isAngles, float deltaTime)
	{
		if (!channel.running) return;
		channel.elapsed += deltaTime;
		float t = (channel.duration > 0f) ? Mathf.Clamp01(channel.elapsed / channel.duration) : 1f;
		if (isAngles)
		{
			transform.localEulerAngles = new Vector3(Mathf.LerpAngle(channel.from.x, channel.to.x, t),
				Mathf.LerpAngle(channel.from.y, channel.to.y, t), Mathf.LerpAngle(channel.from.z, channel.to.z, t));
		}
		else
		{
			transform.localPosition = Vector3.Lerp(channel.from, channel.to, t);
		}
		if (t >= 1f) channel.running = false;
	}
}
