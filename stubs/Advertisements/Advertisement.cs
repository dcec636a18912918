// Stand-in for the ad service (UnityEngine.Advertisements): no ad is shown. A video is ready and
// ends Finished unless a test's own call sets `ready` or `result`.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool isShowing {
			get { return false; }
		}

		public static bool isReady (string zoneId)
		{
			return ready;
		}

		public static void Show (string zoneId, ShowOptions options)
		{
			System.Console.WriteLine(string.Format("[ads] {0}: {1}", zoneId, result));
			options.resultCallback(result);
		}
	}
}
