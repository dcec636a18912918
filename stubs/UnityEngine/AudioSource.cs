// Stand-in for the Unity engine's AudioSource, the audio device: it prints what it plays.
namespace UnityEngine {
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play ()
		{
			System.Console.WriteLine(string.Format("[sound] {0}{1} {2}", clip.name, loop ? " (loop)" : string.Empty, volume));
		}
	}
}
