/*
 * Shows one friend entry with a name cut to 8 characters, a profile picture and a gift button.
 * Start requests the player's profile image through a UnityEvent. It also subscribes to
 * collect-tab updates, which show or hide the gift button depending on whether the player is
 * excluded from gifts. Gifting opens the LobbyGift popup with the player's level, sends analytics,
 * and waits for the social path opening event to hand the player to that popup. A sprite built
 * from a downloaded image is destroyed with the entry, together with its texture.
 */
using System;
using RENNOTIA.Client.F88;
using RENNOTIA.Shared.Analytics;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace RENNOTIA.Client.F88
{
    [Serializable]
    public class GiftFriendEvent : UnityEvent<F88FriendLabelViewController>
    {
    }

    public class F88FriendLabelViewController : F88MonoBehaviour
    {
        /// <summary>
        /// Key under which the player's level is passed to the gift popup.
        /// </summary>
        public const string EXTRA_DATA_PLAYER_LEVEL = "player_level";

        public F88BasePlayer Player { get; set; }
        public string PlayerID { get; set; }
        public string FullName { get; private set; }

        [SerializeField] private Text _nameText = null;
        [SerializeField] private Image _profileImage = null;
        [SerializeField] private Button _giftButton = null;
        [SerializeField] private GiftFriendEvent _onGiftClicked = null;

        private UnityEvent<Texture2D> OnPlayerImageReady;

        /// <summary>
        /// Set only when a downloaded image has been made into a sprite. OnDestroy therefore frees
        /// only the sprite and texture this object created, not a sprite assigned in the prefab.
        /// </summary>
        private bool destroyFlag;

        protected void Start()
        {
            OnPlayerImageReady = new TextureUpdateEvent();
            OnPlayerImageReady.AddListener(SetImage);
            // Player must be assigned before Start runs, since the download uses it.
            Client.Facebook.DownloadFacebookPlayerProfileImage(Player, OnPlayerImageReady);

            Client.Add<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(HandleDataUpdate, uint.MaxValue);
        }

        public void OnDestroy()
        {
            OnPlayerImageReady.RemoveListener(SetImage);
            Client.Remove<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(HandleDataUpdate);

            if (destroyFlag)
            {
                Object.Destroy(_profileImage.sprite.texture);
                Object.Destroy(_profileImage.sprite);
            }
        }

        public void SetImage(Texture2D image)
        {
            if (image == null) return;
            destroyFlag = true;

            // The sprite covers the whole texture and has a centered pivot.
            var texture = Sprite.Create(image, new Rect(0, 0, image.width, image.height), new Vector2(0.5f, 0.5f));
            _profileImage.sprite = texture;
        }

        public Image GetImage()
        {
            return _profileImage;
        }

        public void SetName(string name)
        {
            // FullName keeps the full text while the label shows at most 8 characters. For
            // example, "Alexandria" displays as "Alexandr".
            FullName = name;
            if (name.Length > 8)
            {
                name = name.Substring(0, 8);
            }
            _nameText.text = name;
        }

        /// <summary>
        /// Returns the displayed, possibly shortened, name rather than FullName.
        /// </summary>
        public string GetName()
        {
            return _nameText.text;
        }

        public void SetGift(bool enabled)
        {
            _giftButton.gameObject.SetActive(enabled);
        }

        public void GiftPlayer()
        {
            RequestSocialGiftPopup();
        }

        private void RequestSocialGiftPopup()
        {
            // Subscribes before the popup request, so the opening event raised while the popup
            // loads is caught. The handler removes itself, so the player goes to one popup only.
            Client.Add<F88SocialPathViewController.F88Event_SocialPathOpeningEvent>(HandlePopupLoadedEvent, uint.MaxValue);
            var dataObj = new Dictionary<string, object>();
            dataObj.Add(EXTRA_DATA_PLAYER_LEVEL, Player.PlayerLevel);
            Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.LobbyGift.ToString(), dataObj));

            var sgEvent = new F88AnalyticsEvent("LobbyPathFriendIconClick");
            sgEvent.SetProperty("location", Client.AnalyticsService.Location);
            sgEvent.SetProperty("level", Player.PlayerLevel);
            Client.Broadcast(sgEvent);

            // Send redshift event: Lobby Path Gift Icon Click
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var customDataObj = new Dictionary<string, object>
                {
                    { SGAnalyticsEvent.CustomData.ElementCount.AsString(), 1 },
                    { SGAnalyticsEvent.CustomData.ElementAmount.AsString(), "_" }
                };

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LobbyPathFriendIconClick, customDataObj);
            }
        }
        
        private void HandlePopupLoadedEvent(F88SocialPathViewController.F88Event_SocialPathOpeningEvent data)
        {
            Client.Remove<F88SocialPathViewController.F88Event_SocialPathOpeningEvent>(HandlePopupLoadedEvent);
            data.Popup.UpdateData(Player);
        }

        private void HandleDataUpdate(F88SocialZoneManager.F88Event_CollectTabCardUpdate data)
        {
            // FacebookId must parse as a long, or this throws a FormatException. The gift button
            // shows only for players not excluded from gifts.
            SetGift(!Client.SocialZone.IsPlayerExceludedFromGift(long.Parse(Player.FacebookId)));
        }
    }

    [Serializable]
    public class TextureUpdateEvent : UnityEvent<Texture2D>
    {
    }
}
