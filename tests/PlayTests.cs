/*
 * Plays level 1 through drag commands that name board block indices, and checks the answer list,
 * the hint counter and its timed refill, the free-hint banners offered at zero hints, sharing, and
 * the idle hint animation. Hint counts are read from the HintCount text and changed directly
 * through Wallet and BMRegenTimer calls, which let a test shift a timer instead of waiting.
 */
using Xunit;

public class PlayTests {
	[Fact]
	public void DraggingEachAnswerClearsTheLevelAndStartsTheNext ()
	{
		GameRun game = GameRun.New();
		string board = game.Shown("Board");
		Assert.Contains("Block0 \"C\"", board);
		Assert.Contains("Block8 \"G\"", board);
		Assert.Contains("\"ANIMAL\"", game.Shown("Clue"));

		// None of these paths is accepted, so the board text must stay exactly as it was; 2 1 0 is
		// the accepted 0 1 2 path run backwards, so direction matters.
		game.Do("drag 2 1 0", "drag 6 7 3", "drag 0 1 4 5");
		Assert.Equal(board, game.Shown("Board"));

		// The found word's blocks leave the board, while blocks of other answers, such as Block3,
		// stay.
		game.Do("drag 0 1 2");
		Assert.DoesNotContain("Block0", game.Shown("Board"));
		Assert.Contains("Block3", game.Shown("Board"));

		// After the last answer, the one-second wait lets the next level load; on the menu, level
		// 1 then shows as cleared and Level2 opens with the outline.
		game.Do("drag 5 4 3", "drag 6 7 8", "wait 1");
		Assert.Contains("\"COLOR\"", game.Shown("Clue"));
		game.Do("tap PlayScene OnClickBack");
		Assert.Contains("[level_clear]", game.Shown("Level1"));
		Assert.Contains("collider on", game.Shown("Level2"));
		Assert.Contains("Outline", game.Shown("Level2"));
	}

	[Fact]
	public void AnswerListColoursTheFoundAnswers ()
	{
		GameRun game = GameRun.New();
		game.Do("drag 5 4 3", "tap PlayScene OnClickWords");
		// Answers are listed one per line, and only the found DOG carries the colour tag.
		Assert.Contains("\"CAT\\n<color=#31D1B1>DOG</color>\\nPIG\"", game.Shown("Answers"));
	}

	[Fact]
	public void RestartRefillsTheBoardAndBackReturnsToTheMenu ()
	{
		GameRun game = GameRun.New();
		// Restart refills the board and forgets found words, so no colour tag is left in the
		// answer list.
		game.Do("drag 0 1 2", "tap PlayScene OnClickRestart", "wait 1");
		Assert.Contains("Block0 \"C\"", game.Shown("Board"));
		game.Do("tap PlayScene OnClickWords");
		Assert.DoesNotContain("<color", game.Shown("Answers"));

		// Leaving mid-level reports an end-of-stage analytics event with both flags false.
		Assert.Contains("[analytics] endStageEvent False False", game.Do("tap AnswerListPopup OnClickOkBtn", "tap PlayScene OnClickBack"));
		Assert.NotNull(game.Shown("MainScene"));
	}

	[Fact]
	public void HintRevealsALetterMoreForOneHintEach ()
	{
		GameRun game = GameRun.New();
		game.Do("tap PlayScene OnClickHint");
		Assert.Contains("\"CA_\"", game.Shown("Word"));
		game.Do("tap HintPopup OnClickOkBtn", "tap PlayScene OnClickHint");
		Assert.Contains("\"CAT\"", game.Shown("Word"));
		game.Do("tap HintPopup OnClickOkBtn");
		// Each hint reveals one more letter of the word and costs one hint, so two hints take the
		// count from 5 to 3.
		Assert.Contains("\"Hint:3\"", game.Shown("HintCount"));

		// The word is already fully shown, so another hint costs nothing and the count stays at 3.
		game.Do("tap PlayScene OnClickHint", "tap HintPopup OnClickOkBtn");
		Assert.Contains("\"Hint:3\"", game.Shown("HintCount"));
	}

	[Fact]
	public void HintsComeBackOverTimeAlsoWhileClosed ()
	{
		GameRun game = GameRun.New();
		game.Do("tap PlayScene OnClickHint", "tap HintPopup OnClickOkBtn");
		Assert.Contains("\"Hint:4\"", game.Shown("HintCount"));
		// Moving the hint timer back 180 seconds is enough for one hint to come back, from 4 to 5,
		// at the next update.
		game.Call("BMRegenTimer", "AddSeconds", "hint", -180);
		game.Do("wait 0.1");
		Assert.Contains("\"Hint:5\"", game.Shown("HintCount"));

		game.Call("PriveLio.Wallet", "Use", "hint", 2);
		game.Do("tap PlayScene OnClickHint", "tap HintPopup OnClickOkBtn");
		// Three hints are short here, 5 − 2 − 1; moving the timer 400 seconds back before the
		// restart must restore two of them although the game was not running, while the timer
		// keeps counting for the third.
		game.Call("BMRegenTimer", "AddSeconds", "hint", -400);
		GameRun again = game.Restart();
		again.Do("tap Level1 OnClick", "wait 0.1");
		Assert.Contains("\"Hint:4\"", again.Shown("HintCount"));
		// The range allows for a one-second tick between the restart and this read.
		Assert.InRange((int) again.Call("BMRegenTimer", "GetRemainSeconds", "hint"), 40, 41);

		again.Call("BMRegenTimer", "AddSeconds", "hint", -400);
		again.Do("wait 0.1");
		Assert.Contains("\"Hint:5\"", again.Shown("HintCount"));
		// Once hints are full again, the timer key is removed.
		Assert.False((bool) again.Call("BMRegenTimer", "HasKey", "hint"));
	}

	[Fact]
	public void FreeHintsAtZeroComeFromShareThenPageThenVideo ()
	{
		GameRun game = GameRun.New();
		// With no hints left, restarting the level offers a banner: first a share that refills to
		// 5 and is not offered again, then a page link that refills to 5, then, after tapping
		// Hint, a video banner.
		game.Call("PriveLio.Wallet", "Use", "hint", 5);
		game.Do("tap PlayScene OnClickRestart", "wait 1");
		Assert.NotNull(game.Shown("BannerShare"));
		game.Do("tap PlayScene OnClickBannerShareBtn");
		Assert.Contains("\"Hint:5\"", game.Shown("HintCount"));
		Assert.Null(game.Shown("BannerShare"));

		game.Call("PriveLio.Wallet", "Use", "hint", 5);
		game.Do("tap PlayScene OnClickRestart", "wait 1");
		Assert.Null(game.Shown("BannerShare"));
		Assert.Contains("[url]", game.Do("tap PlayScene OnClickBannerFacebookBtn"));
		Assert.Contains("\"Hint:5\"", game.Shown("HintCount"));

		game.Call("PriveLio.Wallet", "Use", "hint", 5);
		game.Do("tap PlayScene OnClickRestart", "wait 1", "tap PlayScene OnClickHint");
		Assert.Null(game.Shown("BannerFacebook"));
		Assert.NotNull(game.Shown("BannerUnityAds"));
		// A skipped video gives nothing; only a finished one adds a single hint.
		game.Set("UnityEngine.Advertisements.Advertisement", "result", "Skipped");
		game.Do("tap PlayScene OnClickBannerUnityAds");
		Assert.Equal(0, (int) game.Call("PriveLio.Wallet", "GetItemCount", "hint"));
		game.Set("UnityEngine.Advertisements.Advertisement", "result", "Finished");
		game.Do("tap PlayScene OnClickHint", "tap PlayScene OnClickBannerUnityAds");
		Assert.Contains("\"Hint:1\"", game.Shown("HintCount"));

		game.Call("PriveLio.Wallet", "Use", "hint", 1);
		// With no video ready, the video banner is hidden, and its share fallback opens sharing
		// without adding a hint.
		game.Set("UnityEngine.Advertisements.Advertisement", "ready", false);
		game.Do("tap PlayScene OnClickHint");
		Assert.Null(game.Shown("BannerUnityAds"));
		Assert.Contains("[share]", game.Do("tap PlayScene OnClickBannerUnityAdsToShareBtn"));
		Assert.Equal(0, (int) game.Call("PriveLio.Wallet", "GetItemCount", "hint"));
	}

	[Fact]
	public void ShareSendsSubjectTextLinkAndAnOpaqueScreenshot ()
	{
		GameRun game = GameRun.New();
		string share = game.Do("tap PlayScene OnClickShare");
		// The shared text carries a subject, the message and a store link, and the attached
		// screenshot must be 320 by 480 and opaque.
		Assert.Contains("[share] I’m stuck on a ", share);
		Assert.Contains("help me solve this puzzle?\\nDownload ", share);
		Assert.Contains(" https://store.example/apps/", share);
		Assert.Contains(" | 320x480 opaque", share);
	}

	[Fact]
	public void HintIconJumpsAfterTenSecondsWithoutATap ()
	{
		GameRun game = GameRun.New();
		// USER_HESITATION times how long the player stays idle and any tap restarts it, so 10
		// seconds followed by a tap shows no tween, while 10 seconds with no tap makes the hint
		// icon tween at the next update.
		game.Call("BMRegenTimer", "AddSeconds", "USER_HESITATION", -10);
		Assert.DoesNotContain("[tween]", game.Do("tap PlayScene OnClickWords"));
		game.Call("BMRegenTimer", "AddSeconds", "USER_HESITATION", -10);
		Assert.Contains("[tween] ", game.Do("wait 0.1"));
	}
}
