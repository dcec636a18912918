using UnityEngine;

/// <summary>
/// Listener of a tk2dUIScrollPage's level slots; a slot is shown only where it sets enable.
/// </summary>
public interface IScrollLevel {
	void OnUpdateLevel (tk2dUIScrollPage scrollPage, GameObject level, int pageIndex, int levelIndex, out bool enable);
}
