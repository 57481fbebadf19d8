/*
 * Sends each analytics event to a list of adapters after stamping it with a sequence number, a
 * user session id and a device session id. Init must run first: it resets the counter, makes a new
 * GUID device session and initialises the adapters, dropping any adapter that throws. SendEvent
 * numbers the event, adds the ids, reports to the adapters in list order and records the time. A
 * user session id is the server time in milliseconds when the session starts.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Shared.Analytics
{
    public class SGAnalyticsService : ISGAnalyticsService
    {
        /// <summary>
        /// Placeholders: {0} a prefix, {1} the key, {2} the exception message.
        /// </summary>
        public const string ERROR_MESSAGE_FIELD_SET_FAILED = "{0} :: Setting value of key '{1}' has failed. Exception message: {2}";

        private const string LOG_TAG = "SGAnalyticsService: ";

        private const long MOBILE_INACTIVITY_LIMIT_IN_MILLISECONDS = 120000L;

        private const long WEBGL_INACTIVITY_LIMIT_IN_MILLISECONDS = 1800000L;

        private const string USER_SESSION_ID = "user_session_id";
        private const string DEVICE_SESSION_ID = "device_session_id";

        List<ISGAnalyticsAdapter> _analyticsAdapters;

        List<ISGDataProvider> _dataProviders;

        /// <summary>
        /// -1 means no session yet, so the first event always starts one.
        /// </summary>
        long _userSessionID = -1;

        long _lastActivityTimeStamp;

        string _deviceSessionID;

        int _sequence;

        /// <summary>
        /// Always 120000 ms (two minutes), which is compared against ServerTime differences in
        /// milliseconds.
        /// </summary>
        private long _inactivityLimit
        {
            get
            {
                return MOBILE_INACTIVITY_LIMIT_IN_MILLISECONDS;
            }
        }

        ~SGAnalyticsService()
        {
        }

        public SGAnalyticsService(SGAnalyticsSettings analyticsSettings)
        {
            // These lists are the settings object's own lists, not copies, so removals here also
            // change the settings.
            _analyticsAdapters = analyticsSettings._analyticsAdapters;
            _dataProviders = analyticsSettings._dataProviders;
        }

        public void RemoveAnalyticsAdapter(ISGAnalyticsAdapter analyticsAdapter)
        {
            _analyticsAdapters.Remove(analyticsAdapter);
        }

        public void SendEvent(ISGAnalyticsEvent analyticsEvent)
        {
            _sequence++;
            analyticsEvent.sequenceID = _sequence;

            AddCommonDataToEvent(ref analyticsEvent);
            ReportEventToAdapters(analyticsEvent);
            // The time is recorded after reporting, so inactivity is measured from the previous
            // send.
            _lastActivityTimeStamp = (long)SyneMex.ServerTimeUtils.ServerTimeUtil.ServerTime;
        }

        public void SetSessionID()
        {
            _userSessionID = (long)SyneMex.ServerTimeUtils.ServerTimeUtil.ServerTime;
        }

        public void Init()
        {
            _sequence = 0;
            GenerateDeviceSessionID();
            InitAdapters();
        }

        private void InitAdapters()
        {
            // Walks the list backwards so that RemoveAt on a failing adapter does not shift
            // entries still to be visited.
            for (int i = _analyticsAdapters.Count - 1; i >= 0; i--)
            {
                try
                {
                    _analyticsAdapters[i].Init(_dataProviders);
                }
                catch (Exception e)
                {
                    _analyticsAdapters.RemoveAt(i);
                    if (AdapterEvents.InitFailed != null)
                    {
                        AdapterEvents.InitFailed(e);
                    }
                }
            }
        }

        private void AddCommonDataToEvent(ref ISGAnalyticsEvent analyticsEvent)
        {
            // Example: a last send at 1,000,000 ms and a current time of 1,130,000 ms differ by
            // 130,000, which is more than 120,000, so the session id becomes the current time; a
            // gap of exactly 120,000 keeps the old id.
            if (_userSessionID == -1 || IsUserInactive())
            {
                SetSessionID();
            }

            // Dictionary.Add throws on a key that is already present, so the same event object
            // must not be sent twice or already hold these keys.
            analyticsEvent.EventData.Add(USER_SESSION_ID, _userSessionID);
            analyticsEvent.EventData.Add(DEVICE_SESSION_ID, _deviceSessionID);
        }

        private bool IsUserInactive()
        {
            return (long)SyneMex.ServerTimeUtils.ServerTimeUtil.ServerTime - _lastActivityTimeStamp > _inactivityLimit;
        }

        private void ReportEventToAdapters(ISGAnalyticsEvent analyticEvent)
        {
            for (int i = 0; i < _analyticsAdapters.Count; i++)
            {
                _analyticsAdapters[i].ReportEvent(analyticEvent);
            }
        }

        private void GenerateDeviceSessionID()
        {
            _deviceSessionID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// These are static, so all service instances share the same handlers; InitFailed is raised
        /// once for each adapter that throws.
        /// </summary>
        public static class AdapterEvents
        {
            public static Action<Exception> InitFailed;
            public static Action<Exception, string, string> FieldValueSetFailed;
        }
    }

    public class SGAnalyticsSettings
    {
        public List<ISGAnalyticsAdapter> _analyticsAdapters = new List<ISGAnalyticsAdapter>();
        public List<ISGDataProvider> _dataProviders = new List<ISGDataProvider>();

        /// <summary>
        /// Appends in the given order, which is the order in which adapters receive reports;
        /// duplicates are kept.
        /// </summary>
        public void AddAnalyticAdapters(params ISGAnalyticsAdapter[] adapters)
        {
            for (int i = 0; i < adapters.Length; i++)
            {
                _analyticsAdapters.Add(adapters[i]);
            }
        }

        public void AddDataProviders(params ISGDataProvider[] dataProviders)
        {
            for (int i = 0; i < dataProviders.Length; i++)
            {
                _dataProviders.Add(dataProviders[i]);
            }
        }
    }
}
