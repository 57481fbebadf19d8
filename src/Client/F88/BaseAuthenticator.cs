/*
 * Runs a two-stage player login: a first stage that each subclass supplies, then a server login
 * request that the base class builds, wires up and broadcasts. AuthenticatePlayer stores the
 * caller's completion and error callbacks in shared fields. It then hands the subclass
 * AuthenticateWithSGServer as the continuation, so the server stage starts only when the subclass
 * calls it. On server success the subclass hook runs, then completion follows either at once or
 * after a safe-mode popup. On server failure, analytics are sent, the subclass error hook runs,
 * and then the stored error callback runs.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public abstract class BaseAuthenticator : IPlayerAuthenticator {
		/// <summary>
		/// Passed as the login-state argument of every failed-login analytics event sent from this
		/// file.
		/// </summary>
		public const string LOGIN_STATE_SPIN_FUNNEL = "spin_funnel";
		
		public IF88Client Client 
		{ 
			get; private set;
		}
		
		protected Action OnAuthComplete;
		protected Action<Exception> OnAuthError;
		
		/// <summary>
		/// The callbacks are stored before the first stage starts because both the success and
		/// error paths read these fields later. A second call overwrites the callbacks of any
		/// attempt still in progress.
		/// </summary>
		public void AuthenticatePlayer (Action onComplete, Action<Exception> onError)
		{
			OnAuthComplete = onComplete;
			OnAuthError = onError;
			AuthenticatePlayer (AuthenticateWithSGServer);
		}
		
		/// <summary>
		/// The subclass must invoke onAuthenticationSuccess to move on. If it never does, no server
		/// login request is sent and neither stored callback fires from the server path.
		/// </summary>
		protected abstract void AuthenticatePlayer (Action onAuthenticationSuccess);
		
		#region RENNOTIA Login
		protected BaseAuthenticator(IF88Client client) 
		{
			Client = client;
		}
		
		/// <summary>
		/// Each call takes a fresh request from the subclass, subscribes the success and error
		/// handlers, and only then broadcasts it through the client.
		/// </summary>
		protected void AuthenticateWithSGServer () 
		{
			var request = GetServerLoginRequest ();
			request.OnComplete.AddListener (SGAuthenticationSuccess);
			request.OnException.AddListener (SGAuthenticationError);
			Client.Broadcast ( request );
		}

		private void SGAuthenticationSuccess ()
		{
			F88LoggingUtil.DebugLog("BaseAuthenticator", "SGAuthenticationSuccess", "Base_Authenticate_With_SG_Server_Success");
			
			// The timer starts for guest and Facebook logins alike, before the subclass success
			// hook runs.
			Client.CountingService.StartNewTimer("FromFacebookLoginDone");
			
			OnAuthenticateWithSGServerSuccess ();
			
			// The completion callback waits for the popup only when both the game setting and the
			// connection's safe-mode flag are true. In that case it runs from the popup's
			// callback, and the error code is ignored. If either flag is false, completion is
			// immediate.
			if (Client.GameSettings.FacebookSafeModeEnabled && Client.ConnectionData.InSafeMode)
			{
				F88ErrorPopup.Show (F88Errors.LoginSafeModeMessage((errorCode) =>
				                                 {
					if (OnAuthComplete != null) {
						OnAuthComplete();
					}
				}));
			}
			else
			{
				if (OnAuthComplete != null) {
					OnAuthComplete();
				}
			}
		}
		
		protected abstract void OnAuthenticateWithSGServerSuccess ();
		
		protected abstract F88BaseLoginRequest GetServerLoginRequest ();
		
		private void SGAuthenticationError (Exception e) 
		{
			// The wrapped exception only goes to the debug log; the original exception is what the
			// analytics call, the subclass hook and the caller receive.
			string format = F88Extensions.Formato("Base Authenticator authenticate Error, exception = {0}", e.Message);
			Exception rethrowException = new Exception(format);
			F88LoggingUtil.DebugLog("BaseAuthenticator", "SGAuthenticationError", F88Extensions.Formato("Base_Authenticate_With_SG_Server_Error_Exception_{0}", e.Message), rethrowException);
			
			// Errors the crash reporter classifies as network failures are labelled
			// "connectivity"; all others are labelled "server".
			string errorType = Client.Crittercism.CheckIfNetworkConnectionError(e) ? "connectivity" : "server";
			Client.FacebookManager.FireLoginFailedAnalyticsEvent(errorType, LOGIN_STATE_SPIN_FUNNEL, Client.AnalyticsService.AppLaunchOrigin, e, sendLoadingTime: true);
			
			// The subclass hook runs before the caller's error callback.
			OnAuthenticateWithSGServerError(e);
			
			if (OnAuthError != null) {
				OnAuthError(e);
			}
		}
		
		protected abstract void OnAuthenticateWithSGServerError (Exception e);
		#endregion
	}
	
	/// <summary>
	/// Guest login has no first stage. AuthenticatePlayer calls the continuation straight away, so
	/// the server request is broadcast synchronously inside the public AuthenticatePlayer call.
	/// </summary>
	public class GuestAuthenticator : BaseAuthenticator
	{
		#region BaseAuthenticator impl
		public GuestAuthenticator(IF88Client client) : base(client) {}
		
		protected override void AuthenticatePlayer (Action onAuthenticationSuccess)
		{
			onAuthenticationSuccess();
		}
		#endregion
		
		#region RENNOTIA Login
		private const string GUEST_LOGIN = "guest";
		
		/// <summary>
		/// Sends the "FacebookLoginDone" event with login_type "guest" and a loading time read from
		/// the "FromUpdatedBundles" timer, then saves Guest as the login method. Unlike the
		/// Facebook flow, the login method is saved only after the server succeeds.
		/// </summary>
		protected override void OnAuthenticateWithSGServerSuccess ()
		{
			var analyticEvent = new F88AnalyticsEvent ("FacebookLoginDone");
			
			analyticEvent.SetProperty ("origin", Client.AnalyticsService.AppLaunchOrigin);
			analyticEvent.SetProperty ("teak_launch", Client.NotificationsService.IsLaunchedFromNotification ? "teak" : "_");
			analyticEvent.SetProperty ("login_type", GUEST_LOGIN);
			analyticEvent.SetProperty ("safe_mode", Client.ConnectionData.InSafeMode);
			
			analyticEvent.SetProperty ("load_target", "_");
			float loadingTime = Client.CountingService.GetLoadingTime("FromUpdatedBundles", showDebug: true);
			analyticEvent.SetProperty ("loading_time", loadingTime);

			Client.Broadcast (analyticEvent);
			Client.SavePlayerLoginData(LoginMethod.Guest);
			
			F88LoggingUtil.DebugLog("GuestAuthenticator", "OnAuthenticateWithSGServerSuccess", "Guest_Authenticate_With_SG_Server_Success");
		}
		
		protected override F88BaseLoginRequest GetServerLoginRequest ()
		{
			// A new request ScriptableObject is created for every attempt.
			return ScriptableObject.CreateInstance<F88GuestLoginRequest>();
		}

		protected override void OnAuthenticateWithSGServerError (Exception e)
		{
			string format = F88Extensions.Formato("RENNOTIA guest authenticate Error, ecxeption message = {0}", e.Message);
			Exception rethrowException = new Exception(format);
			F88LoggingUtil.DebugLog("GuestAuthenticator", "OnAuthenticateWithSGServerError", F88Extensions.Formato("Error_{0}", e.Message), rethrowException);
		}
		#endregion
	}

	public class FacebookAuthenticator : BaseAuthenticator {
		private const string FACEBOOK_LOGIN = "facebook";
		/// <summary>
		/// This holds the server-stage continuation set by AuthenticatePlayer. It is invoked from
		/// the friend-list success path, or from the auth error path when Facebook safe mode is
		/// enabled.
		/// </summary>
		private Action _authenticationSuccessCallback;
		#region BaseAuthenticator impl
		public FacebookAuthenticator(IF88Client client) : base(client) {}
		
		protected override void AuthenticatePlayer (Action onAuthenticationSuccess)
		{
			_authenticationSuccessCallback = onAuthenticationSuccess;
			AuthenticateWithFacebook();
		}
		#endregion
		
		#region Facebook Login
		private void AuthenticateWithFacebook() {
			
			F88LoggingUtil.DebugLog("FacebookAuthenticator", "AuthenticateWithFacebook", "Faceboob_Start_Coroutine");
			
			// Relogin is disabled while the Facebook flow runs. It is re-enabled in the
			// cancellation path and the friend-list success path.
			Client.Broadcast(new ToggleReloginEvent(false));
			
			// The coroutine runs on the client. The server stage is started by the friend-list
			// success callback, not the auth success callback.
			Client.StartCoroutine(Client.Facebook.DoStartLoginProcess(OnFacebookAuthSuccess, 
				OnFacebookAuthCancelled, // user cancelled
				OnFacebookAuthError, // couldn't log in
				OnFacebookFriendListSuccess, // friends request success
				OnFacebookFriendListError));
		}
		
		private void OnFacebookAuthSuccess() {
		}
		
		/// <summary>
		/// A cancellation is reported with the error type "facebook" unless it is a network error.
		/// Relogin is re-enabled and any Facebook session is logged out. Only then does the
		/// caller's error callback run, and the server-stage error hook is not involved.
		/// </summary>
		private void OnFacebookAuthCancelled(Exception e) {
			string format = F88Extensions.Formato("OnFacebookAuthCancelled, exception message = {0}", e.Message);
			Exception rethrowException = new Exception(format);
			F88LoggingUtil.DebugLog("FacebookAuthenticator", "OnFacebookAuthCancelled", F88Extensions.Formato("Faceboob_Cancelled_Exception_Message_{0}", e.Message), rethrowException);

			string errorType = Client.Crittercism.CheckIfNetworkConnectionError(e) ? "connectivity" : FACEBOOK_LOGIN;
			Client.FacebookManager.FireLoginFailedAnalyticsEvent(errorType, LOGIN_STATE_SPIN_FUNNEL, Client.AnalyticsService.AppLaunchOrigin, e, sendLoadingTime: true);
			
			Client.Broadcast(new ToggleReloginEvent(true));
			
			// log out of FB
			if (Client.Facebook.IsLoggedIn) {
     	       Client.Facebook.Logout();
    	    }
			
			if (OnAuthError != null) {
				OnAuthError (e);
			}
		}
		
		/// <summary>
		/// With Facebook safe mode enabled, a login error is treated as success: the Facebook login
		/// method is saved and the server login proceeds. SGAuthenticationSuccess later shows the
		/// safe-mode popup if the connection is in safe mode. Otherwise the error takes the
		/// cancellation path.
		/// </summary>
		private void OnFacebookAuthError (Exception e)
		{
			if (Client.GameSettings.FacebookSafeModeEnabled) {
				Client.SavePlayerLoginData(LoginMethod.Facebook);
				_authenticationSuccessCallback();
			} else {
				OnFacebookAuthCancelled(e);
			}
		}
		
		private void OnFacebookFriendListSuccess() {
			Client.Broadcast(new ToggleReloginEvent(true));
			
			Client.SavePlayerLoginData(LoginMethod.Facebook);
			
			_authenticationSuccessCallback();
		}
		
		/// <summary>
		/// This only logs; it invokes neither the continuation nor the caller's error callback.
		/// </summary>
		private void OnFacebookFriendListError(Exception e) {
			string format = F88Extensions.Formato("OnFacebookFriendListError, Error_{0}", e.Message);
			Exception rethrowException = new Exception(format);
			F88LoggingUtil.DebugLog("FacebookAuthenticator", "OnFacebookFriendListError", F88Extensions.Formato("Error_{0}", e.Message), rethrowException);
		}
		#endregion
		
		#region RENNOTIA Login
		/// <summary>
		/// Builds the same event as the guest flow but with login_type "facebook". No login data is
		/// saved here because the Facebook paths save it before the server request.
		/// </summary>
		protected override void OnAuthenticateWithSGServerSuccess ()
		{
			F88LoggingUtil.DebugLog("FacebookAuthenticator", "OnAuthenticateWithSGServerSuccess", "Facebook_Authenticate_With_SG_Server_Success");
			
			float loadingTime = Client.CountingService.GetLoadingTime("FromUpdatedBundles", showDebug: true);
			var analyticEvent = new F88AnalyticsEvent ("FacebookLoginDone");
			
			analyticEvent.SetProperty ("origin", Client.AnalyticsService.AppLaunchOrigin);
			analyticEvent.SetProperty ("teak_launch", Client.NotificationsService.IsLaunchedFromNotification ? "teak" : "_");
			analyticEvent.SetProperty ("login_type", FACEBOOK_LOGIN);
			analyticEvent.SetProperty ("safe_mode", Client.ConnectionData.InSafeMode);
			analyticEvent.SetProperty ("loading_time", loadingTime);
			analyticEvent.SetProperty ("load_target", "_");

			Client.Broadcast (analyticEvent);
		}
		
		protected override F88BaseLoginRequest GetServerLoginRequest ()
		{
			return ScriptableObject.CreateInstance<F88FacebookLoginRequest>();
		}

		protected override void OnAuthenticateWithSGServerError (Exception e)
		{
			string message = F88Extensions.Formato("RENNOTIA Facebook authenticate Error, exception message = {0}", e.Message);
			Exception rethrowException = new Exception(message);
			F88LoggingUtil.DebugLog("FacebookAuthenticator", "OnAuthenticateWithSGServerError", F88Extensions.Formato("Error_{0}", e.Message), rethrowException);
		}
		#endregion
	}
}
