using UnityEngine;

namespace PriveLio {
	public static class BMTool {
		/// <summary>
		/// Makes every pixel of the texture fully opaque.
		/// </summary>
		public static void ConvertToNonTransparent (Texture2D texture)
		{
			Color32[] pixels = texture.GetPixels32();
			for (int i = 0; i < pixels.Length; i++) {
				pixels[i].a = 255;
			}
			texture.SetPixels32(pixels);
			texture.Apply();
		}
	}
}
