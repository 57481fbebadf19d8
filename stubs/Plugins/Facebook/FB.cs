// Stand-in of the Facebook SDK for Unity (namespace Facebook.Unity): a sign-in stand-in that lets the code run. FB.Init
// completes at once. A login signs in a stand-in user (USER_ID) with an access token made for that run and grants
// the permissions asked for; LogOut signs out. While signed in, the Graph calls the client makes answer for that user:
// "me…" (its id and name), "me/permissions…" (each permission granted), "me/friends…" (FRIENDS, the user's friends
// who play, with no picture address) and "me/invitable_friends…" (INVITABLE_FRIENDS); a token refresh succeeds. An
// app request answers with the recipients it was given; given none, the dialog stands for a player who picks every
// friend it offers (INVITABLE_FRIENDS, less the ids excluded). Signed out, every call answers as a user who did not
// sign in: the Graph, app-request and token-refresh calls carry an Error.
using System.Collections.Generic;
using System.Linq;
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
	/// The answer every call gets from the stand-in: an error, or the response text.
	/// </summary>
	internal sealed class Result : ILoginResult, IGraphResult, IAppRequestResult, IAccessTokenRefreshResult
	{
		internal Result(string error, string rawResult)
		{
			Error = error;
			RawResult = rawResult;
		}

		public string Error { get; private set; }

		public string RawResult { get; private set; }

		public bool Cancelled
		{
			get { return false; }
		}
	}

	/// <summary>
	/// The signed-in session: null while nobody is signed in.
	/// </summary>
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; internal set; }

		public string UserId { get; internal set; }

		public System.DateTime ExpirationTime { get; internal set; }
	}

	public static class FB
	{
		private const string NOT_LOGGED_IN = "User is not logged in";

		/// <summary>The stand-in user a login signs in.</summary>
		public const string USER_ID = "100000000000001";
		public const string USER_NAME = "Stand-in User";

		/// <summary>The stand-in user's friends who play the game: id, name.</summary>
		public static readonly string[,] FRIENDS = { { "100000000000002", "Friend Two" }, { "100000000000003", "Friend Three" } };

		/// <summary>The stand-in user's friends who don't play yet: id, name.</summary>
		public static readonly string[,] INVITABLE_FRIENDS = { { "100000000000004", "Friend Four" } };

		private static readonly List<string> s_Granted = new List<string>();

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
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
		/// The stand-in user signs in (a new token, unless signed in already) and grants the permissions asked for.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			if (AccessToken.CurrentAccessToken == null)
			{
				AccessToken.CurrentAccessToken = new AccessToken
				{
					TokenString = "stand-in-token-" + System.Guid.NewGuid().ToString("N"),
					UserId = USER_ID,
					ExpirationTime = System.DateTime.UtcNow.AddDays(60)
				};
			}
			foreach (string permission in permissions ?? new string[0])
			{
				if (!s_Granted.Contains(permission))
				{
					s_Granted.Add(permission);
				}
			}
			if (callback != null)
			{
				callback(new Result(null, "{\"access_token\":\"" + AccessToken.CurrentAccessToken.TokenString + "\",\"user_id\":\"" + USER_ID + "\"}"));
			}
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
			s_Granted.Clear();
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			if (callback == null)
			{
				return;
			}
			string path = query.Split('?')[0];
			if (!IsLoggedIn)
			{
				callback(new Result(NOT_LOGGED_IN, null));
			}
			else if (path == "me")
			{
				callback(new Result(null, "{\"id\":\"" + USER_ID + "\",\"name\":\"" + USER_NAME + "\"}"));
			}
			else if (path == "me/permissions")
			{
				callback(new Result(null, "{\"data\":[" + string.Join(",", s_Granted.Select(p => "{\"permission\":\"" + p + "\",\"status\":\"granted\"}")) + "]}"));
			}
			else if (path == "me/friends")
			{
				callback(new Result(null, FriendList(FRIENDS)));
			}
			else if (path == "me/invitable_friends")
			{
				callback(new Result(null, FriendList(INVITABLE_FRIENDS)));
			}
			else
			{
				callback(new Result("Unknown path components: " + path, null));
			}
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
		{
			API(query, method, callback, (IDictionary<string, string>)null);
		}

		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			AnswerAppRequest(to, null, null, callback);
		}

		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			AnswerAppRequest(null, excludeIds, maxRecipients, callback);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			AnswerAppRequest(to, excludeIds, maxRecipients, callback);
		}

		/// <summary>
		/// {"request": id, "to": "id,id"}: the recipients given, or else those the friend selector offers.
		/// </summary>
		private static void AnswerAppRequest(IEnumerable<string> to, IEnumerable<string> excludeIds, int? maxRecipients, FacebookDelegate<IAppRequestResult> callback)
		{
			if (callback == null)
			{
				return;
			}
			if (!IsLoggedIn)
			{
				callback(new Result(NOT_LOGGED_IN, null));
				return;
			}
			List<string> recipients = to != null ? to.ToList() : new List<string>();
			if (to == null)
			{
				for (int i = 0; i < INVITABLE_FRIENDS.GetLength(0); i++)
				{
					if ((excludeIds == null || !excludeIds.Contains(INVITABLE_FRIENDS[i, 0])) && (maxRecipients == null || recipients.Count < maxRecipients))
					{
						recipients.Add(INVITABLE_FRIENDS[i, 0]);
					}
				}
			}
			callback(new Result(null, "{\"request\":\"" + System.Guid.NewGuid().ToString("N") + "\",\"to\":\"" + string.Join(",", recipients) + "\"}"));
		}

		private static string FriendList(string[,] friends)
		{
			List<string> entries = new List<string>();
			for (int i = 0; i < friends.GetLength(0); i++)
			{
				entries.Add("{\"id\":\"" + friends[i, 0] + "\",\"name\":\"" + friends[i, 1] + "\",\"picture\":{\"data\":{}}}");
			}
			return "{\"data\":[" + string.Join(",", entries) + "]}";
		}

		public static class Mobile
		{
			public static ShareDialogMode ShareDialogMode { get; set; }

			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
			{
				if (callback != null)
				{
					callback(IsLoggedIn ? new Result(null, "{\"access_token\":\"" + AccessToken.CurrentAccessToken.TokenString + "\"}") : new Result("No current access token", null));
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
