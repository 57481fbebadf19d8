/*
 * Answers bonus analytics keys by reading the hourly and daily bonus data at each lookup. Most
 * getters return null while the feature data is missing, and the base class filters out unknown
 * keys.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Analytics
{
	public class BonusesDataProvider : BaseDataProvider
	{
		#region Dictionaries
		private readonly Dictionary<string, Func<object>> _dataDictionary = new Dictionary<string, Func<object>>
		{
			{"hourly_bonus_level", () => GetHourlyBonusLevel()},
			{"daily_bonus_level", () => GetDailyBonusLevel()},
			{"consec_days", GetConsecutiveDays},
			{"consec_days_amount", () => GetConsecutiveDaysAmount()},
			{"friends_count", GetFriendsCount},
			{"friends_count_amount", () => GetFriendsCountAmount()}
		};
		#endregion

		#region Constants
		private const string CONSECUTIVE_DAYS_FORMAT = "{0}_days_consecutive";
		private const string FRIENDS_COUNT_FORMAT = "{0}_fb_friends";
		#endregion

		/// <summary>Gets the value of the key.</summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		protected override object GetValue(string key)
		{
			return _dataDictionary[key]();
		}
		
		protected override bool ContainsKey(string key)
		{
			return _dataDictionary != null && _dataDictionary.ContainsKey(key);
		}

		#region private logic
		private static long? GetHourlyBonusLevel()
		{
			// Null while the manager or its data is not loaded yet.
			if (F88Client.Instance.HourlyBonusManager == null || F88Client.Instance.HourlyBonusManager.HourlyBonusData == null)
				return null;

			return F88Client.Instance.HourlyBonusManager.HourlyBonusData.AmountNoCents;
		}

		private static long? GetDailyBonusLevel()
		{
			if (F88Client.Instance.FeatureManager.DailyBonusFeatureData == null)
				return null;

			return F88Client.Instance.FeatureManager.DailyBonusFeatureData.LevelBonus.Amount;
		}

		private static string GetConsecutiveDays()
		{
			if (F88Client.Instance.FeatureManager.DailyBonusFeatureData == null)
				return null;

			// Five consecutive days gives "5_days_consecutive".
			return CONSECUTIVE_DAYS_FORMAT.Formato(F88Client.Instance.FeatureManager.DailyBonusFeatureData.ReturnBonus.ConsecutiveDays);
		}

		private static string GetFriendsCount()
		{
			if (F88Client.Instance.FeatureManager.DailyBonusFeatureData == null)
				return null;

			// Formats the friends amount into FRIENDS_COUNT_FORMAT, so 3 friends gives
			// "3_fb_friends".
			return FRIENDS_COUNT_FORMAT.Formato(F88Client.Instance.FeatureManager.DailyBonusFeatureData.FriendsBonus.FriendsAmount);
		}

		private static long? GetConsecutiveDaysAmount()
		{
			if (F88Client.Instance.FeatureManager.DailyBonusFeatureData == null)
				return null;

			// Reports the return bonus amount in whole units via NoCents.
			return F88Client.Instance.FeatureManager.DailyBonusFeatureData.ReturnBonus.Amount.NoCents();
		}

		private static long? GetFriendsCountAmount()
		{
			if (F88Client.Instance.FeatureManager.DailyBonusFeatureData == null)
				return null;

			return F88Client.Instance.FeatureManager.DailyBonusFeatureData.FriendsBonus.Amount.NoCents();
		}
		#endregion
	}
}
