/*
 * Tracks the hourly bonus feed and its time-limited boost, turning each incoming
 * F88HourlyBonusFeatureData payload into a broadcast F88HourlyBonusUpdateEvent with an absolute
 * UTC end time. When a payload carries boost data, a countdown is restarted through
 * Client.TimerManager and the boost is enabled. The kill signal from the latest stored timer
 * disables the boost again. A flag in F88PlayerPrefs decides whether the tutorial popup is
 * requested; finishing the tutorial saves that flag, sends analytics and broadcasts a collect
 * request. ClearDataEvent resets the stored data and drops all boost subscribers.
 */
using System;
using RENNOTIA.Client.F88.Managers;
using RENNOTIA.Client.F88;
using static RENNOTIA.Client.F88.RestartGameState;
using UnityEngine;
using UnityEngine.Events;

public class F88HourlyBonusManager : BaseManager {

	public const string ASSET_NAME = "HourlyBonusManager";
	/// <summary>
	/// F88PlayerPrefs key; a stored value of 1 means the tutorial was completed, and any other
	/// value lets a tutorial payload open it.
	/// </summary>
	public const string HAS_SEEN_HOURLY_BOOST_TUTORIAL = "HasSeenHourlyBoostTutorial";

	/// <summary>
	/// Both events share this delegate: started listeners receive the payload's boost data, while
	/// ended listeners are always invoked with null.
	/// </summary>
	public delegate void BoostDelegate(F88HourlyBonusFeatureData.HourlyBoostData data = null);
	public event BoostDelegate HourlyBonusBoostStartedEvent;
	public event BoostDelegate HourlyBonusBoostEndedEvent;

	public F88HourlyBonusFeatureData HourlyBonusData { get; private set; }
	public F88HourlyBonusUpdateEvent HourlyBonusUpdateData { get; private set; }
	public bool IsBoostActive { get; private set; }
	[HideInInspector]
	public string TimerToken { get; private set; }

	/// <summary>
	/// HourlyBonusData starts as an empty instance so readers see a non-null object before the
	/// first payload arrives.
	/// </summary>
	public F88HourlyBonusManager() {
		Client.HourlyBonusManager = this;
		HourlyBonusData = new F88HourlyBonusFeatureData();
		TimerToken = string.Empty;
		Client.Add<F88HourlyBonusFeatureData>(handleBoostFeatureDataReceived, uint.MaxValue);
		Client.Add<ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
	}

	/// <summary>
	/// Removes exactly the two handlers added in the constructor.
	/// </summary>
	protected override void OnDispose() {
		Client.Remove<F88HourlyBonusFeatureData>(handleBoostFeatureDataReceived);
		Client.Remove<ClearDataEvent>(OnClearDataEvent);
	}

	public void EnableBoost(F88HourlyBonusFeatureData.HourlyBoostData data = null) {
		IsBoostActive = true;
		if (HourlyBonusBoostStartedEvent != null) {
			HourlyBonusBoostStartedEvent(data);
		}
	}

	public void DisableBoost(F88HourlyBonusFeatureData.HourlyBoostData data = null) {
		IsBoostActive = false;
		if (HourlyBonusBoostEndedEvent != null) {
			HourlyBonusBoostEndedEvent(null);
		}
	}

	/// <summary>
	/// Used as the tutorial popup callback set in beginTutorial; secondsInTutorial is not read
	/// here.
	/// </summary>
	public void OnTutorialCompleted(int secondsInTutorial) {
		F88PlayerPrefs.SetInt(HAS_SEEN_HOURLY_BOOST_TUTORIAL, 1);
		F88AnalyticsEvent completedTutorialEvent = new F88AnalyticsEvent("TutorialCompleted");
		completedTutorialEvent.SetProperty("feature_name", "hourly_boost");
		Client.Broadcast(completedTutorialEvent);
		Client.Broadcast(ScriptableObject.CreateInstance<F88HourlyCollectRequest>());
	}

	#region private

	/// <summary>
	/// The tutorial check runs first, so its popup request is broadcast ahead of the timer setup
	/// and the update broadcast.
	/// </summary>
	private void handleBoostFeatureDataReceived(F88HourlyBonusFeatureData data) {
		HourlyBonusData = data;
		if (HourlyBonusData.BoostData != null && HourlyBonusData.BoostData.IsTutorial && F88PlayerPrefs.GetInt(HAS_SEEN_HOURLY_BOOST_TUTORIAL) != 1) {
			beginTutorial();
		}
		handleHourlyBonusData();
	}

	private void handleHourlyBonusData() {
		if (HourlyBonusData == null) {
			return;
		}

		// Relative seconds become an absolute UTC time, e.g. SecondsLeft 90 received at 12:00:00
		// gives an EndTime of 12:01:30.
		HourlyBonusUpdateData = new F88HourlyBonusUpdateEvent() {
			EndTime = DateTime.UtcNow + TimeSpan.FromSeconds(HourlyBonusData.SecondsLeft),
			Amount = HourlyBonusData.AmountNoCents,
		};

		if (HourlyBonusData.BoostData != null) {
			// A new token is created on every payload with boost data and replaces the stored one
			// after stopping the earlier timer.
			if (!string.IsNullOrEmpty(TimerToken)) {
				Client.TimerManager.StopTimer(TimerToken);
			}
			TimerToken = Client.TimerManager.CreateTimer(DateTime.UtcNow + TimeSpan.FromSeconds(HourlyBonusData.BoostData.SecondsLeft), eTimeFormatType.HoursMinutesSecondsPadded, null, onTimerKillSignal);
			Client.TimerManager.StartTimer(TimerToken);
			// Runs on every payload with boost data, so started listeners can fire again while the
			// boost is already active.
			EnableBoost(HourlyBonusData.BoostData);
		}
		// Sent whether or not the payload carried boost data.
		Client.Broadcast(HourlyBonusUpdateData);
	}

	private void beginTutorial() {
		TutorialConfig tutorialConfig = F88TutorialConfigs.GetHourlyBoostTutorialConfig();
		tutorialConfig.Callback = OnTutorialCompleted;

		var initialPopupData = new System.Collections.Generic.Dictionary<string, object>();
		initialPopupData.Add("PopupConfig", tutorialConfig);
		Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.Tutorial.ToString(), 0, initialPopupData, false));
	}

	/// <summary>
	/// DisableBoost runs before the events are nulled, so current ended listeners hear the reset
	/// before every subscription is dropped.
	/// </summary>
	private void OnClearDataEvent(ClearDataEvent eventData) {
		HourlyBonusData = new F88HourlyBonusFeatureData();
		HourlyBonusUpdateData = null;
		DisableBoost();
		HourlyBonusBoostStartedEvent = null;
		HourlyBonusBoostEndedEvent = null;
	}

	private void onTimerKillSignal(string token) {
		// Acts only when the signal comes from the latest stored timer.
		if (token != TimerToken) {
			return;
		}
		Client.TimerManager.StopTimer(TimerToken);
		DisableBoost();
	}

	#endregion
}
