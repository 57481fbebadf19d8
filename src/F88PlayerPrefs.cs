/*
 * Static wrappers over Unity PlayerPrefs that can scope a key to the current player. When isGlobal
 * is false, the key becomes key_ID, so "Sound" for player 42 is stored under "Sound_42". Every
 * setter saves immediately, and bools are stored as the ints 1 or 0.
 */
using RENNOTIA.Client;
using UnityEngine;

public static class F88PlayerPrefs
{
  private const string KEY_USER_FORMAT ="{0}_{1}";

  public static void SetString(string key, string value, bool isGlobal = true)
  {
    // Per-player keys read F88Client.Instance.F88Player, so the client and the player must already
    // exist.
    PlayerPrefs.SetString(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),value);
    // Save writes to disk on every set call, so each set costs a write but the value is persisted
    // straight away.
    PlayerPrefs.Save();
  }

  public static void SetInt(string key, int value, bool isGlobal = true)
  {
    PlayerPrefs.SetInt(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),value);
    PlayerPrefs.Save();
  }

  public static void SetBool(string key, bool value, bool isGlobal = true)
  {
    PlayerPrefs.SetInt(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),value ? 1 : 0);
    PlayerPrefs.Save();
  }

  public static void SetFloat(string key, float value, bool isGlobal = true)
  {
    PlayerPrefs.SetFloat(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),value);
    PlayerPrefs.Save();
  }

  public static string GetString(string key, string defaultValue = "", bool isGlobal = true)
  {
    return PlayerPrefs.GetString(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),defaultValue);
  }

  public static int GetInt(string key, int defaultValue = 0, bool isGlobal = true)
  {
    return PlayerPrefs.GetInt(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),defaultValue);
  }

  /// <summary>
  /// There is no default parameter here: a missing key reads as 0 and so returns false.
  /// </summary>
  public static bool GetBool(string key, bool isGlobal = true)
  {
    return PlayerPrefs.GetInt(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),0) == 1;
  }

  public static float GetFloat(string key, float defaultValue = 0f, bool isGlobal = true)
  {
    return PlayerPrefs.GetFloat(isGlobal ? key : string.Format(KEY_USER_FORMAT, key, F88Client.Instance.F88Player.ID),defaultValue);
  }
}
