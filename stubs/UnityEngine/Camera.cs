// Stand-in for the Unity engine's orthographic Camera: a view of 2 * orthographicSize high and
// aspect times that wide around its position, on a screen of pixelWidth x pixelHeight.
namespace UnityEngine {
	public class Camera : Component {
		public float orthographicSize = 24f;
		public float aspect = 320f / 480f;
		public int pixelWidth = 320;
		public int pixelHeight = 480;

		public Vector3 ViewportToWorldPoint (Vector3 viewport)
		{
			Vector3 center = transform.position;
			return new Vector3(center.x + (viewport.x - 0.5f) * 2 * orthographicSize * aspect, center.y + (viewport.y - 0.5f) * 2 * orthographicSize, viewport.z);
		}
	}
}
