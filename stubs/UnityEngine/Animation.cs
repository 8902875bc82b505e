// Stand-in for the Unity engine's Animation: named clips of a length that "play" in simulated time (nothing moves).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
		/// <summary>Stand-in: a clip of a length in seconds.</summary>
		public AnimationClip(float length) { this.length = length; }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		double startTime;
		public AnimationClip clip;

		/// <summary>Adds a clip under a name (as the engine's AddClip).</summary>
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public AnimationClip GetClip(string name) { AnimationClip found; return clips.TryGetValue(name, out found) ? found : null; }
		// A copy's fields leave the clip table out (see Object.CopyFields); Instantiate hands it on here.
		internal override void CopiedFrom(Component original) { clips = new Dictionary<string, AnimationClip>(((Animation)original).clips); }

		// Playing from Play() until the clip's length has passed.
		public bool isPlaying { get { return !(playing is null) && (float)(Simulation.time - startTime) < playing.length; } }
		public void Play() { playing = clip; startTime = Simulation.time; }
		public void Rewind() { startTime = Simulation.time; }
	}
}
