/*
 * Models the gifts and invites records, which reuse one entry shape of first name, Facebook id and
 * amount for pending gifts, pending help requests and accepted invites. F88SocialFeatureData holds
 * one gifts record and one invites record together.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    public class F88PendingSocialRequestsData
    {
        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("facebook_id")]
        public string FacebookId { get; set; }
        
        [JsonProperty("amount")]
        public int Amount { get; set; }
    }

	[JsonObject("gifts", MemberSerialization = MemberSerialization.OptIn)]
    public class F88GiftsFeatureData : SGRecordKeyObject
    {
        [JsonProperty("gifts_credits_to_collect")]
        public long TotalGiftsCreditCollected { get; set; }
        
        [JsonProperty("gifts_available_today")]
        public int GiftsAvailable { get; set; }
        
        /// <summary>
        /// Arrays of id strings; each is null when its key is absent.
        /// </summary>
        [JsonProperty("already_gifted_ids")]
        public string[] AlreadyGiftedFriends { get; set; }

        [JsonProperty("already_asked_for_help_ids")]
        public string[] AlreadyAskedForHelpFriends { get; set; }
        
        [JsonProperty("pending")]
        public F88PendingSocialRequestsData[] PendingGiftsListData { get; set; }
        
        [JsonProperty("pending_asked_for_help")]
        public F88PendingSocialRequestsData[] PendingAskedForHelpListData { get; set; }
    }
    
    [JsonObject("invite", MemberSerialization = MemberSerialization.OptIn)]
    public class F88InvitesFeatureData : SGRecordKeyObject
    {
        /// <summary>
        /// The property keeps the lowercase name of its key.
        /// </summary>
        [JsonProperty("invite_reward")]
        public long invite_reward { get; set; }        
        
        [JsonProperty("accepted_invites")]
        public F88PendingSocialRequestsData[] AlreadyInvitedFriendsList { get; set; }
    }
    
    /// <summary>
    /// Carries no JSON attributes and is not a record type; its two members are set directly.
    /// </summary>
    public class F88SocialFeatureData
    {
        public F88GiftsFeatureData GiftFeatureData { get; set; }
        public F88InvitesFeatureData InvitesFeatureData { get; set; }
    }
}
