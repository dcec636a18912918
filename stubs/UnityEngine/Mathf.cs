// Stand-in for the Unity engine's Mathf.
namespace UnityEngine {
	public static class Mathf {
		public static int Min (int a, int b)
		{
			return System.Math.Min(a, b);
		}

		public static float Clamp (float value, float min, float max)
		{
			return System.Math.Clamp(value, min, max);
		}
	}
}
