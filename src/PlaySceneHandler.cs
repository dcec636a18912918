/*
 * Runs the play screen around a BlockWords board, adding a regenerating hint stock, free-hint
 * offers, sharing and hint-icon prompts. Each frame, Update turns the seconds BMRegenTimer reports
 * for "hint" into hints up to MAX_HINT_COUNT. It also re-adds a hesitation key on each mouse
 * release, and the hint icon jumps once that key reaches 10 seconds. When hints run out, one-time
 * share and social-page banners fill the stock, and after both are used a rewarded video grants
 * one hint at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class PlaySceneHandler : MonoBehaviour, IHandlerBase, IGameScene {
	
	#region VARIABLES
	/// <summary>
	/// Seconds per regenerated hint. The stock regenerates only while below MAX_HINT_COUNT.
	/// </summary>
	const int MAX_HINT_TIME = 180;
	const int MAX_HINT_COUNT = 5;
	const int MAX_LEVEL_COUNT_PER_PAGE = 20;
	
	const string FREE_HINT_SHARE_KEY = "FREE_HINT_SHARE";
	const string FREE_HINT_FACEBOOK_KEY = "FREE_FACEBOOK_SHARE";
	const string USER_HESITATION_KEY = "USER_HESITATION";
	
	[SerializeField]
	private Camera cam = null;
	[SerializeField]
	private GameObject curtain = null;

	public BlockWords blockWords;
	public TutorialMessage tutorialMessage;
	public TextMesh hintCountLabel;
	public tk2dUILayoutContainerSizer botBarLayoutSizer;
	public tk2dTiledSprite hintTimeProgressBar;
	public GameObject bannerFacebook;
	public GameObject bannerShare;
	public GameObject bannerUnityAds;
	public GameObject bannerUnityAdsToShare;
	public RenderTextureCamera renderTextureCamera;
	public BannerAnchor bannerAnchor;
	public Transform hintIcon;

	public Transform[] botBarElements;
	/// <summary>
	/// Full width of the progress bar, read in Awake before the bar is shrunk to zero.
	/// UpdateHintProgressBar scales against it.
	/// </summary>
	private float progressBarSizeX;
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
	private int prevTime = -1;
	#endregion// VARIABLES

	#region IHandlerBase
	void Awake ()
	{
		InitBottomBarBounds();
		AlignBottomBarElements();
	}

	void Start ()
	{
		bannerAnchor.UpdatePosition();
	}

	void Update ()
	{
		UpdateHintTimer();

		// Any mouse release re-adds the hesitation key, which TrackingUserHesitation then
		// measures.
		if (Input.GetMouseButtonUp(0)) {
			BMRegenTimer.Add(USER_HESITATION_KEY);
		}
		
		TrackingUserHesitation();
	}

	public void DoDataExchange ()
	{
	}

	public void OnEnterScene(object param = null)
	{
		// The scene parameter must be a boxed int level index.
		blockWords.NewGame((int) param);
		// The handler is added on entry and removed in OnLeaveScene, so re-entering does not stack
		// duplicate handlers.
		PriveLio.Wallet.itemChangedCallback += OnChangedItem;
	}

	public void OnLeaveScene()
	{
		PriveLio.Wallet.itemChangedCallback -= OnChangedItem;
	}
	#endregion// IHandlerBase

	#region LISTENERS
	void OnClickBack ()
	{
		BMSoundHelper.Play("button");
		DWATTHelper.endStageEvent(false,false);
		Scene.Back();
	}

	void OnClickRestart()
	{
		BMSoundHelper.Play("button");
		DWATTHelper.endStageEvent(false,false);
		StartCoroutine(blockWords.NewGameWithTransition(blockWords.CurrentLevel.index));
	}

	void OnClickShare ()
	{
		// The share banner is the one-time free-hint offer. Using it fills the hints and stores
		// FREE_HINT_SHARE_KEY, so coCheckFreeHint won't show it again. The reward is granted
		// before the screenshot, so a failed capture still keeps it.
		if (bannerShare.activeSelf == true) {
			GetMaxHints();

			PlayerPrefs.SetInt(FREE_HINT_SHARE_KEY, 1);
			PlayerPrefs.Save();
			bannerShare.SetActive(false);
		}

		if (bannerUnityAdsToShare.activeSelf == true) {
			bannerUnityAdsToShare.SetActive(false);
		}

		BMSoundHelper.Play("button");

		Texture2D screenShot = renderTextureCamera.BuildTexture2D();

		if (null == screenShot) {
			Debug.Log("Fail to Build Texture2D");
			return;
		}

		PriveLio.BMTool.ConvertToNonTransparent(screenShot);
		
		string subject = "I’m stuck on a Words Block!";
		string mobileAppLink = "https://store.example/apps/words-block";

		string text = string.Format("I am playing a fun word game called Words Block!\nCan you please help me solve this puzzle?\nDownload Words Block! here. {0}", mobileAppLink);
		
		PriveLio.Context.Etcetera.ShowShare(subject, text, screenShot);
	}

	void OnClickWords()
	{
		object[] param = new object[]
		{
			blockWords.CurrentLevel, blockWords.AnswerIndices
		};

		Scene.ShowPopup("AnswerListPopup", param);
	}

	void OnClickHint()
	{ 
		BMSoundHelper.Play("button");

		int hintCount = PriveLio.Wallet.GetItemCount("hint");
		// With no hints, the video or share-for-ad banner is offered only after both one-time
		// offers, share and social page, have been used.
		if (hintCount <= 0) {

			if (!PlayerPrefs.HasKey(FREE_HINT_SHARE_KEY)) {
				return;
			}

			if (!PlayerPrefs.HasKey(FREE_HINT_FACEBOOK_KEY)) {
				return;
			}

			if (UnityEngine.Advertisements.Advertisement.isReady(null)) {
				bannerUnityAds.SetActive(true);
			} else {
				bannerUnityAdsToShare.SetActive(true);
			}
		} else {
			blockWords.ShowHintPopup();
		}
	}

	void OnClickBannerShareBtn()
	{
		OnClickShare();
	}

	void OnClickBannerFacebookBtn ()
	{
		GetMaxHints();

		PlayerPrefs.SetInt(FREE_HINT_FACEBOOK_KEY, 1);
		PlayerPrefs.Save();
		Application.OpenURL("https://social.example/pages/words-block");
		bannerFacebook.SetActive(false);
	}

	void OnClickBannerUnityAds ()
	{
		bannerUnityAds.SetActive(false);
		// The banner is hidden first. The video plays only when it is ready and none is already
		// showing, and only a Finished result grants a hint.
		if(UnityEngine.Advertisements.Advertisement.isReady(null) && !UnityEngine.Advertisements.Advertisement.isShowing) {
			UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", new UnityEngine.Advertisements.ShowOptions
			{
				pause = true,
				resultCallback = result => {
					switch(result) {
						case UnityEngine.Advertisements.ShowResult.Finished:
						    PriveLio.Wallet.Gain("hint", 1);
							UpdateHintLabelTextInstantly();
						    break;
					    case UnityEngine.Advertisements.ShowResult.Skipped:
					        Debug.Log("skipped");
					        break;
						case UnityEngine.Advertisements.ShowResult.Failed:
							Debug.Log("failed");
					        break;
					}
				}
			});
		}
	}

	void OnClickBannerUnityAdsToShareBtn ()
	{
		bannerUnityAdsToShare.SetActive(false);
		OnClickShare();
	}

	void GetMaxHints ()
	{
		int curHintCount = PriveLio.Wallet.GetItemCount("hint");
		// Tops the stock up to MAX_HINT_COUNT; for example, with 2 hints, diff is 3. Removing the
		// timer stops regeneration, and the bar is drawn empty.
		int diff = MAX_HINT_COUNT - curHintCount;

		PriveLio.Wallet.Gain("hint", diff);
		BMRegenTimer.Remove("hint");

		UpdateHintLabelTextInstantly();

		hintCountLabel.text = string.Format("Hint:{0}", PriveLio.Wallet.GetItemCount("hint"));
		UpdateHintProgressBar(0);
	}

	void OnChangedItem (PriveLio.InventoryItem item, int count)
	{
		// Any change that leaves at least one hint hides all four offer banners.
		if (item.name.Equals("hint") && 
		    PriveLio.Wallet.GetItemCount("hint") >= 1) {
			bannerShare.SetActive(false);
			bannerFacebook.SetActive(false);
			bannerUnityAds.SetActive(false);
			bannerUnityAdsToShare.SetActive(false);
		}
	}
	#endregion// LISTENERS

	#region PUBLIC INTERFACE
	public void OnNewGame ()
	{
		BMRegenTimer.Add(USER_HESITATION_KEY);
		tutorialMessage.UpdateUI(blockWords.CurrentLevel.index);
		UpdateHintProgressColor();

		if (blockWords.CurrentLevel.index == 5) {
			StartCoroutine(coAnimateJumpHintIcon());
		}
	}

	public void UpdateHintLabelTextInstantly ()
	{
		hintCountLabel.text = string.Format("Hint:{0}", PriveLio.Wallet.GetItemCount("hint"));
	}

	public IEnumerator coCheckFreeHint ()
	{
		// Shows at most one banner per call: the share offer until it is used, then the
		// social-page offer.
		if (!PlayerPrefs.HasKey(FREE_HINT_SHARE_KEY)) {
			bannerShare.SetActive(true);
			yield break;
		}

		if (!PlayerPrefs.HasKey(FREE_HINT_FACEBOOK_KEY)) {
			bannerFacebook.SetActive(true);
			yield break;
		}
	}
	#endregion// PUBLIC INTERFACE

	#region PRIVATE FUNCTIONS
	void UpdateHintTimer ()
	{
		if (PriveLio.Wallet.GetItemCount("hint") >= MAX_HINT_COUNT) {
			return;
		}

		int time = BMRegenTimer.GetRemainSeconds("hint");
		if (time > MAX_HINT_TIME) {
			// Values above one period mean several hints are due at once, so they are granted in
			// bulk.
			GetHintsDuringPause(time);
		} else {
			GetHintsDuringPlaying(time);
		}
	}

	void GetHintsDuringPause (int time)
	{
		// For example, time 400 gives count 2 and remain 40. Up to 2 hints are added, stopping at
		// the cap. If the cap is not reached, the timer is re-added and shifted by -40 seconds,
		// carrying the leftover into the next period.
		int count = time / MAX_HINT_TIME;
		int remain = time % MAX_HINT_TIME;
		
		for (int i = 0; i < count; i++) {
			if (PriveLio.Wallet.GetItemCount("hint") < MAX_HINT_COUNT) {
				PriveLio.Wallet.Gain("hint", 1);
			} else {
				break;
			}
		}
		
		bool didExpire = NeedExpireTimer("hint", MAX_HINT_COUNT);
		
		if (!didExpire) {
			BMRegenTimer.AddSeconds("hint", -remain);
		}
		
		hintCountLabel.text = string.Format("Hint:{0}", PriveLio.Wallet.GetItemCount("hint"));
		// Any time past 180 draws a full bar after clamping, and an expired timer draws it empty.
		UpdateHintProgressBar(didExpire ? 0 : time);
	}

	void GetHintsDuringPlaying (int time)
	{
		// One hint is granted only when the time equals MAX_HINT_TIME exactly. Other values just
		// redraw the label and bar.
		if (time == MAX_HINT_TIME) {			
			PriveLio.Wallet.Gain("hint", 1);

			bool didExpire = NeedExpireTimer("hint", MAX_HINT_COUNT);
			
			hintCountLabel.text = string.Format("Hint:{0}", PriveLio.Wallet.GetItemCount("hint"));
			UpdateHintProgressBar(0);
			
			if (didExpire) {
				return; // skip updating hint label and progress bar
			}
		}

		UpdateHintLabel(time);
		UpdateHintProgressBar(time);
	}

	void UpdateHintLabel (int time)
	{
		if (prevTime != time) {
			hintCountLabel.text = string.Format("Hint:{0}", PriveLio.Wallet.GetItemCount("hint"));
		}
	}

	void UpdateHintProgressBar (int time)
	{
		// The fill is linear: with time 90 the bar is half of progressBarSizeX wide. The width is
		// clamped between 0 and full, at a fixed height of 6.
		float tickCount = progressBarSizeX * (time / (float)MAX_HINT_TIME);
		hintTimeProgressBar.dimensions = new Vector2 (Mathf.Clamp(tickCount, 0, progressBarSizeX), 6.0f);
	}

	void UpdateHintProgressColor ()
	{
		// Uses the same page-to-palette mapping as the level-select screen. Level 45 is on page 2
		// and uses entry 2.
		int page = DataContainer<Data.Root>.Data.gameData.record.currentLevelIndex / MAX_LEVEL_COUNT_PER_PAGE;
		hintTimeProgressBar.color = defaultColors[page % defaultColors.Length];
	}
	
	/// <summary>
	/// Returns true and drops the timer once the stock reaches count. Otherwise it re-adds the
	/// timer so regeneration continues.
	/// </summary>
	bool NeedExpireTimer (string key, int count)
	{
		if (PriveLio.Wallet.GetItemCount(key) < count) {
			// 코인 개수가 다 채워질 때까지 계속 GAIN
			BMRegenTimer.Add(key);
			return false;
		} else {
			BMRegenTimer.Remove(key);
			return true;
		}
	}

	void TrackingUserHesitation ()
	{
		if (!BMRegenTimer.HasKey(USER_HESITATION_KEY))
			return;
		
		// At 10 seconds the icon jumps and the key is re-added, so the next jump needs another 10
		// seconds.
		if (BMRegenTimer.GetRemainSeconds(USER_HESITATION_KEY) >= 10) {
			AnimateJumpHintIcon();
			BMRegenTimer.Add(USER_HESITATION_KEY);
		}
	}

	void InitBottomBarBounds ()
	{
		float minX = cam.ViewportToWorldPoint(Vector3.zero).x;
		float maxX = cam.ViewportToWorldPoint(Vector3.right).x;
		botBarLayoutSizer.SetBounds(new Vector3(minX, 40, 0), new Vector3(maxX, 41.4f, 0));
		botBarLayoutSizer.transform.localPosition = new Vector3(0, 1.4f, -3);

		// Must run before any progress update, because it records the full width the bar is later
		// scaled to.
		progressBarSizeX = hintTimeProgressBar.dimensions.x;
		hintTimeProgressBar.dimensions = new Vector2(0, hintTimeProgressBar.dimensions.y);

		hintCountLabel.text = string.Format("Hint:{0}", MAX_HINT_COUNT);
	}

	void AlignBottomBarElements ()
	{
		for (int i = 0; i < botBarElements.Length; i++) {
			Transform botBarElement = botBarElements[i];
			Transform align = botBarElement.Find("align");
			float offsetX = Scene.GetBound(botBarElement.gameObject).center.x;
			align.localPosition = new Vector3(offsetX, align.localPosition.y, align.localPosition.z);
		}
	}

	IEnumerator coAnimateJumpHintIcon ()
	{
		// Repeats one jump after another, waiting for each sequence to finish, for as long as no
		// hesitation key exists.
		while (!BMRegenTimer.HasKey(USER_HESITATION_KEY)) {
			yield return StartCoroutine(AnimateJumpHintIcon().WaitForCompletion());
		}
	}

	Sequence AnimateJumpHintIcon ()
	{
		// Snaps to the rest position so every jump starts there. The sequence rises 1.2 units in
		// 0.5 s, bounces back in 1 s, then waits 1 s, 2.5 s in all.
		hintIcon.localPosition = new Vector3(-1.1f, -0.7f, -1.0f);

		Sequence seq = new Sequence(new SequenceParms()
		                            .IntId(hintIcon.GetInstanceID()));
		TweenParms parms = new TweenParms()
			.Prop("localPosition", new Vector3(-1.1f, 0.5f, -1.0f))
				.Ease(EaseType.EaseOutQuad);
		seq.Append(HOTween.To(hintIcon, 0.5f, parms));
		
		parms = new TweenParms()
			.Prop("localPosition", new Vector3(-1.1f, -0.7f, -1.0f))
				.Ease(EaseType.EaseOutBounce);
		seq.Append(HOTween.To(hintIcon, 1.0f, parms));
		seq.AppendInterval(1.0f);

		seq.Play();

		return seq;
	}
	#endregion// PRIVATE FUNCTIONS

	#region KEY BACK
	void OnEscape()
	{
		OnClickBack();
	}
	#endregion// KEY BACK
}
