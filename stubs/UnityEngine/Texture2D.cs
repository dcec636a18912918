// Stand-in for the Unity engine's Texture2D: pixels in memory.
namespace UnityEngine {
	public class Texture2D : Object {
		public readonly int width;
		public readonly int height;
		Color32[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color32[] GetPixels32 ()
		{
			return (Color32[]) pixels.Clone();
		}

		public void SetPixels32 (Color32[] colors)
		{
			pixels = (Color32[]) colors.Clone();
		}

		public void Apply ()
		{
			// Nothing to upload: there is no graphics card here; the pixels are already in place.
		}
	}
}
