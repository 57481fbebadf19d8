/*
 * Drives the bottom-bar promo button from the slot feature manager's data: once that data is ready
 * it swaps the default button for the promo icon and scroll text, hooks the promo timer to a "Play
 * ..." label, and on click either opens the preview slot's lobby or launches the promo slot. If
 * the data is not ready at Init, it waits for one FeatureSlotIconUpdate event and then
 * unsubscribes. When the timer's kill signal arrives, the default button comes back.
 */
using System.Collections.Generic;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class PromoButtonViewController : F88MonoBehaviour, IBottomBarElement
    {
        private const string SLOT_PREVIEW_ICON = "preview_icon";
        private const string PROMO_TIMER_FORMAT = "Play {0}";
        private const string PROMO_BUTTON_NAME = "PromoButton";

        [SerializeField]
        private GameObject _defaultButton;
        [SerializeField]
        private Image _promoButton;
        [SerializeField]
        private Text _scrollTextLabel;

        [SerializeField]
        private GameObject _timerObject;
        [SerializeField]
        private Text _timerTextLabel;

        public void Init()
        {
            setupPromoButton();
        }

        public void Deinit()
        {
            Client.Remove<F88SlotFeatureManager.FeatureSlotIconUpdate>(UpdateFeatureSlotIcon);
            // The timer outlives this button, so its callbacks are taken off it.
            if (!string.IsNullOrEmpty(Client.SlotFeatureManager.TimerToken))
            {
                Client.TimerManager.UnregisterTimer(Client.SlotFeatureManager.TimerToken, onTimerUpdate);
                Client.TimerManager.UnregisterTimer(Client.SlotFeatureManager.TimerToken, onTimerKillSignal);
            }
        }

        public void ToggleInput(bool toggle) { /* Not Used */ }

        public void OnPromoButtonClicked()
        {
            var featureData = Client.SlotFeatureManager.FeatureData;

            if (featureData == null)
            {
                return;
            }

            // A preview slot, when present, takes priority over the promo slot for choosing the
            // game.
            var previewMode = featureData.PreviewSlot != null;
            var gameID = previewMode ? featureData.PreviewSlot.GameID : featureData.PromoSlot.GameID;
            var lobbyID = Client.LobbyManager.GameToLobbyID.ContainsKey(gameID) ? Client.LobbyManager.GameToLobbyID[gameID] : -1;

            // Sent on every click; the phase property is added only in preview mode, e.g. Phase
            // "new" becomes "new_slot".
            var evt = new F88AnalyticsEvent("PreviewSlotIconClicked");
            evt.SetProperty("lobby_type", Client.LobbyManager.GetLobbyID());

            if (previewMode)
                evt.SetProperty("phase", string.Format("{0}_slot", featureData.PreviewSlot.Phase));

            Client.Broadcast(evt);

            // A new preview slot opens its lobby focused on that game and stops here, with origin
            // and button passed as extra properties.
            if (featureData.PreviewSlot != null && featureData.PreviewSlot.Phase == "new")
            {
                if (Client.AnalyticsService.RedshiftEnabled)
                    Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BottomBarRightButtonClicked, null);
                    
                var properties = new Dictionary<string, object>();
                properties.Add("origin", SLOT_PREVIEW_ICON);
                properties.Add("button", PROMO_BUTTON_NAME);

                Client.GameActionsService.GoToLobby(
                    featureData.PreviewSlot.LobbyID,
                    featureData.PreviewSlot.GameID,
                    properties,
                    false);

                return;
            }
            else
            {
                // Otherwise the slot starts directly; the remaining timer time is attached only
                // when a timer token exists.
                var sgParameters = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(Client.SlotFeatureManager.TimerToken))
                {
                    sgParameters.Add("timer", Client.TimerManager.GetTimerTimeLeft(Client.SlotFeatureManager.TimerToken));
                }

                Client.GameActionsService.GoToSlot(
                    gameID,
                    "bottom_bar_button",
                    additionEventPairs: sgParameters);
            }
        }

        /// <summary>
        /// Receives the timer's formatted time, e.g. "05:00" becomes "Play 05:00"; it writes only
        /// while a promo slot is known.
        /// </summary>
        private void onTimerUpdate(string token, string timespan)
        {
            if (Client.SlotFeatureManager.FeatureData != null && Client.SlotFeatureManager.FeatureData.PromoSlot != null)
            {
                _timerTextLabel.text = string.Format(PROMO_TIMER_FORMAT, timespan);
            }
        }

        /// <summary>
        /// Brings back the default button and hides the promo one.
        /// </summary>
        private void onTimerKillSignal(string token)
        {
            _defaultButton.SetActive(true);
            _promoButton.gameObject.SetActive(false);
        }

        private void setupPromoButton()
        {
            // Not ready yet: subscribe, so UpdateFeatureSlotIcon runs when the manager broadcasts
            // the icon update.
            if (Client.SlotFeatureManager.FeatureData == null || !Client.SlotFeatureManager.FeatureData.DataReady)
            {
                Client.Add<F88SlotFeatureManager.FeatureSlotIconUpdate>(UpdateFeatureSlotIcon, uint.MaxValue);
                return;
            }

            // The data is already ready, so the same update runs at once; its event argument is
            // not used.
            UpdateFeatureSlotIcon(null);
        }

        private void UpdateFeatureSlotIcon(F88SlotFeatureManager.FeatureSlotIconUpdate data)
        {
            var featureData = Client.SlotFeatureManager.FeatureData;
            if (featureData == null)
            {
                return;
            }

            // The timer label is shown only for a promo slot, not while a preview slot is set.
            if (_timerObject != null)
                _timerObject.SetActive(featureData.PreviewSlot == null);

            // Without a token no timer callbacks are attached here, so the label is not refreshed
            // and no kill signal reaches this button.
            if (!string.IsNullOrEmpty(Client.SlotFeatureManager.TimerToken))
            {
                Client.TimerManager.RegisterTimer(Client.SlotFeatureManager.TimerToken, onTimerUpdate);
                Client.TimerManager.RegisterTimer(Client.SlotFeatureManager.TimerToken, onTimerKillSignal);
            }

            _defaultButton.SetActive(false);
            _promoButton.gameObject.SetActive(true);
            _promoButton.sprite = featureData.IconImage;
            _scrollTextLabel.text = featureData.ScrollText;
            // Unsubscribing here makes the wait one-shot; Deinit removes the handler again in case
            // the event never fired.
            Client.Remove<F88SlotFeatureManager.FeatureSlotIconUpdate>(UpdateFeatureSlotIcon);
        }
    }
}
