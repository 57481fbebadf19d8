/*
 * Declares the social-zone data the server sends: gift lists, invite bonuses, excluded friend IDs
 * and collected IDs. It also carries display settings whose numeric type fields convert to enums
 * on demand. The feature object is opt-in, so Json.NET maps only its attributed members and never
 * touches the cached enum fields. Each getter converts its integer field once and keeps the
 * result.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	[Serializable]
	public class F88SocialDisplayConfiguration
	{
		[JsonProperty ("type")]
		public int TypeIndex;

		[JsonProperty ("amount")]
		public int amount;

		private F88SocialCardType m_Type = F88SocialCardType.NONE;

		/// <summary>
		/// NONE marks "not yet converted". After the first non-NONE result, later changes to
		/// TypeIndex are ignored. An index that maps to NONE is converted again on every call.
		/// Enum.ToObject does not check range, so an index with no named member gives an unnamed
		/// enum value.
		/// </summary>
		public F88SocialCardType GetCardType() {
			if (m_Type == F88SocialCardType.NONE) {
				m_Type = (F88SocialCardType)Enum.ToObject (typeof(F88SocialCardType), TypeIndex);
			}
			return m_Type;
		}
	}

	[Serializable]
	public class F88SocialGift
	{
		/// <summary>
		/// Has no attribute and the class is not opt-in, so Json.NET maps it under its own member
		/// name.
		/// </summary>
		public int GiftID;

		[JsonProperty ("collected")]
		public bool Collected;

		[JsonProperty ("friend_id")]
		public long SenderFBID;

		[JsonProperty ("created_at")]
		public string CreatedAt;
	}

	[JsonObject ("social_zone", MemberSerialization = MemberSerialization.OptIn)]
	public class F88SocialZoneFeatureData : SGRecordKeyObject
	{
		private F88SocialRequestType m_RequestType = F88SocialRequestType.NONE;

		/// <summary>
		/// Uses the same convert-once caching as GetCardType, so after the first non-NONE result,
		/// later changes to RequestTypeIndex are not seen.
		/// </summary>
		public F88SocialRequestType GetRequestType() {
			if (m_RequestType == F88SocialRequestType.NONE) {
				m_RequestType = (F88SocialRequestType)Enum.ToObject (typeof(F88SocialRequestType), RequestTypeIndex);
			}
			return m_RequestType;
		}

		[JsonProperty ("error")]
		public string Error;

		[JsonProperty ("request_type")]
		public int RequestTypeIndex;

		[JsonProperty ("display_configuration")]
		public F88SocialDisplayConfiguration[] DisplayConfigurationArray;

		[JsonProperty ("accepted_invites_bonus")]
		public long AcceptedInvitesBonusAmount;

		[JsonProperty ("expired_gifts")]
		public F88SocialGift[] ExpiredGifts;

		[JsonProperty ("remaining_gift_collects")]
		public int RemainingEligibleGifts;

		[JsonProperty ("gifts")]
		public F88SocialGift[] FriendGifts;

		[JsonProperty ("accepted_invitations")]
		public F88SocialGift[] AcceptedInvites;
                
		[JsonProperty ("hermit_gifts")]
		public F88SocialGift[] QuestGifts;

		[JsonProperty ("system_gifts")]
		public F88SocialGift[] SystemGifts;

		/// <summary>
		/// Friend IDs to leave out of gifting are longs, while the invite exclusions below are
		/// strings.
		/// </summary>
		[JsonProperty ("excluded_gift_ids")]
		public List<long> ExcludedFriendsToGift;

		[JsonProperty ("excluded_invite_ids")]
		public List<string> ExcludedFriendsToInvite;

		[JsonProperty ("credits_collected")]
		public long CreditsCollected;

		/// <summary>
		/// This field and the other collected arrays list the IDs the server marked collected in
		/// this reply.
		/// </summary>
		[JsonProperty ("collected_gifts")]
		public int[] CollectedFriendGifts;

		[JsonProperty ("collected_accepted_invitations")]
		public int[] CollectedAcceptedInvitations;

		[JsonProperty ("collected_hermit_gifts")]
		public int[] CollectedQuestGifts;
	}
}
