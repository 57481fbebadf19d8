/*
 * Handles level-up payloads by storing their boost data, keeping a single countdown timer in step
 * with its remaining seconds, and turning gained levels into an F88LevelUpEvent that opens the
 * LevelUp popup. Each boost update may request the tutorial popup, then creates or extends the
 * timer and raises the started event. The timer's kill signal clears the boost data and raises the
 * ended event. Assets for newly unlocked slots and episodes are requested before the popup.
 * ClearDataEvent disables the boost, drops the data and removes boost subscribers.
 */
using System;
using RENNOTIA.Client;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Managers;
using static RENNOTIA.Client.F88.RestartGameState;
using UnityEngine;
using UnityEngine.Events;

public class F88LevelUpManager : BaseManager {

	public const string ASSET_NAME = "LevelUpManager";
	public const string HAS_SEEN_LEVEL_UP_BOOST_TUTORIAL = "HasSeenLevelUpBoostTutorial";

	/// <summary>
	/// Started listeners receive the stored boost data; ended listeners are always invoked with
	/// null.
	/// </summary>
	public delegate void BoostDelegate(F88LevelUpBoostData data = null);
	public delegate void TutorialButtonDelegate();
	public event BoostDelegate LevelUpBoostStartedEvent;
	public event BoostDelegate LevelUpBoostEndedEvent;
	/// <summary>
	/// Raised at the end of OnTutorialCompleted, after the flag is saved and the analytics event is
	/// broadcast.
	/// </summary>
	public event TutorialButtonDelegate OnTutorialButtonPressEvent;

	public F88LevelUpBoostData LevelUpBoostData { get; private set; }
	[HideInInspector]
	public string TimerToken { get; private set; }
	public bool IsBoostActive { get; private set; }

	/// <summary>
	/// LevelUpBoostData starts as an empty instance, so CheckForLevelUpBoostFeatureData has data to
	/// read before any payload arrives.
	/// </summary>
	public F88LevelUpManager() {
		Client.LevelUpManager = this;
		LevelUpBoostData = new F88LevelUpBoostData();
		TimerToken = string.Empty;
		Client.Add<F88LevelupFeatureData>(handleLevelUpFeatureDataReceived, uint.MaxValue);
		Client.Add<F88LevelUpEvent>(handleLevelUpEvent, uint.MaxValue);
		Client.Add<ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
	}

	protected override void OnDispose() {
		Client.Remove<F88LevelupFeatureData>(handleLevelUpFeatureDataReceived);
		Client.Remove<F88LevelUpEvent>(handleLevelUpEvent);
		Client.Remove<ClearDataEvent>(OnClearDataEvent);
	}

	public void EnableBoost(F88LevelUpBoostData data = null) {
		IsBoostActive = true;
		if (LevelUpBoostStartedEvent != null) {
			LevelUpBoostStartedEvent(data);
		}
	}

	public void DisableBoost(F88LevelUpBoostData data = null) {
		IsBoostActive = false;
		if (LevelUpBoostEndedEvent != null) {
			LevelUpBoostEndedEvent(null);
		}
	}

	/// <summary>
	/// Goes through Client.Broadcast, so handleLevelUpEvent (subscribed in the constructor)
	/// receives it and requests the popup.
	/// </summary>
	public void SendLevelUpEvent(F88LevelupFeatureData data) {
		Client.Broadcast(new F88LevelUpEvent() { levelUpData = data});
	}

	public void OnTutorialCompleted(int secondsInTutorial) {
		F88PlayerPrefs.SetInt(HAS_SEEN_LEVEL_UP_BOOST_TUTORIAL, 1);
		F88AnalyticsEvent completedTutorialEvent = new F88AnalyticsEvent("TutorialCompleted");
		completedTutorialEvent.SetProperty("feature_name", "level_boost");
		Client.Broadcast(completedTutorialEvent);
		if (OnTutorialButtonPressEvent != null) {
			OnTutorialButtonPressEvent();
		}
	}

	/// <summary>
	/// Re-runs boost handling on the stored data: tutorial check, timer create-or-extend, and the
	/// started event.
	/// </summary>
	public void CheckForLevelUpBoostFeatureData() {
		handleLevelUpBoostData();
	}

	#region private

	/// <summary>
	/// Boost data and gained levels are handled independently. A payload without boost data keeps
	/// the previous boost, and a null payload is ignored.
	/// </summary>
	private void handleLevelUpFeatureDataReceived(F88LevelupFeatureData data) {
		if (data != null) {
			if (data.BoostData != null) {
				LevelUpBoostData = data.BoostData;
				handleLevelUpBoostData();
			}
			// With GainedLevels 0 nothing is sent; with 2, one event carrying the whole payload is
			// sent.
			if (data.GainedLevels > 0) {
				SendLevelUpEvent(data);
			}
		}
	}

	private void handleLevelUpBoostData() {
		// beginTutorial clears IsTutorial on the stored object, so rerunning this with the same
		// data does not reopen the popup even before the flag is saved.
		if (LevelUpBoostData.IsTutorial && F88PlayerPrefs.GetInt(HAS_SEEN_LEVEL_UP_BOOST_TUTORIAL) != 1) {
			beginTutorial();
		}

		// Keeps a single timer: if TimerManager still knows the stored token, only its end time
		// moves, e.g. SecondsLeft 600 puts the end ten minutes from now.
		if (!Client.TimerManager.TimerTokenExists(TimerToken)) {
			TimerToken = Client.TimerManager.CreateTimer(DateTime.UtcNow + TimeSpan.FromSeconds(LevelUpBoostData.SecondsLeft), eTimeFormatType.HoursMinutesSecondsPadded, null, onTimerKillSignal);
			Client.TimerManager.StartTimer(TimerToken);
		}
		else {
			Client.TimerManager.UpdateTimerEndTime(TimerToken, DateTime.UtcNow + TimeSpan.FromSeconds(LevelUpBoostData.SecondsLeft));
		}

		EnableBoost(LevelUpBoostData);
	}

	/// <summary>
	/// Asset loading starts before the popup request; RewardData is read without a null check.
	/// </summary>
	private void handleLevelUpEvent(F88LevelUpEvent data) {
		HandlePreLoadExtraPopupAssets(data.levelUpData.RewardData);
		var initialPopupData = new System.Collections.Generic.Dictionary<string, object>();
		initialPopupData.Add("Data", data.levelUpData);
		Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.LevelUp.ToString(), initialPopupData, false));
	}

	/// <summary>
	/// In each list, entries with an empty name are skipped. An entry whose named asset is in the
	/// manifest loads it and ends the loop. If the named asset is absent, the entry's ID-based
	/// circle asset loads when present; otherwise the loop ends. Example: slots A (circle only) and
	/// B (named asset), followed by C, load A's circle, then B's asset, and C is never checked.
	/// </summary>
	private void HandlePreLoadExtraPopupAssets(F88LevelupRewardData rewardData) {
		if (rewardData.UnlockedSlots != null) {
			foreach (F88LevelupUnlockSlotData.LevelupSlotData data in rewardData.UnlockedSlots.SlotData) {
				if (!data.Name.IsNothing()) {
					bool hasSlotAsset = !data.Name.IsNothing() && Client.Assets.Manifest.HasClientAsset(data.Name);
					if (hasSlotAsset) {
						Client.LoadAsset(data.Name);
						break;
					}
					if (!Client.Assets.Manifest.HasClientAsset("SlotCircle_{0}".Formato(data.ID))) {
						break;
					}
					Client.LoadAsset("SlotCircle_{0}".Formato(data.ID), OnLoadSuccess, OnLoadError);
				}
			}
		}

		if (rewardData.UnlockedEpisodes != null) {
			foreach (F88LevelupEpisodeUnlockData.LevelupEpisodeData data in rewardData.UnlockedEpisodes.EpisodeData) {
				if (!data.Name.IsNothing()) {
					bool hasEpisodeAsset = !data.Name.IsNothing() && Client.Assets.Manifest.HasClientAsset(data.Name);
					if (hasEpisodeAsset) {
						Client.LoadAsset(data.Name);
						break;
					}
					if (!Client.Assets.Manifest.HasClientAsset("LobbyCircle_{0}".Formato(data.ID))) {
						break;
					}
					Client.LoadAsset("LobbyCircle_{0}".Formato(data.ID));
				}
			}
		}
	}

	/// <summary>
	/// Load outcomes are ignored; only the slot circle load passes these callbacks.
	/// </summary>
	private void OnLoadError(Exception arg0) { }

	private void OnLoadSuccess(SGAssetManifestScriptableObject arg0) { }

	/// <summary>
	/// DisableBoost runs first so ended listeners are notified before the data and all
	/// subscriptions are cleared.
	/// </summary>
	private void OnClearDataEvent(ClearDataEvent eventData) {
		DisableBoost();
		deleteBoostData();
		LevelUpBoostStartedEvent = null;
		LevelUpBoostEndedEvent = null;
	}

	private void deleteBoostData() {
		LevelUpBoostData = null;
	}

	/// <summary>
	/// The saved flag is written only on completion, so a later payload with IsTutorial true can
	/// reopen the tutorial until then.
	/// </summary>
	private void beginTutorial() {
		LevelUpBoostData.IsTutorial = false;
		TutorialConfig tutorialConfig = F88TutorialConfigs.GetLevelupBoostTutorialConfig();
		tutorialConfig.Callback = OnTutorialCompleted;

		var initialPopupData = new System.Collections.Generic.Dictionary<string, object>();
		initialPopupData.Add("PopupConfig", tutorialConfig);
		Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.Tutorial.ToString(), 0, initialPopupData, false));
	}

	/// <summary>
	/// Payload wrapper broadcast by SendLevelUpEvent and consumed by handleLevelUpEvent.
	/// </summary>
	public class F88LevelUpEvent {
		public F88LevelupFeatureData levelUpData;
	}

	/// <summary>
	/// Stops the timer under the stored TimerToken, drops the boost data, then notifies ended
	/// listeners.
	/// </summary>
	private void onTimerKillSignal(string token) {
		Client.TimerManager.StopTimer(TimerToken);
		LevelUpBoostData = null;
		DisableBoost();
	}

	#endregion
}
