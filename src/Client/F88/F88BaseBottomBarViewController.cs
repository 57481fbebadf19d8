/*
 * Drives a bottom bar on screen that shows the player's level, an XP fill bar, a tooltip with the
 * next level and the XP still needed, and the bankroll. Start subscribes to client events, the XP
 * and level-up boost managers, spin start and end, and the player's value-change events, then
 * pulls the current values once. OnDestroy removes the same set of subscriptions. Player value
 * changes flow into the setters, which update the labels and two cached XP fields that the tooltip
 * is computed from. Credit changes and slot win updates both write the bankroll counter, and
 * virtual hooks let subclasses add input toggling, boost visuals and an origin string.
 */
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88BaseBottomBarViewController : F88MonoBehaviour
    {
        public const string LOG_TAG = "SlotBars";
        /// <summary>
        /// Cached so either XP setter can recompute the tooltip without the other value being
        /// passed in again.
        /// </summary>
        private long _tooltipCurrentXP;

        private long _tooltipTotalLevelXP;

        /// <summary>
        /// Result of the last ToggleXPTooltip call; true means that call opened the tooltip.
        /// </summary>
        private bool visible;
        protected Animator _animator;

        /// <summary>
        /// Last bankroll value seen, used only to tell whether a new credit value went up.
        /// </summary>
        protected decimal _lastBankrollAmount;

        [SerializeField]
        protected Countable _levelLabel;

        [SerializeField]
        protected FillableBar _xpBar;

        [SerializeField]
        protected Sprite _regularFillImage;

        [SerializeField]
        protected Sprite _boostedFillImage;

        [SerializeField]
        protected GameObject[] _xpBoostAditionalGameObjects;

        [SerializeField]
        protected Text _xp_boostText;

        [SerializeField]
        protected GameObject[] _levelUpBoostAditionalGameObjects;

        [SerializeField]
        protected Text _levelUpBoostTextScroll;

        [SerializeField]
        protected BuyButtonViewController BuyButton;

        [SerializeField]
        protected CanvasGroup _tooltip;

        [SerializeField]
        protected Countable _tooltipNextLevelLabel;

        [SerializeField]
        protected Countable _tooltipNextLevelXP;

        [SerializeField]
        protected Countable _playerBankroll;

        protected void Awake()
        {
            this._animator = base.GetComponent<Animator>();
            // On a squared screen held in landscape-left, the whole bar is shrunk to 74% of its
            // size.
            if (Device.IsSquaredScreen() && Device.GetCurrentOrientation () == ScreenOrientation.LandscapeLeft)
            {
                base.gameObject.transform.localScale = Vector3.one * 0.74f;
            }
        }

        protected virtual void Start()
        {
            // Clearing data or starting a lobby load destroys this bar, and Unity then runs
            // OnDestroy to undo these subscriptions.
            base.Client.Add<RestartGameState.ClearDataEvent>(this.OnClearDataEvent, uint.MaxValue);
            base.Client.Add<LobbyGameState.LoadStarted>(this.OnLobbyLoadStarted, uint.MaxValue);
            base.Client.XpBoostManager.XpBoostStartedEvent += this.OnXpBoostStartEvent;
            base.Client.XpBoostManager.XpBoostEndedEvent += this.OnXpBoostEndEvent;
            base.Client.LevelUpManager.LevelUpBoostStartedEvent += this.OnLevelUpBoostStartEvent;
            base.Client.LevelUpManager.LevelUpBoostEndedEvent += this.OnLevelUpBoostEndEvent;
            base.Client.LevelUpManager.OnTutorialButtonPressEvent += this.OnLevelUpTooltipButtonPress;

            Client.Slots.SpinStartedEvent += onSpinStartedEvent;
            Client.Slots.SpinFinishedEvent += onSpinEndedEvent;

            // Listeners are registered before the manual pull, so the bar starts with current
            // values and keeps following later changes.
            this.RegisterToValueEvents();
            this.updateValuesManualy();
            // Boost feature data is only requested when a boost is already running at startup.
            if (base.Client.XpBoostManager.IsBoostActive)
            {
                base.Client.XpBoostManager.CheckForXpBoostFeatureData();
            }
            if (base.Client.LevelUpManager.IsBoostActive)
            {
                base.Client.LevelUpManager.CheckForLevelUpBoostFeatureData();
            }
            this.BuyButton.Init();
        }

        /// <summary>
        /// Must mirror Start exactly; any subscription left here would call into a destroyed
        /// object.
        /// </summary>
        protected virtual void OnDestroy()
        {
            base.Client.Remove<RestartGameState.ClearDataEvent>(this.OnClearDataEvent);
            base.Client.Remove<LobbyGameState.LoadStarted>(this.OnLobbyLoadStarted);
            base.Client.XpBoostManager.XpBoostStartedEvent -= this.OnXpBoostStartEvent;
            base.Client.XpBoostManager.XpBoostEndedEvent -= this.OnXpBoostEndEvent;
            base.Client.LevelUpManager.LevelUpBoostStartedEvent -= this.OnLevelUpBoostStartEvent;
            base.Client.LevelUpManager.LevelUpBoostEndedEvent -= this.OnLevelUpBoostEndEvent;
            base.Client.LevelUpManager.OnTutorialButtonPressEvent -= this.OnLevelUpTooltipButtonPress;
            Client.Slots.SpinStartedEvent -= onSpinStartedEvent;
            Client.Slots.SpinFinishedEvent -= onSpinEndedEvent;

            this.UnRegisterToValueEvents();
            this.BuyButton.Deinit();
        }

        public void SetPlayerLevel(uint level)
        {
            this._levelLabel.UpdateNumber((decimal) level);
            // The tooltip shows the level after the current one, e.g. level 7 gives 8.
            this._tooltipNextLevelLabel.UpdateNumber((decimal) (level + 1));
        }

        public void SetNextLevelXP(long nextLevelXP)
        {
            _tooltipTotalLevelXP = nextLevelXP;
            UpdateXPTooltip();
        }

        public void SetPlayerProgress(float normalizedValue)
        {
            this._xpBar.UpdateFill(normalizedValue);
        } 

        public void SetPlayerXP(long xp)
        {
            _tooltipCurrentXP = xp;
            UpdateXPTooltip();
        }
        
        /// <summary>
        /// Runs only when the displayed number differs from the player's current credits. The
        /// counter gets a delay of 2 when the amount rose since the last value seen and -1
        /// otherwise, e.g. last 1000 and new 1500 gives 2. The value shown has its cents removed.
        /// </summary>
        public virtual void HandleBankrollUpdated(SGBigNumber bigNumber)
        {
            if (_playerBankroll.CurrentNumber != base.Client.F88Player.Credits.Value)
            {
                float delay = (bigNumber.Value >  _lastBankrollAmount) ? 2f : -1f;
                _lastBankrollAmount = bigNumber.Value;
                this._playerBankroll.UpdateNumber(F88Extensions.NoCents(bigNumber.Value), delay); 
            }
        }
        
        private void HandleTotalWinUpdated(long amount)
        {
            // Free-spin wins leave the bankroll display alone.
            if (Client.Slots.Interface.IsDoingFreeSpins)
            {
                return;
            }
            // Shows the expected balance with the win included, e.g. credits 5000 and a win of 250
            // shows 5250, with no delay.
            this._playerBankroll.UpdateNumber(F88Extensions.NoCents(base.Client.F88Player.Credits.Value + amount), 0);
        }
        
        /// <summary>
        /// The tooltip counts as closed when its alpha is 0, so a call opens it from alpha 0 and
        /// closes it from any other alpha. An analytics event is broadcast only when it opens, and
        /// a different sound plays for opening and closing.
        /// </summary>
        public void ToggleXPTooltip()
        {
           visible = this._tooltip.alpha == 0 ? true : false;
               this._tooltip.gameObject.SetActive(visible);
              _tooltip.alpha = visible ? 1 : 0;
               this._tooltip.interactable = visible;
              this._tooltip.blocksRaycasts = visible;
            if (visible)
            {
                var analyticsData = new F88AnalyticsEvent("XpTooltipClicked");
                analyticsData.SetProperty("lobby_type",Client.F88Player.LastLobbyId);
                Client.Broadcast(analyticsData);
                AudioController.Play(F88SoundManager.SoundType.OverlayOpen_XPScroll.ToString());
            }
            else
            {
                 AudioController.Play(F88SoundManager.SoundType.OverlayClose_XPScroll.ToString());
            }
            // A hide is scheduled 3 seconds after every toggle, whether it opened or closed.
            CloseToggleXPTooltip(false);
        }

        public void CloseToggleXPTooltip(bool isImmediately)
        {
            StartCoroutine(DoCloseToggleXPTooltip(isImmediately));
        }

        /// <summary>
        /// Hides the tooltip by alpha, interactivity and raycasts after a 3-second wait, or at once
        /// when isImmediately is true. The GameObject's active state is left as it is.
        /// </summary>
        public IEnumerator DoCloseToggleXPTooltip(bool isImmediately)
        {
            if (!isImmediately)
            {
                yield return new WaitForSeconds(3f);
            }
            _tooltip.alpha = 0;
            _tooltip.interactable = false;
          _tooltip.blocksRaycasts = false;
        }

        public void HandleBetIndexUpdated(long index)
        {
            // The bet index is narrowed from long to int before it is passed on.
            Client.Slots.Interface.SetBet((int)index);
        }

        /// <summary>
        /// The base returns an empty string; subclasses override it to name where the bar is.
        /// </summary>
        protected virtual string GetBottomBarOrigin()
        {
            return string.Empty;
        }

        public void HandleSocialButtonClicked(Dictionary<string, object> dic)
        {
            base.Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.SocialZone.ToString(), dic,false ));
        }

        public virtual void OnSettingsButtonClicked()
        {
            base.Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.Settings.ToString(), false));
            if (base.Client.AnalyticsService.RedshiftEnabled)
            {
                base.Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BottomBarSettingButtonClicked, null);
            }
        }

        public void OnLevelUpTooltipButtonPress()
        {
            // The level-up boost text's parent is flipped between shown and hidden, but only while
            // a level-up boost is active.
            if (base.Client.LevelUpManager.IsBoostActive)
            {
                GameObject txtObj = _levelUpBoostTextScroll.transform.parent.gameObject;
                txtObj.SetActive(!(txtObj.activeInHierarchy));
            }
        }

        /// <summary>
        /// Sets _lastBankrollAmount to the current credits before calling HandleBankrollUpdated, so
        /// this first update never counts as a rise and uses the -1 delay.
        /// </summary>
        private void updateValuesManualy()
        {
            this.SetPlayerLevel(base.Client.F88Player.Level.Value);
            this.SetPlayerProgress(base.Client.F88Player.LevelProgress.Value);
            this.SetNextLevelXP(base.Client.F88Player.NextLevelXp.Value);
            this.SetPlayerXP(base.Client.F88Player.Xp.Value);
            _lastBankrollAmount = base.Client.F88Player.Credits.Value;
            this.HandleBankrollUpdated(base.Client.F88Player.Credits);
        }

        private void RegisterToValueEvents()
        {
            base.Client.F88Player.Level.OnChanged.AddListener(new UnityAction<uint>(this.SetPlayerLevel));
            base.Client.F88Player.Xp.OnChanged.AddListener(new UnityAction<long>(this.SetPlayerXP));
            base.Client.F88Player.LevelProgress.OnChanged.AddListener(new UnityAction<float>(this.SetPlayerProgress));
            base.Client.F88Player.NextLevelXp.OnChanged.AddListener(new UnityAction<long>(this.SetNextLevelXP));
            base.Client.F88Player.OnCreditChanged.AddListener(this.HandleBankrollUpdated);
            base.Client.Slots.Interface.OnWinAmountUpdated.AddListener(this.HandleTotalWinUpdated);
        }

        private void UnRegisterToValueEvents()
        {
            base.Client.F88Player.Level.OnChanged.RemoveListener(new UnityAction<uint>(this.SetPlayerLevel));
            base.Client.F88Player.Xp.OnChanged.RemoveListener(new UnityAction<long>(this.SetPlayerXP));
            base.Client.F88Player.LevelProgress.OnChanged.RemoveListener(new UnityAction<float>(this.SetPlayerProgress));
            base.Client.F88Player.NextLevelXp.OnChanged.RemoveListener(new UnityAction<long>(this.SetNextLevelXP));
            base.Client.F88Player.OnCreditChanged.RemoveListener(this.HandleBankrollUpdated);
            base.Client.Slots.Interface.OnWinAmountUpdated.RemoveListener(this.HandleTotalWinUpdated);
        }

        /// <summary>
        /// Destroying the GameObject is what triggers the OnDestroy cleanup.
        /// </summary>
        protected virtual void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            Destroy(gameObject);
        }

        protected virtual void OnLobbyLoadStarted(LobbyGameState.LoadStarted eventData)
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// The two XP boost hooks do nothing in the base; a subclass may override them.
        /// </summary>
        protected virtual void OnXpBoostStartEvent(F88XpBoostFeatureData data)
        {
        }

        protected virtual void OnXpBoostEndEvent(F88XpBoostFeatureData data)
        {
        }

        /// <summary>
        /// Shows every extra level-up boost object and puts the boost's tooltip text in the scroll.
        /// </summary>
        protected virtual void OnLevelUpBoostStartEvent(F88LevelUpBoostData data)
        {
            foreach (var additionalObject in _levelUpBoostAditionalGameObjects)
            {
                additionalObject.SetActive(true);
            }
            this._levelUpBoostTextScroll.text = data.ToolTipText;
        }

        protected virtual void OnLevelUpBoostEndEvent(F88LevelUpBoostData data)
        {
            foreach (var additionalObject in _levelUpBoostAditionalGameObjects)
            {
                additionalObject.SetActive(false);
            }
            this._levelUpBoostTextScroll.text = string.Empty; 
        }

        private void UpdateXPTooltip()
        {
            // The XP still needed is divided by 100 in long integer math before the cast, so the
            // remainder is dropped, e.g. 12345 − 2000 = 10345 shows 103.
            var xp = (decimal)((_tooltipTotalLevelXP - _tooltipCurrentXP) / 100);
            _tooltipNextLevelXP.UpdateNumber(xp);
        }

        /// <summary>
        /// Spin start and end route to ToggleInput, which does nothing in the base.
        /// </summary>
        private void onSpinStartedEvent()
        {
            ToggleInput(false);
        }

        private void onSpinEndedEvent()
        {
            ToggleInput(true);
        }

        protected virtual void ToggleInput(bool toggle)
        {
        }
    }
}
