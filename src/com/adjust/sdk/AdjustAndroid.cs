// Stand-in of the Adjust SDK's Android bridge (the SDK itself is not here). It sits beside the project's part
// of com.adjust.sdk instead of stubs/Plugins/Adjust because it implements IAdjust, which this folder declares.
// Nothing is sent: the state and the tracked events are kept. Once started it answers as the SDK does after its server
// has attributed the install: an organic install (tracker and network "Organic", no campaign) with an adid made for the
// install; no advertising id is known (null).
using System;
using System.Collections.Generic;

namespace com.adjust.sdk
{
	public class AdjustAndroid : IAdjust
	{
		private bool _enabled = true;
		private string _adid;
		private AdjustAttribution _attribution;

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
			return _adid;
		}

		public AdjustAttribution getAttribution()
		{
			return _attribution;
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
			_adid = Guid.NewGuid().ToString("N");
			_attribution = new AdjustAttribution { trackerName = "Organic", network = "Organic" };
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
