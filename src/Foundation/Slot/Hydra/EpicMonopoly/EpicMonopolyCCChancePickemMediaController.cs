/*
 * Builds and times the card animations for a three-card pick bonus. The constructor stores the
 * asset map, button palette, queued prize list, multiplier and bet, then builds a nested sprite
 * tree for each card. Each Play method queues fades, animations and sounds from a given start time
 * and returns how long that step spans, while Update and Draw drive the three top-level sprites
 * per card. Prizes are consumed from the shared list in order: PlayShowPicked takes the first
 * entry, and PlayShowUnpicked then takes one per active button. DeInit releases every sprite that
 * was built.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	using UnityEngine;
	using Unity;
	using Unity.IL2CPP.CompilerServices;

	/// <summary>
	/// Null, array-bounds and divide-by-zero checks are turned off for IL2CPP builds, so card
	/// indexes such as iWinningID must stay in 0..2 and each prize array must hold at least two
	/// entries.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class EpicMonopolyCCChancePickemMediaController : IPickemBonusMediaController
	{
		/// <summary>
		/// pList supplies the prize arrays, with the value at index 0 and the prize type at index
		/// 1, in the order the cards are revealed; pPalette is only read to find out which buttons
		/// are still active.
		/// </summary>
		public EpicMonopolyCCChancePickemMediaController(EpicMonopolyAssetMap assetMap_Base, HydraPhantomButtonPalette pPalette, PhantomArrayList<int[]> pList, int iWheelMultiplier, long m_iBetPerLine, bool bShowAsCash)
		{
			this.assetMap_Base = assetMap_Base;
			pPalette_Buttons = pPalette;
			pList_Prizes = pList;
			this.iWheelMultiplier = iWheelMultiplier;
			this.m_iBetPerLine = m_iBetPerLine;
			_bShowAsCash = bShowAsCash;
			// Runs last because it reads assetMap_Base, which must already be assigned.
			InitPhantomSprites();
		}

		/// <summary>
		/// Builds each card from the inside out. Leaf sprites (face tile, prize text, card back,
		/// particle lights) replace layers in cloned reveal and idle compositions. Those in turn
		/// become layers 0 and 1 of the winner and loser compositions, so starting a parent plays
		/// the whole stack.
		/// </summary>
		void InitPhantomSprites()
		{
			int i = 0;

			for(i = 0; i < 3; i++)
			{
				//Card Attach Sprites
				pSprites_CardAttachToCardRevealWinner[i] = new PhantomSprite();
				pSprites_CardAttachToCardRevealWinner[i].CreateFromTileMap(assetMap_Base.pTileMap_CCChanceCard);
				
				pSprites_CardFontAttachToRevealWinner[i] = new PhantomSprite();
				// Text starts empty and is set only when the card is revealed; it is limited to
				// the width of rect 158 and drawn at 0.75 scale.
				pSprites_CardFontAttachToRevealWinner[i].CreateFromText(string.Empty, assetMap_Base.pFont_CCGold);
				pSprites_CardFontAttachToRevealWinner[i].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect(158).w);
				pSprites_CardFontAttachToRevealWinner[i].SetScale(0.75f);
				
				pSprites_CardAttachToCardRevealLoser[i] = new PhantomSprite();
				pSprites_CardAttachToCardRevealLoser[i].CreateFromTileMap(assetMap_Base.pTileMap_CCChanceCard);
				
				pSprites_CardFontAttachToRevealLoser[i] = new PhantomSprite();
				pSprites_CardFontAttachToRevealLoser[i].CreateFromText(string.Empty, assetMap_Base.pFont_CCGrey);
				pSprites_CardFontAttachToRevealLoser[i].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect(158).w);
				pSprites_CardFontAttachToRevealLoser[i].SetScale(0.75f);

				pSprites_CardBackAttachToCardEnter[i] = new PhantomSprite();
				pSprites_CardBackAttachToCardEnter[i].CreateFromPhantomTexture(assetMap_Base.pTexture_CCChanceCardBack);
				
				pSprites_CardBackAttachToCardIdleWinner[i] = new PhantomSprite();
				pSprites_CardBackAttachToCardIdleWinner[i].CreateFromPhantomTexture(assetMap_Base.pTexture_CCChanceCardBack);
				
				pSprites_CardBackAttachToCardIdleLoser[i] = new PhantomSprite();
				pSprites_CardBackAttachToCardIdleLoser[i].CreateFromPhantomTexture(assetMap_Base.pTexture_CCChanceCardBack);
				
				pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i] = new PhantomSprite();
				pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsOneWinner[i]);
				
				pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i] = new PhantomSprite();
				pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsTwoWinner[i]);
				
				pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i] = new PhantomSprite();
				pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsOneLoser[i]);
				
				pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i] = new PhantomSprite();
				pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsTwoLoser[i]);

				pSprites_CardRevealAEAttachToCardWinner[i] = new PhantomSprite();
				// Each composition is cloned so that the three cards animate independently instead
				// of sharing one instance.
				pSprites_CardRevealAEAttachToCardWinner[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardReveal.Clone());
				pSprites_CardRevealAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardAttachToCardRevealWinner[i], false);
				pSprites_CardRevealAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardFontAttachToRevealWinner[i], false);
				
				pSprites_CardRevealAEAttachToCardLoser[i] = new PhantomSprite();
				pSprites_CardRevealAEAttachToCardLoser[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardReveal.Clone());
				pSprites_CardRevealAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardAttachToCardRevealLoser[i], false);
				pSprites_CardRevealAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardFontAttachToRevealLoser[i], false);
				
				pSprites_CardIdleAEAttachToCardWinner[i] = new PhantomSprite();
				pSprites_CardIdleAEAttachToCardWinner[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardIdle.Clone());
				pSprites_CardIdleAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardBackAttachToCardIdleWinner[i], false);
				pSprites_CardIdleAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i], false);
				pSprites_CardIdleAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i], false);
				
				pSprites_CardIdleAEAttachToCardLoser[i] = new PhantomSprite();
				pSprites_CardIdleAEAttachToCardLoser[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardIdle.Clone());
				pSprites_CardIdleAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardBackAttachToCardIdleLoser[i], false);
				pSprites_CardIdleAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i], false);
				pSprites_CardIdleAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i], false);
				
				pSprites_CardEnterAE[i] = new PhantomSprite();
				pSprites_CardEnterAE[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardEnter.Clone());
				// The three top-level sprites start fully faded out, and the Play methods fade
				// them in when needed. All three sit at the midpoint of rect 155 + i, which is
				// rect 155, 156 or 157.
				pSprites_CardEnterAE[i].SetFadeLevel(0.0f);
				pSprites_CardEnterAE[i].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(155 + i));
				pSprites_CardEnterAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardBackAttachToCardEnter[i], false);
				
				pSprites_CardLoserAE[i] = new PhantomSprite();
				pSprites_CardLoserAE[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardLoser.Clone());
				pSprites_CardLoserAE[i].SetFadeLevel(0.0f);
				pSprites_CardLoserAE[i].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(155 + i));
				pSprites_CardLoserAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardIdleAEAttachToCardLoser[i], false);
				pSprites_CardLoserAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_CardRevealAEAttachToCardLoser[i], false);
				
				pSprites_CardWinnerAE[i] = new PhantomSprite();
				pSprites_CardWinnerAE[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardWinner.Clone());
				pSprites_CardWinnerAE[i].SetFadeLevel(0.0f);
				pSprites_CardWinnerAE[i].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(155 + i));
				pSprites_CardWinnerAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardIdleAEAttachToCardWinner[i], false);
				pSprites_CardWinnerAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_CardRevealAEAttachToCardWinner[i], false);
			}
		}		

		/// <summary>
		/// Picks the card-face tile. Winning cards use tiles 0 to 4 and losing cards use tiles 5 to
		/// 9, in the same order. For example, a losing card of type -4 with value 2 gives 5 + 3 =
		/// 8.
		/// </summary>
		int GetTileToDisplay(int iPrizeType, int iPrizeValue, bool bIsWinning)
		{
			int iRetVal = bIsWinning ? 0 : 5;

			//if this was a credit type
			if(iPrizeType == 0)
			{
				iRetVal += 0;
			}
			else if(iPrizeType == -3)
			{
				iRetVal += 1;
			}
			else if(iPrizeType == -4)
			{
				// Any other value of type -4, and any other prize type, keeps only the base tile
				// (0 or 5).
				if(iPrizeValue == 1)
					iRetVal += 2;
				else if(iPrizeValue == 2)
					iRetVal += 3;
				else if(iPrizeValue == 0)
					iRetVal += 4;
			}

			return iRetVal;
		}

		/// <summary>
		/// Only types -3 and 0 get text: value × multiplier × bet per line, formatted as pennies.
		/// For example, a value of 5, a multiplier of 2 and a bet of 25 give 250. All other types
		/// return an empty string, so those cards show only their tile.
		/// </summary>
		string GetPrizeText(int iPrizeType, int iPrizeValue)
		{
			string sRetVal = string.Empty;

			if(iPrizeType == -3)
				sRetVal = HydraUtil.GetFormattedNumberStringFromPennies(iPrizeValue * iWheelMultiplier * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1, _bShowAsCash);
			else if(iPrizeType == 0)
				sRetVal += HydraUtil.GetFormattedNumberStringFromPennies(iPrizeValue * iWheelMultiplier * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1, _bShowAsCash);

			return sRetVal;
		}

		/// <summary>
		/// Returns null for type 0 and for any type or value not listed, so callers must skip those
		/// cases.
		/// </summary>
		PhantomSample GetWinningSample(int iPrizeType, int iPrizeValue)
		{
			PhantomSample pRetVal = null;

			if(iPrizeType == -3)//Free game
				pRetVal = assetMap_Base.pSample_en_US_ATB_ExtraRoll1;
			else if(iPrizeType == -4)//Advance square
			{
				if(iPrizeValue == 0)//Utility
					pRetVal = assetMap_Base.pSample_en_US_ATB_AdvanceToUtility2;
				else if(iPrizeValue == 2)//RR
					pRetVal = assetMap_Base.pSample_en_US_ATB_AdvanceToRR;
				else if(iPrizeValue == 1)//Boardwalk
					pRetVal = assetMap_Base.pSample_en_US_ATB_Boardwalk1;
			}

			return pRetVal;
		}

		/// <summary>
		/// Only the sound player and the three top-level sprites per card are updated directly. The
		/// sound player has to be updated for the sounds queued in PlayShowPicked to play.
		/// </summary>
		public void Update()
		{
			int i = 0;
			
			pSprite_SoundPlayer.Update();
			
			for(i = 0; i < 3; i++)
			{
				pSprites_CardEnterAE[i].Update();
				pSprites_CardLoserAE[i].Update();
				pSprites_CardWinnerAE[i].Update();
			}
		}
		
		/// <summary>
		/// Draws only the top-level enter, loser and winner sprites. Whichever one is faded in is
		/// the one that shows for a card.
		/// </summary>
		public void Draw()
		{
			int i = 0;
			
			for(i = 0; i < 3; i++)
			{
				pSprites_CardEnterAE[i].Draw();
				pSprites_CardLoserAE[i].Draw();
				pSprites_CardWinnerAE[i].Draw();
			}
		}
		
		public void ResetGFX()
		{
		}

		/// <summary>
		/// Fades in every enter sprite and starts its animation at the same time. The returned span
		/// is the duration of card 0's enter composition, so all cards are assumed to share that
		/// length.
		/// </summary>
		public float PlayIntro(float fTime)
		{
			float fStartTime = fTime;
			
			for(int i = 0; i < pSprites_CardEnterAE.Length; i++)
			{
				pSprites_CardEnterAE[i].QueueFade(fTime, 1.0f, 1.0f, 0.0f);
				pSprites_CardEnterAE[i].QueueStartAnimation(fTime);
			}
			
			fTime += pSprites_CardEnterAE[0].GetAnimatingComposition().GetAnimationDuration();
			
			return (fTime - fStartTime);
		}
		
		/// <summary>
		/// Hides the enter sprite and shows the winner sprite for every card, then starts both the
		/// winner and loser idle stacks. That way the loser idle is already running if a card is
		/// later shown as unpicked. The card-appear sample plays immediately rather than being
		/// queued, and the method returns 0 because fTime never advances.
		/// </summary>
		public float PlayActivateButtons(float fTime)
		{
			float fStartTime = fTime;
			
			for(int i = 0; i < pSprites_CardEnterAE.Length; i++)
			{
				pSprites_CardEnterAE[i].QueueFade(fTime, 0, 0, 0);
				pSprites_CardWinnerAE[i].QueueFade(fTime, 1, 1, 0);
				pSprites_CardIdleAEAttachToCardWinner[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i].QueueStartAnimation(fTime);
				pSprites_CardIdleAEAttachToCardLoser[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i].QueueStartAnimation(fTime);
			}
			assetMap_Base.pSample_ATBChanceCCCardAppear.Play();
			
			return (fTime - fStartTime);
		}
		
		/// <summary>
		/// Must run before PlayShowUnpicked because it consumes the first prize in the list. The
		/// prize text and tile are set straight away, while the fade and reveal are queued at
		/// fTime.
		/// </summary>
		public float PlayShowPicked(float fTime, int iWinningID)
		{
			float fStartTime = fTime;
			
			// Kept in a field, but only read within this call.
			iWinningPrizeArray = pList_Prizes.PopFront();
			int		iPrizeType = iWinningPrizeArray[1],
					iPrizeValue = iWinningPrizeArray[0];
			
			{
				pSprite_SoundPlayer.QueuePlaySound(fTime, assetMap_Base.pSample_ATBChanceCCCardPickReveal, false);
				pSprites_CardWinnerAE[iWinningID].QueueFade(fTime, 1, 1, 0);
				pSprites_CardWinnerAE[iWinningID].QueueStartAnimation(fTime);
				pSprites_CardFontAttachToRevealWinner[iWinningID].SetText(GetPrizeText(iPrizeType, iPrizeValue));
				pSprites_CardAttachToCardRevealWinner[iWinningID].SetCurrentTile(GetTileToDisplay(iPrizeType, iPrizeValue, true));
			}
			// The optional prize callout is queued to start after the pick-reveal sample ends.
			fTime += assetMap_Base.pSample_ATBChanceCCCardPickReveal.GetSampleLength();
			
			// Credit prizes (type 0) have no callout sample. Other types add their sample's length
			// to the returned span.
			if(iPrizeType != 0)
			{
				pSprite_SoundPlayer.QueuePlaySound(fTime, GetWinningSample(iPrizeType, iPrizeValue), false);
				fTime += GetWinningSample(iPrizeType, iPrizeValue).GetSampleLength();
			}
			
			return (fTime - fStartTime);
		}
		
		/// <summary>
		/// Reveals the remaining prizes on cards whose palette button is still active, taking one
		/// prize from the list per active card in index order.
		/// </summary>
		public float PlayShowUnpicked(float fTime)
		{
			float fStartTime = fTime;
			
			float fDelayBetweenUnPickedAnnounce = 1000;
			
			for(int i = 0; i < 3; i++)
			{
				if(pPalette_Buttons.GetChildActive(i))
				{
					// Resets fTime on every pass, so all unpicked cards begin together at start +
					// 1000 instead of one after another.
					fTime = fStartTime + fDelayBetweenUnPickedAnnounce;
					int[] iPrizeArray = pList_Prizes.PopFront();
					int		iPrizeType = iPrizeArray[1],
							iPrizeValue = iPrizeArray[0];
					pSprites_CardFontAttachToRevealLoser[i].SetText(GetPrizeText(iPrizeType, iPrizeValue));
					pSprites_CardAttachToCardRevealLoser[i].SetCurrentTile(GetTileToDisplay(iPrizeType, iPrizeValue, false));
					pSprites_CardWinnerAE[i].QueueFade(fTime, 0, 0, 0);
					pSprites_CardLoserAE[i].QueueFade(fTime, 1, 1, 0);
					pSprites_CardLoserAE[i].QueueStartAnimation(fTime);
					// After the loop, fTime reflects only the last active card's loser animation.
					// For example, if that animation lasts D, the result is 1000 + D + 2000. With
					// no active buttons the result is 2000.
					fTime += pSprites_CardLoserAE[i].GetAnimatingComposition().GetAnimationDuration();
				}
			}

			fTime += fDelayBetweenUnPickedAnnounce * 2;
			
			return fTime - fStartTime;
		}
		
		/// <summary>
		/// No outro animation, so the returned span is 0.
		/// </summary>
		public float PlayOutro(float fTime)
		{
			float fStartTime = fTime;
			
			return (fTime - fStartTime);
		}
		
		/// <summary>
		/// Pay-and-leave adds no time.
		/// </summary>
		public float PlayPayAndLeave(float fTime)
		{
			return (0.0f);
		}
		
		/// <summary>
		/// Calls nullPointers on the sound player and on every sprite built in InitPhantomSprites;
		/// none of them should be used after this.
		/// </summary>
		public void DeInit()
		{
			int i = 0;
			
			pSprite_SoundPlayer.nullPointers();
			
			for(i = 0; i < 3; i++)
			{
				pSprites_CardAttachToCardRevealWinner[i].nullPointers();
				pSprites_CardFontAttachToRevealWinner[i].nullPointers();
				pSprites_CardAttachToCardRevealLoser[i].nullPointers();
				pSprites_CardFontAttachToRevealLoser[i].nullPointers();
				pSprites_CardBackAttachToCardEnter[i].nullPointers();
				pSprites_CardBackAttachToCardIdleWinner[i].nullPointers();
				pSprites_CardBackAttachToCardIdleLoser[i].nullPointers();
				pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i].nullPointers();
				pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i].nullPointers();
				pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i].nullPointers();
				pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i].nullPointers();
				pSprites_CardRevealAEAttachToCardWinner[i].nullPointers();
				pSprites_CardRevealAEAttachToCardLoser[i].nullPointers();
				pSprites_CardIdleAEAttachToCardWinner[i].nullPointers();
				pSprites_CardIdleAEAttachToCardLoser[i].nullPointers();
				pSprites_CardEnterAE[i].nullPointers();
				pSprites_CardLoserAE[i].nullPointers();
				pSprites_CardWinnerAE[i].nullPointers();
			}
		}
		
		/// <summary>
		/// Always false, so the bonus allows a single pick.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID)
		{
			return false;
		}

		private HydraPhantomButtonPalette pPalette_Buttons;
		private EpicMonopolyAssetMap assetMap_Base;
		private int[] iWinningPrizeArray;
		/// <summary>
		/// The initial empty list is replaced by the constructor argument.
		/// </summary>
		private PhantomArrayList<int []> pList_Prizes = new PhantomArrayList<int[]>();
		private bool _bShowAsCash;
		
		/// <summary>
		/// Used only to queue and time the reveal sounds; it is never drawn.
		/// </summary>
		private PhantomSprite pSprite_SoundPlayer = new PhantomSprite();

		private PhantomSprite[] pSprites_CardAttachToCardRevealWinner = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardFontAttachToRevealWinner = new PhantomSprite[3];		
		private PhantomSprite[] pSprites_CardAttachToCardRevealLoser = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardFontAttachToRevealLoser = new PhantomSprite[3];

		private PhantomSprite[] pSprites_CardBackAttachToCardEnter = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardBackAttachToCardIdleWinner = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardBackAttachToCardIdleLoser = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardHighlightParticleOneAttachToCardIdleWinner = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardHighlightParticleTwoAttachToCardIdleWinner = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardHighlightParticleOneAttachToCardIdleLoser = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardHighlightParticleTwoAttachToCardIdleLoser = new PhantomSprite[3];
		
		private PhantomSprite[] pSprites_CardRevealAEAttachToCardWinner = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardIdleAEAttachToCardWinner = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardRevealAEAttachToCardLoser = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardIdleAEAttachToCardLoser = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardEnterAE = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardLoserAE = new PhantomSprite[3];
		private PhantomSprite[] pSprites_CardWinnerAE = new PhantomSprite[3];
		
		/// <summary>
		/// Both defaults of 1 are overwritten by the constructor. Together they scale every credit
		/// prize shown in GetPrizeText.
		/// </summary>
		private long m_iBetPerLine = 1;
		private int iWheelMultiplier = 1;
	}
}
