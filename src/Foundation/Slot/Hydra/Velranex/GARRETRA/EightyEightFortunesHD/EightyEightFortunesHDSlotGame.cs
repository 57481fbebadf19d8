/*
 * Runs one five-reel slot game with a base reel set and a free-spin reel set. After each spin it
 * decides whether free spins or the pick-em bonus trigger, and it drives the custom visuals,
 * landing sounds and progressive meters. Init overrides build the asset map, math model, symbols,
 * reel sets and sprites in that dependency order. SetupPostSpinVariables sets the trigger flags
 * and a wild precount, and each HandleReelLandedEvent updates per-spin counters and per-reel flags
 * that PlayLandingSounds reads. Bonuses are queued by numeric ID (0 free spins, 1 transition, 2
 * click to continue, 3 retrigger, 4 pick-em), and InitBonus and UpdateBonus dispatch on that ID.
 * ResetSpinBasedVariables clears per-spin state and rotates which jackpot meter pair is shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	/// <summary>
	/// IL2CPP builds of this class leave out the generated divide-by-zero, null and array-bounds
	/// checks, so a bad index or null here does not raise the usual managed exception.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class EightyEightFortunesHDSlotGame : HydraGARRETRASlotGame
	{
		#region Public Variables
        /// <summary>
        /// Game-specific asset map built in InitAssetBundles; InitMathModel, symbol setup and
        /// sprite setup all read from it, so it must be created first.
        /// </summary>
        protected EightyEightFortunesHDAssetMap assetMap_EEF;

        protected PhantomSprite      pSprite_BGReelPlate;
        protected PhantomSprite      pSprite_FSReelPlate;

		/// <summary>
		/// InitPhantomSprites replaces these placeholder instances with composition sprites that
		/// start fully faded out.
		/// </summary>
		protected PhantomSprite    	 pSprite_FreeGamesIntro     = new PhantomSprite();
		protected PhantomSprite    	 pSprite_FreeGamesLoop   = new PhantomSprite();		
		protected PhantomSprite    	 pSprite_FreeGamesParticles = new PhantomSprite();
        protected PhantomSprite    	 pSprite_BlackBG = new PhantomSprite();	

        /// <summary>
        /// Two alternating jackpot meters: A shows levels 2 and 3, B shows levels 1 and 0, and
        /// ResetSpinBasedVariables swaps which one is visible.
        /// </summary>
        protected PhantomSprite pSprite_ProgressiveMeterA = new PhantomSprite();
        protected PhantomSprite pSprite_ProgressiveMeterB = new PhantomSprite();
        /// <summary>
        /// Font sprites that replace layers 26 and 27 of the meter compositions, so the meter art
        /// carries the live jackpot text.
        /// </summary>
        protected PhantomSprite pSprite_ProgressiveMeterFontARight = new PhantomSprite();
        protected PhantomSprite pSprite_ProgressiveMeterFontALeft = new PhantomSprite();
        protected PhantomSprite pSprite_ProgressiveMeterFontBRight = new PhantomSprite();
        protected PhantomSprite pSprite_ProgressiveMeterFontBLeft = new PhantomSprite();

        /// <summary>
        /// Invisible timers. TransDummy holds the free-spin transition steps until its queued
        /// actions finish; OverlayDummy keeps the overlay fade-in from being queued twice within
        /// one spin.
        /// </summary>
        protected PhantomSprite    	 pSprite_TransDummy   = new PhantomSprite();
        protected PhantomSprite    	 pSprite_OverlayDummy   = new PhantomSprite();
        
        /// <summary>
        /// Gong overlays are created as gongs land. There is one list per mode, so base-game
        /// overlays stay put while free spins add their own.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_BonusSymbolOverlays = new PhantomArrayList<PhantomSprite>();
        protected PhantomArrayList<PhantomSprite> pList_FSBonusSymbolOverlays = new PhantomArrayList<PhantomSprite>();

        protected EightyEightFortunesHDBabyPickem pCustomBabyPickem;
        protected EightyEightFortunesHDBatBowl pCustomBatBowl;

        /// <summary>
        /// Per-spin counters and per-reel flags, indexed by reel 0 to 4, that HandleReelLandedEvent
        /// fills and PlayLandingSounds reads; ResetSpinBasedVariables resets all of them.
        /// </summary>
        protected int m_nWildBatCount = 0;
        protected bool[] bPlayGongTrig = new bool[5];
        protected bool[] bPlayGongBatTrig = new bool[5];
        protected bool[] bPlayBatStop = new bool[5];

        protected bool bBonusSymbolsPresentOnReels = false;
        /// <summary>
        /// Count of wild or gong cells on the leading run of reels. SetupPostSpinVariables works it
        /// out before the landing events run; at 3 or more, each wild landing plays the gong-bat
        /// sound.
        /// </summary>
        protected int iWildCountBeforeReelsLand = 0;

       
        /// <summary>
        /// Trigger results set once per spin by SetupPostSpinVariables and read back by the queue
        /// builders through HaveFreeSpinsConditionsBeenMet and ShouldWeTriggerPickem.
        /// </summary>
        protected bool bWillWeTrigerFreespins = false;
        protected bool bTriggerPickem = false;
        /// <summary>
        /// Number of spins since the jackpot meters last swapped.
        /// </summary>
        protected int iProgressiveSwitchCounter = 0;

        /// <summary>
        /// Cheat state for forced pick-em and quick bowl fill.
        /// </summary>
        protected bool bCheatPickemConditionsBeenMet = false;
        protected bool bCheatQuickPotFill = false;

        /// <summary>
        /// Cheat window button indexes, captured right after each button is added, so
        /// CheatRefreshButtons can recolor or retitle that button. iCheatPickemPrize is the forced
        /// prize: -1 means none, and 0 to 3 index sCheatPickemPrizeTexts.
        /// </summary>
        protected int iCheatPickemButtonIdx = 0;
        protected int iCheatPickemPrize = -1;
        protected string[] sCheatPickemPrizeTexts = { "MINI", "MINOR", "MAJOR", "GRAND" };
        protected int iCheatPickemPrizeButtonIdx = 0;
        protected int iCheatQuickPotFillButtonIdx = 0;
		#endregion
		#region Implementation

        /// <summary>
        /// True when the total bet (88 times bet per line) is 100 or more. For example, 1 per line
        /// gives 88 (false) and 2 per line gives 176 (true). It is passed as the truncation flag to
        /// every jackpot and pick-em amount formatter.
        /// </summary>
        private bool bShouldTruncateFont
        {
            get
            {
                return m_iBetPerLine * 88 >= 100;
            }
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 0);
        }
		public override void InitPaycharts()
        {
            base.InitPaycharts();
            // Sets no open sound; the paychart handlers below play the shared click sample after
            // each base call instead.
            m_pPaychartObject.SetPaychartOpenSound(null);
        }

		protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("EightyEightFortunesHD");
        }

		public override PhantomRect GetPaychartDrawRect()
        {
            return assetMap_EEF.pCoords.GetRect(22);
        }

        /// <summary>
        /// Builds a two-set free-spin cheat with one stop per reel, filling values only into set 0.
        /// It then adds four custom buttons and records each button's index as it is created.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            int[][][] cheatsFreeSpin = new int[2][][];
            for (var i = 0; i < cheatsFreeSpin.Length; i++)
            {
                cheatsFreeSpin[i] = new int[iNumberOfReels][];
                for (var j = 0; j < 5; j++)
                {
                    cheatsFreeSpin[i][j] = new int[1];
                }
            }

            cheatsFreeSpin[0][0][0] = 21;
            cheatsFreeSpin[0][1][0] = 4;
            cheatsFreeSpin[0][2][0] = 51;
            cheatsFreeSpin[0][3][0] = 14;
            cheatsFreeSpin[0][4][0] = 43;
            pCheatWindow.ActivateFreeSpinCheat(cheatsFreeSpin);

            pCheatWindow.AddCustomCheat("Find Wilds", CheatFindWilds);
            pCheatWindow.AddCustomCheat("Trigger Pickem on Wilds", CheatTriggerPickem);
            // GetLastCustomButtonIndex must be read straight after its AddCustomCheat, or the
            // index would belong to a different button.
            iCheatPickemButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Force Prize: ", CheatPickemPrize);
            iCheatPickemPrizeButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Quick Pot Fill", CheatQuickPotFill);
            iCheatQuickPotFillButtonIdx = pCheatWindow.GetLastCustomButtonIndex();

            // Paints the initial button texts and colors from the default cheat state.
            CheatRefreshButtons();
        }

        /// <summary>
        /// Toggles forcing the pick-em whenever any wild lands; SetWillWeTriggerPickem checks this
        /// flag.
        /// </summary>
        private void CheatTriggerPickem(ButtonEvent e)
        {
            bCheatPickemConditionsBeenMet = !bCheatPickemConditionsBeenMet;
            CheatRefreshButtons();
        }

        /// <summary>
        /// Finds a stop on reels 1 to 3 that lands symbol 0 (the wild), moves those reels there at
        /// once, and applies the stops as a cheat for the next spin. Reels 0 and 4 keep stop 0 in
        /// the cheat array.
        /// </summary>
        private void CheatFindWilds(ButtonEvent e)
        {
            HydraReelSet set = pListReelSets.At(GetAppropriateReelSet());

            int[][] cheatArray = new int[set.GetNumberOfReels()][];
            for (var i = 0; i < cheatArray.Length; i++)
            {
                cheatArray[i] = new int[1];
            }

            for (var i = 1; i < 4; i++)
            {
                cheatArray[i][0] = set.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(0);
                set.GetReel(i).SetReelPosition(cheatArray[i][0]);        
            }
            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(cheatArray);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();

        }

        /// <summary>
        /// Cycles -1, 0, 1, 2, 3 and back to -1. For example, incrementing from 3 gives 4, which
        /// wraps to -1 (none). The value reaches the pick-em through InitBonus.
        /// </summary>
        private void CheatPickemPrize(ButtonEvent e)
        {
            iCheatPickemPrize++;
            if (iCheatPickemPrize >= 4)
            {
                iCheatPickemPrize = -1;
            }
            CheatRefreshButtons();
        }

        /// <summary>
        /// Toggles quick fill and pushes the new bats-per-fill count (1 or 5) to the bowl at once,
        /// because the bowl was built with the old count.
        /// </summary>
        private void CheatQuickPotFill(ButtonEvent e)
        {
            bCheatQuickPotFill = !bCheatQuickPotFill;
            pCustomBatBowl.SetBatsFlyPerFill(GetBatsFlyPerFill());
            CheatRefreshButtons();
        }

        /// <summary>
        /// Highlights each cheat button whose option is on and writes the forced prize name. The
        /// prize index is used as an array index only when it is not -1, which keeps it within 0 to
        /// 3.
        /// </summary>
        private void CheatRefreshButtons()
        {

            if (bCheatPickemConditionsBeenMet)
            {
                pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, true);
            }
            else
            {
                pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, false);
            }

            if (iCheatPickemPrize == -1)
            {
                pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, "Force Prize: None");
                pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, false);
            }
            else
            {
                pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, "Force Prize: " + sCheatPickemPrizeTexts[iCheatPickemPrize]);
                pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, true);
            }


            if (bCheatQuickPotFill)
            {
                pCheatWindow.SetCheatTextColor(iCheatQuickPotFillButtonIdx, true);
            }
            else
            {
                pCheatWindow.SetCheatTextColor(iCheatQuickPotFillButtonIdx, false);
            }
        }

		public override void Start ()
        {
			base.Start ();
		}
		
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_EEF.pSample_88F_SLOT_INTRO;
        }
		
		/// <summary>
		/// Creates the game's own asset map from the named bundle after the base setup; the
		/// dictionary indexer throws KeyNotFoundException if that bundle was not loaded.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			
			assetMap_EEF = new EightyEightFortunesHDAssetMap(pLoadedBundles["EightyEightFortunesHD.unity3d"], stageWidth, stageHeight);
		}
		
		/// <summary>
		/// Swaps in the game's math class, feeds it the map's math data and reads the symbol pay
		/// table. It must run after InitAssetBundles because it reads assetMap_EEF.
		/// </summary>
		public override void InitMathModel()
        {
			base.InitMathModel ();
			mathModel = new EightyEightFortunesHDMathClass();
			mathModel.SetMathLoader(assetMap_EEF.pMaths);
			mathModel.InitMathVars();
			
			iSymbolPay = new int[13][];
			
			for(int i = 0; i < 13; i++)
			{
				iSymbolPay[i] = new int[5];
			}
			iSymbolPay = mathModel.GetHydraSymbolPayArray();
			
		}

        /// <summary>
        /// Returns the jackpot value for level 0 to 3 from the math class; callers multiply it by
        /// bet per line to get the shown or paid amount.
        /// </summary>
        public int GetProgressiveJackpotValue(int iProgressiveLevel)
        {
            return (mathModel as EightyEightFortunesHDMathClass).GetProgressiveJackpotValue(iProgressiveLevel);
        }

		public override void InitPreAssetVariables ()
        {
			base.InitPreAssetVariables ();
			
			// 13 symbols, matching the arrays built in InitSymbolLists.
			animatingSymbolCount = 13;
			
			m_iNumberOfPaylines = 243;//number of lines available to player for betting
			// The bet always covers every line, so the line count never varies.
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            // Per-reel sound flags start cleared; ResetSpinBasedVariables clears them again each
            // spin.
            for (int i = 0; i < 5; i++)
            {
                bPlayBatStop[i] = false;
                bPlayGongBatTrig[i] = false;
                bPlayGongTrig[i] = false;
            }
		}
		
		public override void InitPostAssetVariables ()
        {
			base.InitPostAssetVariables ();

            // Two straight lines: every reel on row 1, and every reel on row 2, with one color
            // each.
            paylines = new int[2][];
            paylines[0] = new int[] { 1, 1, 1, 1, 1 };
            paylines[1] = new int[] { 2, 2, 2, 2, 2 };

            paylineColors = new PhantomColor[] { new PhantomColor(255.0f / 255.0f, 162.0f / 255.0f, 0.0f / 255.0f, 1f), new PhantomColor(255.0f / 255.0f, 95.0f / 255.0f, 27.0f / 255.0f, 1f) };

            // The pick-em and bat bowl need the game's asset map and math class, so they are built
            // here once both exist. The bowl takes the current bats-per-fill count, which the
            // quick-fill cheat changes later.
            pCustomBabyPickem = new EightyEightFortunesHDBabyPickem(assetMap_EEF, assetMap_HydraBase, bInstaSpinsEnabled, mathModel as EightyEightFortunesHDMathClass, bInstaSpinsEnabled);
            pCustomBatBowl = new EightyEightFortunesHDBatBowl(assetMap_EEF, GetBatsFlyPerFill());

           
            // Writes the starting jackpot amounts at the current bet.
            SetTextOnProgressiveMetersAtTopOfScreen();
            
		}
		
		public override void HandleShowPaycharts (SlotEvent e)
        {
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
        {
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
        {
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
        {
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void InitCelebrations()
        {
			base.InitCelebrations ();

			// Replaces the base celebration manager with the game's own, then gives it the bangup
			// sounds, the big-win sample and the big-win particle system.
			pSlotCelebrationManager = new EightyEightFortunesHDCelebrations(ShowAsCash);

            (pSlotCelebrationManager as EightyEightFortunesHDCelebrations).SetBangups(assetMap_EEF.pSamples_Bangups);
            (pSlotCelebrationManager as EightyEightFortunesHDCelebrations).SetBigWinSample(assetMap_EEF.pSample_win16);

            (pSlotCelebrationManager as EightyEightFortunesHDCelebrations).AddMainParticleSystem(assetMap_EEF.pParticle_BigWin, 1);
        }
		
		public override void InitPaylineRenderer ()
        {
			base.InitPaylineRenderer ();
		}

        /// <summary>
        /// Maps symbol indexes 0 to 7 to achievement ranks; symbols 8 to 12 get no rank here.
        /// </summary>
        protected void SetAchievementRank(HydraSymbol pSymbol)
        {
            switch (pSymbol.GetIndex())
            {
                case 0:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.God_Mode);
                    break;
                case 1:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.Cracking);
                    break;
                case 2:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.Mojo_Baby);
                    break;
                case 3:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.Bingo);
                    break;
                case 4:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.Get_It);
                    break;
                case 5:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.Jackpot);
                    break;
                case 6:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.Little_Red);
                    break;
                case 7:
                    pSymbol.SetSymbolRank((int)eAchievementType_EEF_Symbols.Fear_the);
                    break;
            }
        }
		
		/// <summary>
		/// Builds 13 symbols each for the base game and free spins from the same tile maps and pay
		/// data, so the two arrays differ only in which reel set uses them.
		/// </summary>
		protected override void InitSymbolLists()
        {
			int i = 0;
			
			// Every symbol takes the width and height of coords rect 5.
			PhantomRect rect = assetMap_EEF.pCoords.GetRect(5);
			
			pSymbols_Main = new HydraSymbol[13];
			pSymbols_Free = new HydraSymbol[13];
			
			for(i = 0; i < 13; i++)
			{
				HydraSymbol pSym = new HydraSymbol(i, assetMap_EEF.pAnimTilemap_Main[i], rect.w, rect.h);
				pSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				
				if(i == 0)
				{
					pSym.SetAECompAsSymbolAnimation(assetMap_EEF.ae_SymbolWild);
				}

                SetAchievementRank(pSym);

				pSymbols_Main[i] = pSym;
			}

            for (i = 0; i < 13; i++)
            {
                HydraSymbol pSym = new HydraSymbol(i, assetMap_EEF.pAnimTilemap_Main[i], rect.w, rect.h);
                pSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));

                if (i == 0)
                {
                    pSym.SetAECompAsSymbolAnimation(assetMap_EEF.ae_SymbolWild);
                }

                SetAchievementRank(pSym);

                pSymbols_Free[i] = pSym;
            }
			
			//First disable animation on all the symbols
			for(i = 0; i < 13; i++)
			{
				// All animations are turned off first, so only symbols 0 and 12 end up animating
				// after the lines below.
				pSymbols_Main[i].SetAnimationEnabled(false);
                pSymbols_Free[i].SetAnimationEnabled(false);
			}
			
			// Symbol 0 is the wild, and it is also a bonus scatter that counts only on adjacent
			// reels; the rest of the game treats index 0 as the wild and bat symbol.
			pSymbols_Main[0].SetWildBehavior(true, false);
            pSymbols_Free[0].SetWildBehavior(true, false);
			pSymbols_Main[0].SetAnimationEnabled(true);
            pSymbols_Free[0].SetAnimationEnabled(true);
			pSymbols_Main[0].SetIsBonusSymbol(true);
            pSymbols_Free[0].SetIsBonusSymbol(true);
			pSymbols_Main[0].SetIsScatterSymbol(true);
            pSymbols_Free[0].SetIsScatterSymbol(true);
			pSymbols_Main[0].SetScattersMustBeAdjacentBehavior(true);
            pSymbols_Free[0].SetScattersMustBeAdjacentBehavior(true);

			// Symbol 12 is the gong: a bonus scatter with the same adjacency rule, counted
			// together with the wild toward free spins.
			pSymbols_Main[12].SetIsBonusSymbol(true);
            pSymbols_Free[12].SetIsBonusSymbol(true);
			pSymbols_Main[12].SetRenderBehavior(true, true);
            pSymbols_Free[12].SetRenderBehavior(true, true);
			pSymbols_Main[12].SetAnimationEnabled(true);
            pSymbols_Free[12].SetAnimationEnabled(true);
			pSymbols_Main[12].SetIsScatterSymbol(true);
            pSymbols_Free[12].SetIsScatterSymbol(true);
			pSymbols_Main[12].SetScattersMustBeAdjacentBehavior(true);
            pSymbols_Free[12].SetScattersMustBeAdjacentBehavior(true);

		}
		
		/// <summary>
		/// Set 0 is the base game and set 1 is free spins, each with its own reel probabilities
		/// from the math class; only set 0 starts active, visible and broadcasting line info.
		/// </summary>
		protected override void InitReelSets ()
        {
			base.InitReelSets();
			
			//Now set up all the actual reels
			
			//Set 0 = Base Game, 1 = Free Spins
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, paylines, paylineColors, (mathModel as EightyEightFortunesHDMathClass).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, (mathModel as EightyEightFortunesHDMathClass).GetReelProbsForSet(1));
			
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
			
			pListReelSets.At(1).SetIsActive(false);
			pListReelSets.At(1).SetIsVisible(false);
			pListReelSets.At(1).SetDoBroadcastLineInfo(false);
			
			// The free-spins test mode switches straight to set 1.
			if(bTestFreeSpins)
			{
				CalibrateFreeSpins();
			}
		}

        public override float GetPaylineCycleInterval()
        {
            // 5 ms per payline in insta-spin mode, otherwise 2 seconds.
            return bInstaSpinsEnabled ? (1000f * 0.005f) : 2000f;
        }
		
		public override void InitPhantomTextures ()
        {
			base.InitPhantomTextures();
			
			//Make sure to free the base class versions, since we're creating a custom version below.
			reelPlateDrawable = null;
			freeSpinReelPlateDrawable = null;
		}
		
		/// <summary>
		/// Creates the reel plates, free-games visuals and meters from their compositions. The base
		/// plate and meter A start visible (fade 1); everything else starts at fade 0 and is faded
		/// in later.
		/// </summary>
		public override void InitPhantomSprites ()
        {
			base.InitPhantomSprites();

            pSprite_BGReelPlate = CreateAnimatingAECompSprite(assetMap_EEF.ae_BGReelPlate, 1f);
            pSprite_FSReelPlate = CreateAnimatingAECompSprite(assetMap_EEF.ae_FSReelPlate, 0f);
            pSprite_FreeGamesIntro = CreateAnimatingAECompSprite(assetMap_EEF.ae_FreeGamesIntro, 0f);
            pSprite_FreeGamesLoop = CreateAnimatingAECompSprite(assetMap_EEF.ae_FreeGamesLoop, 0f);
            pSprite_BlackBG = CreateAnimatingAECompSprite(assetMap_EEF.ae_FreeGamesBackground, 0f);
            
           
            pSprite_FreeGamesParticles.CreateFromParticleSystem(assetMap_EEF.pParticle_FreeGames);

            pSprite_FreeGamesParticles.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            pSprite_FreeGamesParticles.SetFadeLevel(0f);


            // The width of layer 26 of meter A bounds all four meter texts, including meter B's.
            float layer26Width = assetMap_EEF.ae_JackpotMeter_SetA.GetLayer(26).GetDrawWidth();
            pSprite_ProgressiveMeterFontARight = PhantomSpriteFactory.CreateFontSprite(assetMap_EEF.pFont_JackpotFont, default(PhantomPoint), 1f, string.Empty, 1f);
            pSprite_ProgressiveMeterFontARight.SetDrawWithinWidth(layer26Width);
            pSprite_ProgressiveMeterFontALeft = PhantomSpriteFactory.CreateFontSprite(assetMap_EEF.pFont_JackpotFont, default(PhantomPoint), 1f, string.Empty, 1f);
            pSprite_ProgressiveMeterFontALeft.SetDrawWithinWidth(layer26Width);
            pSprite_ProgressiveMeterFontBRight = PhantomSpriteFactory.CreateFontSprite(assetMap_EEF.pFont_JackpotFont, default(PhantomPoint), 1f, string.Empty, 1f);
            pSprite_ProgressiveMeterFontBRight.SetDrawWithinWidth(layer26Width);
            pSprite_ProgressiveMeterFontBLeft = PhantomSpriteFactory.CreateFontSprite(assetMap_EEF.pFont_JackpotFont, default(PhantomPoint), 1f, string.Empty, 1f);
            pSprite_ProgressiveMeterFontBLeft.SetDrawWithinWidth(layer26Width);

            pSprite_ProgressiveMeterA = CreateAnimatingAECompSprite(assetMap_EEF.ae_JackpotMeter_SetA, 1f);
            // On both meters, layer 26 holds the right text and layer 27 the left;
            // SetTextOnProgressiveMetersAtTopOfScreen supplies the text.
            pSprite_ProgressiveMeterA.GetAEComp().ReplaceLayerWithPhantomSprite(26, pSprite_ProgressiveMeterFontARight, false);
            pSprite_ProgressiveMeterA.GetAEComp().ReplaceLayerWithPhantomSprite(27, pSprite_ProgressiveMeterFontALeft, false);
            pSprite_ProgressiveMeterB = CreateAnimatingAECompSprite(assetMap_EEF.ae_JackpotMeter_SetB, 0f);
            pSprite_ProgressiveMeterB.GetAEComp().ReplaceLayerWithPhantomSprite(26, pSprite_ProgressiveMeterFontBRight, false);
            pSprite_ProgressiveMeterB.GetAEComp().ReplaceLayerWithPhantomSprite(27, pSprite_ProgressiveMeterFontBLeft, false);
            
            
        }
		
		/// <summary>
		/// Free spins are queued only when the spin met the condition and neither test mode blocks
		/// it. From the base game, the queue gets the transition (ID 1), then click to continue (ID
		/// 2), then the free spins (ID 0). During free spins, only the retrigger (ID 3) is added.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			//Should we add Free Spins?
			if(HaveFreeSpinsConditionsBeenMet() && !bTestBaseGameOnly)
			{
				if(!bTestFreeSpins)
				{
                    // The trigger sound plays while the bonuses are queued, before any of them
                    // runs.
                    assetMap_EEF.pSample_feature_trigger.Play();

					//Entering Free Spins from a regular spin.
					if(IsDoingFreeSpins == false)
					{
						AddTransIntoFSToQueue(theQueue);
                        AddClickToContinueBonusToFreeSpinsQueue(theQueue);
						AddFreeSpinsBonusToQueue(theQueue);
					}
					//Free spins have been retriggered.
					else
					{
						AddRetriggerBonusToQueue(theQueue);
					}
				}
			}
		}
		
		/// <summary>
		/// Queues the pick-em as bonus ID 4 after line pays, when its flag is set and no test mode
		/// is on; its win is paid as a bonus-only payout rather than a payline payout.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			if(ShouldWeTriggerPickem() && !bTestBaseGameOnly && !bTestFreeSpins)
			{
				float fPickemTriggeredDelay = 4850f;
				BonusInformation pPbgmb = new BonusInformation();
				
				pPbgmb.bHideHUDItems = false;
				pPbgmb.bNeedsToShowPaylineInfo = false;
				pPbgmb.bNeedToShowTriggeredText = false;
                pPbgmb.eTaskType = BonusRoundTasks.BONUS;
                pPbgmb.iUniqueID = 4;
				// Holds 4850 ms before the pick-em starts, or 10 ms in insta-spin mode.
				pPbgmb.fTimeToShowTriggered = bInstaSpinsEnabled ? 10f : fPickemTriggeredDelay;
				pPbgmb.fTimeToTransitionOutOf = 10f;
				pPbgmb.m_bUsePayoutTaskQueue = false;
				pPbgmb.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				pPbgmb.bAddPaylinePayoutsEvent = false;
                pPbgmb.bAddBonusOnlyPayoutEvent = true;
				
				AddBonusToQueue(pPbgmb, theQueue);
			}
		}

        /// <summary>
        /// Counts reels from the left that show a wild or gong in any visible row, one per reel,
        /// stopping at the first reel without one. Three or more reels trigger free spins. For
        /// example, reels 0, 1 and 2 qualifying with reel 3 empty gives 3 and triggers; a bare reel
        /// 1 stops the count at 1.
        /// </summary>
        protected void SetWillWeTriggerFreeSpins()
        {
            int iNumWilds = 0;

            HydraReelSet pCurrentSet = pListReelSets.At(GetAppropriateReelSet());
            for (int j = 0; j < pCurrentSet.GetNumberOfReels(); j++)
            {
                bool foundWild = false;

                // Rows run from 1 to the visible row count, matching how the reel set indexes
                // visible rows.
                for (int k = 1; k <= pCurrentSet.GetNumberOfVisibleRowsForReel(j); k++)
                {
                    if ((pCurrentSet.GetSymbolImageIndex(j, k) == 0) || (pCurrentSet.GetSymbolImageIndex(j, k) == 12))
                    {
                        iNumWilds++;
                        foundWild = true;
                        break;
                    }
                }
                
                if (!foundWild)
                {
                    break;
                }
            }
            
            if (iNumWilds >= 3)
            {
                bWillWeTrigerFreespins = true;
            }
            else
            {
                bWillWeTrigerFreespins = false;
            }
        }
        
        /// <summary>
        /// Counts every wild cell in the visible window, not one per reel. If at least one wild is
        /// present, the cheat forces the pick-em flag on, or else the math class decides from that
        /// count. With no wild, the flag keeps its earlier value.
        /// </summary>
        protected void SetWillWeTriggerPickem()
        {
            HydraReelSet pCurrentSet;
            pCurrentSet = pListReelSets.At(GetAppropriateReelSet());
            int iNumWildsInSpin = 0;
            bool wild = false;
            
            for (int j = 0; j < pCurrentSet.GetNumberOfReels(); j++)
            {
                for (int k = 1; k <= pCurrentSet.GetNumberOfVisibleRowsForReel(j); k++)
                {
                    if (pCurrentSet.GetSymbolImageIndex(j, k) == 0)
                    {
                        wild = true;
                        iNumWildsInSpin++;
                    }
                }
            }

            if (wild)
            {
                
                if (bCheatPickemConditionsBeenMet)
                {
                    bTriggerPickem = true;
                }
                else
                {
                    bTriggerPickem = (mathModel as EightyEightFortunesHDMathClass).ShouldWeTriggerPickem(iNumWildsInSpin);
                }           
            }
        }
        
        /// <summary>
        /// Returns the flag SetWillWeTriggerFreeSpins stored for this spin, not a fresh check.
        /// </summary>
        protected override bool HaveFreeSpinsConditionsBeenMet()
        {
            return bWillWeTrigerFreespins;
        }
        
        protected bool ShouldWeTriggerPickem()
        {
            return bTriggerPickem;
        }

        /// <summary>
        /// A fixed 10 spins whatever the set, used both for the first award and for each retrigger.
        /// </summary>
        protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
        {
            return 10;
        }
		
		/// <summary>
		/// Bonus ID 1 shows the triggered text and registers the counted wild and gong symbols as
		/// its winning line; InitFSTransIn plays the transition.
		/// </summary>
		protected virtual void AddTransIntoFSToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
			BonusInformation pPbgmb = new BonusInformation();
			
			pPbgmb.bHideHUDItems = false;
			pPbgmb.bNeedsToShowPaylineInfo = false;
			pPbgmb.bNeedToShowTriggeredText = true;
			pPbgmb.eTaskType = BonusRoundTasks.BONUS;
            pPbgmb.iUniqueID = 1;
			pPbgmb.fTimeToShowTriggered = 10f;
			pPbgmb.fTimeToTransitionOutOf = 10f;
			pPbgmb.m_bUsePayoutTaskQueue = false;
			pPbgmb.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			SetWinningLinesForBonus(pPbgmb, GetAppropriateReelSet());
			
			AddBonusToQueue(pPbgmb, theQueue);
		}
		
		/// <summary>
		/// Bonus ID 0 is the free-spin round itself. It is the only bonus here that shows payline
		/// info and uses the payout task queue, so SetWinningLinesForBonus also adds its line to
		/// the reel set.
		/// </summary>
		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
			BonusInformation pPbgmb = new BonusInformation();
			
			pPbgmb.bHideHUDItems = false;
			pPbgmb.bNeedsToShowPaylineInfo = true;
			pPbgmb.bNeedToShowTriggeredText = true;
			pPbgmb.eTaskType = BonusRoundTasks.FREE_SPINS;
            pPbgmb.iUniqueID = 0;
			pPbgmb.fTimeToShowTriggered = bInstaSpinsEnabled ? 10f : 1000f;
			pPbgmb.fTimeToTransitionOutOf = 10f;
			pPbgmb.m_bUsePayoutTaskQueue = true;
			pPbgmb.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
			
			pPbgmb.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			SetWinningLinesForBonus(pPbgmb, GetAppropriateReelSet());
			
			AddBonusToQueue(pPbgmb, theQueue);
		}

        /// <summary>
        /// Bonus ID 2 carries an empty winning line and waits in UpdateFSClickToContinue for a
        /// click.
        /// </summary>
        protected virtual void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pPbgmb = new BonusInformation();

            pPbgmb.bHideHUDItems = false;
            pPbgmb.bNeedsToShowPaylineInfo = false;
            pPbgmb.bNeedToShowTriggeredText = false;
            pPbgmb.eTaskType = BonusRoundTasks.BONUS;
            pPbgmb.iUniqueID = 2;
            pPbgmb.fTimeToShowTriggered = 10f;
            pPbgmb.fTimeToTransitionOutOf = 10f;
            pPbgmb.m_bUsePayoutTaskQueue = false;
            pPbgmb.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pPbgmb, theQueue);
        }



        /// <summary>
        /// Bonus ID 3 is queued when free spins retrigger; InitFSRetrigger adds the extra spins.
        /// </summary>
        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pPbgmb = new BonusInformation();
			
			pPbgmb.bHideHUDItems = false;
			pPbgmb.bNeedsToShowPaylineInfo = false;
			pPbgmb.bNeedToShowTriggeredText = true;
			pPbgmb.eTaskType = BonusRoundTasks.BONUS;
            pPbgmb.iUniqueID = 3;
			pPbgmb.fTimeToShowTriggered = 10f;
			pPbgmb.fTimeToTransitionOutOf = 10f;
			pPbgmb.m_bUsePayoutTaskQueue = false;
			pPbgmb.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			SetWinningLinesForBonus(pPbgmb, GetAppropriateReelSet());
			
			AddBonusToQueue(pPbgmb, theQueue);
		}


        /// <summary>
        /// For the pick-em (ID 4) outside insta-spin mode, schedules two things 500 ms ahead: the
        /// base-game gong overlays fade out over 200 ms, and the bowl plays its burst animation.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            if (GetCurrentBonusID() == 4)
            {
                float time = PhantomUtil.PhantomGetTimeMS();
                
                if (!bInstaSpinsEnabled)
                {
                    time += 500;
                    if (!IsDoingFreeSpins && pList_BonusSymbolOverlays.Size() > 0)
                    {
                        BonusSymbolOverlaysQueueFade(time, 0, 200);
                    }

                    //Bat Bowl
                    pCustomBatBowl.StartPotBurstAnimation(time);
                }
            }
        }

        /// <summary>
        /// Puts the pick-em win on the reel set as a one-symbol winning line built from a copy of
        /// the wild, with the prize amount in its text, so the payout shows like a line win.
        /// </summary>
        protected void HackyPickemPaysFunction()
        {
            PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
            symbols.Add(pSymbols_Main[0].Clone());
            
            WinningLineInfo pLine = new WinningLineInfo();
            pLine.creditsWon = m_i64BonusWinAmount;
            pLine.text = "FuBat Pickem pays " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, bShouldTruncateFont, false, 1, true);
            pLine.winningSymbolCount = 1;
            pLine.payboxColor = new PhantomColor(0f, 0f, 0f, 1f);
            pLine.SetSymbolsInPayline(symbols);
            pLine.SetWinningHydraSymbol(pSymbols_Main[0].Clone());
            pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(pLine);
        }

        /// <summary>
        /// Builds the bonus's winning line from wild and gong cells on reels whose index is below
        /// m_nBonusTriggerSoundsPlayed, the leading run counted while the reels landed. For
        /// example, with a count of 3 only reels 0 to 2 contribute, so the pay box matches the
        /// overlays and sounds shown. The last matching symbol becomes the line's winning symbol.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> pSymbolsInPayline;
            pSymbolsInPayline = new PhantomArrayList<HydraSymbol>();

            HydraSymbol currentSymbol = null;
            
            int setID = iSetIDToQuery; //0-Main 1-FreeSpins

            WinningLineInfo pLine = new WinningLineInfo();
            pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            
            //THIS IS TO FIX THE TEXT IN THE PAYOUT BOX SO LINES UP WITH THE NUMBER OF WINS ACTUALLY DISPLAYED
            for (int i = 0; i < pListReelSets.At(setID).GetNumberOfReels(); i++)
            {
                // Read once per reel; the counter does not change during this loop.
                int lastGongSoundPlayed = m_nBonusTriggerSoundsPlayed;

                for (int j = 1; j < (pListReelSets.At(setID).GetNumberOfVisibleRowsForReel(i) + 1); j++)
                {
                   
                    currentSymbol = pListReelSets.At(setID).GetHydraSymbolImage(i, j);

                    if (currentSymbol.GetIndex() == 12 || currentSymbol.GetIndex() == 0)
                    {
                        if (i <= lastGongSoundPlayed - 1)
                        {
                            //This thing for setting winning line overlays.
                            //Reel, row. Row needs to be 1,2,3.
                            pLine.AddSymbolOfInterest(i, j);
                            pLine.SetWinningHydraSymbol(currentSymbol);
                            pSymbolsInPayline.Add(currentSymbol);
                        }                    
                    }

                    
                }
            }

            // The count equals the number of cells gathered, which can exceed the number of reels
            // when one reel shows several matching symbols.
            pLine.winningSymbolCount = pSymbolsInPayline.Size();
            pLine.SetSymbolsInPayline(pSymbolsInPayline);
            pLine.payboxColor = new PhantomColor(253f / 255f, 140f / 255f, 0 / 255f, 1f);
            
            
            // Only bonuses flagged to show payline info put the line onto the reel set, but every
            // bonus keeps it in pBonusInfo.line.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets.At(setID).AddWinningLine(pLine);
            }
            pBonusInfo.line = pLine;
        }
		
		/// <summary>
		/// Dispatches on the current bonus ID: 4 starts the pick-em; 1, 2 and 3 start the free-spin
		/// transition, click-to-continue and retrigger steps.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			if(GetCurrentBonusID() == 4)
            {
                // Passes the forced prize, or -1 when there is none.
                pCustomBabyPickem.InitBonus(iCheatPickemPrize);

                float time = PhantomUtil.PhantomGetTimeMS();

                // Shifts the sub region with mode 0 for the pick-em; UpdateBonus shifts it back
                // with mode 1 when the pick-em ends.
                pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(time, bInstaSpinsEnabled ? 10f : 1000f, 0));
                // Zeroes credits on the current lines so they stay shown while the pick-em amount
                // is the only new pay.
                CleanWinningLines();

                
                // Jackpot labels for levels 0 to 3, each scaled by bet per line, in the same order
                // the prize index uses at payout.
                string progressiveString1 = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(0) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true);
                string progressiveString2 = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(1) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true);
                string progressiveString3 = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(2) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true);
                string progressiveString4 = HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(3) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true);
                pCustomBabyPickem.SetJackpotStrings(progressiveString1, progressiveString2, progressiveString3, progressiveString4);
                
            }
            else if (GetCurrentBonusID() == 1)
            {
                InitFSTransIn();
            }
            else if (GetCurrentBonusID() == 2)
            {
                InitFSClickToContinue();
            }
            else if (GetCurrentBonusID() == 3)
            {
                InitFSRetrigger();
            }        
		}

        /// <summary>
        /// Queues the free-games intro on one timeline starting now. The wait music, intro and
        /// particles start at once, the side background 500 ms later, and the loop after the
        /// intro's full duration. A 10 ms dummy action follows 2 s after that, and UpdateFSTransIn
        /// moves on once the dummy's queue is done. In insta-spin mode none of this is queued.
        /// </summary>
        protected virtual void InitFSTransIn()
        {
            float time = PhantomUtil.PhantomGetTimeMS();

            // The win offset is set here in both modes.
            SetFreeSpinWinOffset();

            if (!bInstaSpinsEnabled)
            {
                pSprite_BlackBG.QueuePlaySound(time, assetMap_EEF.pSample_feature_wait, true);

                pSprite_FreeGamesIntro.QueueFade(time, 0f, 1f, 0f);
                pSprite_FreeGamesIntro.QueueStartAnimation(time);

                pSprite_FreeGamesParticles.QueueFade(time, 0f, 1f, 0f);
                pSprite_FreeGamesParticles.QueueStartAnimation(time);

                pSprite_BlackBG.QueueFade(time + 500 /*Delay the side bars fading in by 0.5 seconds*/, 0f, 1f, 0f);
                pSprite_BlackBG.QueueStartAnimation(time + 500);

                float duration = pSprite_FreeGamesIntro.GetAnimatingComposition().GetAnimationDuration();
                time += duration;

                pSprite_FreeGamesLoop.QueueFade(time, 0f, 1f, 0f);
                pSprite_FreeGamesLoop.QueueStartAnimation(time);

                time += 2000f;
                pSprite_TransDummy.QueueDummyAction(time, 10f);
            }
        }

        /// <summary>
        /// Empty hook; the work for this bonus happens in UpdateFSClickToContinue.
        /// </summary>
        protected virtual void InitFSClickToContinue()
        {

        }

        /// <summary>
        /// Adds the retrigger award to the remaining spins, then, outside insta-spin mode, holds
        /// for 2 s before UpdateFSRetrigger lets the bonus finish.
        /// </summary>
        protected virtual void InitFSRetrigger()
        {
            AdjustNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet()));

            if (!bInstaSpinsEnabled)
            {
                pSprite_TransDummy.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2000f);
            }
        }





        /// <summary>
        /// Sets each current winning line's credits to 0 while leaving the lines in place.
        /// </summary>
        public void CleanWinningLines()
        {
            int i;
            PhantomArrayList<WinningLineInfo> l = pListReelSets.At(GetAppropriateReelSet()).GetCurrentWinningLines();
            for (i = 0; i < l.Size(); i++)
            {
                l.At(i).creditsWon = 0;
            }
        }
        
		/// <summary>
		/// Advances the current bonus each frame by its ID, then updates the shared game layers.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();


            if (GetCurrentBonusID() == 4)
            {
              
                pCustomBabyPickem.UpdateBonus();

                float time = PhantomUtil.PhantomGetTimeMS();

                // Substate 5 with the end flag means the pick-em has finished; both are cleared
                // right away, so this block runs only once.
                if (pCustomBabyPickem.iBonusSubstate == 5 && pCustomBabyPickem.bShouldEndBonus)
                {
                    //Bat Bowl reset.
                    pCustomBatBowl.ResetBowl();

                    if (!IsDoingFreeSpins && pList_BonusSymbolOverlays.Size() > 0)
                    {
                        BonusSymbolOverlaysQueueFade(time, 1, 200);
                    }

                    pCustomBabyPickem.bShouldEndBonus = false;
                    pCustomBabyPickem.iBonusSubstate = -1;

                    // The prize index 0 to 3 picks the jackpot level, scaled by bet per line; for
                    // example, prize 2 at 5 per line pays level 2's value times 5. Any other index
                    // leaves m_i64BonusWinAmount unchanged.
                    if (pCustomBabyPickem.iBabyWon == 0)
                    {
                        m_i64BonusWinAmount = GetProgressiveJackpotValue(0) * m_iBetPerLine;
                    }
                    else if (pCustomBabyPickem.iBabyWon == 1)
                    {
                        m_i64BonusWinAmount = GetProgressiveJackpotValue(1) * m_iBetPerLine;
                    }
                    else if (pCustomBabyPickem.iBabyWon == 2)
                    {
                        m_i64BonusWinAmount = GetProgressiveJackpotValue(2) * m_iBetPerLine;
                    }
                    else if (pCustomBabyPickem.iBabyWon == 3)
                    {
                        m_i64BonusWinAmount = GetProgressiveJackpotValue(3) * m_iBetPerLine;
                    }
                    
                    HackyPickemPaysFunction();
                    // Cleared only after the pay line is built, since HackyPickemPaysFunction
                    // reads the amount set above.
                    pCustomBabyPickem.iBabyWon = -1;
                    
                    
                    // Shifts the sub region back with mode 1, then hands control to payout.
                    pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(time, bInstaSpinsEnabled ? 10f : 1000f, 1));
                    CheckPayoutStatus();
                }
                
            }
            else if (GetCurrentBonusID() == 1)
            {
                UpdateFSTransIn();
            }
            else if (GetCurrentBonusID() == 2)
            {
                UpdateFSClickToContinue();
            }
            else if (GetCurrentBonusID() == 3)
            {
                UpdateFSRetrigger();
            }

            UpdateGameLayers();
		}

        /// <summary>
        /// Ends the transition once every action queued on the dummy timer has run.
        /// </summary>
        protected virtual void UpdateFSTransIn()
        {
            if (pSprite_TransDummy.ActionsComplete())
            {
                CheckPayoutStatus();
            }

        }

        /// <summary>
        /// After the intro timer ends, waits for a mouse-button release, or goes on at once in
        /// insta-spin mode. It then fades the intro visuals out over 250 ms and the wait sound over
        /// 500 ms.
        /// </summary>
        protected virtual void UpdateFSClickToContinue()
        {
            if (pSprite_TransDummy.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    float time = PhantomUtil.PhantomGetTimeMS();

                    if (!bInstaSpinsEnabled)
                    {
                        assetMap_EEF.pSample_feature_wait.SetFadeOut(500f);
                        pSprite_FreeGamesIntro.QueueFade(time, 1f, 0f, 250f);
                        pSprite_FreeGamesParticles.QueueFade(time, 1f, 0f, 250f);
                        pSprite_FreeGamesLoop.QueueFade(time, 1f, 0f, 250f);
                        pSprite_BlackBG.QueueFade(time, 1f, 0f, 250f);
                    }


                    CheckPayoutStatus();
                }
            }
        }

        protected virtual void UpdateFSRetrigger()
        {
            if (pSprite_TransDummy.ActionsComplete())
            {
                CheckPayoutStatus();
            }

        }
		
		protected override PhantomTileMap GetBlankSymbolPaysTileMap()
        {
			return assetMap_EEF.pTileMap_EmptyPayingSymbols;
		}

        protected override int GetFirstSymbolIndex()
        {
            return 0;
        }

        /// <summary>
        /// Symbols 0 to 12 all pay any-way, matching the 13-symbol arrays.
        /// </summary>
        protected override int GetHighestAnywayPayingSymbolIndex()
        {
            return 12;
        }

        protected override int GetWildSymbol()
        {
            return 0;
        }

        protected override PhantomSample GetReelStopSound()
        {
            return assetMap_EEF.pSample_reel_stop;
        }

        /// <summary>
        /// Reel rects run in reverse: reel 0 uses coords rect 4 and reel 4 uses rect 0. Any other
        /// reel ID gets a full unit rect.
        /// </summary>
        protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            switch (iReelID)
            {
                case 0:
                    return assetMap_EEF.pCoords.GetRect(4);
                case 1:
                    return assetMap_EEF.pCoords.GetRect(3);
                case 2:
                    return assetMap_EEF.pCoords.GetRect(2);
                case 3:
                    return assetMap_EEF.pCoords.GetRect(1);
                case 4:
                    return assetMap_EEF.pCoords.GetRect(0);
                default:
                    return new PhantomRect(0f, 0f, 1f, 1f);
            }
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        /// <summary>
        /// Both plates and both meters update and draw every frame; their fade levels decide which
        /// one shows.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            pSprite_BGReelPlate.Update();
            pSprite_FSReelPlate.Update();
            pSprite_ProgressiveMeterA.Update();
            pSprite_ProgressiveMeterB.Update();
        }

        public override void RenderReelPlateLayer()
        {
            pSprite_BGReelPlate.Draw();
            pSprite_FSReelPlate.Draw();
            pSprite_ProgressiveMeterA.Draw();
            pSprite_ProgressiveMeterB.Draw();
        }

        /// <summary>
        /// Only the overlay list for the current mode updates; the other list keeps its sprites as
        /// they are until its mode returns.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            
            pSprite_TransDummy.Update();
            pSprite_OverlayDummy.Update();
            pCustomBatBowl.Update();

            if (!IsDoingFreeSpins)
            {
                if (pList_BonusSymbolOverlays != null)
                {
                    for (int i = 0; i < pList_BonusSymbolOverlays.Size(); i++)
                    {
                        pList_BonusSymbolOverlays.At(i).Update();
                    }
                }
            }
            else
            {
                if (pList_FSBonusSymbolOverlays != null)
                {
                    for (int i = 0; i < pList_FSBonusSymbolOverlays.Size(); i++)
                    {
                        pList_FSBonusSymbolOverlays.At(i).Update();
                    }
                }
            }
            pCustomBabyPickem.Update();
            pSprite_BlackBG.Update();
            pSprite_FreeGamesIntro.Update();
            pSprite_FreeGamesParticles.Update();
            pSprite_FreeGamesLoop.Update();
        }

        /// <summary>
        /// The drawing order sets the layering: bowl, gong overlays, pick-em, side background,
        /// intro, loop, and the particles last, on top.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            pCustomBatBowl.Draw();

            if (!IsDoingFreeSpins)
            {
                if (pList_BonusSymbolOverlays != null)
                {
                    for (int i = 0; i < pList_BonusSymbolOverlays.Size(); i++)
                    {
                        pList_BonusSymbolOverlays.At(i).Draw();
                    }
                }
            }
            else
            {
                if (pList_FSBonusSymbolOverlays != null)
                {
                    for (int i = 0; i < pList_FSBonusSymbolOverlays.Size(); i++)
                    {
                        pList_FSBonusSymbolOverlays.At(i).Draw();
                    }
                }
            }
            pCustomBabyPickem.Draw();
            pSprite_BlackBG.Draw();
            pSprite_FreeGamesIntro.Draw();
            pSprite_FreeGamesLoop.Draw();

            pSprite_FreeGamesParticles.Draw();
        }

        /// <summary>
        /// Meter A's right and left texts show levels 2 and 3, and meter B's show levels 1 and 0,
        /// each times bet per line. Nothing is written while no math model exists, since the values
        /// come from it.
        /// </summary>
        private void SetTextOnProgressiveMetersAtTopOfScreen()
        {
            if (mathModel != null)
            {
                pSprite_ProgressiveMeterFontARight.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(2) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true));
                pSprite_ProgressiveMeterFontARight.Update();

                pSprite_ProgressiveMeterFontALeft.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(3) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true));
                pSprite_ProgressiveMeterFontALeft.Update();

                pSprite_ProgressiveMeterFontBRight.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(1) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true));
                pSprite_ProgressiveMeterFontBRight.Update();

                pSprite_ProgressiveMeterFontBLeft.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetProgressiveJackpotValue(0) * m_iBetPerLine, true, bShouldTruncateFont, false, 1, true));
                pSprite_ProgressiveMeterFontBLeft.Update();
            }
        }

        /// <summary>
        /// Bet changes refresh the meter amounts because the amounts scale with bet per line.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
			base.SetBetPerLine(lNewBetPerLineAmount);
            SetTextOnProgressiveMetersAtTopOfScreen();

        }

        public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine)
        {
			base.SetBetPerLineAmounts(amountsArray, newDefaultBetPerLine);
            SetTextOnProgressiveMetersAtTopOfScreen();
        }

		public override void DoPlayRepeatBet()
        {
			base.DoPlayRepeatBet();
            SetTextOnProgressiveMetersAtTopOfScreen();
        }

        /// <summary>
        /// Clears per-spin state: the overlay timer, counters, trigger flags, the current mode's
        /// overlay list and the per-reel sound flags.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            pSprite_OverlayDummy.ClearActionsQueue();

            m_nBonusTriggerSoundsPlayed = 0;
            m_nWildBatCount = 0;
            iWildCountBeforeReelsLand = 0;
            bWillWeTrigerFreespins = false;
            bTriggerPickem = false;

            if (!IsDoingFreeSpins)
            {
                pList_BonusSymbolOverlays.Clear();
            }
            else
            {
                pList_FSBonusSymbolOverlays.Clear();
            }
            for (int i = 0; i < 5; i++)
            {
                bPlayBatStop[i] = false;
                bPlayGongBatTrig[i] = false;
                bPlayGongTrig[i] = false;
            }

            // Swaps the visible meter pair once the counter exceeds a number drawn fresh from
            // SDRandomSingleton.IntRange(3, 7) each time. For example, a counter of 5 against a
            // draw of 4 swaps and resets to 0, while 3 against 6 waits. A swap just exchanges the
            // fade levels of A and B.
            iProgressiveSwitchCounter++;

            if (iProgressiveSwitchCounter > SDRandomSingleton.Instance.IntRange(3, 7))
            {
                if (pSprite_ProgressiveMeterA.GetFadeLevel() == 1)
                {
                    pSprite_ProgressiveMeterB.SetFadeLevel(1);
                    pSprite_ProgressiveMeterA.SetFadeLevel(0);
                }
                else
                {
                    pSprite_ProgressiveMeterA.SetFadeLevel(1);
                    pSprite_ProgressiveMeterB.SetFadeLevel(0);
                }
                iProgressiveSwitchCounter = 0;
            }


        }

        /// <summary>
        /// Picks one sound per landed reel. A wild that continues the gong run, or that lands while
        /// the precount is 3 or more, plays the gong-bat sound; a gong alone plays the gong sound;
        /// a lone wild plays the bat sound indexed by wilds so far. For example, a gong on reel 0
        /// gives count 1 and gong sound 0; a wild on reel 1 then raises the count to 2 and plays
        /// gong-bat sound 1.
        /// </summary>
        protected virtual void PlayLandingSounds(int iReelID)
        {
            if ((bPlayBatStop[iReelID] && iWildCountBeforeReelsLand >= 3 )|| 
                (bPlayBatStop[iReelID] && bPlayGongTrig[iReelID]))
            {
                // A gong on this reel may already have been counted in HandleReelLandedEvent.
                if (m_nBonusTriggerSoundsPlayed <= iReelID)
                {
                    m_nBonusTriggerSoundsPlayed++;
                }
                assetMap_EEF.pSamples_GongBatFlyTrigs[m_nBonusTriggerSoundsPlayed - 1].Play();
            }
            else if(bPlayGongTrig[iReelID])
            {
                assetMap_EEF.pSamples_GongTrigs[m_nBonusTriggerSoundsPlayed - 1].Play();
               
            }
            else if (bPlayBatStop[iReelID] )
            {
                assetMap_EEF.pSamples_BatReelStop[m_nWildBatCount - 1].Play();
            }

     
            
        }

        /// <summary>
        /// Runs as each reel lands, building the per-spin counters that this method and
        /// PlayLandingSounds share. With reels landing in index order, as InstaSpinReels does, a
        /// gong counts only on reel 0 or when each earlier reel already counted one, so the counter
        /// equals the length of the leading gong run. For example, gongs on reels 0, 1 and 3 give a
        /// count of 2, because reel 2 breaks the run.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);

            //how many gongs on the reel
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0)
            {
                if (iReelID == 0)
                {
                    m_nBonusTriggerSoundsPlayed++;
                    // The overlay sits on the gong's row and stays hidden until
                    // SetTriggeredBonusSymbolsToAnimate fades it in.
                    CreateBonusSymbolOverlay(iSetID, iReelID, GetSymbolRowOnReel(iSetID, iReelID, 12));
                    bPlayGongTrig[iReelID] = true;
                }
                else if (iReelID >= 1)
                {
                    //if the last reel to land was a Gong, and this reel is going to land on a Gong then also trigger sound and create symbol overlays.
                    if (m_nBonusTriggerSoundsPlayed == iReelID)
                    {
                        m_nBonusTriggerSoundsPlayed++;
                        CreateBonusSymbolOverlay(iSetID, iReelID, GetSymbolRowOnReel(iSetID, iReelID, 12));
                        bPlayGongTrig[iReelID] = true;
                    }
                }
            }
            
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) > 0)
            {

                // A wild marks the reel for the bat sound and adds to the wild count; outside
                // insta-spin mode it also starts the bowl's bat animation for that reel and row.
                bPlayBatStop[iReelID] = true;
                m_nWildBatCount++;

                if (!bInstaSpinsEnabled)
                {
                    float time = PhantomUtil.PhantomGetTimeMS();
                    int rowLandedOn = GetSymbolRowOnReel(iSetID, iReelID, 0);
                    pCustomBatBowl.StartBatAnim(time, iReelID, rowLandedOn);
                }
                
                //Fix the Gong Bat Thing
                if (GetNumberOfSymbolsOnReel(iSetID, 0, 12) > 0)
                {
                    if (iReelID == 1)
                    {
                        if (bPlayGongTrig[iReelID - 1])
                        {
                            bPlayGongTrig[iReelID] = true;
                        }

                    }
                    else if (iReelID > 1)
                    {
                        if (GetNumberOfSymbolsOnReel(iSetID, 1, 12) > 0)
                        {
                            if (bPlayBatStop[iReelID - 1])
                            {
                                bPlayGongTrig[iReelID] = true;
                            }
                        }

                        if (GetNumberOfSymbolsOnReel(iSetID, 1, 0) > 0)
                        {
                            if (bPlayBatStop[iReelID - 1])
                            {
                                bPlayGongTrig[iReelID] = true;
                            }
                        }
                    }
                }

            }

            // Sounds come last so they see this reel's updated flags.
            PlayLandingSounds(iReelID);
        }

        /// <summary>
        /// Overlay sprites start at fade 0 (the helper's default) and go into the list for the
        /// current mode.
        /// </summary>
        protected virtual void CreateBonusSymbolOverlay(int iSet, int iReel, int iRow)
        {
            PhantomSprite sprite = CreateAnimatingAECompSprite(assetMap_EEF.ae_SymbolGongOverlay);
            sprite.SetMidPosition(GetSymbolMidPosition(iSet, iReel, iRow));


            if (!IsDoingFreeSpins)
            {
                pList_BonusSymbolOverlays.Add(sprite);
            }
            else
            {
                pList_FSBonusSymbolOverlays.Add(sprite);
            }
        }

        /// <summary>
        /// The total bet is always 88 times bet per line, whatever includeFeatureBet says; for
        /// example, 5 per line gives 440.
        /// </summary>
        public override long GetTotalBetAmount(bool includeFeatureBet)
        {
            return m_iBetPerLine * 88;
        }

        public override long GetMaxTotalBetAmount(bool includeFeatureBet)
        {
            return GetMaxBetPerLine() * 88;
        }

		/// <summary>
		/// Hides and deactivates the base set, randomizes the free-spin reels, and makes that set
		/// the active, visible, broadcasting one; CalibrateNormalSpins reverses this.
		/// </summary>
		public override void CalibrateFreeSpins()
        {
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(0).SetDoBroadcastLineInfo(false);
			
			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetIsActive(true);
			pListReelSets.At(1).SetIsVisible(true);
			pListReelSets.At(1).SetDoBroadcastLineInfo(true);
		}
		
		public override void CalibrateNormalSpins()
        {
			pListReelSets.At(1).SetIsActive(false);
			pListReelSets.At(1).SetIsVisible(false);
			pListReelSets.At(1).SetDoBroadcastLineInfo(false);
			
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
		}

        /// <summary>
        /// Fades the current mode's gong overlays in over 10 ms and starts them, at most once per
        /// spin. The 2,000,000 ms dummy action keeps ActionsComplete false until
        /// ResetSpinBasedVariables clears the queue.
        /// </summary>
        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            base.SetTriggeredBonusSymbolsToAnimate(line);
            if (HaveFreeSpinsConditionsBeenMet() && pSprite_OverlayDummy.ActionsComplete())
            {
                

                float time = PhantomUtil.PhantomGetTimeMS();
                if (!bInstaSpinsEnabled)
                {
                    pSprite_OverlayDummy.QueueDummyAction(time, 2000000f);

                    if (!IsDoingFreeSpins)
                    {
                        for (int i = 0; i < pList_BonusSymbolOverlays.Size(); i++)
                        {
                            pList_BonusSymbolOverlays.At(i).QueueFade(time, 0f, 1f, 10f);
                            pList_BonusSymbolOverlays.At(i).QueueStartAnimation(time);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < pList_FSBonusSymbolOverlays.Size(); i++)
                        {
                            pList_FSBonusSymbolOverlays.At(i).QueueFade(time, 0f, 1f, 10f);
                            pList_FSBonusSymbolOverlays.At(i).QueueStartAnimation(time);
                        }
                    }
                }
            }
        }

		public override void InitFreeSpinsTriggered()
        {
			base.InitFreeSpinsTriggered();
            CleanWinningLines();
		}
		
		public override string GetEncouragementText()
        {
			// During free spins this shows the remaining count; otherwise it shows a fixed
			// greeting.
			if(IsDoingFreeSpins)
			{
				return "Free Games Remaining: " + m_iNumberOfFreeSpins.ToString();
			}
			else
			{
				return "Good Luck!";
			}
		}

        public override void DoMaxBet()
        {
            assetMap_EEF.pSample_allup.Play();
            base.DoMaxBet();
        }

		public override bool OkToFireMaxBet ()
        {	
			// Max bet is refused during free spins or while any bonus is running or queued. In
			// tournament mode it only waits for the countup and spin to finish; otherwise the
			// player also needs credits of at least the max total bet, which is 88 times the max
			// bet per line.
			bool okToDoMaxBet = false;
			//v1.50 - No Max-bet during a bonus. Check the queue too
			if(IsDoingFreeSpins || m_CurrentBonusStack.Size() > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}
			if(m_bTournamentMode)
            {
				okToDoMaxBet = IsCountupAndSpinCompleted();
			}
			else
            {
				long lMaxBet = GetMaxTotalBetAmount(true);
				if(m_iCredits >= lMaxBet && IsCountupAndSpinCompleted())
				{
					okToDoMaxBet = true;
				}
			}
			
			return okToDoMaxBet;
		}

        /// <summary>
        /// Lands every reel of each active set at once, in reel order. SetupPostSpinVariables runs
        /// first, so the trigger flags and precount exist before the landing handlers read them,
        /// and the left-to-right counters in HandleReelLandedEvent build up in order.
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            }

            SpinActiveReels();
            SetupPostSpinVariables();
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
                        pListReelSets[i].HandleReelLandedEvent(j);
                        pListReelSets[i].OnBounceFinished(j);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the free-spin and pick-em flags, then precounts wild and gong cells across the
        /// leading reels for PlayLandingSounds. Counting happens only while reel 0 has a gong, and
        /// it stops at the first reel that shows neither symbol.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            HydraReelSet pCurrentSet = pListReelSets.At(GetAppropriateReelSet());
            SetWillWeTriggerFreeSpins();
            SetWillWeTriggerPickem();


            int outerCount = 0;
            int innerCount = 0;
            int tempSymolIndex = 0;
            int tempStop = 0;
            int tempFinalStop = 0;
            for (outerCount = 0; outerCount < 5; outerCount++)
            {
                tempStop = pCurrentSet.GetReel(outerCount).iMaxReelStop;
                tempFinalStop = pCurrentSet.GetReel(outerCount).iFinalReelStop;

                //Start at one because the visible reels are 1,2,3
                for (innerCount = 1; innerCount < 4; innerCount++)
                {
                    // The visible rows are stop + 1 to stop + 3 and wrap past the strip end; for
                    // example, with max stop 50, final stop 49 and row 2, the sum is 51, which
                    // reads stop 1.
                    if ((tempFinalStop + innerCount) >= tempStop)
                    {
                        tempSymolIndex = pCurrentSet.GetReel(outerCount).GetSymbolIDAtReelStop((tempFinalStop + innerCount) - (tempStop));
                    }
                    else
                    {
                        tempSymolIndex = pCurrentSet.GetReel(outerCount).GetSymbolIDAtReelStop((tempFinalStop + innerCount));
                    }
                    

                    //If there is a gong on the first reel
                    if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), 0, 12) > 0)
                    {
                        //If there is a gong or a wild on this reel, count it toward wild bat ballad animation.
                        if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), outerCount, 12) > 0 || GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), outerCount, 0) > 0)
                        {
                            if ((tempSymolIndex == 0 || tempSymolIndex == 12))
                            {
                                iWildCountBeforeReelsLand++;
                            }
                        }
                        else if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), outerCount, 12) == 0 || GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), outerCount, 0) == 0)
                        {
                            //Break out if there is neither a wild nor a gong.
                            outerCount = 12;
                            // Setting outerCount to 12 also ends the outer loop, because 12
                            // exceeds its bound of 5 reels.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cross-fades the base plate out and the free-spin plate in over the same duration;
        /// FadeBackToBaseReelPlate does the reverse.
        /// </summary>
        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            base.FadeToFreeSpinReelPlate(fDuration);
            float time = PhantomUtil.PhantomGetTimeMS();
            pSprite_BGReelPlate.QueueFade(time, 1, 0, fDuration);
            pSprite_FSReelPlate.QueueFade(time, 0, 1, fDuration);
        }

        public override void FadeBackToBaseReelPlate(float fDuration)
        {
            base.FadeBackToBaseReelPlate(fDuration);
            float time = PhantomUtil.PhantomGetTimeMS();
            pSprite_BGReelPlate.QueueFade(time, 0, 1, fDuration);
            pSprite_FSReelPlate.QueueFade(time, 1, 0, fDuration);
        }

        /// <summary>
        /// One bat per fill with the quick-fill cheat on, five otherwise.
        /// </summary>
        private int GetBatsFlyPerFill()
        {
            return bCheatQuickPotFill ? 1 : 5;
        }

        /// <summary>
        /// Fades only the base-game overlay list toward the given level over the given duration.
        /// </summary>
        private void BonusSymbolOverlaysQueueFade(float time, float fade, float duration)
        {
            for (int i = 0; i < pList_BonusSymbolOverlays.Size(); i++)
            {
                pList_BonusSymbolOverlays.At(i).QueueFade(time, fade, duration);
            }
        }

        /// <summary>
        /// Wraps a composition in a sprite centered at (0.5, 0.5) with scale 1 and the given fade;
        /// the default fade of 0 leaves the sprite hidden until something fades it in.
        /// </summary>
        private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = 0)
        {
            var sprite = new PhantomSprite();
            PhantomPoint MidPoint = new PhantomPoint(0.5f, 0.5f);
            sprite.CreateFromAnimatingAEComposition(anim);
            sprite.SetMidPosition(MidPoint);
            sprite.SetScale(1.0f);
            sprite.SetFadeLevel(fade);

            return sprite;
        }
		#endregion
	}
}
