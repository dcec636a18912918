namespace Data {
	/// <summary>
	/// The player's place in the game.
	/// </summary>
	public class GameRecord {
		public int currentLevelIndex;
	}
}
