/*
 * Maps the server configuration JSON into one record. Most of its members are feature switches
 * built on the nested F88BaseConfig, which carries a single enabled flag, and several subclasses
 * each add one extra setting. The constructor creates some sub-configs up front so they exist even
 * when their keys are absent. The others stay null and must be checked before use. The
 * Is...Enabled helpers do that null checking for analytics and launch-to-slot.
 */
using System;
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.F88.Jackpots;
using RENNOTIA.Client.F88.SingleMission;
using RENNOTIA.Client.F88.SlotEvents;
using RENNOTIA.Client.F88.Tournaments;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// No MemberSerialization is given, so Json.NET uses opt-out: public members are read, and
    /// members marked JsonProperty are filled even through private setters.
    /// </summary>
    public class F88ConfigData : SGRecord
    {
        [JsonProperty("can_cheat")]
        public bool CanCheat { get; private set; }
        [JsonProperty("poll_settings")]
        public F88PollSettingsConfig PollSettingsConfig;
        [JsonProperty("in_app_message_feature")]
        public F88BaseConfig IAMConfig;
        [JsonProperty("out_of_coins")]
        public OutOfCoinsConfigData OutOfCoinsConfig { get; private set; }
        [JsonProperty("memory_reporting")]
        public MemoryReportingConfigData MemoryReportingConfig { get; private set; }
        [JsonProperty("golden_starter_pack")]
        public GoldenStarterPackConfigData GoldenStarterPackConfig { get; private set; }
        [JsonProperty("invite")]
        public F88InviteConfig Invite { get; private set; }
        /// <summary>
        /// Stays true when the payload omits the key.
        /// </summary>
        [JsonProperty("delete_asset_bundles")]
        public bool DeleteAssetBundles         = true;
        [JsonProperty("gifts")]
        public F88BaseConfig Gifts             { get; set; }
        [JsonProperty("social")]
        public F88SocialConfig Social          { get; set; }
        [JsonProperty("daily_bonus")]
        public F88DailyBonusConfig DailyBonus  { get; set; }
        [JsonProperty("facebook_post")]
        public F88BaseConfig FacebookPost	   { get; private set; }
        [JsonProperty("error_handling")]
        public F88BaseConfig ErrorHandlerConfig;
        [JsonProperty("adjust_tracking")]
        public F88BaseConfig F88AdjustDataConfig;
        [JsonProperty("zendesk")]
        public F88ZendeskConfig ZendeskConfig      { get; set; }
        [JsonProperty("gdpr_privacy_policy")]
        public F88GdprConfigData GdprConfigData;
        [JsonProperty("quest_map")]
        public F88QuestMapConfig QuestMapConfig            { get; set; }
        [JsonProperty("challenges")]
        public F88ChallengesServerConfig ChallengesConfig  { get; set; }
        [JsonProperty("single_mission_feature")]
        public SingleMissionConfigData SingleMission;
        [JsonProperty("slot_event_feature")]
        public SlotEventsConfigData SlotEvents;
        [JsonProperty("jackpots_feature")]
        public JackpotConfigData JackpotsConfigData;
        [JsonProperty("tournament")]
        public TournamentsConfigData Tournaments;
        [JsonProperty("relogin")]
        public F88ReloginConfigValue Relogin               { get; set; }
        [JsonProperty("analytics")]
        public AnalyticsConfig Analytics;
        [JsonProperty("launch_to_slot")]
        public F88BaseConfig LaunchToSlot;
        
        /// <summary>
        /// Only Invite, Gifts, Social, FacebookPost, GdprConfigData and Analytics get defaults
        /// here; every other sub-config is null until the JSON supplies it.
        /// </summary>
        public F88ConfigData()
        {
            Invite = new F88InviteConfig();
            Gifts = new F88BaseConfig();
            Social = new F88SocialConfig();
            FacebookPost = new F88BaseConfig();
            GdprConfigData = new F88GdprConfigData();
            // With no analytics key in the payload, IsUpsightEnabled returns true and
            // IsRedshiftEnabled returns false, because Redshift is left null.
            Analytics = new AnalyticsConfig { Upsight = new F88BaseConfig { Enabled = true } };
        }

        /// <summary>
        /// Each link of the chain is checked because Analytics or Redshift can be null after
        /// deserialization; any null yields false.
        /// </summary>
        public bool IsRedshiftEnabled()
        {
            return Analytics != null && Analytics.Redshift != null && Analytics.Redshift.Enabled;
        }
        
        public bool IsUpsightEnabled()
        {
            return Analytics != null && Analytics.Upsight != null && Analytics.Upsight.Enabled;
        }

        /// <summary>
        /// LaunchToSlot has no default, so a payload without launch_to_slot gives false.
        /// </summary>
        public bool IsLaunchToSlotEnabled()
        {
            return LaunchToSlot != null && LaunchToSlot.Enabled;
        }


        public class AnalyticsConfig
        {
            [JsonProperty("redshift")]
            public F88BaseConfig Redshift { get; set; }
            [JsonProperty("upsight")]
            public F88BaseConfig Upsight { get; set; }
        }

        /// <summary>
        /// Adds logging, login-popup and direct-to-slot flags on top of the inherited enabled flag.
        /// </summary>
        public class F88ChallengesServerConfig : F88BaseConfig
        {
            [JsonProperty("enable_logs")]
            public bool EnableLogs { get; set; }

            [JsonProperty("popup_on_login")]
            public bool OpenPopupOnLogin;

            [JsonProperty("direct_to_slot_enabled")]
            public bool DirectToSlotEnabled;
        }
        
        public class F88GdprConfigData : F88BaseConfig
        {
            [JsonProperty("version")]
            public int Version;
        }


        public class OutOfCoinsConfigData
        {
            [JsonProperty("no_fb_incentive")]
            public bool DontShowFacebookIncentive { get; set; }
        }
        
        public class MemoryReportingConfigData
        {
            [JsonProperty("enabled")]
            public bool Enabled { get; set; }
        }

        public class GoldenStarterPackConfigData
        {
            [JsonProperty("no_key_sequence")]
            public bool DontShowKeySequence { get; set; }
        }

        /// <summary>
        /// Shared base for most feature entries: a single enabled flag, which is false when the key
        /// is missing.
        /// </summary>
        public class F88BaseConfig
        {
            [JsonProperty("enabled")]
            public bool Enabled { get; set; }
        }

        /// <summary>
        /// TimeoutSeconds holds the raw timeout number as sent; nothing here converts or checks it.
        /// </summary>
        public class F88ReloginConfigValue : F88BaseConfig
        {
            [JsonProperty("timeout")]
            public long TimeoutSeconds { get; set; }
        }
        
        /// <summary>
        /// SupportURL is a public field, so other code can change it after loading, unlike the
        /// private-setter properties.
        /// </summary>
        public class F88ZendeskConfig : F88BaseConfig
        {
            [JsonProperty("support_url")]
            public string SupportURL;
        }
        
        public class F88QuestMapConfig : F88BaseConfig
        {
            [JsonProperty("tutorial")]
            public bool ShowTutorial;
        }

        /// <summary>
        /// Interval is taken as sent; no range is enforced, so zero or negative values pass
        /// through.
        /// </summary>
        public class F88PollSettingsConfig : F88BaseConfig
        {
            [JsonProperty("interval")]
            public int Interval;
        }
        
        /// <summary>
        /// IsNative has a private setter, so outside code can read it, but only Json.NET or this
        /// class can set it.
        /// </summary>
        public class F88InviteConfig : F88BaseConfig
        {
            [JsonProperty("native_ui")]
            public bool IsNative { get; private set; }
        }

        /// <summary>
        /// Four sub-switches with private setters sit beside the inherited enabled flag; this code
        /// does not combine them with it.
        /// </summary>
        public class F88SocialConfig : F88BaseConfig
        {
            [JsonProperty("collect_gifts_enable")]
            public bool collectGiftsEnable { get; private set; }

            [JsonProperty("send_gifts_enable")]
            public bool sendGiftsEnable { get; private set; }
            
            [JsonProperty("invite_friends_enable")]
            public bool inviteFriendsEnable { get; private set; }
            
            [JsonProperty("ask_for_help_enabled")]
            public bool askForHelpEnable { get; private set; }
        }

        public class F88DailyBonusConfig : F88BaseConfig
        {
            [JsonProperty("play_with_friends")]
            public bool PlayWithFriendsEnable { get; private set; }
        }
    }
}
