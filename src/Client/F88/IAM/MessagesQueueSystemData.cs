using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.IAM
{
    /// <summary>
    /// A Message Json Data Model
    /// </summary>
    [JsonObject("messages", MemberSerialization = MemberSerialization.OptIn)]
    public class MessagesQueueSystemData : SGKeyObject
    {
        /// <summary>
        /// Only members with JsonProperty are serialized because of MemberSerialization.OptIn.
        /// </summary>
        [JsonProperty("messages_queue")]
        public Message[] MessagesQueue;
    }

    /// <summary>
    /// Single message data model for Messages Queue
    /// </summary>
    public class Message
	{
	    [JsonProperty("id")]
		public int ID;

        [JsonProperty("message_type")]
        public string MessageType;

        /// <summary>
        /// Gets the priority of this message based on the MessagePriority enum
        /// </summary>
		public int Priority
        {
            get;
            set;
        }

        /// <summary>
        /// The server's popup_priority_name field; together with InnerGroupPriority it orders
        /// messages within a group.
        /// </summary>
        [JsonProperty("popup_priority_name")]
        public string GroupPriority;

        [JsonProperty("inner_priority")]
        public int InnerGroupPriority;

        [JsonProperty("asset_name")]
		public string AssetName;

        [JsonProperty("content")]
        public MessageContentData Content;
                
		[JsonProperty("origin_id")]
		public long OriginID;
	}

    /// <summary>
    /// Message content Data Model
    /// </summary>
    public class MessageContentData
    {
        /// <summary>
        /// Values for the click-action fields below: "none", "dismiss" or "cta".
        /// </summary>
        public const string CLICK_ACTION_NONE = "none";
        public const string CLICK_ACTION_DISMISS = "dismiss";
        public const string CLICK_ACTION_CTA = "cta";

        /// <summary>
        /// Gets the popup layout according to the string provided with Json Data
        /// </summary>
        public MessageLayout Layout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the texture containing the popup asset/visual assets.
        /// </summary>
        public Texture2D Texture
        {
            get;
            set;
        }

        [JsonProperty("relative_asset_url")]
        public string RelativeAssetUrl;

        [JsonProperty("show_x_button")]
        public bool ShowXButton;

        [JsonProperty("show_timer")]
        public bool ShowTimer;

        [JsonProperty("popup_click_action")]
        public string PopupClickAction;

        [JsonProperty("screen_click_action")]
        public string ScreenClickAction;

        [JsonProperty("back_click_action")]
        public string BackClickAction;

        [JsonProperty("title")]
        public string Title;

        [JsonProperty("subtitle")]
        public string Subtitle;

        [JsonProperty("body")]
        public string Body;

        [JsonProperty("footer")]
        public string Footer;

        /// <summary>
        /// The remaining time is a count of seconds and is not an absolute date.
        /// </summary>
        [JsonProperty("seconds_left")]
        public long SecondsLeft;

        [JsonProperty("buttons")]
        public MessageButtonData[] ButtonsData;

		/// <summary>
		/// The payload is kept as a raw JObject so each message type can read its own fields.
		/// </summary>
		[JsonProperty("payload")]
		public JObject Payload;
    }

    /// <summary>
    /// Message Button Data
    /// </summary>
    public class MessageButtonData
    {
        [JsonProperty("id")]
        public int ID;

        [JsonProperty("text")]
        public string Text;

        [JsonProperty("color_hex")]
        public string ColorHex;

        /// <summary>
        /// Actions run in array order when the button is pressed.
        /// </summary>
        [JsonProperty("actions")]
        public MessageActionData[] Actions;
    }

    /// <summary>
    /// Message Action Data
    /// </summary>
    public class MessageActionData
    {
        [JsonProperty("type")]
        public string Type;

        /// <summary>
        /// The value is always a string: a coin amount, a slot id or a URL, depending on Type.
        /// </summary>
        [JsonProperty("value")]
        public string Value;
    }
}
