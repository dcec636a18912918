namespace Data {
	/// <summary>
	/// The player's progress on one level.
	/// </summary>
	public class LevelRecord {
		public bool didClear;
		public bool isUnlock;
	}
}
