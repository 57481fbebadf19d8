/*
 * Drives the level-up gifts feature from server feature data. OnFeatureDataReceived dispatches
 * each payload: a claim summary replaces the set with an empty stub and returns early, and a new
 * gift set is stored and starts the timer and controller. A tutorial flag may show the tutorial
 * popup once. A progress update merges gift states and ends the feature when every gift is
 * claimed. KillFeature tears down the timer and controller and signals listeners, and a later
 * gift-set payload starts them again.
 */
namespace RENNOTIA.Client.F88
{
    using System;
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.Events;

    using Newtonsoft.Json;

    using System.Linq;

    public class F88LevelupGiftModel : BaseFeatureModel<F88LevelupGiftsFeatureData>, IF88LevelupGiftsModel
    {
        /// <summary>
        /// Subscribers receive the gifts from the progress payload itself, not the merged
        /// FeatureSet.
        /// </summary>
        public event Action<List<F88LevelupGiftData>> GiftUpdateEvent;
        public event Action<F88LevelupGiftsUnclaimedData> UnclaimedGiftsEvent;
        public event Action KillSignalEvent;

        private const string FORMAT_CLAIM_ENDPOINT = "/level_up_gifts/claim/gift/{0}/{1}/{2}";
        private const string KEY_PLAYER_START_LEVEL_FORMAT = "PlayerStartLevel_{0}";
        private const string KEY_PLAYER_SAW_TUTORIAL = "LevelupGiftsTutorial";

        public F88LevelupGiftsSetData FeatureSet { get; private set; }
        public int PlayerStartingLevel { get; private set; }

        public string TimerToken { get; private set; }

        private F88LevelupGiftsController _controller;
        private F88LevelupGiftsAnalytics _analytics;

#region Overrides
        public F88LevelupGiftModel(IF88Client client) : base(client)
        {
            _analytics = new F88LevelupGiftsAnalytics(this);
        }

        /// <summary>
        /// Teardown takes the logout path, so the timer token is cleared without stopping the
        /// timer.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            KillFeature(true);
        }

#endregion
        public void ClaimGift(int id)
        {
            // The endpoint segments are player ID, set ID and gift ID in that order; for example,
            // player 7, set 3, gift 12 gives /level_up_gifts/claim/gift/7/3/12.
            string uri = FORMAT_CLAIM_ENDPOINT.Formato(this.Client.F88Player.ID, FeatureSet.ID, id);
            this.Client.Broadcast(new F88QuickServerRequest(uri));
        }

        protected override void OnFeatureDataReceived(F88LevelupGiftsFeatureData data)
        {
            // A claim summary takes precedence, and any other sections in the same payload are
            // ignored.
            if (data.LevelupGiftsClaim != null)
            {
                ProcessFeatureUnclaimedData(data.LevelupGiftsClaim);
                return;
            }

            if (data.LevelupSetupData != null)
            {
                ProcessNewFeatureData(data.LevelupSetupData);

                // This check runs after ProcessNewFeatureData because AreAllGiftsClaimed reads the
                // FeatureSet that call stores.
                if (!AreAllGiftsClaimed())
                {
                    _analytics.SendFirstTimeInitiatedEvent();
                }
            }

            if (data.IsTutorial)
            {
                TryShowingTutorial();
            }

            // Progress updates expect a gift set to have been stored already, since merging looks
            // each gift up in FeatureSet.
            if (data.LevelupGiftsChange != null)
            {
                ProcessFeatureUpdate(data.LevelupGiftsChange);

                if (AreAllGiftsClaimed())
                {
                    _analytics.SendViewIndicatorClosedEvent("feature_ended");
                    KillFeature(false);
                }
            }
        }

        private void OnTutorialDismissed(int secondsInTutorial)
        {
            _analytics.SendTutorialCompletedEvent(secondsInTutorial);
        }

        /// <summary>
        /// Expiry ends the feature on the non-logout path, so the timer is stopped and the
        /// controller disposed.
        /// </summary>
        private void OnTimerTimeout(string token)
        {
            KillFeature(false);
        }

        protected override void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            KillFeature(true);
        }

        /// <summary>
        /// Shows the tutorial popup at most once per stored prefs. It is skipped when the set is
        /// fully claimed or the seen flag is already set, and the flag is written right after the
        /// popup request.
        /// </summary>
        private void TryShowingTutorial()
        {
            if (AreAllGiftsClaimed())
            {
                return;
            }

            if (F88PlayerPrefs.GetBool(KEY_PLAYER_SAW_TUTORIAL, false))
            {
                return;
            }

            TutorialConfig config = F88TutorialConfigs.GetLevelUpGiftsTutorialConfigData();
            config.Callback = OnTutorialDismissed;

            Dictionary<string, object> tutorialData = new Dictionary<string, object>();
            tutorialData.Add("PopupConfig", config);

            this.Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.Tutorial.ToString(), extraData: tutorialData));

            F88PlayerPrefs.SetBool(KEY_PLAYER_SAW_TUTORIAL, true, false);
        }

        private void ProcessNewFeatureData(F88LevelupGiftsSetData setData)
        {
            FeatureSet = setData;

            // A fully claimed set gets no timer or controller. An empty gift array also counts as
            // fully claimed, because All is true on an empty sequence.
            if (AreAllGiftsClaimed())
            {
                return;
            }

            CreateOrUpdateTimer(setData.SecondsLeft);


            if (_controller == null)
            {
                _controller = new F88LevelupGiftsController(this, this.Client.FeatureControllers.LayoutController, _analytics);
                _analytics.SendFirstTimeInitiatedEvent();
            }

            SetPlayerStartLevel();
        }

        private void ProcessFeatureUpdate(F88LevelupGiftsSetData updateData)
        {
            UpdateCurrentSetData(updateData.Gifts);
            CreateOrUpdateTimer(updateData.SecondsLeft);

            if (GiftUpdateEvent != null)
            {
                GiftUpdateEvent(updateData.Gifts.ToList());
            }
        }

        private void ProcessFeatureUnclaimedData(F88LevelupGiftsUnclaimedData claimData)
        {
            // A stub set with an empty gift list.
            FeatureSet = new F88LevelupGiftsSetData()
            {
                EventTimestamp = claimData.EventTimestamp,
                Gifts = new F88LevelupGiftData[0]
            };

            // The controller is created here without the first-time analytics event that
            // ProcessNewFeatureData sends.
            if (_controller == null)
            {
                _controller = new F88LevelupGiftsController(this, this.Client.FeatureControllers.LayoutController, _analytics);
            }

            if (UnclaimedGiftsEvent != null)
            {
                UnclaimedGiftsEvent(claimData);
            }
        }

        private void UpdateCurrentSetData(F88LevelupGiftData[] giftUpdates)
        {
            foreach (F88LevelupGiftData giftUpdate in giftUpdates)
            {
                // Updates are matched to stored gifts by Id, and ids missing from the stored set
                // are skipped.
                F88LevelupGiftData originalGift = FeatureSet.Gifts.FirstOrDefault((giftData) => giftData.Id == giftUpdate.Id);
                if (originalGift == null)
                {
                    continue;
                }

                originalGift.State = giftUpdate.State;

                // Analytics fire every time an update reports open or claimed, using the coin
                // reward looked up from the stored gift.
                switch (originalGift.State)
                {
                    case F88LevelupGiftData.STATE_CLOSED:
                        break;
                    case F88LevelupGiftData.STATE_OPEN:
                        _analytics.SendGiftOpenedEvent(GetGiftCoinsReward(originalGift));
                        break;
                    case F88LevelupGiftData.STATE_CLAIMED:
                        _analytics.SendGiftClaimedEvent(GetGiftCoinsReward(originalGift));
                        break;
                }
            }
        }

        /// <summary>
        /// The first call creates and starts a timer ending secondsLeft from now, with
        /// OnTimerTimeout as its callback; later calls move the existing timer's end. KillFeature
        /// nulls the token, so the first call after a kill creates a fresh timer.
        /// </summary>
        private void CreateOrUpdateTimer(long secondsLeft)
        {
            if (TimerToken == null)
            {
                TimerToken = this.Client.TimerManager.CreateTimer(DateTime.UtcNow + TimeSpan.FromSeconds(secondsLeft), eTimeFormatType.HoursMinutesSecondsPadded, null, OnTimerTimeout, null);
                this.Client.TimerManager.StartTimer(TimerToken);
            }
            else
            {
                this.Client.TimerManager.UpdateTimerEndTime(TimerToken, secondsLeft);
            }
        }

        private bool AreAllGiftsClaimed()
        {
            return FeatureSet.Gifts.All((gift) => gift.State == F88LevelupGiftData.STATE_CLAIMED);
        }

        /// <summary>
        /// Returns the whole-coin value of the first get_coins reward, or 0 when the gift has none;
        /// for example, 250000 cents returns 2500.
        /// </summary>
        private long GetGiftCoinsReward(F88LevelupGiftData gift)
        {
            F88LevelupGiftData originalGift = FeatureSet.Gifts.First((setGift) => setGift.Id == gift.Id);
            if (originalGift == null)
            {
                return -1;
            }

            long coins = 0;
            foreach (F88LevelupGiftRewardData reward in originalGift.Rewards)
            {
                if (reward.Type != F88LevelupGiftRewardData.TYPE_COINS)
                {
                    continue;
                }
                coins = reward.Value;
                break;
            }
            return coins;
        }

        private void SetPlayerStartLevel()
        {
            // The key includes the analytics event hash, so each event keeps its own start level.
            string prefsKey = string.Format(KEY_PLAYER_START_LEVEL_FORMAT, _analytics.CurrentEventHash);
            int playerStartLevel = F88PlayerPrefs.GetInt(prefsKey, -1, true);
            // -1 is the not-yet-stored default: the first run records the player's current level,
            // and later runs for the same event reuse it.
            if (playerStartLevel < 0)
            {
                PlayerStartingLevel = (int)this.Client.F88Player.Level.Value;
                F88PlayerPrefs.SetInt(prefsKey, PlayerStartingLevel, true);
            }
            else
            {
                PlayerStartingLevel = playerStartLevel;
            }
        }

        /// <summary>
        /// Disposes the controller, stops the timer only on the non-logout path, always clears the
        /// token, then raises KillSignalEvent so listeners can tear down.
        /// </summary>
        private void KillFeature(bool isLogout = false)
        {
            if (_controller != null)
            {
                _controller.Dispose();
                _controller = null;
            }

            if (!isLogout && TimerToken != null)
            {
                this.Client.TimerManager.StopTimer(TimerToken);
            }
            TimerToken = null;

            if (KillSignalEvent != null)
            {
                KillSignalEvent();
            }
        }
    }
}
