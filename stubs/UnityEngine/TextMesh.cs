// Stand-in for the Unity engine's TextMesh: a label; the host's `show` prints it.
namespace UnityEngine {
	public class TextMesh : Component {
		public string text = string.Empty;
		public Color color = Color.white;
	}
}
