/*
 * Drives the level-up gifts widget across scene changes. The constructor subscribes to model,
 * spin, scene-state and player-level events, and Dispose unsubscribes before running the kill
 * path. When a lobby or slot finishes loading, the matching view asset is created asynchronously
 * if the model has a TimerToken; an unload or the kill signal destroys it and removes it from the
 * LayoutController. Gift clicks go to the model, gift updates and level changes go to the live
 * view, and spin start and finish lock and unlock it. An unclaimed-gifts event opens a popup whose
 * callback sends a claim-all request and credits the reward once the request completes.
 */
namespace RENNOTIA.Client.F88
{
	using System;
	using UnityEngine;
	using UnityEngine.Events;
    using System.Collections.Generic;


    public class F88LevelupGiftsController : IDisposable
	{

		#region Public Types
		/// <summary>
		/// Handed to the popup inside its data dictionary; invoking it with a reward starts the
		/// claim-all request.
		/// </summary>
		public delegate void ClaimAllGiftsDelegate(long reward);
		#endregion

		#region Constants

		const string ASSET_LOBBY_VIEW = "LevelupGiftsLobbyView";
		const string ASSET_SLOT_VIEW = "LevelupGiftsSlotView";

        /// <summary>
        /// Keys of the dictionary passed to the LevelUpGiftsClaim popup, public so the popup side
        /// can read the same entries.
        /// </summary>
        public const string POPUP_DATA_LEVEL_UP_GIFTS_CLAIM = "LevelUpGiftsClaim";
        public const string ANALYTICS = "analytics";
        public const string POPUP_CLAIM_CALLBACK = "LevelUpGiftsClaimCallback";

        /// <summary>
        /// Formatted with the player's ID; this code leaves the bracketed root token as written.
        /// </summary>
        const string FORMAT_CLAIM_ALL_ENDPOINT = "/[ROOT_ENDPOINT_PH]/all_gifts/{0}";
        const string FORMAT_CLAIM_ALL_ROOT_ENDPOINT = "level_up_gifts/claim";

        const string ERROR_CREATING_PRIORIZE_WIDGET = "Can't create prioritize widget for LevelupGifts";
		#endregion

		#region Private Fields

		IF88LevelupGiftsModel _currentModel;
		IF88LevelupGiftsView _currentView;
		F88LevelupGiftsAnalytics _analytics;
		/// <summary>
		/// Set by OnKillSignal and never cleared, so a view whose asset finishes loading afterwards
		/// is destroyed as soon as it arrives.
		/// </summary>
		bool _featureWasKilled = false;
		LayoutController _layoutController;


		#endregion

		#region Public Properties

		public IF88Client Client
		{
			get { return F88Client.Instance; }
		}

		#endregion

		#region IF88Modal implementation

		public F88LevelupGiftsController (IF88LevelupGiftsModel model, LayoutController layoutController, F88LevelupGiftsAnalytics analytics)
		{
			_currentModel = model;
			_layoutController = layoutController;
			_analytics = analytics;

			RegisterToEvents();
		}

		/// <summary>
		/// Unsubscribes first so no further events reach this instance, then destroys any live view
		/// and marks the feature killed.
		/// </summary>
		public void Dispose ()
		{
			UnregisterToEvents();
			OnKillSignal();
		}

		#endregion

		#region Private

		private void RegisterToEvents ()
		{
			_currentModel.GiftUpdateEvent += OnGiftUpdated;
			_currentModel.KillSignalEvent += OnKillSignal;
			_currentModel.UnclaimedGiftsEvent += OnUnclaimedGiftsEvent;

            Client.Slots.SpinStartedEvent += OnSpinStarted;
            Client.Slots.SpinFinishedEvent += OnSpinFinished;
			Client.Add<SlotGameState.LoadCompleted>(OnSlotGameLoadCompleted, uint.MaxValue);
			Client.Add<SlotGameState.UnloadStarted>(OnSlotGameUnloadStarted, uint.MaxValue);
			Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted, uint.MaxValue);
			Client.Add<LobbyGameState.UnloadStarted>(OnLobbyUnloadStarted, uint.MaxValue);

			Client.F88Player.Level.OnChanged.AddListener(OnPlayerLevelUpdated);
		}

		private void UnregisterToEvents ()
		{
			_currentModel.GiftUpdateEvent -= OnGiftUpdated;
			_currentModel.KillSignalEvent -= OnKillSignal;
			_currentModel.UnclaimedGiftsEvent -= OnUnclaimedGiftsEvent;

            Client.Slots.SpinStartedEvent -= OnSpinStarted;
            Client.Slots.SpinFinishedEvent -= OnSpinFinished;
			Client.Remove<SlotGameState.LoadCompleted>(OnSlotGameLoadCompleted);
			Client.Remove<SlotGameState.UnloadStarted>(OnSlotGameUnloadStarted);
			Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
			Client.Remove<LobbyGameState.UnloadStarted>(OnLobbyUnloadStarted);

			Client.F88Player.Level.OnChanged.RemoveListener(OnPlayerLevelUpdated);
		}

		/// <summary>
		/// Callback of Client.CreateAsset, which can arrive after the kill signal, hence the check
		/// below. The view is set up with the timer, the gift-claim handler and the shared
		/// analytics object. If it carries an F88PrioritizedWidget, it is registered with the
		/// layout for the feature's SecondsLeft; otherwise only a breadcrumb is logged.
		/// </summary>
		private void OnViewAssetCreated (GameObject go, int instanceCount)
		{
			_currentView = go.GetComponent<IF88LevelupGiftsView>();

			if (_currentView == null)
			{
				Client.Crittercism.CallLogHandledException(new Exception("F88LevelupGiftsView component not existing in game object"));
				return;
			}

			if (_featureWasKilled)
			{
				_currentView.DestroySelf();
				_currentView = null;
				return;
			}

			_currentView.Setup(_currentModel.TimerToken, OnClaimGift, _analytics);
			_currentView.UpdatePlayerLevel((int)Client.F88Player.Level.Value);

			F88PrioritizedWidget prioritize_widget = go.GetComponent<F88PrioritizedWidget>();
			if (prioritize_widget == null)
			{
				Client.Crittercism.CallLeaveBreadcrumb(ERROR_CREATING_PRIORIZE_WIDGET, eActionSourceType.Service);
			}
			else
			{
				_layoutController.AddWidget(prioritize_widget, "LevelUpGifts", _currentModel.FeatureSet.SecondsLeft);
			}
		}

        private void OnSpinStarted()
        {
            if(_currentView == null)
            {
                return;
            }

            // Interaction stays locked until OnSpinFinished unlocks it.
            _currentView.LockInterface();
        }

        private void OnSpinFinished()
        {
            if(_currentView == null)
            {
                return;
            }

            _currentView.UnlockInterface();
        }

        private void OnClaimGift (F88LevelupGiftData giftData)
		{
            _currentModel.ClaimGift(giftData.Id);
		}

		private void OnGiftUpdated (List<F88LevelupGiftData> updateData)
		{
			if (_currentView == null)
			{
				return;
			}

			foreach (F88LevelupGiftData dataToUpdate in updateData)
			{
				_currentView.UpdateGiftStatus(dataToUpdate);
			}
		}

		/// <summary>
		/// Passes the data, the analytics object and the claim callback to the popup; the server
		/// request and the crediting happen only if the popup calls back.
		/// </summary>
		private void OnUnclaimedGiftsEvent (F88LevelupGiftsUnclaimedData data)
		{
            Dictionary<string, object> dataDict = new Dictionary<string, object>();
            dataDict.Add(F88LevelupGiftsController.POPUP_DATA_LEVEL_UP_GIFTS_CLAIM, data);
            dataDict.Add(F88LevelupGiftsController.ANALYTICS, _analytics);
            dataDict.Add(F88LevelupGiftsController.POPUP_CLAIM_CALLBACK, new ClaimAllGiftsDelegate(OnLevelUpGiftsClaimCallback));

			Client.PopupManager.ShowPopup(new F88PopupRequest(F88PopupManager.PopupNames.LevelUpGiftsClaim.ToString(), dataDict));
		}

		private void OnLevelUpGiftsClaimCallback(long reward)
        {
			string endPoint = FORMAT_CLAIM_ALL_ENDPOINT.Formato(Client.F88Player.ID);

			F88QuickServerRequest request = new F88QuickServerRequest(FORMAT_CLAIM_ALL_ROOT_ENDPOINT, endPoint);
			request.OnComplete.AddListener (
				() => {
					this.OnClaimAllResponse(reward);
				}
			);

			// Credits are added only in the request's OnComplete listener, using the reward
			// captured when the callback ran.
			Client.Broadcast(request);
		}

		private void OnClaimAllResponse(long reward)
		{
			Client.F88Player.Credits += reward;
		}

        private void OnPlayerLevelUpdated(uint level)
        {
            if(_currentView == null)
            {
                return;
            }

            _currentView.UpdatePlayerLevel((int)level);
        }

        private void OnLobbyUnloadStarted(LobbyGameState.UnloadStarted eventData)
        {
            DestroyView();
        }

        private void OnSlotGameLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
            CreateSlotView();
        }

        private void OnSlotGameUnloadStarted(SlotGameState.UnloadStarted eventData)
        {
            DestroyView();
        }

        private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            CreateLobbyView();
        }

        /// <summary>
        /// Also called from Dispose; a second call finds no view and only sets the flag again.
        /// </summary>
        private void OnKillSignal ()
        {
            _featureWasKilled = true;
            DestroyView();
        }

        private void DestroyView()
        {
            if(_currentView == null)
            {
                return;
            }

            // The widget is fetched from the view before DestroySelf, while the view still exists.
            _layoutController.RemoveWidget(_currentView.GetPrioritizedWidget());
            _currentView.DestroySelf();
            _currentView = null;
        }

        private void CreateLobbyView ()
		{
			// Without a TimerToken, no view is requested.
			if (_currentModel.TimerToken != null)
			{
				Client.CreateAsset(ASSET_LOBBY_VIEW, OnViewAssetCreated, OnViewCreationFailed);
			}
		}

		private void CreateSlotView ()
		{
			if (_currentModel.TimerToken != null)
			{
				Client.CreateAsset(ASSET_SLOT_VIEW, OnViewAssetCreated, OnViewCreationFailed);
			}
		}

		/// <summary>
		/// Logs the original exception, then writes a debug log with a new exception that carries
		/// its message.
		/// </summary>
		private void OnViewCreationFailed (Exception e)
		{
			F88Client.Instance.Crittercism.CallLogHandledException(e);

			string errorMessage = "LevelupGift Controller, OnViewCreationFailed, errorCode = {0}, message: {1}".Formato(22, e.Message);
			Exception exception = new Exception(errorMessage);

			F88LoggingUtil.DebugLog("F88LevelupGiftController", "OnViewCreationFailed", "Error_creating_view_{0}".Formato(22), exception);
		}

		#endregion
	}
}
