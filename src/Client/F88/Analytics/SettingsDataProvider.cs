/*
 * Reports the music and sound effect mute states and the slot assets version as analytics values.
 */
using RENNOTIA.Foundation.Slot;
using System.Collections.Generic;

using DataItemProviders = System.Collections.Generic.Dictionary<string, System.Func<object>>;

namespace RENNOTIA.Client.F88.Analytics
{
	public class SettingsDataProvider : BaseDataProvider
	{
		/// <summary>
		/// The muted flags are bools and need lambdas to box into Func&lt;object&gt;.
		/// </summary>
		private readonly DataItemProviders _dataDictionary = new DataItemProviders()
		{
			{"muted_music", () => GetMusicMuted()},
			{"muted_fx", () => GetFXMuted()},
			{"slot_tomb_version", GetSlotTombVersion},
		};

		public SettingsDataProvider()
		{
		}

		protected override object GetValue(string key)
		{
			return _dataDictionary[key]();
		}

		protected override bool ContainsKey(string key)
		{
			return _dataDictionary != null && _dataDictionary.ContainsKey(key);
		}

		private static bool GetMusicMuted()
		{
			// The setting holds whether music is on, so it is inverted: music on reads as not
			// muted.
			return !F88Client.Instance.SettingsManager.Music.Value;
		}

		private static bool GetFXMuted()
		{
			// Same inversion for sound effects.
			return !F88Client.Instance.SettingsManager.SoundFX.Value;
		}
		
		private static string GetSlotTombVersion()
		{
			return SlotAssetsVersion.VERSION;
		}
	}
}
