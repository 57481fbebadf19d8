/*
 * Sets up one slot game on top of a shared reel-boost base class: the lifecycle overrides load
 * this game's asset bundle, then build the symbols, reel sets, infotexts, math model and overlay
 * sprites from it. ResetSpinBasedVariables clears the wild state at the start of each spin.
 * SetupPostSpinVariables then records every wild on a winning line, plus the longest run of
 * leading wilds. HandleReelLandedEvent reads that run to extend anticipation across reels, and
 * InitHeatMeterBonus turns the recorded wilds into timed particle overlays. One bonus-landing
 * overlay sprite per reel is faded in when bonus symbols land, replayed one after another when
 * bonus wins are shown, and hidden again on reset. The base and free-spin infotexts swap as free
 * spins start and end.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
	/// <summary>
	/// The actual game class for SuperJungleWild
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class SuperJungleWildSlotGame : HydraReelBoostSlotGameHD
	{
		// Reel set ids: SuperJungleWildSlotEnums.REEL_SET_MAIN and REEL_SET_FREE, the sets
		// GetAppropriateReelSet returns outside and during free spins.
		private const int BASE_REELSET_INDEX = SuperJungleWildSlotEnums.REEL_SET_MAIN;
		private const int FREE_SPIN_REELSET_INDEX = SuperJungleWildSlotEnums.REEL_SET_FREE;

		// The base game anticipates the next reel once more than one bonus symbol has landed, and
		// wild anticipation starts at reel SuperJungleWildSlotEnums.FIRST_REEL_TO_ANTICIPATE_WILDS
		// (1 = this value - 1).
		private const int BONUS_SYMBOL_MIN_REELS = 2;

		//the current asset map, will be downcasted version of HydraAssetMap
		private SuperJungleWildAssetMap 	pAssetMap_SJW;
		
		//less overlays for pages, easier to work with them in arrays
		private HydraSymbol[] 				pSymbols_Base;
		/// <summary>
		/// Indexed by symbol id 0 to 13. Built in InitSymbolLists the same way as pSymbols_Base,
		/// but from the free-spin animation set.
		/// </summary>
		private HydraSymbol[] 				pSymbols_Free;
		
		//HydraInfotext isn't an interface for all versions, we have to get the specific type
		private HydraInfotext				pInfotext_Base;
		/// <summary>
		/// Disabled from creation; CalibrateFreeSpins enables it and HandleFreeSpinsEnded disables
		/// it again, always the opposite of pInfotext_Base.
		/// </summary>
		private HydraInfotext				pInfotext_Free;
		
		//animations for the start of the bonus when landing lots of jackpots
		private PhantomSprite[]				pSprites_BonusLandingOverlay;
		
		//the AECompositions for the spins that should be running constantly
		private List<AnimatingAEComposition>	pAEComps_BonusLandingOverlay;
		
		
		//sprites to show when the Wild is landed
		private List<List<PhantomSprite>>	pList_WildOverlaySprites;
		
		//a collection of positions that have wilds on them
		private Dictionary<string, SlotSymbolPosition>	pDict_WildPositions;
		//the reel set those wilds landed on (a heat meter bonus may start after the free spins came in)
		private int							iWildPositionsReelSetIndex;
		
		//sprite used to only play sounds for the game
		private PhantomSprite				pSprite_TriggerSound;
		
		//internal state of whether or not we're still anticipating wilds
		private bool						bIsAnticipatingWilds;
		
		//an index for the maximum amount of reels we will reach when
		//checking for bonus symbols
		private int							nMaxReelToAnticipate;
		
		/// <summary>
		/// Latest end time over all wild particle emitters, computed once in
		/// InitPostAssetVariables. CreateWildOverlaySprites adds it to the current time to schedule
		/// removal of each wild overlay.
		/// </summary>
		private float						fMaxWildLifetime;
		
		#region Inits
		
		public override void Awake()
		{
			base.Awake();
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}
		
		/// <summary>
		/// Creates the containers before any assets load, so that later init steps and per-spin
		/// resets always find them non-null.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			pList_WildOverlaySprites = new List<List<PhantomSprite>>();
			pDict_WildPositions = new Dictionary<string, SlotSymbolPosition>();
			pSprite_TriggerSound = new PhantomSprite();
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Indexing the bundle dictionary throws KeyNotFoundException if this game's bundle was
			// not loaded. Every later init step that reads pAssetMap_SJW depends on this
			// assignment.
			pAssetMap_SJW = new SuperJungleWildAssetMap(pLoadedBundles["SuperJungleWild.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			
			reelPlateDrawable = pAssetMap_SJW.pTexture_BGReelplate;
			freeSpinReelPlateDrawable = pAssetMap_SJW.pTexture_FSReelplate;
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			//create one bonus landing overlay sprite per reel
			
			pSprites_BonusLandingOverlay = new PhantomSprite[pListReelSets.At(0).GetNumberOfReels()];
			pAEComps_BonusLandingOverlay = new List<AnimatingAEComposition>();

			for (int iAnimationIndex = 0; iAnimationIndex < pSprites_BonusLandingOverlay.Length; iAnimationIndex++)
			{
				pSprites_BonusLandingOverlay[iAnimationIndex] = new PhantomSprite();
				// Each reel gets its own clone of the bonus hit composition, so looping, fading
				// and playback can be set per reel without affecting the shared asset.
				AnimatingAEComposition pAEComp = pAssetMap_SJW.pAEComp_BonusHitAnimation_AECompData.Clone();
				pAEComps_BonusLandingOverlay.Add(pAEComp);
				pSprites_BonusLandingOverlay[iAnimationIndex].CreateFromAnimatingAEComposition(pAEComp);
				// Starts fully transparent; DoAnyBonusSymbolLanded or HandleShowNewWinningLine
				// queue the fade in.
				pSprites_BonusLandingOverlay[iAnimationIndex].SetFadeLevel(0.0f);
			}
		}
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			int nSet;
			bool b;
			
			// Two sets of six one-element arrays, one value per reel. The set whose index equals
			// the base reel set index takes the left literal of each pair; the other set takes the
			// right.
			int[][][] cheatChoices = new int[2][][];
			
			for (nSet = 0; nSet < cheatChoices.Length; nSet++)
			{
    			b = (nSet == HydraAssetMap.BASE_REEL_SET_INDEX);
    				
    			cheatChoices[nSet] = new int[6][];
    				
    			cheatChoices[nSet][0] = new int[1];
    			cheatChoices[nSet][1] = new int[1];
    			cheatChoices[nSet][2] = new int[1];
    			cheatChoices[nSet][3] = new int[1];
    			cheatChoices[nSet][4] = new int[1];
    			cheatChoices[nSet][5] = new int[1];

    			cheatChoices[nSet][0][0] = b ? 0 : 114;
    			cheatChoices[nSet][1][0] = b ? 4 : 101;
    			cheatChoices[nSet][2][0] = b ? 5 : 7;
    			cheatChoices[nSet][3][0] = b ? 106 : 0;
    			cheatChoices[nSet][4][0] = b ? 59 : 1;
    			cheatChoices[nSet][5][0] = b ? 31 : 0;
			}
			
			pCheatWindow.ActivateFreeSpinCheat(cheatChoices);
		}
		
		/// <summary>
		/// Switched on by ResetSpinBasedVariables at each spin, and off by HandleShowNewWinningLine
		/// before bonus wins are replayed. Both act on the per-reel clones in
		/// pAEComps_BonusLandingOverlay.
		/// </summary>
		private void SetBonusLandingAnimationToLoop()
		{
			foreach(AnimatingAEComposition pAEComp in pAEComps_BonusLandingOverlay)
			{
				pAEComp.SetLoopFlag(true);
			}
		}
		
		private void SetBonusLandingAnimationToNotLoop()
		{
			foreach(AnimatingAEComposition pAEComp in pAEComps_BonusLandingOverlay)
			{
				pAEComp.SetLoopFlag(false);
			}
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			// The delay is 30% of the tally sample length; for a 2000 ms tally the bonus end sound
			// waits 600.
			pCelebrations_ReelBoost.SetBonusEndPlayDelay(pAssetMap_SJW.pSample_BONUS_TALLY.GetSampleLength() * 0.3f);
		}
		
		
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			// Fourteen symbol ids, 0 to 13. Both sets share one size taken from coordinate rect 7
			// and the pay table of the math model, so InitMathModel must have run before this.
			pSymbols_Base = new HydraSymbol[14];
			pSymbols_Free = new HydraSymbol[14];
			
			int n;
			
			HydraPhantomMathModel pMathModel = this.mathModel as HydraPhantomMathModel;
			PhantomRect pRect = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(7);
			
			for (n = 0; n < pSymbols_Base.Length; n++)
			{
				pSymbols_Base[n] = new HydraSymbol(n, pAssetMap_SJW.pAnims_SymbolBase[n], pRect.w, pRect.h);
				pSymbols_Base[n].SetSymbolPay(pMathModel.GetHydraSymbolPays(n));

				pSymbols_Free[n] = new HydraSymbol(n, pAssetMap_SJW.pAnims_SymbolFree[n], pRect.w, pRect.h);
				pSymbols_Free[n].SetSymbolPay(pMathModel.GetHydraSymbolPays(n));

				// Only the base animation slot is checked. When it is empty, the base and free
				// symbols each get their own clone of the bonus composition, so they never share
				// playback state.
				if (pAssetMap_SJW.pAnims_SymbolBase[n] == null)
				{
					//make sure to clone off these items so that we're both using our own instances
					pSymbols_Base[n].SetAECompAsSymbolAnimation(pAssetMap_SJW.pAEComp_BonusAnimation_AECompData.Clone());
					pSymbols_Free[n].SetAECompAsSymbolAnimation(pAssetMap_SJW.pAEComp_BonusAnimation_AECompData.Clone());
				}
			}

			pSymbols_Base[HydraAssetMap.SYMBOL_WILD_0_ID].SetWildBehavior(true, true);
			pSymbols_Base[HydraAssetMap.SYMBOL_WILD_0_ID].SetRenderBehavior(true, true);
			pSymbols_Base[HydraAssetMap.SYMBOL_WILD_1_ID].SetWildBehavior(true, true);
			pSymbols_Base[HydraAssetMap.SYMBOL_WILD_2_ID].SetWildBehavior(true, true);
			pSymbols_Base[HydraAssetMap.SYMBOL_WILD_3_ID].SetWildBehavior(true, true);
			pSymbols_Base[HydraAssetMap.SYMBOL_WILD_3_ID].SetRenderBehavior(true, true);
			// Symbol 13 is set up as a non-wild scatter and bonus symbol, identically in both
			// sets. Its animation length comes from the bonus hit composition, which is the same
			// one the landing overlays use.
			pSymbols_Base[13].SetWildBehavior(false, false);
			pSymbols_Base[13].SetRenderBehavior(true, true);
			pSymbols_Base[13].SetIsScatterSymbol(true);
			pSymbols_Base[13].SetIsBonusSymbol(true);
			pSymbols_Base[13].SetAnimationDuration(pAssetMap_SJW.pAEComp_BonusHitAnimation_AECompData.GetAnimationDuration(-1, -1));
			
			pSymbols_Free[HydraAssetMap.SYMBOL_WILD_0_ID].SetWildBehavior(true, true);
			pSymbols_Free[HydraAssetMap.SYMBOL_WILD_0_ID].SetRenderBehavior(true, true);
			pSymbols_Free[HydraAssetMap.SYMBOL_WILD_1_ID].SetWildBehavior(true, true);
			pSymbols_Free[HydraAssetMap.SYMBOL_WILD_2_ID].SetWildBehavior(true, true);
			pSymbols_Free[HydraAssetMap.SYMBOL_WILD_3_ID].SetWildBehavior(true, true);
			pSymbols_Free[HydraAssetMap.SYMBOL_WILD_3_ID].SetRenderBehavior(true, true);
			pSymbols_Free[13].SetWildBehavior(false, false);
			pSymbols_Free[13].SetRenderBehavior(true, true);
			pSymbols_Free[13].SetIsScatterSymbol(true);
			pSymbols_Free[13].SetIsBonusSymbol(true);
			pSymbols_Free[13].SetAnimationDuration(pAssetMap_SJW.pAEComp_BonusHitAnimation_AECompData.GetAnimationDuration(-1, -1));
		}
		
		
		protected override void InitReelSets()
		{
			// The base method is not called here. Both sets are built from the symbol arrays made
			// in InitSymbolLists: the base set with paylines and the free set with fsPaylines.
			HydraPhantomMathModel 	pMath; pMath = this.mathModel as HydraPhantomMathModel;
			
			//set up our reels
			InitReelSet(HydraAssetMap.BASE_REEL_SET_INDEX,	 m_iBetPerLine, pSymbols_Base, 	paylines, 		  paylineColors, pMath.GetReelProbsForSet(HydraAssetMap.BASE_REEL_SET_INDEX));
			InitReelSet(HydraAssetMap.FREE_REEL_SET_INDEX,	 m_iBetPerLine, pSymbols_Free, 	fsPaylines, 	  paylineColors, pMath.GetReelProbsForSet(HydraAssetMap.FREE_REEL_SET_INDEX));
		}
		
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			
			// The base infotext refreshes on SPIN_ENDED and cycles one sprite per info texture at
			// coordinate midpoint 0. The free infotext holds a single sprite at midpoint 1.
			pInfotext_Base = new HydraInfotext(1, 3);
			pInfotext_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
			
			pInfotext_Free = new HydraInfotext(1, 1);
			pInfotext_Free.SetEnabled(false);
			
			//cycling infotexts
			for (int iLineIndex = 0; iLineIndex < pAssetMap_SJW.pTextures_InfoText.Length; iLineIndex++)
			{
				PhantomSprite pSprite = new PhantomSprite();
				pSprite.SetMidPosition(pAssetMap_SJW.pCoords.GetMidPoint(0));
				pSprite.CreateFromPhantomTexture(pAssetMap_SJW.pTextures_InfoText[iLineIndex]);
				pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(pSprite, null, null);
			}
			
			//free spins winner info
			PhantomSprite pSprite2 = new PhantomSprite();
			pSprite2.SetMidPosition(pAssetMap_SJW.pCoords.GetMidPoint(1));
			pSprite2.CreateFromPhantomTexture(pAssetMap_SJW.pTexture_FSInfoText);
			pInfotext_Free.AddInfotextSpriteAndTransitionDelegates(pSprite2, null, null);
		}

		
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// The model reads from the asset map's math loader, so this must follow
			// InitAssetBundles.
			mathModel = new SuperJungleWildMathModel();
			mathModel.SetMathLoader(pAssetMap_SJW.pMaths);
			mathModel.InitMathVars();
		}
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			int iReelCount = pListReelSets.At(HydraAssetMap.BASE_REEL_SET_INDEX).GetNumberOfReels();
			for (int i = 0; i < iReelCount; i++)
			{
				// One wild overlay list per reel of the base set; RenderSymbolOverlayLayer indexes
				// the current set's reels by these positions.
				pList_WildOverlaySprites.Add(new List<PhantomSprite>());
			}
			
			// Reads the particle asset, so it needs the asset map loaded first.
			fMaxWildLifetime = GetMaxLifeForWildParticle ();
		}
		
		
		public override void InitPaycharts()
		{
			// The base paychart setup is replaced, not extended: help pages are added in asset-map
			// order, one sprite per help composition.
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
			
			for (int n = 0; n < pAssetMap_SJW.pAEComps_HelpPages.Length; n++)
			{
				PhantomSprite pSprite = new PhantomSprite();
				pSprite.CreateFromAnimatingAEComposition(pAssetMap_SJW.pAEComps_HelpPages[n]);
				m_pPaychartObject.AddPaychartPageSprite(pSprite);
			}
		}
		#endregion
		
		#region Display
		
		/// <summary>
		/// Advances the queued actions of the infotexts, the sound-only sprite and every overlay
		/// sprite each frame; without this, queued fades, sounds and animations would never run.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			
			pInfotext_Base.Update();
			pInfotext_Free.Update();
			
			pSprite_TriggerSound.Update();
			
			//update the sprites relating to our shared overlays
			foreach (PhantomSprite pSprite in pSprites_BonusLandingOverlay)
			{
				pSprite.Update();
			}
			
			foreach (List<PhantomSprite> pList in pList_WildOverlaySprites)
			{
				foreach (PhantomSprite pSprite in pList)
				{
					pSprite.Update();
				}
			}
		}
		
		public override void RenderReelFrameLayer()
		{		
			// Drawn before the base frame layer, so anything the base draws in this layer covers
			// the infotexts.
			pInfotext_Base.Draw();
			pInfotext_Free.Draw();
			
			base.RenderReelFrameLayer();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			// Picks the reel set being shown, so the clip rects match the reels currently on
			// screen.
			int nCurrentReelSet = (IsDoingFreeSpins ? FREE_SPIN_REELSET_INDEX : BASE_REELSET_INDEX);

			HydraReelSet pReelSet = pListReelSets.At(nCurrentReelSet);

			//render the anticipation animations over the reels
			for(int iAnimationIndex = 0;iAnimationIndex < pSprites_BonusLandingOverlay.Length;iAnimationIndex++)
			{
				// Each overlay is clipped to the reel at its own index and must be unset after
				// drawing, so nothing drawn later is clipped to it.
				DrawUtils.SetClipRect(pReelSet.GetReel(iAnimationIndex).GetClipRect());
				
				pSprites_BonusLandingOverlay[iAnimationIndex].Draw();
				
				DrawUtils.UnSetClipRect();
			}
			
			//render the wild animations over the reels
			for(int iReelIndex = pList_WildOverlaySprites.Count - 1; iReelIndex > -1 ;iReelIndex--)
			{
				DrawUtils.SetClipRect(pReelSet.GetReel(iReelIndex).GetClipRect());
				for (int iWildIndex = pList_WildOverlaySprites[iReelIndex].Count - 1; iWildIndex > -1; iWildIndex--)
				{
					pList_WildOverlaySprites[iReelIndex][iWildIndex].Draw();
				}
					
				DrawUtils.UnSetClipRect();
			}
			
		}
		
		public override void CalibrateFreeSpins()
		{ 	
			base.CalibrateFreeSpins();
			pInfotext_Base.SetEnabled(false);
			pInfotext_Free.SetEnabled(true);
		}
		#endregion

		#region Event Listeners
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			// Only FREE_SPINS_ENDED is subscribed here; RemoveSlotEventListeners also releases the
			// listeners of both infotexts.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded);
			
			pInfotext_Base.RemoveSlotEventListeners();
			pInfotext_Free.RemoveSlotEventListeners();
		}

		/// <summary>
		/// Reverses CalibrateFreeSpins, so the cycling base infotext returns once free spins end.
		/// </summary>
		private void HandleFreeSpinsEnded(SlotEvent e)
		{
			pInfotext_Base.SetEnabled(true);
			pInfotext_Free.SetEnabled(false);
		}
		#endregion
		
		#region Additional game-specific stuff
		//this is the game-specific implementation of getting the reel spin
		//sounds that need to be played for each reel during the main looper
		//of the game
		protected override PhantomSample[] GetStoryboardSampleArray()
		{
			return pAssetMap_SJW.pSamples_ReelSpins;
		}
		
		
		/// <summary>
		/// Runs per spin and clears everything the previous spin's wilds and bonus overlays left
		/// behind. pDict_WildPositions is emptied here, so CreateWildOverlaySprites has to read it
		/// before the next reset.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			//variables relating to wild behavior
			bIsAnticipatingWilds = true;
			SetBonusLandingAnimationToLoop();
			foreach(PhantomSprite pSprite in pSprites_BonusLandingOverlay)
			{
				pSprite.SetFadeLevel(0.0f);
			}
			
			for (int iReelIndex = 0; iReelIndex < pList_WildOverlaySprites.Count; iReelIndex++)
			{
				pList_WildOverlaySprites[iReelIndex].Clear();
			}
			
			pDict_WildPositions.Clear();
		}
		
		/// <summary>
		/// Collects every wild on a winning line, and the largest number of consecutive wilds
		/// counted from reel 0 over all lines. For W W W A A and W A W, the first line gives 3 and
		/// the second gives 1, which is ignored because it is not above 1. All four wild positions
		/// are still recorded, and nMaxReelToAnticipate becomes 3.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			//collect the wilds on the winning lines
			int iReelSetIndex = (IsDoingFreeSpins ? FREE_SPIN_REELSET_INDEX : BASE_REELSET_INDEX);
			// Remembered so that CreateWildOverlaySprites reads the reel set the wilds landed on,
			// even if the free-spin state changes before the heat meter bonus starts.
			iWildPositionsReelSetIndex = iReelSetIndex;
			HydraReelSet pReelSet = pListReelSets.At(iReelSetIndex);
			
			PhantomArrayList<WinningLineInfo> pWinningLines = pReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			
			int[][] paylinesToUse = (IsDoingFreeSpins ? fsPaylines : paylines);
			
			int nWinningLineCount;
			int nWinningMaxLineMatch = 0;
			WinningLineInfo pWinningLine;
			
			PhantomArrayList<HydraSymbol> pHydraSymbols;
			
			HydraSymbol pCurrentSymbol;
			int nReelIndex, nMatchingWilds;
			
			bool bHaveFinishedWild;
			
			for (nWinningLineCount = 0; nWinningLineCount < pWinningLines.Size(); nWinningLineCount++)
			{
				pWinningLine = pWinningLines.At(nWinningLineCount);
				bHaveFinishedWild = false;
				
				pHydraSymbols = pWinningLine.GetSymbolsInPayline();
				
				nMatchingWilds = 0;
				
				// Walks only the matched part of the line. Leading wilds add to the count; once a
				// non-wild appears, bHaveFinishedWild stops the counting, but later wilds are
				// still recorded.
				for (nReelIndex = 0; nReelIndex != pWinningLine.winningSymbolCount; nReelIndex++)
				{
					pCurrentSymbol = pHydraSymbols.At(nReelIndex);
					if (pCurrentSymbol.SymbolIsWild() && !bHaveFinishedWild)
					{
						nMatchingWilds++;
						// The payline table gives the row each reel contributes to this line.
						AddWildLocation(nReelIndex, paylinesToUse[pWinningLine.paylineIndex][nReelIndex]);
					}
					else
					{
						if (pCurrentSymbol.SymbolIsWild())
						{
							AddWildLocation(nReelIndex, paylinesToUse[pWinningLine.paylineIndex][nReelIndex]);
						}
						
						bHaveFinishedWild = true;
					}
				}
				
				// A single leading wild never sets the maximum, so nMaxReelToAnticipate stays 0
				// unless some line starts with at least two wilds.
				if (nMatchingWilds > 1 && nMatchingWilds > nWinningMaxLineMatch)
				{
					nWinningMaxLineMatch = nMatchingWilds;
				}
			}
			
			nMaxReelToAnticipate = nWinningMaxLineMatch;
		}
		
		/// <summary>
		/// Positions are keyed by their string form, so a wild shared by several winning lines is
		/// stored once.
		/// </summary>
		private void AddWildLocation(int nReel, int nRow)
		{
			SlotSymbolPosition pSymbolPosition = new SlotSymbolPosition(nReel, nRow);
			string sKey = pSymbolPosition.ToString();
			
			if (!pDict_WildPositions.ContainsKey(sKey))
			{
				pDict_WildPositions.Add(pSymbolPosition.ToString(), pSymbolPosition);
			}
		}
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			//determine when the next reel should be anticipating (if ever)
			HydraReelSet pReelSet = pListReelSets.At(iSetID);
			// True while this reel's index is below nMaxReelToAnticipate. With a maximum of 3,
			// reels 0 to 2 return true.
			bIsAnticipatingWilds = ShouldGameAnticipateWilds(pReelSet, iReelID);
			
			// Reel 0 never starts wild anticipation. With a maximum of 3, landing reel 1
			// anticipates reel 2 and landing reel 2 anticipates reel 3.
			if(bIsAnticipatingWilds && (iReelID >= BONUS_SYMBOL_MIN_REELS - 1 ))
			{
				DoReelAnticipation(iSetID, iReelID+1);
			}
			else
			{
				// Anticipation is stopped only when fewer than two bonus symbols have landed, so
				// bonus-based anticipation keeps running after the wild run ends.
				if (iNumberOfBonusSymbolsLanded < BONUS_SYMBOL_MIN_REELS)
				{
					m_bDoingAnticipation = false;
					StopAllAnticipations();
				}
			}
			
			// Runs after the anticipation decision for every landed reel, whether or not
			// anticipation changed.
			DoAnyBonusSymbolLanded(iSetID, iReelID);
		}
		
		protected override void PlayBonusLanding(int iSetID, int iReelID, HydraSymbol pSymbol)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			// The landed count is clamped to the last trigger sample; with 3 samples and 5 bonus
			// symbols landed, sample 2 plays. The sound is queued on the landed reel's overlay
			// sprite.
			int nIndex = Mathf.Min(iNumberOfBonusSymbolsLanded, pAssetMap_SJW.pSamples_BONUS_TRIGGERs.Length - 1);
			pSprites_BonusLandingOverlay[iReelID].QueuePlaySound(fCurrentTime, pAssetMap_SJW.pSamples_BONUS_TRIGGERs[nIndex]);
		}
		
		//this counts all the jackpots that landed and makes sure
		//that there's an animation sprite running over it
		//this countains that control so that the flow can go back
		//to the base game class
		private void DoAnyBonusSymbolLanded(int iSetID, int iReelID)
		{	
			HydraReelSet pReelSet = pListReelSets.At(iSetID);
			HydraSymbol pHydraSymbol;
			
			float fTmpTime = PhantomUtil.PhantomGetTimeMS();
			
			// Rows are walked from 1 up to and including the visible row count of this reel.
			for (int iRowID = 1;iRowID <= pReelSet.GetNumberOfVisibleRowsForReel(iReelID);iRowID++)
			{
				pHydraSymbol = pReelSet.GetHydraSymbolImage(iReelID, iRowID);
				
				if (pHydraSymbol.IsBonusSymbol())
				{
					// Every bonus symbol on the reel attaches the same per-reel overlay sprite and
					// queues the same fade and start, so one overlay serves all of them.
					pHydraSymbol.AddOverlayAnimationSprite(pSprites_BonusLandingOverlay[iReelID]);
					
					//fade it in
					pSprites_BonusLandingOverlay[iReelID].QueueFade(fTmpTime, 0.0f, 1.0f, 0);
					
					//start it playing
					pSprites_BonusLandingOverlay[iReelID].QueueStartAnimation(fTmpTime);
					
				}
			}
		}
		
		private bool ShouldGameAnticipateWilds(HydraReelSet pSet, int nReelId)
		{
			// The reel set argument is not read; only the reel index and the stored maximum
			// decide.
			return nReelId < nMaxReelToAnticipate;
		}
		
		private int GetNumberOfWildsLandedThisSpin(HydraReelSet pSet, int nReelId)
		{
			return (pSet.GetNumberOfSymbolsOnReel(nReelId, 0) +
					pSet.GetNumberOfSymbolsOnReel(nReelId, 1) +
					pSet.GetNumberOfSymbolsOnReel(nReelId, 3));
		}
		
		protected override PhantomSample GetFreeSpinMusicSample()
		{
			return pAssetMap_SJW.pSample_JMain_Loop;
		}
		
		protected override void PlayBonusTriggeredOnSymbol(HydraSymbol pSymbol, int iSetID)
		{
			// Removes the landing overlays and hides them on every reel. The symbol animation
			// sample starts only if it is not already playing, so several symbols triggering
			// together play it once.
			pSymbol.ClearOverlayAnimationSprites();
			
			foreach (PhantomSprite pSprite in pSprites_BonusLandingOverlay)
			{
				pSprite.SetFadeLevel(0.0f);
			}
			
			if (!pAssetMap_SJW.pSample_SYMBOL_ANIMATION.IsPlaying())
			{
				pAssetMap_SJW.pSample_SYMBOL_ANIMATION.Play();
			}
		}
		#endregion
		
		#region Bonus Machine Stuffs
		protected override void PlayBonusIntroLoopSample()
		{
			// Loops until StopBonusIntroLoopSample stops it.
			pAssetMap_SJW.pSample_JLoopGroove.Loop();
		}
		
		protected override void PlayBonusTallySample()
		{
			pAssetMap_SJW.pSample_BONUS_TALLY.Play();
		}
		
		protected override PhantomSample GetBonusEndSample()
		{
			return pAssetMap_SJW.pSample_BONUS_END;
		}
		
		protected override float GetBonusEndSampleDuration()
		{
			// Takes its length from the same sample GetBonusEndSample returns, so the two stay
			// matched.
			return GetBonusEndSample().GetSampleLength();
		}
		
		protected override void StopBonusIntroLoopSample()
		{
			pAssetMap_SJW.pSample_JLoopGroove.Stop();
		}
		
		#endregion
		
		protected override void HandleShowNewWinningLine(SlotEvent e)
		{
			base.HandleShowNewWinningLine(e);
			
			SlotEventShowWinningLine pEvent = e as SlotEventShowWinningLine;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			float fOffsetDelta = 250.0f;
			
			// Takes the line currently being shown from the event's list.
			WinningLineInfo pCurrentWinningLine = pEvent.winningLines.At(pEvent.currentShowingIndex);
			//bonus symbol wins have no payline, so paylineIndex is -1 for them
			if (pCurrentWinningLine.paylineIndex == -1)
			{
				// Loops are turned off, so each replayed overlay plays once.
				SetBonusLandingAnimationToNotLoop();
				for (int i = 0; i < pCurrentWinningLine.winningSymbolCount; i++)
				{
					//	get the corresponding symbol.
					HydraSymbol pSymbol = pCurrentWinningLine.GetSymbolsInPayline().At(i);
					SlotSymbolPosition pPosition = pCurrentWinningLine.symbolsOfInterest.At(i);
					
					pSymbol.ClearOverlayAnimationSprites();
					
					// The symbol's own animation is stopped and disabled so the overlay plays
					// alone on it.
					pSymbol.StopAnimation();
					pSymbol.SetAnimationEnabled(false);
					
					// Each symbol moves its reel's overlay to itself and restarts it, 250 apart:
					// three symbols start at t, t+250 and t+500. Two symbols on one reel share the
					// sprite, so the later one takes it over.
					pSprites_BonusLandingOverlay[pPosition.reel].ClearActionsQueue();
					pSprites_BonusLandingOverlay[pPosition.reel].SetMidPosition(pSymbol.GetMidPosition());
					pSprites_BonusLandingOverlay[pPosition.reel].QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
					pSprites_BonusLandingOverlay[pPosition.reel].QueueStartAnimation(fCurrentTime);
					fCurrentTime += fOffsetDelta;
				}
			}
		}
		
		protected override void InitHeatMeterBonus()
		{
			base.InitHeatMeterBonus();
			// Runs after the base bonus init so the wild overlays start together with the heat
			// meter bonus.
			CreateWildOverlaySprites();
		}
		
		private void CreateWildOverlaySprites()
		{
			//get the wilds we've landed
			HydraReelSet pReelSet = pListReelSets.At(iWildPositionsReelSetIndex);
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			//create wild animations for all wilds present
			foreach (string sKey in pDict_WildPositions.Keys)
			{
				SlotSymbolPosition pPosition = pDict_WildPositions[sKey];
				
				HydraSymbol pSymbol = pReelSet.GetHydraSymbolImage(pPosition.reel, pPosition.row);
				
				PhantomSprite pSprite = new PhantomSprite();
				// Each wild gets its own particle clone, so emitters do not share state between
				// positions.
				pSprite.CreateFromParticleSystem(pAssetMap_SJW.pParticle_WildSymbol.Clone());
				pSymbol.AddOverlayAnimationSprite(pSprite);
				pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
				
				//schedule the symbol to be removed when the specified amount of time has passed
				pSymbol.AddHydraActionToQueue(new HydraSymbolActionRemoveOverlayAnimation(true, false, false, fCurrentTime + fMaxWildLifetime, 100f));
			}
		}
		
		/// <summary>
		/// Takes, over all emitters, the largest start offset plus maximum lifetime: emitters at
		/// 0+800 and 200+700 give 900. With no emitters the result is 0, and removal is due at
		/// once.
		/// </summary>
		private float GetMaxLifeForWildParticle()
		{
			float fMaxLifeForParticle = 0.0f;
			
			foreach(PhantomParticleEmitter pEmitter in pAssetMap_SJW.pParticle_WildSymbol.emitters)
			{
				fMaxLifeForParticle = Mathf.Max(pEmitter.definition.emitterStartTimeOffset + pEmitter.definition.particleLifetimeMax, fMaxLifeForParticle);
			}
			
			return fMaxLifeForParticle;
		}
		
		#region Timing calibration for bonuses
		
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			switch(iBonusID)
			{
				case 97:
					// Bonus 97 is the one queued by AddRetriggerBonusToQueue; with insta spins on
					// it shows for 10 instead of 3000.
					return bInstaSpinsEnabled ? 10 : 3000;
			}
			
			return base.GetTimeToShowTriggeredForBonus(iBonusID);
		}
		#endregion Timing calibration for bonuses
		/// <summary>
		/// Builds a specific-symbols bonus entry with id 97. Its symbols are every bonus symbol
		/// found by iterating the free reel set, and its winning count is their number, so the
		/// entry shows where the retrigger landed.
		/// </summary>
		protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pRetriggerInfo = new BonusInformation();
			pRetriggerInfo.bHideHUDItems = false;
			pRetriggerInfo.bNeedsToShowPaylineInfo = false;
			pRetriggerInfo.bNeedToShowTriggeredText = true;
			pRetriggerInfo.eTaskType = BonusRoundTasks.BONUS;
			pRetriggerInfo.iUniqueID = 97;
			
			pRetriggerInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pRetriggerInfo.iUniqueID);
			pRetriggerInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pRetriggerInfo.iUniqueID);
			pRetriggerInfo.m_bUsePayoutTaskQueue = false;
			pRetriggerInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			//Grab the symbols of interest from the landed retrigger reelset, don't know these by default
			HydraReelSet pRetriggerSet = pListReelSets.At(HydraAssetMap.FREE_REEL_SET_INDEX);
			HydraReelSetIterator pRetriggerSetIter = new HydraReelSetIterator(pRetriggerSet, false);
			
			PhantomArrayList<HydraSymbol> pSymbols = new PhantomArrayList<HydraSymbol>();
			
			while (pRetriggerSetIter.GetNext())
			{
				if( pRetriggerSetIter.pSymbol.IsBonusSymbol() )
				pSymbols.Add(pRetriggerSetIter.pSymbol);
			}
			
			pRetriggerInfo.line.winningSymbolCount = pSymbols.Count;
			pRetriggerInfo.line.SetSymbolsInPayline(pSymbols);
			
			AddBonusToQueue(pRetriggerInfo, theQueue);
		}
		
		protected override void PlayBonusTriggeredSample()
		{
			// The bell is queued to start when the symbol animation sample would end, measured
			// from now.
			float playtime = PhantomUtil.PhantomGetTimeMS() + pAssetMap_SJW.pSample_SYMBOL_ANIMATION.GetSampleLength ();
			pSprite_TriggerSound.QueuePlaySound(playtime, assetMap_HydraBase.pSAmple_ZBELL_03a2);
		}

		//some games needs specific Delegation from voice manager
		public override PhantomSample GetIntroMusic() {
			return pAssetMap_SJW.pSample_Game_Intro;
		}
		
		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			
			assetMap_HydraBase.pSample_help.Play();
		}
		
		protected override void FadePayDetails(float fStartTime, float fStartFade, float fEndFade, float fDuration)
		{
			base.FadePayDetails(fStartTime, fStartFade, fEndFade, fDuration);
			
			foreach (PhantomSprite pSprite in pSprites_BonusLandingOverlay)
			{
				// Hides the overlays along with the pay details, always fading from 1 to 0 with
				// zero duration at the start time, whatever fade range was passed in.
				pSprite.QueueFade(fStartTime, 1, 0, 0);
			}
		}
		
		#region Collectables
		
		public override bool CollectablesEnabled()
		{
			return true;
		}
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			// Symbol 27 is registered for both reel sets; the free set passes 94 as the third
			// value where the base set passes -1.
			int iJackpotSymbolID = 27;
			base.SetupCollectablesInfo(collectableInfo);

			collectableInfo.SetReelSetInfo(HydraAssetMap.BASE_REEL_SET_INDEX, iJackpotSymbolID, -1);
			collectableInfo.SetReelSetInfo(HydraAssetMap.FREE_REEL_SET_INDEX, iJackpotSymbolID, 94);
		}
		#endregion
	}
	
}
