/*
 * Runs a five-reel, 30-line slot with three reel sets: 0 for the base game, 1 for free spins, and
 * 2, which is never shown and only scores tomahawk prizes. Each landing reel stops the next one
 * and may add to the bonus and wild reel counters. AddPrePayBonusRoundsToQueue turns those
 * counters into a free-spin award (3, 4 or 5 reels give 8, 12 or 16 spins) or, during free spins,
 * a retrigger. In free spins, IDs 20–31 on set 1 are copied to set 2 as 11–13, and any winning
 * line there becomes a doubled feature pay through bonus 92. Bonus rounds start in InitBonus and
 * are polled in UpdateBonus, using pSprite_DummyTimer and two substate fields as their clock. The
 * tomahawk sprite dictionaries are filled after each spin and emptied by ClearTomhawkSymbols.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LakotaHD
{
	/// <summary>
	/// Bonus IDs 91, 92, 94, 95 and 96 are queued by the Add… methods below and handled by cases in
	/// InitBonus and/or UpdateBonus. ID 93 is the free-spin task itself and has no case of its own
	/// here.
	/// </summary>
	public class LakotaHDSlotGame : HydraReelSlotGame
	{
		//-- Constants.
		private const float _FLOAT0 = 0f;
		private const float _FLOAT1 = 1f;
		/// <summary>
		/// Used for the centred sprite anchor and, multiplied by 10, as the transition-out time of
		/// 5 set by SetupNewBonus.
		/// </summary>
		private const float _FLOAT_HALF = 0.5f;
		
		private const float _SHORT_DURATION = 125;
		
		//-- Variables.
		int bonus_SymbolCount = 0;

		/// <summary>
		/// Tomahawk sprites that have already played their landing animation, keyed by reel/row.
		/// InitTomHawkBonus moves entries here from the landing dictionary, HandleShowWinningLine
		/// blinks them, and ClearTomhawkSymbols gives their compositions back to the set 1 symbols.
		/// </summary>
		private Dictionary<SlotSymbolPosition, PhantomSprite> tomHawkSpriteBySymbolPos = new Dictionary<SlotSymbolPosition, PhantomSprite>();
		/// <summary>
		/// Animated sprites built by ReelHasTomaHawkSymbol for each ID 20–31 visible after a spin,
		/// while the symbol's own animation list is cleared. Entries leave when InitTomHawkBonus
		/// plays them or ClearTomhawkSymbols empties the dictionary.
		/// </summary>
		private Dictionary<SlotSymbolPosition, PhantomSprite> tomHawkLandingSpriteBySymbolPos = new Dictionary<SlotSymbolPosition, PhantomSprite>();
		/// <summary>
		/// All 32 symbol definitions, indexed by symbol ID; every reel set is built from this same
		/// array.
		/// </summary>
		private HydraSymbol[] pSymbols_Main;
		/// <summary>
		/// Positions recorded by symbolPosTomHawkRoyals while IsTomHawkBonus copies set 1 into set
		/// 2. checkForTomHawkWinningline pays only positions found here. The list is cleared on
		/// every spin reset.
		/// </summary>
		private List<SlotSymbolPosition> wolfTomhawk_SymbolPos= new List<SlotSymbolPosition>();
		/// <summary>
		/// First animation sprites of bonus symbols 9 and 19 on the line currently shown, drawn
		/// last by RenderGameOverlay. Rebuilt for each shown line and emptied on spin reset and on
		/// both Calibrate calls.
		/// </summary>
		private List<PhantomSprite> pBonusSymbolList = new List<PhantomSprite>();
		/// <summary>
		/// One entry per set-2 winning line that earned a tomahawk prize this spin. Filled during
		/// IsTomHawkBonus, played by InitTomHawkBonus, paid in UpdateBonus, and cleared in
		/// ResetSpinBasedVariables.
		/// </summary>
		private List<TomHawkPrize> tomHawkPrizeList = new List<TomHawkPrize>();
		/// <summary>
		/// Reels holding a wild that is among the winning symbols of a paying line, filled by
		/// SetupPostSpinVariables. HandleReelLandedEvent reads it to pick the wild landing sound on
		/// reels 2 and 3. A reel can be listed more than once.
		/// </summary>
		private List<int> WildReelsList = new List<int>();
		/// <summary>
		/// Holds a set-2 winning line (its symbols replaced by set-1 images, paylineIndex set to
		/// -1) and two parallel lists. Entry i of pSymbolsList is the symbol at entry i of
		/// pSlotSymbolPositionList.
		/// </summary>
		private class TomHawkPrize
		{
			public WinningLineInfo winningLine;
			public PhantomArrayList<HydraSymbol> pSymbolsList = new PhantomArrayList<HydraSymbol>();
			public PhantomArrayList<SlotSymbolPosition> pSlotSymbolPositionList = new PhantomArrayList<SlotSymbolPosition>();
		}

		//-- Assets.
		private LakotaHDAssetMap assetMap_LakotaHD;
		
		// Material Sprites
		private PhantomSprite pSpriteReelBck;
		private PhantomSprite pSpriteFSPlateSeparators;
		private PhantomSprite pSpritePlateSeparators;
		/// <summary>
		/// Prize banner faded in when bonus 92 starts and faded out when that round ends.
		/// </summary>
		private PhantomSprite pSpriteTomHawkInfo;
		
		private PhantomSprite pSprite_FiveOfKind;
		private PhantomSprite pSprite_Texture_Bonus_Reels_In_Play;
		private PhantomSprite pSprite_INF_Text_CongratulationsGamesWon;
		private PhantomSprite pSprite_INF_Text_CongratulationsGamesWon_8;
		private PhantomSprite pSprite_INF_Text_CongratulationsGamesWon_12;
		private PhantomSprite pSprite_INF_Text_CongratulationsGamesWon_16;
		private PhantomSprite pSprite_INF_Text_SpinToStart;
		private PhantomSprite pSprite_INF_Text_FreGamesCompleted;
		
		
		// Phantom Sprites
		
		private PhantomSprite pSprite_DummyTimer = new PhantomSprite();
		/// <summary>
		/// Used only to queue the feature-trigger sound on a sprite timeline; it is updated in
		/// UpdateGame but never drawn.
		/// </summary>
		private PhantomSprite pSprite_featureTriggerController;
		
		// Phantom Locations
		private PhantomPoint mPhantomMidPoint = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);

		/// <summary>
		/// Step of the tomahawk round (bonus 92). InitTomHawkBonus sets 102. UpdateBonus moves 102
		/// to 103 after adding the prize lines, and at 103 ends the round once the dummy timer is
		/// idle.
		/// </summary>
		private int TOMHAWK_SUBSTATE;
		/// <summary>
		/// Step of the free-spin award screen (bonus 91): 2 means the award banners are up, 0 means
		/// waiting for a click, 1 means finished and paying out.
		/// </summary>
		private int iSubState;
		/// <summary>
		/// Counts reels, not symbols, that showed a bonus symbol this spin; each ReelHasBonusSymbol
		/// call adds at most 1. Reset on every spin.
		/// </summary>
		private int bonusSymbolCount = 0;
		/// <summary>
		/// Counts reels with a wild but no bonus symbol, because ReelHasWildSymbol runs only when
		/// the bonus check fails. The sum with bonusSymbolCount decides the trigger, retrigger,
		/// award banner and spin count.
		/// </summary>
		private int wildSymbolCount = 0;
		public HydraVelranexAssetMap assetMap_VelranexBase;

		
		public LakotaHDSlotGame() : base()
		{
			
		}
		
		/// <summary>
		/// The same tomahawk sample that bonus 92 plays.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return assetMap_LakotaHD.Sound_tomahawk;
		}
		
		//-- Internal Methods.
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			
			// All 30 lines are bet; InitReelSet passes m_iPaylinesBetCount to each reel set it
			// builds.
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = 30;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// Both bundle keys must be present, or the Dictionary indexer throws
			// KeyNotFoundException. The math model, sprites and symbols are all built from these
			// maps later, so this has to run before them.
			assetMap_LakotaHD = new LakotaHDAssetMap(pLoadedBundles["LakotaHD.unity3d"], stageWidth, stageHeight);
			assetMap_VelranexBase = new HydraVelranexAssetMap (pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// Reads its loader from assetMap_LakotaHD, so InitAssetBundles must already have run.
			// InitSymbolLists and InitReelSets then take pays and reel probabilities from this
			// model.
			mathModel = new LakotaHDMathModel();
			mathModel.SetMathLoader(assetMap_LakotaHD.mathLoader);
			mathModel.InitMathVars();
		}
		
		//-- Init sprites.
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			//-- Initialize all sprites using my asset map and visual config.
			 spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_LakotaHD.PLT_BG_AECompData, mPhantomMidPoint, 1f);
			 pSpriteReelBck = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_LakotaHD.PLT_Bkg_AECompData.Clone(), mPhantomMidPoint, 1f);
			 // The free-spin separators start hidden (fade 0) and the base separators shown (fade
			 // 1). CalibrateFreeSpins and CalibrateNormalSpins swap those two levels.
			 pSpriteFSPlateSeparators = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_LakotaHD.PLT_FS_Separators_AECompData, mPhantomMidPoint, 0f);
			 pSpritePlateSeparators = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_LakotaHD.PLT_BG_Separators_AECompData, mPhantomMidPoint, 1f);
			 
			 spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_LakotaHD.PLT_FS_AECompData, mPhantomMidPoint, 0f);
			pSpriteTomHawkInfo = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_LakotaHD.INF_Text_Tomahawk_Prize_AECompData, mPhantomMidPoint, 0f);
			
			
			// Every banner starts transparent and appears only through fades queued by the bonus
			// code. General banners sit at mid point 2 of the coordinate loader, the 8/12/16 spin
			// banners at mid point 4.
			pSprite_Texture_Bonus_Reels_In_Play = PhantomSpriteFactory.CreateTextureSprite(assetMap_LakotaHD.Texture_Bonus_Reels_In_Play, assetMap_LakotaHD.coordLoader.GetMidPoint(2),0f);
			pSprite_INF_Text_CongratulationsGamesWon = PhantomSpriteFactory.CreateTextureSprite(assetMap_LakotaHD.Texture_INF_Text_CongratulationsGamesWon, assetMap_LakotaHD.coordLoader.GetMidPoint(2),0f);
			pSprite_INF_Text_CongratulationsGamesWon_8 = PhantomSpriteFactory.CreateTextureSprite(assetMap_LakotaHD.Texture_INF_Text_CongratulationsGamesWon_8, assetMap_LakotaHD.coordLoader.GetMidPoint(4),0f);
			pSprite_INF_Text_CongratulationsGamesWon_12 = PhantomSpriteFactory.CreateTextureSprite(assetMap_LakotaHD.Texture_INF_Text_CongratulationsGamesWon_12, assetMap_LakotaHD.coordLoader.GetMidPoint(4),0f);
			pSprite_INF_Text_CongratulationsGamesWon_16 = PhantomSpriteFactory.CreateTextureSprite(assetMap_LakotaHD.Texture_INF_Text_CongratulationsGamesWon_16, assetMap_LakotaHD.coordLoader.GetMidPoint(4),0f);
			pSprite_INF_Text_SpinToStart = PhantomSpriteFactory.CreateTextureSprite(assetMap_LakotaHD.Texture_INF_Text_SpinToStart, assetMap_LakotaHD.coordLoader.GetMidPoint(2),0f);
			pSprite_INF_Text_FreGamesCompleted = PhantomSpriteFactory.CreateTextureSprite(assetMap_LakotaHD.Texture_INF_Text_FreGamesCompleted, assetMap_LakotaHD.coordLoader.GetMidPoint(2),0f);
			
			pSprite_FiveOfKind = new PhantomSprite();
			pSprite_featureTriggerController = new PhantomSprite();
						
		}
		
		protected override void InitSymbolLists()
		{
			//-- Get default rects.
			PhantomRect symbolRect = assetMap_LakotaHD.coordLoader.GetRect(1);
			// One definition per ID 0–31. The loop reads pAnims_MainSymbols in the same order, so
			// that asset list needs at least 32 entries.
			pSymbols_Main = new HydraSymbol[32];
			
			//-- Audit sample order in here first.
			int i = 0;
			for(i = 0; i < 32; ++i)
			{
				AnimatingTileMap symbolSprites = assetMap_LakotaHD.pAnims_MainSymbols[i];
				HydraSymbol newSymbol = new HydraSymbol(i, symbolSprites, symbolRect.w, symbolRect.h);
				//-- Init pay and wildness info.

				if(i != 0 && i != 10 )
				{
					newSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				}
				// IDs 20–31 form three groups of four (bison 20–23, eagle 24–27, wolf 28–31).
				// Member k of each group (k = 0–3) has its pay replaced by that of ID 15 + k. For
				// example, 26 is k = 2 of the eagles, so it pays as 17.
				if (newSymbol.GetIndex () == 20 || newSymbol.GetIndex () == 24 || newSymbol.GetIndex () == 28) 
				{
					newSymbol.SetSymbolPay (mathModel.GetHydraSymbolPays(15));
				}
				if (newSymbol.GetIndex () == 21 || newSymbol.GetIndex () == 25 || newSymbol.GetIndex () == 29) 
				{
					newSymbol.SetSymbolPay (mathModel.GetHydraSymbolPays(16));
				}
				if (newSymbol.GetIndex () == 22 || newSymbol.GetIndex () == 26 || newSymbol.GetIndex () == 30) 
				{
					newSymbol.SetSymbolPay (mathModel.GetHydraSymbolPays(17));
				}
				if (newSymbol.GetIndex () == 23 || newSymbol.GetIndex () == 27 || newSymbol.GetIndex () == 31) 
				{
					newSymbol.SetSymbolPay (mathModel.GetHydraSymbolPays(18));
				}

				pSymbols_Main[i] = newSymbol;
			}
			
			//-- Create the clip rect around the aecomps.
			assetMap_LakotaHD.SYM_BG_IndianCheif_AECompData.CreateRelativeClipRect(symbolRect);
						
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_IndianCheif_AECompData.Clone());
			// The tomahawk symbols 9 and 19 are drawn with a small vertical offset; the other
			// animated symbols use none.
			pSymbols_Main[9].SetAECompAsSymbolAnimationWithOffset(assetMap_LakotaHD.SYM_BG_Tomahawk_AECompData.Clone(), new PhantomPoint(0f,-0.0003f));
			// Each of IDs 20–31 receives its own Clone() of its group's composition, because
			// ReelHasTomaHawkSymbol later strips and restores these per symbol.
			pSymbols_Main[20].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Bison_AECompData.Clone());
			pSymbols_Main[21].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Bison_AECompData.Clone());
			pSymbols_Main[22].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Bison_AECompData.Clone());
			pSymbols_Main[23].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Bison_AECompData.Clone());
			pSymbols_Main[24].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Eagle_AECompData.Clone());
			pSymbols_Main[25].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Eagle_AECompData.Clone());
			pSymbols_Main[26].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Eagle_AECompData.Clone());
			pSymbols_Main[27].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Eagle_AECompData.Clone());
			pSymbols_Main[28].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Wolf_AECompData.Clone());
			pSymbols_Main[29].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Wolf_AECompData.Clone());
			pSymbols_Main[30].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Wolf_AECompData.Clone());
			pSymbols_Main[31].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_Wolf_AECompData.Clone());
		

			//-- Set the wild and scatter behaviors.
			pSymbols_Main[0].SetWildBehavior(true, true);
			pSymbols_Main[0].SetIsScatterSymbol(true);
			pSymbols_Main[0].SetSymbolPay(mathModel.GetHydraSymbolPays(9));
			
			pSymbols_Main[9].SetIsBonusSymbol(true);
			pSymbols_Main[9].SetIsScatterSymbol(true);
			
			pSymbols_Main[10].SetAECompAsSymbolAnimation(assetMap_LakotaHD.SYM_BG_IndianCheif_AECompData.Clone());
			pSymbols_Main[19].SetAECompAsSymbolAnimationWithOffset(assetMap_LakotaHD.SYM_BG_Tomahawk_AECompData.Clone(), new PhantomPoint(0f,-0.0003f));
			pSymbols_Main[10].SetWildBehavior(true, true);
			pSymbols_Main[10].SetIsScatterSymbol(true);
			pSymbols_Main[10].SetSymbolPay(mathModel.GetHydraSymbolPays(19));
			
			pSymbols_Main[19].SetIsBonusSymbol(true);
			pSymbols_Main[19].SetIsScatterSymbol(true);
			
			// Each call lets the four IDs of one pay group pay for one another. The first ID in
			// each array is a base symbol (15–18), and the other three are the 20–31 variants
			// given its pay above.
			SetAnyPaySymbols(new int[]{16, 29, 25, 21});
			SetAnyPaySymbols(new int[]{17, 30, 26, 22});
			SetAnyPaySymbols(new int[]{18, 31, 27, 23});
			SetAnyPaySymbols(new int[]{15, 28, 24, 20});
		}

		/// <summary>
		/// Adds the other three IDs of a four-entry array to each entry's any-pay list, walking
		/// forward and wrapping after index 3. For {16, 29, 25, 21}: 16 gets 29, 25, 21; 29 gets
		/// 25, 21, 16; 25 gets 21, 16, 29; 21 gets 16, 29, 25. The wrap is fixed at 3, so each
		/// array must have exactly four entries.
		/// </summary>
		private void SetAnyPaySymbols(int[] arrayId)
		{
			for(int i = 0;i < arrayId.Length; i++)
			{
				int nextIndex = i + 1 > 3 ? 0 : i + 1;
				pSymbols_Main [arrayId [i]].AddAnyPaySymbol (arrayId [nextIndex]);
				nextIndex = nextIndex + 1 > 3 ? 0 : nextIndex + 1;
				pSymbols_Main [arrayId [i]].AddAnyPaySymbol (arrayId [nextIndex]);
				nextIndex = nextIndex + 1 > 3 ? 0 : nextIndex + 1;
				pSymbols_Main [arrayId [i]].AddAnyPaySymbol (arrayId [nextIndex]);
			}
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// Only cheat 0 is filled in below, with a stop for each of reels 0–4, and it is
			// registered as the free-spin cheat.
			int[][][] wowCheat = RENNOTIA.Foundation.Slot.HydraUtil.CreateActiveReelStops(2,5);
			//-- Stops are [CHEAT #][REEL ID #][REEL INDEX #].            
			wowCheat[0][0][0] = 7;
			wowCheat[0][1][0] = 20;
			wowCheat[0][2][0] = 49;
			wowCheat[0][3][0] = 40;
			wowCheat[0][4][0] = 19;
			
			pCheatWindow.ActivateFreeSpinCheat(wowCheat);
			pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
		}
		
		/// <summary>
		/// Sets the remaining free spins to 0 while reels are spinning, and to 1 once they have
		/// stopped.
		/// </summary>
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			if (AreAnyReelsSpinning())
			{
				SetNumberOfFreeSpins(0);
			}
			else
			{
				SetNumberOfFreeSpins(1);
			}
		}
		
		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("LakotaHD");
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			
			
			//-- Setup payglass.
			PhantomRect payglassRect = assetMap_LakotaHD.coordLoader.GetRect(0);
			// Rect 0 of the coordinate loader bounds the payglass.
			m_pPaychartObject.SetPayglassDrawRect(payglassRect);
			
			//-- Init paychart sounds.
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
		}
		
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			
			
			//-- Init info for paylines renderer.
			pPaylineConfigData = new PaylineConfigData(assetMap_LakotaHD.GetTextAssetData("PaylineConfiguration_30_Lines_Lakota"));
		}
		
		protected override void InitReelSets()
		{
			//-- Init both reel sets. Alter rect generation.
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as LakotaHDMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as LakotaHDMathModel).GetReelProbsForSet(1));
			InitReelSet(2, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as LakotaHDMathModel).GetReelProbsForSet(1));			
			ToggleReelSet(0, true);
		}
		
		/// <summary>
		/// Switches activity, visibility and line broadcasting on or off together for one set.
		/// </summary>
		private void ToggleReelSet(int iSetID, bool isEnabled)
		{
			pListReelSets[iSetID].SetIsActive(isEnabled);
			pListReelSets[iSetID].SetIsVisible(isEnabled);
			pListReelSets[iSetID].SetDoBroadcastLineInfo(isEnabled);
		}
		
		/// <summary>
		/// Builds a set of five reels over the shared symbol array, wires its landing and
		/// multiplier callbacks to this class, and appends it to pListReelSets. Sets must be
		/// created in ID order, because ToggleReelSet and the tomahawk code index pListReelSets by
		/// position.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Hardocde for LakotaHD:
			float paylineThickness = 9.0f;
			
			//-- Create reel set and attach event delegates.
			HydraReelSet newSet = new HydraReelSet(true);
			// Every set, including set 2, reports landings to HandleReelLandedEvent and takes its
			// payout multiplier from GetMultiplierForPayout.
			newSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			newSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			newSet.SetReelSetID(iSetID);
			
			//-- Create the payline renderer stuff.
			newSet.AttachPaylineShapes(paylines);
			newSet.AttachPaylineColors(paylineColors);
			newSet.SetBetPerLine(betPerLine);
			newSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			
			//-- Attach payline renderer for new win lines.
			HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, null);
			paylineRenderer.SetPaylineThickness(paylineThickness);
			paylineRenderer.SetHighlighterThickness(paylineThickness);
			newSet.AttachPaylineRenderer(paylineRenderer);
			
			//-- Set this reel set to be invisible and deactive.
			newSet.SetIsActive(false);
			newSet.SetIsVisible(false);
			newSet.SetDoBroadcastLineInfo(false);
			
			//-- Make the reels.
			int i;
			for(i = 0; i < 5; ++i)
			{
				//-- Create and attach the reel.
				HydraSlotReel newReel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(i), true);
				newSet.Add(newReel);
			}
			
			//-- Initialize the reel set and add it to the list.
			newSet.Init();
			pListReelSets.Add(newSet);
		}
		
		//-- Collectables
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		public override float GetPaylineCycleInterval()
		{
			// With insta-spins each line stays up for 5; otherwise it stays for one full play of
			// the chief wild animation.
			return bInstaSpinsEnabled ? 5f : assetMap_LakotaHD.SYM_BG_IndianCheif_AECompData.GetAnimationDuration(-1, -1, -1f);
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			//-- Set info for the sets relative to their to-metropolis mappings.
			collectableInfo.SetReelSetInfo(0, 15,-1);
			collectableInfo.SetReelSetInfo(1, 15,93);
			collectableInfo.SetReelSetInfo(2, 15,93);
			
			// Covers all twelve variant IDs 20–31, the same range that IsSymbolBlinks and the
			// tomahawk code single out.
			for(int i = 20; i <= 31; i++)
			{
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(1, i);
			}
			
		}
		
		public override int GetMultiplierForPayout()
		{
			// Doubles payouts on every reel set during free spins; base-game payouts are
			// multiplied by 1.
			return IsDoingFreeSpins ? 2 : 1;
		}
		
		//-- Helpers.
		private PhantomRect GetRectForReel(int iReelID)
		{
			// Reel i maps to coordinate rect 6 + i (reel 0 → 6, reel 4 → 10). An ID outside 0–4
			// matches no case and gets a default-constructed rect.
			PhantomRect result = new PhantomRect();
			switch(iReelID)
			{
			case 0:
				result =  assetMap_LakotaHD.coordLoader.GetRect(6);
				break;
			case 1:
				result =  assetMap_LakotaHD.coordLoader.GetRect(7);
				break;
			case 2:
				result =  assetMap_LakotaHD.coordLoader.GetRect(8);
				break;
			case 3:
				result =  assetMap_LakotaHD.coordLoader.GetRect(9);
				break;
			case 4:
				result =  assetMap_LakotaHD.coordLoader.GetRect(10);
				break;
			} 
			return result;
		}
		
		
		//-- Initialize Celebrations.
		//----------------------------
		public override void InitCelebrations()
		{
			
			LakotaHDCelebrations newCelebrations = new LakotaHDCelebrations(ShowAsCash);
			
			// Both arrays hold sixteen entries, rise steadily, and are handed over together below.
			int[] priceTable = new int[]
			{
				0,9,17,25,41,65,97,129,161,201,241,281,520,800,1250,1500
			};
			float[] countupDurations = new float[]
			{
				1050,
				1885,
				2345,
				3355,
				4320,
				6290,
				6810,
				7123,
				8350,
				9800,
				12920,
				14800,
				18260,
				19800,
				29800,
				44800,
			};
			
			newCelebrations.SetPlayTrailingAudioForBangups(true);
			newCelebrations.SetWinAmountsAndCountupDurations(priceTable, countupDurations);
			// Tier 0's bound of 1e-20 lets any positive amount qualify. Tiers 1 and 2 start at 25
			// and 50, and tier 3 only at 3.402823e+31.
			newCelebrations.SetThreshold(0, 1e-20f);
			newCelebrations.SetThreshold(1, 25);
			newCelebrations.SetThreshold(2, 50);
			newCelebrations.SetThreshold(3, 3.402823e+31f);
			
			
			// Particle systems 1–3 use the same keys as the loop settings below. Each loops after
			// a 2500 delay with its own coin sound, and systems 2 and 3 share both their particle
			// system and their sound.
			newCelebrations.AddMainParticleSystem(assetMap_VelranexBase.pParticle_Coins, 1);
			newCelebrations.AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 2);
			newCelebrations.AddMainParticleSystem(assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 3);
			
			//--Init Free Spin Samples.
			newCelebrations.InitFreeSpinSamples(assetMap_LakotaHD.Sound_tomahawkfeature, null, null);
			
			//-- Init Loop sound settings.
			newCelebrations.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500f, assetMap_LakotaHD.Sound_Coins);
			newCelebrations.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500f, assetMap_LakotaHD.Sound_CoinsAndGems);
			newCelebrations.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500f, assetMap_LakotaHD.Sound_CoinsAndGems);
			
			//-- Init base samples.
			newCelebrations.InitBaseSamples(assetMap_LakotaHD.pBangups, null);
			newCelebrations.SetBangupFadeOutDuration(500f);
			
			// Later calls such as StartFreeSpinMusic and FadeOutFreeSpinMusic go to this instance.
			pSlotCelebrationManager = newCelebrations;
		}
		
		
		/// <summary>
		/// The three pay-chart navigation handlers only play the button click and do not call base.
		/// </summary>
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		/// <summary>
		/// Runs once per landed reel. It stops the next reel 250 later, so reels stop in order from
		/// 0 to 4, then picks a landing sound. The bonus and wild checks also increment the spin's
		/// reel counters, so the counts hold only if each reel lands exactly once per spin.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			HydraReelSet set = GetReelSet(reelSetID);
			if (reelID < set.GetNumberOfReels() - 1)
			{
				set.StopReel(reelID + 1, 250f);
			}
			
			// The counters already include this reel when the thresholds are tested. Example: a
			// bonus on reel 3 with no earlier bonus or wild gives 1 + 0 < 2. Even reel 4 could
			// then only bring the total to 2, so the plain stop sound plays.
			if(ReelHasBonusSymbol(reelID))
			{
				if(reelID >3 && bonusSymbolCount +wildSymbolCount <3)
				{
					assetMap_LakotaHD.Sound_reel_stop.Play();
				}	
				else if(reelID >2 && bonusSymbolCount + wildSymbolCount<2)
				{
					assetMap_LakotaHD.Sound_reel_stop.Play();
				}
				else
				{
					// Otherwise the rising stop sound follows the bonus count alone, without
					// wilds: 1 gives stop_1, 2 gives stop_2, and 3 to 5 give stop_3.
					switch(bonusSymbolCount)
					{
					case 1:
						assetMap_LakotaHD.Sound_reel_stop_1.Play();
						break;
					case 2:
						assetMap_LakotaHD.Sound_reel_stop_2.Play();
						break;
					case 3:
						assetMap_LakotaHD.Sound_reel_stop_3.Play();
						break;
					case 4:
						assetMap_LakotaHD.Sound_reel_stop_3.Play();
						break;
					case 5:
						assetMap_LakotaHD.Sound_reel_stop_3.Play();
						break;
					}
				}
			}
			else if(ReelHasWildSymbol(reelID))
			{
				// For wild landings, reel 1 always plays stop_1. Reels 2 and 3 play a rising sound
				// only if that reel is in WildReelsList. Reels 0 and 4 get the plain sound.
				if(reelID == 1)
				{
					assetMap_LakotaHD.Sound_reel_stop_1.Play();
				}
				else if(reelID >1 && reelID <4 && GetWildPossiblityInPaylineByReel( reelID))
				{
					switch(reelID)
					{
					case 2:
						assetMap_LakotaHD.Sound_reel_stop_2.Play();
						break;
					case 3:
						assetMap_LakotaHD.Sound_reel_stop_3.Play();
						break;
					}
				}
				else
				{
					assetMap_LakotaHD.Sound_reel_stop.Play();
				}
				
			}
			else
			{
				assetMap_LakotaHD.Sound_reel_stop.Play();
			}
		}
		
		
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
		}
		
		/// <summary>
		/// After base shows the line, this rebuilds pBonusSymbolList and, unless insta-spins are
		/// on, blinks the line's symbols. On a line marked by checkForTomHawkWinningline
		/// (paylineIndex -1), a position that holds a settled tomahawk sprite blinks that sprite
		/// instead of the symbol. On any other line, each blinking symbol first calls
		/// SetAllSymbolsAfterTamHawkBonus.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			float ft = PhantomUtil.PhantomGetTimeMS();
			SlotEventShowWinningLine showWinLineEvent = (e as SlotEventShowWinningLine);
			WinningLineInfo wli = showWinLineEvent.winningLines.At(showWinLineEvent.currentShowingIndex);
			List<SlotSymbolPosition> symbols = wli.GetSlotSymbolPositionsForWinningSymbols();
			// Cleared before the insta-spin return, so no bonus overlay from an earlier line stays
			// drawn.
			pBonusSymbolList.Clear();
			if(bInstaSpinsEnabled)
				return;
			// symbols[j] and GetSymbolsInPayline().At(j) share the index j, so both lists must
			// list the first winningSymbolCount symbols in the same order.
			for(int j = 0; j < wli.winningSymbolCount; j++)
			{
				bool isPaylinePayout = wli.paylineIndex == -1 ? true : false;
				HydraSymbol pSymbol = wli.GetSymbolsInPayline().At(j);
				if(IsSymbolBlinks(pSymbol))
				{
					PhantomSprite toBlink= pSymbol.pSprite_Controller;
					if(isPaylinePayout && tomHawkSpriteBySymbolPos.ContainsKey(symbols[j]))
					{
						toBlink = tomHawkSpriteBySymbolPos[symbols[j]];
					}
					else if(!isPaylinePayout)
					{
						SetAllSymbolsAfterTamHawkBonus();
					}
					if(!pSymbol.IsScatterSymbol() || !pSymbol.IsBonusSymbol())
					{
						BlinkSymbol(toBlink,ft);
					}
				}
				else if(pSymbol.GetIndex() == 9 || pSymbol.GetIndex() == 19)
				{
					pBonusSymbolList.Add(GetAppropriateReelSet().GetHydraSymbolImage(pSymbol.SymbolPosition.reel,pSymbol.SymbolPosition.row).GetAECompSymbolAnimations().At(0));
				}
			}
		}
		
		/// <summary>
		/// True for IDs 1–8, 11–18 and 20–31, so within 0–31 it excludes only the wild scatters 0
		/// and 10 and the bonus symbols 9 and 19.
		/// </summary>
		private bool IsSymbolBlinks(HydraSymbol symbol)
		{
			return (symbol.GetIndex() == 5 || 
			        symbol.GetIndex() == 6 || 
			        symbol.GetIndex() == 7 || 
			        symbol.GetIndex() == 8 || 
			        symbol.GetIndex() == 15 || 
			        symbol.GetIndex() == 16 || 
			        symbol.GetIndex() == 17 || 
			        symbol.GetIndex() == 18 || 
			        symbol.GetIndex() == 1 || 
			        symbol.GetIndex() == 2 || 
			        symbol.GetIndex() == 3  || 
			        symbol.GetIndex() == 11 || 
			        symbol.GetIndex() == 12 || 
			        symbol.GetIndex() == 13 || 
			        (symbol.GetIndex() >= 20 && symbol.GetIndex() <= 31) || 
			        symbol.GetIndex() == 4 || 
			        symbol.GetIndex() == 14) ? true : false;
		}
		
		/// <summary>
		/// True when SetupPostSpinVariables recorded reelID as holding a paying wild this spin.
		/// </summary>
		private bool GetWildPossiblityInPaylineByReel( int reelID)
		{
			if(WildReelsList.Contains(reelID))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Clears the sprite's queue and schedules four fades 300 apart, from ftime + 300 to ftime
		/// + 1200. They alternate out and in, so the sprite ends visible. Example: ftime 1000 gives
		/// fades at 1300, 1600, 1900 and 2200.
		/// </summary>
		private void BlinkSymbol(PhantomSprite sprite, float ftime)
		{
			sprite.ClearActionsQueue();
			ftime += 300;
			sprite.QueueFade(ftime, 1, 0,0);
			ftime += 300;
			sprite.QueueFade(ftime, 0,1,0);
			ftime += 300;
			sprite.QueueFade(ftime, 1, 0,0);
			ftime += 300;
			sprite.QueueFade(ftime, 0,1,0);
		}
		
		/// <summary>
		/// Scans rows 1–3 of the reel on the active set and stops at the first bonus symbol. A reel
		/// therefore adds at most 1 to bonusSymbolCount, however many bonus symbols it shows.
		/// </summary>
		private bool ReelHasBonusSymbol(int iReelID)
		{
			int j;
			bool bHasRandomReward = false;
			
			{
				int k = 3;
				j = 1;
				for( ; !bHasRandomReward && j <= k; ++j)
				{
					if(GetAppropriateReelSet().GetHydraSymbolImage(iReelID, j).IsBonusSymbol())
					{
						bonusSymbolCount++;
						bHasRandomReward = true;
					}
				}
			}

			return bHasRandomReward;
		}
		
		/// <summary>
		/// Same scan for wild symbols (0 and 10 are the only IDs given wild behaviour in
		/// InitSymbolLists). Each reel adds at most 1 to wildSymbolCount.
		/// </summary>
		private bool ReelHasWildSymbol(int iReelID)
		{
			int j;
			bool status = false;
			for(j = 1; !status && j <= 3; ++j)
			{
				if(GetAppropriateReelSet().GetHydraSymbolImage(iReelID, j).SymbolIsWild())
				{
					wildSymbolCount++;
					status = true;
				}
				
			}
			
			return status;
		}
		
		/// <summary>
		/// For each ID 20–31 on rows 1–3 of the active set, it builds a separate animated sprite
		/// from the symbol's first animation, placed at the symbol's mid position. It then strips
		/// the symbol's animation list, marks the symbol dirty, and stores the sprite under its
		/// position. Dictionary.Add throws on a position already present, so the landing dictionary
		/// must be emptied before this runs again.
		/// </summary>
		private void ReelHasTomaHawkSymbol()
		{
			for(int j = 0; j < 5; j++)
			{
				for(int k = 1; k <= 3; k++)
				{
					HydraSymbol hydraSymbol =  GetAppropriateReelSet().GetHydraSymbolImage(j, k);
					if(hydraSymbol.GetIndex() >= 20 && hydraSymbol.GetIndex() <=31)//only non wild symbols
					{
						PhantomSprite symbol = PhantomSpriteFactory.CreateAnimatingAECompSprite(hydraSymbol.GetAECompSymbolAnimations().At(0).GetAnimatingAEComp().Clone(), hydraSymbol.GetMidPosition(), 1f);
						hydraSymbol.ClearListOfAECompsAsSymbolsAnimations();
						hydraSymbol.SetSymbolAsDirty();
						tomHawkLandingSpriteBySymbolPos.Add(new SlotSymbolPosition(j,k),symbol);
					}
				}
			} 
		}
		
		
		/// <summary>
		/// Timer callback from InitBonusTriggered, fired 250 after the trigger sound has played.
		/// </summary>
		private void StartFreeSpinMusic()
		{
			pSlotCelebrationManager.StartFreeSpinMusic();
		}
		
		/// <summary>
		/// For bonus 91 the trigger sound plays at once and free-spin music starts 250 after the
		/// sample ends. With insta-spins on, no music timer is started.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();			
			int currentBonusId = GetCurrentBonusID();
			if( currentBonusId == 91)
			{
				
				float ft = PhantomUtil.PhantomGetTimeMS();
				float time = assetMap_LakotaHD.Sound_feature_trigger.GetSampleLength() + 250;
				pSprite_featureTriggerController.QueuePlaySound(ft, assetMap_LakotaHD.Sound_feature_trigger);
				if(!bInstaSpinsEnabled)
					HydraTime.StartTimer(time,false, -1,StartFreeSpinMusic);
			}
		}
		
		/// <summary>
		/// Runs once as each bonus starts: 91 shows the award screen, 95 the completion screen, 92
		/// the tomahawk round and 94 the retrigger. Other IDs do nothing here.
		/// </summary>
		public override void InitBonus() 
		{
			base.InitBonus();
			int iBonusID = GetCurrentBonusID();
			switch (iBonusID)
			{
			case 91:
				InitFSClickToContinue();
				break;
			case 95:
				InitFSTransOut();
				break;
				
			case 92:
				float ft = PhantomUtil.PhantomGetTimeMS();
				
				
				// Tomahawk round: the banner and sound start now and free-spin music fades out.
				// changeFSMusic runs when the sample ends, and InitTomHawkBonus runs 250 after
				// that.
				pSpriteTomHawkInfo.QueueFade(ft, 0,1,0);
				pSpriteTomHawkInfo.QueueStartAnimation(ft);
				assetMap_LakotaHD.Sound_tomahawk.Play();
				
				pSlotCelebrationManager.FadeOutFreeSpinMusic(250, 0);
				
				
				HydraTime.StartTimer(assetMap_LakotaHD.Sound_tomahawk.GetSampleLength(), false, -1,changeFSMusic);
				
				float waitTime = assetMap_LakotaHD.Sound_tomahawk.GetSampleLength() + 250;
				if(!bInstaSpinsEnabled)
				{
					HydraTime.StartTimer(waitTime, false, -1,InitTomHawkBonus);
					pSprite_DummyTimer.QueueDummyAction(ft, waitTime+3000);
				} 
				else 
				{
					// With insta-spins the prize animations are queued at once and no extra wait
					// is added.
					InitTomHawkBonus();
				}
				break;
				
			case 94:
				ft = PhantomUtil.PhantomGetTimeMS();
				// Retrigger: the trigger sound plays, and the wait is the sample length minus
				// 1200, so the spins are added before the sound finishes.
				AdvanceWinningLines();
				pSprite_featureTriggerController.QueuePlaySound(ft, assetMap_LakotaHD.Sound_feature_trigger);
				pSprite_DummyTimer.QueueDummyAction(ft, assetMap_LakotaHD.Sound_feature_trigger.GetSampleLength() - 1200);
				break;
				
				
			}
		}
		
		private void changeFSMusic()
		{
			pSlotCelebrationManager.FadeOutFreeSpinMusic(250,100);
		}
		
		/// <summary>
		/// Polled every frame while a bonus is active; each case calls CheckPayoutStatus once its
		/// own wait or step is done.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			int iBonusID = GetCurrentBonusID();
			switch (iBonusID)
			{
			case 91:
				AdvanceWinningLines();
				UpdateFSClickToContinue ();
				break;
			case 92:
				// Once the animation wait is over, each prize line is doubled, labelled as a
				// feature pay, turned into a normal payline and added to set 1's winning lines.
				// Example: a line whose creditsWon was 150 is added with 300.
				if( TOMHAWK_SUBSTATE == 102 &&  pSprite_DummyTimer.ActionsComplete())
				{
					
					float ft = PhantomUtil.PhantomGetTimeMS();
					float timeToWait = 250;
					for (int i = 0; i < tomHawkPrizeList.Count; i++)
					{
						TomHawkPrize prize = tomHawkPrizeList[i];
						prize.winningLine.creditsWon *= 2;
						prize.winningLine.text = GetFeaturePaidText(prize.winningLine.creditsWon);
						prize.winningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
						pListReelSets[1].AddWinningLine(prize.winningLine);
						if(!bInstaSpinsEnabled)
							pSprite_DummyTimer.QueueDummyAction(ft, timeToWait);
					}
					// Set even when tomHawkPrizeList is empty. With no waits queued, the 103
					// branch below can then finish the round in the same frame.
					TOMHAWK_SUBSTATE = 103;
					
				}
				if (TOMHAWK_SUBSTATE == 103 &&  pSprite_DummyTimer.ActionsComplete())
				{
					
					float ft = PhantomUtil.PhantomGetTimeMS();
					pSpriteTomHawkInfo.QueueFade(ft, 1,0,0);
					CheckPayoutStatus();
				}
				break;
			case 95:
				// Completion screen: once its fades have played, the tomahawk sprites are given
				// back to the set 1 symbols before payout.
				if(pSprite_DummyTimer.ActionsComplete())
				{
					ClearTomhawkSymbols();
					CheckPayoutStatus();
				}
				break;
			case 96:
				// Bonus 96 has no InitBonus step and finishes at once.
				CheckPayoutStatus();
				break;
			case 94:
				// Adds the spins awarded for this spin's reel counts once the trigger sound's wait
				// is over.
				if(pSprite_DummyTimer.ActionsComplete())
				{
					AdvanceWinningLines();
					AdjustNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded(), true);
					CheckPayoutStatus();
				}
				
				break;
			}

		}
		/// <summary>
		/// Credit mode formats through PhantomSlotUtil at penny denomination. Cash mode formats the
		/// value as pennies and passes whether bet per line is at least 100.
		/// </summary>
		private string GetFeaturePaidText(long credits)
		{
			if(!ShowAsCash)
			{
				return "Feature Pays: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !CONFIG_usingCredits, m_iBetPerLine);
			}
			else
			{
				return "Feature Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(credits,true, m_iBetPerLine>=100, false, 1, true);
 			}
		}
		
		/// <summary>
		/// Removes each given line from set 1's current winning lines if it is there; lines not
		/// found are ignored.
		/// </summary>
		private void ClearTomaHawkWinningLines(List<WinningLineInfo> tomaHawkWinningLine)
		{
			PhantomArrayList<WinningLineInfo> winningLines =  pListReelSets[1].GetCurrentWinningLines();

			for (int i = 0; i < tomaHawkWinningLine.Count; i++)
			{
				if(winningLines.Contains(tomaHawkWinningLine[i]))
				{
					pListReelSets[1].GetCurrentWinningLines().Remove(tomaHawkWinningLine[i]);
					
				}
			}
		}
		
		/// <summary>
		/// Fades out the bonus-reels banner and shows the completed text for 1200 before fading it.
		/// UpdateBonus case 95 waits on the 50 dummy action queued at that later time.
		/// </summary>
		private void InitFSTransOut()
		{
			float ft = PhantomUtil.PhantomGetTimeMS();
			pSprite_Texture_Bonus_Reels_In_Play.QueueFade(ft, 1,0,50);
			pSprite_INF_Text_FreGamesCompleted.QueueFade(ft, 0,1,50);
			ft +=1200;
			pSprite_INF_Text_FreGamesCompleted.QueueFade(ft, 1,0,50);
			
			pSprite_DummyTimer.QueueDummyAction(ft, 50);
		}
		
		/// <summary>
		/// Stops every settled tomahawk sprite and fades the set 1 symbol under it back in over 1,
		/// so ordinary lines show the real symbols again.
		/// </summary>
		private void SetAllSymbolsAfterTamHawkBonus()
		{			
			float ft = PhantomUtil.PhantomGetTimeMS();
			List<SlotSymbolPosition> symbols = new List<SlotSymbolPosition>(tomHawkSpriteBySymbolPos.Keys);
			for(int i = 0; i < symbols.Count; i++)
			{
				tomHawkSpriteBySymbolPos[symbols[i]].QueueStopAnimation(ft);
				
				
				HydraSymbol symImage  =  pListReelSets[1].GetHydraSymbolImage(symbols[i].reel, symbols[i].row);
				symImage.pSprite_Controller.QueueFade(ft, 0, 1, 1);
				
			}
		}
		
		/// <summary>
		/// Plays the prize animations one after another on set 1. Each position not yet animated
		/// takes its landing sprite, becomes visible, starts, and plays its creature sound 55% of
		/// the way through, while the reel symbol under it fades out over 200. ft then advances by
		/// the animation length. Example: two positions with 2000-long animations start at t and t
		/// + 2000, with sounds at t + 1100 and t + 3100. A position shared by two prizes animates
		/// only once.
		/// </summary>
		private void InitTomHawkBonus()
		{
			float ft = PhantomUtil.PhantomGetTimeMS();
			for(int j = 0; j < tomHawkPrizeList.Count; j++)
			{
				TomHawkPrize tempPrize = tomHawkPrizeList[j];
				PhantomArrayList<HydraSymbol> symbolList = tempPrize.pSymbolsList;
				PhantomArrayList<SlotSymbolPosition> symbolPositionList = tempPrize.pSlotSymbolPositionList;
				for(int i = 0;  i < symbolList.Size() ;i++)
				{
					HydraSymbol symImage  =  pListReelSets[1].GetHydraSymbolImage(symbolPositionList.At(i).reel, symbolPositionList.At(i).row);
					
					if(!tomHawkSpriteBySymbolPos.ContainsKey(symbolPositionList.At(i)))
					{
						// The position needs a landing sprite from ReelHasTomaHawkSymbol, which
						// makes one for each visible ID 20–31; otherwise the indexer throws
						// KeyNotFoundException.
						PhantomSprite symbol = tomHawkLandingSpriteBySymbolPos[symbolPositionList.At(i)];
						symbol.SetFadeLevel(1f);
						symbol.QueueStartAnimation(ft);
						
						// GetSoundByHydraSymbol returns null for IDs outside 20–31.
						PhantomSample sound = GetSoundByHydraSymbol(symbolList.At(i));
						symbol.QueuePlaySound(ft + (symbol.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1)*0.55f), sound);
						
						symImage.pSprite_Controller.QueueFade(ft, 1, 0, 200f);
						
						
						ft += symbol.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1);
						
						tomHawkSpriteBySymbolPos.Add(symbolPositionList.At(i),symbol);
						tomHawkLandingSpriteBySymbolPos.Remove(symbolPositionList.At(i));
					}
					
				}
				
			}
			
			// Hands control to UpdateBonus case 92. The 1000 dummy action after the last animation
			// is the wait it polls.
			TOMHAWK_SUBSTATE = 102;
			
			if(!bInstaSpinsEnabled)
				pSprite_DummyTimer.QueueDummyAction(ft, 1000);
		}
		
		/// <summary>
		/// After base setup, scans the active set's dummy paylines for lines with a paying wild and
		/// records the reel of each wild among their winning symbols.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			
			PhantomArrayList<WinningLineInfo> dummyLineInfo = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			for(int i = 0; i < dummyLineInfo.Size(); i++)
			{
				WinningLineInfo line = dummyLineInfo.At(i);
				if(line.ContainsAPayingWildSymbol())
				{

					List<SlotSymbolPosition> symbolPoses = line.GetSlotSymbolPositionsForWinningSymbols();
					for(int j = 0; j < line.winningSymbolCount; j++)
					{
						if(GetAppropriateReelSet().GetHydraSymbolImage(symbolPoses[j].reel,symbolPoses[j].row).SymbolIsWild())
						{
							WildReelsList.Add(symbolPoses[j].reel);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Spin reset. In free spins the tomahawk sprites are given back to their symbols and the
		/// music is faded. Both reel counters return to 0, and the per-spin lists are emptied.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			tomHawkPrizeList.Clear();
			if(IsDoingFreeSpins)
			{
				ClearTomhawkSymbols();
			}
			bonusSymbolCount = 0;
			wildSymbolCount = 0;
			
			if(IsDoingFreeSpins)
			{
				pSlotCelebrationManager.FadeOutFreeSpinMusic(50,100);
			}
			
			wolfTomhawk_SymbolPos.Clear();
			WildReelsList.Clear();
			pBonusSymbolList.Clear();
		}
		
		/// <summary>
		/// Gives the composition of each settled sprite and each unplayed landing sprite back, as a
		/// Clone, to the set 1 symbol at its position, then empties both dictionaries. The target
		/// is always set 1, even when called from CalibrateNormalSpins.
		/// </summary>
		private void ClearTomhawkSymbols()
		{
			List<SlotSymbolPosition> tomHawkSpriteKeys = new List<SlotSymbolPosition>(tomHawkSpriteBySymbolPos.Keys);
			List<SlotSymbolPosition> tomHawkLandingSpriteKeys = new List<SlotSymbolPosition>(tomHawkLandingSpriteBySymbolPos.Keys);
			
			for(int i = 0; i < tomHawkSpriteKeys.Count; i++)
			{
				pListReelSets[1].GetHydraSymbolImage(tomHawkSpriteKeys[i].reel, tomHawkSpriteKeys[i].row).SetAECompAsSymbolAnimation(tomHawkSpriteBySymbolPos[tomHawkSpriteKeys[i]].GetAEComp().Clone());
			}
			
			for(int i = 0; i < tomHawkLandingSpriteKeys.Count; i++)
			{
				pListReelSets[1].GetHydraSymbolImage(tomHawkLandingSpriteKeys[i].reel, tomHawkLandingSpriteKeys[i].row).SetAECompAsSymbolAnimation(tomHawkLandingSpriteBySymbolPos[tomHawkLandingSpriteKeys[i]].GetAEComp().Clone());
			}
			
			tomHawkSpriteBySymbolPos.Clear();
			tomHawkLandingSpriteBySymbolPos.Clear();
		}
		
		/// <summary>
		/// Maps each group of four to its creature sample (20–23 buffalo, 24–27 eagle, 28–31 wolf);
		/// any other ID gives null.
		/// </summary>
		private PhantomSample GetSoundByHydraSymbol(HydraSymbol pSymbol)
		{
			int id =  pSymbol.GetIndex();
			if(id == 20 || id == 21 || id == 22 || id == 23)
			{
				return assetMap_LakotaHD.Sound_buffalo;
			}
			else if(id == 28 || id == 29 || id == 30 || id == 31)
			{
				return assetMap_LakotaHD.Sound_wolf;
			}
			else if(id == 24 || id == 25 || id == 26 || id == 27)
			{
				return assetMap_LakotaHD.Sound_eagle;
			}
			return null;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 250f;
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return bInstaSpinsEnabled? 10f : 250f;
		}
		
		/// <summary>
		/// Back to the base game: set 0 becomes active and visible, set 1 ends its line cycle and
		/// hides, and the separators swap back. Tomahawk sprites are restored, the bonus banner
		/// hides, free-spin music stops and bonusSymbolCount resets.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			GetReelSet(0).SetIsActive(true);
			GetReelSet(1).EndPaylineCycle(true);
			GetReelSet(1).SetIsActive(false);
			
			GetReelSet(0).SetIsVisible(true);
			GetReelSet(1).SetIsVisible(false);
			SetFadeLevelFrame(pSpriteFSPlateSeparators,0f);
			SetFadeLevelFrame(pSpritePlateSeparators,1f);
			
			GetReelSet(0).SetDoBroadcastLineInfo(true);
			ClearTomhawkSymbols();
			pSprite_Texture_Bonus_Reels_In_Play.SetFadeLevel(0);
			
			bonusSymbolCount = 0;
			
			pSlotCelebrationManager.StopFreeSpinMusic(250);
			pBonusSymbolList.Clear();
		}
		
		/// <summary>
		/// Into free spins: set 0 is hidden, set 1 gets randomised reels and is shown, its
		/// separators and bonus banner appear, and input is re-enabled.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SetFreeSpinWinOffset();
			modifyActiveStatusReelSet(0,false);
			GetReelSet(1).RandomizeReels();
			modifyActiveStatusReelSet(1,true);
			SetFadeLevelFrame(pSpriteFSPlateSeparators,1f);
			SetFadeLevelFrame(pSpritePlateSeparators,0f);
			GetReelSet(1).SetDoBroadcastLineInfo(true);
			SlotEventDispatcher.Broadcast (new SlotEventEnableInput ());
			
			pSprite_Texture_Bonus_Reels_In_Play.SetFadeLevel(1);
			pBonusSymbolList.Clear();
		}
		public void modifyActiveStatusReelSet(int set, bool status)
		{
			GetReelSet(set).SetIsActive(status);
			GetReelSet(set).SetIsVisible(status);
		}
		public void SetFadeLevelFrame(PhantomSprite frame, float value)
		{
			frame.SetFadeLevel(value);
		}

		/// <summary>
		/// Runs before payouts. ReelHasTomaHawkSymbol always runs first to build this spin's
		/// landing sprites. In the base game, three or more counted reels queue 91, 93 and 96. In
		/// free spins, three or more queue the retrigger 94, and IsTomHawkBonus, which also fills
		/// tomHawkPrizeList, decides whether 92 follows.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			ReelHasTomaHawkSymbol();
			if(!IsDoingFreeSpins)
			{
				AddBonus_TransIn (theQueue);
			}
			
			if(IsDoingFreeSpins)	
			{
				if ((bonusSymbolCount+wildSymbolCount) > 2)
				{
					AddRetriggerBonusToQueue(theQueue);
				}
				AddTomHawkBonus(theQueue);
			}
		}

		/// <summary>
		/// The tally screen 95 is queued only after the last free spin, and only when that spin did
		/// not also retrigger (count of 2 or less).
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			if ((IsDoingFreeSpins  && !FreeSpinsRemain () && (bonusSymbolCount+wildSymbolCount) <= 2))
			{
				AddBonus_TallyScreen (theQueue);
			}
		}
		

		
		/// <summary>
		/// Retrigger task 94 shows line info and triggered text, carries the awarded spin count,
		/// and does not use the payout task queue.
		/// </summary>
		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			
			BonusInformation theFSRetrigger = new BonusInformation();
			theFSRetrigger.bHideHUDItems = false;
			theFSRetrigger.bNeedsToShowPaylineInfo = true;
			theFSRetrigger.bNeedToShowTriggeredText = true;
			theFSRetrigger.eTaskType = BonusRoundTasks.BONUS;
			theFSRetrigger.iUniqueID = 94;
			theFSRetrigger.fTimeToShowTriggered = GetTriggeredTime(94);
			theFSRetrigger.fTimeToTransitionOutOf = 0;
			theFSRetrigger.m_bUsePayoutTaskQueue = false;
			theFSRetrigger.iFreeSpinCount += GetNumberOfFreeSpinsAwarded();
			
			AddBonusToQueue(theFSRetrigger, theQueue);
		}
		
		/// <summary>
		/// Queued only when IsTomHawkBonus finds at least one prize line; it shows line info but no
		/// triggered text.
		/// </summary>
		private void AddTomHawkBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			if(IsTomHawkBonus())
			{
				BonusInformation theTomHawkBonus = new BonusInformation();
				theTomHawkBonus.bHideHUDItems = false;
				theTomHawkBonus.bNeedsToShowPaylineInfo = true;
				theTomHawkBonus.bNeedToShowTriggeredText = false;
				theTomHawkBonus.eTaskType = BonusRoundTasks.BONUS;
				theTomHawkBonus.iUniqueID = 92;
				theTomHawkBonus.fTimeToShowTriggered = GetTriggeredTime(92);
				theTomHawkBonus.fTimeToTransitionOutOf = 0;
				theTomHawkBonus.line.winningLineType = WinningLineTypes.BONUS;
				AddBonusToQueue(theTomHawkBonus, theQueue);
			}
		}
		
		private void AddBonus_TallyScreen (PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusHelper (theQueue, 95);
		}
		
		/// <summary>
		/// Scores tomahawk prizes on set 2. It copies every visible symbol of set 1 into set 2,
		/// then rewrites IDs 20–23 as 11, 24–27 as 12 and 28–31 as 13. It pays set 2's lines,
		/// checks each winning line, and finally clears set 2's lines.
		/// </summary>
		private bool IsTomHawkBonus()
		{
			bool status = false;
			
			HydraReelSet reelSet = GetReelSet(1);
			
			for(int i = 0; i < 5; ++i)
			{
				HydraSlotReel reel = reelSet.GetReel(i);
				for(int j = 1; j <= 3; j++)
				{
					pListReelSets[2].GetReel(i).SetSymbolType(j, reel.GetReelSymbol(j).GetIndex());
					
					symbolPosTomHawkRoyals(i,j);
				}
			}
			
			pListReelSets[2].DoPaylinePayouts();
			PhantomArrayList<WinningLineInfo> tomHawkWinningLines = pListReelSets[2].GetCurrentWinningLines();
			
			for(int j = 0; j < tomHawkWinningLines.Size(); j++)
			{
				// Called before the status test, so lines after the first prize still get
				// recorded.
				bool tempStatus = checkForTomHawkWinningline(tomHawkWinningLines.At(j));
				if(!status)
				{
					status = tempStatus;
				}
			}

			pListReelSets[2].ClearWinningLines();
			return status;
		}

		/// <summary>
		/// Writes ID 11, 12 or 13 to set 2 for a 20–31 symbol at this spot on set 1 and leaves
		/// other IDs as copied. The position is recorded whatever the symbol.
		/// </summary>
		private void symbolPosTomHawkRoyals(int reel,int row)
		{
			int index = pListReelSets[1].GetReel(reel).GetReelSymbol(row).GetIndex();
			if(index == 20 || index == 21 || index == 22 || index == 23)
			{
				GetReelSet(2).SetSymbolType(reel,row,11);
			}
			else if(index == 28 || index== 29 || index == 30 || index == 31)
			{
				GetReelSet(2).SetSymbolType(reel,row,13);
			}
			else if(index == 24 || index == 25 || index == 26 || index == 27)
			{
				GetReelSet(2).SetSymbolType(reel,row,12);
			}
			wolfTomhawk_SymbolPos.Add(new SlotSymbolPosition(reel,row));
		}
		
		/// <summary>
		/// Replaces the line's set-2 symbols with set-1 images at the same positions. The line
		/// qualifies if any winning symbol on set 1 is in 20–31. Then every winning position whose
		/// symbol still has an animation and is neither wild nor bonus joins a new TomHawkPrize,
		/// and the line's paylineIndex becomes -1. Example: set 2 wins with 11, 0, 11 on reels 0–2
		/// where set 1 shows 21, 0, 23. That gives a prize at reels 0 and 2 if their symbols still
		/// animate; the wild at reel 1 is skipped.
		/// </summary>
		private bool checkForTomHawkWinningline(WinningLineInfo winningLine)
		{
			bool status = false;
			
			int winningSymbolCount = winningLine.winningSymbolCount;
			PhantomArrayList<HydraSymbol> winningSymbols = winningLine.GetSymbolsInPayline();
			List<SlotSymbolPosition> winningSymbolPostions = winningLine.GetSlotSymbolPositionsForWinningSymbols();
			
			int i;
			
			// temp fix by set wildsymbol with symbols with paylines
			PhantomArrayList<HydraSymbol> winningSymbolsForPaylines = new PhantomArrayList<HydraSymbol>();

			for(int j = 0;j < winningSymbols.Size();j++)
			{
				winningSymbolsForPaylines.Add(pListReelSets[1].GetHydraSymbolImage(winningSymbols.At(j).SymbolPosition.reel,winningSymbols.At(j).SymbolPosition.row));
			}

			winningLine.SetSymbolsInPayline(winningSymbolsForPaylines);
			
			bool eligibleForScatterFeatures =false;
			
			//checking that winning line contains at least a royal symbol
			for(i = 0; i < winningSymbolCount; ++i)
			{
				HydraSymbol  symbol=  pListReelSets[1].GetHydraSymbolImage(winningSymbols.At(i).SymbolPosition.reel,winningSymbols.At(i).SymbolPosition.row);
				if(symbol.GetIndex() >=  20 && symbol.GetIndex() <= 31)
				{
					eligibleForScatterFeatures = true;
				}
			}
			
			//if the winning line contains at least a royal symbol , we will go ahead
			if(eligibleForScatterFeatures)
			{
				TomHawkPrize  prize = new TomHawkPrize();
				
				for(i = 0; i < winningSymbolCount; ++i)
				{
					if(wolfTomhawk_SymbolPos.Contains(winningSymbolPostions[i]))
					{
						HydraSymbol winningSymbol = pListReelSets[1].GetReel(winningSymbolPostions[i].reel).GetHydraSymbolOnRow(winningSymbolPostions[i].row);
						if(winningSymbol.GetAECompSymbolAnimations().Size() > 0 && !winningSymbol.SymbolIsWild() && !winningSymbol.IsBonusSymbol())
						{
							status = true;
							//setting payline index to -1, payline index -1 denote tomhawk payouts are paid by wolf/eagle/bison symbol
							winningLine.paylineIndex = -1;
							prize.winningLine = winningLine;
							prize.pSymbolsList.Add(winningSymbol);
							prize.pSlotSymbolPositionList.Add(new SlotSymbolPosition(winningSymbolPostions[i].reel, winningSymbolPostions[i].row));
						}
					}
				}
				// Only a line with a position that passed the test above has a prize to pay.
				if(status)
				{
					tomHawkPrizeList.Add(prize);
				}
			}
			return status;
		}
		
		/// <summary>
		/// Unless insta-spins are on, the award banners appear 250 after the trigger sound ends:
		/// the general banner plus the 8, 12 or 16 banner for 3, 4 or 5 counted reels, matching
		/// GetNumberOfFreeSpinsAwarded. The 1200 dummy action is how long the banners stay before
		/// the next step.
		/// </summary>
		private void InitFSClickToContinue()
		{
			float ft = PhantomUtil.PhantomGetTimeMS();
			if(!bInstaSpinsEnabled)//does nothing when insta spins (fast forward) are enabled.
			{
				
				ft += assetMap_LakotaHD.Sound_feature_trigger.GetSampleLength() +250;
				pSprite_INF_Text_CongratulationsGamesWon.QueueFade(ft, 0,1,0);
				switch((bonusSymbolCount+wildSymbolCount))
				{
				case 3:
					pSprite_INF_Text_CongratulationsGamesWon_8.QueueFade(ft, 0,1,0);
					break;
				case 4:
					pSprite_INF_Text_CongratulationsGamesWon_12.QueueFade(ft, 0,1,0);
					break;
				case 5:
					pSprite_INF_Text_CongratulationsGamesWon_16.QueueFade(ft, 0,1,0);
					break;
				default:
					break;
				}

				pSprite_DummyTimer.QueueDummyAction(ft,1200);
				iSubState = 2;
			}
		}
		/// <summary>
		/// Acts only while the dummy timer is idle, so clicks during a wait are ignored. Step 2
		/// swaps the banners for the spin-to-start prompt and waits 850. A mouse-up, or
		/// insta-spins, moves step 0 to 1, re-enables the input disabled at trigger time and fades
		/// the prompt. Step 1 pays out.
		/// </summary>
		private void UpdateFSClickToContinue()
		{
			float ft = PhantomUtil.PhantomGetTimeMS();
			if(pSprite_DummyTimer.ActionsComplete())
			{
				if (iSubState == 2)
				{
					
					pSprite_INF_Text_CongratulationsGamesWon.QueueFade(ft, 1,0,0);
					pSprite_INF_Text_CongratulationsGamesWon_8.QueueFade(ft, 1,0,0);
					pSprite_INF_Text_CongratulationsGamesWon_12.QueueFade(ft, 1,0,0);
					pSprite_INF_Text_CongratulationsGamesWon_16.QueueFade(ft, 1,0,0);
					pSprite_INF_Text_SpinToStart.QueueFade(ft, 0,1,0);
					pSprite_DummyTimer.QueueDummyAction(ft,850);
					
					iSubState = 0;
				}
				if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					if(iSubState == 0)
					{
						iSubState = 1;
						if(!bInstaSpinsEnabled)
						{
							SlotEventDispatcher.Broadcast (new SlotEventEnableInput ());
							pSprite_INF_Text_SpinToStart.QueueFade(ft, 1,0,0);
						}
					}
					
				}
				if(iSubState == 1)
				{
					CheckPayoutStatus();
				}
			}
			
		}
		
		/// <summary>
		/// Three or more counted reels queue the award screen 91, the free-spin task 93 and the end
		/// step 96, in that order.
		/// </summary>
		private void AddBonus_TransIn (PhantomArrayList<BonusInformation> theQueue)
		{
			if((bonusSymbolCount+wildSymbolCount) > 2)
			{
				AddTransInBonusToQueue (theQueue);
				AddBonus_FreeSpins (theQueue, bonusSymbolCount+wildSymbolCount);
				AddBonus_TransOut (theQueue);
			}
		}
		
		private void AddTransInBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			// Input is disabled as soon as the trigger is queued; UpdateFSClickToContinue or
			// CalibrateFreeSpins enables it again.
			SlotEventDispatcher.Broadcast (new SlotEventDisableInput ());
			BonusInformation theFragmentedBonus = SetupNewBonus (91);
			theFragmentedBonus.fTimeToShowTriggered = GetTriggeredTime (91);
			theFragmentedBonus.bNeedsToShowPaylineInfo=true;
			
			theQueue.PushBack (theFragmentedBonus);
		}
		
		/// <summary>
		/// A bonus with SetupNewBonus defaults, used for 95 and 96.
		/// </summary>
		private void AddBonusHelper (PhantomArrayList<BonusInformation> theQueue, int val)
		{
			BonusInformation theFragmentedBonus = SetupNewBonus (val);
			theQueue.PushBack (theFragmentedBonus);
		}
		
		private void AddBonus_TransOut (PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusHelper (theQueue, 96);
		}
		
		/// <summary>
		/// Free-spin task 93 carries the awarded spin count, goes through the payout task queue,
		/// and gets a highlight line from SetWinningLinesForBonus.
		/// </summary>
		private void AddBonus_FreeSpins (PhantomArrayList<BonusInformation> theQueue, int pBonusSymbolCount)
		{
			BonusInformation theFreeSpinsTask = SetupNewBonus (93);
			theFreeSpinsTask.bNeedsToShowPaylineInfo = true;
			theFreeSpinsTask.bNeedToShowTriggeredText = true;
			theFreeSpinsTask.eTaskType = BonusRoundTasks.FREE_SPINS;
			theFreeSpinsTask.fTimeToShowTriggered = GetTriggeredTime(93);
			theFreeSpinsTask.fTimeToTransitionOutOf = 0;
			theFreeSpinsTask.m_bUsePayoutTaskQueue = true;
			theFreeSpinsTask.iFreeSpinCount = GetNumberOfFreeSpinsAwarded ();
			SetWinningLinesForBonus (theFreeSpinsTask);
			
			theQueue.PushBack (theFreeSpinsTask);
		}
		
		/// <summary>
		/// Builds a SPECIFIC_SYMBOLS line from every bonus or scatter symbol on the active set,
		/// including the wild scatters 0 and 10. The line is added to that set's winning lines when
		/// the bonus shows line info.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo)
		{
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			int numberFound = 0;
			WinningLineInfo fakePayline = new WinningLineInfo();
			HydraReelSetIterator iter = new HydraReelSetIterator(GetAppropriateReelSet(), false);
			while (iter.GetNext())
			{
				if (iter.pSymbol.IsBonusSymbol() || iter.pSymbol.IsScatterSymbol())
				{
					numberFound++;
					fakePayline.AddSymbolOfInterest(iter.iReelID, iter.iRowID);
					fakePayline.SetWinningHydraSymbol(iter.pSymbol);
					symbols.Add(iter.pSymbol);
					if (numberFound == bonus_SymbolCount) break;
				}
			}
			
			fakePayline.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			fakePayline.winningSymbolCount = symbols.Size();
			fakePayline.SetSymbolsInPayline(symbols);
			
			if (pBonusInfo.bNeedsToShowPaylineInfo)
				iter.pSet.AddWinningLine(fakePayline);
			pBonusInfo.line = fakePayline;
		}
		
		/// <summary>
		/// Defaults for queued bonuses: HUD not hidden, no line info or triggered text,
		/// transition-out time 5, no payout task queue. Callers change the flags they need.
		/// </summary>
		private BonusInformation SetupNewBonus(int iUniqueID)
		{
			BonusInformation ret =	new BonusInformation();
			ret.bHideHUDItems = false;
			ret.bNeedsToShowPaylineInfo = false;
			ret.bNeedToShowTriggeredText = false;
			ret.fTimeToShowTriggered = GetTriggeredTime(iUniqueID);
			ret.fTimeToTransitionOutOf = _FLOAT_HALF*10;
			ret.m_bUsePayoutTaskQueue = false;
			ret.iUniqueID = iUniqueID;
			ret.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			return ret;
		}
		
		/// <summary>
		/// Triggered-text time for each bonus ID; unlisted IDs get 5.
		/// </summary>
		private float GetTriggeredTime(int iUniqueID)
		{
			switch(iUniqueID)
			{
			case 91:
				return 50f;
			case 93:
				return 250f;
			case 95:
				return 1f;
			case 94:
				return 0f;
			case 96:
				return 1f;
			case 92:
				return 250f;
			default:
				return 5f;
			}
			
		}
		
		/// <summary>
		/// 3, 4 or 5 counted reels award 8, 12 or 16 spins, and any other sum gives 0. Callers use
		/// it only after checking that the sum is above 2.
		/// </summary>
		protected int GetNumberOfFreeSpinsAwarded ()
		{
			int free_spins_awarded = 0;
			switch (bonusSymbolCount+wildSymbolCount)
			{
			case 3: free_spins_awarded = 8; break;
			case 4: free_spins_awarded = 12; break;
			case 5: free_spins_awarded = 16; break;
			}
			return free_spins_awarded;
		}
		
		
		//-- Updates + Visual Updates
		//-----------------------------
		public override void UpdateGame()
		{
			base.UpdateGame();
			pSprite_DummyTimer.Update();
			pSprite_FiveOfKind.Update();
			pSprite_Texture_Bonus_Reels_In_Play.Update();
			pSprite_INF_Text_CongratulationsGamesWon.Update();
			pSprite_INF_Text_CongratulationsGamesWon_8.Update();
			pSprite_INF_Text_CongratulationsGamesWon_12.Update();
			pSprite_INF_Text_CongratulationsGamesWon_16.Update();
			pSprite_INF_Text_SpinToStart.Update();
			pSprite_INF_Text_FreGamesCompleted.Update();
			pSprite_featureTriggerController.Update();
		}
		
		
		/// <summary>
		/// Draw order, back to front: plate and paylines, then symbols and their overlays, then
		/// credit text, game overlay, celebrations and the border last.
		/// </summary>
		protected override void RenderGameLayers()
		{
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			
			RenderPreSymbolLayer();
			
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}
		
		/// <summary>
		/// Separators for both modes are drawn every frame; their fade levels decide which one is
		/// visible.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			
			pSpritePlateSeparators.Update();
			pSpritePlateSeparators.Draw();
			pSpriteFSPlateSeparators.Update();
			pSpriteFSPlateSeparators.Draw();
			
			/// this bacground recangle is rendering over reel plate layer , for special symbol bleeding occurance 
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			pSpriteReelBck.Update();
			pSpriteReelBck.Draw();
		}
		
		/// <summary>
		/// Draws the whole game before the base bonus rendering, so the reels stay visible during
		/// bonus rounds.
		/// </summary>
		public override void RenderBonusRound()
		{
			RenderGameLayers();
			base.RenderBonusRound();
		}
		
		/// <summary>
		/// Also updates the tomahawk banner. The bonus-symbol overlays are drawn last, above every
		/// banner.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			pSpriteTomHawkInfo.Update();
			pSpriteTomHawkInfo.Draw();
			
			pSprite_FiveOfKind.Draw();
			
			pSprite_Texture_Bonus_Reels_In_Play.Draw();
			
			pSprite_INF_Text_CongratulationsGamesWon.Draw();
			pSprite_INF_Text_CongratulationsGamesWon_8.Draw();
			pSprite_INF_Text_CongratulationsGamesWon_12.Draw();
			pSprite_INF_Text_CongratulationsGamesWon_16.Draw();
			
			pSprite_INF_Text_SpinToStart.Draw();
			pSprite_INF_Text_FreGamesCompleted.Draw();
			RenderSymbolOverlaysLists(pBonusSymbolList);
		}
		
		/// <summary>
		/// Both tomahawk dictionaries are updated and drawn above the symbols every frame, settled
		/// sprites first, then landing sprites.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			RenderSymbolOverlaysLists(new List<PhantomSprite>(tomHawkSpriteBySymbolPos.Values));
			RenderSymbolOverlaysLists(new List<PhantomSprite>(tomHawkLandingSpriteBySymbolPos.Values));
		}
		private void RenderSymbolOverlaysLists(List<PhantomSprite> pSpriteList)
		{
			for(int i = 0; i < pSpriteList.Count; i++)
			{
				pSpriteList[i].Update();
				pSpriteList[i].Draw();
			}
		}
		
		private PhantomRect GetClipRectForAllReelRect()
		{
			PhantomRect result = assetMap_LakotaHD.coordLoader.GetRect(11);
			return result;
		}
		/// <summary>
		/// Set 1 during free spins and set 0 otherwise; set 2 is never returned, so every scan of
		/// the visible reels goes through this.
		/// </summary>
		public HydraReelSet GetAppropriateReelSet()
		{
			return pListReelSets.At(GetAppropriateReelSetID());
		}
		
		protected virtual int GetAppropriateReelSetID()
		{
			if(IsDoingFreeSpins)
			{
				return 1;
			}
			return 0;
		}
	}
}
