/*
 * Describes what a level-up grants, as read from JSON. F88LevelupRewardData has one member per
 * reward kind, and a kind missing from the JSON stays null. Each kind extends
 * F88LevelupBaseReward, which supplies a priority from JSON and an AnimatorParam. AnimatorParam
 * has no JsonProperty, so only code fills it. F88LevelUpBoostData stands apart: a multiplier with
 * seconds left, tooltip text and a tutorial flag.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	public class F88LevelupRewardData
	{
		[JsonProperty("credits")]
		public F88LevelupCreditBonusData CreditBonus;

		[JsonProperty("level_daily_bonus")]
		public F88LevelupHigherDailyData DailyBonus;

		[JsonProperty("hourly_bonus")]
		public F88LevelupHigherHourlyData HourlyBonus;

		[JsonProperty("store_level")]
		public F88LevelupStoreUpgradeData StoreUpgrade;

		[JsonProperty("max_bet")]
		public F88LevelupMaxBetData MaxBet;

		[JsonProperty("unlocked_slots")]
		public F88LevelupUnlockSlotData UnlockedSlots;

		/// <summary>
		/// Read from the 'unlocked_lobbies' key; each entry carries a lobby id and a name.
		/// </summary>
		[JsonProperty("unlocked_lobbies")]
		public F88LevelupEpisodeUnlockData UnlockedEpisodes;
	}

	public class F88LevelupBaseReward
	{
		[JsonProperty("priority")]
		public int Priority;
		public string AnimatorParam;
	}

	public class F88LevelupUnlockSlotData : F88LevelupBaseReward
	{
		/// <summary>
		/// Format pattern with one placeholder, {0}, for building a name.
		/// </summary>
		public const string DEFAULT_IMAGE_ASSET = "SlotCircle_{0}";
		public class LevelupSlotData
		{
			[JsonProperty("id")]
			public int ID;

			[JsonProperty("name")]
			public string Name;
		}

		/// <summary>
		/// The ids from 'value' and the id-name pairs in SlotData are separate arrays, and nothing
		/// here keeps them matched.
		/// </summary>
		[JsonProperty("value")]
		public int[] IDs;

		[JsonProperty("slot_data")]
		public LevelupSlotData[] SlotData;
	}

	public class F88LevelupMaxBetData : F88LevelupBaseReward
	{
		[JsonProperty("value")]
		public long NewMaxBet;
	}

	public class F88LevelupEpisodeUnlockData : F88LevelupBaseReward
	{
		public const string DEFAULT_IMAGE_ASSET = "LobbyCircle_{0}";
		public class LevelupEpisodeData
		{
			[JsonProperty("id")]
			public int ID;

			[JsonProperty("name")]
			public string Name;
		}

		[JsonProperty("lobby_data")]
		public LevelupEpisodeData[] EpisodeData;
	}

	public class F88LevelupCreditBonusData : F88LevelupBaseReward
	{
		[JsonProperty("value")]
		public long BonusAmount;
	}

	public class F88LevelupHigherHourlyData : F88LevelupBaseReward
	{
		[JsonProperty("value")]
		public long NewBonusAmount;
	}

	public class F88LevelupHigherDailyData : F88LevelupBaseReward
	{
		[JsonProperty("value")]
		public long NewBonus;
	}

	public class F88LevelupStoreUpgradeData : F88LevelupBaseReward
	{
		[JsonProperty("value")]
		public int StoreLevel;
		[JsonProperty("highest_bonus")]
		public int HighestBonus;
		/// <summary>
		/// Store level before the upgrade, read next to the new level in StoreLevel.
		/// </summary>
		[JsonProperty("previous_store_level")]
		public int PreviousStoreLevel;
	}

	public class F88LevelUpBoostData
	{
		[JsonProperty("multiplier")]
		public float Multiplier;
		[JsonProperty("seconds_left")]
		public long SecondsLeft;

		[JsonProperty("tooltip")]
		public string ToolTipText;

		[JsonProperty("tutorial")]
		public bool IsTutorial;
	}
}
