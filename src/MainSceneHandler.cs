/*
 * Drives the level-select screen: a paged scroll view of level buttons, a bottom bar, and sound,
 * mission, reset and rate actions. The scroll view calls OnUpdateLevel for each button and
 * OnChangedPage on page changes. Both read the shared Data.Root through DataContainer and take
 * colors from the parallel palettes by page. Awake lays out the bottom bar, Start opens the page
 * holding the current level, and OnEnterScene recomputes the page count and redraws. Reset and
 * rate go through the alert popup and act only when it closes with "ok".
 */
using UnityEngine;

public class MainSceneHandler : MonoBehaviour, IScrollPage, IScrollLevel, IHandlerBase, IGameScene {

	#region VARIABLES
	const int MAX_LEVEL_COUNT_PER_PAGE = 20;
	
	[SerializeField]
	private Camera cam = null;
	[SerializeField]
	private GameObject curtain = null;

	public tk2dUIScrollPage scrollPage;
	public tk2dSprite title;
	public BlockWords blockWords;
	public tk2dSprite soundImg;
	public tk2dUILayoutContainerSizer botBarLayoutSizer;
	public BannerAnchor bannerAnchor;

	public Transform[] botBarElements;
	/// <summary>
	/// Runs parallel to shadowColors. Entry n colors the level buttons and the title on page n;
	/// both wrap through it with a modulo.
	/// </summary>
	private Color32[] defaultColors = {
		new Color32(0xED, 0x4D, 0x60, 0xFF),
		new Color32(0xBE, 0x70, 0xCF, 0xFF),
		new Color32(0x34, 0x98, 0xDB, 0xFF),
		new Color32(0x31, 0xD1, 0xB1, 0xFF),
		new Color32(0xF1, 0xC4, 0x0F, 0xFF),
		new Color32(0x3B, 0x54, 0x6D, 0xFF),
		new Color32(0xEA, 0x79, 0x15, 0xFF),
		new Color32(0x67, 0x67, 0x67, 0xFF)
	};
	private Color32[] shadowColors = {
		new Color32(0xC0, 0x39, 0x2B, 0xFF),
		new Color32(0x8E, 0x44, 0xAD, 0xFF),
		new Color32(0x35, 0x59, 0xAE, 0xFF),
		new Color32(0x29, 0xA8, 0x93, 0xFF),
		new Color32(0xF3, 0x9C, 0x12, 0xFF),
		new Color32(0x2C, 0x3E, 0x50, 0xFF),
		new Color32(0x98, 0x49, 0x14, 0xFF),
		new Color32(0x3E, 0x3E, 0x3E, 0xFF)
	};
	#endregion// VARIABLES

	#region IScrollPage
	public void OnChangedPage(tk2dUIScrollPage scrollPage, int pageIndex)
	{
		UpdateTitleColor(pageIndex);
	}

	public void OnUpdatePage(tk2dUIScrollPage scrollPage, GameObject page, int pageIndex)
	{
	}
	#endregion// IScrollPage

	#region IScrollLevel
	public void OnUpdateLevel(tk2dUIScrollPage scrollPage, GameObject level, int pageIndex, int levelIndex, out bool enable)
	{
		enable = true;

		// Buttons past the last level data are disabled, and their clear and unlock flags stay
		// false below.
		if (DataContainer<Data.Root>.Data.levelDatas.Length <= levelIndex) {
			enable  = false;
		} else {
			enable = true;
		}

		LevelHandler levelHandler = level.GetComponent<LevelHandler>();
		// Page index picks the palette entry: levels 0-19 use entry 0 and levels 20-39 use entry
		// 1. The modulo wraps the 8 colors, as the title's does.
		Color color = defaultColors[levelIndex / MAX_LEVEL_COUNT_PER_PAGE % defaultColors.Length];
		Color shadowColor = shadowColors[levelIndex / MAX_LEVEL_COUNT_PER_PAGE % shadowColors.Length];
		levelHandler.SetData(levelIndex, color, shadowColor);

		bool didClear = false;
		bool isUnlock = false;

		if (levelIndex < DataContainer<Data.Root>.Data.levelDatas.Length) {
			didClear = DataContainer<Data.Root>.Data.levelDatas[levelIndex].record.didClear;
			// Level 0 counts as unlocked whatever its record says, so it stays playable after a
			// reset.
			isUnlock = levelIndex == 0 ? true : DataContainer<Data.Root>.Data.levelDatas[levelIndex].record.isUnlock;
		}

		levelHandler.UpdateShadowState(didClear, isUnlock);
		levelHandler.SetColliderState(isUnlock);

		// The outline marks the button of the level saved as current.
		bool isCurrentLevel = levelIndex == DataContainer<Data.Root>.Data.gameData.record.currentLevelIndex;
		levelHandler.SetOutlineState(isCurrentLevel);
	}
	#endregion// IScrollLevel

	#region IHandlerBase
	void Awake () {
		InitBottomBarBounds();
		AlignBottomBarElements();
	}

	void Start () {
		// With no "lastPlayed" key, the screen hands straight over to the play scene with level
		// index 0.
		if (!PlayerPrefs.HasKey("lastPlayed")) {
			Scene.ChangeTo("PlayScene", 0);
			Scene.SceneChangeTime = 0.5f;
		}

		InitScrollViewPage();
		bannerAnchor.UpdatePosition();
	}

	public void DoDataExchange ()
	{
	}

	public void OnEnterScene(object param = null)
	{
		// This is ceiling division. With 45 levels and a 4 by 5 package of 20, 45 / 20 = 2, plus 1
		// for the remainder of 5, gives 3 pages.
		int packageCount = scrollPage.packageWidth * scrollPage.packageHeight;
		int diff = (DataContainer<Data.Root>.Data.levelDatas.Length % packageCount > 0) ? 1 : 0;
		int pageCount = DataContainer<Data.Root>.Data.levelDatas.Length / packageCount + diff;

		scrollPage.PageCount = pageCount;
		scrollPage.Invalidate();

		// The sound icon is set from the current flag on each entry.
		soundImg.spriteName = BMSoundHelper.EnableSFX ? "icon_sound_on" : "icon_sound_off";
	}

	public void OnLeaveScene()
	{
	}
	#endregion// IHandlerBase

	#region LISTENERS
	void OnClickSound()
	{
		BMSoundHelper.EnableSFX = !BMSoundHelper.EnableSFX;
		soundImg.spriteName = BMSoundHelper.EnableSFX ? "icon_sound_on" : "icon_sound_off";
		BMSoundHelper.Play("button");
	}

	void OnClickMission()
	{
		BMSoundHelper.Play("button");
		Scene.ChangeTo("MissionScene");
	}

	void OnClickReset()
	{
		BMSoundHelper.Play("button");

		// AlertPopupHandler closes with "ok" or "cancel". Only "ok" resets, and Invalidate then
		// has the scroll view redraw the buttons from the cleared data.
		Scene.ShowPopup("AlertPopup", "reset", param => {
			if (((string) param).Equals("ok")) {
				ResetGameDatas();
				scrollPage.Invalidate();
			}
		});
	}

	void OnClickRate()
	{
		BMSoundHelper.Play("button");

		Scene.ShowPopup("AlertPopup", "rate", param => {
			if (((string) param).Equals("ok")) {
				// Rating comes here
				PriveLio.Store.UncleBill.OpenStore();
			}
		});
	}
	#endregion// LISTENERS

	#region PROTECTED FUNCTIONS
	void UpdateTitleColor(int pageIndex)
	{
		title.color = defaultColors[pageIndex % defaultColors.Length];
	}

	void ResetGameDatas ()
	{
		// Sets the current level back to 0 and clears the clear and unlock flags of every level,
		// saving each record as it goes.
		DataContainer<Data.Root>.Data.gameData.record.currentLevelIndex = 0;
		DataContainer<Data.Root>.Data.gameData.SaveContext();

		for (int i = 0; i < DataContainer<Data.Root>.Data.levelDatas.Length; i++) {
			DataContainer<Data.Root>.Data.levelDatas[i].record.didClear = false;
			DataContainer<Data.Root>.Data.levelDatas[i].record.isUnlock = false;
			DataContainer<Data.Root>.Data.levelDatas[i].SaveContext();
		}
	}

	void InitScrollViewPage ()
	{
		// find out the current, maximum possible page to go to
		int diff = (DataContainer<Data.Root>.Data.levelDatas.Length % MAX_LEVEL_COUNT_PER_PAGE > 0) ? 1 : 0;
		int pageCount = DataContainer<Data.Root>.Data.levelDatas.Length / MAX_LEVEL_COUNT_PER_PAGE + diff;

		// With current level 27, 27 / 20 puts the view on page 1. The page is capped at pageCount
		// before the jump.
		int currentLevelPage = DataContainer<Data.Root>.Data.gameData.record.currentLevelIndex / MAX_LEVEL_COUNT_PER_PAGE;
		int page = Mathf.Min(pageCount, currentLevelPage);

		scrollPage.ChangePage(page, false, 0.5f);
		UpdateTitleColor(page);
	}

	void InitBottomBarBounds ()
	{
		// The bar spans the camera's full visible width in world x, from viewport 0 to 1, over a
		// fixed y band of 40 to 41.4.
		float minX = cam.ViewportToWorldPoint(Vector3.zero).x;
		float maxX = cam.ViewportToWorldPoint(Vector3.right).x;
		botBarLayoutSizer.SetBounds(new Vector3(minX, 40, 0), new Vector3(maxX, 41.4f, 0));
		botBarLayoutSizer.transform.localPosition = new Vector3(0, 1.4f, -3);
	}

	void AlignBottomBarElements ()
	{
		// Each element needs a child named "align". That child is moved horizontally to the x
		// center of the element's bounds, keeping its y and z.
		for (int i = 0; i < botBarElements.Length; i++) {
			Transform botBarElement = botBarElements[i];
			Transform align = botBarElement.Find("align");
			float offsetX = Scene.GetBound(botBarElement.gameObject).center.x;
			align.localPosition = new Vector3(offsetX, align.localPosition.y, align.localPosition.z);
		}
	}
	#endregion// PROTECTED FUNCTIONS

	#region KEY BACK
	void OnEscape()
	{
    	// The back key asks through a system dialog and quits only when the player confirms.
    	PriveLio.Platform.SystemAlert("Exit", 
		                              "Do you really want to quit a game?", 
		                              "Yes", "Cancel", 
		                              isOK => {
	        if (!isOK)
	            return;

	        Application.Quit();
	    });
	}
	#endregion// KEY BACK
}
