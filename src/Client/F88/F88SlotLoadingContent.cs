/*
 * Loading screen content with a center image, two captions and a percent counter. Awake subscribes
 * to the inherited loading bar's value changes and OnDestroy unsubscribes, so each change updates
 * the percent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88SlotLoadingContent : F88LoadingScreen
    {
        #region Serialized Fields

        [SerializeField]
        private Countable _loadingPrecentText;

        [SerializeField]
        private Image _centerImage;

        [SerializeField]
        private Text _leftText;

        [SerializeField]
        private Text _rightText;

        #endregion

        #region DTO Methods

        void Awake()
        {
            LoadingBar.onValueChanged.AddListener(UpdateLoadingPrecent);
        }

        void OnDestroy()
        {
            LoadingBar.onValueChanged.RemoveListener(UpdateLoadingPrecent);
        }

        #endregion

        #region Public Methods

        public void SetupContents(Sprite centerImage, string leftText, string rightText)
        {
            _centerImage.sprite = centerImage;
            _leftText.text = leftText;
            _rightText.text = rightText;
        }

        #endregion

        #region Private Methods

        private void UpdateLoadingPrecent(float normalizedProgress)
        {
            // Converts the normalized value to a rounded percent; for example, 0.456 gives 46.
            _loadingPrecentText.UpdateNumber(Mathf.RoundToInt(normalizedProgress * 100));
        }

        #endregion
    }
}
