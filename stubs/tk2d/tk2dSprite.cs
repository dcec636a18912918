// Stand-in for 2D Toolkit's tk2dSprite: a sprite by name and tint; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public string spriteName = string.Empty;
}
