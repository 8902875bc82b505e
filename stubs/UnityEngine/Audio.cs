// Stand-in for the Unity engine's audio: clips and sources keep their settings and make no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		public AudioClip() { name = ""; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get { return false; } }
		public void Play() { }
		public void Stop() { }
		public void Pause() { }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
