/*
 * Popup listing the current challenge set: one card per configured parent plus a reward card.
 * Setup instantiates the cards. Each entry reads the set from the popup data, starts the end
 * timer, fills every card, sends impression analytics and subscribes to set updates and the kill
 * signal. Update events are matched to cards by Id; they play reward effects for newly claimed
 * items and re-run the card setup. Listeners are removed on exit and again on destroy.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Client.Kyubi.Shared.VideoMGR;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


namespace RENNOTIA.Client.F88
{
	public class F88ChallengePopupVC : F88BasePopupController
	{
		private const float TEXT_EFFECT_SIZE_DEFAULT_VALUE = 1f;
		private const float TEXT_EFFECT_SIZE_RESIZE_VALUE = 0.6f;

		[Header ("Challenge Cards")]
		[SerializeField]
		private F88ChallengeCardVC m_ChallengeCardVc;

		[SerializeField]
		private F88ChallengeRewardCardVC m_RewardCardVc;

		[SerializeField]
		private Transform[] m_ChallengeCardParents;

		[SerializeField]
		private Transform m_RewardCardParent;

		[Header ("Other")]
		[SerializeField]
		private CountableTimer m_Timer;

		/// <summary>
		/// Created in Setup from the template and parents, with indices that line up with
		/// m_ChallengeCardParents.
		/// </summary>
		private F88ChallengeCardVC[] m_ChallengeCards;
		private F88ChallengeRewardCardVC m_RewardCard;

		public F88ChallengeSetData ChallengeSetData { get; private set; }

		public override void Setup( Dictionary<string, object> popupData )
		{
			base.Setup( popupData );
			CreateCards();
		}

		protected override void OnPopupEnterStart()
		{
			ChallengeSetData = (F88ChallengeSetData) PopupExtraData[ "challenge_set" ];
			// The timer only runs while the feature end time, compared in UTC, is still ahead.
			if( this.Client.ChallengeManager.FeatureEndTime > DateTime.UtcNow )
				m_Timer.StartCounting( this.Client.ChallengeManager.FeatureEndTime );
			UpdateChallengeCards( ChallengeSetData.Challenges );
			// Only the first reward of the set is shown, together with the bonus challenge.
			UpdateRewardCard( ChallengeSetData.Rewards[ 0 ], ChallengeSetData.BonusChallenge );
			this.Client.ChallengeManager.SendChallengeSetAnalyticsEvent( "impression" );

			if (this.Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> data = this.Client.ChallengeManager.GetChallengesAnalyticsBaseData( "_", "_" );
				this.Client.AnalyticsService.SendEvent (SGAnalyticsEventIds.ChallengesPopupImp, data);
			}

			// Subscribing after the cards are filled means update events reach cards that already
			// hold data.
			this.Client.Add<F88ChallengeManager.ChallengeSetUpdateEvent>( HandleChallengeSetUpdateEvent );
			this.Client.Add<F88ChallengeManager.KillSignal>( HandleKillSignal );
		}

		protected override void OnPopupExitStart()
		{
			RemoveListeners();
		}

		protected void RemoveListeners()
		{
			this.Client.Remove<F88ChallengeManager.ChallengeSetUpdateEvent>( HandleChallengeSetUpdateEvent );
			this.Client.Remove<F88ChallengeManager.KillSignal>( HandleKillSignal );
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Listeners are also removed here so a destroyed popup receives no further events.
			RemoveListeners();
		}

		public virtual void OnCloseButtonClicked()
		{
			this.Client.ChallengeManager.SendChallengeSetAnalyticsEvent( "close" );
			Hide( 0 );
		}

		void HandleKillSignal( F88ChallengeManager.KillSignal data )
		{
			Hide( 0 );
		}

		/// <summary>
		/// Passed as every card's action callback, so starting a challenge from the popup closes
		/// it.
		/// </summary>
		void HandleActionEvent()
		{
			Hide( 0 );
		}

		void CreateCards()
		{
			// One card per parent. UpdateChallengeCards fills them by challenge position, so a set
			// must not hold more challenges than there are parents.
			m_ChallengeCards = new F88ChallengeCardVC[m_ChallengeCardParents.Length];
			for( int i = 0; i < m_ChallengeCardParents.Length; i++ )
			{
				m_ChallengeCards[ i ] = Instantiate<F88ChallengeCardVC>( m_ChallengeCardVc );
				Transform cardTransform = m_ChallengeCards[ i ].transform;
				cardTransform.SetParent( m_ChallengeCardParents[ i ] );
				cardTransform.localScale = Vector3.one;
				cardTransform.localPosition = Vector3.zero;
			}
			m_RewardCard = Instantiate<F88ChallengeRewardCardVC>( m_RewardCardVc );
			Transform rewardCardTransform = m_RewardCard.transform;
			rewardCardTransform.SetParent( m_RewardCardParent );
			rewardCardTransform.localScale = Vector3.one;
			rewardCardTransform.localPosition = Vector3.zero;
		}

		void HandleChallengeSetUpdateEvent( F88ChallengeManager.ChallengeSetUpdateEvent arg0 )
		{
			if(arg0.UpdatedChallenges != null && arg0.UpdatedChallenges.Count > 0)
			{
				foreach(var challenge in arg0.UpdatedChallenges)
				{
					foreach(var card in m_ChallengeCards)
					{
						// Cards are matched by Id, so a new data object for the same challenge
						// still finds its card.
						if(card.ChallengeData.Id != challenge.Id)
							continue;

						if(challenge.State != null && challenge.State == "claimed")
						{
							// A claimed challenge shows its reward divided by 100 at the popup's
							// position, so 50000 appears as 500, and coins burst from the card
							// itself.
							this.Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Number,
								transform.position,
								amount: card.ChallengeData.Rewards[0].Value / 100,
								scaleFactor: Device.GetCurrentOrientation() == ScreenOrientation.Portrait ? TEXT_EFFECT_SIZE_RESIZE_VALUE : TEXT_EFFECT_SIZE_DEFAULT_VALUE);

							this.Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, card.transform.position);
						}

						// Re-running Setup resets the card to the new state; no claim callback is
						// passed.
						card.Setup( challenge, true, HandleActionEvent, null, false );
						break;
					}
				}
			}

			if(arg0.UpdatedRewards != null && arg0.UpdatedRewards.Count > 0)
			{
				foreach(var reward in arg0.UpdatedRewards)
				{
					// Only the reward shown on the reward card is updated, and other rewards are
					// skipped.
					if(m_RewardCard.ChallengeRewardData.Id != reward.Id)
						continue;

					if(reward.State != null && reward.State == "claimed")
					{
						this.Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Number,
							transform.position,
							amount: m_RewardCard.ChallengeRewardData.Value / 100,
							scaleFactor: Device.GetCurrentOrientation() == ScreenOrientation.Portrait ? TEXT_EFFECT_SIZE_RESIZE_VALUE : TEXT_EFFECT_SIZE_DEFAULT_VALUE);

						this.Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, m_RewardCard.transform.position);
					}

					m_RewardCard.UpdateRewardData( reward, HandleActionEvent );
					break;
				}
			}

			// The bonus challenge is updated only when its Id matches the one the reward card
			// holds.
			if(arg0.UpdatedBonusChallenge != null)
			{
				if(m_RewardCard.BonusChallengeData.Id == arg0.UpdatedBonusChallenge.Id)
				{
					m_RewardCard.UpdateBonusChallengeData( arg0.UpdatedBonusChallenge, HandleActionEvent );
				}
			}
		}

		void UpdateChallengeCards( F88ChallengeData[] challengeData )
		{
			for( int i = 0; i < challengeData.Length; i++ )
			{
				m_ChallengeCards[ i ].Setup( challengeData[ i ], true, HandleActionEvent, null, false );
			}
		}

		void UpdateRewardCard( F88ChallengeSetRewardData rewardData, F88ChallengeData bonusChallengeData )
		{
			m_RewardCard.Setup( rewardData, bonusChallengeData, HandleActionEvent );
		}
	}
}
