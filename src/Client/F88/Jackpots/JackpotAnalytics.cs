/*
 * Builds jackpot-feature analytics events and sends each one two ways. Every Report method starts
 * from GetNewBaseEvent, which sets the action, set id, theme and location. It then adds
 * action-specific properties and broadcasts the event through the client. When Redshift is
 * enabled, it also sends a parallel dictionary with an SGAnalyticsEventIds value. Every Redshift
 * payload gets its per-slot keys from _currentJackpotSlotsData, which only ReportJackpotInit
 * assigns, so ReportJackpotInit must run before any other Redshift report.
 */
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Shared.Analytics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Client.F88.Jackpots
{
    public class JackpotAnalytics: IDisposable
    {
        private const string BASE_EVENT_NAME = "JackpotsEvent";
        /// <summary>
        /// Registered with AnalyticsService.CreateImpression each time the bet selector impression
        /// is reported.
        /// </summary>
        private const string IMPRESSION_KEY = "jackpots_impkey";

        // generic (not action specific) properties
        private const string PROPERTY_MARK = "mark";
        private const string PROPERTY_PARAMETER = "parameter";
        private const string PROPERTY_POOL_ID = "pool_id";
        private const string PROPERTY_POOL_NAME = "pool_name";
        private const string PROPERTY_POOL_DURATION = "pool_duration";
        private const string PROPERTY_SLOT_POSITION_ID = "slot_position_id";
        private const string PROPERTY_JACKPOT_TYPE = "jackpot_type";
        /// <summary>
        /// Filled with a 1-based position: the slot at array index 0 yields "jackpot_type_1".
        /// </summary>
        private const string PREFIX_PROPERTY_JACKPOT_TYPE = "jackpot_type_{0}";
        private const string PREFIX_PROPERTY_BET_DENOMINATION = "bet_denomination_{0}";

        public const string PROPERTY_SET_ID = "set_id";
        public const string PROPERTY_NOT_ELIGIBLE = "not_eligible";

        // action specific properties
        private const string ACTION_JACKPOT_INIT = "jackpot_init";
        private const string ACTION_DRAWER_OPENED = "drawer_opened";
        private const string ACTION_DRAWER_CLOSED = "drawer_closed";
        private const string ACTION_DRAWER_CLICKED_SLOT = "drawer_clicked_slot";
        private const string ACTION_BET_SELECTOR_IMPRESSION = "bet_selector_impression";
        private const string ACTION_BET_SELECTOR_CLICKED = "bet_selector_clicked";
        private const string ACTION_JACKPOT_WINNER = "jackpot_winner";

        // generic property values
        public const string VALUE_ORIGIN = "jackpot_drawer";
        public const string VALUE_DEFAULT = "default";

        private IJackpotModel _model;
        /// <summary>
        /// Snapshot taken by ReportJackpotInit and reused for every later Redshift payload, even if
        /// the model's slots change afterwards.
        /// </summary>
        private IJackpotSlotDataModel[] _currentJackpotSlotsData;

        public JackpotAnalytics(IJackpotModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Resolves the F88Client singleton on every access rather than caching it.
        /// </summary>
        private IF88Client Client { get { return F88Client.Instance; } }

        /// <summary>
        /// Only the model reference is dropped; the slot snapshot is kept, and later reports will
        /// fail when they read _model.
        /// </summary>
        public void Dispose()
        {
            _model = null;
        }

        public void ReportJackpotInit()
        {
            F88AnalyticsEvent e = GetNewBaseEvent(ACTION_JACKPOT_INIT);
            e.SetProperty(PROPERTY_PARAMETER, "_");

            // Refreshes the shared snapshot, so this call defines the slot keys sent by every
            // Redshift report that follows.
            _currentJackpotSlotsData = _model.GetAllSlotData();

            Dictionary<string, object> redshiftDict = new Dictionary<string, object>();

            // With three slots, the event gets slot_1..slot_3 and jackpot_type_1..jackpot_type_3,
            // holding each slot's SlotID and JackpotType.
            for (int i = 0; i < _currentJackpotSlotsData.Length; i++)
            {
                e.SetProperty("slot_" + ( i + 1 ), _currentJackpotSlotsData[i].SlotID);
                e.SetProperty(string.Format(PREFIX_PROPERTY_JACKPOT_TYPE, ( i + 1 )), _currentJackpotSlotsData[i].JackpotType);
            }

            Client.Broadcast(e);

            // The broadcast above always happens; only the Redshift copy depends on this flag.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                SetBasicRedshiftDictionary(redshiftDict);

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.JackpotInit, redshiftDict);
            }
        }

        public void ReportDrawerStateSet(bool isSetToOpen)
        {
            string action = isSetToOpen ? ACTION_DRAWER_OPENED : ACTION_DRAWER_CLOSED;

            F88AnalyticsEvent e = GetNewBaseEvent(action);
            e.SetProperty(PROPERTY_PARAMETER, "_");

            Client.Broadcast(e);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                SetBasicRedshiftDictionary(dict);

                SGAnalyticsEventIds id = isSetToOpen ? SGAnalyticsEventIds.JackpotDrawerOpened : SGAnalyticsEventIds.JackpotDrawerClosed;
                Client.AnalyticsService.SendEvent(id, dict);
            }
        }

        public void ReportDrawerSlotClicked(int slotID)
        {
            F88AnalyticsEvent e = GetNewBaseEvent(ACTION_DRAWER_CLICKED_SLOT);
            // The lookup may return null; the event then carries only the raw slotID as its
            // parameter, with no position or type.
            IJackpotSlotDataModel slotDataModel = _model.GetSlotDataByID(slotID);

            e.SetProperty(PROPERTY_PARAMETER, slotID);

            Dictionary<string, object> redshiftDict = new Dictionary<string, object>();

            if (slotDataModel != null)
            {
                // The position comes from the model's current array, not the snapshot, and uses
                // IndexOf equality. For example, the third element (index 2) reports position 3;
                // an element not found gives -1, which reports 0.
                int indexModel = _model.GetAllSlotData().ToList().IndexOf(slotDataModel);

                e.SetProperty(PROPERTY_SLOT_POSITION_ID, ( indexModel + 1 ));
                e.SetProperty(PROPERTY_JACKPOT_TYPE, slotDataModel.JackpotType);

                // These keys are added before SetBasicRedshiftDictionary, and Dictionary.Add
                // throws on a duplicate key. So they must never collide with the slot_N or
                // jackpot_type_N keys.
                redshiftDict.Add(PROPERTY_SLOT_POSITION_ID, ( indexModel + 1 ));
                redshiftDict.Add(PROPERTY_JACKPOT_TYPE, slotDataModel.JackpotType);
            }

            Client.Broadcast(e);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                SetBasicRedshiftDictionary(redshiftDict);
                // The button value uses the slot id, not its position: slotID 42 gives "slot_42".
                redshiftDict.Add("button", string.Format("slot_{0}", slotID));

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.JackpotDrawerClicked, redshiftDict);
            }
        }

        public void ReportBetSelectorImpression(string jackpotType, long[] betDenoms)
        {
            // The impression is registered before the event is built, whether or not Redshift is
            // enabled.
            AnalyticsService.CreateImpression(IMPRESSION_KEY);

            F88AnalyticsEvent e = GetNewBaseEvent(ACTION_BET_SELECTOR_IMPRESSION);
            e.SetProperty(PROPERTY_PARAMETER, "_");
            e.SetProperty(PROPERTY_JACKPOT_TYPE, jackpotType);

            Dictionary<string, object> dict = new Dictionary<string, object>();

            // For betDenoms {100, 500}, the event and the dictionary both get
            // bet_denomination_1=100 and bet_denomination_2=500. An empty array adds none.
            for (int i = 0; i < betDenoms.Length; i++)
            {
                e.SetProperty(string.Format(PREFIX_PROPERTY_BET_DENOMINATION, ( i + 1 )), betDenoms[i]);
                dict.Add(string.Format(PREFIX_PROPERTY_BET_DENOMINATION, ( i + 1 )), betDenoms[i]);
            }

            Client.Broadcast(e);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                SetBasicRedshiftDictionary(dict);

                // Added after the basic slot keys; "jackpot_type" is distinct from the numbered
                // "jackpot_type_N" keys, so Add does not throw.
                dict.Add(PROPERTY_JACKPOT_TYPE, jackpotType);

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BetSelectorImpression, dict);
            }
        }

        public void ReportBetSelectorClicked(IJackpotPoolDataModel pool, string jackpotType, string buttonName)
        {
            F88AnalyticsEvent e = GetNewBaseEvent(ACTION_BET_SELECTOR_CLICKED);

            Dictionary<string, object> redshiftDict = new Dictionary<string, object>();

            // A null pool sends "_" as the parameter, and the Redshift payload then has no
            // pool_name or pool_id keys.
            if (pool == null)
            {
                e.SetProperty(PROPERTY_PARAMETER, "_");
            }
            else
            {
                e.SetProperty(PROPERTY_PARAMETER, pool.Name);
                e.SetProperty(PROPERTY_POOL_ID, pool.PoolId);
                redshiftDict.Add(PROPERTY_POOL_NAME, pool.Name);
                redshiftDict.Add(PROPERTY_POOL_ID, pool.PoolId);
            }

            // The button and jackpot type are set in both branches, so they are present whether or
            // not a pool was given.
            e.SetProperty(PROPERTY_JACKPOT_TYPE, jackpotType);
            e.SetProperty("button", buttonName);

            Client.Broadcast(e);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                SetBasicRedshiftDictionary(redshiftDict);
                redshiftDict.Add("button", buttonName);
                redshiftDict.Add(PROPERTY_JACKPOT_TYPE, jackpotType);

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BetSelectClicked, redshiftDict);
            }
        }

        public void ReportJackpotWinner(int setID, int poolID, string jackpotType, long winAmount, long poolDuration, string poolName)
        {
            F88AnalyticsEvent e = GetNewBaseEvent(ACTION_JACKPOT_WINNER);
            e.SetProperty(PROPERTY_SET_ID, setID);
            e.SetProperty(PROPERTY_POOL_ID, poolID);
            e.SetProperty(PROPERTY_POOL_DURATION, poolDuration);
            // The win amount is sent under the generic "value" key in both the broadcast event and
            // the Redshift dictionary.
            e.SetProperty("value", winAmount);
            e.SetProperty(PROPERTY_JACKPOT_TYPE, jackpotType);
            e.SetProperty(PROPERTY_PARAMETER, poolName);

            Client.Broadcast(e);

            // Reporting to Redshift
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> redshiftDict = new Dictionary<string, object>();
                redshiftDict.Add("value", winAmount);
                redshiftDict.Add(PROPERTY_POOL_ID, poolID);
                redshiftDict.Add(PROPERTY_POOL_NAME, poolName);
                redshiftDict.Add(PROPERTY_POOL_DURATION, poolDuration);
                redshiftDict.Add(PROPERTY_JACKPOT_TYPE, jackpotType);
                SetBasicRedshiftDictionary(redshiftDict);

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.JackpotWinnerFeature, redshiftDict);
            }
        }

        /// <summary>
        /// Public, so callers outside this class can build an event with the same base properties
        /// and then add their own.
        /// </summary>
        public F88AnalyticsEvent GetNewBaseEvent(string action)
        {
            F88AnalyticsEvent basicEvent = new F88AnalyticsEvent(BASE_EVENT_NAME);

            basicEvent.SetProperty("action", action);
            basicEvent.SetProperty(PROPERTY_SET_ID, _model.SetID);
            // The theme stays "default" unless a theme exists, the game state is Lobby or Slot,
            // and the matching prefab name is not empty. For example, in the Slot state with a
            // non-empty SlotContainerPrefabName, that name is used. In any other state, "default"
            // remains.
            string theme = VALUE_DEFAULT;

            if (_model.Theme != null)
            {
                if (Client.GetCurrentGameState() == eGameState.Lobby && !_model.Theme.LobbyContainerPrefabName.IsNothing())
                {
                    theme = _model.Theme.LobbyContainerPrefabName;
                }

                // The game state is queried again here; whichever check matches last decides the
                // theme.
                if (Client.GetCurrentGameState() == eGameState.Slot && !_model.Theme.SlotContainerPrefabName.IsNothing())
                {
                    theme = _model.Theme.SlotContainerPrefabName;
                }
            }

            basicEvent.SetProperty("theme", theme);
            // The location is read from the analytics service at the moment the event is built,
            // not stored by this class.
            basicEvent.SetProperty("location", Client.AnalyticsService.Location);

            return basicEvent;
        }

        /// <summary>
        /// Appends slot_N and jackpot_type_N entries from the snapshot to the caller's dictionary.
        /// It throws if the snapshot has not been taken yet, or if any of those keys is already
        /// present.
        /// </summary>
        private void SetBasicRedshiftDictionary(IDictionary<string, object> dict)
        {
            for (int i = 0; i < _currentJackpotSlotsData.Length; i++)
            {
                dict.Add("slot_" + ( i + 1 ), _currentJackpotSlotsData[i].SlotID);
                dict.Add(string.Format(PREFIX_PROPERTY_JACKPOT_TYPE, ( i + 1 )), _currentJackpotSlotsData[i].JackpotType);
            }
        }
    }
}
