using UnityEngine;

/// <summary>
/// Listener of a tk2dUIScrollPage's pages.
/// </summary>
public interface IScrollPage {
	void OnChangedPage (tk2dUIScrollPage scrollPage, int pageIndex);
	void OnUpdatePage (tk2dUIScrollPage scrollPage, GameObject page, int pageIndex);
}
