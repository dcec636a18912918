/*
 * Covers menu behaviour that persists or asks first: the sound toggle across restarts, progress
 * reset, rating and quitting behind confirm dialogs, and popup and scene navigation through calls
 * on Scene. OnMenu starts a run and backs out of the first level, since a new game opens in play.
 */
using System;
using Xunit;

public class SceneTests {
	static GameRun OnMenu ()
	{
		GameRun game = GameRun.New();
		game.Do("tap PlayScene OnClickBack");
		return game;
	}

	[Fact]
	public void SoundToggleIsKeptAcrossRestarts ()
	{
		GameRun game = OnMenu();
		// Turning sound off plays no click; turning it back on after the restart plays the button
		// sound.
		Assert.DoesNotContain("[sound]", game.Do("tap MainScene OnClickSound"));
		Assert.Contains("[icon_sound_off]", game.Shown("Sound"));

		GameRun again = game.Restart();
		Assert.Contains("[icon_sound_off]", again.Shown("Sound"));
		Assert.Contains("[sound] button", again.Do("tap MainScene OnClickSound"));
		Assert.Contains("[icon_sound_on]", again.Shown("Sound"));
	}

	[Fact]
	public void ResetClearsProgressOnlyOnOk ()
	{
		GameRun game = GameRun.New();
		game.ClearLevel1();
		game.Do("tap PlayScene OnClickBack", "tap MainScene OnClickReset");
		Assert.Contains("\"Do you want to reset your game progress?\"", game.Shown("AlertPopup"));

		// Cancel and the back key both close the alert without resetting, so Level1 stays cleared
		// and Level2 stays open.
		game.Do("tap AlertPopup OnClickCancelBtn", "tap MainScene OnClickReset", "back");
		Assert.Null(game.Shown("AlertPopup"));
		Assert.Contains("[level_clear]", game.Shown("Level1"));
		Assert.Contains("collider on", game.Shown("Level2"));

		// Only OK resets: Level1 returns to open with the outline, Level2 locks again, and the
		// saved level index goes back to 0.
		game.Do("tap MainScene OnClickReset", "tap AlertPopup OnClickOkBtn");
		Assert.Contains("[level_open]", game.Shown("Level1"));
		Assert.Contains("Outline", game.Shown("Level1"));
		Assert.Contains("collider off", game.Shown("Level2"));
		Assert.Equal(0, (int) game.Data.gameData.record.currentLevelIndex);
	}

	[Fact]
	public void RateOpensTheStoreOnlyOnOk ()
	{
		GameRun game = OnMenu();
		game.Do("tap MainScene OnClickRate");
		Assert.Contains("OkBtn \"Rate it\"", game.Shown("AlertPopup"));
		Assert.DoesNotContain("[store]", game.Do("tap AlertPopup OnClickCancelBtn"));
		Assert.Contains("[store]", game.Do("tap MainScene OnClickRate", "tap AlertPopup OnClickOkBtn"));
	}

	[Fact]
	public void BackKeyOnTheMenuAsksBeforeQuitting ()
	{
		GameRun game = OnMenu();
		// On the menu the back key opens an exit alert; answering no keeps the menu, and yes
		// quits.
		Assert.Contains("[alert] Exit", game.Do("back"));
		Assert.DoesNotContain("[app] quit", game.Do("no"));
		Assert.NotNull(game.Shown("MainScene"));
		Assert.Contains("[app] quit", game.Do("back", "yes"));
	}

	[Fact]
	public void PopupResultReachesItsCallerAndBackReturnsWithItsParam ()
	{
		GameRun game = OnMenu();
		object result = null;
		// The popup hands the tapped button's result, here ok, to the callback passed in with it.
		game.Call("Scene", "ShowPopup", "AlertPopup", "rate", (Action<object>) (r => result = r));
		game.Do("tap AlertPopup OnClickOkBtn");
		Assert.Equal("ok", result);

		// Scene changes stack, so Back leaves MissionScene for the PlayScene opened with parameter
		// 3, whose clue is DEBUG, and a second Back returns to the menu.
		game.Call("Scene", "ChangeTo", "PlayScene", 3);
		game.Call("Scene", "ChangeTo", "MissionScene", null);
		game.Call("Scene", "Back");
		Assert.Contains("\"DEBUG\"", game.Shown("Clue"));
		game.Call("Scene", "Back");
		Assert.NotNull(game.Shown("MainScene"));
	}
}
