/*
 * Builds the symbol tables, reel sets, paychart, heat meter and spin-state bookkeeping for a game
 * with five normal reels and five colossal reels, and handles each reel landing.
 * InitPreAssetVariables fixes the reel and row counts. InitSymbolLists fills one 47-symbol table
 * per reel set, and InitReelSets hands those tables to InitColossalReelSet. During a spin,
 * SetupPostSpinVariables either starts the battle board bonus or stops reel 0.
 * HandleReelLandedEvent then stops each following reel in turn and plays the bonus landing
 * effects. ClearBattleBoardVariables puts the original symbols back, using the ids that
 * StoreOriginalSymbolId saved while wilds were painted over them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
	public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
	{
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			int i = 0;
			int j = 0;
			// Rect 21 gives the width and height for every main-reel symbol, and rect 20 does the
			// same for colossal-reel symbols.
			PhantomRect mainSymbolWH = pAssetMap_BCR.pCoords.GetRect(21);
			PhantomRect colSymbolWH = pAssetMap_BCR.pCoords.GetRect(20);
			// Builds one main table and one colossal table for each of the three reel sets; index
			// i is the reel set id.
			for (i = 0; i < 3; i++)
			{
				pMainSymbols[i] = new HydraSymbol[47];
				pColSymbols[i] = new HydraSymbol[47];
				for (j = 0; j < 47; j++)
				{
					HydraSymbol mainSymbol;
					HydraSymbol colSymbol;
					// Table 0 takes every id from the base tilemaps. Tables 1 and 2 use the FG
					// tilemaps, except ids 43 and 44, which have no tilemap and are drawn from an
					// AE composition instead.
					if (i == 0)
					{
						mainSymbol = new HydraSymbol(j, pAssetMap_BCR.pAnimTilemap_MainSymbols[j], mainSymbolWH.w, mainSymbolWH.h);
						colSymbol = new HydraSymbol(j, pAssetMap_BCR.pAnimTilemap_ColSymbols[j], colSymbolWH.w, colSymbolWH.h);
					}
					else if (j == 43)
					{
						mainSymbol = new HydraSymbol(j, null, mainSymbolWH.w, mainSymbolWH.h);
						mainSymbol.SetAECompAsSymbolAnimation(pAssetMap_BCR.pAEComp_FG_SYM_Main_SubmarineSpins_Retrigger_AECompData);
						colSymbol = new HydraSymbol(j, null, colSymbolWH.w, colSymbolWH.h);
						colSymbol.SetAECompAsSymbolAnimation(pAssetMap_BCR.pAEComp_FG_SYM_Col_SubmarineSpins_Retrigger_AECompData);
						mainSymbol.SetRenderBehavior(true, true);
						colSymbol.SetRenderBehavior(true, true);
					}
					else if (j == 44)
					{
						mainSymbol = new HydraSymbol(j, null, mainSymbolWH.w, mainSymbolWH.h);
						mainSymbol.SetAECompAsSymbolAnimation(pAssetMap_BCR.pAEComp_FG_SYM_Main_FireButton_Open_AECompData);
						colSymbol = new HydraSymbol(j, null, colSymbolWH.w, colSymbolWH.h);
						colSymbol.SetAECompAsSymbolAnimation(pAssetMap_BCR.pAEComp_FG_SYM_Col_FireButton_Open_AECompData);
						mainSymbol.SetRenderBehavior(true, true);
						colSymbol.SetRenderBehavior(true, true);
					}
					else
					{
						mainSymbol = new HydraSymbol(j, pAssetMap_BCR.pAnimTilemap_FGMainSymbols[j], mainSymbolWH.w, mainSymbolWH.h);
						colSymbol = new HydraSymbol(j, pAssetMap_BCR.pAnimTilemap_FGColSymbols[j], colSymbolWH.w, colSymbolWH.h);
					}
					// Ids 17 and 18 act as bonus and scatter symbols that pay from the scatter pay
					// array and are never wild. Every other id is paid from its own entry in the
					// math model.
					if (j == 17 || j == 18)
					{
						mainSymbol.SetIsBonusSymbol(true);
						mainSymbol.SetIsScatterSymbol(true);
						mainSymbol.SetScatterCountingBehavior(true);
						mainSymbol.SetSymbolPay((mathModel as BattleshipColossalReelsMathModel).GetScatterPayArray());
						mainSymbol.SetWildBehavior(false, false);
						colSymbol.SetIsBonusSymbol(true);
						colSymbol.SetIsScatterSymbol(true);
						colSymbol.SetScatterCountingBehavior(true);
						colSymbol.SetSymbolPay((mathModel as BattleshipColossalReelsMathModel).GetScatterPayArray());
						colSymbol.SetWildBehavior(false, false);
					}
					else
					{
						mainSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(j));
						colSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(j));
					}
					pMainSymbols[i][j] = mainSymbol;
					pColSymbols[i][j] = colSymbol;
				}
				// Wild behaviour is turned on after the loop for ids 0, 45 and 46. These wild ids
				// are the same ones the battle board writes onto the reels: 46 for full-reel wilds
				// and 45 for random wilds.
				pMainSymbols[i][0].SetWildBehavior(true, true);
				pColSymbols[i][0].SetWildBehavior(true, true);
				pColSymbols[i][0].SetWildBehavior(true, true);
				pMainSymbols[i][45].SetWildBehavior(true, true);
				pMainSymbols[i][46].SetWildBehavior(true, true);
				pColSymbols[i][45].SetWildBehavior(true, true);
				pColSymbols[i][46].SetWildBehavior(true, true);
				// Groups ids 1–4 and 5–8 on the main reels, and 19–30 and 31–42 on the colossal
				// reels, as pieces of tall symbols.
				SetTallPiecesForSymbols(1, 4, pMainSymbols[i]);
				SetTallPiecesForSymbols(5, 8, pMainSymbols[i]);
				SetTallPiecesForSymbols(19, 30, pColSymbols[i]);
				SetTallPiecesForSymbols(31, 42, pColSymbols[i]);
				// Cross-links each main-sized group with its colossal-sized group so that they
				// count together for any-pay wins on the colossal reels.
				SetColossalAnyPay(1, 4, 19, 30, pColSymbols[i]);
				SetColossalAnyPay(5, 8, 31, 42, pColSymbols[i]);
			}
		}

		/// <summary>
		/// Adds every id in iStart..iEnd (inclusive) as a piece of every id in that same range. For
		/// example, (1, 4) makes 16 calls and leaves symbols 1–4 each listing pieces 1, 2, 3 and 4.
		/// Each symbol in the range is also marked not adjustable.
		/// </summary>
		private void SetTallPiecesForSymbols(int iStart, int iEnd, HydraSymbol[] pSymbols)
		{
			int i = iStart;
			int j = iStart;
			int k = iEnd;
			for (i = iStart; i <= iEnd; ++i)
			{
				for (j = iStart; j <= k; ++j)
				{
					pSymbols[i].AddTallSymbolPiece(j);
					pSymbols[i].SetIsAdjustable(false);
				}
			}
		}

		/// <summary>
		/// Gives each symbol in both ranges an any-pay list made of the other range followed by its
		/// own range. With (1, 4, 19, 30), symbol 1 lists 19–30 and then 1–4, for 16 entries, and
		/// symbol 19 lists 1–4 and then 19–30. The any-pay amount always comes from the symbol's
		/// own pay entry.
		/// </summary>
		private void SetColossalAnyPay(int iSym1Start, int iSym1End, int iSym2Start, int iSym2End, HydraSymbol[] pSymbols)
		{
			int i = iSym1Start;
			int j = iSym1End;
			int k = iSym2Start;
			int l = iSym2End;
			int m = iSym1Start;
			for (i = iSym1Start; i <= j; ++i)
			{
				for (k = iSym2Start; k <= l; ++k)
				{
					pSymbols[i].AddAnyPaySymbol(k);
				}
				for (m = iSym1Start; m <= j; ++m)
				{
					pSymbols[i].AddAnyPaySymbol(m);
				}
				pSymbols[i].SetAnySymbolPay(mathModel.GetHydraSymbolPays(i));
			}
			for (k = iSym2Start; k <= l; ++k)
			{
				for (i = iSym1Start; i <= j; ++i)
				{
					pSymbols[k].AddAnyPaySymbol(i);
				}
				for (m = iSym2Start; m <= l; ++m)
				{
					pSymbols[k].AddAnyPaySymbol(m);
				}
				pSymbols[k].SetAnySymbolPay(mathModel.GetHydraSymbolPays(k));
			}
		}

		/// <summary>
		/// Adds one background sprite and one page composition per help page; page i goes at
		/// paychart index i.
		/// </summary>
		public override void InitPaycharts()
		{
			int i = 0;
			m_pPaychartObject = new HydraPaychart();
			PhantomPoint pPaychartMidPoint = pAssetMap_BCR.pCoords.GetMidPoint(0);
			for (i = 0; i < pAssetMap_BCR.pAEComp_Help_Pages_AECompData.Length; i++)
			{
				m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(
					pAssetMap_BCR.pAEComp_Help_Bkg_AECompData, pPaychartMidPoint, 1f));
				m_pPaychartObject.AddElementAnimatingAEComposition(pAssetMap_BCR.pAEComp_Help_Pages_AECompData[i], pAssetMap_BCR.pCoords.GetRect(0), i, false, 2);
			}
		}

		protected override void InitHeatMeter()
		{
			pSprite_HeatMeter = new PhantomSprite();
			pSprite_HeatMeterTimer = new PhantomSprite();
			pSprite_HeatMeter.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_HeatMeter);
			// The meter sprite is centred on the coordinate rect that GetHeatMeterCoord selects.
			pSprite_HeatMeter.SetMidPosition(pAssetMap_BCR.pCoords.GetRect(GetHeatMeterCoord()).Center());
			PhantomRect temp = pAssetMap_BCR.pCoords.GetRect(GetHeatMeterCoord());
			pRect_HeatMeter_Position = temp;
			// The clip rect starts at zero width. The _Full rect keeps the whole width, with the
			// same origin and height.
			pRect_HeatMeterClipRect = new PhantomRect(temp.x, temp.y, 0, temp.h);
			pRect_HeatMeterClipRect_Full = new PhantomRect(temp.x, temp.y, temp.w, temp.h);
		}

		/// <summary>
		/// Index 0 selects which colossal symbol InitColossalReelSet measures to get the slot
		/// height of the colossal reels.
		/// </summary>
		protected override int GetColossalSymbolHeightIndex()
		{
			return 0;
		}

		/// <summary>
		/// Each reel set gets its own reel probabilities from the math model, indexed by set id.
		/// </summary>
		protected override void InitReelSets()
		{
			InitColossalReelSet(0, m_iBetPerLine, pMainSymbols[0], pColSymbols[0], pPaylineConfigData.GetPaylineShapes(),
				pPaylineConfigData.GetPaylineColors(), (mathModel as BattleshipColossalReelsMathModel).GetReelProbsForSet(0));
			InitColossalReelSet(1, m_iBetPerLine, pMainSymbols[1], pColSymbols[1], pPaylineConfigData.GetPaylineShapes(),
				pPaylineConfigData.GetPaylineColors(), (mathModel as BattleshipColossalReelsMathModel).GetReelProbsForSet(1));
			InitColossalReelSet(2, m_iBetPerLine, pMainSymbols[1], pColSymbols[2], pPaylineConfigData.GetPaylineShapes(),
				pPaylineConfigData.GetPaylineColors(), (mathModel as BattleshipColossalReelsMathModel).GetReelProbsForSet(2));
		}

		/// <summary>
		/// Reels 0 to nNumberOfNormalReels-1 are normal reels that use the main symbol table and
		/// nNumberOfNormalRows. The remaining reels use the colossal table and
		/// nNumberOfColossalRows. Only set 0 starts out active, visible and broadcasting line info.
		/// </summary>
		protected override void InitColossalReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, HydraSymbol[] colossalSymbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraColossalReelSet pSet;
			int i = 0;
			pSet = new HydraColossalReelSet(ShowAsCash);
			pSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(0));
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.AttachGetColossalReelMultiplierForPayoutDelegate(GetColossalReelMultiplier);
			pSet.SetReelSetID(iSetID);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			for (i = 0; i < nNumberOfTotalReels; i++)
			{
				HydraSlotReel reel;
				if (i < nNumberOfNormalReels)
				{
					// Reel set 2 places reel 4 with rect 19 and reel 9 with rect 7 instead of the
					// rects that GetRectForReel returns.
					if (i == 4 && iSetID == 2)
					{
						reel = new HydraSlotReel(i, symbols, reelProbs[i], nNumberOfNormalRows, pAssetMap_BCR.pCoords.GetRect(19), true);
					}
					else
					{
						reel = new HydraSlotReel(i, symbols, reelProbs[i], nNumberOfNormalRows, GetRectForReel(iSetID, i), true);
					}
					reel.SetMinimumScalePosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(171));
				}
				else
				{
					if (i == 9 && iSetID == 2)
					{
						reel = new HydraSlotReel(i, colossalSymbols, reelProbs[i], nNumberOfColossalRows, pAssetMap_BCR.pCoords.GetRect(7), true);
					}
					else
					{
						reel = new HydraSlotReel(i, colossalSymbols, reelProbs[i], nNumberOfColossalRows, GetRectForReel(iSetID, i), true);
					}
					reel.SetMinimumScalePosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(171));
					// Colossal reels take their slot height from a colossal symbol. Bounce
					// distances scale with it, so a height of 100 gives 92, 38 and 15. Their spin
					// speed is twice the reel's standard speed.
					float symHeight = colossalSymbols[GetColossalSymbolHeightIndex()].GetSymbolHeight();
					reel.fSlotSymbolHeight = symHeight;
					reel.SetBounceHeight(0.92f * symHeight, 0.38f * symHeight, 0.15f * symHeight);
					reel.SetStandardReelSpinSpeed(reel.fStandardReelSpinSpeed * 2f);
				}
				pSet.Add(reel);
			}
			pSet.SetRenderTransformForSymbols(rt_ControlSprite);
			pSet.AttachPaylineRenderer(GetPaylineRenderer());
			if (iSetID == 0)
			{
				pSet.SetIsActive(true);
				pSet.SetIsVisible(true);
				pSet.SetDoBroadcastLineInfo(true);
			}
			else
			{
				pSet.SetIsActive(false);
				pSet.SetIsVisible(false);
				pSet.SetDoBroadcastLineInfo(false);
			}
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		/// <summary>
		/// The literal 5 matches nNumberOfNormalReels as set in InitPreAssetVariables. Reel ids
		/// below 5 use normal-reel rects, and the rest use colossal rects.
		/// </summary>
		protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			PhantomRect temp = new PhantomRect(0f, 0f, 1f, 1f);
			bool onNormalReel = (iReelID < 5) ? true : false;
			if (onNormalReel)
			{
				temp = GetReelRectForNormalSet(iReelID, iSetID);
			}
			else
			{
				temp = GetReelRectForColossalSet(iReelID, iSetID);
			}
			return temp;
		}

		/// <summary>
		/// Coordinate index is 8 plus the reel id, or 14 plus the reel id in set 2. For example,
		/// reel 3 maps to 11 in sets 0 and 1, and to 17 in set 2.
		/// </summary>
		protected PhantomRect GetReelRectForNormalSet(int iReelID, int iReelset)
		{
			PhantomRect temp = new PhantomRect(0f, 0f, 1f, 1f);
			int coordindex = 8 + iReelID;
			if (iReelset == 2)
			{
				coordindex = 14 + iReelID;
			}
			temp = pAssetMap_BCR.pCoords.GetRect(coordindex);
			return temp;
		}

		/// <summary>
		/// Reels 5–9 map to coordinate rects 2–6 in every set. Any other id keeps the unit rect (0,
		/// 0, 1, 1).
		/// </summary>
		protected PhantomRect GetReelRectForColossalSet(int iReelID, int iReelset)
		{
			PhantomRect temp = new PhantomRect(0f, 0f, 1f, 1f);
			switch (iReelID)
			{
				case 5: temp = pAssetMap_BCR.pCoords.GetRect(2); break;
				case 6: temp = pAssetMap_BCR.pCoords.GetRect(3); break;
				case 7: temp = pAssetMap_BCR.pCoords.GetRect(4); break;
				case 8: temp = pAssetMap_BCR.pCoords.GetRect(5); break;
				case 9: temp = pAssetMap_BCR.pCoords.GetRect(6); break;
			}
			return temp;
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			bTransferBorderRendersBelowSymbol = false;
			bHasRetriggered = true;
			bReelsNudge = false;
			bCreateSymbolHighlighters = false;
			m_iNumberOfPaylines = 100;
			m_iPaylinesBetCount = 100;
			m_iNumberOfPaycharts = 6;
			nNumberOfNormalReels = 5;
			nNumberOfColossalReels = 5;
			// Derived from the two counts, which gives 10 reels. HandleReelLandedEvent and
			// SetupPostSpinVariables treat reel nNumberOfTotalReels-1 as the last one.
			nNumberOfTotalReels = nNumberOfNormalReels + nNumberOfColossalReels;
			nNumberOfNormalRows = 4;
			nNumberOfColossalRows = 12;
			pPoint_ScreenCenter = new PhantomPoint(0.5f, 0.5f);
			bDoingBattleBoardBonusSpin = false;
			bBattleBoardHadToTransOut = false;
			bonusEnterFuncs = new Dictionary<int, Action<float>>();
			// Each battle board substate id is registered in the enter, update and exit
			// dictionaries with matching handlers. A new substate needs all three entries.
			bonusEnterFuncs.Add(123, EnterBattleBoardWaitForPickSubstate);
			bonusEnterFuncs.Add(124, EnterBattleBoardRevealPickSubstate);
			bonusEnterFuncs.Add(125, EnterBattleBoardSpinsEnterSubstate);
			bonusEnterFuncs.Add(126, EnterBattleBoardApplyEnhancementsInitSubstate);
			bonusEnterFuncs.Add(127, EnterBattleBoardApplyEnhancementsMoveSubstate);
			bonusEnterFuncs.Add(128, EnterBattleBoardApplyEnhancementsLandingAnimationSubstate);
			bonusEnterFuncs.Add(130, EnterBattleBoardApplyEnhancementsTransOutSubstate);
			bonusUpdateFuncs = new Dictionary<int, Action>();
			bonusUpdateFuncs.Add(123, UpdateBattleBoardWaitForPickSubstate);
			bonusUpdateFuncs.Add(124, UpdateBattleBoardRevealPickSubstate);
			bonusUpdateFuncs.Add(125, UpdateBattleBoardSpinsEnterSubstate);
			bonusUpdateFuncs.Add(126, UpdateBattleBoardApplyEnhancementsInitSubstate);
			bonusUpdateFuncs.Add(127, UpdateBattleBoardApplyEnhancementsMoveSubstate);
			bonusUpdateFuncs.Add(128, UpdateBattleBoardApplyEnhancementsLandingAnimationSubstate);
			bonusUpdateFuncs.Add(130, UpdateBattleBoardApplyEnhancementsTransOutSubstate);
			bonusExitFuncs = new Dictionary<int, Action<float>>();
			bonusExitFuncs.Add(123, ExitBattleBoardWaitForPickSubstate);
			bonusExitFuncs.Add(124, ExitBattleBoardRevealPickSubstate);
			bonusExitFuncs.Add(125, ExitBattleBoardSpinsEnterSubstate);
			bonusExitFuncs.Add(126, ExitBattleBoardApplyEnhancementsInitSubstate);
			bonusExitFuncs.Add(127, ExitBattleBoardApplyEnhancementsMoveSubstate);
			bonusExitFuncs.Add(128, ExitBattleBoardApplyEnhancementsLandingAnimationSubstate);
			bonusExitFuncs.Add(130, ExitBattleBoardApplyEnhancementsTransOutSubstate);
			pList_BattleBoardButtons = new List<HydraPhantomButton>();
			// Every tile type starts with a count of zero. ClearBattleBoardVariables resets these
			// same keys to zero rather than removing them.
			pDict_BattleBoardTileTypeToNumberOfTilesSelected = new Dictionary<int, int>();
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(0, 0);
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(3, 0);
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(1, 0);
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(2, 0);
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(4, 0);
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(7, 0);
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(5, 0);
			pDict_BattleBoardTileTypeToNumberOfTilesSelected.Add(6, 0);
			pList_BattleBoardButtonsSelected = new List<int>();
			pList_BattleBoardMainReelTextureLists = new List<List<PhantomSprite>>();
			pList_BattleBoardColossalReelTextureLists = new List<List<PhantomSprite>>();
			pList_BattleBoardSpinExitsOverlays = new List<PhantomSprite>();
			pList_BattleBoardFullReelsCoveredByWild = new List<int>();
			pDict_BattleBoardReelIdToRowsCoveredByRandomWilds = new Dictionary<int, List<int>>();
			pDict_BattleBoardReelIdToFullReelWildOverlays = new Dictionary<int, List<PhantomSprite>>();
			pDict_BattleBoardReelIdToRandomWildOverlays = new Dictionary<int, List<PhantomSprite>>();
			pDict_ReelIdToRowIdToOriginalSymbolId = new Dictionary<int, Dictionary<int, int>>();
			pDict_ReelsCoveredInTransferWildOrFullReelWilds = new Dictionary<int, int>();
			pList_BonusSymbolsOnReels = new PhantomArrayList<HydraSymbol>();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// The reel-spin music picker covers as many entries as pREELSPIN has samples; the
			// other pickers use fixed ranges of 6, 2 and 3.
			rwor_ReelSpinMusic = new HydraRandomWithoutRepeat(0, pAssetMap_BCR.pSamples_REELSPIN.Length);
			rwor_LaunchSounds = new HydraRandomWithoutRepeat(0, 6);
			rwor_MissileHitSounds = new HydraRandomWithoutRepeat(0, 2);
			rwor_RetriggerSounds = new HydraRandomWithoutRepeat(0, 3);
			iNumShipsToSink = 0;
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// Win offset, bonus counts, covered-reel records and the bonus symbol list are cleared
			// only outside free spins, so they carry over from one free spin to the next.
			if (!IsDoingFreeSpins)
			{
				lWinOffset = 0;
				nNumberOfBonusSymbols = 0;
				SetFirstReelSpinDuration(-1);
				pDict_ReelsCoveredInTransferWildOrFullReelWilds.Clear();
				pList_BonusSymbolsOnReels.Clear();
			}
			ClearBattleBoardVariables();
			ClearBonusLandingAnimations();
			bLastReelHadBonusSymbol = false;
			bHaveCheckedWinGuarantee = false;
		}

		protected override bool AreAnyReelsSpinning()
		{
			// While insta-spins are on and the battle board is running, this reports the reels as
			// still spinning, even if none are.
			if (bInstaSpinsEnabled && bBattleBoardBonusInProgress) { return true; }
			return base.AreAnyReelsSpinning();
		}

		private void ClearBattleBoardVariables()
		{
			// Tile types are first copied into a list because assigning through the dictionary
			// indexer while enumerating its Keys can invalidate the enumerator.
			List<int> tileTypes = new List<int>();
			pList_BattleBoardOrderOfSelectedPrizes.Clear();
			pList_BattleBoardFullReelsCoveredByWild.Clear();
			pDict_BattleBoardReelIdToRowsCoveredByRandomWilds.Clear();
			foreach (int id in pDict_BattleBoardTileTypeToRevealAnimations.Keys)
			{
				pDict_BattleBoardTileTypeToRevealAnimations[id].Clear();
			}
			foreach (int id in pDict_BattleBoardTileTypeToNumberOfTilesSelected.Keys)
			{
				tileTypes.Add(id);
			}
			foreach (int id in tileTypes)
			{
				pDict_BattleBoardTileTypeToNumberOfTilesSelected[id] = 0;
			}
			// Resetting to 1 makes GetMultiplierForPayout and GetColossalReelMultiplier return the
			// base values again.
			nTotalMultiplier = 1;
			pList_BattleBoardMainReelTextureLists.Clear();
			pList_BattleBoardColossalReelTextureLists.Clear();
			pList_BattleBoardSpinExitsOverlays.Clear();
			// Writes back each symbol that a wild replaced, using the ids StoreOriginalSymbolId
			// recorded, and then empties the record.
			HydraReelSet set = GetBaseReelset();
			foreach (int reelId in pDict_ReelIdToRowIdToOriginalSymbolId.Keys)
			{
				foreach (int rowId in pDict_ReelIdToRowIdToOriginalSymbolId[reelId].Keys)
				{
					set.SetSymbolType(reelId, rowId, pDict_ReelIdToRowIdToOriginalSymbolId[reelId][rowId]);
				}
			}
			pDict_ReelIdToRowIdToOriginalSymbolId.Clear();
			bBattleBoardHadToTransOut = false;
			// If a board bonus spin was running, this plays the exit animation for the current
			// pick count, frames 5 to 29. It must run before nTotalPicksMade is set back to 0,
			// because that count is the dictionary key.
			if (bDoingBattleBoardBonusSpin)
			{
				bBattleBoardHadToTransOut = true;
				pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].GetAEComp().SetStartFrame(5);
				pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].GetAEComp().SetEndFrame(29);
				pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].StartAnimation();
				pSprite_BattleBoardMultiplierAddedGlow.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + 1000f);
				pSprite_BattleshipLogo.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 1000f);
			}
			nTotalPicksMade = 0;
			bDoingBattleBoardBonusSpin = false;
			ResetCheats();
		}

		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			HydraReelSet set = pListReelSets[GetAppropriateReelSet()];
			bBattleBoardBonusInProgress = false;
			// Without free spins, three or more bonus symbols counted across all reels fetch the
			// free-spins bonus info. Otherwise, when the dummy payline check finds at least one
			// line, the battle board can start.
			PhantomArrayList<WinningLineInfo> winInfo = set.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
            int numBonusSym = GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1);
			if (!IsDoingFreeSpins && numBonusSym >= 3) 
			{
				pFreeSpinsBonusInfo = GetFreeSpinsBonusInformation();
			}
			if (winInfo.Size() > 0 && numBonusSym < 3)
			{
				prizeListFromMath = GetBattleBoardPrizeListFromMath();
				// The board starts only when the math model returns prizes and no free spins are
				// running. In every other case reel 0 is stopped after 500, and
				// HandleReelLandedEvent then stops the rest in order.
				if (prizeListFromMath.prizes.Count > 0 && !IsDoingFreeSpins)
				{
					bBattleBoardBonusInProgress = true;
					bDoingBattleBoardBonusSpin = true;
					InitBattleBoardBonus();
				} 
				else
				{
					set.StopReel(0, 500);
				}
			} 
			else
			{
				set.StopReel(0, 500);
			}
		}

		public override bool OkayToDoSkillStop()
		{
			if (bBattleBoardBonusInProgress)
			{
				return false;
			}
			return base.OkayToDoSkillStop();
		}

		/// <summary>
		/// Rows 1 through the visible row count are recorded and then set to symbol 46. Because
		/// StoreOriginalSymbolId keeps the first id it sees, a later call cannot overwrite the real
		/// original.
		/// </summary>
		private void ChangeAllSymbolsToFullWildSymbol(HydraReelSet pSet, int reelId)
		{
			for (int j = 1; j <= pSet.GetNumberOfVisibleRowsForReel(reelId); j++)
			{
				int originalSymId = pSet.GetHydraSymbolImage(reelId, j).GetIndex();
				StoreOriginalSymbolId(reelId, j, originalSymId);
				pSet.SetSymbolType(reelId, j, 46);
			}
		}

		/// <summary>
		/// Full-reel wilds are applied before random wilds on each reel, so the random-wild pass
		/// sees 46 and skips those cells. After that, all overlays are faded out and their
		/// dictionaries emptied.
		/// </summary>
		private void ChangeSymbolTypes()
		{
			int j = 0;
			for (int i = j, iEnd = 10; i < iEnd; i++)
			{
				if (pList_BattleBoardFullReelsCoveredByWild.Contains(i))
				{
					ChangeAllSymbolsToFullWildSymbol(GetBaseReelset(), i);
				}
				if (pDict_BattleBoardReelIdToRowsCoveredByRandomWilds.ContainsKey(i))
				{
					ChangeAllSymbolsToRandomWildSymbol(GetBaseReelset(), i);
				}
			}
			foreach (int reelid in pDict_BattleBoardReelIdToRandomWildOverlays.Keys)
			{
				foreach (PhantomSprite sprite in pDict_BattleBoardReelIdToRandomWildOverlays[reelid])
				{
					sprite.SetFadeLevel(0);
				}
			}
			foreach (int reelid in pDict_BattleBoardReelIdToFullReelWildOverlays.Keys)
			{
				foreach (PhantomSprite sprite in pDict_BattleBoardReelIdToFullReelWildOverlays[reelid])
				{
					sprite.SetFadeLevel(0);
				}
			}
			pDict_BattleBoardReelIdToFullReelWildOverlays.Clear();
			pDict_BattleBoardReelIdToRandomWildOverlays.Clear();
		}

		/// <summary>
		/// Only the rows listed for this reel become symbol 45. Cells already showing 46 keep the
		/// full-reel wild and the original id that was stored for them.
		/// </summary>
		private void ChangeAllSymbolsToRandomWildSymbol(HydraReelSet pSet, int reelId)
		{
			foreach (int i in pDict_BattleBoardReelIdToRowsCoveredByRandomWilds[reelId])
			{
				int originalSymId = pSet.GetHydraSymbolImage(reelId, i).GetIndex();
				// don't store/change if locked symbol was already a wild
				if (originalSymId != 46)
				{
					StoreOriginalSymbolId(reelId, i, originalSymId);
					pSet.SetSymbolType(reelId, i, 45);
				}
			}
		}

		/// <summary>
		/// When a cell is stored more than once, the first value stays. That way, stacked wild
		/// changes still restore the symbol that landed.
		/// </summary>
		private void StoreOriginalSymbolId(int reelId, int nRow, int originalSymbolId)
		{
			if (pDict_ReelIdToRowIdToOriginalSymbolId.ContainsKey(reelId))
			{
				if (!pDict_ReelIdToRowIdToOriginalSymbolId[reelId].ContainsKey(nRow))
				{
					pDict_ReelIdToRowIdToOriginalSymbolId[reelId].Add(nRow, originalSymbolId);
				}
			}
			else
			{
				Dictionary<int, int> rowDict = new Dictionary<int, int>();
				rowDict.Add(nRow, originalSymbolId);
				pDict_ReelIdToRowIdToOriginalSymbolId.Add(reelId, rowDict);
			}
		}

		public override int GetMultiplierForPayout()
		{
			// The board multiplier scales the base multiplier; for example, a base of 2 with
			// nTotalMultiplier 3 pays times 6.
			return base.GetMultiplierForPayout() * nTotalMultiplier;
		}

		public override int GetColossalReelMultiplier(int iPaylineID)
		{
			return base.GetColossalReelMultiplier(iPaylineID) * nTotalMultiplier;
		}

		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			float stoptimeforreels = GetBaseReelStopTime();
			float curtime = PhantomUtil.PhantomGetTimeMS();
			// Each landed reel stops the next one, which chains the stops from reel 0 to the last
			// reel. When the last normal reel lands, an extra delay can be added before the first
			// colossal reel stops. No chaining happens during anticipation.
			if (!m_bDoingAnticipation && iReelID < nNumberOfTotalReels - 1)
			{
				if (iReelID == nNumberOfNormalReels - 1 && GetDelayBeforeColossalReelsStop() > 0.0f && ShouldReelsDelayBeforeStoppingColossal())
				{
					pListReelSets[iSetID].StopReel(iReelID + 1, stoptimeforreels + GetDelayBeforeColossalReelsStop());
				}
				else
				{
					pListReelSets[iSetID].StopReel(iReelID + 1, stoptimeforreels);
				}
			}
			if (iReelID < nNumberOfNormalReels)
			{
				if (!bInstaSpinsEnabled)
				{
					PlayNormalReelLandingSample();
				}
			}
			else
			{
				if (!bInstaSpinsEnabled)
				{
					PlayColossalReelLandingSample();
				}
			}
            bool hasTallBonusSymbol = false;
            bool isBonusTopRow = false;
            // Bonus landing effects play only in the base game, outside a board bonus spin, and
            // while CanStillWinBonus allows it for this reel.
            if (ReelHasBonusSymbol(iReelID, ref hasTallBonusSymbol, ref isBonusTopRow) && !IsDoingFreeSpins && !bDoingBattleBoardBonusSpin && CanStillWinBonus(iReelID))
            {
                HydraReelSet set = pListReelSets.At(iSetID);
                PhantomPoint p;
                PhantomPoint bottomlastp;

                // The top reference point is the row of symbol 17 for a tall bonus. Otherwise it
                // is one symbol height above the row of symbol 18, using the main or colossal
                // height.
                if (hasTallBonusSymbol)
                {
                    p = set.GetSymbolMidPosition(iReelID, set.GetSymbolRowOnReel(iReelID, 17));
                }
                else
                {
                    p = set.GetSymbolMidPosition(iReelID, set.GetSymbolRowOnReel(iReelID, 18));
                    // if not tall choose light band based
                    // off symbol height rather than arbitrary value
                    if (iReelID < nNumberOfNormalReels)
                    {
                        p.y = p.y - pAssetMap_BCR.pCoords.GetRect(21).h;
                    }
                    else
                    {
                        p.y = p.y - pAssetMap_BCR.pCoords.GetRect(20).h;
                    }
                }

                // The bottom reference point is found the same way from the other piece. Averaging
                // the two gives the effect's centre; for example, a top of 300 and a bottom of 500
                // give 400.
                if (isBonusTopRow)
                {
                    bottomlastp = set.GetSymbolMidPosition(iReelID, set.GetSymbolRowOnReel(iReelID, 18));
                }
                else
                {
                    bottomlastp = set.GetSymbolMidPosition(iReelID, set.GetSymbolRowOnReel(iReelID, 17));
                    // if not tall choose light band based
                    // off symbol height rather than arbitrary value
                    if (iReelID < nNumberOfNormalReels)
                    {
                        bottomlastp.y = bottomlastp.y + pAssetMap_BCR.pCoords.GetRect(21).h;
                    }
                    else
                    {
                        bottomlastp.y = bottomlastp.y + pAssetMap_BCR.pCoords.GetRect(20).h;
                    }
                }

                // if it is not a tall bonus, position should be adjusted
                // if it is a tall bonus, this should position it at the midpoint of the bonus symbol.
                p.y = (p.y + bottomlastp.y) / 2.0f;

                curtime += 400;
                SetBonusLandingMidPosition(iReelID, p);

                // The animation pair is chosen by bonus shape: slots 0 and 1 for a tall bonus in
                // the top row, slots 4 and 5 otherwise. The second animation starts 750 ms after
                // the first, and both start 400 ms after the landing time.
                int index = 0;
                if (hasTallBonusSymbol && isBonusTopRow)
                {
                    index = 0;
                }
                else
                {
                    index = 4;
                }

                if (!bInstaSpinsEnabled)
                {
                    if (iReelID == 9)
                    {
                        bLastReelHadBonusSymbol = true;
                    }
                    pAssetMap_BCR.pSample_BONUS_TRIGS[iReelID].Play();
                    pDict_BonusLandingAnimations[iReelID][index].QueueFade(curtime, 1f, 0f);
                    pDict_BonusLandingAnimations[iReelID][index].QueueStartAnimation(curtime);
                }
                index++;

                if (!bInstaSpinsEnabled)
                {
                    pDict_BonusLandingAnimations[iReelID][index].QueueFade(curtime + 750, 1f, 0f);
                    pDict_BonusLandingAnimations[iReelID][index].QueueStartAnimation(curtime + 750);
                }

                if (pDict_BattleBoardReelIdToFullReelWildOverlays.ContainsKey(iReelID))
                {
                }

                if (iReelID > 4)
                {
                    // Maps colossal reels 5–9 to indexes 0–4 in pList_TransferSprites.
                    int reelid = iReelID - nNumberOfColossalReels;
                    if (pList_TransferSprites[reelid] != null && pList_TransferSprites[reelid].Size() > 0)
                    {
                    }
                }
            }
            // When the last reel lands during free spins, the code records whether symbol 43 or 44
            // is showing and where its midpoint is.
            if (IsDoingFreeSpins && iReelID == nNumberOfTotalReels - 1)
			{
				HydraReelSet set = pListReelSets.At(iSetID);
				bPlusOneOnLastReel = false;
				bPlusFireOnLastReel = false;
				if (IsSymbolOnReel(iSetID, iReelID, 43))
				{
					bPlusOneOnLastReel = true;
					pPlusOnePoint = set.GetSymbolMidPosition(iReelID, set.GetSymbolRowOnReel(iReelID, 43));
				}
				if (IsSymbolOnReel(iSetID, iReelID, 44))
				{
					bPlusFireOnLastReel = true;
					pFirePoint = set.GetSymbolMidPosition(iReelID, set.GetSymbolRowOnReel(iReelID, 44));
				}
			}
		}

		/// <summary>
		/// Reel 9 needs at least 3 bonus symbols counted so far, and reel 7 needs at least 2. Every
		/// other reel always allows the effect; for example, with 1 bonus so far, reel 7 returns
		/// false.
		/// </summary>
		private bool CanStillWinBonus(int iReelID)
		{
			bool canwinbonus = false;
			int numBonusSoFar = GetNumberOfBonusSymbolsSoFar(iReelID);
			if (iReelID == 9)
			{
                if (numBonusSoFar >= 3)
                {
                    canwinbonus = true;
                }
            }
            else if (iReelID == 7)
            {
                if (numBonusSoFar <= 1)
                {
                    canwinbonus = false;
                }
                else
                {
                    canwinbonus = true;
                }
            }
            else
            {
				canwinbonus = true;
			}
			return canwinbonus;
		}
	}
}
