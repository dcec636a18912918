// Stand-in for 2D Toolkit's tk2dTiledSprite: a tiled sprite of a size and tint; nothing is drawn.
using UnityEngine;

public class tk2dTiledSprite : MonoBehaviour {
	public Vector2 dimensions;
	public Color color = Color.white;
}
