// Stand-in for the Unity engine's Application: Quit ends the host's loop; OpenURL prints the address.
namespace UnityEngine {
	public static class Application {
		internal static bool quitting;

		public static void Quit ()
		{
			System.Console.WriteLine("[app] quit");
			quitting = true;
		}

		public static void OpenURL (string url)
		{
			System.Console.WriteLine("[url] " + url);
		}
	}
}
