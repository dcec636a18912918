// Stand-in for the ad service's ShowOptions.
namespace UnityEngine.Advertisements {
	public class ShowOptions {
		public bool pause;
		public System.Action<ShowResult> resultCallback;
	}
}
