/*
 * Featured slot data from JSON. The preview slot has game, lobby, phase, texts and a claimed flag;
 * the promo slot has banner text, seconds left and a tutorial flag. Under OptIn, the ready flag,
 * images and scroll text at the end carry no JsonProperty, so only code fills them.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	[JsonObject("featured_slots", MemberSerialization = MemberSerialization.OptIn)]
	public class F88SlotFeatureData : SGRecordKeyObject
	{
		public class PreviewSlotData
		{
			[JsonProperty("game_id")]
			public int GameID;

			[JsonProperty("lobby_id")]
			public int LobbyID;

			/// <summary>
			/// Phase string; the constants below give 'new' and 'preview'.
			/// </summary>
			[JsonProperty("game_phase")]
			public string Phase;

			[JsonProperty("text")]
			public FeatureStrings TextStrings;


			[JsonProperty("claimed")]
			public bool IsClaimed;
		}

		public class PromoSlotData
		{
			[JsonProperty("game_id")]
			public int GameID;

			[JsonProperty("text")]
			public string BannerText;

			[JsonProperty("seconds_left")]
			public long SecondsLeft;

			[JsonProperty("tutorial")]
			public bool IsTutorial;
		}

		public class FeatureStrings
		{
			[JsonProperty("title")]
			public string Title;

			[JsonProperty("button")]
			public string Button;

			[JsonProperty("ribbon")]
			public string Ribbon;

			/// <summary>
			/// Title colour as a float array from 'title_rgb'.
			/// </summary>
			[JsonProperty("title_rgb")]
			public float[] TitleColor;
		}

		public const string FEATURE_PHASE_NEW = "new";
		public const string FEATURE_PHASE_PREVIEW = "preview";

		[JsonProperty("preview_slot")]
		public PreviewSlotData PreviewSlot;

		[JsonProperty("promo_slot")]
		public PromoSlotData PromoSlot;

        public bool DataReady;
        public UnityEngine.Sprite PopupImage, IconImage;
        public string ScrollText;
	}
}
