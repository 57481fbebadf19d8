using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// F88 Facebook Self Data.
	/// </summary>
	public class F88FacebookData
	{
		/// <summary>
		/// F88 Facebook Profile Image Data Object.
		/// </summary>
		public class FBProfileImageDataObject
		{
			[JsonProperty("data")]
			public FBProfileImageData ProfileImageData { get; private set; }
		}

		/// <summary>
		/// F88 Facebook Friends List Object.
		/// </summary>
		public class FBFriendListDataObject
		{
			[JsonProperty("data")]
			public List<FBFriendData> FriendsDataList { get; set; }
		}

		/// <summary>
		/// One friend entry. GiftAvailable is false when the key is absent.
		/// </summary>
		public class FBFriendData
		{
			[JsonProperty("id")]
			public string Friend_ID { get; set; }
			[JsonProperty("name")]
			public string FriendName { get; set; }
			[JsonProperty("picture")]
			public FBProfileImage ProfileImage;	
			[JsonProperty("gift_available")]
			public bool GiftAvailable;
		}

		public class FBProfileImage
		{
			[JsonProperty("data")]
			public FBProfileImageData ProfileImageData;			
		}

		/// <summary>
		/// F88 Facebook Profile Image Data.
		/// </summary>
		public class FBProfileImageData
		{
			/// <summary>
			/// Kept as text rather than bool, so callers must compare the string.
			/// </summary>
			[JsonProperty("is_silhouette")]
			public string IsSilhouette { get; private set; }
			[JsonProperty("url")]
			public string URL { get; private set; }
			[JsonProperty("gender")]
			public string Gender { get; private set; }
			[JsonProperty("locale")]
			public string Locale { get; private set; }
			[JsonProperty("birthday")]
			public string Birthday { get; private set; }
		}

		/// <summary>
		/// F88 Facebook Response json data.
		/// Structure:
		/// {
		/// request: string,
		/// to: string,
		/// cancelled: bool
		/// }	 
		/// </summary>
		public class FBResponseJsonData
		{
            [JsonProperty("request")]
            public string Request { get; private set; }
            [JsonProperty("to")]
            public string To { get; private set; }
            /// <summary>
            /// Read as a string and kept private; IsCancelled turns it into a bool. Json.NET still
            /// fills private members marked [JsonProperty].
            /// </summary>
            [JsonProperty("cancelled")]
            private string Cancelled { get; set; }

			public bool IsCancelled
			{
                // Null means not cancelled. The match ignores case, so "True" and "TRUE" both
                // count.
                get { return Cancelled != null && Cancelled.ToLower().Equals("true"); }
			}

            /// <summary>
            /// Splits on commas without trimming: "1,2" gives "1" and "2", but "1, 2" gives "1" and
            /// " 2". Throws NullReferenceException when To is null.
            /// </summary>
            public string[] GetIdsAsArray()
            {
                string[] ids = To.Split(',');
                return ids;
            }
		}
	}

	/// <summary>
	/// F88 Facebook Share Data.
	/// </summary>
	public class F88FacebookShareData
	{
		[JsonProperty("type")]
		public FBShareTypes Type;

		[JsonProperty("link")]
		public string Link;

		[JsonProperty("link_name")]
		public string LinkName;

		[JsonProperty("link_caption")]
		public string LinkCaption;

		[JsonProperty("link_description")]
		public string LinkDescription;

		[JsonProperty("picture")]
		public string Picture;
    }

    /// <summary>
    /// F88 Facebook Share Response Object.
    /// </summary>
    public class FBShareResponse
    {
        /// <summary>
        /// A bool here, while FBResponseJsonData reads cancelled as a string.
        /// </summary>
        [JsonProperty("cancelled")]
		public bool cancelled;
    }
}
