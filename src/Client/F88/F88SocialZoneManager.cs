namespace RENNOTIA.Client.F88
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using RENNOTIA.Client.F88.Managers;
    using RENNOTIA.Client.F88.Utils;
    using RENNOTIA.Shared.Analytics;
    using UnityEngine;

    /// <summary>
    /// Manager that handles everything related to the new Social Zone and
    /// will be the intermediary between de old Facebook Manager and the new social systems.
    /// </summary>
    public class F88SocialZoneManager : BaseManager
    {
        public class F88Event_CollectTabCardUpdate
        {
            public List<F88SocialCardData> CardData;
        }

        public class F88Event_EligibleGiftUpdate
        {
            public int Amount;
        }

        public class F88Event_ProcessingCard
        {
            public bool IsProcessing;
        }

        public class F88Event_CardHideFinished
        { 
        }

        public class AnalyticsCounters
        {
            public float PopupEnterTime;
            public int InvitesSent;
            public int GiftsCollected;
            public int HermitGiftCollected;
            public int GiftsSent;
            public int InviteAcceptedCollected;
        }

        public class AnalyticsGiftsCounter
        {
            public int NumberOfGifts;
            public int NumberOfHermitGifts;
            public int NumberOfAcceptedInvites;
            public int NumberOfExpiredGifts;
        }
        
        public const string ASSET_NAME = "SocialZoneManager";
        
        public const string QUEST_CARD_PLAYER_NAME = "Hermit";
        public const string SYSTEM_CARD_PLAYER_NAME = "Dragon";
        public const string UPDATE_TO_FACEBOOK = "socialzone";

        public List<F88SocialCardData> CurrentSocialCardData { get; private set; }
        public int RemainingEligibleGifts { get; private set; }
        public long BonusForAcceptedInvites { get; private set; }
        public int AvailableFriendGiftAmount { get; private set; }
        public int AvailableHermitGiftAmount { get; private set; }
        public int AvailableSystemGiftAmount { get; private set; }
        public int AvailableAcceptedInviteAmount { get; private set; }
        public bool ShouldShowGiftIndicator { get; private set; }
        public const int MAX_RANDOM_INVITE_INDEX = 10;
        public const int FRIENDS_PERMISSIONS_DISABLED_GIFT_COUNT = 0;

        public const string EVENT_BUTTON_NAME_CONNECT_FB     = "connect_to_fb";
        public const string EVENT_BUTTON_NAME_INVITE         = "invite";
        public const string EVENT_BUTTON_NAME_COLLECT_FRIEND = "collect_friend";
        public const string EVENT_BUTTON_NAME_COLLECT_HERMIT = "collect_hermit";
        public const string EVENT_BUTTON_NAME_COLLECT_DRAGON_GIFT = "collect_dragongift";
        public const string EVENT_BUTTON_NAME_COLLECT_ALL    = "collect_send_all";
        public const string EVENT_BUTTON_NAME_EXIT           = "exit";

        public const string EVENT_FB_CONNECT_INCENTIVE_AMOUNT    = "incentive_amount";
        public const string EVENT_FB_CONNECT_INCENTIVE_AMOUNT_PRESENTED = "incentive_val_presented";
        
        private const string SOCIAL_ZONE_POPUP_IMPRESSION_KEY     = "SocialZoneImpressionKey";
        private const string FACEBOOK_INCENTIVE_BUTTON_TEXT      = "connect";
        private const string EVENT_SOCIAL_ZONE_BASE_ACTION       = "SocialZoneBaseAction";
        private const string EVENT_SOCIAL_ZONE_GIFTS_COLLECTED   = "SocialZoneGiftsCollected";
        private const string EVENT_SOCIAL_ZONE_GIFTS_SENT        = "SocialZoneGiftsSent";
        private const string EVENT_SOCIAL_ZONE_INVITES_SENT      = "SocialZoneInvitesSent";
        private const string EVENT_SOCIAL_ZONE_INVITES_COLLECTED = "SocialZoneInvitesCollected";
        private const string EVENT_SOCIAL_ZONE_CLICK             = "SocialZoneClick";
        private const string EVENT_SOCIAL_ZONE_COIN_SOURCE       = "SocialZoneCoinSource";

        private const string EVENT_PROPERTY_EXTRA_PATH_FIELD     = "extra_path_field";
        private const string EVENT_PROPERTY_BASE_PATH_FIELD      = "base_path_field";
        private const string PROPERTY_SOCIAL_ZONE_ELEMENT        = "social_zone_element";
        private const string EVENT_PROPERTY_GIFT_COLLECTED_COUNT = "gifts_collected_count";
        private const int EVENT_SINGLE_COUNT = 1;
        private const string EVENT_PROPERTY_VALUE = "value";
        private const string EVENT_PROPERTY_METHOD = "method";
        private const string FORMAT_EVENT_PROPERTY_INVITES_COUNT = "{0}_invites";

        private const string EVENT_BASE_PATH_FIELD_GIFTS_SENT       = "gifts_sent";
        private const string EVENT_BASE_PATH_FIELD_GIFTS_COLLECTED  = "gifts_collected";
        private const string EVENT_BASE_PATH_FIELD_INVITES_SENT     = "invites_sent";
        private const string EVENT_BASE_PATH_FIELD_INVITES_COLLECTED = "invites_collected";

        public const string EVENT_METHOD_DAILY_BONUS        = "daily_bonus";
        public const string EVENT_METHOD_INVITE_BUTTON      = "social_zone_invite_button";
        public const string EVENT_METHOD_TICKET             = "social_zone_ticket";
        public const string EVENT_METHOD_COLLECT_ALL        = "social_zone_Collect_all";
        public const string EVENT_METHOD_PATH_FRIEND_ICON   = "path_friend_icon";
        
        public long LastRequestWonAmount { get; private set; }

        public AnalyticsCounters CurrentAnalyticCounters { get; private set; }
        public AnalyticsGiftsCounter CurrentGiftCounters { get; set; }
        
        private F88SocialDisplayConfiguration[] m_CurrentDisplayConfiguration;
        private F88SocialGift[] m_ExpiredGifts = new F88SocialGift[0];
        private F88SocialGift[] m_FriendGifts = new F88SocialGift[0];
        private F88SocialGift[] m_QuestGifts = new F88SocialGift[0];
        private F88SocialGift[] m_SystemGifts = new F88SocialGift[0];
        private F88SocialGift[] m_AcceptedInvites = new F88SocialGift[0];

        private List<long> m_ExcludedFriendsToGift = new List<long>();
        private List<string> m_ExcludedFriendsToInvite = new List<string>();

        private F88SocialCardData m_LastProcessedCard  = null;
        private UnityEngine.Events.UnityAction<long> m_CollectAllAction = null;
        private UnityEngine.Events.UnityAction m_InviteCompleteAction = null;
        private bool m_DontAddExpiredGifts = false;
        private bool m_SendListUpdate;
        private bool m_AlreadyShownGiftIndicator = false;

        private string _currentActionMethod = "none";
        private string m_GiftedAllFriendIDs;
        private List<string> m_CollectedStrings;
        private List<string> m_InvitedFriendsList = new List<string>();
        private string m_SentInviteOrigin;
        
        /// <summary>
        /// F88SocialZoneManager object constructor.
        /// </summary>
        public F88SocialZoneManager() : base()
        {
            // The instance registers itself on the client, so the last one constructed is the one
            // reached through Client.SocialZone.
            Client.SocialZone = this;

            ((ISGBroadcaster)Client).Add<F88SocialZoneFeatureData>(HandleFeatureDataEvent, 0u);
            ((ISGBroadcaster)Client).Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
            ((ISGBroadcaster)Client).Add<F88FacebookMergeEvent>(HandleMergeEvent, uint.MaxValue);

            ResetAnalyticsCounters();
        }
        
        /// <summary>
        /// Gets the current card data to be displayed in the collect tab.
        /// </summary>
        /// <returns>An array with the data for all the cards to be displayed.</returns>
        public F88SocialCardData[] GetCollectTabCardData()
        { 
            // Always returns an empty array; the displayed cards are in CurrentSocialCardData and
            // the card update event.
            return new F88SocialCardData[0];
        }

        /// <summary>
        /// Executes the social action associated to the card.
        /// </summary>
        /// <param name="card">Card with data to execute the social action.</param>
        public void ProcessCardAction(F88SocialCardData card)
        {
            // Card taps always tag their analytics with the ticket method, overwriting whatever
            // method an earlier action set.
            _currentActionMethod = EVENT_METHOD_TICKET;

            switch (card.Type)
            {
                case F88SocialCardType.FriendGift:
                    var eventCountExtraData1 = new Dictionary<string, object>();
                    eventCountExtraData1.Add(EVENT_PROPERTY_GIFT_COLLECTED_COUNT, EVENT_SINGLE_COUNT);
                     
                    BroadcastButtonClickAnalyticEvent(EVENT_BUTTON_NAME_COLLECT_FRIEND, eventCountExtraData1);
                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData1 = new Dictionary<string, object>(); 
                        eventExtraData1.Add("element_count", 1);
                        // Clicks record "_" as the amount, since the coins are not known until the
                        // server replies.
                        eventExtraData1.Add("element_amount", "_"); 
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneClickGift, eventExtraData1);
                    }
                    
                    SendAndCollectGift(card);
                    break;
                case F88SocialCardType.HermitGift:
                    var eventCountExtraData2 = new Dictionary<string, object>();
                    eventCountExtraData2.Add(EVENT_PROPERTY_GIFT_COLLECTED_COUNT, EVENT_SINGLE_COUNT);
                     
                    BroadcastButtonClickAnalyticEvent(EVENT_BUTTON_NAME_COLLECT_HERMIT, eventCountExtraData2);
                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData2  = new Dictionary<string, object>();
                        eventExtraData2.Add("element_count", 1);
                        eventExtraData2.Add("element_amount", "_"); 
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneClickHermitGift, eventExtraData2);
                    }
                    
                    CollectQuestGift(card);
                    break;
                case F88SocialCardType.SystemGift:
                    var eventCountExtraData3 = new Dictionary<string, object>();
                    eventCountExtraData3.Add(EVENT_PROPERTY_GIFT_COLLECTED_COUNT, EVENT_SINGLE_COUNT);
                     
                    BroadcastButtonClickAnalyticEvent(EVENT_BUTTON_NAME_COLLECT_DRAGON_GIFT, eventCountExtraData3);
                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData3  = new Dictionary<string, object>();
                        eventExtraData3.Add("element_count", 1);
                        eventExtraData3.Add("element_amount", "_");
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneClickDragonGift, eventExtraData3);
                    }
                    
                    CollectSystemGift(card);
                    break;
                case F88SocialCardType.ExpiredGift:
                    // Expired gift cards have no action.
                    break;
                case F88SocialCardType.ConnectFB:
                    var eventExtraData4  = new Dictionary<string, object>();
                    if (Client.Facebook.HasIncentiveBonusData())
                    {
					    eventExtraData4.Add(EVENT_FB_CONNECT_INCENTIVE_AMOUNT, Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
                        eventExtraData4.Add(EVENT_FB_CONNECT_INCENTIVE_AMOUNT_PRESENTED, Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
					}

                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var redshiftEventExtraData  = new Dictionary<string, object>(); 
                        redshiftEventExtraData.Add("element_count", 1);
                        // Unlike the guarded block above, this reads IncentiveData without
                        // checking HasIncentiveBonusData.
                        redshiftEventExtraData.Add("element_amount", Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneClickFBConnect, redshiftEventExtraData);
                    }
                    BroadcastButtonClickAnalyticEvent(EVENT_BUTTON_NAME_CONNECT_FB, eventExtraData4);
                    Client.FacebookManager.SendButtonClickAnalytics("social_zone", 
                                                                    FACEBOOK_INCENTIVE_BUTTON_TEXT, 
                                                                    SOCIAL_ZONE_POPUP_IMPRESSION_KEY);
                    Client.FacebookManager.UpgradeToFacebook(UPDATE_TO_FACEBOOK);
                    break;
                case F88SocialCardType.AcceptedInvite:
                    // Accepted invites send no click analytics here; they are logged when the
                    // reply arrives.
                    CollectInviteBonus(card);
                    break;
                case F88SocialCardType.Invite:
                    BroadcastButtonClickAnalyticEvent(EVENT_BUTTON_NAME_INVITE);
                    SendInvite(card);
                    break;
            }
        }

        /// <summary>
        /// Sends a gift to user's friend on facebook and triggers the send gift request to the backend.
        /// </summary>
        /// <param name="card">Card with the data to process.</param>
        public void SendAndCollectGift(F88SocialCardData card)
        {
            // Save the card to send the update when we get the response.
            m_LastProcessedCard = card;
            
            // Check if we already sent gifts to this friend
            if( IsPlayerExceludedFromGift(long.Parse(card.PlayerID)) == true )
            {
                F88SocialZoneRequest.CollectFriendGift(card.CardID);
                return;
            }

			Client.FacebookManager.SendFacebookGift(
				new List<F88BasePlayer>{ card.Player },
				delegate(string[] ids) {
					// The backend request is sent only after Facebook reports success; cancelling
					// the dialog leaves m_LastProcessedCard set until the next reply clears it.
					F88SocialZoneRequest.SendAndCollectGift(card.CardID, card.PlayerID);
					Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = true });
				},
				delegate() {
				});
		}

        /// <summary>
        /// Sends a gift to user's friend on facebook and triggers the send gift request to the backend.
        /// </summary>
        /// <param name="eventMethod">Action that triggered the send, for analytics</param>
        /// <param name="card">Card with the data to process.</param>
        /// <param name="onFBComplete">Callback for when invocation is complete/</param>
        public void SendGift(string eventMethod, F88SocialCardData card, UnityEngine.Events.UnityAction onFBComplete = null)
        {
            // The method is kept for every analytics event sent until another action replaces it,
            // including events from later server replies.
            _currentActionMethod = eventMethod;

            // Save the card to send the update when we get the response.
            m_LastProcessedCard = card;

		    Client.FacebookManager.SendFacebookGift(
				new List<F88BasePlayer>{ card.Player },
				delegate(string[] ids) {
					// As with single gifts, the backend hears of the send only after Facebook
					// succeeds; the dialog's failure callback does nothing.
					F88SocialZoneRequest.SendGiftToPlayer(card.PlayerID);

                    if(onFBComplete != null)
                    {
                        onFBComplete();
                    }
				},
				delegate() {
				});
		}

        /// <summary>
        /// Sends general gift to all user's friends on facebook and triggers the send gift request to the backend.
        /// </summary>
        /// <param name="eventMethod">Action that triggered the send, for analytics</param>
        /// <param name="card">Card with the data to process.</param>
        /// <param name="onFBComplete">Callback for when invocation is complete/</param>
        /// <param name="onFBFail">Callback for outright but non-exceptional failed send, not currently used.</param>
        public void SendGiftToAllFriends(string eventMethod, F88SocialCardData card, UnityEngine.Events.UnityAction onFBComplete = null, UnityEngine.Events.UnityAction onFBFail = null)
        {
            _currentActionMethod = eventMethod;

            // Save the card to send the update when we get the response.
            m_LastProcessedCard = card;

            // Get ids of all playing friends
            var friendObjectList = new List<F88BasePlayer>();
            var friendIDList     = new List<string>();
            GetEligibleFBFriends(ref friendObjectList);
            foreach(var friendObject in friendObjectList)
            {
                friendIDList.Add(friendObject.FacebookId);
            }
            // The card's PlayerID is overwritten with a comma-joined list of all eligible friend
            // IDs, and that string is sent to the backend as one player ID value. Example: friends
            // 11 and 22 give "11,22".
            card.PlayerID = string.Join(",", friendIDList.ToArray()); 

		    Client.FacebookManager.SendFacebookGift(
				friendObjectList,
				delegate(string[] ids) {
					F88SocialZoneRequest.SendGiftToPlayer(card.PlayerID);

                    if(onFBComplete != null)
                    {
                        onFBComplete();
                    }
				},
                onFBFail);
		}

	    /// <summary>
	    /// Sends an invite to the players facebook friends and triggers the send gift request to the backend.
	    /// </summary>
	    /// <param name="card">Card with the data to process.</param>
	    public void SendInvite(F88SocialCardData card)
	    {
		    m_LastProcessedCard = card;
		    // The origin is set to "collect" when sending from a card and to the invite button
		    // name from InviteFriends.
		    m_SentInviteOrigin = "collect";
		    Client.FacebookManager.SendFacebookInvite(sendInvitedFriendsToServer, delegate 
		    {
            // Do nothing
        });
    }

        /// <summary>
        /// Opens the facebook invite window so the user can invite facebook friends.
        /// </summary>
        /// <param name="eventMethod">Action that triggered the send, for analytics</param>
        /// <param name="onComplete">Callback for when invocation is complete/</param>
        public void InviteFriends(string eventMethod, UnityEngine.Events.UnityAction onComplete)
        {
            _currentActionMethod = eventMethod;

            // Invoked when the INVITES_SEND reply arrives, then cleared.
            m_InviteCompleteAction  = onComplete;
            m_SentInviteOrigin      = EVENT_BUTTON_NAME_INVITE;
            Client.FacebookManager.SendFacebookInvite(sendInvitedFriendsToServer, delegate 
            {
                // Do nothing
            });
        }

        /// <summary>
        /// Send request to the backend to collect all the bonus coins obtained from the invites accepted to the user.
        /// </summary>
        /// <param name="card">Data of the card to be processed.</param>
        public void CollectInviteBonus(F88SocialCardData card)
        {
            // Save the card to send the update when we get the response.
            m_LastProcessedCard = card;

            F88SocialZoneRequest.CollectAcceptedInvites(card.CardID);
	        Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = true });
        }

        /// <summary>
        /// Send request to the backend to collect the gift from quests.
        /// </summary>
        /// <param name="card">Data of the card to be processed.</param>
        public void CollectQuestGift(F88SocialCardData card)
        {
            // Save the card to send the update when we get the response.
            m_LastProcessedCard = card;

            F88SocialZoneRequest.CollectQuestGift(card.CardID);
	        Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = true });
        }

        /// <summary>
        /// Send request to the backend to collect the system gift.
        /// </summary>
        /// <param name="card">Data of the card to be processed.</param>
        public void CollectSystemGift(F88SocialCardData card)
        {
            // Save the card to send the update when we get the response.
            m_LastProcessedCard = card;

            F88SocialZoneRequest.CollectSystemGift(card.CardID);
	        Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = true });
        }

        /// <summary>
        /// Processes all the gift and invite cards at the same time by sending the gifts to facebook friends
        /// and triggering the required request.
        /// </summary>
        /// <param name="eventMethod">Action that triggered the send, for analytics</param>
        /// <param name="cards">Array of cards with the data to process.</param>
        /// <param name="onComplete">Callback for OnComplete.</param>
        /// <param name="onFail">Callback for a failed send.</param>
        public void CollectAllCards(string eventMethod, F88SocialCardData[] cards, UnityEngine.Events.UnityAction<long> onComplete, UnityEngine.Events.UnityAction onFail = null)
        {
            _currentActionMethod = eventMethod;

            var friendObjectList           = new List<F88BasePlayer>();
            var friendIDList              = new List<string>();
            m_CollectedStrings = new List<string>();

            // Invoked with the credits collected when the SEND_AND_COLLECT_ALL reply arrives;
            // cleared by any reply or error before then.
            m_CollectAllAction = onComplete;

		    foreach (var _card in cards)
            {
                if (_card.Type == F88SocialCardType.HermitGift)
                {
                    // Only hermit gift should be collected.
                    m_CollectedStrings.Add("hermit");
                }
                else if (_card.Type == F88SocialCardType.FriendGift)
                {
					long player_id;
					// Friend gift cards whose player ID is not a number are skipped and not
					// counted in the analytics total.
					if( !long.TryParse(_card.PlayerID, out player_id) )
						continue;

                    // Prevent sending gifts twice to the same friend and
                    // stop processing if we already sent gifts this session to him.
                    if( m_CollectedStrings.Contains(_card.PlayerID) == true ) 
                        continue;

                    // The player ID is recorded before the exclusion check, so friends already
                    // gifted in an earlier session still count as collected for the analytics
                    // count below.
                    m_CollectedStrings.Add(_card.PlayerID);

                    // Skip for this user if we've sent in a previous session and gift disabled
                    if( IsPlayerExceludedFromGift(player_id) == true )
                       continue;

                    friendObjectList.Add(_card.Player);
                }
            }

            // Playing friends not excluded are appended after the friends taken from the cards,
            // stopping once the list has 50 entries. A friend from a card can appear twice because
            // this step does not check the list for duplicates.
            GetEligibleFBFriends(ref friendObjectList);
            foreach(var friendObject in friendObjectList)
            {
                friendIDList.Add(friendObject.FacebookId);
            }
            m_GiftedAllFriendIDs = string.Join(",", friendIDList.ToArray()); 

            // The Facebook dialog opens only when at least one friend is to be gifted; its success
            // callback then sends the collect-all request with the returned IDs.
            if(friendIDList.Count > 0)
            {
                Client.FacebookManager.SendFacebookGift(friendObjectList, F88SocialZoneRequest.SendAndCollectAll, onFail);
            }
            else
            {
                // Always send this message, even if it's an empty list,
                // so the collect request still reaches the backend.
                F88SocialZoneRequest.SendAndCollectAll(friendIDList.ToArray());
            }

                
            var eventCountExtraData = new Dictionary<string, object>();
            // The count is the number of distinct friend IDs plus one per hermit card, not the
            // number of gifts sent.
            eventCountExtraData.Add(EVENT_PROPERTY_GIFT_COLLECTED_COUNT, m_CollectedStrings.Count);

            BroadcastButtonClickAnalyticEvent(EVENT_BUTTON_NAME_COLLECT_ALL, eventCountExtraData);
		}

        /// <summary>
        /// Get all eligible facebook for gifting, copying from facebook friendlist
        /// and taking eligibility list  into account
        /// </summary>
        /// <param name="friendList">List of friends we can gift to</param>
        public void GetEligibleFBFriends(ref List<F88BasePlayer> friendList)
        {
            foreach (var friend in Client.Facebook.PlayingFriendList.Values)
            {
                // Friends already gifted, per the server's exclusion list, are left out.
                if (IsPlayerExceludedFromGift(Int64.Parse(friend.FacebookId)) == true)
                    continue;

                friendList.Add(friend);

                // At most 50 entries are returned, counting any the caller already put in the
                // list. Friend IDs are parsed as long, so a non-numeric Facebook ID throws here.
                if (friendList.Count >= 50) break;
            }
        }

        /// <summary>
        /// Check if user has friends gifts available.
        /// </summary>
        /// <returns>True if player has gifts, otherwise False</returns>
        public bool HasFriendsGifts()
        {
            // CurrentGiftCounters has no initial value in this class; these checks throw until
            // ResetCurrentGiftsCounter or a caller sets it.
            return CurrentGiftCounters.NumberOfGifts > 0;
        }

        /// <summary>
        /// Check if user has Hermit gifts available.
        /// </summary>
        /// <returns>True if player has Hermit gifts, otherwise False</returns>
        public bool HasHermitGifts()
        {
            return CurrentGiftCounters.NumberOfHermitGifts > 0;
        }

        /// <summary>
        /// Check if user has invites waiting to be collected.
        /// </summary>
        /// <returns>True if player has invites, otherwise False</returns>
        public bool HasInvitesWaiting()
        {
            return CurrentGiftCounters.NumberOfAcceptedInvites > 0;
        }

        /// <summary>
        /// Check if user has gifts from previous months.
        /// </summary>
        /// <returns>True if player has old gifts, otherwise False</returns>
        public bool HasExpiredGifts()
        {
            return CurrentGiftCounters.NumberOfExpiredGifts > 0;
        }

        public void ResetCurrentGiftsCounter()
        {
            CurrentGiftCounters = new AnalyticsGiftsCounter();
        }

        #region Local_callbacks

        /// <summary>
        /// Sends the list of IDs to the backend to count and process the invites.
        /// </summary>
        /// <param name="friendsInvited">Input comes from Facebook Manager.</param>
        private void sendInvitedFriendsToServer(string[] friendsInvited)
        { 
            // Friends already invited, per the server's list, are removed before sending. The list
            // may end up empty and is still sent.
            List<string> toBeInvited = new List<string>();
            
            // only add them if they are not in the invited list.
            foreach (var friendID in friendsInvited)
            {
                if (!IsPlayerExcludedFromInvite(friendID))
                    toBeInvited.Add(friendID);                
            }
                
            // Convert to array to maintain backwards compatibility with server
            string[] invitedFriendsArray = toBeInvited.ToArray();
            F88SocialZoneRequest.SendInviteToFriends(invitedFriendsArray);
        }

        /// <summary>
        /// Check if user is part of list of friends who should be excluded from invite
        /// </summary>
        /// <param name="playerID">Player to be tested</param>
        /// <returns>True player in exclusion list, false if not</returns>
        public bool IsPlayerExcludedFromInvite(string playerID)
        { 
            return m_ExcludedFriendsToInvite.Contains(playerID);
        }

        /// <summary>
        /// Check if user is part of list of friends who should be excluded from receiving gifts
        /// </summary>
        /// <param name="playerID">Player to be tested</param>
        /// <returns>True player in exclusion list, false if not</returns>
        public bool IsPlayerExceludedFromGift(long playerID)
        { 
            // A null list is treated as "nobody excluded"; LOGIN and other replies assign the
            // server's list here directly, which could be null.
            if (m_ExcludedFriendsToGift == null) return false;

            return m_ExcludedFriendsToGift.Contains(playerID);
        }

        /// <summary>
        /// Calculate the number of items to show in gift indicator
        /// </summary>
        /// <returns>The count of number of gifts left, but friendsgifts are limted if no permission
        /// instead of awarding gift to all available person</returns>
        public int GetGiftValueIndicator()
        {
            Client.Facebook.PrintHasFriendsPermissionToLog();

            if (Client.Facebook.HasFriendsPermission())
            {
                    // Friend gifts count only up to the number the server still allows collecting,
                    // plus every invite, hermit and system gift. Example: 8 friend gifts with 5
                    // eligible, 1 invite, 2 hermit, 0 system gives 5+1+2+0 = 8.
                    return Mathf.Min(AvailableFriendGiftAmount, RemainingEligibleGifts) +
                        AvailableAcceptedInviteAmount +
                        AvailableHermitGiftAmount +
                        AvailableSystemGiftAmount;
            }
            else
            {
                    // Without friends permission the friend term is Min(0, remaining), which is 0
                    // unless remaining is negative, so only invite, hermit and system gifts count.
                    return Mathf.Min(FRIENDS_PERMISSIONS_DISABLED_GIFT_COUNT, RemainingEligibleGifts) +
                        AvailableAcceptedInviteAmount +
                        AvailableHermitGiftAmount +
                        AvailableSystemGiftAmount;
            }
        }

        /// <summary>
        /// Set previous gifts as seen.
        /// </summary>
        public void SetExpiredGiftsAsSeen()
        {
            // The flag keeps expired cards out of every later rebuild until ResetData clears it,
            // not only out of the current list.
            m_DontAddExpiredGifts = true;
            var expiredCards = new List<F88SocialCardData>();
            foreach (var cardData in CurrentSocialCardData)
            {
                if (cardData.Type == F88SocialCardType.ExpiredGift)
                {
                    expiredCards.Add(cardData);
                }
            }

            foreach (var cardData in expiredCards)
            {
                // Cards are removed after the scan, because removing while enumerating the list
                // would throw.
                CurrentSocialCardData.Remove(cardData);
            }

            // The server's COLLECT_TAB_SELECTED reply then empties the stored expired gifts.
            F88SocialZoneRequest.ClaimCollectTab();
        }

        /// <summary>
        /// Reset the values of counter to log in analytics when exiting the popup.
        /// </summary>
        public void ResetAnalyticsCounters()
        {
            CurrentAnalyticCounters                 = new AnalyticsCounters();
            // Time.time is in seconds since the game started; it is recorded so the time spent in
            // the popup can be measured against it.
            CurrentAnalyticCounters.PopupEnterTime  = Time.time;
        }
        #endregion
        /// <summary>
        /// Unregisters the manager from the broadcaster
        /// </summary>
        protected override void OnDispose()
        {
            ((ISGBroadcaster)Client).Remove<F88SocialZoneFeatureData>(HandleFeatureDataEvent);
            ((ISGBroadcaster)Client).Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            ((ISGBroadcaster)Client).Remove<F88FacebookMergeEvent>(HandleMergeEvent);
        }

        /// <summary>
        /// Resets all local gifts, friends etc. 
        /// See ResetData for more details.
        /// </summary>
        public void HandleMergeEvent(F88FacebookMergeEvent data)
        {
            ResetData();
        }

        /// <summary>
        /// Resets all local gifts, friends etc. 
        /// See ResetData for more details.
        /// </summary>
        /// <param name="eventData"></param>
        public void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            ResetData();
        }

        /// <summary>
        /// Resets local gifts, friends etc.
        /// </summary>
        private void ResetData()
        {
            // Clears local gift state on merge and data-clear events. Counters, the display
            // configuration and the current card list are kept until the next server reply
            // rebuilds them.
            m_DontAddExpiredGifts = false;
            m_AlreadyShownGiftIndicator = false;
            m_FriendGifts = new F88SocialGift[0];
            m_QuestGifts = new F88SocialGift[0];
            m_SystemGifts = new F88SocialGift[0];
            m_ExpiredGifts = new F88SocialGift[0];
            m_AcceptedInvites = new F88SocialGift[0];
            m_ExcludedFriendsToGift = new List<long>();
            m_ExcludedFriendsToInvite = new List<string>();
            m_LastProcessedCard = null;
            m_CollectAllAction = null;
        }

        /// <summary>
        /// Handles all the response from the server.
        /// </summary>
        /// <param name="data">The data from the server response.</param>
        public void HandleFeatureDataEvent(F88SocialZoneFeatureData data)
        {            
            // On an error reply, all pending card and callback state is dropped so a later
            // unrelated reply cannot invoke them, and no card update is broadcast.
            if (data.Error != null)
            {
                m_LastProcessedCard = null;
                m_CollectAllAction = null;
                m_InviteCompleteAction = null;
                return;
            }

            // Only a positive amount replaces the last won amount; a reply with zero credits keeps
            // the previous value, so the analytics below may report the amount from an earlier
            // request.
            if (data.CreditsCollected > 0)
            {
                LastRequestWonAmount       = data.CreditsCollected;
            }

            switch (data.GetRequestType())
            {
                case F88SocialRequestType.GIFTS_COLLECT:
                    Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = false });
                    
                    RemainingEligibleGifts = data.RemainingEligibleGifts;

                    m_FriendGifts = SetAndFilterArray(data.FriendGifts);

                    ShouldShowGiftIndicator = false;
                    CurrentAnalyticCounters.GiftsCollected++;
                    
                    // LastRequestWonAmount is in cents; dividing by 100 with integer division
                    // drops the remainder. Example: 12345 becomes 123.
                    SendGiftsCollectedAnalyticsEvent(EVENT_SINGLE_COUNT, LastRequestWonAmount / 100);

                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var redshiftEventData = new Dictionary<string, object>();
                        redshiftEventData.Add("element_count", 1);
                        redshiftEventData.Add("element_amount", LastRequestWonAmount.NoCents());
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsCollected, redshiftEventData);
                    }

                    SendCoinSourceAnalyticsEvent(EVENT_BASE_PATH_FIELD_GIFTS_COLLECTED, EVENT_SINGLE_COUNT, LastRequestWonAmount.NoCents());
                    if(m_LastProcessedCard != null)
                    {
                        m_LastProcessedCard.SafeInvokeClaim(data.CreditsCollected);
                    }
                    
                    break;
                case F88SocialRequestType.LOGIN:
                    m_CurrentDisplayConfiguration = data.DisplayConfigurationArray;
                    // The server sends the invite bonus in cents; integer division stores whole
                    // units. Example: 50099 becomes 500.
                    BonusForAcceptedInvites = data.AcceptedInvitesBonusAmount / 100;
                    RemainingEligibleGifts = data.RemainingEligibleGifts;
                    m_AcceptedInvites = SetAndFilterArray(data.AcceptedInvites);
                    m_QuestGifts = SetAndFilterArray(data.QuestGifts);
                    m_SystemGifts = SetAndFilterArray(data.SystemGifts);
                    m_FriendGifts = SetAndFilterArray(data.FriendGifts);
                    m_ExpiredGifts = data.ExpiredGifts;                    
                    m_ExcludedFriendsToGift = data.ExcludedFriendsToGift;
                    m_ExcludedFriendsToInvite = data.ExcludedFriendsToInvite;
                    break;
                case F88SocialRequestType.GIFTS_SEND:
                    // Gifts sent is derived from growth of the exclusion list: the server returns
                    // the full list of friends already gifted, and the difference from the stored
                    // list is the number newly gifted. Example: 7 stored, 10 returned gives 3
                    // sent. This must run before the stored list is replaced below, or the
                    // difference is always zero.
                    CurrentAnalyticCounters.GiftsSent += (data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count);
                    if (data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count > 0)
                    {
                        SendGiftsSentAnalyticsEvent(data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count);
                        if (Client.AnalyticsService.RedshiftEnabled)
                        { 
                            var eventExtraData = new Dictionary<string, object>();
                            eventExtraData.Add("element_count", data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count);
                            eventExtraData.Add("element_amount", "_");
                            Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsSent, eventExtraData);
                        }
                    }

                    // The stored exclusion list is replaced only after the difference above has
                    // been used for the counters and events.
                    m_ExcludedFriendsToGift = data.ExcludedFriendsToGift;

                    if(m_LastProcessedCard != null)
                    {
                        m_LastProcessedCard.SafeInvokeClaim(data.CreditsCollected);
                    }
                    
                    break;
                case F88SocialRequestType.GIFTS_SEND_AND_COLLECT:
                    Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = false });

                    CurrentAnalyticCounters.GiftsSent++;
                    CurrentAnalyticCounters.GiftsCollected++;
                    SendGiftsSentAnalyticsEvent(EVENT_SINGLE_COUNT);

                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData = new Dictionary<string, object>();
                        eventExtraData.Add("element_count", 1);
                        eventExtraData.Add("element_amount", "_");
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsSent, eventExtraData);
                    }

                    SendGiftsCollectedAnalyticsEvent(EVENT_SINGLE_COUNT, LastRequestWonAmount / 100);
                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData = new Dictionary<string, object>();
                        eventExtraData.Add("element_count", 1);
                        eventExtraData.Add("element_amount", LastRequestWonAmount.NoCents());
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsCollected, eventExtraData);
                    }

                    SendCoinSourceAnalyticsEvent(EVENT_BASE_PATH_FIELD_GIFTS_COLLECTED, EVENT_SINGLE_COUNT, LastRequestWonAmount.NoCents());

                    RemainingEligibleGifts      = data.RemainingEligibleGifts;
                    m_ExcludedFriendsToGift     = data.ExcludedFriendsToGift;
                    m_FriendGifts               = SetAndFilterArray(data.FriendGifts);
                    ShouldShowGiftIndicator     = false;
                    if(m_LastProcessedCard != null)
                    {
                        m_LastProcessedCard.SafeInvokeClaim(data.CreditsCollected);
                    }
                    break;
                case F88SocialRequestType.SEND_AND_COLLECT_ALL:
                    // Same list-growth difference as for single sends; here it feeds both the sent
                    // and the collected counters. The stored list must still be the old one at
                    // this point.
                    CurrentAnalyticCounters.GiftsSent += (data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count);
                    CurrentAnalyticCounters.GiftsCollected += (data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count);

                    if ((data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count) > 0)
                    {
                        SendGiftsSentAnalyticsEvent(data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count);
                        if (Client.AnalyticsService.RedshiftEnabled)
                        { 
                            var eventExtraData = new Dictionary<string, object>();
                            eventExtraData.Add("element_count", data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count);
                            eventExtraData.Add("element_amount", "_");
                            Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsSent, eventExtraData);
                        }
                    }

                    SendGiftsCollectedAnalyticsEvent((data.ExcludedFriendsToGift.Count - m_ExcludedFriendsToGift.Count), LastRequestWonAmount / 100);
                    // Redshift and coin-source events count the gifts the server reports as
                    // collected, friend plus quest, which can differ from the sent difference used
                    // just above.
                    int collectedCount = data.CollectedFriendGifts.Length + data.CollectedQuestGifts.Length;
                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData = new Dictionary<string, object>();
                        eventExtraData.Add("element_count", collectedCount);
                        eventExtraData.Add("element_amount", LastRequestWonAmount.NoCents());
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsCollected, eventExtraData);
                    }

                    SendCoinSourceAnalyticsEvent(EVENT_BASE_PATH_FIELD_GIFTS_COLLECTED, collectedCount, LastRequestWonAmount.NoCents());

                    RemainingEligibleGifts      = data.RemainingEligibleGifts;
                    var newHermitGiftArray      = SetAndFilterArray(data.QuestGifts);
                    // Hermit gifts collected are derived from how much the quest gift array
                    // shrank. Example: 4 before and 1 after adds 3. Growth is ignored so new
                    // arrivals never make the counter negative.
                    if (newHermitGiftArray.Length < m_QuestGifts.Length)
                        CurrentAnalyticCounters.HermitGiftCollected += (m_QuestGifts.Length - newHermitGiftArray.Length);
                    // Replaced only after the shrink above has been measured against the old
                    // array.
                    m_QuestGifts                = newHermitGiftArray;
                    m_ExcludedFriendsToGift     = data.ExcludedFriendsToGift;
                    m_FriendGifts               = SetAndFilterArray(data.FriendGifts);
                    ShouldShowGiftIndicator     = false;
                    if(m_CollectAllAction != null)
                    {
                        m_CollectAllAction(data.CreditsCollected);
                    }
                    break;
                case F88SocialRequestType.HERMIT_COLLECT:
                    Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = false });

                    CurrentAnalyticCounters.HermitGiftCollected++;
                    SendGiftsCollectedAnalyticsEvent(EVENT_SINGLE_COUNT, LastRequestWonAmount / 100);
                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData = new Dictionary<string, object>();
                        eventExtraData.Add("element_count", 1);
                        eventExtraData.Add("element_amount", LastRequestWonAmount.NoCents());
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsCollected, eventExtraData);
                    }
                    SendCoinSourceAnalyticsEvent(EVENT_BASE_PATH_FIELD_GIFTS_COLLECTED, EVENT_SINGLE_COUNT, LastRequestWonAmount.NoCents());

                    m_QuestGifts = SetAndFilterArray(data.QuestGifts);
                    ShouldShowGiftIndicator = false;
                    if(m_LastProcessedCard != null)
                    {
                        m_LastProcessedCard.SafeInvokeClaim(data.CreditsCollected);
                    }
                    break;
                case F88SocialRequestType.SYSTEM_COLLECT:
                    Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = false });

                    m_SystemGifts = SetAndFilterArray(data.SystemGifts);
                    ShouldShowGiftIndicator = false;
                    SendGiftsCollectedAnalyticsEvent(EVENT_SINGLE_COUNT, LastRequestWonAmount / 100);

                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData = new Dictionary<string, object>();
                        eventExtraData.Add("element_count", 1);
                        eventExtraData.Add("element_amount", LastRequestWonAmount.NoCents());
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneGiftsCollected, eventExtraData);
                    }

                    SendCoinSourceAnalyticsEvent(EVENT_BASE_PATH_FIELD_GIFTS_COLLECTED, EVENT_SINGLE_COUNT, LastRequestWonAmount.NoCents());

                    if(m_LastProcessedCard != null)
                    {
                        m_LastProcessedCard.SafeInvokeClaim(data.CreditsCollected);
                    }
                    break;
                case F88SocialRequestType.INVITES_SEND:
                    // Invites sent is the growth of the server's invite exclusion list. Example: 5
                    // stored, 8 returned gives 3. It is computed before the stored list is
                    // replaced a few lines below.
                    CurrentAnalyticCounters.InvitesSent += data.ExcludedFriendsToInvite.Count - m_ExcludedFriendsToInvite.Count;
                    SendInvitesSentAnalyticsEvent(data.ExcludedFriendsToInvite.Count - m_ExcludedFriendsToInvite.Count);

                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData = new Dictionary<string, object>();
                        // This event always reports -1 as the count, not the difference computed
                        // above.
                        eventExtraData.Add("element_count", -1);
                        eventExtraData.Add("element_amount", "_");
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneInvitesSent, eventExtraData);
                    }

                    m_InvitedFriendsList.Clear();

                    // Replaced after the difference above has been used.
                    m_ExcludedFriendsToInvite = data.ExcludedFriendsToInvite;

                    if(m_LastProcessedCard != null)
                    {
                        m_LastProcessedCard.SafeInvokeClaim(data.CreditsCollected);
                    }

                    if(m_InviteCompleteAction != null)
                    {
                        m_InviteCompleteAction();
                    }

                    break;
                case F88SocialRequestType.ACCEPTED_INVITES_COLLECT:
                    Client.Broadcast(new F88SocialZoneManager.F88Event_ProcessingCard() { IsProcessing = false });

                    CurrentAnalyticCounters.InviteAcceptedCollected++;
                    SendInvitesCollectedAnalyticsEvent(EVENT_SINGLE_COUNT, LastRequestWonAmount / 100);

                    if (Client.AnalyticsService.RedshiftEnabled)
                    {
                        var eventExtraData = new Dictionary<string, object>();
                        eventExtraData.Add("element_count", 1);
                        eventExtraData.Add("element_amount", LastRequestWonAmount.NoCents());
                        Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneInvitesCollected, eventExtraData);
                    }

                    SendCoinSourceAnalyticsEvent(EVENT_BASE_PATH_FIELD_INVITES_COLLECTED, EVENT_SINGLE_COUNT, LastRequestWonAmount.NoCents());
                    m_AcceptedInvites = SetAndFilterArray(data.AcceptedInvites);

                    ShouldShowGiftIndicator = false;
                    if(m_LastProcessedCard != null)
                    {
                        m_LastProcessedCard.SafeInvokeClaim(data.CreditsCollected);
                    }
                    break;
                case F88SocialRequestType.MIGRATION:
                    // No need to broadcast social zone updated, it's never opened.
                    m_AcceptedInvites = SetAndFilterArray(data.AcceptedInvites);
                    m_FriendGifts = SetAndFilterArray(data.FriendGifts);
                    m_ExpiredGifts = data.ExpiredGifts;                    
                    m_ExcludedFriendsToGift = data.ExcludedFriendsToGift;
                    m_ExcludedFriendsToInvite = data.ExcludedFriendsToInvite;
                    // Returns without ProcessFeatureData, so no card update or eligible-gift
                    // broadcast is sent and the pending card and callbacks are left as they are.
                    return;
                case F88SocialRequestType.COLLECT_TAB_SELECTED:
                    m_ExpiredGifts = new F88SocialGift[0];
                    break;
            }
            // Every handled reply except errors and MIGRATION ends here, which clears the pending
            // card and callbacks and rebuilds the card list.
            ProcessFeatureData();
        }

        /// <summary>
        /// Process the new data received in the server response and updates the remaining cards to be displayed.
        /// </summary>
        private void ProcessFeatureData()
        {
            // Broadcast before the card list is rebuilt, carrying the eligible gift count last set
            // by a server reply.
            Client.Broadcast(new F88SocialZoneManager.F88Event_EligibleGiftUpdate() { Amount = RemainingEligibleGifts });

            // Pending card and callbacks are cleared after each reply is processed, so one
            // request's callback fires at most once. Callbacks set after the request was sent but
            // before its reply arrive would be lost too.
            m_LastProcessedCard = null;
            m_CollectAllAction  = null;
            m_InviteCompleteAction  = null;

            // The Available*Amount counters are reset and recounted inside this rebuild, so
            // NumberOfAvailableGifts below reads the new values.
            CurrentSocialCardData = RecalculateCardDataArray();
           
            // The gift indicator is raised only once until ResetData runs; collect replies set it
            // back to false and it will not be raised again this session.
            if (m_AlreadyShownGiftIndicator == false && NumberOfAvailableGifts() > 0)
            {
                m_AlreadyShownGiftIndicator = true;
                ShouldShowGiftIndicator = true;
            }
            
            Client.Broadcast(new F88SocialZoneManager.F88Event_CollectTabCardUpdate() { CardData = CurrentSocialCardData });
        }

        /// <summary>
        /// Counts the number of available cards to be collected.
        /// </summary>
        /// <returns>Number of available gifts.</returns>
        public int NumberOfAvailableGifts()
        {
            return AvailableFriendGiftAmount + AvailableHermitGiftAmount + AvailableSystemGiftAmount + AvailableAcceptedInviteAmount;
        }

        /// <summary>
        /// Stores the data in a local array.
        /// </summary>
        /// <param name="giftArray">Gift Array from the response from the server.</param>
        /// <returns>Stored gift array.</returns>
        private F88SocialGift[] SetAndFilterArray(F88SocialGift[] giftArray)
        {
            var newArray = new List<F88SocialGift>();
            for (var i = 0; i < giftArray.Length; i++)
            {
                // Gifts already marked Collected are dropped here, so every stored gift array
                // holds only uncollected gifts and card counts come only from these.
                if (giftArray[i].Collected) continue;

                // GiftID is overwritten with the gift's index in the server array, counted before
                // skipping collected entries, so card IDs sent back to the backend are positions
                // in the server's full list. Example: server list [collected, open, open] gives
                // GiftIDs 1 and 2, not 0 and 1.
                giftArray[i].GiftID = i;
                newArray.Add(giftArray[i]);
            }

            return newArray.ToArray();
        }

        /// <summary>
        /// Get the cards data based on the current display configuration.
        /// </summary>
        /// <returns>List of cards data based on priority.</returns>
        private List<F88SocialCardData> RecalculateCardDataArray()
        {
            // Counters start at zero because the Add*ToDataArray helpers only increment them while
            // building cards.
            AvailableFriendGiftAmount       = 0;
            AvailableAcceptedInviteAmount   = 0;
            AvailableHermitGiftAmount       = 0;
            AvailableSystemGiftAmount      = 0;

            // Queues are copies of the stored arrays, so dequeuing while building cards leaves the
            // stored gifts untouched. A card type appearing more than once in the display
            // configuration draws further gifts from the same queue instead of repeating them.
            var friendGiftQueue = new Queue<F88SocialGift>(m_FriendGifts);
            var hermitGiftQueue = new Queue<F88SocialGift>(m_QuestGifts);
            var systemGiftQueue = new Queue<F88SocialGift>(m_SystemGifts);
            var expiredGiftQueue = new Queue<F88SocialGift>(m_ExpiredGifts);
            var acceptedInviteQueue = new Queue<F88SocialGift>(m_AcceptedInvites);
            
            var resultArray = new List<F88SocialCardData>();
            // Cards are produced in display-configuration order; that order is the on-screen
            // priority. If no LOGIN reply has set the configuration, this array is null and the
            // loop throws.
            for (var i = 0; i < m_CurrentDisplayConfiguration.Length; i++)
            {
                var cardConfig = m_CurrentDisplayConfiguration[i];

                switch (cardConfig.GetCardType())
                {
                    case F88SocialCardType.HermitGift:
                        AddQuestCardsToDataArray(resultArray, hermitGiftQueue, cardConfig.amount, cardConfig.GetCardType());
                        break;
                    case F88SocialCardType.SystemGift:
                        AddSystemCardsToDataArray(resultArray, systemGiftQueue, cardConfig.amount, cardConfig.GetCardType());
                        break;
                    case F88SocialCardType.ConnectFB:
                        AddFacebookCardToDataArray(resultArray, cardConfig.amount, cardConfig.GetCardType());
                        break;
                    case F88SocialCardType.FriendGift:
                        Client.Facebook.PrintHasFriendsPermissionToLog();
                        if (Client.Facebook.HasFriendsPermission())
                        {
                            AddFriendCardsToDataArray(resultArray, friendGiftQueue, cardConfig.amount, cardConfig.GetCardType());
                        }
                        break;
                    case F88SocialCardType.ExpiredGift:
                        // Expired gifts are hidden once they have been marked as seen.
                        if (m_DontAddExpiredGifts == true)
                            break;

                        Client.Facebook.PrintHasFriendsPermissionToLog();
                        if (Client.Facebook.HasFriendsPermission())
                        {
                            AddFriendCardsToDataArray(resultArray, expiredGiftQueue, cardConfig.amount, cardConfig.GetCardType());
                        }
                        break;
                    case F88SocialCardType.AcceptedInvite:
                        Client.Facebook.PrintHasFriendsPermissionToLog();
                        if (Client.Facebook.HasFriendsPermission())
                        {
                            AddFriendCardsToDataArray(resultArray, acceptedInviteQueue, cardConfig.amount, cardConfig.GetCardType());
                        }
                        break;
                }
            }
            
            return resultArray;
        }

        /// <summary>
        /// Adds the cards for Hermit Gifts to the data array.
        /// </summary>
        /// <param name="cardArray">Data array with the cards to choose from.</param>
        /// <param name="queue">Gift queue with all available quests.</param>
        /// <param name="cardAmount">Number of cards of this type.</param>
        /// <param name="cardType">Social card type.</param>
        private void AddQuestCardsToDataArray(List<F88SocialCardData> cardArray, Queue<F88SocialGift> queue, int cardAmount, F88SocialCardType cardType)
        {
            // A negative amount means no limit: the loop runs until the queue is empty. Zero adds
            // no cards.
            for (var i = 0; i < cardAmount || cardAmount < 0; i++)
            {
                if (queue.Count == 0) break;

                var questData = queue.Dequeue();
                var tempCardData = new F88SocialCardData(questData.GiftID.ToString(), cardType);
                tempCardData.PlayerName = QUEST_CARD_PLAYER_NAME;
                cardArray.Add(tempCardData);
                AvailableHermitGiftAmount++;
            }
        }

        /// <summary>
        /// Adds the cards for System Gifts to the data array.
        /// </summary>
        /// <param name="cardArray">Data array with the cards to choose from.</param>
        /// <param name="queue">Gift queue with all available system gifts.</param>
        /// <param name="cardAmount">Number of cards of this type.</param>
        /// <param name="cardType">Social card type.</param>
        private void AddSystemCardsToDataArray(List<F88SocialCardData> cardArray, Queue<F88SocialGift> queue, int cardAmount, F88SocialCardType cardType)
        {
            // A negative amount means no limit, as for quest cards.
            for (var i = 0; i < cardAmount || cardAmount < 0; i++)
            {
                if (queue.Count == 0) break;

                var giftData = queue.Dequeue();
                var tempCardData = new F88SocialCardData(giftData.GiftID.ToString(), cardType);
                tempCardData.PlayerName = SYSTEM_CARD_PLAYER_NAME;
                cardArray.Add(tempCardData);
                AvailableSystemGiftAmount++;
            }
        }

        /// <summary>
        /// Adds the cards for Facebook to the data array.
        /// </summary>
        /// <param name="cardArray">Data array with the cards to choose from.</param>
        /// <param name="cardAmount">Number of cards of this type.</param>
        /// <param name="cardType">Social card type.</param>
        private void AddFacebookCardToDataArray(List<F88SocialCardData> cardArray, int cardAmount, F88SocialCardType cardType)
        {
            // The connect card is shown only while the user is not logged in to Facebook.
            if (Client.Facebook.IsLoggedIn)
                return;

            // Unlike the other helpers, a negative amount here adds no cards rather than being
            // unlimited.
            for (var i = 0; i < cardAmount; i++)
            {
                // The connect card has no backing gift, so it uses "-1" as its card ID.
                cardArray.Add(new F88SocialCardData("-1", cardType));
            }
        }

        /// <summary>
        /// Adds the cards for Facebook Friends Gifts and cards to the data array.
        /// </summary>
        /// <param name="cardArray">Data array with the cards to choose from.</param>
        /// <param name="queue">Gift queue with all available gifts.</param>
        /// <param name="cardAmount">Number of cards of this type.</param>
        /// <param name="cardType">Social card type.</param>
        private void AddFriendCardsToDataArray(List<F88SocialCardData> cardArray, Queue<F88SocialGift> queue, int cardAmount, F88SocialCardType cardType)
        {
            Client.Facebook.PrintHasFriendsPermissionToLog();

            // The permission is checked again here even though callers already check it, so the
            // helper adds nothing without friends permission.
            if (!Client.Facebook.HasFriendsPermission())
                return;

            // A negative amount means no limit, as in the other helpers.
            for (var i = 0; i < cardAmount || cardAmount < 0; i++)
            {
                if (queue.Count == 0) break;

                var giftObject = queue.Dequeue();
                var tempCardData = new F88SocialCardData(giftObject.GiftID.ToString(), cardType, Client.Facebook.GetPlayerObject(giftObject.SenderFBID.ToString()));
                cardArray.Add(tempCardData);
                
                // Expired gift cards are shown but never counted as available, so they never raise
                // the gift indicator or the indicator count.
                if (cardType != F88SocialCardType.ExpiredGift)
                {
                    if (cardType == F88SocialCardType.FriendGift)
                    {
                        AvailableFriendGiftAmount++;
                    }
                    else if(cardType == F88SocialCardType.AcceptedInvite)
                    {
                        AvailableAcceptedInviteAmount++;
                    }
                }
            }
        }

        private void BroadcastSocialZoneActionEvent(string eventName, string basePathField, Dictionary<string, object> extraData)
        {
            F88AnalyticsEvent event_data = new F88AnalyticsEvent(EVENT_SOCIAL_ZONE_BASE_ACTION);
            // Every event carries the method of the last action started, which may not be the
            // action that produced this reply.
            event_data.SetProperty(EVENT_PROPERTY_METHOD, _currentActionMethod);
            event_data.SetProperty(EVENT_PROPERTY_BASE_PATH_FIELD, basePathField);
            foreach(var data in extraData)
            {
                event_data.SetProperty(data.Key, data.Value);
            }
            Client.Broadcast(event_data);
        }

        private void SendGiftsSentAnalyticsEvent(int giftCount)
        {
            var extraData = new Dictionary<string, object>();
            extraData.Add(EVENT_PROPERTY_EXTRA_PATH_FIELD, giftCount);
            
            BroadcastSocialZoneActionEvent(EVENT_SOCIAL_ZONE_GIFTS_SENT, EVENT_BASE_PATH_FIELD_GIFTS_SENT, extraData);
        }

        private void SendGiftsCollectedAnalyticsEvent(int giftCount, long giftAmount)
        {
            var extraData = new Dictionary<string, object>();
            extraData.Add(EVENT_PROPERTY_EXTRA_PATH_FIELD, giftCount);
            extraData.Add(EVENT_PROPERTY_VALUE,            giftAmount);
            
            BroadcastSocialZoneActionEvent(EVENT_SOCIAL_ZONE_GIFTS_COLLECTED, EVENT_BASE_PATH_FIELD_GIFTS_COLLECTED, extraData);
        }
        private void SendInvitesSentAnalyticsEvent(int invitesCount)
        {
            var extraData = new Dictionary<string, object>();
            // The count is sent as text. Example: 3 becomes "3_invites".
            extraData.Add(EVENT_PROPERTY_EXTRA_PATH_FIELD, FORMAT_EVENT_PROPERTY_INVITES_COUNT.Formato(invitesCount));
            
            BroadcastSocialZoneActionEvent(EVENT_SOCIAL_ZONE_INVITES_SENT, EVENT_BASE_PATH_FIELD_INVITES_SENT, extraData);
        }

        private void SendInvitesCollectedAnalyticsEvent(int invitesCount, long giftAmount)
        {
            var extraData = new Dictionary<string, object>();
            extraData.Add(EVENT_PROPERTY_EXTRA_PATH_FIELD, FORMAT_EVENT_PROPERTY_INVITES_COUNT.Formato(invitesCount));
            extraData.Add(EVENT_PROPERTY_VALUE,            giftAmount);
            
            BroadcastSocialZoneActionEvent(EVENT_SOCIAL_ZONE_INVITES_COLLECTED, EVENT_BASE_PATH_FIELD_INVITES_COLLECTED, extraData);
        }

        private void SendCoinSourceAnalyticsEvent(string category, int numCollected, long amountCollected)
        {
            F88AnalyticsEvent event_data = new F88AnalyticsEvent(EVENT_SOCIAL_ZONE_COIN_SOURCE);
            event_data.SetProperty(EVENT_PROPERTY_METHOD, _currentActionMethod);
            // The coin-source event carries only method and category; count and amount go only to
            // Redshift.
            event_data.SetProperty("category", category);
            Client.Broadcast(event_data);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var redshiftEventData = new Dictionary<string, object>();
                redshiftEventData.Add(PROPERTY_SOCIAL_ZONE_ELEMENT, category);
                redshiftEventData.Add("element_count", numCollected);
                redshiftEventData.Add("amount", amountCollected);
                redshiftEventData.Add("inflow_outflow", "inflow");
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceSocialEvent, redshiftEventData);
            }
        }

        /// <summary>
        /// Logs a button click event on social zone analytics
        /// </summary>
        /// <param name="buttonName">Button Name</param>
        /// <param name="eventExtraData">Additional properties for the event.</param>
        public void BroadcastButtonClickAnalyticEvent(string buttonName, Dictionary<string, object> eventExtraData = null)
        {
            F88AnalyticsEvent event_data = new F88AnalyticsEvent(EVENT_SOCIAL_ZONE_CLICK);
            event_data.SetProperty("location", Client.AnalyticsService.Location);
            event_data.SetProperty("on_launch", false);
            event_data.SetProperty("button", buttonName);
           
            // Reads through Client.SocialZone rather than this instance, so it uses the counters
            // of whichever manager is registered there.
            if (Client.SocialZone.CurrentGiftCounters.NumberOfGifts > 0)
                event_data.SetProperty("gifts_waiting", Client.SocialZone.CurrentGiftCounters.NumberOfGifts);
               
            if (Client.SocialZone.CurrentGiftCounters.NumberOfHermitGifts> 0)
                event_data.SetProperty("hermit_gifts_waiting", Client.SocialZone.CurrentGiftCounters.NumberOfHermitGifts);
               
            if (Client.SocialZone.CurrentGiftCounters.NumberOfAcceptedInvites > 0)
                event_data.SetProperty("invite_accepted_waiting", Client.SocialZone.CurrentGiftCounters.NumberOfAcceptedInvites);
               
            if (Client.SocialZone.CurrentGiftCounters.NumberOfExpiredGifts> 0)
                event_data.SetProperty("gifts_expired", Client.SocialZone.CurrentGiftCounters.NumberOfExpiredGifts);
               
            if (eventExtraData != null)
            {
                foreach (var eventData in eventExtraData)
                {
                    event_data.SetProperty(eventData.Key, eventData.Value);
                }
            }
            Client.Broadcast(event_data);
        }
    }
}
