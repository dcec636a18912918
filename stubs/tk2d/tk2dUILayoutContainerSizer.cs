// Stand-in for 2D Toolkit's tk2dUILayoutContainerSizer: keeps the bounds the layout is given.
using UnityEngine;

public class tk2dUILayoutContainerSizer : MonoBehaviour {
	public Vector3 boundsMin;
	public Vector3 boundsMax;

	public void SetBounds (Vector3 min, Vector3 max)
	{
		boundsMin = min;
		boundsMax = max;
	}
}
