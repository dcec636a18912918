/// <summary>
/// A popup's handler: Scene.ShowPopup and Scene.ClosePopup call it as the popup opens and closes.
/// </summary>
public interface IPopupWnd {
	void OnEnterPopup (object param = null);
	void OnLeavePopup ();
}
