/*
 * Presents the level-up popup as a sequence of reward screens. Setup stores the level data and
 * shows the new level. SetupBonuses then fills a ten-slot array indexed by each reward's Priority,
 * tags each reward with the animator trigger that shows it, and fills its labels, logos and
 * amounts. Each MoveToNextTrigger call, from the back button or any other caller, plays the
 * lowest-priority remaining reward, updates the title and clears that slot; when none remain it
 * hides the popup. A store upgrade seen on the way opens the coin store once the exit ends, and a
 * credit bonus fires coin effects and a coin-source analytics event.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    public class F88LevelUpPopupViewController : F88BasePopupController
    {
        #region Constants
        private const string ERROR_MISSING_REWARD_ASSET = "Missing Reward asset named {0}.";

        private const string ERROR_MISSING_SPRITE_REF = "Sprite Reference missing from loaded object {0}.";

        private const string EPISODE_NUMBER_TITLE_FORMAT = "EPISODE {0}";

        private const string ANIMATOR_LEVELUP_TRIGGER = "Bonus_Levelup";
        private const string ANIMATOR_MAXBET_TRIGGER = "Bonus_MaxBet";
        private const string ANIMATOR_EPISODE_UNLOCK_TRIGGER = "Bonus_EpisodeUnlocked";
        private const string ANIMATOR_GAME_UNLOCK_TRIGGER = "Bonus_GameUnlocked";
        private const string ANIMATOR_CREDIT_BONUS_TRIGGER = "Bonus_CreditBonus";
        private const string ANIMATOR_HOURLY_BONUS_TRIGGER = "Bonus_HourlyBonus";
        private const string ANIMATOR_STORE_UPGRADE_TRIGGER = "Bonus_StoreUpgrade";
        private const string ANIMATOR_DAILY_BONUS_TRIGGER = "Bonus_DailyBonus";

        private const string NEW_LEVEL_UNLOCKED_TEXT = "CONGRATULATIONS!";
        private const string NEW_EPISODE_UNLOCKED_TEXT = "NEW EPISODE AWAITS";
        private const string REWARD_PRIZE_TEXT = "YOUR PRIZE";
        private const string BOOSTED_REWARD_PRIZE_TEXT = "YOUR PRIZE X{0}";

        private const string LEVEL_UP_PREFIX = "level_up_";

        private const string ANIMATOR_FB_LOGGEDIN_BOOL = "FacebookLoggedIn";

        #endregion

        #region Private Variables

        /// <summary>
        /// Rewards in display order: the slot index is the reward's Priority, and a null slot was
        /// either already shown or never filled.
        /// </summary>
        private F88LevelupBaseReward[] _rewardTriggerOrder;
        private F88LevelupFeatureData _currentLevelupData;
        /// <summary>
        /// Set when the store upgrade screen is reached; read and cleared by the store check run at
        /// exit end.
        /// </summary>
        private bool _doesNeedToShowStoreAfterUpgrade = false;
        /// <summary>
        /// Copied from the level-up data and used only to choose the boosted prize title.
        /// </summary>
        private bool _isBoosted = false;

        #endregion

        #region InSpector Fields
        
        [SerializeField]
        private Countable _levelText;

        [SerializeField]
        private CurvedText _titleText;

        [SerializeField]
        private CurvedText _episodeNumberTitle;

        [SerializeField]
        private CurvedText _episodeTitle;

        [SerializeField]
        private RawImage _episodeLogo;

        [SerializeField]
        private RawImage _slotLogo;

        [SerializeField]
        private Countable _creditBonusAmount;

        [SerializeField]
        private Countable _FreeBonusAmount;

        [SerializeField]
        private Countable _DailyBonusAmount;

        [SerializeField]
        private Countable _newStoreAmount;

        [SerializeField]
        private CanvasGroup[] _rewardCanvasGroup;

        [SerializeField]
        private Transform _coinEffectPosition;
        #endregion

        #region BaseView Overrides

        protected override void OnPlayEnterSound()
        {
            AudioController.Play(F88SoundManager.SoundType.PopupOpen_Levelup.ToString());
        }

        protected override void OnPopupEnterStart()
        {
            Setup(PopupExtraData["Data"] as F88LevelupFeatureData);
        }

        protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            Client.Cancel(backButtonPressEvent);
            // Back advances one reward screen; the popup closes from here only once no rewards
            // remain.
            MoveToNextTrigger();
        }

        protected override void OnPopupExitEnd()
        {
            // Fades every reward group out so the next showing starts with none visible; the store
            // opens only after this reset.
            for(int i = 0; i < _rewardCanvasGroup.Length; i++)
            {
                _rewardCanvasGroup[i].alpha = 0.0f;
            }

            OpenStoreIfStoreLeveledUp();
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// With null data the earlier level, boost flag and reward order stay as they were, and
        /// only the title and level-up trigger are reset.
        /// </summary>
        public void Setup(F88LevelupFeatureData data)
        {
            if (data != null)
            {
                _currentLevelupData = data;
                _levelText.UpdateNumber(data.Level);
                _isBoosted = data.IsBoosted;
                SetupBonuses(data);
            }
            SetupDefaultTitle();
            // The level-up screen is not in _rewardTriggerOrder; it plays first, and the first
            // MoveToNextTrigger call moves on to the first reward.
            PopupAnimator.SetTrigger(ANIMATOR_LEVELUP_TRIGGER);
        }

        /// <summary>
        /// Takes the first non-null slot, so rewards play in ascending Priority. For example,
        /// MaxBet at 0, CreditBonus at 3 and StoreUpgrade at 5 give three calls that show max bet,
        /// credit bonus, then store upgrade, and a fourth call that hides the popup.
        /// </summary>
        public void MoveToNextTrigger()
        {
            for (int i = 0; i < _rewardTriggerOrder.Length; i++)
            {
                if (_rewardTriggerOrder[i] != null)
                {
                    switch (_rewardTriggerOrder[i].AnimatorParam)
                    {
                        case ANIMATOR_STORE_UPGRADE_TRIGGER:
                            _doesNeedToShowStoreAfterUpgrade = true;
                            break;
                        case ANIMATOR_CREDIT_BONUS_TRIGGER:
                            SendCoinSourceAnalyticsEvent();
                            // The effect size follows the manager's IsBoostActive, which is
                            // separate from the _isBoosted flag that picks the title.
                            if (Client.LevelUpManager.IsBoostActive)
                                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion_Bigger, _coinEffectPosition.position);
                            else
                                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, _coinEffectPosition.position);
                            break;
                        default:
                            break;
                    }


                    // The reward's own trigger selects its screen and Bonus_Switch starts the
                    // transition; both are set on every step.
                    PopupAnimator.SetTrigger(_rewardTriggerOrder[i].AnimatorParam);
                    PopupAnimator.SetTrigger("Bonus_Switch");
                    AudioController.Play(F88SoundManager.SoundType.PopupAction_Levelup.ToString());

                    _titleText.text = GetPopUpTitleTextByMatchingRewardCase(_rewardTriggerOrder[i].AnimatorParam);
                    // Clearing the slot before returning is what makes the next call advance;
                    // without it the same reward would replay on every call.
                    _rewardTriggerOrder[i] = null;
                    return;
                }
            }

            Hide(0.0f);
        }

        #endregion

        #region Private Functions
        /// <summary>
        /// The array is recreated on each call, so rewards from an earlier level-up never carry
        /// over. Every reward's Priority must be between 0 and 9, and two rewards with the same
        /// Priority leave only the one assigned later.
        /// </summary>
        private void SetupBonuses(F88LevelupFeatureData levelUpFeatureData) 
        {
            //10 is the max size when everything is unlocked
            _rewardTriggerOrder = new F88LevelupBaseReward[10];

            if (levelUpFeatureData == null)
                return;

            if (levelUpFeatureData.RewardData == null)
                return;

            var data = levelUpFeatureData.RewardData;

            if (data.MaxBet != null)
            {
                data.MaxBet.AnimatorParam = ANIMATOR_MAXBET_TRIGGER;
                _rewardTriggerOrder[data.MaxBet.Priority] = data.MaxBet;
            }

            //: New Episode 
            if (data.UnlockedEpisodes != null)
            {
                // Only the first unlocked episode is shown, even when several are listed.
                var targetEpisodeData = data.UnlockedEpisodes.EpisodeData[0];

                SetupImage(targetEpisodeData.ID, "LobbyCircle_{0}", _episodeLogo);

                _episodeNumberTitle.text = EPISODE_NUMBER_TITLE_FORMAT.Formato(data.UnlockedEpisodes.EpisodeData[0].ID);
                _episodeTitle.text = data.UnlockedEpisodes.EpisodeData[0].Name.ToUpper();

                data.UnlockedEpisodes.AnimatorParam = ANIMATOR_EPISODE_UNLOCK_TRIGGER;
                _rewardTriggerOrder[data.UnlockedEpisodes.Priority] = data.UnlockedEpisodes;
            }

            //: New Game 
            if (data.UnlockedSlots != null)
            {
                var targetGameData = data.UnlockedSlots.SlotData[0];
                // An unlocked slot that is not available is left out of the sequence entirely, and
                // its logo is not loaded.
                if (Client.Slots.IsSlotAvailable(targetGameData.ID))
                {
                    SetupImage(targetGameData.ID, "SlotCircle_{0}", _slotLogo);
                    data.UnlockedSlots.AnimatorParam = ANIMATOR_GAME_UNLOCK_TRIGGER;
                    _rewardTriggerOrder[data.UnlockedSlots.Priority] = data.UnlockedSlots;
                }
            }

            //: Credit Bonus
            if (data.CreditBonus != null)
            {
                // Bonus amounts arrive in hundredths and are divided by 100 for display; the store
                // upgrade's HighestBonus below is shown as given.
                _creditBonusAmount.UpdateNumber((decimal)(data.CreditBonus.BonusAmount / 100));
                data.CreditBonus.AnimatorParam = ANIMATOR_CREDIT_BONUS_TRIGGER;
                _rewardTriggerOrder[data.CreditBonus.Priority] = data.CreditBonus;
            }

            //: Hourly Bonus
            if (data.HourlyBonus != null)
            {
                _FreeBonusAmount.UpdateNumber((decimal)(data.HourlyBonus.NewBonusAmount / 100));
                data.HourlyBonus.AnimatorParam = ANIMATOR_HOURLY_BONUS_TRIGGER;
                _rewardTriggerOrder[data.HourlyBonus.Priority] = data.HourlyBonus;
            }

            //: Daily Bonus
            if (data.DailyBonus != null)
            {
                _DailyBonusAmount.UpdateNumber((decimal)(data.DailyBonus.NewBonus / 100));
                data.DailyBonus.AnimatorParam = ANIMATOR_DAILY_BONUS_TRIGGER;
                _rewardTriggerOrder[data.DailyBonus.Priority] = data.DailyBonus;
            }

            //: Store Upgrade
            if (data.StoreUpgrade != null)
            {
                // Player changes
                Client.F88Player.PreviousStoreLevel = data.StoreUpgrade.PreviousStoreLevel;
                // The player's store levels change here at setup, before the store upgrade screen
                // is reached.
                Client.F88Player.StoreLevel = data.StoreUpgrade.StoreLevel;

                _newStoreAmount.UpdateNumber((decimal)(data.StoreUpgrade.HighestBonus));
                data.StoreUpgrade.AnimatorParam = ANIMATOR_STORE_UPGRADE_TRIGGER;
                _rewardTriggerOrder[data.StoreUpgrade.Priority] = data.StoreUpgrade;
            }

            // Runs whenever RewardData is present, with or without a store upgrade, and uses the
            // previous store level that may just have been set above.
            Client.Store.RequestStores(Client.F88Player.PreviousStoreLevel);
        }

        /// <summary>
        /// Builds the asset name from the format and ID. It checks the manifest first, so a missing
        /// asset fails at once through the same error path as a failed load.
        /// </summary>
        private void SetupImage(int ID, string assetFormat, RawImage rawImage)
        {
            string loadingImageString = assetFormat.Formato(ID);

            if (!Client.Assets.Manifest.HasClientAsset(loadingImageString))
            {
                OnImageLoadError(new Exception(ERROR_MISSING_REWARD_ASSET.Formato(loadingImageString)), rawImage);
                return;
            }

            // The load completes through these callbacks, so the logo may be filled in after setup
            // has returned.
            Client.LoadAsset(loadingImageString,
                (SGAssetManifestScriptableObject obj) => { OnImageLoaded(obj, rawImage); },
                (Exception e) => { OnImageLoadError(e, rawImage); });
        }

        private void OnImageLoaded(SGAssetManifestScriptableObject loadedObject, RawImage rawImage)
        {
            // A loaded object that is not a sprite reference is treated as an error and hides the
            // logo.
            F88SpriteReference spriteRef = loadedObject.Asset.Asset as F88SpriteReference;
            if (spriteRef == null)
            {
                OnImageLoadError(new Exception(ERROR_MISSING_SPRITE_REF.Formato(loadedObject.name)), rawImage);
                return;
            }

            rawImage.texture = spriteRef.Texture;
            rawImage.enabled = true;
        }

        private void OnImageLoadError(Exception e, RawImage rawImage)
        {
            // Unity's object truth test is false for a destroyed component, which this callback
            // may outlive.
            if (rawImage)
            {
                rawImage.enabled = false;
            }
            // The exception is reported as handled and not rethrown, so a missing logo only hides
            // that image and the sequence goes on.
            Client.Crittercism.CallLogHandledException(e);
        }

        /// <summary>
        /// Maps a reward trigger to its title. Level-up and max bet give the congratulations text
        /// and an episode unlock gives the episode text. A credit bonus with boost data present and
        /// _isBoosted set gives the boosted text, for example "YOUR PRIZE X3" for a multiplier of
        /// 3. Every other case gives the plain prize text.
        /// </summary>
        private string GetPopUpTitleTextByMatchingRewardCase(string In_AnimationParamText)
        {
            if (In_AnimationParamText == ANIMATOR_LEVELUP_TRIGGER || In_AnimationParamText == ANIMATOR_MAXBET_TRIGGER)
            {
                return NEW_LEVEL_UNLOCKED_TEXT;
            }
            else if (In_AnimationParamText == ANIMATOR_EPISODE_UNLOCK_TRIGGER)
            {
                return NEW_EPISODE_UNLOCKED_TEXT;
            }
            else if (In_AnimationParamText == ANIMATOR_CREDIT_BONUS_TRIGGER)
            {
                if (Client.LevelUpManager.LevelUpBoostData != null)
                {
                    if (_isBoosted)
                    {
                        return String.Format(BOOSTED_REWARD_PRIZE_TEXT, Client.LevelUpManager.LevelUpBoostData.Multiplier);
                    }
                }
            }

            return REWARD_PRIZE_TEXT;
        }

        private void SetupDefaultTitle()
        {
            _titleText.text = NEW_LEVEL_UNLOCKED_TEXT;
        }

        #endregion

        #region Store Routines
        /// <summary>
        /// Opens the coin store once, after the exit, only if the store upgrade screen was shown,
        /// and clears the flag so it does not reopen.
        /// </summary>
        private void OpenStoreIfStoreLeveledUp()
        {
            if (_doesNeedToShowStoreAfterUpgrade)
            {
                IF88StoreModel storeModel = null;
                F88StoreService.TryGetStoreData(StoreTypes.buy_coins.ToString(), out storeModel);

                Client.StoreManager.OpenStore(StoreTypes.buy_coins, "store_upgrade", true);
                _doesNeedToShowStoreAfterUpgrade = false;
            }
        }
        #endregion

        #region Analytics
        /// <summary>
        /// Logs the level-up credit bonus as coin inflow; sent only with Redshift enabled and only
        /// when the credit bonus screen is reached.
        /// </summary>
        private void SendCoinSourceAnalyticsEvent()
        {
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventProperties = new Dictionary<string, object>();
                // Sent as the text "True" or "False", depending on whether a max bet reward came
                // with this level-up.
                eventProperties.Add("max_bet_changed", (_currentLevelupData.RewardData.MaxBet != null).ToString());
                // The level before this level-up: for example, Level 12 with GainedLevels 3 gives
                // 9.
                eventProperties.Add("previous_level", _currentLevelupData.Level - _currentLevelupData.GainedLevels);
                eventProperties.Add("inflow_outflow", "inflow");

                // The amount property is added only when a credit bonus exists.
                if (_currentLevelupData.RewardData != null &&_currentLevelupData.RewardData.CreditBonus != null)
                {
                    eventProperties.Add("amount", ((_currentLevelupData.RewardData.CreditBonus.BonusAmount).NoCents()));
                }
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceLevelUp, eventProperties);
            }
        }
        #endregion
    }
}
