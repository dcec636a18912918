/*
 * Shows a hint word in a popup, revealing one more leading letter each time the popup opens with
 * the same word and masking the rest with underscores. OnEnterPopup advances the reveal count and
 * calls DisplayHint, which draws the label. Closing by the OK button or Escape passes didUseHint
 * to Scene.ClosePopup.
 */
using UnityEngine;

public class HintPopupHandler : MonoBehaviour, IHandlerBase, IPopupWnd {
    #region private fields
    [SerializeField]
    private Camera cam;
    
    [SerializeField]
    private GameObject curtain;
    #endregion

    #region public fields
    public TextMesh wordLabel;
    #endregion

    #region private fields
    /// <summary>
    /// True only when the latest open revealed a new letter; it is the value passed to
    /// Scene.ClosePopup.
    /// </summary>
    private bool didUseHint = false;
    private string hint = string.Empty;
    private int currentHintStringLength = 1;
    #endregion

    #region IPopupWnd implementation
    public void OnEnterPopup(object param)
    {
        // A new word restarts the count at 1, and the increment below makes the first view show
        // two letters, e.g. "APPLE" shows "AP___".
        if (!hint.Equals((string)param))
        {
            currentHintStringLength = 1;   
            hint = (string)param;
        }
        currentHintStringLength++;

        // Once every letter is shown, the count stays at the word length and didUseHint becomes
        // false; for "APPLE" this happens on the fifth open.
        if (currentHintStringLength > hint.Length)
        {
            currentHintStringLength = hint.Length;
            didUseHint = false;
            wordLabel.color = new Color32(49, 209, 177, 255);
        }
        else
        {
            didUseHint = true;
        }

        DisplayHint(currentHintStringLength);
    }

    public void OnLeavePopup()
    {

    }
    #endregion

    #region private methods
    private void OnClickOkBtn()
    {
        BMSoundHelper.Play("button", false, 1f);
        Scene.ClosePopup(didUseHint);
    }

    private void DisplayHint(int count)
    {
        // The whole word is colored the same as in the clamped case in OnEnterPopup.
        if (count == hint.Length)
        {
            wordLabel.text = string.Format("{0}", hint); 
            wordLabel.color = new Color32(49, 209, 177, 255);
        }
        else
        {
            string displayString = string.Empty;
            for (int i = 0; i < hint.Length; i++)
            {
                if (i < count)
                {
                    displayString += hint[i];    
                }
                else
                {
                    displayString += "_";   
                }
            }
            
            wordLabel.text = displayString;
            wordLabel.color = Color.white;
        }
    }
    #endregion

    #region IHandlerBase implementation
    public void DoDataExchange()
    {

    }
    #endregion

    #region Esc to Back
    /// <summary>
    /// Escape closes the popup the same way as the OK button.
    /// </summary>
    void OnEscape()
    {
        OnClickOkBtn();
    }
    #endregion
}
