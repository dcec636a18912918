/*
 * Checks the mission list against saved progress: the fifth mission's title, words and reward, the
 * completed count, and that a mission pays out only once all its words are found.
 */
using Xunit;

public class MissionTests {
	[Fact]
	public void MissionListShowsFiveMissionsAndGoesBack ()
	{
		GameRun game = GameRun.New();
		game.Do("tap PlayScene OnClickBack", "tap MainScene OnClickMission");
		Assert.Contains("\"SOLAR SYSTEM\" #FD7249FF", game.Shown("Mission4"));
		Assert.Contains("\"EARTH MERCURY SATURN JUPITER\"", game.Shown("Mission4"));
		Assert.Contains("\"+10\"", game.Shown("Mission4"));
		Assert.Contains("\"0 / 5\"", game.Shown("Progress"));

		game.Do("tap MissionScene Back");
		Assert.NotNull(game.Shown("MainScene"));
	}

	[Fact]
	public void MissionWithAllWordsFoundGivesItsRewardOnce ()
	{
		GameRun game = GameRun.New();
		game.Do("tap PlayScene OnClickBack", "tap MainScene OnClickMission", "tap MissionScene Back", "tap Level1 OnClick");
		game.ClearLevel1();
		game.Do("tap PlayScene OnClickBack", "tap MainScene OnClickMission");
		// Words already found in level 1 are coloured inside the mission's word list.
		Assert.Contains("\"<color=#31D1B1>PIG</color> <color=#31D1B1>DOG</color> <color=#31D1B1>CAT</color>\"", game.Shown("Mission0"));

		game.Do("tap Mission1 OnClick");
		Assert.Contains("\"0 / 5\"", game.Shown("Progress"));
		// Mission1 is still incomplete, so its tap changes nothing; Mission0 is tapped twice, yet
		// the count rises only once and the hint total stops at 7, and the restart shows the claim
		// was saved.
		game.Do("tap Mission0 OnClick", "tap Mission0 OnClick");
		Assert.Contains("\"1 / 5\"", game.Shown("Progress"));
		Assert.Equal(7, (int) game.Call("PriveLio.Wallet", "GetItemCount", "hint"));

		GameRun again = game.Restart();
		again.Do("tap MainScene OnClickMission");
		Assert.Contains("\"1 / 5\"", again.Shown("Progress"));
	}
}
