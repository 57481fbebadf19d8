/*
 * Builds a three-reel, nine-payline mechanical slot machine on top of FiveReelSlotGame. Awake
 * fixes the reel and payline counts. InitAssetBundles then loads textures and sounds from one
 * bundle, and the later Init methods build meter textures, digit fonts, texts and buttons from
 * those loads, so they depend on that order. Each frame, HandleInput updates the case and help
 * buttons, UpdateGameState dispatches on m_eGameState and m_eRenderState, and Draw renders the
 * cabinet layers plus, in SHOWING_PAYCHARTS, the help overlay chosen by payglassState. Wins count
 * up into the meters in timed steps while winning lines cycle on timers, and m_iMaxRepeatPlayState
 * picks which of three Space-bound buttons is live.
 */
namespace RENNOTIA.Foundation.Slot
{
	using RENNOTIA.Foundation.Slot.Interpreter;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public abstract class OBDERELThreeReelMechanicalSlotGame : FiveReelSlotGame
	{
		/// <summary>
		/// When true, Draw narrows the draw region to helpScreenSubRegion while the help overlay
		/// renders and then restores the region it saved. The field is static, so it applies to
		/// every instance; the static constructor starts it false.
		/// </summary>
		public static bool useHelpScreenSubRegion;
		/// <summary>
		/// The region handed to DrawUtils.SetDrawRegion for the help overlay. It starts as the full
		/// unit rectangle (0, 0, 1, 1), so turning on useHelpScreenSubRegion alone does not shrink
		/// anything until this is changed.
		/// </summary>
		public static PhantomRect helpScreenSubRegion;

		/// <summary>
		/// A static switch between two layouts. It moves the meters, meter texts and pays button,
		/// draws meter text within fixed widths, and keeps the denomination-select buttons out of
		/// input, enabling and drawing. InitPhantomTexts and InitButtons read it once to place
		/// things, so it must be set before those run to take full effect.
		/// </summary>
		public static bool bUsingMobileUILayout;

		/// <summary>
		/// When false, SetAllReelsToSpin still stops any spin track left playing but never starts a
		/// new one.
		/// </summary>
		public bool storyboardOn = true;

		protected Texture2D slotCaseTexture;
		protected Texture2D obderelAtlasTexture;
		protected Texture2D obderelAtlasTexture2;
		protected Texture2D paychartButtonPanelTexture;
		protected Texture2D ThreeReelHelpAtlasTexture;
		protected Texture2D LED_REDTexture;
		protected Texture2D TopGlassTexture;
		protected Texture2D TopGlassInsertTexture;
		protected Texture2D paysAssetsTexture;
		protected Texture2D ThreeReelBB_AtlasTexture;
		protected Texture2D denomSelectTitleTexture;

		protected PhantomTexture slotCaseDrawable;
		protected PhantomTexture winLinesTitlePhantomTexture;
		protected PhantomTexture winLinesDiagramPhantomTexture;
		protected PhantomTexture additionalInfoTitlePhantomTexture;
		protected PhantomTexture additionalInfoParagraphPhantomTexture;
		protected PhantomTexture linesMeterPhantomTexture;
		protected PhantomTexture lineBetMeterPhantomTexture;
		protected PhantomTexture totalBetMeterPhantomTexture;
		protected PhantomTexture winMeterPhantomTexture;
		protected PhantomTexture creditsMeterPhantomTexture;
		protected PhantomTexture topglassFramePhantomTexture;
		protected PhantomTexture topglassPhantomTexture;
		/// <summary>
		/// Column overlay drawn once per reel by RenderSymbolOverlayLayer, which skips drawing
		/// while this is null; it is created in InitButtons.
		/// </summary>
		protected PhantomTexture reelOverlay;
		protected PhantomTexture selectDenomInactivePhantomTexture;
		protected PhantomTexture denomSelectTitle;
		protected PhantomTexture paylineHighlightPhantomTexture;
		protected PhantomTexture[] returnToGameButtonTextures = new PhantomTexture[5];
		/// <summary>
		/// Five denomination marks indexed in Draw: 0 for PENNY, TWO_CENTS, THREE_CENTS and any
		/// unlisted value, then 1 to 4 for NICKEL, DIME, QUARTER and DOLLAR.
		/// </summary>
		protected PhantomTexture[] selectedDenomPhantomTextures;
		/// <summary>
		/// RenderSymbolsLayer indexes this by the symbol type stored in each reel slot, so it must
		/// hold an entry for every symbol type that can appear before reels are drawn.
		/// </summary>
		protected PhantomTexture[] symbolTextures;

		protected PhantomFont obderelLinesPlayedFont;
		protected PhantomFont obderelCreditsPerLineFont;
		protected PhantomFont ledFont;
		protected PhantomFont obderelDashboardCreditsFont;

		protected PhantomText obderelLinesPlayedText;
		protected PhantomText obderelCreditsPerLineText;
		protected PhantomText linesMeterText;
		protected PhantomText linesBetMeterText;
		protected PhantomText totalBetMeterText;
		protected PhantomText winMeterText;
		protected PhantomText creditsMeterText;

		protected PhantomButton collectButton;
		protected PhantomButton linesPlayedMinusButton;
		protected PhantomButton linesPlayedPlusButton;
		protected PhantomButton creditsPerLineMinusButton;
		protected PhantomButton creditsPerLinePlusButton;
		protected PhantomButton obderelMaxBetButton;
		protected PhantomButton obderelRepeatBetButton;
		protected PhantomButton obderelPlayButton;
		protected PhantomButton paysButton;
		protected PhantomButton paysPageLeftButton;
		protected PhantomButton paysPageRightButton;
		protected PhantomButton paysReturnButton;
		protected PhantomButton topglassButton;
		protected PhantomButton returnFromTopglassButton;
		protected PhantomButton returnToGameButton;
		protected PhantomButton selectDenomButton;
		protected PhantomButton selectDenomReturnButton;
		protected PhantomButton[] denomSelectButtons;

		protected PhantomSample m_pMenuButtonSound;
		protected PhantomSample m_pMenuExitButtonSound;
		protected PhantomSample m_pMenuNextButtonSound;
		protected PhantomSample m_pMenuPreviousButtonSound;
		protected PhantomSample m_pDenomSound;
		protected PhantomSample jackpotIntroSound;
		protected PhantomSample jackpotLoopSound;
		/// <summary>
		/// One per reel. InitAssetBundles builds their names as Trigger plus (i * 2 + 1), so reels
		/// 0, 1 and 2 load Trigger1, Trigger3 and Trigger5.
		/// </summary>
		protected PhantomSample[] bonusTrigSounds;
		/// <summary>
		/// One sound per payline count, indexed by count minus one: a bet on 4 lines plays entry 3.
		/// It is played whenever the number of lines bet changes.
		/// </summary>
		protected PhantomSample[] m_pLineBetSound;
		/// <summary>
		/// Ten slots, of which InitAssetBundles loads only the first nine. DoBetOneCredit picks an
		/// index through GetBetPerLineSounds and puts an empty sample in any slot that is null
		/// before playing it.
		/// </summary>
		protected PhantomSample[] m_pBetPerLineSound;
		/// <summary>
		/// Three reel-spin tracks. SetAllReelsToSpin plays one at random, and
		/// UpdateSpinningReelsState and DoReelAnticipation fade all three out.
		/// </summary>
		protected PhantomSample[] spinMusic;
		protected PhantomSample mousePressSample;
		protected PhantomSample mouseReleaseSample;
		protected PhantomSample mouseOverSample;
		protected PhantomSample sample_reelStop;
		protected PhantomSample threeReelBangupSample;
		protected PhantomSample SndEvtBangupFastLoop40Sample;
		protected PhantomSample pSample_RODTrigger1;
		protected PhantomSample pSample_RODTrigger2;
		protected PhantomSample pSample_RODTrigger3;
		protected PhantomRect paychartDrawRect = new PhantomRect(0.1f, 0.11666667f, 0.8f, 0.7111111f);
		protected PhantomRect paychartButtonPanelDrawRect = new PhantomRect(0.3359375f, 0.75416666f, 0.32734376f, 0.06111111f);
		protected PhantomRect paychartPrevButtonMODrawRect = new PhantomRect(0.3453125f, 0.7638889f, 0.0375f, 0.030555556f);
		protected PhantomRect paychartPrevButtonDisabledDrawRect = new PhantomRect(0.3453125f, 0.7638889f, 0.0375f, 0.030555556f);
		protected PhantomRect paychartReturnButtonMODrawRect = new PhantomRect(0.4421875f, 0.7625f, 0.11484375f, 0.033333335f);
		protected PhantomRect paychartReturnButtonDisabledDrawRect = new PhantomRect(0.4421875f, 0.7625f, 0.11484375f, 0.033333335f);
		protected PhantomRect paychartNextButtonMODrawRect = new PhantomRect(0.61640626f, 0.7638889f, 0.0375f, 0.030555556f);
		protected PhantomRect paychartNextButtonDisabledDrawRect = new PhantomRect(0.61640626f, 0.7638889f, 0.0375f, 0.030555556f);
		protected PhantomRect paychartButtonPanelUVRect = new PhantomRect(0f, 0.0078125f, 0.8183594f, 0.34375f);
		protected PhantomRect paychartPrevButtonMOUVRect = new PhantomRect(0.9042969f, 0.0078125f, 0.09375f, 0.171875f);
		protected PhantomRect paychartPrevButtonDisabledUVRect = new PhantomRect(0.9042969f, 0.3828125f, 0.09375f, 0.171875f);
		protected PhantomRect paychartReturnButtonMOUVRect = new PhantomRect(0.00390625f, 0.375f, 0.28710938f, 0.1953125f);
		protected PhantomRect paychartReturnButtonDisabledUVRect = new PhantomRect(0.296875f, 0.375f, 0.28710938f, 0.1953125f);
		protected PhantomRect paychartNextButtonMOUVRect = new PhantomRect(0.9042969f, 0.1953125f, 0.09375f, 0.171875f);
		protected PhantomRect paychartNextButtonDisabledUVRect = new PhantomRect(0.9042969f, 0.5703125f, 0.09375f, 0.171875f);
		/// <summary>
		/// Set in InitAssetBundles and used there for every texture and sound load.
		/// </summary>
		private PhantomAssetBundle bundle;

		/// <summary>
		/// Picks the visible Space-bound button in SetCaseButtonsEnabled. Value 0, the starting
		/// value, shows max bet; 1 shows play after any bet change; 2 shows repeat bet after
		/// DoMaxBet or DoPlayRepeatBet.
		/// </summary>
		protected int m_iMaxRepeatPlayState;
		/// <summary>
		/// Cycle position for bet-per-line sounds. GetBetPerLineSounds moves it through 1, 2, 3, 4,
		/// 0 from its starting 0, so DoBetOneCredit only ever chooses among the first five sounds.
		/// </summary>
		protected int m_iLinesPlayedSoundToPlay;
		/// <summary>
		/// Which help overlay is active while m_eRenderState is SHOWING_PAYCHARTS. It holds one of
		/// the three constants below, and Draw and RenderPaycharts both branch on it.
		/// </summary>
		protected int payglassState;
		protected const int PAYGLASS_STATE_TOPGLASS = 0;
		protected const int PAYGLASS_STATE_PAYS = 1;
		protected const int PAYGLASS_STATE_SELECT_DENOM = 2;
		/// <summary>
		/// Page of the pays overlay, either 0 or 1. The left and right buttons set it directly, and
		/// Draw enables only the button that leads to the other page.
		/// </summary>
		protected int paysPageIndex;
		protected int m_iCreditCounterStartValue;
		protected int m_iCreditCounterWinValue;
		/// <summary>
		/// Reel whose symbol on the current winning line gets the highlight. It is reset to 0 for
		/// each line and stepped by UpdatePaylineLayer; values of 3 or more draw no highlight.
		/// </summary>
		protected int paylineSymbolIndex;
		protected float m_fFreeSpinsMusicFadeInTimer;
		protected float m_fCreditCounterStartTime;
		/// <summary>
		/// Time from PhantomGetTimeMS of the last step of paylineSymbolIndex, compared against
		/// paylineSymbolCycleRate.
		/// </summary>
		protected float paylineSymbolTimer;
		protected float paylineSymbolCycleRate;
		/// <summary>
		/// Time of the last flip of bonusBlinkState. With bonusBlinkRate at 50, the blink flips
		/// whenever at least 50 ms have passed at draw time.
		/// </summary>
		protected float bonusBlinkTimer;
		protected float bonusBlinkRate;
		/// <summary>
		/// Per-reel sideways wobble, filled in Awake. The rate scales how fast the sine advances
		/// with reel travel, the amplitude is the peak horizontal shift, and the offset is the
		/// starting phase, so the three reels do not wobble in step.
		/// </summary>
		protected float[] reelWiggleRates;
		protected float[] reelWiggleAmplitudes;
		protected float[] reelWiggleOffsets;
		/// <summary>
		/// Time the jackpot intro started. UpdateSlot fades in the loop once 5850 ms have passed
		/// since this value.
		/// </summary>
		protected float jackpountSoundTimer;
		protected bool m_bShouldDoFreeSpinMusicFadeIn;
		/// <summary>
		/// True from PlayPayingOutSound's jackpot branch until UpdateSlot starts the loop or
		/// PreSpinCleanUp clears it. It guards the loop fade-in so that it starts once per jackpot.
		/// </summary>
		protected bool jackpotSoundPlaying;
		/// <summary>
		/// Blink flags per reel and per visible row, three rows, cleared in Awake and
		/// PreSpinCleanUp. During SPINNING_REELS each true cell draws the payline highlight
		/// whenever bonusBlinkState is on.
		/// </summary>
		protected bool[,] bonusBlinkOn;
		protected bool bonusBlinkState;
		protected GameObject PlayButtonParticleGameObject;
		protected PhantomParticleSystem playButtonParticleSystem;

		protected OBDERELThreeReelMechanicalSlotGame()
		{
		}

		/// <summary>
		/// Calls base.Awake first, so values set here win over any the base sets for the same
		/// fields. It then fixes the machine's dimensions, which later initialization uses to size
		/// arrays and loops, and randomizes each reel's wobble.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			
			m_iNumberOfReels = 3;
			m_iNumberOfPaylines = 9;
			m_iMaxBetPerLine = 10;
			m_fPaylineCycleRate = 3000f;
			// One sixth of the line cycle: 3000 / 2 / 3 = 500 ms per highlight step, so a winning
			// line's three reels are walked through in 1500 ms of its 3000 ms display.
			paylineSymbolCycleRate = m_fPaylineCycleRate / 2f / 3f;
			reelWiggleAmplitudes = new float[m_iNumberOfReels];
			reelWiggleOffsets = new float[m_iNumberOfReels];
			reelWiggleRates = new float[m_iNumberOfReels];
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				// Random.Range with float arguments includes both ends. That gives a rate of 3 to
				// 4, an amplitude of 0 to 5/1280 (at most 0.00390625 in draw coordinates), and a
				// phase of 0 to 6.14 radians, just under one full sine period.
				reelWiggleRates[i] = UnityEngine.Random.Range(3f, 4f);
				reelWiggleAmplitudes[i] = UnityEngine.Random.Range(0f, 5f) / 1280f;
				reelWiggleOffsets[i] = UnityEngine.Random.Range(0f, 6.14f);
			}
			// Milliseconds between blink flips in RenderPaylineLayer.
			bonusBlinkRate = 50f;
			// The second dimension, 3, matches the three visible rows looped over in
			// RenderPaylineLayer and PreSpinCleanUp; RenderPaylineLayer draws cell row r at symbol
			// row r + 1.
			bonusBlinkOn = new bool[m_iNumberOfReels, 3];
			bonusBlinkState = false;
			// A new bool array already holds false; the loop makes the reset explicit and matches
			// the one in PreSpinCleanUp.
			for (int index1 = 0; index1 < m_iNumberOfReels; ++index1)
			{
				for (int index2 = 0; index2 < 3; ++index2)
					bonusBlinkOn[index1, index2] = false;
			}
		}

		
		public override void Start()
		{
			base.Start();
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
		}

		/// <summary>
		/// Loads every texture and sound from one bundle. The dictionary must hold the key
		/// "OBDERELThreeReelSlotGame.unity3d", or the indexer throws KeyNotFoundException before
		/// anything loads.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string,PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// The base runs first, so any bundle work it does is finished before this class looks
			// up its own bundle.
			base.InitAssetBundles(pLoadedBundles,stageWidth,stageHeight);
			this.bundle = pLoadedBundles["OBDERELThreeReelSlotGame.unity3d"];

			// Every sample object is created before any load. The arrays below are sized from
			// m_iNumberOfReels and m_iNumberOfPaylines, so Awake must already have set those
			// counts or the arrays come out the wrong size.
			m_pMenuButtonSound = new PhantomSample();
			m_pMenuExitButtonSound = new PhantomSample();
			m_pMenuNextButtonSound = new PhantomSample();
			m_pMenuPreviousButtonSound = new PhantomSample();
			m_pDenomSound = new PhantomSample();
			jackpotIntroSound = new PhantomSample();
			jackpotLoopSound = new PhantomSample();
			bonusTrigSounds = new PhantomSample[m_iNumberOfReels];
			m_pBetPerLineSound = new PhantomSample[10];
			m_pLineBetSound = new PhantomSample[m_iNumberOfPaylines];
			spinMusic = new PhantomSample[3];
			mouseOverSample = new PhantomSample();
			mousePressSample = new PhantomSample();
			mouseReleaseSample = new PhantomSample();
			threeReelBangupSample = new PhantomSample();
			SndEvtBangupFastLoop40Sample = new PhantomSample();
			sample_reelStop = new PhantomSample();
			pSample_RODTrigger1 = new PhantomSample();
			pSample_RODTrigger2 = new PhantomSample();
			pSample_RODTrigger3 = new PhantomSample();
			
			// load textures
			obderelAtlasTexture = (Texture2D)bundle.Load("New_ThreeReelBB_Atlas", typeof(Texture2D));
			// obderelAtlasTexture and ThreeReelBB_AtlasTexture load the same asset name; fonts
			// and cabinet buttons use the first, while meters and overlays use the second.
			obderelAtlasTexture2 = (Texture2D)bundle.Load("OBDERELBaseAtlas", typeof(Texture2D));
			paychartButtonPanelTexture = (Texture2D)bundle.Load("HelpInterface", typeof(Texture2D));
			ThreeReelHelpAtlasTexture = (Texture2D)bundle.Load("ThreeReelHelpAtlas", typeof(Texture2D));
			LED_REDTexture = (Texture2D)bundle.Load("LED_RED", typeof(Texture2D));
			TopGlassTexture = (Texture2D)bundle.Load("TopGlassFrame", typeof(Texture2D));
			TopGlassInsertTexture = (Texture2D)bundle.Load("TopGlassInsert", typeof(Texture2D));
			paysAssetsTexture = (Texture2D)bundle.Load("DoubleWildAssets", typeof(Texture2D));
			ThreeReelBB_AtlasTexture = (Texture2D)bundle.Load("New_ThreeReelBB_Atlas", typeof(Texture2D));
			// denomSelectTitleTexture and paysAssetsTexture load the same asset name;
			// InitPhantomTextures cuts the denomination title and the pays pages from different
			// regions of it.
			denomSelectTitleTexture = (Texture2D)bundle.Load("DoubleWildAssets", typeof(Texture2D));

			// load audio
			m_pMenuButtonSound.LoadSound(bundle, "help");
			m_pMenuExitButtonSound.LoadSound(bundle, "helpexit");
			m_pMenuNextButtonSound.LoadSound(bundle, "helpforward");
			m_pMenuPreviousButtonSound.LoadSound(bundle, "helpback");
			m_pDenomSound.LoadSound(bundle, "denom");
			jackpotIntroSound.LoadSound(bundle, "SIGSFX16");
			jackpotLoopSound.LoadSound(bundle, "MoversJackpot");
			mouseOverSample.LoadSound(bundle, "MouseOver");
			mousePressSample.LoadSound(bundle, "MousePress");
			mouseReleaseSample.LoadSound(bundle, "MouseRelease");
			sample_reelStop.LoadSound(bundle, "REEL_STOP_01");
			threeReelBangupSample.LoadSound(bundle, "3ReelerBangUp");
			SndEvtBangupFastLoop40Sample.LoadSound(bundle, "SndEvtBangupFastLoop40");
			// Names are built from the loop index: reel i loads ReelSpin(i + 1) and Trigger(2i +
			// 1), so i = 2 loads ReelSpin3 and Trigger5. spinMusic has three fixed slots, which
			// match this loop only while there are three reels.
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				bonusTrigSounds[i] = new PhantomSample();
				spinMusic[i] = new PhantomSample();
				spinMusic[i].LoadSound(bundle, "ReelSpin" + (i + 1));
				bonusTrigSounds[i].LoadSound(bundle, "Trigger" + (i * 2 + 1));
			}
			// The string "line0" + (j + 1) yields line01 through line09 for the nine paylines.
			for (int j = 0; j < m_iNumberOfPaylines; j++)
			{
				m_pLineBetSound[j] = new PhantomSample();
				m_pLineBetSound[j].LoadSound(bundle, "line0" + (j + 1));
			}
			// A fixed nine passes fill indices 0 to 8 of the ten-slot array with linemech1 to
			// linemech9; index 9 keeps no sample.
			for (int k = 0; k < 9; k++)
			{
				m_pBetPerLineSound[k] = new PhantomSample();
				m_pBetPerLineSound[k].LoadSound(bundle, "linemech" + (k + 1));
			}
			pSample_RODTrigger1.LoadSound(bundle, "RODtrigger1");
			pSample_RODTrigger2.LoadSound(bundle, "RODtrigger2");
			pSample_RODTrigger3.LoadSound(bundle, "RODtrigger3");
		}

		/// <summary>
		/// Must run after InitAssetBundles, because every texture here wraps an atlas loaded there.
		/// The meters, denomination marks, payline highlight and return-button looks all come from
		/// ThreeReelBB_AtlasTexture, the help pages from paysAssetsTexture, and the topglass from
		/// its own two textures.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
	
			this.linesMeterPhantomTexture = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.06171875f, 0.090277776f, PhantomUtil.CreateRectFromCenterCoord(0.03955078f, 0.68847656f, 0.07714844f, 0.12695312f));
			this.lineBetMeterPhantomTexture = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.09609375f, 0.090277776f, PhantomUtil.CreateRectFromCenterCoord(0.13916016f, 0.68847656f, 0.12011719f, 0.12695312f));
			this.totalBetMeterPhantomTexture = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.09609375f, 0.090277776f, PhantomUtil.CreateRectFromCenterCoord(0.2602539f, 0.68847656f, 0.12011719f, 0.12695312f));
			this.winMeterPhantomTexture = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.15546875f, 0.090277776f, PhantomUtil.CreateRectFromCenterCoord(0.41845703f, 0.68847656f, 0.19433594f, 0.12695312f));
			this.creditsMeterPhantomTexture = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.15546875f, 0.090277776f, PhantomUtil.CreateRectFromCenterCoord(0.61376953f, 0.68847656f, 0.19433594f, 0.12695312f));
			this.topglassFramePhantomTexture = new PhantomTexture(this.TopGlassTexture);
			this.topglassPhantomTexture = new PhantomTexture(this.TopGlassInsertTexture, 0.7515625f, 0.975f);
			this.winLinesTitlePhantomTexture = new PhantomTexture(this.paysAssetsTexture, 0.5453125f, 0.16944444f, PhantomUtil.CreateRectFromCenterCoord(0.34179688f, 0.625f, 0.6816406f, 0.23828125f));
			this.winLinesDiagramPhantomTexture = new PhantomTexture(this.paysAssetsTexture, 0.259375f, 0.119444445f, PhantomUtil.CreateRectFromCenterCoord(0.16308594f, 0.8300781f, 0.32421875f, 0.16796875f));
			this.additionalInfoTitlePhantomTexture = new PhantomTexture(this.paysAssetsTexture, 0.3296875f, 0.12361111f, PhantomUtil.CreateRectFromCenterCoord(0.53222656f, 0.8330078f, 0.41210938f, 0.17382812f));
			this.additionalInfoParagraphPhantomTexture = new PhantomTexture(this.paysAssetsTexture, 0.5257813f, 0.055555556f, PhantomUtil.CreateRectFromCenterCoord(0.32958984f, 0.9609375f, 0.65722656f, 0.078125f));
			// Five marks, one per denomination case in Draw; all share the same size and differ
			// only in atlas region.
			this.selectedDenomPhantomTextures = new PhantomTexture[5];
			this.selectedDenomPhantomTextures[0] = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.0640625f, 0.10972222f, PhantomUtil.CreateRectFromCenterCoord(0.041015625f, 0.8310547f, 0.080078125f, 0.15429688f));
			this.selectedDenomPhantomTextures[1] = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.0640625f, 0.10972222f, PhantomUtil.CreateRectFromCenterCoord(0.12207031f, 0.8310547f, 0.080078125f, 0.15429688f));
			this.selectedDenomPhantomTextures[2] = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.0640625f, 0.10972222f, PhantomUtil.CreateRectFromCenterCoord(0.203125f, 0.8310547f, 0.080078125f, 0.15429688f));
			this.selectedDenomPhantomTextures[3] = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.0640625f, 0.10972222f, PhantomUtil.CreateRectFromCenterCoord(0.2841797f, 0.8310547f, 0.080078125f, 0.15429688f));
			this.selectedDenomPhantomTextures[4] = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.0640625f, 0.10972222f, PhantomUtil.CreateRectFromCenterCoord(0.5654297f, 0.8310547f, 0.080078125f, 0.15429688f));
			this.denomSelectTitle = new PhantomTexture(this.denomSelectTitleTexture, 0.028125f, 0.625f, PhantomUtil.CreateRectFromCenterCoord(0.9814453f, 0.44140625f, 0.03515625f, 0.87890625f));
			this.paylineHighlightPhantomTexture = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.15859374f, 0.12222222f, PhantomUtil.CreateRectFromCenterCoord(0.94970703f, 0.4140625f, 0.09863281f, 0.0859375f));
			// Entries 0 and 2 are identical, as are 1 and 3, so across the four states it is
			// given, the return button shows two distinct looks.
			this.returnToGameButtonTextures[0] = new PhantomTexture(ThreeReelBB_AtlasTexture, 0.071875f, 0.08194444f, new PhantomRect(0.33007812f, 0.8847656f, 0.08984375f, 0.115234375f));
			this.returnToGameButtonTextures[1] = new PhantomTexture(ThreeReelBB_AtlasTexture, 0.0765625f, 0.0875f, new PhantomRect(0.6875f, 0.796875f, 0.095703125f, 0.123046875f));
			this.returnToGameButtonTextures[2] = new PhantomTexture(ThreeReelBB_AtlasTexture, 0.071875f, 0.08194444f, new PhantomRect(0.33007812f, 0.8847656f, 0.08984375f, 0.115234375f));
			this.returnToGameButtonTextures[3] = new PhantomTexture(ThreeReelBB_AtlasTexture, 0.0765625f, 0.0875f, new PhantomRect(0.6875f, 0.796875f, 0.095703125f, 0.123046875f));
		}

		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();
		}

		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
		}

		/// <summary>
		/// Maps characters to atlas regions for four fonts. obderelAtlasTexture,
		/// obderelAtlasTexture2 and LED_REDTexture must already be loaded. Only the characters
		/// added here are mapped, so these fonts carry digits plus, for the LED and dashboard
		/// fonts, a few punctuation marks.
		/// </summary>
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
		
			this.obderelLinesPlayedFont = new PhantomFont(this.obderelAtlasTexture, 1024f, 512f);
			this.obderelLinesPlayedFont.AddCharacter('0', new PhantomRect(0.71972656f, 0.16015625f, 0.0234375f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('1', new PhantomRect(0.7451172f, 0.16015625f, 0.015625f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('2', new PhantomRect(0.7705078f, 0.16015625f, 0.024414062f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('3', new PhantomRect(0.79589844f, 0.16015625f, 0.022460938f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('4', new PhantomRect(0.82128906f, 0.16015625f, 0.0234375f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('5', new PhantomRect(0.8466797f, 0.16015625f, 0.0234375f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('6', new PhantomRect(0.8720703f, 0.16015625f, 0.0234375f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('7', new PhantomRect(0.89746094f, 0.16015625f, 0.022460938f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('8', new PhantomRect(0.92285156f, 0.16015625f, 0.022460938f, 0.044921875f));
			this.obderelLinesPlayedFont.AddCharacter('9', new PhantomRect(0.9482422f, 0.16015625f, 0.0234375f, 0.044921875f));
			// Anchored once here; RenderSlotCaseButtons replaces its text with the current line
			// count on every draw.
			this.obderelLinesPlayedText = new PhantomText(this.obderelLinesPlayedFont);
			this.obderelLinesPlayedText.SetAnchorPosition(0.3984375f, 0.93541664f);

			this.obderelCreditsPerLineFont = new PhantomFont(this.obderelAtlasTexture, 1024f, 512f);
			this.obderelCreditsPerLineFont.AddCharacter('0', new PhantomRect(0.71972656f, 0.21289062f, 0.022460938f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('1', new PhantomRect(0.7441406f, 0.21289062f, 0.0146484375f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('2', new PhantomRect(0.7685547f, 0.21289062f, 0.022460938f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('3', new PhantomRect(0.79296875f, 0.21289062f, 0.021484375f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('4', new PhantomRect(0.8173828f, 0.21289062f, 0.022460938f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('5', new PhantomRect(0.8417969f, 0.21289062f, 0.021484375f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('6', new PhantomRect(0.86621094f, 0.21289062f, 0.0234375f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('7', new PhantomRect(0.890625f, 0.21289062f, 0.020507812f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('8', new PhantomRect(0.91503906f, 0.21289062f, 0.022460938f, 0.0390625f));
			this.obderelCreditsPerLineFont.AddCharacter('9', new PhantomRect(0.9394531f, 0.21289062f, 0.022460938f, 0.0390625f));
			// Anchored once; RenderSlotCaseButtons sets it each draw to either the raw bet per
			// line or a formatted amount, depending on CONFIG_bShouldDisplayBetPerLineAsCredit.
			this.obderelCreditsPerLineText = new PhantomText(this.obderelCreditsPerLineFont);
			this.obderelCreditsPerLineText.SetAnchorPosition(0.5925781f, 0.9291667f);

			// Besides digits, the LED font maps '$', '.' and ',', so the formatted amounts that
			// the meters show can render with this single font.
			ledFont = new PhantomFont(this.LED_REDTexture, 256f, 64f);
			this.ledFont.AddCharacter('0', new PhantomRect(0f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('1', new PhantomRect(0.0742f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('2', new PhantomRect(0.1484f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('3', new PhantomRect(0.2227f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('4', new PhantomRect(0.2969f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('5', new PhantomRect(0.3711f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('6', new PhantomRect(0.4453f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('7', new PhantomRect(0.5195f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('8', new PhantomRect(0.5938f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('9', new PhantomRect(0.668f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('$', new PhantomRect(0.7422f, 0f, 0.0742f, 0.625f));
			this.ledFont.AddCharacter('.', new PhantomRect(0.8164f, 0f, 0.0195f, 0.625f));
			this.ledFont.AddCharacter(',', new PhantomRect(0.8359f, 0f, 0.0234f, 0.625f));

			obderelDashboardCreditsFont = new PhantomFont(obderelAtlasTexture2, 1024f, 1024f);
			obderelDashboardCreditsFont.AddCharacter('0', new PhantomRect(0.3154297f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('1', new PhantomRect(0.33203125f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('2', new PhantomRect(0.3486328f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('3', new PhantomRect(0.36523438f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('4', new PhantomRect(0.38183594f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('5', new PhantomRect(0.3984375f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('6', new PhantomRect(0.41503906f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('7', new PhantomRect(0.43164062f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('8', new PhantomRect(0.4482422f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter('9', new PhantomRect(0.46484375f, 0.34960938f, 0.015625f, 0.024414062f));
			obderelDashboardCreditsFont.AddCharacter(',', new PhantomRect(0.4814453f, 0.34960938f, 0.015625f, 0.024414062f));
		}

		/// <summary>
		/// All five meter texts use ledFont, so InitPhantomFonts must run first. Each is
		/// right-aligned and middle-aligned, so a growing value extends leftward from its anchor
		/// instead of running past the meter's right side.
		/// </summary>
		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();

			linesMeterText = new PhantomText(ledFont);
			linesMeterText.SetRightAligned();
			linesMeterText.SetMiddleAligned();
			linesBetMeterText = new PhantomText(ledFont);
			linesBetMeterText.SetRightAligned();
			linesBetMeterText.SetMiddleAligned();
			totalBetMeterText = new PhantomText(ledFont);
			totalBetMeterText.SetRightAligned();
			totalBetMeterText.SetMiddleAligned();
			winMeterText = new PhantomText(ledFont);
			winMeterText.SetRightAligned();
			winMeterText.SetMiddleAligned();
			creditsMeterText = new PhantomText(ledFont);
			creditsMeterText.SetRightAligned();
			creditsMeterText.SetMiddleAligned();

			// The two layouts differ only in the x anchors; every meter text shares the y anchor
			// 0.78680557.
			if (bUsingMobileUILayout)
			{
				linesMeterText.SetAnchorPosition(0.2890625f, 0.78680557f);
				linesBetMeterText.SetAnchorPosition(0.38671875f, 0.78680557f);
				totalBetMeterText.SetAnchorPosition(0.484375f, 0.78680557f);
				winMeterText.SetAnchorPosition(0.8070313f, 0.78680557f);
				creditsMeterText.SetAnchorPosition(0.64765626f, 0.78680557f);
			}
			else
			{
				linesMeterText.SetAnchorPosition(0.24453124f, 0.78680557f);
				linesBetMeterText.SetAnchorPosition(0.3421875f, 0.78680557f);
				totalBetMeterText.SetAnchorPosition(0.43984374f, 0.78680557f);
				winMeterText.SetAnchorPosition(0.8515625f, 0.78680557f);
				creditsMeterText.SetAnchorPosition(0.6890625f, 0.78680557f);
			}
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
		}

		/// <summary>
		/// Builds every button and wires each to its handler and, for most, to the shared press,
		/// release and hover samples, which must already be loaded. Max bet, repeat bet and play
		/// all bind Space, and SetCaseButtonsEnabled leaves at most one of them enabled at a time.
		/// </summary>
		public override void InitButtons()
		{
			base.InitButtons();

			PhantomRect a;
			PhantomRect b;
			PhantomRect d;
			PhantomRect e;

			// The SlotUtilityFunctions helpers fill the rects through out parameters, and the same
			// locals are reused for every button. Each helper call must therefore come right
			// before the constructor that consumes its results.
			SlotUtilityFunctions.GetOBDERELCollectButtonRects(out a, out b, out d, out e, m_eSlotType);
			collectButton = new PhantomButton(a, b, obderelAtlasTexture, d, e);
			collectButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleCashOutButtonEvent(ev); };
			collectButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			collectButton.SetKeybind(KeyCode.C);

			SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects(out a, out b, out d, out e, m_eSlotType);
			linesPlayedMinusButton = new PhantomButton(a, b, obderelAtlasTexture, d, e);
			linesPlayedMinusButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleSelectLinesMinusButtonEvent(ev); };
			linesPlayedMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

			SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects(out a, out b, out d, out e, m_eSlotType);
			linesPlayedPlusButton = new PhantomButton(a, b, obderelAtlasTexture, d, e);
			linesPlayedPlusButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleSelectLinesButtonEvent(ev); };
			linesPlayedPlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			linesPlayedPlusButton.SetKeybind(KeyCode.L);

			SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(out a, out b, out d, out e, m_eSlotType);
			creditsPerLineMinusButton = new PhantomButton(a, b, obderelAtlasTexture, d, e);
			creditsPerLineMinusButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleBetPerLineMinusButtonEvent(ev); };
			creditsPerLineMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

			SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(out a, out b, out d, out e, m_eSlotType);
			creditsPerLinePlusButton = new PhantomButton(a, b, obderelAtlasTexture, d, e);
			creditsPerLinePlusButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleBetPerLineButtonEvent(ev); };
			creditsPerLinePlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			creditsPerLinePlusButton.SetKeybind(KeyCode.N);

			PhantomRect c;
			SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(out a, out b, out c, out d, out e, m_eSlotType);
			obderelMaxBetButton = new PhantomButton(a, b, obderelAtlasTexture, c, d, e);
			// All three Space-bound buttons route to HandlePlayRepeatBetButtonEvent; the visible
			// one changes only the look, not the handler.
			obderelMaxBetButton.buttonEventHandler = delegate(ButtonEvent ev) { HandlePlayRepeatBetButtonEvent(ev); };
			obderelMaxBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelMaxBetButton.SetKeybind(KeyCode.Space);

			SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(out a, out b, out c, out d, out e, m_eSlotType);
			obderelRepeatBetButton = new PhantomButton(a, b, obderelAtlasTexture, c, d, e);
			obderelRepeatBetButton.buttonEventHandler = delegate(ButtonEvent ev) { HandlePlayRepeatBetButtonEvent(ev); };
			obderelRepeatBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelRepeatBetButton.SetKeybind(KeyCode.Space);

			SlotUtilityFunctions.GetOBDERELPlayButtonRects(out a, out b, out c, out d, out e, m_eSlotType);
			obderelPlayButton = new PhantomButton(a, b, obderelAtlasTexture, c, d, e);
			obderelPlayButton.buttonEventHandler = delegate(ButtonEvent ev) { HandlePlayRepeatBetButtonEvent(ev); };
			obderelPlayButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelPlayButton.SetKeybind(KeyCode.Space);

			this.reelOverlay = new PhantomTexture(this.ThreeReelBB_AtlasTexture, 0.16015625f, 0.36666667f, new PhantomRect(0.79785156f, 0.4609375f, 0.20019531f, 0.515625f));
			
			// The two layouts differ only in the pays button's x center (0.20664063 against
			// 0.16210938); the atlas regions for its states are the same.
			if (bUsingMobileUILayout)
			{
				paysButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.20664063f, 0.7895833f, 0.06015625f, 0.079166666f), PhantomUtil.CreateRectFromCenterCoord(0.20664063f, 0.7895833f, 0.06015625f, 0.079166666f), this.ThreeReelBB_AtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.5776367f, 0.51464844f, 0.07519531f, 0.111328125f), PhantomUtil.CreateRectFromCenterCoord(0.6538086f, 0.51464844f, 0.07519531f, 0.111328125f), PhantomUtil.CreateRectFromCenterCoord(0.6538086f, 0.51464844f, 0.07519531f, 0.111328125f));
			}
			else
			{
				paysButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.16210938f, 0.7895833f, 0.06015625f, 0.079166666f), PhantomUtil.CreateRectFromCenterCoord(0.16210938f, 0.7895833f, 0.06015625f, 0.079166666f), this.ThreeReelBB_AtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.5776367f, 0.51464844f, 0.07519531f, 0.111328125f), PhantomUtil.CreateRectFromCenterCoord(0.6538086f, 0.51464844f, 0.07519531f, 0.111328125f), PhantomUtil.CreateRectFromCenterCoord(0.6538086f, 0.51464844f, 0.07519531f, 0.111328125f));
			}

			paysButton.buttonEventHandler = delegate(ButtonEvent ev) { HandlePaysButton(ev); };
			paysButton.AddDisabledUVRect(PhantomUtil.CreateRectFromCenterCoord(0.72998047f, 0.51464844f, 0.07519531f, 0.111328125f));
			paysButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			paysButton.SetKeybind(KeyCode.Comma);

			topglassButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.846875f, 0.7138889f, 0.0796875f, 0.094444446f), PhantomUtil.CreateRectFromCenterCoord(0.846875f, 0.7138889f, 0.0796875f, 0.094444446f), this.ThreeReelBB_AtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.37402344f, 0.8203125f, 0.099609375f, 0.1328125f), PhantomUtil.CreateRectFromCenterCoord(0.47460938f, 0.8203125f, 0.099609375f, 0.1328125f), PhantomUtil.CreateRectFromCenterCoord(0.47460938f, 0.8203125f, 0.099609375f, 0.1328125f));
			topglassButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleTopglassButton(ev); };

			// Built from the prebuilt returnToGameButtonTextures rather than atlas rects, so
			// InitPhantomTextures must run before this.
			returnToGameButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.8359375f, 0.6319444f, 0.0796875f, 0.094444446f), PhantomUtil.CreateRectFromCenterCoord(0.8359375f, 0.6319444f, 0.0796875f, 0.094444446f), this.returnToGameButtonTextures[0], this.returnToGameButtonTextures[1], this.returnToGameButtonTextures[2], this.returnToGameButtonTextures[3]);
			returnToGameButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleReturnFromTopglassButton(ev); };

			paysPageLeftButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.175f, 0.80625f, 0.071875f, 0.090277776f), PhantomUtil.CreateRectFromCenterCoord(0.175f, 0.80625f, 0.071875f, 0.090277776f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.091796875f, 0.13085938f, 0.1796875f, 0.25390625f), PhantomUtil.CreateRectFromCenterCoord(0.091796875f, 0.13085938f, 0.1796875f, 0.25390625f), PhantomUtil.CreateRectFromCenterCoord(0.091796875f, 0.38867188f, 0.1796875f, 0.25390625f));
			paysPageLeftButton.buttonEventHandler = delegate(ButtonEvent ev) { HandlePaysPageLeftButton(ev); };
			paysPageLeftButton.AddDisabledUVRect(PhantomUtil.CreateRectFromCenterCoord(0.091796875f, 0.64453125f, 0.1796875f, 0.25390625f));
			paysPageLeftButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			// paysButton also binds Comma. HandleInput updates this left-page button only in
			// SHOWING_PAYCHARTS and the pays button only otherwise, so the key reaches just one of
			// them in any frame.
			paysPageLeftButton.SetKeybind(KeyCode.Comma);

			paysPageRightButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.828125f, 0.80625f, 0.071875f, 0.090277776f), PhantomUtil.CreateRectFromCenterCoord(0.828125f, 0.80625f, 0.071875f, 0.090277776f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.2734375f, 0.13085938f, 0.1796875f, 0.25390625f), PhantomUtil.CreateRectFromCenterCoord(0.2734375f, 0.13085938f, 0.1796875f, 0.25390625f), PhantomUtil.CreateRectFromCenterCoord(0.2734375f, 0.38867188f, 0.1796875f, 0.25390625f));
			paysPageRightButton.buttonEventHandler = delegate(ButtonEvent ev) { HandlePaysPageRightButton(ev); };
			paysPageRightButton.AddDisabledUVRect(PhantomUtil.CreateRectFromCenterCoord(0.2734375f, 0.64453125f, 0.1796875f, 0.25390625f));
			paysPageRightButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			paysPageRightButton.SetKeybind(KeyCode.Period);

			paysReturnButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.49960938f, 0.8048611f, 0.07421875f, 0.093055554f), PhantomUtil.CreateRectFromCenterCoord(0.49960938f, 0.8048611f, 0.07421875f, 0.093055554f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.4580078f, 0.6425781f, 0.18554688f, 0.26171875f), PhantomUtil.CreateRectFromCenterCoord(0.4580078f, 0.6425781f, 0.18554688f, 0.26171875f), PhantomUtil.CreateRectFromCenterCoord(0.4580078f, 0.6425781f, 0.18554688f, 0.26171875f));
			paysReturnButton.buttonEventHandler = delegate(ButtonEvent ev) { HandlePaysReturnButton(ev); };
			paysReturnButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

			// Uses the same rects and atlas regions as paysReturnButton. Draw enables this one
			// only when payglassState is 2, and the pays return only when payglassState is 1, so
			// the two never overlap in use.
			selectDenomReturnButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.49960938f, 0.8048611f, 0.07421875f, 0.093055554f), PhantomUtil.CreateRectFromCenterCoord(0.49960938f, 0.8048611f, 0.07421875f, 0.093055554f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.4580078f, 0.6425781f, 0.18554688f, 0.26171875f), PhantomUtil.CreateRectFromCenterCoord(0.4580078f, 0.6425781f, 0.18554688f, 0.26171875f), PhantomUtil.CreateRectFromCenterCoord(0.4580078f, 0.6425781f, 0.18554688f, 0.26171875f));
			selectDenomReturnButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleSelectDenomReturnButton(ev); };

			// Four choices in order: PENNY, NICKEL, DIME and QUARTER, each routed to its own
			// handler. Draw enables, updates and draws them only while payglassState is 2, and
			// only outside the mobile layout.
			this.denomSelectButtons = new PhantomButton[4];
			this.denomSelectButtons[0] = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.37265626f, 0.16944444f, 0.0640625f, 0.108333334f), PhantomUtil.CreateRectFromCenterCoord(0.37265626f, 0.16944444f, 0.0640625f, 0.108333334f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.4453125f, 0.15625f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.4453125f, 0.15625f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.4453125f, 0.15625f, 0.16015625f, 0.3046875f));
			this.denomSelectButtons[0].buttonEventHandler = delegate(ButtonEvent ev) { HandleDenomSelectButton1(ev); };
			this.denomSelectButtons[1] = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.45859376f, 0.16944444f, 0.0640625f, 0.108333334f), PhantomUtil.CreateRectFromCenterCoord(0.45859376f, 0.16944444f, 0.0640625f, 0.108333334f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.6074219f, 0.15625f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.6074219f, 0.15625f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.6074219f, 0.15625f, 0.16015625f, 0.3046875f));
			this.denomSelectButtons[1].buttonEventHandler = delegate(ButtonEvent ev) { HandleDenomSelectButton2(ev); };
			this.denomSelectButtons[2] = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.5445312f, 0.16944444f, 0.0640625f, 0.108333334f), PhantomUtil.CreateRectFromCenterCoord(0.5445312f, 0.16944444f, 0.0640625f, 0.108333334f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.76953125f, 0.15625f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.76953125f, 0.15625f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.76953125f, 0.15625f, 0.16015625f, 0.3046875f));
			this.denomSelectButtons[2].buttonEventHandler = delegate(ButtonEvent ev) { HandleDenomSelectButton3(ev); };
			this.denomSelectButtons[3] = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.6304687f, 0.16944444f, 0.0640625f, 0.108333334f), PhantomUtil.CreateRectFromCenterCoord(0.6304687f, 0.16944444f, 0.0640625f, 0.108333334f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.6328125f, 0.46484375f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.6328125f, 0.46484375f, 0.16015625f, 0.3046875f), PhantomUtil.CreateRectFromCenterCoord(0.6328125f, 0.46484375f, 0.16015625f, 0.3046875f));
			this.denomSelectButtons[3].buttonEventHandler = delegate(ButtonEvent ev) { HandleDenomSelectButton4(ev); };

			selectDenomButton = new PhantomButton(PhantomUtil.CreateRectFromCenterCoord(0.50078124f, 0.7888889f, 0.08125f, 0.10694444f), PhantomUtil.CreateRectFromCenterCoord(0.50078124f, 0.8284722f, 0.08125f, 0.023611112f), this.ThreeReelHelpAtlasTexture, PhantomUtil.CreateRectFromCenterCoord(0.051757812f, 0.9794922f, 0.1015625f, 0.033203125f), PhantomUtil.CreateRectFromCenterCoord(0.15429688f, 0.9794922f, 0.1015625f, 0.033203125f), PhantomUtil.CreateRectFromCenterCoord(0.25683594f, 0.9794922f, 0.1015625f, 0.033203125f));
			selectDenomButton.buttonEventHandler = delegate(ButtonEvent ev) { HandleSelectDenomButton(ev); };
			selectDenomButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
		}

		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
		}

		/// <summary>
		/// After the base draws the plate, and only in SHOWING_REELS, draws the five meter
		/// backgrounds and then refreshes and draws their texts. Because the texts are rebuilt on
		/// every draw, the meters follow the bet, win and credit fields without any separate update
		/// call.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			if (m_eRenderState == RenderStates.SHOWING_REELS)
			{
				if (bUsingMobileUILayout)
				{
					linesMeterPhantomTexture.DrawMid(0.27382812f, 0.79375f, (RenderTransform)null);
					lineBetMeterPhantomTexture.DrawMid(0.35429686f, 0.79375f, (RenderTransform)null);
					totalBetMeterPhantomTexture.DrawMid(0.4519531f, 0.79375f, (RenderTransform)null);
					creditsMeterPhantomTexture.DrawMid(0.5824219f, 0.79375f, (RenderTransform)null);
					winMeterPhantomTexture.DrawMid(0.74492186f, 0.79375f, (RenderTransform)null);
				}
				else
				{
					linesMeterPhantomTexture.DrawMid(0.22929688f, 0.79375f, (RenderTransform)null);
					lineBetMeterPhantomTexture.DrawMid(0.30976564f, 0.79375f, (RenderTransform)null);
					totalBetMeterPhantomTexture.DrawMid(0.4074219f, 0.79375f, (RenderTransform)null);
					creditsMeterPhantomTexture.DrawMid(0.6269531f, 0.79375f, (RenderTransform)null);
					winMeterPhantomTexture.DrawMid(0.78945315f, 0.79375f, (RenderTransform)null);
				}

				// The lines meter shows the raw count. The others go through GetCreditsString with
				// the current denomination; the total bet is bet per line times lines, so 3 per
				// line on 9 lines shows 27, in credits or money depending on CONFIG_usingCredits.
				linesMeterText.SetText(m_iPaylinesBetCount.ToString());
				this.linesBetMeterText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
				this.totalBetMeterText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine * m_iPaylinesBetCount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));

				// During free spins, the win meter shows the accumulated free-spin total instead
				// of the last spin's win.
				if (!IsDoingFreeSpins)
				{
					this.winMeterText.SetText(PhantomSlotUtil.GetCreditsString(m_iWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
				}
				else
				{
					this.winMeterText.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
				}
				
				this.creditsMeterText.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));

				// On mobile each text is drawn with a width limit: 0.015625 for lines, 0.0625 for
				// each bet meter, and 0.1171875 for win and credits.
				if (bUsingMobileUILayout)
				{
					this.linesMeterText.DrawWithinWidth(0.015625f);
					this.linesBetMeterText.DrawWithinWidth(0.0625f);
					this.totalBetMeterText.DrawWithinWidth(0.0625f);
					this.winMeterText.DrawWithinWidth(0.1171875f);
					this.creditsMeterText.DrawWithinWidth(0.1171875f);
				}
				else
				{
					this.linesMeterText.Draw(null);
					this.linesBetMeterText.Draw(null);
					this.totalBetMeterText.Draw(null);
					this.winMeterText.Draw(null);
					this.creditsMeterText.Draw(null);
				}
			}
		}

		/// <summary>
		/// Starts the jackpot loop once the intro has had 5850 ms. The flag is cleared before the
		/// fade-in, so the loop starts only once per jackpot.
		/// </summary>
		public override void UpdateSlot()
		{
			base.UpdateSlot();
			
			if (this.jackpotSoundPlaying)
			{
				if ((float)PhantomUtil.PhantomGetTimeMS() - this.jackpountSoundTimer >= 5850.0f)
				{
					this.jackpotSoundPlaying = false;
					this.jackpotLoopSound.SetFadeIn(100.0f, 100.0f, 2);
				}
			}
		}

		/// <summary>
		/// Maps an abstract action onto game calls. Most cases try the normal operation first and
		/// otherwise, in SHOWING_PAYOUTS, finish the count-up with AwardRemainingCredits, so a
		/// second press skips the animation. Insufficient-funds events are broadcast only in
		/// betting or payout states, when credits fall short of the bet needed.
		/// </summary>
		public override void FireAction(SlotActions action)
		{
			switch (action)
			{
				case SlotActions.MAX_BET:
				{
					// Computed before the branches and read only outside free spins. The division
					// applies to the payline term alone: with m_iFeatureBet 0, GetMaxBetPerLine
					// returning 10, 9 paylines and m_iLinesPerBet 1, it is 0 + 90 / 1 = 90.
					// m_iLinesPerBet must be nonzero, or the integer division throws
					// DivideByZeroException.
					long maxBetAmount = this.m_iFeatureBet * this.GetMaxBetPerLine() + (long)this.m_iNumberOfPaylines * this.GetMaxBetPerLine() / this.m_iLinesPerBet;
					// During free spins, the max-bet action acts as repeat bet, skill stop, or
					// finish payouts; it never places a max bet or reports low funds.
					if (this.IsDoingFreeSpins)
					{
						if (this.OkToFireRepeatBet())
						{
							this.DoPlayRepeatBet();
						}
						else if (this.OkayToDoSkillStop())
						{
							this.DoSkillStop();
						}
						else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							AwardRemainingCredits();
						}
					}
					else if (this.OkToFireMaxBet())
					{
						this.DoMaxBet();
					}
					else if (this.OkayToDoSkillStop())
					{
						this.DoSkillStop();
					}
					else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// Credits are checked again after the count-up finishes, because even with
						// the win added they may still fall short of a max bet.
						AwardRemainingCredits();
						if (this.m_iCredits < maxBetAmount)
						{
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					else if (this.m_iCredits < maxBetAmount && this.m_eGameState == GameStates.PLACING_BETS)
					{
						SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
					}
					break;
				}
				// Repeat bet uses the current total bet. In the payouts branch, the low-funds
				// event is held back during free spins.
				case SlotActions.PLAY_REPEAT_BET:
					if (this.OkToFireRepeatBet())
					{
						this.DoPlayRepeatBet();
					}
					else
					{
						if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							AwardRemainingCredits();
							if (this.m_iCredits < this.GetTotalBetAmount())
							{
								if (!this.IsDoingFreeSpins)
								{
									SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
								}
							}
						}
						else if (this.m_iCredits < this.GetTotalBetAmount() && (this.m_eGameState == GameStates.PLACING_BETS || this.m_eGameState == GameStates.SHOWING_PAYOUTS))
						{
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					break;
				case SlotActions.BET_ONE_CREDIT:
				{
					if (this.OkToFireBetOneCredit())
					{
						this.DoBetOneCredit();
					}
					else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					break;
				}
				case SlotActions.BET_ONE_PAYLINE:
				{
					if (this.OkToFireBetOnePayline())
					{
						// If the last spin's count-up has finished, returns to betting first:
						// clears the winning lines, idles all symbols and zeroes the win, so the
						// old win is not shown against the new line count.
						if (IsCountupAndSpinCompleted())
						{
							this.m_eGameState = GameStates.PLACING_BETS;
							this.ClearWinningLines();
							this.SetAllSymbolsState(SymbolStates.IDLE);
							this.m_iWinAmount = 0L;
						}
						this.DoBetOnePayline();
					}
					else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					break;
				}
				case SlotActions.BET_ONE_LESS_CREDIT:
				{
					if (this.OkToFireBetOneLessCredit())
					{
						this.DoBetOneLessCredit();
					}
					else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					break;
				}
				case SlotActions.BET_ONE_LESS_PAYLINE:
				{
					// Mirrors BET_ONE_PAYLINE: the previous spin's result is cleared before the
					// line count drops.
					if (this.OkToFireBetOneLessPayline())
					{
						if (IsCountupAndSpinCompleted())
						{
							this.m_eGameState = GameStates.PLACING_BETS;
							this.ClearWinningLines();
							this.SetAllSymbolsState(SymbolStates.IDLE);
							this.m_iWinAmount = 0L;
						}
						this.DoBetOneLessPayline();
					}
					else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					break;
				}
				case SlotActions.SHOW_PREVIOUS_PAYCHART:
					if (OkToShowOrChangePaychart())
					{
						DoShowPreviousPaychart();
					}
					break;
				case SlotActions.SHOW_PAYCHART:
				{
					if (this.OkToShowOrChangePaychart())
					{
						DoShowNextPaychart();
					}
					else if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// SHOW_PAYCHART also finishes payouts during SHOWING_FIVE_OF_A_KIND,
						// unlike SHOW_NEXT_PAYCHART, which only opens or changes charts.
						AwardRemainingCredits();
					}
					else if (this.m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						AwardRemainingCredits();
					}
					break;
				}
				case SlotActions.SHOW_NEXT_PAYCHART:
					if (this.OkToShowOrChangePaychart())
					{
						DoShowNextPaychart();
					}
					break;
				case SlotActions.CLOSE_PAYCHARTS:
					if (this.OkToShowOrChangePaychart())
					{
						DoClosePaycharts();
					}
					break;
				case SlotActions.SHOW_INSERT_MONEY:
					if (this.OkToShowInsertMoneyDiaglogue())
					{
						DoShowInsertMoney();
					}
					break;
				case SlotActions.FINISH_PAYOUTS:
					AwardRemainingCredits();
					break;
				// Both actions share the same guard; the flag passed to DoCashOut tells it whether
				// the forced variant came in.
				case SlotActions.CASH_OUT:
				case SlotActions.FORCE_CASH_OUT:
					if (this.OkToFireCashOut())
					{
						this.DoCashOut(action == SlotActions.FORCE_CASH_OUT);
					}
					break;
			}
		}

		/// <summary>
		/// After the base repeats the bet, the case shows the repeat-bet button (state 2); DoMaxBet
		/// below does the same.
		/// </summary>
		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();
			m_iMaxRepeatPlayState = 2;
		}

		public override void DoMaxBet()
		{
			base.DoMaxBet();
			m_iMaxRepeatPlayState = 2;
		}

		/// <summary>
		/// Runs the game-state step first and then the layer updates for the current render state;
		/// INSERTING_MONEY and any unlisted state run no step. SHOWING_PAYCHARTS keeps updating the
		/// reel layers under the overlay but runs UpdatePaycharts in place of
		/// UpdateGameOverlayLayer, and SHOWING_BONUS updates only the bonus.
		/// </summary>
		public override void UpdateGameState()
		{
			switch (m_eGameState)
			{
				case GameStates.INSERTING_MONEY:
					break;
				case GameStates.PLACING_BETS:
					UpdatePlacingBetsState();
					break;
				case GameStates.SHOWING_PAYOUTS:
					if (IsDoingFreeSpins)
						UpdateFreeSpinsPayingOutState();
					else
						UpdatePayingOutState();
					break;
				case GameStates.SPINNING_REELS:
					UpdateSpinningReelsState();
					break;
				case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
					UpdateFreeSpinsTriggeredState();
					break;
				case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
					UpdateTransitionOutOfFreeSpinMode();
					break;
				case GameStates.TRANSITION_OUT_OF_BONUS:
					this.UpdateTransitionOutOfBonusRound();
					break;
				case GameStates.SHOWING_BONUS_TRIGGERED:
					UpdateBonusTriggeredState();
					break;
			}
			switch (m_eRenderState)
			{
				case RenderStates.SHOWING_REELS:
					UpdateReelPlateLayer();
					UpdatePreSymbolLayer();
					UpdateSymbolsLayer();
					UpdateSavedSymbolsLayer();
					UpdateSymbolOverlayLayer();
					UpdatePaylineLayer();
					UpdatePaylineOverlayLayer();
					UpdateGameOverlayLayer();
					break;
				case RenderStates.SHOWING_PAYCHARTS:
					UpdateReelPlateLayer();
					UpdatePreSymbolLayer();
					UpdateSymbolsLayer();
					UpdateSavedSymbolsLayer();
					UpdateSymbolOverlayLayer();
					UpdatePaylineLayer();
					UpdatePaylineOverlayLayer();
					UpdatePaycharts();
					break;
				case RenderStates.SHOWING_BONUS:
					UpdateBonus();
					break;
			}
		}

		/// <summary>
		/// Empty hook that RenderSlotCaseButtons calls after enabling the case buttons and before
		/// drawing them, so a subclass can draw its own reel-plate buttons in that order.
		/// </summary>
		public virtual void RenderReelPlateButtons()
		{
		}

		/// <summary>
		/// Resets the case buttons' enabled state only in SHOWING_REELS; in other render states
		/// they keep their last state but are still drawn. The lines-played and credits-per-line
		/// texts are refreshed on every call.
		/// </summary>
		public override void RenderSlotCaseButtons()
		{
			if (m_eRenderState == RenderStates.SHOWING_REELS)
				SetCaseButtonsEnabled(!this.bInputDisabled);

			RenderReelPlateButtons();

			collectButton.Draw();
			linesPlayedMinusButton.Draw();
			linesPlayedPlusButton.Draw();
			obderelLinesPlayedText.SetText(m_iPaylinesBetCount.ToString());
			obderelLinesPlayedText.Draw(null);
			creditsPerLineMinusButton.Draw();
			creditsPerLinePlusButton.Draw();

			// The config picks between the raw count, so 5 per line shows "5", and an amount
			// formatted for the current denomination.
			if (FiveReelSlotGame.CONFIG_bShouldDisplayBetPerLineAsCredit)
			{
				obderelCreditsPerLineText.SetText(m_iBetPerLine.ToString());
			}
			else
			{
				obderelCreditsPerLineText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
			}
			
			obderelCreditsPerLineText.Draw(null);

			obderelMaxBetButton.Draw();
			obderelRepeatBetButton.Draw();
			obderelPlayButton.Draw();
		}

		/// <summary>
		/// bEnabled applies only to the one Space-bound button that m_iMaxRepeatPlayState makes
		/// visible; the other two are forced hidden and disabled. Any state value other than 0, 1
		/// or 2 leaves all three as they were. The collect and bet buttons ignore bEnabled and read
		/// bInputDisabled directly, and collect also needs OkToFireCashOut.
		/// </summary>
		protected virtual void SetCaseButtonsEnabled(bool bEnabled)
		{
			if (m_iMaxRepeatPlayState == 0)
			{
				obderelMaxBetButton.SetEnabled(bEnabled);
				obderelMaxBetButton.SetVisible(true);
				obderelRepeatBetButton.SetEnabled(false);
				obderelRepeatBetButton.SetVisible(false);
				obderelPlayButton.SetEnabled(false);
				obderelPlayButton.SetVisible(false);
			}
			else if (m_iMaxRepeatPlayState == 1)
			{
				obderelMaxBetButton.SetEnabled(false);
				obderelMaxBetButton.SetVisible(false);
				obderelRepeatBetButton.SetEnabled(false);
				obderelRepeatBetButton.SetVisible(false);
				obderelPlayButton.SetEnabled(bEnabled);
				obderelPlayButton.SetVisible(true);
			}
			else if (m_iMaxRepeatPlayState == 2)
			{
				obderelMaxBetButton.SetEnabled(false);
				obderelMaxBetButton.SetVisible(false);
				obderelRepeatBetButton.SetEnabled(bEnabled);
				obderelRepeatBetButton.SetVisible(true);
				obderelPlayButton.SetEnabled(false);
				obderelPlayButton.SetVisible(false);
			}
			collectButton.SetEnabled((!bInputDisabled && OkToFireCashOut()));
			linesPlayedMinusButton.SetEnabled((!bInputDisabled));
			linesPlayedPlusButton.SetEnabled((!bInputDisabled));
			creditsPerLineMinusButton.SetEnabled((!bInputDisabled));
			creditsPerLinePlusButton.SetEnabled((!bInputDisabled));
		}

		/// <summary>
		/// Overrides with no body and no base call, so the base versions do not run; the LED meters
		/// in RenderReelPlateLayer show bet and credit values instead.
		/// </summary>
		public override void RenderCreditAndBetInformation()
		{

		}

		public override void RenderDashboardInformationText()
		{
			
		}

		public void SetMessageText(string text, PhantomColor color)
		{
		
		}

		public void SetMessagePosition(float x, float y)
		{
		
		}

		public override void RenderGameOverlay()
		{
		}

		/// <summary>
		/// In SHOWING_PAYOUTS, draws one highlight on the current winning line at reel
		/// paylineSymbolIndex, with the row taken from that payline's shape. With 500 ms steps and
		/// a 3000 ms line cycle, each line highlights reels 0, 1 and 2 for 500 ms each, then
		/// nothing for the remaining 1500 ms.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				if (this.m_iCurrentWinningLineIndex >= 0)
				{
					if (paylineSymbolIndex < m_iNumberOfReels)
					{
						paylineHighlightPhantomTexture.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(this.paylineSymbolIndex, SlotUtilityFunctions.GetPaylineShape(this.currentWinningLines[this.m_iCurrentWinningLineIndex].paylineIndex, this.m_eSlotType).GetRowForReel(this.paylineSymbolIndex), this.m_eSlotType), (RenderTransform)null);
					}
				}
			}
			else if (m_eGameState == GameStates.SPINNING_REELS)
			{
				for (int index1 = 0; index1 < m_iNumberOfReels; ++index1)
				{
					for (int index2 = 0; index2 < 3; ++index2)
					{
						if (bonusBlinkOn[index1, index2] && this.bonusBlinkState)
							paylineHighlightPhantomTexture.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(index1, index2 + 1, this.m_eSlotType), (RenderTransform)null);
					}
				}
				// The blink timer advances here, at draw time, so the flip rate follows how often
				// RenderPaylineLayer runs; the state flips even when no cell is set.
				if ((float)PhantomUtil.PhantomGetTimeMS() - this.bonusBlinkTimer >= (float)this.bonusBlinkRate)
				{
					this.bonusBlinkState = !this.bonusBlinkState;
					this.bonusBlinkTimer = (float)PhantomUtil.PhantomGetTimeMS();
				}
			}
		}

		/// <summary>
		/// Case buttons update only in SHOWING_REELS. The page buttons update only in
		/// SHOWING_PAYCHARTS, and the pays button only outside it. The return, pays-return and
		/// denomination buttons are updated from Draw instead. M fires MAX_BET on key release in
		/// any render state.
		/// </summary>
		public override void HandleInput()
		{
			base.HandleInput();

			if (m_eRenderState == RenderStates.SHOWING_REELS)
			{
				collectButton.Update();
				linesPlayedPlusButton.Update();
				creditsPerLinePlusButton.Update();
				obderelMaxBetButton.Update();
				obderelRepeatBetButton.Update();
				obderelPlayButton.Update();
				linesPlayedMinusButton.Update();
				creditsPerLineMinusButton.Update();

				if (!bUsingMobileUILayout)
				{
					// Enabled only when input is on, a cash-out is allowed, and the button is
					// visible; HandleChangeDenomButtonState sets that visibility.
					selectDenomButton.SetEnabled((!bInputDisabled && OkToFireCashOut() && selectDenomButton.GetVisible()));
					selectDenomButton.Update();
				}
			}

			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				paysPageLeftButton.Update();
				paysPageRightButton.Update();
			}
			else
			{
				paysButton.Update();
			}

			if (Input.GetKeyUp(KeyCode.M))
				FireAction(SlotActions.MAX_BET);
		}

		/// <summary>
		/// Counts the queued win into both the win and credit meters in steps, at most one step per
		/// call and only after more than 15 ms. When nothing is left it stops the counter sound and
		/// resumes free-spin music if needed. Until all winning lines have been shown it keeps
		/// pushing m_fStateUpdateTimer forward, and it runs CheckPayoutStatus when flagged.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			// Insta spins pay everything at once and zero the timer, so the 15 ms gate passes and
			// the finished branch runs in this same call.
			if (bInstaSpinsEnabled)
			{
				m_fCreditPaidOutTimer = 0.0f;
				m_iWinAmount += m_i64CreditsToPayout;
				m_iCredits += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0L;
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0.0f;
			}
			// Time since the last call that passed this gate; m_fCreditPaidOutTimer is refreshed
			// at the end of each such call.
			if ((PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer) <= 15.0)
				return;
			
			if (m_i64CreditsToPayout > 0L)
			{
				// Step sizes: a win of 40 with a total bet of 9 at 1 per line misses the jackpot
				// threshold of 500 and is under 9 × 250 = 2250, so the step is 40 / 5 = 8 and five
				// ticks pay it. A win of 1000 at 2 per line meets the threshold (1000 / 365.8
				// truncates to 2), but being under 4500 it is replaced by 1000 / 5 = 200.
				long incrementAmount = GetTotalWinAmount() / 100L;

				if (GetTotalWinAmount() >= GetJackpotThreshold())
				{
					incrementAmount = (long)(GetTotalWinAmount() / 365.8);
				}

				if (GetTotalWinAmount() < GetTotalBetAmount() * 250L && m_iBetPerLine < 50000L)
				{
					incrementAmount = GetTotalWinAmount() / 5L;
				}

				// Small wins can give a zero step; for example, 3 / 5 = 0. Forcing it to 1 keeps
				// the count-up moving one credit per tick.
				if (incrementAmount == 0L)
					incrementAmount = 1L;
				
				// The last tick pays only what remains, so the meters never pass the queued
				// amount.
				if (m_i64CreditsToPayout >= incrementAmount)
				{
					m_iWinAmount += incrementAmount;
					m_iCredits += incrementAmount;
					m_i64CreditsToPayout -= incrementAmount;
				}
				else
				{
					m_iWinAmount += m_i64CreditsToPayout;
					m_iCredits += m_i64CreditsToPayout;
					m_i64CreditsToPayout = 0L;
				}
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
			if (m_i64CreditsToPayout == 0L)
			{
				StopCreditCounterLoop();
				if (IsDoingFreeSpins)
					ContinueFreeSpinMusic();
				if (!m_bShownAllWinningPaylines)
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				if (m_bNeedToCheckPayoutStatus)
					CheckPayoutStatus();
			}
			m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Free-spin variant: the queued win moves into m_iWinAmount and m_i64FreeSpinWinAmount,
		/// not m_iCredits. Jackpot wins step by total / 250, and there is no small-win rule; for
		/// example, 3000 at 5 per line (threshold 2500) pays 12 per tick over 250 ticks.
		/// </summary>
		public override void UpdateFreeSpinsPayingOutState()
		{
			if (bInstaSpinsEnabled)
			{
				m_fCreditPaidOutTimer = 0.0f;
				m_iWinAmount += m_i64CreditsToPayout;
				m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0L;
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0.0f;
			}
			if (PhantomUtil.PhantomGetTimeMS() - this.m_fCreditPaidOutTimer <= 15.0)
				return;
			
			if (this.m_i64CreditsToPayout > 0L)
			{
				long incrementAmount = GetTotalWinAmount() / 100L;

				if (GetTotalWinAmount() >= GetJackpotThreshold())
				{
					incrementAmount = GetTotalWinAmount() / 250L;
				}

				if (incrementAmount == 0L)
					incrementAmount = 1L;
				
				if (this.m_i64CreditsToPayout >= incrementAmount)
				{
					this.m_iWinAmount += incrementAmount;
					this.m_i64FreeSpinWinAmount += incrementAmount;
					this.m_i64CreditsToPayout -= incrementAmount;
				}
				else
				{
					this.m_iWinAmount += this.m_i64CreditsToPayout;
					this.m_i64FreeSpinWinAmount += this.m_i64CreditsToPayout;
					this.m_i64CreditsToPayout = 0L;
				}
				this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
			else
			{
				this.StopCreditCounterLoop();
				if (!this.m_bShownAllWinningPaylines)
					this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				// After the count-up, m_fStateUpdateTimer keeps being refreshed until all lines
				// have been shown. CheckPayoutStatus therefore runs only once every line has been
				// seen and a further 2000 ms have passed.
				if (PhantomUtil.PhantomGetTimeMS() - this.m_fStateUpdateTimer > 2000.0)
					this.CheckPayoutStatus();
			}
			this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Settles one spin. It marks the spin paid, compares the tracked bet per line when
		/// anti-cheat is on, runs the requested payline and scatter evaluations, and broadcasts
		/// SlotEventPayout. It then queues the total win for the count-up and picks the next game
		/// state.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts)
		{
			this.m_bPaidOutThisSpin = true;
			if (SlotGame.CONFIG_AntiCheatEnabled)
			{
				this.valueTracker_BetPerLine.DoComparisonOnValue(this.betPerLineTrackerHandle, (object)this.m_iBetPerLine);
				this.slotAnalytics.RecordIsSpinClean(this.betPerLineTrackerHandle.GetIsSecure());
			}
			if (bDoPaylinePayouts)
				DoPaylinePayouts();
			if (bDoScatterPayouts)
				SetScatterPayout();

			SlotEventDispatcher.Broadcast(new SlotEventPayout(this.GetTotalWinAmount(), this.GetTotalBetAmount(), (int)this.m_eCurrentDenomination, this.bDreamWorld, this.IsDoingFreeSpins, this.PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed(), (string)null, false, (InterpreterSpinData)null));

			long totalWinAmount = GetTotalWinAmount();
			// Adds to the queue rather than replacing it, so any amount still unpaid from before
			// stays owed.
			m_i64CreditsToPayout += totalWinAmount;

			// A positive total counts as a winning spin and exactly zero as a losing one; a
			// negative total would trigger neither handler.
			if (GetTotalWinAmount() > 0L)
			{
				this.HandleWinningSpin();
			}
			else if (GetTotalWinAmount() == 0L)
			{
				this.HandleLosingSpin();
			}
			// Session stats are updated only outside free spins, with PaidForSpin telling whether
			// the spin was paid for.
			if (!IsDoingFreeSpins)
				UpdateSessionStats(PaidForSpin());
			
			if (m_i64CreditsToPayout > 0L || this.currentWinningLines.Size() > 0)
			{
				ReSortWinningLines();
				this.m_eGameState = GameStates.SHOWING_PAYOUTS;
				this.m_iCurrentWinningLineIndex = 0;
				this.m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
				this.paylineSymbolIndex = 0;
				this.paylineSymbolTimer = PhantomUtil.PhantomGetTimeMS();
				this.m_bShownAllWinningPaylines = false;
				this.m_bChangedPaylines = true;
				this.m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.currentWinningLines, this.m_iCurrentWinningLineIndex, false));
				this.SetAllWinningSymbolsToAnimate();
				this.RestartSymbolAnimations();
				this.PlayWinningSymbolSound();
				if (this.m_i64CreditsToPayout > 0L)
					this.PlayPayingOutSound();
			}
			else if (this.IsDoingFreeSpins)
			{
				this.m_eGameState = GameStates.SHOWING_PAYOUTS;
				this.m_bShownAllWinningPaylines = true;
			}
			else
			{
				this.m_eGameState = GameStates.PLACING_BETS;
				this.m_bShownAllWinningPaylines = true;
				this.CheckPayoutStatus();
			}
			this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		/// <summary>
		/// Steps the total bet up through fixed tiers at 5 per line: under 5 goes to 1 line, under
		/// 25 to 5, under 100 to 20, under 125 to 25, under 150 to 30, and under 200 to 40. At 200
		/// or more nothing changes. The count is then clamped to m_iNumberOfPaylines, so with 9
		/// lines a total of 25 steps to 20 lines, is cut to 9 (total 45), and stays 45 on the next
		/// press.
		/// </summary>
		public void HandleIncreaseBetButton(ButtonEvent e)
		{
			long totalBet = this.m_iBetPerLine * this.m_iPaylinesBetCount;

			if (totalBet < 5L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 1L;
			}
			else if (totalBet < 25L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 5L;
			}
			else if (totalBet < 100L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 20L;
			}
			else if (totalBet < 125L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 25L;
			}
			else if (totalBet < 150L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 30L;
			}
			else if (totalBet < 200L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 40L;
			}
			if (m_iPaylinesBetCount > m_iNumberOfPaylines)
				this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			// The sound is indexed by line count minus 1 and created empty if missing, so a missing
			// sound plays nothing.
			if (this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] == null)
				this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] = new PhantomSample();
			this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L].Play();
		}

		/// <summary>
		/// Steps the total bet down at 5 per line: above 125 goes to 25 lines, above 100 to 20,
		/// above 25 to 5, and above 5 to 1; 5 or less is left unchanged. For example, 45 (5 × 9)
		/// drops to 25, then to 5, then stays.
		/// </summary>
		public void HandleDecreaseBetButton(ButtonEvent e)
		{
			long totalBet = this.m_iBetPerLine * this.m_iPaylinesBetCount;

			if (totalBet > 125L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 25L;
			}
			else if (totalBet > 100L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 20L;
			}
			else if (totalBet > 25L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 5L;
			}
			else if (totalBet > 5L)
			{
				this.m_iBetPerLine = 5L;
				this.m_iPaylinesBetCount = 1L;
			}
			if (m_iPaylinesBetCount > m_iNumberOfPaylines)
				this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			if (this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] == null)
				this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] = new PhantomSample();
			this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L].Play();
		}

		/// <summary>
		/// Opens the pays overlay on page 0. It disables the pays, topglass and return-to-game
		/// buttons, enables the page and return buttons, and outside the mobile layout disables the
		/// denomination controls. payglassState 1 makes Draw and RenderPaycharts show the pays
		/// pages.
		/// </summary>
		public void HandlePaysButton(ButtonEvent e)
		{
			paysButton.SetEnabled(false);
			topglassButton.SetEnabled(false);
			returnToGameButton.SetEnabled(false);
			paysPageLeftButton.SetEnabled(true);
			paysPageRightButton.SetEnabled(true);
			paysReturnButton.SetEnabled(true);
			if (!bUsingMobileUILayout)
			{
				selectDenomButton.SetEnabled(false);
				selectDenomReturnButton.SetEnabled(false);
				for (int i = 0; i < 4; i++)
				{
					denomSelectButtons[i].SetEnabled(false);
				}
			}
			m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
			payglassState = 1;
			paysPageIndex = 0;
			m_pMenuButtonSound.Play();
		}

		/// <summary>
		/// Opens the topglass view (payglassState 0), with return-to-game as the only overlay
		/// button enabled. Draw also draws that button only in this state.
		/// </summary>
		public virtual void HandleTopglassButton(ButtonEvent e)
		{
			paysButton.SetEnabled(false);
			topglassButton.SetEnabled(false);
			returnToGameButton.SetEnabled(true);
			paysPageLeftButton.SetEnabled(false);
			paysPageRightButton.SetEnabled(false);
			paysReturnButton.SetEnabled(false);
			if (!bUsingMobileUILayout)
			{
				selectDenomButton.SetEnabled(false);
				selectDenomReturnButton.SetEnabled(false);
				for (int i = 0; i < 4; i++)
				{
					denomSelectButtons[i].SetEnabled(false);
				}
			}
			m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
			payglassState = 0;
			m_pMenuButtonSound.Play();
		}

		/// <summary>
		/// Closes the overlay back to the reels. The select-denomination button is re-enabled only
		/// if it is visible, so a button hidden by HandleChangeDenomButtonState stays off.
		/// </summary>
		public virtual void HandleReturnFromTopglassButton(ButtonEvent e)
		{
			paysButton.SetEnabled(true);
			topglassButton.SetEnabled(true);
			returnToGameButton.SetEnabled(false);
			paysPageLeftButton.SetEnabled(false);
			paysPageRightButton.SetEnabled(false);
			paysReturnButton.SetEnabled(false);
			if (!bUsingMobileUILayout)
			{
				selectDenomButton.SetEnabled(selectDenomButton.GetVisible());
				selectDenomReturnButton.SetEnabled(false);
				for (int i = 0; i < 4; i++)
				{
					denomSelectButtons[i].SetEnabled(false);
				}
			}
			m_eRenderState = RenderStates.SHOWING_REELS;
			payglassState = 0;
			m_pMenuExitButtonSound.Play();
		}

		/// <summary>
		/// The pays overlay has two pages; left always goes to page 0 and right always goes to page
		/// 1.
		/// </summary>
		public void HandlePaysPageLeftButton(ButtonEvent e)
		{
			paysPageIndex = 0;
			m_pMenuPreviousButtonSound.Play();
		}

		public void HandlePaysPageRightButton(ButtonEvent e)
		{
			paysPageIndex = 1;
			m_pMenuNextButtonSound.Play();
		}

		/// <summary>
		/// Closes the pays overlay with the same button resets and exit sound as returning from the
		/// topglass.
		/// </summary>
		public void HandlePaysReturnButton(ButtonEvent e)
		{
			paysButton.SetEnabled(true);
			topglassButton.SetEnabled(true);
			returnToGameButton.SetEnabled(false);
			paysPageLeftButton.SetEnabled(false);
			paysPageRightButton.SetEnabled(false);
			paysReturnButton.SetEnabled(false);
			if (!bUsingMobileUILayout)
			{
				selectDenomButton.SetEnabled(selectDenomButton.GetVisible());
				selectDenomReturnButton.SetEnabled(false);
				for (int i = 0; i < 4; i++)
				{
					denomSelectButtons[i].SetEnabled(false);
				}
			}
			m_eRenderState = RenderStates.SHOWING_REELS;
			payglassState = 0;
			m_pMenuExitButtonSound.Play();
		}

		/// <summary>
		/// Closes the denomination overlay with the same resets as the other returns, but plays no
		/// exit sound.
		/// </summary>
		public void HandleSelectDenomReturnButton(ButtonEvent e)
		{
			paysButton.SetEnabled(true);
			topglassButton.SetEnabled(true);
			returnFromTopglassButton.SetEnabled(false);
			returnToGameButton.SetEnabled(false);
			paysPageLeftButton.SetEnabled(false);
			paysPageRightButton.SetEnabled(false);
			paysReturnButton.SetEnabled(false);
			if (!bUsingMobileUILayout)
			{
				selectDenomButton.SetEnabled(selectDenomButton.GetVisible());
				selectDenomReturnButton.SetEnabled(false);
				for (int i = 0; i < 4; i++)
				{
					denomSelectButtons[i].SetEnabled(false);
				}
			}
			m_eRenderState = RenderStates.SHOWING_REELS;
			payglassState = 0;
		}

		/// <summary>
		/// Any positive balance is announced as a cash-out of the full amount and then zeroed
		/// before the insert-money screen opens; with zero credits no event is sent.
		/// </summary>
		public void HandleSelectDenomButton(ButtonEvent e)
		{
			if (this.m_iCredits > 0L)
			{
				SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(m_iCredits, (int)this.m_eCurrentDenomination, this.bDreamWorld, false));
				this.m_iCredits = 0L;
			}
			DoShowInsertMoney();
		}

		/// <summary>
		/// Conversion must come before the assignment, because ConvertCreditsToNewDenom reads
		/// m_eCurrentDenomination as the old denomination.
		/// </summary>
		public void HandleDenomSelectButton1(ButtonEvent e)
		{
			ConvertCreditsToNewDenom(SlotMachineDenominations.PENNY);
			this.m_eCurrentDenomination = SlotMachineDenominations.PENNY;
		}

		public void HandleDenomSelectButton2(ButtonEvent e)
		{
			ConvertCreditsToNewDenom(SlotMachineDenominations.NICKEL);
			this.m_eCurrentDenomination = SlotMachineDenominations.NICKEL;
		}

		public void HandleDenomSelectButton3(ButtonEvent e)
		{
			ConvertCreditsToNewDenom(SlotMachineDenominations.DIME);
			this.m_eCurrentDenomination = SlotMachineDenominations.DIME;
		}

		public void HandleDenomSelectButton4(ButtonEvent e)
		{
			ConvertCreditsToNewDenom(SlotMachineDenominations.QUARTER);
			this.m_eCurrentDenomination = SlotMachineDenominations.QUARTER;
		}

		/// <summary>
		/// Converts through pennies: it multiplies by the old denomination's cent value and then
		/// integer-divides by the new one. For example, 7 nickel credits become 35, and as quarters
		/// 35 / 25 = 1, with the remaining 10 cents dropped. Denominations outside the listed cases
		/// leave that step's value unchanged.
		/// </summary>
		public void ConvertCreditsToNewDenom(SlotMachineDenominations newDenom)
		{
			switch (m_eCurrentDenomination)
			{
				case SlotMachineDenominations.PENNY:
					break;
				case SlotMachineDenominations.NICKEL:
					m_iCredits *= 5L;
					break;
				case SlotMachineDenominations.DIME:
					m_iCredits *= 10L;
					break;
				case SlotMachineDenominations.QUARTER:
					m_iCredits *= 25L;
					break;
				case SlotMachineDenominations.DOLLAR:
					m_iCredits *= 100L;
					break;
				default:
					break;
			}
			switch (newDenom)
			{
				case SlotMachineDenominations.PENNY:
					break;
				case SlotMachineDenominations.NICKEL:
					m_iCredits /= 5L;
					break;
				case SlotMachineDenominations.DIME:
					m_iCredits /= 10L;
					break;
				case SlotMachineDenominations.QUARTER:
					m_iCredits /= 25L;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// After the base step, checks every reel. While none is spinning, it clears the message
		/// and fades out all three spin tracks, and it repeats this on every update for as long as
		/// the state stays SPINNING_REELS.
		/// </summary>
		public override void UpdateSpinningReelsState()
		{
			base.UpdateSpinningReelsState();
			bool bSpinningReels = false;
			int i;
			for (i = 0; i < m_iNumberOfReels; ++i)
			{
				if (slotReels[i].IsSpinning())
				{
					bSpinningReels = true;
				}
			}
			
			if (!bSpinningReels)
			{
				SetMessageText(string.Empty, new PhantomColor(1f, 1f, 1f, 1f));
				this.spinMusic[0].SetFadeOut(100f);
				this.spinMusic[1].SetFadeOut(100f);
				this.spinMusic[2].SetFadeOut(100f);
			}
		}

		/// <summary>
		/// Announces the spin and starts storyboard music. With insta spins, each unlocked reel
		/// jumps to its stop and every reel, locked ones included, fires its landed event at once
		/// with row 0. Otherwise reel n starts 150 × n ms from now (reel 2 at +300 ms), aiming at
		/// iCheatSymbols when the one-spin flag is set.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(this.m_iPaylinesBetCount, this.m_iNumberOfPaylines, this.m_iBetPerLine, this.m_iMaxBetPerLine, this.GetTotalBetAmount(true), this.GetMaxBet(), this.IsDoingFreeSpins || !this.PaidForSpin(), this.GetTotalFeatureBet(), this.m_iLinesPerBet));
			this.StartStoryboardMusic();
			int reel;
			if (bInstaSpinsEnabled)
			{
				reel = 0;
				for (; reel < this.m_iNumberOfReels; ++reel)
				{
					if (!this.IsReelLocked(reel))
						this.slotReels[reel].SetReelPosition(this.GetNewReelStop(reel));
					this.HandleReelLandedEvent(reel, 0);
				}
			}
			else
			{
				reel = 0;
				for (; reel < this.m_iNumberOfReels; ++reel)
				{
					if (this.bShouldNextSpinBeCheat)
						this.slotReels[reel].SpinReel((float)PhantomUtil.PhantomGetTimeMS() + 150.0f * (float)reel, this.GetReelSpinDuration(reel), this.iCheatSymbols[reel], ReelSpinDirections.FORWARDS);
					else
						this.slotReels[reel].SpinReel((float)PhantomUtil.PhantomGetTimeMS() + 150.0f * (float)reel, this.GetReelSpinDuration(reel), this.GetNewReelStop(reel), ReelSpinDirections.FORWARDS);
				}
			}
			// The flag covers only one spin and is cleared whichever path ran.
			bShouldNextSpinBeCheat = false;
			PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
			for (int index = 0; index < m_iNumberOfReels; ++index)
				this.slotReels[index].bAlwaysAdjustWhenStopping = true;
			// Free spins keep their own music, so the method returns before it touches the spin
			// tracks.
			if (IsDoingFreeSpins)
				return;
			
			this.spinMusic[0].Stop();
			this.spinMusic[1].Stop();
			this.spinMusic[2].Stop();
			if (!storyboardOn)
				return;
			
			if (!bInstaSpinsEnabled)
			{
				// Random.Range with integer arguments excludes the upper bound, so one of tracks
				// 0, 1 or 2 plays.
				this.spinMusic[UnityEngine.Random.Range(0, 3)].Play();
			}
		}

		/// <summary>
		/// Respins a single reel immediately, with no stagger and no sound or music changes.
		/// </summary>
		public override void SetReelToSpin(int iReel)
		{
			this.slotReels[iReel].SpinReel((float)PhantomUtil.PhantomGetTimeMS(), this.GetReelSpinDuration(iReel), this.GetNewReelStop(iReel), ReelSpinDirections.FORWARDS);
		}

		public override void StopFreeSpinMusic()
		{
			if (this.m_pSampleFreeSpinMusic != null && this.m_pSampleFreeSpinMusic.IsPlaying(0))
				this.m_pSampleFreeSpinMusic.SetFadeOut(20.0f, 100.0f, 4);
		}

		/// <summary>
		/// Wins at or above GetJackpotThreshold start the jackpot intro and the timer that
		/// UpdateSlot uses to start the loop. Smaller wins start the bang-up counter loop, unless
		/// the total bet is zero or less.
		/// </summary>
		public override void PlayPayingOutSound()
		{
			if (this.GetTotalWinAmount() >= this.GetJackpotThreshold())
			{
				this.jackpotIntroSound.Play();
				this.jackpotSoundPlaying = true;
				this.jackpountSoundTimer = (float)PhantomUtil.PhantomGetTimeMS();
			}
			else
			{
				if (m_iPaylinesBetCount * m_iBetPerLine <= 0L)
					return;
				
				this.m_pSlotCounterLoop.Start((PhantomSample)this.threeReelBangupSample, (PhantomSample)this.SndEvtBangupFastLoop40Sample, 40f);
			}
		}

		/// <summary>
		/// 500 times the bet per line, regardless of how many lines are bet: 3 per line gives 1500.
		/// It is virtual, so subclasses can change the threshold used by both payout count-ups and
		/// PlayPayingOutSound.
		/// </summary>
		public virtual long GetJackpotThreshold()
		{
			return 500 * this.m_iBetPerLine;
		}

		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
		}

		/// <summary>
		/// Steps back with wraparound: from index 0 it goes to m_iNumberOfPaycharts - 1.
		/// </summary>
		public override void DoShowPreviousPaychart()
		{
			if ((this.m_iCurrentPaychartIndex -= 1) < 0)
				this.m_iCurrentPaychartIndex = this.m_iNumberOfPaycharts - 1;
			this.m_pMenuPreviousButtonSound.Play();
		}

		/// <summary>
		/// The first call only opens the charts at index 0; later calls step forward and wrap from
		/// the last index back to 0.
		/// </summary>
		public override void DoShowNextPaychart()
		{
			if (this.m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				this.m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				this.m_iCurrentPaychartIndex = 0;
				this.m_pMenuButtonSound.Play();
			}
			else
			{
				if ((this.m_iCurrentPaychartIndex += 1) >= this.m_iNumberOfPaycharts)
					this.m_iCurrentPaychartIndex = 0;
				this.m_pMenuNextButtonSound.Play();
			}
		}

		public override void DoClosePaycharts()
		{
			this.m_eRenderState = RenderStates.SHOWING_REELS;
			this.m_iCurrentPaychartIndex = 0;
			this.m_pMenuExitButtonSound.Play();
		}

		/// <summary>
		/// The bonus render state draws only the bonus round. Otherwise the cabinet layers are
		/// drawn back to front. With charts showing, the help overlay follows, and the overlay
		/// buttons are enabled, updated and drawn here instead of in HandleInput. Without charts,
		/// the topglass, pays and denomination buttons are drawn along with the current
		/// denomination mark.
		/// </summary>
		public override void Draw()
		{
			if (this.m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				this.RenderBonusRound();
			}
			else
			{
				RenderReelPlateLayer();
				RenderCaseDenomination();
				RenderGameLogoAndInfoBanners();
				RenderSlotCaseButtons();
				RenderPreSymbolLayer();
				RenderSymbolsLayer();
				RenderSavedSymbolsLayer();
				RenderSymbolOverlayLayer();
				RenderPaylineLayer();
				RenderPaylineOverlayLayer();
				RenderCreditAndBetInformation();
				RenderDashboardInformationText();
				RenderGameOverlay();
				if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				{
					// The current region is saved before narrowing so it can be restored exactly;
					// the restore runs under the same flag as the set, so the two always pair up.
					PhantomRect unscaledDrawRegionRect = DrawUtils.GetUnscaledDrawRegionRect();
					if (OBDERELThreeReelMechanicalSlotGame.useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(OBDERELThreeReelMechanicalSlotGame.helpScreenSubRegion);
					}
					RenderPaycharts();
					if (OBDERELThreeReelMechanicalSlotGame.useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(unscaledDrawRegionRect);
					}
					// The in-game buttons are disabled on every frame the overlay is up, so they
					// cannot react underneath it.
					this.topglassButton.SetEnabled(false);
					this.paysButton.SetEnabled(false);
					this.selectDenomButton.SetEnabled(false);
					this.returnToGameButton.SetEnabled(this.payglassState == 0);
					this.returnToGameButton.Update();
					if (this.payglassState == 0)
					{
						this.returnToGameButton.Draw();
					}
					// On the pays pages, left is enabled only on page 1 and right only on page 0,
					// so each enabled button leads to the other page.
					this.paysPageLeftButton.SetEnabled(this.payglassState == 1 && this.paysPageIndex == 1);
					this.paysPageRightButton.SetEnabled(this.payglassState == 1 && this.paysPageIndex == 0);
					this.paysReturnButton.SetEnabled(this.payglassState == 1);
					this.paysReturnButton.Update();
					if (this.payglassState == 1)
					{
						paysPageLeftButton.Draw();
						paysPageRightButton.Draw();
						paysReturnButton.Draw();
					}
					if (!OBDERELThreeReelMechanicalSlotGame.bUsingMobileUILayout)
					{
						selectDenomReturnButton.SetEnabled(this.payglassState == 2);
						selectDenomReturnButton.Update();
						for (int index = 0; index < 4; ++index)
						{
							denomSelectButtons[index].SetEnabled(payglassState == 2);
							denomSelectButtons[index].Update();
						}
					}
					if (this.payglassState == 2 && !OBDERELThreeReelMechanicalSlotGame.bUsingMobileUILayout)
					{
						selectDenomReturnButton.Draw();
						for (int index = 0; index < 4; ++index)
						{
							denomSelectButtons[index].Draw();
						}
						// The mark for the current denomination is drawn over its choice button;
						// PENNY, TWO_CENTS, THREE_CENTS and unlisted values use mark 0.
						switch (m_eCurrentDenomination)
						{
							case SlotMachineDenominations.PENNY:
							case SlotMachineDenominations.TWO_CENTS:
							case SlotMachineDenominations.THREE_CENTS:
							default:
								this.selectedDenomPhantomTextures[0].DrawMid(0.37265626f, 0.16944444f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.NICKEL:
								this.selectedDenomPhantomTextures[1].DrawMid(0.45859376f, 0.16944444f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.DIME:
								this.selectedDenomPhantomTextures[2].DrawMid(0.5445312f, 0.16944444f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.QUARTER:
								this.selectedDenomPhantomTextures[3].DrawMid(0.6304687f, 0.16944444f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.DOLLAR:
								this.selectedDenomPhantomTextures[4].DrawMid(0.6304687f, 0.16944444f, (RenderTransform)null);
								break;
						}
					}
				}
				else
				{
					this.returnToGameButton.SetEnabled(false);
					this.paysPageLeftButton.SetEnabled(false);
					this.paysPageRightButton.SetEnabled(false);
					this.paysReturnButton.SetEnabled(false);
					if (!OBDERELThreeReelMechanicalSlotGame.bUsingMobileUILayout)
						this.selectDenomReturnButton.SetEnabled(false);
					// Topglass and pays are enabled only when input is on and a cash-out is
					// allowed. The topglass button is updated here, while the pays button is
					// updated in HandleInput.
					this.topglassButton.SetEnabled((!this.bInputDisabled && this.OkToFireCashOut()));
					this.topglassButton.Update();
					this.topglassButton.Draw();
					this.paysButton.SetEnabled((!this.bInputDisabled && this.OkToFireCashOut()));
					this.paysButton.Draw();
					if (!OBDERELThreeReelMechanicalSlotGame.bUsingMobileUILayout)
					{
						this.selectDenomButton.SetEnabled((!this.bInputDisabled && this.OkToFireCashOut() && this.selectDenomButton.GetVisible()));
						this.selectDenomButton.Update();
						// Draws the current denomination mark at the select button's position
						// before the button itself, so the button draws on top of it.
						switch (m_eCurrentDenomination)
						{
							case SlotMachineDenominations.PENNY:
							case SlotMachineDenominations.TWO_CENTS:
							case SlotMachineDenominations.THREE_CENTS:
							default:
								this.selectedDenomPhantomTextures[0].DrawMid(0.50078124f, 0.78541666f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.NICKEL:
								this.selectedDenomPhantomTextures[1].DrawMid(0.50078124f, 0.78541666f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.DIME:
								this.selectedDenomPhantomTextures[2].DrawMid(0.50078124f, 0.78541666f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.QUARTER:
								this.selectedDenomPhantomTextures[3].DrawMid(0.50078124f, 0.78541666f, (RenderTransform)null);
								break;
							case SlotMachineDenominations.DOLLAR:
								this.selectedDenomPhantomTextures[4].DrawMid(0.50078124f, 0.78541666f, (RenderTransform)null);
								break;
						}
						this.selectDenomButton.Draw();
					}
				}
			}
		}

		/// <summary>
		/// Draws the overlay content for payglassState. Pays page 0 shows the win-lines title and
		/// diagram, and page 1 the additional-info title and paragraph. The topglass draws without
		/// its frame on mobile, using a unit-scale transform. The denomination title is rotated 90
		/// degrees and drawn only outside mobile. Any other state draws nothing.
		/// </summary>
		public override void RenderPaycharts()
		{
			if (this.payglassState == 1)
			{
				if (this.paysPageIndex == 0)
				{
					this.winLinesTitlePhantomTexture.DrawMid(0.49921876f, 0.1388889f, (RenderTransform)null);
					this.winLinesDiagramPhantomTexture.DrawMid(0.49921876f, 0.69305557f, (RenderTransform)null);
				}
				else
				{
					this.additionalInfoTitlePhantomTexture.DrawMid(0.496875f, 0.11597222f, (RenderTransform)null);
					this.additionalInfoParagraphPhantomTexture.DrawMid(0.49960938f, 0.66944444f, (RenderTransform)null);
				}
			}
			else if (this.payglassState == 0)
			{
				if (bUsingMobileUILayout)
				{
					RenderTransform renderTransform = new RenderTransform();
					renderTransform.xScale = 1f;
					renderTransform.yScale = 1f;
					this.topglassPhantomTexture.DrawMid(0.4984375f, 0.5f, renderTransform);
				}
				else
				{
					this.topglassFramePhantomTexture.DrawMid(0.5f, 0.5f, (RenderTransform)null);
					this.topglassPhantomTexture.DrawMid(0.4984375f, 0.5125f, (RenderTransform)null);
				}
			}
			else if (this.payglassState == 2)
			{
				RenderTransform renderTransform = new RenderTransform();
				renderTransform.rotate = 90f;
				if (!bUsingMobileUILayout)
				{
					this.denomSelectTitle.DrawMid(0.49921876f, 0.08611111f, renderTransform);
				}
			}
		}

		/// <summary>
		/// Runs before each spin. It clears the jackpot flag so UpdateSlot will not start the loop
		/// late, stops the jackpot sounds and the bang-up sample, fades the loop if it still
		/// reports playing, and clears every blink flag.
		/// </summary>
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();

			this.jackpotSoundPlaying = false;
			this.jackpotIntroSound.Stop();
			this.jackpotLoopSound.Stop();
			this.threeReelBangupSample.Stop();
			if (this.jackpotLoopSound.IsPlaying(0))
				this.jackpotLoopSound.SetFadeOut(100.0f, 100.0f, 8);
			for (int reel = 0; reel < this.m_iNumberOfReels; ++reel)
			{
				for (int row = 0; row < 3; ++row)
					this.bonusBlinkOn[reel, row] = false;
			}
		}
		/// <summary>
		/// Leaves the free-spin music alone if it is playing and not fading. Otherwise it fades it
		/// in, or starts it if no sample exists yet.
		/// </summary>
		public void ContinueFreeSpinMusic()
		{
			if (this.m_pSampleFreeSpinMusic != null)
			{
				if (this.m_pSampleFreeSpinMusic.IsPlaying(0) && !this.m_pSampleFreeSpinMusic.IsFading(0))
					return;
				this.m_pSampleFreeSpinMusic.SetFadeIn(1000.0f, 100.0f, 2);
			}
			else
				StartFreeSpinMusic();
		}
		/// <summary>
		/// After the base handles the landing, plays the trigger sound for that reel when any bonus
		/// symbol shows on it, then plays the reel-stop sound on every landing. Insta spins call
		/// this for all reels back to back, so these sounds start together.
		/// </summary>
		public override void HandleReelLandedEvent(int reel, int row)
		{
			base.HandleReelLandedEvent(reel, row);
			if (reel == 0 && GetNumberOfSymbolsOnReel(reel, GetBonusSymbol(), false) > 0)
				this.pSample_RODTrigger1.Play();
			if (reel == 1 && GetNumberOfSymbolsOnReel(reel, GetBonusSymbol(), false) > 0)
				this.pSample_RODTrigger2.Play();
			if (reel == 2 && GetNumberOfSymbolsOnReel(reel, GetBonusSymbol(), false) > 0)
				this.pSample_RODTrigger3.Play();
			this.sample_reelStop.Play();
		}

		/// <summary>
		/// Fades out all three spin tracks for every reel; the reel argument does not change what
		/// happens.
		/// </summary>
		public virtual void DoReelAnticipation(int reel)
		{
			this.spinMusic[0].SetFadeOut(100.0f);
			this.spinMusic[1].SetFadeOut(100.0f);
			this.spinMusic[2].SetFadeOut(100.0f);
		}

		/// <summary>
		/// For each reel, draws all six symbol rows unless the reel is fully faded out or that
		/// symbol is invisible. The y position adds the reel's scroll offset. The x position
		/// wobbles by amplitude × sin(fAmountMoved × rate + offset), so the wobble follows reel
		/// travel rather than time, and a stopped reel keeps a fixed shift.
		/// </summary>
		public override void RenderSymbolsLayer()
		{
			int reel = 0;
			int row = 0;
			float xPoint = 0.0f;
			float yPoint = 0.0f;
			for (; reel < m_iNumberOfReels; ++reel)
			{
				for (row = 0; row < 6; ++row)
				{
					if (!(slotReels[reel].iFadeState == ReelFadeState.RF_FULLY_INVISIBLE || this.slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.INVISIBLE))
					{
						PhantomPoint phantomPoint = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, this.m_eSlotType);
						xPoint = phantomPoint.x;
						yPoint = phantomPoint.y + this.slotReels[reel].fCurrentYOffset;
						// The clip rect is set and cleared around every symbol, so symbols
						// scrolled past the window are cut off at the reel edges.
						DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(this.m_eSlotType));
						this.symbolTextures[this.slotReels[reel].slotSymbolTypes[row]].DrawMid(xPoint + this.reelWiggleAmplitudes[reel] * (float)Math.Sin((double)(this.slotReels[reel].fAmountMoved * this.reelWiggleRates[reel] + this.reelWiggleOffsets[reel])), yPoint, (RenderTransform)null);
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}

		/// <summary>
		/// After the base adds a line, switches the case to the play button and plays the sound for
		/// the new line count; the count must be at least 1 for the index to be valid.
		/// </summary>
		public override void DoBetOnePayline()
		{
			base.DoBetOnePayline();
			m_iMaxRepeatPlayState = 1;
			if (this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] == null)
				this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] = new PhantomSample();
			this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L].Play();
		}

		public override void DoBetOneLessPayline()
		{
			base.DoBetOneLessPayline();
			m_iMaxRepeatPlayState = 1;
			if (this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] == null)
				this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L] = new PhantomSample();
			this.m_pLineBetSound[this.m_iPaylinesBetCount - 1L].Play();
		}
		
		/// <summary>
		/// The cycle advances before the index is read, so starting from 0 the first press plays
		/// sound 1; the method's return value is ignored and the field is used instead.
		/// </summary>
		public override void DoBetOneCredit()
		{
			base.DoBetOneCredit();
			m_iMaxRepeatPlayState = 1;
			GetBetPerLineSounds();
			if (this.m_pBetPerLineSound[m_iLinesPlayedSoundToPlay] == null)
				this.m_pBetPerLineSound[m_iLinesPlayedSoundToPlay] = new PhantomSample();
			this.m_pBetPerLineSound[m_iLinesPlayedSoundToPlay].Play();
		}

		/// <summary>
		/// Moves the shared counter through 0 → 1 → 2 → 3 → 4 → 0 and returns its new value; any
		/// value of 4 or more resets to 0.
		/// </summary>
		public int GetBetPerLineSounds()
		{
			if (m_iLinesPlayedSoundToPlay >= 4)
			{
				m_iLinesPlayedSoundToPlay = 0;
			}
			else
			{
				m_iLinesPlayedSoundToPlay += 1;
			}
			return m_iLinesPlayedSoundToPlay;
		}

		/// <summary>
		/// After the base removes a credit per line, switches the case to the play button, like the
		/// other bet changes.
		/// </summary>
		public override void DoBetOneLessCredit()
		{
			base.DoBetOneLessCredit();
			m_iMaxRepeatPlayState = 1;
			this.m_pBetPerLineSound[(int)UnityEngine.Mathf.Min(0f, this.m_iBetPerLine - 1f)].Play();
		}

		/// <summary>
		/// Stops all symbol animations, then animates only the symbols on the current winning line.
		/// For a left-to-right win it walks the first winningSymbolCount reels along the payline's
		/// rows, so a count of 2 touches reels 0 and 1, and animates matching symbols and wilds.
		/// For a specific-symbols win it animates each listed position. A negative line index
		/// leaves everything idle.
		/// </summary>
		public override void SetAllWinningSymbolsToAnimate()
		{
			this.SetAllSymbolsState(SymbolStates.IDLE);

			if (m_iCurrentWinningLineIndex >= 0)
			{
				int iReel, iSymbol, iRow;
				SlotSymbolPosition slotSymbolFor;
				WinningLineInfo winningLineInfo = currentWinningLines[m_iCurrentWinningLineIndex];
				if (winningLineInfo.winningLineType == WinningLineTypes.LEFT_TO_RIGHT)
				{
					for (iReel = 0; iReel < winningLineInfo.winningSymbolCount; ++iReel)
					{
						iRow = SlotUtilityFunctions.GetPaylineShape(winningLineInfo.paylineIndex, this.m_eSlotType).paylineIndexes[iReel];
						if (winningLineInfo.IsWinningSymbolType(this.slotReels[iReel].GetReelSymbol(iRow)) || this.slotReels[iReel].GetReelSymbol(iRow) == GetWildSymbol())
							slotReels[iReel].SetSymbolToAnimate(iRow);
					}
				}
				else if (winningLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					for (iSymbol = 0; iSymbol < winningLineInfo.symbolsOfInterest.Size(); ++iSymbol)
					{
						slotSymbolFor = winningLineInfo.symbolsOfInterest[iSymbol];
						slotReels[slotSymbolFor.reel].SetSymbolToAnimate(slotSymbolFor.row);
					}
				}
			}
		}

		/// <summary>
		/// Moves to the next winning line, wrapping to 0 and marking all lines as shown after the
		/// last one. With a single line the index stays 0, so m_bChangedPaylines is not set. The
		/// highlight restarts at reel 0, the previous sounds stop, and a new winning sound plays
		/// only during the first pass through the lines.
		/// </summary>
		public override void AdvanceWinningLines()
		{
			int indexOfCurrentLine = m_iCurrentWinningLineIndex;
			if (++m_iCurrentWinningLineIndex >= currentWinningLines.Size())
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}
			if (m_iCurrentWinningLineIndex != indexOfCurrentLine)
				m_bChangedPaylines = true;
			this.paylineSymbolIndex = 0;
			this.paylineSymbolTimer = (float)PhantomUtil.PhantomGetTimeMS();
			this.SetAllWinningSymbolsToAnimate();
			this.RestartSymbolAnimations();
			this.m_pSampleWinningSymbol.Stop();
			this.m_pSampleWinningWild.Stop();
			if (this.m_bShownAllWinningPaylines)
				return;
			
			this.PlayWinningSymbolSound();
		}
		/// <summary>
		/// Runs in SHOWING_PAYOUTS and SHOWING_FIVE_OF_A_KIND while at least one winning line
		/// exists. Two timers run here: the reel highlight steps every 500 ms, and the line
		/// advances every m_fPaylineCycleRate (3000 ms), each advance being broadcast so listeners
		/// see which line is showing.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if ((this.m_eGameState == GameStates.SHOWING_PAYOUTS || this.m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) && this.currentWinningLines.Size() >= 1)
			{
				if (PhantomUtil.PhantomGetTimeMS() - this.paylineSymbolTimer > this.paylineSymbolCycleRate)
				{
					this.paylineSymbolIndex = this.paylineSymbolIndex + 1;
					this.paylineSymbolTimer = (float)PhantomUtil.PhantomGetTimeMS();
				}
				if (PhantomUtil.PhantomGetTimeMS() - this.m_fPaylineChangedTimer > this.m_fPaylineCycleRate)
				{
					this.AdvanceWinningLines();
					this.m_fPaylineChangedTimer = (float)PhantomUtil.PhantomGetTimeMS();
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.currentWinningLines, this.m_iCurrentWinningLineIndex, false));
				}
			}
		}

		/// <summary>
		/// Winning-symbol sounds are muted during free spins.
		/// </summary>
		public override void PlayWinningSymbolSound()
		{
			if (!this.IsDoingFreeSpins)
				base.PlayWinningSymbolSound();
		}

		public override void AwardRemainingCredits()
		{
			base.AwardRemainingCredits();
		}

		/// <summary>
		/// Extra spin time for one reel: a 60% chance of 0, a 30% chance of 0 to 75 (integer
		/// Random.Range excludes 76), and a 10% chance of 75. A reel doing its slow-down adds 1500,
		/// and every reel gets 400, so the range is 400 to 1975; for example, 75 + 1500 + 400 =
		/// 1975.
		/// </summary>
		public override float GetReelSpinDuration(int reel)
		{
			float spinDuration = 0.0f;
			int rnd = UnityEngine.Random.Range(0, 100);
			if (rnd < 60)
				spinDuration = 0.0f;
			else if (rnd < 90)
				spinDuration = (float)UnityEngine.Random.Range(0, 76);
			else
				spinDuration = 75f;
			if (slotReels[reel].bDoingReelSlowDown)
				spinDuration += 1500f;
			return spinDuration + 400f;
		}

		/// <summary>
		/// Updates every reel and saved reel that exists, then lets the reels stop in order: reel 0
		/// may always stop, and each later reel may stop only once the reel to its left is done
		/// spinning.
		/// </summary>
		public override void UpdateGameObjects()
		{
			int i = 0;
			for (; i < this.m_iNumberOfReels; ++i)
			{
				if (this.slotReels[i] != null)
					this.slotReels[i].Update();
				if (this.m_SavedReels[i] != null)
					this.m_SavedReels[i].Update();
			}
			this.slotReels[0].SetOKToStopSpinning(true);

			for (i = 0; i < this.m_iNumberOfReels - 1; ++i)
			{
				if (this.slotReels[i].IsDoneSpinning())
					this.slotReels[i + 1].SetOKToStopSpinning(true);
			}
		}

		/// <summary>
		/// After the base overlay, draws one column overlay per reel at x = (387.5 + 253 × index) /
		/// 1280, giving about 0.3027, 0.5004 and 0.6980 for reels 0, 1 and 2.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			if (this.reelOverlay == null)
				return;
			
			for (int index = 0; index < this.m_iNumberOfReels; ++index)
			{
				this.reelOverlay.DrawMid((387.5f + 253.0f * (float)index) / 1280f, 0.4263889f, (RenderTransform)null);
			}
		}

		/// <summary>
		/// Only IDLE is handled, by stopping symbol animations on every reel; any other state is
		/// ignored and the base version is not called.
		/// </summary>
		public override void SetAllSymbolsState(SymbolStates symState)
		{
			if (symState != SymbolStates.IDLE)
				return;
			
			int index = 0;
			for (; index < this.m_iNumberOfReels; ++index)
			{
				this.slotReels[index].StopAllSymbolAnimations();
			}
		}
		public override void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline)
		{
			base.SetPaylinePayout(paylineSymbols, payline);
		}
		public override void RestartSymbolAnimations()
		{
		}
		protected override int GetNewReelStop(int reel)
		{
			return 0;
		}
		public override PhantomSample GetSlotSoundFilename(SoundTypes eSoundType)
		{
			switch (eSoundType)
			{
				case SoundTypes.INTRO:
					return null;
				case SoundTypes.LEVER_PULL:
					return null;
				case SoundTypes.REEL_STOP:
					return null;
				case SoundTypes.SMALL_JACKPOT:
					return null;
				case SoundTypes.LARGE_JACKPOT:
					return null;
				default:
					return null;
			}
		}
		/// <summary>
		/// Payouts are never scaled here; the multiplier is always 1.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			return 1;
		}
		/// <summary>
		/// Has no effect in the mobile layout. Otherwise the event must be a
		/// SlotEventChangeDenomButtonState, or the cast throws InvalidCastException, and its
		/// visible flag sets both visibility and enabling, so a hidden button is also disabled.
		/// </summary>
		public override void HandleChangeDenomButtonState(SlotEvent e)
		{
			if (OBDERELThreeReelMechanicalSlotGame.bUsingMobileUILayout)
				return;

			this.selectDenomButton.SetVisible(((SlotEventChangeDenomButtonState)e).visible);
			this.selectDenomButton.SetEnabled(((SlotEventChangeDenomButtonState)e).visible);
		}
		/// <summary>
		/// Gives the shared statics their defaults: no help sub-region, the full unit rectangle as
		/// that region, and the desktop layout.
		/// </summary>
		static OBDERELThreeReelMechanicalSlotGame()
		{
			OBDERELThreeReelMechanicalSlotGame.useHelpScreenSubRegion = false;
			OBDERELThreeReelMechanicalSlotGame.helpScreenSubRegion = new PhantomRect(0.0f, 0.0f, 1f, 1f);
			OBDERELThreeReelMechanicalSlotGame.bUsingMobileUILayout = false;
		}
	}
}
