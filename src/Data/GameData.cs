using UnityEngine;

namespace Data {
	/// <summary>
	/// The game-wide entry of the level file. Its record, the player's progress, is not in the file:
	/// it is kept in PlayerPrefs under key.
	/// </summary>
	public class GameData {
		public string dataString;
		public int dataInt;
		public string key;

		private GameRecord gameRecord;

		public GameRecord record {
			get {
				if (gameRecord == null) {
					gameRecord = new GameRecord();
					gameRecord.currentLevelIndex = PlayerPrefs.GetInt(key, 0);
				}
				return gameRecord;
			}
		}

		public void SaveContext ()
		{
			PlayerPrefs.SetInt(key, record.currentLevelIndex);
			PlayerPrefs.Save();
		}
	}
}
