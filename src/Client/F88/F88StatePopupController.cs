/*
 * Multi-screen popup driven by an animator, covering the phases of a lobby quest. On enter it
 * needs Phase and MilestoneID in the extra data. It selects the PopupPhase whose name matches
 * Phase, sets the animator phase and the number of remaining screens, and can show a reward
 * amount. Each continue or back press advances one screen through the animator trigger. After the
 * last screen it disables input, broadcasts a milestone claim request and waits for the response,
 * which sends a click analytics event and hides the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Phase set up in the inspector and matched by Name against the Phase value. It supplies the
	/// animator key, the screen count and whether an amount is shown.
	/// </summary>
	[System.Serializable]
	public class PopupPhase
	{
		public string Name ;
		public int		AnimationKey;
		public int		NumberOfScreens;
		public bool		ShowingAmount;
	}

	public class PopupDismissed : UnityEngine.Events.UnityEvent<F88BasePopupController> { }

	public class F88StatePopupController : F88BasePopupController
	{
		public const string				ANIMATOR_PHASE_INT				= "Popup_Phase";
		public const string				ANIMATOR_SEQUENCE_TRIGGER		= "Seq_Advance";
		public const string				ANIMATOR_DISABLE_INPUT_BOOL		= "DisableInput";

		// Popup data
		public const string			STATE_QUEST_START				= "LobbyQuestStart";
		public const string			STATE_QUEST_PHASE				= "LobbyQuestPhase";
		public const string			STATE_QUEST_END					= "LobbyQuestEnd";

		public const string			POPUP_DATA_PHASE				= "Phase";
		public const string			POPUP_DATA_AMOUNT				= "Amount";
		public const string			POPUP_DATA_MILESTONE			= "MilestoneID";

		[SerializeField]
		private	Countable			m_PhaseAmount;
		[SerializeField]
		private PopupPhase[]		m_PopupStates;

		/// <summary>
		/// Screens left, counting the current one. Reaching zero claims the milestone; going below
		/// zero makes further presses do nothing.
		/// </summary>
		private int					m_RemainingScreens;
		/// <summary>
		/// Reward kept for the quest-phase click analytics event.
		/// </summary>
		private long				m_Saved_Reward_Amount;

		protected override void OnPopupEnterStart()
		{
			// If the phase or milestone data is missing, the popup closes at once.
			if ( ! PopupDataExist( new [] { POPUP_DATA_PHASE, POPUP_DATA_MILESTONE } ) )
			{
				Close();
				return;
			}

			string phase = PopupExtraData[POPUP_DATA_PHASE].ToString();

			SendImpressionEvent();

			// Re-enables input that ClaimPopup disables.
			PopupAnimator.SetBool( ANIMATOR_DISABLE_INPUT_BOOL, false );
			foreach ( var popupState in m_PopupStates )
			{
				// If no phase matches, the animator phase and the screen count stay unchanged.
				if (popupState.Name != phase)
				{
					continue;
				}

				if ( popupState.ShowingAmount )
				{
					// When the phase shows an amount, Amount must be present and parse as a long.
					// Values of zero or less leave the counter and the saved reward unchanged.
					long amount = long.Parse( PopupExtraData[POPUP_DATA_AMOUNT].ToString() );
					if ( amount > 0 )
					{
						m_Saved_Reward_Amount = amount;
						m_PhaseAmount.UpdateNumber( amount, -1f );
					}
				}

				PopupAnimator.SetInteger( ANIMATOR_PHASE_INT, popupState.AnimationKey );
				m_RemainingScreens = popupState.NumberOfScreens;
				break;
			}
		}

		protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
		{
			// Cancels the back-button event, then handles it as a continue press.
			Client.Cancel(backButtonPressEvent);

			OnContinueButtonClicked();
		}

		public void OnContinueButtonClicked()
		{
			m_RemainingScreens--;
			// Example: with 2 screens, the first press leaves 1 and advances the animator, and the
			// second leaves 0 and claims. Later presses go negative and do nothing.
			if ( m_RemainingScreens < 0 )
			{
				return;
			}

			if ( m_RemainingScreens > 0 )
			{
				PopupAnimator.SetTrigger( ANIMATOR_SEQUENCE_TRIGGER );
				return ;
			}

			ClaimPopup();
		}

		public void OnCloseButtonClicked()
		{
			Hide();
		}

		private void HandleMilestoneClaimResponse(F88MilestoneClaimResponse response)
		{
			// Unsubscribes on the first response, so the handler runs once per claim.
			Client.Remove<F88MilestoneClaimResponse>(HandleMilestoneClaimResponse);
			SendClickedEvent();

			Hide();
		}

		private void ClaimPopup()
		{
			// The value must be a boxed int, because the (int) cast below throws for any other
			// type.
			object milestoneID = PopupExtraData[POPUP_DATA_MILESTONE];

			PopupAnimator.SetBool( ANIMATOR_DISABLE_INPUT_BOOL, true );
			// Registered before broadcasting, so the handler is in place whenever the response
			// arrives.
			Client.Add<F88MilestoneClaimResponse>( HandleMilestoneClaimResponse );

			F88MilestoneClaimRequest request = new F88MilestoneClaimRequest()
			{
				MilestoneID = (int)milestoneID
			};

			Client.Broadcast( request );
		}
		
		private void SendImpressionEvent()
		{
			// Other phase values send no impression event.
			switch (PopupExtraData[POPUP_DATA_PHASE].ToString()) {
				case STATE_QUEST_START:
					BroadcastAnalyticsEvent( "QuestStartedShown" );
					break;
				case STATE_QUEST_PHASE:
					BroadcastAnalyticsEvent( "QuestPhaseShown" );
					break;
				case STATE_QUEST_END:
					BroadcastAnalyticsEvent( "QuestEndedShown" );
					break;
				default:
					break;
			}
		}

		private void SendClickedEvent()
		{
			switch( PopupExtraData[POPUP_DATA_PHASE].ToString() )
			{
			case STATE_QUEST_START:
				BroadcastAnalyticsEvent( "QuestStartedClicked" );
				break;
			case STATE_QUEST_PHASE:
				BroadcastQuestPhaseClickedAnalyticsEvent();
				break;
			case STATE_QUEST_END:
				BroadcastAnalyticsEvent( "QuestEndedClicked" );
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Every analytics event sent from here carries the lobby ID as lobby_type.
		/// </summary>
		void BroadcastAnalyticsEvent( string In_EventName )
		{
            F88AnalyticsEvent q_AnalyticsEvent = new F88AnalyticsEvent(In_EventName);
            q_AnalyticsEvent.SetProperty("lobby_type", Client.LobbyManager.GetLobbyID(false));

            Client.Broadcast(q_AnalyticsEvent);
        }

		void BroadcastQuestPhaseClickedAnalyticsEvent()
		{
			F88AnalyticsEvent q_AnalyticsEvent = new F88AnalyticsEvent("QuestPhaseClicked");
			q_AnalyticsEvent.SetProperty("lobby_type", Client.LobbyManager.GetLobbyID(false));
			q_AnalyticsEvent.SetProperty("coins", m_Saved_Reward_Amount);

			Client.Broadcast(q_AnalyticsEvent);
		}
	}
}
