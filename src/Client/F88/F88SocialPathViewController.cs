/*
 * Shows a popup asking the player whether to send a gift to one friend or to all friends, and
 * reports impressions and clicks to analytics. Setup saves the editor's placeholder profile
 * texture and creates the image-update event, so it must run before UpdateData, UpdateImage or
 * Reset. UpdateData stores the player, starts a profile image download and fills in the question
 * text. On entry, the popup broadcasts itself and then sends an impression that reads the stored
 * player's level, so UpdateData must have run by that point. Each button logs a click, passes a
 * card wrapping the stored player to the social zone, and hides the popup from the callback it
 * supplies; Reset on exit puts back the placeholder and clears the player.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    public class F88SocialPathViewController : F88BasePopupController
    {
        /// <summary>
        /// UpdateData replaces {0} with the player's first name, giving "Would you like to send a
        /// gift to" followed by that name and a question mark.
        /// </summary>
        public const string TEXT_GIFT_REQUEST = "Would you like to send a gift to {0}?";

        public const string EVENT_MISTERY_GIFT_POPUP_IMPRESSION = "SendMisteryGiftPopupImp";
        public const string EVENT_MISTERY_GIFT_BUTTON_CLICKED = "SendMisteryGiftPopupClick";

        /// <summary>
        /// The impression creates an id under this key, and each click looks it up again, so clicks
        /// share the id of the impression before them.
        /// </summary>
        private const string MYSTERY_GIFT_POPUP_IMPRESSION_KEY = "mystery_gift_popup_impression_key";

        private const string PROPERTY_FRIEND_PLAYER_ID = "friend_player_id";

        [SerializeField]
        private RawImage m_ProfileImage;

        [SerializeField]
        private Text m_ContentText;

        [SerializeField]
        private Text m_OkButtonText;

        [SerializeField]
        private Text m_SendAllButtonText;

        /// <summary>
        /// Reset puts this texture back after a downloaded image has replaced it.
        /// </summary>
        private Texture m_OriginalProfileImage;
        private F88BasePlayer m_CurrentPlayer;
        /// <summary>
        /// Setup creates this event; until then it is null and any listener call on it throws.
        /// </summary>
        UnityEvent<Texture2D> OnPlayerImageUpdate;

        /// <summary>
        /// Payload of the broadcast sent when the popup starts entering, giving listeners a
        /// reference to this popup.
        /// </summary>
        public class F88Event_SocialPathOpeningEvent
        {
            public F88SocialPathViewController Popup;
        }

        public override void Setup(Dictionary<string, object> popupData)
        {
            base.Setup(popupData);
            // This is read before any UpdateData call, so it holds the editor's texture rather
            // than a downloaded one.
            m_OriginalProfileImage = m_ProfileImage.texture;
            OnPlayerImageUpdate = new TextureUpdateEvent();
        }

        #region Event functions
        /// <summary>
        /// Child classes should override this to provide additional/different behaviour when the popup starts the "enter" animation
        /// Base function should always be called at the end if overriden.
        /// </summary>
        protected override void OnPopupEnterStart()
        {
            Client.Broadcast(new F88Event_SocialPathOpeningEvent { Popup = this });
            SendPopupImpressionAnalyticsEvent();
        }

        /// <summary>
        /// Child classes should override this to provide additional/different behaviour when the popup finishes the "exit" animation.
        /// Base function should always be called at the end if overriden.
        /// </summary>
        protected override void OnPopupExitEnd()
        {
            // Clears the player and text when the exit ends, so a reused popup does not show the
            // previous friend.
            Reset();
        }

        #endregion

        #region Data processing
        public void UpdateData(F88BasePlayer player)
        {
            m_CurrentPlayer = player;
            // A listener is added on every call, but UpdateImage removes itself the first time it
            // runs, so each download sets the texture once.
            OnPlayerImageUpdate.AddListener(UpdateImage);
            Client.Facebook.DownloadFacebookPlayerProfileImage(m_CurrentPlayer, OnPlayerImageUpdate);
            m_ContentText.text = string.Format(TEXT_GIFT_REQUEST, player.FirstName);
        }

        private void UpdateImage(Texture2D image)
        {
            OnPlayerImageUpdate.RemoveListener(UpdateImage);
            m_ProfileImage.texture = image;
        }

        public void Reset()
        {
            // Removing listeners means a download that finishes after exit no longer reaches
            // UpdateImage, so the restored placeholder stays.
            OnPlayerImageUpdate.RemoveAllListeners();
            m_ProfileImage.texture = m_OriginalProfileImage;
            m_ContentText.text = string.Empty;
            m_CurrentPlayer = null;
        }
        #endregion

        #region Button clicks
        public void OnOkayButtonClicked()
        {
            SendPopupButtonClickedAnalyticsEvent(m_OkButtonText.text);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventAttributes = new Dictionary<string, object>();
                // A count of 1 marks a send to one friend; the send-all handler sends -1 under the
                // same event id.
                eventAttributes.Add("element_count", 1);
                eventAttributes.Add("element_amount", "_");

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SendMisteryGiftPopupClick, eventAttributes);
            }
            
            // The card has id "0" and type NONE and carries the player stored by UpdateData.
            F88SocialCardData cardData = new F88SocialCardData("0", F88SocialCardType.NONE, m_CurrentPlayer);
            // The claim handler is empty and only gives the card an action to carry.
            cardData.OnClaimAction = HandleCardClaim;
            Client.SocialZone.SendGift("path_friend_icon", cardData, delegate
            {
                // The popup stays open until the social zone runs this callback, which then hides
                // it with zero delay.
                Hide(0f);
            });
        }

        public void OnSendAllButtonClicked()
        {
            SendPopupButtonClickedAnalyticsEvent(m_SendAllButtonText.text);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventAttributes = new Dictionary<string, object>();
                eventAttributes.Add("element_count", -1);
                eventAttributes.Add("element_amount", "_");

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SendMisteryGiftPopupClick, eventAttributes);
            }
            
            F88SocialCardData cardData = new F88SocialCardData("0", F88SocialCardType.NONE, m_CurrentPlayer);
            cardData.OnClaimAction = HandleCardClaim;
            // This uses the same card and hide callback as the single-friend send, but targets all
            // friends, and the last argument is passed as null.
            Client.SocialZone.SendGiftToAllFriends("path_friend_icon", cardData, delegate
            {
                Hide(0f);
            }, null);
        }
        /// <summary>
        /// This function is needed for reporting purpose.
        /// </summary>
        /// <param name="unused"></param>
        private void HandleCardClaim(long unused)
        {
            //Nothing to do
        }
        #endregion

        #region Analytics
        private void SendPopupImpressionAnalyticsEvent()
        {
            F88AnalyticsEvent eventObj = new F88AnalyticsEvent(EVENT_MISTERY_GIFT_POPUP_IMPRESSION);
            eventObj.SetProperty("location", Client.AnalyticsService.Location);
            eventObj.SetProperty("level", m_CurrentPlayer.PlayerLevel);

            Client.Broadcast(eventObj);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventAttributes = new Dictionary<string, object>();
                eventAttributes.Add("action", "impression");
                // CreateImpression records a new id under the key, and GetImpression reads it back
                // for each later click.
                eventAttributes.Add("impression_id", F88.Analytics.AnalyticsService.CreateImpression(MYSTERY_GIFT_POPUP_IMPRESSION_KEY));
                eventAttributes.Add("button", "_");
                eventAttributes.Add("loading_time", LoadingTime);
                // The impression always sends zero here.
                eventAttributes.Add("loading_sequence_time", 0f);        // This will be filled in first *clicked event

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.MysteryGiftPopupInteraction, eventAttributes);
            }
        }

        private void SendPopupButtonClickedAnalyticsEvent(string buttonName)
        {
            F88AnalyticsEvent eventObj = new F88AnalyticsEvent(EVENT_MISTERY_GIFT_BUTTON_CLICKED);
            eventObj.SetProperty("location", Client.AnalyticsService.Location);
            eventObj.SetProperty("level", m_CurrentPlayer.PlayerLevel);
            eventObj.SetProperty("button", buttonName);

            Client.Broadcast(eventObj);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventAttributes = new Dictionary<string, object>();
                eventAttributes.Add("action", "clicked");
                eventAttributes.Add("impression_id", F88.Analytics.AnalyticsService.GetImpression(MYSTERY_GIFT_POPUP_IMPRESSION_KEY));
                eventAttributes.Add("button", buttonName);
                eventAttributes.Add("loading_time", LoadingTime);
                // Unlike the impression, a click reports the time that the counting service gives
                // for the popup-start timer key.
                eventAttributes.Add("loading_sequence_time", Client.CountingService.GetLoadingTime(TimerKeySincePopupStart, true));

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.MysteryGiftPopupInteraction, eventAttributes);
            }
        }
        #endregion
    }
}
