namespace Data {
	/// <summary>
	/// The whole level file.
	/// </summary>
	public class Root {
		public GameData gameData;
		public LevelDatas[] levelDatas;
	}
}
