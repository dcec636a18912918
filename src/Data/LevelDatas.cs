using UnityEngine;

namespace Data {
	/// <summary>
	/// One level of the level file: a width x height board whose letters, row by row, are words
	/// (' ' where no block stands), the clue, and the answers with the cell of each one's first
	/// letter. Its record, kept in PlayerPrefs under key, is whether it is cleared and unlocked.
	/// </summary>
	public class LevelDatas {
		public int index;
		public string clue;
		public int width;
		public int height;
		public char[] words;
		public string[] answers;
		public int[] answerBeginIndices;
		public string key;

		const int CLEAR_FLAG = 1;
		const int UNLOCK_FLAG = 2;
		private LevelRecord levelRecord;

		public LevelRecord record {
			get {
				if (levelRecord == null) {
					int flags = PlayerPrefs.GetInt(key, 0);
					levelRecord = new LevelRecord();
					levelRecord.didClear = (flags & CLEAR_FLAG) != 0;
					levelRecord.isUnlock = (flags & UNLOCK_FLAG) != 0;
				}
				return levelRecord;
			}
		}

		public void SaveContext ()
		{
			PlayerPrefs.SetInt(key, (record.didClear ? CLEAR_FLAG : 0) | (record.isUnlock ? UNLOCK_FLAG : 0));
			PlayerPrefs.Save();
		}
	}
}
