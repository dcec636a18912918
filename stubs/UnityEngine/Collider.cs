// Stand-in for the Unity engine's Collider: the host gives no tap to an object whose collider is off.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}
}
