/*
 * Keeps the XP boost state in step with boost data arriving through Client. Each received payload
 * replaces XpBoostData, and when it carries a Boost, a countdown in Client.TimerManager is created
 * and started, or has its end moved, to SecondsLeft from now, and the boost is enabled. The
 * timer's kill signal stops the timer and disables the boost. Loading a slot with a boost entry
 * starts the tutorial until the player-prefs flag records that it was seen, and the clear-data
 * event resets the data and drops all start and end subscribers.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Managers;
using UnityEngine;
using UnityEngine.Events;

public class F88XpBoostManager : BaseManager
{
	public delegate void BoostDelegate(F88XpBoostFeatureData data = null);

	public delegate void TutorialButtonDelegate();

    public event BoostDelegate XpBoostStartedEvent;
    public event BoostDelegate XpBoostEndedEvent;

    public event TutorialButtonDelegate OnTutorialButtonPressEvent;

    public const string ASSET_NAME = "XpBoostManager";
    public const string HAS_SEEN_XP_BOOST_TUTORIAL = "HasSeenXpBoostTutorial";

    public F88XpBoostFeatureData XpBoostData { get; private set; }

    [HideInInspector]
    public string TimerToken { get; private set; }

    public bool IsBoostActive { get; private set; }

    /// <summary>
    /// Registers itself and its handlers from the constructor, so Client has to be available when
    /// the manager is created; OnDispose removes the same three handlers.
    /// </summary>
    public F88XpBoostManager()
    {
        //- adding self to client for convenient accessibility 
        Client.XpBoostManager = this;

        XpBoostData = new F88XpBoostFeatureData();
        // No timer exists under this token yet, so the first payload with a Boost creates one.
        TimerToken = string.Empty;

        Client.Add<F88XpBoostFeatureData>(handleXpBoostFeatureDataReceived);
        Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
        Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent);
    }

    protected override void OnDispose()
    {
        Client.Remove<F88XpBoostFeatureData>(handleXpBoostFeatureDataReceived);
        Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
        Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
    }

    public  void EnableBoost(F88XpBoostFeatureData data = null)
    {
        IsBoostActive = true;

        if (XpBoostStartedEvent != null)
        {
            XpBoostStartedEvent(data);
        }
    }

    public  void DisableBoost(F88XpBoostFeatureData data = null)
    {
        // Listeners of XpBoostEndedEvent always receive null; the data argument is not passed on.
        IsBoostActive = false;

        if (XpBoostEndedEvent != null)
        {
            XpBoostEndedEvent(null);
        }
    }

    public void OnTutorialCompleted(int secondsInTutorial)
    {
        // Storing 1 is what OnSlotLoadCompleted checks, so once set the tutorial is not offered
        // again.
        F88PlayerPrefs.SetInt(HAS_SEEN_XP_BOOST_TUTORIAL, 1);

        var combinedComboAnalyticEvent = new F88AnalyticsEvent("TutorialCompleted");
        combinedComboAnalyticEvent.SetProperty("feature_name", "xp_boost");
        Client.Broadcast(combinedComboAnalyticEvent);

        if (OnTutorialButtonPressEvent != null)
        {
            OnTutorialButtonPressEvent();
        }
    }

    public void CheckForXpBoostFeatureData()
    {
        handleXpBoostData();
    }

    /// <summary>
    /// Null means the slot has no boost entry, as distinct from any multiplier value.
    /// </summary>
    public float? GetXpBoostMultiplier(int slotId)
    {
        if (!HasXpBoostData(slotId))
            return null;

        return XpBoostData.Boost.GamesBoostDictionary[slotId].Multiplier;
    }

    bool HasXpBoostData(int slotId)
    {
        if (XpBoostData == null
            || XpBoostData.Boost == null
            || XpBoostData.Boost.GamesBoostDictionary == null
            || !XpBoostData.Boost.GamesBoostDictionary.ContainsKey(slotId))
        {
            return false;
        }

        return true;
    }

    void handleXpBoostFeatureDataReceived(F88XpBoostFeatureData data)
    {
        // A null payload is stored as is; handleXpBoostData then does nothing, leaving the boost
        // flag and timer unchanged.
        XpBoostData = data;
        handleXpBoostData();
    }

    private void handleXpBoostData()
    {
        // Payloads without a Boost leave IsBoostActive as it was; in this class the kill signal is
        // what turns the boost off.
        if (XpBoostData != null && XpBoostData.Boost != null)
        {
            //-Boost timer
            if (!Client.TimerManager.TimerTokenExists(TimerToken))
            {
                // For SecondsLeft 3600, the timer ends one hour after now and counts down from
                // about "01:00:00".
                TimerToken = Client.TimerManager.CreateTimer(
                        (DateTime.UtcNow + TimeSpan.FromSeconds((double)XpBoostData.Boost.SecondsLeft)),
                        eTimeFormatType.HoursMinutesSecondsPadded,
                        null,
                        onTimerKillSignal);
                Client.TimerManager.StartTimer(TimerToken);
            }
            else
            {
                // An existing timer keeps its token and only has its end moved; its active flag is
                // not changed here.
                Client.TimerManager.UpdateTimerEndTime(
                    TimerToken,
                    (DateTime.UtcNow + TimeSpan.FromSeconds((double)XpBoostData.Boost.SecondsLeft)));
            }

            // Runs on every payload with a Boost, so XpBoostStartedEvent can fire several times
            // with no end in between.
            EnableBoost(XpBoostData);
        }
    }

    private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
    {
        // Starts the tutorial only when the loaded slot has a boost entry; Boost may be null.
        if (XpBoostData.IsTutorial && F88PlayerPrefs.GetInt(HAS_SEEN_XP_BOOST_TUTORIAL, 0) != 1 && HasXpBoostData(eventData.State.SlotData.ID))
        {
            beginTutorial();
        }
    }

    private void beginTutorial()
    {
        TutorialConfig config = F88TutorialConfigs.GetXpBoostTutorialConfig();
        // Completing the tutorial calls back into OnTutorialCompleted, which sets the seen flag.
        config.Callback = OnTutorialCompleted;

        Dictionary<string, object> popupData = new Dictionary<string, object>();
        popupData.Add("PopupConfig", config);

        // Requests the Tutorial popup with the config under the "PopupConfig" key.
        Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.Tutorial.ToString(), 0, popupData));
    }

    private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
    {
        // IsBoostActive and TimerToken are kept. If the timer manager has also cleared its timers
        // on this event, the next Boost payload finds no timer under the token and creates a new
        // one.
        this.XpBoostData = new F88XpBoostFeatureData();

        this.XpBoostStartedEvent = null;
        this.XpBoostEndedEvent = null;
    }

    private void onTimerKillSignal(string token)
    {
        // The timer manager has already deactivated the expired timer before sending this signal,
        // so this call changes nothing there; the timer entry also stays in the manager's
        // dictionary.
        Client.TimerManager.StopTimer(TimerToken);
        DisableBoost();
    }
}
