using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pages of level buttons, packageWidth x packageHeight to a page, made from levelPrefab; page p's
/// slot s is level p * package + s. One page is shown at a time. The listener, the scene's
/// handler, fills the pages and levels and hears of page changes.
/// </summary>
public class tk2dUIScrollPage : MonoBehaviour {

	#region VARIABLES
	const float PAGE_WIDTH = 32f;
	const float SLOT_GAP = 6f;

	public int packageWidth = 4;
	public int packageHeight = 5;
	public GameObject levelPrefab;
	public MonoBehaviour listener;

	private List<GameObject> pages = new List<GameObject>();
	private int currentPage = 0;

	public int PageCount { get; set; }
	#endregion// VARIABLES

	#region PUBLIC INTERFACE
	public void Invalidate ()
	{
		int package = packageWidth * packageHeight;
		for (int p = 0; p < PageCount; p++) {
			if (pages.Count <= p) {
				pages.Add(MakePage(p));
			}
			GameObject page = pages[p];
			((IScrollPage) listener).OnUpdatePage(this, page, p);

			for (int s = 0; s < package; s++) {
				GameObject level = page.transform.GetChild(s).gameObject;
				bool enable;
				((IScrollLevel) listener).OnUpdateLevel(this, level, p, p * package + s, out enable);
				level.SetActive(enable);
			}
			page.SetActive(p == currentPage);
		}
	}

	public void ChangePage (int page, bool animate, float time)
	{
		currentPage = page;
		transform.localPosition = new Vector3(-page * PAGE_WIDTH, transform.localPosition.y, transform.localPosition.z);
		for (int p = 0; p < pages.Count; p++) {
			pages[p].SetActive(p == currentPage);
		}
		((IScrollPage) listener).OnChangedPage(this, page);
	}
	#endregion// PUBLIC INTERFACE

	#region PRIVATE FUNCTIONS
	GameObject MakePage (int pageIndex)
	{
		GameObject page = new GameObject("Page" + pageIndex);
		page.transform.parent = transform;
		page.transform.localPosition = new Vector3(pageIndex * PAGE_WIDTH, 0, 0);

		int package = packageWidth * packageHeight;
		for (int s = 0; s < package; s++) {
			GameObject level = (GameObject) Object.Instantiate(levelPrefab);
			level.name = "Level" + (pageIndex * package + s + 1);
			level.transform.parent = page.transform;
			level.transform.localPosition = new Vector3((s % packageWidth) * SLOT_GAP, -(s / packageWidth) * SLOT_GAP, 0);
		}
		return page;
	}
	#endregion// PRIVATE FUNCTIONS
}
