// Stand-in for the Unity engine's WaitForSeconds: a coroutine that yields it waits this long.
namespace UnityEngine {
	public class WaitForSeconds {
		internal readonly float until;

		public WaitForSeconds (float seconds)
		{
			until = Time.time + seconds;
		}
	}
}
