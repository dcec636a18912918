/*
 * Shows a two-button alert whose four texts come from a table filled once in Awake. The caller
 * passes "reset" or "rate" as the popup parameter. OnEnterPopup maps that string to an ALERT_TYPE,
 * whose value indexes the table, and UpdateUI copies that row into the labels. Either button, or
 * the back key, closes the popup with "ok" or "cancel" for the caller's callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlertPopupHandler : MonoBehaviour, IHandlerBase, IPopupWnd {

	#region ENUM
	enum ALERT_TYPE
	{
		/// <summary>
		/// Values index contents, so their order must match the Add order in InitAlertContents.
		/// </summary>
		RESET = 0,
		RATE = 1
	}
	#endregion// ENUM

	#region VARIABLES
	[SerializeField]
	private Camera cam = null;
	[SerializeField]
	private GameObject curtain = null;

	public TextMesh titleLabel;
	public TextMesh descriptionLabel;
	public TextMesh[] okBtnLabels;
	public TextMesh[] cancelBtnLabels;

	private ALERT_TYPE currentType;
	private System.Action currentOkAction;

	private List<string[]> contents = new List<string[]>();
	#endregion// VARIABLES

	void Awake ()
	{
		InitAlertContents();
	}

	#region IPopupWnd
	public void DoDataExchange ()
	{
	}

	public void OnEnterPopup (object param = null)
	{
		// Any string other than "reset" or "rate", null included, falls back to RESET.
		currentType = GetCurrentAlertType((string) param);
		UpdateUI();
	}

	public void OnLeavePopup ()
	{
	}
	#endregion// IPopupWnd

	#region PRIVATE FUNCTIONS
	void OnClickOkBtn ()
	{
		BMSoundHelper.Play("button");
		Scene.ClosePopup("ok");
	}

	void OnClickCancelBtn ()
	{
		BMSoundHelper.Play("button");
		Scene.ClosePopup("cancel");
	}

	void UpdateUI ()
	{
		titleLabel.text = contents[(int) currentType][0];
		descriptionLabel.text = contents[(int) currentType][1];
		// Each row holds title, description, cancel text and ok text, in that order. The loop runs
		// over okBtnLabels, so cancelBtnLabels needs at least as many entries.
		for (int i = 0; i < okBtnLabels.Length; i++) {
			cancelBtnLabels[i].text = contents[(int) currentType][2];
			okBtnLabels[i].text = contents[(int) currentType][3];
		}
	}

	ALERT_TYPE GetCurrentAlertType(string typeStr)
	{
		ALERT_TYPE type = ALERT_TYPE.RESET;
		switch (typeStr) {
		case "reset":
			type = ALERT_TYPE.RESET;
			break;
		case "rate":
			type = ALERT_TYPE.RATE;
			break;
		default:
			break;
		}
		return type;
	}

	void InitAlertContents ()
	{
		string[] reset = new string[] { "Reset Progress", "Do you want to reset your game progress?", "Cancel", "Reset" };
		string[] rate = new string[] { "Rate Words Block!", "Like Words Block? Rate it 5 Stars!\nAnd please leave a nice comment.", "Not now", "Rate it" };
		
		contents.Add(reset);
		contents.Add(rate);
	}
	#endregion

	#region KEY BACK
	/// <summary>
	/// The back key behaves exactly like the Cancel button.
	/// </summary>
	void OnEscape()
	{
		OnClickCancelBtn();
	}
	#endregion// KEY BACK
}
