using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Phantom;
using RENNOTIA.Foundation.Slot.Hydra.Blade;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.PirateQueenHD
{
	public class PirateQueenHDSlotGame : HydraBladeSlotGameHD
	{
		// JACKPOT SPIN CONSTANTS 
		private const float _FLOAT0 = 0;
		private const float _FLOAT_HALF = 0.5f;
		private const float _FLOAT1 = 1;
		private const float _REEL_STOPTIME = 250;
		private const float _REEL_BOUNCE = 300;

		// REEL ANTICIPATION
		private float _TRANS_DURATION;
		private float _ANTICIPATE_REEL_DURATION;
		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

		private PirateQueenHDAssetMap assetMap_PQ;
		private PirateQueenHDJackpot PQ_Jackpot;

		public HydraSymbol[] pSymbols_Main;
		public HydraSymbol[] pSymbols_Free;
		public HydraSymbol[] pSymbols_Jackpot;
		public HydraSymbol[] pSymbols_JackpotFS;

		private NewWinstack pNewWinstack;

		private PhantomSprite pSprite_TransitionFS;
		private PhantomSprite pSprite_BonusTriggered;
		private PhantomSprite pSprite_FreeSpinsAwardedText;
		private PhantomSprite pSprite_FreeSpinsAwardedCount;
		private PhantomSprite pSprite_TouchToStartBonus;
		private PhantomSprite pSprite_WIN_JackpotText;
		private PhantomSprite pSprite_WIN_BackBG;

		private PhantomArrayList<PhantomSprite> pList_BonusLanding;

		private PhantomSprite pSprite_DummyTimer = new PhantomSprite();

		private int iJackpotWon;
		private int[] iJackpotMultipliers;
		private long[] lJackpotWinnningAmounts;
		private string[] sJackpotWonStrings;

		private bool[] bJackpotReelsLanded;
		private bool[][] bJackpotWinningReelCases;

		private int[] iReelBonusAdditionalFreeSpins;

		// FUNCTIONS 

        #region  Initialize Game
		public PirateQueenHDSlotGame()
		{
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			// Set up the info for the base game
			collectableInfo.SetReelSetInfo(0, 20);
			collectableInfo.SetReelSetInfo(1, 20, 92);

			// Set up the filter table
			// Reel Set 2 and 3 handles the scatter respin.
			// The only thing that spawns a drop for Reel Set 2 and 3 is the Bonus symbol.
			// Reel Set 2 and 3 shared one row of bonus symbol. 
			// Reel Set 2 and 3 both contain all 15 symbol and we stop them on the same stop positions for all reels. However row #2 (which is bonus symbol) we gaff for Reel Set 1 and 3.
			// If you hit a scatter during Reel Set 1 or 3, the Bonus Free Spin Symbol will drop during Reel Set 2.
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 0, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 1, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 2, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 3, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 4, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 0, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 1, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 2, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 3, 63);
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 4, 63);
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_PQ.pSample_Intro;
		}

        public override void InitPreAssetVariables()
		{
			// Set Up Base Game Variables		
			base.InitPreAssetVariables();

			// Adjust line count going to 40
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 40;

			// Default credit value.
			m_iBetPerLine = CONFIG_defaultBetPerLine;
			m_iFeatureBet = 20;

			// Set the line type of the free spin wins to Bonus
			freeSpinsLineType = WinningLineTypes.BONUS;
		}
        
        public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			assetMap_PQ = new PirateQueenHDAssetMap(pLoadedBundles["PirateQueenHD.unity3d"], stageWidth, stageHeight);
		}
		public override void InitMathModel()
		{
			base.InitMathModel();
	
			// Init the mathematical model of the slot game
			mathModel = new PirateQueenHDMathModel();
			mathModel.SetMathLoader(assetMap_PQ.mathLoader);
			mathModel.InitMathVars();
		}
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

            // Base Game: 
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PQ.pAEComp_PLT_BG, _CENTER);

            // Free Spins: 
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PQ.pAEComp_PLT_FS, _CENTER, 0f);

			// Bonus Free Spins Entrance/Exit			
			pSprite_TransitionFS = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PQ.pAEComp_TransitionFS, _CENTER);

            // Bonus Triggered 
            pSprite_BonusTriggered = PhantomSpriteFactory.CreateFontSprite(assetMap_PQ.pFont_InfoYellowText, assetMap_PQ.coordLoader.GetMidPoint(65), 0, "BONUS TRIGGERED", assetMap_PQ.coordLoader.GetRect(65).w);

            // Free Spin Awarded Font: 
            pSprite_FreeSpinsAwardedText = PhantomSpriteFactory.CreateFontSprite(assetMap_PQ.pFont_InfoYellowText, assetMap_PQ.coordLoader.GetMidPoint(62), 0, "FREE SPINS AWARDED", assetMap_PQ.coordLoader.GetRect(62).w);
            
            // Free Spins Award Font: 
            pSprite_TouchToStartBonus = PhantomSpriteFactory.CreateFontSprite(assetMap_PQ.pFont_SmallWinstackFont, assetMap_PQ.coordLoader.GetMidPoint(64), 0, "TOUCH TO START BONUS", assetMap_PQ.coordLoader.GetRect(64).w);
            pSprite_FreeSpinsAwardedCount = PhantomSpriteFactory.CreateFontSprite(assetMap_PQ.pFont_FS_TallyFont, assetMap_PQ.coordLoader.GetMidPoint(63), 0, String.Empty);
           
			// Jackpot Won Text: 
            pSprite_WIN_JackpotText = PhantomSpriteFactory.CreateFontSprite(assetMap_PQ.pFont_LargeWinstackFont, assetMap_PQ.coordLoader.GetMidPoint(1), 0, String.Empty); 		
			
            // Jackpot Backgrounds:
            pSprite_WIN_BackBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PQ.pAEComp_PLT_WIN_Back[0], _CENTER, 0f); 
		}

		protected override void InitSymbolLists()
		{
			pSymbols_Main = new HydraSymbol[15];
			pSymbols_Free = new HydraSymbol[15];
			pSymbols_Jackpot = new HydraSymbol[7];
			pSymbols_JackpotFS = new HydraSymbol[7];

			// Create each symbol and its wins.
			int i = 0;
			PhantomRect spriteSize = assetMap_PQ.coordLoader.GetRect(8);

			// Symbols for Reel Set 1 and 2: 
			for (i = 0; i < 15; i++)
			{
				HydraSymbol hydraSymMainGame = new HydraSymbol(i, assetMap_PQ.pAnims_MainSymbols[i], spriteSize.w, spriteSize.h);
				hydraSymMainGame.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pSymbols_Main[i] = hydraSymMainGame;

                HydraSymbol hydraSymFreeGame = new HydraSymbolUnclipped(i, assetMap_PQ.pAnims_FreeSymbols[i], spriteSize.w, spriteSize.h, false);
				hydraSymFreeGame.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pSymbols_Free[i] = hydraSymFreeGame;
			}

			// Symbols for Reel Set 3 and 4: 
			for (i = 0; i < 7; i++)
			{
				HydraSymbol hydraSym = new HydraSymbol(i, assetMap_PQ.pAnims_JackPotSymbols[i], spriteSize.w, spriteSize.h);
				pSymbols_Jackpot[i] = hydraSym;

				hydraSym = new HydraSymbol(i, assetMap_PQ.pAnims_JackPotSymbolsFS[i], spriteSize.w, spriteSize.h);
				pSymbols_JackpotFS[i] = hydraSym;
			}

			// Clip and set the replicating symbols symbol animations.
			assetMap_PQ.pAEComp_SYM_Wild.CreateRelativeClipRect(spriteSize);
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_PQ.pAEComp_SYM_Wild);

			// Init the symbols being used for the Reel Set 1 and 2: main and free spins.
			SetSymbolAttributes(pSymbols_Main);
			SetSymbolAttributes(pSymbols_Free);
		}

		private void SetSymbolAttributes(HydraSymbol[] symbols)
		{
			symbols[14].SetAECompAsSymbolAnimation(assetMap_PQ.pAEComp_SYM_Bonus);

			symbols[0].SetWildBehavior(true);
			symbols[14].SetIsBonusSymbol(true);
			symbols[14].SetIsScatterSymbol(true);
			symbols[14].SetRenderBehavior(true, true);

			// Tall symbols:
			symbols[1].AddTallSymbolPiece(2);
			symbols[1].AddTallSymbolPiece(3);
			symbols[1].AddTallSymbolPiece(4);
			symbols[2].AddTallSymbolPiece(1);
			symbols[2].AddTallSymbolPiece(3);
			symbols[2].AddTallSymbolPiece(4);
			symbols[3].AddTallSymbolPiece(1);
			symbols[3].AddTallSymbolPiece(2);
			symbols[3].AddTallSymbolPiece(4);
			symbols[4].AddTallSymbolPiece(1);
			symbols[4].AddTallSymbolPiece(2);
			symbols[4].AddTallSymbolPiece(3);
		}

        public override void InitPaylineRenderer()
        {
            // Create our custom payline config
            base.InitPaylineRenderer();
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));

            // Out colours.
            pPaylineConfigData.GetPaylineColors()[37] = new PhantomColor(129f / 255f, 24f / 255f, 51f / 255f, 1f);
            pPaylineConfigData.GetPaylineColors()[39] = new PhantomColor(75f / 255f, 56f / 255f, 181f / 255f, 1f);
        }

		protected override void InitReelSets()
		{
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as PirateQueenHDMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as PirateQueenHDMathModel).GetReelProbsForSet(1));
			InitReelSet(2, m_iBetPerLine, pSymbols_Jackpot, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as PirateQueenHDMathModel).GetReelProbsForSet(2));
			InitReelSet(3, m_iBetPerLine, pSymbols_JackpotFS, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as PirateQueenHDMathModel).GetReelProbsForSet(3));
            
			// The second pair of reel sets just display the bonus symbol for bonus game landings. Hence, their reel positions need to the same as their relevant first reel set. This also means we must stop the jackpot reels before the win/lose pair!
			for (int i = 0; i < 5; ++i)
			{
				// The jackpot sets must start at the same reel positions as their main or free
				// set, because the bonus symbol row is shared. Set 2 follows set 0, and set 3
				// follows set 1.
				pListReelSets.At(2).GetReel(i).SetReelPosition(pListReelSets.At(0).GetReel(i).GetReelPosition());
				pListReelSets.At(3).GetReel(i).SetReelPosition(pListReelSets.At(1).GetReel(i).GetReelPosition());
			}

			ToogleReelSet(0, true);
			// The last argument marks set 2 as a jackpot set, so it never broadcasts line info.
			ToogleReelSet(2, true, true);
		}

        private void ToogleReelSet(int iSetId, bool bActive, bool isJackpotReel = false)
        {
            // Visibility and activation of the reel set.
            pListReelSets.At(iSetId).SetIsActive(bActive);
            pListReelSets.At(iSetId).SetIsVisible(bActive);

            // Allow broadcasting of line info - make sure we show our paylines.
            pListReelSets.At(iSetId).SetDoBroadcastLineInfo(isJackpotReel ? false : bActive);
        }

		// Overload, we want to use our own paylinecontroller and paylineconfig file.
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			int iNumberOfReels = reelProbs.Length;
			HydraReelSet hydraReelSet = new HydraReelSet(true);
			hydraReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			hydraReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			hydraReelSet.SetReelSetID(iSetID);
			hydraReelSet.AttachPaylineShapes(paylines);
			hydraReelSet.AttachPaylineColors(paylineColors);
			hydraReelSet.SetBetPerLine(betPerLine);
			hydraReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			hydraReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			hydraReelSet.AttachPaylineRenderer(GetPaylineRenderer(iSetID));

            // Feeling fairly strongly that we just want all the reel sets initialized with these settings, and have these changed during specific broadcasts and after this function call (this function is only called during Base Game.)
            hydraReelSet.SetIsActive(false);
            hydraReelSet.SetIsVisible(false);
            hydraReelSet.SetDoBroadcastLineInfo(false);

			for (int i = 0; i < iNumberOfReels; i++)
			{               
				// STAGE WIDTH IS NEEDED TO SET FREQUENCY OF INSTA SPINS. THIS SHOULD BE DONE BETTER BUT FOR SHIP PURPOSES THIS WORKS.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(i), true);

				if (iSetID == 0 || iSetID == 1)
				{
					reel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
				}

				hydraReelSet.Add(reel);
			}
			hydraReelSet.Init();
			pListReelSets.Add(hydraReelSet);
		}
        
        protected override void InitCoords()
        {
            base.InitCoords();

            PhantomRect pRectPaylineMask = assetMap_PQ.coordLoader.GetRect(2);
            pList_HydraBladeCoords[0] = pRectPaylineMask.Clone();

            // Don't need a mask... See no reason why we shouldn't magnify from 0,0;
            pRectPaylineMask.y = pRectPaylineMask.y + pRectPaylineMask.h;
            pRectPaylineMask.h = 0;
            pList_HydraBladeCoords[1] = pRectPaylineMask.Clone();

            InitScalingVariables();
        }
        
        private HydraPaylineRenderer GetPaylineRenderer(int iSetID)
        {
			// Create our renderer for this base-game.
			HydraPaylineRenderer renderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), m_fPaylineCycleRate * 0.4f, pPoint_ReelframeMinCenter, (IsJackpotReel(iSetID) ? assetMap_PQ.pTexture_Shadow : null), null, null, GetMaxShadowOffset());
			(renderer as HydraSymbolScalingPaylineRenderer).SetShouldAllClonedSymbolsAnimate(true);

			// Set the custom ship shadow.
			(renderer as HydraSymbolScalingPaylineRenderer).SetCustomShadowTextureForSymbol(pSymbols_Main[14], assetMap_PQ.pTexture_ShadowShip);
			return renderer;
        }

		private bool IsJackpotReel(int iSetID)
		{
			return (iSetID == 2 || iSetID == 3);
		}

		private PhantomPoint GetMaxShadowOffset()
		{
			return new PhantomPoint(0f, 0f);
		}

		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			for (int i = 0; i < 5; i++)
            {
				m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PQ.pAEComp_Paycharts[i], _CENTER));
            }
		}
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_PQ.pSample_BonusLoop, null, null);
		}

        #endregion 

        #region Update/Render
        public override void InitPostAssetVariables()
        {
            // DO NOT TOUCH. SG CODE. (Loads custom variables from assets.)
            base.InitPostAssetVariables();

            // Transition: 
            _TRANS_DURATION = assetMap_PQ.pAEComp_TransitionFS.GetAnimationDuration();
            // A quarter of the anticipation sample sets the delay between jackpot reel stops while
            // anticipating.
            _ANTICIPATE_REEL_DURATION = assetMap_PQ.pSample_Anticipation.GetSampleLength() / 4;

            // ALWAYS CREATE A NEW WINSTACK CAPTURE - This new win stack capture shows a smaller symbol for the custom symbols.
            pNewWinstack = new NewWinstack(assetMap_PQ, true);

            // Show the symbol instances of the bonus symbol. We want it to be smaller.
            pNewWinstack.MiniSymbolScale = 0.3f;
            pNewWinstack.AddSymbolUsesAECompForMiniSymbol(14);

            // This is so that it uses the correct symbol layers from our custom symbols.
            pNewWinstack.BonusPaylineSymbolSearch = new SymbolsInPaylineSearch();

            // Show the logo and all the other stuff in the winstack.
            pNewWinstack.Reset(true);

            // Jackpot: 

            // Create our jackpot helper function class, which builds upon the free spins layers and game animation.
            PQ_Jackpot = new PirateQueenHDJackpot(assetMap_PQ);

            // Holds the multipliers for each jackpot out come. 
            iJackpotMultipliers = GetJackpotMultipliers();

            // Which reels we have landed on.
            bJackpotReelsLanded = new bool[5];

            // Jackpot win text strings:
            sJackpotWonStrings = new string[6] { "MAJOR", "MINOR A", "MINOR B", "MINI A", "MINI B", "MINI C" };

            iReelBonusAdditionalFreeSpins = new int[5];

            // See the number of bonus symbols that have landed.
            pList_BonusLanding = new PhantomArrayList<PhantomSprite>();
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            assetMap_HydraBase.pSample_help.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpNext[1].Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpPrevious[1].Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
        }

		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			// Jackpot Reel Broadcast - Only the main reel sets contain the scatter symbol. The quickest way to pool the information is via main or free reel set. See if we have any scatters and add some more free spins.
			if (iSetID == 0 || iSetID == 1)
			{
				SetBonusAdditionalSpins(iSetID, iReelID);
			}

			// Secondary reel set reels - these contain the jackpot symbols and need to be stopped asynchronously for our big feature.
			if (iSetID == 2 || iSetID == 3)
			{
				HandleReelLandedEventJackpot(iSetID, iReelID);

				// Continue this behaviour for the next reel that has not stopped. StopReel should just skip if the reel has already stopped.
				float fStopTime = PQ_Jackpot.Anticipating ? _ANTICIPATE_REEL_DURATION : _REEL_STOPTIME;
				// Each landed jackpot reel stops the next one, and the matching reel on the main
				// or free set, so the reels stop one by one. The last reel (index 4) has no next
				// reel. Stops are slowed to a quarter of the anticipation sample while an
				// anticipation is running.
				if (iReelID < pListReelSets.At(iSetID).GetNumberOfReels() - 1)
				{
					pListReelSets.At(iSetID).StopReel(iReelID + 1, fStopTime);
					pListReelSets.At(GetAppropriateReelSet()).StopReel(iReelID + 1, fStopTime);
				}
			}
		}
			
		public override void SpinActiveReels()
		{
			// Variation to HydraSlotGame.
			pListReelSets.At(GetAppropriateJackpotReelSet()).SetIsActive(true); // Always spin our jackpot reels during Free Spins

			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				if (pListReelSets.At(i).GetIsActive())
				{
					pListReelSets.At(i).SpinAllReels(fFirstReelSpinDuration, mathModel);
				}
			}
			RecordSlotAnalyticsThisSpin();
		}

		protected override void ResetSpinBasedVariables()
		{  
			pNewWinstack.Reset();
			base.ResetSpinBasedVariables();
			ResetJackpotVariables();
			// Reloaded every spin so each reel's landing effect shows that spin's extra free spin
			// count.
			iReelBonusAdditionalFreeSpins = (mathModel as PirateQueenHDMathModel).GetBonusAdditionalSpins();
		}

		public override void ClearOverlaysAndSetSymbolTypes()
		{
			ReShowBonusSymbols();
			pList_BonusLanding.Clear();
		}

		private void ReShowBonusSymbols()
		{
			HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());

			for (int i = 0; i < 5; ++i)
			{
				for (int j = 1; j <= 4; ++j)
				{
					HydraSymbol symbol = reelSet.GetHydraSymbolImage(i, j);

					if (symbol.IsBonusSymbol())
					{
                        symbol.pSprite_Controller.ClearActionsQueue();
						symbol.pSprite_Controller.SetFadeLevel(1f);
					}
				}
			}
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine eventShowLine = e as SlotEventShowWinningLine;

			pSprite_WIN_BackBG.SetFadeLevel(0f);
			pSprite_WIN_JackpotText.SetFadeLevel(0f);

			WinningLineInfo line = eventShowLine.winningLines.At(eventShowLine.currentShowingIndex);

			// NB: Jackpot win is the only bonus we have?? Make it a bonus? OR check the type and text instead? Which one might break in the future? Which one will confuse BE in the future? Should we check every single win to see if we've hit a jackpot... That's inefficient.
			if (line.winningLineType == WinningLineTypes.BONUS && line.text.ToLower().Contains("bonus paid"))
			{
				if (IsDoingFreeSpins)
				{
					pNewWinstack.FadeLogo(false, 0f);
				}
				else
				{
					pSprite_WIN_BackBG.SetFadeLevel(1f);
				}

				// Jackpot result: 
				string moneyCountFormatted = HydraUtil.GetFormattedNumberStringFromPennies(line.creditsWon, true, (m_iBetPerLine >= 100));
				pSprite_WIN_JackpotText.ClearActionsQueue();
				pSprite_WIN_JackpotText.SetText(sJackpotWonStrings[iJackpotWon] + " " + moneyCountFormatted);
				pSprite_WIN_JackpotText.SetFadeLevel(1);
			}
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);

			// NEED TO UPDATE THESE EVERY SPIN!
			lJackpotWinnningAmounts = GetJackpotPayAmounts(m_iBetPerLine, iJackpotMultipliers);
			PQ_Jackpot.SetJackpotPayStrings(GetJackpotPayStrings(lJackpotWinnningAmounts));

			pNewWinstack.Reset();
		}

		private void SetBonusAdditionalSpins(int iSetID, int iReelID)
		{
			int i = 0;
			HydraSymbol symbol;
			PhantomSprite bonusHit;
			// The fade and hit animation are delayed by the reel bounce time so they start once
			// the reel settles.
			float fQueuePlayTime = PhantomUtil.PhantomGetTimeMS() + _REEL_BOUNCE;

			// HydraSymbols start at 1.
			for (i = 1; i < (pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1); i++)
            {
                symbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, i);

                // If the symbol is bonus and we can play a landing animation...
                if (symbol.IsBonusSymbol() && CanPlayBonusLanding(iReelID, pList_BonusLanding.Count))
                {
                    // Create an AECompSprite with the bonus symbol animations based on the symbol we just landed on
                    bonusHit = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PQ.pAEComp_SYM_BonusHit.Clone(), GetSymbolMidPosition(iSetID, iReelID, i), 0);

                    // Fade out the previous symbol and start the bonus hit animatio at the same time in sync with our reel bounce:
                     EnableBonusSymbolLayers(symbol, bonusHit, iReelBonusAdditionalFreeSpins[iReelID]);
                    symbol.pSprite_Controller.QueueFade(fQueuePlayTime, 1, 0f, 0);
                    // The same symbol object is shared across reel positions and is cached.
                    // Without marking it dirty, the landing effect would only play the first time.
                    symbol.SetSymbolAsDirty();      // (Since we are using the same symbol for different reels. The symbols get cached and the PQ effects would only play the first time if we didn't do this.)
                    bonusHit.QueueFade(fQueuePlayTime, 0, 1f, 0);
                    bonusHit.QueueStartAnimation(fQueuePlayTime);

                    pList_BonusLanding.Add(bonusHit);

                    PlayBonusLandingSound(pList_BonusLanding.Count);
                }
            }
		}

		// Rules: Reel 4 must have at least 1 landed for 5th landing to be played. 
		private bool CanPlayBonusLanding(int iReelID, int numOfBonusSymbolsSoFar)
		{
			// Reel 3 needs at least one earlier landing, and reel 4 needs at least two, for a
			// landing effect to play. A bonus symbol on reel 3 with none before it plays no
			// effect.
			if ((iReelID == 3 && numOfBonusSymbolsSoFar == 0) || (iReelID == 4 && numOfBonusSymbolsSoFar <= 1))
			{
				return false;
			}

			return true;
		}


		private void PlayBonusLandingSound(int numOfBonusLanded)
		{
			// Sound index = landings so far minus 1, capped at the last sample. The first landing
			// uses sample 0, and any landing past the sample count reuses the last one.
			int sample = Mathf.Min(numOfBonusLanded - 1, pAssetMap_Blade.pSamples_BladeBonusTrigs.Length - 1);
			pAssetMap_Blade.pSamples_BladeBonusTrigs[sample].Play();
		}

		private void EnableBonusSymbolLayers(HydraSymbol symbol, PhantomSprite bonusHit, int bonusAddFSType)
		{
			// type 0 is no additional FS, and we just don't need to enable any layers
			// type 1 is variation 1 and we need to enable layer 25, 26 on symbol and 11,12 on bonusHit
			// type 2,3 are similar
			for (int layer = 19; layer <= 26; layer++)
			{
				symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(layer, true);
			}

			switch (bonusAddFSType)
			{
				case 0:
					break;
				case 2:
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(25, false);
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(26, false);
					bonusHit.GetAEComp().SetLayerDisabled(11, false);
					bonusHit.GetAEComp().SetLayerDisabled(12, false);
					break;
				case 5:
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(23, false);
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(24, false);
					bonusHit.GetAEComp().SetLayerDisabled(13, false);
					bonusHit.GetAEComp().SetLayerDisabled(14, false);
					break;
				case 10:
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(21, false);
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(22, false);
					bonusHit.GetAEComp().SetLayerDisabled(15, false);
					bonusHit.GetAEComp().SetLayerDisabled(16, false);
					break;
				case 20:
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(19, false);
					symbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(20, false);
					bonusHit.GetAEComp().SetLayerDisabled(17, false);
					bonusHit.GetAEComp().SetLayerDisabled(18, false);
					break;
			}
		}

		#region BONUS ROUNDS

		protected override bool GameDoesDoTransIn()
		{
			return true;
		}

		protected override bool GameDoesDoTransOut()
		{
			return true;
		}

		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}
		
		public override bool DoesScatterIncludeFeatureBet()
		{
			return true;
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// UCP-1368: I have seen a retrigger during a big jackpot win, such that we get too create a queue like:
			// [ bigJackpot ] --> [ retrigger ] --> [ transOut ] --> [ filler].
			// Adding the jackpot win second ensures the win intro and outro are respected.
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// Jackpot:			
			iJackpotWon = GetJackpotWon(); // Always run this to update.

			// A small hack to re-add these - we do not want to have no bonus symbols on the jackpot reels for scatter payouts, since we'll have multiple rounds of retriggers/freespins that don't always show scatters on the jackpot reels.
			// We add a scatter retriggers, this gives nicer lead in symbol scatter representation. Although will sometimes create fake retriggers for small free spin awards, so may change later.
			if (iJackpotWon >= 0)
			{
				AddBonusJackpotToQueue(theQueue);
			}

			// Free Spins: 
			if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3)
			{
				if (IsDoingFreeSpins)
				{
					if (GameDoesRetriggerFreeSpins())
					{
						bHasRetriggered = true;
						AddRetriggerBonusToQueue(theQueue);
					}
				}
				else
				{
					if (GameDoesDoTransIn())
					{
						AddTransInBonusToQueue(theQueue);
					}
					AddFreeSpinsBonusToQueue(theQueue);
				}
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Cwap! Out the bonus round:
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
			{
				if (GameDoesDoTransOut())
				{
					AddTransOutBonusToQueue(theQueue);
				}
			}
		}

		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transInInfo = new BonusInformation();
			transInInfo.bHideHUDItems = false;				
			transInInfo.bNeedsToShowPaylineInfo = false;	// No winning line to show.
			transInInfo.bNeedToShowTriggeredText = false;	// Our custom text handles this.
			transInInfo.eTaskType = BonusRoundTasks.BONUS;	// This is actually a fake bonus round - never awards free spins.
			// 93 shows the "BONUS TRIGGERED" text (see InitBonusTriggered). The 90 sub-round holds
			// the touch-to-start prompt.
			transInInfo.iUniqueID = 93;                     // See BonusTriggered. Shows the text below.

			// So we can skip, but I would like the font to enter and exit nicely.
			// Normal BONUS TRIGGERED text info.
			transInInfo.fTimeToShowTriggered = (bInstaSpinsEnabled ? 10f : GetTimeToShowTriggeredForBonus(transInInfo.iUniqueID));
			transInInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 10f : GetTimeToTransitionOutOfForBonus(transInInfo.iUniqueID));
			transInInfo.m_bUsePayoutTaskQueue = false;		// No winning line to count.
			transInInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(transInInfo, GetAppropriateReelSet());

			// Although we have a custom font, we still want the winning scatter line to play.
			// This is why we introduce the concept of multiple sub rounds - the first line to show the winning symbols, the second to add the payments.
			BonusInformation transInSubRoundInfo = new BonusInformation();
			transInSubRoundInfo.bHideHUDItems = false;
			transInSubRoundInfo.bNeedsToShowPaylineInfo = false;	// No winning line to show.
			transInSubRoundInfo.bNeedToShowTriggeredText = false;	// Our custom text handles this.
			transInSubRoundInfo.eTaskType = BonusRoundTasks.BONUS;	// This is actually a fake bonus round - never awards free spins.
			transInSubRoundInfo.iUniqueID = 90;						// See InitBonus, show a Magnify during this round.			
			transInSubRoundInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(transInSubRoundInfo.iUniqueID);
			transInSubRoundInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(transInSubRoundInfo.iUniqueID);
			transInSubRoundInfo.m_bUsePayoutTaskQueue = false;		// No winning line to count.
			transInSubRoundInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			// The sub-round runs after the outer round. The outer round shows the winning
			// scatters, and the sub-round waits for the tap.
			transInInfo.m_TaskQueue.Add(transInSubRoundInfo);
			AddBonusToQueue(transInInfo, theQueue);
		}
			
		private void AddBonusJackpotToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = 91;
			bonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled ? 10f : GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID));
			bonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 10f : GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID));
			bonusInfo.m_bUsePayoutTaskQueue = false;

			// Build a winning line to display our winning reels.
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS; 
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bonusInfo.line);

			// Create a dummy line for the jackpot reels to show the relevant symbol winning positions.
			WinningLineInfo line = bonusInfo.line.Clone();
			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pListReelSets.At(GetAppropriateJackpotReelSet()).AddWinningLine(line);
			AddBonusToQueue(bonusInfo, theQueue);
		}

		public override void InitBonus()
		{
			base.InitBonus();

			if (GetCurrentBonusID() == 91)
			{
				InitBonusJackpot();
			}
			else if (GetCurrentBonusID() == 90)
			{
				InitFSTransInTouchToStart();
			}
		}

		// Update bonus
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			if (GetCurrentBonusID() == 91)
			{
				UpdateBonusJackpot();
			}
			else if (GetCurrentBonusID() == 90)
			{
				UpdateFSTransInTouchToStart();
			}
		}
        
        // Bonus helper overrides: 
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

			if (GetCurrentBonusID() == 93)
			{				
				pSprite_BonusTriggered.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, _REEL_STOPTIME);
			}
		}

		protected override void InitFSTransIn()
		{
			base.InitFSTransIn();

            // Add the bonus triggered font, and hide it after the reel spin finishes. However, I don't kill a queue if one already exists!
            float time = PhantomUtil.PhantomGetTimeMS();

			// This fades it out.
			time += _REEL_STOPTIME;
			pSprite_BonusTriggered.QueueFade(time, 1f, 0f, _REEL_STOPTIME);

			// Now fade in the Free Spins font.
			time += _REEL_STOPTIME;
			pSprite_FreeSpinsAwardedText.QueueFade(time, 0f, 1f, _REEL_STOPTIME);
			pSprite_FreeSpinsAwardedCount.QueueFade(time, 0f, 1f, _REEL_STOPTIME);
			pNewWinstack.Fade(false, 0f);

            // Count up the free spins text: 
			time = CountupNumberOfFreeSpinsWon(time);

			// The SG slot game scales the free spins animated text based on the number of free spins we get?
			if (!bInstaSpinsEnabled)
			{
                // Use our dummy timer for the set time...
				pSprite_DummyTimer.QueueDummyAction(time, 1f);
			}
		}

		private float CountupNumberOfFreeSpinsWon(float fTime)
		{
			// Using the methods in BonusRoundControllerBased would not allow us to increase the count actively.
			int iBonusSymbols = GetNumberOfFreeSpinsAwarded();
			float freeSpinsMeterIncreaseRate = 100f;
			pSprite_FreeSpinsAwardedCount.SetText("0");
			fTime += freeSpinsMeterIncreaseRate;

			for (int i = 0; i < iBonusSymbols; i++)
			{
				// Each step adds one to the count and plays a tick, 100 ms apart. The returned
				// time ends the transition, so 8 spins add 900 ms in all.
				pSprite_FreeSpinsAwardedCount.QueueChangeText(fTime, (i + 1).ToString());
				pSprite_FreeSpinsAwardedCount.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
				fTime += freeSpinsMeterIncreaseRate;
			}

			return fTime;
		}

		protected override void UpdateFSTransIn()
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		private void InitFSTransInTouchToStart()
		{
			pSprite_TouchToStartBonus.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 500f);
		}

		private void UpdateFSTransInTouchToStart()
		{
			float time = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_TouchToStartBonus.ActionsComplete() && !bInstaSpinsEnabled)
			{
				pSprite_TouchToStartBonus.QueueFade(time, 0f, 1f, 500f);
				time += 500f;
				pSprite_TouchToStartBonus.QueueFade(time, 1f, 0f, 500f);
			}

			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{
				// Fade in the transition FS anim.
				pSprite_TransitionFS.SetFadeLevel(1f);
				pSprite_TransitionFS.StartAnimation();
				assetMap_PQ.pSample_Fire.Play();

				// Simply fade out the other elements? 
				pSprite_FreeSpinsAwardedText.QueueFade(time, 1f, 0, 0f);
				pSprite_FreeSpinsAwardedCount.QueueFade(time, 1f, 0, 0f);
				pSprite_TouchToStartBonus.ClearActionsQueue();
				pSprite_TouchToStartBonus.QueueFade(time, pSprite_TouchToStartBonus.GetFadeLevel(), 0, 0f);

				if (!bInstaSpinsEnabled)
				{
					// Halfway through the transition, start the bonus.
					HydraTime.StartTimer((_TRANS_DURATION / 2), false, -1, CalibrateFreeSpins);
				}
				else
				{
					CalibrateFreeSpins();
				}
                    
				// Always update our timer: 
				CheckPayoutStatus();
			}
		}

		public override void UpdateFreeSpinsTriggeredState()
		{
			float timePassedSinceStart = PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer;

			if (timePassedSinceStart > m_CurrentBonusStack.Last().fTimeToShowTriggered)
			{
				m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
				ClearWinningLines();
				IsDoingFreeSpins = true;
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(iFreeSpinWinOffset));
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		private void InitBonusJackpot()
		{
			// iJackpotWon is at least 0 here, because round 91 is queued only when a jackpot was
			// found.
			m_i64BonusWinAmount = lJackpotWinnningAmounts[iJackpotWon];

			float time = PQ_Jackpot.ShowJackpotWon(iJackpotWon);

			// Fade out jackpot anticipation
			if(IsDoingFreeSpins)
			{
				// From the last sound in the Reel Landed -> Reel Stopped State.
				pSlotCelebrationManager.FadeOutFreeSpinMusic(_REEL_STOPTIME);
			}

			// Fade In Jackpot Outcome
			if (!bInstaSpinsEnabled)
			{
				// The bonus ends in UpdateBonusJackpot once this dummy action has run for the
				// length of the win display. With insta spins nothing is queued, so it ends on the
				// next update.
				pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), time);
			}
		}

		private void UpdateBonusJackpot()
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				PQ_Jackpot.ResetJackpot();
				CheckPayoutStatus();
			}
		}

		protected override void InitFSTransOut()
		{
			base.InitFSTransOut();

			// Fade in the transition FS anim.
			pSprite_TransitionFS.SetFadeLevel(1f);
			pSprite_TransitionFS.StartAnimation();
			pSlotCelebrationManager.StopFreeSpinMusic(0);

			assetMap_PQ.pSample_Fire.Play();
			assetMap_PQ.pSample_BonusEnd.Play();
           
			// Halfway through the transition, start the bonus.
			if (!bInstaSpinsEnabled)
			{
				// Halfway through the transtion, get game variables ready for the next spin.
				HydraTime.StartTimer((_TRANS_DURATION / 2), false, -1, CalibrateNormalSpins);

				// Always update our timer: 
				pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 0f);
			}
			else
			{
				CalibrateNormalSpins();
			}
		}

		protected override void UpdateFSTransOut()
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				// Show the logo banner..
				pNewWinstack.Reset();
				CheckPayoutStatus();
			}
		}

		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			pNewWinstack.Fade(false, 0f);

			float time = PhantomUtil.PhantomGetTimeMS();
			pSprite_FreeSpinsAwardedText.SetFadeLevel(1f);
			pSprite_FreeSpinsAwardedCount.SetFadeLevel(1f);
			pSprite_FreeSpinsAwardedCount.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
			time += 2000f;

			pSprite_FreeSpinsAwardedText.QueueFade(time, 1, 0, 0f);
			pSprite_FreeSpinsAwardedCount.QueueFade(time, 1, 0, 0f);

			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueueDummyAction(time, 0f);
			}
		}

		protected override void UpdateFSRetrigger()
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			float fTimeToShowTriggered = 10f;

			if(iBonusID == 93)
			{
                // See transition:
                fTimeToShowTriggered = 10f;
			}
			else if (iBonusID == 92)
            {
                // See retrigger:
                fTimeToShowTriggered = _TRANS_DURATION + 1000f;
            }

			return fTimeToShowTriggered;
		}

		protected override int GetNumberOfFreeSpinsAwarded()
		{
			int[] bonusSymbolsOnReels = new int[5];

			for (int i = 0; i < 5; i++)
			{
				// Symbol 14 is the bonus symbol. The free spins awarded depend on how many land on
				// each reel.
				bonusSymbolsOnReels[i] = pListReelSets.At(GetAppropriateReelSet()).GetNumberOfSymbolsOnReel(i, 14);
			}
            
			return (mathModel as PirateQueenHDMathModel).GetNumberOfFreeSpins(bonusSymbolsOnReels);
		}
        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            // For now, award the same - use each bonus symbols value.
			return GetNumberOfFreeSpinsAwarded();
        }

		public override void CalibrateFreeSpins()
		{
            ResetPaylineRenderer();
			base.CalibrateFreeSpins();

            // Only allow line broadcasting on the free spins set. 
            pListReelSets[1].SetDoBroadcastLineInfo(true);

            // Custom:
            ToogleReelSet(2, false, true);
            ToogleReelSet(3, true, true);

			pSlotCelebrationManager.StartFreeSpinMusic();
            PQ_Jackpot.DoingFreeSpins = true;

			// Ensure the jackpot tally text is hidden and the stacks visible 
			pSprite_WIN_JackpotText.SetFadeLevel(0f);
			pNewWinstack.FadeLogo(true, 0f);
		}

		public override void CalibrateNormalSpins()
		{
            ResetPaylineRenderer();
			base.CalibrateNormalSpins();
            
            // Only allow line broadcasting on the base set. 
            pListReelSets[1].SetDoBroadcastLineInfo(false);

            // Custom:
            ToogleReelSet(3, false, true);
            ToogleReelSet(2, true, true);

            PQ_Jackpot.DoingFreeSpins = false;

			// Ensure the jackpot tally text is hidden and the stacks visible 
			pSprite_WIN_JackpotText.SetFadeLevel(0f);
			pNewWinstack.FadeLogo(false, 0f);
		}

		private void ResetPaylineRenderer()
		{
			// Finish off reset/retrigger animations. *DO NOT* remove.
			(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as HydraSymbolScalingPaylineRenderer).Reset();
			(pListReelSets.At(GetAppropriateJackpotReelSet()).GetPaylineRenderer() as HydraSymbolScalingPaylineRenderer).Reset();
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// Add bonus win info on relevant reel for each bonus symbol
			WinningLineInfo lineBonus = new WinningLineInfo();
			PhantomArrayList<HydraSymbol> bonusSymbol = new PhantomArrayList<HydraSymbol>();

			lineBonus.creditsWon = m_i64FreeSpinWinAmount;
			lineBonus.text = GetFreeSpinsPaidText(lineBonus.creditsWon);
			lineBonus.winningLineType = freeSpinsLineType;
            
            int bonusSymbolCount = 0;
			for (int i = 0; i < 5; ++i)
			{
				for(int j = 1; j < 5; ++j)
				{
					// Bonus symbols are always read from reel set 0, the base reels, and rows run
					// 1 to 4.
					HydraSymbol symbol = pListReelSets[0].GetHydraSymbolImage(i, j);
					if (symbol.GetIndex() == 14)
					{
						lineBonus.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(i, j));
						lineBonus.AddSymbolOfInterest(i, j);
						lineBonus.SetWinningHydraSymbol(symbol);
						bonusSymbol.Add(symbol);
						bonusSymbolCount++;
					}
				}
			}
            
            lineBonus.SetSymbolsInPayline(bonusSymbol);
			lineBonus.payboxColor = new PhantomColor(0.2f, 0.5f, 0f);
			lineBonus.winningSymbolCount = bonusSymbolCount;

			// Add to reel set 1
			pListReelSets[0].AddWinningLine(lineBonus);

			// Create the same for Reel Set 3: 
			WinningLineInfo lineBonusReel3 = new WinningLineInfo();
			lineBonusReel3.SetSymbolsInPayline(lineBonus.GetSymbolsInPayline());
			lineBonusReel3.paylineIndex = lineBonus.paylineIndex;
			lineBonusReel3.winningLineType = lineBonus.winningLineType;
			lineBonusReel3.winningSymbolCount = lineBonus.winningSymbolCount;
			lineBonusReel3.winningSymbolTypes = lineBonus.winningSymbolTypes;
			// The copy for the jackpot set pays nothing, so the win is not counted twice.
			lineBonusReel3.creditsWon = 0L;

			// Add to reel 3.
			pListReelSets[2].AddWinningLine(lineBonusReel3);
		}
		#endregion

		// PIRATE QUEEN 
		private int[] GetJackpotMultipliers()
		{
			// Rows line up with sJackpotWonStrings and with the indexes returned by GetJackpotWon:
			// row 0 is all five reels (Major), down to row 5, reels 2 to 4 (Mini C).
			bJackpotWinningReelCases = new bool[][] {
				new bool[] { true, true, true, true, true },
				new bool[] { true, true, true, true, false },
				new bool[] { false, true, true, true, true },
				new bool[] { true, true, true, false, false },
				new bool[] { false, true, true, true, false },
				new bool[] { false, false, true, true, true }
			};

			int i;
			int[] multipliers = new int[6];

			for (i = 0; i < 6; i++)
			{
				multipliers[i] = (mathModel as PirateQueenHDMathModel).GetJackpotPay(bJackpotWinningReelCases[i]);
			}

			return multipliers;
		}

		private long[] GetJackpotPayAmounts(long betAmount, int[] multipliers)
		{
			long[] jackpotPayAmounts = new long[multipliers.Length];

			for (int i = 0; i < multipliers.Length; ++i)
			{
				// The pay is the bet per line times the multiplier. A bet of 50 with multiplier
				// 200 pays 10000 pennies. Recomputed at every spin start because the bet can
				// change.
				jackpotPayAmounts[i] = betAmount * multipliers[i];
			}

			return jackpotPayAmounts;
		}

		private string[] GetJackpotPayStrings(long[] jackpotPayAmounts)
		{
			string[] jackpotPayStrings = new string[jackpotPayAmounts.Length];

			for (int i = 0; i < jackpotPayAmounts.Length; ++i)
			{
				jackpotPayStrings[i] = HydraUtil.GetFormattedNumberStringFromPennies(jackpotPayAmounts[i], true, (m_iBetPerLine >= 100));
			}

			return jackpotPayStrings;
		}

		private void HandleReelLandedEventJackpot(int iSetID, int iReelID)
		{
			// Check if 4 symbols are showing for the specific reel, thus anticipating.
			// If this is called on the last land for the jackpot it just plays some really quick fail anticipations.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 1) == 4)
			{
				// Each reel - e.g. 10110.
				bJackpotReelsLanded[iReelID] = true;

				DoJackpotAnticipation();
				PlayJackpotReelLandingSound();
			}
			else
			{
				StopAnticipations();
			}
		}

		private void StopAnticipations()
		{
			PQ_Jackpot.StopAnticipateJackpot();
		}

		// Only called when we land a jackpot reel.
		private void DoJackpotAnticipation()
		{
			// Get the current jackpot string.
			string jackpotAnticipationString = String.Empty;
			int i = 0;
			int animationIndex = -1;

			// Compile string of reels that have landed.
			for (i = 0; i < bJackpotReelsLanded.Length; ++i)
			{
				// Builds one digit per reel, reel 0 first, "1" where that jackpot reel landed four
				// jackpot symbols. With reels 0, 2 and 3 landed the key is "10110".
				jackpotAnticipationString += bJackpotReelsLanded[i] ? "1" : "0";
			}

			// A little naive, but no need for hashset functions and complexity. 
			switch (jackpotAnticipationString)
			{
				// Only partial patterns, seen while reels are still stopping, are listed here. Any
				// key not matched leaves animationIndex at -1, so no anticipation starts.
				case "10110":
				case "00110":
					animationIndex = 5;
					break;
				case "01100":
					animationIndex = 4;
					break;
				case "11000":
					animationIndex = 3;
					break;
				case "01110":
					animationIndex = 2;
					break;
				case "11100":
					animationIndex = 1;
					break;
				case "11110":
					animationIndex = 0;
					break;
			}

			if (animationIndex >= 0)
			{
				PQ_Jackpot.StartAnticipateJackpot(animationIndex);
			}
		}

		// Called when the jackpot reels stopping, and the player has won a jackpot.
		private int GetJackpotWon()
		{
			int i = 0;
			string jackpot = String.Empty;

			// Compile string of reels that have landed.
			for (i = 0; i < bJackpotReelsLanded.Length; ++i)
			{
				// Same reel-0-first key as the anticipation string, for example "11111" when all
				// five jackpot reels landed. The indexes returned match sJackpotWonStrings and
				// lJackpotWinnningAmounts.
				jackpot += bJackpotReelsLanded[i] ? "1" : "0";
			}

			// A little naive, but no need for hashset functions and complexity. 
			switch (jackpot)
			{
				// Some keys carry an extra landed reel outside the winning run. "10111" still pays
				// Mini C, the same as "00111", because the three reels on the right form the case.
				case "10111":
				case "00111": // Mini C					
					return 5;
				case "01110": // Mini B					
					return 4;
				case "11100":
				case "11101": // Mini A					
					return 3;
				case "01111": // Minor B					
					return 2;
				case "11110": // Minor A					
					return 1;
				case "11111": // Major					
					return 0;
			}

			// -1 means no jackpot. Callers test for iJackpotWon >= 0 before they use it as an
			// array index.
			return -1;
		}

		// Called each time a reel stops in the base/main game state.
		private void PlayJackpotReelLandingSound()
		{
			// Nothing plays for -1. While reels are still landing, only landed patterns that
			// already form a full jackpot choose a sample.
			switch (GetJackpotWon())
			{
				case 0: // Major
					assetMap_PQ.pSample_JackpotReelLanded[0].Play();
					break;
				case 1:
				case 2: // Minor
					assetMap_PQ.pSample_JackpotReelLanded[1].Play();
					break;
				case 3:
				case 4:
				case 5: // Mini
					assetMap_PQ.pSample_JackpotReelLanded[2].Play();
					break;
			}
		}

		// Called after each spin.
		private void ResetJackpotVariables()
		{
			for (int i = 0; i < bJackpotReelsLanded.Length; ++i)
			{
				bJackpotReelsLanded[i] = false;
			}

			iJackpotWon = -1;

			pSprite_WIN_JackpotText.SetFadeLevel(0f);
			PQ_Jackpot.ResetJackpot();
		}

		// Called each game tick in the main update loop.
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			pSprite_DummyTimer.Update();
		}
			
		public override void RenderSymbolsLayer()
		{
			// IMPORTANT ORDER: NEED TO SHOW PAYLINE REELS FIRST (REEL SET 2 FOR EXAMPLE), THEN REELSET 1 WHICH SHOWSBONUS SYMBOLS CLIPPED TO PREVIOUS SYMBOLS NUMBERS COUNT (if scatter hit).
			// Background -> Foreground
			for (int i = (pListReelSets.Size() - 1); i >= 0; i--)
			{
				pListReelSets.At(i).Render();
			}
		}
	            
		public override void RenderPaylineLayer()
		{
			// IMPORTANT ORDER: NEED TO SHOW PAYLINE REELS FIRST (REEL SET 2 FOR EXAMPLE), THEN REELSET 1 WHICH SHOWSBONUS SYMBOLS CLIPPED TO PREVIOUS SYMBOLS NUMBERS COUNT (if scatter hit).
			// Background -> Foreground:
			for (int i = (pListReelSets.Size() - 1); i >= 0; i--)
			{
				pListReelSets.At(i).RenderPaylineLayer();
			}
		}

		public override void RenderBonusRound()
		{
			// Show the  black plate.			
			base.RenderBonusRound();
			RenderGameLayers();
		}

		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();

            // Should only be rendered either, never both!
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                // NEW WINSTACK: 
                pNewWinstack.Update();
                pNewWinstack.Draw();
			}
				
			// Should only show these texts if we are doing freespins
			// We don't show the logo on the pay board district on the base game with the new winstack. Therefore fade it out and only show it for the bonus...
			// Show the bonus background for the jackpot.
			pSprite_WIN_BackBG.Update();
			pSprite_WIN_BackBG.Draw();

			// Show the jackpot text.
			pSprite_WIN_JackpotText.Update();
			pSprite_WIN_JackpotText.Draw();

			// The "BONUS TRIGGERED" to start transition.
			pSprite_BonusTriggered.Update();
			pSprite_BonusTriggered.Draw();
            
            // Free Spins awarded font, must show both together - do not change order.
			pSprite_FreeSpinsAwardedText.Update();
			pSprite_FreeSpinsAwardedCount.Draw();
			pSprite_FreeSpinsAwardedCount.Update();
			pSprite_FreeSpinsAwardedText.Draw();
			
            // Touch to start font.
			pSprite_TouchToStartBonus.Update();
			pSprite_TouchToStartBonus.Draw();
		}

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // Should only show these texts if we are doing freespins
            // This is different to the bonus triggered, we need to mask the symbols with these 
            // So this method is used, on top of the pay-details overlay. Bonus Triggered goes on a layer below it to be masked.
			PQ_Jackpot.Draw();

			// Fade in/out every freespins round transition.
			pSprite_TransitionFS.Update();
			pSprite_TransitionFS.Draw();

			// Display the bonus ID spawning symbols
			for (int i = 0; i < pList_BonusLanding.Count; i++)
			{
				pList_BonusLanding.At(i).Update();
				pList_BonusLanding.At(i).Draw();
			}
        }
        #endregion

        #region Helpers

        private PhantomRect GetRectForReel(int iReelID)
        {
			PhantomRect pRectToReturn;
			pRectToReturn = new PhantomRect();

			switch (iReelID)
            {
				case 0: pRectToReturn = assetMap_PQ.coordLoader.GetRect(3); break;
				case 1: pRectToReturn = assetMap_PQ.coordLoader.GetRect(4); break;
				case 2: pRectToReturn = assetMap_PQ.coordLoader.GetRect(5); break;
				case 3: pRectToReturn = assetMap_PQ.coordLoader.GetRect(6); break;
				case 4: pRectToReturn = assetMap_PQ.coordLoader.GetRect(7); break;
            }

            return pRectToReturn;
        }

		private int GetAppropriateJackpotReelSet()
		{
			if(IsDoingFreeSpins)
			{
				return 3;
			}
			return 2;
		}

		protected override PhantomSprite GetGlobalReelframeScalingSprite()
		{
			return spriteReelPlate;
		}
        
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// Define 3 Gaffed Reel Sets: Jackpot, Tray, King
			int[][][] gaffedReelSets = HydraUtil.CreateActiveReelStops(3, 5);
			// Cheat reel set 0 puts a bonus symbol on reels 0, 2 and 4 to force free spins. Reels
			// 1 and 3 stop at 0.
			gaffedReelSets[0][0][0] = GetBonusReelStop(0);
			gaffedReelSets[0][1][0] = 0;
			gaffedReelSets[0][2][0] = GetBonusReelStop(2);
			gaffedReelSets[0][3][0] = 0;
			gaffedReelSets[0][4][0] = GetBonusReelStop(4);

			// Add Cheat Window
			pCheatWindow.ActivateFreeSpinCheat(gaffedReelSets);
			pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins);
			pCheatWindow.AddCustomCheat("Change Gaffed Reels", Cheat_ChangeGaffedReels);

			// Kill Bankroll
			pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
		}

		private int GetBonusReelStop(int reel)
		{
			int bonusSymbolStop = pListReelSets.At(0).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(14);
			return bonusSymbolStop;
		}

		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// While the reels spin, the current spin becomes the last one. Otherwise one spin is
			// left.
			if (AreAnyReelsSpinning())
			{
				// 0 freespins
				SetNumberOfFreeSpins(0);
			}
			else
			{
				// 1 freespin
				SetNumberOfFreeSpins(1);
			}
		}

		private void Cheat_ChangeGaffedReels(ButtonEvent e)
		{
			// Turns spinning of the current jackpot reel set on or off.
			pListReelSets.At(GetAppropriateJackpotReelSet()).SetIsActive(!pListReelSets.At(GetAppropriateJackpotReelSet()).GetIsActive());
		}

        private void CheatKillBankRoll(ButtonEvent e)
        {
            // Assuming CONFIG_canPayMultipleTimes is FALSE, this combination of min bet and max paylines is guarenteed to result in a win
            m_iCredits = GetMaxTotalBetAmount(true);
        }


		protected override void HandleWinningSpin(long lWinAmount)
		{
            // Get the reel sets.
            HydraReelSet baseGameReelSet = pListReelSets.At(GetAppropriateReelSet());
			HydraReelSet bonusGameReelSet = pListReelSets.At(GetAppropriateJackpotReelSet());

			// Create dummy lines, then make custom ones to mimic the original...
			PhantomArrayList<WinningLineInfo> dummyLines = baseGameReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

			// Go through the dummy lines. Remove the symbols, and add the symbols from the sister jackpot reel.
			for(int i = 0; i < dummyLines.Size(); ++i)
			{
				WinningLineInfo line = dummyLines.At(i);

                line.ClearWinningSymbols();

                PhantomArrayList<HydraSymbol> bonusSymbol = new PhantomArrayList<HydraSymbol>();
               
                int paylineIndex = line.paylineIndex;
                if(line.winningLineType == WinningLineTypes.PAYLINE)
                {
					// Each dummy payline is pointed at the matching symbols on the jackpot set,
					// row by payline shape, and its credits are zeroed. The real payout comes from
					// base.HandleWinningSpin.
					int[] payLineSymbolIndexes = pPaylineConfigData.GetPaylineShapes()[paylineIndex];
					for(int j = 0; j < line.winningSymbolCount; j++)
					{
						// For symbols with Reel Set 0
						bonusSymbol.Add(bonusGameReelSet.GetHydraSymbolImage(j, payLineSymbolIndexes[j]));
					}

					line.creditsWon = 0L;
					line.SetSymbolsInPayline(bonusSymbol);
                }
			}

			// Add winning lines for the other sister reel set too... so the symbols properly show.
			foreach(WinningLineInfo line in dummyLines)
			{
				WinningLineInfo lineBonusReel = new WinningLineInfo();
				lineBonusReel.SetSymbolsInPayline(line.GetSymbolsInPayline());
				lineBonusReel.paylineIndex = line.paylineIndex;
				lineBonusReel.winningLineType = line.winningLineType;
				lineBonusReel.winningSymbolCount = line.winningSymbolCount;
				lineBonusReel.winningSymbolTypes = line.winningSymbolTypes;
				lineBonusReel.creditsWon = 0L;
				bonusGameReelSet.AddWinningLine(lineBonusReel);
			}

			// Show payline base payouts:
			base.HandleWinningSpin(lWinAmount);
		}

		protected override void Dispose()
		{
			// We must call the parents function.
			base.Dispose();

			// Destroy our win stack - it seems this requires it.
			pNewWinstack.Destroy();
		}
        #endregion
    }
}
