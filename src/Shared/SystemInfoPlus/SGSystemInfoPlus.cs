/*
 * Lazily created singleton that gathers device and system data. The nested class holds the
 * instance, so it is built once, when that class initializes, no later than the first Instance
 * read. Construction runs Initialize, which stores values fixed for the run (total memory, OS,
 * locale, time zone, IDs) from SGAndroidUtils and creates the SGAndroidInfo and SGMobileInfo
 * objects. The remaining properties query Unity or Android live on each read; DeviceType goes
 * through JNI calls to Android classes.
 */
using System;
using UnityEngine;
using UnityEngine.Profiling;

namespace RENNOTIA.Shared.SystemInfoPlus
{
    public sealed class SGSystemInfoPlus
    {
        public const string VERSION = "SystemInfoPlus 1.0.1";
        private const string DEVICE_TYPE_VALUE_OTHER = "other";
        private const string DEVICE_TYPE_VALUE_TABLET = "tablet";
        private const string DEVICE_TYPE_VALUE_PHONE = "phone";
        private const string DEVICE_TYPE_VALUE_BROWSER = "browser";
        private const string DEVICE_MODEL_IPAD = "iPad";
        /// <summary>
        /// 1/1048576, so a byte count times this gives megabytes.
        /// </summary>
        private const float MULTIPLE_BYTES_TO_MB = 0.0000009536743f;
        private const float MULTIPLE_MB_TO_GB = 0.0009765625f;
        private const float MULTIPLE_GB_TO_MB = 1024.0f;

        private SGSystemInfoPlus()
        {
            Initialize();
        }

        //Holds the singleton instance.
        private static class Nested
        {
            /// <summary>
            /// Static readonly initialization runs once per process, so every caller shares this
            /// instance.
            /// </summary>
            internal static readonly SGSystemInfoPlus instance = new SGSystemInfoPlus();
        }

        public static SGSystemInfoPlus Instance
        {
            get { return Nested.instance; }
        }

        public SGMobileInfo Mobile { get; private set; }

        public SGAndroidInfo Android { get; private set; }

        public string Version
        {
            get { return VERSION; }
        }
        
        public string DUID { get; private set; }

        public string DeviceType
        {
            get { return GetDeviceType(); }
        }

        public string DeviceModel
        {
            get { return SystemInfo.deviceModel; }
        }

        public string DeviceHardware { get; private set; }

        public string OperatingSystem { get; private set; }

        public string OSVersion { get; private set; }

        public string SystemLanguage
        {
            get { return Application.systemLanguage.ToString(); }
        }

        public bool IsWiFiConnected
        {
            get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public string LocationTZ { get; private set; }
        public string TimeZoneOffset { get { return LocationTZ; } }

        public float MemoryInGB { get; private set; }
        public string MemoryStringInGB { get
            {
                // The threshold is 1023 GB; below it the value is shown in MB, e.g. 4096 MB of
                // system memory gives MemoryInGB 4 and the text 4,096.0 MB, with the current
                // culture's separators.
                return ((MemoryInGB > 1023.0f) ? string.Format("{0:n1} GB", MemoryInGB) : string.Format("{0:n1} MB", MemoryInGB * MULTIPLE_GB_TO_MB));
            }
        }
        /// <summary>
        /// Total allocated bytes from the Profiler times 1/1048576; 2,097,152 bytes gives 2 MB.
        /// </summary>
        public float MemoryUsedInMB { get { return Profiler.GetTotalAllocatedMemoryLong() * MULTIPLE_BYTES_TO_MB; } }
        public string MemoryUsedStringInMB {
            get {
                // Above 1024 MB the value is shown in GB, e.g. 2048 MB becomes "2.0 GB".
                return ((MemoryUsedInMB > MULTIPLE_GB_TO_MB) ? string.Format("{0:n1} GB", MemoryUsedInMB * MULTIPLE_MB_TO_GB) : string.Format("{0:n1} MB", MemoryUsedInMB));
            }
        }
        public float MonoMemoryInMB { get { return Profiler.GetMonoUsedSizeLong() * MULTIPLE_BYTES_TO_MB; } }

        public int ScreenWidth { get { return Screen.width; } }
		public int ScreenHeight { get { return Screen.height; } }

		public string Locale { get; private set; }
        
        public string AspectRatio { get
            {
                return CalcRatio(ScreenWidth, ScreenHeight);
            }
        }

        public string SystemString { get; private set; }

        private void Initialize()
        {
            // systemMemorySize is in MB, so 4096 becomes 4.0.
            MemoryInGB = SystemInfo.systemMemorySize * MULTIPLE_MB_TO_GB;

            // Initialize runs only from the constructor, so this block executes once per
            // singleton.
            if (Android == null)
            {
                Android = new SGAndroidInfo();
                DeviceHardware = Utils.SGAndroidUtils.Instance.Hardware;
                OperatingSystem = Utils.SGAndroidUtils.Instance.OS;
                OSVersion = Utils.SGAndroidUtils.Instance.OSVersion;
                LocationTZ = Utils.SGAndroidUtils.Instance.TZOffset;
                SystemString = Utils.SGAndroidUtils.Instance.SystemString;
                Locale = Utils.SGAndroidUtils.Instance.Local;
                DUID = Utils.SGAndroidUtils.Instance.DUID;
                Mobile = new SGMobileInfo();
            }
        }

        private string GetDeviceType()
        {
            string deviceType = DEVICE_TYPE_VALUE_OTHER;

            // These JNI calls run on every DeviceType read and need the Android player activity.
            AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass contextClass = new AndroidJavaClass("android.content.Context");
            string telephonyService = contextClass.GetStatic<string>("TELEPHONY_SERVICE");

            AndroidJavaObject telephonyManagerObject = activity.Call<AndroidJavaObject>("getSystemService", telephonyService);
            try
            {
                int phoneType = telephonyManagerObject.Call<int>("getPhoneType");
                // Android phone types 1 (GSM) and 2 (CDMA) count as phone; any other value, such
                // as 0 for none, counts as tablet.
                deviceType = (phoneType == 1 || phoneType == 2) ? DEVICE_TYPE_VALUE_PHONE : DEVICE_TYPE_VALUE_TABLET;
            }
            catch (Exception) //If there is no carrier (ie. Durango)
            {
                // When the call throws, the result is null rather than "other".
                deviceType = null;
            }

            return deviceType;
        }

        /// <summary>
        /// Euclid's algorithm: for 1920 and 1080 the remainders run 840, 240, 120, 0, giving 120.
        /// </summary>
        private int GreatestCommonDivisor(int a, int b)
        {
            while (b != 0)
            {
                int c = a % b;
                a = b;
                b = c;
            }
            return a;
        }

        private string CalcRatio(int x, int y)
        {
            // 1920x1080 divides by 120 to give "16:9"; if both sides are 0 the divisor is 0 and
            // the division throws.
            return string.Format("{0}:{1}", x / GreatestCommonDivisor(x, y), y / GreatestCommonDivisor(x, y));
        }
    }
}
