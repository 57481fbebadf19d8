/*
 * Builds and runs a six-reel, four-row, 80-line slot game on top of HydraBladeSlotGameHD. Its init
 * overrides create the symbols, two reel sets, the payline renderer, infotexts, the winstack and
 * the celebrations from the game's asset map and math model, and they depend on that order: the
 * asset map comes first, then the math model, then symbols and reels. During a spin,
 * HandleReelLandedEvent stops the reels one after another, counts landed bonus symbols and plays
 * landing effects; that count sets how many free spins are awarded. Three or more bonus symbols
 * queue a trans-in and a free-spins bonus, or a retrigger while free spins are running. The
 * trans-in, retrigger and trans-out phases queue timed actions on pSprite_Timer and step
 * iBonusSubstate each time that queue empties. A private nested class supplies the sprites the
 * winstack is built from.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra.Blade;
using RENNOTIA.Foundation.Slot.Hydra;
using Line = RENNOTIA.Foundation.Slot.WinningLineInfo;


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LavishLiving
{
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public partial class LavishLivingSlotGame : HydraBladeSlotGameHD
	{
		#region CONSTANTS
		/// <summary>
		/// Named float literals for fade levels and timings; _FLOAT_THOUSAND is passed as a fade
		/// duration and as the free-spins fade-out length.
		/// </summary>
		private const float _FLOAT0 = 0.0f;
		private const float _FLOAT1 = 1.0f;
		private const float _FLOAT_HALF = 0.5f;
		private const float _FLOAT_THOUSAND = 1000.0f;
		
		/// <summary>
		/// Grid size used by InitReelSet and the cheat arrays. Several loops below use the literals
		/// 6 and 4 directly, so changing these needs those loops changed as well.
		/// </summary>
		protected const int iNumberOfReels = 6;
		protected const int iNumberOfRows = 4;
		
		/// <summary>
		/// Passed to every HydraSlotReel in InitReelSet as its windup rise and windup duration
		/// divisors.
		/// </summary>
		protected const float fGameWindupRiseDivisor = 1.5f;
		protected const float fGameWindupDurationDivisor = 6.0f;
		#endregion
		
		#region VARIABLES
		#region ASSETS
		/// <summary>
		/// Created in InitAssetBundles. Almost every other init method reads textures, animations,
		/// coords, sounds or the math loader from it, so it must be set before any of them runs.
		/// </summary>
		protected LavishLivingAssetMap pAssetMap_BullElephantHD;
		#endregion
		
		#region SYMBOLS
		/// <summary>
		/// Twelve symbols built in InitSymbolLists and shared by both reel sets.
		/// </summary>
		protected HydraSymbol[] pSymbols_Main;
		protected HydraSymbol[] pSymbols_Free;
		#endregion
		
		#region RECTS
		/// <summary>
		/// Mask-out rect whose width and height size every symbol in InitSymbolLists.
		/// </summary>
		private PhantomRect pSymbolRect;
		#endregion
		
		#region SPRITES
		/// <summary>
		/// Landing animations added by PlayBonusLanding, then updated and drawn by
		/// DrawBonusLandingSymbols, and emptied by ClearOverlaysAndSetSymbolTypes.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_NormalBonusLandingSprites;
		private PhantomSprite pSprite_ReelFrame;
		/// <summary>
		/// Sprite with no image, created inline, that serves as a clock. The bonus phases queue
		/// fades and dummy actions on it and poll ActionsComplete to decide when to move on. It is
		/// updated in UpdateSprites and never drawn.
		/// </summary>
		protected PhantomSprite pSprite_Timer = new PhantomSprite ();
		/// <summary>
		/// Counts reels in the current spin whose bonus landing was celebrated. There is at most
		/// one increment per reel, and the count picks the trigger sample; it is zeroed in
		/// ResetSpinBasedVariables.
		/// </summary>
		private int iNumberOfBonusSymbolsLanded;
		/// <summary>
		/// Counts every bonus symbol on the reels that have landed this spin. It sets the initial
		/// and retrigger free-spin awards and is zeroed in ResetSpinBasedVariables.
		/// </summary>
		private int iTotalNumberOfBonusSymbolsLanded;
		private PhantomSprite pSpriteTouchToStart;
		/// <summary>
		/// Transition animation that covers the screen between base game and free spins. It is
		/// created invisible and scaled by 40 in InitPhantomSprites.
		/// </summary>
		private PhantomSprite pSpriteFSTransition;
		private PhantomSprite pSprite_WinstackFreeSpinsText;
		private PhantomSprite pSprite_WinstackFreeAwardedText;
		private PhantomSprite[] pSprites_InfoTexts;
		private PhantomSprite pSprite_BonusTriggered;
		private PhantomSprite pSpriteFSRetrigger;
		/// <summary>
		/// Both bonus-guarantee sprites are shown only when bUseBonusGuarantee is set: one after
		/// free spins end, the other inside the winstack.
		/// </summary>
		private PhantomSprite pSpriteBonusGuarantee;
		private PhantomSprite pSpriteBonusGuaranteeWinStack;
		private PhantomSprite pSprite_WinstackFSRetriggerText;        
		private PhantomSprite pSprite_FreeSpinIntroSoundController = new PhantomSprite ();
		/// <summary>
		/// Receives a dummy action timed past the end of each bonus-landing animation.
		/// </summary>
		private PhantomSprite pSprite_BonusHitAnimTimer;

		/// <summary>
		/// Point (0.5, 0.5) passed as the mid position of the overlay animations.
		/// </summary>
		private PhantomPoint mPhantomMidPoint = new PhantomPoint(0.5f,0.5f);
		#endregion
		#region BOOLEANS
		/// <summary>
		/// Set when the free-spin intro sample starts in UpdateFSTransIn and cleared by
		/// CallFSSoundLoop once looping music takes over. While it is set, ResetSpinBasedVariables
		/// restores the sample volume that HandleWinningSpin mutes.
		/// </summary>
		private bool IsFSIntroPlaying = false;
		#endregion
		#region INFOTEXT
		protected HydraInfotext pInfoText_Base;
		#endregion
		#region WINSTACK
		/// <summary>
		/// Created only when insta-spins are off. Every use below is guarded by
		/// !bInstaSpinsEnabled, and Dispose checks it for null.
		/// </summary>
		protected NewWinstack pNewWinstack;
		
		#endregion
		#region SOUND
		/// <summary>
		/// Timer ID handed to HydraTime.StartTimer when the intro sample is scheduled to hand over
		/// to free-spin music.
		/// </summary>
		private int iFSLOOPTimerID = -1;
		#endregion
		#region CHEATS
		/// <summary>
		/// Index of the cheat button whose label HandleCheatInput refreshes with the current clump
		/// symbol name.
		/// </summary>
		private int iCheatShowClumpID;
		#endregion
		#endregion

		/// <summary>
		/// Set in InitFSTransIn and cleared at the end of UpdateFSTransOut. While it is set,
		/// CalibrateNormalSpins leaves the winstack and the free-spin trigger line alone. This also
		/// covers the call UpdateFSTransOut itself makes before clearing the flag.
		/// </summary>
		private bool isCameOutFS = false;

		/// <summary>
		/// Step within the current bonus phase. Trans-in runs 1, 2, 3 and trans-out runs 0, 1; each
		/// Init method sets the starting value and each Update method advances it when
		/// pSprite_Timer has finished.
		/// </summary>
		private int iBonusSubstate = 0;
		
		#region ABSTRACT_GAME_CLASS
		public LavishLivingSlotGame ()
		{
		}		
		
		public override PhantomSample GetIntroMusic ()
		{
			return pAssetMap_BullElephantHD.bullElephantSounds[3];
		}
		
		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables();
			// Matches the 80 payline shapes of the configuration created in InitPaylineRenderer.
			m_iNumberOfPaylines = 80;
			m_iPaylinesBetCount = 80L;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			m_iLinesPerBet = 2L;
			
		}

		public override void InitPostAssetVariables ()
		{
			base.InitPostAssetVariables ();
			
			// In insta-spin mode the winstack is never built, so pNewWinstack stays null.
			if (!bInstaSpinsEnabled)
			{
				LoadWinstack();
			}				
		}
		
		private void LoadWinstack()
		{
			BullElephantHDNewWinstackAssets pAssets = new BullElephantHDNewWinstackAssets(pAssetMap_BullElephantHD, 
				pAssetMap_Blade.pFont_Blue, assetMap_HydraBase.pTexture_whiteBox);
			
			pNewWinstack = new NewWinstack(pAssets, true);
			
			// Symbol index 11 takes its winstack mini symbol from its AE comp animation.
			pNewWinstack.AddSymbolUsesAECompForMiniSymbol(11, true);
			pNewWinstack.Reset(true);
			pNewWinstack.ShowDecimalsInWinAmount = false;

			// Twelve matches the length of pSymbols_Main, so every symbol index gets 1.1 spacing
			// and 0.4 scale in the winstack.
			for (int i=0; i<12; ++i)
				pNewWinstack.AddSpacingFactorOverrideForSymbolIndex(i, 1.1f);

			for (int i=0; i<12; ++i)
				pNewWinstack.AddScaleOverrideForSymbolIndex(i, 0.4f);
		}

		public override bool CollectablesEnabled ()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 24, -1);
			collectableInfo.SetReelSetInfo(1, 24, 92);
		}
		
		public override float GetPaylineCycleInterval()
		{ 
			// Cycle interval is 2000 normally and 5 in insta-spin mode. SetupPaylineRenderer
			// scales it by 0.4, giving 800 or 2 for the renderer.
			return bInstaSpinsEnabled ? 5 : 2000;
		}
		
		public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Only the first configured bundle name is read for this game's assets.
			pAssetMap_BullElephantHD = new LavishLivingAssetMap(pLoadedBundles[SlotInfo.AssetBundleNames[0]], stageWidth, stageHeight);
		}
		
		protected override void InitCoords()
		{
			base.InitCoords();
			// Takes the box around all six reel frames, moves it down to the box's bottom edge and
			// flattens it to zero height. For example, y 100 and h 400 become y 500 and h 0. The
			// result is stored as Blade coord 1 before the scaling variables are derived from the
			// coords.
			PhantomRect rect = GetRectForAllReels(iNumberOfReels);
			rect.y += rect.h;
			rect.h = 0f;
			pList_HydraBladeCoords.ReplaceAt(1, rect);
			InitScalingVariables();
		}
		
		private PhantomRect GetRectForAllReels(int iNumberOfReels)
		{
			// Spans from the first reel's top-left to the last reel's bottom-right. For example, a
			// first x of 100 and a last x of 900 with w 120 give a width of (900 + 120) - 100 =
			// 920. This assumes reel 0 is top-left of the last reel.
			PhantomRect firstReel = GetRectForReel(0);
			PhantomRect lastReel = GetRectForReel(iNumberOfReels - 1);
			
			PhantomRect rectForAllReels = new PhantomRect (firstReel.x,
			                                               firstReel.y,
			                                               ((lastReel.x + lastReel.w) - firstReel.x),
			                                               ((lastReel.y + lastReel.h) - firstReel.y));
			return rectForAllReels;
		}
		
		private  PhantomRect GetRectForReel (int iReelID)
		{
			PhantomRect pRect_AllReels;
			
			pRect_AllReels = new PhantomRect ();
			// Maps reels 0 to 5 onto their frame coords; any other ID returns the empty rect
			// created above.
			switch (iReelID)
			{
			case 0:
				
				pRect_AllReels = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_00));
				break;
			case 1:
				
				pRect_AllReels = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_01));
				break;
			case 2:
				
				pRect_AllReels = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_02));
				break;
			case 3:
				
				pRect_AllReels = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_03));
				break;
			case 4:
				
				pRect_AllReels = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_04));
				break;
			case 5:
				
				pRect_AllReels = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_05));
				break;
			}
			
			return pRect_AllReels;
		}

		public override void InitMathModel()
		{
			base.InitMathModel ();
			// Every later cast of mathModel to LavishLivingMathModel relies on this type.
			// InitSymbolLists reads pays from it and InitReelSets reads reel probabilities, so
			// this must run before both.
			mathModel = new LavishLivingMathModel();
			mathModel.SetMathLoader (pAssetMap_BullElephantHD.mathLoader);
			mathModel.InitMathVars ();
		}

		public override void InitPhantomSprites ()
		{
			base.InitPhantomSprites ();

			pList_NormalBonusLandingSprites = new PhantomArrayList<PhantomSprite> ();
		
			// Starts at fade 0; InitFSTransOut and UpdateFSTransIn fade it in and out.
			pSpriteFSTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.FRE_S_Lighting_Transition)],
				mPhantomMidPoint,
				0.0f);

			pSpriteFSTransition.SetScale(40);
		
			// Created visible, and also returned by GetGlobalReelframeScalingSprite for the
			// payline renderer's scaling.
			pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.Frame_Glow_Idle)], mPhantomMidPoint, 1.0f);

			pSpriteTouchToStart = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.pTextures[(int)(LavishLivingAssetMap.Textures.Touch_To_Start)],
				pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_XX_Touch_To_Start)), 
				0.0f);
			
			// Free-spin counter text starts at "0" and hidden; CountupFreeSpinsWon queues its text
			// changes and InitFSTransIn fades it in.
			pSprite_WinstackFreeSpinsText = 
				PhantomSpriteFactory.CreateFontSprite(pAssetMap_BullElephantHD.pFont_FreeSpins, 
				                                      pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_Free)),
				                                      0f,
				                                      "0",
				                                      1f);

			// Shows the retrigger award count that InitFSRetrigger writes into it.
			pSprite_WinstackFSRetriggerText =
				PhantomSpriteFactory.CreateFontSprite(pAssetMap_BullElephantHD.pFont_FreeSpins,
				                                      pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_Time)),
				                                      0f,
				                                      "0",
				                                      1f);				                                   

			pSprite_WinstackFreeAwardedText = PhantomSpriteFactory.CreateTextureSprite(
				pAssetMap_BullElephantHD.INF_FS_Awarded,
				pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_XTimesAwarded)),
				1f);
			// Hidden right after creation. ResetSpinBasedVariables re-enables infotexts only while
			// this and the triggered banner are both at fade 0.
			pSprite_WinstackFreeAwardedText.SetFadeLevel(0);
                                                         
			pSprite_BonusTriggered = PhantomSpriteFactory.CreateTextureSprite(
				pAssetMap_BullElephantHD.INF_FS_Bonus_Triggered,
				pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_FreeSpinsAwarded)),
				0);
                
			pSpriteFSRetrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.FRE_Bonus_Retrigger_PopInText)], 
				mPhantomMidPoint, 
				0f);
			
			// Both guarantee sprites take a Clone() of the animation rather than the asset map's
			// own instance.
			pSpriteBonusGuarantee = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.ALL_Bonus_Guarantee_Text)].Clone(),
				mPhantomMidPoint, 
				0f);

			// Offsets the winstack badge from the win-amount point: (500, 300) becomes (560, 291).
			// It is then drawn at 0.2 scale.
			PhantomPoint guaranteeWinstackMidpoint = pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_WIN));
			guaranteeWinstackMidpoint.x *= 1.12f;
			guaranteeWinstackMidpoint.y *= 0.97f;
			pSpriteBonusGuaranteeWinStack = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.ALL_Bonus_Guarantee_Text)].Clone(),
				guaranteeWinstackMidpoint, 
				0f);
			pSpriteBonusGuaranteeWinStack.SetScale(0.2f);

			pSprite_BonusHitAnimTimer = new PhantomSprite();
			
		}

		protected override void InitSymbolRanks ()
		{
			base.InitSymbolRanks ();
		}

		protected override void InitSymbolLists ()
		{
			base.InitSymbolLists ();
			
			pSymbolRect = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.SYM_MaskOut));
			
			// Index i doubles as the symbol ID, so the Scatter and Wild enum values must fall
			// inside 0 to 11.
			pSymbols_Main = new HydraSymbol[12];
			for (int i = 0; i < 12; ++i)
			{
				HydraSymbol pSym;

				// Scatter uses an empty tile map and animates through its AE comp with a relative
				// clip rect, wild uses its base animation plus an AE comp, and every other symbol
				// uses its base animation only. All three take their pays from the math model.
				if (i == (int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter)
				{
					pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.All_Symbol_Scatter)].SetRelativeClipRect(true);
					pSym = new HydraSymbol
							(i,
					        new AnimatingTileMap(),
					        pSymbolRect.w,
					        pSymbolRect.h);
					pSym.SetAECompAsSymbolAnimation(pAssetMap_BullElephantHD.aeCompAnims[(int)LavishLivingAssetMap.AECompAnims.All_Symbol_Scatter]);
					pSym.SetSymbolPay((mathModel as LavishLivingMathModel).GetHydraSymbolPays(i));
					pSym.SetIsScatterSymbol(true);
				}
				else if (i == (int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Wild)
                {
					pSym = new HydraSymbol
							(i,
					        pAssetMap_BullElephantHD.pAnims_BaseSymbols[i],
					        pSymbolRect.w,
					        pSymbolRect.h);
					pSym.SetAECompAsSymbolAnimation(pAssetMap_BullElephantHD.aeCompAnims[(int)LavishLivingAssetMap.AECompAnims.All_Symbol_Wild]);
					pSym.SetSymbolPay((mathModel as LavishLivingMathModel).GetHydraSymbolPays(i));
				}
				else
				{
					pSym = new HydraSymbol
							(i,
					        pAssetMap_BullElephantHD.pAnims_BaseSymbols[i],
					        pSymbolRect.w,
					        pSymbolRect.h);
					pSym.SetSymbolPay((mathModel as LavishLivingMathModel).GetHydraSymbolPays(i));
				}

				pSymbols_Main[i] = pSym;
			}

			// Sets the symbol roles after the loop. IsBonusSymbol on the scatter is what
			// ReelHasBonusSymbol and the bonus-symbol counts test.
			pSymbols_Main[(int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Wild].SetWildBehavior(true,true);
			pSymbols_Main[(int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter].SetIsBonusSymbol(true);
			pSymbols_Main[(int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter].SetWildBehavior(false,false);
			pSymbols_Main[(int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter].SetRenderBehavior(true,true);

		}
		
		protected override void InitReelSets ()
		{
			base.InitReelSets();
			
			// Each reel set gets its own probability table, while both share symbols and payline
			// shapes.
			int[][] iRandom2 = (mathModel as LavishLivingMathModel).GetReelProbsForSet(0);
			int[][] iRandom3 = (mathModel as LavishLivingMathModel).GetReelProbsForSet(1);
			
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), iRandom2);
			InitReelSet(1, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), iRandom3);
			
			// InitReelSet leaves every set inactive and hidden, so only set 0 is switched on here.
			pListReelSets[0].SetIsActive(true);
			
			pListReelSets[0].SetIsVisible(true);
		}
		
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();

			// InitReelSets reads shapes and colours from this configuration, so it has to exist
			// before reel sets are built.
			pPaylineConfiguration = new LavishLivingPaylineConfiguration_80_Lines();
		}
		
		/// <summary>
		/// Builds one reel set with the landing and multiplier callbacks and six reels fed by
		/// reelProbs. It is appended to pListReelSets, so sets must be built in ID order for
		/// reelSetID to match the list index used elsewhere.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraReelSet pReelSet = new HydraReelSet (true);
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.AttachPaylineShapes (paylines);
			pReelSet.AttachPaylineColors (paylineColors);
			pReelSet.SetReelSetID (reelSetID);
			pReelSet.SetBetPerLine (m_iBetPerLine);
			pReelSet.SetPaylinesBetCount (m_iPaylinesBetCount);
			pReelSet.SetUseConstantPaylineCycleRate (true);
			pReelSet.SetDashboardMessageRect(pList_HydraBaseCoords [(int)HydraBaseCoords.DASHBOARD]);

			for (int iReelCounter = 0; iReelCounter < iNumberOfReels; ++iReelCounter)
			{
				// reelProbs needs one entry per reel, six in all. Each reel clips to its own frame
				// rect and does not wind up before spinning.
				HydraSlotReel pReel = new HydraSlotReel(iReelCounter, symbols, reelProbs[iReelCounter], iNumberOfRows, GetClipRectForReelOnSet(reelSetID, iReelCounter), true);
				pReel.SetWindupDurationDivisor(fGameWindupDurationDivisor);
				pReel.SetWindupRiseDivisor(fGameWindupRiseDivisor);
				pReel.SetDoesReelWindUpBeforeSpinning (false);
				pReelSet.Add(pReel);
			}
            
			HydraSymbolScalingPaylineRenderer pPaylineRenderer = SetupPaylineRenderer();

			pReelSet.AttachPaylineRenderer(pPaylineRenderer);
			pReelSet.SetIsActive(false);
			pReelSet.SetIsVisible(false);
			pReelSet.SetDoBroadcastLineInfo(true);
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
		}
		
		/// <summary>
		/// Winning symbols are cloned and scaled up to GetWinningSymbolMaxScale with a shadow
		/// texture at a small fixed offset. The renderer's interval is 0.4 of the payline cycle
		/// interval.
		/// </summary>
		private HydraSymbolScalingPaylineRenderer SetupPaylineRenderer()
        {
			PhantomTexture pTextureShadow = pAssetMap_BullElephantHD.SYM_Shadow;
			float renderedShadowOffstX = 0.0048828125f;
			float renderedShadowOffstY = 0.008680556f;
			PhantomPoint pShadowOffset = new PhantomPoint(renderedShadowOffstX,renderedShadowOffstY);
			HydraSymbolScalingPaylineRenderer pReturnValue = new HydraSymbolScalingPaylineRenderer(new HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc(GetGlobalReelframeScale), null, GetWinningSymbolMaxScale(),GetPaylineCycleInterval()*.4f, pPoint_ReelframeMinCenter, pTextureShadow, null, null, pShadowOffset);
			pReturnValue.SetShouldAllClonedSymbolsAnimate(true);
			return pReturnValue;
        }
        
		protected override float GetWinningSymbolMaxScale ()
		{
			return 1.05f;
		} 
		
		public override void InitInfotexts ()
		{
			// Three infotext sprites rotate through HydraInfotext: the ribbon animation and two
			// texture panels. Each starts at fade 0 and is shown by the transition delegates
			// below.
			pSprites_InfoTexts = new PhantomSprite[3];
			pInfoText_Base = new HydraInfotext(1, 3);

			pSprites_InfoTexts[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.INF_Ribbon_Text_Info_Line_Anim)], 
			                                                                          mPhantomMidPoint, 
			                                                                         _FLOAT0);
			pSprites_InfoTexts[0].SetFadeLevel(_FLOAT0);
	        pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprites_InfoTexts[0], TransInInfotext, TransOutInfotext);
			
			pSprites_InfoTexts[1] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.INF_FS_Is_Wild,
			    pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_FreeSpinsAwarded)), _FLOAT0);
			pSprites_InfoTexts[1].SetFadeLevel(_FLOAT0);
	        pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprites_InfoTexts[1], TransInInfotext, TransOutInfotext);

			pSprites_InfoTexts[2] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.INF_FS_Random_Wild,
			    pAssetMap_BullElephantHD.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_FreeSpinsAwarded)), _FLOAT0);
			pSprites_InfoTexts[2].SetFadeLevel(_FLOAT0);
	        pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprites_InfoTexts[2], TransInInfotext, TransOutInfotext);

			// The infotext checks for updates on the SPIN_STARTED event.
			pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
            pInfoText_Base.SetEnabled(true);
        }
        
		/// <summary>
		/// Returns how long the transition takes. With start 1000 the fade runs from 1000 to 1150
		/// and 200 is returned; in insta-spin mode it returns 0 and queues nothing.
		/// </summary>
		protected float TransInInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			float fCurrTime = fStartTime;
			if (!this.bInstaSpinsEnabled) {
				pSprite.QueueFade(fCurrTime, _FLOAT0, _FLOAT1, 150);
				fCurrTime += 200;
			}
	        return (fCurrTime - fStartTime);
        }
        
		/// <summary>
		/// Fades out over 400 and reports 400, or 0 in insta-spin mode.
		/// </summary>
		protected float TransOutInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			float fCurrTime = fStartTime;
			if (!this.bInstaSpinsEnabled) {
				pSprite.QueueFade(fCurrTime, _FLOAT1, _FLOAT0, 400);
				fCurrTime += 400;
			}
	        return (fCurrTime - fStartTime);
        }
		
		/// <summary>
		/// Called as each reel lands. It adds that reel's bonus symbols to the spin total and,
		/// unless this is the last reel, stops the next reel 250 later, so the reels stop in a
		/// chain.
		/// </summary>
		public override void HandleReelLandedEvent (int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent (reelSetID, reelID);
			
			iTotalNumberOfBonusSymbolsLanded += GetNumberOfBonusSymbolsOnReel(GetAppropriateReelSet(), reelID);
			
			bool bLastReel = ((reelID == pListReelSets[GetAppropriateReelSet()].GetNumberOfReels()-1));
			if (!bLastReel)
			{
				pListReelSets[GetAppropriateReelSet()].StopReel(reelID+1, 250); 
			}

			if (ReelHasBonusSymbol(reelID))
			{
				// Celebrates a landing only while three are still reachable. Reels 0 to 3 always
				// qualify. Reel 4 needs one earlier celebration, because only reel 5 is left, and
				// reel 5 needs two. For example, a bonus on reel 4 with none before it gets the
				// plain stop sound.
				if (iNumberOfBonusSymbolsLanded >= 2 || 
				         reelID <= 3 || // If we have a bonus symbol on the the reel 3 or less, we know that a bonus must still be able to land
				         (reelID == 4 && iNumberOfBonusSymbolsLanded >= 1))
				{
					PlayBonusLanding(GetAppropriateReelSet(), reelID);
					++iNumberOfBonusSymbolsLanded;
					// The count was just incremented, so the first celebrated landing plays sample
					// 0, the second sample 1, and so on, up to one per reel.
					pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumberOfBonusSymbolsLanded-1].Play();		
				}
				else
				{
					pAssetMap_Blade.pSample_ReelStop.Play();
				}
			}
			else
			{
				pAssetMap_Blade.pSample_ReelStop.Play();
			}
		}
		
		/// <summary>
		/// Scans rows 1 to 4 of the reel and stops at the first bonus symbol.
		/// </summary>
		protected virtual bool ReelHasBonusSymbol(int iReelID)
		{
			bool bHasBonusSym = false;
			int iIndex;
			
			int iNumberOfVisibleRows = 4;
			
			for (iIndex = 1; !bHasBonusSym && iIndex <= iNumberOfVisibleRows; ++iIndex)
				if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iIndex).IsBonusSymbol())
					bHasBonusSym = true;
			
			return bHasBonusSym;
		}
		
		/// <summary>
		/// Plays the hit animation on the scatter's cell, starting 350 after now: it fades in over
		/// 500, runs for its duration D, then fades out. With D = 1000, fade in and play start at
		/// +350 and fade out at +1350. The timer dummy is queued at +2350, one more D after that.
		/// In insta-spin mode nothing is queued.
		/// </summary>
		private void PlayBonusLanding(int reelSetID, int reelID)
		{
			float fAnimStartTime = PhantomUtil.PhantomGetTimeMS();
			// Uses the active reel set and the scatter's row on this reel; the reelSetID argument
			// plays no part.
			int iMidSymbolRow = GetSymbolRowOnReel(GetAppropriateReelSet(), reelID, (int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
			PhantomPoint pMidOfCell = GetSymbolMidPosition(GetAppropriateReelSet(), reelID, (iMidSymbolRow));
			if (!bInstaSpinsEnabled) {
				fAnimStartTime += 350;
				
				PhantomSprite pSpriteBonusLanding = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.FRE_S_Lighting_Normal_HIT)],
				                                                                                     pMidOfCell,
				                                                                                     0f);
				pSpriteBonusLanding.QueueFadeFromCurrent(fAnimStartTime, 1f, 500f);
				
				pSpriteBonusLanding.QueueStartAnimation(fAnimStartTime);
				fAnimStartTime += pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.FRE_S_Lighting_Normal_HIT)].GetAnimationDuration(-1, -1, -1f);
				
				pSpriteBonusLanding.QueueFadeFromCurrent(fAnimStartTime, 0f, 500f);
				
				// Queue fake event for when the bonus hits to go off to ensure it ends before we are done
				pSprite_BonusHitAnimTimer.QueueDummyAction(fAnimStartTime + pAssetMap_BullElephantHD.aeCompAnims[(int)(LavishLivingAssetMap.AECompAnims.FRE_S_Lighting_Normal_HIT)].GetAnimationDuration(-1, -1, -1f), 1f);
				
				this.pList_NormalBonusLandingSprites.Add(pSpriteBonusLanding);
			}
		}

		/// <summary>
		/// The celebration manager is cast to the Blade and game-specific types to set bang-ups,
		/// stingers, particles, the big-win meter and fonts. It takes the first three coin samples
		/// as big-win sounds and sound 1 as free-spin music.
		/// </summary>
		public override void InitCelebrations ()
		{
			pSlotCelebrationManager = new LavishLivingCelebrations
			(
				ShowAsCash,
				bCountupFreeSpinsInstantly
			);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups (pAssetMap_Blade.pSamples_BladeBangUps);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers (pAssetMap_Blade.pSamples_BladeStingers);
			pSlotCelebrationManager.AddMainParticleSystem (pAssetMap_Blade.pParticle_CoinSpray, 3);
			pSlotCelebrationManager.AddMainParticleSystem (pAssetMap_Blade.pParticle_Jewels, 4);
			
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams (pAssetMap_Blade.pParticle_BladeHoG); 
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite (assetMap_HydraBase.pTexture_coloredBox, 0.75f);
			
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont (pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash (pAssetMap_Blade.pParticle_BladeWinMeter);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect (pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
			
			PhantomSample[] bigWinSounds = pAssetMap_Blade.pSample_Coins;
			((LavishLivingCelebrations)pSlotCelebrationManager).SetBigWinSounds(bigWinSounds[0], bigWinSounds[1], bigWinSounds[2]);
			((LavishLivingCelebrations)pSlotCelebrationManager).FreeSpinMusic = pAssetMap_BullElephantHD.bullElephantSounds[1];
		}
		
		protected override void HandleShowWinningLine (SlotEvent e)
		{
			base.HandleShowWinningLine (e);
			// When the bonus guarantee applies, the winstack badge is shown only while the
			// free-spins line is the line on display.
			if (bUseBonusGuarantee)
			{
				SlotEventShowWinningLine eDerived = e as SlotEventShowWinningLine;
				WinningLineInfo pLine = eDerived.winningLines.At(eDerived.currentShowingIndex);
				if (pLine.winningLineType == this.freeSpinsLineType)
				{
					pSpriteBonusGuaranteeWinStack.SetFadeLevel(_FLOAT1);
				}
				else
				{
					pSpriteBonusGuaranteeWinStack.SetFadeLevel(_FLOAT0);				
				}
			}
		}

		/// <summary>
		/// For a free-spins line, gathers every scatter in rows 1 to 4 of all six reels of reel set
		/// 0. Each one becomes a winning position and a symbol of interest, and the last one found
		/// is kept as the winning symbol. Three scatters give a winningSymbolCount of 3 with an RGB
		/// 199/21/133 paybox.
		/// </summary>
		protected override void SetWinningLinesForBonus (BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			base.SetWinningLinesForBonus (pBonusInfo, iSetIDToQuery);
			
			pBonusInfo.line.iReelSet = iSetIDToQuery;
			if (pBonusInfo.line.winningLineType == this.freeSpinsLineType)
			{
				PhantomArrayList<HydraSymbol> pList_SymbolsInPayLine = new PhantomArrayList<HydraSymbol>();
				
				int iNumberOfWinningSymbols = 0;
				
				int iReelNumber, iCellNumber;
				HydraSymbol pWinningSymbol;
				for (iReelNumber = 0; iReelNumber < 6; ++iReelNumber)
				{
					for (iCellNumber = 1; iCellNumber < 5; ++iCellNumber)
					{
						pWinningSymbol = pListReelSets[0].GetHydraSymbolImage(iReelNumber, iCellNumber);
						
						if (pWinningSymbol.GetIndex() == (int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter)
						{
							pBonusInfo.line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReelNumber, iCellNumber));
							pBonusInfo.line.AddSymbolOfInterest(iReelNumber, iCellNumber);
							pBonusInfo.line.SetWinningHydraSymbol(pWinningSymbol);
							
							pList_SymbolsInPayLine.Add(pWinningSymbol);
							++iNumberOfWinningSymbols;
						}
					}
				}
				
				pBonusInfo.line.SetSymbolsInPayline(pList_SymbolsInPayLine);
				pBonusInfo.line.payboxColor = new PhantomColor(199.0f / 255.0f, 21.0f / 255.0f, 133.0f / 255.0f, _FLOAT1);
				
				pBonusInfo.line.winningSymbolCount = iNumberOfWinningSymbols;
			}
		}
                        		
        /// <summary>
        /// Retrigger, trans-in and trans-out wait 50, or 0 in insta-spin mode; every other bonus ID
        /// gets 10.
        /// </summary>
        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            switch (iBonusID)
            {
                case (int)BonusIDs.RETRIGGER :
				return (bInstaSpinsEnabled ? 0 : 50);
				
                case (int)BonusIDs.TRANSIN :
				return (bInstaSpinsEnabled ? 0 : 50);
				
                case (int)BonusIDs.TRANSOUT :
				return (bInstaSpinsEnabled ? 0 : 50);
            }
			
            return 10f;
        }
        
		/// <summary>
		/// Only trans-out gets its own exit time; the other IDs fall back to 10.
		/// </summary>
		protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
			case (int)BonusIDs.TRANSOUT :
				return (bInstaSpinsEnabled ? 0 : 50);;
			}
			
			return 10f;
		}
		
		public override void InitBonusTriggered()
		{
			switch (GetCurrentBonusID())
			{
			case ((int)BonusIDs.FREE):
				PhantomLog.Debug("freespin");
				break;

			case ((int)BonusIDs.TRANSIN):
				PhantomLog.Debug("transin");
				break;
			}
			
			// Only the trans-in bonus does visual work here.
			float fQueueTimer = PhantomUtil.PhantomGetTimeMS();
			if (GetCurrentBonusID() == (int)BonusIDs.TRANSIN)
			{
				// Infotexts are turned off so the triggered banner is not covered.
				pInfoText_Base.SetEnabled(false);
				
				// Rebuilds the winning lines from the newest entry on the bonus stack before
				// payline cycling starts, so the scatters get highlighted.
				SetWinningLinesForBonus(m_CurrentBonusStack[m_CurrentBonusStack.Size()-1], GetAppropriateReelSet());
				StartPaylineCycling(GetAppropriateReelSet());
                if (!bInstaSpinsEnabled)
                {
				    pNewWinstack.FadePayText(false, 0f);
				    pNewWinstack.FadeMiniSymbolsArea(false, 0f);
				}
				// The triggered banner fades in over 1000 together with the bells. It stays up
				// until InitFSTransIn fades it out.
				pSprite_BonusTriggered.QueueFade(fQueueTimer, 0, 1, _FLOAT_THOUSAND);
				pAssetMap_Blade.pSample_Bells.Play();				
				if (!bInstaSpinsEnabled) {
					pSprite_Timer.QueueFade(fQueueTimer, 0, 2000);
				}
			}
		}
		
		protected override void HandleWinningSpin (long lWinAmount)
		{
			base.HandleWinningSpin (lWinAmount);
			
			// Infotexts are disabled on both branches. During free spins the intro sample is also
			// muted; ResetSpinBasedVariables restores it on the next spin while the intro is still
			// playing.
			if (IsDoingFreeSpins == false)
			{
				pInfoText_Base.SetEnabled(false);
			}
			else
			{
				pInfoText_Base.SetEnabled(false);
				pAssetMap_BullElephantHD.bullElephantSounds[2].SetVolume(0F);;
			}
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			// Skipped in insta-spin mode and while coming out of free spins. Otherwise it removes
			// the free-spins line from reel set 0 and brings back the winstack pay text.
			if (!bInstaSpinsEnabled && !isCameOutFS) {
				RemoveCurrentFSTriggerWinningLine(0);
				pNewWinstack.FadePayText(true, 0f);
				pNewWinstack.Enabled = true;
			}
		}
		
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();

			if (!bInstaSpinsEnabled)
			{
				// The winstack is cleared at the start of free spins so base-game wins do not
				// carry over.
				pNewWinstack.Reset(true);
				pNewWinstack.Enabled = true;
			}
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// Reads reels from both reel sets, so the cheat window must be built after
			// InitReelSets.
			GenerateFreeSpinsCheat();
			
			pCheatWindow.AddCustomCheat("Trigger FreeSpins", TriggerFreeSpinsCheat, true);
			pCheatWindow.AddCustomCheat("Kill FreeSpin", GenerateResetNumberOfFSCheat, true);
			pCheatWindow.AddCustomCheat("Trigger BigWin", TriggerBigSpinsCheat, true);
			pCheatWindow.AddCustomCheat("Cheat Clump Symbol", ForceClumpSymbol, true);
			pCheatWindow.AddCustomCheat(GetClumpName((mathModel as LavishLivingMathModel).CheatClumpSymbol), CheatShowReveal, true);
			// Taken right after the last button was added, so it refers to the clump-name button.
			iCheatShowClumpID = pCheatWindow.GetLastCustomButtonIndex();
		}
		
		public override void HandleCheatInput()
		{
			base.HandleCheatInput();
			if (PhantomGame.CONFIG_IsCheatingEnabled)
			{
				// Relabels the clump button each time with the math model's current clump symbol,
				// as changed by ForceClumpSymbol.
				pCheatWindow.SetCheatText(iCheatShowClumpID, GetClumpName((mathModel as LavishLivingMathModel).CheatClumpSymbol));
			}
		}
		
		private void CheatShowReveal(ButtonEvent e)
		{
		}
		
		/// <summary>
		/// Steps the math model's clump array ID; the new name appears in the button label on the
		/// next HandleCheatInput.
		/// </summary>
		private void ForceClumpSymbol(ButtonEvent e)
		{
			(mathModel as LavishLivingMathModel).CheatClumpArrayID++;
		}
		
		private string GetClumpName (int iSymbolID)
		{
			// IDs 1 to 10 have names; any other value, including 0, reads "Set to random".
			switch (iSymbolID)
			{
			case 1:
				return "LION";
			case 2:
				return "MONKEY";
			case 3:
				return "MASK";
			case 4:
				return "SHEILD";
			case 5:
				return "ACE";
			case 6:
				return "KING";
			case 7:
				return "QUEEN";
			case 8:
				return "JACK";
			case 9:
				return "TEN";
			case 10:
				return "NINE";
			}
			return "Set to random";
		}
		
		private void GenerateResetNumberOfFSCheat(ButtonEvent e)
		{
			// Leaves one free spin remaining in the current round.
			m_iNumberOfFreeSpins = 1;
		}

		/// <summary>
		/// Builds a 2 × 6 × 1 table of stops, one per reel in each set, each chosen so that reel
		/// lands a scatter. The table is handed to the cheat window's free-spin cheat.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int iReel, iReelSet;
			HydraReelSet pReelSet;
			int[][][] iFreeSpinsCheat = new int[2][][];
			for (iReelSet = 0; iReelSet < 2; ++iReelSet)
			{
				iFreeSpinsCheat[iReelSet] = new int[6][];
				pReelSet = pListReelSets.At(iReelSet);
				for (iReel = 0; iReel < 6; ++iReel)
				{
					iFreeSpinsCheat[iReelSet][iReel] = new int[1];
					iFreeSpinsCheat[iReelSet][iReel][0] = pReelSet.GetReel(iReel).GetRandomReelStopForDesiredLandingSymbol((int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
				}
			}
			
			pCheatWindow.ActivateFreeSpinCheat(iFreeSpinsCheat);
		}

		private void TriggerBigSpinsCheat(ButtonEvent e)
		{			
			// Places each reel of the active set at the fixed stops below and registers them as
			// the forced outcome.
			int[][] iTriggerCheat = new int[iNumberOfReels][];
			iTriggerCheat[0] = new int[1];
			iTriggerCheat[1] = new int[1];
			iTriggerCheat[2] = new int[1];
			iTriggerCheat[3] = new int[1];
			iTriggerCheat[4] = new int[1];
			iTriggerCheat[5] = new int[1];
			
			HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
			iTriggerCheat[0][0] = 5;
			iTriggerCheat[1][0] = 54;
			iTriggerCheat[2][0] = 25;
			iTriggerCheat[3][0] = 34;
			iTriggerCheat[4][0] = 38;
			iTriggerCheat[5][0] = 14;
			

			// The loop bound comes from the reel set, which must hold no more reels than the six
			// rows of iTriggerCheat.
			for (int c = 0; c < pReelSet.GetNumberOfReels(); ++c)
			{
 				pReelSet.GetReel(c).SetReelPosition(iTriggerCheat[c][0]);
			}
			pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(iTriggerCheat);
			pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
		}
		
		private void TriggerFreeSpinsCheat(ButtonEvent e)
		{
			int[][] iTriggerCheat = new int[iNumberOfReels][];
			iTriggerCheat[0] = new int[1];
			iTriggerCheat[1] = new int[1];
			iTriggerCheat[2] = new int[1];
			iTriggerCheat[3] = new int[1];
			iTriggerCheat[4] = new int[1];
			iTriggerCheat[5] = new int[1];
			
			HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
			// Asks every reel for a stop that lands a scatter, so up to six can show, above the
			// three needed for the trigger.
			iTriggerCheat[0][0] = pReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
			iTriggerCheat[1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol((int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
			iTriggerCheat[2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
			iTriggerCheat[3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol((int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
			iTriggerCheat[4][0] = pReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol((int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
			iTriggerCheat[5][0] = pReelSet.GetReel(5).GetRandomReelStopForDesiredLandingSymbol((int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter);
			
 			for (int c = 0; c < pReelSet.GetNumberOfReels(); ++c)
			{
 				pReelSet.GetReel(c).SetReelPosition(iTriggerCheat[c][0]);
			}
			pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(iTriggerCheat);
			pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
		}

		/// <summary>
		/// Turns a payline shape into one position per reel, with the row taken from the shape. A
		/// negative index returns an empty list.
		/// </summary>
		private PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
		{
			PhantomArrayList<SlotSymbolPosition> pSlotSymbolPositions = new PhantomArrayList<SlotSymbolPosition>();
			
			if (iPaylineIndex > -1)
			{
				int[][] iPaylines = pPaylineConfiguration.GetPaylineShapes();
				int[] iPayline = iPaylines[iPaylineIndex];
				
				for (int iReelID = 0; iReelID < iPayline.Length; ++iReelID)
				{
					pSlotSymbolPositions.Add(new SlotSymbolPosition(iReelID, iPayline[iReelID]));
				}
			}
			
			return pSlotSymbolPositions;
		}

		/// <summary>
		/// Builds the free-spins total as a winning line on reel set 0, then adds the scatters as
		/// in SetWinningLinesForBonus.
		/// </summary>
		protected override void AddFreeSpinWinInfoToRelevantPaylineList (WinningLineInfo line)
		{
			int iBonusGuaranteeValue = (mathModel as LavishLivingMathModel).GetBonusGuaranteeThreshold();
			// Bonus guarantee floor. If the win plus the offset falls below threshold × total bet,
			// the win is raised to that product minus the offset. For example, threshold 10, bet
			// 100, offset 0 and win 600 becomes 1000.
			if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < iBonusGuaranteeValue * GetTotalBetAmount(false))
				m_i64FreeSpinWinAmount = iBonusGuaranteeValue * GetTotalBetAmount(false) - i64BonusGuaranteeOffset;	
			
			WinningLineInfo pWinningLine = new WinningLineInfo();
			PhantomArrayList<HydraSymbol> pList_SymbolsInPayLine = new PhantomArrayList<HydraSymbol>();
			pWinningLine.creditsWon = m_i64FreeSpinWinAmount;			
			// The line's text comes from the credits after the floor has been applied.
			pWinningLine.text = GetFreeSpinsPaidText(pWinningLine.creditsWon);
			pWinningLine.winningLineType = this.freeSpinsLineType;
			
			int iNumberOfWinningSymbols = 0;
			
			int iReelNumber, iCellNumber;
			HydraSymbol pWinningSymbol;
			for (iReelNumber = 0; iReelNumber < 6; ++iReelNumber)
			{
				for (iCellNumber = 1; iCellNumber < 5; ++iCellNumber)
				{
					pWinningSymbol = pListReelSets[0].GetHydraSymbolImage(iReelNumber, iCellNumber);

					if (pWinningSymbol.GetIndex() == (int)LavishLivingAssetMap.AnimBaseSymbolIDs_New.Scatter)
					{
						pWinningLine.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReelNumber, iCellNumber));
						pWinningLine.AddSymbolOfInterest(iReelNumber, iCellNumber);
						pWinningLine.SetWinningHydraSymbol(pWinningSymbol);
						
						pList_SymbolsInPayLine.Add(pWinningSymbol);
						++iNumberOfWinningSymbols;
					}
				}
			}
			
			pWinningLine.SetSymbolsInPayline(pList_SymbolsInPayLine);
			pWinningLine.payboxColor = new PhantomColor(199.0f / 255.0f, 21.0f / 255.0f, 133.0f / 255.0f, _FLOAT1);
			
			pWinningLine.winningSymbolCount = iNumberOfWinningSymbols;
			
			pListReelSets[0].AddWinningLine(pWinningLine);
		}

		public override void InitBonus ()
		{
			base.InitBonus ();
		}

		public override void UpdateBonus ()
		{
			base.UpdateBonus();
		}
		protected void InitFSIntro()
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			// Queues a single dummy action on the timer at the current time.
			pSprite_Timer.QueueDummyAction(fCurrTime, 1);
		}
		public override void TriggerFreeSpins()
		{
			base.TriggerFreeSpins();
		}
		
		public override void RenderPreSymbolLayer ()
		{
			// The winstack exists only outside insta-spin mode, so both draw and update are
			// skipped there.
			if (!bInstaSpinsEnabled) {
				this.pNewWinstack.Draw ();
			}
		}
		
		public override void UpdatePreSymbolLayer ()
		{
			if (!bInstaSpinsEnabled) {
				this.pNewWinstack.Update ();
			}
		}
		
		private float GetFreeSpinCountupDuration()
		{
			// Allows 150 per awarded spin, so 10 spins give 1500.
			int iNumFS = GetNumberOfFreeSpinsAwarded();
			float fTimePerFSAward = 150;
			return (iNumFS * fTimePerFSAward);
		} 
		
		protected override void InitFSTransOut ()
		{
			int iBonusGuaranteeValue = (mathModel as LavishLivingMathModel).GetBonusGuaranteeThreshold();
			// Uses the same comparison as AddFreeSpinWinInfoToRelevantPaylineList to decide
			// whether the guarantee text is shown in UpdateFSTransOut.
			bUseBonusGuarantee = m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < iBonusGuaranteeValue * GetTotalBetAmount(false);
			
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled) {
				// The transition fades in over 500 while sound 0 plays; the timer finishes at
				// +500, which releases substate 0 of UpdateFSTransOut.
				pSpriteFSTransition.QueueFadeFromCurrent(fQueueTime, 1f, 500f);
				pSprite_Timer.QueuePlaySound (fQueueTime, (pAssetMap_BullElephantHD.bullElephantSounds [0]));
				
				fQueueTime += 500;
				pSprite_Timer.QueueDummyAction(fQueueTime, 0f);
			}
			iBonusSubstate = 0;
		}
		
		protected override void InitFSRetrigger()
		{
			// Time is taken before the base call, so the queued actions start from the moment the
			// retrigger began.
			float fQueueTime = PhantomUtil.PhantomGetTimeMS();
			base.InitFSRetrigger();
			if (!bInstaSpinsEnabled) {
				// The retrigger banner and count fade in over 500 and hold for 3000, then cut out.
				// The timer finishes at +3000, which lets UpdateFSRetrigger continue.
				pSpriteFSRetrigger.QueueFade(fQueueTime, 0, 1, 500);
				
				pSprite_WinstackFSRetriggerText.SetText (GetNumberOfRetriggerSpinsAwarded().ToString());
				pSprite_WinstackFSRetriggerText.QueueFade(fQueueTime, 0, 1, 500);
				pSprite_WinstackFSRetriggerText.QueueStartAnimation(fQueueTime);
			
				pSprite_WinstackFreeSpinsText.QueueStartAnimation(fQueueTime);
			
				fQueueTime += 3000;
				pSprite_WinstackFSRetriggerText.QueueFade(fQueueTime, 1f, 0f, 0f);
				pSpriteFSRetrigger.QueueFade(fQueueTime, 1f, 0f, 0f);
				pSprite_Timer.QueueDummyAction(fQueueTime, 0f);
			}
		}
		
		private void CallFSSoundLoop ()
		{
			// Called by HydraTime when the intro sample's length has elapsed; it switches from the
			// intro to the free-spin music.
			IsFSIntroPlaying = false;
			pSlotCelebrationManager.StartFreeSpinMusic ();
		}
		
		private void CallFSTransOutSoundLoop ()
		{
		}
		
		protected override void InitFSTransIn ()
		{
			base.InitFSTransIn();

			// Stops any running celebration before the free-spin intro.
			pSlotCelebrationManager.StopCelebrations ();
			
			// Start showing winstack elements and go through the symbols?
			float fQueueTimeStart = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled) {
				isCameOutFS = true;
				
				// The triggered banner is held for 1000. As it fades out, the awarded text and
				// counter fade in and the counter counts up; the timer finishes after the last
				// count step.
				pSprite_BonusTriggered.QueueFadeFromCurrent(fQueueTimeStart, 1f, 100);
				fQueueTimeStart += 1000;
				pSprite_BonusTriggered.QueueFadeFromCurrent(fQueueTimeStart, 0f, 100);
				
				pSprite_WinstackFreeAwardedText.QueueFadeFromCurrent(fQueueTimeStart, 1f, 100);
				pSprite_WinstackFreeSpinsText.QueueFadeFromCurrent(fQueueTimeStart, 1f, 100);
				
				fQueueTimeStart = CountupFreeSpinsWon (fQueueTimeStart);
				
				pSprite_Timer.QueueDummyAction(fQueueTimeStart, 1f);
			}
			// Set in insta-spin mode as well, where UpdateFSTransIn jumps straight to 3.
			iBonusSubstate = 1;
		}
        
        /// <summary>
        /// Trans-in state machine. In step 1 it waits for the countup, cycles the winning lines and
        /// blinks the touch prompt until a click. Step 2 clears the intro sprites and fades the
        /// transition out. Step 3 starts the intro sample and checks the payout status.
        /// </summary>
        protected override void UpdateFSTransIn ()
        {
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled) {
				if (this.pSprite_Timer.ActionsComplete() && iBonusSubstate == 1) {
					
					this.AdvanceWinningLines();
					// A click is read only after the countup timer has finished, so earlier taps
					// do not skip ahead.
					bool bClicked = PhantomUtil.IsMouseButtonUp();
					
					// Re-queues the blink whenever the previous one has finished. Each 2250-long
					// cycle waits 750, fades in over 500, waits until +1500, fades out over 500
					// and ends at +2250.
					if (pSpriteTouchToStart.ActionsComplete() && !bClicked)
					{
						fCurrTime += 750;
						pSpriteTouchToStart.QueueFade(fCurrTime, 0, 1, 500);
						
						fCurrTime += 750;
						pSpriteTouchToStart.QueueFade(fCurrTime, 1, 0, 500);
						
						fCurrTime += 750;
						pSpriteTouchToStart.QueueDummyAction(fCurrTime, 0);
					}
					
					if (bClicked)
					{
						if (!this.bInstaSpinsEnabled)
						{
							this.pNewWinstack.Reset(true);
							this.pNewWinstack.Enabled = true;
						}
						// After a click, the transition fades in over 1000 and plays, and the
						// timer finishes at +1500 before step 2.
						pSpriteFSTransition.QueueFadeFromCurrent(fCurrTime, 1f, _FLOAT_THOUSAND);
						pSpriteFSTransition.StartAnimation();
						fCurrTime += 1500;
						pSprite_Timer.QueueDummyAction(fCurrTime, 0f);
						iBonusSubstate = 2;
					}
				}
				else if (this.pSprite_Timer.ActionsComplete() && iBonusSubstate == 2)
				{
					// The prompt's blink queue is cleared before fading it, otherwise a queued
					// fade-in could bring it back.
					pSpriteTouchToStart.ClearActionsQueue();
					pSpriteTouchToStart.QueueFadeFromCurrent(fCurrTime, 0, 100);
					pSprite_WinstackFreeAwardedText.QueueFadeFromCurrent(fCurrTime, 0, 100);
					pSprite_WinstackFreeSpinsText.ClearActionsQueue();
					pSprite_WinstackFreeSpinsText.QueueFadeFromCurrent(fCurrTime, 0, 100);
					pInfoText_Base.SetEnabled(true);
                   
					fCurrTime += 500;
					// The transition fades out starting at +500 and the timer ends at +1000, which
					// leads to step 3.
					pSpriteFSTransition.QueueFadeFromCurrent(fCurrTime, 0f, _FLOAT_THOUSAND);
            
					fCurrTime += 500;
					pSprite_Timer.QueueDummyAction(fCurrTime, 0f);
					iBonusSubstate = 3;				
				}
				else if (this.pSprite_Timer.ActionsComplete() && iBonusSubstate == 3)
				{
					IsFSIntroPlaying = true;
					
					pAssetMap_BullElephantHD.bullElephantSounds[2].Play();
					// Schedules CallFSSoundLoop for when the intro sample ends.
					HydraTime.StartTimer(pAssetMap_BullElephantHD.bullElephantSounds[2].GetSampleLength(), false, iFSLOOPTimerID, CallFSSoundLoop);
					
					CheckPayoutStatus();
				}
			} else {
				iBonusSubstate = 3;
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Queues the counter text from 1 to N at a fixed step and returns the time after the last
		/// step. The step depends on N: 125 up to 10, 80 up to 25, 50 up to 100, and 25 above that.
		/// For example, 12 spins give text at t, t+80, …, t+880 and return t+960.
		/// </summary>
		protected float CountupFreeSpinsWon (float fTime)
		{
			int iFirst = 0;
			int iSecond = 1;
			int iThird = 2;
			bool[] playSound = new bool[3];
					
			float fIncrement;
			if (this.GetNumberOfFreeSpinsAwarded() <= 10)
			{
				fIncrement = 125f;
				playSound[iFirst] = true;
			}
			else if (this.GetNumberOfFreeSpinsAwarded() <= 25)
			{
				fIncrement = 80f;
				playSound[iSecond] = true;
			}
			else if (this.GetNumberOfFreeSpinsAwarded() <= 100)
			{
				fIncrement = 50f;
				playSound[iThird] = true;
			}
			else
			{
				fIncrement = 25f;
			}
			// The click sound plays on every step up to 10 spins, on even steps for 11 to 25, on
			// every sixth step for 26 to 100, and not at all above 100.
			for (int i = 1; i <= this.GetNumberOfFreeSpinsAwarded(); fTime += fIncrement, ++i)
			{
				pSprite_WinstackFreeSpinsText.QueueChangeText(fTime, i.ToString( ));
				if (playSound[iFirst])
				{
					pSprite_WinstackFreeSpinsText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
				}
				else if (playSound[iSecond] || playSound[iSecond])
				{
					if (i % 2 == 0)
					{
						pSprite_WinstackFreeSpinsText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
					}
				}
				if (playSound[iThird])
				{
					if (i % 6 == 0)
					{
						pSprite_WinstackFreeSpinsText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
					}
				}
			}
			
			return fTime;
		}
		
		protected override void UpdateFSRetrigger()
		{
			// Waits for the 3000 hold queued in InitFSRetrigger.
			if (pSprite_Timer.ActionsComplete())
				CheckPayoutStatus();
		}
			
		protected override void UpdateFSTransOut ()
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();

			// Asks for the free-spin music to stop over 250 on every frame of this phase.
			pSlotCelebrationManager.StopFreeSpinMusic (250);
			
			// Step 0 runs once the transition fade from InitFSTransOut is done. It restores the
			// base game, with isCameOutFS still set, then fades the transition out starting at
			// +50. With the guarantee, its text shows at +550 and fades at +1450, and the timer
			// ends there; without it the timer ends at +550.
			if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 0)
			{
			   	CalibrateNormalSpins();
			   	if (!bInstaSpinsEnabled) {
				   	pNewWinstack.Reset(true);
				   	pNewWinstack.Enabled = true;
			   	}
				
				pInfoText_Base.SetEnabled(true);
                if (!this.bInstaSpinsEnabled)
                {
				    fCurrTime += 50;
				    pSpriteFSTransition.QueueFadeFromCurrent(fCurrTime, 0f, 500f);
				    
				    fCurrTime += 500;
				    if (bUseBonusGuarantee)
				    {
				        pSpriteBonusGuarantee.QueueFadeFromCurrent(fCurrTime, 1, 100);
				        pSpriteBonusGuarantee.QueuePlaySound(fCurrTime, pAssetMap_BullElephantHD.bullElephantSounds[4]);
				        fCurrTime += 900;
				        pSpriteBonusGuarantee.QueueFadeFromCurrent(fCurrTime, 0, 100);
				    }
				    
				    pSprite_Timer.QueueDummyAction(fCurrTime, 0f);
				}
				iBonusSubstate = 1;
			}
			else if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 1)
			{
				// Step 1 hands control back and clears isCameOutFS, so the next
				// CalibrateNormalSpins acts normally.
				CheckPayoutStatus();
				isCameOutFS = false;
			}
		}
		
		private void RemoveCurrentFSTriggerWinningLine(int reelSetID)
		{
			// Removes only the first free-spins line found in that reel set.
			PhantomArrayList<WinningLineInfo> pCurrWinLines = this.pListReelSets[reelSetID].GetCurrentWinningLines();
			
			for (int iIndex = 0; iIndex < pCurrWinLines.Size(); ++iIndex)
			{
				WinningLineInfo pLine = pCurrWinLines.At(iIndex);
				if (pLine.winningLineType == this.freeSpinsLineType)
				{
					pCurrWinLines.RemoveAt(iIndex);
					break;
				}
			}
		}
		#endregion
		
		#region BONUS OVERRIDE METHODS
		protected override bool GameDoesDoTransIn ()
		{
			return true;
		}
		
		protected override bool GameDoesDoTransOut ()
		{
			return true;
		}
		
		protected override bool GameDoesClickToContinue ()
		{
			return false;
		}
		
		protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			// Trans-out is queued only after the last free spin, and not when this spin
			// retriggered.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered && GameDoesDoTransOut())
			{
				AddTransOutBonusToQueue(theQueue);
			}
		}
		
		protected override void AddRetriggerBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddRetriggerBonusToQueue (theQueue);
			
			// The retrigger line is retyped as BONUS before its winning lines are rebuilt.
			theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
			SetWinningLinesForBonus(theQueue.Last(), GetAppropriateReelSet());
		}
		
		protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue (theQueue);

			// Three or more bonus symbols outside free spins queue a trans-in and then the
			// free-spins bonus. bTestFreeSpins leaves out the free-spins entry.
			if (!IsDoingFreeSpins && GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3)
			{
				if (GameDoesDoTransIn())
				{
					AddTransInBonusToQueue(theQueue);
				}
				
				if (!bTestFreeSpins)
				{
					AddFreeSpinsBonusToQueue(theQueue);
				}
			}
			
			// During free spins the same count retriggers. bHasRetriggered keeps
			// AddPostPayBonusRoundsToQueue from queuing the trans-out.
			if (IsDoingFreeSpins && GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3)
			{
				bHasRetriggered = true;
				AddRetriggerBonusToQueue(theQueue);
			}
		}
		
		protected override void AddTransInBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{

			BonusInformation pInformation = new BonusInformation();
			
			pInformation.bHideHUDItems = false;
			pInformation.bNeedsToShowPaylineInfo = true;
			pInformation.bNeedToShowTriggeredText = false;
			pInformation.eTaskType = BonusRoundTasks.BONUS;
			pInformation.iUniqueID = (int)BonusIDs.TRANSIN;
            // In insta-spin mode the wait times become 10 instead of the per-bonus times.
            pInformation.fTimeToShowTriggered = (bInstaSpinsEnabled ? 10 : GetTimeToShowTriggeredForBonus(pInformation.iUniqueID));
            pInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 10 : GetTimeToTransitionOutOfForBonus(pInformation.iUniqueID));
			pInformation.m_bUsePayoutTaskQueue = false;
			pInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(pInformation, theQueue);			
		}
		
		protected override void AddFreeSpinsBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInformation = new BonusInformation();
			
			pInformation.bHideHUDItems = false;
			pInformation.bNeedsToShowPaylineInfo = false;
			pInformation.bNeedToShowTriggeredText = true;
			pInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			pInformation.iUniqueID = (int)BonusIDs.FREE;
			pInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pInformation.iUniqueID);
			pInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pInformation.iUniqueID);
			pInformation.m_bUsePayoutTaskQueue = true;
			// The award count is read when the bonus is queued, from the bonus symbols landed this
			// spin.
			pInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
			pInformation.line.winningLineType = this.freeSpinsLineType;
			
			// GameDoesClickToContinue returns false, so no mid-bonus task is added.
			if (GameDoesClickToContinue())
			{
				BonusInformation pMidBonusInfo = new BonusInformation();
				
				pMidBonusInfo.bHideHUDItems = false;
				pMidBonusInfo.bNeedsToShowPaylineInfo = false;
				pMidBonusInfo.bNeedToShowTriggeredText = false;
				pMidBonusInfo.eTaskType = BonusRoundTasks.BONUS;
				pMidBonusInfo.iUniqueID = (int)BonusIDs.MIDBONUS;
				pMidBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pMidBonusInfo.iUniqueID);
				pMidBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pMidBonusInfo.iUniqueID);
				pMidBonusInfo.m_bUsePayoutTaskQueue = false;
				pMidBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				
				pInformation.m_TaskQueue.Add(pMidBonusInfo);
			}
			
			SetWinningLinesForBonus(pInformation, GetAppropriateReelSet());
			AddBonusToQueue(pInformation, theQueue);
		}
		protected override void ResetSpinBasedVariables ()
		{
			base.ResetSpinBasedVariables();
			
			// Both landing counters restart for the new spin.
			iNumberOfBonusSymbolsLanded = 0;
			iTotalNumberOfBonusSymbolsLanded = 0;
			
			// Infotexts come back only when both the awarded text and the triggered banner are
			// fully faded.
			if (this.pSprite_WinstackFreeAwardedText.GetFadeLevel() == 0 && this.pSprite_BonusTriggered.GetFadeLevel() == 0)
			{
				pInfoText_Base.SetEnabled(true);
			}
			
			// The guarantee decision and its winstack badge are cleared each spin; InitFSTransOut
			// decides the guarantee again.
			bUseBonusGuarantee = false;
			pSpriteBonusGuaranteeWinStack.SetFadeLevel(_FLOAT0);
			
			if (IsDoingFreeSpins && IsFSIntroPlaying)
			{
				pAssetMap_BullElephantHD.bullElephantSounds[2].SetVolume(100F);
			}
		}
		#endregion
		#region GAME RENDERING EVENTS
		protected override PhantomSprite GetGlobalReelframeScalingSprite ()
		{
			return pSprite_ReelFrame;
		}
		
		protected override void RenderGameLayers()
		{		
			// Draw order sets layering: the free-spin prompt and counters are drawn after the
			// winstack and before the symbols, so the symbols appear on top of them.
			RenderReelPlateLayer();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			
			pSpriteTouchToStart.Draw();
			pSprite_WinstackFreeSpinsText.Draw();
			pSprite_WinstackFreeAwardedText.Draw();
					
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrationWinMeters();
			RenderCelebrations();
			RenderChangeBetWarningInterface();

			RenderBorderLayer();
		}
		
		protected override void UpdateSprites()
		{
			// Queued fades and dummy actions advance as these sprites are updated each frame, and
			// the bonus phases poll pSprite_Timer, so every sprite with queued actions has to be
			// listed here.
			base.UpdateSprites();
			
			pSprite_ReelFrame.Update();
			pSprite_Timer.Update();
			pSpriteTouchToStart.Update();
			pSprite_WinstackFreeSpinsText.Update();
			pSprite_WinstackFreeAwardedText.Update();
			pSprite_BonusTriggered.Update();
			pSpriteFSRetrigger.Update();
			pSpriteBonusGuarantee.Update();
			pSpriteBonusGuaranteeWinStack.Update();
			pSprite_WinstackFSRetriggerText.Update();
			pSprite_FreeSpinIntroSoundController.Update();
			pSprite_BonusHitAnimTimer.Update();
			pSpriteFSTransition.Update();
		}
		
		public override void RenderGameOverlay ()
		{
			base.RenderGameOverlay ();

			// Bonus landing sprites draw over the base overlay and under the retrigger, guarantee
			// and transition sprites.
			DrawBonusLandingSymbols();
			
			pSpriteFSRetrigger.Draw();
			pSpriteBonusGuarantee.Draw();
			pSprite_WinstackFSRetriggerText.Draw();
			pSprite_FreeSpinIntroSoundController.Draw();
			pSpriteFSTransition.Draw();
			
			pSpriteBonusGuaranteeWinStack.Draw();
		}
		
		public override void RenderGameLogoAndInfoBanners ()
		{
			base.RenderGameLogoAndInfoBanners ();
		
			pSprite_ReelFrame.Draw();
			// The infotext is updated inside the render pass, right before it is drawn.
			pInfoText_Base.Update();
			pInfoText_Base.Draw();
			pSprite_BonusTriggered.Draw();
		}
		
		/// <summary>
		/// Draws the base symbol overlay, then each landing sprite clipped to the reel area.
		/// Landing sprites are updated here rather than in UpdateSprites.
		/// </summary>
		private void DrawBonusLandingSymbols()
		{
			base.RenderSymbolOverlayLayer ();
			
			if (pList_NormalBonusLandingSprites.Size() > 0)
			{
				for (int iIndex = 0; iIndex < pList_NormalBonusLandingSprites.Size(); ++iIndex)
				{
					DrawUtils.SetClipRect(GetClipRectForAllReelRect());
					pList_NormalBonusLandingSprites.At(iIndex).Update();
					pList_NormalBonusLandingSprites.At(iIndex).Draw();
					DrawUtils.UnSetClipRect();
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Gets the number of free spins that will be awarded when Free Spins show up on the reels.
		/// </summary>
		/// <returns>The number of free spins awarded.</returns>
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			// The award comes from the math model, keyed by the total bonus symbols landed on this
			// spin.
			return (mathModel as LavishLivingMathModel).GetNumberOfInitialFreeSpins(iTotalNumberOfBonusSymbolsLanded);
		}
		
		/// <summary>
		/// Gets the number of free spins that will be awarded when more Free Spins show up on the reels when already in free spins.
		/// </summary>
		/// <returns>The number of free spins awarded.</returns>
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return (mathModel as LavishLivingMathModel).GetNumberOfRetriggerFreeSpins(iTotalNumberOfBonusSymbolsLanded);
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration ()
		{
			return _FLOAT_THOUSAND;
		}
		
		protected override bool GameDoesRetriggerFreeSpins ()
		{
			return true;
		}
		
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			// Landing animations from the previous spin are cleared before the base class resets
			// symbols.
			pList_NormalBonusLandingSprites.Clear();
			base.ClearOverlaysAndSetSymbolTypes();
		}
		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}
		
		public override void InitPaycharts()
		{
			this.m_pPaychartObject = GetNewHydraPaychart();
			this.m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}
		
		private PhantomRect GetClipRectForReelOnSet (int iSetID, int iReelID)
		{
			// Looks up the frame rect by a name built from the reel index, so reel 3 reads
			// "FRM_XX_03". The set ID plays no part, so both sets clip alike.
			return pAssetMap_BullElephantHD.coordLoader.GetRect(@"FRM_XX_0"+(iReelID));
		}
		
		private PhantomRect GetClipRectForAllReelRect()
		{
			// Takes y and h from reel 0, x as the leftmost frame, and w as the sum of all six
			// widths. Six 150-wide frames give 900, which matches the full span when the frames
			// sit edge to edge.
			PhantomRect allReelRect = pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_00));
			
			allReelRect.x = Mathf.Min(allReelRect.x, pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_01)).x,
				pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_02)).x,
				pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_03)).x,
				pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_04)).x,
				pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_05)).x);

			allReelRect.w += pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_01)).w
				+ pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_02)).w
				+ pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_03)).w
				+ pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_04)).w
				+ pAssetMap_BullElephantHD.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.FRM_XX_05)).w;
			
			return allReelRect;
		}
		
		private PhantomRect GetReelFrameDrawRect()
		{
			PhantomRect rectReelFrame = pAssetMap_BullElephantHD.coordLoader.GetNewRect((int)LavishLivingAssetMap.Coords.INF_BL);
			return rectReelFrame;
		}
		
		protected override void Dispose ()
		{
			base.Dispose ();
			
			// The winstack is null in insta-spin mode, hence the check.
			if (pNewWinstack != null)
			{
				pNewWinstack.Destroy();
			}
		}
		
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			// Mirrors the global cheat flag into the math model whenever cheating is toggled.
			if (mathModel != null)
			{
				(mathModel as LavishLivingMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
		
		[Il2CppSetOption (Option.NullChecks, false)]
		[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
		[Il2CppSetOption (Option.DivideByZeroChecks, false)]
		private class BullElephantHDNewWinstackAssets : IWinstackAssets
		{
			private LavishLivingAssetMap pAssetmapBullElephant;
			private PhantomTexture whiteBox_Texture;
			public BullElephantHDNewWinstackAssets(LavishLivingAssetMap pAssetmapBullElephant, PhantomFont font, PhantomTexture whiteBox_Texture)
			{
				this.pAssetmapBullElephant = pAssetmapBullElephant;
				this.whiteBox_Texture = whiteBox_Texture;
			}
			public PhantomSprite GetWinstackLogo()
			{
				// The winstack logo is an empty sprite.
				return new PhantomSprite();
			}
			public PhantomSprite GetWinstackPanel()
			{
				// Panel and cell background share the ribbon texture; the panel starts at fade 0
				// and the background at fade 1.
				return PhantomSpriteFactory.CreateTextureSprite(
					pAssetmapBullElephant.pTextures[(int)(LavishLivingAssetMap.Textures.INF_BL_RibbonFrameStatic)],
				    pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_BL)),
				    0.0f);
			}
			public PhantomSprite GetWinstackCellBackground()
			{
				return PhantomSpriteFactory.CreateTextureSprite(
					pAssetmapBullElephant.pTextures[(int)(LavishLivingAssetMap.Textures.INF_BL_RibbonFrameStatic)],
				    pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_BL)),
				    1.0f);
			}
			public PhantomSprite GetWinstackPaysGraphic()
			{
				return PhantomSpriteFactory.CreateTextureSprite(
					pAssetmapBullElephant.INF_FS_Pays,
				    pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_Pays)),
				    1.0f);
			}
			public PhantomSprite GetWinstackPaysFont()
			{
				// The win amount starts as "$0", with the win rect's width passed to the font
				// sprite.
				return PhantomSpriteFactory.CreateFontSprite(
					pAssetmapBullElephant.pFont_pays,
				    pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_WIN)),
				    1,
					"$0",
				    pAssetmapBullElephant.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.INF_FS_WIN)).w);
			}
			public PhantomSprite GetWinstackLineIndexFont()
			{
				PhantomPoint pPointCell = pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_LineNumber));
				// Shifted to 1.02 times the line-number point's x and drawn at 0.6 scale.
				pPointCell.x = pPointCell.x * 1.02f;
				
				PhantomSprite pSprite = PhantomSpriteFactory.CreateFontSprite(
					pAssetmapBullElephant.pFont_pays,
				    pPointCell,
				    0,
					"1",
				    pAssetmapBullElephant.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.INF_FS_WIN)).w);
				
				pSprite.SetScale(0.6f);
				
				return pSprite;
			}
			public PhantomSprite[] GetWinstackLineType()
			{	
				PhantomPoint pPointCell = pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_BL));
				pPointCell.x = pPointCell.x * 1.028f;  
				
				// Slot 0 holds the line graphic at the coord point. Slots 1 and 2 hold the same
				// bonus graphic at the point shifted to 1.028 times its x.
				PhantomSprite[] pReturnValue = new PhantomSprite[3];
				
				pReturnValue[0] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetmapBullElephant.INF_FS_Line,
				    pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_BL)),
				    0.0f);
				pReturnValue[1] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetmapBullElephant.INF_FS_Bonus,
				    pPointCell,
				    0.0f);
				pReturnValue[2] = PhantomSpriteFactory.CreateTextureSprite(
					pAssetmapBullElephant.INF_FS_Bonus,
				    pPointCell,
				    0.0f);
				return pReturnValue;
			}
			public PhantomSprite[] GetWinstackMiniSymbols()
			{
				// Six blank sprites, of which only the first is placed, at the big mini-symbol
				// point.
				PhantomSprite[] pReturnValue = new PhantomSprite[6];
				for (int i=0; i<pReturnValue.Length; ++i)
				{
					pReturnValue[i] = new PhantomSprite();
				}
				pReturnValue[0].SetMidPosition(pAssetmapBullElephant.coordLoader.GetMidPoint((int)(LavishLivingAssetMap.Coords.INF_FS_BIG)));
				
				return pReturnValue;
			}
			/// <summary>
			/// Builds a 6 × 4 grid of white-box cells at 0.4 × 0.25 scale. Column i, row j uses
			/// coord index 8 + i + 6j, so i = 2, j = 3 reads index 28.
			/// </summary>
			public WinstackGridCell[][] GetWinstackCells()
			{
				PhantomTexture pWinboxTexture = whiteBox_Texture;
				
				WinstackGridCell[][] pReturnValue = new WinstackGridCell[6][];
				
				PhantomSprite pCell, pBackgroundCell;
				int iCurrentPointRef = 8;
				for (int i=0; i<pReturnValue.Length; ++i)
				{
					pReturnValue[i] = new WinstackGridCell[4];
					
					for (int j=0; j<pReturnValue[i].Length; ++j)
					{
						pCell = PhantomSpriteFactory.CreateTextureSprite(
							pWinboxTexture,
						    pAssetmapBullElephant.coordLoader.GetMidPoint(iCurrentPointRef + j*6),
						    1f);
						
						pBackgroundCell = PhantomSpriteFactory.CreateTextureSprite(
							pWinboxTexture,
						    pAssetmapBullElephant.coordLoader.GetMidPoint(iCurrentPointRef + j*6),
						    1);

						pCell.SetXScale(0.4f);
						pCell.SetYScale(0.5f/2f);
						
						pBackgroundCell.SetXScale(0.4f);
						pBackgroundCell.SetYScale(0.5f/2f); 
						
						pReturnValue[i][j] = new WinstackGridCell(pCell, pBackgroundCell);
					}
					
					++iCurrentPointRef;
				}
				
				return pReturnValue;
			}
			public PhantomRect GetWinstackMiniSymbolOriginRect()
			{
				return pAssetmapBullElephant.coordLoader.GetRect((int)(LavishLivingAssetMap.Coords.INF_FS_BIG));
			}
		}
	}
}
