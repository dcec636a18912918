// Stand-in for the ad service's ShowResult.
namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}
}
