using UnityEngine;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Components enables/disables interaction to visible UI
    /// element(s). Used for buttons mainly but can be used for
    /// any visible element.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class ButtonCanvasGroup : F88MonoBehaviour
    {
        #region Variables

        [SerializeField]
        private Animator _homeButtonAnimator;
        
        private const string ANIMATION_TRIGGER_HOME_ENABLE = "Normal";
        private const string ANIMATION_TRIGGER_HOME_DISABLED = "Disabled";
        
        private CanvasGroup _canvasGroup;

        #endregion Variables

        #region Monobehaviors

        void Awake()
        {
            // Cached once. RequireComponent guarantees the CanvasGroup exists, and ToggleInput
            // depends on Awake having already run.
            _canvasGroup = GetComponent<CanvasGroup>();
        }

        #endregion Monobehaviors

        #region Methods

        /// <summary>
        /// Used to enable or disable interaction.
        /// </summary>
        /// <param name="toggle">State to toggle. True for enabled</param>
        public void ToggleInput(bool toggle)
        {
            // Clearing blocksRaycasts as well as interactable lets clicks pass through to whatever
            // lies behind the group.
            _canvasGroup.interactable = toggle;
            _canvasGroup.blocksRaycasts = toggle;
            
            // _homeButtonAnimator must be assigned, and both trigger names must exist as animator
            // parameters.
            _homeButtonAnimator.SetTrigger(toggle ? ANIMATION_TRIGGER_HOME_ENABLE : ANIMATION_TRIGGER_HOME_DISABLED);
        }
        #endregion Methods
    }
}
