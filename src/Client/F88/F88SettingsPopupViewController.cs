/*
 * Settings popup that keeps the music and sound toggles in step with the settings manager and
 * shows the player id, version and build. Its link and action buttons send analytics and then act.
 * Entry creates an impression, subscribes to the clear-data event and attaches the toggle
 * listeners. Exit end and OnDestroy detach the handlers again. The Facebook upgrade path
 * subscribes to the merge event only when its button is clicked, and the merge handler
 * unsubscribes itself and hides the popup. Paying players with support enabled get a support popup
 * instead of the support web page.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace RENNOTIA.Client.F88
{
    public class F88SettingsPopupViewController : F88BasePopupController
    {
        const string SETTINGS_POPUP_IMPRESSION_KEY = "SettingsPopupImpressionKey"; 
        [SerializeField] private SGAssetServiceLoadRequest LoginAssets;
        [SerializeField] GameObject    _facebookIncentiveButton;
        [SerializeField] GameObject    _logoutButton;
        [SerializeField] GameObject    _tosButton;
        [SerializeField] Toggle        _musicToggle;
        [SerializeField] GameObject    _privacyButton;
        [SerializeField] Toggle        _soundToggle;
        /// <summary>
        /// The label switches between the payer and free support strings on entry.
        /// </summary>
        [SerializeField] Text 		   _contactButtonLabel;
        [SerializeField] GameObject    _notificationToggle;
        [SerializeField] GameObject    _facebookPageButton;
        [SerializeField] Text          _clientData;
        [SerializeField] Transform     m_ParticleEffectPosition;
        [SerializeField] private Countable registrationIncentiveText = null;
        
        /// <summary>
        /// For example, SetupClientData("42", "v", 7) gives "Player ID: 42, Version: v , Build: 7".
        /// </summary>
        const string CLIENT_DATA_FORMAT = "Player ID: {0}, Version: {1} , Build: {2}";

        const string SUPPORT_PAYER_TEXT      = "Contact Support"; 
        const string SUPPORT_FREE_TEXT       = "Help";
        /// <summary>
        /// Values for the sound analytics properties; SOUND_TYPE_MUSIC also selects the music event
        /// id in SendSoundAnalyticEvent.
        /// </summary>
        const string SOUND_TYPE_FX = "sound";
        const string SOUND_TYPE_MUSIC = "music";
        const string SOUND_MODE_ON = "on";
        const string SOUND_MODE_OFF = "off";
        const string BUTTON_TYPE_TOS = "terms_of_service";
        const string BUTTON_TYPE_PRIVACY = "privacy_policy";
        const string BUTTON_TYPE_HELP = "help";
        const string PROPERTY_SOUND_TYPE = "sound_type";
        const string PROPERTY_MODE = "mode";
        const string FACEBOOK_INCENTIVE_TEXT = "connect_to_facebook";

        #region Life Cycle Events
        /// <summary>
        /// Detaches the clear-data handler and the toggle listeners added in OnPopupEnterStart,
        /// which covers destruction without a normal exit.
        /// </summary>
        new protected void OnDestroy()
        {
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            _musicToggle.onValueChanged.RemoveListener(MusicToggled);
            _soundToggle.onValueChanged.RemoveListener(SoundToggled);
        }
        
        protected override void OnPopupEnterStart()
        {
            // FacebookIncentiveClicked later passes this same key to its analytics.
            F88.Analytics.AnalyticsService.CreateImpression(SETTINGS_POPUP_IMPRESSION_KEY);
            // The incentive button is shown only to players not logged in through Facebook.
            ToggleFacebookIncetiveButton(!Client.Facebook.IsLoginAsFacebook());
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            
            // Toggles are set from the saved settings before the listeners are attached, so this
            // first assignment does not call MusicToggled or SoundToggled and resend analytics.
            _musicToggle.isOn = Client.SettingsManager.Music.Value;
            _soundToggle.isOn = Client.SettingsManager.SoundFX.Value;
            
            _musicToggle.onValueChanged.AddListener(MusicToggled);
            _soundToggle.onValueChanged.AddListener(SoundToggled);

            SetupClientData(Client.F88Player.ID.ToString(), Client.Version, Client.BuildNumber);
            
            SendImpressionAnalyticsEvent();
            // The label is set last, using the same paying check that ContactClicked uses to
            // choose its path.
            _contactButtonLabel.text = IsPayingPlayer() ? SUPPORT_PAYER_TEXT : SUPPORT_FREE_TEXT;
        }

        private void SendImpressionAnalyticsEvent()
        {
            F88AnalyticsEvent eventauAnalyticsEvent = new F88AnalyticsEvent("SettingsClicked");
            // The origin property is the collectible manager's current state name in lower case.
            eventauAnalyticsEvent.SetProperty("origin", Client.CollectibleManager.CurrentState.ToString().ToLower());
            Client.Broadcast(eventauAnalyticsEvent);
            
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SettingsScreenImpression);
            }  
        }

        protected override void OnPopupExitEnd()
        {
            // Removing the merge handler here covers a popup that closes before the merge event
            // arrives.
            Client.Remove<F88FacebookMergeEvent>(HandleFacebookMergeEvent);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }

        protected override void OnPopupPlayEffect()
        {
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Particle_Explosion, m_ParticleEffectPosition.position);
        }
        #endregion
        
        #region Events
        public void ToggleFacebookIncetiveButton(bool enabled)
        {
            // The amount is refreshed only when the button shows and incentive data exists;
            // otherwise the label keeps its previous value.
            _facebookIncentiveButton.SetActive            (enabled);
            if (enabled && Client.Facebook.HasIncentiveBonusData())
            {
                registrationIncentiveText.UpdateNumber(Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
            }
        }

        public void SetupClientData(string playerID, string version, int buildNumber)
        {
            _clientData.text = string.Format(CLIENT_DATA_FORMAT, playerID, version, buildNumber);
        }

        public void FacebookIncentiveClicked()
        {
            Client.FacebookManager.SendButtonClickAnalytics("settings_button", FACEBOOK_INCENTIVE_TEXT, SETTINGS_POPUP_IMPRESSION_KEY);
            // Subscribes before the upgrade starts so a merge event raised during the upgrade call
            // is not missed.
            Client.Add<F88FacebookMergeEvent>(HandleFacebookMergeEvent);
            Client.FacebookManager.UpgradeToFacebook("settings");
        }

        public void LogoutClicked()
        {
            //softlogout request was sent  for analytics.
            Client.AnalyticsService.IntendedLogoutFlag = true;
            if(Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SettingsLogoutBttnClick);
            }    
            
            // Clears the saved login method, then switches to a new RestartGameState.
            Client.SavePlayerLoginData(LoginMethod.None);
            Client.SwitchGameState(new RestartGameState());
        }

        public void ToSClicked()
        {
            // Analytics go out before the empty-URL check, so a click is recorded even when no
            // link opens.
            SendUrlBasedAnalyticEvent(BUTTON_TYPE_TOS, Client.GameSettings.TermOfServiceURL, "www.", "?", false);
            if(Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SettingsTermsofServiceBttnClick);
            }
            
            if (Client.GameSettings.TermOfServiceURL.IsNothing())
                return;
                                  
            Client.GameActionsService.GoToLink(Client.GameSettings.TermOfServiceURL, "link");
        }

        public void MusicToggled(bool state)
        {
            Client.SettingsManager.Music.Value = state;
            // Reassigning isOn keeps the toggle in line when this is called directly rather than
            // from the toggle; an unchanged value does not raise onValueChanged again.
            _musicToggle.isOn = state;  
            Client.SettingsManager.OnToggleMusic(state);
            SendSoundAnalyticEvent(SOUND_TYPE_MUSIC, state ? SOUND_MODE_ON : SOUND_MODE_OFF);
        }

        public void PrivacyClicked()
        {
            SendUrlBasedAnalyticEvent(BUTTON_TYPE_PRIVACY, Client.GameSettings.PrivacyPolicyURL, "www.", "?", false);
            if(Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SettingsPrivacyBttnClick);
            }

            if (Client.GameSettings.PrivacyPolicyURL.IsNothing())
                return;
  
            Client.GameActionsService.GoToLink(Client.GameSettings.PrivacyPolicyURL, "link");
        }

        public void SoundToggled(bool state)
        {
            Client.SettingsManager.SoundFX.Value = state;
            _soundToggle.isOn = state;
            Client.SettingsManager.OnToggleSoundFX(state);
            SendSoundAnalyticEvent(SOUND_TYPE_FX, state ? SOUND_MODE_ON : SOUND_MODE_OFF);
        }

        public void ContactClicked()
        {
            // Paying players get a null url, so their analytics event carries no url property;
            // they are sent to the support popup below instead.
            var url = IsPayingPlayer() ? null : Client.GameSettings.SupportPageURL;
            
            SendUrlBasedAnalyticEvent(BUTTON_TYPE_HELP, url, "www.", "?", false);
            
            if(Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SettingsHelpBttnClick);
            }
            
            if (IsPayingPlayer())
            {
                // The origin tells the support popup that it was opened from Settings.
                var extraData = new ExtraData()
                {
                    {"origin", F88PopupManager.PopupNames.Settings.ToString()}
                };
                Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.Support.ToString(), extraData));
                return;
            }

            if (string.IsNullOrEmpty(Client.GameSettings.SupportPageURL))
                return;
            
            Client.GameActionsService.GoToLink(Client.GameSettings.SupportPageURL, "link");
        }
        
        private void SendUrlBasedAnalyticEvent(string buttonType, string url, string startsWith, string endsWith, bool elseReturnEmpty)
        {
            F88AnalyticsEvent eventauAnalyticsEvent = new F88AnalyticsEvent("SettingsUrlBasedBtnClick");
            eventauAnalyticsEvent.SetProperty("location", Client.AnalyticsService.Location);
            eventauAnalyticsEvent.SetProperty("button_type", buttonType);
            // The url is cut with GetSubString between the given start and end markers and then
            // standardized; it is left out entirely when url is nothing.
            if(!url.IsNothing())
            {
                var urlProcessed = url.GetSubString(startsWith, endsWith, elseReturnEmpty);
                eventauAnalyticsEvent.SetProperty("url", urlProcessed.StandardizeText());
            }
            Client.Broadcast(eventauAnalyticsEvent);
            
        }
        
        private void SendSoundAnalyticEvent(string soundType, string soundMode)
        {
            F88AnalyticsEvent eventauAnalyticsEvent = new F88AnalyticsEvent("SettingsMusicBtnClicked");
            eventauAnalyticsEvent.SetProperty("location", Client.AnalyticsService.Location);
            eventauAnalyticsEvent.SetProperty(PROPERTY_SOUND_TYPE, soundType);
            eventauAnalyticsEvent.SetProperty(PROPERTY_MODE, soundMode);
            Client.Broadcast(eventauAnalyticsEvent);
            
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                // Any sound type other than music maps to the sound button event id.
                var eventID = soundType == SOUND_TYPE_MUSIC ? SGAnalyticsEventIds.SettingsMusicBttnClick : SGAnalyticsEventIds.SettingsSoundBttnClick;
                var eventParams = new Dictionary<string, object>();
                eventParams.Add(PROPERTY_MODE, soundMode);
                Client.AnalyticsService.SendEvent(eventID, eventParams); 
            }
        }

        public void FacebookPageClicked()
        {
            F88AnalyticsEvent eventauAnalyticsEvent = new F88AnalyticsEvent("FacebookPageClicked");
            Client.Broadcast(eventauAnalyticsEvent);
            if(Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SettingsVisitUsClick);
            }
            // The click is recorded before this check, so an unset page URL still produces
            // analytics.
            if (string.IsNullOrEmpty(Client.GameSettings.FacebookPageUrl))
                return;
            
            Client.GameActionsService.GoToLink(Client.GameSettings.FacebookPageUrl, "link");
        }

        #endregion
        
        #region Action Responses
        public void CloseButtonClicked()
        {
            Hide(0);
        }
        #endregion

        private void HandleFacebookMergeEvent(F88FacebookMergeEvent data)
        {
            Client.Remove<F88FacebookMergeEvent>(HandleFacebookMergeEvent);
            
            // The coin effect is placed at the popup's position, so it is skipped when the
            // transform is gone.
            if(transform != null)
              Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, transform.position);
            
            Hide(0);
        }
        
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            // Runs the exit hooks directly so the event handlers are released, then closes without
            // the normal hide path.
            OnPopupExitStart();
            OnPopupExitEnd();
            Close();
        }
        
        private bool IsPayingPlayer()
        {
            // Both conditions must hold: support config enabled and the player flagged as a
            // spender; if either is false, the player gets the free help link.
            return Client.ConfigData.ZendeskConfig.Enabled && Client.F88Player.UserAttributes.IsSpender ? true : false;
        }
    }
}
