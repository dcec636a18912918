// Stand-in for the Unity engine's AudioClip: a sound by name; no sound files ship.
namespace UnityEngine {
	public class AudioClip : Object {
	}
}
