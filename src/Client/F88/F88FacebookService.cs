/*
 * Wraps the Facebook Unity SDK for the game client. On construction it initializes the SDK. Its
 * login coroutine either validates an existing token or logs in with read permissions, then
 * refreshes the access token with a bounded number of retries and asks whether the user_friends
 * permission was granted. The coroutine polls three shared fields (_isLoggingIn, _isUserCancelled,
 * _loginException); the asynchronous SDK callbacks set them, and the coroutine finishes only when
 * a callback or the timeout clears _isLoggingIn. After a successful login it clears and rebuilds a
 * friend dictionary keyed by Facebook ID and a profile texture cache keyed by URL. It also
 * forwards app requests and Graph API calls to the SDK and broadcasts client events for invites,
 * gifts and permission changes.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using Facebook.Unity;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using RENNOTIA.Client.F88;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88FacebookService : IF88FacebookService
    {
        private const int IMAGE_SIZE = 128;
        /// <summary>
        /// Graph query for the friend list loaded by InitPlayingFriendList; onGetFriendsList parses
        /// the response into PlayingFriendList.
        /// </summary>
        private const string FB_API_CALL_FRIENDS = "me/friends?fields=picture,name&limit=9999";
        /// <summary>
        /// Placeholders are picture width, picture height and an ID to exclude.
        /// </summary>
        private const string FB_API_CALL_INVITE_FORMAT = "me/invitable_friends?fields=picture.width({0}).height({1}),name&limit=500&excluded_ids[]={2}";
        /// <summary>
        /// The current token string goes into {0}; an error-free response is what lets
        /// DoStartLoginProcess keep an existing session instead of logging in again.
        /// </summary>
        private const string FB_API_VERIFY_ACCESS_TOKEN = "me?access_token={0}";
        private const string FB_GRAPH_CALL_PROFILE_IMAGE_BY_SIZE = "https://graph.facebook.com/{0}/picture?type={1}";
        /// <summary>
        /// {0} is a user ID and {1}, {2} are pixel sizes; for example 42, 64, 64 gives
        /// .../42/picture?width=64&amp;height=64.
        /// </summary>
        private const string FB_GRAPH_CALL_PROFILE_IMAGE_BY_WIDTH_HEIGHT = "https://graph.facebook.com/{0}/picture?width={1}&height={2}";

        /// <summary>
        /// Breadcrumb messages left at each stage of login; the ones with {0} are filled by
        /// string.Format or Formato with an error text or a try count.
        /// </summary>
        private const string FB_LOGIN_INIT_SUCCESS = "FB LOGIN - Initialize Facebook SDK - Success";
        private const string FB_LOGIN_INIT_FAILED = "FB LOGIN - Initialize Facebook SDK - Failed";
        private const string FB_LOGIN_PROCESS_START = "FB LOGIN - Facebook login process - Started";
        private const string FB_LOGIN_PROCESS_ERROR = "FB LOGIN - Facebook login process - Error :{0}";
        private const string FB_LOGIN_PROCESS_CANCELLED = "FB LOGIN - Facebook login process - Cancelled";
        private const string FB_LOGIN_PROCESS_TIMEOUT = "FB LOGIN - Facebook login process - Timeout";
        private const string FB_LOGIN_PROCESS_SUCCESS = "FB LOGIN - Facebook login process - Success";

        private const string FB_LOGIN_VALIDATE_ACCESS_TOKEN_FORMAT = "FB LOGIN - API Validate Facebook access token: {0}";
        private const string FB_LOGIN_VALIDATE_ACCESS_TOKEN_ERROR_FORMAT = "FB LOGIN - API Validate Facebook access token  - Error: {0}";

        private const string FB_LOGIN_CALL_LOGIN_TO_FAECEBOOK = "FB LOGIN - Call Login to Facebook";
        private const string FB_LOGIN_CALL_LOGIN_TO_FAECEBOOK_ERROR_FORMAT = "FB LOGIN - Login to Facebook - Error: {0}";
        private const string FB_LOGIN_CALL_LOGIN_TO_FAECEBOOK_CANCELLED = "FB LOGIN - Login to Facebook - Cancelled";

        private const string FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_FORMAT = "FB LOGIN - Call Refresh User Access Token - Try: {0}";
        private const string FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_ERROR_FORMAT = "FB LOGIN - Call Refresh User Access Token - Error: {0}";
        private const string FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_SUCCESS = "FB LOGIN - Call Refresh User Access Token - Success";

        private const string FB_LOGIN_REFRESH_FRIENDS_PERMISSION_STARTED = "FB LOGIN - Call Refresh User Friends Permission - Started";
        private const string FB_LOGIN_REFRESH_FRIENDS_PERMISSION_SUCCESS = "FB LOGIN - Call Refresh User Friends Permission - Success";
        private const string FB_LOGIN_REFRESH_FRIENDS_PERMISSION_ERROR_FORMAT = "FB LOGIN - Call Refresh User Friends Permission - Error: {0}";
        /// <summary>
        /// Asks only for the status of user_friends; RefreshUserFriendsPermissionCallback treats
        /// the permission as granted when the raw response contains "granted".
        /// </summary>
        private const string FB_GRAPH_CALL_FRIENDS_PERMISSION_STATUS = "me/permissions?fields=status&permission=user_friends";
        private const string FB_USER_FRIENDS_PARAMETER = "user_friends";

        /// <summary>
        /// Limit on SDK refresh calls in RefreshUserAccessToken. The counter is reset only in the
        /// constructor, the finalizer and Logout, not at the start of each login, so attempts add
        /// up across login runs until one of those runs.
        /// </summary>
        private const int FB_TOKEN_MAX_REFRESH_TRIES = 2;
        private const int FB_ACCESS_TOKEN_COUNT = 0;

        /// <summary>
        /// Values for the type parameter of the picture endpoint; GetProfileImage uses large by
        /// default.
        /// </summary>
        public const string FB_IMAGE_SIZE_NORMAL = "normal";
        public const string FB_IMAGE_SIZE_LARGE = "large";
        public const string FB_IMAGE_SIZE_SMALL = "small";

        /// <summary>
        /// Permissions requested by a full login; Scope joins them as "email,user_friends".
        /// </summary>
        public readonly List<string> FACEBOOK_READ_PERMISSIONS = new List<string>() { "email", FB_USER_FRIENDS_PARAMETER };
        //Read only permissions for us to get user's friend data.
        public readonly List<string> FACEBOOK_USER_FRIENDS_PERMISSIONS = new List<string> { FB_USER_FRIENDS_PARAMETER };

        /// <summary>
        /// Set only by RefreshUserFriendsPermissionCallback. It decides whether OnLoginSuccess
        /// loads friends, and it feeds HasFriendsPermission and ShowSocialFeatures.
        /// </summary>
        private bool _hasFriendsPermissions = false;
        /// <summary>
        /// Counts SDK refresh attempts against FB_TOKEN_MAX_REFRESH_TRIES.
        /// </summary>
        private int _refreshAccessTokenCounter = 0;
        /// <summary>
        /// Last incentive data broadcast through the client; stays null until
        /// HandleRegistrationIncentiveData runs.
        /// </summary>
        private F88RegistrationIncentiveData _registrationIncentiveData;

        /// <summary>
        /// Subscribes to client events, resets the login state, then either starts SDK
        /// initialization or finishes setup directly if the SDK is already initialized.
        /// </summary>
        public F88FacebookService(IF88Client client)
        {
            Client = client;
            // These subscriptions are removed again in the finalizer.
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Add<F88RegistrationIncentiveData>(HandleRegistrationIncentiveData);

            //Reset Counter
            _refreshAccessTokenCounter = 0;
            _hasFriendsPermissions = false;

            _isLoggingIn = false;
            _isUserCancelled = false;
            _loginException = null;

            // FB.Init is asynchronous: onInitComplete finishes setup, and DoStartLoginProcess
            // waits on FB.IsInitialized before doing anything. onHideUnity pauses game time while
            // SDK UI hides the game.
            if (!FB.IsInitialized)
            {
                FB.Init(onInitComplete, onHideUnity);
            }
            else
            {
                //Already initialized, signal an app activation App Event
                FB.ActivateApp();
                // Same setup as onInitComplete, for the case where init ran earlier.
                FB.Mobile.ShareDialogMode = ShareDialogMode.NATIVE;
            }

            // Both dictionaries are created here because OnLoginSuccess and OnClearDataEvent call
            // Clear on them without a null check.
            PlayingFriendList = new Dictionary<string, F88BasePlayer>();
            ProfileImageCachingDictionary = new Dictionary<string, Texture2D>();
        }

        protected IF88Client Client { get; set; }

        public bool IsInitialized { get { return FB.IsInitialized; } }

        /// <summary>
        /// Empty string when not logged in; otherwise the SDK's current token.
        /// </summary>
        public string AccessToken { get { return ((IsLoggedIn) ? Facebook.Unity.AccessToken.CurrentAccessToken.TokenString : string.Empty); } }

        public string AppId { get { return FB.AppId; } }

        public string UserId { get { return ((IsLoggedIn) ? Facebook.Unity.AccessToken.CurrentAccessToken.UserId : string.Empty); } }

        public DateTime AccessTokenExpiresAt { get { return Facebook.Unity.AccessToken.CurrentAccessToken.ExpirationTime; } }

        /// <summary>
        /// Null when no read permissions are listed, otherwise a comma-separated list.
        /// </summary>
        public string Scope
        {
            get
            {
                if (FACEBOOK_READ_PERMISSIONS == null || FACEBOOK_READ_PERMISSIONS.Count == 0)
                    return null;
                else
                    return string.Join(",", FACEBOOK_READ_PERMISSIONS.ToArray());
            }
        }

        public string KeyHash { get { return FB.Android.KeyHash; } }

        /// <summary>
        /// Keyed by Facebook ID and filled by onGetFriendsList; GetPlayerObject reads from it.
        /// </summary>
        public Dictionary<string, F88BasePlayer> PlayingFriendList { get; private set; }

        /// <summary>
        /// Keyed by image URL, not by user, and filled by DoDownloadFacebookPlayerProfileImage. The
        /// setter can replace it, so the download coroutine recreates it if it is null.
        /// </summary>
        public Dictionary<string, Texture2D> ProfileImageCachingDictionary { get; set; }

        public bool IsLoggedIn { get { return FB.IsLoggedIn; } }

        /// <summary>
        /// Finalizer. It runs when the garbage collector finalizes the object, so the handlers are
        /// removed at no fixed time.
        /// </summary>
        ~F88FacebookService()
        {
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Remove<F88RegistrationIncentiveData>(HandleRegistrationIncentiveData);

            //Reset Counter
            _refreshAccessTokenCounter = 0;
            _hasFriendsPermissions = false;

            _isLoggingIn = false;
            _isUserCancelled = false;
            _loginException = null;
        }

        /// <summary>
        /// Asks again for the friends permission only and shows the quick loader. On success the
        /// chain OnFacebookRerequestSucceeded, RefreshUserFriendsPermission, CompleteRequestProcess
        /// hides the loader and restarts the game state if the permission was granted; on error or
        /// cancel the loader is hidden here.
        /// </summary>
        public void RequestFacebookFriendsPermission()
        {
            Client.Broadcast(new F88QuickLoaderEvent(true));
            FB.LogInWithReadPermissions(FACEBOOK_USER_FRIENDS_PERMISSIONS,
            (result) =>
            {
                if (result != null && result.Error.IsNothing() && !result.Cancelled)
                {
                    OnFacebookRerequestSucceeded();
                }
                else
                {
                    Client.Broadcast(new F88QuickLoaderEvent(false));
                }
            });
        }

        /// <summary>
        /// Coroutine that the caller must run with StartCoroutine. It disables the current
        /// EventSystem to block UI input and re-enables it at the end. When login ends, exactly one
        /// of three outcomes runs: cancel (including timeout), error, or success. Success loads
        /// friends first, then calls onLoginSuccess.
        /// </summary>
        public IEnumerator DoStartLoginProcess(UnityAction onLoginSuccess = null, UnityAction<System.Exception> onLoginCancel = null, UnityAction<System.Exception> onLoginError = null, UnityAction onGetFriendsSuccess = null, UnityAction<System.Exception> onGetFriendsError = null)
        {
            Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_PROCESS_START, eActionSourceType.Service);
            var es = UnityEngine.EventSystems.EventSystem.current;
            if (es != null)
                es.enabled = false;

            // Clears any exception left by an earlier run so it cannot be taken for this run's
            // outcome.
            _loginException = null;

            // Yields one frame at a time until SDK initialization completes.
            while (!FB.IsInitialized)
                yield return null;

            // Set before the login call so a callback that clears it is not overwritten
            // afterwards.
            _isLoggingIn = true;
            _isUserCancelled = false;

            // With an existing session, the token is verified; OnValidateAccessTokenCallback
            // either checks the friends permission and ends the wait, or falls back to a full
            // login. Without a session, the login goes straight to the full flow.
            if (FB.IsLoggedIn)
            {
                FB.API(string.Format(FB_API_VERIFY_ACCESS_TOKEN, Facebook.Unity.AccessToken.CurrentAccessToken.TokenString), HttpMethod.GET, OnValidateAccessTokenCallback);
            }
            else
            {
                LoginToFacebook(OnLoginCallback);
            }

            // Time only counts while the threshold is above zero and F88Client.ApplicationResume
            // is true. For example, a 10-second threshold at 60 fps ends the wait after about 600
            // such frames. A threshold of zero or less turns the timeout off, so the loop waits
            // for a callback indefinitely.
            float responseTimeOut = 0.0f;
            float timeoutThreshold = F88Client.Instance.GameSettings.FBTimeoutInSec;
            bool timeOut = false;

            while (_isLoggingIn)
            {
                if (timeoutThreshold > 0.0f && F88Client.ApplicationResume)
                {
                    responseTimeOut += Time.deltaTime;
                    if (responseTimeOut >= timeoutThreshold)
                    {
                        Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_PROCESS_TIMEOUT, eActionSourceType.Service);
                        timeOut = true;
                        // A timeout is handled as a cancellation, so it reaches onLoginCancel with
                        // a timeout message.
                        _isUserCancelled = true;
                        _isLoggingIn = false;
                    }
                }
                yield return null;
            }

            // Every outcome branch resets F88Client.ApplicationResume to false.
            if (_isUserCancelled)
            {
                Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_PROCESS_CANCELLED, eActionSourceType.Service);
                F88Client.ApplicationResume = false;
                // _loginException is only set here when onLoginCancel is supplied.
                if (onLoginCancel != null)
                {

                    string tempstring = string.Empty;
                    if (timeOut)
                    {
                        tempstring = "Facebook login cancelled - TimeOut.";
                    }
                    else
                    {
                        tempstring = "User cancelled facebook login.";
                    }
                    _loginException = new System.Exception(tempstring);
                    onLoginCancel.Invoke(_loginException);
                }

            }
            else if (_loginException != null)
            {
                Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_PROCESS_ERROR.Formato(_loginException.Message), eActionSourceType.Service);
                F88Client.ApplicationResume = false;
                // Without an error handler, the exception is thrown from the coroutine. The
                // EventSystem is re-enabled first because the throw skips the re-enable at the
                // end.
                if (onLoginError != null)
                {
                    onLoginError.Invoke(_loginException);
                }
                else
                {
                    if (es != null)
                        es.enabled = true;
                    throw _loginException;
                }

            }
            else
            {
                Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_PROCESS_SUCCESS, eActionSourceType.Service);
                F88Client.ApplicationResume = false;
                // InitPlayingFriendList is asynchronous, so onLoginSuccess can run before the
                // friend list arrives.
                OnLoginSuccess(onGetFriendsSuccess, onGetFriendsError);

                if (onLoginSuccess != null)
                {
                    onLoginSuccess.Invoke();
                }
            }

            if (es != null)
                es.enabled = true;
        }

        /// <summary>
        /// Clears the cached friends and textures. It requests the friend list only when the last
        /// permission check granted user_friends; otherwise it reports success immediately with no
        /// friends loaded.
        /// </summary>
        public void OnLoginSuccess(UnityAction onGetFriendsSuccess, UnityAction<System.Exception> onGetFriendsError)
        {
            //Destroy facebook friends cache.
            PlayingFriendList.Clear();
            ProfileImageCachingDictionary.Clear();
            if (_hasFriendsPermissions)
            {
                InitPlayingFriendList(onGetFriendsSuccess, onGetFriendsError);
            }
            else
            {
                if (onGetFriendsSuccess != null)
                    onGetFriendsSuccess.Invoke();
            }
        }

        /// <summary>
        /// Queries the permission status; RefreshUserFriendsPermissionCallback updates the flag,
        /// then calls onComplete whatever the outcome.
        /// </summary>
        public void RefreshUserFriendsPermission(System.Action onComplete)
        {
            Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_REFRESH_FRIENDS_PERMISSION_STARTED, eActionSourceType.Service);
            FB.API(FB_GRAPH_CALL_FRIENDS_PERMISSION_STATUS, HttpMethod.GET,
            (result) => RefreshUserFriendsPermissionCallback(result, onComplete));
        }

        /// <summary>
        /// A null result reports "No Response", and an error result reports the SDK error text.
        /// Otherwise the raw JSON is merged into PlayingFriendList before onSuccess runs. The
        /// dictionary is not cleared here, so callers such as OnLoginSuccess clear it first.
        /// </summary>
        public void InitPlayingFriendList(UnityAction onSuccess = null, UnityAction<System.Exception> onError = null)
        {
            FB.API(FB_API_CALL_FRIENDS, HttpMethod.GET,
                   delegate (IGraphResult result)
                   {
                       if (result == null)
                       {
                           if (onError != null)
                               onError(new System.Exception("No Response"));
                           return;
                       }
                       else
                       {
                           if (result.Error != null)
                           {
                               if (onError != null)
                                   onError(new System.Exception(result.Error));
                               return;
                           }
                       }
                       onGetFriendsList(result.RawResult);
                       if (onSuccess != null)
                           onSuccess();
                   });
        }

        /// <summary>
        /// displaySocial holds the safe-mode flag, so true hides social features. The property
        /// leaves a breadcrumb on every read.
        /// </summary>
        public bool ShowSocialFeatures
        {
            get
            {
                var displaySocial = Client.ConnectionData.InSafeMode;
                Client.Crittercism.CallLeaveBreadcrumb("Social display check - SAFE MODE - " + displaySocial, eActionSourceType.Service);
                return !displaySocial && HasFriendsPermission();
            }
        }

        /// <summary>
        /// Returns null for any ID not in the loaded friend list, including when friends were never
        /// loaded.
        /// </summary>
        public F88BasePlayer GetPlayerObject(string facebookID)
        {
            F88BasePlayer player;
            if (!PlayingFriendList.TryGetValue(facebookID, out player))
                return null;

            return player;
        }

        #region"Classic MVEL Interface"
        /// <summary>
        /// Forwards to FB.AppRequest unchanged; the overloads differ in how recipients are picked
        /// (action type and object, explicit IDs, or filters and exclusions).
        /// </summary>
        public void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            FB.AppRequest(message, actionType, objectId, to, data, title, callback);
        }
        #endregion

        #region "FB.AppRequest Interfaces"

        public void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            FB.AppRequest(message, actionType, objectId, filters, excludeIds, maxRecipients, data, title, callback);
        }

        public void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            FB.AppRequest(message, to, filters, excludeIds, maxRecipients, data, title, callback);
        }
        #endregion

        #region "API"
        /// <summary>
        /// Forwards Graph API calls to the SDK, with form data either as a dictionary or as a
        /// WWWForm.
        /// </summary>
        public void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, Dictionary<string, string> formData = null)
        {
            FB.API(query, method, callback, formData);
        }

        public void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            FB.API(query, method, callback, formData);
        }
        #endregion

        /// <summary>
        /// Based on the login method the client recorded, not on SDK session state.
        /// </summary>
        public bool IsLoginAsFacebook()
        {
            return Client.GetPlayerLoginMethod() == LoginMethod.Facebook;
        }

        /// <summary>
        /// True only when the client recorded a Facebook login and the last permission query found
        /// user_friends granted.
        /// </summary>
        public bool HasFriendsPermission()
        {
            return IsLoginAsFacebook() && _hasFriendsPermissions;
        }

        /// <summary>
        /// Runs the download on the client's coroutine runner and adapts the UnityEvent to the
        /// UnityAction the coroutine expects.
        /// </summary>
        public void DownloadFacebookPlayerProfileImage(F88BasePlayer player, UnityEvent<Texture2D> onSuccess = null)
        {
            Client.StartCoroutine(DoDownloadFacebookPlayerProfileImage(player,
                (tex) =>
                {
                    if (onSuccess != null)
                        onSuccess.Invoke(tex);
                }));
        }

        /// <summary>
        /// Builds a temporary player whose only set field is the picture URL, and wires onSuccess
        /// through a TextureUpdateEvent.
        /// </summary>
        public void GetProfileImage(string userID, UnityAction<Texture2D> onSuccess, System.Action<string> onError, string size = FB_IMAGE_SIZE_LARGE)
        {
            F88BasePlayer player = new F88BasePlayer();
            TextureUpdateEvent textureUpdateEvent = new TextureUpdateEvent();
            textureUpdateEvent.AddListener(onSuccess);

            player.ProfileImageURL = string.Format(FB_GRAPH_CALL_PROFILE_IMAGE_BY_SIZE, userID, size);
            DownloadFacebookPlayerProfileImage(player, textureUpdateEvent);
        }

        /// <summary>
        /// Same as the size overload, but the URL asks for explicit pixel dimensions.
        /// </summary>
        public void GetProfileImage(string userID, UnityAction<Texture2D> onSuccess, System.Action<string> onError, int width, int height)
        {
            F88BasePlayer player = new F88BasePlayer();
            TextureUpdateEvent textureUpdateEvent = new TextureUpdateEvent();
            textureUpdateEvent.AddListener(onSuccess);

            player.ProfileImageURL = string.Format(FB_GRAPH_CALL_PROFILE_IMAGE_BY_WIDTH_HEIGHT, userID, width, height);
            DownloadFacebookPlayerProfileImage(player, textureUpdateEvent);
        }

        /// <summary>
        /// Resetting the counter lets the next login use the full number of token refresh attempts.
        /// </summary>
        public void Logout()
        {
            _refreshAccessTokenCounter = 0;
            _hasFriendsPermissions = false;

            FB.LogOut();
        }

        #region Invite Friends

        /// <summary>
        /// Deserializes the dialog result with the client's serializer. It broadcasts success only
        /// if the dialog was not cancelled and at least one recipient is listed; an SDK error, an
        /// empty result or no recipients broadcasts failure.
        /// </summary>
        public void InviteFriends()
        {
            AppRequest("Check out 88 Fortunes - Real casino experience!", null, null, null, null, "type=invite", "Invite friends!",
            delegate (IAppRequestResult result)
            {
                if (result.Error == null && !string.IsNullOrEmpty(result.RawResult))
                {
                    var res = Client.Serializer.Deserialize<F88FacebookData.FBResponseJsonData>(result.RawResult);
                    if (!res.IsCancelled && res.To != null && res.To.Length > 0)
                        Client.Broadcast(new F88FacebookOnSuccessEvent(SocialTypeEnum.InvitableFriend, res.GetIdsAsArray()));
                    else
                        Client.Broadcast(new F88FacebookOnFailEvent(SocialTypeEnum.InvitableFriend));
                }
                else
                    Client.Broadcast(new F88FacebookOnFailEvent(SocialTypeEnum.InvitableFriend));
            });
        }

        #endregion

        #region  Send Gifts



        /// <summary>
        /// Preselects recipients by Facebook ID; a null list gives an empty ID array. Unlike
        /// InviteFriends, success only requires that the dialog was not cancelled, not that
        /// recipients are listed.
        /// </summary>
        public void SendGifts(List<F88BasePlayer> friendsList = null)
        {
            List<string> friendsIds = new List<string>();

            if (friendsList != null)
                for (int i = 0; i < friendsList.Count; i++)
                    friendsIds.Add(friendsList[i].FacebookId);

            AppRequest("Collect these LUCKY coins and spin your way into a Jackpot today!", friendsIds.ToArray(),
                       null, null, null, "type=gift", "Send gifts!",
                       delegate (IAppRequestResult result)
                       {
                           if (result.Error == null && !string.IsNullOrEmpty(result.RawResult))
                           {
                               var res = Client.Serializer.Deserialize<F88FacebookData.FBResponseJsonData>(result.RawResult);
                               if (!res.IsCancelled)
                                   Client.Broadcast(new F88FacebookOnSuccessEvent(SocialTypeEnum.SendGifts, res.GetIdsAsArray()));
                               else
                                   Client.Broadcast(new F88FacebookOnFailEvent(SocialTypeEnum.SendGifts));
                           }
                           else
                               Client.Broadcast(new F88FacebookOnFailEvent(SocialTypeEnum.SendGifts));
                       });
        }

        #endregion

        /// <summary>
        /// Stops without calling onSuccess on a null player, a null URL or a download error. A
        /// download runs when the URL is not cached or the player has no texture, so the download
        /// is skipped only when the URL is cached and the player already holds a texture.
        /// </summary>
        public IEnumerator DoDownloadFacebookPlayerProfileImage(F88BasePlayer player, UnityAction<Texture2D> onSuccess)
        {
            if (player == null)
                yield break;

            if (player.ProfileImageURL == null)
                yield break;

            if (ProfileImageCachingDictionary == null)
                ProfileImageCachingDictionary = new Dictionary<string, Texture2D>();

            if (!ProfileImageCachingDictionary.ContainsKey(player.ProfileImageURL)
                        || player.ProfileImage == null)
            {
                // The texture starts at 0x0; LoadImageIntoTexture resizes it to the downloaded
                // image.
                Texture2D tempTex = new Texture2D(0, 0, TextureFormat.ARGB32, false, true);
                tempTex.filterMode = FilterMode.Bilinear;

                // The using block disposes the WWW request on every path, including the early exit
                // on error.
                using (WWW www = new WWW(player.ProfileImageURL))
                {
                    yield return www;
                    if (www.error != null)
                        yield break;

                    www.LoadImageIntoTexture(tempTex);

                    // Index assignment replaces an existing entry for the same URL, where Add
                    // would throw.
                    ProfileImageCachingDictionary[player.ProfileImageURL] = tempTex;
                    player.ProfileImage = tempTex;
                }
            }

            if (onSuccess != null)
                onSuccess(player.ProfileImage);
        }

        public void PrintHasFriendsPermissionToLog()
        {
        }

        public F88RegistrationIncentiveData IncentiveData
        {
            get { return _registrationIncentiveData; }
        }

        /// <summary>
        /// True only when incentive data has arrived and carries a Bonuses value.
        /// </summary>
        public bool HasIncentiveBonusData()
        {
            return _registrationIncentiveData != null && _registrationIncentiveData.Bonuses != null;
        }

        /// <summary>
        /// Registered with the client in the constructor; keeps the latest data received.
        /// </summary>
        private void HandleRegistrationIncentiveData(F88RegistrationIncentiveData data)
        {
            _registrationIncentiveData = data;
        }

        /// <summary>
        /// Runs after a successful re-request, so the permission flag is refreshed before
        /// CompleteRequestProcess reads it.
        /// </summary>
        void OnFacebookRerequestSucceeded()
        {
            RefreshUserFriendsPermission(CompleteRequestProcess);
        }

        /// <summary>
        /// Always hides the quick loader. If the permission was granted, it marks a relogin, sets
        /// the intended-logout flag, saves Facebook as the login method and switches to
        /// RestartGameState.
        /// </summary>
        void CompleteRequestProcess()
        {
            Client.Broadcast(new F88QuickLoaderEvent(false));
            if (_hasFriendsPermissions)
            {
                Client.Broadcast(new ToggleReloginEvent(true));
                Client.AnalyticsService.IntendedLogoutFlag = true;
                Client.SavePlayerLoginData(LoginMethod.Facebook);
                Client.SwitchGameState(new RestartGameState());
            }
        }


        /// <summary>
        /// Each attempt increments the counter and calls the SDK. A null or error result calls this
        /// method again with that error, and success calls onSuccess. Trace with a limit of 2:
        /// counter 0 makes call 1 (counter 1), which fails; counter 1 makes call 2 (counter 2),
        /// which fails; the next entry sees 2 &gt;= 2 and calls onFailure with the last error.
        /// </summary>
        private void RefreshUserAccessToken(UnityAction onSuccess = null, UnityAction<System.Exception> onFailure = null, System.Exception ex = null)
        {
            Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_FORMAT, _refreshAccessTokenCounter), eActionSourceType.Service);
            if (_refreshAccessTokenCounter >= FB_TOKEN_MAX_REFRESH_TRIES)
            {
                string errMessage = "RefreshUserAccessToken, Error Refresh user Access Token, Max tryies treached!";
                System.Exception exception = new System.Exception(errMessage);
                F88LoggingUtil.DebugLog("F88FacebookService", "RefreshUserAccessToken", "Error_Refresh_User_Access_Token_Max_Tryies_Reached", exception);
                if (onFailure != null)
                {

                    Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_ERROR_FORMAT, (ex != null) ? ex.Message : "none"), eActionSourceType.Service);
                    onFailure.Invoke(ex);
                }
            }
            else
            {
                _refreshAccessTokenCounter++;
                // FB.Mobile exposes the refresh through the SDK's mobile interface.
                FB.Mobile.RefreshCurrentAccessToken((IAccessTokenRefreshResult result) =>
                {

                    if (result == null)
                    {//No results trying again
                        string errMessage = "RefreshUserAccessToken, Trying again, Results = NULL no response";
                        System.Exception exception = new System.Exception(errMessage);
                        F88LoggingUtil.DebugLog("F88FacebookService", "RefreshUserAccessToken", "Results_IS_NULL_Trying_Again", exception);
                        //Error Refresh token
                        Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_ERROR_FORMAT, "No response"), eActionSourceType.Service);
                        System.Exception exMessage = new System.Exception("FB LOGIN - NO RESPONSE");
                        RefreshUserAccessToken(onSuccess, onFailure, exMessage);
                    }
                    else if (result.Error.IsNothing())
                    {
                        //Valid user access token.

                        if (onSuccess != null)
                        {
                            Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_SUCCESS, eActionSourceType.Service);
                            onSuccess.Invoke();
                        }
                    }
                    else
                    {
                        string errMessage = "RefreshUserAccessToken, Error Refresh facebook access token, Trying again, error = {0}".Formato(result.Error);
                        System.Exception exception = new System.Exception(errMessage);
                        F88LoggingUtil.DebugLog("F88FacebookService", "RefreshUserAccessToken", "Error_Refresh_Facebook_Access_Token_ERROR_{0}_Trying_Again".Formato(result.Error), exception);
                        //Error Refresh token
                        Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_CALL_REFRESH_USER_ACCESS_TOKEN_ERROR_FORMAT, result.Error), eActionSourceType.Service);
                        System.Exception exMessage = new System.Exception(result.Error);
                        RefreshUserAccessToken(onSuccess, onFailure, exMessage);
                    }
                });
            }
        }

        /// <summary>
        /// Callback given to FB.Init. On success it logs a breadcrumb, sends the app activation
        /// event and sets native share dialogs; otherwise it only logs a failure breadcrumb.
        /// </summary>
        private void onInitComplete()
        {
            if (FB.IsInitialized)
            {
                //AccessToken class will have session details
                Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_INIT_SUCCESS, eActionSourceType.Service);
                // Signal an app activation App Event
                FB.ActivateApp();
                FB.Mobile.ShareDialogMode = ShareDialogMode.NATIVE;
            }
            else
            {
                Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_INIT_FAILED, eActionSourceType.Service);
            }
        }

        /// <summary>
        /// Game time stops while SDK UI hides the game and resumes at normal speed when the game is
        /// shown again.
        /// </summary>
        private void onHideUnity(bool isGameShown)
        {
            if (!isGameShown)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
        }

        /// <summary>
        /// Parses the invitable friends JSON; a parse failure is logged as a handled exception and
        /// leaves the list empty.
        /// </summary>
        private void onGetInvitebleFriendsList(string fbResult)
        {
            List<F88FacebookData.FBFriendData> friendsDataList = new List<F88FacebookData.FBFriendData>();
            if (!string.IsNullOrEmpty(fbResult))
            {
                try
                {
                    friendsDataList = JsonConvert.DeserializeObject<F88FacebookData.FBFriendListDataObject>(fbResult).FriendsDataList;
                }
                catch (Exception ex)
                {
                    Client.CrittercismService.LogHandledException(ex);
                }
            }

            foreach (F88FacebookData.FBFriendData friendData in friendsDataList)
            {
                F88Player friend = new F88Player();
                friend.FirstName = friendData.FriendName;
                friend.FacebookId = friendData.Friend_ID;
                friend.ProfileImageURL = friendData.ProfileImage.ProfileImageData.URL;
            }
        }

        /// <summary>
        /// A parse failure is logged as a handled exception and adds nothing. Each entry becomes a
        /// player with its name, ID and nested picture URL.
        /// </summary>
        private void onGetFriendsList(string fbResult)
        {
            List<F88FacebookData.FBFriendData> friendsDataList = new List<F88FacebookData.FBFriendData>();
            if (!string.IsNullOrEmpty(fbResult))
            {
                try
                {
                    friendsDataList = JsonConvert.DeserializeObject<F88FacebookData.FBFriendListDataObject>(fbResult).FriendsDataList;
                }
                catch (Exception ex)
                {
                    Client.CrittercismService.LogHandledException(ex);
                }
            }

            foreach (F88FacebookData.FBFriendData friendData in friendsDataList)
            {
                F88Player friend = new F88Player();
                friend.FirstName = friendData.FriendName;
                friend.FacebookId = friendData.Friend_ID;
                friend.ProfileImageURL = friendData.ProfileImage.ProfileImageData.URL;
                // Duplicate IDs keep the first entry rather than throwing.
                if (!PlayingFriendList.ContainsKey(friend.FacebookId))
                {
                    PlayingFriendList.Add(friend.FacebookId, friend);
                }
            }
        }

        /// <summary>
        /// Any login still in progress is dropped by resetting the shared flags. Caches are cleared
        /// and the SDK is logged out only when the client has no stored login method.
        /// </summary>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            _isLoggingIn = false;
            _isUserCancelled = false;
            _loginException = null;

            if (Client.GetPlayerLoginMethod() == LoginMethod.None)
            {
                PlayingFriendList.Clear();
                ProfileImageCachingDictionary.Clear();
                Logout();
            }
        }

        /// <summary>
        /// Sorts the login result into no response, SDK error, cancellation or success; the first
        /// three end the flow through onComplete. On success it refreshes the access token, then
        /// checks the friends permission, then reports success. The outcome of the permission check
        /// does not fail the login; only a token refresh failure does.
        /// </summary>
        private void OnLogInWithReadPermissionsCallback(ILoginResult result, UnityAction<bool, System.Exception> onComplete)
        {
            bool cancelled = false;
            System.Exception ex = null;

            if (result == null)
            {
                string errMessage = "OnLogInWithReadPermissionsCallback, Result = NULL";
                System.Exception exception = new System.Exception(errMessage);
                F88LoggingUtil.DebugLog("F88FacebookService", "OnLogInWithReadPermissionsCallback", "Result_IS_NULL", exception);
                //Error Response
                Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_CALL_LOGIN_TO_FAECEBOOK_ERROR_FORMAT, "No response"), eActionSourceType.Service);
                ex = new System.Exception("FB LOGIN - NO RESPONSE");
            }
            else if (result.Error.IsNothing() == false)
            {
                string errMessage = "OnLogInWithReadPermissionsCallback, Error Loging to facebook, error = {0}".Formato(result.Error);
                System.Exception exception = new System.Exception(errMessage);
                F88LoggingUtil.DebugLog("F88FacebookService", "OnLogInWithReadPermissionsCallback", "Error_Loging_To_Facebook_ERROR_{0}".Formato(result.Error), exception);
                //Error Response
                Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_CALL_LOGIN_TO_FAECEBOOK_ERROR_FORMAT, result.Error), eActionSourceType.Service);
                ex = new System.Exception(result.Error);
            }
            else if (result.Cancelled)
            {
                string errMessage = "OnLogInWithReadPermissionsCallback, User CANCELLED login to facebook";
                System.Exception exception = new System.Exception(errMessage);
                F88LoggingUtil.DebugLog("F88FacebookService", "OnLogInWithReadPermissionsCallback", "User_CANCELLED_login_to_facebook", exception);
                //Login process cancelled
                Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_CALL_LOGIN_TO_FAECEBOOK_CANCELLED, eActionSourceType.Service);
                cancelled = true;
                onComplete(result.Cancelled, null);
            }

            if (ex != null || cancelled)
            {
                onComplete(cancelled, ex);
                return;
            }

            // The permission check runs only after the token refresh succeeds.
            RefreshUserAccessToken(
                () =>
                {
                    RefreshUserFriendsPermission(() => { onComplete(false, null); });
                },
                (e) =>
                {
                    onComplete(false, e);
                });//End process to the end
        }

        /// <summary>
        /// Performs a full login with email and user_friends; the outcome reaches onComplete as
        /// (cancelled, exception).
        /// </summary>
        private void LoginToFacebook(UnityAction<bool, System.Exception> onComplete)
        {
            Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_CALL_LOGIN_TO_FAECEBOOK, eActionSourceType.Service);
            FB.LogInWithReadPermissions(FACEBOOK_READ_PERMISSIONS, (result) => OnLogInWithReadPermissionsCallback(result, onComplete));
        }

        /// <summary>
        /// Shared with DoStartLoginProcess, which polls them every frame; callbacks and
        /// OnClearDataEvent write them.
        /// </summary>
        private bool _isLoggingIn;
        private bool _isUserCancelled;
        private System.Exception _loginException;

        /// <summary>
        /// Clearing _isLoggingIn ends the wait loop in DoStartLoginProcess, which then reads the
        /// other two fields to pick the outcome.
        /// </summary>
        private void OnLoginCallback(bool cancelled, System.Exception e)
        {
            _isLoggingIn = false;
            _isUserCancelled = cancelled;
            _loginException = e;;
        }

        /// <summary>
        /// The token check counts as valid only when the result is non-null and has no error. In
        /// that case it refreshes the friends permission and ends the wait as a success through
        /// RefreshUserFriendsPermissionCompleted. A null or error result falls back to a full
        /// login.
        /// </summary>
        private void OnValidateAccessTokenCallback(IGraphResult result)
        {
            bool loginWithNewPlatform = true;
            string eventID = string.Empty;
            // Only records in the breadcrumb whether a current token object exists.
            string at = "NONE";
            if (Facebook.Unity.AccessToken.CurrentAccessToken != null)
                at = "PRESENT";
            Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_VALIDATE_ACCESS_TOKEN_FORMAT, at), eActionSourceType.Service);

            if (result == null)
            {//No results trying again
                string errMessage = "OnValidateAccessTokenCallback, Results = NULL no response";
                System.Exception exception = new System.Exception(errMessage);
                F88LoggingUtil.DebugLog("F88FacebookService", "OnValidateAccessTokenCallback", "Results_IS_NULL", exception);
                //Error
                eventID = "No response";
            }
            else if (result.Error != null)
            {//ERROR Code trying again
                string errMessage = "OnValidateAccessTokenCallback, Error Validate facebook access token, error = {0}".Formato(result.Error);
                System.Exception exception = new System.Exception(errMessage);
                F88LoggingUtil.DebugLog("F88FacebookService", "OnValidateAccessTokenCallback", "Error_Validate_Facebook_Access_Token_ERROR_{0}".Formato(result.Error), exception);

                eventID = result.Error;
            }
            else
            {
                loginWithNewPlatform = false;
                RefreshUserFriendsPermission(RefreshUserFriendsPermissionCompleted);
            }

            if (!eventID.IsNothing())
                Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_VALIDATE_ACCESS_TOKEN_ERROR_FORMAT, eventID), eActionSourceType.Service);

            if (loginWithNewPlatform)
            {
                LoginToFacebook(OnLoginCallback);
            }
        }

        /// <summary>
        /// Clears only _isLoggingIn, which leaves the other two flags unset so DoStartLoginProcess
        /// takes the success branch.
        /// </summary>
        private void RefreshUserFriendsPermissionCompleted()
        {
            _isLoggingIn = false;
        }

        /// <summary>
        /// On a null or error result the flag keeps its previous value. On success it is re-derived
        /// from the raw text: for example, a response containing "declined" gives false.
        /// F88FacebookPermissionsAllowed is broadcast in either case, and onComplete runs on every
        /// path.
        /// </summary>
        private void RefreshUserFriendsPermissionCallback(IGraphResult result, System.Action onComplete)
        {
            if (result == null)
            {
                Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_REFRESH_FRIENDS_PERMISSION_ERROR_FORMAT, "NO RESPONSE"), eActionSourceType.Service);
            }
            else if (result.Error.IsNothing() == false)
            {
                Client.Crittercism.CallLeaveBreadcrumb(string.Format(FB_LOGIN_REFRESH_FRIENDS_PERMISSION_ERROR_FORMAT, result.Error), eActionSourceType.Service);
            }
            else
            {
                Client.Crittercism.CallLeaveBreadcrumb(FB_LOGIN_REFRESH_FRIENDS_PERMISSION_SUCCESS, eActionSourceType.Service);
                _hasFriendsPermissions = result.RawResult.Contains("granted");
                //Broadcast friends perrmission allowed event to update pop ups if it has been displayed.
                Client.Broadcast(new F88FacebookPermissionsAllowed());
            }

            if (onComplete != null)
                onComplete();
        }

        /// <summary>
        /// Tags carried by the social success and failure events; InviteFriends uses
        /// InvitableFriend and SendGifts uses SendGifts.
        /// </summary>
        public enum SocialTypeEnum
        {
            None,
            CollectGifts,
            SendGifts,
            InvitableFriend,
            AskForHelp,
            RequestedHelp,
            Tournament,
            ProfileImage
        }

    }
}
