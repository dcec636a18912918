/*
 * Builds the mission list once in Awake and shows overall progress. GenerateMissions creates five
 * MissionData entries and instantiates one missionItem per entry under container. It also
 * subscribes to each item's OnCompleteMission event. OnEnterScene asks each item to refresh and
 * then recounts achieved missions into the "Progress" label, which is also recounted whenever an
 * item reports completion.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds one mission: a title, the words it needs, a display color and a reward count.
/// </summary>
public class MissionData
{
	public string title;
	public string[] answers;
	public Color32 color;
	public int rewardCount;

	public MissionData (string _title, string[] _answers, Color32 _color, int _rewardCount)
	{
		title = _title;
		answers = _answers;
		color = _color;
		rewardCount = _rewardCount;
	}
}

public class MissionSceneHandler : MonoBehaviour, IHandlerBase, IGameScene {

	#region VARIABLES	
	const float ITEM_HEIGHT_GAP = 6.25f;
	
	[SerializeField]
	private Camera cam = null;
	[SerializeField]
	private GameObject curtain = null;

	public Transform container;
	public GameObject missionItem;
	public GameObject totalProgress;

	private Color32[] pageColors = {
		new Color32(0xFE, 0xD9, 0x3B, 0xFF),
		new Color32(0x4F, 0xB8, 0xD3, 0xFF),
		new Color32(0xB8, 0xD9, 0x3A, 0xFF),
		new Color32(0xFD, 0x72, 0x49, 0xFF),
		new Color32(0xB8, 0x96, 0xDF, 0xFF)
	};
	private List<MissionData> missionData = new List<MissionData>();
	#endregion// VARIABLES

	#region MonoBehaviour
	void Awake ()
	{
		GenerateMissions();
	}

	void OnEnable ()
	{
	}
	#endregion// MonoBehaviour

	#region IHandlerBase
	public void DoDataExchange ()
	{
	}

	public void OnEnterScene(object param = null)
	{
		UpdateMissionItems();
		SetTotalProgress();
	}

	public void OnLeaveScene()
	{
	}
	#endregion// IHandlerBase

	#region PRIVATE FUNCTIONS
	void GenerateMissions ()
	{
		// Colors are picked from pageColors by index, so mission order and color order differ.
		missionData.Add(new MissionData("ANIMAL", new string[]{"PIG", "DOG", "CAT"}, pageColors[0], 2));
		missionData.Add(new MissionData("DEBUG", new string[]{ "DEBUG", "ASSERT", "NULL" }, pageColors[2], 4));
		missionData.Add(new MissionData("COLOR", new string[] { "BLACK", "WHITE", "YELLOW" }, pageColors[1], 3));
		missionData.Add(new MissionData("SWEET! XD", new string[] { "GRAPE", "PEAR", "MANGO" }, pageColors[4], 5));
		missionData.Add(new MissionData("SOLAR SYSTEM", new string[] { "EARTH", "MERCURY", "SATURN", "JUPITER" }, pageColors[3], 10));

		for (int i = 0; i < missionData.Count; i++) {
			GameObject obj = GameObject.Instantiate(missionItem) as GameObject;
			obj.transform.parent = container;
			// Items stack downward by ITEM_HEIGHT_GAP, starting one gap below the container. Item
			// 0 sits at y -6.25 and item 4 at y -31.25.
			obj.transform.localPosition = Vector3.down * (i+1) * ITEM_HEIGHT_GAP;

			MissionItem handler = obj.GetComponent<MissionItem>();
			handler.OnCompleteMission += OnCompleteMission;
			handler.SetData(missionData[i]);
		}
	}

	/// <summary>
	/// Plays the click before returning to the previous scene.
	/// </summary>
	void Back()
	{
		BMSoundHelper.Play("button");
		Scene.Back();
	}

	void UpdateMissionItems ()
	{
		for (int i = 0; i < container.childCount; i++) {
			MissionItem item = container.GetChild(i).GetComponent<MissionItem>();
			if (item == null) {
				continue;
			}
			item.UpdateUI();
		}
	}

	void SetTotalProgress ()
	{
		// The total counts every child of container. The achieved count includes only children
		// that carry a MissionItem reporting DidAchieve, giving text such as "3 / 5".
		int totalCount = container.childCount;
		int achieveCount = 0;

		TextMesh label = totalProgress.transform.FindChild("Progress").gameObject.GetComponent<TextMesh>();

		for (int i = 0; i < container.childCount; i++) {
			MissionItem item = container.GetChild(i).GetComponent<MissionItem>();
			if (item == null) {
				continue;
			}

			if (item.DidAchieve) {
				achieveCount++;
			}
		}

		label.text = string.Format("{0} / {1}", achieveCount, totalCount);
	}

	void OnCompleteMission ()
	{
		SetTotalProgress();
	}
	#endregion
}
