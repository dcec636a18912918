using UnityEngine;
using System.Linq;

/// <summary>
/// One mission of the mission list: its title in its colour, its words, found ones marked, and its
/// reward. A word is found once a cleared level holds it among its answers. When all are found, a
/// tap does the mission: it gains the reward in hints and is kept done in PlayerPrefs.
/// </summary>
public class MissionItem : MonoBehaviour {

	#region VARIABLES
	const string KEY_PREFIX = "mission_";

	public TextMesh titleLabel;
	public TextMesh wordsLabel;
	public TextMesh rewardLabel;

	public event System.Action OnCompleteMission;

	private MissionData missionData;

	public bool DidAchieve {
		get { return PlayerPrefs.GetInt(KEY_PREFIX + missionData.title, 0) == 1; }
	}
	#endregion// VARIABLES

	#region PUBLIC INTERFACE
	public void SetData (MissionData data)
	{
		missionData = data;
		gameObject.name = "Mission" + (transform.parent.childCount - 1);
		titleLabel.text = data.title;
		titleLabel.color = data.color;
		rewardLabel.text = "+" + data.rewardCount;
		UpdateUI();
	}

	/// <summary>
	/// Shows the words again, the found ones coloured as the answer list colours found answers.
	/// </summary>
	public void UpdateUI ()
	{
		string[] words = missionData.answers.Select(word => IsFound(word) ? string.Format("<color=#31D1B1>{0}</color>", word) : word).ToArray();
		wordsLabel.text = string.Join(" ", words) + (DidAchieve ? " - done" : string.Empty);
	}
	#endregion// PUBLIC INTERFACE

	#region LISTENERS
	void OnClick ()
	{
		if (DidAchieve || !missionData.answers.All(IsFound)) {
			return;
		}

		BMSoundHelper.Play("button");
		PriveLio.Wallet.Gain("hint", missionData.rewardCount);
		PlayerPrefs.SetInt(KEY_PREFIX + missionData.title, 1);
		PlayerPrefs.Save();
		UpdateUI();

		if (OnCompleteMission != null) {
			OnCompleteMission();
		}
	}
	#endregion// LISTENERS

	#region PRIVATE FUNCTIONS
	bool IsFound (string word)
	{
		return DataContainer<Data.Root>.Data.levelDatas.Any(level => level.record.didClear && level.answers.Contains(word));
	}
	#endregion// PRIVATE FUNCTIONS
}
