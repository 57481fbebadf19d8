/*
 * Drives the client loading screen by firing Animator triggers named after a screen state. It
 * passes Facebook and guest button clicks on to subscribers as events, and shows the registration
 * bonus taken from the client's Facebook incentive data. On Awake it caches the required Animator
 * and shrinks the logo, but only on squared screens.
 */
using System;
using RENNOTIA.Client.F88;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Screens available to the client
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class F88ClientLoadingScreen : F88LoadingScreen
    {
        /// <summary>
        /// UpdateState uses member names, not their numbers, as Animator trigger names, so renaming
        /// a member needs a matching trigger in the controller.
        /// </summary>
        public enum States
        {
            Hidden = -1,
            Idle = 0,
            Login = 1,
            Loading = 2
        }

        private const string ANIMATOR_IMMEDIATE_FLAG = "Immediate";
        private const string FORMAT_REGISTRATION_BONUS = "+ {0:N0}";
        public const string SCENE_PREFAB_ASSET_PATH = "ScenePrefabs/ClientLoadingScreen";

        [SerializeField] private Text _registrationBonusText;

        [SerializeField] private GameObject _logo;
        private RectTransform _logoRect;

        public event Action OnFacebookConnectClicked = null;

        public event Action OnGuestConnectClicked = null;

        public F88ClientLoadingScreen() : base() {

        }

        private Animator _animator;

        void Awake()
        {
            _animator = GetComponent<Animator>();
            SetUI();
        }

        private void SetUI()
        {
            // Screens that are not squared keep the logo as laid out, and _logoRect stays
            // unassigned.
            if(!Device.IsSquaredScreen())
            {
                return;
            }

            _logoRect = _logo.GetComponent<RectTransform>();

            // Scales the logo uniformly to 74% of its size on all three axes.
            _logoRect.localScale = Vector3.one * 0.74f;

        }

        /// <summary>
        /// Updates the state of the loading screen
        /// </summary>
        /// <param name="newState">The new state</param>
        /// <param name="immediate">Whether this state change is within an animation or immediate</param>
        public void UpdateState(States newState, bool immediate = false)
        {
            // The enum converts to its member name, with the Immediate suffix appended on request:
            // Login with immediate true fires "LoginImmediate", and Hidden fires "Hidden", not -1.
            string newStateStr = newState + (immediate ? ANIMATOR_IMMEDIATE_FLAG : String.Empty);
            _animator.SetTrigger(newStateStr);
        }

        /// <summary>
        /// Sets the incentive data values for registration display
        /// </summary>
        public void SetRegistrationBonus()
        {
            // The N0 format rounds to a whole number and adds group separators, so 5000 shows as
            // "+ 5,000" under an English culture.
            _registrationBonusText.text = string.Format(FORMAT_REGISTRATION_BONUS, Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
        }

        /// <summary>
        /// Raises the event only when a handler is subscribed, so a click with nothing wired is
        /// ignored.
        /// </summary>
        public void OnFacebookButtonClicked()
        {
            if(OnFacebookConnectClicked != null)
            {
                OnFacebookConnectClicked();
            }
        }

        public void OnGuestButtonClicked()
        {
            if (OnGuestConnectClicked != null)
            {
                OnGuestConnectClicked();
            }
        }
    }
}
