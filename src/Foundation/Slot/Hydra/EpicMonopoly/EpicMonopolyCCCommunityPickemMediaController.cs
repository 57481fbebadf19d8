/*
 * Drives the three-card pick-bonus screen: it builds a nested sprite tree for each card, then
 * times the enter, idle, pick and reveal animations and their sounds on a shared timeline. The
 * constructor builds every sprite up front. Update and Draw then tick and render only the three
 * top-level compositions per card, whose fade level decides which one shows. The Play methods
 * queue work at a given start time and return how long it takes, so a caller can chain them.
 * Prizes are consumed from the list given to the constructor: the picked card's prize first, then
 * one for each card whose button is still active, in index order.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	/// <summary>
	/// With null and array-bounds checks turned off in IL2CPP builds, every card index passed in
	/// (such as iWinningID) must stay within 0 to 2.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class EpicMonopolyCCCommunityPickemMediaController : IPickemBonusMediaController
	{
		HydraPhantomButtonPalette pPalette_Buttons = null;
		EpicMonopolyAssetMap assetMap_Base = null;

		/// <summary>
		/// Replaced in the constructor by the caller's list reference, so each PopFront here also
		/// removes entries from the caller's list.
		/// </summary>
		PhantomArrayList<int[]> pList_Prizes = new PhantomArrayList<int[]>();
		int[] iWinningPrizeArray = null;

		bool _bShowAsCash = false;

		//-------- SPRITES ------------------------
		PhantomSprite pSprite_SoundPlayer = new PhantomSprite();

		/// <summary>
		/// Each array holds one sprite per card, indexed 0 to 2 in step with the palette buttons
		/// and the coordinate midpoints 155 to 157.
		/// </summary>
		PhantomSprite[] pSprites_CardAttachToCardRevealWinner = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardFontAttachToRevealWinner = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardAttachToCardRevealLoser = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardFontAttachToRevealLoser = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardBackAttachToCardEnter = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardBackAttachToCardIdleWinner = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardBackAttachToCardIdleLoser = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardHighlightParticleOneAttachToCardIdleWinner = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardHighlightParticleTwoAttachToCardIdleWinner = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardHighlightParticleOneAttachToCardIdleLoser = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardHighlightParticleTwoAttachToCardIdleLoser = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardRevealAEAttachToCardWinner = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardIdleAEAttachToCardWinner = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardRevealAEAttachToCardLoser = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardIdleAEAttachToCardLoser = new PhantomSprite[3];

		PhantomSprite[] pSprites_CardEnterAE = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardLoserAE = new PhantomSprite[3];
		PhantomSprite[] pSprites_CardWinnerAE = new PhantomSprite[3];

		/// <summary>
		/// Together with iWheelMultiplier, this scales every prize value in GetPrizeText.
		/// </summary>
		long m_iBetPerLine = 1;
		int iWheelMultiplier = 1;
		public EpicMonopolyCCCommunityPickemMediaController(EpicMonopolyAssetMap assetMap_Base, HydraPhantomButtonPalette pPalette, PhantomArrayList<int[]> pList, int iWheelMultiplier, long m_iBetPerLine, bool bShowAsCash)
		{
			this.assetMap_Base = assetMap_Base;
			this.pPalette_Buttons = pPalette;
			this.pList_Prizes = pList;
			this.iWheelMultiplier = iWheelMultiplier;
			this.m_iBetPerLine = m_iBetPerLine;
			_bShowAsCash = bShowAsCash;

			InitPhantomSprites();
		}

		/// <summary>
		/// Builds each card from the leaves up: tile, text, card-back and particle sprites are put
		/// into layers of cloned reveal and idle compositions. Those are nested into the loser and
		/// winner compositions at layer 0 (reveal) and layer 1 (idle). Each card gets its own Clone
		/// of the shared composition assets, so the three cards can animate independently.
		/// </summary>
		void InitPhantomSprites()
		{
			int i = 0;

			for (i = 0; i < 3; i++)
			{
				pSprites_CardAttachToCardRevealWinner[i] = new PhantomSprite(); 
				pSprites_CardAttachToCardRevealWinner[i].CreateFromTileMap(assetMap_Base.pTileMap_CCCommunityCard);

				pSprites_CardFontAttachToRevealWinner[i] = new PhantomSprite();
				pSprites_CardFontAttachToRevealWinner[i].CreateFromText(string.Empty, assetMap_Base.pFont_CCGold);
				// The text is limited to the width of coordinate rect 158, which is shared by all
				// three cards.
				pSprites_CardFontAttachToRevealWinner[i].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect(158).w);
				pSprites_CardFontAttachToRevealWinner[i].SetScale(0.7f);

				pSprites_CardAttachToCardRevealLoser[i] = new PhantomSprite(); 
				pSprites_CardAttachToCardRevealLoser[i].CreateFromTileMap(assetMap_Base.pTileMap_CCCommunityCard);

				pSprites_CardFontAttachToRevealLoser[i] = new PhantomSprite();
				pSprites_CardFontAttachToRevealLoser[i].CreateFromText(string.Empty, assetMap_Base.pFont_CCGrey);
				pSprites_CardFontAttachToRevealLoser[i].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect(158).w);
				pSprites_CardFontAttachToRevealLoser[i].SetScale(0.7f);

				pSprites_CardBackAttachToCardEnter[i] = new PhantomSprite();
				pSprites_CardBackAttachToCardEnter[i].CreateFromPhantomTexture(assetMap_Base.pTexture_CCCommunityCardBack);

				pSprites_CardBackAttachToCardIdleWinner[i] = new PhantomSprite();
				pSprites_CardBackAttachToCardIdleWinner[i].CreateFromPhantomTexture(assetMap_Base.pTexture_CCCommunityCardBack);

				pSprites_CardBackAttachToCardIdleLoser[i] = new PhantomSprite();
				pSprites_CardBackAttachToCardIdleLoser[i].CreateFromPhantomTexture(assetMap_Base.pTexture_CCCommunityCardBack);

				pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i] = new PhantomSprite();
				pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsOneWinner[i]);

				pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i] = new PhantomSprite();
				pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsTwoWinner[i]);

				pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i] = new PhantomSprite();
				pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsOneLoser[i]);

				pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i] = new PhantomSprite();
				pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i].CreateFromParticleSystem(assetMap_Base.pParts_CCChaserLightsTwoLoser[i]);

				pSprites_CardRevealAEAttachToCardWinner[i] = new PhantomSprite();
				pSprites_CardRevealAEAttachToCardWinner[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardReveal.Clone());
				pSprites_CardRevealAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardAttachToCardRevealWinner[i]);
				pSprites_CardRevealAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardFontAttachToRevealWinner[i]);

				pSprites_CardRevealAEAttachToCardLoser[i] = new PhantomSprite();
				pSprites_CardRevealAEAttachToCardLoser[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardReveal.Clone());
				pSprites_CardRevealAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardAttachToCardRevealLoser[i]);
				pSprites_CardRevealAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardFontAttachToRevealLoser[i]);

				pSprites_CardIdleAEAttachToCardWinner[i] = new PhantomSprite();
				pSprites_CardIdleAEAttachToCardWinner[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardIdle.Clone());
				pSprites_CardIdleAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardBackAttachToCardIdleWinner[i]);
				pSprites_CardIdleAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i]);
				pSprites_CardIdleAEAttachToCardWinner[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i]);

				pSprites_CardIdleAEAttachToCardLoser[i] = new PhantomSprite();
				pSprites_CardIdleAEAttachToCardLoser[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardIdle.Clone());
				pSprites_CardIdleAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardBackAttachToCardIdleLoser[i]);
				pSprites_CardIdleAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i]);
				pSprites_CardIdleAEAttachToCardLoser[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i]);

				pSprites_CardEnterAE[i] = new PhantomSprite();
				pSprites_CardEnterAE[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardEnter.Clone());
				// Top-level compositions start fully faded out and are placed on the card's
				// midpoint, so nothing shows until a Play method queues a fade.
				pSprites_CardEnterAE[i].SetFadeLevel(0);
				pSprites_CardEnterAE[i].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(155 + i));
				pSprites_CardEnterAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardBackAttachToCardEnter[i]);

				pSprites_CardLoserAE[i] = new PhantomSprite();
				pSprites_CardLoserAE[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardLoser.Clone());
				pSprites_CardLoserAE[i].SetFadeLevel(0);
				pSprites_CardLoserAE[i].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(155 + i));
				pSprites_CardLoserAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardIdleAEAttachToCardLoser[i]);
				pSprites_CardLoserAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_CardRevealAEAttachToCardLoser[i]);

				pSprites_CardWinnerAE[i] = new PhantomSprite();
				pSprites_CardWinnerAE[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_CCCardWinner.Clone());
				pSprites_CardWinnerAE[i].SetFadeLevel(0);
				pSprites_CardWinnerAE[i].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(155 + i));
				pSprites_CardWinnerAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_CardIdleAEAttachToCardWinner[i]);
				pSprites_CardWinnerAE[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_CardRevealAEAttachToCardWinner[i]);
			}
		}

		/// <summary>
		/// Winning cards use tiles 0 to 2 and losing cards 3 to 5, offset by prize type. For
		/// example, an Advance loser gives 3 + 1 = 4. An unrecognised type gets only the base
		/// offset. iPrizeValue is not used.
		/// </summary>
		int GetTileToDisplay(int iPrizeType, int iPrizeValue, bool bIsWinning)
		{
			int ret = (bIsWinning ? 0 : 3);

			if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.Win) // AWARD
			{
				ret += 0;
			}
			else if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.Advance) // ADVANCE
			{
				ret += 1;
			}
			else if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.EndCredits) // END CREDITS
			{
				ret += 2;
			}

			return ret;
		}
		/// <summary>
		/// Each recognised type shows value × wheel multiplier × bet per line as a penny amount.
		/// For example, value 5, multiplier 2 and bet 25 give 250 pennies. Casting to long before
		/// multiplying keeps the product from overflowing int. An unrecognised type returns an
		/// empty string.
		/// </summary>
		string GetPrizeText(int iPrizeType, int iPrizeValue)
		{
			string strRet = string.Empty;

			if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.Advance) // ADVANCE
			{
				strRet = HydraUtil.GetFormattedNumberStringFromPennies((long)(iPrizeValue) * (long)iWheelMultiplier * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1, _bShowAsCash);
			}
			else if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.Win) // AWARD
			{
				strRet = HydraUtil.GetFormattedNumberStringFromPennies((long)(iPrizeValue) * (long)iWheelMultiplier * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1, _bShowAsCash);
			}
			else if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.EndCredits) // END CREDITS
			{
				strRet = HydraUtil.GetFormattedNumberStringFromPennies((long)(iPrizeValue) * (long)iWheelMultiplier * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1, _bShowAsCash);
			}

			return strRet;
		}
		/// <summary>
		/// Returns a sample only for EndCredits and Advance. Any other type returns null.
		/// </summary>
		PhantomSample GetWinningSample(int iPrizeType, int iPrizeValue)
		{
			PhantomSample sampleRet = null;

			if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.EndCredits) // END CREDITS
			{
				sampleRet = assetMap_Base.pSample_en_US_ATB_WonAllCards1;
			}
			else if (iPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.Advance) // ADVANCE
			{
				sampleRet = assetMap_Base.pSample_en_US_ATB_ExtraRoll1;
			}

			return sampleRet;
		}

		public void Update()
		{
			int i = 0;

			// Ticking the sound player is what fires the sounds queued by PlayShowPicked at their
			// scheduled times.
			pSprite_SoundPlayer.Update();

			for (i = 0; i < 3; i++)
			{
				pSprites_CardEnterAE[i].Update();
				pSprites_CardLoserAE[i].Update();
				pSprites_CardWinnerAE[i].Update();
			}
		}

		public void Draw()
		{
			int i = 0;

			// All three layers of every card are drawn each frame. Only the one whose queued fade
			// has raised it is seen.
			for (i = 0; i < 3; i++)
			{
				pSprites_CardEnterAE[i].Draw();
				pSprites_CardLoserAE[i].Draw();
				pSprites_CardWinnerAE[i].Draw();
			}
		}

		public void ResetGFX() { }

		/// <summary>
		/// Starts all three enter animations at fTime. The returned length is taken from card 0
		/// alone, which holds for all cards because each is a clone of the same composition.
		/// </summary>
		public float PlayIntro(float fTime)
		{
			float fTimeInitial = fTime;

			for (int i = 0; i < pSprites_CardEnterAE.Length; i++)
			{
				pSprites_CardEnterAE[i].QueueFade(fTime, 1f, 1f, 0f);
				pSprites_CardEnterAE[i].QueueStartAnimation(fTime);
			}

			fTime += pSprites_CardEnterAE[0].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);

			return fTime - fTimeInitial;
		}

		/// <summary>
		/// Swaps each enter card for its winner composition and starts the idle and particle
		/// animations for both the winner and loser trees, so either can be revealed later. No time
		/// is added, so it returns 0. The appear sound plays at once rather than being queued at
		/// fTime.
		/// </summary>
		public float PlayActivateButtons(float fTime)
		{
			float fTimeInitial = fTime;

			for (int i = 0; i < pSprites_CardEnterAE.Length; i++)
			{
				pSprites_CardEnterAE[i].QueueFade(fTime, 0, 0, 0);
				pSprites_CardWinnerAE[i].QueueFade(fTime, 1f, 1f, 0);

				pSprites_CardIdleAEAttachToCardWinner[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleOneAttachToCardIdleWinner[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleTwoAttachToCardIdleWinner[i].QueueStartAnimation(fTime);

				pSprites_CardIdleAEAttachToCardLoser[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleOneAttachToCardIdleLoser[i].QueueStartAnimation(fTime);
				pSprites_CardHighlightParticleTwoAttachToCardIdleLoser[i].QueueStartAnimation(fTime);
			}

			assetMap_Base.pSample_ATBChanceCCCardAppear.Play();

			return fTime - fTimeInitial;
		}
		public float PlayShowPicked(float fTime, int iWinningID)
		{
			float fTimeInitial = fTime;

			// Takes the front prize, so the list must hold the picked card's prize first.
			iWinningPrizeArray = (int[])pList_Prizes.PopFront();

			int iWinningPrizeType = (int)iWinningPrizeArray[(int)EpicMonopolySlotGame.EPrizeArrayValues.TYPE];
			int iWinningPrizeValue = (int)iWinningPrizeArray[(int)EpicMonopolySlotGame.EPrizeArrayValues.VALUE];

			// Animate the card
			int i = 0;
			pSprite_SoundPlayer.QueuePlaySound(fTime, assetMap_Base.pSample_ATBChanceCCCardPickReveal, false);

			pSprites_CardWinnerAE[iWinningID].QueueFade(fTime, 1f, 1f, 0);
			pSprites_CardWinnerAE[iWinningID].QueueStartAnimation(fTime);

			// Text and tile are set right away, not queued, so they are in place before the winner
			// animation reaches its reveal layer.
			pSprites_CardFontAttachToRevealWinner[iWinningID].SetText(GetPrizeText(iWinningPrizeType, iWinningPrizeValue));
			pSprites_CardAttachToCardRevealWinner[iWinningID].SetCurrentTile(GetTileToDisplay(iWinningPrizeType, iWinningPrizeValue, true));

			// The timeline advances by the length of the reveal sound, not the animation, and the
			// win sound is queued to start right after it.
			fTime += assetMap_Base.pSample_ATBChanceCCCardPickReveal.GetSampleLength();

			if (iWinningPrizeType != 0)
			{
				// Play a win sound
				pSprite_SoundPlayer.QueuePlaySound(fTime, GetWinningSample(iWinningPrizeType, iWinningPrizeValue), false);
				fTime += GetWinningSample(iWinningPrizeType, iWinningPrizeValue).GetSampleLength();
			}

			// An EndCredits prize also reveals the other two cards as winners. Each recursive call
			// pops its own prize and adds its duration, so the reveals happen one after another.
			// The button is deactivated first so that PlayShowUnpicked later skips that card and
			// pops no prize for it.
			if (iWinningPrizeType == (int)EpicMonopolySlotGame.EEndGamePrizeType.EndCredits)  // END CREDITS
			{
				for (i = 0; i < pSprites_CardWinnerAE.Length; i++)
				{
					if (i != iWinningID)
					{
						pPalette_Buttons.SetChildActive(i, false);
						fTime += PlayShowPicked(fTime, i);
					}
				}
			}

			return fTime - fTimeInitial;
		}
		/// <summary>
		/// Reveals every card whose button is still active as a loser, popping one prize each in
		/// index order. fTime is reset to start + 1000 for each card, so all loser reveals begin
		/// together rather than in sequence.
		/// </summary>
		public float PlayShowUnpicked(float fTime)
		{
			float fTimeInitial = fTime;

			float fDelayBetweenPrizeReveals = 1000.0f;

			// Reveal the loser positions
			for (int i = 0; i < 3; i++)
			{
				if (pPalette_Buttons.GetChildActive(i))
				{
					fTime = fTimeInitial + fDelayBetweenPrizeReveals;

					int[] iLoserPrizeArray = (int[])pList_Prizes.PopFront();

					int iLoserPrizeType = (int)iLoserPrizeArray[(int)EpicMonopolySlotGame.EPrizeArrayValues.TYPE];
					int iLoserPrizeValue = (int)iLoserPrizeArray[(int)EpicMonopolySlotGame.EPrizeArrayValues.VALUE];

					pSprites_CardFontAttachToRevealLoser[i].SetText(GetPrizeText(iLoserPrizeType, iLoserPrizeValue));
					pSprites_CardAttachToCardRevealLoser[i].SetCurrentTile(GetTileToDisplay(iLoserPrizeType, iLoserPrizeValue, false));

					pSprites_CardWinnerAE[i].QueueFade(fTime, 0f, 0f, 0f);

					pSprites_CardLoserAE[i].QueueFade(fTime, 1f, 1f, 0f);
					pSprites_CardLoserAE[i].QueueStartAnimation(fTime);

					fTime += pSprites_CardLoserAE[i].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
				}
			}

			// The return value is the 1000 lead-in, plus the animation length of the last card
			// revealed, plus 2000 of trailing delay. For example, one revealed card with a
			// 500-long animation gives 3500. With no active cards it returns 2000.
			fTime += fDelayBetweenPrizeReveals * 2;

			return fTime - fTimeInitial;
		}
		/// <summary>
		/// No outro animation is queued, so this always returns 0.
		/// </summary>
		public float PlayOutro(float fTime)
		{
			float fTimeInitial = fTime;
			return fTime - fTimeInitial;
		}
		public float PlayPayAndLeave(float fTime) { return 0; }
		/// <summary>
		/// Calls nullPointers on every sprite, including the nested leaf sprites, not only the
		/// three top-level compositions.
		/// </summary>
		public void DeInit()
		{
			int i = 0;

			pSprite_SoundPlayer.nullPointers();

			for (i = 0; i < 3; i++)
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
		/// Always false, so each bonus ends after a single pick.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID)
		{
			return false;
		}
	}
}
