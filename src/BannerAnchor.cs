using UnityEngine;

/// <summary>
/// Keeps the ad banner's place at the bottom edge of the camera's view.
/// </summary>
public class BannerAnchor : MonoBehaviour {

	public Camera cam;

	public void UpdatePosition ()
	{
		Vector3 bottom = cam.ViewportToWorldPoint(new Vector3(0.5f, 0, transform.position.z));
		transform.position = new Vector3(bottom.x, bottom.y, transform.position.z);
	}
}
