/*
 * Runs a five-reel, forty-payline slot game on the Hydra blade framework. It builds the symbol
 * tables, six reel sets (set 0 for the base game, sets 1 to 5 for free spins), sprites, sounds and
 * a developer cheat window, then drives each spin: reel landing, anticipation zoom, coin and bonus
 * detection, and bonus queuing. Bonuses are queued by numeric ID, and InitBonus and UpdateBonus
 * dispatch on that ID to the pick'em, bonus-wheel, picture-pay and retrigger handlers. Each
 * multi-step feature is a substate machine in iBonusSubstate that advances only when
 * pSprite_GameTimer has finished its queued dummy actions, or at once when insta-spins are on.
 * Spin state shared between these methods includes per-reel coin tallies, the bonus symbol count,
 * nudge figure counts, the current anticipation reel and the free-spin reel set picked in the
 * pick'em. The Init overrides depend on order: asset bundles before the math model, and the math
 * model before symbol lists and reel sets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.Common;
using RENNOTIA.Foundation.Slot.Hydra.BladeHD;
using RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	/// <summary>
	/// These attributes tell IL2CPP to leave null, array-bounds and divide-by-zero checks out of
	/// this class's generated code, so every array index and reference used below must already be
	/// valid when it is reached.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HighClassSlotGame : HydraBladeSlotGameHD
	{
		 // 
		 // PUBLIC METHODS
		 // 
		//---------------------General- Framework------------------------------
        
		protected const int iNudgeSymbolTotalParts = 4;
		/// <summary>
		/// All durations here are milliseconds, matching PhantomUtil.PhantomGetTimeMS. This one
		/// delays a nudge overlay's fade-in after its reel lands, and is also how long a jackpot
		/// winner overlay takes to move to screen centre.
		/// </summary>
		protected const float fNudgeTextureFadeDelayDuration = 300;
        protected const float fNudgeTextureFadeDuration = 500;
		/// <summary>
		/// Length of the anticipation zoom from scale 1 to fAnticipationReelScale; also the fade
		/// used when the ambient music pauses for anticipation or the pick'em.
		/// </summary>
		protected const float fAnticipationReelZoomDuration = 500;
		/// <summary>
		/// Anticipation reels, their backdrop and their sparkle frame zoom to 110 percent of normal
		/// size.
		/// </summary>
		protected const float fAnticipationReelScale = 1.10f;
		/// <summary>
		/// Used for more than anticipation: it is passed twice to the ambient music controller,
		/// holds a picture-pay animation on screen, and fades out the free-spin intro loop.
		/// </summary>
		protected const float fAnticipationDuration = 2000.0f;
		/// <summary>
		/// Besides offsetting payline animations, this 100 ms value is the polling interval for
		/// bonus-wheel substates that wait on animations, and the fade-out for the free-spin music
		/// loop.
		/// </summary>
		protected const float fPaylineAnimOffset = 100.0f;
		/// <summary>
		/// Stop timing for the next reel when no anticipation is running; also shortens the bell
		/// wait in InitFSRetrigger and times the free-spin music stop on exit.
		/// </summary>
		protected const float fReelStopDuration = 250;
		/// <summary>
		/// Short fade used when pausing ambient music on wins, bonuses and skill stops.
		/// </summary>
		protected const float fAmbientShortFadeOutDuration = 500.0f;
        
		/// <summary>
		/// Builds the pick'em and bonus-wheel objects after the base class has set up shared
		/// assets; it reads pBonusWheelInfo, so InitPhantomSprites must already have created it.
		/// </summary>
		public override void InitAllOtherAssets ()
		{
			base.InitAllOtherAssets ();
			
			HydraPhantomButtonPalette pBoardButtons = new HydraPhantomButtonPalette();
			
			// One invisible button per pick'em choice; the event ID is the button index 0 to 5,
			// which GetPickemButtonRect maps to a screen rect.
			for (int i = 0; i < 6; i++)
			{
				PhantomRect coords = GetPickemButtonRect(i);
				HydraPhantomButton button = new HydraPhantomButton(coords, coords.Center());
				button.SetEventID(i);
				
				pBoardButtons.AddButton(button);
			}
			
			// The media controller gets GetPickemButtonRect as a delegate so it places its art
			// over the same rects as the hit areas above.
			mcPickemBonus = new HighClassMediaController(assetMap_HighClass, mathModel as HighClassMathModel, GetPickemButtonRect);
			// The last argument is an assignment: it stores bAutoClickEnabled ||
			// bInstaSpinsEnabled in bAutoInstaClickEnabledIn and passes that same value on, so
			// auto-clicking is on whenever insta-spins are.
			pPickemBonus = new HydraPickemBonus(mcPickemBonus, pBoardButtons, bInstaSpinsEnabled, bAutoInstaClickEnabledIn = bAutoClickEnabled || bInstaSpinsEnabled);
            pBonusWheel = new HighClassBonusWheel(assetMap_HighClass, mathModel as HighClassMathModel, pBonusWheelInfo, bInstaSpinsEnabled);
		}
		
		/// <summary>
		/// Replaces the celebration manager without calling the base version. The casts below to
		/// HydraBladeSlotCelebrationsHD hold only because HighClassCelebrations is one; an explicit
		/// cast would throw otherwise.
		/// </summary>
		public override void InitCelebrations()
		{
			pSlotCelebrationManager = new HighClassCelebrations(ShowAsCash, bCountupFreeSpinsInstantly, assetMap_HighClass);
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(assetMap_HighClass.pSample_GPlusDelux_Bangups);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(assetMap_HighClass.pSample_GPlusDelux_Stingers);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 0x3);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 0x4);
			
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[0x11]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFontScale(0.85f);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[0x10], pList_HydraBladeCoords[0x11]);
			
			// Only the first three coin samples are read, so the asset map's coin sample array
			// must hold at least three entries.
			PhantomSample[] pCoinSounds = pAssetMap_Blade.pSample_Coins;
			(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinSounds(pCoinSounds[0],pCoinSounds[1],pCoinSounds[2]);
			
		}

		/// <summary>
		/// Sets line and bet defaults and allocates sprite holders before assets load, so code that
		/// runs later can index these arrays before InitPhantomSprites fills them.
		/// </summary>
		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables ();

			// Forty paylines, all bet; the payline shapes come from the 40-line configuration
			// loaded in InitPaylineConfigData.
			m_iNumberOfPaylines		= 40;
			m_iPaylinesBetCount		= m_iNumberOfPaylines;
			m_iBetPerLine			= SlotGame.CONFIG_defaultBetPerLine;
			
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			
			
			pSprite_PicturePayLadyNudgeParticle = new PhantomSprite();
			pSprite_PicturePayLadyNudge = new PhantomSprite();
			pSprite_PicturePayManNudgeParticle = new PhantomSprite();
			pSymbols_ColorCoinsInWinningLine = new List<HydraSymbol>();
			
			// Arrays sized 5 hold one sprite per reel.
			pSprite_BonusBGRays = new PhantomSprite[5];
			pSprite_DummySpriteForBonus = new PhantomSprite();			
			pSprite_PicturePayManNudge = new PhantomSprite();
			
            // Win glows are indexed [reel, row - 1]: five reels by four visible rows, with symbol
            // rows counted from 1.
            pSymbolWatchGlow	   = new PhantomSprite[5, 4];
            pSymbolRingGlow		   = new PhantomSprite[5, 4];
            pSymbolEaringGlow	   = new PhantomSprite[5, 4];
			
			pSprites_Progressive_Jackpot	 = new PhantomSprite[5];
			pSprite_JackpotPay_Values		 = new PhantomSprite[5];

			pSprites_Nudge_Man = new PhantomSprite[5];
            pSprite_Particle_Nudge_Man = new PhantomSprite[5];
			
			pSprite_WheelParticles = new PhantomSprite[5];
			
			pSprite_SymbolFadeControl = new PhantomSprite();
		}

		/// <summary>
		/// The game's own bundle must have been loaded under the exact key "HighClass.unity3d"; a
		/// missing key makes the dictionary lookup throw KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			assetMap_HighClass = new HighClassAssetMap (pLoadedBundles["HighClass.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Needs assetMap_HighClass for its math loader, so InitAssetBundles has to run first;
		/// InitSymbolLists and InitReelSets then read pays and reel probabilities from this model.
		/// </summary>
		public override void InitMathModel ()
		{
			base.InitMathModel ();

			mathModel = new HighClassMathModel ( );
			mathModel.SetMathLoader(assetMap_HighClass.mathLoader);
			mathModel.InitMathVars ();
		}

		/// <summary>
		/// Builds two 25-entry symbol tables, one for the base game and one shared by all five
		/// free-spin sets, and sets each symbol's animation, pay row, tall-piece links and wild or
		/// bonus role.
		/// </summary>
		protected override void InitSymbolLists ()
		{
			// Coord rect 8 gives the size of one symbol cell; every symbol is built at that width
			// and height.
			PhantomRect rDestRect = assetMap_HighClass.coordLoader.GetRect (8);
			
			pSymbols_Main = new HydraSymbol[25];
			pSymbols_Free = new HydraSymbol[25];
			
			int i = 0;
			
			for ( i = 0; i < 25; i++ )
			{
				HydraSymbol pMainSymbol, pFreeSymbol;
				
				// Symbols 0, 17 and 24 get an empty tile map because their look comes from an AE
				// composition set further down; symbol 24 only receives one in the free table.
				if ( i == 0x11 || i == 0 || i == 0x18)
				{				
			    	pMainSymbol 			= new HydraSymbol( i, new AnimatingTileMap(), rDestRect.w, rDestRect.h);
					pFreeSymbol 			= new HydraSymbol( i, new AnimatingTileMap(), rDestRect.w, rDestRect.h);
				}
				else
				{				
					pMainSymbol 			= new HydraSymbol( i, assetMap_HighClass.pAnims_BaseSymbols[ i ], rDestRect.w, rDestRect.h);
					pFreeSymbol 			= new HydraSymbol( i, assetMap_HighClass.pAnims_FreeSymbols[ i ], rDestRect.w, rDestRect.h);
				}

				// Symbols 17 and 24 get an all-zero pay row so they never pay on a line; trigger
				// pay is read straight from the math model in InitFSTransIn, and scatter pay from
				// GetBonusWildScatterPay.
				if ( i == 0x11 || i == 0x18)			
				{
					pMainSymbol.SetSymbolPay(new int[5]);
					pFreeSymbol.SetSymbolPay(new int[5]);
				}
				else
				{
			    	pMainSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
					pFreeSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				}
				
				pSymbols_Main[ i ] 		= pMainSymbol;
            	pSymbols_Free[ i ] 		= pFreeSymbol;				
			}			
			
			// Each piece registers the other three pieces of its figure, so symbols 1 to 4 form
			// one four-high man and 5 to 8 one four-high lady, in both tables.
			pSymbols_Main[1].AddTallSymbolPiece(0x2); //nudge man
			pSymbols_Main[1].AddTallSymbolPiece(0x3);
			pSymbols_Main[1].AddTallSymbolPiece(0x4);
			
			pSymbols_Main[2].AddTallSymbolPiece(0x1); //nudge man
			pSymbols_Main[2].AddTallSymbolPiece(0x3);
			pSymbols_Main[2].AddTallSymbolPiece(0x4);

			pSymbols_Main[3].AddTallSymbolPiece(0x1); //nudge man
			pSymbols_Main[3].AddTallSymbolPiece(0x2);
			pSymbols_Main[3].AddTallSymbolPiece(0x4);
			
			pSymbols_Main[4].AddTallSymbolPiece(0x1); //nudge man
			pSymbols_Main[4].AddTallSymbolPiece(0x2);
			pSymbols_Main[4].AddTallSymbolPiece(0x3);
			
			pSymbols_Main[5].AddTallSymbolPiece(0x6); //nudge lady
			pSymbols_Main[5].AddTallSymbolPiece(0x7);
			pSymbols_Main[5].AddTallSymbolPiece(0x8);
			
			pSymbols_Main[6].AddTallSymbolPiece(0x5); //nudge lady
			pSymbols_Main[6].AddTallSymbolPiece(0x7);
			pSymbols_Main[6].AddTallSymbolPiece(0x8);

			pSymbols_Main[7].AddTallSymbolPiece(0x5); //nudge lady
			pSymbols_Main[7].AddTallSymbolPiece(0x6);
			pSymbols_Main[7].AddTallSymbolPiece(0x8);
			
			pSymbols_Main[8].AddTallSymbolPiece(0x5); //nudge lady
			pSymbols_Main[8].AddTallSymbolPiece(0x6);
			pSymbols_Main[8].AddTallSymbolPiece(0x7);

			//free spins
			pSymbols_Free[1].AddTallSymbolPiece(0x2); //nudge man
			pSymbols_Free[1].AddTallSymbolPiece(0x3);
			pSymbols_Free[1].AddTallSymbolPiece(0x4);
			
			pSymbols_Free[2].AddTallSymbolPiece(0x1); //nudge man
			pSymbols_Free[2].AddTallSymbolPiece(0x3);
			pSymbols_Free[2].AddTallSymbolPiece(0x4);

			pSymbols_Free[3].AddTallSymbolPiece(0x1); //nudge man
			pSymbols_Free[3].AddTallSymbolPiece(0x2);
			pSymbols_Free[3].AddTallSymbolPiece(0x4);
			
			pSymbols_Free[4].AddTallSymbolPiece(0x1); //nudge man
			pSymbols_Free[4].AddTallSymbolPiece(0x2);
			pSymbols_Free[4].AddTallSymbolPiece(0x3);
			
			pSymbols_Free[5].AddTallSymbolPiece(0x6); //nudge lady
			pSymbols_Free[5].AddTallSymbolPiece(0x7);
			pSymbols_Free[5].AddTallSymbolPiece(0x8);
			
			pSymbols_Free[6].AddTallSymbolPiece(0x5); //nudge lady
			pSymbols_Free[6].AddTallSymbolPiece(0x7);
			pSymbols_Free[6].AddTallSymbolPiece(0x8);

			pSymbols_Free[7].AddTallSymbolPiece(0x5); //nudge lady
			pSymbols_Free[7].AddTallSymbolPiece(0x6);
			pSymbols_Free[7].AddTallSymbolPiece(0x8);
			
			pSymbols_Free[8].AddTallSymbolPiece(0x5); //nudge lady
			pSymbols_Free[8].AddTallSymbolPiece(0x6);
			pSymbols_Free[8].AddTallSymbolPiece(0x7);

			// WILDS
			pSymbols_Main[ 0x0 ].SetWildBehavior( true, true );
			// Symbol 0 is the wild in both tables and animates with the shared wild composition.
			pSymbols_Main[ 0x0 ].SetAECompAsSymbolAnimation( assetMap_HighClass.ae_Sym_Wild );
			
			// BONUS MAIN
			
			pSymbols_Main[ 0x11 ].SetIsBonusSymbol( true );
			// Symbol 17 is the bonus trigger: flagged as a bonus, explicitly not wild, and
			// animated with the trigger composition.
			pSymbols_Main[ 0x11 ].SetWildBehavior(false, false);
			pSymbols_Main[ 0x11 ].SetRenderBehavior( true, true );
			pSymbols_Main[ 0x11 ].SetAECompAsSymbolAnimation( assetMap_HighClass.ae_Sym_Bonus_Trigger );
			
			// WILDS
			pSymbols_Free[ 0x0 ].SetWildBehavior( true, true );
			pSymbols_Free[ 0x0 ].SetAECompAsSymbolAnimation( assetMap_HighClass.ae_Sym_Wild );
			
			// In the free table symbol 24 is both wild and bonus; PreSpinCleanUp swaps it for a
			// copy with the free-game trigger animation on the wild reels of sets 4 and 5.
			pSymbols_Free[ 0x18 ].SetWildBehavior( true, true );
			pSymbols_Free[ 0x18 ].SetIsBonusSymbol( true );
			pSymbols_Free[ 0x18 ].SetRenderBehavior( true, true );
			pSymbols_Free[ 0x18 ].SetAECompAsSymbolAnimation( assetMap_HighClass.ae_Sym_Bonus_Trigger );
			
			// BONUS FREE
			pSymbols_Free[ 0x11 ].SetIsBonusSymbol( true );
			pSymbols_Free[ 0x11 ].SetWildBehavior(false, false);
			pSymbols_Free[ 0x11 ].SetRenderBehavior( true, true );
			pSymbols_Free[ 0x11 ].SetAECompAsSymbolAnimation( assetMap_HighClass.ae_Sym_Bonus_Trigger );
			
			//WILD WORDS
			for(int ctnr = 0x12; ctnr <= 0x17; ctnr++)
			{
				// Symbols 18 to 23 become wilds only in the base table; in free spins they keep
				// their default behaviour. HandleShowWinningLine gives 18 to 23 the text-only wild
				// animation when they win.
				pSymbols_Main[ctnr].SetWildBehavior(true, true);
				pSymbols_Main[ctnr].SetRenderBehavior(true, true);
			}
		}

		/// <summary>
		/// Payline shapes and colors come from a text asset in the shared Hydra asset map, not from
		/// the game's bundle.
		/// </summary>
		protected override void InitPaylineConfigData ()
		{
			pPaylineConfigData = new PaylineConfigData (assetMap_HydraBase.GetTextAssetData ("PaylineConfiguration_40_Lines_Blade"));
		}

		/// <summary>
		/// Set 0 is the base game on the main symbols; sets 1 to 5 all use the free symbol table,
		/// each with its own reel probabilities, and GetFreeSpinSetToUse picks among them from the
		/// pick'em result.
		/// </summary>
		protected override void InitReelSets ()
		{
			InitReelSet (0, m_iBetPerLine, pSymbols_Main, 
				pPaylineConfigData.GetPaylineShapes(),
					 		pPaylineConfigData.GetPaylineColors (),
							(mathModel as HighClassMathModel).GetReelProbsForSet(0));
			
			InitReelSet (1, m_iBetPerLine, pSymbols_Free, 
				pPaylineConfigData.GetPaylineShapes(),
					 		pPaylineConfigData.GetPaylineColors (),
							(mathModel as HighClassMathModel).GetReelProbsForSet(1));
			
			InitReelSet (2, m_iBetPerLine, pSymbols_Free, 
				pPaylineConfigData.GetPaylineShapes(),
					 		pPaylineConfigData.GetPaylineColors (),
							(mathModel as HighClassMathModel).GetReelProbsForSet(2));
			
			InitReelSet (3, m_iBetPerLine, pSymbols_Free, 
				pPaylineConfigData.GetPaylineShapes(),
					 		pPaylineConfigData.GetPaylineColors (),
							(mathModel as HighClassMathModel).GetReelProbsForSet(3));
			
			InitReelSet (4, m_iBetPerLine, pSymbols_Free, 
				pPaylineConfigData.GetPaylineShapes(),
					 		pPaylineConfigData.GetPaylineColors (),
							(mathModel as HighClassMathModel).GetReelProbsForSet(4));
			
			InitReelSet (5, m_iBetPerLine, pSymbols_Free, 
				pPaylineConfigData.GetPaylineShapes(),
					 		pPaylineConfigData.GetPaylineColors (),
							(mathModel as HighClassMathModel).GetReelProbsForSet(5));
			
				// Enabling set 0 here also hides and deactivates sets 1 to 5 through
				// ToggleReelSet.
				ToggleReelSet(0, true);
		}
		
		/// <summary>
		/// Reel sets call this through the delegate attached in InitReelSet. It returns
		/// iCurrentFSMultiplier, as read by SetFSMultiplierText, only while free spins run on set
		/// 3; every other case, including base spins, gets 1.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			return (IsDoingFreeSpins && GetActiveReelSetID()==3) ? iCurrentFSMultiplier : 1;
		}
			
		/// <summary>
		/// Builds one reel set of five reels with this game's delegates and renderer, starts it
		/// inactive and hidden, and appends it to pListReelSets, so reel set IDs equal list
		/// positions only if sets are created in ID order as InitReelSets does.
		/// </summary>
		protected override void InitReelSet (int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HighClassReelSet reelSet = new HighClassReelSet (ShowAsCash);
			
			// Landing events and payout multipliers route back into this class, so every reel set
			// shares HandleReelLandedEvent and GetMultiplierForPayout.
			reelSet.AttachHandleReelLandedEventDelegate (new HydraReelSet.DelegateHandleReelLandedEvent (HandleReelLandedEvent));
			reelSet.AttachGetMultiplierForPayoutDelegate (new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
			
			reelSet.SetReelSetID (iSetID);
			reelSet.AttachPaylineShapes (paylines);
			reelSet.AttachPaylineColors (paylineColors);
			reelSet.SetBetPerLine (betPerLine);
			reelSet.SetPaylinesBetCount (m_iPaylinesBetCount);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			reelSet.AttachPaylineRenderer (GetPaylineRenderer(iSetID));
			reelSet.AttachRenderAfterSecondSymbolsLayerDelegate(new HydraReelSet.DelegateRenderAfterSecondSymbolsLayer(RenderAfterSecondSymbolsLayer));
			// All sets start off; ToggleReelSet later turns exactly one on.
			reelSet.SetIsActive(false);
			reelSet.SetIsVisible(false);
			reelSet.SetDoBroadcastLineInfo(false);
			

			int i = 0;
			for (; i < 5; i++)
			{
				// Each reel shows four rows, matching the 5 by 4 glow grids and the rows 1 to 4
				// loops used throughout.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel (i), true);
				reel.SetMinimumScalePosition(GetRectForReel (i).Center());
				reel.SetUseDirectSymbolSizeOption(true);
				// The secondary clip spans the full stage width (x from 0 to 1) but only the
				// reel's own vertical band.
				reel.SetSecondaryClipRect(new PhantomRect(0f, GetRectForReel (i).y, 1f, GetRectForReel (i).h));
				
				reelSet.Add(reel);
			}
			
			if (iSetID == 0)
			{
				// Only the base set lets the render transform drive symbol fading, which is how
				// FadeReelSet dims base symbols through pSprite_SymbolFadeControl during the bonus
				// wheel.
				reelSet.SetFadingControlledByRenderTransform(true);
			}
			
			reelSet.Init ();
			
			pListReelSets.Add (reelSet);
		
		}
		
		
        /// <summary>
        /// Creates every sprite this game draws; most start at fade level 0 and are faded in by
        /// queued actions later.
        /// </summary>
        public override void InitPhantomSprites()
        {
			base.InitPhantomSprites();
			
            // Coord mid point 1 is the common anchor for most full-screen overlays and particle
            // sprites built below.
            pMidPoint = assetMap_HighClass.coordLoader.GetMidPoint(1);

            // A full-screen box that starts invisible; FadeJackpotInfo fades it between 0 and 0.7
            // to dim the screen during the bonus wheel.
            pSprite_BlackBox = new PhantomSprite();
            pSprite_BlackBox.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
            pSprite_BlackBox.SetScale(1f);
            pSprite_BlackBox.SetDesiredDimensions(1f, 1f);
            pSprite_BlackBox.SetFadeLevel(0f);
            pSprite_BlackBox.SetMidPositionXY(0.5f, 0.5f);
			
            // InitAllOtherAssets and the cheat buttons read pBonusWheelInfo, so it has to exist by
            // the time they run.
            pBonusWheelInfo = new HighClassBonusWheelInfo(assetMap_HighClass, mathModel as HighClassMathModel);
			
			 //Main BG animations
            pSprite_BkgBGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Bkg_BG_Background, pMidPoint, 1);
            pSprite_BkgBaseGameFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Bkg_BaseGame_FreeGame_Frame, pMidPoint, 1);
            pSprite_BkgFreeGame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Bkg_FS_BG_Background, pMidPoint, 0);

            //jackpot meters
            pSprites_Progressive_Jackpot[0] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTextures_ProgressiveMeters[0], assetMap_HighClass.coordLoader.GetMidPoint(0x9), _FLOAT1);
            pSprites_Progressive_Jackpot[1] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTextures_ProgressiveMeters[1], assetMap_HighClass.coordLoader.GetMidPoint(0xA), _FLOAT1);
            pSprites_Progressive_Jackpot[2] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTextures_ProgressiveMeters[2], assetMap_HighClass.coordLoader.GetMidPoint(0xB), _FLOAT1);
            pSprites_Progressive_Jackpot[3] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTextures_ProgressiveMeters[3], assetMap_HighClass.coordLoader.GetMidPoint(0xC), _FLOAT1);
            pSprites_Progressive_Jackpot[4] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTextures_ProgressiveMeters[4], assetMap_HighClass.coordLoader.GetMidPoint(0xD), _FLOAT1);

            //Reel framing animations that change based on bonus awards or symbols landing
			pSprite_ReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_ReelAnticipation, pMidPoint, 0f, true, true);

            // A single-reel backdrop that HandleReelLandedEvent moves behind whichever reel is in
            // anticipation; it is drawn from RenderAfterSecondSymbolsLayer.
            pSprite_ReelBGSingleReel = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_SingleReel, pMidPoint, 0f);
            pSprite_ReelScaleControls = new PhantomSprite[5];
            // Per-reel setup: glows for every row, plus one rays overlay, jackpot label, scale
            // control, nudge animation and wheel particle per reel.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    pSymbolWatchGlow[i, j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_SymbolWatch, pMidPoint, 0f);
                    pSymbolRingGlow[i, j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_SymbolRing, pMidPoint, 0f);
                    pSymbolEaringGlow[i, j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_SymbolEarRing, pMidPoint, 0f);
                }
                // Each reel gets its own clone of the rays composition so reels can light and stop
                // independently; layer 3 becomes a particle sprite, which HandleSpinStarted and
                // HandleReelLandedEvent stop directly.
                pSprite_BonusBGRays[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Bonus_BG_Rays.Clone(), pMidPoint, 0f);
                pSprite_BonusBGRays[i].GetAEComp().ReplaceLayerWithPhantomSprite(0x3, PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_BonusBG_Rays.Clone(), pMidPoint, 1f, true, true));
                // Jackpot value labels sit at coord mid points 14 to 18 and start with empty text
                // until UpdateJackpotPrizes fills them.
                pSprite_JackpotPay_Values[i] = PhantomSpriteFactory.CreateFontSprite(assetMap_HighClass.pFontJackpotValues, assetMap_HighClass.coordLoader.GetMidPoint(0xE + i), 1f, string.Empty, 0.1f);
                // Scale controls carry no image; their scale is copied onto each reel's symbols in
                // SetRenderTransformForSymbolDrawing, which is how the anticipation zoom reaches
                // the symbols.
                pSprite_ReelScaleControls[i] = new PhantomSprite();
				pSprite_Particle_Nudge_Man[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Nudge_Man.Clone(), pMidPoint, 1f, true, true);
                // Each reel's nudge composition gets that reel's particle sprite as layer 1.
                pSprites_Nudge_Man[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Sym_Man_Nudge.Clone(), pMidPoint, _FLOAT0);
                pSprites_Nudge_Man[i].GetAEComp().ReplaceLayerWithPhantomSprite(0x1, pSprite_Particle_Nudge_Man[i]);
				
                // Wheel particles are attached to the wheel transition overlay per wheel in
                // AttachWheelTransitionParticles.
                pSprite_WheelParticles[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_BonusWheels[i], pMidPoint, 0f, true, true);
            }
            pSprite_PicturePayManNudgeParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Picture_Pay_Nudge_Man.Clone(), pMidPoint, 1.0f, true, true);
            pSprite_PicturePayLadyNudgeParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Picture_Pay_Nudge_Lady.Clone(), pMidPoint, 1.0f, true, true);

            // Coin and wheel-action overlays are created during the bonus wheel and emptied in its
            // substate 9.
            pList_CoinOverlays = new List<PhantomSprite>();
            pList_WheelActionOverlays = new List<PhantomSprite>();

            pSprite_Overlay_BonusWheelTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Overlay_BonusWheelTransition, pMidPoint, 0f);
            pSprite_Overlay_LuckyPickTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Overlay_LuckyPickTransition, pMidPoint, 0f);
			pSprite_Overlay_LuckyPickTransition.GetAEComp().ReplaceLayerWithPhantomSprite(0x1, PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_LuckyPickTransition.Clone(), pMidPoint, 1.0f, true, true));
			
			//free spins in and out of base game animations
			pSprite_Particle_FSIntroOutro = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_FSIntroOutro.Clone(), pMidPoint, 0f, true, true);

			//free spins multiplers
			pSprite_Particle_FSMultiplier = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_FSMultiplier.Clone(), pMidPoint, 0f, true, true);
			pSprite_Text_FSMultiplier = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_Text_5X, pMidPoint, 0f);
			
            // The retrigger box and count start hidden; FadeToFreeSpinReelPlate shows them and
            // SwitchBackToBaseGame hides them again.
            pSprite_Retrigger_CountBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_Retrigger_CountBox, assetMap_HighClass.coordLoader.GetRect(0x41).Center(), 0f);
            pSprite_Retrigger_Count = PhantomSpriteFactory.CreateFontSprite(assetMap_HighClass.pFontRetriggerCount, assetMap_HighClass.coordLoader.GetMidPoint(0x42), 1f, string.Empty, 1f);
            
            //retrigger animations
			pSprite_Particle_RetriggerBG = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Retrigger_BG.Clone(), pMidPoint, 1f, true, true);
			pSprite_Particle_RetriggerBonusNumber = PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Retrigger_BonusNumber.Clone(), pMidPoint, 1f, true, true);
			
            // The retrigger overlay plays in UpdateFSRetrigger; its background and bonus-number
            // particles replace composition layers 0 and 4.
            pSprite_Overlay_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Overlay_Retrigger, pMidPoint, 0f);
			//layer indices 0 and 4
			pSprite_Overlay_Retrigger.GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprite_Particle_RetriggerBG);
			pSprite_Overlay_Retrigger.GetAEComp().ReplaceLayerWithPhantomSprite(4, pSprite_Particle_RetriggerBonusNumber);
        }

        /// <summary>
        /// Fills the first two blade coords from the stage rect: index 0 is the stage itself, index
        /// 1 a zero-height rect at its bottom edge. With y 0.1 and h 0.8, index 1 gets y 0.9 and h
        /// 0.
        /// </summary>
        protected override void InitCoords()
        {
			base.InitCoords ();
			
            PhantomRect stage_rect = assetMap_HighClass.coordLoader.GetRect(0x2);

            pList_HydraBladeCoords[0] = stage_rect.Clone();
            stage_rect.y += stage_rect.h;
            stage_rect.h = 0f;
            pList_HydraBladeCoords[1] = stage_rect.Clone();
            InitScalingVariables();
        }
        
		// cheats
		private void CheatKillFS(ButtonEvent e)
		{
			// Leaves one free spin remaining so the session ends after the next spin; it has no
			// effect outside free spins or when one or none is left.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins > 1)
			{
				SetNumberOfFreeSpins(1);
			}
			CheatRefreshButtons();
		}
		
		/// <summary>
		/// Returns a stop that lands symbolId on the given reel, or any random stop when symbolId
		/// is -1; the stop is always drawn from base set 0, whatever reelSetId holds.
		/// </summary>
		private int CheatGetRandomStopForSymbol(int reelSetId, int reelId, int symbolId)
		{
			HydraReelSet set 	= (pListReelSets[0]);
			int iReelStop;
			
			if (symbolId != -1)
			{
				iReelStop = set.GetReel(reelId).GetRandomReelStopForDesiredLandingSymbol(symbolId);
			}
			else
			{
				iReelStop = set.GetReel(reelId).GetRandomReelStop();
			}
			return iReelStop;
		}
		/// <summary>
		/// Dragging the reels clears the active set's winning lines and payline cycle unless the
		/// bonus wheel (ID 3) is the current bonus.
		/// </summary>
		protected override void HandleDraggingReels (PhantomPoint mousePos)
		{
			base.HandleDraggingReels (mousePos);
			
			if (GetCurrentBonusID() != 3)
            {
                //clear payline cycle if player decides to try playing again before bonus wheel finishes
                pListReelSets[GetActiveReelSetID()].ClearWinningLines();
                pListReelSets[GetActiveReelSetID()].EndPaylineCycle();
            }
		}			
		/// <summary>
		/// Adds the developer cheat buttons; the index of each toggling button is saved so its
		/// label and color can be changed later.
		/// </summary>
		protected override void InitCheatWindow ()
		{
			base.InitCheatWindow ();
			// Only the first entry's row 0 is filled: bonus symbol 17 on reels 0, 2 and 4 and
			// random stops on reels 1 and 3, which gives the three bonus symbols that trigger the
			// pick'em.
			int[][][] anActiveStops			= HydraUtil.CreateActiveReelStops(3, 5);
			anActiveStops[0][0][0]			= CheatGetRandomStopForSymbol( 0, 0, 0x11 );
			anActiveStops[0][1][0] 			= CheatGetRandomStopForSymbol( 0, 1, -1 );
			anActiveStops[0][2][0] 			= CheatGetRandomStopForSymbol( 0, 2, 0x11 );
			anActiveStops[0][3][0] 			= CheatGetRandomStopForSymbol( 0, 3, -1 );
			anActiveStops[0][4][0] 			= CheatGetRandomStopForSymbol( 0, 4, 0x11 );
			
			pCheatWindow.ActivateFreeSpinCheat ( anActiveStops );
			pCheatWindow.AddCustomCheat("Coin Clumps: Cheat Inactive", new HydraPhantomButton.HandleButtonEvent(this.CheatCoinClumps), true);
			_iCHEAT_CheatCoinClumpID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCHEAT_CheatCoinClumpID, false);
			pCheatWindow.AddCustomCheat("Kill FS", new HydraPhantomButton.HandleButtonEvent(this.CheatKillFS), true);
			pCheatWindow.AddCustomCheat("Mini: Cheat Inactive", new HydraPhantomButton.HandleButtonEvent(this.CheatMiniWheel), false);
			// Each wheel button's index is stored in _iCHEAT_WheelStopID in sWheelTexts order, so
			// slot 0 is Mini and slot 4 is Mega.
			_iCHEAT_WheelStopID[0] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Minor: Cheat Inactive", new HydraPhantomButton.HandleButtonEvent(this.CheatMinorWheel), false);
			_iCHEAT_WheelStopID[1] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Major: Cheat Inactive", new HydraPhantomButton.HandleButtonEvent(this.CheatMajorWheel), false);
			_iCHEAT_WheelStopID[2] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Grand: Cheat Inactive", new HydraPhantomButton.HandleButtonEvent(this.CheatGrandWheel), false);
			_iCHEAT_WheelStopID[3] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Mega: Cheat Inactive", new HydraPhantomButton.HandleButtonEvent(this.CheatMegaWheel), false);
			_iCHEAT_WheelStopID[4] = pCheatWindow.GetLastCustomButtonIndex();
			
			pCheatWindow.AddCustomCheat("Clear Custom Cheats", new HydraPhantomButton.HandleButtonEvent(this.CheatClear), true);
			// All wheel cheats start inactive, with -1 meaning no forced stop.
			for (int i = 0; i < 5; i++)
			{
				pCheatWindow.SetCheatTextColor(_iCHEAT_WheelStopID[i], false);
				iCheatWheelStops[i] = -1;
			}
			CheatRefreshButtons();
			
		}

        /// <summary>
        /// Rewrites all five wheel cheat labels: inactive ones show "Cheat Inactive", active ones
        /// show the forced stop number and that wedge's prize text from pBonusWheelInfo.
        /// </summary>
        private void CheatRefreshButtons()
        {
            for (int i = 0; i < 5; i++)
            {
                if (iCheatWheelStops[i] == -1)
                {
                    pCheatWindow.SetCheatText(_iCHEAT_WheelStopID[i], sWheelTexts[i] + " : Cheat Inactive");
                    pCheatWindow.SetCheatTextColor(_iCHEAT_WheelStopID[i], false);
                }
                else
                {
                    pCheatWindow.SetCheatText(_iCHEAT_WheelStopID[i], sWheelTexts[i] + " : (" + iCheatWheelStops[i] + ") "+ pBonusWheelInfo.GetWheelStopPrizeText(i, iCheatWheelStops[i]));
                    pCheatWindow.SetCheatTextColor(_iCHEAT_WheelStopID[i], true);
                }
            }
        }

        /// <summary>
        /// Cycles the math model's forced coin trigger through -1, 0 and 1: each press adds one,
        /// and passing 1 wraps back to -1. Values 0 and 1 show "Off" and "On" from
        /// sCheatCoinClumpValues.
        /// </summary>
        private void CheatCoinClumps(ButtonEvent e)
        {
            (mathModel as HighClassMathModel).iCheatProgTrigger++;
            if ((mathModel as HighClassMathModel).iCheatProgTrigger > 1)
            {
                (mathModel as HighClassMathModel).iCheatProgTrigger = -1;
                pCheatWindow.SetCheatText(_iCHEAT_CheatCoinClumpID, "Coin Clumps: Cheat Inactive");
                pCheatWindow.SetCheatTextColor(_iCHEAT_CheatCoinClumpID, false);
            }
            else
            {
                pCheatWindow.SetCheatText(_iCHEAT_CheatCoinClumpID, sCheatCoinClumpValues[(mathModel as HighClassMathModel).iCheatProgTrigger]);
                pCheatWindow.SetCheatTextColor(_iCHEAT_CheatCoinClumpID, true);
            }
        }

        /// <summary>
        /// The five wheel buttons map to wheel IDs 0 to 4, the same order as sWheelTexts.
        /// </summary>
        private void CheatMiniWheel(ButtonEvent e)
        {
            CheatWheelStop(0);
        }
        
		private void CheatMinorWheel(ButtonEvent e)
        {
            CheatWheelStop(1);
        }
        
		private void CheatMajorWheel(ButtonEvent e)
        {
            CheatWheelStop(2);
        }
        private void CheatGrandWheel(ButtonEvent e)
        {
            CheatWheelStop(3);
        }
        private void CheatMegaWheel(ButtonEvent e)
        {
            CheatWheelStop(4);
        }

        /// <summary>
        /// Steps the forced stop for one wheel through -1, 0, 1 and on up to the last wedge, then
        /// back to -1. With 12 wedges, pressing at 11 gives 12, which wraps to -1. UpdateBonusWheel
        /// passes the value to GetNextWheelStop.
        /// </summary>
        private void CheatWheelStop(int reelID)
        {
            iCheatWheelStops[reelID]++;
            if (iCheatWheelStops[reelID] >= pBonusWheelInfo.GetNumberOfWedgesOnWheel())
            {
                iCheatWheelStops[reelID] = -1;
            }
            CheatRefreshButtons();
        }
        
		/// <summary>
		/// Resets the coin trigger and all five wheel stops to -1 and relabels each button as
		/// inactive.
		/// </summary>
		private void CheatClear(ButtonEvent e)
        {
            //clear
            (mathModel as HighClassMathModel).iCheatProgTrigger = -1;
            pCheatWindow.SetCheatText(_iCHEAT_CheatCoinClumpID, "Coin Clumps: Cheat Inactive");
            pCheatWindow.SetCheatTextColor(_iCHEAT_CheatCoinClumpID, false);

            for (int i = 0; i < 5; i++)
            {
                pCheatWindow.SetCheatText(_iCHEAT_WheelStopID[i], sWheelTexts[i] + ": Cheat Inactive");
                pCheatWindow.SetCheatTextColor(_iCHEAT_WheelStopID[i], false);
                iCheatWheelStops[i] = -1;
            }
        }
        
		/// <summary>
		/// Each reel set's payline renderer was subscribed to slot events in GetPaylineRenderer, so
		/// the subscriptions are removed here; sets without a renderer are skipped.
		/// </summary>
		protected override void Dispose ()
		{
			base.Dispose ();
			int i;
			
			for (i = 0; i < pListReelSets.Size(); i++)
			{
				HydraPaylineRenderer renderer = pListReelSets[i].GetPaylineRenderer();
				if (renderer != null)
				{
					renderer.RemoveSlotEventListeners();
				}
			}
		}
		
		public override PhantomSample GetIntroMusic ()
		{
			return assetMap_HighClass.pSample_HighClassSpinMusicIntro;
		}
		
		/// <summary>
		/// Set the current bet amount.
		/// </summary>
		public override void SetBetPerLine (long lNewBetPerLineAmount)
        {
			// Jackpot labels show prize times bet per line, so they are rebuilt on every bet
			// change.
			base.SetBetPerLine(lNewBetPerLineAmount);
			UpdateJackpotPrizes();
		}

		/// <summary>
		/// Jackpot labels need the math model and sprites, so they are first filled here, after
		/// assets exist.
		/// </summary>
		public override void InitPostAssetVariables ()
		{
			base.InitPostAssetVariables ();

			UpdateJackpotPrizes ();
            // The ambient music controller is given the base-game loop, fAnticipationDuration
            // twice and 4000 ms.
            pAmbientMusicController = new HighClassAmbientSound(assetMap_HighClass.pSample_HighClassBaseGameMusicLoop, fAnticipationDuration, fAnticipationDuration, 4000.0f);
		}

        /// <summary>
        /// Only bonus ID 93 clears the winning lines on trigger.
        /// </summary>
        public override void InitBonusTriggered()
        {
            if (GetCurrentBonusID() == 93)
            {
                TransInClearWinningLines();
            }
        }

        /// <summary>
        /// Queues the bonuses earned by this spin before line pays. Order matters: the pick'em must
        /// come before the free-spins bonus, because the spin count and reel set are read from the
        /// pick result.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Three or more bonus symbols on the set in play trigger free spins from the base
            // game, or a retrigger while free spins run.
            if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3)
            {
                if (!IsDoingFreeSpins)
                {
                    // Base-game trigger sequence: a dummy step (ID 4) that waits for the trigger
                    // animation, the transition in, the pick'em (ID 5), then free spins.
                    AddDummyActionToQueue(theQueue);
                    AddTransInBonusToQueue(theQueue);
                    AddPickemBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
                else
                {
                    // A retrigger sets bHasRetriggered, which makes AddPostPayBonusRoundsToQueue
                    // run another pick'em when the spins run out.
                    AddRetriggerBonusToQueue(theQueue);
                    bHasRetriggered = true;
                }
            }

            // The bonus wheel (ID 3) runs after any base spin that landed at least one coin;
            // HandleCoinLanding fills the tallies AnyCoinsOnReels reads.
            if (!IsDoingFreeSpins && AnyCoinsOnReels())
            {
                AddBonusWheelToQueue(theQueue);
            }

            // Picture pays need the figure to cover at least three reels in a row from reel 0, as
            // counted by CheckForConsecutiveNudgeMan and CheckForConsecutiveNudgeLady when the
            // last reel lands.
            if (iTotalManNudgeOnReels >= 3)
            {
                AddManPicturePayBonusToQueue(theQueue);
            }
            if (iTotalLadyNudgeOnReels >= 3)
            {
                AddLadyPicturePayBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// When the last free spin has been played, a pending retrigger queues another pick'em;
        /// otherwise the transition back to the base game is queued.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                if (iRetriggerCount > 0 || bHasRetriggered)
                {
                    AddPickemBonusToQueue(theQueue);
                }
                else
                {
                    AddTransOutBonusToQueue(theQueue);
                }
            }
        }

        /// <summary>
        /// Resets the base set's payline renderer after the base class calibration.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            pListReelSets [0].GetPaylineRenderer ().Reset ();
        }

        /// <summary>
        /// The free spin count is taken from the pick'em result rather than from the math model.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            SetNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded());
        }

        public override void Awake ()
		{
			base.Awake ();
		}
		
		/// <summary>
		/// Gets the total bet amount for considering all paylines.
		/// </summary>
		/// <returns>Total bet amount.</returns>
		public override long GetTotalBetAmount (bool includeFeatureBet)
		{
			// Total bet is always 88 times the bet per line, whatever includeFeatureBet says: a
			// bet per line of 25 gives 2200. Trigger, booster and scatter pays below multiply this
			// value.
			return 88L * m_iBetPerLine;
		}
		public override long GetMaxTotalBetAmount (bool includeFeatureBet)
		{
			// Uses the same factor of 88 as GetTotalBetAmount, applied to the largest bet per
			// line.
			return 88L * GetMaxBetPerLine();
		}
		//used to cycle through each payline in teh group at a rate of 1 second for each payline.
		public override float GetPaylineCycleInterval()
		{
			// Base-set paylines cycle every 1000 ms; GetPaylineRenderer uses 400 ms for the
			// free-spin sets instead.
			return 1000f;
		}

		//used before the reels even start to ensure they don't play anything not intended during the spin initialization
		public override void PreSpinCleanUp()
		{
			// Runs before each spin. On sets 4 and 5, every symbol 24 on a reel the math model
			// marks as wild is replaced with a fresh wild bonus symbol that uses the free-game
			// trigger animation.
			base.PreSpinCleanUp ();
			
			if (IsDoingFreeSpins)
            {
                // Only sets 4 and 5 have per-reel wild flags; FSWildReels holds one bool per reel
                // index.
                if (GetActiveReelSetID()==4 || GetActiveReelSetID()==5)
                {
                    //clear out the arrays
                    FSWildReels.Clear();

                    //update the value of the currently spinning FS reel you are playing so that the bonus symbol has the wild symbol behind it
                    FSWildReels = (mathModel as HighClassMathModel).GetFreeSpinsWildReels(GetActiveReelSetID());

                    for (int bonusWild = 0; bonusWild < FSWildReels.Count; bonusWild++)
                    {
                        if (FSWildReels[bonusWild])
                        {
                            // Walks the reel's whole symbol list, not just the visible rows, so
                            // every copy of symbol 24 on that reel is replaced.
                            for (int bonusWildSmallReelCntr = 0; bonusWildSmallReelCntr < pListReelSets[GetActiveReelSetID()].GetReel(bonusWild).pListSymbols.Length; bonusWildSmallReelCntr++)
                            {
                                HydraSymbol pSym = pListReelSets[GetActiveReelSetID()].GetReel(bonusWild).pListSymbols[bonusWildSmallReelCntr];

                                if (pSym.GetIndex() == 0x18)
                                {
                                    //make new fg wild bonus symbols with the new animations
                                    PhantomRect rDestRect = assetMap_HighClass.coordLoader.GetRect(8);
                                    // A new symbol object is made for each replacement, so
                                    // replaced entries are rebuilt on every spin rather than
                                    // reused.
                                    HydraSymbol pMainSymbol 			= new HydraSymbol( 0x18, assetMap_HighClass.pAnims_FreeSymbols[ 0x18 ], rDestRect.w, rDestRect.h);

                                    pMainSymbol.SetWildBehavior(true, true);
                                    pMainSymbol.SetIsBonusSymbol(true);
                                    pMainSymbol.SetRenderBehavior(true, true);
                                    pMainSymbol.SetSymbolPay(new int[5]);
                                    pMainSymbol.SetAECompAsSymbolAnimation(assetMap_HighClass.ae_FG_Bonus_Trigger);
                                    //replace the default one with our FG one
                                    pListReelSets[GetActiveReelSetID()].GetReel(bonusWild).pListSymbols[bonusWildSmallReelCntr] = pMainSymbol;
                                }
                            }
                        }

                    }
                }
            }
			
			// On set 3 the multiplier is read again and its text and sound are refreshed before
			// each free spin.
			if (IsDoingFreeSpins && GetActiveReelSetID() == 3)
			{
				SetFSMultiplierText();
			}		
		}
		//reset the base game variable during spin initialization
        protected override void ResetSpinBasedVariables()
        {
            // Clears per-spin counters before the reels spin. Coin tallies and the per-reel ray
            // flags reset only in the base game, so during free spins they keep the values from
            // the spin that triggered them.
            base.ResetSpinBasedVariables();

            iBonusLandSoundToPlay = -1;
            iTotalManNudgeOnReels = 0;
            iTotalLadyNudgeOnReels = 0;
            iBonusSymbolCount = 0;
            iCurrentAnticipationReelId = -1;
            iCoinTriggerSampleIdx = -1;

            if (!IsDoingFreeSpins)
            {
                iRowsContainingCoins = new List<int>();
                for (int i = 0; i < iNumCoinsLandedOnReels.Length; i++)
                {
                    iNumCoinsLandedOnReels[i] = 0;
                }
                for (int i = 0; i < 5; i++)
                {
                    bBonusTriggeredReelFireInners[i] = false;
                }
            }
        }
		//determines what is to happen when each reel lands
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            // Attached to every reel set in InitReelSet and invoked as each reel lands. It chains
            // the next reel's stop, scores bonus symbols and coins, moves the anticipation zoom to
            // the next reel once two bonus symbols are counted, and on the last reel settles
            // anticipation and checks nudge figures.
            float fLandingTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet reelSet = GetReelSet(reelSetID);

            pAssetMap_Blade.pSample_ReelStop.Play();

            // The next reel is asked to stop with the sparkle sample's length as timing; the block
            // further down asks again with the timing that suits the bonus state.
            if (reelID < reelSet.GetNumberOfReels() - 1)
            {
                reelSet.StopReel(reelID + 1, assetMap_HighClass.pSample_RR_AnticipationWithSparkles.GetAssetDuration());
            }
            // Returns how long this reel's bonus landing animation runs, or 0 when no bonus symbol
            // here counted.
            float bonusMoveDelay = HandleBonusHit(reelSetID, reelID, true);


            // Coins only matter in the base game; free spins never add to the coin tallies.
            if (!IsDoingFreeSpins)
            {
                HandleCoinLanding(reelID);
            }
            // If the reel that just landed was the anticipation reel, its zoom, sparkle sound and
            // backdrop are undone at the landing time.
            if (m_bDoingAnticipation)
            {
                (pListReelSets.At(GetAppropriateReelSet()) as HighClassReelSet).ResetRenderReelLast();
                if (!bInstaSpinsEnabled)
                {
                    // The sparkle sound was queued on this reel's scale control, so it is stopped
                    // on the same sprite.
                    pSprite_ReelScaleControls[iCurrentAnticipationReelId].QueueStopSound(fLandingTime, assetMap_HighClass.pSample_RR_AnticipationWithSparkles);
                    pSprite_ReelScaleControls[iCurrentAnticipationReelId].ClearActionsQueue();
                    pSprite_ReelScaleControls[iCurrentAnticipationReelId].SetScale(1);
                }
                if (!IsDoingFreeSpins && !bInstaSpinsEnabled)
                {
                    pSprite_ReelBGSingleReel.QueueScale(fLandingTime, fAnticipationReelScale, 1, 0);
                    pSprite_ReelBGSingleReel.QueueFade(fLandingTime, 1, 0, 0);
                }
                if (!bInstaSpinsEnabled)
                {
                    pSprite_ReelAnticipation.QueueScale(fLandingTime, fAnticipationReelScale, 1, 0);
                    pSprite_ReelAnticipation.QueueFade(fLandingTime, 1, 0, 0);
                }
            }

            // Picks how the next reel stops: with anticipation once at least two bonus symbols are
            // counted, else with the short default.
            if (reelID < reelSet.GetNumberOfReels() - 1)
            {
                if (iBonusSymbolCount >= 2)
                {
                    // The ambient music pauses only when anticipation first starts in a base spin,
                    // not on each later anticipation reel.
                    if (!IsDoingFreeSpins && iCurrentAnticipationReelId == -1)
                    {
                        pAmbientMusicController.PauseAmbientSound(fAnticipationReelZoomDuration);
                    }
                    iCurrentAnticipationReelId = reelID + 1;
                    // iReelNum holds the zoom start time: landing time plus 400 ms when this
                    // reel's bonus symbol counted, so the zoom waits for the landing animation.
                    // Landing at 10000 with a counted bonus gives 10400.
                    float iReelNum = fLandingTime + ((bonusMoveDelay > 0f) ? 400f : 0f);

                    (pListReelSets.At(GetAppropriateReelSet()) as HighClassReelSet).SetRenderReelLast(iCurrentAnticipationReelId);

                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_ReelBGSingleReel.SetMidPosition(GetRectForReel(iCurrentAnticipationReelId).Center());
                        pSprite_ReelBGSingleReel.QueueFade(iReelNum, 0, 1, 0);
                        pSprite_ReelBGSingleReel.QueueScale(iReelNum, 1, fAnticipationReelScale, fAnticipationReelZoomDuration);
                        pSprite_ReelAnticipation.SetMidPositionXY(GetRectForReel(iCurrentAnticipationReelId).Center().x, 0.5f);
                        pSprite_ReelAnticipation.QueueFade(iReelNum, 0, 1, 0);
                        pSprite_ReelAnticipation.QueueScale(iReelNum, 1, fAnticipationReelScale, fAnticipationReelZoomDuration);
                    }

                    // Scaling the control sprite zooms the symbols through
                    // SetRenderTransformForSymbolDrawing, even with insta-spins on.
                    pSprite_ReelScaleControls[iCurrentAnticipationReelId].QueueScale(iReelNum, 1, fAnticipationReelScale, fAnticipationReelZoomDuration);
                    // Skill stops and insta-spins skip the sparkle sound.
                    if (!m_bDoingSkillStop && !bInstaSpinsEnabled)
                    {
                        pSprite_ReelScaleControls[iCurrentAnticipationReelId].QueuePlaySound(iReelNum, assetMap_HighClass.pSample_RR_AnticipationWithSparkles);
                    }

                    // Tells the next landing event to undo this anticipation before anything else.
                    m_bDoingAnticipation = true;

                    // This local takes the sample's length and hides the class constant inside
                    // this branch only.
                    float fReelStopDuration = assetMap_HighClass.pSample_RR_AnticipationWithSparkles.GetAssetDuration();
                    reelSet.StopReel(iCurrentAnticipationReelId, fReelStopDuration);
                }
                else
                {
                    // Outside that branch the name refers to the 250 ms class constant.
                    reelSet.StopReel(reelID + 1, fReelStopDuration);
                }
            }
            // Reel 4 is the last reel. Fewer than three bonus symbols means no trigger, so the
            // rays lit by earlier bonus hits are stopped 400 ms later.
            if (reelID == 4)
            {
                if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) < 3)
                {
                    for (int j = 0; j < pSprite_BonusBGRays.Length; j++)
                    {
                        pSprite_BonusBGRays[j].GetAEComp().GetLayer(3).StopAnimating();
                        pSprite_BonusBGRays[j].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + 400f);
                    }
                }
                // Any anticipation still running is cleared at once, since no reel follows reel 4.
                if (m_bDoingAnticipation)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_ReelBGSingleReel.ClearActionsQueue();
                        pSprite_ReelBGSingleReel.SetFadeLevel(0);
                        pSprite_ReelAnticipation.ClearActionsQueue();
                        pSprite_ReelAnticipation.StopAnimation();
                        pSprite_ReelAnticipation.KillParticles();
                        pSprite_ReelScaleControls[iCurrentAnticipationReelId].ClearActionsQueue();
                        pSprite_ReelScaleControls[iCurrentAnticipationReelId].SetScale(1);
                    }

                    (pListReelSets.At(GetAppropriateReelSet()) as HighClassReelSet).ResetRenderReelLast();
                    m_bDoingAnticipation = false;
                }
            }
            // Nudge overlays are rebuilt for every landed reel, with a queued fade-in.
            HandleNudgeOverlays(reelSet, reelID, true);

            // Figures can only be counted once all five reels have landed.
            if(reelID == 4)
            {
                CheckForConsecutiveNudgeMan();
                CheckForConsecutiveNudgeLady();
            }
        }
        /// <summary>
        /// Collects the man pieces (1 to 4) and lady pieces (5 to 8) visible on one reel, clears
        /// their old overlays and passes each group to HandleNudgeSymbolLandEvent with 'A' for the
        /// man or 'B' for the lady.
        /// </summary>
        public void HandleNudgeOverlays(HydraReelSet pSet, int reelID, bool shouldQueueFade)
        {	
            dSymbolsNudgeOnReel.Clear();
            dSymbolsNudgeLadyOnReel.Clear();
            // Rows 1 to 4 are the visible rows; the dictionaries are keyed by symbol index, so
            // each piece index is held once per reel.
            for (int iSymbolId = 1; iSymbolId <= 4; iSymbolId++)
            {
                if (IsSymbolManNudge(pSet.GetSymbolImageIndex(reelID, iSymbolId)))
                {
                    pSet.GetHydraSymbolImage(reelID, iSymbolId).ClearOverlayAnimationSprites();
                    dSymbolsNudgeOnReel.Add(pSet.GetSymbolImageIndex(reelID, iSymbolId), pSet.GetHydraSymbolImage(reelID, iSymbolId));
                }
                if (IsSymbolLadyNudge(pSet.GetSymbolImageIndex(reelID, iSymbolId)))
                {
                    pSet.GetHydraSymbolImage(reelID, iSymbolId).ClearOverlayAnimationSprites();
                    dSymbolsNudgeLadyOnReel.Add(pSet.GetSymbolImageIndex(reelID, iSymbolId), pSet.GetHydraSymbolImage(reelID, iSymbolId));
                }
            }
            if (dSymbolsNudgeOnReel.Count > 0)
            {
                HandleNudgeSymbolLandEvent(dSymbolsNudgeOnReel, pSet, 'A', shouldQueueFade);
            }
            if (dSymbolsNudgeLadyOnReel.Count > 0)
            {
                HandleNudgeSymbolLandEvent(dSymbolsNudgeLadyOnReel, pSet, 'B', shouldQueueFade);
            }
        }
		
		/// <summary>
		/// Winning symbols scale up to at most 105 percent; GetPaylineRenderer passes this to the
		/// renderer.
		/// </summary>
		protected override float GetWinningSymbolMaxScale()
		{
			return 1.05f;			
		}

        /// <summary>
        /// After the spin result is known, counts how many of reels 0 to 3 will show symbol 17 or
        /// 24 in their visible rows, and starts the anticipation particles early when there are at
        /// least two.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            
            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
            HydraSlotReel reel;
            int i,j;
			int iTotalBonusOnReels = 0;
            // Reel 4 is left out; two bonus reels among the first four are enough to expect
            // anticipation.
            for (i = 0; i < 4; i++) {
                reel = reelSet.GetReel (i);
                for (j = 1; j <= reel.iVisibleRowCount; j++) {
                    // Visible rows start one past the final stop and wrap around the strip. With
                    // final stop 98 on a 100-stop strip, rows 1 to 4 read stops 99, 0, 1 and 2.
                    int finalPosition = HydraUtil.Mod (reel.iFinalReelStop + j, reel.iMaxReelStop);
                    if (reel.GetSymbolIDAtReelStop(finalPosition) == 0x11 || reel.GetSymbolIDAtReelStop(finalPosition) == 0x18)
                    {
						iTotalBonusOnReels++;
                        break;
                    }
                }
            }
			// For example, bonus symbols on reels 1 and 3 give a count of 2 and start the sparkle
			// frame at screen centre.
			if (iTotalBonusOnReels>=2)
			{
				float fQueueTime = PhantomUtil.PhantomGetTimeMS ();
				
				if (!bInstaSpinsEnabled)
				{
                	pSprite_ReelAnticipation.SetMidPosition(pMidPoint);
                	pSprite_ReelAnticipation.QueueStartAnimation(fQueueTime);
                	pSprite_ReelAnticipation.QueueFadeFromCurrent(fQueueTime, 0, 0);
				}
			}
        }

        /// <summary>
        /// Decide what to do once a bonus round has started.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            // Bonus IDs used in this game: 5 pick'em, 0 man picture pay, 1 lady picture pay, 3
            // bonus wheel. Others start nothing here.
            switch (GetCurrentBonusID())
            {
                case 5:
                    InitPickem();
                    break;
                case 0:
                    InitPicturePayManNudge();
                    break;
                case 1:
                    InitPicturePayLadyNudge();
                    break;
                case 3: 
                    InitBonusWheel();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handle the update of the bonus round.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // IDs 0 and 1 wait on the dummy sprite's 2000 ms hold; ID 4, the dummy trigger step,
            // finishes at once.
            switch (GetCurrentBonusID())
            {
                case 5:
                    UpdatePickem();
                    break;
                case 0:
					if (pSprite_DummySpriteForBonus.ActionsComplete() || bInstaSpinsEnabled)
					{
                    	// Clearing the sprite reference makes UpdateGame and
                    	// RenderSymbolOverlayLayer skip the finished picture-pay animation.
                    	pSprite_PicturePayManNudge = null;
                    	CheckPayoutStatus();
					}
                    break;
                case 1:
					if (pSprite_DummySpriteForBonus.ActionsComplete() || bInstaSpinsEnabled)
					{
                    	pSprite_PicturePayLadyNudge = null;
                    	CheckPayoutStatus();
					}
                    break;
                case 3:
                    // The celebration accumulator updates every frame while the wheel runs, so its
                    // countups advance alongside the wheel substates.
                    pSlotCelebrationManager.UpdateAccumulator();
                    UpdateBonusWheel();
                    break;

                case 4:
                    CheckPayoutStatus();
                    break;
                default:
                    break;
            }
            // Game layers update after every bonus frame, whichever bonus is running.
            UpdateGameLayers();
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();

            // The wheel, its particles and the bonus overlays update every frame, even with no
            // bonus running.
            pBonusWheel.UpdateGraphics();
            for (int i = 0; i < 5; i++)
            {
                pSprite_WheelParticles[i].Update();
            }

            for (int i = 0; i < pList_CoinOverlays.Count; i++)
            {
                pList_CoinOverlays[i].Update();
            }
            
			for (int i = 0; i < pList_WheelActionOverlays.Count; i++)
            {
                pList_WheelActionOverlays[i].Update();
            }

            pSprite_Overlay_BonusWheelTransition.Update();
            pSprite_Overlay_LuckyPickTransition.Update();
            pSprite_Overlay_Retrigger.Update();
        }
		/// <summary>
		/// During the wheel's payout countup (substate 9 reached, timer still running) a click
		/// clears the timer, so the next update runs substate 9 and awards the remaining credits at
		/// once.
		/// </summary>
		public override void HandleBonusInput()
		{
			if (GetCurrentBonusID()==3 && iBonusSubstate==9
				&& PhantomUtil.IsMouseButtonDown() && !bInstaSpinsEnabled)
			{
				 //payout countup clicks will work across all games however not all games need mouse input so this will handle the ability for this game to have the desired function
				 pSprite_GameTimer.ClearActionsQueue();
			}
			
		}
		
		/// <summary>
		/// Shows the retrigger counter and swaps the base background for the free-game one; with
		/// insta-spins on, none of the sprites change.
		/// </summary>
		public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            base.FadeToFreeSpinReelPlate(fDuration);  
			if (!bInstaSpinsEnabled)
			{
            	pSprite_Retrigger_Count.SetFadeLevel(1);
            	pSprite_Retrigger_Count.SetText(iRetriggerCount.ToString());
            	pSprite_Retrigger_CountBox.SetFadeLevel(1);
            	pSprite_BkgBGBackground.SetFadeLevel(0);
            	pSprite_BkgFreeGame.SetFadeLevel(1);
			}
        }

		protected override void AddFreeSpinWinInfoToRelevantPaylineList (WinningLineInfo line)
		{
			// Free-spin winnings include iFreeSpinWinOffset, which InitFSTransIn raises by the
			// trigger pay.
			line.creditsWon = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
			line.text = GetFreeSpinsPaidText (line.creditsWon);
			line.winningLineType = WinningLineTypes.BONUS;
			// The line lists the bonus symbols of base set 0 and is added to set 0, whatever
			// free-spin set was played.
			SetTriggerBonusPayline (line, 0);
			pListReelSets.At (0).AddWinningLine (line);
		}

		/// <summary>
		/// Starts a retrigger: updates the count text, restarts the substate machine and holds
		/// until the bells sound ends.
		/// </summary>
		protected override void InitFSRetrigger ()
		{
			//update free spin text and retrigger
			if (!bInstaSpinsEnabled)
			{
				pSprite_Retrigger_Count.SetText (iRetriggerCount.ToString ());
			}
			// UpdateFSRetrigger starts at substate 0 once the timer is done.
			iBonusSubstate = 0;
			pAssetMap_Blade.pSample_Bells.Play ();

			float fSampleDuration = pAssetMap_Blade.pSample_Bells.GetSampleLength ();
			if (!bInstaSpinsEnabled)
			{
				// The wait is the bells length minus 250 ms, so the overlay starts just before the
				// bells finish.
				pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fSampleDuration - fReelStopDuration);
			}

		}
		
		/// <summary>
		/// Three steps, each after the timer empties: 0 plays the retrigger overlay and schedules
		/// the count increase, 1 fades it out and waits one second, 2 removes the retrigger line
		/// and finishes.
		/// </summary>
		protected override void UpdateFSRetrigger ()
		{
			if (pSprite_GameTimer.ActionsComplete () || bInstaSpinsEnabled)
			{
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
				switch (iBonusSubstate)
				{
					case 0:
						//start of overlay animation
						float fOverlayDuration = assetMap_HighClass.ae_Overlay_Retrigger.GetAnimationDuration(-1, -1, -1);
						// The overlay fades in and starts together.
						if (!bInstaSpinsEnabled)
						{
							pSprite_Overlay_Retrigger.QueueFade(fCurrentTime, 0, 1, 0);
							pSprite_Overlay_Retrigger.QueueStartAnimation(fCurrentTime);
						}
						assetMap_HighClass.pSample_RetriggerCountIncrease.Play();
						// The retrigger count goes up 650 ms before the overlay ends, through a
						// one-shot timer.
						HydraTime.StartTimer(fOverlayDuration - 650f, false, -1, new System.Action(SetRetriggerCount));
						iBonusSubstate = 1;
						if (!bInstaSpinsEnabled)
						{
							pSprite_GameTimer.QueueDummyAction(fCurrentTime, fOverlayDuration);
						}
						break;
					case 1:
						//end of overlay animation
						if (!bInstaSpinsEnabled)
						{
							pSprite_Overlay_Retrigger.QueueFade (fCurrentTime, 1, 0, 0);
							pSprite_Overlay_Retrigger.QueueStopAnimation (fCurrentTime);
						}
						// Substate 2 runs after a further 1000 ms hold.
						iBonusSubstate = 2;
						if (!bInstaSpinsEnabled)
						{
							pSprite_GameTimer.QueueDummyAction (fCurrentTime, 1000f);
						}
						break;
					// Removes the first BONUS line on the free-spin set so the retrigger line is
					// not paid again.
					case 2:
						RemoveCurrentRetriggerWinningLine (GetFreeSpinSetToUse());
						CheckPayoutStatus ();
						break;
				}
			}
		}

		/// <summary>
		/// Starts free spins: adds the trigger pay to iFreeSpinWinOffset, counts it up, shows it on
		/// the dash text and waits for the bells.
		/// </summary>
		protected override void InitFSTransIn ()
		{
			base.InitFSTransIn ();

			//update the triggerswin
		    long lbonusPay = (mathModel as HighClassMathModel).GetHydraSymbolPays(0x11)[iBonusSymbolCount-1] * GetTotalBetAmount(true);

	        // The trigger pay is the bonus symbol's pay entry for the counted number of symbols,
	        // times the total bet. With three counted symbols, a bet per line of 10 (total 880)
	        // and an entry of 2, 1760 is added.
	        iFreeSpinWinOffset += lbonusPay;

		    ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).DoPrePayCountup(iFreeSpinWinOffset, 0.0f, PhantomUtil.PhantomGetTimeMS());
		
		    // Text is formatted from pennies; the third argument is true when the bet per line is
		    // 100 or more.
		    string sFSWinPayText = "Trigger Pay " + HydraUtil.GetFormattedNumberStringFromPennies(lbonusPay, true, m_iBetPerLine >= 100, false, 0, ShowAsCash);
		    SlotEventDispatcher.Broadcast(new SlotEventSetDashText(sFSWinPayText));
			
		    iBonusSubstate = 0;

			pAssetMap_Blade.pSample_Bells.Play ();

			float fSampleDuration = pAssetMap_Blade.pSample_Bells.GetSampleLength ();
			if (!bInstaSpinsEnabled)
			{
				pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fSampleDuration);
			}
			
		}

        /// <summary>
        /// Queues the retrigger (ID 95) with payline info and triggered text shown; insta-spins
        /// shorten both its times to 5.
        /// </summary>
        protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = true;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 95;
            // With insta-spins on, the triggered and transition times drop to 5.
            info.fTimeToShowTriggered = bInstaSpinsEnabled?5:GetTimeToShowTriggeredForBonus(info.iUniqueID);
            info.fTimeToTransitionOutOf = bInstaSpinsEnabled?5:GetTimeToTransitionOutOfForBonus(info.iUniqueID);
            info.m_bUsePayoutTaskQueue = false;

            info.line.winningLineType = WinningLineTypes.BONUS;
            SetWinningLinesForBonus(info, (GetAppropriateReelSet()));
            AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Once the bells hold ends, the retrigger count resets to 0 for the new session and
        /// control returns through CheckPayoutStatus.
        /// </summary>
        protected override void UpdateFSTransIn()
        {
            switch (iBonusSubstate)
            {
                case 0:
                    if (pSprite_GameTimer.ActionsComplete() || bInstaSpinsEnabled)
					{
                    	iRetriggerCount = 0;
						if (!bInstaSpinsEnabled)
						{
                    		pSprite_Retrigger_Count.SetText(iRetriggerCount.ToString());
						}
                    	pSlotCelebrationManager.UpdateAccumulator();
                    	CheckPayoutStatus();
					}
                    break;
            }
        }
        /// <summary>
        /// Leaves free spins: fades the free-spin music, plays the intro/outro particles with the
        /// intro music fading in, then restores the base game in the same call.
        /// </summary>
        protected override void InitFSTransOut()
        {
            assetMap_HighClass.pSample_HighClass_FSMusicLoop2.SetFadeOut(fPaylineAnimOffset);
            pSlotCelebrationManager.StopFreeSpinMusic(fReelStopDuration);
            // StartFSTransIn only plays the transition particles and coin sound, so it serves the
            // way out as well as the way in.
            StartFSTransIn();
            pSprite_Particle_FSIntroOutro.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(),0,assetMap_HighClass.pSample_HighClassSpinMusicIntro, false, 100);
			SwitchBackToBaseGame();
			
        }
        /// <summary>
        /// No animation waits here; the transition out finishes on its first update.
        /// </summary>
        protected override void UpdateFSTransOut()
        {
            CheckPayoutStatus();
        }

        /// <summary>
        /// Index 1 of the pick'em result holds the number of free spins won.
        /// </summary>
        protected override int GetNumberOfFreeSpinsAwarded()
        {
			//free spins awarded
            return (mcPickemBonus as HighClassMediaController).GetGameTypeAndFS()[1];
        }
        /// <summary>
        /// A retrigger awards the same count the latest pick'em chose.
        /// </summary>
        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            return GetNumberOfFreeSpinsAwarded();
        }
        /// <summary>
        /// Base spins use set 0; free spins use the set chosen by the pick'em.
        /// </summary>
        protected override int GetAppropriateReelSet()
        {
			if (IsDoingFreeSpins)
			{
				//which reelset does the special pick select
				return GetFreeSpinSetToUse();
			}
			return 0;
        }
        /// <summary>
        /// At spin start every win glow is hidden and each reel's rays particle layer stops, with a
        /// full stop queued 400 ms later.
        /// </summary>
        public override void HandleSpinStarted(SlotEvent e)
        {
            base.HandleSpinStarted(e);
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 4; j++)
                {
					if (!bInstaSpinsEnabled)
					{
                    	pSymbolWatchGlow[i, j].ClearActionsQueue();
                    	pSymbolWatchGlow[i, j].SetFadeLevel(0);
                    	pSymbolRingGlow[i, j].ClearActionsQueue();
                    	pSymbolRingGlow[i, j].SetFadeLevel(0);
                    	pSymbolEaringGlow[i, j].ClearActionsQueue();
                    	pSymbolEaringGlow[i, j].SetFadeLevel(0);
					}
                }
                pSprite_BonusBGRays[i].GetAEComp().GetLayer(0x3).StopAnimating();
                pSprite_BonusBGRays[i].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + 400f);
            }
        }

        /// <summary>
        /// During free spins the bonus scatter line and the booster line are added before the base
        /// class pays, so they are paid with the rest of the spin.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            if (IsDoingFreeSpins)
            {
                DoBonusScatterPayout();
                DoFreeSpinBonusBoosterPayout();
            }
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }

        /// <summary>
        /// A skill stop during anticipation fades out the sparkle sound over 500 ms instead of
        /// cutting it.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();
			if (m_bDoingAnticipation && !bInstaSpinsEnabled)
            {
                pSprite_ReelScaleControls[iCurrentAnticipationReelId].QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fAmbientShortFadeOutDuration, assetMap_HighClass.pSample_RR_AnticipationWithSparkles, false);
            }
        }
		
		/// <summary>
		/// The game's ambient controller is cleaned up along with the base class's sounds.
		/// </summary>
		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			pAmbientMusicController.Cleanup();
		}

        /// <summary>
        /// Copies each reel's scale control and the shared symbol fade onto the symbols of every
        /// active set. This is how anticipation zoom and wheel fades reach the symbols.
        /// </summary>
        protected override void SetRenderTransformForSymbolDrawing()
        {
            // Six reel sets exist, IDs 0 to 5; inactive ones are skipped.
            for (int iSetCntr = 0; iSetCntr < 6; iSetCntr++)
            {
                HydraReelSet pSet = pListReelSets.At(iSetCntr);
                if (pSet.GetIsActive())
                {
                    for (int i = 0; i < 5; i++)
                    {
                        RenderTransform pRenderTransform = new RenderTransform();
                        pRenderTransform.globalScale = GetGlobalReelframeScale();
                        // The same value is used for both axes, so zoom is uniform.
                        pRenderTransform.xScale = pSprite_ReelScaleControls[i].GetScale();
                        pRenderTransform.yScale = pSprite_ReelScaleControls[i].GetScale();
                        // Symbol alpha follows pSprite_SymbolFadeControl, which FadeReelSet fades
                        // out and back for the bonus wheel.
                        pRenderTransform.color.a = pSprite_SymbolFadeControl.GetFadeLevel();
                        pSet.GetReel(i).SetRenderTransformOnSymbols(pRenderTransform);
                    }
                }
            }
        }

		 // 
		 // POINTER REFERENCES
		 // 
		//---------------------------Game Instances----------------------------
       
        private HydraPickemBonus pPickemBonus;
		/// <summary>
		/// Held as the interface type; code here casts it to HighClassMediaController to read the
		/// pick result and the spin count.
		/// </summary>
		private IPickemBonusMediaController mcPickemBonus;

		private float _FLOAT0 = 0.0f;
		private float _FLOAT1 = 1.0f;
		/// <summary>
		/// Shared timer: substate machines queue dummy actions and sounds on it and only move on
		/// when ActionsComplete returns true.
		/// </summary>
		private PhantomSprite pSprite_GameTimer		= new PhantomSprite();

		/// <summary>
		/// Multiplier of total bet for the booster pay, set in DoFreeSpinBonusBoosterPayout.
		/// </summary>
		private int iFSBonusBoosterMultiplier;
		/// <summary>
		/// Retriggers still to be played; raised during the retrigger overlay and lowered each time
		/// a free-spin pick'em starts.
		/// </summary>
		private int iRetriggerCount;
		/// <summary>
		/// The wheel loop's current coin reel, starting at -1 so the first increment checks reel 0.
		/// </summary>
		private int iCurrentReel;
		private int iCurrentWheelStop;
		/// <summary>
		/// Number of wedges in the current wheel frame: the coin count on the triggering reel, or 1
		/// after an upgrade.
		/// </summary>
		private int iBonusWheelFrameSize;
		private int iBonusWheelCurrentId;
		/// <summary>
		/// Wheel ID won by an upgrade wedge, or -1 when none is pending; a pending upgrade sends
		/// the wheel loop back to substate 2.
		/// </summary>
		private int iBonusWheelUpgradeReelId;
		private int iBonusWheelUpgradeFromFrameWedge;
		private long lBonusWheelWinCredits;
		/// <summary>
		/// Shared step counter for the pick'em, bonus wheel, retrigger and free-spin transition;
		/// each Init method resets it for its own machine.
		/// </summary>
		private int iBonusSubstate;
		/// <summary>
		/// Bonus symbols counted this spin by HandleBonusHit; only symbols that could still reach
		/// three count.
		/// </summary>
		private int iBonusSymbolCount;
		/// <summary>
		/// Reels covered by a full man or lady figure, counted from reel 0 without a gap, or 0.
		/// </summary>
		private int iTotalManNudgeOnReels;
		private int iTotalLadyNudgeOnReels;

		private HydraSymbol[] pSymbols_Main;
		private HydraSymbol[] pSymbols_Free;
		private HydraSymbol pSymbolRefNudgeOnReelToZoom;
		private List<HydraSymbol> pSymbols_ColorCoinsInWinningLine;

		private HighClassAssetMap assetMap_HighClass;
		private HighClassAmbientSound pAmbientMusicController;
		private PhantomPoint pMidPoint;

		private PhantomSprite pSprite_Particle_RetriggerBG;
		private PhantomSprite pSprite_Particle_RetriggerBonusNumber;
		private PhantomSprite pSprite_Overlay_Retrigger;
		private PhantomSprite pSprite_Retrigger_CountBox;
		private PhantomSprite pSprite_Retrigger_Count;
		private PhantomSprite pSprite_Text_FSMultiplier;
		private PhantomSprite pSprite_Particle_FSMultiplier;
		private PhantomSprite pSprite_Particle_FSIntroOutro;
		private PhantomSprite pSprite_Overlay_LuckyPickTransition;
		private PhantomSprite[] pSprite_BonusBGRays;
		private PhantomSprite pSprite_DummySpriteForBonus;
		private PhantomSprite pSprite_PicturePayManNudgeParticle;
		private PhantomSprite pSprite_PicturePayManNudge;
		private PhantomSprite pSprite_PicturePayLadyNudgeParticle;
		private PhantomSprite pSprite_PicturePayLadyNudge;
		private PhantomSprite pSprite_ReelAnticipation;
		private PhantomSprite pSprite_SymbolFadeControl;
		private PhantomSprite[] pSprite_ReelScaleControls;
		private PhantomSprite pSprite_ReelBGSingleReel;
		private PhantomSprite pSprite_BkgBaseGameFrame;
		private PhantomSprite pSprite_BkgBGBackground;
		private PhantomSprite pSprite_BkgFreeGame;

		private List<PhantomSprite> pList_CoinOverlays;
		private List<PhantomSprite> pList_WheelActionOverlays;
		private PhantomSprite pSprite_Overlay_BonusWheelTransition;
		private HighClassBonusWheelInfo pBonusWheelInfo;
		private HighClassBonusWheel pBonusWheel;

		private int _iCHEAT_CheatCoinClumpID;
		protected bool bAutoInstaClickEnabledIn;

		/// <summary>
		/// Per-reel wild flags for free-spin sets 4 and 5, read from the math model.
		/// </summary>
		private List<bool> FSWildReels = new List<bool>();
		/// <summary>
		/// Marks reels whose rays are lit by a bonus symbol; FadeReelSet fades only these reels'
		/// rays.
		/// </summary>
		private bool[] bBonusTriggeredReelFireInners = new bool[5];
		/// <summary>
		/// Index into the consecutive bonus-landing samples: -1 before the first counted hit of a
		/// spin.
		/// </summary>
		private int iBonusLandSoundToPlay = -1;
		private List<int> iBonusWheelJackpotWedgeLocations = new List<int>();
		/// <summary>
		/// Coins landed per reel this base spin; the bonus wheel plays one wheel per reel with
		/// coins.
		/// </summary>
		private int[] iNumCoinsLandedOnReels = new int[5];
		/// <summary>
		/// Reel currently zoomed for anticipation, or -1 when none.
		/// </summary>
		private int iCurrentAnticipationReelId = -1;
		/// <summary>
		/// Rows where coins landed, passed to the math model when choosing a wheel stop; after an
		/// upgrade it holds only the upgrading wedge's position.
		/// </summary>
		private List<int> iRowsContainingCoins = new List<int>();
		/// <summary>
		/// Index into the coin trigger samples, raised once for each reel that lands coins, so each
		/// coin reel plays the next sample.
		/// </summary>
		private int iCoinTriggerSampleIdx = -1;
		private int iCurrentFSMultiplier = 1;

		private int[] _iCHEAT_WheelStopID = new int[5];
		private string[] sCheatCoinClumpValues = new string[] { "Coin Clumps: Off", "Coin Clumps: On" };
		/// <summary>
		/// Forced wedge per wheel, or -1 for none.
		/// </summary>
		private int[] iCheatWheelStops = new int[5];
		private string[] sWheelTexts = new string[] { "Mini", "Minor", "Major", "Grand", "Mega" };
		
        /// <summary>
        /// Reel-plate elements: backgrounds, frame, jackpot labels and retrigger counter.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            pSprite_BkgBGBackground.Update();
            pSprite_BkgFreeGame.Update();
            pSprite_BkgBaseGameFrame.Update();
            for (int i = 0; i < 5; i++)
            {
                pSprite_JackpotPay_Values[i].Update();
            }
            pSprite_Retrigger_CountBox.Update();
            pSprite_Retrigger_Count.Update();
        }

        /// <summary>
        /// Draws back to front: base and free backgrounds, the multiplier particles, the frame,
        /// each reel's rays clipped to that reel, then the retrigger box and count.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            pSprite_BkgBGBackground.Draw();
            pSprite_BkgFreeGame.Draw();

			pSprite_Particle_FSMultiplier.Draw();
			
            pSprite_BkgBaseGameFrame.Draw();
            for (int i = 0; i < 5; i++)
            {
                // The clip rect comes from the active set so the rays never draw outside their
                // reel.
                DrawUtils.SetClipRect(pListReelSets.At(GetActiveReelSetID()).GetClipRectForReel(i));
                pSprite_BonusBGRays[i].Draw();
                DrawUtils.UnSetClipRect();
            }
            pSprite_Retrigger_CountBox.Draw();
            pSprite_Retrigger_Count.Draw();
        }
        

        /// <summary>
        /// Scratch dictionaries reused by HandleNudgeOverlays for each landed reel; keys are symbol
        /// indices 1 to 4 or 5 to 8.
        /// </summary>
        private Dictionary<int, HydraSymbol> dSymbolsNudgeOnReel = new Dictionary<int, HydraSymbol>();
        private Dictionary<int, HydraSymbol> dSymbolsNudgeLadyOnReel = new Dictionary<int, HydraSymbol>();

		private PhantomSprite[,] pSymbolWatchGlow;
        private PhantomSprite[,] pSymbolRingGlow;
        private PhantomSprite[,] pSymbolEaringGlow;
		
        private PhantomSprite[] pSprites_Progressive_Jackpot;

        private PhantomSprite[] pSprites_Nudge_Man;
        private PhantomSprite[] pSprite_JackpotPay_Values;
        private PhantomSprite[] pSprite_Particle_Nudge_Man;
		
		private PhantomSprite[] pSprite_WheelParticles;

        /// <summary>
        /// Updates every per-frame sprite: win glows, meters, anticipation controls, nudge and
        /// picture-pay animations, rays, ambient music, the shared timer, free-spin overlays and
        /// the pick'em.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();

			//update combos through all reels and 4 cause rows
            for (int reelCtnr = 0; reelCtnr < 5; reelCtnr++)
            {
                for (int rowCtnr = 0; rowCtnr < 4; rowCtnr++)
                {
                    pSymbolWatchGlow[reelCtnr, rowCtnr].Update();
                    pSymbolRingGlow[reelCtnr, rowCtnr].Update();
                    pSymbolEaringGlow[reelCtnr, rowCtnr].Update();
                }
            }
            pSprite_BlackBox.Update();
			
			//update progressive meters and their jackptos
            for (int i = 0; i < 5; i++)
            {
                pSprites_Progressive_Jackpot[i].Update();
            }
            pSprite_ReelBGSingleReel.Update();
            for (int j = 0; j < 5; j++)
            {
                pSprite_ReelScaleControls[j].Update();
                pSprites_Nudge_Man[j].Update();
            }
            pSprite_SymbolFadeControl.Update();
			
			//updates picture pay nudge features
            if (pSprite_PicturePayManNudge != null)
            {
                pSprite_PicturePayManNudge.Update();
            }
            if (pSprite_PicturePayLadyNudge != null)
            {
                pSprite_PicturePayLadyNudge.Update();
            }
			
            pSprite_DummySpriteForBonus.Update();

			//update ambix bonus ray lights
            for (int k = 0; k < 5; k++)
            {
                pSprite_BonusBGRays[k].Update();
            }

			//update music controller
            pAmbientMusicController.Update();
            //update commonly used timer
            pSprite_GameTimer.Update();
            
            //update intro and outro particle sprite
            pSprite_Particle_FSIntroOutro.Update();
            pSprite_Particle_FSMultiplier.Update();
            pSprite_Text_FSMultiplier.Update();            
			// The pick'em updates every frame; UpdatePickem also calls its UpdateBonus to move it
			// along.
			pPickemBonus.Update();
        }

        /// <summary>
        /// Draws the wheel and every bonus overlay in this sequence, with the pick'em board between
        /// the wheel transition and the lucky-pick transition.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            pBonusWheel.DrawGraphics();
			
            for (int i = 0; i < 5; i++)
            {
                pSprite_WheelParticles[i].Draw();
            }
            for (int i = 0; i < pList_CoinOverlays.Count; i++)
            {
                pList_CoinOverlays[i].Draw();
            }

            for (int i = 0; i < pList_WheelActionOverlays.Count; i++)
            {
                pList_WheelActionOverlays[i].Draw();
            }

            pSprite_Overlay_BonusWheelTransition.Draw();
            pPickemBonus.Draw();
            pSprite_Overlay_LuckyPickTransition.Draw();
            pSprite_Text_FSMultiplier.Draw();
            pSprite_Particle_FSIntroOutro.Draw();
            pSprite_Overlay_Retrigger.Draw();
        }

        /// <summary>
        /// The anticipation particles update in the symbol overlay pass, which draws them last in
        /// RenderSymbolOverlayLayer.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            pSprite_ReelAnticipation.Update();
        }

        /// <summary>
        /// Draws over the symbols: dimming box, jackpot meters, nudge animations, win glows,
        /// picture pays, jackpot labels and the anticipation particles last.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            pSprite_BlackBox.Draw();
            int iSyCntr, iRowCntr;
			
            for (int i = 0; i < 5; i++)
            {
                pSprites_Progressive_Jackpot[i].Draw();
            }

            for (iSyCntr = 0; iSyCntr < 5; iSyCntr++)
            {
                pSprites_Nudge_Man[iSyCntr].Draw();
            }

            for (iSyCntr = 0; iSyCntr < 5; iSyCntr++)
            {
                for (iRowCntr = 0; iRowCntr < 4; iRowCntr++)
                {
                    pSymbolWatchGlow[iSyCntr, iRowCntr].Draw();
                    pSymbolRingGlow[iSyCntr, iRowCntr].Draw();
                    pSymbolEaringGlow[iSyCntr, iRowCntr].Draw();
                }
            }

            if (pSprite_PicturePayManNudge != null)
            {
                pSprite_PicturePayManNudge.Draw();
            }
            if (pSprite_PicturePayLadyNudge != null)
            {
                pSprite_PicturePayLadyNudge.Draw();
            }
            for (iSyCntr = 0; iSyCntr < 5; iSyCntr++)
            {
                pSprite_JackpotPay_Values[iSyCntr].Draw();
            }
            pSprite_ReelAnticipation.Draw();
        }

        /// <summary>
        /// Runs for each winning line shown. It restores coin symbols changed by the previous line,
        /// then gives this line's symbols their win look: wild text, coin color, glow or trigger
        /// animation.
        /// </summary>
        protected override void HandleShowWinningLine (SlotEvent e)
		{
			base.HandleShowWinningLine (e);
			int iCoinCntr;
			
			// Coin symbols from the previous line lose the text-only animation added last time.
			for (iCoinCntr = 0; iCoinCntr < pSymbols_ColorCoinsInWinningLine.Count; iCoinCntr++)
			{
				pSymbols_ColorCoinsInWinningLine [iCoinCntr].ClearListOfAECompsAsSymbolsAnimations();	
			}
			
			SlotEventShowWinningLine		showWinningLineEvent	= e as SlotEventShowWinningLine;
			// The line shown is the one at currentShowingIndex in the event's list.
			WinningLineInfo					winningLine				= showWinningLineEvent.winningLines.At (showWinningLineEvent.currentShowingIndex);
			HydraSymbol pSym			= null;
			
			pSymbols_ColorCoinsInWinningLine.Clear();
			
			for (iCoinCntr = 0; iCoinCntr < winningLine.winningSymbolCount; iCoinCntr++)
			{
				pSym = winningLine.GetSymbolsInPayline ().At (iCoinCntr);
                // Symbol 18 shows the text-only wild animation while on a winning line.
                if (pSym.GetIndex() == 18)
                {
                    pSym.ClearListOfAECompsAsSymbolsAnimations();
                    pSym.SetAECompAsSymbolAnimation(assetMap_HighClass.ae_Sym_Wild_TextOnly);
                    pSym.SetSymbolAsDirty();
                }
				// Symbols 19 to 23 are kept in pSymbols_ColorCoinsInWinningLine so the next call
				// can clear them, and start animating at once.
				if (pSym.GetIndex() >= 19 && pSym.GetIndex() <= 23)
				{
					pSymbols_ColorCoinsInWinningLine.Add(pSym);
					pSym.ClearListOfAECompsAsSymbolsAnimations();
                    pSym.SetAECompAsSymbolAnimation(assetMap_HighClass.ae_Sym_Wild_TextOnly);
					pSym.GetAECompSymbolAnimations().At(0).GetAEComp().StartAnimating();
					pSym.SetSymbolAsDirty();
				}
				
				// Watch (9), ring (10) and earring (11) symbols get a glow at their cell that
				// fades in and out at times from GetSymolAnimationTime; bonus symbols 17 and 24
				// switch to their trigger animations.
				switch (pSym.GetIndex())
				{
				
					case 9: 											
						// Rows count from 1, so row - 1 gives the zero-based glow index.
						pSymbolWatchGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].SetMidPosition(pSym.GetMidPosition());
						pSymbolWatchGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].QueueFade(PhantomUtil.PhantomGetTimeMS() + GetSymolAnimationTime(true), 0, 1, 0);
                        pSymbolWatchGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].QueueFade(PhantomUtil.PhantomGetTimeMS() + GetSymolAnimationTime(false), 1, 0, 0);
						break;
					case 10: 
                        pSymbolRingGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].SetMidPosition(pSym.GetMidPosition());
                        pSymbolRingGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].QueueFade(PhantomUtil.PhantomGetTimeMS() + GetSymolAnimationTime(true), 0, 1, 0);
                        pSymbolRingGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].QueueFade(PhantomUtil.PhantomGetTimeMS()  + GetSymolAnimationTime(false), 1, 0, 0);
						break;
					case 11:
                        pSymbolEaringGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].SetMidPosition(pSym.GetMidPosition());
                        pSymbolEaringGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].QueueFade(PhantomUtil.PhantomGetTimeMS() + GetSymolAnimationTime(true), 0, 1, 0);
                        pSymbolEaringGlow[pSym.SymbolPosition.reel, pSym.SymbolPosition.row-1].QueueFade(PhantomUtil.PhantomGetTimeMS()  + GetSymolAnimationTime(false), 1, 0, 0);
						break;
					case 17:
						pSym.ClearListOfAECompsAsSymbolsAnimations();
		                pSym.SetAECompAsSymbolAnimation(assetMap_HighClass.ae_Sym_Bonus_Trigger);
						break;
                    case 24:
                        pSym.ClearListOfAECompsAsSymbolsAnimations();
                        pSym.SetAECompAsSymbolAnimation(assetMap_HighClass.ae_FG_Bonus_Trigger);
                        break;
				}
			}			
		}
		/// <summary>
		/// Base-game ambient music starts only outside free spins, after the intro fades.
		/// </summary>
		public override void StartStoryboardMusic (float fFadeInTime)
		{
			FadeOutIntro ( fFadeInTime );
			
			if (!IsDoingFreeSpins)
            {
                pAmbientMusicController.PlayAmbientSound(false);
            }
		}
		
		/// <summary>
		/// A base-game win pauses the ambient music before the base class handles the win.
		/// </summary>
		protected override void HandleWinningSpin (long lWinAmount)
		{
			if (!IsDoingFreeSpins)
            {
                pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);
            }
			
			base.HandleWinningSpin (lWinAmount);
		}

		/// <summary>
		/// A losing base spin resumes the ambient music only when no coins landed, since coins lead
		/// to the bonus wheel.
		/// </summary>
		protected override void HandleLosingSpin ()
		{
			if (!IsDoingFreeSpins && !AnyCoinsOnReels())
			{
				pAmbientMusicController.PlayAmbientSound(true);
			}
			base.HandleLosingSpin ();
		}

		#region nudge symbols
		/// <summary>
		/// Glow fade times: 440 ms in and 490 ms out during free spins, 980 and 1080 ms in the base
		/// game, as offsets from now.
		/// </summary>
		private float GetSymolAnimationTime(bool _fadeIn)
		{
			if(IsDoingFreeSpins)
			{
				if(_fadeIn)
				{
					return 440.0f;
				}
				else
				{
					return 490.0f;
				}
			}
			else
			{
				if(_fadeIn)
				{
					return 980.0f;
				}
				else
				{
					return 1080.0f;
				}
			}
		}
        /// <summary>
        /// Counts reels fully covered by man pieces, counted from reel 0 with no gaps, and stores
        /// the count in iTotalManNudgeOnReels once it reaches three.
        /// </summary>
        private int CheckForConsecutiveNudgeMan()
        {
			//Man Nudge Check
            int _reelCount = 0;
            int _symbolCount = 1;
            int _tempCountLimit = 0;
            int _nudgeManReelCount = 0;
            for (_reelCount = 0; _reelCount < 5; _reelCount++)
            {
                _tempCountLimit = 0;
                _symbolCount = 1;
                // Reads rows 1 to 4 from the top and stops at the first non-man piece, so only a
                // full column counts.
                for (; _symbolCount <= 4; _symbolCount++)
                {
                    if (IsSymbolManNudge(pListReelSets[GetActiveReelSetID()].GetHydraSymbolImage(_reelCount, _symbolCount).GetIndex()))
                    {
                        _tempCountLimit++;
                    }
                    else
                    {
                        break;
                    }
                }
                // All four rows must hold man pieces for this reel to count.
                if (_tempCountLimit >= 4)
                {
                    _nudgeManReelCount++;
                }
                // The total updates only while every reel so far is full, from reel 2 onward. Full
                // reels 0 to 2 with reel 3 not full give 3. A gap at reel 1 never sets it, so the
                // 0 from ResetSpinBasedVariables stays.
                if (_reelCount >= 2 && (_nudgeManReelCount - 1) == _reelCount)
                {
                    iTotalManNudgeOnReels = _nudgeManReelCount;
                }
            }
            return iTotalManNudgeOnReels;
        }
        /// <summary>
        /// Same check as CheckForConsecutiveNudgeMan for lady pieces 5 to 8, stored in
        /// iTotalLadyNudgeOnReels.
        /// </summary>
        private int CheckForConsecutiveNudgeLady()
        {
			//Lady Nudge Check
            int _reelCount = 0;
            int _symbolCount = 1;
            int _tempCountLimit = 0;
            int _nudgeLadyReelCount = 0;
            for (_reelCount = 0; _reelCount < 5; _reelCount++)
            {
                _tempCountLimit = 0;
                _symbolCount = 1;
                for (; _symbolCount <= 4; _symbolCount++)
                {
                    if (IsSymbolLadyNudge(pListReelSets[GetActiveReelSetID()].GetHydraSymbolImage(_reelCount, _symbolCount).GetIndex()))
                    {
                        _tempCountLimit++;
                    }
                    else
                    {
                        break;
                    }
                }
                if (_tempCountLimit >= 4)
                {
                    _nudgeLadyReelCount++;
                }
                if (_reelCount >= 2 && (_nudgeLadyReelCount - 1) == _reelCount)
                {
                    iTotalLadyNudgeOnReels = _nudgeLadyReelCount;
                }
            }
            return iTotalLadyNudgeOnReels;
        }
        #endregion

		#region Pickem

        /// <summary>
        /// Maps pick'em buttons 0 to 5 to coord rects; an ID outside 0 to 5 raises
        /// IndexOutOfRangeException.
        /// </summary>
        private PhantomRect GetPickemButtonRect(int buttonID)
        {
            int[] buttons = new int[] { 0x28, 0x2b, 0x2e, 50, 0x35, 0x38 };
            return assetMap_HighClass.coordLoader.GetRect(buttons[buttonID]);
        }

        /// <summary>
        /// Queues every reel's rays to stop and fade from their current level to 0 at once, since
        /// beforeChange is 0; nothing is queued with insta-spins on.
        /// </summary>
        private void ResetAllBonusReelAnticipation(bool needBlockoff)
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            float beforeChange = 0f;
            for (int i = 0; i < 5; i++)
            {
                if (!bInstaSpinsEnabled)
                {
                    pSprite_BonusBGRays[i].QueueStopAnimation(fCurrentTime + beforeChange);
                    pSprite_BonusBGRays[i].QueueFadeFromCurrent(fCurrentTime + beforeChange, 0f, 0f);
                    pSprite_BonusBGRays[i].QueueStopAnimation(fCurrentTime + beforeChange);
                    pSprite_BonusBGRays[i].QueueFadeFromCurrent(fCurrentTime + beforeChange, 0f, 0f);
                }
            }
        }

		/// <summary>
		/// Pick'em steps, each after the timer empties: 1 starts the board, 2 waits for a pick,
		/// then 4 (inside free spins) or 5 then 3 (from the base game) switch to the chosen
		/// free-spin set and finish.
		/// </summary>
		private void UpdatePickem()
        {
			if (pSprite_GameTimer.ActionsComplete() || bInstaSpinsEnabled)
			{
	            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				switch (iBonusSubstate)
				{
					// Runs after InitPickem's wait for the lucky-pick transition; the rays are
					// cleared and the transition fades out 100 ms later.
					case 1:
	                    assetMap_HighClass.pSample_HighClass_FSMusicLoop2.SetFadeOut(fPaylineAnimOffset);
						
	                    ResetAllBonusReelAnticipation(false);
						//set the pickem up and make it work
	                    pPickemBonus.ResetState();
	                    pPickemBonus.UpdateBonus();
						if (!bInstaSpinsEnabled)
						{
	                    	pSprite_Overlay_LuckyPickTransition.QueueFade(fCurrentTime + fPaylineAnimOffset, 1, 0, 0);
						}
	                    iBonusSubstate = 2;
						break;
					// Polls the pick'em every frame until it reports finished.
					case 2:
	                    pPickemBonus.UpdateBonus();
	                    if (pPickemBonus.IsFinished())
	                    {
	                        StartFSTransIn();
	                        // A pick made during free spins adds spins to the session (substate
	                        // 4); a first pick sets up free spins (substate 5).
	                        if (IsDoingFreeSpins)
	                        {
	                            //just staying in free spin rounds
	                            iBonusSubstate = 4;
	                        }
	                        else
	                        {
	                            //coins move to re-init free spins
	                            assetMap_HighClass.pSample_TransCoins.Play();
	                            assetMap_HighClass.pSample_HighClass_FSIntroLoop.SetFadeOut(fAnticipationDuration);
	                            iBonusSubstate = 5;
	                        }
							if (!bInstaSpinsEnabled)
							{
		                        pSprite_GameTimer.QueueDummyAction(fCurrentTime, 500f);
							}
	                    }
						break;
					// Hides the meters, switches to the picked reel set, shows its multiplier if
					// any, sets the spin count from the pick and hides the pick'em UI.
					case 5:
	                    for (int iCntr = 0; iCntr < 5; iCntr++)
	                    {
							if (!bInstaSpinsEnabled)
							{
		                        pSprites_Progressive_Jackpot[iCntr].SetFadeLevel(0f);
		                        pSprite_JackpotPay_Values[iCntr].SetFadeLevel(0f);
							}
	                    }
	                    // The picked set must be enabled before CheckForMultiplierFS reads it.
	                    ToggleReelSet(GetFreeSpinSetToUse(), true);
	                    CheckForMultiplierFS();
	                    SetNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded());
	                    (mcPickemBonus as HighClassMediaController).DisablePickemUI();
	                    iBonusSubstate = 3;
						if (!bInstaSpinsEnabled)
						{
	                    	pSprite_GameTimer.QueueDummyAction(fCurrentTime, 1000f);
						}
						break;
					// Substate 3 brings in the free-spin music, resets the win offset and tears
					// down the pick'em.
					case 3:
	                    assetMap_HighClass.pSample_HighClass_FSMusicLoop2.SetFadeIn(fAmbientShortFadeOutDuration);
	                    pSlotCelebrationManager.ResetWinOffset();
	                    mcPickemBonus.DeInit();
	                    CheckPayoutStatus();
						break;
					// A retrigger pick adds spins with AdjustNumberOfFreeSpins instead of setting
					// the count, then switches sets the same way.
					case 4:
	                    assetMap_HighClass.pSample_HighClass_FSIntroLoop.SetFadeOut(fAnticipationDuration);
	                    assetMap_HighClass.pSample_HighClass_FSMusicLoop2.SetFadeIn(2500f);
	                    AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
	                    for (int iCntr = 0; iCntr < 5; iCntr++)
	                    {
							if (!bInstaSpinsEnabled)
							{
		                        pSprites_Progressive_Jackpot[iCntr].SetFadeLevel(0f);
		                        pSprite_JackpotPay_Values[iCntr].SetFadeLevel(0f);
							}
	                    }
	                    ToggleReelSet(GetFreeSpinSetToUse(), true);
	                    CheckForMultiplierFS();		
	                    (mcPickemBonus as HighClassMediaController).DisablePickemUI();
	                    CheckPayoutStatus();
						break;
				}
			}
        }

        /// <summary>
        /// Only set 3 shows a multiplier: the particles start at the top-left corner of coord rect
        /// 61 and the text is refreshed.
        /// </summary>
        private void CheckForMultiplierFS()
        {
            if (GetFreeSpinSetToUse() == 3)
            {
				if (!bInstaSpinsEnabled)
				{
		            pSprite_Particle_FSMultiplier.SetFadeLevel(1);
		            pSprite_Particle_FSMultiplier.StartAnimation();				
				}
                PhantomPoint pMultiplierAnimationMidPoint = new PhantomPoint(assetMap_HighClass.coordLoader.GetRect(0x3D).x, assetMap_HighClass.coordLoader.GetRect(0x3D).y);
				if (!bInstaSpinsEnabled)
				{
                	pSprite_Particle_FSMultiplier.SetMidPosition(pMultiplierAnimationMidPoint);
				}
                SetFSMultiplierText();
            }
        }

        /// <summary>
        /// Picks the 5x, 8x or 10x texture; any other value shows the 5x art.
        /// </summary>
        PhantomTexture GetAppropriateFSMultiplerTexture()
        {
            switch (iCurrentFSMultiplier)
            {
                case 5:
                    return assetMap_HighClass.pTexture_Text_5X;
                case 8:
                    return assetMap_HighClass.pTexture_Text_8X;
                case 10:
                    return assetMap_HighClass.pTexture_Text_10X;
                default:
                    return assetMap_HighClass.pTexture_Text_5X;
            }
        }
        /// <summary>
        /// Reads the multiplier for the active set, rebuilds the text sprite at the rect for that
        /// value (62, 63 or 64, with 62 as default), and plays its sound.
        /// </summary>
        private void SetFSMultiplierText()
        {
            // The active set decides the value, so this must run after ToggleReelSet has switched
            // sets.
            iCurrentFSMultiplier = (mathModel as HighClassMathModel).GetFreeSpinsMultiplier(GetActiveReelSetID());
            PhantomRect multiplierTextCoords;
            switch (iCurrentFSMultiplier)
            {
                case 5:
                    multiplierTextCoords = assetMap_HighClass.coordLoader.GetRect(0x3E);
                    break;
                case 8:
                    multiplierTextCoords = assetMap_HighClass.coordLoader.GetRect(0x3F);
                    break;
                case 10:
                    multiplierTextCoords = assetMap_HighClass.coordLoader.GetRect(0x40);
                    break;
                default:
                    multiplierTextCoords = assetMap_HighClass.coordLoader.GetRect(0x3E);
                    break;
            }
            PhantomPoint pMultipliertextCoordsMidPoint = new PhantomPoint(multiplierTextCoords.x, multiplierTextCoords.y);
            // A new sprite is made on every call, replacing the previous one.
            pSprite_Text_FSMultiplier = PhantomSpriteFactory.CreateTextureSprite(GetAppropriateFSMultiplerTexture(), pMultipliertextCoordsMidPoint, _FLOAT1);
			if (!bInstaSpinsEnabled)
			{
            	pSprite_Text_FSMultiplier.SetPosition(pMultipliertextCoordsMidPoint.x, pMultipliertextCoordsMidPoint.y);
			}
            SetFSMultiplierTextSound(iCurrentFSMultiplier);
        }
        /// <summary>
        /// Only 5, 8 and 10 have a sound; other values are silent.
        /// </summary>
        private void SetFSMultiplierTextSound(int iCurrentValueOfMultiplier)
        {
            switch (iCurrentValueOfMultiplier)
            {
                case 5:
                    assetMap_HighClass.pSample_HC_Multiplier5x.Play();
                    break;
                case 8:
                    assetMap_HighClass.pSample_HC_Multiplier8x.Play();
                    break;
                case 10:
                    assetMap_HighClass.pSample_HC_Multiplier10x.Play();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Starts the pick'em: fades in the lucky-pick transition, hides the multiplier, shows the
        /// pick'em UI, switches music, and holds the timer for the transition's length before
        /// UpdatePickem runs substate 1.
        /// </summary>
        private void InitPickem()
        {
            assetMap_HighClass.pSample_HighClass_FSMusicLoop2.SetFadeOut(fPaylineAnimOffset);
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            float fAECompDuration = pSprite_Overlay_LuckyPickTransition.GetAEComp().GetAnimationDuration(-1, -1, -1);
			if (!bInstaSpinsEnabled)
			{
	            pSprite_Overlay_LuckyPickTransition.QueueFade(fCurrentTime, 0, 1, 0);
	            pSprite_Overlay_LuckyPickTransition.QueueStartAnimation(fCurrentTime);
	            pSprite_Particle_FSMultiplier.QueueFade(fCurrentTime + fPaylineAnimOffset, 1, 0, 0);
	            pSprite_Text_FSMultiplier.QueueFade(fCurrentTime + fPaylineAnimOffset, 1, 0, 0);
	            pSprite_Particle_FSMultiplier.QueueStopAnimation(fCurrentTime + fPaylineAnimOffset);
			}
            (mcPickemBonus as HighClassMediaController).EnablePickemUI();
            iBonusSubstate = 1;

            // Inside free spins, starting a pick'em uses up one pending retrigger; in the base
            // game it pauses ambient music instead.
            if (IsDoingFreeSpins)
            {
                pSlotCelebrationManager.StopFreeSpinMusic(fPaylineAnimOffset);
                pListReelSets.At(GetActiveReelSetID()).EndPaylineCycle();
                iRetriggerCount--;
				if (!bInstaSpinsEnabled)
				{
	                pSprite_Retrigger_Count.SetText(iRetriggerCount.ToString());
				}
            }
            else
            {
                pAmbientMusicController.PauseAmbientSound(fAnticipationReelZoomDuration);
            }
            assetMap_HighClass.pSample_HighClass_FSIntroLoop.Loop();
            assetMap_HighClass.pSample_TransDiamond.Play();            
			
			if (!bInstaSpinsEnabled)
			{
	            pSprite_GameTimer.QueueDummyAction(fCurrentTime, fAECompDuration);
			}

        }
        
		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            // ID 5 is the pick'em, started by InitPickem.
            info.iUniqueID = 5;
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(info, theQueue);
        }
		/// <summary>
		/// Queues bonus ID 4, which waits out the bonus trigger animation before the pick'em
		/// transition begins.
		/// </summary>
		private void AddDummyActionToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 4;
            // Insta-spins cut the wait to 5; otherwise it lasts the trigger composition's full
            // length.
            info.fTimeToShowTriggered = bInstaSpinsEnabled?5:assetMap_HighClass.ae_Sym_Bonus_Trigger.GetAnimationDuration(-1, -1, -1);
            info.fTimeToTransitionOutOf = 0.0f;
            info.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(info, theQueue);
        }

		#endregion
		#region Bonus Wheel

        /// <summary>
        /// Sets up the wheel loop: no reel checked yet, no upgrade pending, substate 0. Line pays
        /// won on the triggering spin start counting so the wheel prizes add to them.
        /// </summary>
        private void InitBonusWheel()
        {
            iCurrentReel = -1;
            iBonusWheelUpgradeReelId = -1;
            iBonusSubstate = 0;

			//ambience music
            pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);
            
			//reset bonus win amount so everything can call together again
            m_i64BonusWinAmount = 0;
            pSlotCelebrationManager.ResetWinOffset();
            pSlotCelebrationManager.ResetWinAmount();
            // Line pays are computed from dummy paylines, so the grand total can include them
            // before the real payout.
            long i64PrePayLines = GetPrePayPaylineCredits();
            pSlotCelebrationManager.DoPrePayCountup(i64PrePayLines, 0f, PhantomUtil.PhantomGetTimeMS());

            // The dash text shows line pays only when there are any.
            if (i64PrePayLines > 0)
            {
                string sSideCountupText = "Line Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(i64PrePayLines, true, m_iBetPerLine >= 100, false, 0, ShowAsCash);
                SlotEventDispatcher.Broadcast(new SlotEventSetDashText(sSideCountupText));
            }
        }
		
		/// <summary>
		/// We have to add up the pre-Jackpot Line Pays and save the amount so we can display the grand total
		/// </summary>
		private long GetPrePayPaylineCredits()
        {
            // Sums credits over the set's dummy paylines, built for the current total bet and bet
            // per line.
            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
			 
            PhantomArrayList<WinningLineInfo> dummyPaylines = reelSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

            long prePayPaylineAmount = 0;
            for (int i = 0; i < dummyPaylines.Size(); i++)
            {
                WinningLineInfo line = dummyPaylines.At(i);
                prePayPaylineAmount += line.creditsWon;
            }
            return prePayPaylineAmount;
        }

        /// <summary>
        /// Returns false as soon as any visible symbol on any reel of the set is still animating
        /// its AE compositions.
        /// </summary>
        private bool AreAllSymbolsDoneAnimating(int reelSetId)
        {
            HydraReelSet theSet = pListReelSets.At(reelSetId);
            bool isFinished = true;
            for (int i = 0; i < 5; i++)
            {
                // Visible rows are 1-based, so the loop runs 1 to the row count inclusive.
                for (int j = 1; j < theSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    HydraSymbol symbol = theSet.GetHydraSymbolImage(i, j);
                    if (symbol.AECompSymbolAnimationsAreAnimating())
                    {
                        isFinished = false;
                        break;
                    }
                }
            }
            return isFinished;
        }
        /// <summary>
        /// Parameters for the animation
        /// </summary>
        /// <param name="reelId">The reel whose coin color is used</param>
        /// <param name="startPoint">Where the coin is coming from</param>
        /// <param name="endPoint">What point the coin is going to</param>
        private float StartCoinTriggerAnimation(int reelId, PhantomPoint startPoint, PhantomPoint endPoint)
        {
            // Flies one coin from startPoint to endPoint in the reel's color, leaves a bounce
            // animation at the end point, and returns the total wait, twice the coin's animation
            // length plus 500 ms. A 1000 ms coin animation returns 2500.
            float currenTime = PhantomUtil.PhantomGetTimeMS();
				float duration =  0.0f;
			float delay = 0.0f;

            // Both sprites go into the overlay lists so the wheel loop can move and clear them
            // later.
            PhantomSprite coin = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Overlay_CoinSpin.Clone(), startPoint, 1f);
            coin.SetColor(pBonusWheelInfo.GetColorForReel(reelId));
            duration = coin.GetAEComp().GetAnimationDuration(-1, -1, -1);

            if (!bInstaSpinsEnabled)
            {
                coin.QueueStartAnimation(currenTime);
                // The flight lasts the coin animation's own length, then the coin fades out.
                coin.QueueMove(currenTime, endPoint, duration);
                coin.QueueFade(currenTime + duration, 1, 0, 0);
                coin.QueueStopAnimation(currenTime + duration);
            }

            // The bounce starts when the coin arrives.
            AnimatingAEComposition coinBounceAE =           pBonusWheelInfo.GetCoinBounceAEForReel(reelId);
            PhantomSprite coinOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(coinBounceAE.Clone(), endPoint, 0);
            if (!bInstaSpinsEnabled)
            {
                coinOverlay.QueueFade(currenTime + duration, 0, 1, 0);
                coinOverlay.QueueStartAnimation(currenTime + duration);
            }

            delay = duration + 500;

            pList_CoinOverlays.Add(coin);
            pList_WheelActionOverlays.Add(coinOverlay);

            // duration plus delay equals 2 × duration + 500.
            return duration + delay;
        }
        /// <summary>
        /// 
        /// These are the animations on the reels when you trigger the BW off of coins portion of the game
        /// 
        /// </summary>
        /// <param name="startTime">When the fade starts</param>
        /// <param name="fadeIn">Fading in or fading out</param>
        /// <param name="duration">How long the fade effect will take</param>
        private void FadeReelSet(float startTime, bool fadeIn, float duration)
        {
            // Fades the base frame, symbol alpha and nudge overlays in or out over duration, then
            // snaps the rays on flagged reels at the end; the wheel loop uses it to clear the
            // reels before a spin and restore them after.
            float startFade = fadeIn ? 0f : 1f;
            float endFade = fadeIn ? 1f : 0f;

            if (!bInstaSpinsEnabled)
            {
                pSprite_BkgBaseGameFrame.QueueFade(startTime, startFade, endFade, duration);
                pSprite_SymbolFadeControl.QueueFade(startTime, startFade, endFade, duration);
                pSprite_BkgBaseGameFrame.QueueFade(startTime, startFade, endFade, duration);
            }
            // Overlays are read from the active set, though the wheel runs only in the base game.
            HydraReelSet theSet = pListReelSets[GetActiveReelSetID()];

            PhantomArrayList<PhantomSprite> animationList = new PhantomArrayList<PhantomSprite>();

            for (int i = 0; i < 5; i++)
            {
                // Overlays are faded on rows 1 to 3 of each reel.
                for (int j = 1; j < 4; j++)
                {
                    animationList = theSet.GetHydraSymbolImage(i, j).GetOverlayAnimationSprites();
                    for (int l = 0; l < animationList.Count; l++)
                    {
                        if (!bInstaSpinsEnabled)
                            animationList[l].QueueFade(startTime, startFade, endFade, duration);
                    }
                }
                // Only reels flagged in bBonusTriggeredReelFireInners have their rays faded, at
                // the end of the fade.
                if (bBonusTriggeredReelFireInners[i] && !bInstaSpinsEnabled)
                {
                    pSprite_BonusBGRays[i].QueueFade(startTime + duration, startFade, endFade, 0f);
                    pSprite_BonusBGRays[i].QueueFade(startTime + duration, startFade, endFade, 0f);
                }
            }
        }

        /// <summary>
        /// Launches a coin flight for every coin on this reel of base set 0 and returns the wait
        /// from the last one, or 0 when none is found.
        /// </summary>
        private float StartCoinsAnimationOnReel(int reelId)
        {
            HydraReelSet theSet = pListReelSets.At(0);
			
            int j;
            int coinCount = 0;
            float returnDelay = 0f;

            for (j = 1; j < theSet.GetNumberOfVisibleRowsForReel(reelId) + 1; j++)
            {
                HydraSymbol symbol = theSet.GetHydraSymbolImage(reelId, j);
                if (symbol.GetIndex() == pBonusWheelInfo.GetCoinSymbolIdForReel(reelId))
                {
                    coinCount++;
                    PhantomPoint coinPosition = symbol.GetMidPosition();

                    // The n-th coin found flies to trigger point n, so coins line up in landing
                    // order.
                    PhantomPoint endPoint = pBonusWheelInfo.GetCoinTriggerMidPoint(coinCount);
                    returnDelay = StartCoinTriggerAnimation(reelId, coinPosition, endPoint);
                }
            }
            return returnDelay;
        }
		
		
        /// <summary>
        /// Stops the bounce overlays and flies each coin into its wedge of the wheel frame; the
        /// n-th coin goes to wedge n. Returns the last coin's animation length, which is the move's
        /// duration.
        /// </summary>
        private float MoveCoinsToBonusWheelFrame(float startTime)
        {
            float transitionDelay = 0f;

            foreach (PhantomSprite sprite in pList_WheelActionOverlays)
            {
                if (!bInstaSpinsEnabled)
                {
                    sprite.QueueStopAnimation(startTime);
                    sprite.QueueFade(startTime, 1f, 0f, 0f);
                }
            }

            int i = 0;

            foreach (PhantomSprite sprite in pList_CoinOverlays)
            {
				i++;
                PhantomPoint midPoint = pBonusWheelInfo.GetCoinToFrameMidPoint(iBonusWheelFrameSize, i);
                transitionDelay = sprite.GetAEComp().GetAnimationDuration(-1, -1, -1);

                if (!bInstaSpinsEnabled)
                {
                    sprite.QueueFade(startTime, 0f, 1f, 0f);
                    sprite.QueueStartAnimation(startTime);
                    sprite.QueueMoveFromCurrentPosition(startTime, midPoint, transitionDelay);
                    sprite.QueueStopAnimation(startTime + transitionDelay);
                    sprite.QueueFade(startTime + transitionDelay, 1f, 0f, 0f);
                }
            }
            // All coins share one animation, so the last length stands for every move.
            return transitionDelay;
        }

        /// <summary>
        /// Dims the screen to 0.7 and the other four jackpot meters to 0.3 when fading out, and
        /// reverses both when fading in; the current wheel's meter stays lit.
        /// </summary>
        private void FadeJackpotInfo(float startTime, bool fadeIn, float duration)
        {
            float startFade = fadeIn ? 0.3f : 1f;
            float endFade = fadeIn ? 1f : 0.3f;

            if (fadeIn)
            {
                if (!bInstaSpinsEnabled)
                    pSprite_BlackBox.QueueFade(startTime, 0.7f, 0f, duration);
            }
            else
            {
                if (!bInstaSpinsEnabled)
                    pSprite_BlackBox.QueueFade(startTime, 0f, 0.7f, duration);
            }

			for (int i = 0; i < 5; i++)
			{
				if (i != iBonusWheelCurrentId && !bInstaSpinsEnabled)
                {
					pSprites_Progressive_Jackpot [i].QueueFade (startTime, startFade, endFade, duration);
					pSprite_JackpotPay_Values [i].QueueFade (startTime, startFade, endFade, duration);
				}
			}
        }

        /// <summary>
        /// Bonus wheel machine. It runs each coin reel from left to right: find the next reel with
        /// coins (1), fly its coins (2), transition (3), spin and build the frame (4), wait for the
        /// stop (5), score the frame wedges (6), show jackpots (7), pay (8), clean up (9). An
        /// upgrade wedge loops back through 10 to 2 on the next wheel, and 11 ends the bonus.
        /// </summary>
        private void UpdateBonusWheel()
        {
            if (pSprite_GameTimer.ActionsComplete() || bInstaSpinsEnabled)
            {
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                switch (iBonusSubstate)
                {
                    case 0:
                        (pSlotCelebrationManager as HighClassCelebrations).StopCreditCounterLoop();
                        // Waits in 100 ms polls until every base symbol has stopped animating.
                        if (AreAllSymbolsDoneAnimating(0))
                        {
                            iBonusSubstate = 1;
                        }
                        else if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, fPaylineAnimOffset);
                        }
                        break;
                    // Moves iCurrentReel ahead to the next reel with coins; once reel 4 has been
                    // passed, substate 11 ends the bonus.
                    case 1:
                        bool hasFoundCoins = false;
						//reels 0 through 4
                        while (iCurrentReel < 4)
                        {
                            //current reel is coin reel going negative to positive
							iCurrentReel++;
                            if (iNumCoinsLandedOnReels[iCurrentReel] > 0)
                            {
                                hasFoundCoins = true;
                                iBonusSubstate = 2;
                                break;
                            }
                        }
                        if (!hasFoundCoins)
                        {
                            iBonusSubstate = 11;
                        }
                        break;
                    case 2:
                        float timeDelay = 0f;
                        // A pending upgrade flies one coin from the upgrading wedge to the new
                        // wheel with a frame of one wedge; otherwise all coins on the current reel
                        // fly and the frame holds one wedge per coin.
                        if (iBonusWheelUpgradeReelId != -1)
                        {
                            PhantomPoint startPoint = pBonusWheelInfo.GetCoinToFrameMidPoint(iBonusWheelFrameSize, iBonusWheelUpgradeFromFrameWedge);
                            PhantomPoint endPoint = pBonusWheelInfo.GetCoinTriggerMidPoint(1);
                            timeDelay = StartCoinTriggerAnimation(iBonusWheelUpgradeReelId, startPoint, endPoint);
                            iBonusWheelCurrentId = iBonusWheelUpgradeReelId;
                            iBonusWheelFrameSize = 1;
                        }
                        else
                        {
                            timeDelay = StartCoinsAnimationOnReel(iCurrentReel);
                            iBonusWheelCurrentId = iCurrentReel;
                            iBonusWheelFrameSize = iNumCoinsLandedOnReels[iCurrentReel];
                        }
                        assetMap_HighClass.pSample_RORProgSpinMusicIntro.Stop();
                        assetMap_HighClass.pSample_RORProgSpinMusicIntro.Play();
                        if (!bInstaSpinsEnabled)
                        {
                            // The coin-move sound is scheduled 1000 ms before the coin wait ends.
                            pSprite_GameTimer.QueuePlaySound(fCurrentTime + timeDelay - 1000f, assetMap_HighClass.pSample_CoinsMoveOutToReel);
                        }
                        iBonusSubstate = 3;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, timeDelay);
                        }
                        break;
                    // Plays the wheel transition in the wheel's color and waits 500 ms less than
                    // its length, so the wheel appears before it ends.
                    case 3:
                        AttachWheelTransitionParticles(iBonusWheelCurrentId, 500f);
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_Overlay_BonusWheelTransition.QueueFade(fCurrentTime, 0f, 1f, 0f);
                            pSprite_Overlay_BonusWheelTransition.StartAnimation();
                            pSprite_Overlay_BonusWheelTransition.SetColor(pBonusWheelInfo.GetColorForReel(iBonusWheelCurrentId));
                        }

                        float timer = pSprite_Overlay_BonusWheelTransition.GetAEComp().GetAnimationDuration(-1, -1, -1);
                        iBonusSubstate = 4;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, timer - 500f);
                        }
                        break;
                    case 4:
                        pBonusWheel.EnableWheelSpinParticles(iBonusWheelCurrentId, 500f);
                        // The math model chooses the stop from the wheel ID, the coin rows and any
                        // forced stop from the cheat window, where -1 means none.
                        iCurrentWheelStop = (mathModel as HighClassMathModel).GetNextWheelStop(iBonusWheelCurrentId, iRowsContainingCoins, iCheatWheelStops[iBonusWheelCurrentId]);
                        SlotEventDispatcher.Broadcast(new SlotEventSetDashText(string.Empty));
                        pBonusWheel.SpinWheel(iBonusWheelCurrentId, iCurrentWheelStop, 500f, iBonusWheelFrameSize);
                        assetMap_HighClass.pSample_RORProgSpinMusic1.Play();

                        // Reels, frame and overlays fade out over 500 ms while the wheel spins.
                        FadeReelSet(fCurrentTime, false, 500f);
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_Overlay_BonusWheelTransition.QueueFade(fCurrentTime, 1f, 0f, 500f);
                            pSprite_Overlay_BonusWheelTransition.QueueStopAnimation(fCurrentTime + 500f);
                        }


                        // Frame animations are chosen by frame size, so a three-coin reel gets a
                        // three-wedge frame.
                        AnimatingAEComposition aeFrameAppear = pBonusWheelInfo.GetFrameAppearAEForCoins(iBonusWheelFrameSize);
                        PhantomSprite frameAppear = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeFrameAppear, pMidPoint, 0f);

                        AnimatingAEComposition aeFrameGlow = pBonusWheelInfo.GetFrameGlowAEForCoins(iBonusWheelFrameSize);
                        PhantomSprite frameGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeFrameGlow, pMidPoint, 0f);


                        // Coins start moving 800 ms in.
                        float fBaseTime = fCurrentTime + 800f;
                        float fMoveDuration = MoveCoinsToBonusWheelFrame(fBaseTime);
                        // The wedge sound plays 700 ms before the coins arrive: a 1200 ms move
                        // plays it at 500 ms. Moves of 700 ms or less play it at the start.
                        float fSoundMoveDelay = (fMoveDuration > 700f) ? fMoveDuration - 700f : 0f;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueuePlaySound(fBaseTime + fSoundMoveDelay, assetMap_HighClass.pSample_WedgeActivate);
                        }
                        // The gem sound is indexed by frame size, so the array needs an entry for
                        // every possible coin count.
                        assetMap_HighClass.pSample_GemMove[iBonusWheelFrameSize].Play();
                        fBaseTime += fMoveDuration;
                        float fFrameAppearMove = frameAppear.GetAEComp().GetAnimationDuration(-1, -1, -1);

                        // Meters dim once the coins have arrived.
                        FadeJackpotInfo(fBaseTime, false, 500f);

                        frameAppear.QueueFade(fBaseTime, 0f, 1f, 0f);
                        frameAppear.QueueStartAnimation(fBaseTime);

                        // The frame glow takes over when the appear animation ends.
                        fBaseTime += fFrameAppearMove;
                        frameAppear.QueueFade(fBaseTime, 1f, 0f, 0f);
                        frameGlow.QueueFade(fBaseTime, 0f, 1f, 0f);
                        frameGlow.QueueStartAnimation(fBaseTime);

                        // The glow is added last, so substate 6 finds it as the final overlay.
                        pList_CoinOverlays.Add(frameAppear);
                        pList_CoinOverlays.Add(frameGlow);
                        iBonusSubstate = 5;

                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, fPaylineAnimOffset);
                        }
                        break;
                    // Polls every 100 ms until the wheel stops.
                    case 5:
                        if (pBonusWheel.IsWheelStopped() || bInstaSpinsEnabled)
                        {
                            iBonusSubstate = 6;
                        }
                        else if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, fPaylineAnimOffset);
                        }
                        break;
                    // Scores each wedge in the frame, starting at the landed stop: an upgrade
                    // wedge sets up another wheel, and every other wedge adds its prize times bet
                    // per line, with a hoop effect on jackpot wedges.
                    case 6:
                        pBonusWheel.DisableWheelSpinParticles(iBonusWheelCurrentId, 500f);
                        long tempJackpotPay = 0;
                        lBonusWheelWinCredits = 0;
                        iBonusWheelJackpotWedgeLocations.Clear();
                        iBonusWheelUpgradeReelId = -1;

                        // The frame glow is the last overlay added in substate 4.
                        PhantomSprite finalWedgeSprite = pList_CoinOverlays[pList_CoinOverlays.Count - 1];
						
                        if (!bInstaSpinsEnabled)
                        {
                            finalWedgeSprite.QueueStopAnimation(fCurrentTime);
                        }

                        int j;
                        int wheelStop = iCurrentWheelStop;
                        for (j = 1; j <= iBonusWheelFrameSize; j++)
                        {
							// get next wheelstop
                            if (j != 1)
                            {
                                // Wedge 1 is the landed stop; each later wedge is the next stop
                                // around the wheel.
                                wheelStop = pBonusWheelInfo.GetNextWheelStop(wheelStop);
                            }
							
                            // Returns the wheel ID an upgrade wedge leads to, or -1 for a prize
                            // wedge.
                            int upgradeReel = pBonusWheelInfo.GetWheelStopUpgradeNextJackpot(iBonusWheelCurrentId, wheelStop);
                            //if we won another wedge
                            if (upgradeReel != -1)
                            {
                                // If more than one wedge upgrades, the last one scanned wins, and
                                // the coin rows are replaced by that wedge's position.
                                iBonusWheelUpgradeReelId = upgradeReel;
                                iBonusWheelUpgradeFromFrameWedge = j;
                                iRowsContainingCoins.Clear();
                                iRowsContainingCoins.Add(iBonusWheelUpgradeFromFrameWedge);
                            }
                            else
                            {
								//otherwise we won the normal credits at the end of the day
                                tempJackpotPay = (mathModel as HighClassMathModel).GetPrizeForWheelStop(iBonusWheelCurrentId, wheelStop);
                                //credits are stored flat so bet apparently always corresponds
                                lBonusWheelWinCredits += (tempJackpotPay * m_iBetPerLine);
								
                                // Jackpot wedges also record their frame position so substate 7
                                // can show a winner overlay there.
                                if (pBonusWheelInfo.IsWheelStopAJackpot(iBonusWheelCurrentId, wheelStop))
                                {
                                    finalWedgeSprite.GetAEComp().ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_WheelHoop[iBonusWheelFrameSize - 1].Clone(), pMidPoint, 1f, true, true));
                                    finalWedgeSprite.GetAEComp().GetLayer(3).StartAnimating();
                                    iBonusWheelJackpotWedgeLocations.Add(j);
                                }
                            }
                        }
						
						// dash text
                        if (lBonusWheelWinCredits > 0)
                        {
                            string sWheelPayout = "Wheel Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(lBonusWheelWinCredits, true, m_iBetPerLine >= 100, false, 0, ShowAsCash);
                            SlotEventDispatcher.Broadcast(new SlotEventSetDashText(sWheelPayout));
                        }
						//sound for jackpots
                        if (iBonusWheelJackpotWedgeLocations.Count > 0)
                        {
                            // Jackpot wedges go to 7 for their winner overlays; otherwise straight
                            // to 8 to pay.
                            iBonusSubstate = 7;
                        }
                        else
                        {
                            iBonusSubstate = 8;
                        }
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueFadeOutSound(fCurrentTime, 200f, assetMap_HighClass.pSample_RORProgSpinMusic1, false);
                        }
                        // The wait before the next substate is the length of the sample played:
                        // jackpot, upgrade or credit win. The jackpot branch waits only 10 ms.
                        if (iBonusWheelJackpotWedgeLocations.Count > 0)
                        {
                            timeDelay = 10f;
                            assetMap_HighClass.pSample_RORWinProgressives[iBonusWheelCurrentId].Play();
                        }
                        else if (iBonusWheelUpgradeReelId != -1)
                        {
                            timeDelay = 10f;
                            timeDelay = assetMap_HighClass.pSample_RR_CoinUpgrade.GetSampleLength();
                            assetMap_HighClass.pSample_RR_CoinUpgrade.Play();
                        }
                        else
                        {
                            timeDelay = 10f;
                            timeDelay = assetMap_HighClass.pSample_RORWinCredits.GetSampleLength();
                            assetMap_HighClass.pSample_RORWinCredits.Play();
                        }
						
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, timeDelay);
                        }
                        break;
                    case 7:
                        timeDelay = 0f;
                        // Winner overlays play one after another. Each starts at its wedge, moves
                        // to screen centre in 300 ms and lasts the composition's length, so two
                        // wedges with 1500 ms overlays hold the timer 3000 ms.
                        float totalTime = fCurrentTime;
                        foreach (int jackpotWedgeWon in iBonusWheelJackpotWedgeLocations)
                        {
                            float aeDuration = assetMap_HighClass.ae_Overlay_Winner.GetAnimationDuration(-1, -1, -1);
                            PhantomSprite winnerFont = PhantomSpriteFactory.CreateFontSprite(assetMap_HighClass.pWinnerFont, pMidPoint, 1f, string.Empty, 1f);

                            winnerFont.SetDrawWithinWidth(assetMap_HighClass.coordLoader.GetRect(20).w);

                            PhantomPoint srcPoint = pBonusWheelInfo.GetCoinToFrameMidPoint(iBonusWheelFrameSize, jackpotWedgeWon);
                            PhantomSprite winnerAE = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Overlay_Winner, srcPoint, 0f);
                            // The label shows the jackpot for the current wheel times bet per
                            // line.
                            long jackpotPay = (mathModel as HighClassMathModel).GetJackpotPrize(iBonusWheelCurrentId);
                            if (!bInstaSpinsEnabled)
                            {
                                winnerFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(jackpotPay * m_iBetPerLine, true, m_iBetPerLine >= 100, true, 0, ShowAsCash));
                            }
                            winnerAE.GetAEComp().SetColorForLayer(4, pBonusWheelInfo.GetColorForReel(iBonusWheelCurrentId));
                            winnerAE.GetAEComp().ReplaceLayerWithPhantomSprite(5, winnerFont, false);

                            if (!bInstaSpinsEnabled)
                            {
                                winnerAE.QueueFade(totalTime, 0f, 1f, 0f);
                                winnerAE.QueueStartAnimation(totalTime);
                                winnerAE.QueueMove(totalTime, pMidPoint, fNudgeTextureFadeDelayDuration);
                                winnerAE.QueueFade(totalTime + aeDuration, 1f, 0f, 0f);
                                winnerAE.QueueStopAnimation(totalTime + aeDuration);
                            }
                            pList_WheelActionOverlays.Add(winnerAE);
                            totalTime += aeDuration;
                        }

                        iBonusSubstate = 8;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, totalTime - fCurrentTime);
                        }
                        break;
                    case 8:
                        // Wheel credits are added to the bonus total and a payout is broadcast
                        // that includes the pre-pay offset already shown; the wait is the game's
                        // countup time for that amount. With no credits it waits 10 ms.
                        if (lBonusWheelWinCredits > 0)
                        {
                            m_i64BonusWinAmount += lBonusWheelWinCredits;
                            long startOffset = (pSlotCelebrationManager as HighClassCelebrations).GetPrePayOffset();
                            SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(lBonusWheelWinCredits + startOffset, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
                            timeDelay = (pSlotCelebrationManager as HighClassCelebrations).GetHighClassCountupDuration(GetTotalBetAmount(true), lBonusWheelWinCredits);
                        }
                        else
                        {
                            timeDelay = 10f;
                        }
                        iBonusSubstate = 9;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, timeDelay);
                        }
                        break;
                    case 9:
                        // Finishes any countup still running, broadcasts the end of payout,
                        // restores reels and meters, hides the wheel and drops all overlays.
                        if (pSlotCelebrationManager.IsWinAmountAdjusting())
                        {
                            pSlotCelebrationManager.AwardRemainingCredits();
                        }
                        SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, 10000L, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
                        FadeReelSet(fCurrentTime, true, 500f);
                        FadeJackpotInfo(fCurrentTime, true, 500f);
                        (pSlotCelebrationManager as HighClassCelebrations).StopCreditCounterLoop();
                        pBonusWheel.FadeOutActiveWheel(500f);
                        pList_CoinOverlays.Clear();
                        pList_WheelActionOverlays.Clear();
                        // A pending upgrade goes through 10 to play the next wheel; otherwise 1
                        // looks for the next coin reel after 500 ms.
                        if (iBonusWheelUpgradeReelId != -1)
                        {
                            iBonusSubstate = 10;
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_GameTimer.QueueDummyAction(fCurrentTime, 10f);
                            }
                        }
                        else
                        {
                            iBonusSubstate = 1;
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_GameTimer.QueueDummyAction(fCurrentTime, 500f);
                            }
                        }
                        break;

                    // Stops the credit counter loop before the upgraded wheel starts at substate
                    // 2.
                    case 10:
                        (pSlotCelebrationManager as HighClassCelebrations).StopCreditCounterLoop();
                        iBonusSubstate = 2;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_GameTimer.QueueDummyAction(fCurrentTime, 10f);
                        }
                        break;
                    // Ends the bonus: adds the wheel line to base set 0 and skips the next countup
                    // when the first BONUS line's win is at or below the payout threshold of 1.
                    case 11:
                        pSlotCelebrationManager.ResetWinAmount();
                        (pSlotCelebrationManager as HighClassCelebrations).StopCreditCounterLoop();
                        long freeSpinPayout = GetCurrentFreeSpinsWinAmount();
                        AddWheelWinningLineToBaseReelSet();
                        int winThreshold = (pSlotCelebrationManager as HighClassCelebrations).GetBaseClassPayoutThreshold(GetTotalBetAmount(true), freeSpinPayout);
                        if (winThreshold <= 1)
                        {
                            (pSlotCelebrationManager as HighClassCelebrations).SkipNextCountup();
                        }
                        CheckPayoutStatus();
                        break;
                }
            }
        }
        /// <summary>
        /// Hands this wheel's particle sprite to the transition overlay as layer 11 and starts it.
        /// </summary>
        private void AttachWheelTransitionParticles(int reelId, float duration)
        {
            pSprite_Overlay_BonusWheelTransition.GetAEComp().ReplaceLayerWithPhantomSprite(11, pSprite_WheelParticles[reelId]);
            if (!bInstaSpinsEnabled)
            {
                pSprite_WheelParticles[reelId].QueueFade(duration, 0f, 1f, duration);
                pSprite_WheelParticles[reelId].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
            }
        }
        /// <summary>
        /// Adds one BONUS line to base set 0 holding the bonus total and its text, with symbol 17
        /// as its winning symbol.
        /// </summary>
        private void AddWheelWinningLineToBaseReelSet()
        {
            WinningLineInfo bonusLine = new WinningLineInfo();
            bonusLine.creditsWon = m_i64BonusWinAmount;
            bonusLine.text = "Wheel Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 0, ShowAsCash);
            bonusLine.winningLineType = WinningLineTypes.BONUS;
            bonusLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1.0f);
            bonusLine.AddWinningSymbol(17);
            (pListReelSets.At(0) as HighClassReelSet).AddWinningLine(bonusLine);
        }
        /// <summary>
        /// ID 3 is the bonus wheel.
        /// </summary>
        private void AddBonusWheelToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 3;
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(info, theQueue);
        }
        /// <summary>
        /// Returns the credits of the first BONUS line on base set 0, or 0 when there is none.
        /// </summary>
        private long GetCurrentFreeSpinsWinAmount()
        {
            int winIndex;
            long freeSpinWin = 0;
            
			PhantomArrayList<WinningLineInfo> lines = pListReelSets.At(0).GetCurrentWinningLines();
            for (winIndex = 0; winIndex < lines.Size(); winIndex++)
            {
                WinningLineInfo line = lines.At(winIndex);
                if (line.winningLineType == WinningLineTypes.BONUS)
                {
                    freeSpinWin = line.creditsWon;
                    break;
                }
            }
            return freeSpinWin;
        }
		
		/// <summary>
		/// find any reel which has a coin triggered and animate it.
		/// </summary>
		private void HandleCoinLanding(int reelId)
		{
			// Runs per landed reel in the base game. It plays the landing action on each coin of
			// this reel's color, records the rows and counts, and queues one coin sound per coin.
			HydraReelSet set 	= pListReelSets.At (0);
			float currentTime = PhantomUtil.PhantomGetTimeMS ( );
			float delayedTime	= currentTime;			
			int j;
			bool bIsBottom 		= false;
			HydraSymbol symbol;
			for (j = 1; j < set.GetNumberOfVisibleRowsForReel (reelId)+1; j++)
			{
				symbol 	= set.GetHydraSymbolImage(reelId, j);
				// Each reel has its own coin symbol, looked up from pBonusWheelInfo.
				if (symbol.GetIndex()==pBonusWheelInfo.GetCoinSymbolIdForReel(reelId))
				{						
					float fCoinHitActionDuration = assetMap_HighClass.ae_Sym_Land_Coins[reelId].GetAnimationDuration(-1, -1, -1);
					HighClassCoinHitAction pCoinHit = new HighClassCoinHitAction(
						currentTime,
					    fCoinHitActionDuration,
						assetMap_HighClass.ae_Sym_Land_Coins[reelId]);
					
					symbol.AddHydraActionToQueue(pCoinHit);
					
					// A coin in the bottom visible row also animates the symbol just below, if
					// that one is a coin; the hidden one is not counted.
					if (j==set.GetNumberOfVisibleRowsForReel (reelId))
					{
						bIsBottom		= true;	
					}				
					
					// Rows go into iRowsContainingCoins in landing order across all reels.
					iRowsContainingCoins.Add (j);
					iNumCoinsLandedOnReels [reelId]++;
				}
			}

			if (bIsBottom==true)
			{
				j = set.GetNumberOfVisibleRowsForReel(reelId) + 1;
				symbol 	= set.GetHydraSymbolImage(reelId, j);

				if (symbol.GetIndex()==pBonusWheelInfo.GetCoinSymbolIdForReel(reelId))
				{						
					float fCoinHitActionDuration = assetMap_HighClass.ae_Sym_Land_Coins[reelId].GetAnimationDuration(-1, -1, -1);
					HighClassCoinHitAction pCoinHit = new HighClassCoinHitAction(
						currentTime,
					    fCoinHitActionDuration,
						assetMap_HighClass.ae_Sym_Land_Coins[reelId]);
					
					symbol.AddHydraActionToQueue(pCoinHit);
				}				
			}

			// The sample index goes up once for each reel with coins; the reel's coins then play
			// that sample 111 ms apart, so three coins sound at 0, 111 and 222 ms.
			for (int i = 0; i < (iNumCoinsLandedOnReels[reelId]); i++)
			{
				if (i==0)
				{
					iCoinTriggerSampleIdx++;
				}
				if (!bInstaSpinsEnabled)
				{
					pSprite_GameTimer.QueuePlaySound(delayedTime, assetMap_HighClass.pSample_CoinTrigger[iCoinTriggerSampleIdx]);
				}
				delayedTime += 111f;
			}

		}

		/// <summary>
		/// True when any reel landed a coin this base spin.
		/// </summary>
		private bool AnyCoinsOnReels()
		{
			bool bAnyCoins = false;
			for (int i = 0; i<5; i++)
			{
				if ( iNumCoinsLandedOnReels [i] > 0)
				{
					bAnyCoins 	= true;
					break;
				}
				
			}
			return bAnyCoins;
		}

		/// <summary>
		/// Free spins use the set picked in the pick'em; otherwise set 0.
		/// </summary>
		private int GetActiveReelSetID ()
		{
			if (IsDoingFreeSpins)
			{
				return GetFreeSpinSetToUse ( );
			}
			else if (pListReelSets.At (0).GetIsActive ()) 
			{
				return 0;
			}
			return 0;
		}
	
		/// <summary>
		/// Writes each jackpot label as prize times bet per line, formatted from pennies.
		/// </summary>
		private void UpdateJackpotPrizes ()
		{
			for (int i = 0; i < 5; i++)
			{
				long jackpotValue = (mathModel as HighClassMathModel).GetJackpotPrize( i );
				if (!bInstaSpinsEnabled)
				{
					pSprite_JackpotPay_Values [i].SetText (HydraUtil.GetFormattedNumberStringFromPennies (jackpotValue * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 0, ShowAsCash));
				}
			}
		}
		#endregion

		#region Picture Pay

        /// <summary>
        /// Starts the man picture pay: pauses the music, plays the sound for 3 or for 4 and 5
        /// reels, clips the animation to a rect sized for that count, centres it across the covered
        /// reels and holds it 2000 ms.
        /// </summary>
        private void InitPicturePayManNudge()
        {
            int iMaxSymbolClip = 0;

            if (!IsDoingFreeSpins)
            {
                pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);
            }
            else
            {
                assetMap_HighClass.pSample_HighClass_FSMusicLoop2.SetFadeOut(fPaylineAnimOffset);
            }

            // Only counts 3, 4 and 5 pick a clip rect (35, 36, 37) and a sound;
            // AddPrePayBonusRoundsToQueue queues this only for 3 or more, and there are five
            // reels.
            switch (iTotalManNudgeOnReels)
            {
                case 3:
                    iMaxSymbolClip = 35;
                    assetMap_HighClass.pSample_3ReelPicturePay.Play();
                    break;
                case 4:
                    assetMap_HighClass.pSample_45ReelPicturePay.Play();
                    iMaxSymbolClip = 36;
                    break;
                case 5:
                    assetMap_HighClass.pSample_45ReelPicturePay.Play();
                    iMaxSymbolClip = 37;
                    break;
            }
            // The animation index is the reel count minus the array length: with three animations,
            // counts 3, 4 and 5 select entries 0, 1 and 2.
            pSprite_PicturePayManNudge = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Picture_Pay_Nudge_Man[iTotalManNudgeOnReels - assetMap_HighClass.ae_Picture_Pay_Nudge_Man.Length], pMidPoint, 0f);

            // The shared picture-pay particle sprite becomes layer 1 of the new animation.
            pSprite_PicturePayManNudge.GetAEComp().ReplaceLayerWithPhantomSprite(1, pSprite_PicturePayManNudgeParticle);
            if (!bInstaSpinsEnabled)
            {
                pSprite_PicturePayManNudge.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, fPaylineAnimOffset);
            }

            // The clip rect is relative to the sprite, so it moves with the animation.
            pSprite_PicturePayManNudge.GetAEComp().SetRelativeClipRect(true);
            pSprite_PicturePayManNudge.GetAEComp().CreateRelativeClipRect(assetMap_HighClass.coordLoader.GetNewRect(iMaxSymbolClip));
            if (!bInstaSpinsEnabled)
            {
                pSprite_PicturePayManNudge.SetPosition(GetMidpointForPicturePay(iTotalManNudgeOnReels).x, GetMidpointForPicturePay(iTotalManNudgeOnReels).y);
                pSprite_PicturePayManNudge.StartAnimation();

                // UpdateBonus waits on this hold before clearing the picture pay.
                pSprite_DummySpriteForBonus.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fAnticipationDuration);
            }

            
        }

        /// <summary>
        /// Same as InitPicturePayManNudge for lady figures and iTotalLadyNudgeOnReels.
        /// </summary>
        private void InitPicturePayLadyNudge()
        {
            int iMaxSymbolClip = 0;
            if (!IsDoingFreeSpins)
            {
                pAmbientMusicController.PauseAmbientSound(fAmbientShortFadeOutDuration);
            }
            else
            {
                assetMap_HighClass.pSample_HighClass_FSMusicLoop2.SetFadeOut(fPaylineAnimOffset);
            }
            switch (iTotalLadyNudgeOnReels)
            {
                case 3:
                    assetMap_HighClass.pSample_3ReelPicturePay.Play();
                    iMaxSymbolClip = 35;
                    break;
                case 4:
                    assetMap_HighClass.pSample_45ReelPicturePay.Play();
                    iMaxSymbolClip = 36;
                    break;
                case 5:
                    assetMap_HighClass.pSample_45ReelPicturePay.Play();
                    iMaxSymbolClip = 37;
                    break;
            }

            pSprite_PicturePayLadyNudge = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HighClass.ae_Picture_Pay_Nudge_Lady[iTotalLadyNudgeOnReels - assetMap_HighClass.ae_Picture_Pay_Nudge_Lady.Length], pMidPoint, 0f);

            pSprite_PicturePayLadyNudge.GetAEComp().ReplaceLayerWithPhantomSprite(1, pSprite_PicturePayLadyNudgeParticle);
            if (!bInstaSpinsEnabled)
            {
                pSprite_PicturePayLadyNudge.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, fPaylineAnimOffset);
            }

            pSprite_PicturePayLadyNudge.GetAEComp().SetRelativeClipRect(true);
            pSprite_PicturePayLadyNudge.GetAEComp().CreateRelativeClipRect(assetMap_HighClass.coordLoader.GetNewRect(iMaxSymbolClip));
            if (!bInstaSpinsEnabled)
            {
                pSprite_PicturePayLadyNudge.SetPosition(GetMidpointForPicturePay(iTotalLadyNudgeOnReels).x, GetMidpointForPicturePay(iTotalLadyNudgeOnReels).y);
                pSprite_PicturePayLadyNudge.StartAnimation();

                pSprite_DummySpriteForBonus.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fAnticipationDuration);
            }

        }

        /// <summary>
        /// Places overlay art on one reel's pieces of a figure: 'A' is the man (pieces 1 to 4), 'B'
        /// the lady (5 to 8). The art chosen depends on how many pieces are visible and which ones.
        /// Each overlay either fades in 300 ms later or shows at once.
        /// </summary>
        private void HandleNudgeSymbolLandEvent(Dictionary<int, HydraSymbol> _nudgeSymbols, HydraReelSet pset, char _manOrLady, bool shouldQueueFade)
        {
            int _midKeyName = 0;
            int _maxKeyName = 0;
            PhantomSprite _overlaySprite = new PhantomSprite();
            PhantomTexture _nudgeManPart1 = null;
            PhantomTexture _nudgeManPart2 = null;
            PhantomTexture _nudgeManPart3 = null;
            PhantomTexture _nudgeManPart4 = null;
            // _midKeyName is the figure's first piece and _maxKeyName its last.
            switch (_manOrLady)
            {
                case 'A':
                    _midKeyName = 1;
                    _maxKeyName = 4;
                    _overlaySprite = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_SymbolNudgeZoomMan, pMidPoint, 0f);
                    _nudgeManPart1 = assetMap_HighClass.pTexture_SymbolNudge_Man_Part_1;
                    _nudgeManPart2 = assetMap_HighClass.pTexture_SymbolNudge_Man_Part_2;
                    _nudgeManPart3 = assetMap_HighClass.pTexture_SymbolNudge_Man_Part_3;
                    _nudgeManPart4 = assetMap_HighClass.pTexture_SymbolNudge_Man_Part_4;
                    break;
                case 'B':
                    _midKeyName = 5;
                    _maxKeyName = 8;
                    _overlaySprite = PhantomSpriteFactory.CreateTextureSprite(assetMap_HighClass.pTexture_SymbolNudgeZoomLady, pMidPoint, 0f);
                    _nudgeManPart1 = assetMap_HighClass.pTexture_SymbolNudge_Lady_Part_1;
                    _nudgeManPart2 = assetMap_HighClass.pTexture_SymbolNudge_Lady_Part_2;
                    _nudgeManPart3 = assetMap_HighClass.pTexture_SymbolNudge_Lady_Part_3;
                    _nudgeManPart4 = assetMap_HighClass.pTexture_SymbolNudge_Lady_Part_4;
                    break;
            }
            // A single visible piece gets the zoom art only when it is the first or last piece; a
            // lone middle piece gets nothing.
            if (_nudgeSymbols.Count == 1)
            {
                if (_nudgeSymbols.ContainsKey(_midKeyName) || _nudgeSymbols.ContainsKey(_maxKeyName))
                {
                    HydraSymbol _nudgeSymbol;
                    // Takes whichever of the two end keys is present, the first piece winning.
                    _nudgeSymbols.TryGetValue((_nudgeSymbols.ContainsKey(_midKeyName) ? _midKeyName : _maxKeyName), out _nudgeSymbol);
                    _nudgeSymbol.AddOverlayAnimationSprite(_overlaySprite);
                    if (shouldQueueFade)
                    {
                        // Fades the symbol's first overlay to full over 500 ms, 300 ms from now.
                        _nudgeSymbol.GetOverlayAnimationSprites().At(0).QueueFade(PhantomUtil.PhantomGetTimeMS() + fNudgeTextureFadeDelayDuration, 1f, 500f);
                    }
                    else
                    {
                        _nudgeSymbol.GetOverlayAnimationSprites().At(0).SetFadeLevel(1f);
                    }
                    _nudgeSymbol.SetSymbolAsDirty();
                }
            }
            else if (_nudgeSymbols.Count >= 2 && !_nudgeSymbols.ContainsKey(_midKeyName))
            {
                // Two or three pieces without the first piece: part textures number from the top
                // of what shows. Pieces 2, 3 and 4 get parts 1, 2 and 3; pieces 3 and 4 get parts
                // 1 and 2.
                HydraSymbol _nudgeSymboltemp;
                PhantomSprite _textureTemp = null;
                foreach (System.Collections.Generic.KeyValuePair<int, HydraSymbol> _pairs in _nudgeSymbols)
                {
                    switch (_pairs.Key)
                    {
                        case 2:
                        case 6:
                            _textureTemp = PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart1, pMidPoint, 0f);
                            break;
                        case 3:
                        case 7:
                            // With three pieces visible piece 3 is the second part shown; with two
                            // it is the first.
                            if (_nudgeSymbols.Count == 3)
                            {
                                _textureTemp = PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart2, pMidPoint, 0f);
                            }
                            else
                            {
                                _textureTemp = PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart1, pMidPoint, 0f);
                            }
                            break;
                        case 4:
                        case 8:
                            if (_nudgeSymbols.Count == 3)
                            {
                                _textureTemp = PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart3, pMidPoint, 0f);
                            }
                            else
                            {
                                _textureTemp = PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart2, pMidPoint, 0f);
                            }
                            break;
                    }
                    _nudgeSymboltemp = _pairs.Value;
                    _nudgeSymboltemp.AddOverlayAnimationSprite(_textureTemp);
                    if (shouldQueueFade)
                    {
                        _nudgeSymboltemp.GetOverlayAnimationSprites().At(0).QueueFade(PhantomUtil.PhantomGetTimeMS() + fNudgeTextureFadeDelayDuration, 1f, 500f);
                    }
                    else
                    {
                        _nudgeSymboltemp.GetOverlayAnimationSprites().At(0).SetFadeLevel(1f);
                    }
                    _nudgeSymboltemp.SetSymbolAsDirty();
                }
            }
            else if (_nudgeSymbols.Count == 4)
            {
                // All four pieces visible: part 1 to 4 follows the symbol's row, so row 1 gets
                // part 1.
                HydraSymbol _nudgeSymboltemp;
                foreach (System.Collections.Generic.KeyValuePair<int, HydraSymbol> _pairs in _nudgeSymbols)
                {
                    _nudgeSymboltemp = _pairs.Value;
                    // Rows 5 to 8 map like rows 1 to 4.
                    switch (_nudgeSymboltemp.SymbolPosition.row)
                    {
                        case 0x1:
                        case 0x5:
                            _nudgeSymboltemp.AddOverlayAnimationSprite(PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart1, pMidPoint, 0f));
                            break;
                        case 0x2:
                        case 0x6:
                            _nudgeSymboltemp.AddOverlayAnimationSprite(PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart2, pMidPoint, 0f));
                            break;
                        case 0x3:
                        case 0x7:
                            _nudgeSymboltemp.AddOverlayAnimationSprite(PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart3, pMidPoint, 0f));
                            break;
                        case 0x4:
                        case 0x8:
                            _nudgeSymboltemp.AddOverlayAnimationSprite(PhantomSpriteFactory.CreateTextureSprite(_nudgeManPart4, pMidPoint, 0f));
                            break;
                    }
                    if (shouldQueueFade)
                    {
                        _nudgeSymboltemp.GetOverlayAnimationSprites().At(0).QueueFade(PhantomUtil.PhantomGetTimeMS() + fNudgeTextureFadeDelayDuration, 1f, 500f);
                    }
                    else
                    {
                        _nudgeSymboltemp.GetOverlayAnimationSprites().At(0).SetFadeLevel(1f);
                    }
                    _nudgeSymboltemp.SetSymbolAsDirty();
                }
            }
        }
		#endregion

		#region reelset related

        /// <summary>
        /// Enables the chosen set and disables, hides and mutes every other set. Any set other than
        /// the base gets fresh random reels so it never opens on old stops.
        /// </summary>
        private void ToggleReelSet(int iSetID, bool isEnabled)
        {
            HydraReelSet newOne = pListReelSets.At(iSetID);
            newOne.SetIsActive(isEnabled);
            newOne.SetIsVisible(isEnabled);
            newOne.SetDoBroadcastLineInfo(isEnabled);
            // The chosen set is skipped, so its state from above stands.
            for (int i = 0; i < pListReelSets.Count; i++)
            {
                newOne = pListReelSets[i];
                if (i != iSetID)
                {
                    newOne.SetIsActive(false);
                    newOne.SetIsVisible(false);
                    newOne.SetDoBroadcastLineInfo(false);
                }
            }
            if (iSetID != 0)
            {
                pListReelSets[iSetID].RandomizeReels();
            }
        }

        /// <summary>
        /// Builds one payline renderer per set with clones of the nudge compositions, so each set
        /// animates its figures independently. The base set cycles lines every 1000 ms and free
        /// sets every 400 ms, each with a 0.4 animation offset: 400 or 160 ms.
        /// </summary>
        protected HydraPaylineRenderer GetPaylineRenderer(int reelSetId)
        {
            float delay = GetPaylineCycleInterval();

            // IDs 1 to 5 are the free-spin sets.
            if (reelSetId == 1 || reelSetId == 4 || reelSetId == 5 || reelSetId == 3 || reelSetId == 2)
            {
                delay = 400;
            }
			// Each composition gets a new particle clone as layer 1, so renderers share no
			// particle state.
			AnimatingAEComposition nudgeMan 		= assetMap_HighClass.ae_Sym_Man_Nudge.Clone();
			nudgeMan.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Nudge_Man.Clone(), pMidPoint, 1f, true, true));
			AnimatingAEComposition nudgeManFace 	= assetMap_HighClass.ae_Sym_Man_Nudge_Face.Clone();
			nudgeManFace.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Nudge_Man.Clone(), pMidPoint, 1f, true, true));
			AnimatingAEComposition nudgeLady		= assetMap_HighClass.ae_Sym_Lady_Nudge.Clone();
			nudgeLady.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Nudge_Lady.Clone(), pMidPoint, 1f, true, true));
			AnimatingAEComposition nudgeLadyFace 	= assetMap_HighClass.ae_Sym_Lady_Nudge_Face.Clone();
			nudgeLadyFace.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(assetMap_HighClass.pParticle_Nudge_Lady.Clone(), pMidPoint, 1f, true, true));

			
            HighClassSymbolScalingPaylineRenderer renderer = new HighClassSymbolScalingPaylineRenderer(
                assetMap_HighClass,
                assetMap_HighClass.ae_Sym_Wild_TextOnly,
                nudgeManFace,
                nudgeMan,
                nudgeLadyFace,
                nudgeLady,
                pListReelSets,
                GetGlobalReelframeScale, null,
                GetWinningSymbolMaxScale(),
                delay * 0.4f,
                pPoint_ReelframeMinCenter, null, null, null,
                GetMaxShadowOffset(), this);

            // The renderer subscribes to slot events here; Dispose removes the subscriptions.
            renderer.SetShouldAllClonedSymbolsAnimate(true);
            renderer.SetPaylineCycleRate(delay);
            renderer.AddSlotEventListeners();
            return renderer;
        }

		/// <summary>
		/// Reels 0 to 4 use coord rects 3 to 7; any other ID returns an empty new rect.
		/// </summary>
		protected PhantomRect GetRectForReel(int iReelID)
		{
			PhantomRect pRect = new PhantomRect();
			switch ( iReelID )
			{				
				case 0:
					pRect = assetMap_HighClass.coordLoader.GetRect ( 0x3 );
                    break;
				case 1:
                    pRect = assetMap_HighClass.coordLoader.GetRect ( 0x4 );
                    break;
				case 2:
                    pRect = assetMap_HighClass.coordLoader.GetRect ( 0x5 );
                    break;
				case 3:
                    pRect = assetMap_HighClass.coordLoader.GetRect ( 0x6 );
                    break;
				case 4:
                    pRect = assetMap_HighClass.coordLoader.GetRect ( 0x7 );
                    break;
			}			
			return pRect;
		}
		#endregion

    	/// <summary>
    	/// Shadows have no offset in this game.
    	/// </summary>
    	private PhantomPoint GetMaxShadowOffset()
		{
			return new PhantomPoint(0f, 0f);
		}
		
		/// <summary>
		/// Draws the anticipation backdrop between symbol layers, called through the delegate
		/// attached in InitReelSet.
		/// </summary>
		private void RenderAfterSecondSymbolsLayer()
        {
            pSprite_ReelBGSingleReel.Draw();
        }
		
        /// <summary>
        /// Handles bonus symbols on one landed reel. Each gets a landing animation, but at most one
        /// per reel is counted and given the hit action with rays, and only if three could still be
        /// reached. Returns that symbol's landing length, or 0.
        /// </summary>
        private float HandleBonusHit(int reelSetId, int reelID, bool bPlayBonusHitSounds)
        {
            HydraReelSet set = pListReelSets.At(reelSetId);
            int symbolId = 0;
            float bonusMoveDelay = 0f;

            // Wild flags are refreshed on every call; SwitchBackToBaseGame also calls this for set
            // 0.
            FSWildReels = (mathModel as HighClassMathModel).GetFreeSpinsWildReels(GetActiveReelSetID());

            for (symbolId = 1; symbolId < set.GetNumberOfVisibleRowsForReel(reelID) + 1; symbolId++)
            {
                HydraSymbol hitSymbol = set.GetHydraSymbolImage(reelID, symbolId);
                AnimatingAEComposition bonusTriggerLand = null;

                if (hitSymbol.IsBonusSymbol())
                {
                    // On sets 4 and 5, a bonus symbol on a wild reel uses the free-game landing
                    // animation.
                    if (reelSetId == 4 || reelSetId == 5)
                    {
                        if (FSWildReels[hitSymbol.SymbolPosition.reel])
                        {
                            bonusTriggerLand = assetMap_HighClass.ae_FG_Bonus_Landing;
                        }
                        else
                        {
                            bonusTriggerLand = assetMap_HighClass.ae_Sym_Bonus_Land;
                        }
                    }
                    else
                    {
                        bonusTriggerLand = assetMap_HighClass.ae_Sym_Bonus_Land;
                    }
                    hitSymbol.SetAECompAsSymbolAnimation(bonusTriggerLand);
                }

                // bonusHitOffset is how many reels are still to land after this one.
                int bonusHitOffset = 4 - (reelID);
                // A hit counts only if this symbol and all later reels could reach three. Reel 3
                // with none counted gives 0 + 1 + 1 = 2, so it is skipped; reel 2 with none
                // counted gives 3 and counts.
                if (hitSymbol.IsBonusSymbol() && (iBonusSymbolCount + 1 + bonusHitOffset) >= 3)
                {
                    float actionStartTime = PhantomUtil.PhantomGetTimeMS();
                    iBonusSymbolCount++;
                    bonusMoveDelay = assetMap_HighClass.ae_Sym_Bonus_Land.GetAnimationDuration(-1, -1, -1);

                    if (bPlayBonusHitSounds)
                    {
                        // Each counted hit plays the next consecutive landing sample, so three
                        // hits play entries 0, 1 and 2.
                        iBonusLandSoundToPlay++;
                        pSprite_DummySpriteForBonus.QueuePlaySound(actionStartTime, assetMap_HighClass.pSample_Bonus_Consecutive[ iBonusLandSoundToPlay ] );
                    }
                    HighClassBonusHitAction pBonusHit = new HighClassBonusHitAction(
                    actionStartTime,
					bonusMoveDelay,
					bonusTriggerLand,
					pSprite_BonusBGRays[ reelID ] );

                    // The hit action also drives this reel's rays sprite.
                    hitSymbol.AddHydraActionToQueue(pBonusHit);
                    // The break stops after the first counted symbol on the reel.
                    break;
                }
            }
            return bonusMoveDelay;
        }
        /// <summary>
        /// Man pieces are symbol indices 1 to 4.
        /// </summary>
        private bool IsSymbolManNudge(int iSymbolType)
        {
            if (iSymbolType == 1 ||
                iSymbolType == 2 ||
                iSymbolType == 3 ||
                iSymbolType == 4)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Lady pieces are symbol indices 5 to 8.
        /// </summary>
        private bool IsSymbolLadyNudge(int iSymbolType)
        {
            if (iSymbolType == 5 ||
                iSymbolType == 6 ||
                iSymbolType == 7 ||
                iSymbolType == 8)
            {
                return true;
            }
            return false;
        }


		


        /// <summary>
        /// For each active set, places and flashes the glow for watch, ring and earring symbols
        /// along the line, with fixed 980 and 1080 ms fade times, and clears overlays on the line's
        /// symbols.
        /// </summary>
        private void PlayPayAnimation( WinningLineInfo winningLine, int iLineIndex)
        {
            int groupCntr = 0;
            int symbolIdx = 0;
            int iSym = 0;
            HydraSymbol pSym = null;
            for (groupCntr = 0; groupCntr < pListReelSets.Size(); groupCntr++)
            {
                HydraReelSet set = GetReelSet(groupCntr);
                if (set.GetIsActive())
                {
                    for (symbolIdx = 0; symbolIdx < winningLine.winningSymbolCount; symbolIdx++)
                    {
                        HydraSlotReel reel = set.GetReel(symbolIdx);
                        // The payline shape gives the 1-based row for each reel on the line.
                        iSym = pPaylineConfigData.GetPaylineShapes()[winningLine.paylineIndex][symbolIdx];
                        pSym = reel.GetReelSymbol(iSym);
                        pSym.ClearOverlayAnimationSprites();
                        // Made zero-based to index the glow grids.
                        iSym--;
                        switch (pSym.GetIndex())
                        {
                            case 9: 							
								if (!bInstaSpinsEnabled)
								{
	                                pSymbolWatchGlow[symbolIdx, iSym].SetMidPosition(pSym.GetMidPosition());
	                                pSymbolWatchGlow[symbolIdx, iSym].QueueFade(PhantomUtil.PhantomGetTimeMS() + 980f, 0f, 1f, 0f);
	                                pSymbolWatchGlow[symbolIdx, iSym].QueueFade(PhantomUtil.PhantomGetTimeMS() + 1080f, 1f, 0f, 0f);
								}
                                break;
                            case 10: 
								if (!bInstaSpinsEnabled)
								{
	                                pSymbolRingGlow[symbolIdx, iSym].SetMidPosition(pSym.GetMidPosition());
	                                pSymbolRingGlow[symbolIdx, iSym].QueueFade(PhantomUtil.PhantomGetTimeMS() + 980f, 0f, 1f, 0f);
	                                pSymbolRingGlow[symbolIdx, iSym].QueueFade(PhantomUtil.PhantomGetTimeMS() + 1080f, 1f, 0f, 0f);
								}
                                break;
                            case 11:
								if (!bInstaSpinsEnabled)
								{
	                                pSymbolEaringGlow[symbolIdx, iSym].SetMidPosition(pSym.GetMidPosition());
	                                pSymbolEaringGlow[symbolIdx, iSym].QueueFade(PhantomUtil.PhantomGetTimeMS() + 980f, 0f, 1f, 0f);
	                                pSymbolEaringGlow[symbolIdx, iSym].QueueFade(PhantomUtil.PhantomGetTimeMS() + 1080f, 1f, 0f, 0f);
								}
                                break;
                            default:
                                break;
                        }
                    }

                }
            }
        }
		
        /// <summary>
        /// Finds the centre of a whole four-high figure from which piece shows in the reel's top or
        /// bottom row, moving the reel centre up or down by whole symbol heights. Piece 4 at the
        /// top with row 1 moves it up three heights.
        /// </summary>
        private PhantomPoint GetMidPositionForTallSymbolPayAnimation(HydraReelSet pSet, HydraSlotReel pReel, int iRowID, char cSymbolType)
        {
            PhantomPoint pPoint = new PhantomPoint();
            HydraSymbol pSymTop = pReel.GetReelSymbol(1);
            HydraSymbol pSymBot = pReel.GetReelSymbol(4);
            pPoint = GetRectForReel(pReel.GetSlotReelID()).Center();
            int nudgeManPiece1 = 0;
            int nudgeManPiece2 = 0;
            int nudgeManPiece3 = 0;
            int nudgeManPiece4 = 0;
            switch (cSymbolType)
            {
                case 'A':
                    nudgeManPiece1 = 1;
                    nudgeManPiece2 = 2;
                    nudgeManPiece3 = 3;
                    nudgeManPiece4 = 4;
                    break;
                case 'B':
                    nudgeManPiece1 = 5;
                    nudgeManPiece2 = 6;
                    nudgeManPiece3 = 7;
                    nudgeManPiece4 = 8;
                    break;
            }
            if (pSymTop.GetIndex() == nudgeManPiece4 && iRowID == 1 || pSymBot.GetIndex() == nudgeManPiece1 && iRowID == 4)
            {
                if (pSymTop.GetIndex() == nudgeManPiece4 && iRowID == 1)
                {
                    pPoint.y -= pSymTop.GetSymbolHeight() * 3f;
                }
                else
                {
                    pPoint.y += pSymBot.GetSymbolHeight() * 3f;
                }
            }
            else if (pSymTop.GetIndex() == nudgeManPiece3 && (iRowID == 1 || iRowID == 2) || pSymBot.GetIndex() == nudgeManPiece2 && (iRowID == 3 || iRowID == 4))
            {
                // Piece 3 at the top or piece 2 at the bottom shifts by two symbol heights.
                if (pSymTop.GetIndex() == nudgeManPiece3 && (iRowID == 1 || iRowID == 2))
                {
                    pPoint.y -= pSymTop.GetSymbolHeight() * 2f;
                }
                else
                {
                    pPoint.y += pSymBot.GetSymbolHeight() * 2f;
                }
            }
            else if (pSymTop.GetIndex() == nudgeManPiece2 && iRowID >= 1 && iRowID <= 3 || pSymBot.GetIndex() == nudgeManPiece3 && iRowID >= 2 && iRowID <= 4)
            {
                if (pSymTop.GetIndex() == nudgeManPiece2 && iRowID >= 1 && iRowID <= 3)
                {
                    pPoint.y -= pSymTop.GetSymbolHeight() * 1f;
                }
                else
                {
                    pPoint.y += pSymBot.GetSymbolHeight() * 1f;
                }
            }
            else if (pSymTop.GetIndex() == nudgeManPiece1)
            {
                pPoint = GetRectForReel(pReel.GetSlotReelID()).Center();
            }
            return pPoint;
        }

        /// <summary>
        /// Centres a picture pay over the first 3, 4 or 5 reels. Counts 3 and 5 use the centre of
        /// reel 1 or 2. Count 4 takes reel 1, and the odd span moves it right half a symbol,
        /// between reels 1 and 2.
        /// </summary>
        private PhantomPoint GetMidpointForPicturePay(int _picturePaySize)
        {
            int _lowestIndex = 0;
            int _highestIndex = 0;
            switch (_picturePaySize)
            {
                case 3:
                    _highestIndex = 2;
                    break;
                case 4:
                    _highestIndex = 3;
                    break;
                case 5:
                    _highestIndex = 4;
                    break;
            }
            // With the lowest index 0, this is highest index / 2 in integer division: 2/2 = 1, 3/2
            // = 1, 4/2 = 2.
            int _midpointIndex = ((_highestIndex - _lowestIndex) / 2) + _lowestIndex;
            PhantomPoint _pPoint = GetRectForReel(_midpointIndex).Center();
            // In C# an odd negative number has remainder -1, so this test holds for an odd span
            // such as 0 - 3.
            if (((_lowestIndex - _highestIndex) % 2) != 0)
            {
                _pPoint.x += assetMap_HighClass.coordLoader.GetNewRect(0x8).w / 2f;
            }
            return _pPoint;
        }

		/// <summary>
		/// Sets the winning paylines for a bonus.
		/// </summary>
		private void SetTriggerBonusPayline (WinningLineInfo line, int reelSetId)
		{
			// Fills a BONUS line with every bonus symbol on the given set, each recorded as a
			// symbol of interest and a winning position.
			PhantomArrayList<HydraSymbol> lineSymbols 	= new PhantomArrayList<HydraSymbol> ( );
			line.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f); 
			// Symbol 17 is the line's winning symbol, whatever bonus symbols were found.
			line.AddWinningSymbol (17);

			int reelId;
			int symbolId;
			for ( reelId = 0; reelId < 5; reelId++)
			{
				// Unlike DoBonusScatterPayout, every bonus symbol on a reel is added, not just the
				// first.
				for ( symbolId = 0x1; symbolId <= 4; symbolId++)
				{
					HydraSymbol symbol 	= pListReelSets.At (reelSetId).GetHydraSymbolImage(reelId, symbolId);
					if (symbol.IsBonusSymbol())
					{
						line.AddSymbolOfInterest(reelId, symbolId);
						line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(reelId, symbolId));
						lineSymbols.Add(pListReelSets.At (reelSetId).GetHydraSymbolImage(reelId, symbolId));
					}					
				}
			}

			line.SetSymbolsInPayline(lineSymbols);
			line.winningSymbolCount = lineSymbols.Size();
		}
	
		/// <summary>
		/// Maps the pick'em choice to a reel set: pick 0 gives set 1, 1 gives 4, 2 gives 5, 3 gives
		/// 3 (multiplier) and 4 gives 2. Any other value gives base set 0.
		/// </summary>
		private int GetFreeSpinSetToUse()
		{
			switch((mcPickemBonus as HighClassMediaController).GetUserPickIndex())
			{
				case 0:
					return 1;
				case 1:
					return 4;
				case 2:
					return 5;
                case 3:
					return 3;
                case 4:
					return 2;
				default:
                    return 0;
			}
		}

        /// <summary>
        /// Called by the one-shot timer started in UpdateFSRetrigger, 650 ms before the overlay
        /// ends.
        /// </summary>
        private void SetRetriggerCount()
        {
            iRetriggerCount++;
            if (!bInstaSpinsEnabled)
            {
                pSprite_Retrigger_Count.SetText(iRetriggerCount.ToString());
            }
        }

        /// <summary>
        /// Plays the intro/outro particles and coin sound, delayed by _startDelay; with insta-spins
        /// on, nothing plays.
        /// </summary>
        private void StartFSTransIn(float _startDelay = 0f)
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS() + _startDelay;
            if (!bInstaSpinsEnabled)
            {
                pSprite_Particle_FSIntroOutro.QueueFade(fStartTime, 0, 1, 0);
                pSprite_Particle_FSIntroOutro.QueueStartAnimation(fStartTime);
                pSprite_Particle_FSIntroOutro.QueueFadeInSound(fStartTime, 0, assetMap_HighClass.pSample_TransCoins, false, 100);
            }
        }

        /// <summary>
        /// Restores the base game: hides the retrigger counter, enables set 0, shows base
        /// backgrounds and meters, re-lights bonus reels and clears the multiplier.
        /// </summary>
        private void SwitchBackToBaseGame()
        {
            // Coin sounds start again from the first sample on the next base spin.
            iCoinTriggerSampleIdx = -1;
            if (!bInstaSpinsEnabled)
            {
                pSprite_Retrigger_Count.SetFadeLevel(0);
                pSprite_Retrigger_CountBox.SetFadeLevel(0);
            }

            ToggleReelSet(0, true);

            if (!bInstaSpinsEnabled)
            {
                pSprite_BkgBGBackground.SetFadeLevel(1);
                pSprite_BkgBaseGameFrame.SetFadeLevel(1);
                pSprite_BkgFreeGame.SetFadeLevel(0);
            }

            for (int iCntr = 0; iCntr < 5; iCntr++)
            {
                if (!bInstaSpinsEnabled)
                {
                    pSprites_Progressive_Jackpot[iCntr].SetFadeLevel(1);
                    pSprite_JackpotPay_Values[iCntr].SetFadeLevel(1);
                }
            }

            //light up the reels that still hold a bonus symbol
            HydraReelSet baseSet = pListReelSets.At(0);
            // Each base reel with a bonus symbol in rows 1 to 4 is flagged and replayed through
            // HandleBonusHit without sounds, so its rays light again.
            for (int reelId = 0; reelId < 5; reelId++)
            {
                for (int rowId = 1; rowId <= 4; rowId++)
                {
                    if (baseSet.GetHydraSymbolImage(reelId, rowId).IsBonusSymbol())
                    {
                        bBonusTriggeredReelFireInners[reelId] = true;
                        HandleBonusHit(0, reelId, false);
                        break;
                    }
                }
            }

            if (!bInstaSpinsEnabled)
            {
                pSprite_Particle_FSMultiplier.SetFadeLevel(0);
                pSprite_Particle_FSMultiplier.StopAnimation();
                pSprite_Text_FSMultiplier.SetFadeLevel(0);
            }
            // Payouts outside set 3 already use 1, and this keeps the field in step.
            iCurrentFSMultiplier = 1;
        }

        /// <summary>
        /// Pays the booster when bonus symbols land on reels 0 and 4 but none on reels 1 to 3.
        /// </summary>
        private void DoFreeSpinBonusBoosterPayout()
        {
            int iSetId = GetActiveReelSetID();
            bool bOuterReelsOnly = GetNumberOfBonusSymbolsOnReel(iSetId, 0) > 0
                && GetNumberOfBonusSymbolsOnReel(iSetId, 1) == 0
                && GetNumberOfBonusSymbolsOnReel(iSetId, 2) == 0
                && GetNumberOfBonusSymbolsOnReel(iSetId, 3) == 0
                && GetNumberOfBonusSymbolsOnReel(iSetId, 4) > 0;

            if (bOuterReelsOnly)
            {
                HydraReelSet pSet = pListReelSets.At(iSetId);
                HighClassMathModel pModel = mathModel as HighClassMathModel;

                // When index 2 of the pick'em result is 1, the award is looked up with -1 instead
                // of the set ID.
                if ((mcPickemBonus as HighClassMediaController).GetGameTypeAndFS()[2] == 1)
                {
                    iFSBonusBoosterMultiplier = pModel.GetFreeSpinsBonusAward(-1);
                }
                else
                {
                    iFSBonusBoosterMultiplier = pModel.GetFreeSpinsBonusAward(iSetId);
                }

                // Pay is total bet times the award: a total bet of 880 with a 10x award pays 8800.
                // The bonus win total is reset first, so it holds only this booster.
                long lBoosterPay = GetTotalBetAmount(true) * iFSBonusBoosterMultiplier;
                m_i64BonusWinAmount = 0;
                m_i64BonusWinAmount += lBoosterPay;

                WinningLineInfo boosterLine = new WinningLineInfo();
                boosterLine.creditsWon = m_i64BonusWinAmount;
                boosterLine.text = "Bonus Booster Pays at " + iFSBonusBoosterMultiplier + "x: " + HydraUtil.GetFormattedNumberStringFromPennies(lBoosterPay, true, m_iBetPerLine >= 100, false, 0, ShowAsCash);
                boosterLine.winningLineType = WinningLineTypes.BONUS;
                boosterLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1.0f);
                boosterLine.AddWinningSymbol(17);
                pSet.AddWinningLine(boosterLine);
            }
        }

        /// <summary>
        /// With three or more bonus symbols, adds a BONUS line paying the scatter pay for that
        /// count times the total bet, listing the first bonus symbol on each reel.
        /// </summary>
        private void DoBonusScatterPayout()
        {
            int iBonusCount = GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet());
            // Fewer than three bonus symbols adds no line.
            if (iBonusCount < 3)
            {
                return;
            }

            HydraReelSet pSet = pListReelSets.At(GetActiveReelSetID());
            PhantomArrayList<HydraSymbol> lineSymbols = new PhantomArrayList<HydraSymbol>();
            HighClassMathModel pModel = mathModel as HighClassMathModel;

            WinningLineInfo scatterLine = new WinningLineInfo();
            scatterLine.creditsWon = pModel.GetBonusWildScatterPay(iBonusCount) * GetTotalBetAmount(true);
            scatterLine.text = pSet.GetLinePayTextForPayline(-1, scatterLine.creditsWon, pModel.GetBonusWildScatterPay(iBonusCount));
            scatterLine.winningLineType = WinningLineTypes.BONUS;
            scatterLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1.0f);
            scatterLine.AddWinningSymbol(17);

            // The break keeps one symbol per reel, so the line lists at most five symbols.
            for (int reelId = 0; reelId < 5; reelId++)
            {
                for (int rowId = 1; rowId <= 4; rowId++)
                {
                    HydraSymbol symbol = pSet.GetHydraSymbolImage(reelId, rowId);
                    if (symbol.IsBonusSymbol())
                    {
                        scatterLine.AddSymbolOfInterest(reelId, rowId);
                        lineSymbols.Add(symbol);
                        break;
                    }
                }
            }

            scatterLine.SetSymbolsInPayline(lineSymbols);
            scatterLine.winningSymbolCount = lineSymbols.Size();
            pSet.AddWinningLine(scatterLine);
        }

        /// <summary>
        /// Removes only the first BONUS line on the set; later ones stay.
        /// </summary>
        private void RemoveCurrentRetriggerWinningLine(int reelSetID)
        {
            PhantomArrayList<WinningLineInfo> lines = pListReelSets[reelSetID].GetCurrentWinningLines();
            for (int i = 0; i < lines.Size(); i++)
            {
                if (lines.At(i).winningLineType == WinningLineTypes.BONUS)
                {
                    lines.RemoveAt(i);
                    break;
                }
            }
        }

        protected virtual void AddManPicturePayBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            // ID 0 is the man picture pay, handled in InitBonus and UpdateBonus.
            info.iUniqueID = 0;
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            info.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(info, theQueue);
        }

        protected virtual void AddLadyPicturePayBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            // ID 1 is the lady picture pay.
            info.iUniqueID = 1;
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            info.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(info, theQueue);
        }

		protected override HydraPaychart GetNewHydraPaychart ( )
		{
			return new HydraOnDemandPaychart ("HighClass");
		}

		/// <summary>
		/// The paychart comes from on-demand pages named "HighClass" and draws in coord rect 0.
		/// </summary>
		public override void InitPaycharts ( )
		{
			m_pPaychartObject 							=  GetNewHydraPaychart( );			
			m_pPaychartObject.SetPayglassDrawRect ( assetMap_HighClass.coordLoader.GetRect(0x0));
		}
		
		/// <summary>
		/// Opening the paycharts reuses the "next" sound before the base class shows them.
		/// </summary>
		public override void HandleShowPaycharts ( SlotEvent e )
		{
			assetMap_HydraBase.pSample_helpNext[1].Play ( );			
			base.HandleShowPaycharts ( e );
		}
		
		public override void HandleNextPaychart ( SlotEvent e )
		{
			assetMap_HydraBase.pSample_helpNext[1].Play ( );
		}

		public override void HandlePreviousPaychart ( SlotEvent e )
		{
			assetMap_HydraBase.pSample_helpPrevious[1].Play ( );
		}

		public override void HandleReturnToGamePaychart ( SlotEvent e )
		{
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play ( );
		}

		public override bool CollectablesEnabled ()
		{
			return true;
		}
		
		/// <summary>
		/// Registers collectables for all six reel sets: set 0 with -1 and sets 1 to 5 with 92 as
		/// the third value, all with 20 as the second.
		/// </summary>
		protected override void SetupCollectablesInfo (CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo (collectableInfo);
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 92);
			collectableInfo.SetReelSetInfo(2, 20, 92);
			collectableInfo.SetReelSetInfo(3, 20, 92);
			collectableInfo.SetReelSetInfo(4, 20, 92);
			collectableInfo.SetReelSetInfo(5, 20, 92);
		}

		public override void HandleToggleCheating (SlotEvent e)
		{
			base.HandleToggleCheating (e);
			// The math model reads the global cheating flag only when it has been created.
			if (mathModel != null)
			{
				(mathModel as HighClassMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
    }
}
