// Stand-in of the Crittercism (Apteligent) crash-reporting SDK for Unity, Android side (global namespace:
// CrittercismAndroid, CrittercismConfig). Nothing is reported: what is given is kept where a caller can read
// it back (breadcrumbs, handled exceptions, metadata, transaction values).
using System;
using System.Collections.Generic;

public class CrittercismConfig
{
	public bool LogcatReportingEnabled { get; private set; }
	public string CustomVersionName { get; private set; }

	public void SetLogcatReportingEnabled(bool enabled)
	{
		LogcatReportingEnabled = enabled;
	}

	public void SetCustomVersionName(string versionName)
	{
		CustomVersionName = versionName;
	}
}

public static class CrittercismAndroid
{
	private static readonly Dictionary<string, int> _transactionValues = new Dictionary<string, int>();
	private static bool _optOut;

	public static string AppId { get; private set; }
	public static CrittercismConfig Config { get; private set; }
	public static string Username { get; private set; }
	public static readonly Dictionary<string, string> Metadata = new Dictionary<string, string>();
	public static readonly List<string> Breadcrumbs = new List<string>();
	public static readonly List<Exception> HandledExceptions = new List<Exception>();

	public static void Init(string appId, CrittercismConfig config)
	{
		AppId = appId;
		Config = config;
	}

	public static void SetUsername(string username)
	{
		Username = username;
	}

	public static bool GetOptOut()
	{
		return _optOut;
	}

	public static void SetOptOut(bool optOut)
	{
		_optOut = optOut;
	}

	public static void SetMetadata(string[] keys, string[] values)
	{
		for (int i = 0; i < keys.Length && i < values.Length; i++)
		{
			Metadata[keys[i]] = values[i];
		}
	}

	public static void LogHandledException(Exception e)
	{
		HandledExceptions.Add(e);
	}

	public static void LeaveBreadcrumb(string breadcrumb)
	{
		Breadcrumbs.Add(breadcrumb);
	}

	public static void BeginTransaction(string transactionName)
	{
		_transactionValues[transactionName] = 0;
	}

	public static void EndTransaction(string transactionName)
	{
		_transactionValues.Remove(transactionName);
	}

	public static void FailTransaction(string transactionName)
	{
		_transactionValues.Remove(transactionName);
	}

	public static void SetTransactionValue(string transactionName, int value)
	{
		_transactionValues[transactionName] = value;
	}

	/// <summary>
	/// The value of a running transaction, or -1 when no such transaction runs.
	/// </summary>
	public static int GetTransactionValue(string transactionName)
	{
		int value;
		return _transactionValues.TryGetValue(transactionName, out value) ? value : -1;
	}
}
