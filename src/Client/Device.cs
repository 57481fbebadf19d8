using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Facts about the device the client runs on: its ids (the device id made on first launch, the
	/// user id the server gave), its platform, its screen shape and orientation. Rotating the screen
	/// is announced on the client's broadcaster.
	/// </summary>
	public static class Device
	{
		/// <summary>
		/// Broadcast before the screen turns.
		/// </summary>
		public class OrientationChangeStartedEvent
		{
			public ScreenOrientation NewOrientation { get; private set; }

			public OrientationChangeStartedEvent(ScreenOrientation newOrientation)
			{
				NewOrientation = newOrientation;
			}
		}

		/// <summary>
		/// Broadcast once the screen has turned.
		/// </summary>
		public class OrientationChangeFinishedEvent
		{
			public ScreenOrientation NewOrientation { get; private set; }

			public OrientationChangeFinishedEvent(ScreenOrientation newOrientation)
			{
				NewOrientation = newOrientation;
			}
		}

		private const string PLAYERPREFS_DUID = "RENNOTIA.Device.DUID";
		private const string PLAYERPREFS_UUID = "RENNOTIA.Device.UUID";

		private const string PLATFORM_ANDROID = "android";
		private const string PLATFORM_KINDLE = "kindle";
		private const string PLATFORM_IOS = "ios";
		private const string ADJUST_PLATFORM_AMAZON = "amazon";

		/// <summary>
		/// Long side over short side: at most 3:2 is a squared (tablet) screen, more than 16:9 a wide one.
		/// </summary>
		private const float SQUARED_SCREEN_MAX_RATIO = 1.5f;
		private const float WIDE_SCREEN_MIN_RATIO = 16f / 9f + 0.01f;
		private const float DESIGN_RATIO = 16f / 9f;

		private static ScreenOrientation s_orientation = ScreenOrientation.LandscapeLeft;

		#region Ids
		/// <summary>
		/// The device id made by SetDUID; empty until then.
		/// </summary>
		public static string GetDUID()
		{
			return PlayerPrefs.GetString(PLAYERPREFS_DUID, string.Empty);
		}

		/// <summary>
		/// Makes and stores a new device id.
		/// </summary>
		public static void SetDUID()
		{
			PlayerPrefs.SetString(PLAYERPREFS_DUID, Guid.NewGuid().ToString());
			PlayerPrefs.Save();
		}

		/// <summary>
		/// The user id the server gave this device; empty for a new user.
		/// </summary>
		public static string GetUUID()
		{
			return PlayerPrefs.GetString(PLAYERPREFS_UUID, string.Empty);
		}

		public static void SaveUUID(string uuid)
		{
			PlayerPrefs.SetString(PLAYERPREFS_UUID, uuid ?? string.Empty);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// No advertising id is available without the platform's ad services.
		/// </summary>
		public static string GetDeviceAdvertisingIdentifier()
		{
			return string.Empty;
		}
		#endregion

		#region Platform
		public static bool IsKindle()
		{
			string model = SystemInfo.deviceModel;
			return !string.IsNullOrEmpty(model) && model.IndexOf("Amazon", StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// The platform name sent with every server request and analytics event.
		/// </summary>
		public static string GetAnalyticsPlatform()
		{
			if (IsKindle())
			{
				return PLATFORM_KINDLE;
			}
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				return PLATFORM_IOS;
			}
			return PLATFORM_ANDROID;
		}

		/// <summary>
		/// The store the install came from, as the attribution data names it.
		/// </summary>
		public static string GetAdjustPlatform()
		{
			return IsKindle() ? ADJUST_PLATFORM_AMAZON : GetAnalyticsPlatform();
		}
		#endregion

		#region Screen
		public static ScreenOrientation GetCurrentOrientation()
		{
			return s_orientation;
		}

		public static bool IsPortraitSlot()
		{
			return s_orientation == ScreenOrientation.Portrait;
		}

		public static bool IsSquaredScreen()
		{
			return GetScreenRatio() <= SQUARED_SCREEN_MAX_RATIO;
		}

		public static bool IsWideScreen()
		{
			return GetScreenRatio() >= WIDE_SCREEN_MIN_RATIO;
		}

		/// <summary>
		/// On a squared screen, shrinks the transform by the screen's ratio against the 16:9 design
		/// (a 4:3 screen gives 75%).
		/// </summary>
		public static void SetSquaredRatio(Transform target)
		{
			if (target == null || !IsSquaredScreen())
			{
				return;
			}
			target.localScale = target.localScale * (GetScreenRatio() / DESIGN_RATIO);
		}

		public static void RotateToLandscape(UnityAction onDone = null)
		{
			Rotate(ScreenOrientation.LandscapeLeft, onDone);
		}

		public static void RotateToPortrait(UnityAction onDone = null)
		{
			Rotate(ScreenOrientation.Portrait, onDone);
		}

		private static void Rotate(ScreenOrientation orientation, UnityAction onDone)
		{
			if (s_orientation != orientation)
			{
				ISGClient client = SGClient.BaseInstance;
				if (client != null)
				{
					client.Broadcast(new OrientationChangeStartedEvent(orientation));
				}

				s_orientation = orientation;
				Screen.orientation = orientation;

				if (client != null)
				{
					client.Broadcast(new OrientationChangeFinishedEvent(orientation));
				}
			}

			if (onDone != null)
			{
				onDone();
			}
		}

		private static float GetScreenRatio()
		{
			float width = Screen.width;
			float height = Screen.height;
			if (width <= 0f || height <= 0f)
			{
				return DESIGN_RATIO;
			}
			return Mathf.Max(width, height) / Mathf.Min(width, height);
		}
		#endregion
	}
}
