// Stand-in of the Facebook SDK for Unity (namespace Facebook.Unity): a sign-in SDK for a player who never
// signs in. FB.Init completes at once (IsInitialized becomes true and the init callback runs), IsLoggedIn
// stays false, there is no access token, and every login, Graph, app-request and token-refresh call answers
// straight away as a user who did not sign in: a login is Cancelled, the other calls carry an Error.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public enum OGActionType
	{
		SEND,
		ASKFOR,
		TURN
	}

	public enum ShareDialogMode
	{
		AUTOMATIC,
		NATIVE,
		WEB,
		FEED
	}

	public interface IResult
	{
		/// <summary>Null when the call succeeded.</summary>
		string Error { get; }

		/// <summary>The response text; null when there was none.</summary>
		string RawResult { get; }

		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IAccessTokenRefreshResult : IResult
	{
	}

	/// <summary>
	/// The answer every call gets from the stand-in.
	/// </summary>
	internal sealed class NotSignedInResult : ILoginResult, IGraphResult, IAppRequestResult, IAccessTokenRefreshResult
	{
		internal NotSignedInResult(string error, bool cancelled)
		{
			Error = error;
			Cancelled = cancelled;
		}

		public string Error { get; private set; }

		public string RawResult
		{
			get { return null; }
		}

		public bool Cancelled { get; private set; }
	}

	/// <summary>
	/// The signed-in session. Nobody signs in here, so CurrentAccessToken stays null.
	/// </summary>
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; private set; }

		public string TokenString { get; private set; }

		public string UserId { get; private set; }

		public System.DateTime ExpirationTime { get; private set; }
	}

	public static class FB
	{
		private const string NOT_LOGGED_IN = "User is not logged in";

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return false; }
		}

		public static string AppId { get; private set; }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			AppId = string.Empty;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ActivateApp()
		{
		}

		/// <summary>
		/// The player does not sign in: the callback gets a cancelled result.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			if (callback != null)
			{
				callback(new NotSignedInResult(null, true));
			}
		}

		public static void LogOut()
		{
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			if (callback != null)
			{
				callback(new NotSignedInResult(NOT_LOGGED_IN, false));
			}
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
		{
			API(query, method, callback, (IDictionary<string, string>)null);
		}

		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			AnswerAppRequest(callback);
		}

		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			AnswerAppRequest(callback);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			AnswerAppRequest(callback);
		}

		private static void AnswerAppRequest(FacebookDelegate<IAppRequestResult> callback)
		{
			if (callback != null)
			{
				callback(new NotSignedInResult(NOT_LOGGED_IN, false));
			}
		}

		public static class Mobile
		{
			public static ShareDialogMode ShareDialogMode { get; set; }

			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
			{
				if (callback != null)
				{
					callback(new NotSignedInResult("No current access token", false));
				}
			}
		}

		public static class Android
		{
			public static string KeyHash
			{
				get { return string.Empty; }
			}
		}
	}
}
