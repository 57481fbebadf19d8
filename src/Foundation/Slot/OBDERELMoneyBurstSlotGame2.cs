using System;
using System.Collections.Generic;

using UnityEngine;

using RENNOTIA.Foundation.Audio;
using RENNOTIA.Foundation.Base.Class;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Event;

namespace RENNOTIA.Foundation.Slot //Type: OBDERELMoneyBurstSlotGame2 (Version 2)
{
	/// <summary>
	/// Abstract base for money-burst games. Concrete subclasses fill in the virtual hooks below
	/// (samples, tile maps, meter position, trigger sounds), and the asset bundle named in
	/// InitAssetBundles must contain every texture, sound and particle definition loaded there.
	/// </summary>
	public abstract class OBDERELMoneyBurstSlotGame2 : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Number of line-change samples created in InitAssetBundles. DoBetOnePayline and
		/// DoBetOneLessPayline pick a sample by the paylines bet count shifted right by one, so bet
		/// counts up to 99 index a filled slot.
		/// </summary>
		protected const int NUM_OF_LINE_INCREMENTS       = 50;
		/// <summary>
		/// Modulus used by PlayBonusLandSound: reel 1 plays sample 0, reel 3 plays sample 2, and
		/// reel 4 wraps back to sample 0.
		/// </summary>
		protected const int NUM_OF_BONUS_TRIGGERS        = 3;
		/// <summary>
		/// Modulus used by PlayPaylineCounterSound, so the reveal step after the sixteenth reuses
		/// the first sample.
		/// </summary>
		protected const int NUM_OF_WIN_LINE_SAMPLES      = 16;
		/// <summary>
		/// Size of the preallocated base-game bang-up loop and stinger arrays. PlayPayingOutSound
		/// caps its loop index at 6, the last slot of an array this size.
		/// </summary>
		protected const int NUM_OF_BANGUP_SAMPLES        = 7;
		/// <summary>
		/// Only the preallocated size. InitAssetBundles replaces the array with whatever
		/// GetAmbientMusicSample returns, and AmbientMusicFadeIn picks a random entry using the
		/// actual length.
		/// </summary>
		protected const int NUM_OF_AMBIENT_MUSIC_SAMPLES = 2;	
		
		/// <summary>
		/// Indexes into m_pList_FSTransitionRects. InitFreeSpinTransitionRects adds its nine
		/// rectangles in exactly this member order, so reordering these members without reordering
		/// those Add calls places the transition sprites at the wrong centres.
		/// </summary>
		protected enum FreeSpinTransitionCoords
		{
			NORTHWEST = 0,
			SOUTHEAST,
			NORTHEAST,
			SOUTHWEST,
			REDBALL,
			REDBALLOPEN,
			MESSAGE,
			GOLDRING,
			CREDITSWON,
			COUNT
		}

		/// <summary>
		/// Indexes m_pSpr_FreeSpinsRetriggerMessage. iRetriggerTracker holds one of these values, 0
		/// while in method-one free spins and 1 otherwise, and InitRetriggerBonus awards 20 or 5
		/// spins to match.
		/// </summary>
		protected enum FreeSpinRetriggerMessageTypes
		{
			TwentyMoreFreeSpins = 0,
			FiveMoreFreeSpins,
			COUNT
		}

		/// <summary>
		/// Clip region used by DrawMoneyBurstBigWin so the panel cannot draw outside the reel
		/// plate. RenderFreeSpinsTransition clips to the same numbers, written inline.
		/// </summary>
		protected PhantomRect				  rReelPlateClipRect				   = new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.8333333f);
		protected PhantomRect                 cashOutButtonRect					   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 payTablesButtonRect				   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 selectLinesPlusButtonRect			   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 selectLinesMinusButtonRect			   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 betPerLinePlusButtonRect			   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 betPerLineMinusButtonRect			   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 spinButtonRect					   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 cashOutButtonMOUVRect				   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 payTablesButtonMOUVRect			   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 selectLinesPlusButtonMOUVRect		   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 selectLinesMinusButtonMOUVRect	   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 betPerLinePlusButtonMOUVRect		   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 betPerLineMinusButtonMOUVRect		   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 maxBetButtonMOUVRect				   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 spinButtonMOUVRect				   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 cashOutButtonOCUVRect				   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 payTablesButtonOCUVRect			   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 selectLinesPlusButtonOCUVRect		   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 selectLinesMinusButtonOCUVRect	   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 betPerLinePlusButtonOCUVRect		   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 betPerLineMinusButtonOCUVRect		   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected PhantomRect                 spinButtonOCUVRect				   = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		protected Texture2D                   m_t2d_MoneyBurstAtlas;
		protected Texture2D                   m_t2d_WhiteBar;
		protected PhantomTexture              m_pTexture_BurstLinesMeter;
		protected PhantomTexture              m_pTexture_BurstLinesMeterDark;
		protected PhantomTexture              m_pTexture_BurstMeterTeeth_Silver;
		protected PhantomTexture              m_pTexture_BurstLinesMeterLight;
		protected Texture2D                   obderelMB_CreditTotalBetFont_texture;
		protected Texture2D                   obderelMB_LineMultFont_texture;
		protected Texture2D                   obderelMB_LineMultFontThin_texture;
		protected Texture2D                   obderelMB_LowerRightInfoFont_texture;
		protected Texture2D                   obderelMB_MessageFont_texture;
		protected Texture2D                   obderelMB_WinMeterFont_texture;
		protected Texture2D                   obderelMB_WinMeterFont_BigWin_texture;
		protected Texture2D                   obderelMB_WhiteBar_texture;
		protected PhantomTexture              pHelp_Next_Texture;
		protected PhantomTexture              pHelp_Next_MO_Texture;
		protected PhantomTexture              pHelp_Next_OC_Texture;
		protected PhantomTexture              pHelp_Next_Unclickable_Texture;
		protected PhantomTexture              pHelp_Previous_Texture;
		protected PhantomTexture              pHelp_Previous_MO_Texture;
		protected PhantomTexture              pHelp_Previous_OC_Texture;
		protected PhantomTexture              pHelp_Previous_Unclickable_Texture;
		protected PhantomTexture              pHelp_Return_Texture;
		protected PhantomTexture              pHelp_Return_MO_Texture;
		protected PhantomTexture              pHelp_Return_OC_Texture;
		protected PhantomButton               pHelpNextButton;
		protected PhantomButton               pHelpPrevButton;
		protected PhantomButton               pHelpReturnButton;
		protected PhantomFont                 obderelMB_CreditTotalBetFont;
		protected PhantomFont                 obderelMB_LineMultFont;
		protected PhantomFont                 obderelMB_LineMultFontThin;
		protected PhantomFont                 obderelMB_LowerRightInfoFont;
		protected PhantomFont                 obderelMB_MessageFont;
		protected PhantomFont                 obderelMB_WinMeterFont;
		protected PhantomFont                 obderelMB_WinMeterFont_BigWin;
		protected PhantomText                 obderelMessageText1;
		protected PhantomText                 obderelMessageText2;
		protected PhantomSprite               bigWinPanelSprite;
		protected PhantomTileMap              bigWinPanelOverlayTileMap;
		protected AnimatingTileMap            bigWinPanelOverlayAnimatingTileMap;
		protected PhantomSprite               bigWinPanelOverlaySprite;
		protected PhantomRect                 paychartReturnButtonDrawRect;
		protected PhantomRect                 paychartReturnButtonUVRect;
		protected PhantomRect                 paychartPrevButtonDrawRect;
		protected PhantomRect                 paychartPrevButtonUVRect;
		protected PhantomRect                 paychartNextButtonDrawRect;
		protected PhantomRect                 paychartNextButtonUVRect;
		protected PhantomTexture              paychartBackgroundTexture;
		protected Texture2D                   gfxPaychartBackground;
		/// <summary>
		/// Where RenderPaycharts draws the paychart backdrop. The payglass pages use the shorter
		/// paychartDrawRect that InitPreAssetVariables sets.
		/// </summary>
		protected PhantomRect                 paychartBackgroundDrawRect = new PhantomRect(0.1f, 0f, 0.8f, 0.8333333f);
		/// <summary>
		/// False from PreSpinCleanUp until RenderPaylineLayer has revealed every winning line
		/// group. While it is false, UpdatePayingOutState, UpdateFreeSpinsPayingOutState and
		/// UpdatePaylineLayer hold off counting and cycling.
		/// </summary>
		protected bool                        bFinishedShowingPaylineGroups;
		/// <summary>
		/// Time of the last reveal step in RenderPaylineLayer. The next group is added once more
		/// than 40 ms have passed since this value.
		/// </summary>
		protected float                       fShowPaylineGroupTimer;
		/// <summary>
		/// How far the group reveal has got. -1 means it has not started; RenderPaylineLayer turns
		/// that into 0 and restarts the timer on the first payout frame.
		/// </summary>
		protected int                         iShowPaylineGroupCounter;
		protected PhantomSample               denomPhantomSample    = new PhantomSample();
		protected PhantomSample               helpPhantomSample     = new PhantomSample();
		protected PhantomSample               helpbackPhantomSample = new PhantomSample();
		protected PhantomSample               helpexitPhantomSample = new PhantomSample();
		protected PhantomSample               helpforwardPhantomSample = new PhantomSample();
		protected PhantomSample               maxbetPhantomSample = new PhantomSample();
		protected PhantomSample               symbolTransitionPhantomSample = new PhantomSample();
		protected PhantomSample               reelstop              = new PhantomSample();
		protected PhantomSample               reelstopchunk         = new PhantomSample();
		/// <summary>
		/// Replaced in InitAssetBundles by GetBonusTriggerLandingSample, so with the default hook
		/// this becomes null and PlayBonusLandSound does nothing.
		/// </summary>
		protected PhantomSample[]             m_pSample_MoneyBurstBonusTrigger     = new PhantomSample[NUM_OF_BONUS_TRIGGERS];
		/// <summary>
		/// Replaced by GetWinLineSample in InitAssetBundles. PlayPaylineCounterSound skips the
		/// sound when this is null and otherwise cycles through it modulo NUM_OF_WIN_LINE_SAMPLES.
		/// </summary>
		protected PhantomSample[]             m_pSample_MoneyBurstWinLine          = new PhantomSample[NUM_OF_WIN_LINE_SAMPLES];
		protected PhantomSample[]             m_pSample_AmbientMusicSamples        = new PhantomSample[NUM_OF_AMBIENT_MUSIC_SAMPLES];
		protected PhantomSample               ambientfreemusic;
		protected PhantomSample               bigwinPhantomSample;
		protected PhantomSample               bigwinfreePhantomSample;
		protected PhantomSample               bangupPhantomSample;
		protected PhantomSample               bangupfreePhantomSample;
		protected PhantomSample               bangupstopPhantomSample;
		protected PhantomSample               bangupstopfreePhantomSample;
		/// <summary>
		/// Base-game bang-up loops and stingers are paired by index: StopBangupLoops plays stinger
		/// i for every loop i it stops. Both hooks therefore need to return arrays of at least
		/// matching length.
		/// </summary>
		protected PhantomSample[]             m_pSample_BaseGameBangupLoops        = new PhantomSample[NUM_OF_BANGUP_SAMPLES];
		protected PhantomSample[]             m_pSample_BaseGameBangupStingers     = new PhantomSample[NUM_OF_BANGUP_SAMPLES];
		/// <summary>
		/// InitAssetBundles fills slots 0 to 49, each with its own sample object. The payline bet
		/// handlers index this array by half the bet line count.
		/// </summary>
		protected PhantomSample[]             lineIncrementSamples                 = new PhantomSample[60]; 
		protected Texture2D                   redBallOpenBitmapData;
		protected Texture2D                   GradientBlastBlueTexture;
		protected Texture2D                   GradientBlueTexture;
		protected Texture2D                   GradientGreenTexture;
		protected Texture2D                   GradientPurpleTexture;
		protected Texture2D                   bigWinPanelTexture;
		protected Texture2D                   bigWinPanelOverlayTexture;
		protected Texture2D                   t2dTransitionSE;
		protected Texture2D                   t2dTransitionSW;
		protected Texture2D                   t2dTransitionNE;
		protected Texture2D                   t2dTransitionNW;
		protected Texture2D                   t2dTransitionCW;
		protected Texture2D                   t2dTransitionRedBall;
		protected Texture2D                   t2dTransitionGoldRing;
		protected PhantomSprite               m_pSpr_TransitionSouthEast;
		protected PhantomSprite               m_pSpr_TransitionSouthWest;
		protected PhantomSprite               m_pSpr_TransitionNorthEast;
		protected PhantomSprite               m_pSpr_TransitionNorthWest;
		protected PhantomSprite               m_pSpr_TransitionCreditsWon;
		protected PhantomSprite               m_pSpr_TransitionRedBall;
		protected PhantomSprite               m_pSpr_TransitionRedBallOpen;
		protected PhantomSprite               m_pSpr_TransitionMessage;
		protected PhantomSprite               m_pSpr_TransitionGoldRing;
		protected PhantomSample               m_pSample_MoneyBurstTransitionOpen;
		protected PhantomSample               m_pSample_MoneyBurstTransitionClose;
		/// <summary>
		/// Gold particle burst started at the start of a transition into free spins.
		/// RenderFreeSpinsTransition draws it outside the reel clip.
		/// </summary>
		protected PhantomParticleSystem       m_pFreeSpinTransitionParticleSystem;
		protected PhantomSprite               m_pSpr_FreeSpinTransitionInParticle;
		/// <summary>
		/// Particle sprite used when leaving free spins. StartFreeSpinTransition also queues the
		/// open and close transition sounds on this sprite in both directions.
		/// </summary>
		protected PhantomParticleSystem       m_pTallyTransitionParticleSystem;
		protected PhantomSprite               m_pSpr_TallyTransitionParticle;
		/// <summary>
		/// Never drawn in this class. Its dummy action lasts as long as a free-spin transition, and
		/// UpdateFreeSpinsTransitionIn and UpdateFreeSpinsTransitionOut end the bonus task once
		/// ActionsComplete reports true.
		/// </summary>
		protected PhantomSprite               m_pSpr_TransitionDummyTimer;
		/// <summary>
		/// Gates the retrigger bonus task the same way: PlayRetriggerMessage queues a 450 ms dummy
		/// action on it, and UpdateRetriggerBonus waits for that action to finish.
		/// </summary>
		protected PhantomSprite               m_pSpr_RetriggerMessageDummyTimer;
		/// <summary>
		/// Carries the delayed big-win bonus music and the bonus landing sounds as queued actions.
		/// StopBonusSample clears its queue, which cancels any sound still waiting to start.
		/// </summary>
		protected PhantomSprite               m_pSpr_BigWinBonusMusicDummyTimer;
		/// <summary>
		/// Updated every frame in RenderGameOverlay, but this class queues no actions on it.
		/// </summary>
		protected PhantomSprite               m_pSpr_BonusLandingSoundDummyTimer;
		/// <summary>
		/// Text sprite in the big-win font that shows the free-spin total during the transition out
		/// of free spins.
		/// </summary>
		protected PhantomSprite               m_pSpr_FreeSpinTallyCreditsWon;
		/// <summary>
		/// Anticipation effect sprite. DoReelAnticipation reads its position and scale from the
		/// fAnticipationSpr* fields, which HandleReelLandedEvent writes just before calling it.
		/// </summary>
		protected PhantomSprite               m_pSpr_AnticipationAnims;
		protected PhantomSprite               m_pSpr_BurstLinesMeter;
		protected PhantomSprite               m_pSpr_BurstLinesMeterLight;
		protected PhantomSprite               m_pSpr_BurstLinesMeterDark;
		protected PhantomTileMap              m_pTileMap_TransitionRedBallOpen;
		protected PhantomTileMap[]            m_pTileMap_FreeSpinsRetriggerMessage;
		protected PhantomSprite[]             m_pSpr_BurstMeterTeeth_Silver        = new PhantomSprite[4];
		protected PhantomSprite[]             m_pSpr_FreeSpinsRetriggerMessage     = new PhantomSprite[(int)FreeSpinRetriggerMessageTypes.COUNT];
		/// <summary>
		/// Filled by InitFreeSpinTransitionRects in FreeSpinTransitionCoords order.
		/// StartFreeSpinTransition reads the rectangle centres as the resting points of the
		/// transition sprites.
		/// </summary>
		protected PhantomArrayList<PhantomRect> m_pList_FSTransitionRects          = new PhantomArrayList<PhantomRect>();
		/// <summary>
		/// Which free-spin method was triggered, as one of the MONEY_BURST_FREE_SPINS_METHOD_*
		/// values, or -1 for none. It selects the trigger sound and decides whether the symbol set
		/// changes when free spins begin.
		/// </summary>
		protected int                         iCurrentFreeSpinMethod;
		/// <summary>
		/// 0 or 1 after a retrigger and -1 otherwise. It selects both the spin count in
		/// InitRetriggerBonus and the message sprite in PlayRetriggerMessage.
		/// </summary>
		protected int                         iRetriggerTracker;
		/// <summary>
		/// Set when the current spin retriggered free spins. AddPostPayBonusRoundsToQueue reads it
		/// so that a spin which just added spins does not also queue the transition out.
		/// </summary>
		protected bool                        m_bRetriggered;
		/// <summary>
		/// Anticipation sprite placement and scale. HandleReelLandedEvent writes them and
		/// DoReelAnticipation applies them; both scales default to 1.
		/// </summary>
		protected PhantomPoint                fAnticipationSprMidPos;
		protected float                       fAnticipationSprXScale                = 1f;
		protected float                       fAnticipationSprYScale                = 1f;
		/// <summary>
		/// True once the big-win payout has finished counting and the panel fade-out has been
		/// queued. StartBigWin resets it for the next big win.
		/// </summary>
		protected bool                        m_bHoldBigWinEnd;
		/// <summary>
		/// When that fade-out was queued. DrawMoneyBurstBigWin calls StopBigWin once more than 1000
		/// ms have passed since this time.
		/// </summary>
		protected float                       m_fHoldBigWinTime;
		protected int                         m_iNumOfBonusTriggerSamplesPlayed;
		protected PhantomText                                 pBurstMeterLinesText;
		protected PhantomText                                 obderelCreditsPerLineText2;
		/// <summary>
		/// Bonus unique IDs. The first three are free-spin methods and are also the values
		/// iCurrentFreeSpinMethod takes. Values 3 to 5 are timer-only bonus tasks that InitBonus,
		/// UpdateBonus and RenderBonusRound dispatch on.
		/// </summary>
		protected const int MONEY_BURST_FREE_SPINS_METHOD_1   = 0;
		protected const int MONEY_BURST_FREE_SPINS_METHOD_2   = 1;
		protected const int MONEY_BURST_FREE_SPINS_METHOD_3   = 2;
		protected const int MONEY_BURST_TRANSITION_IN         = 3;
		protected const int MONEY_BURST_TRANSITION_OUT        = 4;
		protected const int MONEY_BURST_RETRIGGER             = 5;
		/// <summary>
		/// Asset bundle looked up by name in InitAssetBundles. Every texture, sound and particle
		/// definition this class loads comes from it.
		/// </summary>
		private PhantomAssetBundle bundle;

		//---------------------------------------------------------------------
		public OBDERELMoneyBurstSlotGame2() : base()				
		{
		}

		//---------------------------------------------------------------------
		public override void Awake()
		{
			// call the base
			base.Awake();

			// Time in ms that each winning line stays shown before UpdatePaylineLayer advances to
			// the next one.
			m_fPaylineCycleRate			= 667.0f;
			// Seeds the win-animation clock with the current time at wake.
			lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
		}

		//---------------------------------------------------------------------
		protected virtual void InitFreeSpinTransitionRects()
		{
			// Rectangles in FreeSpinTransitionCoords order: northwest, southeast, northeast,
			// southwest, red ball, red ball open, message, gold ring, credits won. Each is x, y,
			// width, height in screen fractions, and StartFreeSpinTransition uses only the centres
			// of the entries it reads.
			m_pList_FSTransitionRects.Add(new PhantomRect(0.125f, 0.016666668f, 0.3734375f, 0.47777778f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.496875f, 0.375f, 0.378125f, 0.475f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.4875f, 0.016666668f, 0.3875f, 0.43055555f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.125f, 0.43333334f, 0.3890625f, 0.41666666f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.30195314f, 0.08194444f, 0.396875f, 0.70416665f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.30117187f, 0.08125f  , 0.396875f, 0.70416665f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.33046874f, 0.16388889f, 0.33828124f, 0.5388889f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.3015625f, 0.08194444f, 0.396875f, 0.70416665f));
			m_pList_FSTransitionRects.Add(new PhantomRect(0.3015625f, 0.08194444f, 0.396875f, 0.70416665f));
		}

		//---------------------------------------------------------------------
		public override void InitPreAssetVariables()
		{
			// call the base
			base.InitPreAssetVariables();

			// No free-spin win offset for this game. The transition-out tally adds
			// iFreeSpinWinOffset to the free-spin win, so it contributes 0 here.
			bHasFreeSpinWinOffset   = false;
			iFreeSpinWinOffset      = 0;

			//NOTE: cannot be set in start because the aspect ratio may change the value before start is called.
			paychartDrawRect = new PhantomRect(0.1f, 0f, 0.8f, 0.7111111f);
			// Must run before any free-spin transition, because StartFreeSpinTransition indexes
			// this list. A second call would append a second set of nine that indexing by the enum
			// never reaches.
			this.InitFreeSpinTransitionRects(); 
			// -1 means no free-spin method has been chosen yet.
			iCurrentFreeSpinMethod = -1;
		}

		//---------------------------------------------------------------------
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// Base bundles load first. This class's own bundle must be present under this key,
			// because the Dictionary indexer throws when a key is missing.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			bundle = pLoadedBundles["OBDERELMoneyBurstSlotGame.unity3d"];

			//! load the music!
			ambientfreemusic						= new PhantomSample();
			// Placeholder instances; InitAssetBundles overwrites bigwinPhantomSample further down
			// with either the hook result or a loaded sample.
			bigwinPhantomSample						= new PhantomSample();
			bangupstopPhantomSample					= new PhantomSample();
			bangupstopfreePhantomSample				= new PhantomSample();
			reelstop								= new PhantomSample();

			// Atlas that InitPhantomTextures slices into the burst-lines meter, its dark overlay
			// and the silver tooth textures.
			m_t2d_MoneyBurstAtlas				= (Texture2D)bundle.Load("MoneyBurst_BaseAssets", typeof(Texture2D));
			obderelMB_CreditTotalBetFont_texture		= (Texture2D)bundle.Load("CreditsTotalBetFont", typeof(Texture2D));
			obderelMB_LineMultFont_texture				= (Texture2D)bundle.Load("LineMultFont", typeof(Texture2D));
			obderelMB_LineMultFontThin_texture			= (Texture2D)bundle.Load("LineMultFontThin", typeof(Texture2D));
			obderelMB_LowerRightInfoFont_texture		= (Texture2D)bundle.Load("LowerRightInfoFont", typeof(Texture2D));
			obderelMB_MessageFont_texture				= (Texture2D)bundle.Load("MessageFont", typeof(Texture2D));
			obderelMB_WinMeterFont_texture				= (Texture2D)bundle.Load("WinMeterFont", typeof(Texture2D));
			obderelMB_WinMeterFont_BigWin_texture		= (Texture2D)bundle.Load("WinMeterFont_BigWin", typeof(Texture2D));
			obderelMB_WhiteBar_texture					= (Texture2D)bundle.Load("MoneyBurst_WhiteBar", typeof(Texture2D));
			// Sprite sheet that InitPhantomTileMaps cuts into a tile map for the red ball opening
			// animation.
			redBallOpenBitmapData					= (Texture2D)bundle.Load("RedBallOpens", typeof(Texture2D));
			GradientBlastBlueTexture				= (Texture2D)bundle.Load("GradientBlastBlue", typeof(Texture2D));
			GradientBlueTexture						= (Texture2D)bundle.Load("GradientBlue", typeof(Texture2D));
			GradientGreenTexture					= (Texture2D)bundle.Load("GradientGreen", typeof(Texture2D));
			GradientPurpleTexture					= (Texture2D)bundle.Load("GradientPurple", typeof(Texture2D));
			bigWinPanelTexture						= (Texture2D)bundle.Load("BigWinPanel", typeof(Texture2D));
			bigWinPanelOverlayTexture				= (Texture2D)bundle.Load("BigWinPanelOverlay", typeof(Texture2D));
			
			t2dTransitionSE							= (Texture2D)bundle.Load("TransitionSE", typeof(Texture2D));
			t2dTransitionSW							= (Texture2D)bundle.Load("TransitionSW", typeof(Texture2D));
			t2dTransitionNE							= (Texture2D)bundle.Load("TransitionNE", typeof(Texture2D));
			t2dTransitionNW							= (Texture2D)bundle.Load("TransitionNW", typeof(Texture2D));
			t2dTransitionCW							= (Texture2D)bundle.Load("Transition_CreditsWon", typeof(Texture2D));
			t2dTransitionRedBall					= (Texture2D)bundle.Load("RedBall", typeof(Texture2D));
			t2dTransitionGoldRing					= (Texture2D)bundle.Load("GoldRing", typeof(Texture2D));
			
			//NOTE: initialize win line sample(s)
			for (int i = 0; i < NUM_OF_LINE_INCREMENTS; i++)
			{
				// Each of the 50 slots gets a separate sample object, all loaded with the same
				// sound name.
				lineIncrementSamples[i] = new PhantomSample();
				lineIncrementSamples[i].LoadSound(bundle, "LINE01");
			}
			
			// StartFreeSpinTransition queues these two sounds 500 ms after a transition starts and
			// 500 ms after its hold ends.
			m_pSample_MoneyBurstTransitionOpen = new PhantomSample();
			m_pSample_MoneyBurstTransitionOpen.LoadSound(bundle, "MONEYBURST_TRANSITION_OPEN");
			
			m_pSample_MoneyBurstTransitionClose = new PhantomSample();
			m_pSample_MoneyBurstTransitionClose.LoadSound(bundle, "MONEYBURST_TRANS_CLOSE_v4");
			
			//NOTE: Load Bigwin sample assets 
			bigwinPhantomSample = this.GetBaseGameBigWinSample();
			bigwinfreePhantomSample = this.GetFreeSpinBigWinSample();
			
			if (bigwinPhantomSample == null)
			{
				bigwinPhantomSample = new PhantomSample();
				bigwinPhantomSample.LoadSound(bundle, "BIG_WIN_BONUS");
			}
			
			if (bigwinfreePhantomSample == null)
			{
				bigwinfreePhantomSample = new PhantomSample();
				bigwinfreePhantomSample.LoadSound(bundle, "BIG_WIN_BONUS");
			}
			
			// These hooks replace the preallocated arrays outright, so a subclass that keeps a
			// default hook leaves the matching array null after this call.
			m_pSample_MoneyBurstBonusTrigger	= this.GetBonusTriggerLandingSample();
			m_pSample_MoneyBurstWinLine			= this.GetWinLineSample();
			m_pSample_BaseGameBangupLoops		= this.GetBaseGameBangupLoopSample();
			m_pSample_BaseGameBangupStingers	= this.GetBaseGameBangupStingerSample();
			m_pSample_AmbientMusicSamples		= this.GetAmbientMusicSample();
			
			// Two particle definitions from the bundle: one for the burst when entering free
			// spins, and one for the tally particle sprite, which is also used as the sound
			// carrier in both directions.
			m_pFreeSpinTransitionParticleSystem = new PhantomParticleSystem(bundle.GetParticleSystemDef("TransitionGold"));
			m_pTallyTransitionParticleSystem    = new PhantomParticleSystem(bundle.GetParticleSystemDef("TransitionGold2"));
			
			Texture2D texTransitionDisk = bundle.GetTexture("TransitionDisc");
		}

		//---------------------------------------------------------------------
		public override void InitPhantomTextures()
		{
			// call the base
			base.InitPhantomTextures();

			paychartBackgroundTexture = new PhantomTexture(gfxPaychartBackground);

			//NOTE: used in 'RenderSymbolOverlayLayer' function
			m_pTexture_BurstLinesMeter 			   = new PhantomTexture(m_t2d_MoneyBurstAtlas,  0.03828125f, 0.25277779f, new PhantomRect(0.703125f,	0.3125f,		0.095703125f,	0.390625f));
			m_pTexture_BurstLinesMeterDark 		   = new PhantomTexture(m_t2d_MoneyBurstAtlas,  0.03828125f, 0.25277779f, new PhantomRect(0.80078125f,	0.3125f,		0.095703125f,	0.390625f));
			
			// The light bar is built from a generated 1x1 white texture instead of an atlas cell
			// and is drawn only 0.0027777778 tall, as a thin line across the meter.
			m_t2d_WhiteBar						   = this.GetWhiteFillTexture();
			m_pTexture_BurstLinesMeterLight		   = new PhantomTexture(m_t2d_WhiteBar,			0.03828125f, 0.0027777778f, new PhantomRect(0.015625f,	0.25f,			0.75f,			0.5f));
		
			//NOTE: these have to be declared here, since dependent on current slotType
			PhantomPoint reelPlateDrawSize;
			reelPlateDrawSize = new PhantomPoint();
			reelPlateDrawSize.x = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);
			reelPlateDrawSize.y = SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType);
			
			reelPlateDrawable	     = new PhantomTexture(reelPlateTexture, reelPlateDrawSize.x, reelPlateDrawSize.y);
			// The free-spin plate is optional when loading. RenderReelPlateLayer draws
			// freeSpinReelPlateDrawable whenever free spins are active, so a game that enters free
			// spins needs this texture.
			if (freeSpinReelPlateTexture != null)
			{
				freeSpinReelPlateDrawable= new PhantomTexture(freeSpinReelPlateTexture, reelPlateDrawSize.x, reelPlateDrawSize.y);
			}
			
			//payglass textures
			if (payglass1Texture)
				payglass1Drawable = new PhantomTexture(payglass1Texture, 1, 1);
			
			// UnityEngine.Object converts to false when null, so each payglass page is built only
			// if its texture exists. RenderPaycharts picks pages 0 to 6 by index, so the paychart
			// count should not exceed the pages actually supplied.
			if (payglass2Texture)
				payglass2Drawable = new PhantomTexture(payglass2Texture, 1, 1);
			
			if (payglass3Texture)
				payglass3Drawable = new PhantomTexture(payglass3Texture, 1, 1);
			
			if (payglass4Texture)
				payglass4Drawable = new PhantomTexture(payglass4Texture, 1, 1);
			
			if (payglass5Texture)
				payglass5Drawable = new PhantomTexture(payglass5Texture, 1, 1);
			
			if (payglass6Texture)
				payglass6Drawable = new PhantomTexture(payglass6Texture, 1, 1);
			
			if (payglass7Texture)
				payglass7Drawable = new PhantomTexture(payglass7Texture, 1, 1);
			
			//NOTE: textures defined to take out constants
			m_pTexture_BurstMeterTeeth_Silver		= new PhantomTexture(m_t2d_MoneyBurstAtlas,  0.04765625f, 0.011111111f, new PhantomRect(0.00390625f, 0.96484375f, 0.119140625f, 0.015625f));
		}
		
		//---------------------------------------------------------------------
		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();

			// Tile maps are cut from textures loaded in InitAssetBundles, so this method has to
			// run after that one.
			bigWinPanelOverlayTileMap      = PhantomTileMap.CreateUniformMap(bigWinPanelOverlayTexture,	0.28125f, 0.16666667f, 185f, 70f,   5, 6, 0, 1024, 512);
		
			m_pTileMap_TransitionRedBallOpen	= PhantomTileMap.CreateUniformMap(redBallOpenBitmapData,   0.29453126f, 0.5236111f,  338.0f, 254f, 3, 2, 1, 1024, 512);
			
			// Left null when the hook returns null. InitPhantomSprites, RenderGameOverlay and
			// PlayRetriggerMessage check the hook again before touching the retrigger sprites.
			if (GetFreeSpinsRetriggerTileMap() != null)
			{
				m_pTileMap_FreeSpinsRetriggerMessage = GetFreeSpinsRetriggerTileMap();
			}
		}

		/*GetBonusIntroLoopSample*///--------------------------------------------
		protected virtual PhantomSample GetBonusIntroLoopSample()
		{
			// Default has no intro loop. FadeInBonusIntroLoop and FadeOutBonusIntroLoop call
			// methods on this result without checking it, so any game that reaches the transition
			// into free spins must override this hook.
			return null;
		}

		/*GetBonusEndSample*///--------------------------------------------------
		protected virtual PhantomSample GetBonusEndSample()
		{
			// No bonus-end sample by default. PlayBonusEndSample and StopBonusEndSample both skip
			// their work when this returns null.
			return null;
		}

		/*GetRetriggerSample*///-------------------------------------------------
		protected virtual PhantomSample GetRetriggerSample()
		{
			// No retrigger sound by default. PlayRetriggerMessage queues a sound only when this
			// returns a sample.
			return null;
		}

		/*GetBigWinBonusSample*///-----------------------------------------------
		protected virtual PhantomSample GetBigWinBonusSample()
		{
			// Null disables the delayed big-win music that PlayBigWinBonusSample queues and that
			// StopBonusSample fades.
			return null;
		}

		/*GetFreeSpinBangupLoopSample*///----------------------------------------
		protected virtual PhantomSample GetFreeSpinBangupLoopSample()
		{
			// Free-spin bang-up loop. PlayPayingOutSound passes it to StartBangupLoop and
			// StopBangupLoops stops it, and both check for null.
			return null;
		}
		
		/*GetFreeSpinBangupStingerSample*///----------------------------------------
		protected virtual PhantomSample GetFreeSpinBangupStingerSample()
		{
			// Stinger played when StopBangupLoops stops a playing free-spin loop. Null plays
			// nothing.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample[] GetBaseGameBangupLoopSample()
		{
			// A null result leaves m_pSample_BaseGameBangupLoops null after InitAssetBundles.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample[] GetBaseGameBangupStingerSample()
		{
			// Must match the loop array index for index, since StopBangupLoops plays the stinger
			// at the same position as each loop it stops.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample[] GetAmbientMusicSample()
		{
			// Null means no ambient music: InitPostAssetVariables, AmbientMusicFadeIn,
			// AmbientMusicFadeOut and IsAmbientMusicPlaying all check for it.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual int GetFreeSpinTransitionMessageTile()
		{
			// Tile index for the transition message sprite. All three trigger branches of
			// AddPrePayBonusRoundsToQueue pass this value to SetCurrentTile.
			return -1;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomTileMap GetFreeSpinTransitionMessageTileMap()
		{
			// When this returns null, m_pSpr_TransitionMessage is never created.
			// StartFreeSpinTransition and AddPrePayBonusRoundsToQueue use that sprite directly, so
			// games with free spins must return a tile map here.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomTileMap[] GetFreeSpinsRetriggerTileMap()
		{
			// Array of tile maps indexed by FreeSpinRetriggerMessageTypes. InitPhantomSprites
			// reads two entries from it, so a non-null result needs at least two maps.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual bool UsesBonusAnticipationGFX()
		{
			// When false, RenderGameOverlay skips the anticipation sprite. The anticipation sound
			// and the reel slowdown still run through DoReelAnticipation.
			return true;
		}

		//---------------------------------------------------------------------
		protected virtual bool UsesMoneyBurstMeterSilverTeeth()
		{
			// When false, RenderSymbolOverlayLayer still positions the four silver teeth but does
			// not draw them.
			return true;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample GetBaseGameBigWinSample()
		{
			// Null makes InitAssetBundles fall back to the bundle's BIG_WIN_BONUS sound for the
			// base-game big win.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample GetFreeSpinBigWinSample()
		{
			// Null makes InitAssetBundles fall back to the same BIG_WIN_BONUS sound for the
			// free-spin big win.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample GetAnticipationSound()
		{
			// HandleReelLandedEvent stores this result in anticipationSound on every reel landing,
			// so an override takes effect from the next reel stop.
			return anticipationSound;
		}

		//---------------------------------------------------------------------
		protected virtual void ChangeToFreeSpinSymbols()
		{
		}

		//---------------------------------------------------------------------
		protected virtual void ChangeToBaseSymbols()
		{
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample[] GetBonusTriggerLandingSample()
		{
			// Null disables landing sounds. A non-null array needs at least NUM_OF_BONUS_TRIGGERS
			// entries, since PlayBonusLandSound indexes it modulo that count.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample[] GetWinLineSample()
		{
			// A non-null array needs NUM_OF_WIN_LINE_SAMPLES entries, since
			// PlayPaylineCounterSound indexes it modulo 16.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomPoint GetBurstLinesMeterMidPosition()
		{
			// Centre of the burst-lines meter. RenderSymbolOverlayLayer places the meter, the
			// teeth, the light bar and the dark overlay relative to this point.
			return new PhantomPoint(0.2125f, 0.32777777f);
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample GetFreeSpinMethodOneTriggeredSample()
		{
			// Trigger sound for method one, returned by GetTriggeredFeatureSoundFilename while
			// iCurrentFreeSpinMethod holds method one.
			return null;
		}
		
		//---------------------------------------------------------------------
		protected virtual PhantomSample GetFreeSpinMethodTwoTriggeredSample()
		{
			// Trigger sound for method two, used the same way as the method-one hook.
			return null;
		}

		//---------------------------------------------------------------------
		protected virtual PhantomSample GetFreeSpinMethodThreeTriggeredSample()
		{
			// Trigger sound for method three, used the same way as the method-one hook.
			return null;
		}

		//---------------------------------------------------------------------
		public override PhantomSample GetTriggeredFeatureSoundFilename(int triggeringSymbol)
		{
			// init the return
			PhantomSample sampleBonusFeature = null;

			// get the bonus feature sample
			if (iCurrentFreeSpinMethod == MONEY_BURST_FREE_SPINS_METHOD_1)
			{
				// AddPrePayBonusRoundsToQueue records the method that picks the sound. A null from
				// a method hook is returned as it is and is not replaced by the base sound.
				sampleBonusFeature = this.GetFreeSpinMethodOneTriggeredSample();
			}
			else if (iCurrentFreeSpinMethod == MONEY_BURST_FREE_SPINS_METHOD_2)
			{
				sampleBonusFeature = this.GetFreeSpinMethodTwoTriggeredSample();
			}
			else if (iCurrentFreeSpinMethod == MONEY_BURST_FREE_SPINS_METHOD_3)
			{
				sampleBonusFeature = this.GetFreeSpinMethodThreeTriggeredSample();
			}
			else
			{
				// With no method recorded (-1, also after ResetFreeSpinSpecificVariables), the
				// base game chooses the sound.
				sampleBonusFeature = base.GetTriggeredFeatureSoundFilename(triggeringSymbol);
			}

			return sampleBonusFeature;
		}
		
		//---------------------------------------------------------------------
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
			
			// Animating wrapper for the big-win overlay tile map. InitPhantomSprites builds the
			// overlay sprite from it and starts its animation once.
			bigWinPanelOverlayAnimatingTileMap	= new AnimatingTileMap(bigWinPanelOverlayTileMap, bigWinPanelOverlayTileMap, 0, 0, 26, 15f);
		}
		
		//---------------------------------------------------------------------
		public override void InitPhantomFonts()
		{
			// call the base
			base.InitPhantomFonts();

			// Glyph rectangles are fractions of the font texture. On this 256-pixel-wide texture a
			// width of 0.0703 is about 18 pixels, and each glyph starts where the previous one
			// ends.
			this.obderelMB_CreditTotalBetFont = new PhantomFont(this.obderelMB_CreditTotalBetFont_texture, 256, 64);
			this.obderelMB_CreditTotalBetFont.AddCharacter('$', new PhantomRect(0.0000f, 0f, 0.0547f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter(',', new PhantomRect(0.0547f, 0f, 0.0391f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('.', new PhantomRect(0.0938f, 0f, 0.0313f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('0', new PhantomRect(0.1250f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('1', new PhantomRect(0.1953f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('2', new PhantomRect(0.2656f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('3', new PhantomRect(0.3359f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('4', new PhantomRect(0.4063f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('5', new PhantomRect(0.4766f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('6', new PhantomRect(0.5469f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('7', new PhantomRect(0.6172f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('8', new PhantomRect(0.6875f, 0f, 0.0703f, 1f));
			this.obderelMB_CreditTotalBetFont.AddCharacter('9', new PhantomRect(0.7578f, 0f, 0.0703f, 1f));
			
			// On this 512-pixel-wide texture a width of 0.0566 is about 29 pixels per digit.
			this.obderelMB_LineMultFont = new PhantomFont(this.obderelMB_LineMultFont_texture, 512, 64);
			this.obderelMB_LineMultFont.AddCharacter('0', new PhantomRect(0.0000f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('1', new PhantomRect(0.0586f, 0f, 0.0546f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('2', new PhantomRect(0.1133f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('3', new PhantomRect(0.1699f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('4', new PhantomRect(0.2266f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('5', new PhantomRect(0.2832f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('6', new PhantomRect(0.3398f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('7', new PhantomRect(0.3965f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('8', new PhantomRect(0.4531f, 0f, 0.0566f, 1f));
			this.obderelMB_LineMultFont.AddCharacter('9', new PhantomRect(0.5098f, 0f, 0.4883f, 1f));

			// The thin variant uses even 0.0703 steps, about 18 pixels on its 256-pixel texture.
			this.obderelMB_LineMultFontThin = new PhantomFont(obderelMB_LineMultFontThin_texture, 256, 64);
			this.obderelMB_LineMultFontThin.AddCharacter('0', new PhantomRect(0.0000f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('1', new PhantomRect(0.0703f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('2', new PhantomRect(0.1406f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('3', new PhantomRect(0.2109f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('4', new PhantomRect(0.2813f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('5', new PhantomRect(0.3516f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('6', new PhantomRect(0.4219f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('7', new PhantomRect(0.4922f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('8', new PhantomRect(0.5625f, 0f, 0.0703f, 1f));
			this.obderelMB_LineMultFontThin.AddCharacter('9', new PhantomRect(0.6328f, 0f, 0.3633f, 1f));
			
			//NOTE: even, but looks much better.
			float tweakL = 0.00078125f;
			float tweakR = 0.00078125f;

			// tweakL moves each glyph's left edge right and tweakR shortens the width by the same
			// amount, so the right edge stays where it was and only the left side loses
			// 0.00078125, which is 0.8 pixel on this 1024-wide texture.
			this.obderelMB_LowerRightInfoFont = new PhantomFont(this.obderelMB_LowerRightInfoFont_texture, 1024, 32);
			// Glyphs are packed left to right and each x is the previous x plus its width; for
			// example '$' starts at 0.0049, right after '!' with width 0.0049.
			this.obderelMB_LowerRightInfoFont.AddCharacter('!', new PhantomRect(tweakL, 0f, 0.0049f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('$', new PhantomRect(0.0049f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter(',', new PhantomRect(0.0146f + tweakL, 0f, 0.0049f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('.', new PhantomRect(0.0195f + tweakL, 0f, 0.0049f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('0', new PhantomRect(0.0244f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('1', new PhantomRect(0.0352f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('2', new PhantomRect(0.0420f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('3', new PhantomRect(0.0508f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('4', new PhantomRect(0.0605f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('5', new PhantomRect(0.0703f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('6', new PhantomRect(0.0791f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('7', new PhantomRect(0.0898f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('8', new PhantomRect(0.0986f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('9', new PhantomRect(0.1084f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter(':', new PhantomRect(0.1182f + tweakL, 0f, 0.0049f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter(';', new PhantomRect(0.1230f + tweakL, 0f, 0.0039f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('?', new PhantomRect(0.1270f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('A', new PhantomRect(0.1338f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('B', new PhantomRect(0.1455f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('C', new PhantomRect(0.1553f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('D', new PhantomRect(0.1650f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('E', new PhantomRect(0.1768f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('F', new PhantomRect(0.1855f + tweakL, 0f, 0.0078f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('G', new PhantomRect(0.1934f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('H', new PhantomRect(0.2051f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('I', new PhantomRect(0.2158f + tweakL, 0f, 0.0039f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('J', new PhantomRect(0.2197f + tweakL, 0f, 0.0078f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('K', new PhantomRect(0.2275f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('L', new PhantomRect(0.2383f + tweakL, 0f, 0.0078f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('M', new PhantomRect(0.2461f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('N', new PhantomRect(0.2607f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('O', new PhantomRect(0.2715f + tweakL, 0f, 0.0127f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('P', new PhantomRect(0.2842f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('Q', new PhantomRect(0.2939f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('R', new PhantomRect(0.3057f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('S', new PhantomRect(0.3164f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('T', new PhantomRect(0.3252f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('U', new PhantomRect(0.3359f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('V', new PhantomRect(0.3467f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('W', new PhantomRect(0.3584f + tweakL, 0f, 0.0156f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('X', new PhantomRect(0.3740f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('Y', new PhantomRect(0.3848f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('Z', new PhantomRect(0.3955f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('a', new PhantomRect(0.4053f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('b', new PhantomRect(0.4150f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('c', new PhantomRect(0.4248f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('d', new PhantomRect(0.4316f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('e', new PhantomRect(0.4414f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('f', new PhantomRect(0.4502f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('g', new PhantomRect(0.4570f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('h', new PhantomRect(0.4668f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('i', new PhantomRect(0.4756f + tweakL, 0f, 0.0039f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('j', new PhantomRect(0.4795f + tweakL, 0f, 0.0059f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('k', new PhantomRect(0.4854f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('l', new PhantomRect(0.4951f + tweakL, 0f, 0.0049f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('m', new PhantomRect(0.5000f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('n', new PhantomRect(0.5137f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('o', new PhantomRect(0.5234f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('p', new PhantomRect(0.5342f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('q', new PhantomRect(0.5439f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('r', new PhantomRect(0.5547f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('s', new PhantomRect(0.5615f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('t', new PhantomRect(0.5684f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('u', new PhantomRect(0.5752f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('v', new PhantomRect(0.5850f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('w', new PhantomRect(0.5947f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('x', new PhantomRect(0.6094f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('y', new PhantomRect(0.6191f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('z', new PhantomRect(0.6299f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter('@', new PhantomRect(0.6387f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_LowerRightInfoFont.AddCharacter(' ', new PhantomRect(0.6475f + tweakL, 0f, 0.0088f - tweakR, 1f));
			
			//NOTE: even, but looks much better.
			tweakL = 0.00078125f;
			// Reset to the same values, so the message font gets the same left-edge trim as the
			// info font.
			tweakR = 0.00078125f;
			
			// 1024 by 64 texture with the same packing rule: each glyph starts where the one
			// before it ends.
			this.obderelMB_MessageFont = new PhantomFont(this.obderelMB_MessageFont_texture, 1024, 64);
			this.obderelMB_MessageFont.AddCharacter('!', new PhantomRect(tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('$', new PhantomRect(0.0068f + tweakL, 0f, 0.0156f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter(',', new PhantomRect(0.0225f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('.', new PhantomRect(0.0293f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('/', new PhantomRect(0.0381f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('0', new PhantomRect(0.0488f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('1', new PhantomRect(0.0596f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('2', new PhantomRect(0.0703f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('3', new PhantomRect(0.0811f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('4', new PhantomRect(0.0918f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('5', new PhantomRect(0.1025f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('6', new PhantomRect(0.1133f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('7', new PhantomRect(0.1240f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('8', new PhantomRect(0.1348f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('9', new PhantomRect(0.1455f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter(':', new PhantomRect(0.1563f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter(';', new PhantomRect(0.1631f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('=', new PhantomRect(0.1699f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('?', new PhantomRect(0.1836f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('A', new PhantomRect(0.1973f + tweakL, 0f, 0.0176f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('B', new PhantomRect(0.2148f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('C', new PhantomRect(0.2295f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('D', new PhantomRect(0.2441f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('E', new PhantomRect(0.2578f + tweakL, 0f, 0.0127f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('F', new PhantomRect(0.2705f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('G', new PhantomRect(0.2822f + tweakL, 0f, 0.0156f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('H', new PhantomRect(0.2979f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('I', new PhantomRect(0.3125f + tweakL, 0f, 0.0059f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('J', new PhantomRect(0.3184f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('K', new PhantomRect(0.3301f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('L', new PhantomRect(0.3447f + tweakL, 0f, 0.0117f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('M', new PhantomRect(0.3564f + tweakL, 0f, 0.0166f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('N', new PhantomRect(0.3730f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('O', new PhantomRect(0.3877f + tweakL, 0f, 0.0166f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('P', new PhantomRect(0.4043f + tweakL, 0f, 0.0127f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('Q', new PhantomRect(0.4170f + tweakL, 0f, 0.0166f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('R', new PhantomRect(0.4336f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('S', new PhantomRect(0.4482f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('T', new PhantomRect(0.4629f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('U', new PhantomRect(0.4766f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('V', new PhantomRect(0.4912f + tweakL, 0f, 0.0176f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('W', new PhantomRect(0.5088f + tweakL, 0f, 0.0234f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('X', new PhantomRect(0.5322f + tweakL, 0f, 0.0166f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('Y', new PhantomRect(0.5488f + tweakL, 0f, 0.0166f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('Z', new PhantomRect(0.5654f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('a', new PhantomRect(0.5801f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('b', new PhantomRect(0.5938f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('c', new PhantomRect(0.6074f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('d', new PhantomRect(0.6221f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('e', new PhantomRect(0.6367f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('f', new PhantomRect(0.6514f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('g', new PhantomRect(0.6621f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('h', new PhantomRect(0.6768f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('i', new PhantomRect(0.6904f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('j', new PhantomRect(0.6973f + tweakL, 0f, 0.0088f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('k', new PhantomRect(0.7061f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('l', new PhantomRect(0.7197f + tweakL, 0f, 0.0068f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('m', new PhantomRect(0.7266f + tweakL, 0f, 0.0205f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('n', new PhantomRect(0.7471f + tweakL, 0f, 0.0127f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('o', new PhantomRect(0.7598f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('p', new PhantomRect(0.7744f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('q', new PhantomRect(0.7881f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('r', new PhantomRect(0.8018f + tweakL, 0f, 0.0098f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('s', new PhantomRect(0.8115f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('t', new PhantomRect(0.8252f + tweakL, 0f, 0.0107f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('u', new PhantomRect(0.8359f + tweakL, 0f, 0.0127f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('v', new PhantomRect(0.8486f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('w', new PhantomRect(0.8633f + tweakL, 0f, 0.0195f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('x', new PhantomRect(0.8828f + tweakL, 0f, 0.0137f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('y', new PhantomRect(0.8965f + tweakL, 0f, 0.0146f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('z', new PhantomRect(0.9111f + tweakL, 0f, 0.0127f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter('@', new PhantomRect(0.9238f + tweakL, 0f, 0.0195f - tweakR, 1f));
			this.obderelMB_MessageFont.AddCharacter(' ', new PhantomRect(0.9433f + tweakL, 0f, 0.0195f - tweakR, 1f));

			// Widths are written as pixels over 512. Digits are 35 pixels wide and start 37 pixels
			// apart (0.072265625 × 512 = 37), which leaves a 2-pixel gap between cells.
			this.obderelMB_WinMeterFont = new PhantomFont(this.obderelMB_WinMeterFont_texture, 512, 128);
			this.obderelMB_WinMeterFont.AddCharacter('0', new PhantomRect(0.0f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('1', new PhantomRect(0.072265625f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('2', new PhantomRect(0.14453125f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('3', new PhantomRect(0.21679688f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('4', new PhantomRect(0.2890625f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('5', new PhantomRect(0.36132812f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('6', new PhantomRect(0.43359375f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('7', new PhantomRect(0.5058594f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('8', new PhantomRect(0.578125f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('9', new PhantomRect(0.6503906f, 0f, 035.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter(',', new PhantomRect(0.72265625f, 0f, 020.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('.', new PhantomRect(0.7949219f, 0f, 016.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont.AddCharacter('$', new PhantomRect(0.8671875f, 0f, 030.0000f / 512f, 1f));
			
			// Big-win digits are 31 pixels wide and start 33 pixels apart (0.064453125 × 512 =
			// 33).
			this.obderelMB_WinMeterFont_BigWin = new PhantomFont(this.obderelMB_WinMeterFont_BigWin_texture, 512, 128);
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('0', new PhantomRect(0.0f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('1', new PhantomRect(0.064453125f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('2', new PhantomRect(0.12890625f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('3', new PhantomRect(0.19335938f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('4', new PhantomRect(0.2578125f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('5', new PhantomRect(0.32226562f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('6', new PhantomRect(0.38671875f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('7', new PhantomRect(0.45117188f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('8', new PhantomRect(0.515625f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('9', new PhantomRect(0.5800781f, 0f, 031.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter(',', new PhantomRect(0.64453125f, 0f, 018.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('.', new PhantomRect(0.7089844f, 0f, 014.0000f / 512f, 1f));
			this.obderelMB_WinMeterFont_BigWin.AddCharacter('$', new PhantomRect(0.7734375f, 0f, 031.0000f / 512f, 1f));
		}
		
		//---------------------------------------------------------------------
		public override void InitPhantomTexts()
		{
			// call the base
			base.InitPhantomTexts();

			// init the texts
			this.obderelMessageText1 = new PhantomText(this.obderelMB_LowerRightInfoFont);
			// Both message lines share one anchor. SetSlotToPayout and PreSpinCleanUp put any
			// message into the second text and clear the first.
			this.obderelMessageText1.SetAnchorPosition(0.14453125f, 0.84583336f);
			this.obderelMessageText1.SetText(string.Empty);
			this.obderelMessageText1.SetLeftAligned();

			this.obderelMessageText2 = new PhantomText(this.obderelMB_LowerRightInfoFont);
			this.obderelMessageText2.SetAnchorPosition(0.14453125f, 0.84583336f);
			this.obderelMessageText2.SetText(string.Empty);
			this.obderelMessageText2.SetLeftAligned();

			// Second copy of the credits-per-line value. RenderSlotCaseButtons moves its anchor
			// during free spins and rewrites its text every frame.
			this.obderelCreditsPerLineText2 = new PhantomText(this.obderelMB_LineMultFont);
			this.obderelCreditsPerLineText2.SetAnchorPosition(0.509375f, 0.7875f);
			// Shows the number of lines bet on the burst meter; RenderSymbolOverlayLayer refreshes
			// its text every frame.
			this.pBurstMeterLinesText = new PhantomText(this.obderelMB_CreditTotalBetFont);
			this.pBurstMeterLinesText.SetAnchorPosition(0.21289062f, 0.49583334f);
			// Repositions a text created by the base class.
			this.obderelLinesPlayedText.SetAnchorPosition(0.3984375f, 0.93333334f);
		}

		//---------------------------------------------------------------------
		public override void InitPhantomSprites()
		{
			// call the base
			base.InitPhantomSprites();

			PhantomRect payBackRowUpRect;
			PhantomRect payBackRowMidRect;
			PhantomRect payBackRowDownRect;
			PhantomRect payBackInnerBoxRect;
			PhantomRect payBackOuterBoxRect;
			// Only the upper-row rectangle is used, as the centre for the play-button particle
			// effect.
			SlotUtilityFunctions.GetOBDERELPlayButtonRects(out payBackRowUpRect,
			                                           out payBackRowMidRect,
			                                           out payBackRowDownRect,
			                                           out payBackInnerBoxRect,
			                                           out payBackOuterBoxRect, m_eSlotType);
			this.playButtonParticleSprite.SetMidPosition(payBackRowUpRect.Center());
			// Meter sprites are built from textures made in InitPhantomTextures, which therefore
			// has to run first.
			this.m_pSpr_BurstLinesMeterLight		= new PhantomSprite(m_pTexture_BurstLinesMeterLight);
			this.m_pSpr_BurstLinesMeterDark		= new PhantomSprite(m_pTexture_BurstLinesMeterDark);
			this.m_pSpr_BurstLinesMeter			= new PhantomSprite(m_pTexture_BurstLinesMeter);
			// The four teeth share one texture; RenderSymbolOverlayLayer sets each tooth's
			// position every frame.
			for (int i = 0; i < 4; i++)
				this.m_pSpr_BurstMeterTeeth_Silver[i] = new PhantomSprite(m_pTexture_BurstMeterTeeth_Silver);
			
			// Dummy-timer sprites need an image to exist, but this class only updates them and
			// uses their action queues as timers and delayed sound players.
			this.m_pSpr_BigWinBonusMusicDummyTimer	= new PhantomSprite(m_pTexture_BurstMeterTeeth_Silver);
			this.m_pSpr_BonusLandingSoundDummyTimer	= new PhantomSprite(m_pTexture_BurstMeterTeeth_Silver);
			
			// The transition and retrigger timers are built on the red-ball tile map and are also
			// never drawn in this class.
			this.m_pSpr_TransitionDummyTimer	= new PhantomSprite(this.m_pTileMap_TransitionRedBallOpen);
			this.m_pSpr_RetriggerMessageDummyTimer	= new PhantomSprite(this.m_pTileMap_TransitionRedBallOpen);
			
			// Particle sprites sit at screen centre at full fade level. StartFreeSpinTransition
			// starts their animations when a transition begins.
			this.m_pSpr_FreeSpinTransitionInParticle	= new PhantomSprite(this.m_pFreeSpinTransitionParticleSystem);
			this.m_pSpr_FreeSpinTransitionInParticle.SetMidPosition(0.5f, 0.5f);
			this.m_pSpr_FreeSpinTransitionInParticle.SetFadeLevel(1f);
			
			this.m_pSpr_TallyTransitionParticle	= new PhantomSprite(this.m_pTallyTransitionParticleSystem);
			this.m_pSpr_TallyTransitionParticle.SetMidPosition(0.5f, 0.5f);
			this.m_pSpr_TallyTransitionParticle.SetFadeLevel(1f);
			
			// Transition panels. StartFreeSpinTransition sets their start positions off to the
			// side each time before sliding them in, so no position is set for them here.
			this.m_pSpr_TransitionSouthEast = new PhantomSprite(new PhantomTexture(this.t2dTransitionSE));
			this.m_pSpr_TransitionSouthWest = new PhantomSprite(new PhantomTexture(this.t2dTransitionSW));
			this.m_pSpr_TransitionNorthEast = new PhantomSprite(new PhantomTexture(this.t2dTransitionNE));
			this.m_pSpr_TransitionNorthWest = new PhantomSprite(new PhantomTexture(this.t2dTransitionNW));
			this.m_pSpr_TransitionCreditsWon	= new PhantomSprite(new PhantomTexture(this.t2dTransitionCW));

			// Created only when the subclass supplies a message tile map. Other uses of
			// m_pSpr_TransitionMessage expect it to exist.
			if (this.GetFreeSpinTransitionMessageTileMap() != null)
			{
				this.m_pSpr_TransitionMessage		= new PhantomSprite(this.GetFreeSpinTransitionMessageTileMap());
				this.m_pSpr_TransitionMessage.SetFadeLevel(0);
			}

			// The opening red ball starts hidden and slightly enlarged. StartFreeSpinTransition
			// gives it the red ball's centre and fades it in during the transition into free
			// spins.
			this.m_pSpr_TransitionRedBallOpen	= new PhantomSprite(this.m_pTileMap_TransitionRedBallOpen);
			this.m_pSpr_TransitionRedBallOpen.SetFadeLevel(0);
			this.m_pSpr_TransitionRedBallOpen.SetXScale(1.03515620f);
			this.m_pSpr_TransitionRedBallOpen.SetYScale(1.02500000f);
			this.m_pSpr_TransitionRedBall		= new PhantomSprite(new PhantomTexture(this.t2dTransitionRedBall));
			this.m_pSpr_TransitionGoldRing		= new PhantomSprite(new PhantomTexture(this.t2dTransitionGoldRing));
			
			// Scale factors shrink each full-size transition image to its panel size. All of these
			// sprites start at fade level 0 until a transition fades them in.
			this.m_pSpr_TransitionSouthEast.SetXScale (0.40100060f);
			this.m_pSpr_TransitionSouthWest.SetXScale(0.40100060f);
			this.m_pSpr_TransitionNorthEast.SetXScale(0.40000030f);
			this.m_pSpr_TransitionNorthWest.SetXScale(0.40500070f);
			this.m_pSpr_TransitionCreditsWon.SetXScale(0.40900030f);
			this.m_pSpr_TransitionRedBall.SetXScale  (0.41400050f);
			this.m_pSpr_TransitionGoldRing.SetXScale (0.41400050f);
			
			this.m_pSpr_TransitionSouthEast.SetYScale (0.65000030f);
			this.m_pSpr_TransitionSouthWest.SetYScale(0.68500050f);
			this.m_pSpr_TransitionNorthEast.SetYScale(0.67200030f);
			this.m_pSpr_TransitionNorthWest.SetYScale(0.65600040f);
			this.m_pSpr_TransitionCreditsWon.SetYScale(0.71200000f);
			this.m_pSpr_TransitionRedBall.SetYScale  (0.72600020f);
			this.m_pSpr_TransitionGoldRing.SetYScale (0.72600020f);
			
			this.m_pSpr_TransitionSouthEast.SetFadeLevel (0f);
			this.m_pSpr_TransitionSouthWest.SetFadeLevel(0f);
			this.m_pSpr_TransitionNorthEast.SetFadeLevel(0f);
			this.m_pSpr_TransitionNorthWest.SetFadeLevel(0f);
			this.m_pSpr_TransitionCreditsWon.SetFadeLevel(0f);
			this.m_pSpr_TransitionRedBall.SetFadeLevel  (0f);
			this.m_pSpr_TransitionGoldRing.SetFadeLevel (0f);

			// Tally text starts as 0 and hidden. StartFreeSpinTransition sets the real amount when
			// leaving free spins.
			this.m_pSpr_FreeSpinTallyCreditsWon	= new PhantomSprite("0", this.obderelMB_WinMeterFont_BigWin);
			this.m_pSpr_FreeSpinTallyCreditsWon.SetMidPositionXY(0.5f, 0.59916663f);
			this.m_pSpr_FreeSpinTallyCreditsWon.SetFadeLevel(0);
			
			// Skipped when the subclass has no retrigger tile maps, and the sprite array then
			// keeps its null slots. RenderGameOverlay repeats the same check before updating them.
			if (GetFreeSpinsRetriggerTileMap() != null)
			{
				for (int i = 0; i < (int)FreeSpinRetriggerMessageTypes.COUNT; i++)
				{
					m_pSpr_FreeSpinsRetriggerMessage[i]	= new PhantomSprite(m_pTileMap_FreeSpinsRetriggerMessage[i]);
					m_pSpr_FreeSpinsRetriggerMessage[i].SetMidPositionXY(0.5f, 0.3f);
					m_pSpr_FreeSpinsRetriggerMessage[i].SetFadeLevel(0);
				}
			}
			
			// Big-win panel and animated overlay start centred and fully visible, but are drawn
			// only while bShowingBigWin is set. StartBigWin resets their fade and position each
			// time.
			this.bigWinPanelOverlaySprite		= new PhantomSprite(this.bigWinPanelOverlayAnimatingTileMap);
			this.bigWinPanelSprite				= new PhantomSprite(new PhantomTexture(this.bigWinPanelTexture, 0.4f, 0.35555556f));
			
			this.bigWinPanelSprite.SetMidPosition(0.5f, 0.5f);
			this.bigWinPanelSprite.SetFadeLevel(1f);
			
			this.bigWinPanelOverlaySprite.SetMidPosition(0.5f, 0.5f);
			this.bigWinPanelOverlaySprite.SetFadeLevel(1f);
			// The overlay animation starts once here; this class does not restart it later.
			this.bigWinPanelOverlaySprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
		
			// Anticipation sprite starts hidden; DoReelAnticipation fades it in and starts its
			// animation.
			this.m_pSpr_AnticipationAnims		= new PhantomSprite(this.anticipationAnimatingTileMap);
			this.m_pSpr_AnticipationAnims.SetFadeLevel(0);
		}
		
		//---------------------------------------------------------------------
		public override void InitAllOtherAssets()
		{
			// call the base
			base.InitAllOtherAssets();

			//certain games need specialized payline rendering
			paylineRenderer = new OBDERELPaylineRenderer(obderelPayline, obderelInnerPaybox, obderelOuterPaybox, obderelPaylineAnimationTileMap, m_eSlotType, m_iNumberOfPaylines);
			// Payline drawing and highlighting use game-specific classes built with the payline
			// count and slot type. RenderPaylineLayer draws through both of them.
			highlighter	    = new OBDERELPaylineHighlighter(obderelPaylineSurround, m_eSlotType, m_iNumberOfPaylines);
		}

		//---------------------------------------------------------------------
		public override void InitPostAssetVariables()
		{
			// call the base
			base.InitPostAssetVariables();

			// If there is ambient music initialize it
			if (m_pSample_AmbientMusicSamples != null)
			{
				// Starts ambient music once the assets are ready, unless the subclass supplied no
				// ambient array.
				this.AmbientMusicFadeIn();
			}
		}
		
		/*Start*///--------------------------------------------------------------
		public override void Start()
		{
			// Seven physical reels have to be set before base.Start, so that everything sized from
			// m_iNumberOfReels gets seven slots.
			m_iNumberOfReels = 7;
			base.Start();

			// These arrays are reassigned here with the seven-reel count, so earlier contents do
			// not carry over.
			iCheatSymbols				= new int[m_iNumberOfReels];
			nextSymbolUpdateTime	    = PhantomUtil.PhantomGetTimeMS();
			slotReels				    = new SlotReel[m_iNumberOfReels];
			m_SavedReels				= new SlotReel[m_iNumberOfReels];
			symbolPays					= new int[MAX_SYMBOL_COUNT, m_iNumberOfReels];
			iSymbolRank				    = new int[MAX_SYMBOL_COUNT];

			// -1 marks every symbol as unranked.
			for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
			{
				iSymbolRank[i]			= -1;
			}

			// Each physical reel gets a live reel and a hidden saved copy. SetSavedReels
			// overwrites the copies when free spins begin.
			for (int reel = 0; reel < m_iNumberOfReels; reel++)
			{
				slotReels[reel]	    = new SlotReel(reel, 0, this);
				m_SavedReels[reel]	= new SlotReel(reel, 0, this);
				m_SavedReels[reel].SetInvisible();
			}

			nextPaychartRect			= SlotUtilityFunctions.GetNextPaychartRect(m_eSlotType);
			previousPaychartRect		= SlotUtilityFunctions.GetPreviousPaychartRect(m_eSlotType);
		    closePaychartRect			= SlotUtilityFunctions.GetClosePaychartRect(m_eSlotType);
			currentWinningLines		    = new PhantomArrayList<WinningLineInfo>();
			m_bNeedToCheckPayoutStatus	= true;
		    // Init and the finished-loading broadcast run only after every reel, rectangle and
		    // list above has been built.
		    Init();
		    
		    SlotEventDispatcher.Broadcast(new SlotEventFinishedLoading());
		}//---------------------------------------------------------------------
		
		/*RenderReelPlateLayer*///-----------------------------------------------
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// Free spins swap in the alternate reel plate at the same centre, so
			// freeSpinReelPlateDrawable has to exist by then.
			if (!IsDoingFreeSpins)
			{
				reelPlateDrawable.DrawMidXY(0.5f, 0.43333334f);
			}
			else
			{
				freeSpinReelPlateDrawable.DrawMidXY(0.5f, 0.43333334f);
			}
		}//---------------------------------------------------------------------
		
		/*getTimeToShowTriggeredForFreeSpinsRetrigger*///------------------------
		protected virtual float GetTimeToShowTriggeredForFreeSpinsRetrigger()
		{
			// 750 ms, copied into the retrigger task's fTimeToShowTriggered.
			return 750.0f;
		}//---------------------------------------------------------------------
		
		/*getTimeToShowTriggeredForFreeSpinsMethodTwo*///------------------------
		protected virtual float GetTimeToShowTriggeredForFreeSpinsMethodTwo()
		{
			// 1500 ms, used as the hold instead of the animation-based delay when only the four
			// windows match.
			return 1500.0f;
		}//---------------------------------------------------------------------
		
		/*AddPrePayBonusRoundsToQueue*///-----------------------------------------
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// Counts bonus symbols across the five logical reels. Only the retrigger test uses
			// this count, and it needs three or more.
			int numBonus = GetTotalNumberOfSymbolsOnReels(GetBonusSymbol());
			int reel = 0;
			int row  = 0;
			// Reset on every call so that a retrigger flag from an earlier spin cannot suppress
			// the transition out of free spins.
			m_bRetriggered			= false;
			iRetriggerTracker		= -1;
			//NOTE:  Handle the retriggering...
			if (IsDoingFreeSpins)
			{
				// bTestFreeSpins turns off both retriggers and new triggers in this method.
				if ((numBonus >= 3) && !bTestFreeSpins)
				{
					m_bRetriggered = true;
					
					// A retrigger during method-one free spins awards 20 more spins (tracker 0);
					// any other bonus awards 5 (tracker 1), as InitRetriggerBonus reads it.
					if (GetCurrentBonusID() == MONEY_BURST_FREE_SPINS_METHOD_1)
					{
						iRetriggerTracker = 0;
					}
					else
					{
						iRetriggerTracker = 1;
					}
					
					// Timer-only bonus task with no payout queue and no payline info. Bonus
					// symbols on logical reels 2 to 4, rows 1 to 4, are marked for highlighting.
					BonusInformation retrigger = new BonusInformation();
					retrigger.eTaskType						        = BonusRoundTasks.BONUS;
					retrigger.iUniqueID						        = MONEY_BURST_RETRIGGER;
					retrigger.fTimeToShowTriggered			        = GetTimeToShowTriggeredForFreeSpinsRetrigger();
					retrigger.fTimeToTransitionOutOf		        = 0.0f;
					retrigger.m_bUsePayoutTaskQueue			        = false;
					retrigger.bNeedsToShowPaylineInfo				= false;
					retrigger.line.payboxColor					    = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
					retrigger.line.AddWinningSymbol(GetBonusSymbol());
					retrigger.line.winningLineType					= WinningLineTypes.SPECIFIC_SYMBOLS;
					
					for (reel = 2; reel < 5; reel++)
					{
						for (row = 1; row < 5; row++)
						{
							if (GetSymbolImageIndex(reel, row) == GetBonusSymbol())
							{
								retrigger.line.AddSymbolOfInterest(reel, row);
							}
						}
					}
					
					AddBonusToQueue(retrigger, theQueue);
				}
			}
			else if (!bTestFreeSpins)
			{
				// A new trigger needs the four window symbols to match, three bonus symbols on
				// logical reels 2 to 4, or both.
				if (FirstFourSymbolsAreTheSame() || ThreeTriggeringSymbols())
				{
					// Hold until the bonus symbol animation reaches its last frame: milliseconds
					// per frame times (end frame - 1). At 20 frames per second with an end frame
					// of 25, that is 50 × 24 = 1200 ms.
					int endFrame			= animatingSymbols[GetBonusSymbol()].GetEndFrame() - 1;
					float frameRate			= 1000.0f / animatingSymbols[GetBonusSymbol()].GetFrameRate();
					float triggerTimeDelay	= frameRate * endFrame;
					
					// The first task only holds the triggered view for that delay; the second task
					// enters free spins.
					BonusInformation activateBonusTimerOnly = new BonusInformation();
					activateBonusTimerOnly.eTaskType					= BonusRoundTasks.BONUS;
					activateBonusTimerOnly.iUniqueID					= MONEY_BURST_TRANSITION_IN;
					// Insta spins use a 10 ms hold.
					activateBonusTimerOnly.fTimeToShowTriggered			= (bInstaSpinsEnabled) ? 10.0f : triggerTimeDelay;
					activateBonusTimerOnly.fTimeToTransitionOutOf		= 0.0f;
					activateBonusTimerOnly.m_bUsePayoutTaskQueue		= false;
					activateBonusTimerOnly.bNeedsToShowPaylineInfo				= false;
					activateBonusTimerOnly.line.payboxColor					= SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
					activateBonusTimerOnly.line.AddWinningSymbol(GetBonusSymbol());
					activateBonusTimerOnly.line.winningLineType					= WinningLineTypes.SPECIFIC_SYMBOLS;
					
					BonusInformation transitionInfo	= new BonusInformation();
					transitionInfo.bHideHUDItems				= false;
					transitionInfo.bNeedsToShowPaylineInfo				= true; 
					transitionInfo.eTaskType					= BonusRoundTasks.FREE_SPINS;

					// Both conditions at once give method one with 20 spins, and an event is
					// broadcast for it.
					if (FirstFourSymbolsAreTheSame() && ThreeTriggeringSymbols())
					{
						//NOTE:  Broadcast that Method One of Free Spins is being triggered for this Game...
						SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(SlotActionsExtended.FREESPINS_METHOD_ONE_TRIGGERED, (int)SlotEventSlotSpecialEvent.AnimPlayType.ASAP));

						transitionInfo.iUniqueID				= MONEY_BURST_FREE_SPINS_METHOD_1;
						transitionInfo.iFreeSpinCount			= 20;
						iCurrentFreeSpinMethod					= MONEY_BURST_FREE_SPINS_METHOD_1;
						// Relies on m_pSpr_TransitionMessage existing, which needs a non-null
						// GetFreeSpinTransitionMessageTileMap.
						m_pSpr_TransitionMessage.SetCurrentTile(GetFreeSpinTransitionMessageTile());
					}
					else if (FirstFourSymbolsAreTheSame())
					{
						// Only the four windows match: method two, 5 spins, with the fixed 1500 ms
						// hold from GetTimeToShowTriggeredForFreeSpinsMethodTwo replacing the
						// animation delay.
						activateBonusTimerOnly.fTimeToShowTriggered = (bInstaSpinsEnabled) ? 10.0f : GetTimeToShowTriggeredForFreeSpinsMethodTwo();
						transitionInfo.iUniqueID				    = MONEY_BURST_FREE_SPINS_METHOD_2;
						transitionInfo.iFreeSpinCount			    = 5;
						iCurrentFreeSpinMethod					    = MONEY_BURST_FREE_SPINS_METHOD_2;
						m_pSpr_TransitionMessage.SetCurrentTile(GetFreeSpinTransitionMessageTile());
					}
					else
					{
						// Only the three bonus symbols: method three, 5 spins.
						transitionInfo.iUniqueID				= MONEY_BURST_FREE_SPINS_METHOD_3;
						transitionInfo.iFreeSpinCount			= 5;
						iCurrentFreeSpinMethod					= MONEY_BURST_FREE_SPINS_METHOD_3;
						m_pSpr_TransitionMessage.SetCurrentTile(GetFreeSpinTransitionMessageTile());
					}
					// The free-spin task has no triggered hold of its own; the timer-only task
					// queued before it supplies the wait.
					transitionInfo.fTimeToShowTriggered	= 0.0f;
					transitionInfo.fTimeToTransitionOutOf	= bInstaSpinsEnabled ? 10.0f : 10.0f;
					transitionInfo.m_bUsePayoutTaskQueue	= true;
					transitionInfo.line.payboxColor		= SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
					transitionInfo.line.AddWinningSymbol(GetBonusSymbol());
					transitionInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;
					
					//NOTE:  For Method One...
					if (FirstFourSymbolsAreTheSame())
					{
						// Logical reels 0 and 1 at rows 2 and 3 are the four single-symbol
						// windows, which GetSymbolImageIndex maps to physical reels 0, 2, 1 and 3.
						activateBonusTimerOnly.line.AddSymbolOfInterest (0, 2);
						activateBonusTimerOnly.line.AddSymbolOfInterest (0, 3);
						activateBonusTimerOnly.line.AddSymbolOfInterest (1, 2);
						activateBonusTimerOnly.line.AddSymbolOfInterest (1, 3);
						
						transitionInfo.line.AddSymbolOfInterest (0, 2);
						transitionInfo.line.AddSymbolOfInterest (0, 3);
						transitionInfo.line.AddSymbolOfInterest (1, 2);
						transitionInfo.line.AddSymbolOfInterest (1, 3);
					}
					
					if (ThreeTriggeringSymbols())
					{
						// Bonus symbols found on logical reels 2 to 4, rows 1 to 4, join the
						// highlight lists of both tasks.
						for (reel = 2; reel < 5; reel++)
						{
							for (row = 1; row < 5; row++)
							{
								if (GetSymbolImageIndex(reel, row) == GetBonusSymbol())
								{
									activateBonusTimerOnly.line.AddSymbolOfInterest (reel, row);
									transitionInfo.line.AddSymbolOfInterest(reel, row);
								}
							}
						}
					}
					
					//NOTE:  For Method Three...
					if (FirstFourSymbolsAreTheSame() && ThreeTriggeringSymbols())
					{
						activateBonusTimerOnly.line.AddSymbolOfInterest (0, 2);
						activateBonusTimerOnly.line.AddSymbolOfInterest (0, 3);
						activateBonusTimerOnly.line.AddSymbolOfInterest (1, 2);
						activateBonusTimerOnly.line.AddSymbolOfInterest (1, 3);
						
						transitionInfo.line.AddSymbolOfInterest (0, 2);
						transitionInfo.line.AddSymbolOfInterest (0, 3);
						transitionInfo.line.AddSymbolOfInterest (1, 2);
						transitionInfo.line.AddSymbolOfInterest (1, 3);
						
						for (reel = 2; reel < 5; reel++)
						{
							for (row = 1; row < 5; row++)
							{
								if (GetSymbolImageIndex(reel, row) == GetBonusSymbol())
								{
									transitionInfo.line.AddSymbolOfInterest(reel, row);
									activateBonusTimerOnly.line.AddSymbolOfInterest (reel, row);
								}
							}
						}
					}
					
					// Insta spins skip the hold task and queue only the free-spin task.
					if (!bInstaSpinsEnabled)
					{
						AddBonusToQueue(activateBonusTimerOnly, theQueue);
					}

					AddBonusToQueue(transitionInfo, theQueue);
				}
			}
		}//---------------------------------------------------------------------
		
		/*AddPostPayBonusRoundsToQueue*///----------------------------------------
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			// After the last free spin, when the spin count is 0 and this spin did not retrigger,
			// a timer-only task is queued that plays the transition out. Insta spins queue nothing
			// here.
			if (IsDoingFreeSpins && !m_bRetriggered && m_iNumberOfFreeSpins == 0)
			{
				BonusInformation freeSpinsTimerOnly		= new BonusInformation();
				freeSpinsTimerOnly.eTaskType				= BonusRoundTasks.BONUS;
				freeSpinsTimerOnly.iUniqueID				= MONEY_BURST_TRANSITION_OUT;
				freeSpinsTimerOnly.fTimeToShowTriggered	  = 0.0f;
				freeSpinsTimerOnly.fTimeToTransitionOutOf	= 0.0f;
				freeSpinsTimerOnly.m_bUsePayoutTaskQueue	= false;
				freeSpinsTimerOnly.bNeedsToShowPaylineInfo			= false;
				if (!bInstaSpinsEnabled)
				{
					AddBonusToQueue(freeSpinsTimerOnly, theQueue);
				}
			}
		}
		
		/*UpdateSlot*///---------------------------------------------------------
		public override void UpdateSlot()
		{
			base.UpdateSlot();
			// When payout music exists, it is advanced every frame with the pause and focus state.
			if (payoutMusic != null)
			{
				payoutMusic.Update(this.isPaused, this.hasFocus);
			}
		}//---------------------------------------------------------------------
		
		/*AmbientMusicFadeOut*///-------------------------------------------------
		protected virtual void AmbientMusicFadeOut()
		{
			// Fades every playing ambient track over 100 ms; tracks that are not playing are left
			// alone.
			if (m_pSample_AmbientMusicSamples != null)
			{
				for (int i = 0; i < m_pSample_AmbientMusicSamples.Length; i++)
				{
					if (m_pSample_AmbientMusicSamples[i].IsPlaying())
					{
						m_pSample_AmbientMusicSamples[i].SetFadeOut(100.00f);
					}
				}
			}
		}

		//---------------------------------------------------------------------
		protected virtual bool IsAmbientMusicPlaying()
		{
			// True if any ambient track is playing; false when none is, or when no array was
			// supplied.
			if (m_pSample_AmbientMusicSamples != null)
			{
				for (int i = 0; i < m_pSample_AmbientMusicSamples.Length; i++)
				{
					if (m_pSample_AmbientMusicSamples[i].IsPlaying())
					{
						return true;
					}
				}
			}
			return false;
		}

		//---------------------------------------------------------------------
		protected virtual void AmbientMusicFadeIn()
		{
			// Ambient music does not start during free spins.
			if (IsDoingFreeSpins)
				return;
			
			if ((m_pSample_AmbientMusicSamples != null) && !IsAmbientMusicPlaying())
			{
				// Random.Range with int bounds excludes the maximum, so the index runs from 0 to
				// Length - 1; with two samples it is 0 or 1.
				int index = UnityEngine.Random.Range(0, m_pSample_AmbientMusicSamples.Length);
				m_pSample_AmbientMusicSamples[index].SetFadeIn(100.00f);
			}
		}

		/*PlayPaylineCounterSound*///---------------------------------------------
		public virtual void PlayPaylineCounterSound()
		{
			if (m_pSample_MoneyBurstWinLine != null)
			{
				// The reveal counter is incremented before this call, so the first reveal step
				// plays sample 1 and step 16 wraps around to sample 0.
				m_pSample_MoneyBurstWinLine[iShowPaylineGroupCounter % NUM_OF_WIN_LINE_SAMPLES].Play();
			}
		}//---------------------------------------------------------------------
		
		/*ResetFreeSpinSpecificVariables*///--------------------------------------
		public override void ResetFreeSpinSpecificVariables()
		{
			base.ResetFreeSpinSpecificVariables();
			// -1 means no method, so trigger-sound selection falls back to the base and no method
			// carries over to the next trigger.
			iCurrentFreeSpinMethod=-1;
		}//---------------------------------------------------------------------
		
		/*TransitionOutOfFreeSpins*///--------------------------------------------
		public override void TransitionOutOfFreeSpins()
		{
			m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
			// Method state is cleared as the exit state begins; UpdateTransitionOutOfFreeSpinMode
			// finishes the exit once its timer expires.
			ResetFreeSpinSpecificVariables();
			ClearWinningLines();
		}//---------------------------------------------------------------------

		/*FadeInBonusIntroLoop*///------------------------------------------------
		protected virtual void FadeInBonusIntroLoop()
		{
			// 250 ms fade in, started with the transition into free spins.
			GetBonusIntroLoopSample().SetFadeIn(250.0f);
		}
		
		/*FadeOutBonusIntroLoop*///-----------------------------------------------
		protected virtual void FadeOutBonusIntroLoop()
		{
			// 250 ms fade out, started when the transition-in timer has finished.
			GetBonusIntroLoopSample().SetFadeOut(250.0f);
		}

		//---------------------------------------------------------------------
		protected virtual void PlayBonusEndSample()
		{
			// Plays only when the sample is not already playing, so repeated calls do not restart
			// it.
			if ((GetBonusEndSample() != null) && !GetBonusEndSample().IsPlaying())
			{
				GetBonusEndSample().Play();
			}
		}

		//---------------------------------------------------------------------
		protected virtual void StopBonusEndSample()
		{
			// Fades over 250 ms, and only when the sample is playing. PreSpinCleanUp calls this so
			// that an end sequence fades out when the next spin starts.
			if ((GetBonusEndSample() != null) && GetBonusEndSample().IsPlaying())
			{
				GetBonusEndSample().SetFadeOut(250.0f);
			}
		}
		
		/*InitBonus*///-----------------------------------------------------------
		public override void InitBonus()
		{
			base.InitBonus();
			
			// Only the three timer-only IDs have setup here; free-spin method IDs get only the
			// base setup.
			if (GetCurrentBonusID() == MONEY_BURST_TRANSITION_IN)
			{
				InitFreeSpinsTransitionIn();
			}
			else if (GetCurrentBonusID() == MONEY_BURST_TRANSITION_OUT)
			{
				InitFreeSpinsTransitionOut();
			}
			else if (GetCurrentBonusID() == MONEY_BURST_RETRIGGER)
			{
				InitRetriggerBonus();
			}
		}	
		
		/*InitFreeSpinsTransitionIn*///--------------------------------------------
		protected virtual void InitFreeSpinsTransitionIn()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			FadeInBonusIntroLoop();
			// Starts the intro loop and queues the whole transition-in sequence from the current
			// time.
			StartFreeSpinTransition(currentTime, true);
		}
		
		/*InitFreeSpinsTransitionOut*///-------------------------------------------
		protected virtual void InitFreeSpinsTransitionOut()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// Clears the method when the exit starts, so later sound choices fall back to the base
			// game.
			iCurrentFreeSpinMethod = -1;
			StopFreeSpinMusic();
			PlayBonusEndSample();
			// Ends free-spin music, plays the end sample and queues the transition-out sequence
			// from now.
			StartFreeSpinTransition(currentTime, false);
		}

		//---------------------------------------------------------------------
		protected virtual void InitRetriggerBonus()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();

			int	numRetriggerSpins = 0;
			// Tracker set by AddPrePayBonusRoundsToQueue: 0 awards 20 spins, 1 awards 5, and any
			// other value awards 0.
			if (iRetriggerTracker == 0)
			{
				numRetriggerSpins = 20;
			}
			else if (iRetriggerTracker == 1)
			{
				numRetriggerSpins = 5;
			}

			AdjustNumberOfFreeSpins(numRetriggerSpins, true);
			// The message timeline starts now; UpdateRetriggerBonus waits for the 450 ms dummy
			// action queued with it.
			PlayRetriggerMessage(currentTime);
		}
		
		/*UpdateBonus*///---------------------------------------------------------
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			// Each frame, dispatches to the update for the current timer-only task.
			if (GetCurrentBonusID() == MONEY_BURST_TRANSITION_IN)
			{
				UpdateFreeSpinsTransitionIn();
			}
			else if (GetCurrentBonusID() == MONEY_BURST_TRANSITION_OUT)
			{
				UpdateFreeSpinsTransitionOut();
			}
			else if (GetCurrentBonusID() == MONEY_BURST_RETRIGGER)
			{
				UpdateRetriggerBonus();
			}
		}//---------------------------------------------------------------------
		
		/*UpdateFreeSpinsTransitionIn*///-----------------------------------------
		protected virtual void UpdateFreeSpinsTransitionIn() 
		{
			// The dummy action lasts 3900 ms (see StartFreeSpinTransition). Once it has finished,
			// the intro loop fades out, free-spin music starts and CheckPayoutStatus is called.
			if (m_pSpr_TransitionDummyTimer.ActionsComplete())
			{
				FadeOutBonusIntroLoop();
				StartFreeSpinMusic();
				CheckPayoutStatus();
			}
		}//---------------------------------------------------------------------
		
		/*UpdateFreeSpinsTransitionOut*///----------------------------------------
		protected virtual void UpdateFreeSpinsTransitionOut() 
		{
			// Waits for the same 3900 ms dummy action that was queued for the transition out.
			if (m_pSpr_TransitionDummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}//---------------------------------------------------------------------
		
		/*UpdateRetriggerBonus*///------------------------------------------------
		protected virtual void UpdateRetriggerBonus() 
		{
			// Waits only for the 450 ms retrigger timer, not for the whole message animation.
			if (m_pSpr_RetriggerMessageDummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}//---------------------------------------------------------------------
		
		/*RenderBonusRound*///----------------------------------------------------
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			
			// Each timer-only bonus redraws the full reel scene, so the transition overlays appear
			// over the live reels.
			if (GetCurrentBonusID() == MONEY_BURST_TRANSITION_IN)
			{
				RenderFreeSpinTransitionIn();
			}
			else if (GetCurrentBonusID() == MONEY_BURST_TRANSITION_OUT)
			{
				RenderFreeSpinsTransitionOut();
			}
			else if (GetCurrentBonusID() == MONEY_BURST_RETRIGGER)
			{
				RenderRetriggerBonus();
			}
		}//---------------------------------------------------------------------

		/*RenderFreeSpinTransitionIn*///-------------------------------------------
		protected virtual void RenderFreeSpinTransitionIn()
		{
			RenderReelStuff();
		}

		/*RenderFreeSpinsTransitionOut*///----------------------------------------
		protected virtual void RenderFreeSpinsTransitionOut()
		{
			RenderReelStuff();
		}

		/*RenderRetriggerBonus*///------------------------------------------------
		protected virtual void RenderRetriggerBonus()
		{
			RenderReelStuff();
		}

		/*RenderReelStuff*///------------------------------------------------------
		private void RenderReelStuff()
		{
			// Same layer order as the reel branch of Draw, but without RenderSymbolsSecondLayer.
			// RenderGameOverlay comes last so the transition sprites sit on top.
			this.RenderReelPlateLayer();
			this.RenderCaseDenomination();
			this.RenderGameLogoAndInfoBanners();
			this.RenderSlotCaseButtons();
			this.RenderPreSymbolLayer();
			this.RenderSymbolsLayer();
			this.RenderSavedSymbolsLayer();
			this.RenderSymbolOverlayLayer();
			this.RenderPaylineLayer();
			this.RenderPaylineOverlayLayer();
			this.RenderCreditAndBetInformation();
			this.RenderDashboardInformationText();
			this.RenderGameOverlay();
		}

		/*PlayRetriggerMessage*///------------------------------------------------
		public virtual void PlayRetriggerMessage(float fTime)
		{
			// Does nothing when the subclass has no retrigger tile maps.
			if (GetFreeSpinsRetriggerTileMap() != null)
			{
				// Timeline from fTime: fade in and play frames 0 to 9 forward, play them backward
				// at 1500 + 562.5 = 2062.5 ms, then fade out at 2062.5 + 562.5 = 2625 ms.
				float animTime	= 1500.0f;
				float tweenTime	= 562.5f;
				if (GetRetriggerSample() != null)
				{
					m_pSpr_RetriggerMessageDummyTimer.QueuePlaySound(fTime, GetRetriggerSample(), false);
				}
				// iRetriggerTracker has to be 0 or 1 here; it selects which message sprite plays.
				m_pSpr_FreeSpinsRetriggerMessage[iRetriggerTracker].QueueFade(fTime, 1f, 10f);
				m_pSpr_FreeSpinsRetriggerMessage[iRetriggerTracker].QueueTileMapAnimation(fTime, 0, 9, 16f);
				animTime			+= tweenTime;
				m_pSpr_FreeSpinsRetriggerMessage[iRetriggerTracker].QueueBackwardsTileMapAnimation(fTime + animTime, 0, 9, 16f);
				animTime			+= tweenTime;
				m_pSpr_FreeSpinsRetriggerMessage[iRetriggerTracker].QueueFade(fTime + animTime, 0f, 10f);
				// Only 450 ms gate the bonus task, so the message keeps animating for roughly two
				// more seconds after UpdateRetriggerBonus calls CheckPayoutStatus.
				m_pSpr_RetriggerMessageDummyTimer.QueueDummyAction(fTime, 450);
			}
		}//---------------------------------------------------------------------

		/*GetTimeToShowTriggeredForTransOut*///----------------------------------
		protected virtual float GetTimeToShowTriggeredForTransOut()
		{
			// Uses the hold time of the most recently pushed bonus entry, so the stack must not be
			// empty when free spins are shown as triggered.
			return 	m_CurrentBonusStack.Last().fTimeToShowTriggered;
		}//---------------------------------------------------------------------
		
		/*UpdateFreeSpinsTriggeredState*///---------------------------------------
		public override void UpdateFreeSpinsTriggeredState()
		{
			// Once more than that hold has passed since m_fStateUpdateTimer, free spins begin.
			if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > GetTimeToShowTriggeredForTransOut())
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				
				// Symbols go idle and lines are cleared, then the base reels are saved before
				// free-spin probabilities take over, so that RestoreSavedReels can put them back
				// afterwards.
				SetAllSymbolsState(SymbolStates.IDLE);
				ClearWinningLines();
				SetSavedReels();
				InitFreeSpinReelProbs();
				
				// Methods one and three switch to the free-spin symbol set. Method two keeps the
				// base symbols, and IsReelLocked holds its four windows during that bonus.
				if ((iCurrentFreeSpinMethod == MONEY_BURST_FREE_SPINS_METHOD_1) ||
				    (iCurrentFreeSpinMethod == MONEY_BURST_FREE_SPINS_METHOD_3))
				{
					ChangeToFreeSpinSymbols();
				}
				IsDoingFreeSpins = true;
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
				
				m_bShownAllWinningPaylines	= true;
				m_fStateUpdateTimer			= PhantomUtil.PhantomGetTimeMS();
				m_fCreditPaidOutTimer			= PhantomUtil.PhantomGetTimeMS();
			}
		}//---------------------------------------------------------------------
		
		/*StartFreeSpinTransition*///---------------------------------------------
		public virtual void StartFreeSpinTransition(float startTime, bool transIn)
		{
			// Timeline in ms from startTime: panels slide in over tweenTime, hold until time +
			// tweenTime, then slide out over another tweenTime. With the defaults they move in
			// from 0 to 900, move out from 3900 to 4800, and are faded to 0 at 4800.
			float time				= 3000.0f;
			float tweenTime 		= 900.0f;
			
			if (transIn)
			{
				float fMidWaitTime = 375.0f;
				// The red ball opening and the message fade start 1000 ms in, just after the
				// panels arrive; tweenTime goes back to 900 afterwards.
				tweenTime += 100.0f;
				//NOTE:  Queueing open red ball image...
				m_pSpr_TransitionRedBallOpen.QueueFade(startTime + tweenTime, 1f);
				m_pSpr_TransitionRedBallOpen.SetCurrentTile(0);
				m_pSpr_TransitionRedBallOpen.QueueTileMapAnimation(startTime + tweenTime, 0, 5, 16f);

				m_pSpr_TransitionMessage.QueueFade(startTime + tweenTime, 1f);

				m_pSpr_FreeSpinTransitionInParticle.QueueStartAnimation(startTime);
				tweenTime -= 100.0f;
			
				// Transition-in task length: 3000 + 900 = 3900 ms.
				m_pSpr_TransitionDummyTimer.QueueDummyAction(startTime, time + tweenTime);
				// time is 3250 for a moment: the red ball closes 3250 ms in and fades 375 ms later
				// at 3625, then time goes back to 3000.
				time += 250.0f;
				//NOTE:  Queueing closing red ball image...
				m_pSpr_TransitionRedBallOpen.QueueBackwardsTileMapAnimation(startTime + time, 0, 5, 16f);
				m_pSpr_TransitionRedBallOpen.QueueFade(startTime + time + fMidWaitTime, 0f);

				m_pSpr_TransitionMessage.QueueFade(startTime + time + fMidWaitTime, 0f);

				time -= 250.0f;
				
			}
			//NOTE:  Else for Transition out...
			else
			{
				m_pSpr_TallyTransitionParticle.QueueStartAnimation(startTime);
				//NOTE:  Dummy timer for Transition Out...
				m_pSpr_TransitionDummyTimer.QueueDummyAction(startTime, time + tweenTime);
				//NOTE:  Queue credits won...

				m_pSpr_FreeSpinTallyCreditsWon.QueueFade(startTime, 0.0f, 0f, 0.0f);
				// The tally includes iFreeSpinWinOffset, which InitPreAssetVariables sets to 0 for
				// this class.
				m_pSpr_FreeSpinTallyCreditsWon.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));

				// Tally fades in 1600 ms in over 250 ms and fades out at 3000 + 750 = 3750 ms,
				// before the panels leave at 3900.
				m_pSpr_FreeSpinTallyCreditsWon.QueueFade(startTime + 1600f, 0f, 1f, 250.0f);
				m_pSpr_FreeSpinTallyCreditsWon.QueueFade(startTime + time + 750, 1f, 0f, 250.0f);
			}
			
			// Both directions queue the open sound at 500 ms and the close sound at time + 500 =
			// 3500 ms on the tally particle sprite.
			m_pSpr_TallyTransitionParticle.QueuePlaySound(startTime + 500, m_pSample_MoneyBurstTransitionOpen, false);
			m_pSpr_TallyTransitionParticle.QueuePlaySound(startTime + time + 500, m_pSample_MoneyBurstTransitionClose, false);
			
			// Resting positions are the centres of the rectangles from
			// InitFreeSpinTransitionRects. The red ball open sprite uses the red ball's centre,
			// not its own entry.
			PhantomPoint tmpSE   = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.SOUTHEAST].Center();
			PhantomPoint tmpSW   = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.SOUTHWEST].Center();
			PhantomPoint tmpNE   = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.NORTHEAST].Center();
			PhantomPoint tmpNW   = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.NORTHWEST].Center();
			PhantomPoint tmpCW   = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.CREDITSWON].Center();
			PhantomPoint tmpRD   = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.REDBALL].Center();
			PhantomPoint tmpMSG  = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.MESSAGE].Center();
			PhantomPoint tmpGLD  = this.m_pList_FSTransitionRects[(int)FreeSpinTransitionCoords.GOLDRING].Center();
			
			const float RED_BALL_SPR_Y_OFFSET = 0.018055556f;
			
			// Every resting y is reduced by the same offset of 0.018055556.
			tmpSE.y -= RED_BALL_SPR_Y_OFFSET;
			tmpSW.y -= RED_BALL_SPR_Y_OFFSET;
			tmpNE.y -= RED_BALL_SPR_Y_OFFSET;
			tmpNW.y -= RED_BALL_SPR_Y_OFFSET;
			tmpCW.y -= RED_BALL_SPR_Y_OFFSET;
			tmpRD.y -= RED_BALL_SPR_Y_OFFSET;
			tmpMSG.y -= RED_BALL_SPR_Y_OFFSET;
			tmpGLD.y -= RED_BALL_SPR_Y_OFFSET;
			
			// Start points lie 0.75 away: east panels to the right, west panels to the left, and
			// the centre pieces 0.75 further along y.
			PhantomPoint NSE = new PhantomPoint(tmpSE.x + 0.75f, tmpSE.y);
			PhantomPoint NSW = new PhantomPoint(tmpSW.x - 0.75f, tmpSW.y);
			PhantomPoint NNE = new PhantomPoint(tmpNE.x + 0.75f, tmpNE.y);
			PhantomPoint NNW = new PhantomPoint(tmpNW.x - 0.75f, tmpNW.y);
			
			PhantomPoint NCW = new PhantomPoint(tmpCW.x, tmpCW.y + 0.75f);
			PhantomPoint NRD = new PhantomPoint(tmpRD.x, tmpRD.y + 0.75f);
			PhantomPoint NMS = new PhantomPoint(tmpMSG.x, tmpMSG.y + 0.75f);
			PhantomPoint NGD = new PhantomPoint(tmpGLD.x, tmpGLD.y + 0.75f);
			
			this.m_pSpr_TransitionSouthEast.SetMidPosition(NSE);
			this.m_pSpr_TransitionSouthWest.SetMidPosition(NSW);
			this.m_pSpr_TransitionNorthEast.SetMidPosition(NNE);
			this.m_pSpr_TransitionNorthWest.SetMidPosition(NNW);
			this.m_pSpr_TransitionCreditsWon.SetMidPosition(NCW);
			this.m_pSpr_TransitionRedBall.SetMidPosition(NRD);
			this.m_pSpr_TransitionRedBallOpen.SetMidPosition(NRD);
			this.m_pSpr_TransitionMessage.SetMidPosition(NMS);
			this.m_pSpr_TransitionGoldRing.SetMidPosition(NGD);
			
			// Corner panels show at full level from the start in both directions. The red ball and
			// gold ring appear only going in, and the credits-won panel only coming out.
			this.m_pSpr_TransitionSouthEast.QueueFade(startTime, 0f, 1f, 0);
			this.m_pSpr_TransitionSouthWest.QueueFade(startTime, 0f, 1f, 0);
			this.m_pSpr_TransitionNorthEast.QueueFade(startTime, 0f, 1f, 0);
			this.m_pSpr_TransitionNorthWest.QueueFade(startTime, 0f, 1f, 0);
			
			if (transIn)
			{
				this.m_pSpr_TransitionRedBall.QueueFade(startTime, 0f, 1f, 0);
				this.m_pSpr_TransitionGoldRing.QueueFade(startTime, 0f, 1f, 0);
			}
			else
			{
				this.m_pSpr_TransitionCreditsWon.QueueFade(startTime, 0f, 1f, 0);
			}
			
			// Slide in: southeast starts 300 ms late and southwest 150 ms late, the rest start at
			// once, and each move lasts tweenTime.
			this.m_pSpr_TransitionSouthEast.QueueMove(startTime + 300, NSE, tmpSE, tweenTime);
			this.m_pSpr_TransitionSouthWest.QueueMove(startTime + 150, NSW, tmpSW, tweenTime);
			this.m_pSpr_TransitionNorthEast.QueueMove(startTime       , NNE, tmpNE, tweenTime);
			this.m_pSpr_TransitionNorthWest.QueueMove(startTime       , NNW, tmpNW, tweenTime);
			this.m_pSpr_TransitionCreditsWon.QueueMove(startTime      , NCW, tmpCW, tweenTime);
			this.m_pSpr_TransitionRedBall.QueueMove(startTime         , NRD, tmpRD, tweenTime);
			this.m_pSpr_TransitionRedBallOpen.QueueMove(startTime     , NRD, tmpRD, tweenTime);
			this.m_pSpr_TransitionMessage.QueueMove(startTime         , NMS, tmpMSG, tweenTime);
			this.m_pSpr_TransitionGoldRing.QueueMove(startTime        , NGD, tmpGLD, tweenTime);
			
			// Slide out from the resting points back to the start points at time + tweenTime,
			// which is 3900 ms with the defaults.
			this.m_pSpr_TransitionSouthEast.QueueMove(startTime + time + tweenTime, tmpSE, NSE, tweenTime);
			this.m_pSpr_TransitionSouthWest.QueueMove(startTime + time + tweenTime, tmpSW, NSW, tweenTime);
			this.m_pSpr_TransitionNorthEast.QueueMove(startTime + time + tweenTime, tmpNE, NNE, tweenTime);
			this.m_pSpr_TransitionNorthWest.QueueMove(startTime + time + tweenTime, tmpNW, NNW, tweenTime);
			this.m_pSpr_TransitionCreditsWon.QueueMove(startTime + time + tweenTime, tmpCW, NCW, tweenTime);
			this.m_pSpr_TransitionRedBall.QueueMove(startTime + time + tweenTime, tmpRD, NRD, tweenTime);
			this.m_pSpr_TransitionRedBallOpen.QueueMove(startTime + time + tweenTime, tmpRD, NRD, tweenTime);
			this.m_pSpr_TransitionMessage.QueueMove(startTime + time + tweenTime, tmpMSG, NMS, tweenTime);
			this.m_pSpr_TransitionGoldRing.QueueMove(startTime + time + tweenTime, tmpGLD, NGD, tweenTime);
			
			// Hidden at time + 2 × tweenTime (4800 ms), when the slide out ends. The red ball open
			// and message sprites were faded separately in the transition-in branch.
			this.m_pSpr_TransitionSouthEast.QueueFade	(startTime + time + (tweenTime * 2.0f), 0f, 0f);
			this.m_pSpr_TransitionSouthWest.QueueFade	(startTime + time + (tweenTime * 2.0f), 0f, 0f);
			this.m_pSpr_TransitionNorthEast.QueueFade	(startTime + time + (tweenTime * 2.0f), 0f, 0f);
			this.m_pSpr_TransitionNorthWest.QueueFade	(startTime + time + (tweenTime * 2.0f), 0f, 0f);
			this.m_pSpr_TransitionCreditsWon.QueueFade	(startTime + time + (tweenTime * 2.0f), 0f, 0f);
			this.m_pSpr_TransitionRedBall.QueueFade	(startTime + time + (tweenTime * 2.0f), 0f, 0f);
			this.m_pSpr_TransitionGoldRing.QueueFade	(startTime + time + (tweenTime * 2.0f), 0f, 0f);
		}//---------------------------------------------------------------------
		
		/*UpdateTransitionOutOfFreeSpinMode*///-----------------------------------
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			// Transition-out hold comes from the base duration and is cut to 5 ms under insta
			// spins.
			float outTmpTime	= GetTransitionOutOfFreeSpinsDuration();
			
			if (bInstaSpinsEnabled)
			{
				outTmpTime = 5;
			}
			
			if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > outTmpTime)
			{
				// Free spins end: the ended event carries the free-spin win, then the base
				// probabilities and the reels saved in UpdateFreeSpinsTriggeredState are restored.
				IsDoingFreeSpins				= false;
				AdjustFreeSpinStats();
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount,
				                                                          (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
				ClearWinningLines();
				InitReelProbs();
				RestoreSavedReels();
				ClearFreeSpinWinOffset();
				StopFreeSpinMusic();
				// Pending payout and win amount are zeroed and the base symbols return before
				// CheckPayoutStatus runs.
				m_i64CreditsToPayout          = 0;
				m_iWinAmount                  = 0;
				ChangeToBaseSymbols();
				
				m_bPaidOutThisSpin            = false;
				CheckPayoutStatus();
			}
		}//---------------------------------------------------------------------
		
		/*FireAction*///----------------------------------------------------------
		public override void FireAction(SlotActions action)
		{
			// Half the bet line count is used because line counts change in steps of two. For
			// example, 5 per line on 50 lines with no feature bet gives 5 × 25 = 125; the max
			// version uses the maximum bet per line instead.
			long totalFeatureBet = (m_iBetPerLine * (m_iPaylinesBetCount >> 1)) + (m_iFeatureBet * m_iBetPerLine);
			long maxTotalFeatureBet = (GetMaxBetPerLine() * (m_iPaylinesBetCount >> 1)) + (m_iFeatureBet * GetMaxBetPerLine());
			
			switch (action)
			{
			case SlotActions.MAX_BET:
				// During free spins MAX_BET acts like the spin button: repeat bet, skill stop, or
				// finishing the payout, in that order of preference.
				if (IsDoingFreeSpins)
				{
					if (OkToFireRepeatBet())
					{
						DoPlayRepeatBet();
					}
					else if (OkayToDoSkillStop())
					{
						DoSkillStop();
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
				}
				else if (OkToFireMaxBet())
				{
					DoMaxBet();
				}
				else if (OkayToDoSkillStop())
				{
					DoSkillStop();
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
					// After finishing a payout, a balance below the maximum feature bet is
					// reported as insufficient funds.
					if (m_iCredits < maxTotalFeatureBet)
					{
						SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
					}
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				else
				{
					// Otherwise only a low-balance warning is given, and only in a betting or
					// payout state.
					if (m_iCredits < maxTotalFeatureBet)
					{
						if (m_eGameState == GameStates.PLACING_BETS || 
						    m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
				}
				break;
			case SlotActions.PLAY_REPEAT_BET:
				if (OkToFireRepeatBet())
				{
					DoPlayRepeatBet();
				}
				else if (OkayToDoSkillStop())
				{
					DoSkillStop();
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
					// Insufficient funds are not reported during free spins.
					if (m_iCredits < totalFeatureBet && !IsDoingFreeSpins)
					{
						SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
					}
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				else
				{
					if (m_iCredits < totalFeatureBet)
					{
						if (m_eGameState == GameStates.PLACING_BETS || 
						    m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
				}
				break;
			case SlotActions.BET_ONE_CREDIT:
				if (OkToFireBetOneCredit())
				{
					DoBetOneCredit();
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				break;
			case SlotActions.BET_ONE_PAYLINE:
				if (OkToFireBetOnePayline())
				{
				    // If the last spin and its countup are done, the game first returns to placing
				    // bets, clears the lines and zeroes the win, so the line change starts from a
				    // betting view with no win shown.
				    if (IsCountupAndSpinCompleted())
				    {
                        m_eGameState = GameStates.PLACING_BETS;
                        ClearWinningLines();
                        SetAllSymbolsState(SymbolStates.IDLE);
                        m_iWinAmount = 0;
				    }
					DoBetOnePayline();
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				break;
			case SlotActions.BET_ONE_LESS_CREDIT:
				if (OkToFireBetOneLessCredit())
				{
					DoBetOneLessCredit();
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				break;
			case SlotActions.BET_ONE_LESS_PAYLINE:
				if (OkToFireBetOneLessPayline())
				{
                    if (IsCountupAndSpinCompleted())
                    {
                        m_eGameState = GameStates.PLACING_BETS;
                        ClearWinningLines();
                        SetAllSymbolsState(SymbolStates.IDLE);
                        m_iWinAmount = 0;
                    }
					DoBetOneLessPayline();
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				break;
			case SlotActions.SHOW_PREVIOUS_PAYCHART:
				if (OkToShowOrChangePaychart())
				{
					DoShowPreviousPaychart();
				}
				break;
			case SlotActions.SHOW_PAYCHART:
				if (OkToShowOrChangePaychart())
				{
					// SHOW_PAYCHART opens the first chart or advances like SHOW_NEXT_PAYCHART, and
					// when the charts cannot be shown it finishes payouts instead.
					DoShowNextPaychart();
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				break;
			case SlotActions.SHOW_NEXT_PAYCHART:
				if (OkToShowOrChangePaychart())
				{
					DoShowNextPaychart();
				}
				break;
			case SlotActions.CLOSE_PAYCHARTS:
				if (OkToShowOrChangePaychart())
				{
					DoClosePaycharts();
				}
				break;
			case SlotActions.SHOW_INSERT_MONEY:
				if (OkToShowInsertMoneyDiaglogue())
				{
					DoShowInsertMoney();
				}
				break;
			case SlotActions.FINISH_PAYOUTS:
				AwardRemainingCredits();
				break;
			case SlotActions.CASH_OUT:
			case SlotActions.FORCE_CASH_OUT:
				if (OkToFireCashOut())
				{
					// FORCE_CASH_OUT shares this path and only changes the argument passed to
					// DoCashOut.
					DoCashOut(action == SlotActions.FORCE_CASH_OUT);
				}
				else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					AwardRemainingCredits();
				}
				else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
				{
					StopFiveOfAKindAnim();
					AwardRemainingCredits();
				}
				break;
			}
		}//---------------------------------------------------------------------
		
		/*DoPlayRepeatBet*///-----------------------------------------------------
		public override void DoPlayRepeatBet()
		{
			// call the base
			base.DoPlayRepeatBet();
			// Set to 2 here; DoBetOneCredit, DoBetOneLessCredit and the payline bet handlers set
			// it to 1.
			m_iMaxRepeatPlayState = 2;
			this.playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			//NOTE:  Play sound...
			if (m_iPaylinesBetCount * m_iBetPerLine == m_iNumberOfPaylines*GetMaxBetPerLine() &&
			    !IsDoingFreeSpins &&
			    m_eSlotType != SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
			{
				// The max-bet sound plays only when the total bet equals all lines at the maximum
				// per line, outside free spins, and not for the cascade slot type.
				maxBetSample.Play();	
			}
		}//---------------------------------------------------------------------
		
		/*DoMaxBet*///------------------------------------------------------------
		public override void DoMaxBet()
		{
			// call the base
			base.DoMaxBet();
			m_iMaxRepeatPlayState = 2;

			this.playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

			//NOTE:  Play sound...
			if (m_iPaylinesBetCount * m_iBetPerLine == m_iNumberOfPaylines * GetMaxBetPerLine() &&
			    !IsDoingFreeSpins &&
			    m_eSlotType != SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
			{
				// Same max-bet sound rule as DoPlayRepeatBet.
				maxBetSample.Play();
			}
		}//---------------------------------------------------------------------
		
		/*UpdateGameState*///-----------------------------------------------------
		public override void UpdateGameState()
		{
			int i;
			// Every animating symbol advances each frame before the state handling below.
			for (i = 0; i < this.animatingSymbolCount; i++)
			{
				this.animatingSymbols[i].Update();
			}

			switch (m_eGameState)
			{
			case GameStates.INSERTING_MONEY:
				break;
			case GameStates.PLACING_BETS:
				UpdatePlacingBetsState();
				break;
			case GameStates.SHOWING_PAYOUTS:
				// During free spins a separate count-up runs that adds to the free-spin total
				// instead of the credit balance.
				if (IsDoingFreeSpins)
				{
					UpdateFreeSpinsPayingOutState();
				}
				else
				{
					UpdatePayingOutState();
				}
				break;
			case GameStates.SHOWING_FIVE_OF_A_KIND:
				UpdateFiveOfAKindState();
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
				UpdateTransitionOutOfBonusRound();
				break;
			case GameStates.SHOWING_BONUS_TRIGGERED:
				UpdateBonusTriggeredState();
				break;
			default:
				break;
			}
			
			// While paycharts show, the reel layers keep updating underneath; the bonus render
			// state updates only the bonus.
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
		}//---------------------------------------------------------------------
		
		/*SetSavedReels*///-------------------------------------------------------
		public override void SetSavedReels()
		{
			for (int i = 0; i < m_iNumberOfReels; i++)	
			{
				// Each saved reel is rebuilt from the live reel's strip, stop count, position and
				// six visible symbol slots, and is then hidden.
				m_SavedReels[i] = new SlotReel(i, slotReels[i].GetNumberOfStops(), this);
				m_SavedReels[i].InitReelStrip(slotReels[i].iReelStrip, slotReels[i].GetNumberOfStops());
				m_SavedReels[i].SetReelPosition(slotReels[i].GetReelPosition());
				
				int j;
				for (j = 0; j < 6; j++) 
				{
					m_SavedReels[i].slotSymbolTypes[j] = slotReels[i].GetReelSymbol(j);
				}
				
				m_SavedReels[i].SetInvisible();
			}
		}
		
		/*RestoreSavedReels*///---------------------------------------------------
		public override void RestoreSavedReels()
		{
			for (int i = 0; i < m_iNumberOfReels; i++)	
			{
				// Copies back the position and the six visible symbols, shows the reel, then
				// clears the saved copies.
				slotReels[i].SetReelPosition(m_SavedReels[i].GetReelPosition());
				slotReels[i].SetVisible();
				
				int j;
				for (j = 0; j < 6; j++) 
				{
					slotReels[i].slotSymbolTypes[j] = m_SavedReels[i].GetReelSymbol(j);
				}
			}
			
			ClearSavedReels();	
		}
		
		/*RenderSlotCaseButtons*///-----------------------------------------------
		public override void RenderSlotCaseButtons()
		{
			// Button enabling follows the input lock only while the reels are shown.
			if(m_eRenderState == RenderStates.SHOWING_REELS)
			{
				SetCaseButtonsEnabled(!bInputDisabled);
			}
			
			collectButton.Draw();
			linesPlayedMinusButton.Draw();
			linesPlayedPlusButton.Draw();
			// Line count text is refreshed every frame.
			obderelLinesPlayedText.SetText(m_iPaylinesBetCount.ToString());
			creditsPerLineMinusButton.Draw();
			creditsPerLinePlusButton.Draw();

			// Bet per line is shown as a raw credit number or as a formatted denomination string,
			// depending on config.
			if (CONFIG_bShouldDisplayBetPerLineAsCredit)
			{
				obderelCreditsPerLineText.SetText(m_iBetPerLine.ToString());
			}
			else
			{
				obderelCreditsPerLineText.SetText(PhantomSlotUtil.GetCreditsString(
				   m_iBetPerLine, m_eCurrentDenomination, this.ShowAsCash, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine));
			}
			
			if(IsDoingFreeSpins){ //... move the bet within the inner box
				obderelCreditsPerLineText2.SetAnchorPosition(0.4921875f, 0.80138886f);
			}
			else
			{
				obderelCreditsPerLineText2.SetAnchorPosition(0.509375f, 0.78749996f);
			}
			if (CONFIG_bShouldDisplayBetPerLineAsCredit)
			{
				obderelCreditsPerLineText2.SetText(m_iBetPerLine.ToString());
			}
			else
			{
				obderelCreditsPerLineText2.SetText(PhantomSlotUtil.GetCreditsString(
				   m_iBetPerLine, m_eCurrentDenomination, this.ShowAsCash, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine));
			}
		}//---------------------------------------------------------------------
		
		/*SetCaseButtonsEnabled*///-----------------------------------------------
		protected override void SetCaseButtonsEnabled(bool bEnabled)
		{
			// The play button takes the caller's flag and always stays visible, while the other
			// buttons follow bInputDisabled whatever bEnabled is.
			this.obderelPlayButton.SetEnabled(bEnabled);
			this.obderelPlayButton.SetVisible(true);
			this.collectButton.SetEnabled(!bInputDisabled);
			this.linesPlayedMinusButton.SetEnabled(!bInputDisabled);
			this.linesPlayedPlusButton.SetEnabled(!bInputDisabled);
			this.creditsPerLineMinusButton.SetEnabled(!bInputDisabled);
			this.creditsPerLinePlusButton.SetEnabled(!bInputDisabled);
		}

		//---------------------------------------------------------------------
		public override void RenderCreditAndBetInformation()
		{
		}
		
		/*GetFreeSpinsPaidText*///------------------------------------------------
		public override string GetFreeSpinsPaidText(long credits)
		{
			// Each message formats its amount with the current denomination and the cash or credit
			// display setting.
			return "Free Spins Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, this.ShowAsCash, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
		}
		
		/*GetBonusPaidText*///----------------------------------------------------
		public override string GetBonusPaidText(long credits)
		{
			return "Bonus Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, this.ShowAsCash, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
		}
		
		/*GetLinePayText*///------------------------------------------------------
		public override string GetLinePayText(int paylineIndex, long creditsWon)
		{
			return "Line " + paylineIndex + " Pays " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, this.ShowAsCash, false, SlotGame.CONFIG_usingCredits, this.m_iBetPerLine);
		}
		
		/*RenderGameOverlay*///---------------------------------------------------
		public override void RenderGameOverlay()
		{
			// Each frame: anticipation, the big win (not while paycharts show), transition
			// sprites, retrigger messages, and then the two dummy timers, which this class updates
			// but never draws.
			if (UsesBonusAnticipationGFX())
			{
				RenderAnticipationSprite();
			}
			
			if (bShowingBigWin && m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				DrawMoneyBurstBigWin();
			}
			// Transition sprites are updated and drawn every frame, not only during bonus tasks.
			UpdateFreeSpinsTransition();
			RenderFreeSpinsTransition();
			
			if (GetFreeSpinsRetriggerTileMap() != null)
			{
				for (int i = 0; i < (int)FreeSpinRetriggerMessageTypes.COUNT; i++)
				{
					m_pSpr_FreeSpinsRetriggerMessage[i].Update();
					m_pSpr_FreeSpinsRetriggerMessage[i].Draw();
				}
			}
			
			this.m_pSpr_BonusLandingSoundDummyTimer.Update();
			this.m_pSpr_BigWinBonusMusicDummyTimer.Update();
		}
		
		/*RenderAnticipationSprite*///--------------------------------------------
		public virtual void RenderAnticipationSprite()
		{
			if (bDoingAnticipation)
			{
				this.m_pSpr_AnticipationAnims.Update();
				this.m_pSpr_AnticipationAnims.Draw();
			}
		}
		
		/*UpdateFreeSpinsTransition*///-------------------------------------------
		protected virtual void UpdateFreeSpinsTransition()
		{
			// Updates every transition panel, both particle sprites, the tally text and the two
			// dummy timers that gate bonus tasks.
			this.m_pSpr_TransitionNorthWest.Update();
			this.m_pSpr_TransitionSouthEast.Update();
			this.m_pSpr_TransitionSouthWest.Update();
			this.m_pSpr_TransitionNorthEast.Update();
			this.m_pSpr_TransitionCreditsWon.Update();
			this.m_pSpr_TransitionRedBall.Update();
			this.m_pSpr_TransitionMessage.Update();
			this.m_pSpr_TransitionRedBallOpen.Update();
			this.m_pSpr_TransitionGoldRing.Update();
			this.m_pSpr_TransitionDummyTimer.Update();
			this.m_pSpr_FreeSpinTransitionInParticle.Update();
			this.m_pSpr_TallyTransitionParticle.Update();
			this.m_pSpr_FreeSpinTallyCreditsWon.Update();
			this.m_pSpr_RetriggerMessageDummyTimer.Update();
		}

		//---------------------------------------------------------------------
		protected virtual void RenderFreeSpinsTransition()
		{
			// Panels are clipped to the reel area, the same rectangle as rReelPlateClipRect; the
			// particles and tally are drawn after the clip is removed.
			DrawUtils.SetClipRect(new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.8333333f));
			
			this.m_pSpr_TransitionNorthWest.Draw();
			this.m_pSpr_TransitionSouthEast.Draw();
			this.m_pSpr_TransitionSouthWest.Draw();
			this.m_pSpr_TransitionNorthEast.Draw();
			this.m_pSpr_TransitionCreditsWon.Draw();
			this.m_pSpr_TransitionRedBall.Draw();
			this.m_pSpr_TransitionMessage.Draw();
			this.m_pSpr_TransitionRedBallOpen.Draw();
			this.m_pSpr_TransitionGoldRing.Draw();
			
			DrawUtils.UnSetClipRect();
			
			// The draw region is saved before the intro particles draw and restored before the
			// tally particles draw.
			PhantomRect clp = DrawUtils.GetUnscaledDrawRegionRect();
			
			this.m_pSpr_FreeSpinTransitionInParticle.Draw();
			
			DrawUtils.SetDrawRegion(clp);
			this.m_pSpr_TallyTransitionParticle.Draw();
			this.m_pSpr_FreeSpinTallyCreditsWon.Draw();
		}
		
		/*DrawMoneyBurstBigWin*///-------------------------------------------
		public virtual void DrawMoneyBurstBigWin()
		{	
			//NOTE: "Insta Spins" quick fix
			if (bInstaSpinsEnabled)
			{
				// Insta spins never show the big-win panel.
				return;
			}
			
			DrawUtils.SetClipRect(rReelPlateClipRect);
			
			this.bigWinPanelSprite.Update();
			this.bigWinPanelSprite.Draw();
			
			this.bigWinPanelOverlaySprite.Update();
			this.bigWinPanelOverlaySprite.Draw();
			
			DrawUtils.UnSetClipRect();
			
			// Once the payout has finished, the first frame queues a 500 ms fade to 0 and records
			// the time; StopBigWin runs once more than 1000 ms have passed.
			if (m_i64CreditsToPayout == 0)
			{
				if (!m_bHoldBigWinEnd)
				{
					m_bHoldBigWinEnd = true;
					m_fHoldBigWinTime = PhantomUtil.PhantomGetTimeMS();
					
					this.bigWinPanelSprite.QueueFade(m_fHoldBigWinTime, 0f, 500);
					this.bigWinPanelOverlaySprite.QueueFade(m_fHoldBigWinTime, 0, 500);
				}
				else if (PhantomUtil.PhantomGetTimeMS() - m_fHoldBigWinTime > 1000)
				{
					StopBigWin();
				}
			}
		}
		
		/*PlayBigWinBonusSample*///--------------------------------------------------
		protected virtual void PlayBigWinBonusSample()
		{
			float stateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			// Queued 3000 ms ahead on its dummy timer, and only when the sample is not playing and
			// nothing is pending on that timer, so repeated big wins do not stack it.
			if ((GetBigWinBonusSample() != null) && !GetBigWinBonusSample().IsPlaying() &&
			    m_pSpr_BigWinBonusMusicDummyTimer.ActionsComplete())
			{
				m_pSpr_BigWinBonusMusicDummyTimer.QueuePlaySound(stateUpdateTimer + 3000.0f, GetBigWinBonusSample(), true);
			}
		}

		//---------------------------------------------------------------------
		protected virtual void StopBonusSample()
		{
			if (GetBigWinBonusSample() != null)
			{
				GetBigWinBonusSample().SetFadeOut(250.0f);
				// Clearing the queue cancels a bonus sample still waiting for its 3000 ms delay.
				m_pSpr_BigWinBonusMusicDummyTimer.ClearActionsQueue();
			}
		}

		//---------------------------------------------------------------------
		protected virtual void StartBigWin()
		{	
			float stateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			
			//NOTE: "Insta Spins" quick fix
			if (bInstaSpinsEnabled)
			{
				return;
			}
			
			// Marks the panel as shown and clears the hold flag, so DrawMoneyBurstBigWin can queue
			// a new fade-out.
			bShowingBigWin = true;
			m_bHoldBigWinEnd = false;

			// Free spins use their own big-win sample; the base game fades ambient music and adds
			// the delayed bonus music.
			if (IsDoingFreeSpins)
			{
				bigwinfreePhantomSample.Play();
			}
			else
			{
				AmbientMusicFadeOut();
				bigwinPhantomSample.Play();
				PlayBigWinBonusSample();
			}
			
			this.bigWinPanelSprite.SetFadeLevel(1f);
			// Panel and overlay start near (0.54, 0.50) and, 600 ms later, move over 250 ms to
			// (0.32, 0.1).
			this.bigWinPanelSprite.SetMidPosition(0.540625f, 0.50277776f);
			this.bigWinPanelSprite.QueueMove(stateUpdateTimer + 600, new PhantomPoint(0.540625f, 0.50277776f), new PhantomPoint(0.3203125f, 0.1f), 250f);
			this.bigWinPanelOverlaySprite.SetFadeLevel(1);
			this.bigWinPanelOverlaySprite.SetMidPosition(0.540625f, 0.50277776f);
			this.bigWinPanelOverlaySprite.QueueMove(stateUpdateTimer + 600, new PhantomPoint(0.540625f, 0.50277776f), new PhantomPoint(0.3203125f, 0.1f), 250f);
		}
		
		/*StopBigWin*///------------------------------------------------------
		protected virtual void StopBigWin()
		{
			// Clears the flag so RenderGameOverlay stops drawing the panel; the base game also
			// plays its end sample and cancels the bonus music.
			bShowingBigWin = false;
			if (IsDoingFreeSpins)
			{
				bigwinfreePhantomSample.Stop();
			}
			else
			{
				bigwinPhantomSample.Stop();
				PlayBonusEndSample();
				StopBonusSample();
			}
		}
		
		/*RenderPaylineLayer*///--------------------------------------------------
		public override void RenderPaylineLayer()
		{
			int i;
			int j;
			WinningLineInfo winningLine;
			SlotSymbolPosition pos = null;
			highlighter.Update();
			
			// While placing bets with solid paylines on, every bet line from 0 to count - 1 is
			// drawn and nothing else.
			if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0)
			{
				PhantomArrayList<int> paylinesToShow = new PhantomArrayList<int>();
				for (i = 0; i < m_iPaylinesBetCount; i++)
				{
					 paylinesToShow.PushBack(i);
				}
				
				for (i = 0; i < paylinesToShow.Size(); i++)
				{
					 paylineRenderer.DrawPayline(paylinesToShow[i], 0, 0L, true);
				}
				return;
			}
			
			// During the group reveal, the credit counter start time and the current line index
			// are held at their starting values.
			if (!bFinishedShowingPaylineGroups)
			{
				m_fCreditCounterStartTime             = PhantomUtil.PhantomGetTimeMS();
				m_iCurrentWinningLineIndex            = 0;
				
				if ((m_eGameState == GameStates.SHOWING_PAYOUTS || 
				     m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) && currentWinningLines.Size() > 0)
				{
					if (iShowPaylineGroupCounter == -1)
					{
						fShowPaylineGroupTimer = PhantomUtil.PhantomGetTimeMS();
						iShowPaylineGroupCounter = 0;
					}
					
					PhantomArrayList<int> toDisplayIndexs = new PhantomArrayList<int>();
					
					i = 0;
					while ((i <= iShowPaylineGroupCounter) && (i < currentWinningLines.Size()))
					{
						winningLine = currentWinningLines[i];
						if (winningLine.paylineIndex != -1)
						{
							toDisplayIndexs.PushBack(winningLine.paylineIndex);
						}
						++i;
					}
					
					i = 0;
					while (i < toDisplayIndexs.Size())
					{
						paylineRenderer.DrawPayline(toDisplayIndexs[i], 0, 0L, true);
						++i;
					}
					
					// Every 40 ms one more line joins the group, with a counter sound. With 5
					// winning lines the reveal ends after about 200 ms and the count-up sound
					// starts.
					if ((fShowPaylineGroupTimer + 40.0f) < PhantomUtil.PhantomGetTimeMS())
					{
						fShowPaylineGroupTimer = PhantomUtil.PhantomGetTimeMS();
						++iShowPaylineGroupCounter;
						PlayPaylineCounterSound();
						if (iShowPaylineGroupCounter >= currentWinningLines.Size())
						{
							bFinishedShowingPaylineGroups = true;
							PlayPayingOutSound();
						}
					}
					// No highlighting or per-line display happens during the reveal.
					return;
				}
			}
						
			if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED || 
			    m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				if (currentWinningLines.Size() > 0)
				{
					winningLine = currentWinningLines[0];
					if (winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						// Scatter grid indexed [logical reel, row - 1] for logical reels 0 to 4
						// and rows 1 to 4: -1 means no highlight and 0 marks a symbol of interest.
						int[,] symbolOfInterestOnReel = new int[5, 4] {{-1, -1, -1, -1},
																	   {-1, -1, -1, -1},
																	   {-1, -1, -1, -1},
																	   {-1, -1, -1, -1},
																	   {-1, -1, -1, -1}};
						for (i = 0; i < winningLine.symbolsOfInterest.Size(); i++)
						{
							symbolOfInterestOnReel[winningLine.symbolsOfInterest[i].reel, winningLine.symbolsOfInterest[i].row - 1] = 0;
						}
						
						highlighter.CreateScatterHighlight(symbolOfInterestOnReel);
						highlighter.Draw();
					}
				}
			}
			
			if (m_eGameState == GameStates.SHOWING_PAYOUTS || 
			    m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				// After the reveal, only the current line, cycled by UpdatePaylineLayer, is
				// highlighted.
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					winningLine = currentWinningLines[m_iCurrentWinningLineIndex];
					if (winningLine.winningLineType == WinningLineTypes.BY_ORDER)
					{
						highlighter.CreateHighlight(winningLine.paylineIndex, winningLine.winningSymbolCount);
						highlighter.Draw();
					}
					else if (winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						int[,] symbolOfInterestOnReel = new int[5, 4] {{-1, -1, -1, -1},
																	   {-1, -1, -1, -1},
																	   {-1, -1, -1, -1},
																	   {-1, -1, -1, -1},
																	   {-1, -1, -1, -1}};
						for (i = 0; i < winningLine.symbolsOfInterest.Size(); i++)
						{
							symbolOfInterestOnReel[winningLine.symbolsOfInterest[i].reel, winningLine.symbolsOfInterest[i].row - 1] = 0;
						}
						
						highlighter.CreateScatterHighlight(symbolOfInterestOnReel);
						highlighter.Draw();
					}
				}
			}
			
			// Drawing for the current state: all bet lines while betting, the current winning line
			// or its boxes during payouts, and the boxes of the first line while a trigger is
			// shown.
			if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0)
			{
				PhantomArrayList<int> paylinesToShow = new PhantomArrayList<int>();
				for (i = 0; i < m_iPaylinesBetCount; i++)
				{
					paylinesToShow.PushBack(i);
				}
				
				for (i = 0; i < paylinesToShow.Size(); i++)
				{
					paylineRenderer.DrawPayline(paylinesToShow[i], 0, 0L, true);
				}
			}
			else if (m_eGameState == GameStates.SHOWING_PAYOUTS || 
			         m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{

				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					winningLine = currentWinningLines[m_iCurrentWinningLineIndex];
					if (winningLine.winningLineType == WinningLineTypes.BY_ORDER)
					{
						paylineRenderer.DrawPayline(winningLine.paylineIndex, 
						                            winningLine.winningSymbolCount, 
						                            winningLine.creditsWon, false);
					}
					else if (winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (i = 0; i < winningLine.symbolsOfInterest.Size(); i++)
						{
							pos = winningLine.symbolsOfInterest[i];
							paylineRenderer.DrawPaybox(pos.reel, pos.row, winningLine.creditsWon, winningLine.payboxColor);
						}
					}
				}
			}
			else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED || 
			         m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				if (currentWinningLines.Size() > 0)
				{
					winningLine = currentWinningLines[0];
					if (winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (j = 0; j < winningLine.symbolsOfInterest.Size(); j++)
						{
							pos = winningLine.symbolsOfInterest[j];
							paylineRenderer.DrawPaybox(pos.reel, pos.row, winningLine.creditsWon, winningLine.payboxColor);
						}
					}
				}
			}
		}//---------------------------------------------------------------------
		
		/*UpdatePayingOutState*///------------------------------------------------
		public override void UpdatePayingOutState()
		{
			// The payout waits for the reveal and keeps its timer fresh, so counting starts right
			// after the reveal; insta spins skip the wait.
			if (!bFinishedShowingPaylineGroups && !bInstaSpinsEnabled)
			{
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
				return;
			}
			
			// Steps at most once every 15 ms.
			if ((PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer) > 15.0f)
			{
				if (m_i64CreditsToPayout > 0)
				{
					// The default step is everything still owed. With a count-up duration, the
					// step is how far the target has moved past the current balance.
					long creditMeter = m_i64CreditsToPayout;
					double interp = 0;
					if (m_fFreeSpinsMusicFadeInDelay > 0)
					{
						interp = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
					}
					
					if (interp > 1)
						interp = 1;
					else if (interp < 0)
						interp = 0;

					if (m_fFreeSpinsMusicFadeInDelay > 0)
					{
						// Target = start balance + interp × win. For example, with start 1000, win
						// 500, duration 1000 ms and 400 ms elapsed, the target is 1200; with a
						// balance of 1100 the step is 100.
						creditMeter = (long)Mathf.Floor((float)(interp * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_iCredits));
					}
					
					//NOTE: adjust credit counter rounding based on bet per line
					if (m_iBetPerLine >= 100)
					{
						// Bets of 100 or more per line count up in whole hundreds: a step of 250
						// becomes 200, and a step under 100 becomes 100.
						if (creditMeter < 100)
						{
							creditMeter = 100;
						}
						
						creditMeter -= (creditMeter % 100);
					}
					
					if (!bInstaSpinsEnabled)
					{
						// A step larger than what is left is cut to the remainder.
						if (m_i64CreditsToPayout >= creditMeter)
						{
							m_iWinAmount				 += creditMeter;
							m_iCredits			     += creditMeter;
							m_i64CreditsToPayout -= creditMeter;
						}
						else
						{
							m_iWinAmount				 += m_i64CreditsToPayout;
							m_iCredits			     += m_i64CreditsToPayout;
							m_i64CreditsToPayout = 0;
						}
					}
					else
					{
						// Insta spins pay the whole amount at once.
						m_iWinAmount	+= m_i64CreditsToPayout;
						m_iCredits		+= m_i64CreditsToPayout;
						m_i64CreditsToPayout = 0;
					}
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}

				// Payout done: the win animation flag goes off, counter loops stop, free-spin
				// music resumes if in free spins, and CheckPayoutStatus runs when the flag asks
				// for it.
				if (m_i64CreditsToPayout == 0)
				{
					bShowingWinAnimation = false;
					StopCreditCounterLoop();
					
					if (IsDoingFreeSpins)
					{
						ContinueFreeSpinMusic();
					}
					
					if (!m_bShownAllWinningPaylines)
					{
						m_fStateUpdateTimer  = PhantomUtil.PhantomGetTimeMS();
					}
					if (m_bNeedToCheckPayoutStatus)
					{
						CheckPayoutStatus();
					}
				}
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}//---------------------------------------------------------------------
		
		/*UpdateFreeSpinsPayingOutState*///----------------------------------------
		public override void UpdateFreeSpinsPayingOutState()
		{
			// Insta spins move the whole pending amount into the free-spin total at once and mark
			// all lines as shown.
			if (bInstaSpinsEnabled)
			{
				m_fCreditPaidOutTimer      = 0f;
				m_iWinAmount		      += m_i64CreditsToPayout;
				m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
				m_i64CreditsToPayout   = 0;
				m_bShownAllWinningPaylines  = true;
				m_fStateUpdateTimer         = 0f;
			}
			
			// While something is still owed, waits for the reveal and keeps every timer fresh,
			// with the line index at 0.
			if (!bFinishedShowingPaylineGroups && m_i64CreditsToPayout > 0 && !bInstaSpinsEnabled)
			{
				m_fStateUpdateTimer    = PhantomUtil.PhantomGetTimeMS();
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				m_fCreditPaidOutTimer  = PhantomUtil.PhantomGetTimeMS();
				m_iCurrentWinningLineIndex  = 0;
				return;
			}
			
			if ((PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer) > 15.0f)
			{
				if (m_i64CreditsToPayout > 0)
				{
					long creditMeter = m_i64CreditsToPayout;
					
					// Same count-up as UpdatePayingOutState, but measured against
					// m_i64FreeSpinWinAmount; m_iCredits is never changed here.
					double interp = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
					
					if (interp > 1)
						interp = 1;
					else if (interp < 0)
						interp = 0;
					
					if (m_fFreeSpinsMusicFadeInDelay > 0)
					{
						creditMeter = (long)Mathf.Floor((float)(interp * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_i64FreeSpinWinAmount));
					}
					
					//NOTE: adjust credit counter rounding based on bet per line
					if (m_iBetPerLine >= 100L)
					{

						if (creditMeter < 100L)
						{
							creditMeter = 100L;
						}
						
						creditMeter -= (creditMeter % 100L);
					}
					
					if (m_i64CreditsToPayout >= creditMeter)
					{
						m_iWinAmount				   += creditMeter;
						m_i64FreeSpinWinAmount	 += creditMeter;
						m_i64CreditsToPayout -= creditMeter;
					}
					else
					{
						m_iWinAmount				   += m_i64CreditsToPayout;
						m_i64FreeSpinWinAmount	 += m_i64CreditsToPayout;
						m_i64CreditsToPayout = 0;
					}
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				else
				{
					bShowingWinAnimation = false;
					StopCreditCounterLoop();
					
					if (!m_bShownAllWinningPaylines)
					{
						m_fStateUpdateTimer  = PhantomUtil.PhantomGetTimeMS();	
					}
					
					// After paying out, the free-spin result stays for 2000 ms past
					// m_fStateUpdateTimer before CheckPayoutStatus runs.
					if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > 2000.0f)
					{
						CheckPayoutStatus();
					}
				}
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();;
			}
			
			// The fade-in flag clears once the count-up duration has passed since
			// PlayPayingOutSound started the timer.
			if ((PhantomUtil.PhantomGetTimeMS() - m_fFreeSpinsMusicFadeInTimer) > m_fFreeSpinsMusicFadeInDelay &&
			    m_bShouldDoFreeSpinMusicFadeIn)
			{
				m_bShouldDoFreeSpinMusicFadeIn = false;
			}
		}
		
		/*SetSlotToPayout*///-----------------------------------------------------
		public override void SetSlotToPayout(bool bDoPaylinePayouts,
		                                     bool bDoScatterPayouts,
		                                     bool bDoBonusOnlyPayout)
		{
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;
			
			// With anti-cheat on, the bet per line is compared against its tracked value and the
			// result is recorded with analytics.
			if (SlotGame.CONFIG_AntiCheatEnabled)
			{
				valueTracker_BetPerLine.DoComparisonOnValue(this.betPerLineTrackerHandle, this.m_iBetPerLine);
				this.slotAnalytics.RecordIsSpinClean(this.betPerLineTrackerHandle.GetIsSecure());
			}
			
			obderelMessageText1.SetText(string.Empty);
			obderelMessageText2.SetText(string.Empty);
			
			if (bDoPaylinePayouts)
			{
				DoPaylinePayouts();
			}
			if (bDoScatterPayouts)
			{
				SetScatterPayout();
			}

			bool bDoFiveOfAKind = false;
			// Big win when the total win exceeds 25 times the total bet: at 1 per line on 50
			// lines, any win over 1250.
			if (GetTotalWinAmount() > 25 * m_iBetPerLine * m_iPaylinesBetCount && !bShowingBigWin)
			{
				//BIG WIN!
				 StartBigWin();
			}
			else
			{
				int i = 0;
				for (i = 0; i < currentWinningLines.Size(); i++)
				{
					WinningLineInfo cLine = currentWinningLines[i];
					if (cLine.winningLineType == WinningLineTypes.BY_ORDER)
					{
						 if (cLine.winningSymbolCount == 5)
						 {
							 bDoFiveOfAKind = true;
							 break;
						 }
					}
				}
			}
			
			// No win outside free spins shows Game Over.
			if (GetTotalWinAmount() == 0 && !IsDoingFreeSpins)
			{
				obderelMessageText2.SetText("Game Over");
				obderelMessageText1.SetText(string.Empty);
			}
			bDoFiveOfAKind = false;
			
			if ((GetTotalWinAmount() > 0) || (currentWinningLines.Size() > 0))
			{
				m_iCurrentWinningLineIndex = 0;
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false));
			}
			
			if (!bDoFiveOfAKind)
			{
				StartCountup();
			}
			else
			{
				StartFiveOfAKindAnim();
				m_eGameState                  = GameStates.SHOWING_FIVE_OF_A_KIND;
				m_iCurrentWinningLineIndex            = 0;
				m_bShownAllWinningPaylines    = false;
				m_bChangedPaylines            = true;
				m_fPaylineChangedTimer        = PhantomUtil.PhantomGetTimeMS();
				
				paylineRenderer.SetLastPaylineChangedTime();
				SetAllWinningSymbolsToAnimate();
				RestartSymbolAnimations();
				PlayWinningSymbolSound();
			}
		}//---------------------------------------------------------------------
		
		/*PlayWinningSymbolSound*///-----------------------------------------------
		public override void PlayWinningSymbolSound()
		{
		}//---------------------------------------------------------------------
		
		/*UpdateSpinningReelsState*///---------------------------------------------
		public override void UpdateSpinningReelsState()
		{
			// call the base
			base.UpdateSpinningReelsState();

			// Once no physical reel is spinning, anticipation stops.
			bool spinning = false;
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				if (slotReels[i].IsSpinning())
				{
					spinning = true;
				}
			}
			if (!spinning)
			{
				StopReelAnticipation();
			}
		}//---------------------------------------------------------------------
		
		/*StartStoryboardMusic*///-------------------------------------------------
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// Storyboard music is not restarted while it plays and is not started during free
			// spins.
			if (!m_pSampleStoryBoardMusic.IsPlaying() && !IsDoingFreeSpins)
			{
				base.StartStoryboardMusic(fFadeInTime);
			}
		}
		
		/*SetAllReelsToSpin*///----------------------------------------------------
		public override void SetAllReelsToSpin()
		{
			// fire this event
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount,
            					                                   m_iNumberOfPaylines,
            					                                   m_iBetPerLine,
            					                                   m_iMaxBetPerLine,
            					                                   GetTotalBetAmount(true),
            					                                   GetMaxBet(),
            					                                   this.IsDoingFreeSpins || !this.PaidForSpin(),
      														       GetTotalFeatureBet(),
            					                               	   m_iLinesPerBet));
			
			StartStoryboardMusic();
			
			for (int i = 0; i < m_iNumberOfReels; ++i)
			{
				if (!bInstaSpinsEnabled)
				{
					if (!IsReelLocked(i))
					{
						float delay;
						// Start times are staggered by reel index: reels 0 to 3 at 50 ms per index
						// and reels 4 to 6 at 55 ms, so reel 4 starts 220 ms in and reel 6 at 330
						// ms.
						if (i < 4)
						{
							delay = 50.0f;
						}
						else
						{
							delay = 55.0f;   //NOTE:  Keeping all reels in sync with delay!
						}
	
						// A cheat spin stops each reel at the position chosen by dragging;
						// out-of-range stops are first replaced by random valid ones.
						if (bShouldNextSpinBeCheat)
						{
							SetOutOfBoundsCheatSymbolsToRandomReelStop();
							slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + delay * i, GetReelSpinDuration(i), iCheatSymbols[i], ReelSpinDirections.FORWARDS);
						}
						else
						{
							// Otherwise each reel gets a random stop from 0 to its stop count
							// minus one.
							slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + delay * i, GetReelSpinDuration(i), UnityEngine.Random.Range(0, slotReels[i].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
						}
					}
				}
				else
				{
					if (!IsReelLocked(i))
					{
						// Insta spins jump straight to a random position without animating.
						slotReels[i].SetReelPosition(UnityEngine.Random.Range(0, slotReels[i].GetNumberOfStops()));
					}
				}
			}
			
			bShouldNextSpinBeCheat = false;
			
			PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
			
			for (int i = 0; i < m_iNumberOfReels; ++i) 
			{
				 slotReels [i].bAlwaysAdjustWhenStopping	= true;
			}
			
			RecordSlotAnalyticsThisSpin();
		}//---------------------------------------------------------------------
		
		/*SetOutOfBoundsCheatSymbolsToRandomReelStop*///--------------------------
		private void SetOutOfBoundsCheatSymbolsToRandomReelStop()
		{
			for (int i = 0; i < iCheatSymbols.Length; ++i)
			{
	            // Any cheat stop beyond a reel's strip length is replaced by a random valid stop.
	            if (iCheatSymbols[i] >= this.slotReels[i].GetNumberOfStops())
	            {
					iCheatSymbols[i] = UnityEngine.Random.Range(0, slotReels[i].GetNumberOfStops());
				}
			}
		}//---------------------------------------------------------------------
		
		/*StopFreeSpinMusic*///----------------------------------------------------
		public override void StopFreeSpinMusic()
		{
			if (m_pSampleFreeSpinMusic != null && m_pSampleFreeSpinMusic.IsPlaying())
			{
				// 1000 ms fade, only when the music exists and is playing.
				m_pSampleFreeSpinMusic.SetFadeOut(1000f);
			}
		}

		//---------------------------------------------------------------------
		public override float GetCounterLoopBeatTime(CreditCounterLoopTypes eType)
		{
			return base.GetCounterLoopBeatTime( eType);
		}

		//---------------------------------------------------------------------
		protected virtual void StartBangupLoop(PhantomSample pSample_BangupLoop)
		{
			if (pSample_BangupLoop != null)
			{
				// 250 ms fade in; a null loop is ignored.
				pSample_BangupLoop.SetFadeIn(250.0f);
			}
		}

		//---------------------------------------------------------------------
		protected virtual void StopBangupLoops()
		{
			if ((m_pSample_BaseGameBangupLoops != null))
			{
				for (int i = 0; i < m_pSample_BaseGameBangupLoops.Length; i++)
				{
					// Each playing base loop is stopped and its matching stinger plays.
					if (m_pSample_BaseGameBangupLoops[i].IsPlaying())
					{
						m_pSample_BaseGameBangupLoops[i].Stop();

						m_pSample_BaseGameBangupStingers[i].Play(); 
					}
				}
			}

			if ((GetFreeSpinBangupLoopSample() != null) && GetFreeSpinBangupLoopSample().IsPlaying())
			{
				GetFreeSpinBangupLoopSample().Stop();

				if (GetFreeSpinBangupStingerSample() != null)
				{
					GetFreeSpinBangupStingerSample().Play(); 
				}
			}
		}

		/*PlayPayingOutSound*///---------------------------------------------------
		public override void PlayPayingOutSound()
		{
			if (GetTotalBetAmount() > 0 && GetTotalWinAmount() > 0)
			{
				// Integer arithmetic: 25 × total bet divided by the win, times 7, capped at 6. At
				// 1 per line on 50 lines (1250), a win of 2000 gives 0 × 7 = 0, and a win of 1000
				// gives 1 × 7 = 7, capped to 6.
				long index = (25L * m_iBetPerLine * m_iPaylinesBetCount / GetTotalWinAmount()) * 7L;
				
				if (index > 6)
					index = 6;
				
				if (IsDoingFreeSpins)
				{
					StartBangupLoop(GetFreeSpinBangupLoopSample());
				}
				else
				{
					// The base game picks its loop by that index; free spins use the single
					// free-spin loop.
					StartBangupLoop(m_pSample_BaseGameBangupLoops[(int)index]);
				}
			}
            
			
			// The win in units of the bet per line picks a tier from 1 to 19; for example, 100
			// credits won at 1 per line is over 97, which gives tier 8.
			long numberOfWinningCredits = GetTotalWinAmount() / m_iBetPerLine;
			int numOfLinsIncrements = 0;
			if (numberOfWinningCredits > 10000000L)
				numOfLinsIncrements = 19;
			else if (numberOfWinningCredits > 1500L)
				numOfLinsIncrements = 18;
			else if (numberOfWinningCredits > 1250L)
				numOfLinsIncrements = 17;
			else if (numberOfWinningCredits > 1000L)
				numOfLinsIncrements = 16;
			else if (numberOfWinningCredits > 800L)
				numOfLinsIncrements = 15;
			else if (numberOfWinningCredits > 520L)
				numOfLinsIncrements = 14;
			else if (numberOfWinningCredits > 281L)
				numOfLinsIncrements = 13;
			else if (numberOfWinningCredits > 241L)
				numOfLinsIncrements = 12;
			else if (numberOfWinningCredits > 201)
				numOfLinsIncrements = 11;
			else if (numberOfWinningCredits > 161)
				numOfLinsIncrements = 10;
			else if (numberOfWinningCredits > 129)
				numOfLinsIncrements = 9;
			else if (numberOfWinningCredits > 97)
				numOfLinsIncrements = 8;
			else if (numberOfWinningCredits > 65)
				numOfLinsIncrements = 7;
			else if (numberOfWinningCredits > 41)
				numOfLinsIncrements = 6;
			else if (numberOfWinningCredits > 33)
				numOfLinsIncrements = 5;
			else if (numberOfWinningCredits > 25)
				numOfLinsIncrements = 4;
			else if (numberOfWinningCredits > 17)
				numOfLinsIncrements = 3;
			else if (numberOfWinningCredits > 9)
				numOfLinsIncrements = 2;
			else
				numOfLinsIncrements = 1;
			
			// One tier up when the total bet exceeds two thirds of the maximum and one down below
			// one third, then clamped to 1 to 19.
			if (m_iBetPerLine * m_iPaylinesBetCount > m_iNumberOfPaylines * GetMaxBetPerLine() * .6666666666666666)
				numOfLinsIncrements += 1;
			else if (m_iBetPerLine * m_iPaylinesBetCount < m_iNumberOfPaylines * GetMaxBetPerLine() * .3333333333333333)
				numOfLinsIncrements -= 1;
			
			if (numOfLinsIncrements <= 0)
				numOfLinsIncrements = 1;
			else if (numOfLinsIncrements > 19)
				numOfLinsIncrements = 19;

			// The tier picks the count-up duration in ms, stored in m_fFreeSpinsMusicFadeInDelay.
			// Tiers 1 and 2 give 0, which both payout states treat as paying everything in one
			// step.
			switch (numOfLinsIncrements)
			{
			default:
			case 1:m_fFreeSpinsMusicFadeInDelay = 0f;break;
			case 2:m_fFreeSpinsMusicFadeInDelay = 0f;break;
			case 3:m_fFreeSpinsMusicFadeInDelay = 450f;break;
			case 4:m_fFreeSpinsMusicFadeInDelay = 900f;break;
			case 5:m_fFreeSpinsMusicFadeInDelay = 1200f;break;
			case 6:m_fFreeSpinsMusicFadeInDelay = 1500f;break;
			case 7:m_fFreeSpinsMusicFadeInDelay = 2400f;break;
			case 8:m_fFreeSpinsMusicFadeInDelay = 2800f;break;
			case 9:m_fFreeSpinsMusicFadeInDelay = 3500f;break;
			case 10:m_fFreeSpinsMusicFadeInDelay = 3700f;break;
			case 11:m_fFreeSpinsMusicFadeInDelay = 5400f;break;
			case 12:m_fFreeSpinsMusicFadeInDelay = 6800f;break;
			case 13:m_fFreeSpinsMusicFadeInDelay = 9800f;break;
			case 14:m_fFreeSpinsMusicFadeInDelay = 15500f;break;
			case 15:m_fFreeSpinsMusicFadeInDelay = 22250f;break;
			case 16:m_fFreeSpinsMusicFadeInDelay = 28000f;break;
			case 17:m_fFreeSpinsMusicFadeInDelay = 34000f;break;
			case 18:m_fFreeSpinsMusicFadeInDelay = 39500f;break;
			case 19:m_fFreeSpinsMusicFadeInDelay = 48000f;break;
			}
			
			// Count-up baseline: start time, starting balance (free-spin total or credits) and the
			// win to add; the payout states interpolate from these values.
			m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
			if (IsDoingFreeSpins)
			{
				m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
			}
			else
			{
				m_iCreditCounterStartValue = m_iCredits;
			}
			m_iCreditCounterWinValue      = GetTotalWinAmount();
			m_fFreeSpinsMusicFadeInTimer  = PhantomUtil.PhantomGetTimeMS();
			m_bShouldDoFreeSpinMusicFadeIn = true;
		}

		//---------------------------------------------------------------------
		public virtual void PlayBonusLandSound(int reel)
		{
			float stateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			// Sample (reel - 1) modulo 3 plays through the big-win bonus timer: reel 1 gives 0,
			// reel 3 gives 2, and reel 4 gives 0 again.
			if (m_pSample_MoneyBurstBonusTrigger != null && m_pSpr_BigWinBonusMusicDummyTimer != null)
			{
				m_pSpr_BigWinBonusMusicDummyTimer.QueuePlaySound(stateUpdateTimer, m_pSample_MoneyBurstBonusTrigger[(reel-1) % NUM_OF_BONUS_TRIGGERS], false);
			}
		}

		//---------------------------------------------------------------------
		public override void StopCreditCounterLoop()
		{
			// Stops payout music, the counter loop and any bang-up loop, and a stopped bang-up
			// loop plays its stinger.
			if (payoutMusic != null)
			{
				payoutMusic.Stop();
			}
			
			if(m_pSlotCounterLoop != null)
			{
				 m_pSlotCounterLoop.Stop();
			}

			this.StopBangupLoops();
		}
		
		/*DoShowPreviousPaychart*///-----------------------------------------------
		public override void DoShowPreviousPaychart()
		{
			// Wraps from the first chart to the last.
			if (--m_iCurrentPaychartIndex < 0)
			{
				m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
			}
			m_pMenuPreviousButtonSound.Play();
		}
		
		/*DoShowNextPaychart*///---------------------------------------------------
		public override void DoShowNextPaychart()
		{
			// The first call opens the paycharts at chart 0; later calls advance and wrap back to
			// 0.
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
				m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				m_iCurrentPaychartIndex = 0;
				m_pMenuButtonSound.Play();
			}
			else
			{
				if (++m_iCurrentPaychartIndex >= m_iNumberOfPaycharts)
				{
					m_iCurrentPaychartIndex = 0;
				}
				m_pMenuNextButtonSound.Play();
			}
		}
		
		/*DoClosePaycharts*///------------------------------------------------------
		public override void DoClosePaycharts()
		{
			//NOTE:  Broadcast that paycharts are closing
			SlotEventDispatcher.Broadcast(new SlotEventClosePaycharts());
			m_eRenderState = RenderStates.SHOWING_REELS;
			m_iCurrentPaychartIndex = 0;
			m_pMenuExitButtonSound.Play();
		}//---------------------------------------------------------------------
		
		/*Draw*///-----------------------------------------------------------------
		public override void Draw()
		{
			// The bonus render state draws only the bonus. Otherwise the full reel layer stack is
			// drawn, then the paycharts on top inside the help sub-region when enabled, with the
			// draw region restored afterwards.
			if (m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				RenderBonusRound();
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
				RenderSymbolsSecondLayer();
				RenderCreditAndBetInformation();
				RenderDashboardInformationText();
				RenderGameOverlay();
				
				if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				{
					PhantomRect originalDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
					
					if (useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(helpScreenSubRegion);
					}
					
					RenderPaycharts();
					
					if (useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(originalDrawRegion);
					}
				}
			}
			
			// Top pillars are drawn in every render state.
			RenderTopPillars();
		}//---------------------------------------------------------------------
		
		/*RenderSymbolOverlayLayer*///---------------------------------------------
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			float xMid = this.GetBurstLinesMeterMidPosition().x;
			float yMid = this.GetBurstLinesMeterMidPosition().y;
			
			m_pSpr_BurstLinesMeter.Update();
			m_pSpr_BurstLinesMeter.Draw();
			
			//NOTE:  Position the Silver teeth appropriately...
			m_pSpr_BurstMeterTeeth_Silver[0].SetMidPositionXY(xMid, 0.2125f);
			m_pSpr_BurstMeterTeeth_Silver[1].SetMidPositionXY(xMid, 0.4125f);
			m_pSpr_BurstMeterTeeth_Silver[2].SetMidPositionXY(xMid, 0.37083334f);
			m_pSpr_BurstMeterTeeth_Silver[3].SetMidPositionXY(xMid, 0.24444444f);
			
			// The meter centre is set after the meter is drawn, so a changed hook result shows
			// from the next frame's draw.
			m_pSpr_BurstLinesMeter.SetMidPosition(GetBurstLinesMeterMidPosition());
			
			if (currentWinningLines.Size() > 0 && bFinishedShowingPaylineGroups && m_iCurrentWinningLineIndex != -1)
			{
				int paylineIndex = currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex;
				m_pSpr_BurstLinesMeterLight.SetMidPositionXY(xMid, (146 + 3 * paylineIndex) / 720f);
				m_pSpr_BurstLinesMeterLight.Update();
				m_pSpr_BurstLinesMeterLight.Draw();
			}
			
			PhantomPoint dMidPos = this.GetBurstLinesMeterMidPosition();
			// The dark overlay moves down 3.0333 / 720 per line bet: 50 lines move it about 0.211,
			// most of the 0.2528 meter height, and the clip to the meter rectangle hides whatever
			// moves past it.
			dMidPos.y += (3.03333330f * m_iPaylinesBetCount)/720.0f;
			
			DrawUtils.SetClipRect(PhantomUtil.CreateRectFromCenterCoord(xMid, yMid, 0.03828125f, 0.25277779f));
			m_pSpr_BurstLinesMeterDark.SetMidPosition(dMidPos);
			m_pSpr_BurstLinesMeterDark.Update();
			m_pSpr_BurstLinesMeterDark.Draw();
			DrawUtils.UnSetClipRect();
			
			//NOTE:  Setting the text of the Money Burst (symbol meter)
			pBurstMeterLinesText.SetText(m_iPaylinesBetCount.ToString());
			pBurstMeterLinesText.Draw();
			
			// Teeth are drawn last, over the meter and its overlays.
			if (UsesMoneyBurstMeterSilverTeeth())
			{
				for (int i = 0; i < 4; i++)
				{
					m_pSpr_BurstMeterTeeth_Silver[i].Update();
					m_pSpr_BurstMeterTeeth_Silver[i].Draw();
				}
			}
		}//---------------------------------------------------------------------
		
		/*RenderSavedSymbolsLayer*///---------------------------------------------
		public override void RenderSavedSymbolsLayer()
		{
			
		}//---------------------------------------------------------------------
		
		/*RenderPaycharts*///-----------------------------------------------------
		public override void RenderPaycharts()
		{
			// Background first, then the payglass page for the current index (0 to 6), the button
			// panel, and a hover image for whichever button the mouse is over.
			paychartBackgroundTexture.Draw(this.paychartBackgroundDrawRect);

			if (m_iCurrentPaychartIndex == 0)
			{
				payglass1Drawable.Draw(this.paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 1)
			{
				payglass2Drawable.Draw(this.paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 2)
			{
				payglass3Drawable.Draw(this.paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 3)
			{
				payglass4Drawable.Draw(this.paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 4)
			{
				payglass5Drawable.Draw(this.paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 5)
			{
				payglass6Drawable.Draw(this.paychartDrawRect);
			}
			else if (m_iCurrentPaychartIndex == 6)
			{
				payglass7Drawable.Draw(this.paychartDrawRect);
			}
			
			paychartPanel.Draw(this.paychartButtonPanelDrawRect);

			PhantomPoint mouseCoord = PhantomUtil.GetCurrentMouseCoord();
			if (paychartPrevButtonMORect.Contains(mouseCoord))
			{
				paychartPrevButton.Draw(this.paychartPrevButtonMODrawRect);
			}
			else if (paychartReturnButtonMORect.Contains(mouseCoord))
			{
				paychartReturnButton.Draw(this.paychartReturnButtonMODrawRect);
			}
			else if (paychartNextButtonMORect.Contains(mouseCoord))
			{
				paychartNextButton.Draw(this.paychartNextButtonMODrawRect);
			}
		}//---------------------------------------------------------------------
		
		/*HandleInput*///---------------------------------------------------------
		public override void HandleInput()
		{
			// Case buttons take input only while the reels are shown.
			if (m_eRenderState == RenderStates.SHOWING_REELS)
			{
				collectButton.Update();
				linesPlayedPlusButton.Update();
				creditsPerLinePlusButton.Update();
				obderelMaxBetButton.Update();
				obderelPlayButton.Update();
				menuButton.Update();
				pm.Update();
				
				decreaseBetButton.Update();
				increaseBetButton.Update();
				linesPlayedMinusButton.Update();
				creditsPerLineMinusButton.Update();
				
				if (CONFIG_allowCashCreditsToggle)
				{
					winAreaCreditsOrCashToggleButton.Update();
				}
			}
			
			PhantomPoint mouseCoord = PhantomUtil.GetCurrentMouseCoord();
			// Cheat input is checked every frame and returns at once unless cheating is enabled.
			HandleCheatInput();
			
			if (m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				HandleBonusInput();
			}
			else if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				// A mouse release over the fixed paychart rectangles navigates between charts.
				if (Input.GetMouseButtonUp(0))
				{
					if (PhantomUtil.IsPointInRect(mouseCoord, nextPaychartRect))
					{
						FireAction(SlotActions.SHOW_NEXT_PAYCHART);
					}
					else if (PhantomUtil.IsPointInRect(mouseCoord, previousPaychartRect))
					{
						FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
					}
					else if (PhantomUtil.IsPointInRect(mouseCoord, closePaychartRect))
					{
						FireAction(SlotActions.CLOSE_PAYCHARTS);
					}
				}
			}
			
			// Hover rectangles are tested inside the help sub-region when one is used, and the
			// draw region is restored afterwards.
			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				PhantomRect originalDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
				
				if (useHelpScreenSubRegion)
				{
					DrawUtils.SetDrawRegion(helpScreenSubRegion);
				}
				
				PhantomPoint p = PhantomUtil.GetCurrentMouseCoord();
				
				if (paychartPrevButtonMORect.Contains(p))
				{
					if (Input.GetMouseButtonUp(0))
					{
						FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
					}
				}
				else if (paychartReturnButtonMORect.Contains(p))
				{
					if (Input.GetMouseButtonUp(0))
					{
						FireAction(SlotActions.CLOSE_PAYCHARTS);
					}
				}
				else if (paychartNextButtonMORect.Contains(p))
				{
					if (Input.GetMouseButtonUp(0))
					{
						FireAction(SlotActions.SHOW_NEXT_PAYCHART);
					}
				}
				
				if (useHelpScreenSubRegion)
				{
					DrawUtils.SetDrawRegion(originalDrawRegion);
				}
			}
			
			// The M key fires MAX_BET in every render state.
			if (Input.GetKeyUp(KeyCode.M))
			{
				FireAction(SlotActions.MAX_BET);
			}
			
			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				// Comma steps back, or closes the charts when on the first one; period steps
				// forward.
				if (Input.GetKeyUp(KeyCode.Comma))
				{
					if (m_iCurrentPaychartIndex != 0)
					{
						FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
					}
					else
					{
						FireAction(SlotActions.CLOSE_PAYCHARTS);
					}
				}
				
				if (Input.GetKeyUp(KeyCode.Period))
				{
					FireAction(SlotActions.SHOW_NEXT_PAYCHART);
				}
			}
		}//---------------------------------------------------------------------
		
		/*PreSpinCleanUp*///------------------------------------------------------
		public override void PreSpinCleanUp()
		{
			// The big win ends before the base clean-up runs.
			if (bShowingBigWin)
			{
				StopBigWin();
			}
			
			base.PreSpinCleanUp();
			//NOTE:  Fade out...
			if (m_pSampleWinningWild != null && m_pSampleWinningWild.IsPlaying())
			{
				m_pSampleWinningWild.SetFadeOut(250.0f);
			}
			
			if (m_pSampleWinningSymbol != null && m_pSampleWinningSymbol.IsPlaying())
			{
				m_pSampleWinningSymbol.SetFadeOut(250.0f);
			}
			
			// Resets the group reveal for the next result.
			bFinishedShowingPaylineGroups = false;
			iShowPaylineGroupCounter = -1;
			fShowPaylineGroupTimer = PhantomUtil.PhantomGetTimeMS();
			
			// The message shows half the line count times the bet per line, for example Play 125
			// Credits for 50 lines at 5; it is blank in free spins or in cash display.
			long creditsPlay = m_iBetPerLine * (m_iPaylinesBetCount >> 1);
			if(!IsDoingFreeSpins && !ShowAsCash)
			{
				obderelMessageText2.SetText("Play " + PhantomSlotUtil.GetCreditsString(creditsPlay, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine) + " Credits");
			}
			else
			{
				obderelMessageText2.SetText(string.Empty);
			}

			obderelMessageText1.SetText(string.Empty);
			
			//NOTE:  Stop anticipation...
			StopReelAnticipation();
			
			//NOTE:  Stop the endsequence...
			StopBonusEndSample();
			
			//NOTE:  Fade in...
			AmbientMusicFadeIn();
		}//---------------------------------------------------------------------
		
		/*AllPreviousSymbolsMatch*///----------------------------------------------
		public bool AllPreviousSymbolsMatch(int reel)
		{
			// Looks at slot 2 of physical reels 0 to reel. The first non-wild symbol becomes the
			// target, and every other symbol must match it or be wild: wild, A, A matches and A,
			// B, wild does not. All wild leaves -1 and still returns true.
			int symbol = -1;
			int i = 0;
			bool allTheSame = true;
			
			for (i = 0; i <= reel; i++)
			{
				if (slotReels[i].GetReelSymbol(2) != GetWildSymbol())
				{
					symbol = slotReels[i].GetReelSymbol(2);
					break;
				}
			}
			for (i = 0; i <= reel; i++)
			{
				if (slotReels[i].GetReelSymbol(2) != symbol && slotReels[i].GetReelSymbol(2) != GetWildSymbol())
				{
					allTheSame = false;
					break;
				}
			}
			
			return allTheSame;
		}//---------------------------------------------------------------------
		
		/*HandleReelLandedEvent*///------------------------------------------------
		public override void HandleReelLandedEvent(int reel, int row)
		{
			base.HandleReelLandedEvent(reel, row);
			bDoingAnticipation				= false;
			// Re-read on every landing, so an override of GetAnticipationSound applies from the
			// next anticipation.
			anticipationSound				= GetAnticipationSound();
			
			if (!IsDoingFreeSpins)
			{
				// Base game only: after physical reel 2 lands with reels 0 to 2 matching,
				// anticipation starts on reel 3 with a flat sprite (0.9 by 0.3) at column reel -
				// 1, row 3.
				if (reel == 2 && AllPreviousSymbolsMatch(reel))
				{
					fAnticipationSprMidPos   = SlotUtilityFunctions.GetSymbolMidPosition(reel - 1, 3, m_eSlotType);
					fAnticipationSprXScale   = .9f;
					fAnticipationSprYScale   = .3f;
					DoReelAnticipation(reel); 
				}
				
				// Reels 1 to 3 play a landing sound while everything so far matches.
				if (reel < 4 && reel > 0 && AllPreviousSymbolsMatch(reel))
				{
					PlayBonusLandSound(reel);
				}
			}
			
			// From reel 4 on, continue only if the reels still to land plus bonus symbols already
			// seen could reach three: at reel 4, 7 - 4 + 0 = 3 > 2; reel 5 needs one earlier bonus
			// symbol and reel 6 needs two.
			if (reel > 3 && (m_iNumberOfReels - reel +
			                 GetNumberOfActualSymbolsThrough(GetBonusSymbol(), reel, false)) > 2)
			{
				// A bonus symbol on this reel plays its landing sound and counts toward
				// m_nBonusTriggerSoundsPlayed.
				if (GetNumberOfActualSymbolsOnReel(GetBonusSymbol(), reel, false) > 0)
				{
					PlayBonusLandSound(reel);
					++m_nBonusTriggerSoundsPlayed;
				}

				// Two counted sounds by reel 5 start anticipation for reel 6, with the sprite
				// centred between rows 2 and 3 of column reel - 1 and stretched tall.
				if (reel == 5 && m_nBonusTriggerSoundsPlayed == 2)
				{
					float xMid = SlotUtilityFunctions.GetSymbolMidPosition(reel - 1, 2, m_eSlotType).x;
					float yMid = (SlotUtilityFunctions.GetSymbolMidPosition(reel - 1, 2, m_eSlotType).y +
					              SlotUtilityFunctions.GetSymbolMidPosition(reel - 1, 3, m_eSlotType).y) * 0.5f;
					fAnticipationSprMidPos  = new PhantomPoint(xMid,yMid);
					fAnticipationSprYScale  = 1.16666663f;
					DoReelAnticipation(reel); 
				}
			}
			
			// Landings other than on reels 2 and 5 stop anticipation.
			if (reel != 5 && reel != 2)
			{
				StopReelAnticipation();
			}
			
			// Window reels 0 to 3 use the reelstop sound and the full reels use the chunk sound.
			if (reel < 4)
			{
				reelstop.Play();
			}
			else
			{
				reelstopchunk.Play();
			}
		}//---------------------------------------------------------------------
		
		/*GetNumberOfActualSymbolsOnReel*///---------------------------------------
		public int GetNumberOfActualSymbolsOnReel(int symbol, int reel, bool bCountWild)
		{
			int numSymbols = 0;
			// For full reels (index 4 and up), counts rows 1 to the row count, reading the strip
			// at final stop + row wrapped by the stop count; with 30 stops and a final stop of 29,
			// row 1 reads entry 0.
			int rows = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType);
			int minRow = 1;
			
			if (reel < 4)
			{
				rows = 1;
				minRow = 2;
			}
			
			for (int i = minRow; i <= rows; i++)
			{
				int reelSymbol = slotReels[reel].iReelStrip[(slotReels[reel].iFinalReelStop + i) % slotReels[reel].GetNumberOfStops()];
				
				if (reelSymbol == symbol || (bCountWild && SymbolIsWild(reelSymbol)))
				{
					++numSymbols;
				}
			}
			return numSymbols;
		}//---------------------------------------------------------------------
		
		/*GetNumberOfActualSymbolsThrough*///--------------------------------------
		public int GetNumberOfActualSymbolsThrough(int symbol, int reelExclusive, bool bCountWild)
		{
			// Adds up the same per-reel count over physical reels 0 up to, but not including,
			// reelExclusive.
			int numSymbols = 0;
			for (int reel = 0; reel < reelExclusive; reel++)
			{
				int rows = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType);
				int minRow = 1;
				
				if (reel < 4)
				{
					rows = 1;
					minRow = 2;
				}
				
				for (int i = minRow; i <= rows; i++)
				{
					int reelSymbol = slotReels[reel].iReelStrip[(slotReels[reel].iFinalReelStop + i) % slotReels[reel].GetNumberOfStops()];
					
					if (reelSymbol == symbol || (bCountWild && SymbolIsWild(reelSymbol)))
					{
						numSymbols++;
					}
				}
			}
			return numSymbols;
		}//---------------------------------------------------------------------
		
		/*RenderSymbolsLayer*///--------------------------------------------------
		public override void RenderSymbolsLayer()
		{
			int reel = 0;
			int j = 0;
			float xMid = 0;
			float yMid = 0;
			RenderTransform renderTransform = new RenderTransform();

			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				for (j = 0; j < 6; j++)
				{
					// Hidden reels and invisible slots are skipped.
					if (slotReels[reel].iFadeState == ReelFadeStates.HIDDEN || 
					    slotReels[reel].slotSymbolAnimStates[j] == SymbolAnimStates.INVISIBLE)
					{
						continue;
					}
					
					// Alpha comes from the reel fade: 100 ms into a 400 ms fade-in gives 0.25 and
					// the same point in a fade-out gives 0.75; the result is clamped to 0 to 1.
					if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
					{
						renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) /
							slotReels[reel].fFadeLength;
					}
					else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
					{
						renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) /
							slotReels[reel].fFadeLength;
					}
					else
					{
						renderTransform.color.a = 1f;
					}
					
					if (renderTransform.color.a > 1f)
					{
						renderTransform.color.a = 1f;
					}
					else if (renderTransform.color.a < 0)
					{
						renderTransform.color.a = 0;
					}
					
					// Positions come from the per-reel layout in GetMoneyBurstSymbolMidPosition
					// plus the reel's current scroll offset.
					PhantomPoint p = GetMoneyBurstSymbolMidPosition(reel, j);
					xMid = p.x;
					yMid = p.y + slotReels[reel].fCurrentYOffset;
					
					// Window reels clip to one symbol-sized rectangle around slot 2, so only that
					// symbol is visible while the strip scrolls; full reels clip to the whole reel
					// area.
					if (reel < 4)
					{
						PhantomPoint p0 = GetMoneyBurstSymbolMidPosition(reel, 2);
						DrawUtils.SetClipRect(PhantomUtil.CreateRectFromCenterCoord(p0.x, p0.y, 
						                                                            SlotUtilityFunctions.GetSymbolWidth(m_eSlotType), 
						                                                            SlotUtilityFunctions.GetSymbolHeight(m_eSlotType)));
						if (slotReels[reel].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING)
						{
							RenderSymbolAnimation(slotReels[reel].slotSymbolTypes[j], reel, j);
						}
						else
						{
							animatingSymbols[slotReels[reel].slotSymbolTypes[j]].DrawMid(xMid, yMid, 
							                                                             (slotReels[reel].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING), 
							                                                             renderTransform);
						}
						
						DrawUtils.UnSetClipRect();
					}
					else
					{
						DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
						if (slotReels[reel].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING)
						{
							RenderSymbolAnimation(slotReels[reel].slotSymbolTypes[j], reel, j);
						}
						else
						{
							animatingSymbols[slotReels[reel].slotSymbolTypes[j]].DrawMid(
								xMid, yMid, (slotReels[reel].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING), renderTransform);
						}
						
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}//---------------------------------------------------------------------
		
		/*RenderSymbolAnimation*///------------------------------------------------
		public override void RenderSymbolAnimation(int symbolType, int reel, int row)
		{
			// Same fade alpha and position rules as RenderSymbolsLayer, always drawn as animating.
			RenderTransform renderTransform = new RenderTransform();
			
			if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
			{
				renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() -
				                           slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			}
			else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
			{
				renderTransform.color.a = 1.0f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			}
			else
			{
				renderTransform.color.a = 1.0f;
			}
			
			if (renderTransform.color.a > 1.0f)
			{
				renderTransform.color.a = 1.0f;
			}
			else if (renderTransform.color.a < 0f)
			{
				renderTransform.color.a = 0f;
			}
			
			PhantomPoint p = GetMoneyBurstSymbolMidPosition(reel, row);
			float xMid = p.x;
			float yMid = p.y + slotReels[reel].fCurrentYOffset;
			
			animatingSymbols[symbolType].DrawMid(xMid, yMid, true, renderTransform);
		}//---------------------------------------------------------------------
		
		/*RenderSymbolsSecondLayer*///---------------------------------------------
		public override void RenderSymbolsSecondLayer()
		{
			int reel = 0;
			int j = 0;
			RenderTransform renderTransform = new RenderTransform();

			for (reel = 0; reel < m_iNumberOfReels; reel++)
			{
				for (j = 0; j < 6; j++)
				{
					if (slotReels[reel].iFadeState == ReelFadeStates.HIDDEN || 
					    slotReels[reel].slotSymbolAnimStates[j] == SymbolAnimStates.INVISIBLE)
					{
						continue;
					}

					if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
					{
						renderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - 
						                           slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
					{
						renderTransform.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
					}
					else
					{
						renderTransform.color.a = 1f;
					}
					
					if (renderTransform.color.a > 1f)
					{
						renderTransform.color.a = 1f;
					}
					else if (renderTransform.color.a < 0)
					{
						renderTransform.color.a = 0;
					}
					
					// This second pass draws, above the payline layers, the animating symbols in
					// rows 1 to the row count whose type asks for a second-layer draw.
					if (slotReels[reel].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING && j >= 1 && 
					    j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) && 
					    SymbolAnimatesOnSecondLayer(slotReels[reel].slotSymbolTypes[j]))
					{
						RenderSymbolAnimation(slotReels[reel].slotSymbolTypes[j], reel, j);
					}
				}
			}
		}//---------------------------------------------------------------------
		
		/*DoBetOneCredit*///-------------------------------------------------------
		public override void DoBetOneCredit()
		{
			base.DoBetOneCredit();
			m_iMaxRepeatPlayState = 1;
		}
		
		/*DoBetOneLessCredit*///----------------------------------------------------
		public override void DoBetOneLessCredit()
		{
			base.DoBetOneLessCredit();
			m_iMaxRepeatPlayState = 1;
		}

		//---------------------------------------------------------------------
		public override void SetAllWinningSymbolsToAnimate()
		{
			int i;
			int row;
			int winLineIndex;
			SlotSymbolPosition pos = new SlotSymbolPosition();
			
			for (winLineIndex = 0; winLineIndex < currentWinningLines.Size(); winLineIndex++)
			{
				WinningLineInfo winningLine = currentWinningLines[winLineIndex];
				if (winningLine.winningLineType == WinningLineTypes.BY_ORDER)
				{
					// By-order lines animate the first winningSymbolCount logical reels along the
					// payline wherever the symbol matches or is wild.
					for (i = 0; i < winningLine.winningSymbolCount; i++)
					{
						row = SlotUtilityFunctions.GetPaylineShape(winningLine.paylineIndex, m_eSlotType).paylineIndexes[i];
						
						if (winningLine.IsWinningSymbolType(GetSymbolImageIndex(i, row)) ||
						    GetSymbolImageIndex(i, row) == GetWildSymbol())
						{
							SetSymbolToAnimate(i, row);
						}
					}
				}
				else if (winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					for (int k = 0; k < winningLine.symbolsOfInterest.Size(); k++)
					{
						pos = winningLine.symbolsOfInterest[k];
						SetSymbolToAnimate(pos.reel, pos.row);
					}
				}
			}
		}

		//---------------------------------------------------------------------
		public override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			// Null does nothing. Otherwise the trigger sound plays, the line is added and each
			// symbol of interest animates.
			if (line == null)
			{
				return;
			}
			
			PlayTriggeredFeatureSound(line.GetWinningSymbol());
			
			AddWinningLine(line);
			if (line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				for (int i = 0; i < line.symbolsOfInterest.Size(); i++)
				{
					SlotSymbolPosition o = line.symbolsOfInterest[i];
					SetSymbolToAnimate(o.reel, o.row);	
				}
			}
		}

		//---------------------------------------------------------------------
		public override void AdvanceWinningLines()
		{
			// Wraps to 0 after the last line and then marks all lines shown. m_bChangedPaylines is
			// set only when the index actually changed, which is not the case with a single line.
			int indexOld = m_iCurrentWinningLineIndex;
			
			if (++m_iCurrentWinningLineIndex >= currentWinningLines.Size())
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}
			
			if (m_iCurrentWinningLineIndex != indexOld)
			{
				m_bChangedPaylines = true;
			}
			
			paylineRenderer.SetLastPaylineChangedTime();

			// Win sounds stop on every change.
			m_pSampleWinningSymbol.Stop();
			m_pSampleWinningWild.Stop();
		}//---------------------------------------------------------------------
		
		/*UpdatePaylineLayer*///---------------------------------------------------
		public override void UpdatePaylineLayer()
		{
			bool bSymbolAnimatesInThisSequence;
			int reel;
			int rows;
			
			// Nothing cycles until the group reveal has finished.
			if (!bFinishedShowingPaylineGroups)
			{
				return;
			}
			
			if (m_eGameState == GameStates.SHOWING_PAYOUTS || 
			    m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if (currentWinningLines.Size() < 1)
				{
					m_bShownAllWinningPaylines = true;
					return;
				}
				
				// A non-looping animation still running on any physical reel delays the next line
				// change.
				bSymbolAnimatesInThisSequence = false;
				for (reel = 0; reel < m_iNumberOfReels; reel++)
				{
					for (rows = 0; rows < 6; rows++)
					{
						if (slotReels[reel].slotSymbolAnimStates[rows] == SymbolAnimStates.ANIMATING && 
						    !animatingSymbols[slotReels[reel].GetReelSymbol(rows)].Loops() && 
						    animatingSymbols[slotReels[reel].GetReelSymbol(rows)].IsAnimating())
						{
							bSymbolAnimatesInThisSequence = true;
							break;
						}
					}
				}
				
				// Otherwise the line advances once m_fPaylineCycleRate (667 ms, from Awake) has
				// passed, and the new line is broadcast.
				if ((bSymbolAnimatesInThisSequence == false) && 
				    ((PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer) > m_fPaylineCycleRate))
				{
					AdvanceWinningLines();
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(
								   	 currentWinningLines, m_iCurrentWinningLineIndex,false));
				}
			}
		}//---------------------------------------------------------------------
		
		/*DoPaylinePayouts*///-----------------------------------------------------
		public override void DoPaylinePayouts()
		{
			int i;
			int j;
			PhantomArrayList<int> symbols = new PhantomArrayList<int>();
			
			// Each bet payline reads one symbol per logical reel along its shape and passes them
			// to SetPaylinePayout for scoring.
			for (i = 0; i < m_iPaylinesBetCount; i++)
			{
				symbols.Clear();
				for (j = 0; j < 5; j++)
				{
					symbols.PushBack(GetSymbolImageIndex(
								j, SlotUtilityFunctions.GetPaylineShape(i, m_eSlotType).GetRowForReel(j)));
				 }
				
				SetPaylinePayout(symbols, i);
			}
		}//---------------------------------------------------------------------
		
		/*GetMoneyBurstSymbolMidPosition*///---------------------------------------
		public PhantomPoint GetMoneyBurstSymbolMidPosition(int reel, int idx)
		{
			// Physical reel layout: 0 and 1 are side by side, 2 and 3 share their x values at a
			// larger y, and 4 to 6 are full columns. For slot 2, reel 0 is at (-29 + 224) / 720,
			// about 0.271, and reel 2 at (-21 + 336) / 720 = 0.4375.
			switch (reel)
			{
			case 0:
				return new PhantomPoint(0.29609376f, (-29 + (idx * 112))/720f);
			case 1:
				return new PhantomPoint(0.4078125f, (-29 + idx * 112)/720f);
			case 2:
				return new PhantomPoint(0.29609376f, (-21 + (idx + 1) * 112)/720f);
			case 3:
				return new PhantomPoint(0.4078125f, (-21 + (idx + 1) * 112)/720f);
			case 4:
				return new PhantomPoint(0.5203125f, (-26 + idx * 112)/720f);
			case 5:
				return new PhantomPoint(0.63359374f, (-26 + idx * 112)/720f);
			case 6:
				return new PhantomPoint(0.746875f, (-26 + idx * 112)/720f);
			}
			
			// Any other reel index gives (0, 0).
			return new PhantomPoint(0f, 0f);
		}//---------------------------------------------------------------------
		
		/*GetTotalNumberOfSymbolsOnReels*///---------------------------------------
		public override int GetTotalNumberOfSymbolsOnReels(int symbolType)
		{
			int n = 0;
			// Counts over logical reels 0 to 4.
			for (int i = 0; i < 5; i++)
			{
				n += GetNumberOfSymbolsOnReel(i, symbolType);
			}
			return n;
		}//---------------------------------------------------------------------
		
		/*GetSymbolImageIndex*///--------------------------------------------------
		public override int GetSymbolImageIndex(int reel, int row)
		{
			// Logical to physical mapping: logical reels 0 and 1 have two windows each, with row 2
			// on physical reel 0 or 1 and any other row on physical reel 2 or 3, always read at
			// slot 2. Logical reels 2 to 4 map to physical 4 to 6 with the row unchanged, so (3,
			// 1) reads physical reel 5, row 1.
			if (reel == 0)
			{
				if (row == 2)
				{
					return slotReels[0].GetReelSymbol(2);
				}
				else
				{
					return slotReels[2].GetReelSymbol(2);
				}
			}
			else if (reel == 1)
			{
				if (row == 2)
				{
					return slotReels[1].GetReelSymbol(2);
				}
				else
				{
					return slotReels[3].GetReelSymbol(2);
				}
			}
			
			return slotReels[reel + 2].GetReelSymbol(row);
		}//---------------------------------------------------------------------
		
		/*SetSymbolToAnimate*///---------------------------------------------------
		protected void SetSymbolToAnimate(int reel, int row)
		{
			// Mirrors GetSymbolImageIndex, so the animation lands on the same window the symbol
			// was read from.
			if (reel == 0)
			{
				if (row == 2)
				{
					slotReels[0].SetSymbolToAnimate(2);
				}
				else
				{
					slotReels[2].SetSymbolToAnimate(2);
				}
			}
			else if (reel == 1)
			{
				if (row == 2)
				{
					slotReels[1].SetSymbolToAnimate(2);
				}
				else
				{
					slotReels[3].SetSymbolToAnimate(2);
				}
			}
			else
			{
				slotReels[reel + 2].SetSymbolToAnimate(row);
			}	
		}//---------------------------------------------------------------------
		
		/*AwardRemainingCredits*///------------------------------------------------
		public override void AwardRemainingCredits()
		{
			// Skips the count-up: any amount still owed goes to the free-spin total or to credits,
			// and to the win; when nothing is owed, CheckPayoutStatus is called instead.
			m_pSampleWinningSymbol.Stop();
			m_pSampleWinningWild.Stop();
			
			StopCreditCounterLoop();
			
			if (IsDoingFreeSpins)
			{
				m_bShouldDoFreeSpinMusicFadeIn = false;
				ContinueFreeSpinMusic();
			}
			
			if (m_i64CreditsToPayout > 0)
			{
				if (IsDoingFreeSpins)
				{
					m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
					m_bShownAllWinningPaylines  = true;
				}
				else
				{
					m_iCredits			+= m_i64CreditsToPayout;
				}
				m_iWinAmount				+= m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines  = true;
			}
			else
			{
				CheckPayoutStatus();
			}
		}//---------------------------------------------------------------------
		
		/*GetReelSpinDuration*///--------------------------------------------------
		public override float GetReelSpinDuration(int reel)
		{
			float sDuration;
			// Random spin length: 60% give 75, 30% give an integer from 125 to 200 (Range excludes
			// 201), and 10% give 200. Window reels scale by 0.325 (75 becomes 24.375); full reels
			// add 250 then scale by 0.2975 (75 becomes 96.6875). A slowdown adds 1500 and reel 0
			// adds 1000.
			int randValue = UnityEngine.Random.Range(0, 100);
			if (randValue < 60)
			{
				sDuration = 75.0f;
			}
			else if (randValue < 90)
			{
				sDuration = UnityEngine.Random.Range(125, 201);
			}
			else
			{
				sDuration = 200.0f;
			}
			
			if (reel < 4)
			{
				sDuration *= 0.325f;
			}
			else
			{
				sDuration += 250.0f;
				sDuration *= 0.2975f;
			}
			
			if ((slotReels[reel]).bDoingReelSlowDown)
			{
				sDuration += 1500.0f;
			}
			
			if (reel == 0)
			{
				sDuration += 1000;
			}
			
			return sDuration;
		}//---------------------------------------------------------------------
		
		/*UpdateGameObjects*///----------------------------------------------------
		public override void UpdateGameObjects()
		{
			int i;
			for (i = 0; i < m_iNumberOfReels; i++)
			{
				if (slotReels[i] != null)
				{
					slotReels[i].Update();
				}
				
				if (m_SavedReels[i] != null)
				{
					m_SavedReels[i].Update();
				}
			}
			
			bool everything_in_front_of_me_is_done_spinning;
			// Reel 0 may always stop, and reel i + 1 may stop only once reels 0 to i are all done,
			// so reels stop in order. The loop runs to i = 5 so that i + 1 reaches reel 6, the
			// last of the seven.
			slotReels[0].SetOKToStopSpinning(true);
			for (i = 0; i < 6; i++)
			{
				if (slotReels[i].IsDoneSpinning())
				{
					everything_in_front_of_me_is_done_spinning = true;
					for (int j = i; j >= 0; j--)
					{
						if (!slotReels[j].IsDoneSpinning())
						{
							everything_in_front_of_me_is_done_spinning = false;
						}
					}
					
					if (everything_in_front_of_me_is_done_spinning)
					{
						slotReels[i + 1].SetOKToStopSpinning(true);
					}
				}
			}
			
			for (i = 0; i < animatingSymbolCount; i++)
			{
				animatingSymbols[i].Update();
			}
		}//---------------------------------------------------------------------
		
		/*GetMultiplierForPayout*///-----------------------------------------------
		public override int GetMultiplierForPayout()
		{
			// No extra payout multiplier; SetScatterPayout multiplies by this value.
			return 1;
		}//---------------------------------------------------------------------
		
		//---------------------------------------------------------------------
		public override void DoShowInsertMoney()
		{
			// call the base
			base.DoShowInsertMoney();
			// Opening the insert-money dialog ends any big win.
			if (bShowingBigWin)
			{
				StopBigWin();
			}
		}

		//---------------------------------------------------------------------
		public override void SetScatterPayout()
		{
			WinningLineInfo winningLine = new WinningLineInfo();
			
			// Scatter count over the logical reels, clamped to 0 to 5.
			int numSymbol = GetTotalNumberOfSymbolsOnReels(GetScatterSymbol());
			if (numSymbol < 0)
			{
				numSymbol = 0;
			}
			else if (numSymbol > 5)
			{
				numSymbol = 5;
			}
			
			// Pays the symbol's table value times the total bet; for example, a table value of 2
			// at 1 per line on 50 lines gives 2 × 50 = 100.
			long credits = GetSymbolPayout(GetScatterSymbol(), numSymbol) * (m_iBetPerLine * m_iPaylinesBetCount);
			
			if (credits > 0)
			{
				winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				// Payline index -1 marks a scatter line, which the group reveal skips.
				winningLine.paylineIndex = -1;
				winningLine.creditsWon = credits * GetMultiplierForPayout() * m_iPowerMultiplier;
				winningLine.winningSymbolCount = numSymbol;
				
				winningLine.ClearWinningSymbols();
				winningLine.AddWinningSymbol(GetScatterSymbol());
				
				for (int i = 0; i < 5; i++)
				{
					for (int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); j++)
					{
						if (GetSymbolImageIndex(i, j) == GetScatterSymbol())
						{
							winningLine.AddSymbolOfInterest(i, j);
						}
					}
				}
				
				winningLine.text = "Scatter Pays " + PhantomSlotUtil.GetCreditsString(winningLine.creditsWon, m_eCurrentDenomination, this.ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine);
				AddWinningLine(winningLine);
				
				SlotEventDispatcher.Broadcast(new SlotEventScatterPay(numSymbol, IsDoingFreeSpins, winningLine.creditsWon));
			}
		}
		
		/*OnApplicationFocus*///---------------------------------------------------
		public override void OnApplicationFocus(bool focus)
		{
			base.OnApplicationFocus(focus);
			// Android only: the highlighter is told when the app regains focus.
			if (Application.platform == RuntimePlatform.Android && focus && highlighter != null)
			{
				highlighter.OnApplicationFocus();
			}
		}//---------------------------------------------------------------------
		
		//---------------------------------------------------------------------
		public override void HandleRequestSetReelsExternal(SlotEvent e)
		{
			// Incoming strip i goes to physical reel i + 2, and strips 0 and 1 also go to physical
			// reels 0 and 1. So strip 0 feeds reels 0 and 2, strip 1 feeds reels 1 and 3, and
			// strips 2 to 4 feed reels 4 to 6; at most five strips fit.
			SlotEventSetReels castEvent = (SlotEventSetReels)e;
			for (int i = 0; i < castEvent.slotReels.Length; ++i)
			{
				if (i < 2)
				{
					slotReels [i].InitReelStrip (castEvent.slotReels [i], castEvent.slotReels[i].Length);
				}
				//NOTE:  The reels weren't unique in all 3 cases.  2/5/6,1/4/7 etc.
				slotReels [i + 2].InitReelStrip (castEvent.slotReels [i], castEvent.slotReels [i].Length);
			}
			symbolPays = castEvent.symbolPays;
		}

		//---------------------------------------------------------------------
		public override void HandleCheatInput()
		{
			// Does nothing unless cheating is enabled in config.
			if(!PhantomGame.CONFIG_IsCheatingEnabled)
			{
				return;
			}

			// Left Alt, or the config flag, arms cheat dragging; releasing Alt or the mouse button
			// ends it.
			bool bAltPressed              = Input.GetKey(KeyCode.LeftAlt) || SlotGame.CONFIG_handleCheatInputWithoutAltKey;
			PhantomPoint mouseCoord = PhantomUtil.GetCurrentMouseCoord();
			
			if (!bAltPressed || Input.GetMouseButtonUp(0))
			{
				bIsCheatingReels = false;
			}
			
			if (Input.GetMouseButtonDown(0) && bAltPressed)
			{
				// An Alt-click first finishes any pending payout; otherwise, once the spin and
				// countup are done, it looks for the reel under the cursor.
				if (NeedToAwardRemainingCredits())
				{
					AwardRemainingCredits();
					bHaveHandledInputEvent = true;
				}
				else if (IsCountupAndSpinCompleted())
				{
					ClearWinningLines();
					SetAllSymbolsState(SymbolStates.IDLE);
					
					// get mouse position
					fCheatLastYPos                = mouseCoord.y;
					iCheatReel             = -1;
					
					int i = 0;
					int j = 1;
					int k = 0;
					for (i = 0; i < m_iNumberOfReels; i++)
					{
						// Maps each physical reel to its place on screen: reels 0 to 3 are windows
						// at logical column 0 or 1, row 2 or 3, and reels 4 to 6 are logical
						// columns 2 to 4.
						switch (i)
						{
						case 0:
							k = 0;
							j = 2;
							break;
						case 1:
							k = 1;
							j = 2;
							break;
						case 2:
							k = 0;
							j = 3;
							break;
						case 3:
							k = 1;
							j = 3;
							break;
						case 4:
						case 5:
						case 6:
							k = i - 2;
							j        = 1;
							break;
						}
						
						PhantomRect symBoundRect = SlotUtilityFunctions.GetSymbolBoundingRect(k, j, m_eSlotType);
						
						// Windows need the cursor inside the symbol rectangle; full reels only
						// need it within the x range.
						if (i < 4)
						{
							if (mouseCoord.x >= symBoundRect.x && mouseCoord.x <= symBoundRect.x + symBoundRect.w &&
							    mouseCoord.y >= symBoundRect.y && mouseCoord.y <= symBoundRect.y + symBoundRect.h)
							{
								iCheatReel = i;
								break;
							}
						}
						else
						{
							if (mouseCoord.x >= symBoundRect.x && mouseCoord.x <= symBoundRect.x + symBoundRect.w)
							{
								iCheatReel = i;
								break;
							}
						}
					}
					
					//NOTE:  Preset the position
					if (iCheatReel >= 0 && iCheatReel <= 6)
					{
						// A hit starts dragging and sets every reel's cheat stop from its current
						// position.
						bIsCheatingReels    = true;
						fCheatLastYPos            = mouseCoord.y;
						bShouldNextSpinBeCheat            = true;
						
						for (i = 0; i < m_iNumberOfReels; i++)
						{
							iCheatSymbols[i] = slotReels[i].GetReelPosition() % slotReels[i].GetNumberOfStops();
						}
					}
					
					bHaveHandledInputEvent = true;
				}
			}
			
			if (bIsCheatingReels && Input.GetMouseButton(0))
			{
				float heightDiff = mouseCoord.y - fCheatLastYPos;
				// Each 1/40 of vertical movement shifts the reel one stop against the drag
				// direction: a drag of 0.06 gives 2 steps, lowering the position by 2, wrapped
				// into 0 to stops - 1.
				if (heightDiff >= (1.0f / 40.0f)||heightDiff <= -(1.0f / 40.0f))
				{
					if (iCheatReel != -1)
					{
						int counts = (int)(heightDiff / (1.0f / 40.0f));
						int preCalcPos = slotReels[iCheatReel].GetReelPosition() - counts;
						
						if (preCalcPos >= slotReels[iCheatReel].GetNumberOfStops())
						{
							for (; preCalcPos >= slotReels[iCheatReel].GetNumberOfStops(); preCalcPos -= slotReels[iCheatReel].GetNumberOfStops())
							{
							}
						}
						else if (preCalcPos < 0)
						{
							for (; preCalcPos < 0;)
							{
								preCalcPos += slotReels[iCheatReel].GetNumberOfStops();
							}
						}
						
						slotReels[iCheatReel].SetReelPosition(preCalcPos);
						iCheatSymbols[iCheatReel] = preCalcPos % slotReels[iCheatReel].GetNumberOfStops();
						fCheatLastYPos           = mouseCoord.y;
						bHaveHandledInputEvent   = true;
					}
				}
			}
		}//---------------------------------------------------------------------

		#region MoneyBurstGameLogic

		//---------------------------------------------------------------------
		public bool FirstFourSymbolsAreTheSame()
		{
			// Checks the four window symbols of logical reels 0 and 1.
			return FirstFourSymbolsAreTheSame(2);
		}

		//---------------------------------------------------------------------
		public bool FirstFourSymbolsAreTheSame(int reelsToCheck)
		{
			// Reads rows 1 and 2 of each logical reel, which are physical reels 2 or 3 and 0 or 1.
			// The first non-wild sets the target, all wild returns true, and any other non-wild
			// fails: A, wild, A, A matches, while A, B, wild, wild does not.
			int[,] symbolsOnReels = new int[reelsToCheck, 2];
			int symbolToCheckAgainst = -1;
			int i = 0;
			
			for (i = 0; i < reelsToCheck; i++)
			{
				symbolsOnReels[i, 0] = GetSymbolImageIndex(i, 1);
				symbolsOnReels[i, 1] = GetSymbolImageIndex(i, 2);
			}
			
			for (i = 0; i < reelsToCheck; i++)
			{
				if (symbolsOnReels[i, 0] != GetWildSymbol())
				{
					symbolToCheckAgainst = symbolsOnReels[i, 0];
					break;
				}
				else if (symbolsOnReels[i, 1] != GetWildSymbol())
				{
					symbolToCheckAgainst = symbolsOnReels[i, 1];
					break;
				}
			}
			
			if (symbolToCheckAgainst == -1)
			{
				return true;
			}
			
			for (i = 0; i < reelsToCheck; i++)
			{
				if ((symbolsOnReels[i, 0] != symbolToCheckAgainst && symbolsOnReels[i, 0] != GetWildSymbol()) ||
				    (symbolsOnReels[i, 1] != symbolToCheckAgainst && symbolsOnReels[i, 1] != GetWildSymbol()))
				{
					return false;
				}
			}
			return true;
		}

		//---------------------------------------------------------------------
		public bool FirstThreeSymbolsAreTheSame()
		{
			int reelsToCheck = 2;
			int[,] symbolsOnReels = new int[reelsToCheck, 2];
			int symbolToCheckAgainst = -1;
			int i = 0;
			
			for (i = 0; i < reelsToCheck; i++)
			{
				symbolsOnReels[i, 0] = GetSymbolImageIndex(i, 1);
				symbolsOnReels[i, 1] = GetSymbolImageIndex(i, 2);
			}
			
			if (symbolsOnReels[0, 0] != GetWildSymbol())
			{
				symbolToCheckAgainst = symbolsOnReels[0, 0];
			}
			else if (symbolsOnReels[0, 1] != GetWildSymbol())
			{
				symbolToCheckAgainst = symbolsOnReels[0, 1];
			}
			else if (symbolsOnReels[1, 0] != GetWildSymbol())
			{
				symbolToCheckAgainst = symbolsOnReels[1, 1];
			}
			
			if (symbolToCheckAgainst == -1)
			{
				return true;
			}
			
			if (symbolsOnReels[0, 0] != symbolToCheckAgainst && symbolsOnReels[0, 0] != GetWildSymbol() ||
			    symbolsOnReels[0, 1] != symbolToCheckAgainst && symbolsOnReels[0, 1] != GetWildSymbol() ||
			    symbolsOnReels[0, 1] != symbolToCheckAgainst && symbolsOnReels[0, 1] != GetWildSymbol())
			{
				return false;
			}
			return true;
		}

		//---------------------------------------------------------------------
		public bool ThreeTriggeringSymbols()
		{
			// True only when each of logical reels 2, 3 and 4 shows at least one bonus symbol; two
			// on one reel and none on another is not enough.
			int reelsWithBonus = 0;
			for (int i = 2; i < 5; i++)
			{
				if (GetNumberOfSymbolsOnReel(i, GetBonusSymbol()) > 0)
				{
					reelsWithBonus++;
				}
			}
			
			if (reelsWithBonus == 3)
			{
				return true;
			}
			
			return false;
		}

		//---------------------------------------------------------------------
		public override void DoBetOnePayline()
		{
			// The line count moves in steps of two and wraps: on a 50-line game, 48 becomes 50,
			// and 50 goes past the limit and wraps to 2.
			if (m_eGameState != GameStates.PLACING_BETS)
			{
				m_eGameState = GameStates.PLACING_BETS;
			}
			m_iPaylinesBetCount += 2;
			
			// cycle back around when needed
			if (m_iPaylinesBetCount > m_iNumberOfPaylines)
			{
				m_iPaylinesBetCount = 2;
			}
			
			m_bIncreasedPaylineBetCount = true;
			m_bShowingSolidPaylines	    = true;
			SetAllSymbolsState(SymbolStates.IDLE);
			
			m_iMaxRepeatPlayState = 1;
			if (m_pLineBetSound == null)
			{
				m_pLineBetSound = new PhantomSample();
			}
			
			// The line-change sound is picked by half the count: 2 lines play slot 1 and 50 lines
			// play slot 25.
			m_pLineBetSound = this.lineIncrementSamples[m_iPaylinesBetCount >> 1];
			m_pLineBetSound.Play();
		}

		//---------------------------------------------------------------------
		public override void DoBetOneLessPayline()
		{
			if (m_eGameState != GameStates.PLACING_BETS)
			{
				m_eGameState = GameStates.PLACING_BETS;
			}
			// Steps down by two, and below 1 it wraps to the full line count, so on a 50-line game
			// 2 becomes 0 and then 50.
			m_iPaylinesBetCount -= 2;
			
			// cycle back around when needed
			if (m_iPaylinesBetCount < 1)
			{
				m_iPaylinesBetCount = m_iNumberOfPaylines;
			}
			
			m_bIncreasedPaylineBetCount = true;
			m_bShowingSolidPaylines	    = true;
			SetAllSymbolsState(SymbolStates.IDLE);
			
			m_iMaxRepeatPlayState = 1;
			if (m_pLineBetSound == null)
			{
				m_pLineBetSound = new PhantomSample();
			}
			
			m_pLineBetSound = this.lineIncrementSamples[m_iPaylinesBetCount >> 1];
			m_pLineBetSound.Play();
		}

		//---------------------------------------------------------------------
		protected virtual void StopReelAnticipation()
		{
			float todaysTime = PhantomUtil.PhantomGetTimeMS();

			if (anticipationSound != null)
			{
				anticipationSound.Stop();
			}
			
			// Hides and stops the anticipation sprite and returns every slowed reel to its
			// standard speed.
			m_pSpr_AnticipationAnims.QueueFade(todaysTime, 0f, 0f);
			m_pSpr_AnticipationAnims.QueueStopAnimation(todaysTime);
			
			for (int reel = 0; reel < m_iNumberOfReels; reel++)
			{
				if (slotReels[reel].bDoingReelSlowDown)
				{
					slotReels[reel].bDoingReelSlowDown	 = false;
					slotReels[reel].fSpinPixelsPerSecond = slotReels[reel].fStandardReelSpinSpeed;
				}
			}
		}

		//---------------------------------------------------------------------
		public override bool IsReelLocked(int reel)
		{
			//NOTE: 'reel' is 0 indexed.
			if ((GetCurrentBonusID() == MONEY_BURST_FREE_SPINS_METHOD_1) || 
			    (GetCurrentBonusID() == MONEY_BURST_FREE_SPINS_METHOD_2))
			{
				// During a method-one or method-two bonus, physical reels 0 to 3 (the four
				// windows) are locked, so SetAllReelsToSpin leaves them in place.
				return (reel >= 0) && !(reel > 3);
			}
			else
			{
				return base.IsReelLocked(reel);
			}
		}

		//---------------------------------------------------------------------
		public override void DoReelAnticipation(int reel)
		{
			// Skipped only when insta spins and a skill stop are both active.
			if (!bInstaSpinsEnabled || !m_bDoingSkillStop)
			{
				float stateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				
				// Slows the next physical reel, loops the anticipation sound, fades the spin music
				// and shows the sprite at the stored position and scale.
				slotReels[reel + 1].StartSlowDown();
				
				if (anticipationSound != null)
				{
					anticipationSound.Loop();
				}
				
				bDoingAnticipation = true;
				
				if (spinMusic != null)
				{
					spinMusic.SetFadeOut(100.0f);
				}
				
				m_pSpr_AnticipationAnims.QueueFade(stateUpdateTimer, 1f, 0f);
				m_pSpr_AnticipationAnims.SetMidPosition(fAnticipationSprMidPos);
				m_pSpr_AnticipationAnims.SetXScale(fAnticipationSprXScale);
				m_pSpr_AnticipationAnims.SetYScale(fAnticipationSprYScale);
				m_pSpr_AnticipationAnims.QueueStartAnimation(stateUpdateTimer);
			}
		}

		//---------------------------------------------------------------------
		public override void PlayTriggeredFeatureSound(int triggeringSymbol)
		{
			base.PlayTriggeredFeatureSound(triggeringSymbol);
			// Ambient music fades out when a feature trigger sound plays.
			AmbientMusicFadeOut();
		}

		#endregion

		#region Utility

		//---------------------------------------------------------------------
		protected Texture2D GetWhiteFillTexture()
		{
			// Creates a 1x1 ARGB32 texture set to opaque white; Apply(false) uploads it without
			// updating mipmaps.
			Texture2D whiteTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			Color whiteColor	   = whiteTexture.GetPixel(0, 0);
			
			whiteColor.r = 1f;
			whiteColor.g = 1f;
			whiteColor.b = 1f;
			whiteColor.a = 1f;
			whiteTexture.SetPixel(0, 0, whiteColor);
			whiteTexture.Apply(false);

			return whiteTexture;
		} 

		#endregion
	}
}
