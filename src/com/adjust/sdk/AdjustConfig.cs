// Stand-in of the Adjust SDK's AdjustConfig (the SDK itself is not here). It sits beside the project's part of
// com.adjust.sdk instead of stubs/Plugins/Adjust because it takes AdjustEnvironment and AdjustLogLevel,
// which this folder declares. It keeps what it is given.
using System;

namespace com.adjust.sdk
{
	public class AdjustConfig
	{
		private Action<AdjustAttribution> _attributionChangedDelegate;

		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
			this.appToken = appToken;
			this.environment = environment;
		}

		public string appToken { get; private set; }
		public AdjustEnvironment environment { get; private set; }
		public AdjustLogLevel? logLevel { get; private set; }
		public bool? eventBufferingEnabled { get; private set; }

		public void setLogLevel(AdjustLogLevel logLevel)
		{
			this.logLevel = logLevel;
		}

		public void setEventBufferingEnabled(bool eventBufferingEnabled)
		{
			this.eventBufferingEnabled = eventBufferingEnabled;
		}

		public Action<AdjustAttribution> getAttributionChangedDelegate()
		{
			return _attributionChangedDelegate;
		}
	}
}
