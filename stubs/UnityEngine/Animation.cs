// Stand-in for the Unity engine's Animation: named clips of a length that "play" in simulated time (nothing moves).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip() { name = ""; }
		/// <summary>Stand-in: a clip with a name and a length in seconds.</summary>
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		/// <summary>Stand-in: a clip of a length in seconds (named by AddClip).</summary>
		public AnimationClip(float length) : this("", length) { }
	}

	public class AnimationState
	{
		internal double startTime;
		internal bool playing;
		public AnimationClip clip;
		public string name;
		public float speed = 1f;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		public bool enabled { get { return playing; } set { playing = value; } }
		public float time
		{
			get { return playing ? (float)(Simulation.time - startTime) * speed : 0; }
			set { startTime = Simulation.time - value / (speed == 0 ? 1 : speed); }
		}
		internal bool Running(WrapMode animationWrap)
		{
			WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : animationWrap;
			return playing && (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || time < length);
		}
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;

		/// <summary>Adds a clip under a name (as the engine's AddClip).</summary>
		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			if (clip.name == "") clip.name = newName;
			states.Add(new AnimationState { clip = clip, name = newName });
			if (this.clip is null) this.clip = clip;
		}
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		internal override void CopiedFrom(Component original)
		{
			states = ((Animation)original).states.Select(s => new AnimationState { clip = s.clip, name = s.name, speed = s.speed, wrapMode = s.wrapMode }).ToList();
		}

		public bool isPlaying { get { return states.Any(s => s.Running(wrapMode)); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.Running(wrapMode); }
		public bool Play() { return clip is null ? false : Play(states.FirstOrDefault(s => s.clip == clip)?.name ?? AddDefault()); }
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState other in states) other.playing = false;
			s.playing = true;
			s.startTime = Simulation.time;
			return true;
		}
		public void Rewind() { foreach (AnimationState s in states) s.startTime = Simulation.time; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.startTime = Simulation.time; }
		public void Stop() { foreach (AnimationState s in states) s.playing = false; }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.playing = false; }

		string AddDefault() { AddClip(clip, clip.name); return clip.name; }
	}
}
