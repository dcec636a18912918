// Stand-in for the Unity engine's TextAsset: the bytes of a file in Resources.
namespace UnityEngine {
	public class TextAsset : Object {
		public byte[] bytes;
	}
}
