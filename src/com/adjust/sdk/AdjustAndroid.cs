// Stand-in of the Adjust SDK's Android bridge (the SDK itself is not here). It sits beside the project's part
// of com.adjust.sdk instead of stubs/Plugins/Adjust because it implements IAdjust, which this folder declares.
// Nothing is sent: the state and the tracked events are kept, and no attribution, adid or advertising id is
// known (null), as on a device where the SDK has not heard back from its server.
using System;
using System.Collections.Generic;

namespace com.adjust.sdk
{
	public class AdjustAndroid : IAdjust
	{
		private bool _enabled = true;

		public AdjustConfig Config { get; private set; }
		public bool IsPaused { get; private set; }
		public bool IsOffline { get; private set; }
		public string DeviceToken { get; private set; }
		public string Referrer { get; private set; }
		public List<AdjustEvent> TrackedEvents { get; private set; }

		public AdjustAndroid()
		{
			TrackedEvents = new List<AdjustEvent>();
		}

		public bool isEnabled()
		{
			return _enabled;
		}

		public string getAdid()
		{
			return null;
		}

		public AdjustAttribution getAttribution()
		{
			return null;
		}

		public void onPause()
		{
			IsPaused = true;
		}

		public void onResume()
		{
			IsPaused = false;
		}

		public void sendFirstPackages()
		{
		}

		public void setEnabled(bool enabled)
		{
			_enabled = enabled;
		}

		public void setOfflineMode(bool enabled)
		{
			IsOffline = enabled;
		}

		public void setDeviceToken(string deviceToken)
		{
			DeviceToken = deviceToken;
		}

		public void start(AdjustConfig adjustConfig)
		{
			Config = adjustConfig;
		}

		public void trackEvent(AdjustEvent adjustEvent)
		{
			if (_enabled && adjustEvent != null)
			{
				TrackedEvents.Add(adjustEvent);
			}
		}

		public string getIdfa()
		{
			return null;
		}

		public void setReferrer(string referrer)
		{
			Referrer = referrer;
		}

		public void getGoogleAdId(Action<string> onDeviceIdsRead)
		{
			if (onDeviceIdsRead != null)
			{
				onDeviceIdsRead(null);
			}
		}
	}
}
