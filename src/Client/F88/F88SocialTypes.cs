namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Kind of a social zone card. The server's display configuration names the kinds by number
	/// (its "type" field), in this order. NONE (0) also marks a kind not resolved yet.
	/// </summary>
	public enum F88SocialCardType
	{
		NONE = 0,
		FriendGift = 1,
		Invite = 2,
		AcceptedInvite = 3,
		HermitGift = 4,
		SystemGift = 5,
		ExpiredGift = 6,
		ConnectFB = 7
	}

	/// <summary>
	/// Which social zone request a reply answers. The server names it by number (its
	/// "request_type" field), in this order. NONE (0) also marks a type not resolved yet.
	/// </summary>
	public enum F88SocialRequestType
	{
		NONE = 0,
		LOGIN = 1,
		GIFTS_COLLECT = 2,
		GIFTS_SEND = 3,
		GIFTS_SEND_AND_COLLECT = 4,
		SEND_AND_COLLECT_ALL = 5,
		HERMIT_COLLECT = 6,
		SYSTEM_COLLECT = 7,
		INVITES_SEND = 8,
		ACCEPTED_INVITES_COLLECT = 9,
		COLLECT_TAB_SELECTED = 10,
		MIGRATION = 11
	}

	/// <summary>
	/// Kind of a Facebook share post, as the server's "type" field of the share data gives it.
	/// </summary>
	public enum FBShareTypes
	{
		None = 0
	}
}
