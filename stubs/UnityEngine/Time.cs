// Stand-in for the Unity engine's Time: seconds since the program started, on the wall clock.
using System.Diagnostics;

namespace UnityEngine {
	public static class Time {
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float time {
			get { return (float) clock.Elapsed.TotalSeconds; }
		}
	}
}
