/*
 * Builds and sends analytics for slot events, each report going to one or two sinks. When the
 * static F88Client.Instance.AnalyticsService has RedshiftEnabled, a flat dictionary from
 * GetSlotEventRedshiftData is sent under an SGAnalyticsEventIds id. Separately, an
 * F88AnalyticsEvent is built by GetBaseFeatureEvent or GetClickEvent, filled by FillWithBasicData,
 * and passed to the injected client's Broadcast. Both paths read the per-slot data from the
 * injected model and share the RecentlyLoggedIn flag. Dispose clears the model and client, so no
 * report may run after it.
 */
using AWSUnitySDK;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using P31.LayersAndCameras;
using I2.Loc;
using RENNOTIA.Foundation.Slot;
using F88;
using SimpleUI;
using DG.Tweening;
using RestInterface;
using RENNOTIA.Client.F88.SlotEvents;
using RENNOTIA.Client.Slot;
using RENNOTIA.Foundation.Entities;
using RENNOTIA.Foundation.Quests;
using RENNOTIA.Foundation.ReadModels;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88.SlotEvents
{
	public class  SlotEventsAnalytics : IDisposable
	{
		public const string ORIGIN_FEATURE_POPUP = "slot_event_popup";
		public const string ORIGIN_FEATURE_BUTTON = "bottom_bar_button";

		#region F88

		/// <summary>
		/// Name of the broadcast event used by every report except the lobby button click, which
		/// uses the click event name below.
		/// </summary>
		private const string BASE_EVENT_NAME = "SlotEventsAnalytic";

		private const string CLICK_EVENT_NAME = "SlotEventsAnalytic_Click";

		private const string PROPERTY_MRK = "MRK";
		private const string PROPERTY_ACTION = "action";

		private const string PROPERTY_ON_LAUCH = "on_launch";
		private const string PROPERTY_SLOT_EVENT_XP_BOOST = "slot_event_xp_boost";
		private const string PROPERTY_POPUP_ON_LOGIN = "popup_on_login";
		private const string PROPERTY_FREQUENCY_CAP = "frequency_cap";
		private const string PROPERTY_TIMER = "timer";
		private const string PROPERTY_MISSION_OBJECTIVE = "objective";
		private const string PROPERTY_MISSION_TARGET = "target";
		private const string PROPERTY_LOCATION = "location";
		private const string PROPERTY_SLOT = "slot";
		private const string PROPERTY_EVENT_TYPE = "event_type";
		private const string PROPERTY_IMPRESSION_ID = "impression_id";
		private const string PROPERTY_BUTTON = "button";
		private const string PROPERTY_ONGOING_OBJECTIVE = "ongoing_objective";
		private const string PROPERTY_WIDGET_STATE = "widget_state";
		private const string PROPERTY_WIDGET_STATE_MISSION = "mission";
		private const string PROPERTY_WIDGET_STATE_DTS = "direct_to_slot";
		private const string PROPERTY_SCHEDULED_EVENT = "scheduled_event";
		private const string PROPERTY_UNIQUE_ID = "slot_event_unique_id";

		private const string MRK_FEATURE = "feature";

		private const string ACTION_SLOT_EVENT_INIT = "slot_event_init";
		private const string INFO_POPUP_IMP_ACTION_FORMAT = "impression_{0}_popup";
		private const string INFO_POPUP_CLICK_ACTION_FORMAT = "clicked_{0}_popup";
		private const string ACTION_REWARD_POPUP_IMP = "claim_popup_impression";
		private const string ACTION_REWARD_POPUP_CLICK = "claim_popup_clicked";
		private const string ACTION_WIDGET_CLICK = "widget_clicked";

		private const string SLOT_VALUE_FORMAT = "{0}_{1}";
		private const string EVENT_TYPE_FORMAT = "{0}_{1}_{2}";

		private const string CLICKED_POPUP = "clicked_{0}_popup";
		private const string IMPRESSION_POPUP = "impression_{0}_popup";

		private const string VALUE_YES = "yes";
		private const string VALUE_NO = "no";

		#endregion
	
		/// <summary>
		/// Looked up by slot ID on each report, so every event reflects the slot data current at
		/// the moment it is sent.
		/// </summary>
		private ISlotEventsDataModel _model;
		private IF88Client _client;

		/// <summary>
		/// True from construction until OnLobbyUnloaded runs; reported as se_on_login and
		/// on_launch, so reports made before the first lobby unload are marked as coming at launch.
		/// </summary>
		public bool RecentlyLoggedIn { get; private set; }
		
		public SlotEventsAnalytics (ISlotEventsDataModel model, IF88Client client)
		{
			_model = model;
			_client = client;

			RecentlyLoggedIn = true;
		}

		public void Dispose ()
		{
			// After these are cleared, any report or data method dereferences null and throws.
			_model = null;
			_client = null;
		}

		public void OnLobbyUnloaded ()
		{
			RecentlyLoggedIn = false;
		}
		
		/// <summary>
		/// Return a dictionary with data that must be sent with slot_event_origin event so client can create new redshift events.
		/// </summary>
		/// <returns>The slot event data.</returns>
		/// <param name="data">Data.</param>
		public Dictionary<string, object> GetSlotEventAdditionalData (ISlotEventData data)
		{
			// The unique ID comes from GetUniqueID, so it matches the se_unique_id and
			// slot_event_unique_id values sent by the other reports for the same slot data.
			return new Dictionary<string, object>()
			{
				{ "slot_origin_unique_id",	GetUniqueID(data)								},
				{ "slot_timer",				_client.TimerManager.GetTimerTimeLeft(data.TimerToken)	},
			};
		}

		public void ReportSlotEventInit(int slotID)
		{
			if (F88Client.Instance.AnalyticsService.RedshiftEnabled)
			{
				var data = GetSlotEventRedshiftData(slotID);
				F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SlotEventInit, data);
			}
			// The broadcast goes out whether or not Redshift is enabled; only the Redshift send is
			// gated.
			_client.Broadcast(GetBaseFeatureEvent(slotID, MRK_FEATURE, ACTION_SLOT_EVENT_INIT));
		}
		
		/// <summary>
		/// Sends only to Redshift; no broadcast event is made for a completed mission.
		/// </summary>
		public void ReportSlotEventMissionComplete(int slotID)
		{
			if (F88Client.Instance.AnalyticsService.RedshiftEnabled)
			{
				var data = GetSlotEventRedshiftData(slotID);
				F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SlotEventMissionCompleted, data);
			}
		}

		public void ReportInfoPopupImpression (int slotID, string impression, string popupType)
		{
			// RedShift
			if (F88Client.Instance.AnalyticsService.RedshiftEnabled)
			{
				var data = GetSlotEventRedshiftData(slotID);
				// The key is the raw format constant and the value is that format filled with
				// popupType by Formato. Dictionary.Add throws on an existing key, so this key must
				// stay distinct from those set in GetSlotEventRedshiftData.
				data.Add(INFO_POPUP_IMP_ACTION_FORMAT, INFO_POPUP_IMP_ACTION_FORMAT.Formato(popupType));
				F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SlotEventPopupImpression, data);
			}
			
			// MRK
			var aEvent = GetBaseFeatureEvent(slotID, MRK_FEATURE, INFO_POPUP_IMP_ACTION_FORMAT.Formato(popupType));
			aEvent.SetProperty(PROPERTY_IMPRESSION_ID, impression);
			
			_client.Broadcast(aEvent);
		}

		public void ReportInfoPopupClick (int slotID, string impression, string button, string popupType)
		{
			// RedShift
			if (F88Client.Instance.AnalyticsService.RedshiftEnabled)
			{
				var data = GetSlotEventRedshiftData(slotID);
				data.Add(INFO_POPUP_CLICK_ACTION_FORMAT, INFO_POPUP_CLICK_ACTION_FORMAT.Formato(popupType));
				F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SlotEventPopupClick, data);
			}
			
			// MRK
			var aEvent = GetBaseFeatureEvent(slotID, MRK_FEATURE, INFO_POPUP_CLICK_ACTION_FORMAT.Formato(popupType));
			aEvent.SetProperty(PROPERTY_BUTTON, button);
			aEvent.SetProperty(PROPERTY_IMPRESSION_ID, impression);
			
			_client.Broadcast(aEvent);
		}

		public void ReportLobbyButtonClick (int slotID)
		{
			if (F88Client.Instance.AnalyticsService.RedshiftEnabled)
			{
				var data = GetSlotEventRedshiftData(slotID);
				F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.BottomBarFeaturedSlotButton, data);
			}
			// Uses the click event rather than a feature event, so this event carries no MRK or
			// action property but adds ongoing_objective.
			_client.Broadcast(GetClickEvent(slotID));
		}
		
		public void ReportWidgetClick (int slotID, bool isActiveTask)
		{
			if (F88Client.Instance.AnalyticsService.RedshiftEnabled)
			{
				var data = GetSlotEventRedshiftData(slotID);
				F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SlotEventWidgetClick, data);
			}
			
			var aEvent = GetBaseFeatureEvent(slotID, MRK_FEATURE, ACTION_WIDGET_CLICK);
			// The widget state is mission when a task is active, otherwise direct_to_slot.
			aEvent.SetProperty(PROPERTY_WIDGET_STATE, isActiveTask ? PROPERTY_WIDGET_STATE_MISSION : PROPERTY_WIDGET_STATE_DTS);
			
			_client.Broadcast(aEvent);
		}

		/// <summary>
		/// Builds the flat Redshift payload. Booleans are stored as bool.ToString text, for example
		/// True or False, while the timer is the raw value from the timer manager.
		/// </summary>
		public Dictionary<string, object> GetSlotEventRedshiftData (int slotID)
		{
			
			var aEvent = new Dictionary<string, object>();
			var slotEventData = _model.GetEventData(slotID);
			
			aEvent.Add("se_slot_id", slotID);
			aEvent.Add("se_unique_id", GetUniqueID(slotEventData));
			// Reads True when the trigger does not contain scheduled_event, so an unscheduled
			// event gives True and a scheduled one gives False.
			aEvent.Add("se_trigger_state", (!slotEventData.Trigger.Contains(PROPERTY_SCHEDULED_EVENT)).ToString());
			aEvent.Add("se_on_login", RecentlyLoggedIn.ToString());
			aEvent.Add("se_xp_boost", slotEventData.LobbyButtonIsBoosted.ToString());
			aEvent.Add("se_popup_on_login", slotEventData.ShowPopupOnLogin.ToString());
			aEvent.Add("se_timer", _client.TimerManager.GetTimerTimeLeft(slotEventData.TimerToken));
			aEvent.Add("se_mission_state", slotEventData.HasTask.ToString());
			
			// The frequency cap is sent only when the popup shows on login, so consumers must
			// treat a missing key as no popup.
			if (slotEventData.ShowPopupOnLogin)
			{
				aEvent.Add("se_popup_frequency_cap", slotEventData.ShowPopupOnLoginFreq);
			}
			
			// Keyed on HasTask, whereas FillWithBasicData adds objective and target only on
			// IsActiveTask. The same target value goes under both se_target and amount.
			if (slotEventData.HasTask)
			{
				aEvent.Add("se_objective", slotEventData.TaskType);
				aEvent.Add("se_target", slotEventData.TaskTarget);
				aEvent.Add("amount", slotEventData.TaskTarget);
			}
			
			return aEvent;
		}

		// HELPER METHODS

		private F88AnalyticsEvent GetBaseFeatureEvent (int slotID, string mrk, string action)
		{
			var aEvent = new F88AnalyticsEvent(BASE_EVENT_NAME);
			aEvent.SetProperty(PROPERTY_MRK, mrk);
			aEvent.SetProperty(PROPERTY_ACTION, action);
			
			FillWithBasicData(slotID, aEvent);
			
			return aEvent;
		}

		private F88AnalyticsEvent GetClickEvent (int slotID)
		{
			var aEvent = new F88AnalyticsEvent(CLICK_EVENT_NAME);
			
			FillWithBasicData(slotID, aEvent);
			
			// Set after FillWithBasicData, so this property is added on top of the shared fields.
			aEvent.SetProperty(PROPERTY_ONGOING_OBJECTIVE, _model.GetEventData(slotID).IsActiveTask ? VALUE_YES : VALUE_NO);
			
			return aEvent;
		}

		private void FillWithBasicData (int slotID, F88AnalyticsEvent aEvent)
		{
			// The slot property below uses the slotID argument for its number but looks up the
			// name through slotEventData.SlotID.
			var slotEventData = _model.GetEventData(slotID);
			
			// slot
			var slotName = SlotGameInfoService.Instance.GetSlotName(slotEventData.SlotID) ?? string.Empty;
			
			// A null name becomes empty above, then is lowercased with spaces stripped; for
			// example slot 12 named Lucky Seven gives 12_luckyseven, and a missing name gives 12_.
			slotName = slotName.ToLower().Replace(" ", string.Empty);
			
			aEvent.SetProperty(PROPERTY_SLOT, SLOT_VALUE_FORMAT.Formato(slotID, slotName));
			aEvent.SetProperty(PROPERTY_LOCATION, _client.AnalyticsService.Location);
			
			// event_type
			var eventType = EVENT_TYPE_FORMAT.Formato((slotEventData.HasTask ? 1 : 0), slotEventData.Locations.Contains("bottom_bar") ? 0 : 1, slotEventData.Trigger.Contains(PROPERTY_SCHEDULED_EVENT) ? 0 : 1);
			
			aEvent.SetProperty(PROPERTY_EVENT_TYPE, eventType);
			
			// unique id
			aEvent.SetProperty(PROPERTY_UNIQUE_ID, GetUniqueID(slotEventData));
			
			// Boolean fields go out as yes or no here, unlike the True or False text used in the
			// Redshift payload.
			aEvent.SetProperty(PROPERTY_ON_LAUCH, RecentlyLoggedIn ? VALUE_YES : VALUE_NO);
			aEvent.SetProperty(PROPERTY_SLOT_EVENT_XP_BOOST, slotEventData.LobbyButtonIsBoosted ? VALUE_YES : VALUE_NO);
			aEvent.SetProperty(PROPERTY_POPUP_ON_LOGIN, slotEventData.ShowPopupOnLogin ? VALUE_YES : VALUE_NO);
			aEvent.SetProperty(PROPERTY_TIMER, _client.TimerManager.GetTimerTimeLeft(slotEventData.TimerToken));
			
			if (slotEventData.ShowPopupOnLogin)
			{
				aEvent.SetProperty(PROPERTY_FREQUENCY_CAP, slotEventData.ShowPopupOnLoginFreq);
			}
			
			// Objective and target are attached only while the task is active, not merely present.
			if (slotEventData.IsActiveTask)
			{
				aEvent.SetProperty(PROPERTY_MISSION_OBJECTIVE, slotEventData.TaskType);
				aEvent.SetProperty(PROPERTY_MISSION_TARGET, slotEventData.TaskTarget);
			}
		}

		private string GetUniqueID (ISlotEventData data)
		{
			// Player ID plus slot ID is combined with the start time text and passed through
			// Md5Sum. The same player, slot and start time always give the same ID across reports,
			// and a new start time gives a new one.
			return string.Concat(_client.F88Player.ID + data.SlotID, data.StartTime.ToString()).Md5Sum();
		}
	}
}
