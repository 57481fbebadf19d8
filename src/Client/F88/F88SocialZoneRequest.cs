/*
 * Static helpers for the social zone's gift, invite and collect calls. Each builds a fresh
 * request, picks one endpoint constant, fills only the fields that endpoint needs and broadcasts
 * the request through the client instead of sending it directly; the other fields stay null.
 */
using Newtonsoft.Json;
#pragma warning disable 219


namespace RENNOTIA.Client.F88
{
    public class F88SocialZoneRequest : F88ServerRequest
    {
        /// <summary>
        /// Joins ID arrays in the params overloads, so ("a", "b", "c") becomes "a,b,c" and an empty
        /// array becomes an empty string.
        /// </summary>
        public const string COMMA_SEPARATOR = ",";

        public const string ENDPOINT_GIFTS_COLLECT = "/social/gift/collect/{player_id}/{gift_index}";
        public const string ENDPOINT_GIFTS_SEND = "/social/gift/send/{player_id}";
        public const string ENDPOINT_GIFTS_SEND_AND_COLLECT = "/social/gift/send_and_collect/{player_id}/{gift_index}/{gifted}";
        public const string ENDPOINT_SEND_AND_COLLECT_ALL = "/social/send_and_collect_all/{player_id}";

        public const string ENDPOINT_QUEST_COLLECT = "/social/hermit/collect/{player_id}/{gift_index}";
        public const string ENDPOINT_SYSTEM_COLLECT = "/social/system/collect/{player_id}/{gift_index}";

        public const string ENDPOINT_INVITES_SEND = "/social/invite/send/{player_id}";
        public const string ENDPOINT_ACCEPTED_INVITES_COLLECT = "/social/invite/collect/{player_id}";

        public const string ENDPOINT_COLLECT_TAB_SELECTED = "/social/tab/collect/{player_id}";

        /// <summary>
        /// The fields have private setters, so requests are filled in only through the static
        /// methods below.
        /// </summary>
        public F88SocialZoneRequest()
        {}

        /// <summary>
        /// Holds the recipients, serialized as "gifted"; SendAndCollectAll also puts its joined
        /// friend IDs here.
        /// </summary>
        [JsonProperty("gifted")]
        public string TargetIDs { get; private set; }

        /// <summary>
        /// Serialized as "gift_index", matching that placeholder in the collect endpoints.
        /// </summary>
        [JsonProperty("gift_index")]
        public string GiftID { get; private set; }

        /// <summary>
        /// Serialized as "invites"; CollectAcceptedInvites stores its joined gift IDs here too.
        /// </summary>
        [JsonProperty("invites")]
        public string FriendIDs { get; private set; }

        public static void CollectFriendGift(string giftID)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_GIFTS_COLLECT;
            request.GiftID = giftID;

            // Nothing in this method waits for a response.
            F88Client.Instance.Broadcast(request);
        }

        public static void SendGiftToPlayer(string friendID)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_GIFTS_SEND;
            request.TargetIDs = friendID;

            F88Client.Instance.Broadcast(request);
        }

        /// <summary>
        /// Both IDs go into one request, so the gift is sent and collected in a single call.
        /// </summary>
        public static void SendAndCollectGift(string giftID, string friendID)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_GIFTS_SEND_AND_COLLECT;
            request.GiftID = giftID;
            request.TargetIDs = friendID;

            F88Client.Instance.Broadcast(request);
        }

        public static void SendAndCollectAll(params string[] facebookIDs)
        {
            // A single string argument binds to the string overload below, not to this one, so
            // only arrays or several arguments go through the join.
            SendAndCollectAll(string.Join(COMMA_SEPARATOR, facebookIDs));
        }

        public static void SendAndCollectAll(string friendIDs)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_SEND_AND_COLLECT_ALL;
            request.TargetIDs = friendIDs;

            F88Client.Instance.Broadcast(request);
        }

        public static void CollectQuestGift(string giftID)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_QUEST_COLLECT;
            request.GiftID = giftID;
            
            F88Client.Instance.Broadcast(request);
        }

        public static void CollectSystemGift(string giftID)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_SYSTEM_COLLECT;
            request.GiftID = giftID;

            F88Client.Instance.Broadcast(request);
        }

        public static void SendInviteToFriends(params string[] facebookIDs)
        {
            SendInviteToFriends(string.Join(COMMA_SEPARATOR, facebookIDs));
        }

        public static void SendInviteToFriends(string facebookIDs)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_INVITES_SEND;
            request.FriendIDs = facebookIDs;

            F88Client.Instance.Broadcast(request);
        }

        public static void CollectAcceptedInvites(params string[] giftIDs)
        {
            CollectAcceptedInvites(string.Join(COMMA_SEPARATOR, giftIDs));
        }

        public static void CollectAcceptedInvites(string giftIDs)
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_ACCEPTED_INVITES_COLLECT;
            request.FriendIDs = giftIDs;

            F88Client.Instance.Broadcast(request);
        }

        /// <summary>
        /// Sets no gift, target or friend field; only the base player ID and session token are
        /// sent.
        /// </summary>
        public static void ClaimCollectTab()
        {
            F88SocialZoneRequest request = new F88SocialZoneRequest();
            request.EndPoint = ENDPOINT_COLLECT_TAB_SELECTED;

            F88Client.Instance.Broadcast(request);
        }
    }
}
