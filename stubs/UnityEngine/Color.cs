// Stand-in for the Unity engine's Color; it prints as #RRGGBBAA.
namespace UnityEngine {
	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }

		/// <summary>
		/// Unity's own ToString prints RGBA with three decimals.
		/// </summary>
		public override string ToString ()
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", (int) (r * 255 + 0.5f), (int) (g * 255 + 0.5f), (int) (b * 255 + 0.5f), (int) (a * 255 + 0.5f));
		}
	}
}
