/*
 * Describes the store payload read from the server with Newtonsoft.Json: a response holds current
 * and previous store lists plus trigger data, each store holds its items, display texts and an
 * optional popup config. The store and item classes opt in to serialization, so only members
 * marked JsonProperty are read or written, and derived members such as CreditsNoCents are ignored.
 * ToString on a store prints a header line and one tab-indented line per item, for logging.
 */
using Newtonsoft.Json;
using System;

namespace RENNOTIA.Client.F88
{
    [JsonObject(MemberSerialization.OptIn)]
    public class F88StoreDataServerResponse : SGServerResponse
    {
        public F88StoreDataServerResponse()
        {
        }

        [JsonProperty("shop")]
        public F88StoreModel[] Stores { get; set; }

        [JsonProperty("previous_shop")]
        public F88StoreModel[] PreviousStores { get; set; }

        /// <summary>
        /// A public field rather than a property; it is still mapped because it carries
        /// JsonProperty.
        /// </summary>
        [JsonProperty("shop_triggers")]
        public ShopTriggerData Triggers;

        /// <summary>
        /// Nested holder for trigger values; having no JsonObject attribute it uses the default
        /// member mode, and PostLogin is read from the "login" key.
        /// </summary>
        public class ShopTriggerData
        {
            [JsonProperty("login")]
            public string PostLogin;
        }
    }


    [JsonObject(
    MemberSerialization = MemberSerialization.OptIn)]
    public class F88StoreItemModel
    {
        public F88StoreItemModel()
        { }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("cost")]
        public float Cost { get; set; }

        [JsonProperty("type")]
        public int Type { get; set; }

        [JsonProperty("base_credits")]
        public long BaseCredits { get; set; }

        [JsonProperty("credits")]
        public long Credits { get; set; }

        /// <summary>
        /// Computed and not serialized; integer division drops the last two digits, e.g. Credits
        /// 12345 gives 123 and 99 gives 0.
        /// </summary>
        public long CreditsNoCents 
        {
            get{ return Credits/100;}
        }

        [JsonProperty("product_id")]
        public string ProductId { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("percent_bonus")]
        public int PercentBonus { get; set; }

        [JsonProperty("total_bonus")]
        public long TotalBonus { get; set; }

        [JsonProperty("struck_cost")]
        public float StruckCost { get; set; }

        [JsonProperty("struck_credits")]
        public long StruckCredits { get; set; }

        [JsonProperty("sale_bonus")]
        public float SaleBonus { get; set; }

        [JsonProperty("best_value")]
        public bool BestValue { get; set; }

        [JsonProperty("most_popular")]
        public bool MostPopuplar { get; set; }

        [JsonProperty("base_experience")]
        public long BaseExperience { get; set; }

        [JsonProperty("experience")]
        public long Experience { get; set; }

        [JsonProperty("mystery_multiplier")]
        public int MysteryMultiplier { get; set; }

        [JsonProperty("unlocked_slot_id")]
        public int UnloackedSlotID { get; set; }

        [JsonProperty("shop_key")]
        public string ShopKey { get; set; }

        /// <summary>
        /// Read as a string here, while the store-level "multiplier" is read as an int.
        /// </summary>
        [JsonProperty("multiplier")]
        public string Multiplier { get; set; }

        public override string ToString ()
        {
            // Only the listed identity, cost and credit fields are printed.
            return String.Format("ITEM MODEL: Id={0}, ProductId={1}, Type={2}, Cost={3}, Credits={4}, BaseCredits={5},   Token={6}", 
                                 Id, ProductId, Type, Cost, Credits, BaseCredits, Token);
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class F88StoreModel : IF88StoreModel
    {
        public F88StoreModel()
        {
        }

        [JsonProperty("id")]
        public int StoreId { get; set; }

        [JsonProperty("shop_key")]
        public string ShopKey { get; set; }

        [JsonProperty("event_id")]
        public int EventId { get; set; }

        [JsonProperty("shop_logic_id")]
        public int LogicId { get; set; }

        [JsonProperty("multiplier")]
        public int Multiplier { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("theme_name")]
        public string Theme { get; set; }

        [JsonProperty("header")]
        public string Header { get; set; }

        [JsonProperty("sale_multiplier_type")]
        public string SaleMultiplierType { get; set; }

        /// <summary>
        /// Read by the buy button to switch between its normal and sale visuals.
        /// </summary>
        [JsonProperty("is_sale")]
        public bool IsSale { get; set; }

        [JsonProperty("items")]
        public F88StoreItemModel[] Items { get; set; }

        /// <summary>
        /// Stays null when the payload has no "popup_config" object.
        /// </summary>
        [JsonProperty("popup_config")]
        public SpecialOfferPopupConfigData SpecialOfferPopupConfig { get; set; }

        /// <summary>
        /// Stays null when "losing_multipliers" is absent from the payload.
        /// </summary>
        [JsonProperty("losing_multipliers")]
        public float[] SpecialOfferLosingMultipliers { get; set; }

        [JsonProperty("is_timer_on")]
        public bool IsTimerOn { get; set; }

        [JsonProperty("seconds_left")]
        public long SecondsLeft { get; set; }

        [JsonProperty("subtitle")]
        public string SubtitleText { get; set; }

        [JsonProperty("timer_text")]
        public string TimerText { get; set; }

        [JsonProperty("coins_text")]
        public string CoinsText { get; set; }

        [JsonProperty("was_coins")]
        public string WasCoinsText { get; set; }

        [JsonProperty("message")]
        public string MessageText { get; set; }

        [JsonProperty("cta")]
        public string CtaText { get; set; }

        [JsonProperty("footer")]
        public string FooterText { get; set; }

        public override string ToString ()
        {
            // Format indices are reordered so the type prints first, e.g. "STORE MODEL:
            // type=buy_coins, id=3, event_id=0" followed by a newline.
            String result = String.Format("STORE MODEL: type={2}, id={0}, event_id={1}\n", 
                                          StoreId, EventId, Type);
            
            foreach (F88StoreItemModel item in Items)
                result = result + "\t" + item.ToString() + "\n";

            return result;
        }
    }

    /// <summary>
    /// Popup settings read from "popup_config"; its public fields are mapped to the JSON names
    /// given by their JsonProperty attributes.
    /// </summary>
    public class SpecialOfferPopupConfigData
    {
        [JsonProperty("ooc_mod")]
        public int OutOfCoinsInterval;

        [JsonProperty("display_on_login")]
        public bool DisplayPopupOnLogin;
    }
}
