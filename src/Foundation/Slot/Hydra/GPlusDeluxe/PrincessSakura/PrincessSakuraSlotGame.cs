/*
 * Configures a five-reel, three-row, fifty-line slot game and adds an expanding-wild feature that
 * runs before regular payouts. When a reel holding a wild lands, HandleReelLandedEvent makes that
 * reel's symbols wild and scans dummy paylines to decide whether expansion will happen.
 * AddPrePayBonusRoundsToQueue then queues a bonus with iUniqueID 0, and when the current bonus ID
 * is 0, InitBonus and UpdateBonus play full-reel wild animations on reels 1 to 3, set a multiplier
 * and convert those reels to wilds. The multiplier is kept separately for base and free spins and
 * scales GetMultiplierForPayout. ResetSpinBasedVariables clears the feature's state each spin.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.PrincessSakura
{
	public class PrincessSakuraSlotGame : HydraGPlusDeluxeFinalSlotGame
	{
		// Asset Map
		private PrincessSakuraAssetMap assetMap_PrincessSakura;
		private HydraGPlusDeluxeUnbrandedAssetMap assetMap_UnbrandedAssetMap;
		
		// Phantom Sprites
		private PhantomSprite pSprite_ReelPlate;
		private PhantomSprite pSprite_WildParticles;

		// Expanding Wild system
		private bool bWillDoExpansion;
		/// <summary>
		/// Indexed by reel, but only entries 1 to 3 are used. They are set in
		/// InitExpandingWildBonus and cleared in ResetSpinBasedVariables.
		/// </summary>
		private bool[] bDoExpandingWild = new bool[5];
		/// <summary>
		/// Cycles through 0 to 3 on each press of the Wilds cheat. The value is how many reels,
		/// starting from reel 1, are forced to land symbol 0.
		/// </summary>
		private int WildCheats;
		/// <summary>
		/// Expanding-wild multipliers, one for base spins and one for free spins. A value of 1 adds
		/// nothing, and ResetSpinBasedVariables returns only the current mode's value to 1.
		/// </summary>
		private int iWildMultiplier = 1;
		private int iFSWildMultiplier = 1;
		
		// Constructor
		public PrincessSakuraSlotGame() 
			: base() 
		{
		}



		// Asset Creation Functions
		//-----------------------------------------------------------------------------------------------

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Both bundle keys must be present in pLoadedBundles, because the Dictionary indexer
			// throws KeyNotFoundException if either is missing.
			assetMap_PrincessSakura = new PrincessSakuraAssetMap(pLoadedBundles["PrincessSakura.unity3d"], stageWidth, stageHeight);
			assetMap_UnbrandedAssetMap = new HydraGPlusDeluxeUnbrandedAssetMap(pLoadedBundles["HydraGPlusDeluxeHDUnbranded.unity3d"], stageWidth, stageHeight);

			// Points the base-class fields at these maps, so base code that reads those fields
			// gets this game's assets.
			pGPlusDeluxeSlotGameSprites = assetMap_PrincessSakura;
			pGPlusDeluxeUncommonSprites = assetMap_UnbrandedAssetMap;
		}

		// Init Functions
		//-----------------------------------------------------------------------------------------------

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// Set config info
			iNumberOfReels = 5;
			iNumberOfRows = 3;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			m_iNumberOfPaylines = 50;
			// Every payline is bet, so the bet count equals the 50 lines.
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();

			mathModel = new PrincessSakuraMathModel();
			// The loader comes from assetMap_PrincessSakura, so InitAssetBundles must already have
			// run or this dereferences null.
			mathModel.SetMathLoader(assetMap_PrincessSakura.ml_PrincessSakura);
			mathModel.InitMathVars();
		}

		public override void InitPaycharts()
		{
			// General Init Called
			base.InitPaycharts();

			// Create Paychart Sprites
			for (int i = 0; i < assetMap_PrincessSakura.aeComps_HelpPages.Length; i++)
			{
				// Adds one page sprite per help composition, centred at (0.5, 0.5), in array
				// order.
				m_pPaychartObject.AddPaychartPageSprite(
					PhantomSpriteFactory.CreateAnimatingAECompSprite(
						assetMap_PrincessSakura.aeComps_HelpPages[i], new PhantomPoint(0.5f, 0.5f), 1)
				);
			}
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableSlotInfo)
		{
			base.SetupCollectablesInfo(collectableSlotInfo);

			collectableSlotInfo.SetReelSetInfo(0, 15, -1);
			collectableSlotInfo.SetReelSetInfo(1, 15, 92);
		}
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// Get Sample to be used when in Free Spins
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_PrincessSakura.pSample_FSMusicLoop);
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();

			// Create Paylines
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_GPlusDeluxe_5x3"));
		}

		protected override void InitSymbolLists()
		{
			// Rect 15's width and height size every symbol. The same width also shifts the
			// particle hit point in InitExpandingWildBonus.
			PhantomRect pCoordRect = assetMap_GPlusDeluxeHD.pCoords.GetRect(15);

                // Each set holds twelve symbols, indexed 0 to 11. Index 0 gets wild behaviour and
                // 11 is the bonus, matching GetBonusSymbolIndex.
                pSymbols_Main = new HydraSymbol[12];
                pSymbols_Free = new HydraSymbol[12];

                // Initialize the Symbol List
                for (int setID = 0; setID < 2; setID++)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        AnimatingAEComposition pSymAnim;
                        HydraSymbol symItem;
                        // Set 0 fills pSymbols_Main from pAnimTileMap_Main, and set 1 fills
                        // pSymbols_Free from pAnimTileMap_Free. pSymAnim is chosen per set but
                        // only read for symbol 11.
                        if (setID == 0)
                        {
                            pSymAnim = assetMap_PrincessSakura.aeComp_SYM_Sakura;
                            symItem = new HydraSymbol(i, assetMap_PrincessSakura.pAnimTileMap_Main[i], pCoordRect.w, pCoordRect.h);
                            pSymbols_Main[i] = symItem;
                        }
                        else
                        {
                            pSymAnim = assetMap_PrincessSakura.aeComp_SYM_FS_Sakura;
                            symItem = new HydraSymbol(i, assetMap_PrincessSakura.pAnimTileMap_Free[i], pCoordRect.w, pCoordRect.h);
                            pSymbols_Free[i] = symItem;
                        }

                        // Set the pays
                        symItem.SetSymbolPay(mathModel.GetHydraSymbolPays(i));

                        // Set the Looping Rate
                        symItem.SetAnimationDuration(GetPaylineCycleInterval());

                        // Handle Special Case Bonus Symbol
                        if (i == 11)     // Bonus
                        {
                            symItem.SetIsBonusSymbol(true);
                            symItem.SetIsScatterSymbol(true);
                            symItem.SetRenderBehavior(true, true);
                            // Replaces the payline-cycle duration set just above with the
                            // composition's own duration. Each symbol list receives its own Clone
                            // of the composition.
                            symItem.SetAnimationDuration(pSymAnim.GetAnimationDuration());
                            symItem.SetAECompAsSymbolAnimation(pSymAnim.Clone());
                        }
                        // Handle Special Case Wild Symbol
                        else if (i == 0)     // Wild
                        {
                            symItem.SetWildBehavior(true, true);
                        }
                    }
                }
		}

		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Init the reels
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// Set the reel properties
			HydraReelSet pReelSet = pListReelSets.At(iSetID);
			for (int iReelID = 0; iReelID < pReelSet.GetNumberOfReels(); iReelID++)
			{
				HydraSlotReel tempReel = pReelSet.GetReel(iReelID);
				tempReel.SetAlwaysAdjustReelWhenStopping(true);
				tempReel.SetDoesReelWindUpBeforeSpinning(false);
				tempReel.SetStandardReelSpinSpeed(0.0032f);
				tempReel.SetSlowDownAmount(0.00175f);
			}

			// InitReelSet runs once per reel set, so this same 400 is applied again each time.
			SetFirstReelSpinDuration(400);

			// Only reel set 1 uses a constant payline cycle rate; set 0 has it turned off.
			GetReelSet(iSetID).SetUseConstantPaylineCycleRate(iSetID == 1);
		}

		public override float GetPaylineCycleInterval()	
		{
			// InitSymbolLists also uses this value as the animation duration of every symbol
			// except the bonus.
			return 700.0f;
		}

		// Overridden Functions
		//---------------------------------------------------------

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Reel plate
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PrincessSakura.aeComp_ReelPlate, new PhantomPoint(0.5f, 0.5f), 1);
		}


		public override PhantomSample GetIntroMusic()
		{
			return assetMap_PrincessSakura.pSample_FSMusicEnd;
		}
		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			// This sample is also what GetIntroMusic and GetFSOutroSample return, so stopping it
			// here covers both uses.
			assetMap_PrincessSakura.pSample_FSMusicEnd.Stop();
		}

        protected override int GetBonusSymbolIndex()
        {
            // Must match the index 11 that InitSymbolLists marks as the bonus and scatter symbol.
            return 11;
        }

		protected override PhantomSample GetFSIntroSample()
		{
			return assetMap_PrincessSakura.pSample_FSMusicIntro;
		}

		protected override PhantomSample GetFSOutroSample()
		{
			return assetMap_PrincessSakura.pSample_FSMusicEnd;
		}

		protected override int[] GetBigWinReelStops()
		{
			// One stop position for each of the five reels.
			return new int[] {69, 23, 14, 41, 67};
		}

		protected override int[] GetSuperBigWinReelStops()
		{
			return new int[] {68, 23, 14, 47, 66};
		}

		protected override int[] GetMegaBigWinReelStops()
		{
			return new int[] {6, 23, 14, 47, 68};
		}


        protected override float GetAnticipationStopDelay()
        {
			// With insta-spins on the delay drops from 500 to 5.
			return bInstaSpinsEnabled ? 5.0f : 500.0f;
        }
        protected override bool OneTriggerSymbolPerReelMax()
        {
			return true;
        }

        protected override void PlayBonusLanding(int iReelSetID, int iReelID)
        {
            // The reel set is stored on the asset map before the base landing logic runs.
            assetMap_PrincessSakura.iCurrentReelSet = iReelSetID;

            base.PlayBonusLanding(iReelSetID, iReelID);
        }

        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
			base.SetTriggeredBonusSymbolsToAnimate(line);

			// Reset some variables so we don't bug out. This is the first time we have all the data on how to respond to the spin.
			assetMap_PrincessSakura.ResetSpinBasedVariables();
        }

        // Overridden Audio Functions
		//------------------------------------------------------------------------------

		#region Overridden Audio Functions
		public override void StartStoryboardMusic(float fFadeInTime)
		{
		}
		/// <summary>
		/// Both storyboard music overrides are empty, so calls to start or stop storyboard music do
		/// nothing in this game.
		/// </summary>
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
		}
		#endregion

		// Free Spins
		//---------------------------------------------------------------------

		protected override void PlayFSIntroLoop(float fTime)
        {
			PhantomSample sample = GetFSIntroSample();

            // Nothing is queued if the sample is null or if insta-spins are on.
            if (!bInstaSpinsEnabled && null != sample)
            {
                pSprite_ClickToContinueDummy.QueueFadeInSound(fTime, 150, sample);
            }
        }
        protected override bool NeedsToShowTallyScreen()
        {
			return false;
        }
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

			// Clears the asset map's spin state after the base calibration has run.
			assetMap_PrincessSakura.ResetSpinBasedVariables();
        }
        protected override void UpdateFSTransOut()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Check to see if we should move on
			if (eSubGameState == 0 && !pSprite_BonusTimerDummy.ActionsComplete())
			{
				// In sub-state 0, the method returns early until the bonus timer dummy's actions
				// finish, holding off the base transition.
				return;
			}
			else if (pSprite_GPlusDeluxeDummyTimer.ActionsComplete() && eSubGameState == 3)
			{
				// In sub-state 3, once the dummy timer is done, the asset map is reset and the
				// base-game multiplier sprite is re-added without animation. AddMultiplierSprite
				// only shows it when iWildMultiplier is above 1.
				assetMap_PrincessSakura.ResetSpinBasedVariables();
				AddMultiplierSprite(iWildMultiplier, false);
			}

			base.UpdateFSTransOut();

			if (eSubGameState == 0 && !bInstaSpinsEnabled)  // If we make it through most of the function, we may at this time queue an action once we're good to go.
			{
				// After the base step, sub-state 0 queues a 3000 action on the timer, and the
				// early return at the top then waits for it on later updates.
				pSprite_BonusTimerDummy.QueueDummyAction(fTime, 3000);
			}
		}

		protected override void DoClickToStartMouseButtonUp()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (!bInstaSpinsEnabled)
			{
				assetMap_HydraBase.pSample_MAXBET.Play();
				pGPlusDeluxeUncommonSprites.DisableFSAwarded(fTime);

				// The control sprite's x scale goes from 1 to 0 over 500, and the dummy timer
				// action is queued at the end of that. UpdateFSTransOut checks this timer together
				// with sub-state 3.
				pControlSprite.QueueXScale(fTime, 1, 0, 500);
				fTime += 500.0f;

				pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1);
			}

			// Fade Out Loop
			StopFSIntroLoop(fTime);

			// Sub-state 2 is set whether or not insta-spins are on. With insta-spins, no timer
			// action is queued and the loop fades from the current time.
			eSubGameState = 2;
		}


		// Expanding Wild Bonus
		//-----------------------------
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Check if should add expanding wild bonus 
			if (bWillDoExpansion)
			{
				// Added before the base call adds its own bonuses, so this bonus is placed into
				// the queue first.
				AddExpandingWildBonusToQueue(theQueue);
			}

			// GProgressive and GBonus check in the base function
			base.AddPrePayBonusRoundsToQueue(theQueue);
		}

		protected virtual void AddExpandingWildBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();

			pInfo.bHideHUDItems = false;
			pInfo.bNeedsToShowPaylineInfo = false;
			pInfo.bNeedToShowTriggeredText = false;

			pInfo.eTaskType = BonusRoundTasks.BONUS;
			// InitBonus and UpdateBonus check GetCurrentBonusID against 0 to run the
			// expanding-wild steps.
			pInfo.iUniqueID = 0;
			pInfo.fTimeToShowTriggered = 10f;
			pInfo.fTimeToTransitionOutOf = 10f;
			pInfo.m_bUsePayoutTaskQueue = false;

			pInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pInfo, theQueue);
		}

		public override void InitBonus()
		{
			base.InitBonus();

			if(GetCurrentBonusID() == 0)
			{
				InitExpandingWildBonus();
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();

			if(GetCurrentBonusID() == 0)
			{
				UpdateExpandingWildBonus();
			}
		}

		/// <summary>
		/// Returns the composition's animation duration so callers can push later steps back, or 0
		/// when no sprite is made (multiplier 1 or less, or insta-spins on). A multiplier of 2
		/// picks the 2X composition, and any other value above 1 picks the 3X.
		/// </summary>
		private float AddMultiplierSprite(int iMultiplier, bool bAnimate = true)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (iMultiplier > 1 && !bInstaSpinsEnabled)
			{
				AnimatingAEComposition pAEComp = iMultiplier == 2 ? 
					assetMap_PrincessSakura.aeComp_2XWild : assetMap_PrincessSakura.aeComp_3XWild;
	
				PhantomSprite pWildMultiSprite = new PhantomSprite();
				pWildMultiSprite.CreateFromAnimatingAEComposition(pAEComp);
				pWildMultiSprite.SetMidPositionXY(0.5f, 0.5f);
				pWildMultiSprite.SetFadeLevel(0);

				if (bAnimate)
				{
					// Fade level 0 to 1 over 0, so the sprite appears immediately and plays from
					// the start.
					pWildMultiSprite.QueueFade(fTime, 0, 1, 0);
					pWildMultiSprite.QueueStartAnimation(fTime);
				}
				else
				{
					// Without animation, the sprite fades in over 500 and jumps straight to the
					// end frame, showing the finished state without replaying.
					pWildMultiSprite.QueueFade(fTime, 0, 1, 500);
					pWildMultiSprite.SetCurrentTile(pAEComp.GetEndFrame());
				}
				
				assetMap_PrincessSakura.AddWildMultiplierSprite(pWildMultiSprite);
				return pWildMultiSprite.GetAEComp().GetAnimationDuration();
			}
			return 0;
		}

		protected virtual void InitExpandingWildBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fAnimationDuration = 0;
			int iMultiplier = 1;

			if (bWillDoExpansion)
			{
				// Only reels 1 to 3 can expand. fAnimationDuration keeps the duration of the last
				// expanding reel rather than a sum.
				for (int iReelID = 1; iReelID <= 3; iReelID++)
				{
					if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), iReelID) > 0)	// Reel is wild
					{
						// Play full reel animation
						fAnimationDuration = GetWildAECompForReel(iReelID).GetAnimationDuration();

						// Create wild sprite
						assetMap_PrincessSakura.AddWildSprite(CreateWildOverlayForReel(iReelID));
						bDoExpandingWild[iReelID] = true;
					}
				}
			}
			// Later queued steps start after the wild animation duration.
			fTime += fAnimationDuration;

			if (bDoExpandingWild[2]) 	// Need Middle Reel
			{
				// Particles and a multiplier above 1 require reel 2 plus at least one of reels 1
				// and 3 to be expanding.
				if (bDoExpandingWild[1] || bDoExpandingWild[3]) 	// Need one side
				{
					PhantomPoint ptHitPosition = new PhantomPoint(0.5f, 0.5f); // Center on reel 2

					pSprite_WildParticles = new PhantomSprite();

					// With exactly one side expanding, the two-reel effect is used and shifted
					// right by one reel width when that side is reel 3. With both sides expanding,
					// the three-reel effect is placed at the centre.
					if (bDoExpandingWild[1] ^ bDoExpandingWild[3]) // Bitwise XOR. Only do one
					{
						pSprite_WildParticles.CreateFromParticleSystem(assetMap_PrincessSakura.pParticle_WildHit2.Clone());
						if (bDoExpandingWild[3])    // add the width of reel 3 if that's where we're coming from
						{
							ptHitPosition.x += assetMap_GPlusDeluxeHD.pCoords.GetRect(15).w;
						}
					}
					else // doing both sides
					{
						pSprite_WildParticles.CreateFromParticleSystem(assetMap_PrincessSakura.pParticle_WildHit3.Clone());
					}

					if (!bInstaSpinsEnabled)
					{
						pSprite_WildParticles.SetMidPosition(ptHitPosition);
						pSprite_WildParticles.StartAnimation();
					}

					// Reels 1, 2 and 3 expanding give 1+1+1 = 3, and reels 2 and 3 give 2. Reel 2
					// alone never reaches this line, so the multiplier stays 1.
					iMultiplier = 1 + (bDoExpandingWild[1]?1:0) + (bDoExpandingWild[3]?1:0);
					
					fTime += AddMultiplierSprite(iMultiplier);

					// Adds a further 1000 after the multiplier animation before the timer action
					// fires.
					fTime += 1000;
				}
			}

			// Set the multiplier
			if (fAnimationDuration > 0)
			{
				// Multiplier 1 plays pSample_ExpandingWild2, and 2 or 3 plays
				// pSample_ExpandingWild3. If no reel expanded, both the sample and the multiplier
				// fields are skipped.
				if (iMultiplier == 1)
					assetMap_PrincessSakura.pSample_ExpandingWild2.Play();
				else
					assetMap_PrincessSakura.pSample_ExpandingWild3.Play();

				if (IsDoingFreeSpins)
				{
					iFSWildMultiplier = iMultiplier;
				}
				else
				{
					iWildMultiplier = iMultiplier;
				}
			}

			if (!bInstaSpinsEnabled)
			{
				// UpdateExpandingWildBonus waits on this timer action. With insta-spins none is
				// queued, so the update proceeds as soon as the timer reports its actions
				// complete.
				pSprite_BonusTimerDummy.QueueDummyAction(fTime, 1);
			}
		}

		private AnimatingAEComposition GetWildAECompForReel(int iReelID)
		{
			// Reel 1 maps to aeComp_WildReel2 and reel 2 to aeComp_WildReel3; any other id falls
			// through to aeComp_WildReel4.
			if (iReelID == 1)
				return assetMap_PrincessSakura.aeComp_WildReel2;
			else if (iReelID == 2)
				return assetMap_PrincessSakura.aeComp_WildReel3;
			
				return assetMap_PrincessSakura.aeComp_WildReel4;
		}

		private PhantomSprite CreateWildOverlayForReel(int iReelID)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(
					GetWildAECompForReel(iReelID), 
					assetMap_GPlusDeluxeHD.GetRectForReel(iReelID).Center(), 1
			);
		}

		private PhantomSprite GetWildOverlaySpriteForReel(int iReelID)
		{
			PhantomSprite s = new PhantomSprite();
			// pAnimTileMap_Wild is zero-based, so reel 1 uses entry 0.
			s.CreateFromAnimatingTileMap(assetMap_PrincessSakura.pAnimTileMap_Wild[iReelID - 1]);
			s.SetMidPosition(assetMap_GPlusDeluxeHD.GetRectForReel(iReelID).Center());
			return s;
		}

		protected virtual void UpdateExpandingWildBonus()
		{
			// Runs once the timer action queued in InitExpandingWildBonus completes; before that,
			// each update does nothing here.
			if(pSprite_BonusTimerDummy.ActionsComplete())
			{
				assetMap_PrincessSakura.ClearWildSprites();

				HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());

				for (int iReelID = 1; iReelID <= 3; iReelID++)
				{
					if (bDoExpandingWild[iReelID])
					{
						// Create Animations on Reel Symbols
						HydraSlotReel pReel = pSet.GetReel(iReelID);
						
						// Every visible row becomes a non-bonus wild with rendering turned off.
						// Row 2 is then turned back on and carries the full-reel overlay, so only
						// row 2 draws.
						for (int j = 1; j <= pReel.GetNumberOfVisibleRows(); j++)
						{
							HydraSymbol symbol = pReel.GetReelSymbol(j);
							symbol.SetWildBehavior(true, true);
							symbol.SetIsBonusSymbol(false);
							symbol.SetRenderBehavior(false, false);
						}

						pReel.GetReelSymbol(2).AddOverlayAnimationSprite(GetWildOverlaySpriteForReel(iReelID));
						pReel.GetReelSymbol(2).SetRenderBehavior(true, true);
						pReel.GetReelSymbol(2).SetSymbolAsDirty();
					}
				}

				// Called after the reels are converted, so the payout check sees the new wild
				// symbols.
				CheckPayoutStatus();
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
			base.ResetSpinBasedVariables();

			// Only the current mode's multiplier returns to 1; the other mode keeps its value.
			if (IsDoingFreeSpins)
			{
				iFSWildMultiplier = 1;
			}
			else
			{
				iWildMultiplier = 1;
			}

			pSprite_WildParticles = null;
			bWillDoExpansion = false;

			for (int iReelID = 1; iReelID <= 3; iReelID++)
			{
				bDoExpandingWild[iReelID] = false;

				HydraSlotReel reel = pSet.GetReel(iReelID);
				// Clears rows 1 to 3, matching the three rows set in InitPreAssetVariables. This
				// removes the row 2 overlay added in UpdateExpandingWildBonus.
				for (int j = 1; j <= 3; j++)
				{
					HydraSymbol symbol = reel.GetReelSymbol(j);
					symbol.ClearOverlayAnimationSprites();
				}
			}
		}

		public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iReelSetID, iReelID);

			HydraReelSet pSet = GetReelSet(iReelSetID);
			int numberOfWildSymbols = pSet.GetNumberOfSymbolsOnReel(iReelID, (int)PSymbols.WILD1);
			
			if (numberOfWildSymbols > 0)
			{
				// Set the reel symbols to be Wild when they land.
				for (int i = 1; i <= iNumberOfRows; i++)
				{
					// Rows 1 to iNumberOfRows become wild on any wild landing, even when no
					// expansion follows.
					pSet.GetHydraSlotReel(iReelID).GetReelSymbol(i).SetWildBehavior(true, true);
				}

				// See if there are still some paylines that can get bonus wilds.
				if (!bWillDoExpansion)
				{
					// Once bWillDoExpansion is true it stays set for the spin, so later landings
					// skip this scan. Only ResetSpinBasedVariables clears it.
					PhantomArrayList<WinningLineInfo> dummyLines = pSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
					for (int i = 0; i < dummyLines.Size(); i++)
					{
						WinningLineInfo line = dummyLines.At(i);
						if (line.ContainsAPayingWildSymbol())
						{
							bWillDoExpansion = true;
							break;
						}
					}
				}
			}

			// Play the landing sound
			if (numberOfWildSymbols > 0 && (iReelID == 1 || bWillDoExpansion)) 
			{
				// Reel 1 always plays the wild sound on a wild landing. Any other reel plays it
				// only once expansion is confirmed.
				assetMap_PrincessSakura.pSample_WildHit.Play();
			}

			// Do anticipation on reel 3
			if (iReelID == 2 && !m_bDoingAnticipation && bWillDoExpansion
				&& numberOfWildSymbols > 0
				&& pSet.GetNumberOfSymbolsOnReel(1, (int)PSymbols.WILD1) > 0
				&& !bInstaSpinsEnabled)
			{
				// When reels 1 and 2 both hold wilds and expansion is confirmed, reel 3 gets
				// anticipation, unless insta-spins are on or anticipation is already running.
				DoReelAnticipation(iReelSetID, iReelID + 1);
			}
		}

		public override int GetMultiplierForPayout()
		{
			// For example, a base multiplier of 2 during free spins with iFSWildMultiplier 3 gives
			// 6.
			return 
				base.GetMultiplierForPayout() 
					* (IsDoingFreeSpins ? iFSWildMultiplier : iWildMultiplier);
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();

			// pSprite_WildParticles exists only after a qualifying expansion and is set to null at
			// every reset, hence the null checks here and in RenderGameOverlay.
			if(pSprite_WildParticles != null)
			{
				pSprite_WildParticles.Update();
			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			if (pSprite_WildParticles != null)
			{
				pSprite_WildParticles.Draw();
			}
		}
		
		// cheats ----------------------------------------
	
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("Wilds", this.HandleWildCheat);
			pCheatWindow.AddCustomCheat("Kill FS", this.HandleKillFSCheat);
		}
	
		private void HandleWildCheat(ButtonEvent e)
		{		
			HydraReelSet pSet = pListReelSets.At(0);
			// Only fReelStops[0], one stop per reel, is filled and passed on.
			int[][][] fReelStops = HydraUtil.CreateActiveReelStops(2, 5);

			// Cycle them in case they hit the button alot. Press 4 times to move to without cheat
			WildCheats = (WildCheats + 1) % 4;

			fReelStops[0][0][0] = pSet.GetReel(0).GetRandomReelStop();
			// A count of 1 forces symbol 0 on reel 1, 2 adds reel 2, and 3 adds reel 3. A count of
			// 0 leaves every reel random.
			fReelStops[0][1][0] = 
				WildCheats >= 1 ? pSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(0) : pSet.GetReel(1).GetRandomReelStop();
			fReelStops[0][2][0] = 
				WildCheats >= 2 ? pSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(0) : pSet.GetReel(2).GetRandomReelStop();
			fReelStops[0][3][0] = 
				WildCheats >= 3 ? pSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(0) : pSet.GetReel(3).GetRandomReelStop();
			fReelStops[0][4][0] = pSet.GetReel(0).GetRandomReelStop();
		
			SetReelsForCheat(pSet, fReelStops);
		}

		private void HandleKillFSCheat(ButtonEvent e)
		{
            SetNumberOfFreeSpins(1);
		}

		private void SetReelsForCheat(HydraReelSet pSet, int[][][] fReelStops)
		{
			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				// Each reel is moved to its stop first, and then the same stops go to
				// CheatAllReels and SetReelsToCheat.
				pSet.GetReel(i).SetReelPosition(fReelStops[0][i][0]);
			}
		
			// Pass the desired spin result to the reel sets as well.
			pSet.CheatAllReels(fReelStops[0]);
			pSet.SetReelsToCheat();
		}
	}
}
