// Stand-in for the device's share sheet: prints what it was asked to share.
using System.Linq;
using UnityEngine;

namespace PriveLio.Context {
	public static class Etcetera {
		public static void ShowShare (string subject, string text, Texture2D image)
		{
			bool opaque = image.GetPixels32().All(pixel => pixel.a == 255);
			System.Console.WriteLine(string.Format("[share] {0} | {1} | {2}x{3} {4}", subject, text.Replace("\n", "\\n"), image.width, image.height, opaque ? "opaque" : "transparent"));
		}
	}
}
