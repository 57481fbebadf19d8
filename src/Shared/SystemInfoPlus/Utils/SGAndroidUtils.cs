/*
 * Reads Android device and OS details for Unity code through JNI calls on the current activity,
 * Build.VERSION, Context and the Settings providers. One instance is built on the first read of
 * Instance. Its constructor runs Initialize, which caches the activity and Java classes that most
 * getters need and then reads the advertising identifier. Several getters keep their first
 * non-null result in a field; the others query Java on every read.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Shared.SystemInfoPlus.Utils {

  public class SGAndroidUtils {
    private SGAndroidUtils() {
      Initialize();
    }

    public static SGAndroidUtils Instance {
      get {
        return Nested.instance;
      }
    }

    private const string PlatformTypeAndroid = "android";
    private const string PlatformTypeKindle = "kindle";

    private const string BAD_DUID = "dd4b21e9ef71e1291183a46b913ae6f2";

    private AndroidJavaObject _currentActivity;
    private AndroidJavaClass  _versionInfo;
    private AndroidJavaClass  _contextClass;
    private string            _androidId;
    private string            _advertisingId;
    private int               _sdk;
    private string            _deviceManufacturer;
    private string            _deviceName;
    private string            _carrierName;
    private string            _release;
    private string            _mobileType;

    public string Hardware {
      get {
        return GetHardware();
      }
    }

    public string OS {
      get {
        return $"Android ({GetOSCodeName()})";
      }
    }

    public string OSVersion {
      get {
        return GetOSVersion();
      }
    }

    public string TZOffset {
      get {
        return GetTZOffset();
      }
    }

    public string SystemString {
      get {
        return $"{Hardware ?? SystemInfo.deviceModel} Android {VersionString()}";
      }
    }

    public string Local {
      get {
        // Builds language_country from Locale.getDefault, for example en_US. Nothing is cached, so
        // each read creates new JNI objects.
        var jLocaleClass = new AndroidJavaClass("java.util.Locale");
        var jLocale      = jLocaleClass.CallStatic<AndroidJavaObject>("getDefault");
        return string.Format($"{jLocale.Call<string>("getLanguage")}_{jLocale.Call<string>("getCountry")}");
      }
    }

    public string DUID {
      get {
        var uniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        // When Unity's identifier equals BAD_DUID, the identifier read during Initialize is
        // returned with its hyphens removed.
        return uniqueIdentifier == BAD_DUID ? _advertisingId.Replace("-", string.Empty) : uniqueIdentifier;
      }
    }

    public string Manufacturer {
      get {
        // Keeps the first space-separated word of deviceModel, so 'Acme X1' gives 'Acme'.
        return _deviceManufacturer ?? (_deviceManufacturer = SystemInfo.deviceModel.Split(' ') [0]);
      }
    }

    public string DeviceName {
      get {
        // A null reply from Java leaves the field null, so the query repeats on the next read;
        // CarrierName behaves the same way.
        if (_deviceName == null) {
          _deviceName = GetAndroidDeviceName();
        }

        return _deviceName;
      }
    }

    public string CarrierName {
      get {
        if (_carrierName == null) {
          _carrierName = GetCarrierName();
        }

        return _carrierName;
      }
    }

    public string MobileType {
      get {
        if (_mobileType == null) {
          _mobileType = GetMobileType();
        }

        return _mobileType;
      }
    }

    public bool IsKindle {
      get {
        return Application.platform == RuntimePlatform.Android && SystemInfo.deviceModel.ToLower().Contains("amazon");
      }
    }

    public string Platform {
      get {
        return IsKindle ? PlatformTypeKindle: PlatformTypeAndroid;
      }
    }

    public string AndroidID {
      get {
        // Queries Settings.Secure android_id through its own UnityPlayer lookup and caches the
        // reply. A null reply is queried again on the next read.
        if (_androidId == null) {
          // If a JNI call below throws, the exception propagates but the field keeps this preset
          // value, so later reads return it without querying.
          _androidId = "123456789";

          var player          = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
          var activity        = player.GetStatic<AndroidJavaObject>("currentActivity");
          var contentResolver = activity.Call<AndroidJavaObject>("getContentResolver");

          var clsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
          clsSecure.CallStatic<string>("getString", contentResolver, "android_id");
          _androidId = clsSecure.CallStatic<string>("getString", contentResolver, "android_id");
        }

        return _androidId;
      }
    }

    public bool BatterySaverOn {
      get {
        bool returnValue = false;

        // isPowerSaveMode exists from API 21, so older devices get false without a call. An
        // exception from that call is logged and also gives false, while a failure fetching the
        // service propagates.
        if (SDK() >= 21) {
          string        CONTEXT_POWER_SERVICE = _contextClass.GetStatic<string>("POWER_SERVICE");
          AndroidJavaObject powerService       = _currentActivity.Call<AndroidJavaObject>("getSystemService", CONTEXT_POWER_SERVICE);

          try {
            returnValue = powerService.Call<bool>("isPowerSaveMode");
          } catch (Exception e) {
            Debug.LogWarningFormat("Exception getting Power Save Mode: {0}", e.Message);
          }
        }

        return returnValue;
      }
    }

    public bool AmazonLimitAdTracking {
      get {
        // Only a limit_ad_tracking value of 1 counts as limited.
        AndroidJavaObject aContentResolver = _currentActivity.Call<AndroidJavaObject>("getContentResolver");
        var               clsSecure        = new AndroidJavaClass("android.provider.Settings$Secure");


        try {
          return clsSecure.CallStatic<int>("getInt", aContentResolver, "limit_ad_tracking") == 1;
        } catch (Exception) {
          // We only support LAT for Amazon right now, so we will default to limiting tracking if this request fails for AA.
          return true;
        }
      }
    }

    public string AmazonAdvertiserId {
      get {
        AndroidJavaObject aContentResolver = _currentActivity.Call<AndroidJavaObject>("getContentResolver");
        var               clsSecure        = new AndroidJavaClass("android.provider.Settings$Secure");

        try {
          return clsSecure.CallStatic<string>("getString", aContentResolver, "advertising_id");
        } catch (Exception) {
          // Default back to all zeros
          return "00000000-0000-0000-0000-000000000000";
        }
      }
    }

    /// <summary>
    /// Must run before any getter that uses _currentActivity, _contextClass or _versionInfo; the
    /// constructor ensures this. The advertising identifier is read last, and reading it also
    /// caches AndroidID.
    /// </summary>
    private void Initialize() {
      var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

      _currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
      _versionInfo     = new AndroidJavaClass("android.os.Build$VERSION");
      _contextClass    = new AndroidJavaClass("android.content.Context");
      _advertisingId   = GetDeviceAdvertisingIdentifier();
    }

    private string GetHardware() {
      var returnValue = string.Empty;
      return returnValue;
    }

    private string GetOSVersion() {
      string[] versionBits = SystemInfo.operatingSystem.Split(' ');
      // Takes words 2 and 4 of Unity's operatingSystem string, so 'Android OS 10 / API-29 (x)'
      // gives '10 API-29'. With three or four words only word 2 is returned, and fewer than three
      // throws.
      return versionBits.Length >= 5 ? $"{versionBits [2]} {versionBits [4]}" : versionBits [2];
    }

    /// <summary>
    /// Tries TimeZoneInfo.Local and then TimeZone.CurrentTimeZone. If both fail, the offset stays
    /// zero and the result is +00:00.
    /// </summary>
    private string GetTZOffset() {
      var now    = DateTime.Now;
      var offset = TimeSpan.Zero;
      var ok     = false;

      try {
        if (TimeZoneInfo.Local != null) {
          offset = TimeZoneInfo.Local.GetUtcOffset(now);
          ok     = true;
        }
      } catch (TimeZoneNotFoundException) {
      } catch (NullReferenceException) {
      }

      if (!ok) {
        try {
          if (TimeZone.CurrentTimeZone != null) {
            offset = TimeZone.CurrentTimeZone.GetUtcOffset(now);
            ok     = true;
          }
        } catch (TimeZoneNotFoundException) {
        }
      }

      // Hours and minutes are formatted separately: +5:30 gives '+05:30', and -3:30 gives '-03'
      // from the hours plus '30' from the absolute minutes.
      return $"{(offset.Hours >= 0 ? "+" : string.Empty)}{offset.Hours:D2}:{Math.Abs(offset.Minutes):D2}";
    }

    private string GetDeviceAdvertisingIdentifier() {
      string AdvertisingIdentifier = AndroidID;

      Application.RequestAdvertisingIdentifierAsync((advertisingId, trackingEnabled, error) => { AdvertisingIdentifier = advertisingId; });

      return AdvertisingIdentifier;
    }

    private string GetOSCodeName() {
      return $"{SDK()}";
    }

    private int SDK() {
      // Zero means SDK_INT has not been read yet.
      if (_sdk == 0)
        _sdk = _versionInfo.GetStatic<int>("SDK_INT");

      return _sdk;
    }

    private string VersionString() {
      return $"Version: {Release()} - SDK: {SDK()} ({GetOSCodeName()})";
    }

    private string Release() {
      if (_release == null)
        _release = _versionInfo.GetStatic<string>("RELEASE");

      return _release;
    }

    private string GetAndroidDeviceName() {
      // Any exception from the device_name query gives '<Blank>'. A failure while getting the
      // content resolver propagates.
      var aContentResolver = _currentActivity.Call<AndroidJavaObject>("getContentResolver");

      var clsSecure = new AndroidJavaClass("android.provider.Settings$Global");

      try {
        return clsSecure.CallStatic<string>("getString", aContentResolver, "device_name");
      } catch (Exception) {
        // Default empty name
        return "<Blank>";
      }
    }

    private string GetCarrierName() {
      // Only the operator-name call is guarded and falls back to '<unknown>'. Getting the
      // telephony service is not.
      string CONTEXT_TELEPHONY = _contextClass.GetStatic<string>("TELEPHONY_SERVICE");

      AndroidJavaObject telephonyService = _currentActivity.Call<AndroidJavaObject>("getSystemService", CONTEXT_TELEPHONY);

      try {
        return telephonyService.Call<string>("getNetworkOperatorName");
      } catch (Exception) {
        return "<unknown>";
      }
    }

    private string GetMobileType() {
      string CONTEXT_SERVICE_WINDOW = _contextClass.GetStatic<string>("WINDOW_SERVICE");

      AndroidJavaObject windowService = _currentActivity.Call<AndroidJavaObject>("getSystemService", CONTEXT_SERVICE_WINDOW);

      try {
        AndroidJavaObject config = _currentActivity.Call<AndroidJavaObject>("getResources").Call<AndroidJavaObject>("getConfiguration");

        int rotation    = windowService.Call<AndroidJavaObject>("getDefaultDisplay").Call<int>("getRotation");
        int orientation = config.Get<int>("orientation");

        // Rotation 0 or 2 means the display sits in its natural position, and orientation 2 means
        // landscape. A device whose natural position is landscape counts as a tablet. Rotation 0
        // with orientation 2 gives tablet, and rotation 1 with orientation 2 gives phone.
        if ((rotation == 0 || rotation == 2) && orientation == 2 || (rotation == 1 || rotation == 3) && orientation == 1) {
          return "tablet";
        } else {
          return "phone";
        }
      } catch (Exception) {
        // Covers only the calls inside the try. An exception from the WINDOW_SERVICE lookup above
        // propagates.
        return "other";
      }
    }

    // ReSharper disable once ClassNeverInstantiated.Local
    private static class Nested {
      // ReSharper disable once MemberHidesStaticFromOuterClass
      internal static readonly SGAndroidUtils instance;

      /// <summary>
      /// The runtime runs this static constructor once, on first access to Nested. The instance is
      /// therefore created on the first Instance read, and only once even across threads.
      /// </summary>
      static Nested() {
        instance = new SGAndroidUtils();
      }
    }
  }

}
