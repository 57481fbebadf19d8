using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly {
	/// <summary>
	/// Play my picky. This is for the pickem feature in epicmonopoly.
	/// </summary>
	/// <status>New</status>
	public class EpicMonopolyPPickemMediaController : IPickemBonusMediaController {
		#region Play My Pickem (Pickem_Bonus_MC)
		#region PP_Assets
		private HydraPhantomButtonPalette pPalette_Buttons;
		private EpicMonopolyAssetMap assetMap_Base;
		#endregion PP_Assets
		
		#region PP_vars
		private int iPropertyColorType = 0;
		private PhantomArrayList<int[]> pList_Prizes = new PhantomArrayList<int[]>();
		private int[] iWinningPrizeArray = null; // used for queued animations in show selected for showing off the prize image and then properly showing the nugget on top.
		private int iWheelMultiplier = 1;
		private bool _bShowAsCash = false;
		private long m_iBetPerLine = 1L;
		#endregion PP_vars
		
		#region PP_graphics_sounds
		// PlayMyPick Intro Stuff
		private PhantomSprite pSprite_PPSound = new PhantomSprite();
		private PhantomSprite[] pSprites_PPSpinningPrizes = new PhantomSprite[PLAY_MY_PICK_PICKS_COUNT];
		// reveal Stuff
		private PhantomSprite[] pSprites_PPCardReveal = new PhantomSprite[PLAY_MY_PICK_PICKS_COUNT];
		private PhantomSprite[] pSprites_PPPrizeCards = new PhantomSprite[PLAY_MY_PICK_PICKS_COUNT];
		private PhantomSprite[] pSprites_PPPrizeFonts = new PhantomSprite[PLAY_MY_PICK_PICKS_COUNT];
		private PhantomSprite[] pSprites_PPColors = new PhantomSprite[PLAY_MY_PICK_PICKS_COUNT];
		#endregion PP_graphics_sounds
		
		#region PP_Constructors/Init
		/// <summary>
		/// pList is consumed from the front: the first row is the picked prize and each later row
		/// fills the next unpicked active slot in order.
		/// </summary>
		public EpicMonopolyPPickemMediaController(EpicMonopolyAssetMap assetMap_Base, HydraPhantomButtonPalette pPalette, 
			PhantomArrayList<int[]> pList, int iPropertyColorType, int iWheelMultiplier, long m_iBetPerLine, bool bShowAsCash) {
			this.assetMap_Base = assetMap_Base;
			this.pPalette_Buttons = pPalette;
			this.iPropertyColorType = iPropertyColorType;
			this.iWheelMultiplier = iWheelMultiplier;
			this.pList_Prizes = pList;
			this.m_iBetPerLine = m_iBetPerLine;
			_bShowAsCash = bShowAsCash;
			InitPhantomSprites();
		}
		/// <summary>
		/// Inits the phantom sprites.
		/// </summary>
		private void InitPhantomSprites() {
			#region Animating Prize Layers Spinning/Revealed
			for(int iSprite = 0; iSprite < PLAY_MY_PICK_PICKS_COUNT; ++iSprite) {
				pSprites_PPCardReveal[iSprite] = new PhantomSprite();
				pSprites_PPCardReveal[iSprite].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_PPReveal.Clone());
				pSprites_PPCardReveal[iSprite].SetFadeLevel(ZEROED_OUT);
				pSprites_PPCardReveal[iSprite].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(MIDPOINT_STARTING + iSprite));
				
				pSprites_PPSpinningPrizes[iSprite] = new PhantomSprite();
				pSprites_PPSpinningPrizes[iSprite].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_PPLoop.Clone());
				pSprites_PPSpinningPrizes[iSprite].SetFadeLevel(ZEROED_OUT);
				pSprites_PPSpinningPrizes[iSprite].SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(MIDPOINT_STARTING + iSprite));
				
				pSprites_PPPrizeCards[iSprite] = new PhantomSprite();
				pSprites_PPPrizeCards[iSprite].CreateFromTileMap(assetMap_Base.pTileMap_PPPrize);
				
				pSprites_PPColors[iSprite] = new PhantomSprite();
				pSprites_PPColors[iSprite].CreateFromTileMap(assetMap_Base.pTileMap_PPColors);
				// Tile index equals slot index until PlayIntro switches every slot to the property
				// colour.
				pSprites_PPColors[iSprite].SetCurrentTile(iSprite);
				
				// this is going to be the writing on the particular prize.
				pSprites_PPPrizeFonts[iSprite] = new PhantomSprite();
				pSprites_PPPrizeFonts[iSprite].CreateFromText(string.Empty, assetMap_Base.pFont_PropertyGold);
				pSprites_PPPrizeFonts[iSprite].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect(PP_WIN_TEXT_AREA_ACCESSOR_START).w);
				pSprites_PPPrizeFonts[iSprite].SetScale(PP_WIN_TEXT_SIZE_SCALES);
				
				// replace the composition layers with the appropriate graphic/font manipulation.
				pSprites_PPSpinningPrizes[iSprite].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(PP_COLOR_LOOP, pSprites_PPColors[iSprite], false);
				
				pSprites_PPCardReveal[iSprite].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(PP_COLOR_REVEAL, pSprites_PPColors[iSprite], false);
				pSprites_PPCardReveal[iSprite].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(PP_PRIZE_REVEAL, pSprites_PPPrizeCards[iSprite], false);
				pSprites_PPCardReveal[iSprite].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(PP_WIN_LAYER_REVEAL, pSprites_PPPrizeFonts[iSprite], false);
			}
			#endregion Animating Prize Layers Spinning/Revealed
		}
		#endregion PP_Constructors/Init
		
		#region Pick_Utility_Functions
		/// <summary>
		/// Returns the pick card sample.
		/// </summary>
		/// <returns>The pick card sample.</returns>
		private PhantomSample GetPickCardSample() {
			return assetMap_Base.pSample_en_US_ATB_PickACard1;
		}
		
		/// <summary>
		/// Gets the tile to display for a prize type.
		/// </summary>
		/// <returns>The tile to display.</returns>
		/// <param name="iPrizeType">I prize type.</param>
		/// <param name="bIsWinning">If set to <c>true</c> b is winning.</param>
		private int GetTileToDisplay(int iPrizeType, bool bIsWinning) {
			// Modifier -2 marks a pick again card: tile 1 when won, 3 when shown unpicked; every
			// other prize uses 0 or 2.
			if(iPrizeType == -2) {
				return bIsWinning ? 1 : 3;
			} else {
				return bIsWinning ? 0 : 2;
			}
		}
		
		/// <summary>
		/// Plays the winning sound with the appropriate sound.
		/// </summary>
		/// <returns>The winning sound.</returns>
		/// <param name="fTime">F time.</param>
		/// <param name="iPrizeType">I prize type.</param>
		private float PlayWinningSound(float fTime, int iPrizeType) {
			PhantomSample pSound = null;
			switch(iPrizeType) {
				case -2: {
					// Range(0, 3) excludes 3, so one of the three pick again samples is chosen.
					switch(UnityEngine.Random.Range(0, 3)) {
						case 0:
							pSound = assetMap_Base.pSample_en_US_PickAgain1;
							break;
						case 1:
							pSound = assetMap_Base.pSample_en_US_PickAgain2;
							break;
						case 2:
							pSound = assetMap_Base.pSample_en_US_PickAgain3;
							break;
					}
					break;
				}
			}
			if(pSound != null) {
				pSprite_PPSound.QueuePlaySound(fTime, pSound, false);
				// Adds 250 ms past the sample's end; prizes with no sound wait a flat 500 ms.
				return (float)pSound.GetSampleLength() + 250f; // ideally we want around mid way :|
			}
			return 500f;
		}
		
		/// <summary>
		/// returns what the prize text will look like if its a pickagain.
		/// </summary>
		/// <returns>The prize text.</returns>
		/// <param name="iPrizeType">I prize type.</param>
		/// <param name="iPrizeValue">I prize value.</param>
		private string GetPrizeText(int iPrizeType, int iPrizeValue) {
			string sRetVal = string.Empty;
			if(iPrizeType == -2) {
				// Pick again values are multipliers and show as e.g. "3x"; other values are scaled
				// by the wheel multiplier and bet per line, e.g. 20 * 2 * 50 = 2000 pennies.
				sRetVal = iPrizeValue.ToString() + "x";
			} else {
				sRetVal = HydraUtil.GetFormattedNumberStringFromPennies((iPrizeValue * iWheelMultiplier) * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 1, _bShowAsCash);
			}
			return sRetVal;
		}
		#endregion Pick_Utility_Functions
		
		#region IPickemController overrides
		public void Update() {
			pSprite_PPSound.Update();
			for(int iSlot = 0; iSlot < PLAY_MY_PICK_PICKS_COUNT; ++iSlot) {
				pSprites_PPSpinningPrizes[iSlot].Update();
				pSprites_PPCardReveal[iSlot].Update();
			}
		}
		
		public void Draw() {
			for(int iSlot = 0; iSlot < PLAY_MY_PICK_PICKS_COUNT; ++iSlot) {
				pSprites_PPSpinningPrizes[iSlot].Draw();
				pSprites_PPCardReveal[iSlot].Draw();
			}
		}
		public void ResetGFX() {
			// do nothing base!
		}
		/// <summary>
		/// Plays all animations, sounds, flashing as per (in base) the right colored pick em animation loops.
		/// </summary>
		/// <returns>Returns the length of the animation?</returns>
		/// <param name="fTime">F time.</param>
		public float PlayIntro(float fTime) {
			float fTimeBase = fTime;
			float fCardSpinDelay = 50f;
			/// Picks em intro with the prizes.
			int iSlot = 0;
			fTime += 700f; // needed for the animation to start off 1 frame sooner, dont ask!
			/// Reveal all the prizes as if they are concealed while the picksem spin around 3d.
			for(iSlot = 0; iSlot < PLAY_MY_PICK_PICKS_COUNT; ++iSlot) {
				// Each card starts 50 ms after the one before, so five cards stagger over 250 ms
				// after the 700 ms lead.
				pSprites_PPSpinningPrizes[iSlot].QueueFade(fTime, 0f, 1f, fCardSpinDelay);
				pSprites_PPSpinningPrizes[iSlot].QueueStartAnimation(fTime);
				pSprites_PPColors[iSlot].QueueTileMapAnimation(fTime, iPropertyColorType, iPropertyColorType, 0f);
				fTime += fCardSpinDelay;
			}
			return fTime - fTimeBase;
		}
		
		/// <summary>
		/// Activates the buttons tied to the below Pick Em animations and plays the pick card sound.
		/// </summary>
		/// <returns>The activate buttons.</returns>
		public float PlayActivateButtons(float fTime) {
			float fTimeBase = fTime;
			pSprite_PPSound.QueuePlaySound(fTime, GetPickCardSample());
			return fTime - fTimeBase;
		}

		/// <summary>
		/// Shows the picked item with the particular color animation.
		/// </summary>
		/// <returns>The length of the animation.</returns>
		/// <param name="fTime">F time.</param>
		/// <param name="iWinningID">I winning I.D.</param>
		public float PlayShowPicked(float fTime, int iWinningID) {
			float fTimeBase = fTime;
			float fFastLerpTime = 500f;
			// Pops the front row; this must run before PlayShowUnpicked, which pops the rest.
			iWinningPrizeArray = pList_Prizes.PopFront();
			int iWinningPrizeValue = iWinningPrizeArray[PRIZE];
			int iWinningPrizeType = iWinningPrizeArray[MODIFIER];
			////
			// we want to get the sprites animation from whatever the initial animation was to scale flat 0
			// then spin around and expand the win revealed.
			
			pSprites_PPSpinningPrizes[iWinningID].QueueScale(fTime, pSprites_PPSpinningPrizes[iWinningID].GetScale(), 0f, fFastLerpTime);
			fTime += fFastLerpTime;
			pSprites_PPCardReveal[iWinningID].QueueScale(fTime, 0f, 1f, fFastLerpTime);
			assetMap_Base.pSample_ATBPropertyCardReveal.Play();
			pSprites_PPCardReveal[iWinningID].QueueFade(fTime, 1f, 0f, 500f);
			pSprites_PPPrizeFonts[iWinningID].SetFont(assetMap_Base.pFont_PropertyGold);
			pSprites_PPPrizeFonts[iWinningID].SetText(GetPrizeText(iWinningPrizeType, iWinningPrizeValue));
			pSprites_PPPrizeFonts[iWinningID].QueueFade(fTime, 0f, 1f, 0f);
			pSprites_PPPrizeFonts[iWinningID].SetScale(PP_WIN_TEXT_SIZE_SCALES);
			pSprites_PPPrizeCards[iWinningID].QueueChangeTilemap(fTime, assetMap_Base.pTileMap_PPPrize);
			pSprites_PPPrizeCards[iWinningID].QueueTileMapAnimation(fTime, GetTileToDisplay(iWinningPrizeType, true), GetTileToDisplay(iWinningPrizeType, true), 0f);
			pSprites_PPCardReveal[iWinningID].QueueFade(fTime, 0f, 1f, fFastLerpTime);
			pSprites_PPCardReveal[iWinningID].QueueStartAnimation(fTime);
			
			pSprites_PPColors[iWinningID].QueueTileMapAnimation(fTime, iPropertyColorType, iPropertyColorType, 0f);
			// Waits the full reveal composition length before the win sound queues.
			fTime += pSprites_PPCardReveal[iWinningID].GetAnimatingComposition().GetAnimationDuration() - 0; /// 0 since there are no tiles to change
			fTime += PlayWinningSound(fTime, iWinningPrizeType); /// returns the sample length plus delay, or the 500 delay.
			
			return fTime - fTimeBase;
		}
		
		/// <summary>
		/// Flips the rest of the picks with their prizes.
		/// </summary>
		/// <returns>The length of the animation.</returns>
		/// <param name="fTime">F time.</param>
		public float PlayShowUnpicked(float fTime) {
			float fTimeBase = fTime;
			float fDelayBetweenPickFlip = 1000f;
			float fPickFlipFlashDuration = 0f;
			int iSlot = 0;
			fTime += fDelayBetweenPickFlip;
			////
			/// All remaining show prize animations...
			for(iSlot = 0; iSlot < PLAY_MY_PICK_PICKS_COUNT; ++iSlot) {
				// Only slots whose buttons are still active get a row, so the number of active
				// slots must not exceed the rows left in the list.
				if(pPalette_Buttons.GetChildActive(iSlot)) {
					int[] iReveal = pList_Prizes.PopFront();
					int iRevealValue = iReveal[PRIZE];
					int iRevealType = iReveal[MODIFIER];
					pSprites_PPPrizeFonts[iSlot].SetFont(assetMap_Base.pFont_PropertyGrey);
					pSprites_PPPrizeFonts[iSlot].SetText(GetPrizeText(iRevealType, iRevealValue));
					pSprites_PPPrizeCards[iSlot].QueueChangeTilemap(fTime, assetMap_Base.pTileMap_PPPrize);
					pSprites_PPPrizeCards[iSlot].QueueTileMapAnimation(fTime, GetTileToDisplay(iRevealType, false), GetTileToDisplay(iRevealType, false), 0f);
					pSprites_PPColors[iSlot].QueueTileMapAnimation(fTime, 8, 8, 0f); /// black is 8 on tilemap.
					
					pSprites_PPSpinningPrizes[iSlot].QueueScale(fTime, pSprites_PPSpinningPrizes[iSlot].GetScale(), 0f, 350f);
					pSprites_PPCardReveal[iSlot].QueueScale(fTime, 0f, 0.8f, 500f); /// quick show over.
					pSprites_PPCardReveal[iSlot].QueueFade(fTime, 0f, 1f, 500f);
					pSprites_PPCardReveal[iSlot].QueueStartAnimation(fTime);
					// All reveals queue at the same time, so the last active slot's duration
					// stands for the group; with no active slot it stays 0.
					fPickFlipFlashDuration = pSprites_PPCardReveal[iSlot].GetAnimatingComposition().GetAnimationDuration();
				}
			}
			///
			fTime += fPickFlipFlashDuration + 0;
			/// show extra time for the last card to be seen...
			fTime += fDelayBetweenPickFlip * 2f;
			////
			return fTime - fTimeBase;
		}
		
		/// <summary>
		/// Fades out all the picks.
		/// </summary>
		/// <returns>The length of the animation.</returns>
		/// <param name="fTime">F time.</param>
		public float PlayOutro(float fTime) {
			float fQuickFadeDelay = 250f;
			for(int iSlot = 0; iSlot < PLAY_MY_PICK_PICKS_COUNT; ++iSlot) {
				pSprites_PPSpinningPrizes[iSlot].QueueFade(fTime, pSprites_PPSpinningPrizes[iSlot].GetFadeLevel(), 0, fQuickFadeDelay);
				pSprites_PPCardReveal[iSlot].QueueFade(fTime, pSprites_PPCardReveal[iSlot].GetFadeLevel(), 0, fQuickFadeDelay);
			}
			// Every fade is queued at the same start time, so the total length is just one fade.
			return fQuickFadeDelay; /// naturally they all fade out like this so its fine!
		}
		
		/// <summary>
		/// Play the pay and leave animation if applicable.
		/// </summary>
		/// <returns>The pay and leave.</returns>
		/// <param name="fTime">F time.</param>
		public float PlayPayAndLeave(float fTime) {
			/// No pay and leave in sim :).
			return 0f;
		}

		/// <summary>
		/// Deinit all the phantomsprite gc pointers.
		/// </summary>
		public void DeInit() {
			pSprite_PPSound.nullPointers();
			for(int iSlot = 0; iSlot < PLAY_MY_PICK_PICKS_COUNT; ++iSlot) {
				pSprites_PPCardReveal[iSlot].nullPointers();
				pSprites_PPColors[iSlot].nullPointers();
				pSprites_PPPrizeCards[iSlot].nullPointers();
				pSprites_PPPrizeFonts[iSlot].nullPointers();
				pSprites_PPSpinningPrizes[iSlot].nullPointers();
			}
		}
		
		public bool ShouldPickAgain(int iWinningID) {
			// Reads the row stored by PlayShowPicked, so it must follow that call; iWinningID is
			// not used.
			if(iWinningPrizeArray[PIP_MODIFIER] == -2) {
				return true;
			}
			return false;
		}
		#endregion IPickemController overrides
		#endregion Play My Pickem
	
		#region PP_LoopConstants
		private const int PLAY_MY_PICK_PICKS_COUNT = 5;
		private const int ZEROED_OUT = 0;
		private const int MIDPOINT_STARTING = 140;
		private const int PP_COLOR_LOOP = 3; /// the color layer on the looping animation
		private const int PP_COLOR_REVEAL = 2;
		private const int PP_PRIZE_REVEAL = 3;
		private const int PP_WIN_LAYER_REVEAL = 4;
		private const int PP_WIN_TEXT_AREA_ACCESSOR_START = 145;
		private const float PP_WIN_TEXT_SIZE_SCALES = 0.9f;
		////
		private const int PIP_MODIFIER = 1;
		private const int PRIZE = 0;
		private const int MODIFIER = 1;
		#endregion PP_LoopConstants
	}
}
