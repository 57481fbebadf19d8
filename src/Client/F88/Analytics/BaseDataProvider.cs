/*
 * Base for key-based data providers. Subclasses supply the key set and the getters, and may switch
 * the provider off.
 */
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88.Analytics
{
	public abstract class BaseDataProvider : ISGDataProvider
	{		
		protected abstract bool ContainsKey(string key);

		public object TryGetValue(string key)
		{
			// Gives null when disabled, for a null key or for an unknown key, so GetValue only
			// sees known keys.
			return IsEnabled() && key != null && ContainsKey(key) ? GetValue(key) : null;
		}

		protected abstract object GetValue(string key);

		protected virtual bool IsEnabled()
		{
			return true;
		}

		protected static bool HasUserAttributes(out F88PlayerAnalyticsUserAttributes userAttributes)
		{
			userAttributes = F88Client.Instance.F88Player.UserAttributes;
			return !(F88Client.Instance.F88Player.UserAttributes == null);
		}
	}
}
