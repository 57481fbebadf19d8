/*
 * Declares the JSON shapes for a game-load reply. The response carries one game record with
 * collectible flags, progress counts, chances keyed by number, and a list of milestones.
 * F88GameLoadGameData describes a default bet, the allowed bets and a line count. Its setters are
 * private, so only Json.NET fills them, through their attributes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using RENNOTIA.Foundation;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88GameLoadGameData
	{
		[JsonProperty("default_bet")]
		public long DefaultBet { get; private set; }

		[JsonProperty("bet_amounts")]
		public long[] BetAmounts { get; private set; }

		[JsonProperty("lines")]
		public int Lines { get; private set; }
	}

	public class F88GameLoadResponse : F88ServerResponse
	{
		[JsonProperty("game")]
		public F88CollectibleGameData GameData;
	}

	public class F88CollectibleGameData
	{
		[JsonProperty("id")]
		public int GameID;

		/// <summary>
		/// This flag and the next one come from two different JSON keys and are kept separately.
		/// Neither one is derived from the other.
		/// </summary>
		[JsonProperty("collectibles_enabled")]
		public bool CollectiblesEnabled;

		[JsonProperty("is_collectibles_enabled")]
		public bool IsCollectiblesEnabled;

		[JsonProperty("collectible_id")]
		public int CollectibleID;

		[JsonProperty("collectible_name")]
		public string CollectibleName;

		[JsonProperty("collectible_current_amount")]
		public int CurrentCollectibleCount;

		[JsonProperty("collectible_total_amount")]
		public int TotalCollectibleAmount;

		/// <summary>
		/// Json.NET turns each JSON property name into a long key. A key that is not numeric makes
		/// deserialization fail.
		/// </summary>
		[JsonProperty("collectible_chances")]
		public Dictionary<long, float> CollectibleChances;

		[JsonProperty("milestones")]
		public List<F88MilestonesData> MilestonesesDataList;
	}
}
