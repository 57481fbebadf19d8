using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// This class represents server layout configuration and stores it.
	/// </summary>
	public class F88LayoutConfig
	{
		/// <summary>
		/// The object name jackpot.
		/// </summary>
		public const string OBJECT_NAME_JACKPOT = "Jackpot";
		/// <summary>
		/// The object name challenges.
		/// </summary>
		public const string OBJECT_NAME_CHALLENGES = "Challenges";
		/// <summary>
		/// The object name level up gifts.
		/// </summary>
		public const string OBJECT_NAME_LEVEL_UP_GIFTS = "LevelUpGifts";
		/// <summary>
		/// The object name collectibles.
		/// </summary>
		public const string OBJECT_NAME_COLLECTIBLES = "Collectibles";
		/// <summary>
		/// The object name single mission.
		/// </summary>
		public const string OBJECT_NAME_SINGLE_MISSION = "SingleMission";
		/// <summary>
		/// The object name slot events
		/// </summary>
		public const string OBJECT_NAME_SLOT_EVENTS = "SlotEvents";
		/// <summary>
		/// The object name tournaments
		/// </summary>
		public const string OBJECT_NAME_TOURNAMENTS = "Tournaments";

		/// <summary>
		/// Gets or sets the left bar configuration.
		/// </summary>
		[JsonProperty("left_bar")]
		public F88LayoutConfigObject[] LeftBarConfig;

		/// <summary>
		/// Gets or sets the right bar configuration.
		/// </summary>
		[JsonProperty("right_bar")]
		public F88LayoutConfigObject[] RightBarConfig;

		/// <summary>
		/// Gets or sets the bottom bar configuration.
		/// </summary>
		[JsonProperty("bottom_bar")]
		public F88LayoutConfigObject[] BottomBarConfig;

		/// <summary>
		/// Gets or sets the top bar configuration.
		/// </summary>
		[JsonProperty("top_bar")]
		public F88LayoutConfigObject[] TopBarConfig;
	}

	/// <summary>
	/// This class represents the server layout configuration object.
	/// </summary>
	public class F88LayoutConfigObject
	{
		/// <summary>
		/// Gets or sets the name of the object.
		/// </summary>
		[JsonProperty("object_name")]
		public string ObjectName;

		/// <summary>
		/// Gets or sets the priority. Higher is better.
		/// </summary>
		[JsonProperty("priority")] 
		public int Priority;

		/// <summary>
		/// Gets or sets the side.
		/// </summary>
		public eLayoutSide Side { get; set; }
}
}
