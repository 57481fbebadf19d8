/*
 * Shows a single completed challenge in a popup and finishes its claim. On entry it reads the
 * challenge, bonus flag and index from the popup data, activates either the regular or the bonus
 * card, and sends impression analytics. A claim tap on the card subscribes to challenge set
 * updates, and the matching update hides the popup and plays coin effects.
 */
using System.Collections.Generic;
using RENNOTIA.Client.Kyubi.Shared.VideoMGR;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88ChallengeCompletedVC : F88BasePopupController
	{
		private const float TEXT_EFFECT_SIZE_DEFAULT_VALUE = 1f;
		private const float TEXT_EFFECT_SIZE_RESIZE_VALUE = 0.6f;

		public F88ChallengeData ChallengeData { get; private set; }

		[SerializeField]
		private F88ChallengeCardVC m_ChallengeCardVc;

		[SerializeField]
		private F88ChallengeCardVC m_BonusCardVc;

		private bool m_IsBonusChallenge;

		public override void Setup( Dictionary<string, object> popupData )
		{
			base.Setup( popupData );
			m_ChallengeCardVc.gameObject.SetActive( false );
			// Both cards start hidden so that only the one chosen on entry is visible.
			m_BonusCardVc.gameObject.SetActive( false );
		}

		protected override void OnPopupEnterStart()
		{
			// The popup data must hold "challenge", "bonus_challenge" and "challenge_index" with
			// these types, or the casts fail.
			ChallengeData = (F88ChallengeData) PopupExtraData[ "challenge" ];
			m_IsBonusChallenge = (bool) PopupExtraData[ "bonus_challenge" ];
			int challengeIndex = (int) PopupExtraData["challenge_index"];

			var card = m_IsBonusChallenge ? m_BonusCardVc : m_ChallengeCardVc;
			card.gameObject.SetActive( true );
			// Bonus cards show no image and skip the manager's action. For them the action
			// callback hides the popup, while for regular cards it does nothing.
			card.Setup( ChallengeData, !m_IsBonusChallenge, onCardDismissed, HandleClaimClickEvent, m_IsBonusChallenge );
			SendImpressionEvent( ChallengeData, challengeIndex );
		}

		protected override void OnBackPressed( F88BackButtonPressEvent backButtonPressEvent )
		{
			this.Client.Cancel( backButtonPressEvent );
		}

		void onCardDismissed()
		{
			if( m_IsBonusChallenge )
				Hide( 0 );
		}

		void HandleClaimClickEvent()
		{
			// The popup waits for the manager's update instead of closing at once, so the effects
			// play only once the claim shows up in an update.
			this.Client.Add<F88ChallengeManager.ChallengeSetUpdateEvent>( HandleChallengeSetUpdate );
		}

		void HandleChallengeSetUpdate( F88ChallengeManager.ChallengeSetUpdateEvent challengeData )
		{
			// Updates whose first challenge differs from ChallengeData are ignored and the
			// listener stays subscribed; a null list counts as a match.
			if( challengeData.UpdatedChallenges != null && challengeData.UpdatedChallenges[ 0 ] != ChallengeData )
				return;

			this.Client.Remove<F88ChallengeManager.ChallengeSetUpdateEvent>( HandleChallengeSetUpdate );
			Hide( 0 );
			this.Client.ScreenEffects.PlayEffect( F88ScreenEffects.EffectType.Coin_Explosion, transform.position );
			// Shows the reward divided by 100, so 25000 appears as 250. The effect is scaled to
			// 0.6 in portrait and 1 otherwise.
			this.Client.ScreenEffects.PlayEffect( F88ScreenEffects.EffectType.Number,
				transform.position,
				amount: ChallengeData.Rewards[ 0 ].Value / 100,
				scaleFactor: Device.GetCurrentOrientation() == ScreenOrientation.Portrait ? TEXT_EFFECT_SIZE_RESIZE_VALUE : TEXT_EFFECT_SIZE_DEFAULT_VALUE );
		}

		void SendImpressionEvent(F88ChallengeData challenge, int index)
		{
			F88AnalyticsEvent completedImpressionEv = new F88AnalyticsEvent( "ChallengesChallengeCompleteImpression" );
			completedImpressionEv.SetProperty( "challenge_set_type", this.Client.ChallengeManager.CurrentChallengeSet.Id);
			completedImpressionEv.SetProperty( "challenge_type", challenge.Id );
			string lobbyType = this.Client.ChallengeManager.IsBonusChallengeActive ? "active_progress_bonus" : "challenge";
			completedImpressionEv.SetProperty( "type", lobbyType );
			this.Client.Broadcast( completedImpressionEv );

			if (this.Client.AnalyticsService.RedshiftEnabled) 
			{
				Dictionary<string, object> data = this.Client.ChallengeManager.GetChallengesAnalyticsBaseData( index.ToString(), "100");
				data.Add ("amount", challenge.Rewards [0].Value.NoCents ());
				this.Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ChallengesCompletedImp, data);
			}
		}
	}
}
