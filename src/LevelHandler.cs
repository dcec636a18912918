using UnityEngine;

/// <summary>
/// A level button of the menu: its number in its page's colours, its cleared, open or locked
/// state, and an outline on the current level. A tap plays its level.
/// </summary>
public class LevelHandler : MonoBehaviour {

	#region VARIABLES
	public TextMesh numberLabel;
	public tk2dSprite button;
	public tk2dSprite shadow;
	public GameObject outline;

	private int levelIndex;
	#endregion// VARIABLES

	#region PUBLIC INTERFACE
	public void SetData (int _levelIndex, Color color, Color shadowColor)
	{
		levelIndex = _levelIndex;
		numberLabel.text = (levelIndex + 1).ToString();
		button.color = color;
		shadow.color = shadowColor;
	}

	public void UpdateShadowState (bool didClear, bool isUnlock)
	{
		if (didClear) {
			shadow.spriteName = "level_clear";
		} else if (isUnlock) {
			shadow.spriteName = "level_open";
		} else {
			shadow.spriteName = "level_lock";
		}
	}

	public void SetColliderState (bool enable)
	{
		GetComponent<Collider>().enabled = enable;
	}

	public void SetOutlineState (bool show)
	{
		outline.SetActive(show);
	}
	#endregion// PUBLIC INTERFACE

	#region LISTENERS
	void OnClick ()
	{
		BMSoundHelper.Play("button");
		Scene.ChangeTo("PlayScene", levelIndex);
	}
	#endregion// LISTENERS
}
