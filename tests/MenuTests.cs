/*
 * Drives the game with GameRun command strings and reads each object's text description through
 * Shown, which is null when the object is absent; Restart starts a new run over the saved state.
 * The tests check which scene opens first, how the level menu pages, colours and locks its
 * buttons, and that only unlocked levels start play.
 */
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstLaunchPlaysLevel1AndALaterStartStaysOnTheMenu ()
	{
		GameRun game = GameRun.New();
		Assert.Contains("\"ANIMAL\"", game.Shown("PlayScene"));

		// Only the first launch goes straight into play; a second start over the saved state opens
		// the menu.
		GameRun again = game.Restart();
		Assert.NotNull(again.Shown("MainScene"));
		Assert.Null(again.Shown("PlayScene"));
	}

	[Fact]
	public void MenuPagesNumberColourAndLockTheLevels ()
	{
		GameRun game = GameRun.New();
		game.Do("tap PlayScene OnClickBack");
		Assert.Contains("Level1 [level_button] #ED4D60FF collider on", game.Shown("Level1"));
		Assert.Contains("\"1\"", game.Shown("Level1"));
		Assert.Contains("Outline", game.Shown("Level1"));
		// With nothing cleared, Level2 is locked and its collider is off so it takes no tap, while
		// the current level carries the Outline.
		Assert.Contains("[level_lock]", game.Shown("Level2"));
		Assert.Contains("collider off", game.Shown("Level2"));
		Assert.Null(game.Shown("Page1"));

		game.Do("page 1");
		Assert.Contains("[title] #BE70CFFF", game.Shown("Title"));
		Assert.Contains("Level21 [level_button] #BE70CFFF", game.Shown("Level21"));
		Assert.Contains("\"21\"", game.Shown("Level21"));
		Assert.Null(game.Shown("Level22"));
		Assert.Null(game.Shown("Page2"));

		// Index 20 is the 21st level, so after the restart the menu must open on the second page,
		// with that page's colour and the outline on Level21.
		game.Data.gameData.record.currentLevelIndex = 20;
		game.Data.gameData.SaveContext();
		GameRun again = game.Restart();
		Assert.Contains("Outline", again.Shown("Level21"));
		Assert.Contains("[title] #BE70CFFF", again.Shown("Title"));

		// Past the eighth page the buttons wrap through the eight colours, as the title does.
		dynamic levels = again.Data.levelDatas;
		// Page 1 starts at Level21, so page 8 starts at 8 × 20 + 1 = Level161; 161 entries, copied
		// from the existing levels in a cycle, are just enough to reach it.
		System.Array more = System.Array.CreateInstance(levels.GetType().GetElementType(), 161);
		for (int i = 0; i < more.Length; i++) {
			more.SetValue(levels[i % levels.Length], i);
		}
		again.Data.levelDatas = (dynamic) more;
		again.Do("tap MainScene OnClickMission", "tap MissionScene Back", "page 8");
		Assert.Contains("Level161 [level_button] #ED4D60FF", again.Shown("Level161"));
	}

	[Fact]
	public void TapPlaysAnOpenLevelAndNotALockedOne ()
	{
		GameRun game = GameRun.New();
		game.Do("tap PlayScene OnClickBack");
		Assert.Contains("Level2 takes no tap", game.Do("tap Level2 OnClick"));
		Assert.NotNull(game.Shown("MainScene"));

		game.Do("tap Level1 OnClick");
		Assert.Contains("\"ANIMAL\"", game.Shown("Clue"));
	}
}
