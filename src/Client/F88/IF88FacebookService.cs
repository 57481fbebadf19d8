/*
 * Contract for the client's Facebook layer: login state and token details, friends who also play,
 * app requests, Graph API calls, the friends permission and profile images. Apart from the
 * property getters, GetPlayerObject and the bool checks, results come back through callbacks
 * rather than return values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Services;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Foundation;
using Facebook.Unity;
using UnityEngine.Events;
using System;

namespace RENNOTIA.Client.F88
{
    public interface IF88FacebookService 
    {
        bool IsInitialized { get; }
        string AccessToken { get; }
        string AppId { get; }
        string UserId { get; }
        DateTime AccessTokenExpiresAt { get; }
        string Scope { get; }
        Dictionary<string, F88BasePlayer> PlayingFriendList { get; }
        bool IsLoggedIn { get; }
        bool ShowSocialFeatures { get; }
        F88RegistrationIncentiveData IncentiveData { get; }
        string KeyHash { get; }

        /// <summary>
        /// Returns an IEnumerator that the caller must drive. Login and the friends load each
        /// report through their own success and failure callbacks, and a cancelled login is
        /// reported apart from an error.
        /// </summary>
        IEnumerator DoStartLoginProcess(UnityAction onLoginSuccess = null, UnityAction<Exception> onLoginCancel = null, UnityAction<Exception> onLoginError = null, UnityAction onGetFriendsSuccess = null, UnityAction<Exception> onGetFriendsError = null);
        F88BasePlayer GetPlayerObject(string facebookID);
        bool HasIncentiveBonusData();
        void Logout();

        /// <summary>
        /// Three AppRequest forms: the first two are tied to an Open Graph action type and object
        /// ID. The first takes an explicit recipient list, and the other two take filters,
        /// exclusions and a recipient cap.
        /// </summary>
        void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null);
        void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null);
        void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null);
        /// <summary>
        /// A call with only query and method picks this dictionary overload, because the WWWForm
        /// overload has no defaults.
        /// </summary>
        void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, Dictionary<string, string> formData = null);
        void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData);
        void RefreshUserFriendsPermission(Action onComplete);
        bool IsLoginAsFacebook();
        bool HasFriendsPermission();
        void RequestFacebookFriendsPermission();

        void InitPlayingFriendList(UnityAction onSuccess = null, UnityAction<Exception> onError = null);
        void InviteFriends();
        void SendGifts(List<F88BasePlayer> friendsList = null);

        void DownloadFacebookPlayerProfileImage(F88BasePlayer player, UnityEvent<Texture2D> onSuccess);

        /// <summary>
        /// A profile image is requested by named size, large by default, or by width and height;
        /// errors arrive as a string.
        /// </summary>
        void GetProfileImage(string userID, UnityAction<Texture2D> onSuccess, Action<string> onError, string size = "large");
        void GetProfileImage(string userID, UnityAction<Texture2D> onSuccess, Action<string> onError, int width, int height);

        void PrintHasFriendsPermissionToLog();
    }
}
