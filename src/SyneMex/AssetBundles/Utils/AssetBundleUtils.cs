using UnityEngine;

namespace SyneMex.AssetBundles.Utils {
  /// <summary>
  /// Utilitiy class for asset bundles.
  /// </summary>
  public static class AssetBundleUtils {
    /// <summary>
    /// Path where asset bundles reside on local filesystem.
    /// </summary>
    public const string AssetBundlesOutputPath = "AssetBundles";

    /// <summary>
    /// Gets the Unity platform name for the current application platform.
    /// </summary>
    public static string GetPlatformName() {
      // Returns null on any platform not listed below, including the editor.
      return GetPlatformNameForAssetBundles(Application.platform);
    }

    /// <summary>
    /// Gets the Unity platform name for the argument platform.
    /// </summary>
    private static string GetPlatformNameForAssetBundles(RuntimePlatform platform) {
      switch (platform) {
        case RuntimePlatform.Android:
          return "Android";

        case RuntimePlatform.IPhonePlayer:
          return "iOS";

        case RuntimePlatform.WebGLPlayer:
          return "WebGL";

        case RuntimePlatform.WindowsPlayer:
          return "Windows";

        case RuntimePlatform.OSXPlayer:
          return "OSX";
      }

      // Callers must handle null for platforms with no asset bundle folder name.
      return null;
    }

    /// <summary>
    /// Helper method for getting a preference as a boolean.
    /// </summary>
    /// <param name="key">PlayerPref key.</param>
    /// <param name="defaultValue">Optional boolean value to default to if preference is not set.</param>
    /// <returns>Player preference as a boolean.</returns>
    private static bool GetPlayerPrefBool(string key, bool defaultValue = false) {
      // The bool is stored as an int; any nonzero value reads back as true.
      var ret = PlayerPrefs.GetInt(key, defaultValue ? 1 : 0);
      return ret != 0;
    }

    /// <summary>
    /// Helper method for setting a preference from a boolean.
    /// </summary>
    /// <param name="key">PlayerPref key.</param>
    /// <param name="value">Boolean value to store.</param>
    private static void SetPlayerPrefBool(string key, bool value) {
      PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
  }
}
