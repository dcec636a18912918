// The start: does the engine's part and no more. It builds the objects of the game's scenes and
// popups, filled as the inspector would fill them, opens MainScene, then reads one command a line
// from standard input and runs a frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program {

	static readonly string[] roots = { "MainScene", "PlayScene", "MissionScene", "AlertPopup", "AnswerListPopup", "HintPopup" };
	static tk2dUIScrollPage scrollPage;
	static BlockWords board;

	public static void Main ()
	{
		Start();
		string line;
		// Stops at end of input or once the game asks to quit; prefs are saved once more on the
		// way out.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			Command(line);
		}
		PlayerPrefs.Save();
	}

	public static void Start ()
	{
		// Only the camera root is active; the curtain and the prefab holder start hidden.
		Camera cam = Make("Camera", null).AddComponent<Camera>();
		GameObject curtain = Make("Curtain", null, false);
		Transform prefabs = Make("Prefabs", null, false).transform;
		// The play scene must be built first: BuildMainScene hands the board it creates to the
		// main scene's handler.
		BuildPlayScene(cam, curtain);
		BuildMainScene(cam, curtain, BuildLevelButton(prefabs));
		BuildMissionScene(cam, curtain, BuildMissionItem(prefabs));
		BuildPopups(cam, curtain);
		// Roots are built inactive; entering the scene is what activates MainScene and calls its
		// handler.
		Scene.ChangeTo("MainScene");
		Frame();
	}

	/// <summary>
	/// Runs one typed line, then a frame. While a native dialog is open, the line answers it.
	/// </summary>
	public static void Command (string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int number;
		float seconds;
		// A line taken by the platform's dialog, or a blank line, does nothing here but still gets
		// its frame at the end.
		if (PriveLio.Platform.Answer(line) || words.Length == 0) {
		} else if (words[0] == "tap" && words.Length == 3) {
			Tap(words[1], words[2]);
		} else if (words[0] == "drag" && words.Skip(1).All(word => int.TryParse(word, out number))) {
			Drag(words.Skip(1).Select(int.Parse).ToArray());
		} else if (words[0] == "page" && words.Length == 2 && int.TryParse(words[1], out number)) {
			Swipe(number);
		} else if (words[0] == "back") {
			Scene.Escape();
		} else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Wait(seconds);
		} else if (words[0] == "show") {
			Show();
		} else {
			Console.WriteLine("commands: tap OBJECT METHOD | drag C1 C2 ... | page N | back | wait S | show");
		}
		// Runs even after usage text or a rejected command, so each input line advances exactly
		// one frame.
		Frame();
	}

	#region COMMANDS
	static void Frame ()
	{
		MonoBehaviour.Frame();
		// Commands raise Input.released before the frame that follows them, and it is cleared
		// right after, so a tap, drag or swipe counts as released for that single frame only.
		Input.released = false;
	}

	static void Tap (string name, string method)
	{
		// Names repeat across scenes and popups, such as "Title" or "BottomBar", so only an active
		// object can match, and the first match in GameObject.loaded wins.
		GameObject target = GameObject.loaded.FirstOrDefault(obj => obj.name == name && obj.activeInHierarchy);
		Collider collider = target == null ? null : target.GetComponent<Collider>();
		if (target == null) {
			Console.WriteLine("no active object " + name);
		} else if (collider != null && !collider.enabled) {
			Console.WriteLine(name + " takes no tap");
		} else {
			// The method is called by name, e.g. "tap Level1 OnClick".
			target.SendMessage(method);
			Input.released = true;
		}
	}

	static void Drag (int[] cells)
	{
		// The board lives under PlayScene, so drags only work while that scene is open.
		if (!board.gameObject.activeInHierarchy) {
			Console.WriteLine("no board on screen");
			return;
		}
		board.OnDragBlocks(cells);
		Input.released = true;
	}

	static void Swipe (int page)
	{
		// Valid pages are 0 to PageCount - 1; with PageCount 3, "page 3" is refused.
		if (!scrollPage.gameObject.activeInHierarchy || page < 0 || page >= scrollPage.PageCount) {
			Console.WriteLine("no page " + page + " on screen");
			return;
		}
		scrollPage.ChangePage(page, true, 0.5f);
		Input.released = true;
	}

	static void Wait (float seconds)
	{
		// Frames keep running about every 20 ms until Time.time reaches the end. A zero or
		// negative wait runs none here beyond the frame Command adds.
		float end = Time.time + seconds;
		while (Time.time < end) {
			Frame();
			Thread.Sleep(20);
		}
	}

	static void Show ()
	{
		foreach (string name in roots) {
			// First throws unless each name in roots matches a parentless object. Roots that are
			// not themselves active, such as a closed popup, are skipped.
			GameObject root = GameObject.loaded.First(obj => obj.name == name && obj.transform.parent == null);
			if (root.activeSelf) {
				Print(root.transform, 0);
			}
		}
	}

	static void Print (Transform obj, int depth)
	{
		// Two spaces of indent per depth, so a grandchild starts with four spaces.
		string line = new string(' ', depth * 2) + obj.name;
		TextMesh text = obj.GetComponent<TextMesh>();
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		tk2dTiledSprite tiled = obj.GetComponent<tk2dTiledSprite>();
		Collider collider = obj.GetComponent<Collider>();
		if (text != null) {
			// Newlines are escaped so each object stays on one output line.
			line += string.Format(" \"{0}\" {1}", text.text.Replace("\n", "\\n"), text.color);
		}
		if (sprite != null) {
			line += string.Format(" [{0}] {1}", sprite.spriteName, sprite.color);
		}
		if (tiled != null) {
			// Invariant culture with 0.#, so the hint bar prints as [12x6].
			line += string.Format(CultureInfo.InvariantCulture, " [{0:0.#}x{1:0.#}] {2}", tiled.dimensions.x, tiled.dimensions.y, tiled.color);
		}
		if (collider != null) {
			line += collider.enabled ? " collider on" : " collider off";
		}
		Console.WriteLine(line);
		for (int i = 0; i < obj.childCount; i++) {
			// Inactive children are skipped along with their whole subtree.
			if (obj.GetChild(i).gameObject.activeSelf) {
				Print(obj.GetChild(i), depth + 1);
			}
		}
	}
	#endregion// COMMANDS

	#region SCENES
	static void BuildMainScene (Camera cam, GameObject curtain, GameObject levelPrefab)
	{
		MainSceneHandler main = Root<MainSceneHandler>("MainScene", cam, curtain);
		main.title = Sprite("Title", main.transform, "title");
		scrollPage = Add<tk2dUIScrollPage>("ScrollPage", main.transform);
		// 4 x 5 gives 20 level slots per page.
		scrollPage.packageWidth = 4;
		scrollPage.packageHeight = 5;
		scrollPage.levelPrefab = levelPrefab;
		// Invalidate casts the listener to IScrollPage and IScrollLevel, so the handler set here
		// must implement both.
		scrollPage.listener = main;
		main.scrollPage = scrollPage;
		main.blockWords = board;
		main.botBarLayoutSizer = Add<tk2dUILayoutContainerSizer>("BottomBar", main.transform);
		main.botBarElements = BottomBar(main.botBarLayoutSizer.transform, "Sound", "Reset", "Rate", "Mission");
		// Index 0 is Sound, the first name passed to BottomBar.
		main.soundImg = main.botBarElements[0].GetComponent<tk2dSprite>();
		main.bannerAnchor = Anchor(main.transform, cam);
	}

	static void BuildPlayScene (Camera cam, GameObject curtain)
	{
		PlaySceneHandler play = Root<PlaySceneHandler>("PlayScene", cam, curtain);
		board = Add<BlockWords>("Board", play.transform);
		board.playSceneHandler = play;
		board.clueLabel = Label("Clue", play.transform);
		play.blockWords = board;
		play.tutorialMessage = Add<TutorialMessage>("Tutorial", play.transform);
		play.tutorialMessage.messageLabel = play.tutorialMessage.gameObject.AddComponent<TextMesh>();
		play.botBarLayoutSizer = Add<tk2dUILayoutContainerSizer>("BottomBar", play.transform);
		// Index 3 is Hint; the icon, count label and progress bar below hang under that button.
		play.botBarElements = BottomBar(play.botBarLayoutSizer.transform, "Back", "Restart", "Words", "Hint", "Share");
		play.hintIcon = Sprite("HintIcon", play.botBarElements[3], "icon_bulb").transform;
		play.hintCountLabel = Label("HintCount", play.botBarElements[3]);
		play.hintTimeProgressBar = Add<tk2dTiledSprite>("HintProgress", play.botBarElements[3]);
		play.hintTimeProgressBar.dimensions = new Vector2(12, 6);
		play.bannerShare = Banner("BannerShare", play.transform, "Share for 5 free hints!");
		play.bannerFacebook = Banner("BannerFacebook", play.transform, "Visit our page for 5 free hints!");
		play.bannerUnityAds = Banner("BannerUnityAds", play.transform, "Watch a video for a free hint!");
		play.bannerUnityAdsToShare = Banner("BannerUnityAdsToShare", play.transform, "No video now: share for help!");
		// The screenshot camera gets its own Camera on the same object.
		play.renderTextureCamera = Add<RenderTextureCamera>("ScreenshotCamera", play.transform);
		play.renderTextureCamera.gameObject.AddComponent<Camera>();
		play.bannerAnchor = Anchor(play.transform, cam);
	}

	static void BuildMissionScene (Camera cam, GameObject curtain, GameObject missionPrefab)
	{
		MissionSceneHandler mission = Root<MissionSceneHandler>("MissionScene", cam, curtain);
		mission.container = Make("Container", mission.transform).transform;
		mission.missionItem = missionPrefab;
		mission.totalProgress = Make("TotalProgress", mission.transform);
		Label("Progress", mission.totalProgress.transform);
	}

	static void BuildPopups (Camera cam, GameObject curtain)
	{
		AlertPopupHandler alert = Root<AlertPopupHandler>("AlertPopup", cam, curtain);
		alert.titleLabel = Label("Title", alert.transform);
		alert.descriptionLabel = Label("Description", alert.transform);
		alert.okBtnLabels = new TextMesh[] { Label("OkBtn", alert.transform) };
		alert.cancelBtnLabels = new TextMesh[] { Label("CancelBtn", alert.transform) };

		AnswerListPopupHandler answerList = Root<AnswerListPopupHandler>("AnswerListPopup", cam, curtain);
		answerList.answerLabel = Label("Answers", answerList.transform);

		HintPopupHandler hint = Root<HintPopupHandler>("HintPopup", cam, curtain);
		hint.wordLabel = Label("Word", hint.transform);
	}

	static GameObject BuildLevelButton (Transform prefabs)
	{
		// Templates sit under the inactive Prefabs object, so they stay out of Tap; instances are
		// made from them.
		LevelHandler level = Add<LevelHandler>("Level", prefabs);
		// LevelHandler.SetColliderState looks for this collider on the button's own object.
		level.gameObject.AddComponent<Collider>();
		level.button = level.gameObject.AddComponent<tk2dSprite>();
		level.button.spriteName = "level_button";
		level.shadow = Sprite("Shadow", level.transform, "level_open");
		level.numberLabel = Label("Number", level.transform);
		level.outline = Sprite("Outline", level.transform, "level_outline").gameObject;
		return level.gameObject;
	}

	static GameObject BuildMissionItem (Transform prefabs)
	{
		MissionItem item = Add<MissionItem>("MissionItem", prefabs);
		item.gameObject.AddComponent<Collider>();
		item.titleLabel = Label("Title", item.transform);
		item.wordsLabel = Label("Words", item.transform);
		item.rewardLabel = Label("Reward", item.transform);
		return item.gameObject;
	}
	#endregion// SCENES

	#region BUILDING BLOCKS
	static GameObject Make (string name, Transform parent, bool active = true)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(active);
		obj.transform.parent = parent;
		return obj;
	}

	static T Add<T> (string name, Transform parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A scene's or popup's root, hidden until the game opens it, with its private camera and
	/// curtain fields filled as the inspector does.
	/// </summary>
	static T Root<T> (string name, Camera cam, GameObject curtain) where T : Component, new()
	{
		T handler = Make(name, null, false).AddComponent<T>();
		// T itself must declare non-public instance fields named exactly "cam" and "curtain".
		// Otherwise GetField returns null and SetValue throws.
		typeof(T).GetField("cam", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(handler, cam);
		typeof(T).GetField("curtain", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(handler, curtain);
		return handler;
	}

	static TextMesh Label (string name, Transform parent)
	{
		return Add<TextMesh>(name, parent);
	}

	static tk2dSprite Sprite (string name, Transform parent, string spriteName)
	{
		tk2dSprite sprite = Add<tk2dSprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	static GameObject Banner (string name, Transform parent, string text)
	{
		TextMesh label = Label(name, parent);
		label.text = text;
		// Banners start hidden.
		label.gameObject.SetActive(false);
		return label.gameObject;
	}

	static BannerAnchor Anchor (Transform parent, Camera cam)
	{
		BannerAnchor anchor = Add<BannerAnchor>("AdBanner", parent);
		anchor.cam = cam;
		return anchor;
	}

	/// <summary>
	/// The bottom bar's buttons, each an icon with the `align` child that the handlers move.
	/// </summary>
	static Transform[] BottomBar (Transform bar, params string[] names)
	{
		return names.Select(name => {
			// The icon name is the lowercased button name, e.g. "Sound" becomes "icon_sound".
			Transform element = Sprite(name, bar, "icon_" + name.ToLower()).transform;
			Make("align", element);
			return element;
		}).ToArray();
	}
	#endregion// BUILDING BLOCKS
}
