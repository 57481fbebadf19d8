/*
 * Abstract five-reel mechanical slot layer over FiveReelSlotGame: it loads its own asset bundle,
 * builds the case buttons, fonts, sprites and sounds, and then drives drawing, input, payline
 * cycling and the credit count-up. Each Init override calls base first and then reads fields
 * filled by earlier ones. Textures and samples from InitAssetBundles are wrapped in
 * InitPhantomTextures and attached to buttons in InitButtons, and fonts from InitPhantomFonts feed
 * InitPhantomSprites, so that order has to hold. After a spin, SetSlotToPayout hands off to
 * StartCountup, which enters SHOWING_PAYOUTS. UpdatePayingOutState or
 * UpdateFreeSpinsPayingOutState then moves credits into the meters in steps, while
 * UpdatePaylineLayer and RenderPaylineLayer step a highlight across the winning symbols. Several
 * static flags are shared by every instance, and Dispose restores most of them.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot {
	public abstract class OBDERELMechanicalFiveReelSlotGame : FiveReelSlotGame {

	// A reel in this fade state is not drawn.
	protected const ReelFadeStates SYMBOL_STATE_FADE_INVISIBLE = ReelFadeStates.INVISIBLE;
	
	#region Assets
	
		/// <summary>
		/// Static, so every instance shares it. While true, Draw renders the whole machine behind
		/// the paycharts. Dispose sets it back to true.
		/// </summary>
		public static bool drawSlotInPaycharts = true;
		/// <summary>
		/// Read by Draw only when drawSlotInPaycharts is false. In that case only the reel plate
		/// and symbol layers are drawn behind the paycharts, inside helpScreenSubRegion when that
		/// is enabled.
		/// </summary>
		public static bool drawReelsInPaycharts = false;
		
		// toggle this to use the special modified STREAM compression jpsc.
		public static bool CONFIG_usingJpsc = false;
		/// <summary>
		/// When true, Draw and HandleInput both switch the draw region to helpScreenSubRegion
		/// around their paychart work, so drawing and button hit tests use the same area. The
		/// region that was active before is restored each time.
		/// </summary>
		public static bool useHelpScreenSubRegion = false;
		/// <summary>
		/// Normalized x, y, width and height. The default 0, 0, 1, 1 spans the whole draw region,
		/// and Dispose resets it to that value.
		/// </summary>
		public static PhantomRect helpScreenSubRegion = new PhantomRect(0, 0, 1, 1);
		/// <summary>
		/// Static hot-hot flag, toggled by HandleHotHotButton. While it is set, the shown bet
		/// counts m_iFeatureBet extra lines and the button is forced into its moused-over look.
		/// Dispose does not reset it.
		/// </summary>
		public static bool bHotHotFeatureActive = false;
		
		/// <summary>
		/// Animation frame textures, each loaded by asset name in InitAssetBundles. The .000 and
		/// .001 names load into the 0 and 1 fields of the same animation.
		/// </summary>
		protected Texture2D texture_FlameyAnimWave0;
		protected Texture2D texture_FlameyAnimWave1;
		protected Texture2D texture_FlameyAnimYuhu0;
		protected Texture2D texture_FlameyAnimYuhu1;
		protected Texture2D texture_FlameyAnimPoof0;
		protected Texture2D texture_FlameyAnimPoof1;
		protected Texture2D texture_FlameyAnimJump0;
		protected Texture2D texture_FlameyAnimJump1;
		protected Texture2D texture_FlameyAnimWoop0;
		protected Texture2D texture_FlameyAnimWoop1;
		protected Texture2D texture_FlameyAnimBlast;
		protected Texture2D texture_FlameyAnimBow0;
		protected Texture2D texture_FlameyAnimBow1;
		protected Texture2D texture_FlameyAnimShowWin0;
		protected Texture2D texture_FlameyAnimShowWin1;
		protected Texture2D texture_FlameyAnimThumbsUp;
		protected Texture2D texture_FlameyAnimPoint0;
		protected Texture2D texture_FlameyAnimPoint1;
		protected Texture2D texture_FlameyAnimIdleBlink;
		protected Texture2D texture_FlameyAnimIdleMove;
		/// <summary>
		/// Loaded from the same asset name as hotHotAtlasTexture, into a separate field.
		/// </summary>
		protected Texture2D texture_HotHotAssets;
		protected Texture2D texture_FlameFrameAnimation;
		protected Texture2D texture_FreeSpinRetrigger;
		protected Texture2D texture_8xPay;

		protected Texture2D slotCaseTexture;
		protected PhantomTexture slotCaseDrawable;
		
		/// <summary>
		/// Wrapped in reelCoverDrawable by InitPhantomTextures. RenderSymbolOverlayLayer draws it
		/// once per reel, after the symbols.
		/// </summary>
		protected Texture2D reelCoverTexture;
		protected PhantomTexture reelCoverDrawable;
		
		/// <summary>
		/// Atlas for the per-line, lines-played and double-pay digit fonts. All glyph rectangles on
		/// it are given in 1024-pixel units.
		/// </summary>
		protected Texture2D obderelAtlasTexture;
		/// <summary>
		/// Atlas for the denomination badges, the payline highlight, the select-denomination strip
		/// and every case button created in InitButtons. Its regions are written as pixel values
		/// divided by 1024.
		/// </summary>
		protected Texture2D hotHotAtlasTexture;
		
		/// <summary>
		/// Set and cleared by SetFreeSpinWinOffset and ClearFreeSpinWinOffset. TriggerFreeSpins
		/// copies iFreeSpinWinOffset into the free-spin win meter; it starts at 0 and
		/// ClearFreeSpinWinOffset returns it to 0.
		/// </summary>
		protected bool bHasFreeSpinWinOffset = false;
		protected long iFreeSpinWinOffset = 0;
		
		protected Texture2D obderelMessageCenterFontTexture;
		protected Texture2D obderelMessageStrokeFontTexture;
	
		/// <summary>
		/// Two fonts with the same glyph table built on different textures. SetMessageText gives
		/// both sprites the same string, and the sprites share one midpoint, so the two glyph sets
		/// line up over each other.
		/// </summary>
		protected PhantomFont obderelMessageStrokeFont;
		protected PhantomFont obderelMessageCenterFont;
		
		protected PhantomSprite obderelMessageCenterText;
		protected PhantomSprite obderelMessageStrokeText;

		protected Texture2D hotHotButtonsTexture;
		
		protected PhantomTexture hotHotOverlayButton;
		protected PhantomTexture hotHotMouseOverButton;
		
		/// <summary>
		/// Seventeen slots, the same count as denomValues. InitPhantomTextures fills indexes 0, 1,
		/// 3, 4 and 5, and those are the indexes RenderSlotCaseButtons draws.
		/// </summary>
		protected PhantomTexture[] m_pDenomTexture = new PhantomTexture[17];
		/// <summary>
		/// Four denomination choice images. RenderDenomOverlay draws them at the same centers as
		/// the four click rectangles in rDenomSelectRect.
		/// </summary>
		protected PhantomTexture[] m_pDenomButtonTexture = new PhantomTexture[4];
		
		protected Texture2D helpPageBackgroundTexture;
		protected PhantomTexture helpPageBackground;
		
		/// <summary>
		/// m_pDenomMOTexture, m_pDenomMOSprite and rDenomSelectRect are parallel arrays of four:
		/// index i holds the highlight texture, its sprite and its click rectangle for the i-th
		/// choice. Each rectangle is centered on its sprite; for index 0, 338 + 112 / 2 = 394.
		/// </summary>
		protected PhantomTexture[] m_pDenomMOTexture = new PhantomTexture[4];
		protected PhantomSprite[] m_pDenomMOSprite = new PhantomSprite[4];
		protected PhantomRect[] rDenomSelectRect = new PhantomRect[4];
		
		/// <summary>
		/// obderelPayline wraps this strip. The inner and outer paybox textures are built with no
		/// texture and are handed to the payline renderer as they are.
		/// </summary>
		protected Texture2D obderelPaylineTexture;
		protected PhantomTexture obderelPayline;
		protected PhantomTexture obderelInnerPaybox;
		protected PhantomTexture obderelOuterPaybox;
		
		/// <summary>
		/// One texture split into quarter-height rows. The first row becomes the big-win banner and
		/// the second becomes the highlight drawn over it.
		/// </summary>
		protected Texture2D bigWinTexture;
		protected PhantomTexture m_pBigWinTexture;
		protected PhantomTexture m_pBigWinHighlightTexture;
		protected PhantomSprite m_pBigWinSprite;
		protected PhantomSprite m_pBigWinHighlightSprite;
		
		protected Texture2D fontLEDTexture;
		protected Texture2D fontHHSJBigTexture;
		
		/// <summary>
		/// The particle system is built from the bundle's PlayButton definition and wrapped in a
		/// sprite centered on the play button. DoMaxBet and DoPlayRepeatBet start it, and
		/// RenderGameOverlay draws it every frame.
		/// </summary>
		protected GameObject PlayButtonParticleGameObject;
		protected PhantomParticleSystem playButtonParticleSystem;
		protected PhantomSprite playButtonParticleSprite;
		
		/// <summary>
		/// Kept after InitAssetBundles. Every texture, sample and particle definition this class
		/// loads comes from it.
		/// </summary>
		private PhantomAssetBundle bundle;
		
		#endregion
		
	#region GameStuff
	
		/// <summary>
		/// Seventeen entries, the same count as m_pDenomTexture. PENNY appears at several
		/// positions.
		/// </summary>
		protected SlotMachineDenominations[] denomValues = new SlotMachineDenominations[] {
				SlotMachineDenominations.PENNY,						
				SlotMachineDenominations.TWO_CENTS,					
				SlotMachineDenominations.PENNY,				
				SlotMachineDenominations.NICKEL,					
				SlotMachineDenominations.DIME,						
				SlotMachineDenominations.PENNY,					
				SlotMachineDenominations.PENNY,						
				SlotMachineDenominations.QUARTER,					
				SlotMachineDenominations.PENNY,						
				SlotMachineDenominations.DOLLAR,					
				SlotMachineDenominations.PENNY,					
				SlotMachineDenominations.FIVE_DOLLARS,					
				SlotMachineDenominations.TEN_DOLLARS,				
				SlotMachineDenominations.TWENTY_FIVE_DOLLARS,				
				SlotMachineDenominations.FIFTY_DOLLARS,				
				SlotMachineDenominations.ONE_HUNDRED_DOLLARS,	
				SlotMachineDenominations.PENNY
			};				
			
		/// <summary>
		/// True while the paychart overlay should show the denomination picker instead of the
		/// paychart pages. Draw and HandleInput read it. Picking a denomination or closing the menu
		/// clears it.
		/// </summary>
		protected bool bShowingChangeDenom = false;
	
		/// <summary>
		/// The shown code sets this to 1 from the payline buttons and to 2 from max bet and repeat
		/// bet, and SetCaseButtonsEnabled reads it to choose which bet button to show.
		/// </summary>
		protected int m_iMaxRepeatPlayState = 1; // 0 is for just MaxBet, 1 is for MaxBet and PlayRepeatBet, and 2 is for just PlayRepeatBet
		
		/// <summary>
		/// When false, StartStoryboardMusic still stops the current storyboard track but does not
		/// fetch or start a new one.
		/// </summary>
		public bool storyboardOn = true;
		
		protected PhantomTexture m_pSelectDenomTexture;
		
		/// <summary>
		/// Case buttons, all built in InitButtons on hotHotAtlasTexture. Each one routes its
		/// presses through buttonEventHandler to a Handle method of this class.
		/// </summary>
		protected PhantomButton collectButton;
		protected PhantomButton linesPlayedMinusButton;
		protected PhantomButton linesPlayedPlusButton;
		protected PhantomButton creditsPerLineMinusButton;
		protected PhantomButton creditsPerLinePlusButton;
		protected PhantomButton obderelMaxBetButton;
		protected PhantomButton obderelRepeatBetButton;
		protected PhantomButton obderelPlayButton;
		protected PhantomButton changeDenomButton;
		protected PhantomButton menuButton;
		protected PhantomButton closeMenuButton;
		protected PhantomButton nextPageButton;
		protected PhantomButton previousPageButton;
		protected PhantomButton hotHotButton;
		
		/// <summary>
		/// The sprite shows m_iPaylinesBetCount. RenderSlotCaseButtons rebuilds its text every
		/// frame.
		/// </summary>
		protected PhantomFont obderelLinesPlayedFont;
		protected PhantomSprite obderelLinesPlayedText;
		
		/// <summary>
		/// The sprite shows the bet per line, either as a raw number or as a formatted credits
		/// string, depending on CONFIG_bShouldDisplayBetPerLineAsCredit.
		/// </summary>
		protected PhantomFont obderelCreditsPerLineFont;
		protected PhantomSprite obderelCreditsPerLineText;
		
		protected PhantomFont obderelHHSJMessageFont;
		
		/// <summary>
		/// Frame that RenderPaylineLayer draws over one winning symbol at a time.
		/// </summary>
		protected PhantomTexture paylineHighlightPhantomTexture;
		
		/// <summary>
		/// paylineSymbolIndex counts highlight steps on the current winning line, and
		/// paylineSymbolTimer is the time of the last step in milliseconds. paylineSymbolCycleRate
		/// is the step length; with m_fPaylineCycleRate at 2000 it comes to 400 ms.
		/// </summary>
		protected int paylineSymbolIndex;
		protected float paylineSymbolTimer;
		protected float paylineSymbolCycleRate;
		
		#endregion
		
	#region DashboardStuff

		
		/// <summary>
		/// LED digit font shared by the credits, bet, win, line-bet and lines sprites.
		/// </summary>
		protected PhantomFont obderelDashboardCreditsFont;
		
		protected PhantomFont obderelDoublePayCreditsFont;
		
		/// <summary>
		/// Dashboard meters. RenderCreditAndBetInformation sets their text from live game values
		/// every frame.
		/// </summary>
		protected PhantomSprite m_pCreditsTextSprite;
		protected PhantomSprite m_pBetTextSprite;
		protected PhantomSprite m_pWinTextSprite;
		protected PhantomSprite m_pLineBetTextSprite;
		protected PhantomSprite m_pLinesTextSprite;
		
	#endregion
		
	#region Sounds
		
		// Sounds
		protected PhantomSample[] m_pSampleLineBet = new PhantomSample[5];				// int values 1-5					// "linemech1", "linemech2", "linemech3", "linemech4", "linemech5"
		protected PhantomSample[] m_pSampleLineSelect = new PhantomSample[5];    		// int values 1-5 (Line Lvr Buttons)	// "MechBtnLineSelect1", "MechBtnLineSelect2", "MechBtnLineSelect3", "MechBtnLineSelect4", "MechBtnLineSelect5"
		protected PhantomSample creditCounterLoop;                      				//					                    // "NEWBangUpLoop"
		protected PhantomSample creditCounterStinger;                   				//					                    // "BangUp_Loop"
		protected PhantomSample jackpotPayoutSFX;                           			//					                    // "bigwin2"
		protected PhantomSample bigWin1Sample;
		protected PhantomSample[] sampleReelSpin = new PhantomSample[3];				// "ReelSpin1" "ReelSpin2" "ReelSpin3"
		protected PhantomSample reelStopSample;                         				//					                    // "REEL_STOP_01"
		/// <summary>
		/// Index into m_pSampleLineSelect of the next click to play. DoBetOnePayline steps it up
		/// and DoBetOneLessPayline steps it down, both wrapping within 0 to 4, so repeated presses
		/// cycle through all five samples.
		/// </summary>
		protected int m_iLastLineSelectSFXPlayed = 0;
		protected PhantomSample m_pBetPerLineSound;
		
		// Themed game sounds registered on main body
		protected PhantomSample m_pSampleFSMusicIntro;                  				//					                    // "hhsj_music_intro"
		protected PhantomSample m_pSampleFSMusicLoop;                   				//					                    // "hhp_music_loop"
		protected PhantomSample m_pSampleFSMusicOutro;                  				//					                    // "hhp_music_outro"
		protected PhantomSample m_pSampleRespinMusic;                   				//					                    // "HHSR_RESPIN_17_sec_NEW"
		protected PhantomSample m_pSampleRespinEnd;                     				//					                    // "HHSR_RESPIN_END"
		protected PhantomSample m_pSampleBonusTrans;                    				//					                    // "HHSJ_BASE_TO_BONUS_TRANSITION"
		protected PhantomSample m_pSampleBonusTally;                    				//					                    // "HHSJ_BONUS_TALLY"
		protected PhantomSample HHSJ_FREESPIN_MUSICSample;              				//					                    // "HHSJ_FREESPIN_MUSIC"
		
		/// <summary>
		/// Both samples are loaded from the same asset name, as two separate sample objects.
		/// </summary>
		protected PhantomSample sampleHotHotButtonSFX;                        			//					                    // "flamey_gloves"
		protected PhantomSample m_pFlameyGlovesSFX;                             		//					                    // "flamey_gloves"
		protected PhantomSample m_pFlameyHHSJoffSFX;                            		//					                    // "hhsj_off"
		
		/// <summary>
		/// Mouse-over sound that SetEventSounds attaches to every case button.
		/// </summary>
		protected PhantomSample mouseOverPhantomSample;
		
	#endregion

	#region WiggleStuff

		// indexed by which reel we're wiggling.
		protected float[] reelWiggleRates;
		/// <summary>
		/// Filled once per reel with random values in InitPostAssetVariables. RenderSymbolsLayer
		/// reads them to sway each reel sideways as it moves.
		/// </summary>
		protected float[] reelWiggleAmplitudes;
		protected float[] reelWiggleOffsets;

	#endregion

		//
		//	Slot Variables
		//
		public override void InitPreAssetVariables() 
		{
			base.InitPreAssetVariables();
		
			// Starts at 10, the same amount HandleHotHotButton assigns when the feature is
			// switched on.
			m_iFeatureBet = 10;
			bShowingChangeDenom = false;
			m_iLastLineSelectSFXPlayed = 0;
		}
		//		
		//	InitAssetBundles
		//
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// The base bundle setup runs first; this class then loads its own bundle from the same
			// dictionary.
			base.InitAssetBundles ( pLoadedBundles, stageWidth, stageHeight );
			
			// Uses the Dictionary indexer, so it throws KeyNotFoundException unless a bundle was
			// loaded under exactly this key.
			bundle = pLoadedBundles["OBDERELMechanicalFiveReelSlotGame.unity3d"];
			
			// The base and free-spin reel plates load the same asset.
			reelPlateTexture = (Texture2D) bundle.Load("HotHotReelPlate",typeof(Texture2D));
			
			freeSpinReelPlateTexture = (Texture2D) bundle.Load("HotHotReelPlate",typeof(Texture2D));
			
			reelCoverTexture = (Texture2D) bundle.Load("ReelCover",typeof(Texture2D));
			
			obderelAtlasTexture = (Texture2D) bundle.Load("OBDERELBaseAtlas",typeof(Texture2D));
			// The same asset is loaded again further down into texture_HotHotAssets.
			hotHotAtlasTexture = (Texture2D) bundle.Load("HotHotAssets",typeof(Texture2D));
			
			obderelMessageCenterFontTexture = (Texture2D)bundle.Load("Message_Font_White", typeof(Texture2D));
			obderelMessageStrokeFontTexture = (Texture2D)bundle.Load("Message_Font_Stroke", typeof(Texture2D));
			
			hotHotButtonsTexture = (Texture2D)bundle.Load("HotHotCaseButtonsHH_Atlas", typeof(Texture2D));
			
			obderelPaylineTexture = (Texture2D) bundle.Load("PaylineColors",typeof(Texture2D));
			
			bigWinTexture = (Texture2D) bundle.Load("BigWin",typeof(Texture2D));
			
			fontLEDTexture = (Texture2D) bundle.Load("winMeterBigLED", typeof(Texture2D));
			fontHHSJBigTexture = (Texture2D) bundle.Load("SpinsRemainingAndAwardFont57x73", typeof(Texture2D));
			
			texture_FlameyAnimWave0 = (Texture2D)bundle.Load("01Wave.000", typeof(Texture2D));
			texture_FlameyAnimWave1 = (Texture2D)bundle.Load("01Wave.001", typeof(Texture2D));
			texture_FlameyAnimYuhu0 = (Texture2D)bundle.Load("02Yuhu.000", typeof(Texture2D));
			texture_FlameyAnimYuhu1 = (Texture2D)bundle.Load("02Yuhu.001", typeof(Texture2D));
			texture_FlameyAnimPoof0 = (Texture2D)bundle.Load("03Poof.000", typeof(Texture2D));
			texture_FlameyAnimPoof1 = (Texture2D)bundle.Load("03Poof.001", typeof(Texture2D));
			texture_FlameyAnimJump0 = (Texture2D)bundle.Load("04Jump.000", typeof(Texture2D));
			texture_FlameyAnimJump1 = (Texture2D)bundle.Load("04Jump.001", typeof(Texture2D));
			texture_FlameyAnimWoop0 = (Texture2D)bundle.Load("05Swoops.000", typeof(Texture2D));
			texture_FlameyAnimWoop1 = (Texture2D)bundle.Load("05Swoops.001", typeof(Texture2D));
			texture_FlameyAnimBlast = (Texture2D)bundle.Load("06FingBlast.000", typeof(Texture2D));
			texture_FlameyAnimBow0 = (Texture2D)bundle.Load("07Bow.000", typeof(Texture2D));
			texture_FlameyAnimBow1 = (Texture2D)bundle.Load("07Bow.001", typeof(Texture2D));
			texture_FlameyAnimShowWin0 = (Texture2D)bundle.Load("08ShowWin.000", typeof(Texture2D));
			texture_FlameyAnimShowWin1 = (Texture2D)bundle.Load("08ShowWin.001", typeof(Texture2D));
			texture_FlameyAnimThumbsUp = (Texture2D)bundle.Load("09ThumsUp.000", typeof(Texture2D));
			texture_FlameyAnimPoint0 = (Texture2D)bundle.Load("10Point.000", typeof(Texture2D));
			texture_FlameyAnimPoint1 = (Texture2D)bundle.Load("10Point.001", typeof(Texture2D));
			texture_FlameyAnimIdleBlink = (Texture2D)bundle.Load("15IdleBlink.000", typeof(Texture2D));
			texture_FlameyAnimIdleMove = (Texture2D)bundle.Load("16IdleMove.000", typeof(Texture2D));
			
			texture_HotHotAssets = (Texture2D)bundle.Load("HotHotAssets", typeof(Texture2D));
			texture_FlameFrameAnimation = (Texture2D)bundle.Load("FlameFrameTilemap", typeof(Texture2D));
			texture_FreeSpinRetrigger = (Texture2D)bundle.Load("8MoreSpins", typeof(Texture2D));
			
			// INIT SAMPLES
			
			creditCounterLoop = new PhantomSample();
			creditCounterLoop.LoadSound(bundle, "NEWBangUpLoop");
			
			jackpotPayoutSFX = new PhantomSample();
			jackpotPayoutSFX.LoadSound(bundle, "bigwin2");
			
			bigWin1Sample = new PhantomSample();
			bigWin1Sample.LoadSound(bundle, "bigwin1");
			
			reelStopSample = new PhantomSample();
			reelStopSample.LoadSound(bundle, "REEL_STOP_01");
			
			// Asset names are 1-based: i = 0 loads MechBtnLineSelect1 and linemech1, and i = 4
			// loads the fifth of each.
			for (int i = 0; i < 5; i++) {
				this.m_pSampleLineSelect[i] = new PhantomSample();
				this.m_pSampleLineSelect[i].LoadSound(bundle, "MechBtnLineSelect" + (i + 1));
				
				this.m_pSampleLineBet[i] = new PhantomSample();
				this.m_pSampleLineBet[i].LoadSound(bundle, "linemech" + (i + 1));
			}
			
			creditCounterStinger = new PhantomSample();
			creditCounterStinger.LoadSound(bundle, "BangUp_Loop");
			
			
			// The particle definition comes from the same bundle. InitPhantomSprites wraps it in
			// playButtonParticleSprite, so this must run first.
			playButtonParticleSystem = new PhantomParticleSystem(bundle.GetParticleSystemDef("PlayButton"));

			// BEGIN REGISTERING MUSIC
			// Anything that is not registered on the main body and not currently played will not be playable!
			
			m_pSampleFSMusicIntro = new PhantomSample();
			// The music tracks pass an extra argument of 1 to LoadSound, which the one-shot
			// effects leave out.
			m_pSampleFSMusicIntro.LoadSound(bundle, "hhsj_music_intro", 1);
			
			m_pSampleFSMusicLoop = new PhantomSample();
			m_pSampleFSMusicLoop.LoadSound(bundle, "hhp_music_loop", 1);
			
			m_pSampleFSMusicOutro = new PhantomSample();
			m_pSampleFSMusicOutro.LoadSound(bundle, "hhp_music_outro", 1);
			
			m_pSampleRespinMusic = new PhantomSample();
			m_pSampleRespinMusic.LoadSound(bundle, "HHSR_RESPIN_17_sec_NEW", 1);
			
			m_pSampleRespinEnd = new PhantomSample();
			m_pSampleRespinEnd.LoadSound(bundle, "HHSR_RESPIN_END", 1);
			
			m_pSampleBonusTrans = new PhantomSample();
			m_pSampleBonusTrans.LoadSound(bundle, "HHSJ_BASE_TO_BONUS_TRANSITION");
			
			m_pSampleBonusTally = new PhantomSample();
			m_pSampleBonusTally.LoadSound(bundle, "HHSJ_BONUS_TALLY");
			
			HHSJ_FREESPIN_MUSICSample = new PhantomSample();
			HHSJ_FREESPIN_MUSICSample.LoadSound(bundle, "HHSJ_FREESPIN_MUSIC");
			
			sampleHotHotButtonSFX = new PhantomSample();
			sampleHotHotButtonSFX.LoadSound(bundle, "flamey_gloves");
			
			m_pFlameyGlovesSFX = new PhantomSample();
			m_pFlameyGlovesSFX.LoadSound(bundle, "flamey_gloves");
			
			m_pFlameyHHSJoffSFX = new PhantomSample();
			m_pFlameyHHSJoffSFX.LoadSound(bundle, "hhsj_off");
			
			// All three spin samples are constructed before any of them loads, because the
			// LoadSound calls below index the array directly.
			for (int i = 0; i < 3; i++) {
				sampleReelSpin[i] = new PhantomSample();
			}
			
			sampleReelSpin[0].LoadSound(bundle,"ReelSpin1");
			sampleReelSpin[1].LoadSound(bundle,"ReelSpin2");
			sampleReelSpin[2].LoadSound(bundle,"ReelSpin3");
			
			mouseOverPhantomSample = new PhantomSample();
			mouseOverPhantomSample.LoadSound(bundle, "MouseOver");
		}

		//
		//	InitPhantomTextures
		//
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			
			// PhantomTexture sizes are screen fractions of a 1280 by 360 layout, so 147/1280 by
			// 128/360 draws each reel cover at 147 by 128 layout pixels.
			reelCoverDrawable = new PhantomTexture(reelCoverTexture, 147/1280f, 128/360f);
			
			obderelPayline = new PhantomTexture(obderelPaylineTexture);
			
			// Created with no texture. InitAllOtherAssets passes both to the payline renderer
			// unchanged.
			obderelInnerPaybox = new PhantomTexture((Texture2D)null);
			obderelOuterPaybox = new PhantomTexture((Texture2D)null);
			
			// The last argument is the atlas region in 1024-pixel units. Here a 147 by 84 pixel
			// region is drawn at 147 by 42 layout pixels.
			paylineHighlightPhantomTexture = new PhantomTexture(hotHotAtlasTexture,147/1280f, 42/360f,new PhantomRect(905/1280f,409/1024f,147/1024f,84/1024f));
			
			// Two regions of the same button atlas, 170 pixels apart vertically (812 − 642), for
			// the normal and moused-over looks.
			hotHotOverlayButton = new PhantomTexture(hotHotButtonsTexture, 181/1280f, 41/360f, new PhantomRect(370/1024f, 642/1024f, 181/1024f, 164/1024f));
			hotHotMouseOverButton = new PhantomTexture(hotHotButtonsTexture, 181/1280f, 41/360f, new PhantomRect(370/1024f, 812/1024f, 181/1024f, 164/1024f));
			
			helpPageBackground = new PhantomTexture(helpPageBackgroundTexture, 944/1280f, 295/360f);
			
			// INIT DENOM TEXTURES
			m_pDenomTexture[0] = new PhantomTexture(hotHotAtlasTexture, 126/1280f, 46/360f, new PhantomRect((0/1024f), (0/1024f), (126/1024f), (92/1024f))); // PENNY
			m_pDenomTexture[1] = new PhantomTexture(hotHotAtlasTexture, 126/1280f, 46/360f, new PhantomRect((126/1024f), (0/1024f), (126/1024f), (92/1024f))); // TWO CENTS
			m_pDenomTexture[3] = new PhantomTexture(hotHotAtlasTexture, 126/1280f, 46/360f, new PhantomRect((378/1024f), (0/1024f), (126/1024f), (92/1024f))); // NICKELS
			m_pDenomTexture[4] = new PhantomTexture(hotHotAtlasTexture, 126/1280f, 46/360f, new PhantomRect((504/1024f), (0/1024f), (126/1024f), (92/1024f))); // DIMES
			m_pDenomTexture[5] = new PhantomTexture(hotHotAtlasTexture, 126/1280f, 46/360f, new PhantomRect((880/1024f), (0/1024f), (126/1024f), (92/1024f))); // QUARTERS
			
			// Four 110 by 70 atlas regions in a two-by-two block, ordered left to right and then
			// top to bottom. RenderDenomOverlay draws them in that index order from left to right.
			m_pDenomButtonTexture[0] = new PhantomTexture(hotHotAtlasTexture, 110/1280f, 35/360f, new PhantomRect(763/1024f, 666/1024f, 110/1024f, 70/1024f));
			m_pDenomButtonTexture[1] = new PhantomTexture(hotHotAtlasTexture, 110/1280f, 35/360f, new PhantomRect(873/1024f, 666/1024f, 110/1024f, 70/1024f));
			m_pDenomButtonTexture[2] = new PhantomTexture(hotHotAtlasTexture, 110/1280f, 35/360f, new PhantomRect(763/1024f, 735/1024f, 110/1024f, 70/1024f));
			m_pDenomButtonTexture[3] = new PhantomTexture(hotHotAtlasTexture, 110/1280f, 35/360f, new PhantomRect(873/1024f, 735/1024f, 110/1024f, 70/1024f));
			
			m_pSelectDenomTexture = new PhantomTexture(hotHotAtlasTexture, 424/1280f, 14/360f, new PhantomRect(377/1024f, 632/1024f, 424/1024f, 28/1024f));
			
			// Each of the four highlights gets its own PhantomTexture instance over the same atlas
			// region.
			for(int i = 0; i < 4; i++) {
				// STANDARD TEXTURES
				m_pDenomMOTexture[i] = new PhantomTexture(hotHotAtlasTexture, 109/1280f, 34.5f/360f, new PhantomRect(658/1024f, 562/1024f, 109/1024f, 69/1024f));
			}
			
			// The banner uses the top quarter of the big-win texture. The highlight starts at v
			// 0.25 and uses the next quarter. Both display at 512 by 64 layout pixels.
			m_pBigWinTexture = new PhantomTexture(bigWinTexture, 512/1280.0f, 64/360.0f, new PhantomRect(0, 0, 1, 0.25f));
			m_pBigWinHighlightTexture = new PhantomTexture(bigWinTexture, 512/1280.0f, 64/360.0f, new PhantomRect(0, 0.25f, 1, 0.25f));
		}

		//
		//	InitPhantomTileMaps
		//
		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();
		}
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
		}
		
		//
		//	InitPhantomFonts
		//
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
			
			// PER LINE
			obderelCreditsPerLineFont = new PhantomFont(obderelAtlasTexture, 1024, 1024);
		
			obderelCreditsPerLineFont.AddCharacter('0',  new PhantomRect(1/1024f, 281/1024f, 23/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('1',  new PhantomRect(26/1024f, 281/1024f, 15/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('2',  new PhantomRect(51/1024f, 281/1024f, 23/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('3',  new PhantomRect(76/1024f, 281/1024f, 22/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('4',  new PhantomRect(101/1024f, 281/1024f, 23/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('5',  new PhantomRect(126/1024f, 281/1024f, 22/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('6',  new PhantomRect(151/1024f, 281/1024f, 24/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('7',  new PhantomRect(176/1024f, 281/1024f, 21/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('8',  new PhantomRect(201/1024f, 281/1024f, 23/1024f, 17/1024f));
			obderelCreditsPerLineFont.AddCharacter('9',  new PhantomRect(226/1024f, 281/1024f, 23/1024f, 17/1024f));
			
			// Each LED glyph is 29 pixels wide on a 30-pixel pitch from x 1, so digit d starts at
			// 1 + 30d; '7' starts at 211. A height of 0.5234 of the 128-pixel texture is about 67
			// pixels.
			obderelDashboardCreditsFont = new PhantomFont(fontLEDTexture, 512, 128);
			obderelDashboardCreditsFont.AddCharacter('0',  new PhantomRect(1/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('1',  new PhantomRect(31/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('2',  new PhantomRect(61/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('3',  new PhantomRect(91/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('4',  new PhantomRect(121/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('5',  new PhantomRect(151/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('6',  new PhantomRect(181/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('7',  new PhantomRect(211/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('8',  new PhantomRect(241/512f, 0, 29/512f, 0.5234f));
			obderelDashboardCreditsFont.AddCharacter('9',  new PhantomRect(271/512f, 0, 29/512f, 0.5234f));
			
			// Glyphs are 16 pixels wide on a 17-pixel pitch from x 323, so digit d starts at 323 +
			// 17d. The comma comes after '9' at 493.
			obderelDoublePayCreditsFont = new PhantomFont(obderelAtlasTexture, 1024, 1024);
		
			obderelDoublePayCreditsFont.AddCharacter('0',  new PhantomRect(323/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('1',  new PhantomRect(340/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('2',  new PhantomRect(357/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('3',  new PhantomRect(374/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('4',  new PhantomRect(391/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('5',  new PhantomRect(408/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('6',  new PhantomRect(425/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('7',  new PhantomRect(442/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('8',  new PhantomRect(459/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter('9',  new PhantomRect(476/1024f, 358/1024f, 16/1024f, 25/1024f));
			obderelDoublePayCreditsFont.AddCharacter(',',  new PhantomRect(493/1024f, 358/1024f, 16/1024f, 25/1024f));
			
			// WIN METER 
			obderelHHSJMessageFont = new PhantomFont(fontHHSJBigTexture, 798f, 73f);
			// The texture is 798 by 73. Glyph slots are 57 pixels apart and each glyph spans the
			// full height with its own width; '9' starts at 513 = 9 × 57 and is 54 pixels wide.
			obderelHHSJMessageFont.AddCharacter('0',  new PhantomRect(0/798f, 0, 56/798f, 1));
			obderelHHSJMessageFont.AddCharacter('1',  new PhantomRect(57/798f, 0, 38/798f, 1));
			obderelHHSJMessageFont.AddCharacter('2',  new PhantomRect(114/798f, 0, 55/798f, 1));
			obderelHHSJMessageFont.AddCharacter('3',  new PhantomRect(171/798f, 0, 53/798f, 1));
			obderelHHSJMessageFont.AddCharacter('4',  new PhantomRect(228/798f, 0, 55/798f, 1));
			obderelHHSJMessageFont.AddCharacter('5',  new PhantomRect(285/798f, 0, 51/798f, 1));
			obderelHHSJMessageFont.AddCharacter('6',  new PhantomRect(342/798f, 0, 53/798f, 1));
			obderelHHSJMessageFont.AddCharacter('7',  new PhantomRect(399/798f, 0, 56/798f, 1));
			obderelHHSJMessageFont.AddCharacter('8',  new PhantomRect(456/798f, 0, 52/798f, 1));
			obderelHHSJMessageFont.AddCharacter('9',  new PhantomRect(513/798f, 0, 54/798f, 1));
			obderelHHSJMessageFont.AddCharacter('$',  new PhantomRect(570/798f, 0, 50/798f, 1));
			obderelHHSJMessageFont.AddCharacter('.',  new PhantomRect(627/798f, 0, 29/798f, 1));
			obderelHHSJMessageFont.AddCharacter(',',  new PhantomRect(684/798f, 0, 37/798f, 1));
			
			// LINES PLAYED
			obderelLinesPlayedFont = new PhantomFont(obderelAtlasTexture, 1024, 1024);
		
			// Same digit order as the per-line font, but on an exact 26-pixel pitch in row y 259
			// and 20 pixels tall; '5' starts at 1 + 5 × 26 = 131.
			obderelLinesPlayedFont.AddCharacter('0',  new PhantomRect(1/1024f, 259/1024f, 24/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('1',  new PhantomRect(27/1024f, 259/1024f, 16/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('2',  new PhantomRect(53/1024f, 259/1024f, 25/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('3',  new PhantomRect(79/1024f, 259/1024f, 23/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('4',  new PhantomRect(105/1024f, 259/1024f, 24/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('5',  new PhantomRect(131/1024f, 259/1024f, 24/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('6',  new PhantomRect(157/1024f, 259/1024f, 24/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('7',  new PhantomRect(183/1024f, 259/1024f, 23/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('8',  new PhantomRect(209/1024f, 259/1024f, 23/1024f, 20/1024f));
			obderelLinesPlayedFont.AddCharacter('9',  new PhantomRect(235/1024f, 259/1024f, 24/1024f, 20/1024f));
			
			// MESSAGE_FONT 
			obderelMessageCenterFont = new PhantomFont(obderelMessageCenterFontTexture, 1024, 96);
			// Set up before any glyph is added, with the same values as the stroke font, so both
			// fonts lay out a string at the same size.
			obderelMessageCenterFont.SetPixelPerScreenDimensions(1280, 720);
			obderelMessageCenterFont.SetOverlap(12, 0);
			
			// Glyphs are packed in ASCII order in three 32-pixel rows of the 96-pixel-high
			// texture. Row 0 runs from '!' to 'G', and the second and third rows start at 'H' and
			// 'm'. Every height of 0.28126666 equals 27 of the 96 pixels.
			obderelMessageCenterFont.AddCharacter('!', new PhantomRect(0f, 0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('"', new PhantomRect(0.0264f, 0 , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('#', new PhantomRect(0.0518f, 0 , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('$', new PhantomRect(0.0752f, 0 , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('%', new PhantomRect(0.1016f, 0 , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('&', new PhantomRect(0.1299f, 0 , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('\'', new PhantomRect(0.1572f, 0 , 0.0166f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('(', new PhantomRect(0.1738f, 0 , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(')', new PhantomRect(0.1973f, 0 , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('*', new PhantomRect(0.2207f, 0 , 0.0205f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('+', new PhantomRect(0.2412f, 0 , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(',', new PhantomRect(0.2646f, 0 , 0.0205f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('-', new PhantomRect(0.2852f, 0 , 0.0195f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('.', new PhantomRect(0.3047f, 0 , 0.0186f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('/', new PhantomRect(0.3232f, 0 , 0.0205f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('0', new PhantomRect(0.3438f, 0 , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('1', new PhantomRect(0.3691f, 0 , 0.0225f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('2', new PhantomRect(0.3916f, 0 , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('3', new PhantomRect(0.418f, 0 , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('4', new PhantomRect(0.4443f, 0 , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('5', new PhantomRect(0.4717f, 0 , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('6', new PhantomRect(0.499f, 0 , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('7', new PhantomRect(0.5254f, 0 , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('8', new PhantomRect(0.5527f, 0 , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('9', new PhantomRect(0.5791f, 0 , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(':', new PhantomRect(0.6045f, 0 , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(';', new PhantomRect(0.6279f, 0 , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('<', new PhantomRect(0.6514f, 0 , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('=', new PhantomRect(0.6768f, 0 , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('>', new PhantomRect(0.7021f, 0 , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('?', new PhantomRect(0.7285f, 0 , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('@', new PhantomRect(0.7539f, 0 , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('A', new PhantomRect(0.7822f, 0 , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('B', new PhantomRect(0.8105f, 0 , 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('C', new PhantomRect(0.8398f, 0 , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('D', new PhantomRect(0.8672f, 0 , 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('E', new PhantomRect(0.8965f, 0 , 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('F', new PhantomRect(0.9258f, 0 , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('G', new PhantomRect(0.9541f, 0 , 0.0264f, 0.28126666f));
			
			// The second row starts at v 32/96, with x back at 0.
			obderelMessageCenterFont.AddCharacter('H', new PhantomRect(0f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('I', new PhantomRect(0.0303f, 32f / 96f , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('J', new PhantomRect(0.0537f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('K', new PhantomRect(0.0811f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('L', new PhantomRect(0.1113f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('M', new PhantomRect(0.1367f, 32f / 96f , 0.0332f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('N', new PhantomRect(0.1699f, 32f / 96f , 0.0313f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('O', new PhantomRect(0.2012f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('P', new PhantomRect(0.2295f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('Q', new PhantomRect(0.2578f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('R', new PhantomRect(0.2861f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('S', new PhantomRect(0.3164f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('T', new PhantomRect(0.3438f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('U', new PhantomRect(0.3711f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('V', new PhantomRect(0.4014f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('W', new PhantomRect(0.4297f, 32f / 96f , 0.0332f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('X', new PhantomRect(0.4629f, 32f / 96f , 0.0332f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('Y', new PhantomRect(0.4961f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('Z', new PhantomRect(0.5244f, 32f / 96f , 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('[', new PhantomRect(0.5537f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('\\',new PhantomRect(0.5801f, 32f / 96f , 0.0166f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(']', new PhantomRect(0.5967f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('^', new PhantomRect(0.623f, 32f / 96f , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('_', new PhantomRect(0.6465f, 32f / 96f , 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('`', new PhantomRect(0.6699f, 32f / 96f , 0.0166f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('a', new PhantomRect(0.6865f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('b', new PhantomRect(0.7119f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('c', new PhantomRect(0.7383f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('d', new PhantomRect(0.7637f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('e', new PhantomRect(0.792f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('f', new PhantomRect(0.8174f, 32f / 96f , 0.0244f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('g', new PhantomRect(0.8418f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('h', new PhantomRect(0.8691f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('i', new PhantomRect(0.8955f, 32f / 96f , 0.0215f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('j', new PhantomRect(0.917f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('k', new PhantomRect(0.9424f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('l', new PhantomRect(0.9697f, 32f / 96f , 0.0215f, 0.28126666f));
			
			// The third row starts at v 64/96 and runs from 'm' to '~', with the space added last.
			obderelMessageCenterFont.AddCharacter('m', new PhantomRect(0, 64f / 96f , 0.0322f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('n', new PhantomRect(0.0322f, 64f / 96f , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('o', new PhantomRect(0.0586f, 64f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('p', new PhantomRect(0.084f, 64f / 96f , 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('q', new PhantomRect(0.1113f, 64f / 96f , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('r', new PhantomRect(0.1377f, 64f / 96f , 0.0244f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('s', new PhantomRect(0.1621f, 64f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('t', new PhantomRect(0.1875f, 64f / 96f , 0.0215f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('u', new PhantomRect(0.209f, 64f / 96f , 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('v', new PhantomRect(0.2354f, 64f / 96f , 0.0244f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('w', new PhantomRect(0.2598f, 64f / 96f , 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('x', new PhantomRect(0.29f, 64f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('y', new PhantomRect(0.3184f, 64f / 96f , 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('z', new PhantomRect(0.3467f, 64f / 96f , 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('{', new PhantomRect(0.3721f, 64f / 96f , 0.0225f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('|', new PhantomRect(0.3945f, 64f / 96f , 0.0186f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('}', new PhantomRect(0.4131f, 64f / 96f , 0.0225f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('~', new PhantomRect(0.4355f, 64f / 96f , 0.5635f, 0.28126666f));
			// The space glyph is added last, so strings with spaces lay out with a gap of its
			// width.
			obderelMessageCenterFont.AddCharacter(' ', new PhantomRect(0.5355f, 64f / 96f , 0.0203f, 0.28126666f));
			
			// Message Stroke Font
			obderelMessageStrokeFont = new PhantomFont(obderelMessageStrokeFontTexture, 1024, 96);
			obderelMessageStrokeFont.SetPixelPerScreenDimensions(1280, 720);
			obderelMessageStrokeFont.SetOverlap(12, 0);
			
			obderelMessageStrokeFont.AddCharacter('!', new PhantomRect(0f, 0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('"', new PhantomRect(0.0264f, 0 , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('#', new PhantomRect(0.0518f, 0 , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('$', new PhantomRect(0.0752f, 0 , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('%', new PhantomRect(0.1016f, 0 , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('&', new PhantomRect(0.1299f, 0 , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('\'', new PhantomRect(0.1572f, 0 , 0.0166f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('(', new PhantomRect(0.1738f, 0 , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(')', new PhantomRect(0.1973f, 0 , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('*', new PhantomRect(0.2207f, 0 , 0.0205f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('+', new PhantomRect(0.2412f, 0 , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(',', new PhantomRect(0.2646f, 0 , 0.0205f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('-', new PhantomRect(0.2852f, 0 , 0.0195f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('.', new PhantomRect(0.3047f, 0 , 0.0186f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('/', new PhantomRect(0.3232f, 0 , 0.0205f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('0', new PhantomRect(0.3438f, 0 , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('1', new PhantomRect(0.3691f, 0 , 0.0225f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('2', new PhantomRect(0.3916f, 0 , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('3', new PhantomRect(0.418f, 0 , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('4', new PhantomRect(0.4443f, 0 , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('5', new PhantomRect(0.4717f, 0 , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('6', new PhantomRect(0.499f, 0 , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('7', new PhantomRect(0.5254f, 0 , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('8', new PhantomRect(0.5527f, 0 , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('9', new PhantomRect(0.5791f, 0 , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(':', new PhantomRect(0.6045f, 0 , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(';', new PhantomRect(0.6279f, 0 , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('<', new PhantomRect(0.6514f, 0 , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('=', new PhantomRect(0.6768f, 0 , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('>', new PhantomRect(0.7021f, 0 , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('?', new PhantomRect(0.7285f, 0 , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('@', new PhantomRect(0.7539f, 0 , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('A', new PhantomRect(0.7822f, 0 , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('B', new PhantomRect(0.8105f, 0 , 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('C', new PhantomRect(0.8398f, 0 , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('D', new PhantomRect(0.8672f, 0 , 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('E', new PhantomRect(0.8965f, 0 , 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('F', new PhantomRect(0.9258f, 0 , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('G', new PhantomRect(0.9541f, 0 , 0.0264f, 0.28126666f));
			
			obderelMessageStrokeFont.AddCharacter('H', new PhantomRect(0f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('I', new PhantomRect(0.0303f, 32f / 96f , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('J', new PhantomRect(0.0537f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('K', new PhantomRect(0.0811f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('L', new PhantomRect(0.1113f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('M', new PhantomRect(0.1367f, 32f / 96f , 0.0332f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('N', new PhantomRect(0.1699f, 32f / 96f , 0.0313f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('O', new PhantomRect(0.2012f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('P', new PhantomRect(0.2295f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('Q', new PhantomRect(0.2578f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('R', new PhantomRect(0.2861f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('S', new PhantomRect(0.3164f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('T', new PhantomRect(0.3438f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('U', new PhantomRect(0.3711f, 32f / 96f , 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('V', new PhantomRect(0.4014f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('W', new PhantomRect(0.4297f, 32f / 96f , 0.0332f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('X', new PhantomRect(0.4629f, 32f / 96f , 0.0332f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('Y', new PhantomRect(0.4961f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('Z', new PhantomRect(0.5244f, 32f / 96f , 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('[', new PhantomRect(0.5537f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('\\',new PhantomRect(0.5801f, 32f / 96f , 0.0166f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(']', new PhantomRect(0.5967f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('^', new PhantomRect(0.623f, 32f / 96f , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('_', new PhantomRect(0.6465f, 32f / 96f , 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('`', new PhantomRect(0.6699f, 32f / 96f , 0.0166f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('a', new PhantomRect(0.6865f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('b', new PhantomRect(0.7119f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('c', new PhantomRect(0.7383f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('d', new PhantomRect(0.7637f, 32f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('e', new PhantomRect(0.792f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('f', new PhantomRect(0.8174f, 32f / 96f , 0.0244f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('g', new PhantomRect(0.8418f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('h', new PhantomRect(0.8691f, 32f / 96f , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('i', new PhantomRect(0.8955f, 32f / 96f , 0.0215f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('j', new PhantomRect(0.917f, 32f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('k', new PhantomRect(0.9424f, 32f / 96f , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('l', new PhantomRect(0.9697f, 32f / 96f , 0.0215f, 0.28126666f));
			
			obderelMessageStrokeFont.AddCharacter('m', new PhantomRect(0, 64f / 96f , 0.0322f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('n', new PhantomRect(0.0322f, 64f / 96f , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('o', new PhantomRect(0.0586f, 64f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('p', new PhantomRect(0.084f, 64f / 96f , 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('q', new PhantomRect(0.1113f, 64f / 96f , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('r', new PhantomRect(0.1377f, 64f / 96f , 0.0244f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('s', new PhantomRect(0.1621f, 64f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('t', new PhantomRect(0.1875f, 64f / 96f , 0.0215f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('u', new PhantomRect(0.209f, 64f / 96f , 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('v', new PhantomRect(0.2354f, 64f / 96f , 0.0244f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('w', new PhantomRect(0.2598f, 64f / 96f , 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('x', new PhantomRect(0.29f, 64f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('y', new PhantomRect(0.3184f, 64f / 96f , 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('z', new PhantomRect(0.3467f, 64f / 96f , 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('{', new PhantomRect(0.3721f, 64f / 96f , 0.0225f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('|', new PhantomRect(0.3945f, 64f / 96f , 0.0186f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('}', new PhantomRect(0.4131f, 64f / 96f , 0.0225f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('~', new PhantomRect(0.4355f, 64f / 96f , 0.5635f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(' ', new PhantomRect(0.555f, 64f / 96f , 0.0203f, 0.28126666f));
		}
		
		//
		//	InitPhantomTexts
		//
		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();
		}
		
		//
		//	InitPhantomSprites
		//
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// Text sprites start empty, and RenderCreditAndBetInformation sets their text every
			// frame. Credits, bet, line bet and lines use scale 0.6, and the win meter uses 1.
			m_pBetTextSprite = new PhantomSprite("",obderelDashboardCreditsFont);
			m_pBetTextSprite.SetMidPosition((490/1280f), (270.25f/360f));
			m_pBetTextSprite.SetScale(0.6f);
			m_pBetTextSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_RIGHT|PhantomText.PHANTOM_TEXT_ALIGN_TOP);
			
			// The big-win sprites start fully faded out and only show once PlayPayingOutSound
			// queues their fades. Both share one center, so the highlight lies over the banner.
			m_pBigWinHighlightSprite = new PhantomSprite(m_pBigWinHighlightTexture);
			m_pBigWinHighlightSprite.SetFadeLevel(0);
			m_pBigWinHighlightSprite.SetMidPosition(0.5f, 40/360f);
			
			m_pBigWinSprite = new PhantomSprite(m_pBigWinTexture);
			m_pBigWinSprite.SetFadeLevel(0);
			m_pBigWinSprite.SetMidPosition(0.5f, 40/360f);
			
			m_pCreditsTextSprite = new PhantomSprite("",obderelDashboardCreditsFont);
			m_pCreditsTextSprite.SetMidPosition((490/1280f), (237/360f));
			m_pCreditsTextSprite.SetScale(0.6f);
			m_pCreditsTextSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_RIGHT|PhantomText.PHANTOM_TEXT_ALIGN_TOP);			
			
			// DENOM SELECT
			for(int i = 0; i < 4; i++) {
				// Highlights start invisible. HandleInput raises a highlight to 0.5 while the
				// mouse is over it, and RenderDenomOverlay raises the current denomination's to 1.
				m_pDenomMOSprite[i] = new PhantomSprite(m_pDenomMOTexture[i]);
				m_pDenomMOSprite[i].SetFadeLevel(0);
			}
			
			// These centers match rDenomSelectRect: 394, 562, 729 and 897 are each rectangle's x
			// plus half its 112-pixel width.
			m_pDenomMOSprite[0].SetMidPosition(394/1280f, 68/360f);
			m_pDenomMOSprite[1].SetMidPosition(562/1280f, 68/360f);
			m_pDenomMOSprite[2].SetMidPosition(729/1280f, 68/360f);
			m_pDenomMOSprite[3].SetMidPosition(897/1280f, 68/360f);

            m_pLineBetTextSprite = new PhantomSprite("", obderelDashboardCreditsFont);
            m_pLineBetTextSprite.SetMidPosition(344/1280f, 270.25f/360f);
            m_pLineBetTextSprite.SetScale(0.6f);
            m_pLineBetTextSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_RIGHT | PhantomText.PHANTOM_TEXT_ALIGN_TOP);

            m_pLinesTextSprite = new PhantomSprite("", obderelDashboardCreditsFont);
            m_pLinesTextSprite.SetMidPosition(252/1280f, 270.25f/360f);
            m_pLinesTextSprite.SetScale(0.6f);
            m_pLinesTextSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_RIGHT | PhantomText.PHANTOM_TEXT_ALIGN_TOP);

			m_pWinTextSprite = new PhantomSprite("",obderelDashboardCreditsFont);
			m_pWinTextSprite.SetMidPosition((1075/1280f), (256.5f/360f));
			m_pWinTextSprite.SetScale(1);
			m_pWinTextSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_RIGHT|PhantomText.PHANTOM_TEXT_ALIGN_TOP);
			
			PhantomRect rChangeDenomButtonUpRect, rChangeDenomButtonDownRect,
						rChangeDenomButtonMOUpRect, rChangeDenomButtonMODownRect,
						rChangeDenomButtonDisabledUpRect;
			// Filled by GetOBDERELPlayButtonRects, the same call InitButtons uses for
			// obderelPlayButton. Only the up rectangle's center is used, so the particle effect
			// sits over the play button.
			SlotUtilityFunctions.GetOBDERELPlayButtonRects(out rChangeDenomButtonUpRect,
					out rChangeDenomButtonDownRect, out rChangeDenomButtonMOUpRect,
					out rChangeDenomButtonMODownRect, out rChangeDenomButtonDisabledUpRect,
					m_eSlotType);
			// Play Button Particles
			playButtonParticleSprite = new PhantomSprite(playButtonParticleSystem);
			playButtonParticleSprite.SetMidPosition(rChangeDenomButtonUpRect.Center());
			
			// Digit sprites for the per-line and lines-played readouts. RenderSlotCaseButtons sets
			// their text every frame.
			obderelCreditsPerLineText = new PhantomSprite(string.Empty, obderelCreditsPerLineFont);
			obderelCreditsPerLineText.SetMidPosition(654/1280f, 334/360f);
			obderelCreditsPerLineText.SetScale(0.9f);
			
			obderelLinesPlayedText = new PhantomSprite(string.Empty, obderelLinesPlayedFont);
			obderelLinesPlayedText.SetScale(0.8f);
			obderelLinesPlayedText.SetMidPosition(422/1280.0f, 337/360f);
			
			// The center and stroke message sprites share one midpoint, so the two glyph sets of
			// the same string overlap exactly.
			obderelMessageCenterText = new PhantomSprite(string.Empty, obderelMessageCenterFont);
			obderelMessageCenterText.SetMidPosition(640/1280f, 0.745f);
			
			obderelMessageStrokeText = new PhantomSprite(string.Empty, obderelMessageStrokeFont);
			obderelMessageStrokeText.SetMidPosition(640/1280f, 0.745f);
		}
		
		//
		//	InitButtons
		//
		public override void InitButtons()
		{
			base.InitButtons();
			
			// CHANGE DENOM
			PhantomRect changeDenomButtonUpRect = new PhantomRect(534/1280f, 233.5f/360f, 121/1280f, 67/360f);
			PhantomRect changeDenomButtonDownRect = new PhantomRect(540/1280f, 290.5f/360f, 107/1280f, 10/360f);
			PhantomRect changeDenomButtonMOUpRect = new PhantomRect(376/1024f, 390/1024f, 107/1024f, 20/1024f);
			PhantomRect changeDenomButtonMODownRect = new PhantomRect(376/1024f, 411/1024f, 107/1024f, 20/1024f);
			PhantomRect changeDenomButtonDisabledUpRect = new PhantomRect(376/1024f, 432/1024f, 107/1024f, 20/1024f);
			
			// The mouse-over down region fills both of the last two slots; the disabled region is
			// added separately below.
			changeDenomButton = new PhantomButton(changeDenomButtonUpRect,
													changeDenomButtonDownRect,
													hotHotAtlasTexture,
													changeDenomButtonMOUpRect,
													changeDenomButtonMODownRect,
													changeDenomButtonMODownRect);
													
			changeDenomButton.AddDisabledUVRect(changeDenomButtonDisabledUpRect);
			
			changeDenomButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleChangeDenom);
			changeDenomButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			changeDenomButton.SetKeybind(KeyCode.I);
			
			// CLOSE HELP
			PhantomRect closeMenuButtonUpRect = new PhantomRect(594/1280f, 265/360f, 92/1280f, 32/360f);
			PhantomRect closeMenuButtonMOUpRect = new PhantomRect(471/1024f, 562/1024f, 92/1024f, 64/1024f);
			
			// Up and down share one screen rectangle, and every atlas slot gets the same region,
			// so the button looks the same in every state.
			closeMenuButton = new PhantomButton(closeMenuButtonUpRect,
													closeMenuButtonUpRect,
													hotHotAtlasTexture,
													closeMenuButtonMOUpRect,
													closeMenuButtonMOUpRect,
													closeMenuButtonMOUpRect);
			closeMenuButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleCloseMenuButton);
			closeMenuButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			
			// COLLECT
			PhantomRect collectButtonUpRect, collectButtonDownRect,
						collectButtonMOUpRect, collectButtonMODownRect;
						
			// SlotUtilityFunctions chooses the rectangles by m_eSlotType, so each slot type can
			// place the button differently.
			SlotUtilityFunctions.GetOBDERELCollectButtonRects(out collectButtonUpRect,
					out collectButtonDownRect, out collectButtonMOUpRect,
					out collectButtonMODownRect, m_eSlotType);
			collectButton = new PhantomButton(collectButtonUpRect,
													collectButtonDownRect,
													hotHotAtlasTexture,
													collectButtonMOUpRect,
													collectButtonMODownRect);
			
			// Routes to HandleCashOutButtonEvent; key C triggers it too.
			collectButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleCashOutButtonEvent);
			collectButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			collectButton.SetKeybind(KeyCode.C);
			
			// MINUS PER LINE
			PhantomRect creditsPerLineMinusButtonUpRect, creditsPerLineMinusButtonDownRect,
						creditsPerLineMinusButtonMOUpRect, creditsPerLineMinusButtonMODownRect;
			
			SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(out creditsPerLineMinusButtonUpRect,
					out creditsPerLineMinusButtonDownRect, out creditsPerLineMinusButtonMOUpRect,
					out creditsPerLineMinusButtonMODownRect, m_eSlotType);
			creditsPerLineMinusButton = new PhantomButton(creditsPerLineMinusButtonUpRect,
													creditsPerLineMinusButtonDownRect,
													hotHotAtlasTexture,
													creditsPerLineMinusButtonMOUpRect,
													creditsPerLineMinusButtonMODownRect);
													
			
			// The minus button routes to HandleBetPerLineMinusButtonEvent and has no key binding;
			// the plus button below is bound to N.
			creditsPerLineMinusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleBetPerLineMinusButtonEvent);
			creditsPerLineMinusButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			
			// PLUS PER LINE
			PhantomRect creditsPerLinePlusButtonUpRect, creditsPerLinePlusButtonDownRect,
						creditsPerLinePlusButtonMOUpRect, creditsPerLinePlusButtonMODownRect;
			
			SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(out creditsPerLinePlusButtonUpRect,
					out creditsPerLinePlusButtonDownRect, out creditsPerLinePlusButtonMOUpRect,
					out creditsPerLinePlusButtonMODownRect, m_eSlotType);
			creditsPerLinePlusButton = new PhantomButton(creditsPerLinePlusButtonUpRect,
													creditsPerLinePlusButtonDownRect,
													hotHotAtlasTexture,
													creditsPerLinePlusButtonMOUpRect,
													creditsPerLinePlusButtonMODownRect);
													
			
			creditsPerLinePlusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleBetPerLineButtonEvent);
			creditsPerLinePlusButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			creditsPerLinePlusButton.SetKeybind(KeyCode.N);
			
			// HOT HOT
			PhantomRect fHHobx = PhantomUtil.CreateRectFromCenterCoord(1037/1280f, 339.5f/360f, 164/1280f, 39/360f);
			PhantomRect fHHbtnup = PhantomUtil.CreateRectFromCenterCoord(1037/1280f, 339.5f/360f, 164/1280f, 39/360f);
			PhantomRect fHHbtnMOup = PhantomUtil.CreateRectFromCenterCoord(0, 0, 0, 0);
			PhantomRect fHHbtnMOdown = PhantomUtil.CreateRectFromCenterCoord(84/1024f, 0.5f, 164/1024f, 156/1024f);
			PhantomRect fHHbtnMOdownActive = PhantomUtil.CreateRectFromCenterCoord(251/1024f, 0.5f, 164/1024f, 156/1024f);
			
			hotHotButton = new PhantomButton (fHHobx, fHHbtnup, hotHotAtlasTexture, fHHbtnMOup, fHHbtnMOdown, fHHbtnMOdownActive); 
			hotHotButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleHotHotButton);
			hotHotButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			
			// LINES PLAYED MINUS
			PhantomRect linesPlayedMinusButtonUpRect, linesPlayedMinusButtonDownRect,
						linesPlayedMinusButtonMOUpRect, linesPlayedMinusButtonMODownRect;
			
			SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects(out linesPlayedMinusButtonUpRect,
					out linesPlayedMinusButtonDownRect, out linesPlayedMinusButtonMOUpRect,
					out linesPlayedMinusButtonMODownRect, m_eSlotType);
			linesPlayedMinusButton = new PhantomButton(linesPlayedMinusButtonUpRect,
													linesPlayedMinusButtonDownRect,
													hotHotAtlasTexture,
													linesPlayedMinusButtonMOUpRect,
													linesPlayedMinusButtonMODownRect);
			
			// Lines minus has no key binding; lines plus below is bound to L.
			linesPlayedMinusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleSelectLinesMinusButtonEvent);
			linesPlayedMinusButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			
			// LINES PLAYED PLUS
			PhantomRect linesPlayedPlusButtonUpRect, linesPlayedPlusButtonDownRect,
						linesPlayedPlusButtonMOUpRect, linesPlayedPlusButtonMODownRect;
						
			SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects(out linesPlayedPlusButtonUpRect,
					out linesPlayedPlusButtonDownRect, out linesPlayedPlusButtonMOUpRect,
					out linesPlayedPlusButtonMODownRect, m_eSlotType);
			linesPlayedPlusButton = new PhantomButton(linesPlayedPlusButtonUpRect,
													linesPlayedPlusButtonDownRect,
													hotHotAtlasTexture,
													linesPlayedPlusButtonMOUpRect,
													linesPlayedPlusButtonMODownRect);
													
			
			linesPlayedPlusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleSelectLinesButtonEvent);
			linesPlayedPlusButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			linesPlayedPlusButton.SetKeybind(KeyCode.L);
			
			// MENU BUTTON
			PhantomRect menuButtonUpRect = new PhantomRect(238/1280f, 230.5f/360f, 79/1280f, 29.5f/360f);
			PhantomRect menuButtonMOUpRect = new PhantomRect(375/1024f, 271/1024f, 79/1024f, 59/1024f);
			PhantomRect menuButtonMODownRect = new PhantomRect(329/1024f, 330/1024f, 79/1024f, 59/1024f);
			PhantomRect menuButtonDisabledUpRect = new PhantomRect(408/1024f, 330/1024f, 79/1024f, 59/1024f);
			
			menuButton = new PhantomButton(menuButtonUpRect,
													menuButtonUpRect,
													hotHotAtlasTexture,
													menuButtonMOUpRect,
													menuButtonMOUpRect,
													menuButtonMODownRect);
													
			menuButton.AddDisabledUVRect(menuButtonDisabledUpRect);
			
			menuButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleMenuButton);
			menuButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			// Comma is also bound to previousPageButton below.
			menuButton.SetKeybind(KeyCode.Comma);
			
			// NEXT PAGE
			PhantomRect nextPageButtonUpRect = new PhantomRect(798/1280f, 265/360f, 92/1280f, 32/360f);
			PhantomRect nextPageButtonMOUpRect = new PhantomRect(564/1024f, 562/1024f, 92/1024f, 64/1024f);
			
			nextPageButton = new PhantomButton(nextPageButtonUpRect,
													nextPageButtonUpRect,
													hotHotAtlasTexture,
													nextPageButtonMOUpRect,
													nextPageButtonMOUpRect,
													nextPageButtonMOUpRect);
			nextPageButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleNextPageButton);
			nextPageButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			nextPageButton.SetKeybind(KeyCode.Period);
			
			// PREVIOUS PAGE
			PhantomRect previousPageButtonUpRect = new PhantomRect(390/1280f, 265/360f, 92/1280f, 32/360f);
			PhantomRect previousPageButtonMOUpRect = new PhantomRect(378/1024f, 562/1024f, 92/1024f, 64/1024f);
			
			previousPageButton = new PhantomButton(previousPageButtonUpRect,
													previousPageButtonUpRect,
													hotHotAtlasTexture,
													previousPageButtonMOUpRect,
													previousPageButtonMOUpRect,
													previousPageButtonMOUpRect);
			previousPageButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandlePreviousPageButton);
			previousPageButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			previousPageButton.SetKeybind(KeyCode.Comma);
			
			// MAX BET
			PhantomRect maxBetButtonUpRect, maxBetButtonDownRect,
						maxBetButtonMOUpRect, maxBetButtonMODownRect, 
						maxBetButtonDisabledUpRect;
			
			// Max bet, repeat bet and play all route to HandlePlayRepeatBetButtonEvent and are all
			// bound to Space. Max bet and repeat bet start hidden and disabled, and
			// SetCaseButtonsEnabled decides which of the three is shown.
			SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(out maxBetButtonUpRect,
					out maxBetButtonDownRect, out maxBetButtonMOUpRect,
					out maxBetButtonMODownRect, out maxBetButtonDisabledUpRect,
					m_eSlotType);
			obderelMaxBetButton = new PhantomButton(maxBetButtonUpRect,
													maxBetButtonDownRect,
													hotHotAtlasTexture,
													maxBetButtonMOUpRect,
													maxBetButtonMODownRect,
													maxBetButtonDisabledUpRect);
			
			obderelMaxBetButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandlePlayRepeatBetButtonEvent);
			
			obderelMaxBetButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			
			obderelMaxBetButton.SetKeybind(KeyCode.Space);
			obderelMaxBetButton.SetVisible(false);
			obderelMaxBetButton.SetEnabled(false);
			
			// REPEAT BET
			PhantomRect repeatBetButtonUpRect, repeatBetButtonDownRect,
						repeatBetMOButtonUpRect, repeatBetMOButtonDownRect,
						repeatButtonDisabledUpRect;
						
			SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(out repeatBetButtonUpRect,
					out repeatBetButtonDownRect, out repeatBetMOButtonUpRect,
					out repeatBetMOButtonDownRect, out repeatButtonDisabledUpRect,
					m_eSlotType);
			obderelRepeatBetButton = new PhantomButton(repeatBetButtonUpRect,
													repeatBetButtonDownRect,
													hotHotAtlasTexture,
													repeatBetMOButtonUpRect,
													repeatBetMOButtonDownRect,
													repeatButtonDisabledUpRect);
			
			obderelRepeatBetButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandlePlayRepeatBetButtonEvent);
			
			obderelRepeatBetButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			
			obderelRepeatBetButton.SetKeybind(KeyCode.Space);
			obderelRepeatBetButton.SetVisible(false);
			obderelRepeatBetButton.SetEnabled(false);
			
			// PLAY
			PhantomRect playButtonUpRect, playButtonDownRect,
						playButtonMOUpRect, playButtonMODownRect, 
						playButtonDisabledUpRect;
						
			// Of the three Space-bound bet buttons, only play is left visible and enabled after
			// InitButtons.
			SlotUtilityFunctions.GetOBDERELPlayButtonRects(out playButtonUpRect,
					out playButtonDownRect, out playButtonMOUpRect,
					out playButtonMODownRect, out playButtonDisabledUpRect,
					m_eSlotType);
			obderelPlayButton = new PhantomButton(playButtonUpRect,
													playButtonDownRect,
													hotHotAtlasTexture,
													playButtonMOUpRect,
													playButtonMODownRect,
													playButtonDisabledUpRect);
			
			obderelPlayButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandlePlayRepeatBetButtonEvent);
			
			obderelPlayButton.SetEventSounds(m_pSampleSlotButtonPressed, m_pSampleSlotButtonReleased, mouseOverPhantomSample);
			
			obderelPlayButton.SetKeybind(KeyCode.Space);
		}
		
		//
		//	InitAllOtherAssets
		//
		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			
			// INIT DENOM SELECT TABLE
			rDenomSelectRect[0] = new PhantomRect((338 / 1280f), (50 / 360f), (112 / 1280f), (36 / 360f));
			rDenomSelectRect[1] = new PhantomRect((506 / 1280f), (50 / 360f), (112 / 1280f), (36 / 360f));
			rDenomSelectRect[2] = new PhantomRect((673 / 1280f), (50 / 360f), (112 / 1280f), (36 / 360f));
			rDenomSelectRect[3] = new PhantomRect((841 / 1280f), (50 / 360f), (112 / 1280f), (36 / 360f));
			
			// INIT PAYLINE RENDERER
			paylineRenderer = new OBDERELMechPaylineRender(obderelPayline,
														obderelInnerPaybox,
														obderelOuterPaybox,
														null,
														m_eSlotType,
														m_iNumberOfPaylines);
		}
		
		//
		//	InitPostAssetVariables
		//
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			// The highlight steps one symbol every fifth of this cycle: 2000 / 5 = 400 ms per
			// step.
			m_fPaylineCycleRate = 2000f;
			paylineSymbolCycleRate = m_fPaylineCycleRate / 5f;
			
			// Do wiggle stuff.
			reelWiggleAmplitudes = new float[m_iNumberOfReels];
			reelWiggleOffsets = new float[m_iNumberOfReels];
			reelWiggleRates = new float[m_iNumberOfReels];
			
			for (int wiggleLoop = 0; wiggleLoop < m_iNumberOfReels; ++wiggleLoop)
			{
				// Each reel gets a rate of 3 to 4 per unit of reel travel and an amplitude of 0 to
				// 5 layout pixels, stored as a fraction of 1280. Its starting phase is 0 to 6.14
				// radians, close to a full turn, so the reels sway out of step with each other.
				reelWiggleRates[wiggleLoop] = UnityEngine.Random.Range(3.0f, 4.0f);
				reelWiggleAmplitudes[wiggleLoop] = UnityEngine.Random.Range(0.0f, 5.0f) / (1280f);
				reelWiggleOffsets[wiggleLoop] = UnityEngine.Random.Range(0.0f, 6.14f);
			}
		}
		
		public override void Awake() {
		    base.Awake();
		}
		
		//
		//	Dispose
		//
		protected override void Dispose()
		{
			// Static fields outlive this instance, so the paychart drawing flags and the help
			// region go back to their declared defaults and the next instance starts from them.
			base.Dispose();
			
			drawSlotInPaycharts = true;
			drawReelsInPaycharts = false;
			useHelpScreenSubRegion = false;
			helpScreenSubRegion = new PhantomRect(0, 0, 1, 1);
		}
		
		public override void Start()
		{
			base.Start();
			
			// Every SlotUtilityFunctions lookup in this class passes m_eSlotType, so button
			// rectangles, symbol positions, payline shapes and the reel clip all follow this
			// value.
			m_eSlotType = SlotTypes.OBDEREL_MECHANICAL_5X3;
		}
		
		/// <summary>
		/// Reel-plate buttons are usable only while the reels are showing, not spinning and outside
		/// free spins. The denom button must also be visible, so hiding it through
		/// HandleChangeDenomButtonState keeps it disabled here as well.
		/// </summary>
		public virtual void RenderReelPlateButtons()
		{
			changeDenomButton.SetEnabled ( 
				m_eRenderState == RenderStates.SHOWING_REELS && 
				m_eGameState != GameStates.SPINNING_REELS && 
				!IsDoingFreeSpins &&
				changeDenomButton.GetVisible()
			);
			menuButton.SetEnabled ( 
				m_eRenderState == RenderStates.SHOWING_REELS && 
				m_eGameState != GameStates.SPINNING_REELS && 
				!IsDoingFreeSpins
			);
			hotHotButton.SetEnabled ( 
				m_eRenderState == RenderStates.SHOWING_REELS && 
				m_eGameState != GameStates.SPINNING_REELS && 
				!IsDoingFreeSpins
			);
		}
		
		public override void RenderSlotCaseButtons()
		{
			// Enable states are refreshed before any button is drawn, so the Draw calls below use
			// this frame's states.
			RenderReelPlateButtons();
			
			// COLLECT
			collectButton.Draw();
			
			linesPlayedMinusButton.Draw();
			linesPlayedPlusButton.Draw();
			// Rebuilt from the live line count every frame, and updated before it is drawn.
			obderelLinesPlayedText.SetText(m_iPaylinesBetCount.ToString());
			obderelLinesPlayedText.Update();
			obderelLinesPlayedText.Draw();
			
			creditsPerLineMinusButton.Draw();
			creditsPerLinePlusButton.Draw();
			// The raw number is shown when the config flag asks for credits. Otherwise
			// GetCreditsString formats the per-line bet against the current denomination.
			if (FiveReelSlotGame.CONFIG_bShouldDisplayBetPerLineAsCredit) {
				obderelCreditsPerLineText.SetText(m_iBetPerLine.ToString());				
			} else {
				obderelCreditsPerLineText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
			}
			obderelCreditsPerLineText.Update();
			obderelCreditsPerLineText.Draw();
			
			obderelPlayButton.Draw();
			
			// HOT HOT
			if (bHotHotFeatureActive) {
				// While the feature is on, the button is forced into its moused-over look every
				// frame.
				hotHotButton.SetMousedOver(true);
			}
			
			// We don't NEED to draw this button if we're the pepper.
			if (m_eSlotType != SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2) {
				// Slot type OBDEREL_MECHANICAL_5X3_TYPE2 does not draw the hot-hot button.
				hotHotButton.Draw();
			}
			
			
			// DENOM
			switch (m_eCurrentDenomination) {		
				// Only five denominations have a badge; DOLLAR and higher fall to default and draw
				// none. The DIME badge is drawn 2 layout pixels further right than the others.
				case SlotMachineDenominations.PENNY:
					m_pDenomTexture[0].DrawMid(460f/1280f, 267f/360f);
					break;
				case SlotMachineDenominations.TWO_CENTS:
					m_pDenomTexture[1].DrawMid(460f/1280f, 267f/360f);
					break;
				case SlotMachineDenominations.NICKEL:
					m_pDenomTexture[3].DrawMid(460f/1280f, 267f/360f);
					break;
				case SlotMachineDenominations.DIME:
					m_pDenomTexture[4].DrawMid(462f/1280f, 267f/360f);
					break;
				case SlotMachineDenominations.QUARTER:
					m_pDenomTexture[5].DrawMid(460f/1280f, 267f/360f);
					break;
				default:
					break;
			}
			
			changeDenomButton.Draw();
			menuButton.Draw();
		}
		
		/// <summary>
		/// Max bet stays hidden and disabled in every handled state. Any value of
		/// m_iMaxRepeatPlayState other than 0, 1 or 2 leaves the three bet buttons as they were.
		/// </summary>
		protected virtual void SetCaseButtonsEnabled(bool bEnabled)
		{
			// States 0 and 1 give the same result: only the play button shows, enabled by
			// bEnabled. State 2, set by DoMaxBet and DoPlayRepeatBet, shows repeat bet instead.
			// DoBetOnePayline and DoBetOneLessPayline set the state back to 1.
			if (m_iMaxRepeatPlayState == 0) // NORMAL SLOT
			{
				obderelMaxBetButton.SetEnabled(false);
				obderelMaxBetButton.SetVisible(false);
				
				obderelRepeatBetButton.SetEnabled(false);
				obderelRepeatBetButton.SetVisible(false);
				
				obderelPlayButton.SetEnabled(bEnabled);
				obderelPlayButton.SetVisible(true);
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
			
			// These three follow bEnabled in every state, and the denom button also needs to be
			// visible.
			menuButton.SetEnabled(bEnabled);
			changeDenomButton.SetEnabled(bEnabled && changeDenomButton.GetVisible());
			hotHotButton.SetEnabled(bEnabled);
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			// Five covers on a 176-pixel pitch, at 312.5, 488.5, 664.5, 840.5 and 1016.5 layout
			// pixels, all at 0.4333 of the height.
			reelCoverDrawable.DrawMid(312.5f/1280.0f, 0.4333f);
			reelCoverDrawable.DrawMid(488.5f/1280.0f, 0.4333f);
			reelCoverDrawable.DrawMid(664.5f/1280.0f, 0.4333f);
			reelCoverDrawable.DrawMid(840.5f/1280.0f, 0.4333f);
			reelCoverDrawable.DrawMid(1016.5f/1280.0f, 0.4333f);
		}
		
		/// <summary>
		/// Layer order matters because later calls paint over earlier ones: plate, symbols, reel
		/// covers, paylines, then text and overlays.
		/// </summary>
		public override void Draw()
		{
			// The full machine is drawn when the paycharts are not showing or when
			// drawSlotInPaycharts is set. Under the paycharts with drawReelsInPaycharts, only the
			// plate and symbols are drawn. Otherwise nothing is drawn behind the paycharts.
			if (drawSlotInPaycharts || m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				RenderReelPlateLayer();
				RenderCaseDenomination();
				RenderGameLogoAndInfoBanners();
				RenderPreSymbolLayer();
				RenderSymbolsLayer();
				RenderSavedSymbolsLayer();
				RenderSymbolOverlayLayer();
				
				RenderPaylineLayer();
				RenderPaylineOverlayLayer();
				
				RenderDashboardInformationText();
				RenderGameOverlay();
			}
			else if (drawReelsInPaycharts && m_eRenderState == RenderStates.SHOWING_PAYCHARTS){
				
				// Saved so the sub-region switch below can be undone. The clip rect set here is
				// cleared in the same branch.
				PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
				
				if(useHelpScreenSubRegion) {
					DrawUtils.SetDrawRegion(helpScreenSubRegion);
					DrawUtils.SetClipRect(new PhantomRect(0f, 0f, 1f, 1f));
				}
				
				RenderReelPlateLayer();
				RenderPreSymbolLayer();
				RenderSymbolsLayer();
				RenderSavedSymbolsLayer();
				if(useHelpScreenSubRegion) {
					DrawUtils.SetDrawRegion(oldDrawRegion);
					DrawUtils.UnSetClipRect();
				}
				
			}
			
			// Paychart content is drawn last, over whatever the branches above produced. While
			// bShowingChangeDenom is set, the denomination picker replaces the pages.
			if(m_eRenderState == RenderStates.SHOWING_PAYCHARTS) {
					
					PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
					
					if(useHelpScreenSubRegion) {
						DrawUtils.SetDrawRegion(helpScreenSubRegion);
					}
					
					if (bShowingChangeDenom) {
						RenderDenomOverlay();
					} else {
						RenderPaycharts();
					}
					
					if(useHelpScreenSubRegion) {
						DrawUtils.SetDrawRegion(oldDrawRegion);
					}
				}
		}
		
		public override void RenderDashboardInformationText()
		{
			switch (m_eCurrentDenomination) {		
				case SlotMachineDenominations.PENNY:
					break;
				case SlotMachineDenominations.TWO_CENTS:
					break;
				case SlotMachineDenominations.NICKEL:
					break;
				case SlotMachineDenominations.DIME:
					break;
				case SlotMachineDenominations.QUARTER:
					break;
				case SlotMachineDenominations.DOLLAR:
					break;
				case SlotMachineDenominations.FIVE_DOLLARS:
					break;
				case SlotMachineDenominations.TEN_DOLLARS:
					break;
				case SlotMachineDenominations.TWENTY_FIVE_DOLLARS:
					break;
				case SlotMachineDenominations.FIFTY_DOLLARS:
					break;
				case SlotMachineDenominations.ONE_HUNDRED_DOLLARS:
					break;
				default:
					break;
			}
			
			// The message shows the current winning line's text while payouts are showing, and is
			// cleared on every other frame. The Size check keeps the index lookup from running on
			// an empty list.
			if (m_eGameState == GameStates.SHOWING_PAYOUTS
			&& currentWinningLines.Size() >= 1) {
				SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text, new PhantomColor(1, 1, 1, 1));
			} else {
				SetMessageText("", new PhantomColor(1, 1, 1, 1));
			}
			
			// Message Scale
			obderelMessageStrokeText.SetScale(0.8f);
			obderelMessageCenterText.SetScale(0.8f);
			
			obderelMessageStrokeText.Update();
			obderelMessageCenterText.Update();
		}
		
		/// <summary>
		/// Both sprites get the text, but only the center sprite gets the color, so the stroke
		/// keeps its own.
		/// </summary>
		public void SetMessageText(string text, PhantomColor color)
		{
			obderelMessageStrokeText.SetText(text);
			obderelMessageCenterText.SetText(text);
			
			obderelMessageCenterText.SetColor(color);
		}
		
		public override void RenderCreditAndBetInformation()
		{
			// While CONFIG_usingJpsc is set, none of the five meters is drawn.
			if (!CONFIG_usingJpsc) {
				m_pCreditsTextSprite.SetText(m_iCredits.ToString());
				
				m_pCreditsTextSprite.Update();
				m_pCreditsTextSprite.Draw();
				
				// With the feature on, the bet counts m_iFeatureBet extra lines at the same
				// per-line bet. At 2 per line on 25 lines the meter shows 50 normally and 2 × (25
				// + 10) = 70 with the feature.
				if (bHotHotFeatureActive == false) {
					m_pBetTextSprite.SetText((m_iBetPerLine*m_iPaylinesBetCount).ToString());
				} else {
					m_pBetTextSprite.SetText((m_iBetPerLine*(m_iPaylinesBetCount+m_iFeatureBet)).ToString());
				}
				m_pBetTextSprite.Update();
				m_pBetTextSprite.Draw();
				
				m_pLinesTextSprite.SetText(m_iPaylinesBetCount.ToString());

                m_pLinesTextSprite.Update();
                m_pLinesTextSprite.Draw();

                m_pLineBetTextSprite.SetText(m_iBetPerLine.ToString());

                m_pLineBetTextSprite.Update();
                m_pLineBetTextSprite.Draw();
				
				// During free spins the win meter shows the running free-spin total instead of
				// m_iWinAmount.
				if (!IsDoingFreeSpins)
				{
					m_pWinTextSprite.SetText(m_iWinAmount.ToString());
				}
				else
				{
					m_pWinTextSprite.SetText(m_i64FreeSpinWinAmount.ToString());
				}
				
				m_pWinTextSprite.Update();
				m_pWinTextSprite.Draw();
			}
		}
		  
		/// <summary>
		/// Wraps to the first line after the last and records that every line has been shown.
		/// m_bChangedPaylines is set only when the index really moves: with one winning line the
		/// index goes from 0 to 1, wraps back to 0, and the flag is left as it was. The symbol
		/// highlight restarts at step 0 either way.
		/// </summary>
		public override void AdvanceWinningLines()
		{
			int oldIndex = m_iCurrentWinningLineIndex;
			
			if (++m_iCurrentWinningLineIndex >= currentWinningLines.Size())
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}
			
			if (m_iCurrentWinningLineIndex != oldIndex)
			{
				m_bChangedPaylines = true;
			}
			
			paylineSymbolIndex = 0;
			paylineSymbolTimer = PhantomUtil.PhantomGetTimeMS();
			paylineRenderer.SetLastPaylineChangedTime();
		}
		
		public override void RenderPaylineLayer()
		{
			// The highlighted reel is paylineSymbolIndex modulo the line's winning symbol count,
			// and the row comes from the payline shape for that reel. With 3 winning symbols, step
			// 4 highlights reel 1. Entries with a negative payline index get no highlight.
			if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() > 0
			&& m_iCurrentWinningLineIndex >= 0 && currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex >= 0) {
				// LOOP THROUGH SYMBOLS WITHIN PAYLINE AND RENDER
				paylineHighlightPhantomTexture.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(paylineSymbolIndex % currentWinningLines[m_iCurrentWinningLineIndex].winningSymbolCount, SlotUtilityFunctions.GetPaylineShape(currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex, m_eSlotType).GetRowForReel(paylineSymbolIndex % currentWinningLines[m_iCurrentWinningLineIndex].winningSymbolCount), m_eSlotType),null);
			}
			
			// RENDER PAYLINES
			if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0) {
				// While bets are being placed, every bet line from 0 up to the count is drawn
				// solid, with no symbol count or credits.
				for (int pb = 0; pb < m_iPaylinesBetCount; pb++) {
					paylineRenderer.DrawPayline(pb, 0, 0, true);
				}
			} else if (m_eGameState == GameStates.SHOWING_PAYOUTS
			|| m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
				// During payouts only the current winning line is drawn, and only when its type is
				// PAYLINE, together with its symbol count and credits won.
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0) {
					WinningLineInfo wli = currentWinningLines[m_iCurrentWinningLineIndex];
				
					if (wli.winningLineType == WinningLineTypes.PAYLINE) {
						paylineRenderer.DrawPayline(wli.paylineIndex, wli.winningSymbolCount, wli.creditsWon, false);
					}
				}
			}
			if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED
			|| m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) {
				// RENDER PAYLINES
				if (currentWinningLines.Size() > 0)
				{
					WinningLineInfo wli = currentWinningLines[0];
				}
			}
			if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED
			|| m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
				// PAYLINE CHANGE
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0) {
					WinningLineInfo wli = currentWinningLines[m_iCurrentWinningLineIndex];
						
					if (wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						int [] specialSymbols = new int[] { -1, -1, -1, -1, -1 };
						
						for (int si = 0; si < wli.symbolsOfInterest.Size(); si++) {
							specialSymbols[wli.symbolsOfInterest[si].reel] = wli.symbolsOfInterest[si].row;
						}
					}
				}
			}
			
			if (m_eGameState == GameStates.SHOWING_PAYOUTS
			|| m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					WinningLineInfo wli = currentWinningLines[m_iCurrentWinningLineIndex];
					if(wli.winningLineType == WinningLineTypes.PAYLINE) 
					{
						return;
					}
					
					if (wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						int [] specialSymbols = new int[] { -1, -1, -1, -1, -1 };
						
						for (int si = 0; si < wli.symbolsOfInterest.Size(); si++) {
							specialSymbols[wli.symbolsOfInterest[si].reel] = wli.symbolsOfInterest[si].row;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Marks the spin as paid out and ends any skill stop. When anti-cheat is on, it checks the
		/// bet per line against its tracked value and records the result. It then applies the
		/// requested payouts and starts the count-up.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts)
		{
			m_bPaidOutThisSpin = true;
			
			m_bDoingSkillStop = false;
			
			if (SlotGame.CONFIG_AntiCheatEnabled) {
				this.valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);				
				this.slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());			
			}
		
			if (bDoPaylinePayouts) {
				DoPaylinePayouts();
			}
			
			if (bDoScatterPayouts) {
				SetScatterPayout();
			}
			
			// Must come after the payout calls, because StartCountup adds GetTotalWinAmount to the
			// pending credits.
			StartCountup();
		}
		
		/// <summary>
		/// Any credits go out in a cash-out event carrying the current denomination and are then
		/// zeroed, before the insert-money screen opens. With zero credits no event is sent.
		/// </summary>
		public void HandleChangeDenom(ButtonEvent e) {
			if (m_iCredits > 0) {
				SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(m_iCredits, (int)m_eCurrentDenomination, bDreamWorld, false));
				m_iCredits = 0;
			}
			
			DoShowInsertMoney();
		}
		
		/// <summary>
		/// Ignored while the reels spin. Otherwise it flips the static flag and sets m_iFeatureBet
		/// to 10 when switching on and 0 when switching off.
		/// </summary>
		public virtual void HandleHotHotButton(ButtonEvent e) {
			if (m_eGameState != GameStates.SPINNING_REELS) {
				if (bHotHotFeatureActive == true) {
					bHotHotFeatureActive = false;
					m_iFeatureBet = 0;
				} else {
					bHotHotFeatureActive = true;
					m_iFeatureBet = 10;
				}
			}
		}
		/// <summary>
		/// The background, title strip and four choices are drawn first, then the highlight sprites
		/// on top. HandleInput sets each highlight to 0.5 under the mouse and 0 otherwise, and the
		/// switch here raises the current denomination's to 1. QUARTER and above match no choice,
		/// so none is lit at full level.
		/// </summary>
		public void RenderDenomOverlay() {
			// SCALE, NO MINS
			helpPageBackground.DrawMid(0.5f,0.43333334f);
	
			m_pSelectDenomTexture.DrawMid(641/1280f, 41/360f);
			m_pDenomButtonTexture[0].DrawMid(394f/1280f,   70f/360f);
			m_pDenomButtonTexture[1].DrawMid(562f/1280f,   70f/360f);
			m_pDenomButtonTexture[2].DrawMid(729f/1280f,   70f/360f);
			m_pDenomButtonTexture[3].DrawMid(897f/1280f,   70f/360f);
			
			m_pDenomMOSprite[0].Update();
			m_pDenomMOSprite[1].Update();
			m_pDenomMOSprite[2].Update();
			m_pDenomMOSprite[3].Update();
			
			switch (m_eCurrentDenomination) {		
				case SlotMachineDenominations.PENNY:
					m_pDenomMOSprite[0].SetFadeLevel(1);
					break;
				case SlotMachineDenominations.TWO_CENTS:
					m_pDenomMOSprite[1].SetFadeLevel(1);
					break;
				case SlotMachineDenominations.NICKEL:
					m_pDenomMOSprite[2].SetFadeLevel(1);
					break;
				case SlotMachineDenominations.DIME:
					m_pDenomMOSprite[3].SetFadeLevel(1);
					break;
				default:
					break;
			}
			
			m_pDenomMOSprite[0].Draw();
			m_pDenomMOSprite[1].Draw();
			m_pDenomMOSprite[2].Draw();
			m_pDenomMOSprite[3].Draw();
		}
		
		/// <summary>
		/// After the base bet, switches the case to repeat-bet mode (state 2) and starts the
		/// play-button particle burst at the current time.
		/// </summary>
		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();
			
			m_iMaxRepeatPlayState = 2;
			playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			
		}
		
		/// <summary>
		/// Same follow-up as DoPlayRepeatBet: state 2 and a particle burst after the base max bet.
		/// </summary>
		public override void DoMaxBet()
		{
			base.DoMaxBet();
			
			m_iMaxRepeatPlayState = 2;
			playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
		}
		
		/// <summary>
		/// The paychart buttons are updated inside the same draw region Draw uses for them, so
		/// their hit areas match what is on screen. The earlier region is restored afterwards.
		/// </summary>
		public override void HandleInput() {
			base.HandleInput();
			
			if ( m_eRenderState == RenderStates.SHOWING_PAYCHARTS) 
			{
				// SAVE THE OLD STATE
				PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
				
				if(useHelpScreenSubRegion) {
					DrawUtils.SetDrawRegion(helpScreenSubRegion);
				}
				
				nextPageButton.Update();
				previousPageButton.Update();
				closeMenuButton.Update();
				
				if(useHelpScreenSubRegion) {
					DrawUtils.SetDrawRegion(oldDrawRegion);
				}
			}
			
			// M fires MAX_BET on key release, in any render state.
			if ( Input.GetKeyUp (KeyCode.M) )
			{
				FireAction(SlotActions.MAX_BET);
			}
			
			PhantomPoint mouseCoord = PhantomUtil.GetCurrentMouseCoord();
			
			// While the picker is open, all four rectangles are tested every frame. The hovered
			// one's highlight goes to 0.5 and the others drop to 0. A left-button release over one
			// picks that denomination and closes the picker.
			if (bShowingChangeDenom) {
				for(int i = 0; i < 4; i++) {
					if( rDenomSelectRect[i].Contains(mouseCoord)) {
						m_pDenomMOSprite[i].SetFadeLevel(0.5f);
						if (Input.GetMouseButtonUp(0)){
							switch (i) {
								case 0:
									// Credits are converted before m_eCurrentDenomination changes,
									// because ConvertCreditsToNewDenom reads the old denomination
									// from it.
									ConvertCreditsToNewDenom(SlotMachineDenominations.PENNY);
									m_eCurrentDenomination = SlotMachineDenominations.PENNY;
									break;
								case 1:
									ConvertCreditsToNewDenom(SlotMachineDenominations.TWO_CENTS);
									m_eCurrentDenomination = SlotMachineDenominations.TWO_CENTS;
									break;
								case 2:
									ConvertCreditsToNewDenom(SlotMachineDenominations.NICKEL);
									m_eCurrentDenomination = SlotMachineDenominations.NICKEL;
									break;
								case 3:
									ConvertCreditsToNewDenom(SlotMachineDenominations.DIME);
									m_eCurrentDenomination = SlotMachineDenominations.DIME;
									break;
								default:
									break;
							}
							// Closing the picker here goes straight back to the reels without
							// firing CLOSE_PAYCHARTS.
							bShowingChangeDenom = false;
							m_eRenderState = RenderStates.SHOWING_REELS;
						}
					} else {
						m_pDenomMOSprite[i].SetFadeLevel(0);
					}
				}
			}
		}
		
		/// <summary>
		/// Converts through pennies: the old denomination's multiplier turns credits into cents,
		/// then integer division by the new one turns them back. 7 nickels become 35 and then 3
		/// dimes, dropping the remainder; 3 dimes become 30 and then 15 two-cent credits. Only
		/// PENNY through DIME divide, the four choices HandleInput offers.
		/// </summary>
		public void ConvertCreditsToNewDenom(SlotMachineDenominations newDenom) {
			switch (m_eCurrentDenomination) {		
				case SlotMachineDenominations.PENNY:
					break;
				case SlotMachineDenominations.TWO_CENTS:
					m_iCredits *= 2;
					break;
				case SlotMachineDenominations.NICKEL:
					m_iCredits *= 5;
					break;
				case SlotMachineDenominations.DIME:
					m_iCredits *= 10;
					break;
				case SlotMachineDenominations.QUARTER:
					m_iCredits *= 25;
					break;
				case SlotMachineDenominations.DOLLAR:
					m_iCredits *= 100;
					break;
				default:
					break;
			}
			
			switch (newDenom) {		
				case SlotMachineDenominations.PENNY:
					break;
				case SlotMachineDenominations.TWO_CENTS:
					m_iCredits = m_iCredits/2;
					break;
				case SlotMachineDenominations.NICKEL:
					m_iCredits = m_iCredits/5;
					break;
				case SlotMachineDenominations.DIME:
					m_iCredits = m_iCredits/10;
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Draws the background and the three navigation buttons. HandleInput updates the buttons
		/// inside the same draw region.
		/// </summary>
		public override void RenderPaycharts()
		{
			// SCALE, NO MINS
			helpPageBackground.DrawMid(0.5f, 0.43333334f);
			
			closeMenuButton.Draw();
			nextPageButton.Draw();
			previousPageButton.Draw();
		}
		
		/// <summary>
		/// Forces the bet-placing state and resets to the first page. Any pending count-up is
		/// credited at once through AwardRemainingCredits before SHOW_PAYCHART fires.
		/// </summary>
		public void HandleMenuButton(ButtonEvent e) {
		
			if ( m_eGameState != GameStates.PLACING_BETS )
			{
				m_eGameState = GameStates.PLACING_BETS;
			}
			
			m_iCurrentPaychartIndex = 0;
			
			if (m_i64CreditsToPayout > 0)
			{
				AwardRemainingCredits();
			}
			
			FireAction(SlotActions.SHOW_PAYCHART);
		}
		
		/// <summary>
		/// Fires the close action, then resets the page, closes the picker and returns to the reels
		/// directly.
		/// </summary>
		public void HandleCloseMenuButton(ButtonEvent e) {
			FireAction(SlotActions.CLOSE_PAYCHARTS);
			
			m_iCurrentPaychartIndex = 0;
			
			bShowingChangeDenom = false;
			m_eRenderState = RenderStates.SHOWING_REELS;
		}
		
		public void HandlePreviousPageButton(ButtonEvent e) {
			FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
		}
		
		public void HandleNextPageButton(ButtonEvent e) {
			FireAction(SlotActions.SHOW_NEXT_PAYCHART);
		}
		
		
		/// <summary>
		/// Steps back one page and wraps below 0 to the last page; with 4 pages, page 0 goes to 3.
		/// </summary>
		public override void DoShowPreviousPaychart()
		{
			if (--m_iCurrentPaychartIndex < 0)
			{
				m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
			}
		}
		
		/// <summary>
		/// The first call opens the paycharts at page 0 and broadcasts the show event. Later calls
		/// step forward and wrap to 0 after the last page.
		/// </summary>
		public override void DoShowNextPaychart()
		{
			if ( m_eRenderState != RenderStates.SHOWING_PAYCHARTS )
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
				m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				
				m_iCurrentPaychartIndex = 0;
			}
			else if (++m_iCurrentPaychartIndex >= m_iNumberOfPaycharts)
			{
				m_iCurrentPaychartIndex = 0;
			}
		}
		
		/// <summary>
		/// Stops the count-up loop, which plays the stinger if the loop was running. It then moves
		/// all pending credits at once: into the free-spin total during free spins, otherwise into
		/// credits, and into m_iWinAmount in both cases. With nothing pending it goes straight to
		/// CheckPayoutStatus.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			StopCreditCounterLoop();
			
			if (m_i64CreditsToPayout > 0)
			{
				if (IsDoingFreeSpins)
				{
					m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
				}
				else
				{
					m_iCredits += m_i64CreditsToPayout;
				}
				
				m_iWinAmount += m_i64CreditsToPayout;
				
				m_i64CreditsToPayout = 0;
	
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				CheckPayoutStatus();
			}
		}
		
		//
		//	UpdatePayingOutState (MAIN SLOT)
		//
		public override void UpdatePayingOutState()
		{
			// Insta-spins pay everything in one step and zero both timers, so the time checks
			// below pass at once.
			if (bInstaSpinsEnabled) {
				m_fCreditPaidOutTimer = 0;
				m_iWinAmount+=m_i64CreditsToPayout;
				m_iCredits+=m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				
				// ON WITH WIN FLASHES
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0;
			}
			
			// Credits move in steps at most 52 ms apart; m_fCreditPaidOutTimer holds the time of
			// the last step.
			const float PAID_OUT_COIN_DELAY = 52.0f;

			if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > PAID_OUT_COIN_DELAY)
			{
				if (m_i64CreditsToPayout > 0) {
					// The step size comes from the total win, not from the amount left, so it
					// stays the same for the whole count-up.
					long totalWin = GetTotalWinAmount();
					
					// In money mode with a per-line bet of 100 or more, the tier is picked on the
					// total divided by 100, and the step is then multiplied by 100. With a bet of
					// 100 and a win of 250000, that gives 2500, a step of 5, and 500 paid per
					// step.
					if (! SlotGame.CONFIG_usingCredits) {
						if (m_iBetPerLine >= 100) {
							totalWin /= 100;
						}
					}
					
					long toPayThisFrame = 1;
					
					// The step grows with the win. A win of 150 pays 1 per step, so about 150
					// steps or 7.8 s at 52 ms. A win of 1500 pays 5 per step, so 300 steps.
					if (totalWin < 200) {
						toPayThisFrame = 1;
					} else if (totalWin < 400) {
						toPayThisFrame = 2;
					} else if (totalWin < 800) {
						toPayThisFrame = 4;
					} else if (totalWin < 2000) {
						toPayThisFrame = 5;
					} else if (totalWin < 3000) {
						toPayThisFrame = 10;
					} else if (totalWin < 5000) {
						toPayThisFrame = 15;
					} else if (totalWin < 10000) {
						toPayThisFrame = 50;
					} else if (totalWin < 50000) {
						toPayThisFrame = 100;
					} else if (totalWin < 100000) {
						toPayThisFrame = 200;
					} else if (totalWin < 250000) {
						toPayThisFrame = 250;
					} else if (totalWin < 500000) {
						toPayThisFrame = 500;
					} else if (totalWin < 1000000) {
						toPayThisFrame = 1000;
					} else if (totalWin < 5000000) {
						toPayThisFrame = 5000;
					} else if (totalWin < 10000000) {
						toPayThisFrame = 10000;
					} else if (totalWin < 50000000) {
						toPayThisFrame = 20000;
					} else {
						toPayThisFrame = 100000;
					}
					
					// NORMALIZE PAYOUT IN THE EVENT BET IS LARGER THAN 100 CREDITS
					if (! SlotGame.CONFIG_usingCredits) {
						if (m_iBetPerLine >= 100) {
							toPayThisFrame *= 100;
						}
					}
					
					// The last step pays only what is left, so the meters never pass the total.
					if (m_i64CreditsToPayout >= toPayThisFrame)
					{
						m_iWinAmount += toPayThisFrame;
						m_iCredits += toPayThisFrame;
						m_i64CreditsToPayout -=  toPayThisFrame;
					}
					else
					{
						m_iWinAmount += m_i64CreditsToPayout;
						m_iCredits += m_i64CreditsToPayout;
						m_i64CreditsToPayout = 0;
					}
					
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
	
				// Once nothing is pending, the loop stops and m_fStateUpdateTimer keeps moving
				// forward until every winning line has been shown. When a check is flagged as
				// needed, CheckPayoutStatus runs 500 ms after that.
				if (m_i64CreditsToPayout == 0)
				{
					StopCreditCounterLoop();
					
					if (!m_bShownAllWinningPaylines)
					{
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
					
					if (m_bNeedToCheckPayoutStatus && m_fStateUpdateTimer + 500 < PhantomUtil.PhantomGetTimeMS())
					{
						CheckPayoutStatus();
					}
				}
				
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}
		
		/// <summary>
		/// Starts the countup.
		/// </summary>
		public void StartCountup()
		{
			// The payout event is broadcast before any state changes, and then the whole win is
			// added to the pending count-up.
			SlotEventDispatcher.Broadcast ( new SlotEventPayout(GetTotalWinAmount( ), GetTotalBetAmount( ), (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()) );
			
			long origWinAmount = GetTotalWinAmount();
			
			m_i64CreditsToPayout += origWinAmount;
			
			// Win or loss handling follows the total. Session stats update only outside free
			// spins.
			if ( GetTotalWinAmount() > 0 )
			{
				HandleWinningSpin();
			}
			else if ( GetTotalWinAmount() == 0 )
			{
				HandleLosingSpin();
			}
			
			if (!IsDoingFreeSpins)
			{
				UpdateSessionStats(PaidForSpin());
			}
			

			if ( m_i64CreditsToPayout > 0 || currentWinningLines.Size() > 0)	// Handle LowerWin payouts
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				
				m_iCurrentWinningLineIndex = 0;
				
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
				
				paylineSymbolIndex = 0;
				paylineSymbolTimer = PhantomUtil.PhantomGetTimeMS();
				
				m_bShownAllWinningPaylines = false;
				m_bChangedPaylines = true;
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				paylineRenderer.SetLastPaylineChangedTime();
				
				SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine ( currentWinningLines, m_iCurrentWinningLineIndex, false ) );
				
				// Symbol animations and the winning-symbol sound are skipped under insta-spins.
				if (!bInstaSpinsEnabled) {
					SetAllWinningSymbolsToAnimate();
					RestartSymbolAnimations();
					
					PlayWinningSymbolSound();
				}
				
				if ( m_i64CreditsToPayout > 0)
				{
					PlayPayingOutSound();
				}
			} 
			else if ( IsDoingFreeSpins )
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				m_eGameState = GameStates.PLACING_BETS;
				
				m_bShownAllWinningPaylines = true;
				CheckPayoutStatus();
			}
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		/// <summary>
		/// Waits the newest bonus's fTimeToShowTriggered from the trigger time. It then returns to
		/// the reels in SHOWING_PAYOUTS with idle symbols, no winning lines and free-spin music,
		/// and marks free spins as running.
		/// </summary>
		public override void UpdateFreeSpinsTriggeredState()
		{
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_eRenderState = RenderStates.SHOWING_REELS;
				
				SetAllSymbolsState(SymbolStates.IDLE);
				ClearWinningLines();
				
				StartFreeSpinMusic();
				
				IsDoingFreeSpins = true;
				SlotEventDispatcher.Broadcast ( new SlotEventFreeSpinsStarted() );
				
				// Now, if we do not show the payout, we need to allow it to transition.
				m_bShownAllWinningPaylines = true;
				// Both timers are reset and the lines are marked as shown, so the payout states
				// can move on without cycling any paylines.
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}
		
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			
			// Free-spin music is restarted before every free spin.
			if (IsDoingFreeSpins) {
				StartFreeSpinMusic();
			}
		}
		
		// Slot-specific actions
		
		public override void DoBetOneCredit()
		{
			// Any bet change returns to placing bets and idles all symbols, which stops the
			// previous spin's win animations.
			base.DoBetOneCredit();
			
			if ( m_eGameState != GameStates.PLACING_BETS )
			{
				m_eGameState = GameStates.PLACING_BETS;
			}
			SetAllSymbolsState(SymbolStates.IDLE);
		}
		
		public override void DoBetOneLessCredit()
		{
			base.DoBetOneLessCredit();
			
			if ( m_eGameState != GameStates.PLACING_BETS )
			{
				m_eGameState = GameStates.PLACING_BETS;
			}

			SetAllSymbolsState(SymbolStates.IDLE);
		}
		
		/// <summary>
		/// Free-spin wins go to m_iWinAmount and the free-spin total, never to m_iCredits. Steps
		/// come every 15 ms and are a hundredth of the total, at least 1; a win of 250 pays 2 per
		/// step over 125 steps. With nothing pending, CheckPayoutStatus waits 2000 ms after the
		/// last timer reset, and that timer keeps resetting while lines are still unshown.
		/// </summary>
		public override void UpdateFreeSpinsPayingOutState()
		{
			if (bInstaSpinsEnabled) {
				m_fCreditPaidOutTimer = 0;
				m_iWinAmount+=m_i64CreditsToPayout;
				m_i64FreeSpinWinAmount+=m_i64CreditsToPayout;
				
				m_i64CreditsToPayout = 0;
				
				// ON WITH WIN FLASHES
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0;
			}
			
			const float PAID_OUT_COIN_DELAY = 15.0f;
			
			if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > PAID_OUT_COIN_DELAY)
			{
				if (m_i64CreditsToPayout > 0)
				{
					long totalWin = GetTotalWinAmount();
					
					// Integer division, so any total under 100 gives 0 here and is raised to 1
					// just below.
					long toPayThisFrame = totalWin/100;
					
					if (toPayThisFrame < 1) {
						toPayThisFrame = 1;
					}
					
					if (m_i64CreditsToPayout >= toPayThisFrame)
					{
						m_iWinAmount += toPayThisFrame;
						m_i64FreeSpinWinAmount += toPayThisFrame;
						m_i64CreditsToPayout -=  toPayThisFrame;
					}
					else
					{
						m_iWinAmount += m_i64CreditsToPayout;
						m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
						m_i64CreditsToPayout = 0;
					}
					
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				else
				{
					StopCreditCounterLoop();
					
					if (!m_bShownAllWinningPaylines)
					{
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
					
					if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > 2000)
					{
						CheckPayoutStatus();
					}
				}
				
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}
		
		/// <summary>
		/// Two clocks drive the payline cycle. Every 400 ms the highlight steps one symbol, and
		/// after three full passes over the line (index divided by count above 2) the next line
		/// shows. Separately, once count × 2 steps of time have passed since the last change, the
		/// line advances anyway. With 3 winning symbols that is 2400 ms, which comes before the
		/// 3600 ms of three passes.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if (currentWinningLines.Size() < 1) {
					return;
				}
				
				// UPDATE PAYLINE SYMBOLS
				if (PhantomUtil.PhantomGetTimeMS() - paylineSymbolTimer > paylineSymbolCycleRate)
				{
					paylineSymbolIndex++;
					
					// With a symbol count of 0 the pass rule never fires, and the time limit below
					// becomes 0.
					int tempIndo = currentWinningLines[m_iCurrentWinningLineIndex].winningSymbolCount;
					if (tempIndo > 0 && (paylineSymbolIndex/tempIndo) > 2)
					{
						paylineSymbolIndex = 0;
						AdvanceWinningLines();
						m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
						
						SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine ( currentWinningLines, m_iCurrentWinningLineIndex, false ) );
					}
					
					paylineSymbolTimer = PhantomUtil.PhantomGetTimeMS();
				}
				
				// Under insta-spins the line advances on every call. Each advance broadcasts the
				// newly shown line.
				if (bInstaSpinsEnabled || PhantomUtil.PhantomGetTimeMS()-m_fPaylineChangedTimer > paylineSymbolCycleRate*currentWinningLines[m_iCurrentWinningLineIndex].winningSymbolCount*2)
				{
					AdvanceWinningLines();
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					
					SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine ( currentWinningLines, m_iCurrentWinningLineIndex, false ) );
				}
			}
		}
		
		/// <summary>
		/// Steps the line count up and wraps past m_iNumberOfPaylines back to 1. It shows the bet
		/// lines solid, plays the next of the five line-select clicks and puts the case buttons
		/// back in play mode (state 1).
		/// </summary>
		public override void DoBetOnePayline()
		{
			if ( m_eGameState != GameStates.PLACING_BETS )
			{
				m_eGameState = GameStates.PLACING_BETS;
			}
			
			m_iMaxRepeatPlayState = 1;
			
			if ( ++m_iPaylinesBetCount > m_iNumberOfPaylines ) {
				m_iPaylinesBetCount = 1;
			}
	
			m_bIncreasedPaylineBetCount = true;
			m_bShowingSolidPaylines = true;
			m_pSampleLineSelect[m_iLastLineSelectSFXPlayed].Play();	// 0 - 4
			m_iLastLineSelectSFXPlayed++;							// increases from 0 to 4
			if (m_iLastLineSelectSFXPlayed == 5) {
				m_iLastLineSelectSFXPlayed = 0;
			}

			SetAllSymbolsState(SymbolStates.IDLE);
		}
		
		/// <summary>
		/// Steps the line count down and wraps below 1 to the maximum; with 25 paylines, 1 goes to
		/// 25. Otherwise it mirrors DoBetOnePayline.
		/// </summary>
		public override void DoBetOneLessPayline()
		{
			if ( m_eGameState != GameStates.PLACING_BETS )
			{
				m_eGameState = GameStates.PLACING_BETS;
			}
			
			m_iMaxRepeatPlayState = 1;
			
			if ( --m_iPaylinesBetCount < 1 ) {
				m_iPaylinesBetCount = m_iNumberOfPaylines;
			}
	
			m_bIncreasedPaylineBetCount = true;
			m_bShowingSolidPaylines = true;
			// The current index plays before stepping down, so a plus then a minus press plays
			// index 0, then index 1, and leaves the index at 0.
			m_pSampleLineSelect[m_iLastLineSelectSFXPlayed].Play();	// 0 - 4
			m_iLastLineSelectSFXPlayed--;							// decreases from 4 to 0
			if (m_iLastLineSelectSFXPlayed < 0) {
				m_iLastLineSelectSFXPlayed = 4;
			}

			SetAllSymbolsState(SymbolStates.IDLE);
		}

		/// <summary>
		/// The stinger plays only when the loop was running, so repeated calls after the count-up
		/// ends stay silent.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			if (creditCounterLoop.IsPlaying())
			{
				creditCounterStinger.Play();
				creditCounterLoop.Stop();
			}
		}
		
		/// <summary>
		/// Returns sample objects, not file names. INTRO, LEVER_PULL and any unlisted type give
		/// null, and both jackpot sizes share one sample.
		/// </summary>
		public override PhantomSample GetSlotSoundFilename(SoundTypes eSoundType)
		{
			switch (eSoundType)
			{
				case SoundTypes.INTRO:
					return null;
				case SoundTypes.LARGE_JACKPOT:
					return jackpotPayoutSFX;
				case SoundTypes.LEVER_PULL:
					return null;
				case SoundTypes.REEL_STOP:
					return reelStopSample;
				case SoundTypes.SMALL_JACKPOT:
					return jackpotPayoutSFX;
				default:
					return null;
			}
		}
		
		/// <summary>
		/// At or above the jackpot threshold, plays the jackpot sound and queues big-win fades
		/// starting now. The banner fades in at 0 ms and out at 2500 ms; the highlight fades in at
		/// 500 and 1500 and out at 1000 and 2000, each fade 250 ms long. The count-up loop starts
		/// only when the total bet is above 0.
		/// </summary>
		public override void PlayPayingOutSound()
		{
			long totalWin = GetTotalWinAmount();
			
			if (totalWin >= GetJackpotThreshold())
			{
				jackpotPayoutSFX.Play();
				m_pBigWinSprite.SetFadeLevel(0);
				m_pBigWinHighlightSprite.SetFadeLevel(0);
				m_pBigWinSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 1, 250);
				m_pBigWinHighlightSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+500, 0, 1, 250);
				m_pBigWinHighlightSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+1000, 1, 0, 250);
				m_pBigWinHighlightSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+1500, 0, 1, 250);
				m_pBigWinHighlightSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+2000, 1, 0, 250);
				m_pBigWinSprite.QueueFade(PhantomUtil.PhantomGetTimeMS()+2500, 1, 0, 250);
			}
			
			if ((m_iPaylinesBetCount*m_iBetPerLine) > 0)
			{
				creditCounterLoop.Loop();
			}
		}
		
		/// <summary>
		/// 500 times the bet per line, so a per-line bet of 2 makes any win of 1000 or more a big
		/// win.
		/// </summary>
		public long GetJackpotThreshold()
		{
			return (500 * m_iBetPerLine);
		}
		
		/// <summary>
		/// Updated and drawn every frame, so queued fades and the particle burst play out whatever
		/// the game state.
		/// </summary>
		public override void RenderGameOverlay()
		{
			m_pBigWinSprite.Update();
			m_pBigWinSprite.Draw();
			
			m_pBigWinHighlightSprite.Update();
			m_pBigWinHighlightSprite.Draw();
			
			playButtonParticleSprite.Update();
			playButtonParticleSprite.Draw();
		}
		/// <summary>
		/// Draws six rows per reel, skipping reels faded invisible and invisible symbols. Each
		/// symbol's y adds the reel's scroll offset, and its x sways by amplitude × sin(distance
		/// moved × rate + phase); at the largest amplitude of 5/1280 the sway stays within 5 layout
		/// pixels either side. The clip rect is set and cleared around each draw, so symbols stay
		/// inside the reel window.
		/// </summary>
		public override void RenderSymbolsLayer()
		{
			int reelIndex = 0;
			int rowIndex = 0;
			float positionX = 0, positionY = 0;
			
			for (reelIndex = 0; reelIndex < m_iNumberOfReels; reelIndex++) {
				for (rowIndex = 0; rowIndex < 6; rowIndex++) {
					// Skip the invisible ones.
					if (slotReels[reelIndex].iFadeState == SYMBOL_STATE_FADE_INVISIBLE
						|| slotReels[reelIndex].slotSymbolAnimStates[rowIndex] == SymbolAnimStates.INVISIBLE) {
						continue;
					}
					PhantomPoint result = SlotUtilityFunctions.GetSymbolMidPosition(reelIndex, rowIndex, m_eSlotType);
					positionX = result.x;
					positionY = result.y + (slotReels[reelIndex].fCurrentYOffset);
					
					DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
					animatingSymbols[slotReels[reelIndex].slotSymbolTypes[rowIndex]].DrawMid(positionX + reelWiggleAmplitudes[reelIndex]*(float)Math.Sin((slotReels[reelIndex].fAmountMoved*reelWiggleRates[reelIndex] + reelWiggleOffsets[reelIndex])), positionY);
					DrawUtils.UnSetClipRect();
				}
			}
		}
		
		/// <summary>
		/// The base is 200 ms 60% of the time, 200 to 425 ms 30% of the time (the int Range
		/// excludes 426), and 425 ms otherwise. Reels slowing down add 1500, reel 0 adds 800 and
		/// every other reel adds 300. Reel 0 with a 200 base and no slow-down spins 1000 ms; reel 2
		/// with 425 and a slow-down spins 2225 ms.
		/// </summary>
		public override float GetReelSpinDuration(int reel)
		{
			float spinDur = 0;
		   
			int durRand = UnityEngine.Random.Range(0, 100);
			
			if (durRand < 60) {
				spinDur = 200;	// 0.6th of the time
			} else if (durRand < 90) {
				spinDur = UnityEngine.Random.Range(200, 426);	// 30% of the time
			} else {
				spinDur = 425;	// 10th of the time
			}
			
			if (slotReels[reel].bDoingReelSlowDown) {
				spinDur += 1500;
			}
			
			// START REEL SPIN 
			if (reel == 0) {
				spinDur += 800;
	   		} else {
	   			spinDur += 300;
	   		}
			
			return spinDur;
		}
		
		/// <summary>
		/// Outside free spins, stops the current storyboard track. A new one is fetched and faded
		/// in only while storyboardOn is set.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			if ( !IsDoingFreeSpins )
			{
				this.m_pSampleStoryBoardMusic.Stop();
				
				if ( this.storyboardOn  )
				{
					this.m_pSampleStoryBoardMusic = GetStoryboardMusicFilename();
					this.m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime, 100, 1);
				}
			}
		}
		
		/// <summary>
		/// Fixed at 1, so this override never multiplies a payout.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			return 1;
		}
		
		/// <summary>
		/// Waits 3000 ms, or none under insta-spins, after TransitionOutOfFreeSpins set the timer.
		/// It then leaves free spins, reports the free-spin total and clears the lines, pending
		/// credits and win meter. Finally it stops the music and checks payout status.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float amountTimeWeAreWaiting = 3000;
			
			if (bInstaSpinsEnabled) {
				amountTimeWeAreWaiting = 0;
			}
			
			if ( PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > amountTimeWeAreWaiting)
			{
				IsDoingFreeSpins = false;
				
				AdjustFreeSpinStats();
				
				SlotEventDispatcher.Broadcast ( new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID) );
			
				ClearWinningLines();
				m_i64CreditsToPayout = 0;
				m_iWinAmount = 0;
				
				StopFreeSpinMusic();
				
				m_bPaidOutThisSpin = false;
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Sets the timer that UpdateTransitionOutOfFreeSpinMode measures its wait from.
		/// </summary>
		public override void TransitionOutOfFreeSpins()
		{
			m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
			
			ClearWinningLines();
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		/// <summary>
		/// Seeds the free-spin win meter from iFreeSpinWinOffset and takes the spin count from the
		/// newest bonus on the stack. If that bonus has no show time, the timer is zeroed and
		/// UpdateFreeSpinsTriggeredState runs at once, so play moves straight into free spins.
		/// Otherwise its trigger symbols animate until the show time passes.
		/// </summary>
		public override void TriggerFreeSpins()
		{
			m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
			
			// Runs before the copy below, so an override can set iFreeSpinWinOffset first.
			SetFreeSpinWinOffset();
			m_i64FreeSpinWinAmount = iFreeSpinWinOffset;

			SetNumberOfFreeSpins(m_CurrentBonusStack.Last().iFreeSpinCount);
			InitFreeSpinsTriggered();
			
			if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0)
			{
				RestartSymbolAnimations();
				SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack[m_CurrentBonusStack.Size()-1].line);
			}
			else
			{
				m_fStateUpdateTimer = 0;
				UpdateFreeSpinsTriggeredState();
			}
			
			SlotEventDispatcher.Broadcast ( new SlotEventFreeSpinsTriggered(m_CurrentBonusStack.Last().fTimeToShowTriggered, m_CurrentBonusStack.Last().iUniqueID, m_CurrentBonusStack.Last().bNeedToShowTriggeredText, m_CurrentBonusStack.Last().bNeedToShowFreeSpinsRemainText) );
			
			m_bChangedPaylines = true;
			m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
			
			m_bPaidOutThisSpin = true;
			
			// The free-spin stats count starts again from 0 for this round.
			m_iStatsFreeSpinCount = 0;
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		/// <summary>
		/// Only clears the flag and leaves the offset value as it is.
		/// </summary>
		public virtual void SetFreeSpinWinOffset() {
			bHasFreeSpinWinOffset = false;
		}
		
		public virtual void ClearFreeSpinWinOffset() {
			iFreeSpinWinOffset = 0;
			bHasFreeSpinWinOffset = false;
		}		
		
		/// <summary>
		/// Casts the event to SlotEventChangeDenomButtonState, so any other event type throws
		/// InvalidCastException. Both visibility and enabled state follow its visible flag.
		/// </summary>
		public override void HandleChangeDenomButtonState(SlotEvent e) {
			
			changeDenomButton.SetVisible(((SlotEventChangeDenomButtonState)e).visible);
			changeDenomButton.SetEnabled(((SlotEventChangeDenomButtonState)e).visible);
		}
	}
}
