/*
 * Wraps the Adjust analytics SDK for the client. The constructor asks the subclass for settings,
 * picks the app token for the current analytics platform, builds an AdjustConfig and starts the
 * SDK through StartWithConfig, which keeps the created SDK in AdjustSDK. Tracking, pause, enable
 * and offline calls check that AdjustSDK is set and otherwise do nothing. Attribution strings
 * arriving through GetNativeMessage become AdjustAttribution objects for the delegate taken from
 * the config. The settings class parses environment and log level from a string dictionary, and
 * SGAdjustToken subclasses map a platform string to an event token.
 */
using System;
using com.adjust.sdk;
using UnityEngine;

namespace RENNOTIA.Client
{

	public abstract class SGAdjustService : ISGAdjustService
	{
		public const string INI_SECTION = "Adjust";
		private const string _SDK_ERROR_MESSAGE = "adjust: SDK not started. Start it manually using the 'appDidLaunch' method.";

		/// <summary>
		/// Null until StartWithConfig succeeds; the guarded members below return early, or return
		/// false, while it is null.
		/// </summary>
		protected IAdjust AdjustSDK
		{
			get;
			private set;
		}

		public SGAdjustServiceSettings setting
		{
			get;
			private set;
		}

		/// <summary>
		/// Called from the base constructor, so a subclass override runs before the subclass
		/// constructor body and must not depend on work done there.
		/// </summary>
		protected abstract SGAdjustServiceSettings getAdjustServiveInstance();

		private Action<AdjustAttribution> AttributionChangedDelegate { get; set; }

		#region ISGAdjustService implementation
		public SGAdjustService(ISGClient client)
		{
            setting = getAdjustServiveInstance();
			//Adjust
			string appToken = string.Empty;
			// Picks the app token for the analytics platform string; "android" and "androidHD"
			// share one token, and any string not listed keeps the initial value.
			switch (Device.GetAnalyticsPlatform ()) {
			case "kindle":
				appToken = setting.KindleAppToken;
				break;
			case "android":
			case "androidHD":
				appToken = setting.AndroidAppToken;
				break;
			case "iOS":
				appToken = setting.iOSSDAppToken;
				break;
			case "iOSHD":
				appToken = setting.iOSHDAppToken;
				break;
			}
			AdjustConfig adjustConfig = new AdjustConfig(appToken, setting.Environment);
			adjustConfig.setLogLevel(setting.LogLevel);
			adjustConfig.setEventBufferingEnabled(false);

            StartWithConfig(adjustConfig);
		}
		#endregion
		
		/// <summary>
		/// Forwards the pause state to the SDK's onPause or onResume, and is ignored before the SDK
		/// has started.
		/// </summary>
		protected virtual void OnApplicationPause(bool pauseStatus)
		{
			if (AdjustSDK == null)
			{
				return;
			}
			if (pauseStatus)
			{
				AdjustSDK.onPause ();
			} else
			{
				AdjustSDK.onResume ();
			}
		}
		
		protected virtual void TrackEvent (AdjustEvent adjustEvent)
		{
			if (AdjustSDK == null)
			{
				return;
			}
			if (adjustEvent == null)
			{
				return;
			}
			AdjustSDK.trackEvent (adjustEvent);
		}
		
		protected virtual void ResponseDelegate (AdjustAttribution responseData)
		{
			if (responseData.trackerName != null) { 
			}
			
			if (responseData.trackerToken != null) { 
			}
			
			if (responseData.network != null) { 
			}
			
			if (responseData.campaign != null) { 
			}
			
			if (responseData.adgroup != null) { 
			}
			
			if (responseData.creative != null) { 
			}
		}


		/// <summary>
		/// Rebuilds an AdjustAttribution from the raw string passed in by GetNativeMessage and
		/// hands it to the delegate captured at start; it does nothing if the SDK hasn't started or
		/// no delegate was set.
		/// </summary>
		protected virtual void RunAttributionChangedDelegate (string stringAttributionData)
		{
			if (AdjustSDK == null)
			{
				return;
			}
			if (AttributionChangedDelegate == null) {
				return;
			}
			AttributionChangedDelegate.Invoke (new AdjustAttribution (stringAttributionData));
		}
		
		public bool Enabled
		{
			get
			{
				if (AdjustSDK == null)
				{
					return false;
				}
				return AdjustSDK.isEnabled ();
			}
			set
			{
				if (AdjustSDK == null)
				{
					return;
				}
				AdjustSDK.setEnabled (value);
			}
		}
		
		public bool Offline
		{
			set
			{
				if (AdjustSDK == null)
				{
					return;
				}
				AdjustSDK.setOfflineMode(value);
			}
		}
		
		public void StartWithConfig(AdjustConfig adjustConfig)
		{
			// Starts at most once: a second call, or a null config, returns with nothing changed.
			if (AdjustSDK != null) { return; }
			if (adjustConfig == null) { return; }
			AdjustSDK = new AdjustAndroid ();
			if (AdjustSDK == null)
			{
				return;
			}
			// The delegate is captured from the config here so that RunAttributionChangedDelegate
			// can reach it later.
			AttributionChangedDelegate = adjustConfig.getAttributionChangedDelegate ();
			AdjustSDK.start (adjustConfig);
		}
		/// <summary>
		/// Resolves the token for the current analytics platform and attaches the revenue in USD
		/// before the shared null-guarded TrackEvent.
		/// </summary>
		public void TrackRevenue (SGAdjustToken eventToken, double revenue)
		{
			AdjustEvent adjustEvent = new AdjustEvent (eventToken.GetToken(Device.GetAnalyticsPlatform()));
			adjustEvent.setRevenue (revenue, "USD"); // Optional revenue parameters; currency must be an ISO 4217 currency code.
			TrackEvent (adjustEvent);
		}

		public void TrackEvent (SGAdjustToken eventToken)
		{
			TrackEvent (new AdjustEvent (eventToken.GetToken(Device.GetAnalyticsPlatform())));
		}

		public void TrackEvent (string eventToken)
		{
			TrackEvent (new AdjustEvent (eventToken));
		}

		/// <summary>
		/// Gets the native message.
		/// </summary>
		/// <param name="sAttributionData">S attribution data.</param>
		public void GetNativeMessage (string sAttributionData)
		{
			RunAttributionChangedDelegate (sAttributionData);
		}

		/// <summary>
		/// Gets the adjust attribution
		/// </summary>
		/// <returns>The adjust attribution.</returns>
		public AdjustAttribution GetAdjustAttribution()
		{
			// This has no null guard, so StartWithConfig must already have run.
			return AdjustSDK.getAttribution ();
		}

		/// <summary>
		/// Gets the adjust identifier.
		/// </summary>
		/// <returns>The adjust identifier.</returns>
		public string GetAdjustId()
		{
			return AdjustSDK.getAdid ();
		}
	}

	#region SGAdjustServiceSettings class

	public abstract class SGAdjustServiceSettings
	{
		public const string KEY_ANDROID_APP_TOKEN = "android";
		public const string KEY_iOS_APP_TOKEN = "iOS";
		public const string KEY_iOSHD_APP_TOKEN = "iOSHD";
		public const string KEY_KINDLE_APP_TOKEN = "Kindle";

		public const string KEY_ENVIRONMENT = "Environment";
		public const string KEY_LOG_LEVEL = "LogLevel";

        public abstract string AndroidAppToken { get; }
        public abstract string KindleAppToken { get; }
        public abstract string iOSSDAppToken { get; }
        public abstract string iOSHDAppToken { get; }
        public AdjustEnvironment Environment;
        public AdjustLogLevel LogLevel = AdjustLogLevel.Verbose;

        public SGAdjustServiceSettings(System.Collections.Generic.Dictionary<string, string> config)
        {
            string value;
            // The Environment key is required: if it is absent, value stays null and Enum.Parse
            // throws. Parsing ignores case.
            config.TryGetValue(KEY_ENVIRONMENT, out value);
            Environment = (AdjustEnvironment)Enum.Parse(typeof(AdjustEnvironment), value, true);

            // LogLevel is optional and keeps Verbose when the key is missing.
            if (config.TryGetValue(KEY_LOG_LEVEL, out value))
            {
                this.LogLevel = (AdjustLogLevel)Enum.Parse(typeof(AdjustLogLevel), value, true);
            }
        }
    }

	#endregion
	public abstract class SGAdjustToken
	{
        /// <summary>
        /// Subclasses return the event token for a platform string, which the service takes from
        /// Device.GetAnalyticsPlatform.
        /// </summary>
        public abstract string GetToken(string platform);

        protected SGAdjustToken()
        {
        }
	}
}
