/*
 * Defines the JSON shapes read by the slot-events feature. These are the feature payload, the
 * feature config and, for each slot, the server data with nested task, popup, button and widget
 * sections, plus the text for the update prompt. The controller uses the default prefab names from
 * the button and widget types as fallbacks, and the location and image-format constants when
 * choosing popups and assets.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.F88.SlotEvents
{
    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are read from or written to
    /// JSON.
    /// </summary>
    [JsonObject("slot_event_feature", MemberSerialization = MemberSerialization.OptIn)]
    public class SlotEventsFeatureData : SGKeyObject
    {
        [JsonProperty("lobby_button_prefab_name")]
        public string LobbyButtonPrefabAsset;

        [JsonProperty("update_text")]
        public SlotEventMissingContentData UpdateData;

        [JsonProperty("slots")]
        public SlotEventServerData[] SlotEvents;
    }

    /// <summary>
    /// Config read from the login response; the controller uses EnableLogs for log status and
    /// DirectToSlotEnabled to choose between slot and lobby navigation.
    /// </summary>
    public class SlotEventsConfigData : F88ConfigData.F88BaseConfig
    {
        [JsonProperty("lobby_switch_interval")]
        public long SwitchInterval;

        [JsonProperty("widget_idle_interval")]
        public long WidgetIdleInterval;

        [JsonProperty("enable_logs")]
        public bool EnableLogs;

        [JsonProperty("direct_to_slot_enabled")]
        public bool DirectToSlotEnabled;
    }

    public class SlotEventServerData
    {
        /// <summary>
        /// Format filled with the slot ID for the default task image name, for example
        /// "SlotCircle_7".
        /// </summary>
        public const string SLOT_CIRCLE_FORMAT = "SlotCircle_{0}";
        public const string LOCATION_WIDGET = "widget";
        /// <summary>
        /// GetPopupType returns the feature popup when an event's Locations contains this value.
        /// </summary>
        public const string LOCATION_BOTTOM_BAR = "bottom_bar";

        [JsonProperty("slot_id")]
        public int SlotID;

        [JsonProperty("seconds_left")]
        public long SecondsLeft;

        [JsonProperty("status")]
        public string Status;

        [JsonProperty("title_text")]
        public string TitleText;

        [JsonProperty("override_image_asset")]
        public string ImageAsset;

        [JsonProperty("locations")]
        public string[] Locations;

        [JsonProperty("start_time")]
        public string StartTime;

        [JsonProperty("trigger")]
        public string Trigger;

        [JsonProperty("task")]
        public SlotEventTaskData Task;

        [JsonProperty("popup")]
        public SlotEventPopupData Popup;

        [JsonProperty("button")]
        public SlotEventButtonData Button;

        [JsonProperty("widget")]
        public SlotEventWidgetData Widget;
    }

    public class SlotEventTaskData
    {
        /// <summary>
        /// Status strings compared against the server's status values.
        /// </summary>
        public const string STATUS_LOCKED = "Locked";
        public const string STATUS_OPEN = "Open";
        public const string STATUS_OPENED_BY_RANK = "OpenedByRank";

        [JsonProperty("target")]
        public long Target;

        [JsonProperty("progress")]
        public long Progress;

        [JsonProperty("task_type")]
        public string Type;

        [JsonProperty("bet_driven")]
        public bool BetDriven;

        [JsonProperty("location")]
        public SlotEventTaskLocationData Location;
    }

    public class SlotEventTaskLocationData
    {
        /// <summary>
        /// Location kinds a task can be tied to: none, a slot or a lobby, with Values holding the
        /// matching entries.
        /// </summary>
        public const string TYPE_NONE = "none";
        public const string TYPE_SLOT = "slot";
        public const string TYPE_LOBBY = "lobby";

        [JsonProperty("type")]
        public string Type;

        [JsonProperty("value")]
        public string[] Values;
    }

    public class SlotEventPopupData
    {
        [JsonProperty("show_on_login")]
        public bool ShowOnLogin;

        /// <summary>
        /// The JSON key says max impression while the field is named Freq; both refer to the same
        /// value.
        /// </summary>
        [JsonProperty("show_on_login_max_impression")] 
        public int ShowOnLoginFreq;

        [JsonProperty("content_text")]
        public string ContentText;

        [JsonProperty("content_text_mission")]
        public string ContentTextMission;

        [JsonProperty("button_text")]
        public string ButtonText;

        [JsonProperty("button_text_mission")]
        public string ButtonMissionText;
    }

    public class SlotEventButtonData
    {
        /// <summary>
        /// Used by the controller when the requested button asset is missing from the manifest or
        /// fails to load.
        /// </summary>
        public const string DEFAULT_PREFAB_NAME = "SlotEventsLobbyButton";

        [JsonProperty("is_boosted")]
        public bool Boost;
    }

    public class SlotEventWidgetData
    {
        /// <summary>
        /// Used by the controller when the widget asset is missing from the manifest or fails to
        /// load.
        /// </summary>
        public const string DEFAULT_PREFAB_NAME = "SlotEventsMissionWidget";

        [JsonProperty("prefab_name")]
        public string PrefabAsset;
    }

	/// <summary>
	/// Title, body and button text carried in the feature payload as UpdateData.
	/// </summary>
	public class SlotEventMissingContentData
	{
		[JsonProperty("title_text")]
		public string TitleText;

		[JsonProperty("content_text")]
		public string ContentText;

		[JsonProperty("button_text")]
		public string ButtonText;
	}
}
