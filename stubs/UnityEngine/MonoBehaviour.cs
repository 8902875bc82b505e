// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions, run by Simulation's frame loop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			Simulation.invokes.Add(new Simulation.Invocation { owner = this, method = methodName, due = Simulation.time + time });
		}
		public void CancelInvoke(string methodName) { Simulation.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Simulation.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			// A missing method throws here, unlike Unity, which logs an error.
			IEnumerator routine = (IEnumerator)Simulation.FindMethod(GetType(), methodName, false).Invoke(this, null);
			return Simulation.StartCoroutine(this, routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal double resumeAt;
		internal int steppedFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
