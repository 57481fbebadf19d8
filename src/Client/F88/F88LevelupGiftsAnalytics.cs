/*
 * Builds and sends analytics for the level-up gifts feature. Each public Send method builds a
 * broadcast F88AnalyticsEvent through CreateBasicEvent. When AnalyticsService.RedshiftEnabled is
 * set, it also sends a separate keyed dictionary through AnalyticsService.SendEvent. Both channels
 * read gift counts and states from the model given to the constructor, and both tag events with
 * CurrentEventHash, which is recomputed from the player ID and event timestamp on every read.
 * PopulateArrays flattens the gift list into three brace-wrapped strings held in StringBuilder
 * fields; these are shared across calls and built lazily by GetBasicAnalyticsEventDictionary
 * unless SendFirstTimeInitiatedEvent has already rebuilt them.
 */
namespace RENNOTIA.Client.F88
{
	using System;
	using RENNOTIA.Shared.Analytics;
	using System.Collections.Generic;
	using UnityEngine;
	using System.Text;
	using System.Linq;

	public class F88LevelupGiftsAnalytics
	{
		#region Constants
		
		/// <summary>
		/// Event names for the broadcast channel; the SendEvent channel uses SGAnalyticsEventIds
		/// values instead.
		/// </summary>
		const string EVENT_FIRST_TIME_INIT = "L.U.G_Init";
		const string EVENT_TUTORIAL_COMPLETE = "L.U.G_Tutorial_Cmplt";
		const string EVENT_INDICATOR_OPENED = "L.U.G_BarOpened";
		const string EVENT_CLOSED_GIFT_CLICKED = "L.U.G_BoxClicked";
		const string EVENT_CLOSED_GIFT_OPENED = "L.U.G_BoxOpened";
		const string EVENT_OPEN_GIFT_CLAIMED = "L.U.G_BoxClaimed";
		const string EVENT_BAR_CLOSED = "L.U.G_BarClosed";
        const string EVENT_UNCLAIMED_POPUP_IMPRESSION = "L.U.G_UnclaimedPopupImpression";
        const string EVENT_UNCLAIMED_POPUP_CLICK = "L.U.G_UnclaimedBoxPopupClick";

        const string FEATURE_NAME = "level_up_gifts";
		/// <summary>
		/// Yes/no answers in broadcast events are written as these strings, while the dictionary
		/// channel uses bool.ToString(), which gives "True" or "False".
		/// </summary>
		const string TRUE_CONST = "yes";
		const string FALSE_CONST = "no";
		
		const string PROPERTY_GIFTS_COUNT = "gifts_count";
		const string PROPERTY_INSTANCE = "instance";
		const string PROPERTY_LOCATION = "location";
		/// <summary>
		/// Count labels: 5 gifts formats as "5_gifts", and 3 closed gifts, through
		/// PROPERTY_CLOSED_GIFTS_FORMAT, as "3_closed_gifts".
		/// </summary>
		const string PROPERTY_GIFTS_COUNT_FORMAT = "{0}_gifts";
		const string PROPERTY_FEATURE_EVENT_ID = "feature_event_id";
		const string PROPERTY_GIFTS_TYPE_ARRAY = "gift_type_ar";
		const string PROPERTY_GIFTS_VALUE_ARRAY = "gift_value_ar";
		const string PROPERTY_GIFTS_LEVEL_ARRAY = "level_bracket_ar";
		const string PROPERTY_TIMER = "timer";
		const string PROPERTY_DELAY = "delay";
		const string PROPERTY_EVENT_STATUS = "event_status";
		const string PROPERTY_LOCKED_GIFTS_REMAINING = "locked_gifts_remaining";
		const string PROPERTY_CLOSED_GIFTS_FORMAT = "{0}_closed_gifts";
        const string PROPERTY_OPENED_GIFTS_FORMAT = "{0}_boxes_unclaimed";
        const string PROPERTY_UNCLAIMED_POPUP_COUNT = "unclaimed_boxes_count";
        const string PROPERTY_EFFECT = "effect";
		const string PROPERTY_EFFECT_FORMAT = "tooltip_{0}";
		const string PROPERTY_HAS_OPEN_GIFTS = "open_boxes";
		const string PROPERTY_COINS = "coins";
		const string PROPERTY_VALUE = "coins";

		/// <summary>
		/// Public so code outside the class can use them; SendViewIndicatorClosedEvent writes
		/// whatever source string it receives into event_status unchanged.
		/// </summary>
		public const string EVENT_SOURCE_BAR_CLOSED = "bar_closed";
		public const string EVENT_SOURCE_FEATURE_COMPLETED = "feature_ended";
		public const string EVENT_SOURCE_INDICATOR_UPDATE = "indicator_update";

		/// <summary>
		/// Written as the instance value, to tell a single box claim apart from a claim made
		/// through the unclaimed popup.
		/// </summary>
		const string EVENT_COIN_SOURCE_BOX_CLAIM = "box_claim";
		const string EVENT_COIN_SOURCE_UNCLAIMED = "unclaimed_popup";

        /// <summary>
        /// Keys used only in the dictionaries sent through AnalyticsService.SendEvent.
        /// </summary>
        const string PROPERTY_LUG_GIFTS_COUNT = "lug_gifts_count";
        const string PROPERTY_LUG_UNIQUE_ID = "lug_unique_id";
        const string PROPERTY_LUG_LOCKED_GIFTS_REMAINING = "lug_locked_gifts_remaining";
        const string PROPERTY_LUG_HAS_OPEN_GIFTS = "lug_open_boxes";

        #endregion

        #region Private Fields

        IF88LevelupGiftsModel _model;
		/// <summary>
		/// Cached flattened gift strings; null until PopulateArrays first runs, then reused by
		/// every later dictionary built here.
		/// </summary>
		StringBuilder _giftTypeArray;
		StringBuilder _giftValueArray;
		StringBuilder _giftLevelArray;

		#endregion

		#region Public Properties

		IF88Client Client
		{
			get { return F88Client.Instance; }
		}

		/// <summary>
		/// Recomputed on every read from the feature name, the player ID and the feature set's
		/// EventTimestamp, then passed through Md5Sum. It stays the same for one player and one
		/// event, and changes when the timestamp does. It serves as the event id in both channels
		/// and as the PlayerPrefs key in SendFirstTimeInitiatedEvent.
		/// </summary>
		public string CurrentEventHash
		{
			get { return (FEATURE_NAME + Client.F88Player.ID + _model.FeatureSet.EventTimestamp).Md5Sum(); }
		}

		#endregion

		#region Public

		public F88LevelupGiftsAnalytics (IF88LevelupGiftsModel model)
		{
			_model = model;
		}

		public void SendFirstTimeInitiatedEvent ()
		{
			// The PlayerPrefs key is written and saved before anything is sent, so the init event
			// goes out at most once per hash value on this device while that key remains; a new
			// event timestamp gives a new hash and a new init event.
			if (PlayerPrefs.HasKey(CurrentEventHash))
			{
				return;
			}
			PlayerPrefs.SetInt(CurrentEventHash, 0);
			PlayerPrefs.Save();

			F88AnalyticsEvent initEvent = CreateBasicEvent(EVENT_FIRST_TIME_INIT);
			initEvent.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length));


			// Rebuilds the cached strings from the current gifts even if they already exist, so
			// later dictionaries from this instance reflect this gift list.
			PopulateArrays();

			initEvent.SetProperty(PROPERTY_GIFTS_TYPE_ARRAY, _giftTypeArray.ToString());
			initEvent.SetProperty(PROPERTY_GIFTS_VALUE_ARRAY, _giftValueArray.ToString());
			initEvent.SetProperty(PROPERTY_GIFTS_LEVEL_ARRAY, _giftLevelArray.ToString());

			Client.Broadcast(initEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = GetBasicAnalyticsEventDictionary();
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_Init, eventData);
			}
		}

		public void SendTutorialCompletedEvent (int secondsInTutorial)
		{
			F88AnalyticsEvent tutorialCompletedEvent = CreateBasicEvent(EVENT_TUTORIAL_COMPLETE);
			// 20 seconds or less gives "no"; 21 gives "yes".
			tutorialCompletedEvent.SetProperty(PROPERTY_DELAY, secondsInTutorial > 20 ? TRUE_CONST : FALSE_CONST);

			Client.Broadcast(tutorialCompletedEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = GetBasicAnalyticsEventDictionary();
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_Tutorial_Cmplt, eventData);
			}
		}

		public void SendViewIndicatorOpenedEvent ()
		{
			F88AnalyticsEvent viewOpenedEvent = CreateBasicEvent(EVENT_INDICATOR_OPENED);
			viewOpenedEvent.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length));
			// Counts are taken live by GiftCountByState at each send; for example, gifts in states
			// closed, closed and open give "2_closed_gifts" and open_boxes "yes".
			viewOpenedEvent.SetProperty(PROPERTY_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_CLOSED_GIFTS_FORMAT, GiftCountByState("closed")));
			viewOpenedEvent.SetProperty(PROPERTY_HAS_OPEN_GIFTS, GiftCountByState("open") > 0 ? TRUE_CONST : FALSE_CONST);

			Client.Broadcast(viewOpenedEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = GetBasicAnalyticsEventDictionary();
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_BarOpened, eventData);
			}
		}

		public void SendClosedGiftClickedEvent (string rewardAmount)
		{
			F88AnalyticsEvent viewOpenedEvent = CreateBasicEvent(EVENT_CLOSED_GIFT_CLICKED);
			viewOpenedEvent.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length));
			viewOpenedEvent.SetProperty(PROPERTY_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_CLOSED_GIFTS_FORMAT, GiftCountByState("closed")));
			// A rewardAmount of "500" becomes "tooltip_500"; the raw string also goes into the
			// dictionary's amount key.
			viewOpenedEvent.SetProperty(PROPERTY_EFFECT, string.Format(PROPERTY_EFFECT_FORMAT, rewardAmount));

			Client.Broadcast(viewOpenedEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = GetBasicAnalyticsEventDictionary();
				eventData.Add("amount", rewardAmount);
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_BoxClicked, eventData);
			}
		}

		public void SendGiftOpenedEvent (long coinsAwarded)
		{
			F88AnalyticsEvent viewOpenedEvent = CreateBasicEvent(EVENT_CLOSED_GIFT_OPENED);
			viewOpenedEvent.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length));
			viewOpenedEvent.SetProperty(PROPERTY_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_CLOSED_GIFTS_FORMAT, GiftCountByState("closed")));


			Client.Broadcast(viewOpenedEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = GetBasicAnalyticsEventDictionary();
				eventData.Add("amount", coinsAwarded);

				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_BoxOpened, eventData);
			}
		}

		/// <summary>
		/// Sends three events: the broadcast one, LUG_BoxClaimed with the basic dictionary plus
		/// amount, and a CoinSourceLevelUpGifts record that marks the coins as an inflow with the
		/// box_claim instance.
		/// </summary>
		public void SendGiftClaimedEvent (long coinsAwarded)
		{
			F88AnalyticsEvent viewOpenedEvent = CreateBasicEvent(EVENT_OPEN_GIFT_CLAIMED);
			viewOpenedEvent.SetProperty(PROPERTY_COINS, coinsAwarded);
			viewOpenedEvent.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length));
			viewOpenedEvent.SetProperty(PROPERTY_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_CLOSED_GIFTS_FORMAT, GiftCountByState("closed")));
			viewOpenedEvent.SetProperty(PROPERTY_INSTANCE, EVENT_COIN_SOURCE_BOX_CLAIM);

			Client.Broadcast(viewOpenedEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = GetBasicAnalyticsEventDictionary();
				eventData.Add("amount", coinsAwarded);

				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_BoxClaimed, eventData);

				// Built from scratch rather than from GetBasicAnalyticsEventDictionary, so it
				// carries only these four keys.
				Dictionary<string, object> sourcedata = new Dictionary<string, object>();
				sourcedata.Add(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length));
				sourcedata.Add(PROPERTY_INSTANCE, EVENT_COIN_SOURCE_BOX_CLAIM);
				sourcedata.Add("amount", coinsAwarded);
				sourcedata.Add("inflow_outflow", "inflow");

				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceLevelUpGifts, sourcedata);
			}
		}

		public void SendViewIndicatorClosedEvent (string source)
		{
			F88AnalyticsEvent viewOpenedEvent = CreateBasicEvent(EVENT_BAR_CLOSED);
			viewOpenedEvent.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length));
			viewOpenedEvent.SetProperty(PROPERTY_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_CLOSED_GIFTS_FORMAT, GiftCountByState("closed")));
			viewOpenedEvent.SetProperty(PROPERTY_EVENT_STATUS, source);

			Client.Broadcast(viewOpenedEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = GetBasicAnalyticsEventDictionary();
				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_BarClosed, eventData);
			}
		}

		public void SendUnclaimedGiftsPopupImpressionEvent (F88LevelupGiftsUnclaimedData claimData)
		{
			// No timer property here, since addTimer is false; the counts come from claimData
			// rather than from the model.
			F88AnalyticsEvent initEvent = CreateBasicEvent(EVENT_UNCLAIMED_POPUP_IMPRESSION, false);
			initEvent.SetProperty(PROPERTY_COINS, claimData.TotalReward);
			initEvent.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, claimData.TotalGifts));
			initEvent.SetProperty(PROPERTY_UNCLAIMED_POPUP_COUNT, string.Format(PROPERTY_OPENED_GIFTS_FORMAT, claimData.TotalUnclaimedGifts));

			Client.Broadcast(initEvent);

			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> eventData = new Dictionary<string, object>();
                // Also built by hand, without the gift arrays; the open-boxes entry is fixed to
                // the string "True".
                eventData.Add(PROPERTY_LUG_UNIQUE_ID, this.CurrentEventHash);
				eventData.Add(PROPERTY_LUG_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, claimData.TotalGifts));
                eventData.Add(PROPERTY_LUG_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_OPENED_GIFTS_FORMAT, claimData.TotalUnclaimedGifts));
				eventData.Add("amount", claimData.TotalRewardInCents.NoCents());
				eventData.Add(PROPERTY_LUG_HAS_OPEN_GIFTS, true.ToString());

				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_Unclaimed_popup_IMP, eventData);
			}
		}

		/// <summary>
		/// Reports a claim-all from the popup: one broadcast event, then on the dictionary channel
		/// a CoinSourceLevelUpGifts inflow tagged unclaimed_popup and a LUG_Unclaimed_popup_click
		/// event carrying the same counts and amount.
		/// </summary>
		public void SendAllGiftsClaimedEvent (F88LevelupGiftsUnclaimedData claimData)
		{
			F88AnalyticsEvent event_live_ops = CreateBasicEvent(EVENT_UNCLAIMED_POPUP_CLICK, false);
			event_live_ops.SetProperty(PROPERTY_COINS, claimData.TotalReward);
			event_live_ops.SetProperty(PROPERTY_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, claimData.TotalGifts));
			event_live_ops.SetProperty(PROPERTY_INSTANCE, EVENT_COIN_SOURCE_UNCLAIMED);
			event_live_ops.SetProperty(PROPERTY_UNCLAIMED_POPUP_COUNT, string.Format(PROPERTY_OPENED_GIFTS_FORMAT, claimData.TotalUnclaimedGifts));

			Client.Broadcast(event_live_ops);

            if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> sourcedata = new Dictionary<string, object>();
				sourcedata.Add(PROPERTY_GIFTS_COUNT, PROPERTY_GIFTS_COUNT_FORMAT.Formato(claimData.TotalGifts));
				sourcedata.Add(PROPERTY_INSTANCE, EVENT_COIN_SOURCE_UNCLAIMED);
				sourcedata.Add("amount", claimData.TotalRewardInCents.NoCents());
				sourcedata.Add("inflow_outflow", "inflow");

				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceLevelUpGifts, sourcedata);

				Dictionary<string, object> unclaimedEventData = new Dictionary<string, object>();
                unclaimedEventData.Add(PROPERTY_LUG_UNIQUE_ID, this.CurrentEventHash);
                unclaimedEventData.Add(PROPERTY_LUG_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, claimData.TotalGifts));
				unclaimedEventData.Add(PROPERTY_LUG_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_OPENED_GIFTS_FORMAT, claimData.TotalUnclaimedGifts));
                unclaimedEventData.Add("amount", claimData.TotalRewardInCents.NoCents());
				unclaimedEventData.Add(PROPERTY_LUG_HAS_OPEN_GIFTS, true.ToString());

				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LUG_Unclaimed_popup_click, unclaimedEventData);
			}
		}

		#endregion

		#region Private

		/// <summary>
		/// Every broadcast event starts with feature_event_id and location. The timer property
		/// holds the time left on the model's TimerToken, and is set only when addTimer is true,
		/// which is the default.
		/// </summary>
		private F88AnalyticsEvent CreateBasicEvent (string eventName, bool addTimer = true)
		{
			F88AnalyticsEvent newEvent = new F88AnalyticsEvent(eventName);
			newEvent.SetProperty(PROPERTY_FEATURE_EVENT_ID, CurrentEventHash);
			newEvent.SetProperty(PROPERTY_LOCATION, Client.AnalyticsService.Location);
			if (addTimer)
			{
				newEvent.SetProperty(PROPERTY_TIMER, Client.TimerManager.GetTimerTimeLeft(_model.TimerToken));	
			}
			

			return newEvent;
		}

		/// <summary>
		/// Common payload for the dictionary channel. Each call returns a new dictionary, so
		/// callers can Add extra keys such as amount; Add on a key already present would throw
		/// ArgumentException.
		/// </summary>
		private Dictionary<string,object> GetBasicAnalyticsEventDictionary ()
		{
			// Lazy build: the strings are created on first use and are not refreshed here
			// afterwards.
			if (_giftTypeArray == null)
			{
				PopulateArrays();
			}

			return new Dictionary<string, object>
			{
				{ PROPERTY_GIFTS_TYPE_ARRAY, _giftTypeArray.ToString() },
				{ PROPERTY_GIFTS_VALUE_ARRAY, _giftValueArray.ToString() },
				{ PROPERTY_GIFTS_LEVEL_ARRAY, _giftLevelArray.ToString() },
				{ PROPERTY_TIMER, Client.TimerManager.GetTimerTimeLeft(_model.TimerToken) },
			    { PROPERTY_LUG_UNIQUE_ID, this.CurrentEventHash },
                { PROPERTY_LUG_GIFTS_COUNT, string.Format(PROPERTY_GIFTS_COUNT_FORMAT, _model.FeatureSet.Gifts.Length) },
                { PROPERTY_LUG_LOCKED_GIFTS_REMAINING, string.Format(PROPERTY_CLOSED_GIFTS_FORMAT, GiftCountByState("closed")) },
                { PROPERTY_LUG_HAS_OPEN_GIFTS, (GiftCountByState("open") > 0).ToString() }
            };
		}

		/// <summary>
		/// Flattens the gifts into three strings: rewards within a gift are joined by "-", gifts
		/// are joined by "__", and each string is wrapped in braces. Example: gift A unlocking at
		/// level 10 with rewards (T1,100) and (T2,5), and gift B at 20 with (T3,200), give types
		/// "{T1-T2__T3}", values "{100-5__200}" and levels "{10__20}". No gifts give "{}" for all
		/// three.
		/// </summary>
		private void PopulateArrays ()
		{
			_giftTypeArray = new StringBuilder("{");
			_giftValueArray = new StringBuilder("{");
			_giftLevelArray = new StringBuilder("{");

			for (int i = 0; i < _model.FeatureSet.Gifts.Length; i++)
			{
				F88LevelupGiftData giftData = _model.FeatureSet.Gifts[i];

				for (int z = 0; z < giftData.Rewards.Length; z++)
				{
					F88LevelupGiftRewardData rewardData = giftData.Rewards[z];
					_giftTypeArray.Append(rewardData.Type);
					_giftValueArray.Append(rewardData.Value);

					// The separator goes only between rewards, never after the last one; a gift
					// with no rewards adds nothing to the type and value strings but still gets
					// its "__".
					if (z != (giftData.Rewards.Length - 1))
					{
						_giftTypeArray.Append("-");
						_giftValueArray.Append("-");
					}
				}

				_giftLevelArray.Append(giftData.UnlockLevel);

				if (i != (_model.FeatureSet.Gifts.Length - 1))
				{
					_giftLevelArray.Append("__");
					_giftTypeArray.Append("__");
					_giftValueArray.Append("__");
				}
			}

			_giftLevelArray.Append("}");
			_giftTypeArray.Append("}");
			_giftValueArray.Append("}");
		}

		private int GiftCountByState (string state)
		{
			// Exact, case-sensitive match on State; returns 0 when no gift matches or the list is
			// empty.
			return _model.FeatureSet.Gifts.Count(giftData => giftData.State == state);
		}
 
		#endregion
	}
}
