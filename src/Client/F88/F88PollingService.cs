/*
 * Keeps a repeating server poll running while the lobby or a slot is loaded. Loading either state
 * starts a first wait of the configured interval, or resumes the paused poll timer, and unloading
 * pauses it. When the timer expires, a poll request for the current state is sent. Its reply, a
 * failed request and an unsupported state all end in OnPollingResponse, which starts the next
 * timer from the server's interval or the configured one. _currentTimerToken tracks progress: it
 * is null before the first poll, empty while a request is in flight, and otherwise holds the
 * running timer.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Client.F88.Tech;

namespace RENNOTIA.Client.F88
{
	public class F88PollingService : IF88PollingService
	{
		#region Members

		private bool _inLobby;
		private string _currentTimerToken;
		/// <summary>
		/// Token of the one-off initial wait. It is set to empty when that wait fires.
		/// </summary>
		private string _waitingTimerToken;

		private const string CRITTERSISM_COULDNT_SEND_REQUEST = "Polling Service : Warning couldn't send a polling request because game state is {0}";

		#endregion
		/// <summary>
		/// True from sending a poll until its reply schedules the next timer. While it is set,
		/// other server responses don't reschedule polling.
		/// </summary>
		private bool _blockServerResponse;
		#region Constructor & Finalizers

		public F88PollingService(IF88Client client)
		{
			Client = client;
			// UnregisterEvents removes exactly these handlers, so the two lists must be kept in
			// step when a handler is added.
			Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
			Client.Add<F88PollingResponse>(OnPollingResponse, uint.MaxValue);
			Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted, uint.MaxValue);
			Client.Add<SlotGameState.UnloadStarted>(OnSlotUnloadStarted, uint.MaxValue);
			Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted, uint.MaxValue);
			Client.Add<LobbyGameState.UnloadStarted>(OnLobbyUnloadStarted, uint.MaxValue);
			Client.Add<SGServerService.SGServerResponseCompleted>(OnSGServerResponseCompleted,uint.MaxValue);
		}

		

		private IF88Client Client
		{
			get;
			set;
		}

		~F88PollingService()
		{
			UnregisterEvents();
		}

		#endregion

		#region IF88PollingService implementation

		public void SendPollRequest()
		{
			// Pausing first stops the running timer from firing a second request. The poll then
			// goes out at once, as if the timer had ended.
			PausePolling();
			OnTimerEnded(string.Empty);
		}

		public void PausePolling()
		{
			if (!String.IsNullOrEmpty(_currentTimerToken))
			{
				Client.TimerManager.PauseTimer(_currentTimerToken);
			}
		}

		public void ResumePolling()
		{
			if (!String.IsNullOrEmpty(_currentTimerToken))
			{
				Client.TimerManager.ResumeTimer(_currentTimerToken);
			}
		}

		#endregion

		#region Private methods

		private void SendPollingRequest()
		{
            // Relogin is switched off while the poll is outstanding, and OnPollingResponse
            // switches it back on.
            _blockServerResponse = true;
            Client.Broadcast(new ToggleReloginEvent(false));

			F88ServerRequest<F88PollingResponse> pollRequest = null;
			// Lobby and slot use different request types because each serializes a different ID
			// alongside the player ID.
			switch (Client.GetCurrentGameState())
			{
				case eGameState.Lobby:
					pollRequest = ScriptableObject.CreateInstance<F88PollingLobbyRequest>();
					break;
				case eGameState.Slot:
					pollRequest = ScriptableObject.CreateInstance<F88PollingSlotRequest>();
					break;
				default:
					// Any other game state sends no request; polling is rescheduled as after a
					// failed poll.
					Client.Crittercism.LeaveBreadcrumb(F88Extensions.Formato(CRITTERSISM_COULDNT_SEND_REQUEST, Client.GetCurrentGameState()));
					OnPollingResponse(null);
					break;
			}

			if (pollRequest != null)
			{
				// Transport failures go through OnPollingResponse with null, so polling goes on at
				// the configured interval.
				pollRequest.OnException.AddListener(OnPollRequestError);
				Client.Broadcast(pollRequest);
			}
		}

		private void OnPollRequestError(Exception e)
		{
			OnPollingResponse(null);
		}

		private void StartWaitingTimer()
		{
            // With polling disabled in config, every handler is removed, so later lobby or slot
            // loads never start polling again.
            if(!Client.ConfigData.PollSettingsConfig.Enabled)
            {
                UnregisterEvents();
                return;
            }

            // Null means no poll has run yet or the data was cleared, so the first poll waits one
            // configured interval. Otherwise the existing poll timer is resumed.
            if (_currentTimerToken == null)
            {
                // this timer is an initial waiting for assets to be loaded on the slot,
                _waitingTimerToken = Client.TimerManager.CreateTimer(Client.ConfigData.PollSettingsConfig.Interval, OnInitialWaitingEnded);
                Client.TimerManager.StartTimer(_waitingTimerToken);
            }
            else
            {
                ResumePolling();
            }
		}

		private void UnregisterEvents()
		{
			Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
			Client.Remove<F88PollingResponse>(OnPollingResponse);
			Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
			Client.Remove<SlotGameState.UnloadStarted>(OnSlotUnloadStarted);
			Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
			Client.Remove<LobbyGameState.UnloadStarted>(OnLobbyUnloadStarted);
			Client.Remove<SGServerService.SGServerResponseCompleted>(OnSGServerResponseCompleted);
		}

		#endregion

		#region Event Handlers

		private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
		{
			StartWaitingTimer();
		}

		private void OnSlotUnloadStarted(SlotGameState.UnloadStarted arg0)
		{
			PausePolling();
		}

		private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
		{
			StartWaitingTimer();
		}

		private void OnLobbyUnloadStarted(LobbyGameState.UnloadStarted arg0)
		{
			PausePolling();
		}

		private void OnClearDataEvent(RestartGameState.ClearDataEvent arg0)
		{
			// Forgets the poll timer, so the next lobby or slot load starts over with the initial
			// wait.
			_currentTimerToken = null;
		}


		private void OnSGServerResponseCompleted(SGServerService.SGServerResponseCompleted response)
		{
			// While no poll is outstanding, any completed server response restarts the poll
			// countdown from the configured interval. A poll is therefore sent only after a full
			// interval with no other server responses.
			if(_blockServerResponse)
				return;
				
			OnPollingResponse(null);
		}



		private void OnPollingResponse(F88PollingResponse data)
		{
            Client.Broadcast(new ToggleReloginEvent(true));

			// Stops the timer this service last started, if its token is still set, before a new
			// token replaces it.
			if (!string.IsNullOrEmpty(_currentTimerToken))
			{
				Client.TimerManager.StopTimer(_currentTimerToken);
			}

			// For example, a reply with interval 30 schedules the next poll after 30. A null
			// reply, a failed request or missing poll_settings uses the config interval instead,
			// or 0 when the config or its poll settings are missing.
			int interval = (data != null && data.PollSettings != null) ? data.PollSettings.Interval : GetConfigDataInterval();

			// An interval of 0 ends polling and no timer is created. _blockServerResponse keeps
			// its current value, so after a poll it stays set and server responses no longer
			// restart polling.
			if (interval == 0)
			{
				return;
			}
			_currentTimerToken = Client.TimerManager.CreateTimer(interval, OnTimerEnded); //polling
			Client.TimerManager.StartTimer(_currentTimerToken);
			// The flag is cleared only after the new timer starts, so later server responses can
			// reschedule it.
			_blockServerResponse = false;
		}

		private int GetConfigDataInterval()
		{
			return (Client.ConfigData != null && Client.ConfigData.PollSettingsConfig != null) ? Client.ConfigData.PollSettingsConfig.Interval : 0;
		}

		private void OnTimerEnded(string token)
		{
			// Empty rather than null marks that a poll has happened. StartWaitingTimer then takes
			// the resume path instead of starting the initial wait again.
			_currentTimerToken = string.Empty;
			SendPollingRequest();
		}

		private void OnInitialWaitingEnded(string token)
		{
			_waitingTimerToken = string.Empty;
			// A poll may have been sent through SendPollRequest while the initial wait ran. In
			// that case the token is no longer null, and no second first poll is sent.
			if (_currentTimerToken == null)
			{
				SendPollingRequest();
			}
			else
			{
				ResumePolling();
			}
			
		}

		#endregion Event handlers
	}
}
