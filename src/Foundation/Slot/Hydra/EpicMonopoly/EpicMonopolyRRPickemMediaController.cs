/*
 * Drives the railroad pick-em bonus visuals and audio across four prize slots. Each slot shows a
 * name tile, a spinning prize composition whose layers hold a card tile and prize text, and a
 * sparkle composition holding a particle layer. Each Play method takes a start time in
 * milliseconds, queues timed actions on sprites, and returns how long the caller should wait.
 * Prizes come from a shared list of [value, type] arrays read from the front. PlayShowPicked must
 * run before PlayShowUnpicked and ShouldPickAgain, since it takes the first entry and records it
 * as the winner.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
    using System;
    using UnityEngine;
    using Phantom;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class EpicMonopolyRRPickemMediaController: IPickemBonusMediaController
	{
		/// <summary>
		/// Never drawn; it only carries queued sounds on its timeline and is ticked in Update
		/// alongside the visible sprites.
		/// </summary>
		private PhantomSprite						pSprite_RRPickemSoundPlayer					=	new PhantomSprite();
		private PhantomSprite						pSprite_RRPickemBackground					=	new PhantomSprite();
		private PhantomSprite						pSprite_RRPickemPickText					=	new PhantomSprite();
		/// <summary>
		/// Each per-slot array holds one sprite per pick slot, indexed 0 to 3 to match the button
		/// palette's child indices.
		/// </summary>
		private PhantomSprite[]						pSprites_RRPickemName						=	new PhantomSprite[4];	
		private PhantomSprite[]						pSprites_RRPickemSpinningPrizes				=	new PhantomSprite[4];	
		private PhantomSprite[]						pSprites_RRPickemSparkle					=	new PhantomSprite[4];	
		private PhantomSprite[]						pSprites_RRPickemSparkleParticle			=	new PhantomSprite[4];		
		/// <summary>
		/// Cards and fonts are not drawn directly: InitPhantomSprites places them in layers 0 and 1
		/// of the matching spinning-prize composition.
		/// </summary>
		private PhantomSprite[]						pSprites_RRPickemPrizeCards					=	new PhantomSprite[4];	
		private PhantomSprite[]						pSprites_RRPickemPrizeFonts					=	new PhantomSprite[4];

		private HydraPhantomButtonPalette			pPalette_Buttons							=	null;
		private EpicMonopolyAssetMap				assetMap_Base								=	null;
		
		/// <summary>
		/// Each entry is [0] prize value and [1] prize type. Entries are removed with PopFront, so
		/// the list is used up as the bonus plays.
		/// </summary>
		private PhantomArrayList<int[]>				pList_Prizes								=	new PhantomArrayList<int[]>();

		/// <summary>
		/// Set by PlayShowPicked and read by ShouldPickAgain; null until the first pick.
		/// </summary>
		private int[]								iWinningPrizeArray							=	null;
		/// <summary>
		/// In pennies, going by GetPrizeText's formatting call; reaching 100 also switches one of
		/// that call's flags.
		/// </summary>
		private long								m_iBetPerLine								=	1;
		private int									iWheelMultiplier							=	1;
		
		private bool								_bShowAsCash								=	false;

		public EpicMonopolyRRPickemMediaController(EpicMonopolyAssetMap assetMap_Base, HydraPhantomButtonPalette pPalette, PhantomArrayList<int[]> pList, int iWheelMultiplier, long m_iBetPerLine, bool bShowAsCash)
		{
			this.assetMap_Base  					=	assetMap_Base;
			this.pPalette_Buttons					= 	pPalette;
			this.pList_Prizes						= 	pList;
			this.iWheelMultiplier					=	iWheelMultiplier;
			this.m_iBetPerLine						= 	m_iBetPerLine;
			this._bShowAsCash						= 	bShowAsCash;

			InitPhantomSprites();
		
		}

		private void InitPhantomSprites()
		{
			int						index					=	0;

			pSprite_RRPickemBackground							=	new PhantomSprite();
			pSprite_RRPickemBackground.CreateFromPhantomTexture(assetMap_Base.pTexture_RRBackground);
			// Background and pick text start fully transparent. PlayIntro fades the background in,
			// and PlayActivateButtons fades the text in.
			pSprite_RRPickemBackground.SetFadeLevel(0.0f);
			pSprite_RRPickemBackground.SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint((int)EPICMONOPOLY_COORDINATES.RR_BACKGROUND));

			pSprite_RRPickemPickText							=	new PhantomSprite();
			pSprite_RRPickemPickText.CreateFromPhantomTexture(assetMap_Base.pTexture_RRPickText);
			pSprite_RRPickemPickText.SetFadeLevel(0.0f);
			pSprite_RRPickemPickText.SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint((int)EPICMONOPOLY_COORDINATES.RR_PICK_TEXT));

			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemName[index]					=	new PhantomSprite();
				pSprites_RRPickemName[index].CreateFromTileMap(assetMap_Base.pTileMap_RRName);
				pSprites_RRPickemName[index].SetCurrentTile(index);
				pSprites_RRPickemName[index].SetFadeLevel(0.0f);
				// Relies on the four name coordinate ids following RR_NAME_1 in order, as the
				// prize ids do after RR_PRIZE_1. The tile index equals the slot index, so slot 2
				// shows name tile 2.
				pSprites_RRPickemName[index].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint((int)((int)EPICMONOPOLY_COORDINATES.RR_NAME_1 + index)));

				pSprites_RRPickemSpinningPrizes[index]			=	new PhantomSprite();
				// Clone is called per slot so each slot gets its own composition, whose layers are
				// then replaced per slot.
				pSprites_RRPickemSpinningPrizes[index].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_RRPrize.Clone());
				pSprites_RRPickemSpinningPrizes[index].SetFadeLevel(0.0f);
				pSprites_RRPickemSpinningPrizes[index].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint((int)((int)EPICMONOPOLY_COORDINATES.RR_PRIZE_1 + index)));

				pSprites_RRPickemSparkle[index]					=	new PhantomSprite();
				pSprites_RRPickemSparkle[index].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_RRSparkle.Clone());
				pSprites_RRPickemSparkle[index].SetFadeLevel(0.0f);
				pSprites_RRPickemSparkle[index].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint((int)((int)EPICMONOPOLY_COORDINATES.RR_PRIZE_1 + index)));

				pSprites_RRPickemSparkleParticle[index]			=	new PhantomSprite();
				pSprites_RRPickemSparkleParticle[index].CreateFromParticleSystem(assetMap_Base.pParts_RRSparkle[index]);
				// The slot's particle system becomes layer 0 of its sparkle composition, so the
				// particles draw as part of that sparkle.
				pSprites_RRPickemSparkle[index].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0,pSprites_RRPickemSparkleParticle[index],false);

				pSprites_RRPickemPrizeCards[index]				=	new PhantomSprite();
				pSprites_RRPickemPrizeCards[index].CreateFromTileMap(assetMap_Base.pTileMap_RRPrize);

				pSprites_RRPickemPrizeFonts[index]				=	new PhantomSprite();
				pSprites_RRPickemPrizeFonts[index].CreateFromText(string.Empty, assetMap_Base.pFont_RRGold);
				// All four slots bound their text by the width of the RR_PRIZE_1_FONT rect.
				pSprites_RRPickemPrizeFonts[index].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect((int)EPICMONOPOLY_COORDINATES.RR_PRIZE_1_FONT).w);
				pSprites_RRPickemPrizeFonts[index].SetScale(0.75f);
				// Layer 0 shows the card tile and layer 1 the prize text. Their tile, font and
				// text are set by PlayShowPicked or PlayShowUnpicked just before the slot is
				// revealed.
				pSprites_RRPickemSpinningPrizes[index].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0,pSprites_RRPickemPrizeCards[index],false);
				pSprites_RRPickemSpinningPrizes[index].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1,pSprites_RRPickemPrizeFonts[index],false);



			}

		}

		/// <summary>
		/// Types -3 and 0 show a currency amount of value x wheel multiplier x bet per line. Type
		/// -2 shows the value followed by x, and any other type gives an empty string. For example,
		/// value 5, multiplier 2 and a bet of 25 give 250 pennies to format; value 3 with type -2
		/// gives 3x.
		/// </summary>
		private string GetPrizeText(int iPrizeType, int iPrizeValue)
		{
			string					sText					=	string.Empty;

			if(iPrizeType == -3)
			{
				// The third flag is true only when the bet per line is at least 100 pennies.
				sText										=	HydraUtil.GetFormattedNumberStringFromPennies((iPrizeValue * iWheelMultiplier * m_iBetPerLine),true,(m_iBetPerLine>=100),true,1,_bShowAsCash);
			}
			else if(iPrizeType == -2)
			{
				sText 										+= 	iPrizeValue.ToString() + "x";
			}
			else if(iPrizeType == 0)
			{
				sText										+= 	HydraUtil.GetFormattedNumberStringFromPennies((iPrizeValue * iWheelMultiplier * m_iBetPerLine),true,(m_iBetPerLine>=100),true,1,_bShowAsCash);
			}

			return sText;

		}

		/// <summary>
		/// Winning picks use tiles 0 to 2 and unpicked reveals use tiles 3 to 5, in the same order.
		/// Type -3 maps to 1 or 4, type -2 to 2 or 5, and every other type to 0 or 3.
		/// </summary>
		private int GetTileToDisplay(int iPrizeType, bool bIsWinningPick)
		{
			int						iRet					=	3;

			if(iPrizeType == -3)
			{
				iRet = (bIsWinningPick)?1:4;
			}
			else if(iPrizeType == -2)
			{
				iRet = (bIsWinningPick)?2:5;
			}
			else
			{
				iRet = (bIsWinningPick)?0:3;
			}
			return iRet;

		}

		/// <summary>
		/// Queues a random voice sample for the prize type at fTime and returns the wait. That wait
		/// is the sample length plus 250 ms, or 500 ms for any type other than -2 or -3, which has
		/// no sample.
		/// </summary>
		private float PlayWinningSample(float fTime, int iPrizeType)
		{
			PhantomSample					pSound					=	null;

			float							fSoundLength			=	500.0f;

			switch(iPrizeType)
			{
			case -2:
				// Random.Range with int bounds excludes the upper bound, so this yields 0, 1 or 2
				// and each of the three samples can play.
				switch(UnityEngine.Random.Range(0,3))
				{
				case 0:
					pSound	=	assetMap_Base.pSample_en_US_PickAgain1;
					break;
				case 1:
					pSound	=	assetMap_Base.pSample_en_US_PickAgain2;
					break;
				case 2:
					pSound	=	assetMap_Base.pSample_en_US_PickAgain3;
					break;
				}
				break;
			case -3:
				// Yields 0 or 1, choosing between the two extra-roll samples.
				switch(UnityEngine.Random.Range(0,2))
				{
				case 0:
					pSound	=	assetMap_Base.pSample_en_US_ATB_ExtraRoll1;
					break;
				case 1:
					pSound	=	assetMap_Base.pSample_en_US_ATB_ExtraRoll3;
					break;
				}
				break;
			default:
				pSound		=	null;
				break;
			}
			
			if(pSound != null)
			{
				pSprite_RRPickemSoundPlayer.QueuePlaySound(fTime, pSound,false);
				fSoundLength			=	pSound.GetSampleLength() + 250.0f;
			}

			return fSoundLength;
		}


		/// <summary>
		/// Prize cards, prize fonts and sparkle particles are not ticked here; they are layers
		/// inside the compositions ticked below.
		/// </summary>
		public void Update()
		{
			int						index					=	0;

			pSprite_RRPickemSoundPlayer.Update();

			pSprite_RRPickemBackground.Update();
			pSprite_RRPickemPickText.Update();

			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemName[index].Update();
				pSprites_RRPickemSpinningPrizes[index].Update();
				pSprites_RRPickemSparkle[index].Update();
			}
		}

		public void Draw()
		{
			int						index					=	0;

			// Background and pick text are drawn before the per-slot sprites; the sound player is
			// never drawn.
			pSprite_RRPickemBackground.Draw();
			pSprite_RRPickemPickText.Draw();

			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemName[index].Draw();
				pSprites_RRPickemSpinningPrizes[index].Draw();
				pSprites_RRPickemSparkle[index].Draw();
			}

		}

		public void ResetGFX()
		{}

		/// <summary>
		/// Waits the length of the railroad voice sample plus 500 ms, then queues the train sound
		/// and the 250 ms fade-in of background and names. That voice sample is not played here. A
		/// 2000 ms sample gives a return of 2000 + 500 + 250 = 2750.
		/// </summary>
		public float PlayIntro(float fTime)
		{
			float					fTotalTime				=	fTime;
			float					ANIMTIME				=	250.0f;
			int						index					=	0;

			fTime											+=	assetMap_Base.pSample_en_US_ATB_Railroad.GetSampleLength() + 500;

			pSprite_RRPickemSoundPlayer.QueuePlaySound(fTime, assetMap_Base.pSample_ATBTrainAppear,false);

			pSprite_RRPickemBackground.QueueFade(fTime, 0.0f, 1.0f, (long)ANIMTIME);
			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemName[index].QueueFade(fTime, 0.0f, 1.0f, (long)ANIMTIME);
			}

			fTime											+=	ANIMTIME;

			return					(fTime - fTotalTime);
		}

		/// <summary>
		/// On each slot whose palette button is active, shows the sparkle at full fade at once and
		/// starts its animations; the pick text fades in over 500 ms. The pick-one voice plays
		/// immediately rather than at fTime. The return is always 0, so the caller does not wait.
		/// </summary>
		public float PlayActivateButtons(float fTime)
		{
			float					fTotalTime				=	fTime;
			int						index					=	0;

			for(index = 0;index<4;index++)
			{
				if(pPalette_Buttons.GetChildActive(index))
				{
					pSprites_RRPickemSparkle[index].QueueFade(fTime, 1.0f, 1.0f, 0);
					pSprites_RRPickemSparkle[index].QueueStartAnimation(fTime);
					pSprites_RRPickemSparkleParticle[index].QueueStartAnimation(fTime);
				}
			}

			assetMap_Base.pSample_en_US_ATB_RailroadPickOne1.Play();
			pSprite_RRPickemPickText.QueueFade(fTime, 0.0f, 1.0f, 500);

			return					(fTime - fTotalTime);
	
		}


		/// <summary>
		/// Takes the first prize entry as the winner for slot iWinningID (0 to 3) and records it
		/// for ShouldPickAgain. Hides every sparkle, then reveals the slot's card and gold text,
		/// growing from scale 0 with one full turn over 500 ms. Returns only the voice time from
		/// PlayWinningSample, not the reveal animation.
		/// </summary>
		public float PlayShowPicked(float fTime, int iWinningID)
		{
			float					fTotalTime				=	fTime;
			float					ANIMTIME				=	500.0f;
			int						index					=	0;

			iWinningPrizeArray									=	pList_Prizes.PopFront();

			int						iPrizeType				=	iWinningPrizeArray[1];
			int						iPrizeValue				=	iWinningPrizeArray[0];

			assetMap_Base.pSample_ATBTrainPick.Play();

			// Clearing the queue first drops any pending fade-in from PlayActivateButtons, leaving
			// the fade-out queued next as the only action.
			pSprite_RRPickemPickText.ClearActionsQueue();
			pSprite_RRPickemPickText.QueueFade(fTime, 1.0f, 0.0f, 500);

			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemSparkle[index].QueueFade(fTime, 0.0f, 0.0f, 0);
				pSprites_RRPickemSparkle[index].QueueStopAnimation(fTime);
				pSprites_RRPickemSparkleParticle[index].QueueStopAnimation(fTime);
			}

			pSprites_RRPickemPrizeCards[(iWinningID)].SetCurrentTile(GetTileToDisplay(iPrizeType, true));
			// Font and scale are set on every reveal because PlayShowUnpicked switches slots to
			// the grey font at 0.65.
			pSprites_RRPickemPrizeFonts[(iWinningID)].SetFont(assetMap_Base.pFont_RRGold);
			pSprites_RRPickemPrizeFonts[(iWinningID)].SetText(GetPrizeText(iPrizeType,iPrizeValue));
			pSprites_RRPickemPrizeFonts[(iWinningID)].SetScale(0.75f);
			pSprites_RRPickemSpinningPrizes[(iWinningID)].QueueFade(fTime, 0.0f, 1.0f, 0);
			pSprites_RRPickemSpinningPrizes[(iWinningID)].QueueScale(fTime, 0.0f, 1.0f, (long)ANIMTIME);
			pSprites_RRPickemSpinningPrizes[(iWinningID)].QueueRotation(fTime, (long)ANIMTIME, 0.0f, 360.0f);



			fTime											+=	PlayWinningSample(fTime, iPrizeType);
			return 					(fTime - fTotalTime);
		}

		/// <summary>
		/// After a 1000 ms wait, reveals every slot the palette still reports active with the
		/// non-winning tile and grey text, and hides that slot's name. Returns 3000 ms: the first
		/// wait plus twice that afterwards.
		/// </summary>
		public float PlayShowUnpicked(float fTime)
		{
			float					fTotalTime				=	fTime;
			float					ANIMTIME				=	500.0f;
			float					WAITTIME				=	1000.0f;

			int						index					=	0;

			fTime											+=	WAITTIME;

			for(index = 0;index<4;index++)
			{
				if(pPalette_Buttons.GetChildActive(index))
				{
					// The list must hold one entry per active slot, in index order. With slots 0,
					// 2 and 3 active, the next three entries go to 0, 2 and 3 in turn.
					int[]				iPrizeInfo				=	pList_Prizes.PopFront();

					int					iPrizeType				=	iPrizeInfo[1];
					int					iPrizeValue				=	iPrizeInfo[0];

					pSprites_RRPickemPrizeCards[(index)].SetCurrentTile(GetTileToDisplay(iPrizeType, false));
					pSprites_RRPickemPrizeFonts[(index)].SetFont(assetMap_Base.pFont_RRGrey);
					pSprites_RRPickemPrizeFonts[(index)].SetText(GetPrizeText(iPrizeType,iPrizeValue));
					pSprites_RRPickemPrizeFonts[(index)].SetScale(0.65f);

					pSprites_RRPickemSpinningPrizes[(index)].QueueFade(fTime, 0.0f, 1.0f, 0);
					pSprites_RRPickemSpinningPrizes[(index)].QueueScale(fTime, 0.0f, 1.0f, (long)ANIMTIME);
					pSprites_RRPickemSpinningPrizes[(index)].QueueRotation(fTime, (long)ANIMTIME, 0.0f, 360.0f);
				
					pSprites_RRPickemName[(index)].QueueFade(fTime, 0.0f, 0.0f, 0);

				}	
			}

			fTime											+=	(WAITTIME * 2);
			return					(fTime-fTotalTime);
		}

		/// <summary>
		/// After 1500 ms, fades background and names from their current level to 0 over 250 ms, and
		/// hides sparkles and spinning prizes at once. Returns 1500; the 250 ms fade is not
		/// counted.
		/// </summary>
		public float PlayOutro(float fTime)
		{
			float					fTotalTime				=	fTime;
			float					ANIMTIME				=	250.0f;
			int						index					=	0;

			fTime											+=	1500;

			pSprite_RRPickemBackground.QueueFade(fTime, pSprite_RRPickemBackground.GetFadeLevel(), 0.0f, (long)ANIMTIME);
			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemName[index].QueueFade(fTime, pSprites_RRPickemName[index].GetFadeLevel(), 0.0f, (long)ANIMTIME);
			}

			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemSparkle[index].QueueFade(fTime, pSprites_RRPickemSparkle[index].GetFadeLevel(), 0.0f, 0);
				pSprites_RRPickemSparkle[index].QueueStopAnimation(fTime);
				pSprites_RRPickemSparkleParticle[index].QueueStopAnimation(fTime);
				pSprites_RRPickemSpinningPrizes[index].QueueFade(fTime, pSprites_RRPickemSparkle[index].GetFadeLevel(), 0.0f, 0);
		
			}

			return 					(fTime - fTotalTime) ;
		}

		public float PlayPayAndLeave(float fTime)
		{
			return					0.0f;
		}
		
		/// <summary>
		/// Calls nullPointers on each sprite built in InitPhantomSprites, including the layer
		/// sprites.
		/// </summary>
		public void DeInit()
		{
			int						index					=	0;

			pSprite_RRPickemBackground.nullPointers();
			pSprite_RRPickemPickText.nullPointers();
			
			for(index = 0;index<4;index++)
			{
				pSprites_RRPickemName[index].nullPointers();
				pSprites_RRPickemPrizeCards[index].nullPointers();
				pSprites_RRPickemPrizeFonts[index].nullPointers();
				pSprites_RRPickemSparkle[index].nullPointers();
				pSprites_RRPickemSparkleParticle[index].nullPointers();
				pSprites_RRPickemSpinningPrizes[index].nullPointers();
			}
		}

		/// <summary>
		/// Answers from the prize recorded by the last PlayShowPicked: true only for type -2.
		/// iWinningID is not read, and PlayShowPicked must have run first to set
		/// iWinningPrizeArray.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID)
		{
			if(iWinningPrizeArray[1] == -2)
			{
				return true;
			}
			return false;
		}
		
	}
}
