/*
 * Shared base for challenge indicators that builds and broadcasts the widget-click analytics event
 * from the current lobby, slot and challenge manager state.
 */
using RENNOTIA.Client.F88;
using RENNOTIA.Shared.Analytics;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88ChallengeIndicatorVCBase : F88MonoBehaviour
	{
		public F88ChallengeIndicatorVCBase()
		{
		}

		protected void SendAnalyticClickedEvent( string origin )
		{
			var widgetClickedEvent = new F88AnalyticsEvent( "ChallengesWidgetClicked" );

			widgetClickedEvent.SetProperty( "origin", origin );
			widgetClickedEvent.SetProperty( "lobby_type", this.Client.LobbyManager.GetLobbyID() );
			// Carries the current game ID only while a slot is being played, otherwise 0.
			widgetClickedEvent.SetProperty( "slot_type", this.Client.Slots.IsPlayingSlot ? this.Client.CollectibleManager.CurrentGameID : 0 );
			widgetClickedEvent.SetProperty( "active_challenges", this.Client.ChallengeManager.ActiveChallengeCount );
			widgetClickedEvent.SetProperty( "active_progress_bonus", this.Client.ChallengeManager.IsBonusChallengeActive );
			widgetClickedEvent.SetProperty( "challenge_set_id", this.Client.ChallengeManager.CurrentChallengeSet.Id );

			this.Client.Broadcast( widgetClickedEvent );
		}

	}
}
