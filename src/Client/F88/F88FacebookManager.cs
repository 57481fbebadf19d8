/*
 * Runs the Facebook connect flow for a player who is already signed in, and also handles Facebook
 * invite and gift requests, sending analytics events along the way. UpgradeToFacebook stores the
 * origin and starts a login coroutine on the client. When that login succeeds, a sign-in event is
 * broadcast, and once friends are fetched a merge request goes to the server. The server's
 * response either saves a new UUID and the Facebook login method, or restarts the game when the
 * Facebook account already exists. One _isRunning flag is shared by the connect, invite and gift
 * flows, so a new one cannot start while another is in progress, and invite and gift also share
 * one pair of callback fields. Handlers added in the constructor are removed in OnDispose, while
 * the merge, invite and gift handlers are added per request and removed when a result arrives.
 */
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Analytics;
using RENNOTIA.Shared.Data;
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Manager for Facebook related actions. Processes functionality
	/// relating to login flow and other needs for Facebook handling.
	///
	/// </summary>
	public class F88FacebookManager :  Managers.BaseManager
	{
		public const string ASSET_NAME = "FacebookManager";
		/// <summary>
		/// Path template handed unchanged to F88FacebookMergeRequest in CallServerMerge.
		/// </summary>
		private const string FB_MERGE_ENDPOINT = "/connect/facebook/{player_id}";

		/// <summary>
		/// Value of the "state" property on every LoginFailed event this connect flow sends.
		/// </summary>
		public const string LOGIN_STATE_FB_CONNECT = "fb_connect";
		/// <summary>
		/// Failure causes: "connectivity" whenever the client's network-error check matches the
		/// exception, otherwise "facebook" for login errors and "server" for merge errors.
		/// </summary>
		public const string LOGIN_FAILED_CAUSE_SERVER = "server";
		public const string LOGIN_FAILED_CAUSE_CONNECTIVITY = "connectivity";
		public const string LOGIN_FAILED_CAUSE_FACEBOOK = "facebook";

		/// <summary>
		/// Values for the "other_params" property in SendButtonClickAnalytics, chosen by whether
		/// the current player is new.
		/// </summary>
		public const string EVENT_PROPERTY_NEW_PLAYER = "new_player";
		public const string EVENT_PROPERTY_EXISTING_PLAYER = "existing_player";


		public SGAssetServiceLoadRequest LoginAssets;

        /// <summary>
        /// Set by HandleRegistrationIncentiveData during the Login state and consumed once, on the
        /// next lobby load, to play the coin effect.
        /// </summary>
        private bool _shouldShowCoinEffect;

		#region Constructor

		public F88FacebookManager() : base()
		{
			// Registers this instance on the client as its FacebookManager so other code reaches
			// it through Client.
			Client.FacebookManager = this;
            ((ISGBroadcaster)Client).Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
            ((ISGBroadcaster)Client).Add<F88RegistrationIncentiveData>(HandleRegistrationIncentiveData);
            ((ISGBroadcaster)Client).Add<F88LoginResponse>(HandleLoginResponse, uint.MaxValue);
        }

		protected override void OnDispose()
		{
			// Stops any running login coroutine first, so none of its success, cancel or error
			// callbacks can run after this manager is disposed.
			ClearLoginCoroutine();
            ((ISGBroadcaster)Client).Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
            ((ISGBroadcaster)Client).Remove<F88RegistrationIncentiveData>(HandleRegistrationIncentiveData);
            ((ISGBroadcaster)Client).Remove<F88LoginResponse>(HandleLoginResponse);
        }

		#endregion //Constructor

		/// <summary>
		/// Upgrades GPFB user to FB user.
		/// </summary>
		public void UpgradeToFacebook(string origin)
		{
			// Kept for the whole flow: it becomes the "origin" property on LoginFailed and on
			// FBConnectComplete after a merge.
			_origin = origin;
			ConnectToFacebookService();
		}
		private string _origin;

		/// <summary>
		/// Connect to the Facebook service.
		/// </summary>
		private void ConnectToFacebookService()
		{
			// The loader is shown before the running check, so a call made while a flow is already
			// running still broadcasts this event but starts nothing.
			Client.Broadcast(new F88QuickLoaderEvent(true));
			if(!_isRunning) 
			{
                _isRunning = true;
                // Relogin stays off until the flow ends; the merge response, cancel and failure
                // handlers turn it back on.
                Client.Broadcast(new ToggleReloginEvent(false));
                // Drops any coroutine handle still held, so only the coroutine started below is
                // tracked and can be stopped.
                ClearLoginCoroutine();
                // OnFacebookServiceLoginError fills both error slots, so either failure takes the
                // same path; OnFacebookGetFriendsSuccess continues the flow by calling the server
                // merge.
                _loginCoroutine = ((ISGMonoBehaviour)Client).StartCoroutine(Client.Facebook.DoStartLoginProcess(
                    OnFacebookServiceLoginSuccess, 
                    OnFacebookServiceLoginCancel, 
                    OnFacebookServiceLoginError, 
                    OnFacebookGetFriendsSuccess, 
                    OnFacebookServiceLoginError));
			}
		}
		
		//handle Coroutine
		private bool _isRunning = false;
		/// <summary>
		/// Handle of the running login coroutine, kept so ClearLoginCoroutine can stop it on
		/// restart or dispose.
		/// </summary>
		private Coroutine _loginCoroutine;

		private void ClearLoginCoroutine()
		{
			if(_loginCoroutine != null)
			{
				((ISGMonoBehaviour)Client).StopCoroutine(_loginCoroutine);
				// Cleared so a later call does not try to stop the same coroutine again.
				_loginCoroutine = null;
			}
		}
		
		/// <summary>
		/// Raises the facebook service login successed event.
		/// </summary>
		private void OnFacebookServiceLoginSuccess()
		{
			// Only announces sign-in; _isRunning stays true and relogin stays off until the merge
			// response or merge failure ends the flow.
			Client.Broadcast(new F88FacebookSignInEvent());
		}
		
		/// <summary>
		/// Raises the facebook service login cancel event.
		/// </summary>
		private void OnFacebookServiceLoginCancel(Exception e)
		{
			// Cancel ends the flow without any analytics event: flag reset, relogin back on,
			// cancel event, loader hidden.
			_isRunning = false;
			Client.Broadcast(new ToggleReloginEvent(true));
			Client.Broadcast(new F88FacebookCancelSignInEvent());
			Client.Broadcast(new F88QuickLoaderEvent(false));
		}
		
		/// <summary>
		/// Raises the facebook service login error event.
		/// </summary>
		private void OnFacebookServiceLoginError(Exception e)
		{
            // A network error gives "connectivity"; any other exception gives "facebook".
            string failureCause = Client.Crittercism.CheckIfNetworkConnectionError(e) ? LOGIN_FAILED_CAUSE_CONNECTIVITY : LOGIN_FAILED_CAUSE_FACEBOOK;
			FireLoginFailedAnalyticsEvent(failureCause, LOGIN_STATE_FB_CONNECT, _origin, e);
			_isRunning = false;
			Client.Broadcast(new ToggleReloginEvent(true));

			//previously tied to Facebook related settings, now just a feature that if enabled will lead to safe mode login
			if(Client.GameSettings.FacebookSafeModeEnabled)
			{
				// With this setting on, a Facebook error still broadcasts the same sign-in event a
				// successful login sends.
				Client.Broadcast(new F88FacebookSignInEvent());
			}
			else
			{
				// With the setting off, listeners see the error exactly as they would a user
				// cancel.
				Client.Broadcast(new F88FacebookCancelSignInEvent());
			}
			Client.Broadcast(new F88QuickLoaderEvent(false));
		}
		
		/// <summary>
		/// Raises the facebook friend's batch processing successed event.
		/// </summary>
		private void OnFacebookGetFriendsSuccess()
		{
			
			// The server merge starts only after the friends fetch succeeds, not right after
			// login.
			CallServerMerge();
		}

        /// <summary>
        /// Public so other login code can report failures too; it reads e.Message, so an exception
        /// must always be passed.
        /// </summary>
        public void FireLoginFailedAnalyticsEvent(string failureCause, string loginState, string origin, Exception e, bool sendLoadingTime=false)
        {
            F88AnalyticsEvent failEvent = new F88AnalyticsEvent("LoginFailed");
            failEvent.SetProperty("state", loginState);
            failEvent.SetProperty("login_type", Client.GetPlayerLoginMethod());
            failEvent.SetProperty("origin", origin);
            failEvent.SetProperty("failure_cause", failureCause);
            failEvent.SetProperty("reason_data", e.Message);

            // The timer is read on every call; only adding its value as "loading_time" depends on
            // sendLoadingTime.
            float elapsedLoadingTime = Client.CountingService.GetLoadingTime("FromUpdatedBundles", true);
            if (sendLoadingTime)
            {
                failEvent.SetProperty("loading_time", elapsedLoadingTime);
            }
            Client.Broadcast(failEvent);

            // The second analytics event is sent only when the analytics service's flag is on and
            // the launch origin is not "app_launch"; with origin "app_launch" only the broadcast
            // event above goes out.
            if(Client.AnalyticsService.RedshiftEnabled && Client.AnalyticsService.AppLaunchOrigin != "app_launch")
            {
                Dictionary<string, object> dataForMessage = new Dictionary<string, object>();
                dataForMessage.Add("login_failure_cause", failureCause);
                dataForMessage.Add("reason_data", e.Message);
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.InGameLoginFailed, dataForMessage);
            }
        }

		/// <summary>
		/// Calls server to upgrade GPFB user to FB user
		/// </summary>
		private void CallServerMerge()
		{
            ((ISGBroadcaster)Client).Add<F88FacebookMergeResponse>(OnServerMergeResponse, uint.MaxValue);
			// The response handler is added just above, before the request is broadcast, so it is
			// in place before any response can arrive; OnServerMergeResponse removes it again.
			F88FacebookMergeRequest request = new F88FacebookMergeRequest(FB_MERGE_ENDPOINT);
			// Merge failures come back through the request's OnException, not as a broadcast
			// event.
			request.OnException.AddListener(OnMergeFailed);
			Client.Broadcast(request);
		}

		/// <summary>
		/// Called when server Merge Fails
		/// </summary>
		private void OnMergeFailed(Exception ex)
		{
            // A network error gives "connectivity"; any other gives "server".
            string failureCause = Client.Crittercism.CheckIfNetworkConnectionError(ex) ? LOGIN_FAILED_CAUSE_CONNECTIVITY : LOGIN_FAILED_CAUSE_SERVER;
            FireLoginFailedAnalyticsEvent(failureCause, LOGIN_STATE_FB_CONNECT, _origin, ex);
			Client.Broadcast(new ToggleReloginEvent(true));
			Client.Broadcast(new F88QuickLoaderEvent(false));

			// _isRunning is cleared only in the popup callback, whatever error code it passes, so
			// no connect, invite or gift flow can start until the popup reports back.
			F88ErrorPopup.Show(F88Errors.MergeFailMessage((int errorCode) => {
				_isRunning = false;
			}));
		}

		/// <summary>
		/// Called when merging with the server is done
		/// </summary>
		private void OnServerMergeResponse(F88FacebookMergeResponse response)
		{
			// Every merge response ends the flow here: flag cleared, handler removed, loader
			// hidden, relogin back on.
			_isRunning = false;
            ((ISGBroadcaster)Client).Remove<F88FacebookMergeResponse>(OnServerMergeResponse);
			Client.Broadcast(new F88QuickLoaderEvent(false));
			Client.Broadcast(new ToggleReloginEvent(true));

			// When the Facebook account already exists, the client saves Facebook as the login
			// method and restarts; otherwise the current player takes the new UUID, and only this
			// branch sends the completion and coin-source analytics.
			if(response.MergeData.FacebookAccountExists)
			{
                SwitchActions();
			}
			else
			{
                MergeActions(response.MergeData.NewUUID);
                var data = new F88AnalyticsEvent("FBConnectComplete");
                data.SetProperty("origin", _origin);
                Client.Broadcast(data);
                Client.Broadcast(new F88AnalyticsEvent("CoinSourceFacbookConnect"));
            }
		}

		/// <summary>
		/// Broadcasts the merge event first, then saves the new UUID to the device and records
		/// Facebook as the login method.
		/// </summary>
		private void MergeActions(string newUuid)
        {
            Client.Broadcast(new F88FacebookMergeEvent());
            Device.SaveUUID(newUuid);
            Client.SavePlayerLoginData(LoginMethod.Facebook);
        }

        private void SwitchActions()
        {
			// The flag is set before the restart so the analytics service treats the logout that
			// follows as intended.
			Client.AnalyticsService.IntendedLogoutFlag = true;
			Client.SavePlayerLoginData(LoginMethod.Facebook);
			Client.SwitchGameState(new RestartGameState(), true, 0);		
		}

        private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            // One-shot: the flag is cleared before playing, so the effect runs on only the first
            // lobby load after the bonus.
            if (_shouldShowCoinEffect) {
                _shouldShowCoinEffect = false;
                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, Vector3.zero, default(Quaternion), null, 0, 1f, -1, -1);
            }
        }

        private void HandleRegistrationIncentiveData(F88RegistrationIncentiveData data)
        {
            // Acts only on a positive bonus while still in the Login state; for example, 500
            // received at login sets the flag and sends amount_won 500, while 0 does nothing.
            if (data.BonusReceived > 0 && Client.IsCurrentState(eGameState.Login)) {
                _shouldShowCoinEffect = true;
                var eventData = new F88AnalyticsEvent("CoinSourceFacbookConnect");
                eventData.SetProperty("amount_won", data.BonusReceived);
                Client.Broadcast(eventData);
            }
        }

        private void HandleLoginResponse(F88LoginResponse data)
        {
            // Covers a new player who signs in through Facebook at login, reported with the fixed
            // origin "login_screen" rather than _origin.
            if (data.Player.IsNew && Client.Facebook.IsLoggedIn)
            {
                var fbConnectCompleteEvent = new F88AnalyticsEvent("FBConnectComplete");
                fbConnectCompleteEvent.SetProperty("origin", "login_screen");
                Client.Broadcast(fbConnectCompleteEvent);
            }
        }

        #region Invite and gift

        /// <summary>
        /// Returns silently, without calling either callback, while any connect, invite or gift
        /// flow is running; otherwise it replaces the shared callback fields.
        /// </summary>
        public void SendFacebookInvite(UnityAction<string[]> onSuccess = null, UnityAction onFail = null)
        {
            if (_isRunning)
                return;
            _isRunning = true;
            ((ISGBroadcaster)Client).Add<F88FacebookOnSuccessEvent>(HandleInviteSuccessEvent, uint.MaxValue);
            ((ISGBroadcaster)Client).Add<F88FacebookOnFailEvent>(HandleInviteFailEvent, uint.MaxValue);

            m_OnSuccessAction = onSuccess;
            m_OnFailAction = onFail;
            Client.Facebook.InviteFriends();
        }

        /// <summary>
        /// Both invite handlers are removed whichever result arrives, and the callbacks are cleared
        /// afterwards, so each runs at most once per request.
        /// </summary>
        public void HandleInviteSuccessEvent(F88FacebookOnSuccessEvent data)
        {
            _isRunning = false;
            ((ISGBroadcaster)Client).Remove<F88FacebookOnSuccessEvent>(HandleInviteSuccessEvent);
            ((ISGBroadcaster)Client).Remove<F88FacebookOnFailEvent>(HandleInviteFailEvent);

            if (m_OnSuccessAction != null)
            {
                // Passes the id list from the success event to the caller.
                m_OnSuccessAction.Invoke(data.IdList);
            }
            m_OnSuccessAction = null;
            m_OnFailAction = null;
        }

        /// <summary>
        /// The failure path clears the flag and handlers the same way as success, then calls the
        /// fail callback if one was given.
        /// </summary>
        public void HandleInviteFailEvent(F88FacebookOnFailEvent data)
        {
            _isRunning = false;
            ((ISGBroadcaster)Client).Remove<F88FacebookOnSuccessEvent>(HandleInviteSuccessEvent);
            ((ISGBroadcaster)Client).Remove<F88FacebookOnFailEvent>(HandleInviteFailEvent);
            if (m_OnFailAction != null)
            {
                m_OnFailAction.Invoke();
            }
            m_OnSuccessAction = null;
            m_OnFailAction = null;
        }

        /// <summary>
        /// Same pattern as invites but with its own handlers; since both flows listen for the same
        /// success and fail event types, the _isRunning guard keeps the invite and gift handlers
        /// from being subscribed at the same time.
        /// </summary>
        public void SendFacebookGift(List<F88BasePlayer> players, UnityAction<string[]> onSuccess = null, UnityAction onFail = null)
        {
            if (_isRunning)
                return;
            _isRunning = true;
            ((ISGBroadcaster)Client).Add<F88FacebookOnSuccessEvent>(HandleFacebookGiftSuccess, uint.MaxValue);
            ((ISGBroadcaster)Client).Add<F88FacebookOnFailEvent>(HandleFacebookGiftFail, uint.MaxValue);

            m_OnSuccessAction = onSuccess;
            m_OnFailAction = onFail;
            Client.Facebook.SendGifts(players);
        }

        public void HandleFacebookGiftSuccess(F88FacebookOnSuccessEvent data)
        {
            _isRunning = false;
            ((ISGBroadcaster)Client).Remove<F88FacebookOnSuccessEvent>(HandleFacebookGiftSuccess);
            ((ISGBroadcaster)Client).Remove<F88FacebookOnFailEvent>(HandleFacebookGiftFail);
            if (m_OnSuccessAction != null)
            {
                m_OnSuccessAction.Invoke(data.IdList);
            }
            m_OnSuccessAction = null;
            m_OnFailAction = null;
        }

        public void HandleFacebookGiftFail(F88FacebookOnFailEvent data)
        {
            _isRunning = false;
            ((ISGBroadcaster)Client).Remove<F88FacebookOnSuccessEvent>(HandleFacebookGiftSuccess);
            ((ISGBroadcaster)Client).Remove<F88FacebookOnFailEvent>(HandleFacebookGiftFail);
            if (m_OnFailAction != null)
            {
                m_OnFailAction.Invoke();
            }
            m_OnSuccessAction = null;
            m_OnFailAction = null;
        }

        #endregion

        #region Analytics

		/// <summary>
		/// When impressionKey is left at its default or otherwise IsNothing, no impression_id is
		/// added to the broadcast event.
		/// </summary>
		public void SendButtonClickAnalytics(string origin, string buttonText, string impressionKey = "")
		{
			F88AnalyticsEvent data = new F88AnalyticsEvent("FBConnectClicked");
			data.SetProperty("origin", origin);
			data.SetProperty("location", Client.AnalyticsService.Location);
			data.SetProperty("other_params", Client.F88Player.IsNew ? EVENT_PROPERTY_NEW_PLAYER : EVENT_PROPERTY_EXISTING_PLAYER);

            // The incentive amount is added only when the Facebook service reports incentive bonus
            // data.
            if (Client.Facebook.HasIncentiveBonusData())
            {
                data.SetProperty("facebook_incentive", Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
            }

            if (!impressionKey.IsNothing()) {
				data.SetProperty("impression_id", AnalyticsService.GetImpression(impressionKey));
			}

            Client.Broadcast(data);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> dataForMessage = new Dictionary<string, object>();
                dataForMessage.Add("fb_click_origin", origin);
                dataForMessage.Add("button", buttonText);
                if (Client.Facebook.HasIncentiveBonusData())
                {
                    dataForMessage.Add("amount", Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
                }
                // The flag-gated event always carries an origin_id, using "_" when there is no
                // impression key.
                string impressionId = !impressionKey.IsNothing()
                    ? AnalyticsService.GetImpression(impressionKey)
                    : "_";
                dataForMessage.Add("origin_id", impressionId);
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.FBconnectClick, dataForMessage);
            }
        }

        #endregion

        #region Members
        /// <summary>
        /// Callbacks shared by the invite and gift flows; the running flag keeps only one pair set
        /// at a time.
        /// </summary>
        private UnityAction<string[]> m_OnSuccessAction;
        private UnityAction m_OnFailAction;

        #endregion
    }
}
