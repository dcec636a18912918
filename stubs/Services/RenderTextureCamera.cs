// Stand-in for the screenshot camera: nothing is rendered, so the shot is a blank, transparent
// texture of its camera's size.
using UnityEngine;

public class RenderTextureCamera : MonoBehaviour {
	public Texture2D BuildTexture2D ()
	{
		Camera cam = GetComponent<Camera>();
		return new Texture2D(cam.pixelWidth, cam.pixelHeight);
	}
}
