/*
 * Slot loading screen that holds separate landscape and portrait content and forwards contents and
 * loading progress to whichever one SetMode chose. SetMode must run before SetupContents or
 * UpdateLoadingBar, since both use the chosen content.
 */
using UnityEngine;
using UnityEngine.UI;


public class F88SlotLoadingScreen : RENNOTIA.Client.F88.F88LoadingScreen
{
    #region Serialized Class Variables

    [SerializeField]
    private RENNOTIA.Client.F88.F88SlotLoadingContent _landscapeContent;

    [SerializeField]
    private RENNOTIA.Client.F88.F88SlotLoadingContent _portraitContent;

    #endregion

    #region Private Class Variables

    private RENNOTIA.Client.F88.F88SlotLoadingContent _currentContent;

    #endregion

    #region Public Class Methods(SetMode)

    public void SetMode(ScreenOrientation orientation)
    {
        // Only LandscapeLeft and Portrait choose content; any other orientation keeps the earlier
        // choice, which is null on the first call.
        switch (orientation)
        {
        case ScreenOrientation.LandscapeLeft:
            _currentContent = _landscapeContent;
            break;

        case ScreenOrientation.Portrait:
            _currentContent = _portraitContent;
            break;
        }

        // Activates the chosen content without deactivating the other.
        _currentContent.gameObject.SetActive(true);
    }

    #endregion

    #region Public Class Methods(SetupContents)

    public void SetupContents(Sprite centerImage, string leftText, string rightText)
    {
        _currentContent.SetupContents(centerImage, leftText, rightText);
    }

    #endregion

    #region Override Class Methods

    public override void UpdateLoadingBar(float fill, float time = -1, float start = 0, float end = 1)
    {
        // Progress goes to the chosen content's own loading bar, not this screen's.
        _currentContent.UpdateLoadingBar(fill, time, start, end);
    }

    #endregion
}
