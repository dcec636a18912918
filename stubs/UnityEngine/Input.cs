// Stand-in for the Unity engine's Input: the host reports a tap or drag, and the mouse button
// reads as released in the frame after it.
namespace UnityEngine {
	public static class Input {
		internal static bool released;

		public static bool GetMouseButtonUp (int button)
		{
			return released;
		}
	}
}
