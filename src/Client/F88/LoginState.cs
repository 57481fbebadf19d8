/*
 * Drives player login. On entry it announces the start, listens for must-update and soft-update
 * feature data, and then either authenticates at once with the stored login method or shows the
 * login screen and waits for a button click. A successful authentication optionally submits Adjust
 * attribution first, then sends the player to a slot or to the lobby. Success and error callbacks
 * both check whether ExitState arrived mid-authentication and, if so, finish the exit instead. The
 * shared flags _isLoading, _shouldKillState and _stopLoading, plus the stored exit callback,
 * coordinate these asynchronous paths.
 */
using System;
using System.Collections.Generic;
using com.adjust.sdk;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Login state.
	/// </summary>
	public class LoginState : F88BaseState<eGameState>
	{
		/// <summary>
		/// Empty marker type broadcast on entry so listeners learn that a login attempt has begun;
		/// it carries no data.
		/// </summary>
		public class LoginProcessStart {}

		/// <summary>
		/// Matched as a substring of the authentication exception message to choose the
		/// reset-and-restart path instead of the retry popup.
		/// </summary>
		private const string ERROR_TEXT_USED_UUID = "Wrong UUID";
		private const string FACEBOOK_INCENTIVE_BUTTON_TEXT = "Connect";
		/// <summary>
		/// Origin passed to GoToSlot when login ends by launching straight into a slot.
		/// </summary>
		private const string LAUNCH_TO_SLOT_ORIGIN = "loading_into_slot";
		private const int MAX_RETRY_COUNT = 3;
		/// <summary>
		/// Prefixed to the soft-update theme name to form the asset key, so a theme named Gold
		/// loads StoreSkin_Gold.
		/// </summary>
		public const string THEMED_STORE_SKIN = "StoreSkin_";

		/// <summary>
		/// Set once a forced update is required; while true, FinishExitState returns at once,
		/// skipping its analytics, unsubscriptions and the exit callback.
		/// </summary>
		private bool _stopLoading = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.F88.LoginState"/> class.
		/// </summary>
		public LoginState()
		{

		}

		/// <summary>
		/// Enters the state.
		/// </summary>
		public override void EnterState()
		{
			// Broadcast before the update listeners are added and before any authentication
			// starts.
			Client.Broadcast(new LoginProcessStart());
			_isUnloading = false;

			((ISGBroadcaster)Client).Add<F88MustUpdateFeatureData>(OnMustUpdateData, uint.MaxValue);
			((ISGBroadcaster)Client).Add<F88SoftUpdateFeatureData>(OnSoftUpdateFeatureData, uint.MaxValue);

			// Chooses between immediate authentication and showing the login screen.
			IdleState();
		}

		public override void IdleState()
		{
			// Facebook and Guest players log in without any UI; None and Google both fall through
			// to the login screen.
			switch (Client.GetPlayerLoginMethod())
			{
				case LoginMethod.Facebook:
					Authenticate(new FacebookAuthenticator(Client));
					break;

				case LoginMethod.Guest:
					Authenticate(new GuestAuthenticator(Client));
					break;
				case LoginMethod.None:
				case LoginMethod.Google:
					WaitForPlayerLoginMethod();
					break;
			}
		}

		/// <summary>
		/// Exits the state.
		/// </summary>
		/// <param name="onExitDone">On exit done.</param>
		/// <param name="forceExit">If set to <c>true</c> force exit.</param>
		public override void ExitState(Action<IF88BaseState<eGameState>, bool> onExitDone, bool forceExit = true)
		{
			// The callback is stored because a deferred exit completes later from an
			// authentication callback.
			_isUnloading = true;
			_exitStateCallback = onExitDone;

			// While authentication is in flight the exit is deferred: _shouldKillState makes the
			// success or error callback call FinishExitState instead of continuing the login.
			if (_isLoading)
			{
				F88LoggingUtil.DebugLog("LoginState", "ExitState", "_IsLoading_True");
				_shouldKillState = true;
				Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Idle);
			}
			else
			{
				F88LoggingUtil.DebugLog("LoginState", "ExitState", "ExitingLoginState");
				// Nothing is pending, so the exit completes synchronously.
				FinishExitState();
			}
		}

		/// <summary>
		/// <c>true</c> if is loading.
		/// </summary>
		public override bool IsLoading()
		{
			return _isLoading;
		}

		/// <summary>
		/// <c>true</c> if is unloading.
		/// </summary>
		public override bool IsUnloading()
		{
			return _isUnloading;
		}

		/// <summary>
		/// Gets the type of the state.
		/// </summary>
		/// <returns>The state type.</returns>
		public override eGameState GetStateType()
		{
			return eGameState.Login;
		}

		private void WaitForPlayerLoginMethod()
		{
			// The login screen is not a loading phase, so an ExitState arriving now finishes
			// immediately.
			_isLoading = false;

			// Each click handler removes both subscriptions before authenticating, so a second
			// click cannot start a second authentication.
			Client.LoadingScreen.OnFacebookConnectClicked += OnFacebookLoginClicked;
			Client.LoadingScreen.OnGuestConnectClicked += OnGuestLoginClicked;

			Client.LoadingScreen.SetRegistrationBonus();
			Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Login);

			// The impression event is sent only when Redshift analytics are enabled.
			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LoginScreenImpression);
			}
		}

		private void Authenticate(IPlayerAuthenticator authenticator)
		{
			// Relogin is disabled for the duration of authentication and re-enabled at the start
			// of OnAuthenticationComplete.
			Client.Broadcast(new ToggleReloginEvent(false));

			// Set before authentication starts so that an ExitState arriving meanwhile takes the
			// deferred path.
			_isLoading = true;
			authenticator.AuthenticatePlayer(OnAuthenticationComplete, OnAuthenticationError);
			Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Loading);
			Client.LoadingScreen.UpdateLoadingBar (0f, -1f);
		}

		private void OnAuthenticationComplete ()
		{
			F88LoggingUtil.DebugLog("LoginState", "OnAuthenticationComplete", "Enter_Method");
			Client.Broadcast(new ToggleReloginEvent(true));

			// After an intended logout the flag is cleared and the launch origin becomes login_
			// plus the lower-cased method name, for example login_guest for a guest login.
			if (Client.AnalyticsService.IntendedLogoutFlag)
			{
				Client.AnalyticsService.IntendedLogoutFlag = false;
				Client.AnalyticsService.AppLaunchOrigin = "login_{0}".Formato(Client.GetPlayerLoginMethod().ToString().ToLower());
			}

			// ExitState was called during authentication, so the login is abandoned and the exit
			// completes here.
			if (_shouldKillState)
			{
				F88LoggingUtil.DebugLog("LoginState", "OnAuthenticationComplete", "ShouldKillState");
				FinishExitState();
			}
			else
			{
				_isLoading = false;

				// When Adjust data must be submitted, FinishLogin runs later from the request's
				// OnComplete listener rather than directly.
				if (ShouldSendAdjustData())
				{
					TrySendAdjustData();
				}
				else
				{
					FinishLogin();
				}
			}
		}

		private void LaunchToSlot()
		{
			// Stays empty when the app load has no unique id, so the payload always carries the
			// key.
			string slotOriginUniqueId = string.Empty;

			if (Client.AnalyticsService.AppLoadData.LoadUniqueId != null)
			{
				slotOriginUniqueId = Client.AnalyticsService.AppLoadData.LoadUniqueId;
			}

			// Slot analytics are fired before the navigation request.
			FireSlotResponseAnalytics(Client.Slots.LaunchToSlotID);

			Dictionary<string, object> payload = new Dictionary<string, object>
			{
				{ "slot_origin_unique_id", slotOriginUniqueId }
			};

			Client.GameActionsService.GoToSlot(Client.Slots.LaunchToSlotID, LAUNCH_TO_SLOT_ORIGIN, null, payload);
		}

		private void OnAuthenticationError (Exception e)
		{
			// Cleared first so a later ExitState completes immediately.
			_isLoading = false;

			// ExitState arrived while authenticating; finish the exit instead of showing an error.
			if (_shouldKillState)
			{
				FinishExitState();
				return;
			}

			// Wrong UUID error - save an empty UUID and do a hard reset.
			if (e.Message.Contains(ERROR_TEXT_USED_UUID))
			{
				string wrongUuidErrorMessage = "Login State, OnAuthenticationError - Error with player sent UUID, reset it and restart the game";
				Exception wrongUuidException = new Exception(wrongUuidErrorMessage);
				F88LoggingUtil.DebugLog("LoginState", "OnAuthenticationError", "Error_Player_UUID", wrongUuidException);

				Device.SaveUUID(string.Empty);
				// The restart popup's callback switches to RestartGameState, passing the popup's
				// error code along.
				F88ErrorPopup.Show(F88Errors.RestartMessage(41, e.Message, OnRestartGameAfterError));
			}
			else
			{
				string errorDetail = "Login State, OnAuthenticationError, Exception = {0}".Formato(e.Message);
				Exception authErrorEx = new Exception(errorDetail);
				F88LoggingUtil.DebugLog("LoginState", "OnAuthenticationError", "ExceptionMessage_{0}".Formato(e.Message), authErrorEx);
				// Both popup actions go to OnDismissErrorPopup, so either one returns the player
				// to the login screen.
				F88ErrorPopup.ErrorData errorData = F88Errors.RetryMessage(4, e.Message, OnDismissErrorPopup, OnDismissErrorPopup);
				F88ErrorPopup.Show(errorData);
			}
		}

		private void OnDismissErrorPopup (int errorCode)
		{
			string error = "Login State, OnDismissErrorPopup, errorCode = {0}".Formato(errorCode);
			Exception e = new Exception(error);
			F88LoggingUtil.DebugLog("LoginState", "OnDismissErrorPopup", "Error_Popup_Clicked_Error_code_{0}".Formato(errorCode), e);
			// Always falls back to the login screen, whatever method was tried before.
			WaitForPlayerLoginMethod();
		}

		private void OnRestartGameAfterError (int errorCode)
		{
			Client.SwitchGameState(new RestartGameState(), true, errorCode);
		}

		private void OnFacebookLoginClicked()
		{
			F88LoggingUtil.DebugLog("LoginState", "OnFacebookLoginClicked", "Facebook_Clicked");

			// Both subscriptions are dropped so neither button can trigger another authentication.
			Client.LoadingScreen.OnFacebookConnectClicked -= OnFacebookLoginClicked;
			Client.LoadingScreen.OnGuestConnectClicked -= OnGuestLoginClicked;

			Client.FacebookManager.SendButtonClickAnalytics("login_screen", FACEBOOK_INCENTIVE_BUTTON_TEXT);

			Authenticate(new FacebookAuthenticator(Client));
		}

		private void OnGuestLoginClicked()
		{
			F88LoggingUtil.DebugLog("LoginState", "OnGuestLoginClicked", "Guest_button_clicked");

			Client.LoadingScreen.OnFacebookConnectClicked -= OnFacebookLoginClicked;
			Client.LoadingScreen.OnGuestConnectClicked -= OnGuestLoginClicked;

			Authenticate(new GuestAuthenticator(Client));
		}

		private void OnMustUpdateData(F88MustUpdateFeatureData featureData)
		{
			// Strictly greater comparison: a minimum of 120 against version 118 forces the update,
			// while equal versions do not.
			if (featureData.MinimumVersion.Value > Client.VersionCode)
			{
				ShowForcedUpdate(featureData);
				// Set after the popup is shown, so every later FinishExitState call returns early.
				_stopLoading = true;
			}
		}

		private void OnSoftUpdateFeatureData(F88SoftUpdateFeatureData featureData)
		{
			// Same version test as the forced update, but it only shows a dismissible popup and
			// never blocks loading.
			if (featureData.MinimumVersion.Value > Client.VersionCode)
			{
				LoadSoftUpdatePopup(featureData);
			}
		}

		// Must update the game to enter the lobby.
		private void ShowForcedUpdate(F88MustUpdateFeatureData featureData)
		{
			F88AnalyticsEvent analyticsEvent = new F88AnalyticsEvent("MustUpdateImpression");
			analyticsEvent.SetProperty("new_version", featureData.MinimumVersion.Value);
			Client.Broadcast(analyticsEvent);

			// The popup's error code is ignored; any click leads to the market.
			F88ErrorPopup.Show(F88Errors.MustUpdateMessage((int errorCode) =>
			{
				OnMustUpdatePopupClicked(featureData);
			}));
		}

		// Send the player to the appstore to install a new version of the app.
		private void OnMustUpdatePopupClicked(F88MustUpdateFeatureData featureData)
		{
			F88AnalyticsEvent analyticsEvent = new F88AnalyticsEvent("MustUpdateAction");
			analyticsEvent.SetProperty("action", "yes");
			analyticsEvent.SetProperty("new_version", featureData.MinimumVersion.Value);
			Client.Broadcast(analyticsEvent);
			Client.GameActionsService.GoToMarket();
		}

		// Soft update is shown to users when a new version is available. However it is not a requirement to update.
		private void LoadSoftUpdatePopup(F88SoftUpdateFeatureData featureData)
		{
			// Without a theme name the popup is shown unskinned with no asset load.
			if (string.IsNullOrEmpty(featureData.ThemeName))
			{
				ShowSoftUpdatePopup(featureData, null);
				return;
			}

			// Both the success and failure callbacks show the popup, so a missing skin only loses
			// the theming; a wrong asset type gives a null theme.
			Client.LoadAsset(THEMED_STORE_SKIN + featureData.ThemeName, (SGAssetManifestScriptableObject asset) =>
				{
					ShowSoftUpdatePopup(featureData, asset.Asset.Asset as ThemeMapping);
				}, (Exception e) =>
				{
					ShowSoftUpdatePopup(featureData, null);
				});
		}

		private void ShowSoftUpdatePopup(F88SoftUpdateFeatureData featureData, ThemeMapping theme)
		{
			var payload = new Dictionary<string, object>();
			// Data is always included, ThemeData only when a theme was resolved.
			payload.Add("Data", featureData);

			if (theme != null)
			{
				payload.Add("ThemeData", theme);
			}

			F88Client.Instance.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.SoftUpdate.ToString(), payload));
		}

		private void FinishExitState()
		{
			// A pending forced update keeps the state from exiting.
			if (_stopLoading)
			{
				return;
			}

			// Starts the next timer, then reads the time elapsed on the FromFacebookLoginDone
			// timer for the analytics below.
			Client.CountingService.StartNewTimer("FromLoginDone");
			float loadingTime = Client.CountingService.GetLoadingTime("FromFacebookLoginDone");

			F88AnalyticsEvent loginResponse = new F88AnalyticsEvent("LoginResponse");
			loginResponse.SetProperty("origin", Client.AnalyticsService.AppLaunchOrigin);
			loginResponse.SetProperty("teak_launch", Client.NotificationsService.IsLaunchedFromNotification ? "teak" : "_");
			loginResponse.SetProperty("safe_mode", Client.ConnectionData.InSafeMode);
			loginResponse.SetProperty("loading_time", loadingTime);
			// The target reads slot_ plus the launch slot id, or lobby_ plus the last lobby id.
			loginResponse.SetProperty("load_target", F88Client.Instance.ShouldLaunchToSlot()
			                                          ? "slot_{0}".Formato(F88Client.Instance.Slots.LaunchToSlotID)
			                                          : "lobby_{0}".Formato(F88Client.Instance.F88Player.LastLobbyId));
			Client.Broadcast(loginResponse);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> payload = new Dictionary<string, object>();
				payload.Add("ms_since_previous", loadingTime.ToRedshiftTimeFormat());
				payload.Add("ms_since_start", Client.CountingService.GetLoadingTime("FromLoadStart", false).ToRedshiftTimeFormat());
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LoadingLoginCompleted, payload);
			}

			// Login-button and feature-data handlers are removed so none remain attached after the
			// state exits.
			_isLoading = false;
			Client.LoadingScreen.OnFacebookConnectClicked -= OnFacebookLoginClicked;
			Client.LoadingScreen.OnGuestConnectClicked -= OnGuestLoginClicked;

			((ISGBroadcaster)Client).Remove<F88SoftUpdateFeatureData>(OnSoftUpdateFeatureData);
			((ISGBroadcaster)Client).Remove<F88MustUpdateFeatureData>(OnMustUpdateData);

			// ExitState may have been handed a null callback.
			if (_exitStateCallback != null)
			{
				_exitStateCallback(this, true);
			}
		}

		#region Adjust
		// Send adjust data to the game server.
		private void TrySendAdjustData()
		{
			// Get the current adjust data sent to the server when the player signed up.
			var currentAdjustCampaign = Client.F88Player.UserAttributes.AdjustCampaign;
			var currentAdjustNetwork = Client.F88Player.UserAttributes.AdjustNetwork;
			var currentAdjustPlatform = Client.F88Player.UserAttributes.AdjustPlatform;

			// Get the latest attribution data from adjust.
			AdjustAttribution adjustAttribution = Client.AdjustService.GetAdjustAttribution();

			// Update the local value so it does not send again.
			Client.F88Player.UserAttributes.AdjustCampaign = adjustAttribution.campaign;
			Client.F88Player.UserAttributes.AdjustNetwork = adjustAttribution.network;

			Client.F88Player.UserAttributes.AdjustPlatform = Device.GetAdjustPlatform();

			F88AdjustDataSubmitRequest request = new F88AdjustDataSubmitRequest(
				adjustAttribution.campaign,
				adjustAttribution.network,
				Device.GetAdjustPlatform());

			// A failure opens a retry popup; completion continues into FinishLogin.
			request.OnException.AddListener(HandleAdjustDataSubmitError);
			request.OnComplete.AddListener(FinishLogin);
			Client.Broadcast(request);
		}

		/// <summary>
		/// Three checks in order: the feature flag, an available attribution, and whether any
		/// stored value is still missing.
		/// </summary>
		private bool ShouldSendAdjustData()
		{
			// Don't send it if the feature is disabled.
			if (!Client.ConfigData.F88AdjustDataConfig.Enabled)
			{
				return false;
			}

			// Make sure we can get adjust data.
			if (Client.AdjustService.GetAdjustAttribution() == null)
			{
				return false;
			}

			// If the data wasn't sent when the player first installed the game, send it on start up.
			var currentAdjustCampaign = Client.F88Player.UserAttributes.AdjustCampaign;
			var currentAdjustNetwork = Client.F88Player.UserAttributes.AdjustNetwork;
			var currentAdjustPlatform = Client.F88Player.UserAttributes.AdjustPlatform;
			// True when any one of campaign, network or platform is nothing; once all three are
			// stored the submission is skipped.
			return currentAdjustCampaign.IsNothing() || currentAdjustNetwork.IsNothing() || currentAdjustPlatform.IsNothing();
		}

		/// <summary>
		/// The error code is ignored; a retry re-reads attribution and resubmits.
		/// </summary>
		private void RetrySendAdjustData(int errorCode)
		{
			TrySendAdjustData();
		}
		#endregion

		private void FinishLogin()
		{
			// Either launches into the configured slot or opens the player's last lobby.
			if (Client.ShouldLaunchToSlot())
			{
				LaunchToSlot();
			}
			else
			{
				Dictionary<string, object> payload = new Dictionary<string, object>();
				payload.Add("origin", Client.AnalyticsService.AppLaunchOrigin);
				Client.GameActionsService.GoToLobby(Client.F88Player.LastLobbyId, 1000, payload, true, true);
			}
		}

		private void HandleAdjustDataSubmitError(Exception e)
		{
			// The retry action resubmits the Adjust data; the other action shows a crash error
			// with the original message.
			F88ErrorPopup.Show(F88Errors.RetryMessage(18, e.Message, RetrySendAdjustData, (int ec) => Client.ShowCrashError(ec, e.Message)));
		}

		private void FireSlotResponseAnalytics(int slotID)
		{
			// Uses the same timer as the LoginResponse event, measured at slot launch.
			float loadingTime = Client.CountingService.GetLoadingTime("FromFacebookLoginDone");

			F88AnalyticsEvent slotResponse = new F88AnalyticsEvent("SlotResponse");
			slotResponse.SetProperty("origin", Client.AnalyticsService.AppLaunchOrigin);
			slotResponse.SetProperty("teak_launch", Client.NotificationsService.IsLaunchedFromNotification ? "teak" : "_");
			slotResponse.SetProperty("loading_time", loadingTime);
			slotResponse.SetProperty("load_target", "slot_{0}".Formato(slotID));
			Client.Broadcast(slotResponse);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> payload = new Dictionary<string, object>();
				payload.Add("ms_since_previous", loadingTime.ToRedshiftTimeFormat());
				payload.Add("ms_since_start", Client.CountingService.GetLoadingTime("FromLoadStart", false).ToRedshiftTimeFormat());
				payload.Add("load_target", "slot_{0}".Formato(slotID));
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LoadingSlotResponse, payload);
			}
		}
	}
}
