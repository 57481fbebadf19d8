/*
 * Data shapes that Newtonsoft.Json fills from one challenge: an id, a description, rewards,
 * progress numbers, a follow-up action, an image asset and a state string, with nested classes for
 * rewards, actions and images. Nothing here computes anything. The string constants are values
 * that other code can compare the type and state fields against.
 */
namespace RENNOTIA.Client.F88
{
	[System.Serializable]
	public class F88ChallengeData
	{
		public class RewardData
		{
			public const string TYPE_GET_COINS = "get_coins";
			
			[Newtonsoft.Json.JsonProperty("id")]
			public int Id;

			[Newtonsoft.Json.JsonProperty("type")]
			public string Type;

			[Newtonsoft.Json.JsonProperty("value")]
			public long Value;
		}

		public class ActionData
		{
			public const string TYPE_ENTER_SLOT                  = "enter_slot";
			public const string TYPE_ENTER_LOBBY                 = "enter_lobby";
			public const string TYPE_SHOP_BUY_COINS              = "enter_shop_buy_coins";
			public const string TYPE_SHOP_OUT_OF_COINS           = "enter_shop_out_of_coins";
			public const string TYPE_SHOP_FIRST_TIME_BUYERS      = "enter_shop_first_time_buyers";
			public const string TYPE_SHOP_SPECIAL_OFFER          = "enter_shop_special_offer";
			public const string TYPE_DISMISS                     = "dismiss";
			
			/// <summary>
			/// Type is a free string, so values other than the constants above still deserialize,
			/// and comparisons against those constants simply fail.
			/// </summary>
			[Newtonsoft.Json.JsonProperty("type")]
			public string Type;

			[Newtonsoft.Json.JsonProperty("value")]
			public int[] Value;
		}

		public class ImageData
		{
			[Newtonsoft.Json.JsonProperty("asset")]
			public string Asset;
		}

		public const string STATE_STARTED = "started";
		public const string STATE_COMPLETED = "completed";
		public const string STATE_CLAIMED = "claimed";
		
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id;
		
		[Newtonsoft.Json.JsonProperty("description")]
		public string Description;
		
		[Newtonsoft.Json.JsonProperty("rewards")]
		public RewardData[] Rewards;
		
		/// <summary>
		/// Stays false when the JSON omits it.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("objective_in_cents")]
		public bool ObjectiveInCents;
		
		/// <summary>
		/// Nullable, so a missing or null JSON value stays null instead of becoming 0; check
		/// HasValue before doing arithmetic.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("objective_value")]
		public long? ObjectiveValue;
		
		[Newtonsoft.Json.JsonProperty("current_value")]
		public long? CurrentValue;
		
		[Newtonsoft.Json.JsonProperty("action")]
		public ActionData Action;
		
		[Newtonsoft.Json.JsonProperty("image")]
		public ImageData Image;
		
		[Newtonsoft.Json.JsonProperty("state")]
		public string State;
	}
}
