/*
 * Answers analytics lookups for device, platform, app and session facts. It maps each key name to
 * a function that runs only when asked, so each lookup reflects the current state. Most values
 * come from the SGSystemInfoPlus singleton, and a few come from F88Client or Unity. The app size
 * comes from a recursive walk of the persistent data folder, cached in a static field until
 * AnalyticsService.AppSizeDirty is set. GetValue and ContainsKey are the BaseDataProvider
 * overrides that read this table.
 */
using RENNOTIA.Shared.SystemInfoPlus;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using DataItemProviders = System.Collections.Generic.Dictionary<string, System.Func<object>>;

namespace RENNOTIA.Client.F88.Analytics
{
	public class DeviceDataProvider : BaseDataProvider
	{
		private const string CONNECTION_TYPE_WIFI = "wifi";
		private const string CONNECTION_TYPE_MOBILE = "mobile";

		/// <summary>
		/// Getters returning float, long or bool are wrapped in lambdas because such a method group
		/// cannot convert to Func&lt;object&gt;. String getters are added directly. advertiser_id
		/// and device_id share one getter, so they report the same value.
		/// </summary>
		private readonly DataItemProviders _dataDictionary = new DataItemProviders()
		{
			{"server_version", GetServerVersion},
			{"android_id", GetAndroidID},
			{"advertiser_id", GetAdvertiserID},
			{"device_id", GetAdvertiserID},
			{"kindle_device_id", GetKindleDeviceID},
			{"idfv", GetIDFV},
			{"idfa", GetIDFA},
			{"platform_id", GetPlatformID},
			{"uuid", GetUUID},
			{"device_os", GetDeviceOS},
			{"device_os_version", GetDeviceOSVersion},
			{"locale", GetDeviceLocale},
			{"device_hardware", GetDeviceHardware},
			{"device_manufacturer", GetDeviceManufacturer},
			{"device_carrier", GetDeviceCarrier},
			{"device_type", GetDeviceType},
			{"connection_type", GetConnectionType},
			{"device_memory", () => GetDeviceMemory()},
			{"app_alloc_memory", () => GetAppAllocMemory()},
			{"avg_fps", () => GetAverageFPS()},
			{"screen_height", () => GetScreenHeight()},
			{"screen_width", () => GetScreenWidth()},
			{"ip_address", GetIPAddress},
			{"location_tz", GetLocationTZ},
			{"app_version", GetAppVersion},
			{"unique_id", GetUniqueID},
			{"app_size", GetAppSizeInMB},
			{"mono_memory", GetMonoMemoryInMB},
			{"limit_ad_tracking", () => GetLimitAdTracking()},
		};

		public DeviceDataProvider()
		{
		}

		protected override object GetValue(string key)
		{
			// The dictionary indexer throws KeyNotFoundException for an unknown key, so
			// ContainsKey is the guard against that.
			return _dataDictionary[key]();
		}

		protected override bool ContainsKey(string key)
		{
			return _dataDictionary != null && _dataDictionary.ContainsKey(key);
		}

		private static string GetServerVersion()
		{
			return F88Client.Instance.GameSettings.ServerVersion;
		}

		private static string GetAndroidID()
		{
			return SGSystemInfoPlus.Instance.Android.AndroidID;
		}

		private static string GetAdvertiserID()
		{
			return SGSystemInfoPlus.Instance.Mobile.AdvertiserId;
		}

		private static string GetKindleDeviceID()
		{
			// Returns the Android ID when both the Android section and its ID are present, and
			// null when the Android section is missing instead of dereferencing it.
			return SGSystemInfoPlus.Instance.Android != null && SGSystemInfoPlus.Instance.Android.AndroidID != null ? SGSystemInfoPlus.Instance.Android.AndroidID : null;
		}

		private static string GetIDFA()
		{
			return null;
		}

		private static string GetIDFV()
		{
			return null;
		}

		private static string GetPlatformID()
		{
			return SGSystemInfoPlus.Instance.Mobile.Platform;
		}

		private static string GetUUID()
		{
			return F88Client.Instance.F88Player.UUID;
		}

		private static string GetDeviceOS()
		{
			return SGSystemInfoPlus.Instance.OperatingSystem;
		}

		private static string GetDeviceOSVersion()
		{
			return SGSystemInfoPlus.Instance.OSVersion;
		}

		private static string GetDeviceLocale()
		{
			return SGSystemInfoPlus.Instance.Locale;
		}

		private static string GetDeviceHardware()
		{
			// Values that IsNothing flags are reported as null rather than passed through.
			return SGSystemInfoPlus.Instance.DeviceHardware.IsNothing() ? null : SGSystemInfoPlus.Instance.DeviceHardware;
		}

		private static string GetDeviceManufacturer()
		{
			return SGSystemInfoPlus.Instance.Mobile.DeviceManufacturer;
		}

		private static string GetDeviceCarrier()
		{
			return SGSystemInfoPlus.Instance.Mobile.DeviceCarrier.IsNothing() ? null : SGSystemInfoPlus.Instance.Mobile.DeviceCarrier;
		}

		private static string GetDeviceType()
		{
			return SGSystemInfoPlus.Instance.DeviceType;
		}

		private static string GetConnectionType()
		{
			// Any state where IsWiFiConnected is false is reported as mobile.
			return SGSystemInfoPlus.Instance.IsWiFiConnected ? CONNECTION_TYPE_WIFI : CONNECTION_TYPE_MOBILE;
		}

		private static float GetDeviceMemory()
		{
			return SGSystemInfoPlus.Instance.MemoryInGB;
		}

		private static float GetAppAllocMemory()
		{
			return SGSystemInfoPlus.Instance.MemoryUsedInMB;
		}

		private static long GetAverageFPS()
		{
			// smoothDeltaTime is Unity's smoothed frame time in seconds, so its reciprocal is
			// frames per second: 0.0167 s gives 59.88, rounded to 60.
			return Mathf.RoundToInt(1.0f / Time.smoothDeltaTime);
		}

		private static long GetScreenHeight()
		{
			return SGSystemInfoPlus.Instance.ScreenHeight;
		}

		private static long GetScreenWidth()
		{
			return SGSystemInfoPlus.Instance.ScreenWidth;
		}

		private static string GetIPAddress()
		{
			F88PlayerAnalyticsUserAttributes attributes;
			// Null whenever HasUserAttributes finds no attributes.
			return HasUserAttributes(out attributes) ? attributes.IP_Address : null;
		}

		private static string GetLocationTZ()
		{
			return SGSystemInfoPlus.Instance.LocationTZ;
		}

		private static string GetAppVersion()
		{
			return F88Client.Instance.Version;
		}

		private static string GetUniqueID()
		{
			return SGSystemInfoPlus.Instance.DUID;
		}

		/// <summary>
		/// Last measured byte total of the persistent data folder; zero means not yet measured.
		/// </summary>
		private static long cachedDirSize = 0;

		private static string GetAppSizeInMB()
		{
			DirectoryInfo d = new DirectoryInfo(Application.persistentDataPath);
			// Converts bytes to megabytes with four decimals: 5,242,880 bytes gives 5, formatted
			// as 5.0000.
			return (DirSize(d) / 1024f / 1024f).ToString("F4");
		}

		private static long DirSize(DirectoryInfo d)
		{
			// Recomputes when nothing is cached or the service has marked the size dirty, then
			// clears that flag. Because zero doubles as the not-measured marker, a folder
			// totalling zero bytes is walked again on every call.
			if (cachedDirSize == 0 || AnalyticsService.AppSizeDirty)
			{
				cachedDirSize = DirSizeImpl(d);
				AnalyticsService.AppSizeDirty = false;
			}

			return cachedDirSize;
		}

		/// <summary>
		/// Depth-first sum of the file lengths in this folder plus the totals of every subfolder.
		/// </summary>
		private static long DirSizeImpl(DirectoryInfo d)
		{
			long size = 0;
			// Add file sizes.
			FileInfo[] fis = d.GetFiles();
			foreach (FileInfo fi in fis)
			{
				size += fi.Length;
			}
			// Add subdirectory sizes.
			DirectoryInfo[] dis = d.GetDirectories();
			foreach (DirectoryInfo di in dis)
			{
				size += DirSizeImpl(di);
			}
			return size;
		}

		private static string GetMonoMemoryInMB()
		{
			// Three decimals, so 12.3456 gives 12.346.
			return SGSystemInfoPlus.Instance.MonoMemoryInMB.ToString("F3");
		}

		private static bool GetLimitAdTracking()
		{
			return SGSystemInfoPlus.Instance.Mobile.LimitAdTracking;
		}
	}
}
