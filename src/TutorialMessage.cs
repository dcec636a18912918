using UnityEngine;

/// <summary>
/// A how-to line on the first levels; hidden on the others.
/// </summary>
public class TutorialMessage : MonoBehaviour {

	public TextMesh messageLabel;

	private string[] messages = {
		"Drag across the blocks to spell a word.",
		"Stuck? Tap the hint to see a word."
	};

	public void UpdateUI (int levelIndex)
	{
		bool show = levelIndex < messages.Length;
		gameObject.SetActive(show);
		if (show) {
			messageLabel.text = messages[levelIndex];
		}
	}
}
