/*
 * Environment and log-level enums, plus the tracking SDK interface for start, event tracking,
 * enablement, pause and resume, and device ids.
 */
using UnityEngine;

namespace com.adjust.sdk {
    public enum AdjustEnvironment {
        Sandbox,
        Production
    }
    /// <summary>
    /// Levels run 1 to 7, from most to least verbose, with Suppress last.
    /// </summary>
    public enum AdjustLogLevel {
        Verbose = 1,
        Debug = 2,
        Info = 3,
        Warn = 4,
        Error = 5,
        Assert = 6,
        Suppress = 7
    }

	public interface IAdjust {
		bool isEnabled();
		string getAdid();
		AdjustAttribution getAttribution();
		void onPause();
		void onResume();
		void sendFirstPackages();
		void setEnabled(bool enabled);
		void setOfflineMode(bool enabled);
		void setDeviceToken(string deviceToken);
		void start(AdjustConfig adjustConfig);
		void trackEvent(AdjustEvent adjustEvent);
		string getIdfa();
		void setReferrer(string referrer);
		/// <summary>
		/// Delivers the ad id through a callback instead of returning it.
		/// </summary>
		void getGoogleAdId(System.Action<string> onDeviceIdsRead);
	}
}
