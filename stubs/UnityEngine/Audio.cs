// Stand-in for the Unity engine's AudioClip: a sound asset that scripts hold (no sound is played).
namespace UnityEngine
{
	public class AudioClip : Object { }
}
