/*
 * Tests the game's data: the shipped levels must fit their grids, DataBuilder must give back every
 * field it writes, and saved progress must survive a restart through GameRun. Spells backs the
 * first test with a backtracking search that follows a word from its start cell through
 * neighbouring cells.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class DataTests {
	[Fact]
	public void ShippedLevelsLoadWithEachAnswerAlongNeighbouringCells ()
	{
		Data.LevelDatas[] levels = DataContainer<Data.Root>.Data.levelDatas;
		Assert.True(levels.Length >= 21);
		foreach (Data.LevelDatas level in levels) {
			// The letters of all answers, sorted, must equal the grid's non-space cells, sorted,
			// so the answers together hold the same letters, counted, as the grid.
			Assert.Equal(string.Concat(level.answers.SelectMany(a => a).OrderBy(c => c)), string.Concat(level.words.Where(c => c != ' ').OrderBy(c => c)));
			for (int i = 0; i < level.answers.Length; i++) {
				Assert.True(Spells(level, level.answers[i], level.answerBeginIndices[i], new HashSet<int>()), level.answers[i]);
			}
		}
	}

	static bool Spells (Data.LevelDatas level, string word, int cell, HashSet<int> used)
	{
		if (word.Length == 0) {
			return true;
		}
		// Fails off the grid, on a wrong letter, or on a cell this word already passes through,
		// which used.Add reports by returning false.
		if (cell < 0 || cell >= level.words.Length || level.words[cell] != word[0] || !used.Add(cell)) {
			return false;
		}
		int x = cell % level.width;
		// Up, down, left, right; left and right become -1 at a row edge so a step cannot wrap to
		// the next row, and -1 or an index past the end fails the bounds check. With width 3, cell
		// 5 gives {2, 8, 4, -1}.
		int[] next = { cell - level.width, cell + level.width, x > 0 ? cell - 1 : -1, x < level.width - 1 ? cell + 1 : -1 };
		// When this cell matched the last letter, the word is spelled and no neighbour is tried.
		bool found = word.Length == 1 || next.Any(n => Spells(level, word.Substring(1), n, used));
		// Frees the cell so other branches of the search can pass through it.
		used.Remove(cell);
		return found;
	}

	[Fact]
	public void DataBuilderKeepsEveryField ()
	{
		Data.Root root = new Data.Root {
			gameData = new Data.GameData { dataString = "s", dataInt = 7, key = "game" },
			levelDatas = new[] { new Data.LevelDatas { index = 3, clue = "PAIR", width = 2, height = 1, words = new[] { 'A', 'B' }, answers = new[] { "AB", "B" }, answerBeginIndices = new[] { 0, 1 }, key = "level_3" } }
		};
		MemoryStream stream = new MemoryStream();
		new DataBuilder().Serialize(stream, root);
		// Rewinds so Deserialize reads from the start.
		stream.Position = 0;
		Data.Root read = (Data.Root) new DataBuilder().Deserialize(stream, null, typeof(Data.Root));

		Assert.Equal(new object[] { "s", 7, "game" }, new object[] { read.gameData.dataString, read.gameData.dataInt, read.gameData.key });
		Data.LevelDatas level = Assert.Single(read.levelDatas);
		Assert.Equal(new object[] { 3, "PAIR", 2, 1, "level_3" }, new object[] { level.index, level.clue, level.width, level.height, level.key });
		Assert.Equal(root.levelDatas[0].words, level.words);
		Assert.Equal(root.levelDatas[0].answers, level.answers);
		Assert.Equal(root.levelDatas[0].answerBeginIndices, level.answerBeginIndices);
	}

	[Fact]
	public void SavedProgressIsReadBackAfterThePrefsReload ()
	{
		GameRun game = GameRun.New();
		game.Data.gameData.record.currentLevelIndex = 4;
		game.Data.gameData.SaveContext();
		game.Data.levelDatas[2].record.didClear = true;
		game.Data.levelDatas[2].SaveContext();

		// Restart writes the prefs file, then loads the game anew, so these values come back from
		// that file.
		GameRun again = game.Restart();
		Assert.Equal(4, (int) again.Data.gameData.record.currentLevelIndex);
		Assert.True((bool) again.Data.levelDatas[2].record.didClear);
		Assert.False((bool) again.Data.levelDatas[2].record.isUnlock);
		Assert.False((bool) again.Data.levelDatas[3].record.didClear);
	}
}
