// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions, run by Simulation's frame loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Simulation.invokes.Add(new Simulation.Invocation { owner = this, method = methodName, due = Simulation.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Simulation.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { Simulation.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
		public bool IsInvoking() { return Simulation.invokes.Exists(i => ReferenceEquals(i.owner, this)); }
		public bool IsInvoking(string methodName) { return Simulation.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Simulation.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Simulation.FindMethod(GetType(), methodName, value != null);
			IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return Simulation.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Simulation.StopCoroutines(c => ReferenceEquals(c.owner, this) && c.method == methodName); }
		public void StopCoroutine(IEnumerator routine) { Simulation.StopCoroutines(c => ReferenceEquals(c.owner, this) && c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { Simulation.StopCoroutines(c => c == routine); }
		public void StopAllCoroutines() { Simulation.StopCoroutines(c => ReferenceEquals(c.owner, this)); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object waitFor;
		internal double resumeAt;
		internal int steppedFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
