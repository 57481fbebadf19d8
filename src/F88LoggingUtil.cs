using System;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Client;
using RENNOTIA.Client.F88;

public static class F88LoggingUtil
{
  public const string FEATURE_KEY_DEFAULT = "";
  public const string FEATURE_KEY_JACKPOT = "Jackpot";
  public const string FEATURE_KEY_CHALLENGES = "Challenges";
  public const string FEATURE_KEY_SLOT_EVENTS = "SlotEvents";

  private const string REPORT_FORMAT = "[{0}.{1}] {2}\n";
  
  private const string KEY_LOGGING_ENABLED_FLAG = "loading_analytics_enabled";
  private const string UPSIGHT_EVENT_NAME = "LoggingEvent";
  private const string UPSIGHT_CLASS_NAME_PARAMETER = "class";
  private const string UPSIGHT_METHOD_NAME_PARAMETER = "method_name";
  private const string UPSIGHT_MESSAGE_PARAMETER = "message";
  private const string UPSIGHT_JSON_MESSAGE_PARAMETER = "json_message";
  private const int UPSIGHT_PATH_MAX_CHARECTERS_SIZE = 128;

  /// <summary>
  /// -1 means the preference has not been read yet; it is loaded on first access.
  /// </summary>
  private static int _isLoggingEnabled = -1;
  private static Dictionary<string, bool> _featureLogFlags = new Dictionary<string, bool>();

  public static bool LoggingEnabled
  {
    private get
    {
      if (_isLoggingEnabled == -1)
      {
        _isLoggingEnabled = PlayerPrefs.GetInt(KEY_LOGGING_ENABLED_FLAG, 0);
      }
      return _isLoggingEnabled == 1;
    }
    set
    {
      var enabledValue = value ? 1 : 0;
      if (_isLoggingEnabled == enabledValue)
      {
        return;
      }
      _isLoggingEnabled = enabledValue;
      PlayerPrefs.SetInt(KEY_LOGGING_ENABLED_FLAG, enabledValue);
      PlayerPrefs.Save();
    }
  }

  //------------------------------------------------------------

  public static void UpdateFeatureLogStatus(string key, bool isEnable)
  {
    if (!_featureLogFlags.ContainsKey(key))
    {
      _featureLogFlags.Add(key, false);
      
    }
    _featureLogFlags[key] = isEnable;
  }

  /// <summary>
  /// Events are dropped until a player with a non-zero ID exists. After that, they are sent when
  /// global logging is on or when the key's feature flag is true.
  /// </summary>
  public static void DebugLog(string className, string methodName, string message, Exception ex = null, string key = FEATURE_KEY_DEFAULT)
  {
    //we want to avoid sending information until we are sure we moved on from the first login screen to the actual player profile info from the BE
    if (F88Client.Instance.F88Player == null || F88Client.Instance.F88Player.ID == 0)
    {
      return;
    }

    //if we dont allow logging - we should check if specific feature enabled
    if (!LoggingEnabled)
    {
      //first we want to check if a feature key exists
      if (key.IsNothing())
      {
        return;
      }

      // Keys never registered through UpdateFeatureLogStatus count as disabled.
      if (!_featureLogFlags.ContainsKey(key) || !_featureLogFlags[key])
      {
        return;
      }
    }

    //the upsights events message parameter cant exceed 128 characters in it, we need to take into account the class and method names that are also counted when sent.
    var newMessage = SetMessageLength(className, methodName, message);

    //after editing the message, if we have an exception, log it to crittercism too
    try
    {
      // Failures in exception reporting are swallowed so the analytics event is still attempted.
      if (ex != null)
      {
        F88Client.Instance.Crittercism.CallLogHandledException(ex);
      }
    }
    catch (Exception)
    {
    }
    //finally, log the result to upsight
    try
    {
      var e = new F88AnalyticsEvent(UPSIGHT_EVENT_NAME);
      e.SetProperty(UPSIGHT_CLASS_NAME_PARAMETER, className);
      e.SetProperty(UPSIGHT_METHOD_NAME_PARAMETER, methodName);
      e.SetProperty(UPSIGHT_MESSAGE_PARAMETER, newMessage);
      // The json field carries the full message, unlike the possibly shortened message field.
      e.SetProperty(UPSIGHT_JSON_MESSAGE_PARAMETER, message.StandardizeText());
      F88Client.Instance.Broadcast(e);
    }

    catch (Exception)
    {
    }
  }

  /// <summary>
  /// Keeps "pub.log..." plus class, method and message within 128 characters. Example: the prefix
  /// is 10, a 20-char class and an 18-char method total 48, so at most 80 message chars are kept.
  /// </summary>
  private static string SetMessageLength(string className, string methodName, string message)
  {
    var allInOnePathLength = ("pub.log..." + className + methodName + message).Length;
    if (allInOnePathLength <= UPSIGHT_PATH_MAX_CHARECTERS_SIZE)
      return message;

    allInOnePathLength = ("pub.log..." + className + methodName).Length;
    var maxlengthOfMessage = UPSIGHT_PATH_MAX_CHARECTERS_SIZE - allInOnePathLength;
    return message.Substring(0, maxlengthOfMessage).StandardizeText();
  }
}
