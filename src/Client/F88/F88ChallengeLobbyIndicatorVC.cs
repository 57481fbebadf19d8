/*
 * Lobby badge showing challenge status. Start subscribes it to challenge set updates, slot
 * download completion and the kill signal, and OnDestroy removes them again; the last two events
 * destroy the badge. Every set update recomputes which indicator and count to show, and a tap
 * opens the challenges popup and sends click analytics.
 */
using RENNOTIA.Client.F88;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Shared.Analytics;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	public class F88ChallengeLobbyIndicatorVC : F88ChallengeIndicatorVCBase
	{
		[SerializeField]
		private Image m_BonusChallengeIndicator;

		[SerializeField]
		private Image m_ActiveChallengeIndicator;

		[SerializeField]
		private Countable m_ActiveChallengesCountable;

		[SerializeField]
		private Button m_ClickableArea;

		public F88ChallengeLobbyIndicatorVC()
		{
		}

		protected virtual void Start()
		{
			this.Client.Add<F88ChallengeManager.ChallengeSetUpdateEvent>( HandleChallengeUpdateEvent );
			this.Client.Add<F88SlotDownloadCompleted>( HandleSlotDownloadCompleted );
			this.Client.Add<F88ChallengeManager.KillSignal>( HandleKillSignal );

			UpdateLobbyIndicatorState();
		}

		protected virtual void OnDestroy()
		{
			this.Client.Remove<F88ChallengeManager.ChallengeSetUpdateEvent>( HandleChallengeUpdateEvent );
			this.Client.Remove<F88SlotDownloadCompleted>( HandleSlotDownloadCompleted );
			this.Client.Remove<F88ChallengeManager.KillSignal>( HandleKillSignal );
		}

		public void OnIndicatorClick()
		{
			this.Client.ChallengeManager.OpenChallengesPopup( "lobby" );
			SendAnalyticClickedEvent("lobby");

			if (this.Client.AnalyticsService.RedshiftEnabled) 
			{
				Dictionary<string, object> data = this.Client.ChallengeManager.GetChallengesAnalyticsBaseData( "_", "_");
				this.Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ChallengesWidgetClicked, data);
			}
		}

		void HandleChallengeUpdateEvent( F88ChallengeManager.ChallengeSetUpdateEvent args )
		{
			UpdateLobbyIndicatorState();
		}

		void HandleSlotDownloadCompleted( F88SlotDownloadCompleted data )
		{
			Destroy( gameObject );
		}

		void HandleKillSignal( F88ChallengeManager.KillSignal data )
		{
			Destroy( gameObject );
		}

		void UpdateLobbyIndicatorState()
		{
			bool showIndicator = false;
			// Hides both indicators and the count first, so only the chosen one is shown after
			// each update.
			ResetIndicatorDisplay();

			// An active bonus takes precedence over regular challenges. With neither, the child
			// parts stay hidden but this object's own active state is left unchanged.
			if( this.Client.ChallengeManager.IsBonusChallengeActive )
			{
				m_BonusChallengeIndicator.gameObject.SetActive( true );
				showIndicator = true;
			} else if( this.Client.ChallengeManager.ActiveChallengeCount > 0 )
			{
				m_ActiveChallengeIndicator.gameObject.SetActive( true );
				showIndicator = true;
			}

			if( showIndicator )
			{
				// The count shows the active challenge number in both cases, including the bonus
				// case.
				m_ActiveChallengesCountable.UpdateNumber( this.Client.ChallengeManager.ActiveChallengeCount );
				m_ActiveChallengesCountable.gameObject.SetActive( true );
				this.gameObject.SetActive( true );
			}
		}

		void ResetIndicatorDisplay()
		{
			m_ActiveChallengeIndicator.gameObject.SetActive( false );
			m_BonusChallengeIndicator.gameObject.SetActive( false );
			m_ActiveChallengesCountable.gameObject.SetActive( false );
		}
	}
}
