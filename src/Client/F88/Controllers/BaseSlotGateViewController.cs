/*
 * Drives one slot's gate tile in the lobby. Initialize stores the slot data and play callback,
 * wires both the enter and boost buttons to one play handler, and subscribes to XP boost start and
 * end events. It then runs the subclass hooks in a fixed order: OnInitialize,
 * OnSetupSlotStateByStatus, OnSetupSlotMantle and OnSetupSlotCollectibles. Subclasses cast
 * SlotData to their own data type in OnInitialize, and the later hooks rely on that cast. Boost
 * events swap the enter button for the boost button while a boost covers an open slot. Dispose
 * unsubscribes from the boost events and runs OnDispose before removing the component.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Controllers
{
    public class BaseSlotGateViewController : F88MonoBehaviour, ISlotGateViewController
    {
        #region Serialized Class Variables

        [Header("Gate UI")]
        [SerializeField]
        private RawImage _mantle;
        
        [SerializeField]
        private Image[] _gate;

        [Header("Buttons")]
        [SerializeField]
        private F88SlotButtonViewController _enterSlotButton;

        [SerializeField]
        private F88SlotButtonViewController _boostButton;

        #endregion

        #region Private Class Variables

        private UnityAction<int> _onPlayCallback;
        private bool _initialized;

        #endregion
        #region Basic Class Methods

        protected RawImage Mantle { get { return _mantle; } }

        protected F88SlotButtonViewController EnterSlotButton { get { return _enterSlotButton; } }
        protected Image[] Gate { get { return _gate; } }
        protected GameObject GateParent
        {
            // Parent object of the first gate image, used as the container of all gates; null when
            // the array is missing or empty.
            get { return _gate != null && _gate.Length > 0 ? _gate[0].transform.parent.gameObject : null; }
        }

        protected ISlotData SlotData { get; private set; }

        #endregion

        #region ISlotGateViewController IMPLEMENTATION

        public void Initialize(ISlotData slotData, Texture2D mantle, UnityAction<int> onPlayCallback)
        {
            this.SlotData = slotData;
            _onPlayCallback = onPlayCallback;

            _enterSlotButton.ButtonComponent.onClick.AddListener(OnPlayClicked);
            _boostButton.ButtonComponent.onClick.AddListener(OnPlayClicked);
            // Subscribed before the active-boost check below, so the handlers are already attached
            // when that check runs.
            Client.XpBoostManager.XpBoostStartedEvent += OnXpBoostStartEvent;
            Client.XpBoostManager.XpBoostEndedEvent += OnXpBoostEndEvent;

            if (Client.XpBoostManager.IsBoostActive)
            {
                // Reached only when a boost is already running at setup time.
                Client.XpBoostManager.CheckForXpBoostFeatureData();
            }
            // OnInitialize runs first because subclasses cast SlotData there, and the status,
            // mantle and collectible hooks read the cast result.
            OnInitialize();

            // Status is set up before the mantle, so a hook may change SlotData.Status (for
            // example to ComingSoon) and the mantle hook can react to it.
            OnSetupSlotStateByStatus();

            if (mantle != null)
                OnSetupSlotMantle(mantle);

            OnSetupSlotCollectibles();

            _initialized = true;
        }

        public void Dispose()
        {
            Client.XpBoostManager.XpBoostStartedEvent -= OnXpBoostStartEvent;
            Client.XpBoostManager.XpBoostEndedEvent -= OnXpBoostEndEvent;
            OnDispose();
            // Destroy(this) removes only this component; the GameObject and its buttons remain.
            Destroy(this);
        }

        #endregion

        #region Virtual Methods

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnDispose()
        {
        }

        protected virtual void OnSetupSlotState(bool in_IsComingSoon)
        {
        }

        protected virtual void OnSetupSlotMantle(Texture mantle)
        {
        }

        protected virtual void OnSetupSlotCollectibles()
        {
        }

        protected virtual void OnSetupSlotStateByStatus()
        {
        }

        #endregion

        private void SetupSlotState(bool in_IsComingSoon)
        {
            _mantle.color = in_IsComingSoon ? Color.gray : Color.white;

            foreach (var gate in _gate)
            {
                gate.color = in_IsComingSoon ? Color.gray : Color.white;
            }
            _enterSlotButton.gameObject.SetActive(!in_IsComingSoon);

            OnSetupSlotState(in_IsComingSoon);
        }

        private void OnXpBoostStartEvent(F88XpBoostFeatureData data)
        {
            // Looks up this slot's ID in the boost's per-game table. A missing Boost, a missing
            // table or an absent entry all fall to the else branch and turn the boost display off.
            if (data.Boost != null && data.Boost.GamesBoostDictionary != null && data.Boost.GamesBoostDictionary.ContainsKey(SlotData.ID))
            {
                float boostMultiplier = data.Boost.GamesBoostDictionary[SlotData.ID].Multiplier;
                // Example: if the table maps this slot's ID to Multiplier 2, the boost button is
                // shown with 2 and replaces the enter button.
                SetupSlotBoost(true, boostMultiplier);
            }
            else
            {
                SetupSlotBoost(false, 1.0f);
            }
        }

        private void OnXpBoostEndEvent(F88XpBoostFeatureData data)
        {
            SetupSlotBoost(false, 1.0f);
        }

        /// <summary>
        /// Only open slots change; locked, coming-soon and hidden slots keep the buttons that
        /// status setup gave them. Enabling hides the enter button and shows the boost button, and
        /// disabling does the reverse. The multiplier is passed in both cases, 1.0 when turning
        /// off.
        /// </summary>
        private void SetupSlotBoost(bool enable, float multiplier)
        {
            if (SlotData.Status == SlotStatus.Open)
            {
                _enterSlotButton.gameObject.SetActive(!enable);
                _boostButton.ActivateSlotBoost(multiplier);
                _boostButton.gameObject.SetActive(enable);
            }
        }

        /// <summary>
        /// Shared by the enter and boost buttons; passes the slot ID to the callback given in
        /// Initialize and does nothing when that callback is null.
        /// </summary>
        private void OnPlayClicked()
        {
            if (_onPlayCallback != null)
            {
                _onPlayCallback(SlotData.ID);
            }
        }
    }
}
