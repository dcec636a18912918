/*
 * Lists a level's answers one per line and tints the solved ones. OnEnterPopup expects an object
 * array with the level at index 0 and a List<int> of solved answer indices at index 1, which is
 * the shape the play scene builds.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnswerListPopupHandler : MonoBehaviour, IHandlerBase, IPopupWnd {

	#region VARIABLES
	[SerializeField]
	private Camera cam = null;
	[SerializeField]
	private GameObject curtain = null;

	public TextMesh answerLabel;
	#endregion// VARIABLES

	#region IPopupWnd
	public void DoDataExchange ()
	{
	}

	public void OnEnterPopup (object param = null)
	{
		InitData(param);
	}

	public void OnLeavePopup ()
	{
	}
	#endregion// IPopupWnd

	#region Listener
	void OnClickOkBtn ()
	{
		Scene.ClosePopup();
	}
	#endregion// Listener

	#region PRIVATE FUNCTIONS
	void InitData (object _data)
	{
		object[] param = (object[]) _data;

		BlockWords.Level answerInfo = (BlockWords.Level) param[0];
		// Works on a new list copied from the caller's list.
		List<int> solvedIndices = new List<int>( (List<int>) param[1]);
		answerLabel.text = GetAnswerLabelText(answerInfo.answers, solvedIndices);
	}

	string GetAnswerLabelText (string[] _answers, List<int> _solvedAnswerIndices)
	{
		string text = string.Empty;
		// For answers {"PIG","DOG"} with index 1 solved, the result is
		// "PIG\n<color=#31D1B1>DOG</color>". No newline follows the last word.
		for (int i = 0; i < _answers.Length; i++) {
			string word = string.Empty;

			if (_solvedAnswerIndices.Contains(i)) {
				word = string.Format("<color=#31D1B1>{0}</color>", _answers[i]);
			} else {
				word = _answers[i];
			}

			text += word;
			if (i < _answers.Length - 1) {
				text += "\n";
			}
		}
		return text;
	}
	#endregion
}
