/*
 * Renders one challenge as a card and routes taps on it. Setup clears every toggled part, fills
 * the description and reward text, and shows the part that matches the challenge state. It can
 * also queue the challenge's images for loading, and it stores the callbacks and bonus flag that
 * later clicks use. OnClick reads the same ChallengeData: a started challenge sends analytics when
 * enabled and then runs the action path, while a completed one goes through the claim path. Setup
 * must run before OnClick, since OnClick relies on ChallengeData and the stored callbacks.
 */
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using RENNOTIA.Client.F88;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	public class F88ChallengeCardVC : F88MonoBehaviour
	{
		/// <summary>
		/// Separates several asset names in the image field; "a,b" yields two names, and each
		/// becomes its own image.
		/// </summary>
		private const char IMAGE_ASSETS_DELIMITER = ',';

		[Header("Text fields")]
		[SerializeField] private Text m_DescriptionLabel;
		[SerializeField] private Text m_RewardAmountLabel;
		[SerializeField] private Text m_SliderAmountLabel;

		[Header("Toggled objects")]
		[SerializeField] private Image m_CompletedIcon;
		[SerializeField] private Image m_PlayButton;
		[SerializeField] private Slider m_ProgressSlider;
		[SerializeField] private Image m_ClaimButton;

		/// <summary>
		/// Width and height, in RectTransform units, given to every image created in
		/// CreateImageAssets.
		/// </summary>
		[SerializeField]
		private int m_ImageSize = 690;

		[SerializeField]
		private Button m_ClickableArea;

		[SerializeField]
		private Transform m_ImageParent;

		private UnityAction m_OnActionClickEvent;
		private UnityAction m_OnClaimClickEvent;
		private bool m_BonusChallenge;

		public F88ChallengeData ChallengeData { get; protected set; }

		public void Setup( F88ChallengeData challengeData, bool showImage = true, UnityAction onActionClick = null, UnityAction onClaimClick = null, bool bonusChallenge = false )
		{
			// Reset runs first because a card can be set up again for a new state; without it,
			// parts shown for the old state would stay visible.
			Reset();

			ChallengeData = challengeData;
			SetupLabels( challengeData );
			SetupState( challengeData );

			if( showImage )
				SetupImage( challengeData );
			m_OnActionClickEvent = onActionClick;
			m_OnClaimClickEvent = onClaimClick;
			m_BonusChallenge = bonusChallenge;
		}

		public virtual void OnClick( bool completedPopup )
		{
			// Blocks repeat taps. Only the next Setup, through Reset, makes the card clickable
			// again, and states other than started and completed just leave it disabled.
			m_ClickableArea.interactable = false;
			switch( ChallengeData.State )
			{
			case "started":
				if( this.Client.AnalyticsService.RedshiftEnabled )
				{
					// Progress is a whole percentage by integer division: current 30 of objective
					// 120 gives 3000 / 120 = 25, sent as "25". From the completed popup it is
					// always "100".
					string progress = completedPopup ? "100" : ( ( 100 * ChallengeData.CurrentValue ) / ChallengeData.ObjectiveValue ).ToString();
					SGAnalyticsEventIds analyticEventId = completedPopup ? SGAnalyticsEventIds.ChallengesCompletedClicked : SGAnalyticsEventIds.ChallengesChallengeClicked;
					Dictionary<string, object> data = this.Client.ChallengeManager.GetChallengesAnalyticsBaseData( this.Client.ChallengeManager.GetChallengeIndex( ChallengeData ).ToString(), progress ); 
					data.Add( "amount", ChallengeData.Rewards[0].Value.NoCents() );
					this.Client.AnalyticsService.SendEvent( analyticEventId, data );
				}

				InvokeChallengeAction();
				break;

			case "completed":
				ClaimChallenge( ChallengeData );
				break;
			}
		}

		void Reset()
		{
			m_CompletedIcon.gameObject.SetActive( false );
			m_PlayButton.gameObject.SetActive( false );
			m_ProgressSlider.gameObject.SetActive( false );
			m_ClaimButton.gameObject.SetActive( false );
			m_RewardAmountLabel.gameObject.SetActive( true );
			m_ClickableArea.interactable = true;
		}

		void SetupLabels( F88ChallengeData challengeData )
		{
			m_DescriptionLabel.text = challengeData.Description;
			// Only a get_coins reward shows an amount, and the value is divided by 100 with
			// integer division, so 12345 displays as 123 before formatting. Other reward types
			// hide the label.
			if( challengeData.Rewards[ 0 ].Type == "get_coins" )
			{
				long coinsReward = challengeData.Rewards[ 0 ].Value / 100;
				m_RewardAmountLabel.text = Countable.FormatBigNumber( coinsReward );
			} else
				m_RewardAmountLabel.gameObject.SetActive( false );
		}

		void SetupState( F88ChallengeData challengeData )
		{
			// States other than started, completed and claimed leave everything hidden as Reset
			// left it.
			switch( challengeData.State )
			{
			case "started":
				SetupStartedState( challengeData );
				break;

			case "completed":
				SetupCompletedState( challengeData );
				break;

			case "claimed":
				SetupClaimedState( challengeData );
				break;
			}
		}

		void SetupStartedState( F88ChallengeData challengeData )
		{
			// it's a play button, if current == 0
			if( challengeData.CurrentValue == 0 || challengeData.CurrentValue == null )
			{
				m_PlayButton.gameObject.SetActive( true );
			} else
			{
				m_ProgressSlider.gameObject.SetActive( true );
				// When the objective is kept in hundredths, both numbers are divided by 100, so
				// 3000 of 12000 shows as 30/120 and fills the slider to 0.25.
				var currentAmount = challengeData.ObjectiveInCents ? ( challengeData.CurrentValue.Value / 100 ) : challengeData.CurrentValue.Value;
				var maximumAmount = challengeData.ObjectiveInCents ? ( challengeData.ObjectiveValue.Value / 100 ) : challengeData.ObjectiveValue.Value;
				m_ProgressSlider.value = ( float ) currentAmount / ( float ) maximumAmount;
				m_SliderAmountLabel.text = string.Format( "{0}/{1}", Countable.FormatBigNumber( currentAmount ), Countable.FormatBigNumber( maximumAmount ) );
			}
		}

		void SetupCompletedState( F88ChallengeData challengeData )
		{
			m_ClaimButton.gameObject.SetActive( true );
		}

		void SetupClaimedState( F88ChallengeData challengeData )
		{
			m_CompletedIcon.gameObject.SetActive( true );
			m_RewardAmountLabel.gameObject.SetActive( false );
		}

		void SetupImage( F88ChallengeData challengeData )
		{
			if (challengeData.Image.Asset.IsNothing ()) {
				return;
			}

			string[] assetsToDownload = challengeData.Image.Asset.Split (IMAGE_ASSETS_DELIMITER);
			var imageShouldBeDownloaded = assetsToDownload.Any (assetName => !this.Client.Assets.Manifest.HasClientAsset(assetName));
			// If any listed name is absent from the client manifest, no image at all is created
			// for this card.
			if(imageShouldBeDownloaded)
				return;
			CreateImageAssets( assetsToDownload );
		}

		void CreateImageAssets( string[] assetNames )
		{
			// Builds one load request for all names. Each item's callback runs when its asset
			// arrives and adds a child holding a square RawImage under m_ImageParent. Broadcasting
			// the request starts the loading, so images appear later rather than during Setup.
			SGAssetServiceLoadRequest serviceLoadRequest = ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
			foreach( var assetName in assetNames )
			{
				serviceLoadRequest.Add(
					new SGAssetServiceLoadRequest.Item( assetName, !this.Client.Assets.IsLoaded(assetName), true, (asset) =>
						{
							F88SpriteReference loadedAsset = (F88SpriteReference) asset.Asset.Asset;
							GameObject image = new GameObject( "image" );
							image.transform.SetParent( m_ImageParent );
							image.transform.localScale = Vector3.one;
							RectTransform rect = image.AddComponent<RectTransform>();
							rect.anchoredPosition = Vector2.zero;
							rect.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, m_ImageSize);
							rect.SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, m_ImageSize);
							RawImage imageComponent = image.AddComponent<RawImage>();
							imageComponent.texture = loadedAsset.Texture;
						}
					)
				);
			}

			this.Client.Broadcast( serviceLoadRequest );
		}

		void InvokeChallengeAction()
		{
			if( m_OnActionClickEvent != null )
				m_OnActionClickEvent();

			// Bonus cards run only the callback, while regular cards also hand the challenge to
			// the manager.
			if( !m_BonusChallenge )
				this.Client.ChallengeManager.InvokeChallengeAction( ChallengeData );
		}

		void ClaimChallenge( F88ChallengeData challengeData )
		{
			// The manager claim is issued before the callback, so the callback runs after the
			// claim has been requested.
			this.Client.ChallengeManager.ClaimChallenge( challengeData );
			if( m_OnClaimClickEvent != null )
				m_OnClaimClickEvent();
		}		
	}
}
