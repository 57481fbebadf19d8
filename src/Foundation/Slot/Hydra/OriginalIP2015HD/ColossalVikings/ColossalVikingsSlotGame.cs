/*
 * Runs a ten-reel slot game: reels 0–4 are four-row reels with full-size symbols, and reels 5–9
 * are twelve-row colossal reels with small symbols. On top of the inherited game loop it adds an
 * intro movie, reel anticipation, pay animations, wild transfer, nudge, retrigger and free-spin
 * transitions. The init overrides build the assets, the symbols and two reel sets: set 0 for the
 * base game and set 1 for free spins. Reel-landed events set per-reel bonus flags, which later
 * drive bonus paylines and pay animations. Bonus stages are queued as BonusInformation records
 * whose iUniqueID indexes the init and update delegate tables, and most stages time themselves on
 * pSprite_Dummy before calling CheckPayoutStatus.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ColossalVikings;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ColossalVikings
{
	//**************************************************************************************************************************

	//!  derived class for OIPV2015 HD Game
	/*! 
		\ingroup games_oip2015HD
	*/

	//**************************************************************************************************************************
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ColossalVikingsSlotGame : OriginalIPSlotGame2015HD
	{
		private ColossalVikingsAssetMap assetMap_ColossalVikings;

		private PhantomSprite pSprite_BGInfotext;
		private PhantomSprite pSprite_FSInfotext;
		/// <summary>
		/// There is one anticipation sprite per reel size, and it is moved onto whichever reel is
		/// anticipating, so at most one full-reel and one colossal-reel anticipation can show at
		/// once.
		/// </summary>
		private PhantomSprite pSprite_FullReelAnticipation = new PhantomSprite();
		private PhantomSprite pSprite_ColossalReelAnticipation = new PhantomSprite();
		private PhantomSprite pSprite_BaseAmbient = new PhantomSprite();
		private PhantomSprite pSprite_FSAmbient = new PhantomSprite();
		private PhantomSprite pSprite_BaseReelPlate = new PhantomSprite();
		private PhantomSprite pSprite_FreeReelPlate = new PhantomSprite();
		private PhantomSprite pSprite_BaseReelFrame = new PhantomSprite();
		
		/// <summary>
		/// Indexed as [full reel 0–4][13]. Entries 1–12 each fly from the full reel to one row of
		/// the colossal reel five places to the right during the wild transfer. Entry 0 is built,
		/// updated and drawn, but it is never animated; only its animation duration is read.
		/// </summary>
		private PhantomSprite[][] pSprites_TransferBG = new PhantomSprite[5][];
		private PhantomSprite[][] pSprites_TransferFS = new PhantomSprite[5][];
		/// <summary>
		/// One nudge particle and one nudge composition per full reel. InitNudge picks the up or
		/// the down pair depending on which end of the reel is not yet wild.
		/// </summary>
		private PhantomSprite[] pSprites_NudgeUp = new PhantomSprite[5];
		private PhantomSprite[] pSprites_NudgeDown = new PhantomSprite[5];
		private PhantomSprite[] pSprites_NudgeUpAE = new PhantomSprite[5];
		private PhantomSprite[] pSprites_NudgeDownAE = new PhantomSprite[5];
		/// <summary>
		/// Two alternating base-game info texts; SpinActiveReels cross-fades between them every
		/// iSpinsPerSwitch spins.
		/// </summary>
		private PhantomSprite[] pSprites_Infotext = new PhantomSprite[2];
		/// <summary>
		/// Ten-slot effect arrays are indexed by reel number. Slots 0–4 hold the full-reel version
		/// of the effect and slots 5–9 the colossal version, as filled by the
		/// InitializeArrayOfReelBased helpers.
		/// </summary>
		private PhantomSprite[] pSprites_WildPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_WildLand = new PhantomSprite[10];
		private PhantomSprite[] pSprites_APay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_APayPart = new PhantomSprite[10];
		private PhantomSprite[] pSprites_BPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_BPayPart = new PhantomSprite[10];
		private PhantomSprite[] pSprites_BonusLand = new PhantomSprite[10];
		private PhantomSprite[] pSprites_BonusPayAnim = new PhantomSprite[10];
		private PhantomSprite[] pSprites_FSWildPay = new PhantomSprite[10];
		private PhantomSprite[] pSprites_FSBonusLand = new PhantomSprite[10];
		private PhantomSprite[] pSprites_FSBonusPayAnim = new PhantomSprite[10];
		
		private PhantomSprite pSprite_FreeSpinsTransIn = new PhantomSprite();
		private PhantomSprite pSprite_FreeSpinsTransInEnd = new PhantomSprite();
		private PhantomSprite pSprite_FreeSpinsTransOut = new PhantomSprite();
		private PhantomSprite pSprite_FreeSpinsTransOutEnd = new PhantomSprite();
		private PhantomSprite pSprite_FreeSpinsTransInPart = new PhantomSprite();
		private PhantomSprite pSprite_FreeSpinsTransOutPart = new PhantomSprite();
		private PhantomSprite pSprite_Retrigger = new PhantomSprite();
		private PhantomSprite pSprite_TallyFont = new PhantomSprite();
		/// <summary>
		/// Shows nothing. Bonus stages queue a dummy action of a set length on it and poll
		/// ActionsComplete as a timer, and UpdateBonus updates it every frame so the timer
		/// advances.
		/// </summary>
		private PhantomSprite pSprite_Dummy = new PhantomSprite();
		
		/// <summary>
		/// Centre point passed to the sprite factory. It is also the fallback position when no
		/// bonus or tall symbol is found on a reel.
		/// </summary>
		private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);

		private string[] strings_ColossalVikingsEncouragementText;

		/// <summary>
		/// Set in SetUpSymbolArray from coordinate rect 12 (full-size symbols) and rect 6 (small
		/// colossal symbols). Position offsets and tall-symbol centering use these values.
		/// </summary>
		private float fSymWidth;
		private float fSymHeight;
		private float fSmallSymWidth;
		private float fSmallSymHeight;
		
		/// <summary>
		/// Index into pSprites_Infotext of the text now shown. It wraps to 0 after the last entry.
		/// </summary>
		private int iCurInfoText;
		/// <summary>
		/// Spins since the last info-text switch. It is reset to 0 when it reaches iSpinsPerSwitch.
		/// </summary>
		private int iCurSpin;
		
		/// <summary>
		/// False while the free-spins intro waits for its enter animation and a click. True during
		/// the final 750 ms wait after the exit animation starts.
		/// </summary>
		private bool bIntroFinalWait;
		/// <summary>
		/// One flag per reel. It is set when a counted bonus symbol lands on that reel and is
		/// cleared at the start of each spin. It selects which reels get bonus pay animations and
		/// bonus payline symbols.
		/// </summary>
		private bool[] bReelTriggeredBonus = new bool[10];
		/// <summary>
		/// With 3, the info text switches on every third spin.
		/// </summary>
		private int iSpinsPerSwitch = 3;
		
		/// <summary>
		/// Clip rects spanning all full reels (main) or all colossal reels (colossal). They are
		/// built in InitSymbolLists and used by RenderReelSpecificSprite when clipping to a set.
		/// </summary>
		private PhantomRect pRect_MainClip;
		private PhantomRect pRect_ColossalClip;
		
		/// <summary>
		/// Indexed by a bonus's iUniqueID: 1 is the free-spins intro, 2 the outro, 3 a delay, 4 a
		/// retrigger, 5 a nudge and 6 a wild transfer. Slot 0 belongs to the free spins themselves
		/// and has no function.
		/// </summary>
		private ColossalVikingsSlotGame.BonusFunction[] myBonusInitFunctions = new ColossalVikingsSlotGame.BonusFunction[7];
		private ColossalVikingsSlotGame.BonusFunction[] myBonusUpdateFunctions = new ColossalVikingsSlotGame.BonusFunction[7];
		private delegate void BonusFunction();

		/// <summary>
		/// True from StartGameIntro until KillGameIntro. While it is set, UpdateIntroAnimations
		/// watches for the movie ending or a click.
		/// </summary>
		private bool bDoingIntroMovie;
		private PhantomSprite pSprite_aeCompIntroMovie = new PhantomSprite();
		
		//---------------------------------------------------------------
		// Constructors
		//---------------------------------------------------------------
		public ColossalVikingsSlotGame() : base()
		{
		}

		//---------------------------------------------------------------
		// Real initializtion functions will be called by slot-specific 
		// gameinterface class
		//---------------------------------------------------------------


		//!  Initialize the asset bundles for this game
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// The asset map needs a bundle stored under this exact key. A missing key makes the
			// dictionary lookup throw KeyNotFoundException.
			assetMap_ColossalVikings = new ColossalVikingsAssetMap(pLoadedBundles["ColossalVikings.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// These counts are provisional. InitPaylineConfigData replaces both with the number of
			// shapes in the loaded payline file.
			m_iNumberOfPaylines = 100;
			m_iPaylinesBetCount = 100;
			
			// Each delegate is called by InitBonus when a bonus with that iUniqueID starts.
			myBonusInitFunctions[1] = InitFreeSpinsIntro;
			myBonusInitFunctions[2] = InitFreeSpinsOutro;
			myBonusInitFunctions[3] = InitDelay;
			myBonusInitFunctions[4] = InitRetrigger;
			myBonusInitFunctions[5] = InitNudge;
			myBonusInitFunctions[6] = InitWildTransfer;

			// Slot 3 has no update function because InitDelay calls CheckPayoutStatus straight
			// away. UpdateBonus skips null entries.
			myBonusUpdateFunctions[1] = UpdateFreeSpinsIntro;
			myBonusUpdateFunctions[2] = UpdateFreeSpinsOutro;
			myBonusUpdateFunctions[4] = UpdateRetrigger;
			myBonusUpdateFunctions[5] = UpdateNudge;
			myBonusUpdateFunctions[6] = UpdateWildTransfer;
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			// Payline shapes and colours come from a text asset, so the line count follows the
			// file rather than a constant.
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_100_Colossal"));
			
			// Both counts equal the number of shapes. For example, a file with 100 shapes gives
			// 100 paylines, all bet.
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iLinesPerBet = 2L;
		}
		
		protected override void HandleFinishedLoading(SlotEvent e)
		{
			// Ambient and storyboard music are queued to start after the intro. If fIntroWaitTime
			// is positive it is the delay; otherwise the intro sample's length is used.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			bSampleIntroPlaying = true;

			if (m_pSampleIntro != null)
			{
				fCurrentTime += (fIntroWaitTime > 0) ? fIntroWaitTime : (float)m_pSampleIntro.GetSampleLength();
			}

			QueueAmbientAndStoryboardMusic(fCurrentTime);

			StartGameIntro();
		}
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// Gives the cheat window a fresh set of stops that forces bonus symbols.
			// ResetSpinBasedVariables regenerates them on every spin.
			pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
			
			pCheatWindow.AddCustomCheat("Kill Free Spins", HandleKillFreeSpins, true);
			pCheatWindow.AddCustomCheat("Put Wilds On Reels", HandleWildSymbols, true);
			pCheatWindow.AddCustomCheat("Put A On Reels", HandleASymbols, true);
			pCheatWindow.AddCustomCheat("Put B On Reels", HandleBSymbols, true);
		}
		
		/// <summary>
		/// Returns stops shaped [reel set 0–1][reel 0–9][1]. Full reels 0–4 get a stop that lands
		/// symbol 18, a bonus symbol, so at least three bonus reels come up and free spins start.
		/// Colossal reels get any random stop.
		/// </summary>
		protected int[][][] GenerateRandomFreeSpinStops()
		{
			int[][][] iStops = new int[2][][];

			for (int i = 0; i < 2; i++)
			{
				iStops[i] = new int[10][];

				for(int j = 0; j < 10; j++)
				{
					iStops[i][j] = new int[1]{0};
					if(j < 5)
					{
						iStops[i][j][0] = pListReelSets.At(i).GetReel(j).GetRandomReelStopForDesiredLandingSymbol(18);
					}
					else
					{
						// Colossal reels are not forced; they take a random stop from 0 up to the
						// reel's iMaxReelStop.
						iStops[i][j][0] = SDRandomSingleton.Instance.IntRange(0, pListReelSets.At(i).GetReel(j).iMaxReelStop);
					}

					
				}
			}

			return iStops;
		}
		
		#region	Necessary Child Class Init Functions
		public override void InitCelebrations()
		{
			// The cast to OriginalIPSlotCelebrations2015HD is needed because
			// pSlotCelebrationManager is stored as a base type.
			pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(ShowAsCash, HydraReelSlotGame.CONFIG_GraphicsMode);
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).SetThresholds(GetCelebrationThresholds());
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddAssetMap(assetMap_OIPBase);
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddEffects(HydraReelSlotGame.CONFIG_GraphicsMode);
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);
			pSlotCelebrationManager.SetSinScaleModifier(750.0f, 1.0f, 1.1f);
			
			OriginalIPSlotCelebrationsSample smallCelebration = new OriginalIPSlotCelebrationsSample(new[]{assetMap_ColossalVikings.pSample_VKMicroPay});
			OriginalIPSlotCelebrationsSample mediumCelebration = new OriginalIPSlotCelebrationsSample(assetMap_ColossalVikings.pSamples_SmallPays);
			OriginalIPSlotCelebrationsSample largeCelebrationSingle = new OriginalIPSlotCelebrationsSample(assetMap_ColossalVikings.pSamples_CounterLoops, new []{assetMap_ColossalVikings.pSample_VKPaysCounterLoopStinger}, true);
			OriginalIPSlotCelebrationsSample largeCelebration4Jack = new OriginalIPSlotCelebrationsSample(new[]{assetMap_ColossalVikings.pSample_VKSmallJackLoop}, new []{assetMap_ColossalVikings.pSample_VKSmallJackStinger}, true);
			OriginalIPSlotCelebrationsSample largeCelebration8Jack = new OriginalIPSlotCelebrationsSample(new[]{assetMap_ColossalVikings.pSample_VKLargeJackLoop}, new []{assetMap_ColossalVikings.pSample_VKLargeJackStinger}, true);

			OriginalIPSlotCelebrations2015HD cele = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
			cele.InitFreeSpinSamples(assetMap_ColossalVikings.pSample_VKBonusLoop, assetMap_ColossalVikings.pSample_VKBonusCounterLoop, assetMap_ColossalVikings.pSample_VKBonusCounterStinger);

			// Celebration levels map to samples as follows: 1 is the micro pay, 2 the small pays,
			// 3–5 the counter loop with stinger, 6–7 the small jack loop, and 8–9 the large jack
			// loop.
			cele.AddCelebrationSample(1, smallCelebration); //smallWin
			cele.AddCelebrationSample(2, mediumCelebration); //mediumwin
			cele.AddCelebrationSample(3, largeCelebrationSingle); //largewin
			cele.AddCelebrationSample(4, largeCelebrationSingle); //largewin
			cele.AddCelebrationSample(5, largeCelebrationSingle); //largewin
			cele.AddCelebrationSample(6, largeCelebration4Jack); //largewin
			cele.AddCelebrationSample(7, largeCelebration4Jack); //largewin
			cele.AddCelebrationSample(8, largeCelebration8Jack); //largewin
			cele.AddCelebrationSample(9, largeCelebration8Jack); //largewin
			
			cele.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[3]);

			// Win-meter celebrations are turned off for this game.
			cele.SetWinMeterCelebrationsActive(false);
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();

			int i = 0;
			
			// Each paychart composition becomes one page, in array order.
			for (i = 0; i < assetMap_ColossalVikings.ae_Paycharts.Length; i++)
			{
				PhantomSprite paytable = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_Paycharts[i], pPoint_WorldMid, 1f);
				m_pPaychartObject.AddPaychartPageSprite(paytable);
			}

			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
		}

		//!  Initializes the math model
		/*!
			sets the math model to be the Colossal Vikings math model
		*/
		public override void InitMathModel()
		{
			base.InitMathModel();
			// InitSymbolLists later casts mathModel to ColossalVikingsMathModel for reel
			// probabilities and scatter payouts, so the model must be created here first.
			mathModel = new ColossalVikingsMathModel();
			mathModel.SetMathLoader(assetMap_ColossalVikings.mathLoader_ColossalVikings);
			mathModel.InitMathVars();
		}

		//!  Initializes the sounds that will be played by this game
		public override void InitPhantomSamples()
		{
			base.InitPhantomSamples();
			// HandleFinishedLoading reads this sample's length to time when the music starts.
			m_pSampleIntro = assetMap_ColossalVikings.pSample_VKIntro; 
		}

		//!  Gets the looped base music
		/*!
		\return returns the looped music to be played during base spins
		*/
		public override PhantomSample GetStoryboardMusicSample()
		{
			return assetMap_ColossalVikings.pSample_VKStoryboardLoop;
		}

		//!  Gets the ambient music
		/*!
		\return returns the ambient music to be played during base spins
		*/
		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return assetMap_ColossalVikings.pSample_VKStoryboardAmbient;
		}


		//!  Inits all other PhantomSprites
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			int i = 0;
			
			// The intro movie sprite lives until KillGameIntro releases it and sets the field to
			// null.
			pSprite_aeCompIntroMovie = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_IntroMovie_AECompData, pPoint_WorldMid, 1f);
			pSprite_FullReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_BG_SymBONUS_4T_Antic, pPoint_WorldMid, 1f, true, true);
			pSprite_ColossalReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_BG_SymBONUS_8T_Antic, pPoint_WorldMid, 1f, true, true);
			pSprite_BaseAmbient = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_BG_BKG_Amb_SnowFall, pPoint_WorldMid, 1f, true, true);
			pSprite_FSAmbient = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_FG_BKG_Amb_Blizzard, pPoint_WorldMid, 1f, true, true);
			// With instant spins on, the snowfall and blizzard particles are not started.
			if (!bInstaSpinsEnabled)
			{
				pSprite_BaseAmbient.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				pSprite_FSAmbient.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			}
			
			pSprites_Infotext[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_InfoText1_AECompData, pPoint_WorldMid, 1f);
			// This sprite is created with 0 rather than 1 as the last argument. That matches the
			// 0-to-1 fade SpinActiveReels queues when it switches to this text.
			pSprites_Infotext[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_InfoText2_AECompData, pPoint_WorldMid, 0);
			pSprite_BGInfotext = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_InfoText3_AECompData, pPoint_WorldMid, 1f);
			pSprite_FSInfotext = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_InfoText4_AECompData, pPoint_WorldMid, 1f);
			
			// Builds the transfer and nudge sprites, which need the main reel set's symbol
			// positions. InitSymbolLists must already have run.
			HandleTransferSprites();

			// Each pay array gets full-reel artwork in slots 0–4 and colossal artwork in slots
			// 5–9.
			InitializeArrayOfReelBasedAEComps(pSprites_APay, 	assetMap_ColossalVikings.ae_BG_SymA_4T_Pay_AECompData, 	assetMap_ColossalVikings.ae_BG_SymA_8T_Pay_AECompData);
			InitializeArrayOfReelBasedParticles(pSprites_APayPart, assetMap_ColossalVikings.pPart_BG_SymA_4T_Pay_Snow, 	assetMap_ColossalVikings.pPart_BG_SymA_8T_Pay_Torch);
			InitializeArrayOfReelBasedAEComps(pSprites_BPay, 	assetMap_ColossalVikings.ae_BG_SymB_4T_Pay_AECompData, 	assetMap_ColossalVikings.ae_BG_SymB_8T_Pay_AECompData);
			InitializeArrayOfReelBasedParticles(pSprites_BPayPart, assetMap_ColossalVikings.pPart_BG_SymB_4T_Pay_Snow, 	assetMap_ColossalVikings.pPart_BG_SymB_8T_Pay_Snow);

			InitializeArrayOfReelBasedParticles(pSprites_WildLand, assetMap_ColossalVikings.pPart_BG_SymWILD_Stalk_4T_Land, assetMap_ColossalVikings.pPart_BG_SymWILD_Stalk_4T_Land);
			InitializeArrayOfReelBasedAEComps(pSprites_WildPay, assetMap_ColossalVikings.ae_BG_SymWILD_Pay_AECompData, assetMap_ColossalVikings.ae_BG_SymWILD_Sm_Pay_AECompData);

			InitializeArrayOfReelBasedAEComps(pSprites_BonusLand, 		assetMap_ColossalVikings.ae_BG_SymBONUS_Land_AECompData, 	assetMap_ColossalVikings.ae_BG_SymBONUS_2T_Sm_Land_AECompData);
			InitializeArrayOfReelBasedAEComps(pSprites_BonusPayAnim, 	assetMap_ColossalVikings.ae_BG_SymBONUS_Trig_AECompData, 	assetMap_ColossalVikings.ae_BG_SymBONUS_2T_Sm_Trig_AECompData);
			InitializeArrayOfReelBasedAEComps(pSprites_FSWildPay, 		assetMap_ColossalVikings.ae_FG_SymWILD_Pay_AECompData, 		assetMap_ColossalVikings.ae_FG_SymWILD_Sm_Pay_AECompData);
			InitializeArrayOfReelBasedAEComps(pSprites_FSBonusLand, 	assetMap_ColossalVikings.ae_FG_SymBONUS_Land_AECompData, 	assetMap_ColossalVikings.ae_FG_SymBONUS_2T_Sm_Land_AECompData);
			InitializeArrayOfReelBasedAEComps(pSprites_FSBonusPayAnim, 	assetMap_ColossalVikings.ae_FG_SymBONUS_Trig_AECompData, 	assetMap_ColossalVikings.ae_FG_SymBONUS_2T_Sm_Trig_AECompData);

			
			// Pay particles are inserted as layers of the pay compositions so they move and play
			// with them. PlayTallPayAnimation starts the replacement sprites in layers below its
			// layer count: 8 for A and 7 for B. That count covers layers 2, 6 and 7 here.
			for(i = 0; i < pSprites_APay.Length; i++)
			{
				if(i > 4)
				{
					// Only the colossal A compositions get an extra snow particle, in layer 2. It
					// is cloned, so each reel has its own instance.
					pSprites_APay[i].GetAEComp().ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_BG_SymA_8T_Pay_Snow.Clone(), pPoint_WorldMid, 1f, true, true), false);
				}
				pSprites_APay[i].GetAEComp().ReplaceLayerWithPhantomSprite(i < 5 ? 6 : 7, pSprites_APayPart[i], false);
			}
			
			for(i = 0; i < pSprites_BPay.Length; i++)
			{
				// B particles go into layer 6 on full reels and layer 5 on colossal reels, both
				// below PlayTallPayAnimation's layer count of 7 for B.
				pSprites_BPay[i].GetAEComp().ReplaceLayerWithPhantomSprite(i < 5 ? 6 : 5, pSprites_BPayPart[i], false);
			}
			
			
			pSprite_FreeSpinsTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_Intro_8FS2X_ENTER_AECompData, pPoint_WorldMid, 0);
			pSprite_FreeSpinsTransInEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_Intro_8FS2X_EXIT_AECompData, pPoint_WorldMid, 0);
			pSprite_FreeSpinsTransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_Outro_ENTER_AECompData, pPoint_WorldMid, 0);
			pSprite_FreeSpinsTransOutEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_Outro_EXIT_AECompData, pPoint_WorldMid, 0);
			pSprite_FreeSpinsTransInPart = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_FG_Intro_ENTER_SnowGust, pPoint_WorldMid, 1f, true, true);
			pSprite_FreeSpinsTransOutPart = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_FG_Outro_ENTER_FireBlast, pPoint_WorldMid, 1f, true, true);

			pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_Retrig_8FS2X_AECompData, pPoint_WorldMid, 0);


			// The font is as wide as layer 6 of the outro composition, which it replaces. The same
			// font sprite goes into both the outro enter and exit compositions, so the one SetText
			// in InitFreeSpinsOutro shows in both.
			pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_ColossalVikings.pFont_TallyFont, pPoint_WorldMid, 1f, string.Empty, pSprite_FreeSpinsTransOut.GetAEComp().GetLayer(6).GetDrawWidth());
			pSprite_FreeSpinsTransOut.GetAEComp().ReplaceLayerWithPhantomSprite(6, pSprite_TallyFont, false);
			pSprite_FreeSpinsTransOutEnd.GetAEComp().ReplaceLayerWithPhantomSprite(6, pSprite_TallyFont, false);
			
			// The base and free reel plates are separate sprites built from the same composition.
			// Which one is updated and drawn depends on IsDoingFreeSpins.
			pSprite_BaseReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_BkgCuts_AECompData, pPoint_WorldMid, 1f);
			pSprite_FreeReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_BkgCuts_AECompData, pPoint_WorldMid, 1f);
			pSprite_BaseReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_ReelFrame_AECompData, pPoint_WorldMid, 1f);
		}

		/// <summary>
		/// For each full reel, builds 13 wild-transfer sprites per mode and the nudge effects. Each
		/// transfer sprite gets its composition clone and a fireball particle in layer 3.
		/// </summary>
		private void HandleTransferSprites()
		{
			int iReel = 0;
			int iLayer = 0;
			HydraReelSet pSet = GetMainReelSet();

			for (iReel = 0; iReel < 5; iReel++)
			{
				pSprites_TransferBG[iReel] = new PhantomSprite[13];
				pSprites_TransferFS[iReel] = new PhantomSprite[13];
				
				
				pSprites_NudgeDown[iReel] = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pParts_NudgeDown[iReel], pPoint_WorldMid, 1f, true, true);
				pSprites_NudgeUp[iReel] = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pParts_NudgeUp[iReel], pPoint_WorldMid, 1f, true, true);
				
				pSprites_NudgeDownAE[iReel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_NudgeDown[iReel], pPoint_WorldMid, 0f);
				pSprites_NudgeUpAE[iReel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_NudgeUp[iReel], pPoint_WorldMid, 0f);
				
				for (iLayer = 0; iLayer < pSprites_TransferBG[iReel].Length; iLayer++)
				{
					PhantomSprite pPart = PhantomSpriteFactory.CreateParticleSprite(assetMap_ColossalVikings.pPart_F1_SymWILD_Transfer_FireBall.Clone(), pPoint_WorldMid, 1f, false, true);
					// The integer division runs before the float cast, so layers 0–3 start on row
					// 1, 4–6 on row 2, 7–9 on row 3 and 10–12 on row 4. Each full-reel row thus
					// feeds three of the twelve colossal rows. For example, layer 8 gives (8−1)/3
					// = 2, which is row 3.
					pSprites_TransferBG[iReel][iLayer] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_BG_AllWildTransfers[iLayer].Clone(), pSet.GetSymbolMidPosition(iReel, 1 + Mathf.FloorToInt((float)((iLayer - 1) / 3))), 0f);
					pSprites_TransferFS[iReel][iLayer] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_AllWildTransfers[iLayer].Clone(), pSet.GetSymbolMidPosition(iReel, 1 + Mathf.FloorToInt((float)((iLayer - 1) / 3))), 0f);

					pSprites_TransferBG[iReel][iLayer].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
					pSprites_TransferFS[iReel][iLayer].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
					
					// The same particle instance is placed in layer 3 of both the base-game and
					// free-spins sprite for this slot. Starting or stopping it through either one
					// affects both.
					pSprites_TransferBG[iReel][iLayer].GetAEComp().ReplaceLayerWithPhantomSprite(3, pPart, false);
					pSprites_TransferFS[iReel][iLayer].GetAEComp().ReplaceLayerWithPhantomSprite(3, pPart, false);
				}
			}
		}
		
		/// <summary>
		/// Fills all ten slots. Slots 0–4 clone the normal system and 5–9 clone the colossal one,
		/// so each reel animates independently.
		/// </summary>
		private void InitializeArrayOfReelBasedParticles(PhantomSprite[] pSprites_ToUse, PhantomParticleSystem pPart_ToUse, PhantomParticleSystem pPart_ToUseColossal)
		{
			for (int i = 0; i < 10; i++)
			{
				pSprites_ToUse[i] = PhantomSpriteFactory.CreateParticleSprite(i < 5 ? pPart_ToUse.Clone() : pPart_ToUseColossal.Clone(), pPoint_WorldMid, 1f, true, true);
			}
		}
		
		/// <summary>
		/// Same split as for particles: reels 0–4 clone ae_ToUse and reels 5–9 clone
		/// ae_ToUseColossal. All start with the last factory argument at 0.
		/// </summary>
		private void InitializeArrayOfReelBasedAEComps(PhantomSprite[] pSprites_ToUse, AnimatingAEComposition ae_ToUse, AnimatingAEComposition ae_ToUseColossal)
		{
			for(int i = 0; i < 10; i++)
			{
				pSprites_ToUse[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(i < 5 ? ae_ToUse.Clone() : ae_ToUseColossal.Clone(), pPoint_WorldMid, 0f);
			}
		}
		
		//!  Initializes all symbol lists and anything else reliant on the reelsets
		protected override void InitSymbolLists()
		{
			// Relies on mathModel and pPaylineConfigData already being set. It builds separate
			// symbol objects for the base and free sets from their own tile maps, then adds set 0
			// and set 1 to pListReelSets in that order.
			base.InitSymbolLists();

			HydraSymbol[] main_Symbols = new HydraSymbol[58];
			HydraSymbol[] free_Symbols = new HydraSymbol[58];

			SetUpSymbolArray(main_Symbols, assetMap_ColossalVikings.pAnimTilemaps_Main);
			SetUpSymbolArray(free_Symbols, assetMap_ColossalVikings.pAnimTilemaps_Free);

			// The insertion order matters: GetMainReelSet and GetFreeReelSet read pListReelSets
			// positions 0 and 1.
			InitColossalReelSet( 0, 	m_iBetPerLine, main_Symbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),((ColossalVikingsMathModel)mathModel).GetReelProbsForSet(0));
			InitColossalReelSet( 1,	m_iBetPerLine, free_Symbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),((ColossalVikingsMathModel)mathModel).GetReelProbsForSet(1));

			// Spans from reel 0's clip rect (11) to the right edge of reel 4's rect (7) and uses
			// rect 11's height. For example, x=100 for rect 11 and x=900, w=150 for rect 7 give a
			// width of 950.
			pRect_MainClip 		= new PhantomRect(assetMap_ColossalVikings.coords_ColossalVikings.GetRect(11).x,
							  							assetMap_ColossalVikings.coords_ColossalVikings.GetRect(11).y,
													  (assetMap_ColossalVikings.coords_ColossalVikings.GetRect( 7).x
														+ assetMap_ColossalVikings.coords_ColossalVikings.GetRect( 7).w
														- assetMap_ColossalVikings.coords_ColossalVikings.GetRect(11).x),
														  assetMap_ColossalVikings.coords_ColossalVikings.GetRect(11).h);
			
			// Same construction for the colossal reels, from reel 5's rect (5) to the right edge
			// of reel 9's rect (1).
			pRect_ColossalClip 	= new PhantomRect(assetMap_ColossalVikings.coords_ColossalVikings.GetRect(5).x,
							  							assetMap_ColossalVikings.coords_ColossalVikings.GetRect(5).y,
													  (assetMap_ColossalVikings.coords_ColossalVikings.GetRect(1).x
														+ assetMap_ColossalVikings.coords_ColossalVikings.GetRect(1).w
														- assetMap_ColossalVikings.coords_ColossalVikings.GetRect(5).x),
														  assetMap_ColossalVikings.coords_ColossalVikings.GetRect(5).h);
													  
		}
		
		/// <summary>
		/// Creates 58 symbols. Indices below 23 use full size and 23 and above use small size. The
		/// method then sets wild, bonus, tall-group and winning-sound settings by index. It
		/// overwrites the four size fields each time it runs, with the same values for both sets.
		/// </summary>
		private void SetUpSymbolArray(HydraSymbol[] pSymbolsToSet, AnimatingTileMap[] animTileMap_ToUse)
		{
			int i;
			HydraSymbol ham;
			
			fSymWidth = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(12).w;
			fSymHeight = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(12).h;
			fSmallSymWidth = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(6).w;
			fSmallSymHeight = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(6).h;
			
			for (i = 0; i < 58; i++)
			{
				ham = new HydraSymbol(i, animTileMap_ToUse[i], i < 23 ? fSymWidth : fSmallSymWidth, i < 23 ? fSymHeight : fSmallSymHeight);
				ham.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				// Every symbol takes the pays of symbol 0 as its wild-only pay, so a line made
				// only of wilds pays at symbol 0's rate.
				ham.SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
				
				pSymbolsToSet[i] = ham;
			}
			
			// Symbol 0 is the full-size wild and 23 the small wild. UpdateWildTransfer and
			// SetAllWildBonusSymbolsToBeWild write 23 onto colossal reels.
			pSymbolsToSet[0].SetWildBehavior(true, true);
			pSymbolsToSet[23].SetWildBehavior(true, true);
			
			// 17 and 18 are the full-size bonus pair and 48 and 49 the small pair. Landing,
			// counting and positioning code checks these four indices everywhere.
			ConfigureBonusSymbol(pSymbolsToSet[18]);
			ConfigureBonusSymbol(pSymbolsToSet[17]);
			ConfigureBonusSymbol(pSymbolsToSet[49]);
			ConfigureBonusSymbol(pSymbolsToSet[48]);
			
			// Grouped symbols form tall symbols. The bonus symbols are two pieces each, A and B on
			// full reels are four pieces (1–4, 5–8), and on colossal reels they are eight pieces
			// (24–31, 32–39).
			ConfigureTallSymbols(new[]{ pSymbolsToSet[18], pSymbolsToSet[17]});
			ConfigureTallSymbols(new[]{ pSymbolsToSet[49], pSymbolsToSet[48]});
			ConfigureTallSymbols(new[]{ pSymbolsToSet[1],  pSymbolsToSet[2],  pSymbolsToSet[3],  pSymbolsToSet[4]});
			ConfigureTallSymbols(new[]{ pSymbolsToSet[5],  pSymbolsToSet[6],  pSymbolsToSet[7],  pSymbolsToSet[8]});

			ConfigureTallSymbols(new[]
			{
				pSymbolsToSet[24], pSymbolsToSet[25],
				pSymbolsToSet[26], pSymbolsToSet[27],
				pSymbolsToSet[28], pSymbolsToSet[29],
				pSymbolsToSet[30], pSymbolsToSet[31]
			});

			ConfigureTallSymbols(new[]
			{
				pSymbolsToSet[32], pSymbolsToSet[33],
				pSymbolsToSet[34], pSymbolsToSet[35],
				pSymbolsToSet[36], pSymbolsToSet[37],
				pSymbolsToSet[38], pSymbolsToSet[39]
			});

			// The A set here matches SymbolIsASymbol and the B set below matches SymbolIsBSymbol.
			// Changing one group means changing both.
			ConfigureASymbols(new[]
			{
				pSymbolsToSet[24], pSymbolsToSet[25],
				pSymbolsToSet[26], pSymbolsToSet[27],
				pSymbolsToSet[28], pSymbolsToSet[29],
				pSymbolsToSet[30], pSymbolsToSet[31],
				pSymbolsToSet[1],  pSymbolsToSet[2],
				pSymbolsToSet[3],  pSymbolsToSet[4]
			});

			ConfigureBSymbols(new[]
			{
				pSymbolsToSet[32], pSymbolsToSet[33],
				pSymbolsToSet[34], pSymbolsToSet[35],
				pSymbolsToSet[36], pSymbolsToSet[37],
				pSymbolsToSet[38], pSymbolsToSet[39],
				pSymbolsToSet[5],  pSymbolsToSet[6],
				pSymbolsToSet[7],  pSymbolsToSet[8]
			});
		}

		private void ConfigureASymbols(HydraSymbol[] pSymbol)
		{
			for(int i = 0; i < pSymbol.Length; i++)
			{
				pSymbol[i].SetWinningSound(assetMap_ColossalVikings.pSample_VKSymbolViking);
			}
		}
		
		private void ConfigureBSymbols(HydraSymbol[] pSymbol)
		{
			for(int i = 0; i < pSymbol.Length; i++)
			{
				pSymbol[i].SetWinningSound(assetMap_ColossalVikings.pSample_VKSymbolBear);
			}
		}
		
		/// <summary>
		/// Bonus symbols pay the math model's scatter payout, count as scatters and are made
		/// non-wild. UpdateWildTransfer can later switch a landed bonus symbol to wild behaviour.
		/// </summary>
		private void ConfigureBonusSymbol(HydraSymbol pSymbol)
		{
			pSymbol.SetSymbolPay( ((ColossalVikingsMathModel)mathModel).GetScatterPayout());
			pSymbol.SetIsScatterSymbol(true);
			pSymbol.SetScatterCountingBehavior(true);
			pSymbol.SetIsBonusSymbol(true);
			pSymbol.SetWildBehavior(false, false);
			pSymbol.SetRenderBehavior(true, true);
		}

		/// <summary>
		/// Every symbol in the group records every piece index, itself included, so a four-piece
		/// group makes 16 AddTallSymbolPiece calls. Each piece is marked not adjustable.
		/// </summary>
		private void ConfigureTallSymbols(HydraSymbol[] pSymbols)
		{
			int i = 0;
			int iPiece = 0;
			for(i = 0; i < pSymbols.Length; i++)
			{
				for(iPiece = 0; iPiece < pSymbols.Length; iPiece++)
				{
					pSymbols[i].AddTallSymbolPiece(pSymbols[iPiece].GetIndex());
				}
				
				pSymbols[i].SetIsAdjustable(false);
			}
		}
		
		/// <summary>
		/// Builds one ten-reel colossal set. It wires landing, multiplier, colossal multiplier and
		/// line-resort delegates to this class, adds reels 0–4 with 4 rows and 5–9 with 12 rows,
		/// and appends the set to pListReelSets.
		/// </summary>
		protected void InitColossalReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			int i;
			int visibleReels = 10;
			int numOfVisibleRows = 4;
			int numOfFullRows = 12;
			
			HydraReelSet pSet = new HydraColossalReelSet(true);
			pSet.SetNumberOfReels(visibleReels);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			((HydraColossalReelSet)pSet).AttachGetColossalReelMultiplierForPayoutDelegate(GetColossalReelMultiplier);	
			pSet.SetReelSetID(reelSetID);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.AttachResortWinningLinesDelegate(ResortWinningLines);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			
			for(i = 0; i < visibleReels; i++)
			{
				HydraSlotReel pReel;
				
				// Colossal reels show 12 small rows. Their bounce is halved and their spin speed
				// doubled compared with the full reels.
				if(i >= 5)
				{
					pReel = new HydraSlotReel(i, symbols, reelProbs[i], numOfFullRows, GetClipRectForReelOnSet(reelSetID, i), true);
					
					pReel.SetBounceHeight(pReel.fBounceHeight[0] / 2, pReel.fBounceHeight[1] / 2, pReel.fBounceHeight[2] / 2);
					pReel.SetStandardReelSpinSpeed(pReel.fStandardReelSpinSpeed * 2);
					pReel.fSlotSymbolHeight = symbols[24].GetSymbolHeight(); // This is used in assigning IIDs, which need to be their actual height
				}
				else
				{
					pReel = new HydraSlotReel(i, symbols, reelProbs[i], numOfVisibleRows, GetClipRectForReelOnSet(reelSetID, i), true);
				}
				
				pReel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop);
				pSet.Add(pReel);
			}
			
			HydraPaylineRendererHD pLinerenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			pLinerenderer.SetPaylineThickness(6f);
			pSet.AttachPaylineRenderer(pLinerenderer);

			// Only the base set starts active and only it broadcasts line info. Both sets start
			// hidden until MakeAllSetsVisible or CalibrateSetSwitches shows one.
			pSet.SetIsActive(reelSetID != 1);
			pSet.SetIsVisible(false);
			pSet.SetDoBroadcastLineInfo(reelSetID == 0);

			// Init runs before the cast-specific scatter image is set. Symbol 18 of this set's own
			// array is used.
			pSet.Init();
			((HydraColossalReelSet)pSet).SetScatterSymbolImage(symbols[18]);
			
			pListReelSets.Add(pSet);

		}
		#endregion
		
		/// <summary>
		/// Blocks input and plays the intro movie with its sound, then uses a 4850 ms dummy action
		/// as the movie's minimum length. UpdateIntroAnimations ends it when those actions finish
		/// or on a click.
		/// </summary>
		protected override void StartGameIntro()
		{
			base.StartGameIntro();
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			bDoingIntroMovie = true;
			
			MakeAllSetsVisible();
			
			assetMap_ColossalVikings.pSample_VKIntro.Stop();

			pSprite_aeCompIntroMovie.QueuePlaySound(fCurrentTime, assetMap_ColossalVikings.pSample_VKIntro);
			pSprite_aeCompIntroMovie.QueueStartAnimation(fCurrentTime);
			pSprite_aeCompIntroMovie.QueueDummyAction(fCurrentTime, 4850.0f);
			
			// The wind sound and snow gust start 4000 ms into the intro and the gust stops at 7000
			// ms. KillGameIntro cuts both short.
			pSprite_FreeSpinsTransInPart.QueuePlaySound(fCurrentTime + 4.0f * 1000.0f, assetMap_ColossalVikings.pSample_VKTransitionWind, false);
			pSprite_FreeSpinsTransInPart.QueueStartAnimation(fCurrentTime + 4.0f * 1000.0f);
			pSprite_FreeSpinsTransInPart.QueueStopAnimation(fCurrentTime + 7.0f * 1000.0f);
			
			fInitialAmbientFadeInTime = 0;//will not fade the ambience in when the game starts
		}
		
		/// <summary>
		/// Re-enables input and releases the intro sprite. Setting the field to null stops
		/// UpdateIntroAnimations and RenderGameOverlay from updating or drawing it. The intro
		/// sample fades out over 250 ms.
		/// </summary>
		protected void KillGameIntro()
		{
			bDoingIntroMovie = false;

			pSprite_aeCompIntroMovie.ClearActionsQueue();
			pSprite_aeCompIntroMovie.SetFadeLevel(0);
			SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
			
			pSprite_aeCompIntroMovie.nullPointers();
			pSprite_aeCompIntroMovie = null;

			pSprite_FreeSpinsTransInPart.ClearActionsQueue();
			pSprite_FreeSpinsTransInPart.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			
			pSprite_SoundFadeInAmbientController.ClearActionsQueue();
			assetMap_ColossalVikings.pSample_VKIntro.SetFadeOut(250f);

			// With instant spins, the static bHasInstaStarted flag is cleared once the intro ends.
			if (bInstaSpinsEnabled)
			{
				PhantomGame.bHasInstaStarted = false;
			}
		}
		
		/// <summary>
		/// With a positive fade time, the ambient loop starts at volume 0 and fades to 100.
		/// Otherwise it starts at 100. The storyboard loop always starts at volume 0.
		/// </summary>
		protected override void StartAmbientAndStoryboardMusic(float fFadeInTime)
		{
			if (m_pSampleAmbientStoryBoardMusic != null)
			{
				if (fFadeInTime > 0f)
				{
					m_pSampleAmbientStoryBoardMusic.Loop(0f);
					m_pSampleAmbientStoryBoardMusic.SetFadeIn(fFadeInTime, 100f, 2);
				}
				else
				{
					m_pSampleAmbientStoryBoardMusic.Loop(100f);
				}
			}

			if (m_pSampleStoryBoardMusic != null)
			{
				m_pSampleStoryBoardMusic.Loop(0f);
			}
		}
		
		/// <summary>
		/// Runs every overlay update. The kill check only happens while bDoingIntroMovie is set,
		/// which keeps it from dereferencing the sprite after KillGameIntro has nulled it.
		/// </summary>
		private void UpdateIntroAnimations()
		{
			if (bDoingIntroMovie)
			{
				if (pSprite_aeCompIntroMovie.ActionsComplete() || PhantomUtil.IsMouseButtonDown())
				{
					KillGameIntro();
				}
			}
			
			if(pSprite_aeCompIntroMovie != null)
			{
				pSprite_aeCompIntroMovie.Update();
			}
		}
		
		/// <summary>
		/// Only the base set is shown here. The free set waits for CalibrateSetSwitches(true).
		/// </summary>
		private void MakeAllSetsVisible()
		{
			GetReelSet(0).SetIsVisible(true);
			pSprite_BaseReelFrame.SetFadeLevel(1f);
		}
		
		/// <summary>
		/// Width of reel 0 of the base set, read from coordinate rect 11.
		/// </summary>
		private float GetWidthOfReel()
		{
			return GetClipRectForReelOnSet(0, 0).w;
		}
		
		/// <summary>
		/// Reels map to coordinate rects in descending order: reels 0–4 use rects 11–7 and reels
		/// 5–9 use rects 5–1, the same for both sets. Any other set or reel gets a unit rect at the
		/// origin.
		/// </summary>
		private PhantomRect GetClipRectForReelOnSet(int iSet, int iReel)
		{
			PhantomRect clipRect = new PhantomRect(0f, 0f, 1f, 1f);
			
			switch(iSet)
			{
			
				case 1:
				case 0:
					switch(iReel)
					{
						case 0:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(11);
							break;
						
						case 1:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(10);
							break;
						
						case 2:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(9);
							break;
						
						case 3:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(8);
							break;
						
						case 4:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(7);
							break;
						
						case 5:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(5);
							break;
						
						case 6:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(4);
							break;
						
						case 7:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(3);
							break;
						
						case 8:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(2);
							break;
						
						case 9:
							clipRect = assetMap_ColossalVikings.coords_ColossalVikings.GetRect(1);
							break;
					}
					break;
			}
			
			return clipRect;
		}
		
		/// <summary>
		/// Every payline gets a multiplier of 1 from this delegate.
		/// </summary>
		public int GetColossalReelMultiplier(int iPaylineID)
		{
			int mult = 1;
			return mult;
		}
		
		/// <summary>
		/// Shows the free set, re-randomises its reels and clears its old winning lines before free
		/// spins begin.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			CalibrateSetSwitches(true);
			GetFreeReelSet().RandomizeReels();
			GetFreeReelSet().ClearWinningLines();
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			CalibrateSetSwitches(false);
		}
		
		/// <summary>
		/// Set 1 is the only free-spins set. The set matching the mode becomes visible, active and
		/// broadcasting, and the other is switched off on all three.
		/// </summary>
		public void CalibrateSetSwitches(bool bFree)
		{
			int i = 0;

			for(i = 0; i < 2; i++)
			{
				if(SetIsAFreeSpinsSet(i) == bFree)
				{
					GetReelSet(i).SetIsVisible(true);
					GetReelSet(i).SetIsActive(true);
					GetReelSet(i).SetDoBroadcastLineInfo(true);
				}
				else
				{
					GetReelSet(i).SetIsVisible(false);
					GetReelSet(i).SetIsActive(false);
					GetReelSet(i).SetDoBroadcastLineInfo(false);
				}
			}
		}
		
		private bool SetIsAFreeSpinsSet(int iSet)
		{ 
			return (iSet == 1);
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 750.0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}
		
		/// <summary>
		/// Runs before each spin. It refreshes the cheat stops, clears pay animations and resets
		/// each reel's bonus flag. It also fades out the landing sprites of the current mode over
		/// 50 ms.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			int i = 0;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
			ResetAllPayAnimations();

			for(i = 0; i < 10; i++)
			{
				bReelTriggeredBonus[i] = false;
				
				if (!IsDoingFreeSpins)
				{
					pSprites_BonusLand[i].ClearActionsQueue();
					pSprites_BonusLand[i].QueueFadeFromCurrent(fCurrentTime, 0, 50f);
				}
				else
				{
					pSprites_FSBonusLand[i].ClearActionsQueue();
					pSprites_FSBonusLand[i].QueueFadeFromCurrent(fCurrentTime, 0, 50f);
				}
			}
		}
		
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();

			ResetAllPayAnimations();
		}

		/// <summary>
		/// Reels stop one after another: each landing stops the next reel at once, unless
		/// anticipation delays it. A bonus symbol on the reel may set its bonus flag and play the
		/// landing effect, and a full wild stack in the base game plays the wild landing.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			
			HydraReelSet pSet = GetReelSet(reelSetID);
			StopAllAnticipations();

			if(reelID < 9)
			{
				GetReelSet(reelSetID).StopReel(reelID + 1, 0);
				
				if(m_nBonusTriggerSoundsPlayed >= 2)
				{
					// With two or more bonus landings counted, anticipation runs after reels 1, 3,
					// 4, 6 and 8. That covers reels 2, 4, 5, 7 and 9.
					if((reelID % 2 != 0 && reelID < 4) || (reelID % 2 == 0 && reelID >= 4))
					{
						DoReelAnticipation(reelID + 1);
					}
				}
			}

			if(	pSet.GetNumberOfSymbolsOnReel(reelID, 18) > 0
				|| pSet.GetNumberOfSymbolsOnReel(reelID, 17) > 0
				|| pSet.GetNumberOfSymbolsOnReel(reelID, 49) > 0
				|| pSet.GetNumberOfSymbolsOnReel(reelID, 48) > 0)
			{
				// The division is integer, so the required count is 0 for reels 0–6, 1 for reels 7
				// and 8 and 2 for reel 9. For example, reel 9 is counted only if two bonus
				// landings came before it.
				if(m_nBonusTriggerSoundsPlayed >= (int)Mathf.FloorToInt((reelID-5)/2))
				{
					bReelTriggeredBonus[reelID] = true;
					HandleBonusLanded(reelID, pSet);
				}
			}
			
			// A four-wild stack only triggers the landing effect in the base game.
			if(!IsDoingFreeSpins && pSet.GetNumberOfSymbolsOnReel(reelID, 0) == 4)
			{
				HandleWildStackLanded(reelID, pSet);
			}
		}

		/// <summary>
		/// Every third spin it fades the current info text out and the next in over 500 ms.
		/// Example: spins 1 and 2 change nothing, and on spin 3 the counter resets and text 0 gives
		/// way to text 1.
		/// </summary>
		public override void SpinActiveReels()
		{
			base.SpinActiveReels();
			int i = 0;
			int j = 0;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			iCurSpin++;
			// Bonus symbols made wild by a transfer are turned into plain small wilds before the
			// new spin.
			SetAllWildBonusSymbolsToBeWild();
			
			if(iCurSpin >= iSpinsPerSwitch)
			{
				iCurSpin = 0;
				pSprites_Infotext[iCurInfoText].QueueFade(fCurrentTime, 1f, 0f, 500f);
				iCurInfoText++;
				if (iCurInfoText >= pSprites_Infotext.Length)
				{
					iCurInfoText = 0;
				}
				pSprites_Infotext[iCurInfoText].QueueFade(fCurrentTime, 0f, 1f, 500f);
			}

			// Fades out the twelve moving transfer sprites of the current mode over 50 ms.
			for(i = 0; i < 5; i++)
			{
				for(j = 1; j < 13; j++)
				{
					if(!IsDoingFreeSpins)
					{
						pSprites_TransferBG[i][j].QueueFadeFromCurrent(fCurrentTime, 0f, 50f);
					}
					else
					{
						pSprites_TransferFS[i][j].QueueFadeFromCurrent(fCurrentTime, 0f, 50f);
					}
				}
			}
		}
		
		/// <summary>
		/// Only colossal reels 5–9, rows 1–12, are checked. Any bonus symbol still flagged wild
		/// becomes symbol 23.
		/// </summary>
		private void SetAllWildBonusSymbolsToBeWild()
		{
			HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			int i = 0;
			int j = 0;

			for(i = 5; i < 10; i++)
			{
				for(j = 1; j <= 12; j++)
				{					
					if(pSet.GetReel(i).GetReelSymbol(j).IsBonusSymbol() && pSet.GetReel(i).GetReelSymbol(j).SymbolIsWild())
					{
						pSet.SetSymbolType(i, j, 23);
					}
				}
			}
		}
		
		private void DoReelAnticipation(int iReel)
		{
			// Anticipation is disabled during instant spins.
			if (bInstaSpinsEnabled || m_bDoingSkillStop || iReel > 9)
			{
				return;
			}

			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			// Full reels and colossal reels use different anticipation sprites, centred on the
			// clip rect of the reel being anticipated.
			HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			
			// PostSpinCleanup reads this flag to stop the anticipation after the spin.
			m_bDoingAnticipation = true;
			
			if(iReel < 5)
			{
				pSprite_FullReelAnticipation.SetFadeLevel(1f);
				pSprite_FullReelAnticipation.SetMidPosition(pSet.GetClipRectForReel(iReel).Center());
				pSprite_FullReelAnticipation.QueueStartAnimation(fCurrentTime);
			}
			else
			{
				pSprite_ColossalReelAnticipation.SetFadeLevel(1f);
				pSprite_ColossalReelAnticipation.SetMidPosition(pSet.GetClipRectForReel(iReel).Center());
				pSprite_ColossalReelAnticipation.QueueStartAnimation(fCurrentTime);
			}

			pSet.StopReel(iReel, 1500.0f); // Give this reel some time so the anticipation looks like it needs to get over that.

			PlayAnticipationSound();
		}
		
		/// <summary>
		/// Clears and stops both anticipation sprites, hides them and stops the anticipation sound.
		/// HandleReelLandedEvent calls it on every landing before it decides on new anticipation.
		/// </summary>
		protected void StopAllAnticipations()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			pSprite_FullReelAnticipation.ClearActionsQueue();
			pSprite_FullReelAnticipation.QueueStopAnimation(fCurrentTime);
			pSprite_FullReelAnticipation.SetFadeLevel(0f);
			
			pSprite_ColossalReelAnticipation.ClearActionsQueue();
			pSprite_ColossalReelAnticipation.QueueStopAnimation(fCurrentTime);
			pSprite_ColossalReelAnticipation.SetFadeLevel(0f);
			
			StopAllAnticipationSounds();
		}

		protected void StopAllAnticipationSounds()
		{
			assetMap_ColossalVikings.pSample_VKAnticipation.Stop();
		}

		protected void PlayAnticipationSound()
		{
			assetMap_ColossalVikings.pSample_VKAnticipation.Play();
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();

			if (m_bDoingAnticipation)
			{
				StopAllAnticipations();
				m_bDoingAnticipation = false;
			}
		}

		/// <summary>
		/// Plays the landing effect 350 ms after landing, centred on the bonus symbol. The sample
		/// is chosen by how many landings came before: the first uses entry 0, the second entry 1,
		/// and so on.
		/// </summary>
		private void HandleBonusLanded(int reelID, HydraReelSet pSet)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			PhantomSprite[] pPartToUse = IsDoingFreeSpins ? pSprites_FSBonusLand : pSprites_BonusLand;
			PhantomSample[] pSampleToUse = IsDoingFreeSpins ? assetMap_ColossalVikings.pSamples_FSBonusLandings : assetMap_ColossalVikings.pSamples_BonusLandings;

			pPartToUse[reelID].QueuePlaySound(fCurrentTime + 350.0f, pSampleToUse[m_nBonusTriggerSoundsPlayed]);
			pPartToUse[reelID].SetMidPosition(GetBonusMidPositionOnReel(reelID, pSet));
			pPartToUse[reelID].QueueFade(fCurrentTime + 350.0f, 0f, 1f, 0);
			pPartToUse[reelID].QueueStartAnimation(fCurrentTime + 350.0f);

			// The count goes up after it is used as the sample index. It feeds both the
			// anticipation threshold and the bonus-counting threshold in HandleReelLandedEvent.
			m_nBonusTriggerSoundsPlayed++;
		}
		
		/// <summary>
		/// Plays the wild landing particle and sound 350 ms after landing, centred on the reel's
		/// clip rect.
		/// </summary>
		private void HandleWildStackLanded(int reelID, HydraReelSet pSet)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			pSprites_WildLand[reelID].QueuePlaySound(fCurrentTime + 350.0f, assetMap_ColossalVikings.pSample_VKSymbolWild);
			pSprites_WildLand[reelID].SetMidPosition(pSet.GetClipRectForReel(reelID).Center());
			pSprites_WildLand[reelID].QueueStartAnimation(fCurrentTime + 350.0f);
		}
		
		/// <summary>
		/// Starts the given reel's landing sprite immediately.
		/// </summary>
		private void HandleSymbolLanded(PhantomSprite[] pSprites_Landed, int iReelID)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			pSprites_Landed[iReelID].QueueStartAnimation(fCurrentTime);
		}

		/// <summary>
		/// Finds the first bonus symbol on the reel in the order 18, 17, 49, 48. Its midpoint is
		/// shifted by half a symbol height: +y for 18 and 49, −y for 17 and 48, with the small
		/// height on colossal pieces. With fSymHeight 200, symbol 18 moves +100. Without a bonus
		/// symbol it returns world mid.
		/// </summary>
		private PhantomPoint GetBonusMidPositionOnReel(int reelID, HydraReelSet pSet)
		{
			if(pSet.GetSymbolRowOnReel(reelID, 18) > -1)
			{
				return pSet.GetSymbolMidPosition(reelID, pSet.GetSymbolRowOnReel(reelID, 18)).Add(new PhantomPoint(0, fSymHeight / 2));
			}
			
			if(pSet.GetSymbolRowOnReel(reelID, 17) > -1)
			{
				return pSet.GetSymbolMidPosition(reelID, pSet.GetSymbolRowOnReel(reelID, 17)).Add(new PhantomPoint(0, -fSymHeight / 2));
			}
			
			if(pSet.GetSymbolRowOnReel(reelID, 49) > -1)
			{
				return pSet.GetSymbolMidPosition(reelID, pSet.GetSymbolRowOnReel(reelID, 49)).Add(new PhantomPoint(0, fSmallSymHeight / 2));
			}
			
			if(pSet.GetSymbolRowOnReel(reelID, 48) > -1)
			{
				return pSet.GetSymbolMidPosition(reelID, pSet.GetSymbolRowOnReel(reelID, 48)).Add(new PhantomPoint(0, -fSmallSymHeight / 2));
			}
			
			return pPoint_WorldMid;
		}
		
		/// <summary>
		/// Shifts from a tall symbol's top or bottom piece by (pieces/2 − 0.5) symbol heights. With
		/// 4 pieces and height 200 that is +300 from the top piece or −300 from the bottom piece; 8
		/// pieces give 3.5 heights. Without either piece it returns world mid.
		/// </summary>
		private PhantomPoint GetMidPositionForSymbolCenter(int iReel, int iNumPieces, int iTopID, int iBotID, float fRealHeight, HydraReelSet pSet)
		{
			if( pSet.GetSymbolRowOnReel(iReel, iTopID) > -1)
			{
				return pSet.GetSymbolMidPosition(iReel, pSet.GetSymbolRowOnReel(iReel, iTopID)).Add(new PhantomPoint(0, (iNumPieces / 2.0f - 0.5f) * fRealHeight));
			}
			
			if( pSet.GetSymbolRowOnReel(iReel, iBotID) > -1)
			{
				return pSet.GetSymbolMidPosition(iReel, pSet.GetSymbolRowOnReel(iReel, iBotID)).Add(new PhantomPoint(0, (-iNumPieces / 2.0f + 0.5f) * fRealHeight));
			}
			
			return pPoint_WorldMid;
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		/// <summary>
		/// Replays the bonus trigger animation of the current mode on every reel whose bonus flag
		/// is set, positioned on that reel's bonus symbol.
		/// </summary>
		private void AnimateBonusSymbolPays()
		{
			int i = 0;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			PhantomSprite[] pToPlay = IsDoingFreeSpins ? pSprites_FSBonusPayAnim : pSprites_BonusPayAnim;
			
			for(i = 0; i < 10; i++)
			{
				if(bReelTriggeredBonus[i])
				{
					pToPlay[i].SetFadeLevel(1f);
					pToPlay[i].SetMidPosition(GetBonusMidPositionOnReel(i, pSet));
					pToPlay[i].QueueStartAnimation(fCurrentTime);
				}
			}
		}
		
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();
			
			ResetAllPayAnimations();
		}
		
		/// <summary>
		/// Restarts a single-symbol pay animation from tile 0 at the given row's midpoint.
		/// </summary>
		private void PlayPayAnimation(PhantomSprite[] pSprites_ToPlay, int iReel, int iRow, HydraReelSet pSet)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			pSprites_ToPlay[iReel].SetCurrentTile(0);
			pSprites_ToPlay[iReel].SetFadeLevel(1f);
			pSprites_ToPlay[iReel].SetMidPosition(pSet.GetSymbolMidPosition(iReel, iRow));
			pSprites_ToPlay[iReel].QueueStartAnimation(fCurrentTime);
		}
		
		/// <summary>
		/// Does nothing while the reel's sprite still has queued actions, so a tall symbol that
		/// appears on several winning lines is not restarted mid-play. Otherwise it centres the
		/// sprite on the whole tall symbol and starts it at once.
		/// </summary>
		private void PlayTallPayAnimation(PhantomSprite[] pSprites_ToPlay, int iReel, int iTopID, int iBotID, HydraReelSet pSet, int iLayerNum)
		{
			if(pSprites_ToPlay[iReel].ActionsComplete())
			{
				int i = 0;
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

				pSprites_ToPlay[iReel].SetCurrentTile(0);
				pSprites_ToPlay[iReel].SetFadeLevel(1f);
				pSprites_ToPlay[iReel].SetMidPosition(GetMidPositionForSymbolCenter(iReel, iReel < 5 ? 4 : 8, iTopID, iBotID, iReel < 5 ? fSymHeight : fSmallSymHeight, pSet));
				pSprites_ToPlay[iReel].StartAnimation();
				pSprites_ToPlay[iReel].Update();
				
				// Starts the particle sprites that InitPhantomSprites put into the composition's
				// layers below iLayerNum.
				for(i = 0; i < iLayerNum; i++)
				{
					if(pSprites_ToPlay[iReel].GetAEComp().GetLayer(i).GetReplacementSprite() != null)
					{
						pSprites_ToPlay[iReel].GetAEComp().GetLayer(i).GetReplacementSprite().QueueStartAnimation(fCurrentTime);
					}
				}
			}
		}

		/// <summary>
		/// Clears, stops or hides every pay, landing-wild and bonus-pay sprite on all ten reels,
		/// and kills their particles.
		/// </summary>
		private void ResetAllPayAnimations()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;

			for(i = 0; i < 10; i++)
			{
				pSprites_APay[i].ClearActionsQueue();
				pSprites_APay[i].StopAnimation();
				pSprites_APay[i].SetFadeLevel(0f);
				pSprites_APayPart[i].ClearActionsQueue();
				pSprites_APayPart[i].QueueKillParticles(fCurrentTime);
				
				pSprites_BPay[i].ClearActionsQueue();
				pSprites_BPay[i].SetFadeLevel(0f);
				pSprites_BPayPart[i].ClearActionsQueue();
				pSprites_BPayPart[i].QueueKillParticles(fCurrentTime);
				
				pSprites_WildPay[i].ClearActionsQueue();
				pSprites_WildPay[i].SetFadeLevel(0f);

				pSprites_FSWildPay[i].ClearActionsQueue();
				pSprites_FSWildPay[i].SetFadeLevel(0f);

				pSprites_WildLand[i].ClearActionsQueue();
				pSprites_WildLand[i].QueueKillParticles(fCurrentTime);
				
				pSprites_BonusPayAnim[i].ClearActionsQueue();
				pSprites_BonusPayAnim[i].SetFadeLevel(0f);
				
				pSprites_FSBonusPayAnim[i].ClearActionsQueue();
				pSprites_FSBonusPayAnim[i].SetFadeLevel(0f);
			}
		}
		
		/// <summary>
		/// Hides the pay effects that do not belong to the line now shown. A and B effects stay on
		/// reels in the line's half whose symbol at the line's row matches and that lie within the
		/// winning count. Wild, bonus and wild-landing effects are always cleared. Instant spins
		/// skip this entirely.
		/// </summary>
		private void ResetPayAnimationsNotInLine(int[] iSpots, int iOffset, HydraReelSet pSet, int iWinCount)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;

			for(i = 0; i < 10; i++)
			{
				if (bInstaSpinsEnabled)
				{
					continue;
				}

				pSprites_WildLand[i].ClearActionsQueue();
				pSprites_WildLand[i].QueueKillParticles(fCurrentTime);
				
				// The first two clauses decide first, so iSpots is only read with an index from 0
				// to 4. Example: a colossal line (offset 5) with a win count of 3 keeps A effects
				// only on reels 5–7.
				if((i < iOffset && iOffset == 5) || (i > 4 && iOffset == 0) || (!SymbolIsASymbol(pSet.GetSymbolImageIndex(i, iSpots[iOffset == 5 ? i - iOffset : i])) || i % 5 >= iWinCount))
				{
					pSprites_APay[i].ClearActionsQueue();
					pSprites_APay[i].StopAnimation();
					pSprites_APay[i].SetFadeLevel(0f);
					pSprites_APayPart[i].ClearActionsQueue();
					pSprites_APayPart[i].QueueKillParticles(fCurrentTime);
				}
				
				if((i < iOffset && iOffset == 5) || (i > 4 && iOffset == 0) || (!SymbolIsBSymbol(pSet.GetSymbolImageIndex(i, iSpots[iOffset == 5 ? i - iOffset : i])) || i % 5 >= iWinCount))
				{
					pSprites_BPay[i].ClearActionsQueue();
					pSprites_BPay[i].SetFadeLevel(0f);
					pSprites_BPayPart[i].ClearActionsQueue();
					pSprites_BPayPart[i].QueueKillParticles(fCurrentTime);
				}

				pSprites_WildPay[i].ClearActionsQueue();
				pSprites_WildPay[i].SetFadeLevel(0f);

				pSprites_FSWildPay[i].ClearActionsQueue();
				pSprites_FSWildPay[i].SetFadeLevel(0f);
				
				pSprites_BonusPayAnim[i].ClearActionsQueue();
				pSprites_BonusPayAnim[i].SetFadeLevel(0f);
				
				pSprites_FSBonusPayAnim[i].ClearActionsQueue();
				pSprites_FSBonusPayAnim[i].SetFadeLevel(0f);
			}
		}
		
		/// <summary>
		/// When free spins trigger (bonus 1), plays the bonus sound and the bonus pay animations,
		/// and fades the music out over 250 ms.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			int currentBonus = GetCurrentBonusID();
			if(currentBonus == 1)
			{
				AnimateBonusSymbolPays();
				assetMap_ColossalVikings.pSample_VKBonus.Play();
				StopAmbientAndStoryboardMusic(250f);
			}
		}

		/// <summary>
		/// Calls the init function for the current bonus ID, if one is set.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			if(myBonusInitFunctions[GetCurrentBonusID()] != null)
			{
				myBonusInitFunctions[GetCurrentBonusID()]();
			}
		}

		/// <summary>
		/// Keeps the dummy timer and game layers updating during a bonus. Then it calls the current
		/// bonus's update function, which decides when to call CheckPayoutStatus.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			pSprite_Dummy.Update();
			UpdateGameLayers();
			UpdateGameObjects();
			
			if(myBonusUpdateFunctions[GetCurrentBonusID()] != null)
			{
				myBonusUpdateFunctions[GetCurrentBonusID()]();
			}
		}
		
		/// <summary>
		/// Starts the wild transfer: every full reel holding four wilds sends twelve fireball
		/// sprites to the twelve rows of the colossal reel five places to the right.
		/// </summary>
		private void InitWildTransfer()
		{
			HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			PhantomSprite[][] pSprites_ToUse = IsDoingFreeSpins ? pSprites_TransferFS : pSprites_TransferBG;
			
			int i = 0;
			int j = 0;
			float fStartDelay = 0;
			float fOffset = 0;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			assetMap_ColossalVikings.pSample_VKTransfer.Play();

			// Reels are handled from 4 down to 0, so the rightmost reel starts first and each
			// later reel starts after a longer delay.
			for(i = 4; i > -1; i--)
			{
				if(pSet.GetNumberOfSymbolsOnReel(i, 0) == 4)
				{
					fOffset = 0;

					for(j = 1; j < 13; j++)
					{
						pSprites_ToUse[i][j].SetCurrentTile(0);
						pSprites_ToUse[i][j].QueueFade(fCurrentTime + fStartDelay, 0f, 1f, 0);
						// The twelve sprites of one reel start 67 ms apart. For example, sprite 12
						// starts 11 × 67 = 737 ms after that reel's first sprite.
						pSprites_ToUse[i][j].QueueStartAnimation(fCurrentTime + fStartDelay + fOffset);
						pSprites_ToUse[i][j].SetMidPosition(pSet.GetSymbolMidPosition(i, 1 + Mathf.FloorToInt((float)((j - 1) / 3))));
						// Each sprite arcs from its full-reel row to row j of colossal reel i+5.
						// The arc ends 50 ms before the composition ends.
						pSprites_ToUse[i][j].QueueSkewedParabola(fCurrentTime + fStartDelay + fOffset, pSprites_ToUse[i][j].GetMidPosition(), pSet.GetSymbolMidPosition(i + 5, j), -0.1f, pSprites_ToUse[i][j].GetAnimatingComposition().GetAnimationDuration() - 50f);
						pSprites_ToUse[i][j].GetAEComp().GetLayer(3).GetReplacementSprite().QueueStopAnimation(fCurrentTime + fOffset + fStartDelay + pSprites_ToUse[i][j].GetAnimatingComposition().GetAnimationDuration());
						fOffset += 67;
					}

					// Each further reel waits a random extra 150–250 ms.
					fStartDelay += UnityEngine.Random.Range(150f, 250f);
				}
			}

			if (!bInstaSpinsEnabled)
			{
				// The stage lasts one transfer animation plus the total start delay plus 600 ms.
				// With instant spins nothing is queued on the timer.
				pSprite_Dummy.QueueDummyAction(fCurrentTime + pSprites_ToUse[0][0].GetAnimatingComposition().GetAnimationDuration() + fStartDelay + 600f, 0);
			}
		}
		
		/// <summary>
		/// When the timer ends or on a click, turns the target colossal reels wild. Bonus symbols
		/// keep their index but take wild behaviour, and every other symbol becomes symbol 23. A
		/// click also stops the fireballs and their sound.
		/// </summary>
		private void UpdateWildTransfer()
		{
			if(pSprite_Dummy.ActionsComplete() || PhantomUtil.IsMouseButtonDown())
			{
				HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
				int i = 0;
				int j = 1;

				for(i = 0; i < 5; i++)
				{
					if(pSet.GetNumberOfSymbolsOnReel(i, 0) == 4)
					{
						for(j = 1; j <= 12; j++)
						{					
							// Keeping the bonus index lets the bonus symbol still count as a
							// scatter this spin. SetAllWildBonusSymbolsToBeWild turns it into 23
							// at the next spin.
							if(pSet.GetSymbolImageIndex(i + 5, j) == 18 || pSet.GetSymbolImageIndex(i + 5, j) == 17 || pSet.GetSymbolImageIndex(i + 5, j) == 49 || pSet.GetSymbolImageIndex(i + 5, j) == 48)
							{
								pSet.GetReel(i + 5).GetReelSymbol(j).SetWildBehavior(true, true);
							}
							else
							{
								pSet.SetSymbolType(i + 5, j, 23);
							}
						}
					}
				}
				
				if(PhantomUtil.IsMouseButtonDown())
				{
					PhantomSprite[][] pSprites_ToUpdate = IsDoingFreeSpins ? pSprites_TransferFS : pSprites_TransferBG;
					float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

					for(i = 4; i > -1; i--)
					{
						if(pSet.GetNumberOfSymbolsOnReel(i, 0) == 4)
						{
							for(j = 1; j < 13; j++)
							{
								pSprites_ToUpdate[i][j].SetCurrentTile(0);
								pSprites_ToUpdate[i][j].ClearActionsQueue();
								pSprites_ToUpdate[i][j].SetFadeLevel(0f);
								pSprites_ToUpdate[i][j].GetAEComp().GetLayer(3).GetReplacementSprite().QueueStopAnimation(fCurrentTime);
							}
						}
					}

					assetMap_ColossalVikings.pSample_VKTransfer.Stop();
				}
				
				// Ends the stage so the next queued bonus or payout can proceed.
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// A delay stage finishes at once. Its waiting comes from fTimeToShowTriggered on the
		/// queued BonusInformation.
		/// </summary>
		private void InitDelay()
		{
			CheckPayoutStatus();
		}

		/// <summary>
		/// Builds the intro compositions for the current bonus count, so the artwork is indexed by
		/// how many reels hold bonus symbols. It starts the enter animation and waits on the timer
		/// for its full length.
		/// </summary>
		private void InitFreeSpinsIntro()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			bIntroFinalWait = false;
			
			SetFreeSpinWinOffset();
			
			pSprite_FreeSpinsTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_Intros[GetBonusCount()], pPoint_WorldMid, 0);
			pSprite_FreeSpinsTransInEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_FG_IntroEnds[GetBonusCount()], pPoint_WorldMid, 0);
			
			assetMap_ColossalVikings.pSample_VKBonusIntro.Loop();
			pSprite_FreeSpinsTransIn.SetCurrentTile(0);
			pSprite_FreeSpinsTransIn.SetFadeLevel(1f);
			pSprite_FreeSpinsTransIn.QueueStartAnimation(fCurrentTime);
			pSprite_FreeSpinsTransInPart.QueueStartAnimation(fCurrentTime);
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_Dummy.QueueDummyAction(fCurrentTime, pSprite_FreeSpinsTransIn.GetAEComp().GetAnimationDuration());
			}
		}
		
		/// <summary>
		/// Runs in two phases. In the first, after the enter animation, a mouse-up or instant spins
		/// starts the exit animation and free-spin music and queues a 750 ms wait. In the second,
		/// when that wait ends, it calls CheckPayoutStatus.
		/// </summary>
		private void UpdateFreeSpinsIntro()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;
			
			if(!bIntroFinalWait)
			{
				if(pSprite_Dummy.ActionsComplete())
				{
					if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
					{
						ResetAllPayAnimations();
						
						assetMap_ColossalVikings.pSample_VKTransitionWind.Play();
						assetMap_OIPBase.pSample_ClickToStart.Play();
						
						pSprite_FreeSpinsTransIn.SetFadeLevel(0f);
						pSprite_FreeSpinsTransInPart.QueueStopAnimation(fCurrentTime);
						pSprite_FreeSpinsTransInEnd.SetCurrentTile(0);
						pSprite_FreeSpinsTransInEnd.SetFadeLevel(1f);
						pSprite_FreeSpinsTransInEnd.QueueStartAnimation(fCurrentTime);
						pSprite_FreeSpinsTransInEnd.QueueFade(fCurrentTime + pSprite_FreeSpinsTransInEnd.GetAEComp().GetAnimationDuration(), 1f, 0f, 0f);
	
						pSprite_FreeSpinsTransInPart.QueueKillParticles(fCurrentTime);
						pSprite_FreeSpinsTransInPart.QueueStartAnimation(fCurrentTime);
						pSprite_FreeSpinsTransInPart.QueueStopAnimation(fCurrentTime + pSprite_FreeSpinsTransInEnd.GetAEComp().GetAnimationDuration());

						// Only the base-game bonus trigger animations on reels 0–4 are stopped
						// here.
						for(i = 0; i < 5; i++)
						{
							pSprites_BonusPayAnim[i].QueueStopAnimation(fCurrentTime);
						}

						assetMap_ColossalVikings.pSample_VKBonusIntro.Stop();
						pSlotCelebrationManager.StartFreeSpinMusic();

						// The timer check for the final wait then happens in the else branch on
						// later frames.
						bIntroFinalWait = true;

						if (!bInstaSpinsEnabled)
						{
							pSprite_Dummy.QueueDummyAction(fCurrentTime, 750f);
						}
					}
				}
			}
			else
			{
				if (pSprite_Dummy.ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
		}
		
		/// <summary>
		/// The outro enter group is the composition and then its fire-blast particle.
		/// UpdateFreeSpinsOutro depends on the particle being last.
		/// </summary>
		private PhantomSprite[] GetAllSpritesForOutroEnter()
		{
			return new[]{pSprite_FreeSpinsTransOut, pSprite_FreeSpinsTransOutPart};
		}
		
		/// <summary>
		/// The exit group reuses the intro's snow-gust particle next to the outro exit composition.
		/// </summary>
		private PhantomSprite[] GetAllSpritesForOutroExit()
		{
			return new[]{pSprite_FreeSpinsTransOutEnd, pSprite_FreeSpinsTransInPart};
		}
		
		/// <summary>
		/// Stops payline cycling, starts the outro enter effects and swaps free-spin music for the
		/// outro loop. It writes the total free-spin win onto the shared tally font and waits for
		/// the enter composition to finish.
		/// </summary>
		private void InitFreeSpinsOutro()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;
			PhantomSprite[] pToInit = GetAllSpritesForOutroEnter();
		
			EndPaylineCycling();
			
			for(i = 0; i < pToInit.Length; i++)
			{
				pToInit[i].SetCurrentTile(0);
				pToInit[i].SetFadeLevel(1f);
				pToInit[i].QueueStartAnimation(fCurrentTime);
			}
			
			pSlotCelebrationManager.StopFreeSpinMusic(250);
			assetMap_ColossalVikings.pSample_VKBonusOutroAmbienceLoop.Loop();
			assetMap_ColossalVikings.pSample_VKBonusOutro.Play();
			
			// Free-spin winnings plus iFreeSpinWinOffset, formatted from pennies. The third
			// argument is set when m_iBetPerLine is 100 or more.
			pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1));

			if (!bInstaSpinsEnabled)
			{
				pSprite_Dummy.QueueDummyAction(fCurrentTime, pToInit[0].GetAEComp().GetAnimationDuration());
			}
		}
		
		/// <summary>
		/// After the enter animation, a mouse-up or instant spins swaps to the exit effects. It
		/// then re-flags the base set's bonus reels, clears pay animations, fades the ambience loop
		/// and ends the stage.
		/// </summary>
		private void UpdateFreeSpinsOutro()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;

			PhantomSprite[] pToEnd = GetAllSpritesForOutroEnter();
			PhantomSprite[] pToStart = GetAllSpritesForOutroExit();

			if(pSprite_Dummy.ActionsComplete())
			{
				if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					assetMap_OIPBase.pSample_ClickToStart.Play();
					assetMap_ColossalVikings.pSample_VKTransitionWind.Play();
				
					for(i = 0; i < pToEnd.Length; i++)
					{
						// Every enter sprite except the last (the particle) is hidden at once. All
						// of them are stopped and have their particles killed.
						if(i < pToEnd.Length - 1)
						{
							pToEnd[i].SetFadeLevel(0f);
						}
						pToEnd[i].QueueStopAnimation(fCurrentTime);
						pToEnd[i].QueueKillParticles(fCurrentTime);
					}
					
					for(i = 0; i < pToStart.Length; i++)
					{
						pToStart[i].SetCurrentTile(0);
						pToStart[i].SetFadeLevel(1f);
						pToStart[i].QueueStartAnimation(fCurrentTime);
						// Exit sprites stop after 2500 ms. Those with a composition also fade out
						// when their own animation ends; the particle has no composition and skips
						// that.
						pToStart[i].QueueStopAnimation(fCurrentTime + 2500);
						
						if(pToStart[i].GetAEComp() != null)
						{
							pToStart[i].QueueFade(fCurrentTime + pToStart[i].GetAEComp().GetAnimationDuration(), 1f, 0f, 0f);
						}
					}

					// The flags are rebuilt from the base set so that they match the base reels on
					// show after free spins.
					for (i = 0; i < 10; i++)
					{
						bReelTriggeredBonus[i] = false;

						if (GetMainReelSet().GetNumberOfSymbolsOnReel(i, 18) > 0 ||
						    GetMainReelSet().GetNumberOfSymbolsOnReel(i, 17) > 0 ||
						    GetMainReelSet().GetNumberOfSymbolsOnReel(i, 49) > 0 ||
						    GetMainReelSet().GetNumberOfSymbolsOnReel(i, 48) > 0)
						{
							bReelTriggeredBonus[i] = true;
						}
					}
					ResetAllPayAnimations();
					assetMap_ColossalVikings.pSample_VKBonusOutroAmbienceLoop.SetFadeOut(250);
					CheckPayoutStatus();
				}
			}
		}
		
		/// <summary>
		/// For each free-set full reel holding some wilds, plays a nudge-up effect if row 1 is not
		/// wild, otherwise a nudge-down effect if row 4 is not wild. Example: wilds on rows 3–4
		/// give a nudge up. The stage waits 500 ms.
		/// </summary>
		private void InitNudge()
		{
			int iReel = 0;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			assetMap_ColossalVikings.pSample_VKNudge.Play();

			for(iReel = 0; iReel < 5; iReel++)
			{
				if(GetFreeReelSet().GetNumberOfSymbolsOnReel(iReel, 0) > 0)
				{
					if(GetFreeReelSet().GetSymbolImageIndex(iReel, 1) != 0)
					{
						pSprites_NudgeUp[iReel].QueueStartAnimation(fCurrentTime);

						pSprites_NudgeUpAE[iReel].QueueStartAnimation(fCurrentTime);
						pSprites_NudgeUpAE[iReel].QueueFade(fCurrentTime, 0f, 1f, 0);
						pSprites_NudgeUpAE[iReel].QueueFade(fCurrentTime + pSprites_NudgeUpAE[iReel].GetAnimatingComposition().GetAnimationDuration(), 1f, 0f, 0);
					}
					else if(GetFreeReelSet().GetSymbolImageIndex(iReel, 4) != 0)
					{
						pSprites_NudgeDown[iReel].QueueStartAnimation(fCurrentTime);

						pSprites_NudgeDownAE[iReel].QueueStartAnimation(fCurrentTime);
						pSprites_NudgeDownAE[iReel].QueueFade(fCurrentTime, 0f, 1f, 0);
						pSprites_NudgeDownAE[iReel].QueueFade(fCurrentTime + pSprites_NudgeDownAE[iReel].GetAnimatingComposition().GetAnimationDuration(), 1f, 0f, 0);
					}
				}
			}

			if (!bInstaSpinsEnabled)
			{
				pSprite_Dummy.QueueDummyAction(fCurrentTime, 500f);
			}
		}
		
		/// <summary>
		/// After the wait, fills rows 1–4 of each free-set full reel that holds any wild with
		/// symbol 0. A queued wild transfer then sees full stacks.
		/// </summary>
		private void UpdateNudge()
		{
			if(pSprite_Dummy.ActionsComplete())
			{
				int i = 0;
				int j = 0;

				for(i = 0; i < 5; i++)
				{
					if(GetFreeReelSet().GetNumberOfSymbolsOnReel(i, 0) > 0)
					{
						for(j = 1; j <= 4; j++)
						{
							GetFreeReelSet().SetSymbolType(i, j, 0);
						}
					}
				}

				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Plays the retrigger composition for the current bonus count. It fades out over 500 ms
		/// starting 1000 ms after the animation ends, and the timer waits for the animation plus
		/// 1500 ms.
		/// </summary>
		private void InitRetrigger()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			assetMap_ColossalVikings.pSample_VKRetrigger.Play();
			
			pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ColossalVikings.ae_Retrigs[GetBonusCount()], pPoint_WorldMid, 0);
			pSprite_Retrigger.SetCurrentTile(0);
			pSprite_Retrigger.SetFadeLevel(1f);
			pSprite_Retrigger.QueueStartAnimation(fCurrentTime);
			pSprite_Retrigger.QueueFade(fCurrentTime + pSprite_Retrigger.GetAEComp().GetAnimationDuration() + 1000, 1f, 0f, 500);
			if (!bInstaSpinsEnabled)
			{
				pSprite_Dummy.QueueDummyAction(fCurrentTime, pSprite_Retrigger.GetAEComp().GetAnimationDuration() + 1500);
			}
		}
		
		/// <summary>
		/// Adds the math model's retrigger spins for this bonus count, then ends the stage.
		/// </summary>
		private void UpdateRetrigger()
		{
			if(pSprite_Dummy.ActionsComplete())
			{
				AdjustNumberOfFreeSpins(mathModel.GetNumberOfRetriggerFreeSpins(GetBonusCount()), true);
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Queues stages in this order: a nudge (free spins with a partly wild reel), a wild
		/// transfer (a full wild reel, or free spins with a partly wild reel, since the nudge fills
		/// it), then free spins or a retrigger when three or more reels hold bonus symbols.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if (IsDoingFreeSpins && AnyWildsLanded())
			{
				AddNudgeBonus(theQueue);
			}
			if(FullReelWildsLanded() || (IsDoingFreeSpins && AnyWildsLanded()))
			{
				AddWildTransferBonus(theQueue);
			}
			
			if(FreeSpinsShouldBeStarted() && !bTestBaseGameOnly)
			{
				if(!IsDoingFreeSpins)
				{
					AddFreeSpinsBonus(theQueue, false);
				}
				else
				{
					AddRetriggerBonus(theQueue);
				}
			}
		}

		/// <summary>
		/// Queues the outro only on the last free spin and only when this spin did not meet the
		/// retrigger condition.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			if(m_iNumberOfFreeSpins == 0 && IsDoingFreeSpins && !FreeSpinsShouldBeStarted())
			{
				AddFreeSpinsOutroBonus(theQueue);
			}
		}
		
		/// <summary>
		/// Free spins start, or retrigger, when three or more reels hold a bonus symbol.
		/// </summary>
		private bool FreeSpinsShouldBeStarted()
		{
			return GetBonusCount() >= 3;
		}
		
		/// <summary>
		/// Counts reels, not symbols, in the current mode's set. A reel holding both pieces of a
		/// bonus symbol counts once, so the result ranges from 0 to 10.
		/// </summary>
		private int GetBonusCount()
		{
			HydraReelSet pReelSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			int i = 0;
			int iNumOfBonuses = 0;
			
			for(i=0; i < 10; i++)
			{
				iNumOfBonuses += (pReelSet.GetNumberOfSymbolsOnReel(i, 18) > 0 ||
				                  pReelSet.GetNumberOfSymbolsOnReel(i, 17) > 0 ||
				                  pReelSet.GetNumberOfSymbolsOnReel(i, 49) > 0 ||
				                  pReelSet.GetNumberOfSymbolsOnReel(i, 48) > 0) ? 1 : 0;
			}
			
			return iNumOfBonuses;
		}
		
		/// <summary>
		/// Builds three stages: intro (ID 1), then the free spins themselves (ID 0) with a delay
		/// (ID 3) in their task queue, then a closing delay (ID 3). Instant spins set the show
		/// times to 0.
		/// </summary>
		protected void AddFreeSpinsBonus(PhantomArrayList<BonusInformation> theQueue, bool bPutOnTop)
		{
			BonusInformation transition1 = new BonusInformation();
			transition1.bHideHUDItems = false;
			transition1.bNeedsToShowPaylineInfo = false;
			transition1.eTaskType = BonusRoundTasks.BONUS;
			transition1.iUniqueID = 1; // BONUS ROUND #0: FreeSpinsBonus \ Intro
			transition1.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 3000f;
			
			transition1.fTimeToTransitionOutOf = 0;
			transition1.m_bUsePayoutTaskQueue = false;
			transition1.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			SetWinningLinesForBonus(transition1, 0);
			
			BonusInformation delay = new BonusInformation();
			delay.bHideHUDItems = false;
			delay.bNeedsToShowPaylineInfo = false;
			delay.eTaskType = BonusRoundTasks.BONUS;
			delay.iUniqueID = 3; // BONUS ROUND #2: Delay
			delay.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 500f;
			delay.fTimeToTransitionOutOf = 0;
			delay.m_bUsePayoutTaskQueue = false;
			delay.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			BonusInformation freespins = new BonusInformation();
			freespins.bHideHUDItems = false;
			freespins.bNeedsToShowPaylineInfo = true;
			freespins.eTaskType = BonusRoundTasks.FREE_SPINS;
			freespins.iUniqueID = 0; // BONUS ROUND #?: The first free spin.
			freespins.fTimeToShowTriggered = 0;
			freespins.fTimeToTransitionOutOf = 0;
			freespins.m_bUsePayoutTaskQueue = true;
			// The number of free spins depends on how many reels hold bonus symbols.
			freespins.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(GetBonusCount());
			freespins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			freespins.m_TaskQueue.Add(delay);
			
			SetWinningLinesForBonus(freespins, 0);
			
			BonusInformation transition2 = new BonusInformation();
			transition2.bHideHUDItems = false;
			transition2.bNeedsToShowPaylineInfo = false;
			transition2.eTaskType = BonusRoundTasks.BONUS;
			transition2.iUniqueID = 3; // BONUS ROUND #2: A delay to give the hud a second to remove it's stuff
			transition2.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 2000f;
			transition2.fTimeToTransitionOutOf = 0;
			transition2.m_bUsePayoutTaskQueue = false;
			transition2.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			// Either both paths give the same order, intro, free spins, delay: appended at the
			// end, or pushed to the front in reverse.
			if (!bPutOnTop)
			{
				AddBonusToQueue(transition1, theQueue);
				AddBonusToQueue(freespins, theQueue);
				AddBonusToQueue(transition2, theQueue);
			}
			else
			{
				theQueue.PushFront(transition2);
				theQueue.PushFront(freespins);
				theQueue.PushFront(transition1);
			}
		}

		/// <summary>
		/// Queues bonus ID 2, which the delegate tables map to InitFreeSpinsOutro and
		/// UpdateFreeSpinsOutro.
		/// </summary>
		private void AddFreeSpinsOutroBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transition = new BonusInformation();
			transition.bHideHUDItems = false;
			transition.bNeedsToShowPaylineInfo = false;
			transition.eTaskType = BonusRoundTasks.BONUS;
			transition.iUniqueID = 2; // BONUS ROUND #1: FreeSpinsOutro
			transition.fTimeToShowTriggered = 0f;
			transition.fTimeToTransitionOutOf = 0;
			transition.m_bUsePayoutTaskQueue = false;
			transition.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(transition, theQueue);
		}
		
		/// <summary>
		/// Queues bonus ID 4, the retrigger stage.
		/// </summary>
		private void AddRetriggerBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation retrigger = new BonusInformation();
			retrigger.bHideHUDItems = false;
			retrigger.bNeedsToShowPaylineInfo = false;
			retrigger.eTaskType = BonusRoundTasks.BONUS;
			retrigger.iUniqueID = 4; // BONUS ROUND #3: A retrigger of free spins
			retrigger.fTimeToShowTriggered = 0f;
			retrigger.fTimeToTransitionOutOf = 0;
			retrigger.m_bUsePayoutTaskQueue = false;
			retrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(retrigger, theQueue);
		}
		
		/// <summary>
		/// Queues bonus ID 5, the nudge stage.
		/// </summary>
		private void AddNudgeBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation nudge = new BonusInformation();
			nudge.bHideHUDItems = false;
			nudge.bNeedsToShowPaylineInfo = false;
			nudge.eTaskType = BonusRoundTasks.BONUS;
			nudge.iUniqueID = 5; // BONUS ROUND #4: Nudge a reel
			nudge.fTimeToShowTriggered = 0f;
			nudge.fTimeToTransitionOutOf = 0;
			nudge.m_bUsePayoutTaskQueue = false;
			nudge.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(nudge, theQueue);
		}		
		
		/// <summary>
		/// Queues bonus ID 6, the wild transfer stage.
		/// </summary>
		private void AddWildTransferBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transfer = new BonusInformation();
			transfer.bHideHUDItems = false;
			transfer.bNeedsToShowPaylineInfo = false;
			transfer.eTaskType = BonusRoundTasks.BONUS;
			transfer.iUniqueID = 6; // BONUS ROUND #5: Wild Transfer
			transfer.fTimeToShowTriggered = 0f;
			transfer.fTimeToTransitionOutOf = 0;
			transfer.m_bUsePayoutTaskQueue = false;
			transfer.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(transfer, theQueue);
		}


		/// <summary>
		/// Leaves one free spin, so the next spin is the last and the outro is queued after it.
		/// </summary>
		private void HandleKillFreeSpins(ButtonEvent e)
		{
			m_iNumberOfFreeSpins = 1;
		}
		
		/// <summary>
		/// Lands the wild symbol on each full reel of the current mode's set and uses those
		/// positions as the next cheat outcome.
		/// </summary>
		private void HandleWildSymbols(ButtonEvent e)
		{
			HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			int i = 0;
			
			for(i = 0; i < 5; i++)
			{
				set.GetReel(i).SetReelPosition(set.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(0));
			}
			
			set.SetReelsToCheatCurrentReelPositions();
		}
		
		/// <summary>
		/// Lands A symbols: index 1 on full reels and 24 on colossal reels. HandleBSymbols does the
		/// same with B symbols 5 and 32.
		/// </summary>
		private void HandleASymbols(ButtonEvent e)
		{
			HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			int i = 0;
			
			for(i = 0; i < 10; i++)
			{
				set.GetReel(i).SetReelPosition(set.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(i < 5 ? 1 : 24));
			}
			
			set.SetReelsToCheatCurrentReelPositions();
		}
		
		private void HandleBSymbols(ButtonEvent e)
		{
			HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			int i = 0;
			
			for(i = 0; i < 10; i++)
			{
				set.GetReel(i).SetReelPosition(set.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(i < 5 ? 5 : 32));
			}
			
			set.SetReelsToCheatCurrentReelPositions();
		}
		
		/// <summary>
		/// For a payline win it hides unrelated effects and then plays A, B or wild pay animations
		/// on each winning reel of the line's half. Bonus-symbol lines replay the bonus pay
		/// animations.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			
			if(pSet.GetCurrentWinningLines().Size() > pSet.GetCurrentWinningLineIndex() && pSet.GetCurrentWinningLineIndex() != -1)
			{
				WinningLineInfo line = pSet.GetCurrentWinningLines().At(pSet.GetCurrentWinningLineIndex());
				int[] iSpots;
				int i = 0;
				int iReelOffset = (line.paylineIndex % 4 == 0 ? 0 : 5);

				if(line.winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS && line.paylineIndex > -1)
				{
					iSpots = pSet.GetPaylineShape(line.paylineIndex);
					
					// With a single winning line nothing is hidden, so effects already playing
					// carry on.
					if (pSet.GetCurrentWinningLines().Size() > 1)
					{
						ResetPayAnimationsNotInLine(iSpots, iReelOffset, pSet, line.winningSymbolCount);
					}

					// iSpots holds five rows indexed from 0, so the reel number minus the offset
					// picks each reel's row.
					for(i = iReelOffset; i < line.winningSymbolCount + iReelOffset; i++)
					{
						if((pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) >= 1 && pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) <= 4)
							|| (pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) >= 24 && pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) <= 31))
						{
							// Full reels use 1 and 4 as the top and bottom A pieces and colossal
							// reels use 24 and 31. B uses 5–8 or 32–39 in the same way.
							PlayTallPayAnimation(pSprites_APay, i, i < 5 ? 1 : 24, i < 5 ? 4 : 31, pSet, 8);
						}
						else if((pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) >= 5 && pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) <= 8)
							|| (pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) >= 32 && pSet.GetSymbolImageIndex(i, iSpots[i - iReelOffset]) <= 39))
						{
							PlayTallPayAnimation(pSprites_BPay, i, i < 5 ? 5 : 32, i < 5 ? 8 : 39, pSet, 7);
						}
						else if(pSet.GetReel(i).GetReelSymbol(iSpots[i - iReelOffset]).SymbolIsWild())
						{
							PlayPayAnimation(IsDoingFreeSpins ? pSprites_FSWildPay : pSprites_WildPay, i, iSpots[i - iReelOffset], pSet);
						}
					}
				}
				else
				{
					if(line.GetWinningHydraSymbol() != null)
					{
						AnimateBonusSymbolPays();
					}
					else
					{
						AnimateBonusSymbolPays();
					}
				}
			}
		}
		
		/// <summary>
		/// Builds a specific-symbols line from every bonus symbol in the visible rows of flagged
		/// reels in the given set. It is added to that set's winning lines only when the bonus
		/// shows payline info, and it always replaces pBonusInfo.line.
		/// </summary>
		protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> pSymList = new PhantomArrayList<HydraSymbol>();
			HydraSymbol ham = null;
			
			int set = iSetIDToQuery;
			int reel, row;
			
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = pBonusInfo.line.winningLineType;
			
			for (reel = 0; reel < pListReelSets.At(set).GetNumberOfReels(); reel++)
			{
				if (bReelTriggeredBonus[reel])
				{
					for (row = 1; row < pListReelSets.At(set).GetNumberOfVisibleRowsForReel(reel) + 1; row++)
					{
						ham = pListReelSets.At(set).GetHydraSymbolImage(reel, row);
						if (ham.IsBonusSymbol())
						{
							line.AddSymbolOfInterest(reel, row);
							// The line's winning symbol ends up as the last bonus symbol found,
							// scanning reel by reel and then top row first.
							line.SetWinningHydraSymbol(ham);
							pSymList.Add(ham);
						}
					}
				}
			}
			
			line.winningSymbolCount = pSymList.Size();
			line.SetSymbolsInPayline(pSymList);
			line.payboxColor = GetColorForBonusPaybox();
			
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets.At(set).AddWinningLine(line);
			}
			
			pBonusInfo.line = line;
		}
		
		protected PhantomColor GetColorForBonusPaybox()
		{
			return new PhantomColor(0.5f, 0f, 0f, 1f);
		}
		
		/// <summary>
		/// True if any full reel of the current mode's set holds four wilds, which means the whole
		/// four-row reel.
		/// </summary>
		private bool FullReelWildsLanded()
		{
			HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
			bool bRet = false;
			int i = 0;
			
			for(i = 0; i < 5; i++)
			{
				bRet = (bRet || pSet.GetNumberOfSymbolsOnReel(i, 0) == 4);
			}
			
			return bRet;
		}
		
		/// <summary>
		/// Checks only the free set: true if any full reel holds between one and three wilds.
		/// </summary>
		private bool AnyWildsLanded()
		{
			int i = 0;

			for(i = 0; i < 5; i++)
			{
				if(GetFreeReelSet().GetNumberOfSymbolsOnReel(i, 0) < 4 && GetFreeReelSet().GetNumberOfSymbolsOnReel(i, 0) > 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Fades out over 250 ms, hides the sprite, then sets its fade back to full, so showing it
		/// again needs no fade reset.
		/// </summary>
		private void FadeOutSprite(float fTime, PhantomSprite pSprite_ToFade)
		{
			pSprite_ToFade.QueueFadeFromCurrent(fTime, 0f, 250f);
			pSprite_ToFade.QueueVisible(fTime + 250f, false);
			pSprite_ToFade.QueueFade(fTime + 250f, 0f, 1f, 0f);
		}

		private void UpdateSpriteArray(PhantomSprite[] pSprites_ToUpdate)
		{
			int i = 0;
			for(i = 0; i < pSprites_ToUpdate.Length; i++)
			{
				pSprites_ToUpdate[i].Update();
			}
		}

		private void Update2DSpriteArray(PhantomSprite[][] pSprites_ToUpdate)
		{
			int i = 0;
			int j = 0;
			for(i = 0; i < pSprites_ToUpdate.Length; i++)
			{
				for(j = 0; j < pSprites_ToUpdate[i].Length; j++)
				{
					pSprites_ToUpdate[i][j].Update();
				}
			}
		}

		private void RenderSpriteArray(PhantomSprite[] pSprites_ToUpdate)
		{
			int i = 0;
			for(i = 0; i < pSprites_ToUpdate.Length; i++)
			{
				pSprites_ToUpdate[i].Draw();
			}
		}

		/// <summary>
		/// Draws each reel's sprites from index 12 down to 0, so lower indices are drawn last and
		/// appear on top.
		/// </summary>
		private void Render2DSpriteArray(PhantomSprite[][] pSprites_ToUpdate)
		{
			int i = 0;
			int j = 0;

			for(i = 0; i < pSprites_ToUpdate.Length; i++)
			{
				for(j = pSprites_ToUpdate[i].Length - 1;  j >= 0; j--)
				{
					pSprites_ToUpdate[i][j].Draw();
				}
			}
		}

		private HydraReelSet GetMainReelSet()
		{
			return pListReelSets.At(0);
		}

		private HydraReelSet GetFreeReelSet()
		{
			return pListReelSets.At(1);
		}
		
		/// <summary>
		/// Symbol midpoint plus the reel's current scroll offset, so a sprite can follow a symbol
		/// while the reel moves.
		/// </summary>
		private PhantomPoint GetRealPositionForSymbolOnReel(int reel, int iSym, HydraReelSet pSet)
		{
			return pSet.GetSymbolMidPosition(reel, pSet.GetSymbolRowOnReel(reel, iSym)).Add(new PhantomPoint(0, pSet.GetReel(reel).fCurrentYOffset));
		}
		
		private bool SymbolIsASymbol(int iSym)
		{
			return (iSym == 1 || iSym == 2 || iSym == 3 || iSym == 4 || iSym == 24 || iSym == 25 || iSym == 26 || iSym == 27 || iSym == 28 || iSym == 29 || iSym == 30 || iSym == 31);
		}
		
		private bool SymbolIsBSymbol(int iSym)
		{
			return (iSym == 5 || iSym == 6 || iSym == 7 || iSym == 8 || iSym == 32 || iSym == 33 || iSym == 34 || iSym == 35 || iSym == 36 || iSym == 37 || iSym == 38 || iSym == 39);
		}
		
		/// <summary>
		/// Draws the first iNumReels sprites, each clipped to a symbol-sized box, its reel or its
		/// half of the set. Symbol clipping wins over reel clipping, which wins over set clipping.
		/// With bLandingSym, a sprite that is still animating follows iSym on its reel.
		/// </summary>
		private void RenderReelSpecificSprite(	PhantomSprite[] pSprites_ReelSpecificSprite, 
												int iNumReels, 
												int iSym, 
												HydraReelSet pSet, 
												bool bLandingSym, 
												bool bClipToSymbol, 
												bool bClipToReel, 
												bool bClipToSet)
		{
			int i = 0;
			
			for(i = 0; i < iNumReels; i++)
			{
				if(bClipToSymbol)
				{
					PhantomRect temp = new PhantomRect();
					DrawUtils.SetClipRect(temp.CreateRectFromCenterCoord(pSprites_ReelSpecificSprite[i].GetMidPosition().x, pSprites_ReelSpecificSprite[i].GetMidPosition().y, assetMap_ColossalVikings.coords_ColossalVikings.GetRect(12).w, assetMap_ColossalVikings.coords_ColossalVikings.GetRect(12).h));
				}
				else if(bClipToReel)
				{
					DrawUtils.SetClipRect(pSet.GetClipRectForReel(i));
				}
				else if(bClipToSet)
				{
					DrawUtils.SetClipRect(i < 5 ? pRect_MainClip : pRect_ColossalClip);
				}
				
				if(!pSprites_ReelSpecificSprite[i].ActionsComplete() && bLandingSym)
				{
					pSprites_ReelSpecificSprite[i].SetMidPosition(GetRealPositionForSymbolOnReel(i, iSym, pSet));
				}
				
				pSprites_ReelSpecificSprite[i].Draw();
				
				// The clip is cleared after each sprite so it does not carry over to the next
				// draw.
				if(bClipToSet || bClipToReel || bClipToSymbol)
				{
					DrawUtils.UnSetClipRect();
				}
			}
		}

		/// <summary>
		/// Updates the plate for the current mode and the shared reel frame. Snowfall updates in
		/// both modes and the blizzard only during free spins.
		/// </summary>
		public override void UpdateReelPlateLayer()
		{
			if(!IsDoingFreeSpins)
			{
				pSprite_BaseReelPlate.Update();
				pSprite_BaseReelFrame.Update();
			}
			else
			{
				pSprite_FreeReelPlate.Update();
				pSprite_BaseReelFrame.Update();
			}

			if (!IsDoingFreeSpins)
			{
				pSprite_BaseAmbient.Update();
			}
			else
			{
				pSprite_BaseAmbient.Update();
				pSprite_FSAmbient.Update();
			}
		}
		
		/// <summary>
		/// Only the blizzard is drawn here; the snowfall is drawn later, over the symbol overlay.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			if(!IsDoingFreeSpins)
			{
				pSprite_BaseReelPlate.Draw();
			}
			else
			{
				pSprite_FreeReelPlate.Draw();
			}

			if(IsDoingFreeSpins)
			{
				pSprite_FSAmbient.Draw();
			}

		}

		/// <summary>
		/// Draw order sets the layering. Anticipation and landing or pay effects go first, then the
		/// reel frame, info texts and transfer fireballs above it, then wild and bonus pays,
		/// nudges, and the snowfall on top.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			pSprite_FullReelAnticipation.Draw();
			pSprite_ColossalReelAnticipation.Draw();
			
			if(!IsDoingFreeSpins)
			{
				// Landing effects for bonus symbols are clipped to the full or colossal half they
				// sit in.
				RenderReelSpecificSprite(pSprites_BonusLand, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, false, false, true);
			}
			else
			{
				RenderReelSpecificSprite(pSprites_FSBonusLand, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, false, false, true);
			}
			
			RenderReelSpecificSprite(pSprites_APay, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, false, true, false);
			RenderReelSpecificSprite(pSprites_BPay, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, false, true, false);
			RenderReelSpecificSprite(pSprites_WildLand, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, false, true, false);
 			
			pSprite_BaseReelFrame.Draw();
			
			
			RenderSpriteArray(pSprites_Infotext);

			if(IsDoingFreeSpins)
			{
				pSprite_FSInfotext.Draw();
				Render2DSpriteArray(pSprites_TransferFS);
			}
			else
			{
				pSprite_BGInfotext.Draw();
				Render2DSpriteArray(pSprites_TransferBG);
			}
			
			// Wild pays are clipped to a single full-size symbol box centred on the sprite.
			RenderReelSpecificSprite(pSprites_WildPay, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, true, false, false);
			RenderReelSpecificSprite(pSprites_FSWildPay, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, true, false, false);
			RenderReelSpecificSprite(pSprites_BonusPayAnim, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, false, false, true);
			RenderReelSpecificSprite(pSprites_FSBonusPayAnim, 10, 0, IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet(), false, false, false, true);
			RenderSpriteArray(pSprites_NudgeUp);
			RenderSpriteArray(pSprites_NudgeDown);
			RenderSpriteArray(pSprites_NudgeUpAE);
			RenderSpriteArray(pSprites_NudgeDownAE);

			pSprite_BaseAmbient.Draw();
		}
		
		/// <summary>
		/// Updates every overlay array each frame whether or not it is showing. Transfer sprites
		/// are updated for the current mode only.
		/// </summary>
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			
			pSprite_FullReelAnticipation.Update();
			pSprite_ColossalReelAnticipation.Update();
			
			UpdateSpriteArray(pSprites_Infotext);
			
			if(!IsDoingFreeSpins)
			{
				Update2DSpriteArray(pSprites_TransferBG);
			}
			else
			{
				Update2DSpriteArray(pSprites_TransferFS);
			}

			UpdateSpriteArray(pSprites_NudgeUp);
			UpdateSpriteArray(pSprites_NudgeDown);
			UpdateSpriteArray(pSprites_NudgeUpAE);
			UpdateSpriteArray(pSprites_NudgeDownAE);

			UpdateSpriteArray(pSprites_BonusLand);
			UpdateSpriteArray(pSprites_BonusPayAnim);

			UpdateSpriteArray(pSprites_FSBonusLand);
			UpdateSpriteArray(pSprites_FSBonusPayAnim);

			UpdateSpriteArray(pSprites_APay);
			UpdateSpriteArray(pSprites_BPay);
			UpdateSpriteArray(pSprites_APayPart);
			UpdateSpriteArray(pSprites_BPayPart);
			UpdateSpriteArray(pSprites_WildPay);
			UpdateSpriteArray(pSprites_FSWildPay);
			UpdateSpriteArray(pSprites_WildLand);
		}
		
		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			UpdateIntroAnimations();		
		}
		
		/// <summary>
		/// The retrigger sprite updates and draws here every frame. The snowfall is drawn again
		/// over the intro movie while the movie exists.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pSprite_Retrigger.Update();
			pSprite_Retrigger.Draw();
			
			if(pSprite_aeCompIntroMovie != null)
			{
				pSprite_aeCompIntroMovie.Draw();
				pSprite_BaseAmbient.Draw();
			}
		}

		/// <summary>
		/// Free-spin transition sprites update and draw in the celebration pass, so they appear
		/// over the celebrations the base class renders first.
		/// </summary>
		protected override void RenderCelebrations()
		{
			base.RenderCelebrations();
			pSprite_FreeSpinsTransInPart.Update();
			pSprite_FreeSpinsTransInPart.Draw();
			
			pSprite_FreeSpinsTransIn.Update();
			pSprite_FreeSpinsTransIn.Draw();
			
			pSprite_FreeSpinsTransInEnd.Update();
			pSprite_FreeSpinsTransInEnd.Draw();
			
			pSprite_FreeSpinsTransOut.Update();
			pSprite_FreeSpinsTransOutEnd.Update();
			
			pSprite_FreeSpinsTransOut.Draw();
			pSprite_FreeSpinsTransOutEnd.Draw();
			
			pSprite_FreeSpinsTransOutPart.Update();
			pSprite_FreeSpinsTransOutPart.Draw();
		}
	}
}
