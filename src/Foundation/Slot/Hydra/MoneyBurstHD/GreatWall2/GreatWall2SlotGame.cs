/*
 * Sets up one money-burst slot game on top of a shared base class. It loads its own asset bundle
 * and builds three symbol lists and three reel sets: base game, free spins, and free spins with
 * locked stacked sub-reels. It also supplies the sounds, sprites, paychart and clip rectangles the
 * base asks for. The Init overrides depend on each other: later ones read assetMap_GW2,
 * InitSymbolLists reads mathModel, and InitReelSets reads the symbol lists and payline
 * configuration. During play, GetAppropriateReelSet picks the live reel set. lockedSymbolIndex
 * carries the locked symbol from CalibrateFreeSpins into the math model until CalibrateNormalSpins
 * clears it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MoneyBurstCommon;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD.GreatWall2
{
	/// <summary>
	/// These attributes turn off IL2CPP null, bounds and divide-by-zero checks for this class.
	/// Every "as" cast and array index below therefore relies on the base having created objects of
	/// the expected type and size.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class GreatWall2SlotGame : HydraMoneyBurstSlotGameHD
	{
		//Directly Typed Assetmap
		protected GreatWall2AssetMap assetMap_GW2;

		//Custom vars
		protected PhantomSprite pSprite_INF_XX_Over_AllPays;
		/// <summary>
		/// Three overlay sprites; at most one is faded in by InitFSTransInB, chosen by what
		/// triggered free spins. RenderReelPlateLayer updates and draws all three every frame.
		/// </summary>
		protected PhantomSprite pSprite_INF_XX_Over_AllPaysBonusReels;
		protected PhantomSprite pSprite_INF_XX_Over_BonusReels;
		/// <summary>
		/// Retrigger banners for awards of 5, 15 and any other count. PlayFSRetrigger fades them in
		/// and RenderGameOverlay draws them.
		/// </summary>
		protected PhantomSprite pSprite_Retrigger_5;
		protected PhantomSprite pSprite_Retrigger_15;
		protected PhantomSprite pSprite_Retrigger_25;

		//Symbol lists
		protected HydraSymbol[] pSymbols_Main = new HydraSymbol[13];
		/// <summary>
		/// Despite its name, pSymbols_Free is built from the base-game symbol animations. Only
		/// pSymbols_Free_Locked uses the free-spin animations.
		/// </summary>
		protected HydraSymbol[] pSymbols_Free = new HydraSymbol[13];
		protected HydraSymbol[] pSymbols_Free_Locked = new HydraSymbol[13];

		/// <summary>
		/// -1 means no symbol is locked. CalibrateFreeSpins sets it when sub-reels trigger the
		/// bonus, and CalibrateNormalSpins resets it.
		/// </summary>
		protected int lockedSymbolIndex = -1;

		public GreatWall2SlotGame ()
			: base()
		{
			
		}

		override public void Awake()
		{
			base.Awake();
			
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		override public PhantomSample GetIntroMusic()
		{
			return assetMap_GW2.pSample_Intro_Music;
		}

		override public void InitAssetBundles (Dictionary<String, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// The base call runs first so the shared asset maps, such as assetMap_MoneyBurst used
			// by InitTransitionObject, exist. The dictionary indexer throws KeyNotFoundException
			// if the game bundle was not loaded under this key.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			assetMap_GW2 = new GreatWall2AssetMap(pLoadedBundles["GreatWall2.unity3d"], stageWidth, stageHeight);
		} 

		override protected void InitTransitionObject()
		{
			//Pass the shared hydra assets to the transition object.
			base.InitTransitionObject();   

			// The free-spins message tile map is placed at a midpoint taken from the shared
			// coordinate loader, not from this game's own loader.
			pFSTransition.SetFSTransitionMessageTileMap(assetMap_GW2.pTileMap_TRN_XX_FreeSpins, assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetMidPoint(26));
			pFSTransition.SetShouldFadeWinAmout(true); 
		}

		override public void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}

		public override void InitPaycharts ()
		{
			CoordLoader cLoader = assetMap_GW2.coordLoader;

			// All seven pages use the same background texture; the element textures are added
			// afterwards.
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(cLoader.GetRect(10));
			m_pPaychartObject.SetPaychartOpenSound(assetMap_MoneyBurst.pSample_help);

			for(int k = 0; k < 7; k++)
			{
				//Only 1 page used. Rest are black pages.
				m_pPaychartObject.AddPaychartPage(assetMap_GW2.pTexture_PAY_BackgroundAllPages);
			}

			AddPayhartElements(assetMap_GW2.pTextures_PAY_P0, 11, 0, 0);
			AddPayhartElements(assetMap_GW2.pTextures_PAY_P1, 27, 1, 0);
			AddPayhartElements(assetMap_GW2.pTextures_PAY_P2, 31, 2, 0);
			AddPayhartElements(assetMap_GW2.pTextures_PAY_P3, 35, 3, 0);
			// Pages follow the page argument, not the array name: P5 goes on page 4 and P4 on page
			// 5.
			AddPayhartElements(assetMap_GW2.pTextures_PAY_P5, 43, 4, 0);
			AddPayhartElements(assetMap_GW2.pTextures_PAY_P4, 39, 5, 0);
			AddPayhartElements(assetMap_GW2.pTextures_PAY_P6, 47, 6, 0);
		}

		public void AddPayhartElements(PhantomTexture[] pTextures, int iRectPos, int iPage, int iLayer)
		{
			// Texture g goes into rect iRectPos + g. For example, a three-texture array with
			// iRectPos 11 uses rects 11, 12 and 13 on its page.
			for (int g = 0; g < pTextures.Length; g++)
			{
				m_pPaychartObject.AddElementTexture(pTextures[g], assetMap_GW2.coordLoader.GetRect(iRectPos + g), iPage, false, iLayer);
			}
		}

		override public void InitMathModel()
		{
			base.InitMathModel();

			// SetMathLoader is called before InitMathVars, so the model already holds its loader
			// when its variables are set up.
			mathModel = new GreatWall2MathModel();
			(mathModel as GreatWall2MathModel).SetMathLoader(assetMap_GW2.mathLoader);
			mathModel.InitMathVars();
		}

		override public void InitPhantomSprites()
		{
			base.InitPhantomSprites();	
			
			// Each overlay starts at fade level 0, so it stays invisible until a transition queues
			// a fade.
			pSprite_INF_XX_Over_AllPays = new PhantomSprite();
			pSprite_INF_XX_Over_AllPays.CreateFromPhantomTexture(assetMap_GW2.pTexture_INF_FS_Over_AllPays);
			pSprite_INF_XX_Over_AllPays.SetMidPosition(assetMap_GW2.coordLoader.GetMidPoint(2));
			pSprite_INF_XX_Over_AllPays.SetFadeLevel(0.0f);

			pSprite_INF_XX_Over_AllPaysBonusReels = new PhantomSprite();
			pSprite_INF_XX_Over_AllPaysBonusReels.CreateFromPhantomTexture(assetMap_GW2.pTexture_INF_FS_Over_AllPaysBonusReels);
			pSprite_INF_XX_Over_AllPaysBonusReels.SetMidPosition(assetMap_GW2.coordLoader.GetMidPoint(3));
			pSprite_INF_XX_Over_AllPaysBonusReels.SetFadeLevel(0.0f);

			pSprite_INF_XX_Over_BonusReels = new PhantomSprite();
			pSprite_INF_XX_Over_BonusReels.CreateFromPhantomTexture(assetMap_GW2.pTexture_INF_FS_Over_BonusReels);
			pSprite_INF_XX_Over_BonusReels.SetMidPosition(assetMap_GW2.coordLoader.GetMidPoint(4));
			pSprite_INF_XX_Over_BonusReels.SetFadeLevel(0.0f);


			// Retrigger sprites are built from animation compositions, centred on the screen and
			// hidden until PlayFSRetrigger.
			pSprite_Retrigger_5 = new PhantomSprite(assetMap_GW2.ae_CEL_FS_Retrigger_5);
			pSprite_Retrigger_5.SetMidPosition(0.5f, 0.5f);
			pSprite_Retrigger_5.SetFadeLevel(0.0f);

			pSprite_Retrigger_15 = new PhantomSprite(assetMap_GW2.ae_CEL_FS_Retrigger_15);
			pSprite_Retrigger_15.SetMidPosition(0.5f, 0.5f);
			pSprite_Retrigger_15.SetFadeLevel(0.0f);

			pSprite_Retrigger_25 = new PhantomSprite(assetMap_GW2.ae_CEL_FS_Retrigger_25);
			pSprite_Retrigger_25.SetMidPosition(0.5f, 0.5f);
			pSprite_Retrigger_25.SetFadeLevel(0.0f);
		}

		override public void InitPhantomTextures()
		{
			base.InitPhantomTextures();

			reelPlateDrawable = assetMap_GW2.pTexture_PLT_BG_Back;
			freeSpinReelPlateDrawable = assetMap_GW2.pTexture_PLT_FS_Back;
		}


		public override void InitPaylineRenderer ()
		{
			base.InitPaylineRenderer();
			//Switch out the paylines for the correct payline configuration
			pPaylineConfiguration = new PaylineConfiguration_60_Lines_MoneyBurst();
		}

		override protected void InitSymbolLists()
		{
			//Set symbol state
			int i = 0;
			// Only this rect's width and height are used, as the symbol size for every symbol in
			// all three lists.
			PhantomRect normalSymbolClipRect = new PhantomRect(0.0f, 0.0f, 0.12158203f, 0.18402778f);

			for(i = 0; i < 13; i ++)
			{
				HydraSymbol mainSymbol = new HydraSymbol(i, assetMap_GW2.pAnims_BaseSymbols[i], normalSymbolClipRect.w, normalSymbolClipRect.h);
				HydraSymbol stackedSymbol = new HydraSymbol(i, assetMap_GW2.pAnims_BaseSymbols[i], normalSymbolClipRect.w, normalSymbolClipRect.h);
				HydraSymbol freeSpinsSymbol = new HydraSymbol(i, assetMap_GW2.pAnims_FreeSymbols[i], normalSymbolClipRect.w, normalSymbolClipRect.h);

				// Symbol 0 gets unclipped versions in all three lists, replacing the clipped ones
				// just built for that index.
				if(i == 0)
				{
					mainSymbol = new HydraSymbolUnclipped(i, assetMap_GW2.pAnims_BaseSymbols[i], normalSymbolClipRect.w, normalSymbolClipRect.h, false, new PhantomRect());
					stackedSymbol = new HydraSymbolUnclipped(i, assetMap_GW2.pAnims_BaseSymbols[i], normalSymbolClipRect.w, normalSymbolClipRect.h, false, new PhantomRect());
					freeSpinsSymbol = new HydraSymbolUnclipped(i, assetMap_GW2.pAnims_FreeSymbols[i], normalSymbolClipRect.w, normalSymbolClipRect.h, false, new PhantomRect());
				}		

				// All three copies of a symbol share the pay data returned by the math model for
				// that index.
				mainSymbol.SetSymbolPay((mathModel as GreatWall2MathModel).GetHydraSymbolPays(i));
				stackedSymbol.SetSymbolPay((mathModel as GreatWall2MathModel).GetHydraSymbolPays(i));
				freeSpinsSymbol.SetSymbolPay((mathModel as GreatWall2MathModel).GetHydraSymbolPays(i));

				pSymbols_Main[i] = mainSymbol;
				pSymbols_Free[i] = stackedSymbol;
				pSymbols_Free_Locked[i] = freeSpinsSymbol;
			}

			PhantomRect clipRect = new PhantomRect(0, 0, 0.12158203f, 0.18402778f);
			// The woman, man and wild compositions get a relative clip rect of the same size as
			// the symbols.
			assetMap_GW2.ae_SYM_XX_Woman_Anim.CreateRelativeClipRect(clipRect);
			assetMap_GW2.ae_SYM_XX_Man_Anim.CreateRelativeClipRect(clipRect);
			assetMap_GW2.ae_SYM_XX_Wild_Anim.CreateRelativeClipRect(clipRect);

			//Main Symbols
			pSymbols_Main[0].SetWildBehavior(true, true);
			// In the base game, symbol 0 is the wild and plays two compositions once per win.
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_GW2.ae_SYM_XX_Wild_Anim);
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_GW2.ae_SYM_XX_Wild_AnimOverlay);
			pSymbols_Main[0].SetToAnimateOnce();

			// Symbol 12 is the bonus symbol, matching GetBonusSymbolIndex.
			pSymbols_Main[12].SetWildBehavior(false, false);
			pSymbols_Main[12].SetIsBonusSymbol(true);
			pSymbols_Main[12].SetAECompAsSymbolAnimation(assetMap_GW2.ae_SYM_XX_Bonus_Anim);
			pSymbols_Main[12].SetToAnimateOnce();

			pSymbols_Main[1].SetAECompAsSymbolAnimation(assetMap_GW2.ae_SYM_XX_Man_Anim);
			pSymbols_Main[1].SetToAnimateOnce();
			pSymbols_Main[2].SetAECompAsSymbolAnimation(assetMap_GW2.ae_SYM_XX_Woman_Anim);
			pSymbols_Main[2].SetToAnimateOnce();

			//Free spin symbols
			pSymbols_Free[0].SetWildBehavior(true, true);
			// The free-spin lists only copy the wild and bonus flags; they get no composition
			// animations.
			pSymbols_Free[12].SetWildBehavior(false, false);
			pSymbols_Free[12].SetIsBonusSymbol(true);

			pSymbols_Free_Locked[0].SetWildBehavior(true, true);
			pSymbols_Free_Locked[12].SetWildBehavior(false, false);
			pSymbols_Free_Locked[12].SetIsBonusSymbol(true);

			pSymbols_Main[0].SetRenderBehavior(true, true);
		}

		override protected void InitReelSets()
		{
			// Each set gets its own reel probabilities: set 0 for the base game, 1 for free spins,
			// and 2 for locked free spins.
			base.InitReelSets();
			
			//Base game reels
			InitReelSet(REELSET_MAIN, m_iBetPerLine, pSymbols_Main, 
				pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), 
				(mathModel as GreatWall2MathModel).GetReelProbsForSet(0));
			//Free Spins reels
			InitReelSet(REELSET_FREE, m_iBetPerLine, pSymbols_Free,
				pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), 
				(mathModel as GreatWall2MathModel).GetReelProbsForSet(1));
			//Free Spins reels with locked symbol
			InitReelSet(REELSET_FREE_2, m_iBetPerLine, pSymbols_Free_Locked,
				pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), 
				(mathModel as GreatWall2MathModel).GetReelProbsForSet(2));
		}

		override protected void InitReelSet
		(
			int iSetID,
			long betPerLine,
			HydraSymbol[] symbols,
			int[][] paylines,
			PhantomColor[] paylineColors,
			int[][] reelProbs
		)
		{
		    base.InitReelSet
				(
				iSetID, 
				betPerLine,
				symbols,   
				paylines, 
				paylineColors, 
				reelProbs
			);
			
			// This override runs for all three reel sets. Each gets its own payline renderer,
			// which ResetSpinBasedVariables, SetupHeatMeter and UpdateHeatMeterState later cast to
			// GreatWall2PaylineRenderer.
			pListReelSets.At(iSetID).SetShouldAnimateAllWinningSymbolsAtOnce(true);

			//Attach our custom payline renderer
			GreatWall2PaylineRenderer pCustomRenderer = new GreatWall2PaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			pCustomRenderer.SetPaylineThickness(9.0f);
			pListReelSets.At(iSetID).AttachPaylineRenderer(pCustomRenderer);

			// Reels 0 and 1 are stacked reels with sub-reels 0 and 1. Reels 2 to 4 are single
			// reels, so each kind is set up separately.
			for(int k = 0; k < 2; k++)
			{
				(pListReelSets.At(iSetID).GetReel(k) as HydraStackedSlotReel).GetSubReel(0).SetUseDirectSymbolSizeOption(true);
				(pListReelSets.At(iSetID).GetReel(k) as HydraStackedSlotReel).GetSubReel(1).SetUseDirectSymbolSizeOption(true);
			}

			for(int k = 2; k < 5; k ++)
			{
				pListReelSets.At(iSetID).GetReel(k).SetUseDirectSymbolSizeOption(true);
			}
			
		}

		override public void InitCelebrations()
		{
			base.InitCelebrations();

			(pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).SetBangup(assetMap_GW2.pSample_Basegame_Bangup);
			(pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).SetStinger(assetMap_GW2.pSample_Bonus_Bangup_End);
			(pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).InitFreeSpinSamples(
									  assetMap_GW2.pSample_Bonus_Music,   
				                      assetMap_GW2.pSample_Basegame_Bangup,
				                      assetMap_GW2.pSample_Bonus_Bangup_End);
		}

		override public void InitInfotexts()
		{
			// The infotext set switches when free spins start and end, and is checked after every
			// spin. SetBaseAssetmap is called before InitAssets.
			pInfotextManager = new GreatWall2InfoTextManager(6, 3);

			pInfotextManager.SetSwitchInfotextSetEvent(SlotEventTypes.FREE_SPINS_STARTED);
			pInfotextManager.SetSwitchInfotextSetEvent(SlotEventTypes.FREE_SPINS_ENDED);
			pInfotextManager.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);

			(pInfotextManager as GreatWall2InfoTextManager).SetBaseAssetmap(assetMap_MoneyBurst);
			pInfotextManager.InitAssets(assetMap_GW2);
		}

		private float ShowInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			// In the base game, index n shows tile n - 1. Index 0, and any call during free spins,
			// leaves the tile unchanged; the method always returns 0.
			if (!IsDoingFreeSpins && iInfotextIndex != 0)
			{
				pSprite.SetCurrentTile(iInfotextIndex - 1);
			}
			return 0.0f;
		}

		private float HideInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			return 0.0f;
		}


		override protected void InitCheatWindow()
		{
			base.InitCheatWindow();

			pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);
			// The free-spin cheat uses the stops built by GetReelStopsForFreeSpins at init time.
			pCheatWindow.ActivateFreeSpinCheat(GetReelStopsForFreeSpins());
		}

		override protected void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();

			// Replaces the first base-game rect with this game's own coordinate.
			pList_HydraBaseCoords[0] = assetMap_GW2.coordLoader.GetRect(0);
		}

		private void CheatKillFS(ButtonEvent e)
		{
			// Leaves one free spin, so the bonus ends after it. Outside free spins it does
			// nothing.
			if (FreeSpinsRemain())
			{
				SetNumberOfFreeSpins(1);
			}
		}

		/// <summary>
		/// Builds one set of cheat stops from the main reel set. The stacked reels get one random
		/// stop per sub-reel; every other reel gets a stop that lands bonus symbol 12. For example,
		/// with two sub-reels each, five reels give arrays of lengths 2, 2, 1, 1 and 1.
		/// </summary>
		private int[][][] GetReelStopsForFreeSpins()
		{
			int[][][] iReelStops = new int[1][][];

			int k = 0;
			int j = 0;

			HydraReelSet pReelSet = pListReelSets.At(REELSET_MAIN);
			iReelStops[0] = new int[pReelSet.GetNumberOfReels()][];

			for (k = 0; k < pReelSet.GetNumberOfReels(); k++)
			{
				if (k < 2)
				{
					HydraStackedSlotReel pSubReelSetObj = pReelSet.GetReel(k) as HydraStackedSlotReel;
					iReelStops[0][k] = new int[pSubReelSetObj.GetNumberOfStackedReels()];

					for (j = 0; j < pSubReelSetObj.GetNumberOfStackedReels(); j++)
					{
						iReelStops[0][k][j] = pSubReelSetObj.GetSubReel(j).GetRandomReelStop();
					}
				}
				else
				{
					iReelStops[0][k] = new int[1];
					iReelStops[0][k][0] = pReelSet.GetReel(k).GetRandomReelStopForDesiredLandingSymbol(12);
				}
			}

			return iReelStops;
		}

		override public void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			// For bonus ID 96, plays the same two trigger sounds as
			// PlaySubReelBonusTriggeredSounds.
			if (GetCurrentBonusID() == 96)
			{
				assetMap_GW2.pSample_TriggerCaribbean[2].Play();
				assetMap_GW2.pSample_Tang_Trigger.Play();
			}
		}

		/// <summary>
		/// The base version is not called. With insta-spins off, a dummy timer action is queued
		/// half-way through the shared transition animation, and UpdateFSTransInB waits until it
		/// finishes.
		/// </summary>
		override protected void InitFSTransInA()
		{
			//Intro transition
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				pFSTransition.StartTransIn(fStartTime, GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet()), iBonusTriggerStyle);
				fStartTime += assetMap_MoneyBurst.ae_Transition.GetAnimationDuration(-1, -1, -1)/2.0f;
			
				pSprite_DummyTimer.QueueDummyAction(fStartTime, 1.0f);
			}
		    //Offset our payout value
			SetFreeSpinWinOffset();
			// The bonus win amount is added after SetFreeSpinWinOffset, so it sits on top of
			// whatever that call sets. This happens in insta-spins too.
			iFreeSpinWinOffset += m_i64BonusWinAmount;
		}

		override protected void InitFSTransInB()
		{
			base.InitFSTransInB();

			if (!bInstaSpinsEnabled)
			{
				float fStartTime = PhantomUtil.PhantomGetTimeMS();

				// The checks run in this order and the first match wins. If none matches, no
				// overlay is shown.
				if (DidOnlySubreelsTriggerFreeSpinBonus())
				{
					pSprite_INF_XX_Over_BonusReels.QueueFade(fStartTime, 1.0f, 1.0f);
				}
				else if (DidSubreelsAndBonusSymbolsTriggerFreeSpinBonus())
				{
					pSprite_INF_XX_Over_AllPaysBonusReels.QueueFade(fStartTime, 1.0f, 1.0f);
				}
				else if (DidBonusSymbolsTriggerFreeSpinBonus())
				{
					pSprite_INF_XX_Over_AllPays.QueueFade(fStartTime, 1.0f, 1.0f);
				}
			}
		}

		override protected void InitFSTransOut()
		{
			base.InitFSTransOut();

			if (!bInstaSpinsEnabled)
			{
				float fStartTime = PhantomUtil.PhantomGetTimeMS();
				// All three overlays are faded out because at most one was faded in, and this
				// covers whichever it was.
				pSprite_INF_XX_Over_BonusReels.QueueFade(fStartTime, 0.0f, 1.0f);
				pSprite_INF_XX_Over_AllPaysBonusReels.QueueFade(fStartTime, 0.0f, 1.0f);
				pSprite_INF_XX_Over_AllPays.QueueFade(fStartTime, 0.0f, 1.0f);
				pSlotCelebrationManager.StopFreeSpinMusic(2000);
			}
		}

		public override PhantomSample GetAmbientMusic()
		{
			return assetMap_GW2.pSample_Ambience_Music;
		}

		protected override PhantomSample GetAnticipationSound()
		{
			return assetMap_GW2.pSample_Tang_3rd_Trigger_Rampup_Loop;
		}

		override protected void PlaySubReelBonusTriggeredSounds()
		{
			assetMap_GW2.pSample_TriggerCaribbean[2].Play();
			assetMap_GW2.pSample_Tang_Trigger.Play();
		}

		override protected void PlayBonusLanding(int iSetID, int iReelID)
		{
			base.PlayBonusLanding(iSetID, iReelID);

			if (!bInstaSpinsEnabled)
			{
			    // The trigger sound is picked by how many bonus symbols have landed, so that count
			    // must stay inside the sample array. Reel 4 adds an extra sound.
			    assetMap_GW2.pSample_TriggerCaribbean[iNumberOfBonusSymbolsLanded].Play();
			
			    if (iReelID == 4)
			    {
				    assetMap_GW2.pSample_Tang_Trigger.Play();
			    }
			}
		}

		override protected void UpdateFSTransInB()
		{
			// Nothing happens until the timer queued in InitFSTransInA is empty. Music switches
			// only when not insta-spinning, but CheckPayoutStatus runs either way.
			if (pSprite_DummyTimer.ActionsComplete())
			{
				if (!bInstaSpinsEnabled )
				{
					AmbientMusicFadeOut();
					pSlotCelebrationManager.StartFreeSpinMusic();					
				}	
				CheckPayoutStatus();
			}
		}

		override protected void InitFSTallyBonus()
		{
			base.InitFSTallyBonus();
		}

		override protected void PostSpinCleanup()
		{
			base.PostSpinCleanup();
		}

		override protected void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
		{
			// Don't stop anything
			base.HandleReelLandedEventForFreeSet(iSetID, iReelID);
		}

		override public void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer(); 

			pSprite_INF_XX_Over_AllPays.Update();
			pSprite_INF_XX_Over_AllPays.Draw();

			pSprite_INF_XX_Over_AllPaysBonusReels.Update();
			pSprite_INF_XX_Over_AllPaysBonusReels.Draw();

			pSprite_INF_XX_Over_BonusReels.Update();
			pSprite_INF_XX_Over_BonusReels.Draw();
		}
		override public void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
		}

		override public void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pSprite_Retrigger_5.Update();
			pSprite_Retrigger_5.Draw();

			pSprite_Retrigger_15.Update();
			pSprite_Retrigger_15.Draw();

			pSprite_Retrigger_25.Update();
			pSprite_Retrigger_25.Draw();
		}
		
		/// <summary>
		/// True during free spins when bit value 2 of iBonusTriggerStyle is set; for example, style
		/// 6 passes and style 5 fails.
		/// </summary>
		private bool ShouldDoFSFeature()
		{
			return IsDoingFreeSpins && 
				  ((iBonusTriggerStyle & 2) == 2);
		}

		/// <summary>
		/// Left empty, so this game shows no sub-reel anticipation graphics.
		/// </summary>
		override protected void PlaySubreelAnticipationGraphics(int iReelID, int iSubReelID)
		{
		}

		/// <summary>
		/// Left empty, so this game shows no large-reel anticipation graphics.
		/// </summary>
		override protected void PlayLargeReelAnticipationGraphics()
		{
		}

		override protected int GetAmbientMusicFadeInVolume()
		{
			return 50;
		}

		/// <summary>
		/// Returns the time at which the retrigger display is done; insta-spins show nothing and
		/// return 0.
		/// </summary>
		override protected float PlayFSRetrigger(float fTime)
		{
			if (bInstaSpinsEnabled)
			{
				return 0.0f;
			}
			
			int iNumberOfRetrigger = GetNumberOfRetriggerSpinsAwarded();

			// Awards of 5 and 15 have their own sprites; any other count uses the 25 banner.
			// Clearing the queue first drops fades left over from an earlier retrigger.
			if (iNumberOfRetrigger == 5)
			{
				pSprite_Retrigger_5.ClearActionsQueue();

				pSprite_Retrigger_5.QueueFade(fTime, 1.0f, 0);
				pSprite_Retrigger_5.QueueStartAnimation(fTime);

				float fAnimDuration = assetMap_GW2.ae_CEL_FS_Retrigger_5.GetAnimationDuration(-1, -1);
				// Example: with fTime 1000 and an animation lasting 1500, the banner shows at
				// 1000, fades out at 2500, and the method returns 4000.
				fTime += fAnimDuration;

				pSprite_Retrigger_5.QueueFade(fTime, 0.0f, 0);
				return fTime + fAnimDuration;
			}
			else if(iNumberOfRetrigger == 15)
			{
				pSprite_Retrigger_15.ClearActionsQueue();

				pSprite_Retrigger_15.QueueFade(fTime, 1.0f, 0);
				pSprite_Retrigger_15.QueueStartAnimation(fTime);
					
				float fAnimDuration = assetMap_GW2.ae_CEL_FS_Retrigger_15.GetAnimationDuration(-1, -1);
				fTime += fAnimDuration;

				pSprite_Retrigger_15.QueueFade(fTime, 0.0f, 0);
				return fTime + fAnimDuration;
			}
			else
			{
				pSprite_Retrigger_25.ClearActionsQueue();

				pSprite_Retrigger_25.QueueFade(fTime, 1.0f, 0);
				pSprite_Retrigger_25.QueueStartAnimation(fTime);
					
				float fAnimDuration = assetMap_GW2.ae_CEL_FS_Retrigger_25.GetAnimationDuration(-1, -1);
				fTime += fAnimDuration;

				pSprite_Retrigger_25.QueueFade(fTime, 0.0f, 0);
				return fTime + fAnimDuration;
			}
		}

		override protected void ResetSpinBasedVariables()
		{
			// Pushes the current finished flag into the live set's payline renderer, so it matches
			// the value the base just reset.
			base.ResetSpinBasedVariables();
			
			(this.pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as GreatWall2PaylineRenderer).SetFinishedShowingPaylineGroups(bFinishedShowingPaylineGroups);
		}

		override public void SpinActiveReels()
		{
			// Before the reels spin, animations are stopped on row 1 of each sub-reel of reels 0
			// and 1, and on rows 1 to iVisibleRowCount of reels 2 to 4.
			HydraReelSet pActiveReelSet = pListReelSets.At(GetAppropriateReelSet());

			for (int k = 0; k < 2; k++)
			{
				HydraStackedSlotReel pStackedReel = pActiveReelSet.GetReel(k) as HydraStackedSlotReel;

				pStackedReel.GetSubReel(0).GetReelSymbol(1).StopAnimation();
				pStackedReel.GetSubReel(1).GetReelSymbol(1).StopAnimation();
			}

			for (int k = 2; k < 5; k++)
			{
				HydraSlotReel slotReel = pActiveReelSet.GetReel(k);
				
				for(int j = 1; j <= slotReel.iVisibleRowCount; j++)
				{
					slotReel.GetReelSymbol(j).StopAnimation();
				}
			}

			base.SpinActiveReels();
		}

		override protected int GetBonusSymbolIndex()
		{
			return 12;
		}

		override protected int GetSymbolCount()
		{
			return 13;
		}

		/// <summary>
		/// Copies the base reel positions into the free set that will be used, and chooses a locked
		/// symbol when sub-reels triggered the bonus. It then activates that free set.
		/// </summary>
		override public void CalibrateFreeSpins()
		{
			
			//Hide the main, non-active reel set.
			pListReelSets.At(REELSET_MAIN).SetIsActive(false);
			pListReelSets.At(REELSET_MAIN).SetIsVisible(false);
			pListReelSets.At(REELSET_MAIN).SetDoBroadcastLineInfo(false);

			//calibrate reelsets depending on if subreels triggered our bonus
			for(int k = 0; k < 2; k++)
			{
				// Positions of both sub-reels of this stacked reel, read from the main set.
				int[] iSubReelPositions = (pListReelSets.At(REELSET_MAIN).GetReel(k) as HydraStackedSlotReel).GetAllReelPositions();

				for(int j = 0; j < 2; j ++)
				{
					// Without a sub-reel trigger, positions are simply copied into the plain free
					// set.
					if(!DidSubreelsTriggerFreeSpinBonus())
					{
						(pListReelSets.At(REELSET_FREE).GetReel(k) as HydraStackedSlotReel).GetSubReel(j).SetReelPosition(iSubReelPositions[j]);
					}
					else
					{
						// The locked symbol is the first sub-reel's row-1 symbol; a later
						// different symbol replaces it only while it is the wild 0. For example,
						// symbols 0, 5, 5, 7 give 0, then 5, then 5 (7 is ignored).
						int iNewLockedSymbol = (pListReelSets.At(REELSET_MAIN).GetReel(k) as HydraStackedSlotReel).GetSubReel(j).GetReelSymbol(1).GetIndex();

						if(lockedSymbolIndex == -1)
						{
							lockedSymbolIndex = iNewLockedSymbol;
						}
						else
						{
							if(lockedSymbolIndex != iNewLockedSymbol)
							{
								if(lockedSymbolIndex == 0)
								{
									lockedSymbolIndex = iNewLockedSymbol;
								}
							}
						}

						(pListReelSets.At(REELSET_FREE_2).GetReel(k) as HydraStackedSlotReel).GetSubReel(j).SetReelPosition(iSubReelPositions[j]);
						(pListReelSets.At(REELSET_FREE_2).GetReel(k) as HydraStackedSlotReel).GetSubReel(j).SetReelLocked(true);
					}
				}
			}

			(mathModel as GreatWall2MathModel).SetLockedSymbol(lockedSymbolIndex);

			// Reels 2 to 4 take the main set's position in whichever free set is used.
			for(int k = 2; k < 5; k ++)
			{
				int iNewReelPos = pListReelSets.At(REELSET_MAIN).GetReel(k).GetReelPosition();

				if(!DidSubreelsTriggerFreeSpinBonus())
				{
					pListReelSets.At(REELSET_FREE).GetReel(k).SetReelPosition(iNewReelPos);
				}
				else
				{
					pListReelSets.At(REELSET_FREE_2).GetReel(k).SetReelPosition(iNewReelPos);
				}
			}

			if(!DidSubreelsTriggerFreeSpinBonus())
			{
				pListReelSets.At(REELSET_FREE).SetIsActive(true);
				pListReelSets.At(REELSET_FREE).SetIsVisible(true);
				pListReelSets.At(REELSET_FREE).SetDoBroadcastLineInfo(true);
			}
			else
			{
				pListReelSets.At(REELSET_FREE_2).SetIsActive(true);
				pListReelSets.At(REELSET_FREE_2).SetIsVisible(true);
				pListReelSets.At(REELSET_FREE_2).SetDoBroadcastLineInfo(true);
			}
		}

		/// <summary>
		/// Reactivates the main set and deactivates the free set used. The main set is made visible
		/// again in UpdateFSTallyBonus, not here.
		/// </summary>
		override public void CalibrateNormalSpins()
		{
			//Reactivate the main reel set upon transition back to normal spins.
			ClearFreeSpinWinOffset();
			pListReelSets.At(REELSET_MAIN).SetIsActive(true);
			
			if(!DidSubreelsTriggerFreeSpinBonus())
			{
				pListReelSets.At(REELSET_FREE).SetIsActive(false);
			}
			else
			{
				(mathModel as GreatWall2MathModel).SetLockedSymbol ( -1);
				// After the sub-reel path, the locked state is cleared in both the math model and
				// this class, and the two stacked reels are unlocked for the next bonus.
				lockedSymbolIndex = -1;

				(pListReelSets.At(REELSET_FREE_2).GetReel(0) as HydraStackedSlotReel).SetReelLocked(false);
				(pListReelSets.At(REELSET_FREE_2).GetReel(1) as HydraStackedSlotReel).SetReelLocked(false);

				pListReelSets.At(REELSET_FREE_2).SetIsActive(false);
			}
		}

		/// <summary>
		/// Left empty, so the reel frame does not change on return to normal spins.
		/// </summary>
		override public void FadeToNormalReelFrame(float fTime, float fDuration) //Transitions the reelframe back to use for normal spins
		{
		}

		/// <summary>
		/// Left empty, so the reel frame does not change on entering free spins.
		/// </summary>
		override public void FadeToFSReelFrame(float fTime, float fDuration)	//Transitions the reelframe to use the freespins spinning reelframe
		{
		}

		/// <summary>
		/// The set ID is ignored; the award depends only on iBonusTriggerStyle.
		/// </summary>
		protected override int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			return (mathModel as GreatWall2MathModel).GetNumberOfFreeSpinsAwarded(iBonusTriggerStyle);
		}

		/// <summary>
		/// Uses the same math-model lookup as the initial award, keyed by iBonusTriggerStyle.
		/// </summary>
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return (mathModel as GreatWall2MathModel).GetNumberOfFreeSpinsAwarded(iBonusTriggerStyle);
		}

		/// <summary>
		/// Base game uses REELSET_MAIN. Free spins use REELSET_FREE_2 if sub-reels triggered the
		/// bonus, and REELSET_FREE otherwise.
		/// </summary>
		protected override int GetAppropriateReelSet()
		{
			if(IsDoingFreeSpins)
			{
				if(!DidSubreelsTriggerFreeSpinBonus())
				{
					return REELSET_FREE;
				}
				else
				{
					return REELSET_FREE_2;
				}
			}
			else
			{
				return REELSET_MAIN;
			}
		}

		/// <summary>
		/// Once the timer is empty, this fades back to the base plate, shows the main set, and
		/// hides and stops payline cycling on the free set that was used.
		/// </summary>
		override protected void UpdateFSTallyBonus()
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				FadeBackToBaseReelPlate(GetTransitionOutOfFreeSpinsFadeDuration());

				(pListReelSets.At(REELSET_MAIN) as HydraStackedReelsReelSet).SetIsVisible(true);
				(pListReelSets.At(REELSET_MAIN) as HydraStackedReelsReelSet).SetDoBroadcastLineInfo(true);

				if(!DidSubreelsTriggerFreeSpinBonus())
				{
					pSprite_INF_XX_BonusReelsInPlay.SetFadeLevel(0.0f);

					(pListReelSets.At(REELSET_FREE) as HydraStackedReelsReelSet).EndPaylineCycle(true);
					(pListReelSets.At(REELSET_FREE) as HydraStackedReelsReelSet).SetIsVisible(false);
					(pListReelSets.At(REELSET_FREE) as HydraStackedReelsReelSet).SetDoBroadcastLineInfo(false);
				}
				else
				{
					(pListReelSets.At(REELSET_FREE_2) as HydraStackedReelsReelSet).EndPaylineCycle(true);
					(pListReelSets.At(REELSET_FREE_2) as HydraStackedReelsReelSet).SetIsVisible(false);
					(pListReelSets.At(REELSET_FREE_2) as HydraStackedReelsReelSet).SetDoBroadcastLineInfo(false);
				}

				CheckPayoutStatus();
			}
		}

		override protected void SetupHeatMeter()
		{
			// Syncs the active renderer's flag after the base sets up the heat meter.
			base.SetupHeatMeter();
			(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as GreatWall2PaylineRenderer).SetFinishedShowingPaylineGroups(bFinishedShowingPaylineGroups);
		}

		/// <summary>
		/// Payline display finishes right away in insta-spins or on a mouse press. Otherwise one
		/// winning line is drawn each time the timer empties, and finishing turns on payboxes and
		/// starts payline cycling.
		/// </summary>
		override protected void UpdateHeatMeterState()
		{
			pSprite_PaylineTimer.Update();

			if (bInstaSpinsEnabled)
			{
				bFinishedShowingPaylineGroups = true;
				(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as GreatWall2PaylineRenderer).SetFinishedShowingPaylineGroups(bFinishedShowingPaylineGroups);
			}
			else if (PhantomUtil.IsMouseButtonDown())
			{
				bFinishedShowingPaylineGroups = true;
				(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as GreatWall2PaylineRenderer).SetFinishedShowingPaylineGroups(bFinishedShowingPaylineGroups);
				(pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(true);
				StartPaylineCycling(GetAppropriateReelSet());

				if (IsDoingFreeSpins)
				{
					FadeInBonusMusicIfInBigWin();
				}
			}
			else if (pSprite_PaylineTimer.ActionsComplete())
			{
				// Lines that are not NORMAL_PAYLINE are not drawn but still advance
				// currentPaylineShown.
				if (currentPaylineShown < currentWinningLinesFound.Size())
				{
					if (currentWinningLinesFound.At(currentPaylineShown).winningLineType == WinningLineTypes.NORMAL_PAYLINE)
					{
						pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer().CreatePayline(currentWinningLinesFound.At(currentPaylineShown));
						pSprite_PaylineTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), GetCurrentWinlineSound());

						// No delay is queued after the last line, so the next update finishes the
						// display.
						if (currentPaylineShown < currentWinningLinesFound.Size() - 1)
						{
							// When currentPaylineSound is a multiple of 4, the wait is 200 - 30 ×
							// currentPaylineSet, and the set counter stops at 5. This gives waits
							// of 200, 170, 140, 110, 80 and then 50; otherwise the wait is 25.
							if ((currentPaylineSound % 4) == 0)
							{
								pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), (200 - (currentPaylineSet * 30)));

								if (currentPaylineSet < 5)
								{
									currentPaylineSet++;
								}
							}
							else
							{
								pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 25.0f);
							}
						}
					}
					currentPaylineShown++;
				}
				else
				{
					bFinishedShowingPaylineGroups = true;
					(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as GreatWall2PaylineRenderer).SetFinishedShowingPaylineGroups(bFinishedShowingPaylineGroups);
					(pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(true);
					StartPaylineCycling(GetAppropriateReelSet());

					if (IsDoingFreeSpins)
					{
						FadeInBonusMusicIfInBigWin();
					}
				}
			}
		}
		 
		/// <summary>
		/// The reel set ID is ignored. Reels 0 and 1 have rects only for rows 1 and 2; any other
		/// row, or an unknown reel, returns a new default PhantomRect.
		/// </summary>
		protected override PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID, int rowID)
		{
			PhantomRect pRetRect = new PhantomRect();
			
			switch (reelID) {
			case 0:
				
				switch (rowID)
				{
				case 1 : pRetRect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetNewRect(23); break;
					case 2 : pRetRect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetNewRect(24); break;
				}

				break;

			case 1:

				switch (rowID)
				{
				case 1 : pRetRect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(21); break;
					case 2 : pRetRect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(22); break;
				}

				break;

			case 2:
				
				pRetRect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(18);
				break;

			case 3:
				
				pRetRect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(19);
				break;

			case 4:
				
				pRetRect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(20);
				break;

			default:
				break;
			}

			return pRetRect;
		}

		/// <summary>
		/// In free spins the payout multiplier is 3 unless only sub-reels triggered the bonus,
		/// which gives 1. The base game is always 1.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			if (IsDoingFreeSpins)
			{
				if (DidSubreelsAndBonusSymbolsTriggerFreeSpinBonus())
				{
					return 3;
				}
				else if (DidOnlySubreelsTriggerFreeSpinBonus())
				{
					return 1;
				}
				else
					return 3;
			}
			else
				return 1;
		}
	}
}
