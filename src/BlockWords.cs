using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The board of the play scene: a level's letter blocks, width x height, cells numbered row by row
/// from 0. A drag along side-by-side blocks that spells an answer not yet found takes them off;
/// the last answer clears the level and starts the next.
/// </summary>
public class BlockWords : MonoBehaviour {

	#region CLASSES
	/// <summary>
	/// The level being played.
	/// </summary>
	public class Level
	{
		public int index;
		public string clue;
		public string[] answers;
	}
	#endregion// CLASSES

	#region VARIABLES
	const string LAST_PLAYED_KEY = "lastPlayed";
	const string HINT_KEY = "hint";
	const float BLOCK_GAP = 5f;

	public PlaySceneHandler playSceneHandler;
	public TextMesh clueLabel;

	private Level currentLevel;
	private List<int> answerIndices = new List<int>();
	private Dictionary<int, GameObject> blocks = new Dictionary<int, GameObject>();
	private char[] letters;
	private int width;

	public Level CurrentLevel {
		get { return currentLevel; }
	}

	/// <summary>
	/// Indices of the answers found, in the order found.
	/// </summary>
	public List<int> AnswerIndices {
		get { return answerIndices; }
	}
	#endregion// VARIABLES

	#region PUBLIC INTERFACE
	public void NewGame (int levelIndex)
	{
		Data.Root root = DataContainer<Data.Root>.Data;
		Data.LevelDatas data = root.levelDatas[levelIndex];
		currentLevel = new Level { index = levelIndex, clue = data.clue, answers = data.answers };
		letters = data.words;
		width = data.width;
		LayoutBlocks(data.height);
		clueLabel.text = data.clue;
		answerIndices.Clear();

		root.gameData.record.currentLevelIndex = levelIndex;
		root.gameData.SaveContext();
		PlayerPrefs.SetInt(LAST_PLAYED_KEY, levelIndex);
		PlayerPrefs.Save();

		playSceneHandler.OnNewGame();
		UpdateHints();
	}

	public IEnumerator NewGameWithTransition (int levelIndex)
	{
		yield return new WaitForSeconds(Scene.SceneChangeTime);
		NewGame(levelIndex);
	}

	/// <summary>
	/// Takes the cells a drag passed over, in order.
	/// </summary>
	public void OnDragBlocks (int[] cells)
	{
		string word = ReadWord(cells);
		int answer = Enumerable.Range(0, currentLevel.answers.Length).FirstOrDefault(i => currentLevel.answers[i] == word && !answerIndices.Contains(i), -1);
		if (answer < 0) {
			return;
		}

		answerIndices.Add(answer);
		foreach (int cell in cells) {
			Object.Destroy(blocks[cell]);
			blocks.Remove(cell);
		}

		if (answerIndices.Count == currentLevel.answers.Length) {
			ClearLevel();
		}
	}

	public void ShowHintPopup ()
	{
		int answer = Enumerable.Range(0, currentLevel.answers.Length).First(i => !answerIndices.Contains(i));
		Scene.ShowPopup("HintPopup", currentLevel.answers[answer], didUseHint => {
			if (!(bool) didUseHint) {
				return;
			}
			PriveLio.Wallet.Use(HINT_KEY, 1);
			if (!BMRegenTimer.HasKey(HINT_KEY)) {
				BMRegenTimer.Add(HINT_KEY);
			}
			UpdateHints();
		});
	}
	#endregion// PUBLIC INTERFACE

	#region PRIVATE FUNCTIONS
	void LayoutBlocks (int height)
	{
		foreach (GameObject block in blocks.Values) {
			Object.Destroy(block);
		}
		blocks.Clear();

		for (int cell = 0; cell < width * height; cell++) {
			if (letters[cell] == ' ') {
				continue;
			}
			GameObject block = new GameObject("Block" + cell);
			block.transform.parent = transform;
			block.transform.localPosition = new Vector3((cell % width) * BLOCK_GAP, -(cell / width) * BLOCK_GAP, 0);
			block.AddComponent<TextMesh>().text = letters[cell].ToString();
			blocks.Add(cell, block);
		}
	}

	/// <summary>
	/// The letters along the cells, or null unless each cell holds a block, none is passed twice,
	/// and each is a side-by-side neighbour of the one before.
	/// </summary>
	string ReadWord (int[] cells)
	{
		if (cells.Length == 0 || cells.Distinct().Count() != cells.Length) {
			return null;
		}
		string word = string.Empty;
		for (int i = 0; i < cells.Length; i++) {
			if (!blocks.ContainsKey(cells[i]) || (i > 0 && !IsNeighbour(cells[i - 1], cells[i]))) {
				return null;
			}
			word += letters[cells[i]];
		}
		return word;
	}

	/// <summary>
	/// Shows the hint count, and offers free hints when none is left.
	/// </summary>
	void UpdateHints ()
	{
		playSceneHandler.UpdateHintLabelTextInstantly();
		if (PriveLio.Wallet.GetItemCount(HINT_KEY) <= 0) {
			playSceneHandler.StartCoroutine(playSceneHandler.coCheckFreeHint());
		}
	}

	bool IsNeighbour (int a, int b)
	{
		return System.Math.Abs(a % width - b % width) + System.Math.Abs(a / width - b / width) == 1;
	}

	void ClearLevel ()
	{
		Data.LevelDatas[] levels = DataContainer<Data.Root>.Data.levelDatas;
		int index = currentLevel.index;
		levels[index].record.didClear = true;
		levels[index].SaveContext();

		if (index + 1 < levels.Length) {
			levels[index + 1].record.isUnlock = true;
			levels[index + 1].SaveContext();
			StartCoroutine(NewGameWithTransition(index + 1));
		} else {
			Scene.Back();
		}
	}
	#endregion// PRIVATE FUNCTIONS
}
