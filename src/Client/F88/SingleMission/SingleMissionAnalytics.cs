/*
 * Reports a single mission's lifecycle to analytics. Each Report method sends an event with the
 * reward amount and loading timers when RedshiftEnabled is set, then always broadcasts a
 * SingleMissionEvent built by GetNewBaseEvent with the mission's type, ids, tooltip, timer and
 * target data. It also hooks the slot game service's spin started and spin completed events to add
 * the mission's progress and ids to them. Reports read the model at the time they are sent and
 * share one running load timer and lastTimer. Dispose must be called to unhook the spin handlers.
 */
using RENNOTIA.Client.F88;
using RENNOTIA.Shared.Analytics;
using RENNOTIA.Shared.Core;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.SingleMission
{
    public class SingleMissionAnalytics : IDisposable
    {
        private const string FORMAT_TASK_LOCATION = "{0}_{1}";

        private const string BASE_EVENT_NAME = "SingleMissionEvent";

        private const string PROPERTY_MRK = "MRK";
        private const string PROPERTY_ACTION = "action";
        private const string PROPERTY_MISSION_TYPE = "mission_type";
        private const string PROPERTY_MISSION_ID = "mission_id";
        private const string PROPERTY_MISSION_SET_ID = "mission_set_id";
        private const string PROPERTY_TOOLTIP_TITLE = "tooltip_title";
        private const string PROPERTY_TOOLTIP_TEXT = "tooltip_text";
        private const string PROPERTY_TIMER = "timer";
        private const string PROPERTY_TRIGGER = "trigger";
        private const string PROPERTY_TARGET = "target";
        private const string PROPERTY_TARGET_LOCATION = "target_location";
        private const string PROPERTY_REWARD = "reward";
        private const string PROPERTY_VALUE = "value";
        private const string PROPERTY_THEME = "theme";
        private const string PROPERTY_MULTIPLE_MISSIONS = "multiple_missions_que";

        private const string PROPERTY_UNIQUE_ID = "unique_id";
        private const string PROPERTY_SGM_TYPE = "sgm_type";
        private const string PROPERTY_SGM_SET_ID = "sgm_set_id";
        private const string PROPERTY_SGM_MISSION_ID = "sgm_mission_id";

        private const string VALUE_STANDARD = "standard";
        private const string VALUE_FEATURE = "feature";
        private const string VALUE_COIN_SOURCE = "coin_source";
        private const string VALUE_DELIMITER = "__";
        private const string VALUE_YES = "yes";
        private const string VALUE_NO = "no";

        private const string ACTION_MISSION_STARTED = "mission_started";
        private const string ACTION_WIDGET_INIT = "widget_init";
        private const string ACTION_WIDGET_CLICKED = "widget_clicked";
        private const string ACTION_MISSION_COMPLETED = "mission_completed";

        private const string PROPERTY_SM_PROGRESS = "single_mission_progress";
        private const string PROPERTY_SM_MISSION_ID = "single_mission_mission_id";
        private const string PROPERTY_SM_UNIQUE_ID = "single_mission_unique_id";

        /// <summary>
        /// This string is used both as the counting-service timer name and as the event key that
        /// holds the timer's elapsed time.
        /// </summary>
        private string SGM_LOAD_TIMER = "sgm_loading_time";
        private string SGM_SEQ_LOAD_TIMER = "sgm_loading_sequence_time";

        /// <summary>
        /// Holds the elapsed load time at the previous report, so the next report can send the time
        /// since then.
        /// </summary>
        private float lastTimer = 0;

        private IF88Client _client;
        private ISingleMissionDataModel _model;

        /// <summary>
        /// Concatenates the player id, set id, mission id and start time and passes the result to
        /// Md5Sum. Every event for one mission start therefore carries the same id, and a new start
        /// time gives a new one.
        /// </summary>
        public string UniqueID { get { return (_client.F88Player.ID.ToString() + _model.MissionSetID + _model.MissionID + _model.StartTime).Md5Sum(); } }

        public SingleMissionAnalytics(IF88Client client, ISingleMissionDataModel model)
        {
            _client = client;
            _model = model;

            RegisterListeners();

            // The load timer starts at construction; ReportMissionStarted restarts it when
            // RedshiftEnabled is set.
            F88Client.Instance.CountingService.StartNewTimer(SGM_LOAD_TIMER);
        }

        public void Dispose()
        {
            _client = null;
            _model = null;

            // Unhooks the static spin events, which otherwise keep referencing this instance and
            // would run AddSpinAnalytics against a null model.
            UnregisterListeners();
        }

        private void RegisterListeners()
        {
            F88SlotGameService.AnalyticsExtendEvent.SpinStarted += HandleSpinStarted;
            F88SlotGameService.AnalyticsExtendEvent.SpinCompleted += HandleSpinCompleted;
        }

        private void UnregisterListeners()
        {
            F88SlotGameService.AnalyticsExtendEvent.SpinStarted -= HandleSpinStarted;
            F88SlotGameService.AnalyticsExtendEvent.SpinCompleted -= HandleSpinCompleted;
        }

        public string GetTaskLocation()
        {
            // Returns null after Dispose, and "none" when the model has no location values.
            if (_model == null)
                return null;

            string taskLocation = "none";
            if (_model.TaskLocation.Values != null)
                taskLocation = TaskLocationFormat(_model.TaskLocation);

            return taskLocation;
        }

        public string GetTrigger()
        {
            return (_model == null) ? null : _model.EventTrigger;
        }

        public void ReportMissionStarted()
        {
            if (_client.AnalyticsService.RedshiftEnabled)
            {

                Dictionary<string, object> data = new Dictionary<string, object>();
                // Mission start resets the timing baseline: both timer fields are sent as 0,
                // lastTimer is cleared and the load timer restarts, so later reports measure from
                // this point.
                data.Add("amount", _model.CoinRewardNoCents);
                data.Add(SGM_LOAD_TIMER, 0);
                data.Add(SGM_SEQ_LOAD_TIMER, 0);
                lastTimer = 0;

                F88Client.Instance.CountingService.StartNewTimer(SGM_LOAD_TIMER);

                F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SingleMissionsMissionStarted, data);
            }

            // The broadcast event is sent whether or not RedshiftEnabled is set.
            F88AnalyticsEvent e = GetNewBaseEvent();
            e.SetProperty(PROPERTY_MRK, VALUE_FEATURE);
            e.SetProperty(PROPERTY_ACTION, ACTION_MISSION_STARTED);
            e.SetProperty(PROPERTY_REWARD, _model.CoinRewardNoCents);

            _client.Broadcast(e);
        }

        public void ReportWidgetInit()
        {
            if (_client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                UpdateAndAddTimerToDictionary(data);
                data.Add("amount", _model.CoinRewardNoCents);


                F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SingleMissionsWidgetInit, data);
            }

            F88AnalyticsEvent e = GetNewBaseEvent();
            e.SetProperty(PROPERTY_MRK, VALUE_FEATURE);
            e.SetProperty(PROPERTY_ACTION, ACTION_WIDGET_INIT);
            e.SetProperty(PROPERTY_REWARD, _model.CoinRewardNoCents);

            _client.Broadcast(e);
        }

        public void ReportWidgetClicked()
        {
            if (_client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("amount", _model.CoinRewardNoCents);
                UpdateAndAddTimerToDictionary(data);

                F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SingleMissionsWidgetClicked, data);
            }

            F88AnalyticsEvent e = GetNewBaseEvent();
            e.SetProperty(PROPERTY_MRK, VALUE_FEATURE);
            e.SetProperty(PROPERTY_ACTION, ACTION_WIDGET_CLICKED);
            e.SetProperty(PROPERTY_REWARD, _model.CoinRewardNoCents);

            _client.Broadcast(e);
        }

        public void ReportMissionCompleted()
        {
            //Send redshift event
            if (_client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("amount", _model.CoinRewardNoCents);
                UpdateAndAddTimerToDictionary(data);

                F88Client.Instance.AnalyticsService.SendEvent(SGAnalyticsEventIds.SingleMissionsMissionCompleted, data);
            }


            //Send our events

            F88AnalyticsEvent e = GetNewBaseEvent();
            e.SetProperty(PROPERTY_MRK, VALUE_FEATURE);
            e.SetProperty(PROPERTY_ACTION, ACTION_MISSION_COMPLETED);
            e.SetProperty(PROPERTY_REWARD, _model.CoinRewardNoCents);

            _client.Broadcast(e);

            // A second broadcast records the reward as coin_source, with the amount under value
            // instead of reward.
            F88AnalyticsEvent c = GetNewBaseEvent();
            c.SetProperty(PROPERTY_MRK, VALUE_COIN_SOURCE);
            c.SetProperty(PROPERTY_ACTION, ACTION_MISSION_COMPLETED);
            c.SetProperty(PROPERTY_VALUE, _model.CoinRewardNoCents);

            _client.Broadcast(c);

            if (_client.AnalyticsService.RedshiftEnabled)
            {
                // The coin source event carries the mission ids and the same UniqueID as
                // impression_id, and is marked as an inflow.
                Dictionary<string, object> dataDict = new Dictionary<string, object>();
                dataDict.Add(PROPERTY_SGM_TYPE, _model.MissionType);
                dataDict.Add(PROPERTY_SGM_SET_ID, _model.MissionSetID);
                dataDict.Add(PROPERTY_SGM_MISSION_ID, _model.MissionID);
                dataDict.Add(PROPERTY_TRIGGER, _model.EventTrigger);
                dataDict.Add("impression_id", UniqueID);
                dataDict.Add("amount", _model.CoinRewardNoCents);
                dataDict.Add("inflow_outflow", "inflow");
                
                _client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceSingleMissions, dataDict);
            }
        }

        private F88AnalyticsEvent GetNewBaseEvent()
        {
            F88AnalyticsEvent e = new F88AnalyticsEvent(BASE_EVENT_NAME);
            e.SetProperty(PROPERTY_UNIQUE_ID, UniqueID);
            e.SetProperty("location", _client.AnalyticsService.Location);
            e.SetProperty(PROPERTY_TRIGGER, _model.EventTrigger);
            e.SetProperty(PROPERTY_MISSION_TYPE, _model.MissionType);
            e.SetProperty(PROPERTY_MISSION_SET_ID, _model.MissionSetID);
            e.SetProperty(PROPERTY_MISSION_ID, _model.MissionID);
            e.SetProperty(PROPERTY_TOOLTIP_TITLE, _model.TooltipTitle);
            // Joins the title and text with a space and removes newlines. For example, title "Win"
            // and text "5\nspins" give "Win 5spins".
            e.SetProperty(PROPERTY_TOOLTIP_TEXT, (_model.TooltipTitle + " " + _model.TooltipText).Replace("\n", string.Empty));
            e.SetProperty(PROPERTY_TIMER, _client.TimerManager.GetTimerTimeLeft(_model.TimerToken));
            e.SetProperty(PROPERTY_TARGET, _model.MissionTarget);
            
            // Uses the same location rule as GetTaskLocation, but without its null-model check.
            string taskLocation = "none";
            if (_model.TaskLocation.Values != null)
                taskLocation = TaskLocationFormat(_model.TaskLocation);

            e.SetProperty(PROPERTY_TARGET_LOCATION, taskLocation);
            e.SetProperty(PROPERTY_MULTIPLE_MISSIONS, (_model.MultipleMissionQueue) ? VALUE_YES : VALUE_NO);
            // The default widget prefab is reported as "standard"; any other prefab name is
            // reported unchanged.
            e.SetProperty(PROPERTY_THEME, (_model.PrefabAsset == "SingleMissionWidget") ? VALUE_STANDARD : _model.PrefabAsset);

            return e;
        }

        private string TaskLocationFormat(MissionTaskLocation taskLocationData)
        {
            // The location values are joined with "__" and placed with the type into
            // FORMAT_TASK_LOCATION. For example, type "game" with values "a" and "b" gives
            // "game_a__b".
            return FORMAT_TASK_LOCATION.Formato(taskLocationData.Type, string.Join(VALUE_DELIMITER, taskLocationData.Values));
        }

        // Events extended from F88SlotGameService parent missions
        private void AddSpinAnalytics(F88AnalyticsEvent aEvent)
        {
            // Adds progress, mission id and UniqueID to an event raised by the slot game service,
            // so spin events can be tied to this mission.
            aEvent.SetProperty(PROPERTY_SM_PROGRESS, _model.GetMissionProgress());
            aEvent.SetProperty(PROPERTY_SM_MISSION_ID, _model.MissionID);
            aEvent.SetProperty(PROPERTY_SM_UNIQUE_ID, UniqueID);                 
        }

        private void HandleSpinStarted(F88AnalyticsEvent aEvent)
        {
            AddSpinAnalytics(aEvent);
        }

        private void HandleSpinCompleted(F88AnalyticsEvent aEvent)
        {
            AddSpinAnalytics(aEvent);
        }

        void UpdateAndAddTimerToDictionary(IDictionary<string, object> dict)
        {
            // Sends the load timer's elapsed time both as a total and as the gap since the
            // previous report. For example, readings of 2.5 and then 4.0 send 4.0 and 1.5 with the
            // second report.
            float timer = F88Client.Instance.CountingService.GetLoadingTime(SGM_LOAD_TIMER, false);
            dict.Add(SGM_LOAD_TIMER, timer);
            dict.Add(SGM_SEQ_LOAD_TIMER, timer - lastTimer);
            lastTimer = timer;
        }
    }
}
