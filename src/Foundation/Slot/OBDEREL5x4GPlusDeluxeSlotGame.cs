using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot {
    /// <summary>
    /// Abstract, so only subclasses are built; they can override GetFreeSpinValue to choose which
    /// bonus ID shows the start button and SymbolPaysBackwards to turn on right-to-left line pays,
    /// both of which default to off here.
    /// </summary>
    public abstract class OBDEREL5x4GPlusDeluxeSlotGame : OBDERELFiveReelSlotGame {
        /// <summary>
        /// Static, so the setting is shared by every instance; when true, InitPhantomTextures
        /// rebuilds the three start-button textures from TouchToStartButton with shorter source
        /// rects, so it must be set before that method runs.
        /// </summary>
        public static bool CONFIG_UseTouchToStart = false;
        /// <summary>
        /// When true, RenderCreditAndBetInformation skips the bottom-meter and free-spin-meter
        /// backgrounds but still draws every text on top.
        /// </summary>
        public static bool CONFIG_UseNonBaseUI = false;
        /// <summary>
        /// When false, RenderDashboardInformationText sets and draws no message at all.
        /// </summary>
        public static bool CONFIG_UseRetailDashBoardInformationText = true;
        /// <summary>
        /// Gates two things: whether HandleInput updates any dashboard button, and (as one term of
        /// the condition) whether RenderReelPlateButtons enables the four retail buttons.
        /// </summary>
        public static bool CONFIG_UseRetailDashBoardButtons = true;
        /// <summary>
        /// Controls both the update and the draw of playButtonParticleSprite at the end of
        /// RenderGameOverlay.
        /// </summary>
        public static bool CONFIG_UseRetailSpinButtonParticle = true;
        
        /// <summary>
        /// Raw bundle textures, filled by InitAssetBundles; InitPhantomTextures wraps the ones it
        /// needs in the matching pt-prefixed PhantomTexture fields.
        /// </summary>
        protected Texture2D Big_Win_Exclam_Magnificent;
        protected Texture2D Big_Win_Exclam_Outstanding;
        protected Texture2D Big_Win_Exclam_Terrific;
        protected Texture2D Big_Win_Exclam_Unbelievable;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09;
        protected Texture2D Big_Win_GP_AwardText_FreeSpins;
        protected Texture2D Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109;
        protected Texture2D Big_Win_TallyAwardOverlay;
        protected Texture2D Big_Win_Title_BigWin;
        protected Texture2D Big_Win_Title_MegaWin;
        protected Texture2D Big_Win_Title_SuperBigWin;
        protected Texture2D KronosFreeSpinsAwardedFixedWidthFont80x109;
        protected Texture2D ClickToStartButton;
        protected Texture2D TouchToStartButton;
        protected Texture2D MoreSpinsAwardedOval;
        protected Texture2D t2d_HotHotCaseButtons;
        protected Texture2D t2d_ReelPlateAssets;
        protected Texture2D t2d_PaylineColors_100;
        protected Texture2D t2d_MoreFreeSpinsAwardedBanner;
        protected Texture2D t2d_MoreFreeSpinsFont;

        /// <summary>
        /// Length in milliseconds of one scale or position tween; each flip half uses
        /// scaleLength/2, and queued entries are spaced by this much. With 500, a shrink from 1 to
        /// 0.5 is at 0.75 after 250 ms.
        /// </summary>
        protected float scaleLength = 500f;

        /// <summary>
        /// Rects in normalized screen units (x, y, width, height); of this group only
        /// spinButtonRect is given non-zero values here.
        /// </summary>
        protected PhantomRect cashOutButtonRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect payTablesButtonRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect selectLinesPlusButtonRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect selectLinesMinusButtonRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect betPerLinePlusButtonRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect betPerLineMinusButtonRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect spinButtonRect = new PhantomRect(0.7f, 0.8902778f, 0.13984375f, 0.10277778f);
        
        protected PhantomRect cashOutButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect payTablesButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect selectLinesPlusButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect selectLinesMinusButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect betPerLinePlusButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect betPerLineMinusButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect maxBetButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect spinButtonMOUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        
        protected PhantomRect cashOutButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect payTablesButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect selectLinesPlusButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect selectLinesMinusButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect betPerLinePlusButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect betPerLineMinusButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        protected PhantomRect spinButtonOCUVRect = new PhantomRect(0f, 0f, 0f, 0f);
        
        protected PhantomTexture obderel5x4Payline;
        protected PhantomTexture paychartButtonPanelNextMODrawable;
        protected PhantomTexture paychartButtonPanelPrevMODrawable;
        protected PhantomTexture paychartButtonPanelReturnMODrawable;
        protected PhantomTexture pTexture_MoreFreeSpinsBanner;
        
        /// <summary>
        /// Seventeen normalized draw rects that share roughly the same spot and differ mostly in
        /// width and height.
        /// </summary>
        protected PhantomRect[] denom5x4DrawRects = new PhantomRect[] {
            new PhantomRect(0.2890625f, 0.75f, 0.0359f, 0.0486f), 
            new PhantomRect(0.2890625f, 0.75f, 0.039f, 0.0486f), 
            new PhantomRect(0.28945312f, 0.75f, 0.0398f, 0.0486f), 
            new PhantomRect(0.28945312f, 0.75f, 0.0398f, 0.0486f), 
            new PhantomRect(0.28515625f, 0.75416666f, 0.0501f, 0.0456f), 
            new PhantomRect(0.28515625f, 0.75416666f, 0.0501f, 0.0456f), 
            new PhantomRect(0.28515625f, 0.75416666f, 0.0509f, 0.0456f), 
            new PhantomRect(0.28515625f, 0.75416666f, 0.0493f, 0.0446f), 
            new PhantomRect(0.28515625f, 0.75416666f, 0.0495f, 0.0446f), 
            new PhantomRect(0.28515625f, 0.75f, 0.0341f, 0.0503f), 
            new PhantomRect(0.28515625f, 0.75f, 0.0388f, 0.0503f), 
            new PhantomRect(0.28515625f, 0.75f, 0.0396f, 0.0503f), 
            new PhantomRect(0.28125f, 0.75277776f, 0.0501f, 0.0483f), 
            new PhantomRect(0.28125f, 0.75277776f, 0.0485f, 0.0483f), 
            new PhantomRect(0.28125f, 0.75277776f, 0.0501f, 0.0483f), 
            new PhantomRect(0.28125f, 0.75277776f, 0.0501f, 0.0483f), 
            new PhantomRect(0.28125f, 0.75277776f, 0.0475f, 0.0483f)
        };
        
        /// <summary>
        /// The two dummy sprites act as timers: InitFreeSpinsTriggered and
        /// UpdateFreeSpinsTriggeredState queue dummy actions on them, UpdateGame advances them, and
        /// ActionsComplete tells when a wait has ended; this class never draws them.
        /// </summary>
        protected PhantomSprite ps_DummySprite;
        protected PhantomSprite pSprite_Dummy;
        protected PhantomSprite m_pAnticipationSprite;
        protected PhantomSprite pSprite_MoreFreeSpinsBanner;
        protected PhantomSprite pSprite_TextMoreFreeSpins;
        protected PhantomTexture reelsBackgroundTexture;
        protected PhantomTexture reelsBackgroundTexture2;
        
        protected PhantomSprite reelsBackgroundSprite;
        
        protected PhantomPoint ppReelsBackgroundSpriteHomePosition;
        
        protected PhantomTexture bigWinReelPlateTexture;
        protected PhantomSprite bigWinReelPlateSprite;
        protected PhantomTexture helpPageButtonMOTexture;
        protected PhantomTexture freeSpinRemainOverlayTexture;
        
        /// <summary>
        /// Reel-grid scale, as start value of the current tween (Origin), live value (no suffix)
        /// and end value (Target); every symbol, the clip rect and the payline guards read
        /// xTransScale and yTransScale.
        /// </summary>
        protected float xTransOriginScale = 1f;
        protected float yTransOriginScale = 1f;
        protected float xTransScale = 1f;
        protected float yTransScale = 1f;
        protected float xTransTargetScale = 1f;
        protected float yTransTargetScale = 1f;
        
        /// <summary>
        /// Each position field starts at the reel-plate mid coordinate of
        /// OBDEREL_G_PLUS_DELUXE_5X4; AdjustPos moves xTransPos/yTransPos from the Origin values
        /// toward the Target values each frame.
        /// </summary>
        protected float xTransOriginPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4).x;
        protected float yTransOriginPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4).y;
        protected float xTransPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4).x;
        protected float yTransPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4).y;
        protected float xTransTargetPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4).x;
        protected float yTransTargetPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4).y;
        
        /// <summary>
        /// Time at which the current tween starts; it comes from the queued entry and can lie in
        /// the future, in which case the clamped time fraction stays 0 and the value holds at its
        /// origin until then.
        /// </summary>
        protected float scaleStartTime;
        /// <summary>
        /// Reel states are stored as the first float of each scalingQueue entry and cast back to
        /// int when the entry is popped.
        /// </summary>
        protected const int REEL_STATE_NEUTRAL = 0;
        protected const int REEL_STATE_SHRINKING = 1;
        protected const int REEL_STATE_GROWING = 2;
        protected const int REEL_STATE_FLIPPING = 3;
        protected int reelState = REEL_STATE_NEUTRAL;
        
        /// <summary>
        /// Sub-states of a flip: INHALE squeezes the x scale to 0, EXHALE widens it back. Other
        /// methods treat EXHALE as the signal that the flip has passed its midpoint, and
        /// InitFreeSpinsTriggered sets it directly when insta-spins skip the animation.
        /// </summary>
        protected const int REEL_SUB_STATE_NEUTRAL = 0;
        protected const int REEL_SUB_STATE_INHALE = 1;
        protected const int REEL_SUB_STATE_EXHALE = 2;
        protected int reelSubState = REEL_SUB_STATE_INHALE;
        /// <summary>
        /// clickable and isOkToClick are raised together by UpdateFreeSpinsTriggeredState once the
        /// reels sit at half size, and HandleInput needs both before a release starts free spins.
        /// </summary>
        protected bool clickable = false;
        /// <summary>
        /// Blink state of the start button: UpdateFreeSpinsTriggeredState flips lit each time
        /// blinkLength (1000 ms) has passed since blinkStartTime.
        /// </summary>
        protected bool lit = true;
        protected float blinkStartTime;
        protected float blinkLength = 1000f;

        protected OBDEREL5x4GPlusDeluxePaylineRenderer paylineRenderer;
        
        /// <summary>
        /// FIFO of pending reel tweens, each eight floats: state, target x and y scale, target x
        /// and y position, origin x and y scale, start time. RenderSymbolsLayer pops only while
        /// reelState is NEUTRAL, so tweens never overlap.
        /// </summary>
        protected PhantomArrayList<float[]> scalingQueue = new PhantomArrayList<float[]>();

        /// <summary>
        /// Center point at which both dashboard meter backgrounds are drawn, with a default
        /// transform.
        /// </summary>
        protected PhantomPoint ppDashboardMid = new PhantomPoint(0.50078124f, 0.79097223f);
        protected RenderTransform rtDashboardTrans = new RenderTransform();

        protected PhantomTexture ptBig_Win_Exclam_Magnificent;
        protected PhantomTexture ptBig_Win_Exclam_Outstanding;
        protected PhantomTexture ptBig_Win_Exclam_Terrific;
        protected PhantomTexture ptBig_Win_Exclam_Unbelievable;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09;
        protected PhantomTexture ptBig_Win_GP_AwardText_FreeSpins;
        protected PhantomTexture ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109;
        protected PhantomTexture ptBig_Win_TallyAwardOverlay;
        protected PhantomTexture ptBig_Win_Title_BigWin;
        protected PhantomTexture ptBig_Win_Title_MegaWin;
        protected PhantomTexture ptBig_Win_Title_SuperBigWin;
        protected PhantomTexture ptKronosFreeSpinsAwardedFixedWidthFont80x109;
        protected PhantomTexture ptClickToStartButtonBasic;
        protected PhantomTexture ptClickToStartButtonHover;
        protected PhantomTexture ptClickToStartButtonClick;
        
        /// <summary>
        /// Denomination art cells; InitPhantomTextures sizes the array to 18.
        /// </summary>
        protected PhantomTexture[] ptDenoms;
        protected PhantomTexture pTexture_BottomMeter;
        protected PhantomTexture pTexture_BubbleOff;
        protected PhantomTexture pTexture_BubbleOn;
        protected PhantomTexture pTexture_DenomHilite;
        protected PhantomTexture pTexture_DownArrow1;
        protected PhantomTexture pTexture_DownArrow2;
        protected PhantomTexture pTexture_DownArrow3;
        protected PhantomTexture pTexture_FreeSpinMeter;
        protected PhantomTexture pTexture_UpArrow1;
        protected PhantomTexture pTexture_UpArrow2;
        protected PhantomTexture pTexture_UpArrow3;
        
        protected PhantomSprite psBig_Win_Exclam_Magnificent;
        protected PhantomSprite psBig_Win_Exclam_Outstanding;
        protected PhantomSprite psBig_Win_Exclam_Terrific;
        protected PhantomSprite psBig_Win_Exclam_Unbelievable;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09;
        protected PhantomSprite psBig_Win_GP_AwardText_FreeSpins;
        protected PhantomSprite psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109;
        protected PhantomSprite psBig_Win_TallyAwardOverlay;
        protected PhantomSprite psBig_Win_Title_BigWin;
        protected PhantomSprite psBig_Win_Title_MegaWin;
        protected PhantomSprite psBig_Win_Title_SuperBigWin;
        protected PhantomSprite psKronosFreeSpinsAwardedFixedWidthFont80x109;
        protected PhantomSprite psClickToStartButtonBasic;
        protected PhantomSprite psClickToStartButtonHover;
        protected PhantomSprite psClickToStartButtonClick;
        
        protected PhantomFont pfFreeSpinsAwardedFont;
        protected PhantomSprite psFreeSpinsAwarded;
        protected PhantomSprite psFreeSpinWinAmount;
        
        protected PhantomRect prDenomDrawRect = new PhantomRect(0.2890625f, 0.76111114f, 0.0375f, 0.033333335f);
        
        /// <summary>
        /// Oval and text sprite faded in and out together by PlayRetriggerAnimation.
        /// </summary>
        protected PhantomTexture bonusRetriggerOvalTexture;
        protected PhantomSprite bonusRetriggerOvalSprite;
        protected PhantomSprite bonusRetriggerTextSprite;
        
        /// <summary>
        /// Samples loaded one per asset name in InitAssetBundles; PlayPayingOutSound picks one
        /// Bangup loop and one Stinger by win tier.
        /// </summary>
        protected PhantomSample Bangup1;
        protected PhantomSample Bangup2;
        protected PhantomSample Bangup3;
        protected PhantomSample Bangup4;
        protected PhantomSample Bangup5;
        protected PhantomSample Bangup10Tempo159;
        protected PhantomSample Bangup11_7_743Tempo155;
        protected PhantomSample Bangup12_10_838Tempo155;
        protected PhantomSample Bangup13_15_486Tempo155;
        protected PhantomSample Bangup14_19_742Tempo155;
        protected PhantomSample Bangup15_31_561Tempo152;
        protected PhantomSample Bangup16_46_561Tempo152;
        protected PhantomSample Bangup6Tempo140;
        protected PhantomSample Bangup7Tempo143;
        protected PhantomSample Bangup8Tempo147;
        protected PhantomSample Bangup9Tempo147;
        protected PhantomSample BONUS_TRIGGER_1;
        protected PhantomSample BONUS_TRIGGER_2;
        protected PhantomSample BONUS_TRIGGER_3;
        protected PhantomSample BONUS_TRIGGER_4;
        protected PhantomSample BONUS_TRIGGER_5;
        protected PhantomSample BW_ExplosionFXAt15225;
        protected PhantomSample DummyFileForGraphicExplosionSync;
        protected PhantomSample Explosion1;
        protected PhantomSample Explosion2;
        protected PhantomSample Explosion3;
        protected PhantomSample ExplosionCoinsGlitter;
        protected PhantomSample ExplosionGlitter;
        protected PhantomSample ExplosionGlitter2;
        protected PhantomSample freespinstart;
        protected PhantomSample GPlus2Anticipation2;
        protected PhantomSample GPlus2Anticipation2SymbolLands;
        protected PhantomSample GPlus2AnticStretched;
        protected PhantomSample GPlus2ProgressiveHit;
        protected PhantomSample launchSparkle;
        protected PhantomSample MBW_ExplosionFXAt34049;
        protected PhantomSample reelstop;
        protected PhantomSample REVISEDBigWinwFX;
        protected PhantomSample REVISEDMegaWinwFX;
        protected PhantomSample REVISEDSuperWinwFX;
        protected PhantomSample RocketLaunch1wWhistle;
        protected PhantomSample RocketLaunch2;
        protected PhantomSample RocketLaunch2wWhistle;
        protected PhantomSample RocketLaunch3wWhistle;
        protected PhantomSample SBW_ExplosionFXAt24638;
        protected PhantomSample Stinger11to14;
        protected PhantomSample Stinger15;
        protected PhantomSample Stinger16;
        protected PhantomSample Stinger2to10;
        protected PhantomSample SymbolTransition;
        protected PhantomSample TrophyAward1;
        protected PhantomSample ZBELL_03a2;
        protected PhantomSample StartButton;
        protected PhantomSample BigWinStinger;
        protected PhantomSample superBigWinSound;
        protected PhantomSample megaBigWinSound;
        
        /// <summary>
        /// Bundle handle kept from InitAssetBundles.
        /// </summary>
        private PhantomAssetBundle bundle;
        
        /// <summary>
        /// Retail dashboard buttons built in InitButtons, enabled in RenderReelPlateButtons and
        /// polled in HandleInput.
        /// </summary>
        protected PhantomButton pbChangeDenomButton;
        protected PhantomButton pbHelpScreenButton;
        protected PhantomButton pbIncreaseBetButton;
        protected PhantomButton pbDecreaseBetButton;

        /// <summary>
        /// Start-button draw rect, built from a center point and size; InitPhantomSprites later
        /// replaces it with a larger one centered on the screen, and HandleInput hit-tests against
        /// whichever value it holds.
        /// </summary>
        protected PhantomRect ctsbDrawRect = PhantomUtil.CreateRectFromCenterCoord(0.5f, 0.4f, 0.22890624f, 0.23333333f);
        /// <summary>
        /// The three source rects cut ClickToStartButton into three equal-width frames side by
        /// side: basic at x 0, hover at 0.288 and click at 0.576 (twice 0.28808594).
        /// </summary>
        protected PhantomRect ctsbExtrRectBasic = new PhantomRect(0f, 0f, 0.28808594f, 0.34179688f);
        protected PhantomRect ctsbExtrRectHover = new PhantomRect(0.28808594f, 0f, 0.28808594f, 0.34179688f);
        protected PhantomRect ctsbExtrRectClick = new PhantomRect(0.5761719f, 0f, 0.28808594f, 0.34179688f);

        protected const int NUM_OF_LINE_INCREMENTS = 50;

        /// <summary>
        /// Raised in HandleInput when the start button is released.
        /// </summary>
        protected bool isClickToStartFSButtonPressed = false;
        protected bool isOkToClick = false;

        /// <summary>
        /// One-shot flag: DoReelAnticipation uses GPlus2Anticipation2 for a single call when it is
        /// set and clears it.
        /// </summary>
        protected bool bUsingFeatureAnticipationSound = false;

        protected PhantomFont bonusWinMeterFont;
        protected PhantomSprite bonusWinMeterTextSprite;

        protected PhantomParticleSystem m_pFireworksPartSys;
        protected PhantomSprite m_pFireworksspritePartSys;
        protected bool bNeedsToDoFireworksCelebration = false;

        protected PhantomTexture pTextureCreditsWonPopup;
        protected PhantomSprite pSprCreditsWonPopup;
        protected PhantomSprite pSprCreditsWonFont;

        protected PhantomSprite m_pFreeSpinCounterSprite;
        protected PhantomFont obderel5x4DashboardCreditsFont;

        protected PhantomFont winMeter5x4LargeFont;
        protected PhantomFont winMeter5x4MediumFont;
        protected PhantomFont winMeter5x4SmallFont;
        
        protected PhantomFont pFont_MoreFreeSpinsFont;
        
        /// <summary>
        /// Protected and empty; all setup happens in the Init methods.
        /// </summary>
        protected OBDEREL5x4GPlusDeluxeSlotGame() {
            
        }

        /// <summary>
        /// Calls base first so that the three paychart button hover rects set here replace any
        /// values from the base; HandleInput tests the mouse against them while paycharts are
        /// shown.
        /// </summary>
        public override void Awake() {
            base.Awake();
            
            paychartPrevButtonMORect = new PhantomRect(0.335f, 0.63f, 0.105f, 0.07f);
            paychartReturnButtonMORect = new PhantomRect(0.46f, 0.63f, 0.09f, 0.07f);
            paychartNextButtonMORect = new PhantomRect(0.565f, 0.63f, 0.105f, 0.07f);
        }

        /// <summary>
        /// Needs an entry named "WMSGPlusDeluxeSlotGame.unity3d" in pLoadedBundles; the Dictionary
        /// indexer throws KeyNotFoundException when it is missing, before any asset is loaded.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles,
                                              int stageWidth,
                                              int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            bundle = pLoadedBundles["WMSGPlusDeluxeSlotGame.unity3d"];

            // The reel-plate atlas and the case-button sheet are the two shared sheets: ptDenoms,
            // the meters, bubbles, arrows and denom highlight come from the first, and every case
            // button in InitButtons uses the second.
            t2d_ReelPlateAssets = (Texture2D) bundle.Load("ReelPlateAssets", typeof (Texture2D));
            t2d_HotHotCaseButtons = (Texture2D) bundle.Load("HotHotCaseButtons", typeof (Texture2D));
            Big_Win_Exclam_Magnificent = (Texture2D) bundle.Load("Big_Win_Exclam_Magnificent", typeof (Texture2D));
            Big_Win_Exclam_Outstanding = (Texture2D) bundle.Load("Big_Win_Exclam_Outstanding", typeof (Texture2D));
            Big_Win_Exclam_Terrific = (Texture2D) bundle.Load("Big_Win_Exclam_Terrific", typeof (Texture2D));
            Big_Win_Exclam_Unbelievable = (Texture2D) bundle.Load("Big_Win_Exclam_Unbelievable", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08", typeof (Texture2D));

            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 =
                (Texture2D)
                    bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09", typeof (Texture2D));

            Big_Win_GP_AwardText_FreeSpins =
                (Texture2D) bundle.Load("Big_Win_GP_AwardText_FreeSpins", typeof (Texture2D));
            Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 =
                (Texture2D)
                    bundle.Load("Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109", typeof (Texture2D));

            Big_Win_TallyAwardOverlay = (Texture2D) bundle.Load("Big_Win_TallyAwardOverlay", typeof (Texture2D));
            Big_Win_Title_BigWin = (Texture2D) bundle.Load("Big_Win_Title_BigWin", typeof (Texture2D));
            Big_Win_Title_MegaWin = (Texture2D) bundle.Load("Big_Win_Title_MegaWin", typeof (Texture2D));
            Big_Win_Title_SuperBigWin = (Texture2D) bundle.Load("Big_Win_Title_SuperBigWin", typeof (Texture2D));
            KronosFreeSpinsAwardedFixedWidthFont80x109 =
                (Texture2D)
                    bundle.Load("KronosFreeSpinsAwardedFixedWidthFont80x109", typeof (Texture2D));

            // Both start-button sheets are loaded; InitPhantomTextures picks one by
            // CONFIG_UseTouchToStart.
            ClickToStartButton = (Texture2D) bundle.Load("ClickToStartButton.000", typeof (Texture2D));
            TouchToStartButton = (Texture2D) bundle.Load("TouchToStartButton.000", typeof (Texture2D));
            // MoreSpinsAwardedOval and t2d_MoreFreeSpinsAwardedBanner both load the asset named
            // "MoreFreeSpinsBanner", so the retrigger oval and the more-free-spins banner show the
            // same art.
            MoreSpinsAwardedOval = (Texture2D) bundle.Load("MoreFreeSpinsBanner", typeof (Texture2D));

            t2d_PaylineColors_100 = (Texture2D) bundle.Load("PaylineColors_100", typeof (Texture2D));
            t2d_MoreFreeSpinsAwardedBanner = (Texture2D) bundle.Load("MoreFreeSpinsBanner", typeof (Texture2D));

            t2d_MoreFreeSpinsFont = (Texture2D) bundle.Load("MoreFreeSpinsAwardedFont", typeof (Texture2D));

            // Each sample is created and then filled from the bundle under the same name as its
            // field.
            Bangup1 = new PhantomSample();
            Bangup1.LoadSound(bundle, "Bangup1");
            Bangup2 = new PhantomSample();
            Bangup2.LoadSound(bundle, "Bangup2");
            Bangup3 = new PhantomSample();
            Bangup3.LoadSound(bundle, "Bangup3");
            Bangup4 = new PhantomSample();
            Bangup4.LoadSound(bundle, "Bangup4");
            Bangup5 = new PhantomSample();
            Bangup5.LoadSound(bundle, "Bangup5");
            Bangup10Tempo159 = new PhantomSample();
            Bangup10Tempo159.LoadSound(bundle, "Bangup10Tempo159");
            Bangup11_7_743Tempo155 = new PhantomSample();
            Bangup11_7_743Tempo155.LoadSound(bundle, "Bangup11_7_743Tempo155");
            Bangup12_10_838Tempo155 = new PhantomSample();
            Bangup12_10_838Tempo155.LoadSound(bundle, "Bangup12_10_838Tempo155");
            Bangup13_15_486Tempo155 = new PhantomSample();
            Bangup13_15_486Tempo155.LoadSound(bundle, "Bangup13_15_486Tempo155");
            Bangup14_19_742Tempo155 = new PhantomSample();
            Bangup14_19_742Tempo155.LoadSound(bundle, "Bangup14_19_742Tempo155");
            Bangup15_31_561Tempo152 = new PhantomSample();
            Bangup15_31_561Tempo152.LoadSound(bundle, "Bangup15_31_561Tempo152");
            Bangup16_46_561Tempo152 = new PhantomSample();
            Bangup16_46_561Tempo152.LoadSound(bundle, "Bangup16_46_561Tempo152");
            Bangup6Tempo140 = new PhantomSample();
            Bangup6Tempo140.LoadSound(bundle, "Bangup6Tempo140");
            Bangup7Tempo143 = new PhantomSample();
            Bangup7Tempo143.LoadSound(bundle, "Bangup7Tempo143");
            Bangup8Tempo147 = new PhantomSample();
            Bangup8Tempo147.LoadSound(bundle, "Bangup8Tempo147");
            Bangup9Tempo147 = new PhantomSample();
            Bangup9Tempo147.LoadSound(bundle, "Bangup9Tempo147");
            BONUS_TRIGGER_1 = new PhantomSample();
            BONUS_TRIGGER_1.LoadSound(bundle, "BONUS_TRIGGER_1");
            BONUS_TRIGGER_2 = new PhantomSample();
            BONUS_TRIGGER_2.LoadSound(bundle, "BONUS_TRIGGER_2");
            BONUS_TRIGGER_3 = new PhantomSample();
            BONUS_TRIGGER_3.LoadSound(bundle, "BONUS_TRIGGER_3");
            BONUS_TRIGGER_4 = new PhantomSample();
            BONUS_TRIGGER_4.LoadSound(bundle, "BONUS_TRIGGER_4");
            BONUS_TRIGGER_5 = new PhantomSample();
            BONUS_TRIGGER_5.LoadSound(bundle, "BONUS_TRIGGER_5");
            BW_ExplosionFXAt15225 = new PhantomSample();
            BW_ExplosionFXAt15225.LoadSound(bundle, "BW_ExplosionFXAt15225");
            DummyFileForGraphicExplosionSync = new PhantomSample();
            DummyFileForGraphicExplosionSync.LoadSound(bundle, "DummyFileForGraphicExplosionSync");
            Explosion1 = new PhantomSample();
            Explosion1.LoadSound(bundle, "Explosion1");
            Explosion2 = new PhantomSample();
            Explosion2.LoadSound(bundle, "Explosion2");
            Explosion3 = new PhantomSample();
            Explosion3.LoadSound(bundle, "Explosion3");
            ExplosionCoinsGlitter = new PhantomSample();
            ExplosionCoinsGlitter.LoadSound(bundle, "ExplosionCoinsGlitter");
            ExplosionGlitter = new PhantomSample();
            ExplosionGlitter.LoadSound(bundle, "ExplosionGlitter");
            ExplosionGlitter2 = new PhantomSample();
            ExplosionGlitter2.LoadSound(bundle, "ExplosionGlitter2");
            freespinstart = new PhantomSample();
            freespinstart.LoadSound(bundle, "freespinstart");
            GPlus2Anticipation2 = new PhantomSample();
            GPlus2Anticipation2.LoadSound(bundle, "GPlus2Anticipation2");
            GPlus2Anticipation2SymbolLands = new PhantomSample();
            GPlus2Anticipation2SymbolLands.LoadSound(bundle, "GPlus2Anticipation2SymbolLands");
            GPlus2AnticStretched = new PhantomSample();
            GPlus2AnticStretched.LoadSound(bundle, "GPlus2AnticStretched");
            GPlus2ProgressiveHit = new PhantomSample();
            GPlus2ProgressiveHit.LoadSound(bundle, "GPlus2ProgressiveHit");
            launchSparkle = new PhantomSample();
            launchSparkle.LoadSound(bundle, "launchSparkle");
            MBW_ExplosionFXAt34049 = new PhantomSample();
            MBW_ExplosionFXAt34049.LoadSound(bundle, "MBW_ExplosionFXAt34049");
            reelstop = new PhantomSample();
            reelstop.LoadSound(bundle, "reelstop");
            REVISEDBigWinwFX = new PhantomSample();
            REVISEDBigWinwFX.LoadSound(bundle, "REVISEDBigWinwFX");
            REVISEDMegaWinwFX = new PhantomSample();
            REVISEDMegaWinwFX.LoadSound(bundle, "REVISEDMegaWinwFX");
            REVISEDSuperWinwFX = new PhantomSample();
            REVISEDSuperWinwFX.LoadSound(bundle, "REVISEDSuperWinwFX");
            RocketLaunch1wWhistle = new PhantomSample();
            RocketLaunch1wWhistle.LoadSound(bundle, "RocketLaunch1wWhistle");
            RocketLaunch2 = new PhantomSample();
            RocketLaunch2.LoadSound(bundle, "RocketLaunch2");
            RocketLaunch2wWhistle = new PhantomSample();
            RocketLaunch2wWhistle.LoadSound(bundle, "RocketLaunch2wWhistle");
            RocketLaunch3wWhistle = new PhantomSample();
            RocketLaunch3wWhistle.LoadSound(bundle, "RocketLaunch3wWhistle");
            SBW_ExplosionFXAt24638 = new PhantomSample();
            SBW_ExplosionFXAt24638.LoadSound(bundle, "SBW_ExplosionFXAt24638");
            Stinger11to14 = new PhantomSample();
            Stinger11to14.LoadSound(bundle, "Stinger11to14");
            Stinger15 = new PhantomSample();
            Stinger15.LoadSound(bundle, "Stinger15");
            Stinger16 = new PhantomSample();
            Stinger16.LoadSound(bundle, "Stinger16");
            Stinger2to10 = new PhantomSample();
            Stinger2to10.LoadSound(bundle, "Stinger2to10");
            SymbolTransition = new PhantomSample();
            SymbolTransition.LoadSound(bundle, "SymbolTransition");
            TrophyAward1 = new PhantomSample();
            TrophyAward1.LoadSound(bundle, "TrophyAward1");
            ZBELL_03a2 = new PhantomSample();
            ZBELL_03a2.LoadSound(bundle, "ZBELL_03a2");
            StartButton = new PhantomSample();
            StartButton.LoadSound(bundle, "StartButton");
            BigWinStinger = new PhantomSample();
            BigWinStinger.LoadSound(bundle, "BigWinStinger");

            // Default anticipation sound; DoReelAnticipation replaces it on every call.
            anticipationSound = GPlus2AnticStretched;

            bundle.GetTexture("MoreSpinsAwardedOval");
            bundle.GetTexture("PaylineColors_50");
        }

        /// <summary>
        /// Calls base first, then wraps the loaded Texture2D fields; InitAssetBundles must have
        /// run, or these wrappers receive null textures.
        /// </summary>
        public override void InitPhantomTextures() {
            base.InitPhantomTextures();
            
            ptBig_Win_Exclam_Magnificent = new PhantomTexture(Big_Win_Exclam_Magnificent);
            ptBig_Win_Exclam_Outstanding = new PhantomTexture(Big_Win_Exclam_Outstanding);
            ptBig_Win_Exclam_Terrific = new PhantomTexture(Big_Win_Exclam_Terrific);
            ptBig_Win_Exclam_Unbelievable = new PhantomTexture(Big_Win_Exclam_Unbelievable);

            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 =
                new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09);

            // The size arguments are pixel sizes divided by a 1280 by 720 reference: 503/1280 is
            // about 0.393 wide and 64/720 about 0.089 tall, drawn from the whole source texture.
            ptBig_Win_GP_AwardText_FreeSpins = new PhantomTexture(Big_Win_GP_AwardText_FreeSpins,
                                                                  503f / 1280f,
                                                                  64f / 720f,
                                                                  new PhantomRect(0f,
                                                                                  0f,
                                                                                  1f,
                                                                                  1f));
            ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 =
                new PhantomTexture(Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109);
            // Tally overlay sized 617 by 339 on the same 1280 by 720 reference, about 0.482 by
            // 0.471 of the screen.
            ptBig_Win_TallyAwardOverlay = new PhantomTexture(Big_Win_TallyAwardOverlay,
                                                             617f / 1280f,
                                                             339f / 720f,
                                                             new PhantomRect(0f,
                                                                             0f,
                                                                             1f,
                                                                             1f));
            ptBig_Win_Title_BigWin = new PhantomTexture(Big_Win_Title_BigWin);
            ptBig_Win_Title_MegaWin = new PhantomTexture(Big_Win_Title_MegaWin);
            ptBig_Win_Title_SuperBigWin = new PhantomTexture(Big_Win_Title_SuperBigWin);
            // Three textures cut from one sheet with the three source rects, all sized to
            // ctsbDrawRect's width and height at this point, 0.2289 by 0.2333 from the field
            // initializer.
            ptClickToStartButtonBasic = new PhantomTexture(ClickToStartButton,
                                                           ctsbDrawRect.w,
                                                           ctsbDrawRect.h,
                                                           ctsbExtrRectBasic);
            ptClickToStartButtonHover = new PhantomTexture(ClickToStartButton,
                                                           ctsbDrawRect.w,
                                                           ctsbDrawRect.h,
                                                           ctsbExtrRectHover);
            ptClickToStartButtonClick = new PhantomTexture(ClickToStartButton,
                                                           ctsbDrawRect.w,
                                                           ctsbDrawRect.h,
                                                           ctsbExtrRectClick);
            
            // Touch variant: the source height drops from 0.34179688 to 0.33203125, the ctsbExtr
            // fields are overwritten, and the three textures are rebuilt from TouchToStartButton.
            if (CONFIG_UseTouchToStart) {
                ctsbExtrRectBasic = new PhantomRect(0f, 0f, 0.28808594f, 0.33203125f);
                ctsbExtrRectHover = new PhantomRect(0.28808594f, 0f, 0.28808594f, 0.33203125f);
                ctsbExtrRectClick = new PhantomRect(0.5761719f, 0f, 0.28808594f, 0.33203125f);
                
                ptClickToStartButtonBasic = new PhantomTexture(TouchToStartButton,
                                                           ctsbDrawRect.w,
                                                           ctsbDrawRect.h,
                                                           ctsbExtrRectBasic);
                ptClickToStartButtonHover = new PhantomTexture(TouchToStartButton,
                                                               ctsbDrawRect.w,
                                                               ctsbDrawRect.h,
                                                               ctsbExtrRectHover);
                ptClickToStartButtonClick = new PhantomTexture(TouchToStartButton,
                                                               ctsbDrawRect.w,
                                                               ctsbDrawRect.h,
                                                               ctsbExtrRectClick);
            }
                
            // The oval and banner textures wrap the same image (see InitAssetBundles); the payline
            // texture feeds the payline renderer created in InitAllOtherAssets.
            bonusRetriggerOvalTexture = new PhantomTexture(MoreSpinsAwardedOval);
            obderel5x4Payline = new PhantomTexture(t2d_PaylineColors_100);
            pTexture_MoreFreeSpinsBanner = new PhantomTexture(t2d_MoreFreeSpinsAwardedBanner);
            
            // Reference screen size used as the divisor for every pixel size below.
            float textureWidth = 1280f;
            float textureHeight = 720f;
            
            // Eighteen slots, each a 49 by 24 cell of the reel-plate atlas with a 0.0479 by
            // 0.09375 source rect; the indices are filled out of order and slot 4 is not assigned
            // here, so it stays null.
            ptDenoms = new PhantomTexture[18];
            
            ptDenoms[8] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.15136719f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[11] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.15136719f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[15] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.1015625f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[9] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.1015625f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[12] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.051757812f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[16] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.051757812f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[13] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.001953125f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[10] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.001953125f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[14] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.93359375f, 0.67578125f, 0.047851562f, 0.09375f));
            ptDenoms[17] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.8613281f, 0.69140625f, 0.047851562f, 0.09375f));
            ptDenoms[0] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.9433594f, 0.57421875f, 0.047851562f, 0.09375f));
            ptDenoms[5] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.8613281f, 0.58984375f, 0.047851562f, 0.09375f));
            ptDenoms[6] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.9433594f, 0.47265625f, 0.047851562f, 0.09375f));
            ptDenoms[1] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.8613281f, 0.48828125f, 0.047851562f, 0.09375f));
            ptDenoms[2] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.9433594f, 0.37109375f, 0.047851562f, 0.09375f));
            ptDenoms[7] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.8613281f, 0.38671875f, 0.047851562f, 0.09375f));
            ptDenoms[3] = new PhantomTexture(t2d_ReelPlateAssets,
                                                49f/(textureWidth),
                                                24f/(textureHeight),
                                                new PhantomRect(0.8613281f, 0.28515625f, 0.047851562f, 0.09375f));
            // The bottom meter and the free-spin meter share one 878 by 87 size and sit one above
            // the other in the atlas (v 0.355 and 0.0078); RenderCreditAndBetInformation chooses
            // between them by IsDoingFreeSpins.
            pTexture_BottomMeter = new PhantomTexture(t2d_ReelPlateAssets,
                                                878f/(textureWidth),
                                                87f/(textureHeight),
                                                new PhantomRect(0.001953125f, 0.35546875f, 0.8574219f, 0.33984375f));
            // Off and on bubble frames occupy the same column of the atlas, stacked at v 0.695 and
            // 0.637.
            pTexture_BubbleOff = new PhantomTexture(t2d_ReelPlateAssets,
                                                21f/(textureWidth),
                                                13f/(textureHeight),
                                                new PhantomRect(0.9111328f, 0.6953125f, 0.020507812f, 0.05078125f));
            pTexture_BubbleOn = new PhantomTexture(t2d_ReelPlateAssets,
                                                21f/(textureWidth),
                                                13f/(textureHeight),
                                                new PhantomRect(0.9111328f, 0.63671875f, 0.020507812f, 0.05078125f));
            // Highlight used as the only texture of the help and denomination buttons in
            // InitButtons.
            pTexture_DenomHilite = new PhantomTexture(t2d_ReelPlateAssets,
                                                94f/(textureWidth),
                                                69f/(textureHeight),
                                                new PhantomRect(0.8613281f, 0.0078125f, 0.091796875f, 0.26953125f));
            // Three frames per arrow, passed as the three texture arguments of the decrease and
            // increase bet buttons in InitButtons; the down arrows are 28 tall and the up arrows
            // 29.
            pTexture_DownArrow1 = new PhantomTexture(t2d_ReelPlateAssets,
                                                31f/(textureWidth),
                                                28f/(textureHeight),
                                                new PhantomRect(0.9111328f, 0.51953125f, 0.030273438f, 0.109375f));
            pTexture_DownArrow2 = new PhantomTexture(t2d_ReelPlateAssets,
                                                31f/(textureWidth),
                                                28f/(textureHeight),
                                                new PhantomRect(0.9111328f, 0.40234375f, 0.030273438f, 0.109375f));
            pTexture_DownArrow3 = new PhantomTexture(t2d_ReelPlateAssets,
                                                31f/(textureWidth),
                                                28f/(textureHeight),
                                                new PhantomRect(0.9111328f, 0.28515625f, 0.030273438f, 0.109375f));
            pTexture_FreeSpinMeter = new PhantomTexture(t2d_ReelPlateAssets,
                                                878f/(textureWidth),
                                                87f/(textureHeight),
                                                new PhantomRect(0.001953125f, 0.0078125f, 0.8574219f, 0.33984375f));
            pTexture_UpArrow1 = new PhantomTexture(t2d_ReelPlateAssets,
                                                31f/(textureWidth),
                                                29f/(textureHeight),
                                                new PhantomRect(0.9550781f, 0.25f, 0.030273438f, 0.11328125f));
            pTexture_UpArrow2 = new PhantomTexture(t2d_ReelPlateAssets,
                                                31f/(textureWidth),
                                                29f/(textureHeight),
                                                new PhantomRect(0.9550781f, 0.12890625f, 0.030273438f, 0.11328125f));
            pTexture_UpArrow3 = new PhantomTexture(t2d_ReelPlateAssets,
                                                31f/(textureWidth),
                                                29f/(textureHeight),
                                                new PhantomRect(0.9550781f, 0.0078125f, 0.030273438f, 0.11328125f));
        }

        /// <summary>
        /// Calls base first; the two glyph sheets must already be loaded, and obderelAtlasTexture
        /// and fontWinMeterFontL come from the base.
        /// </summary>
        public override void InitPhantomFonts() {
            base.InitPhantomFonts();
            
            // Fixed-width sheet: each digit cell is 0.078125 of 1024 = 80 px wide and 0.8515625 of
            // 128 = 109 px tall, so digit n starts at x = n × 0.078125; for example '5' starts at
            // 0.390625.
            pfFreeSpinsAwardedFont = new PhantomFont(KronosFreeSpinsAwardedFixedWidthFont80x109,
                                                        1024f,
                                                        128f);
            pfFreeSpinsAwardedFont.AddCharacter('0', new PhantomRect(0f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('1', new PhantomRect(0.078125f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('2', new PhantomRect(0.15625f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('3', new PhantomRect(0.234375f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('4', new PhantomRect(0.3125f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('5', new PhantomRect(0.390625f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('6', new PhantomRect(0.46875f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('7', new PhantomRect(0.546875f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('8', new PhantomRect(0.625f, 0f, 0.078125f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('9', new PhantomRect(0.703125f, 0f, 0.078125f, 0.8515625f));
            // '$', ',' and '.' sit in cells 10, 11 and 12 (0.78125, 0.859375, 0.9375) but use
            // narrower widths, about 57 px for '$' and 27 px for the punctuation.
            pfFreeSpinsAwardedFont.AddCharacter('$', new PhantomRect(0.78125f, 0f, 0.055664062f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter(',', new PhantomRect(0.859375f, 0f, 0.026367188f, 0.8515625f));
            pfFreeSpinsAwardedFont.AddCharacter('.', new PhantomRect(0.9375f, 0f, 0.026367188f, 0.8515625f));
            
            // Variable-width sheet whose glyphs are packed edge to edge: each x is the previous x
            // plus its width, e.g. '+' starts at 0.0674, the width of '$', and ',' at 0.0674 +
            // 0.0625 = 0.1299.
            pFont_MoreFreeSpinsFont = new PhantomFont(t2d_MoreFreeSpinsFont,
                                                    1024f,
                                                    128f);

            pFont_MoreFreeSpinsFont.AddCharacter('$', new PhantomRect(0f, 0f, 0.0674f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('+', new PhantomRect(0.0674f, 0f, 0.0625f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter(',', new PhantomRect(0.1299f, 0f, 0.0234f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('-', new PhantomRect(0.1533f, 0f, 0.0381f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('.', new PhantomRect(0.1914f, 0f, 0.0244f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('/', new PhantomRect(0.2158f, 0f, 0.0537f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('0', new PhantomRect(0.2695f, 0f, 0.0654f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('1', new PhantomRect(0.3350f, 0f, 0.0645f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('2', new PhantomRect(0.3994f, 0f, 0.0654f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('3', new PhantomRect(0.4648f, 0f, 0.0645f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('4', new PhantomRect(0.5293f, 0f, 0.0654f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('5', new PhantomRect(0.5947f, 0f, 0.0645f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('6', new PhantomRect(0.6592f, 0f, 0.0654f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('7', new PhantomRect(0.7246f, 0f, 0.0654f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('8', new PhantomRect(0.7900f, 0f, 0.0645f, 0.9375f));
            pFont_MoreFreeSpinsFont.AddCharacter('9', new PhantomRect(0.8545f, 0f, 0.0645f, 0.9375f));

            // Dashboard digits on the shared atlas: each is 0.015625 × 1024 = 16 px wide on a 17
            // px pitch (0.33203125 − 0.3154297 ≈ 0.0166); '1' is narrowed to about 10 px and ','
            // to 48% of a digit, about 7.7 px.
            obderel5x4DashboardCreditsFont = new PhantomFont(obderelAtlasTexture,
                                                        1024f,
                                                        1024f);
            obderel5x4DashboardCreditsFont.AddCharacter('0', new PhantomRect(0.3154297f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('1', new PhantomRect(0.33203125f, 0.34960938f, 0.01f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('2', new PhantomRect(0.3486328f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('3', new PhantomRect(0.36523438f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('4', new PhantomRect(0.38183594f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('5', new PhantomRect(0.3984375f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('6', new PhantomRect(0.41503906f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('7', new PhantomRect(0.43164062f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('8', new PhantomRect(0.4482422f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter('9', new PhantomRect(0.46484375f, 0.34960938f, 0.015625f, 0.024414062f));
            obderel5x4DashboardCreditsFont.AddCharacter(',', new PhantomRect(0.4814453f, 0.34960938f, 0.015625f*0.48f, 0.024414062f));
            
            // Unlike the other fonts here, glyphs of this win-meter font are registered with one
            // integer each instead of a source rect, and only this font maps '$', '.', '+' and
            // 'x'.
            winMeter5x4LargeFont = new PhantomFont(fontWinMeterFontL,
                                                   54,
                                                   128,
                                                   15,
                                                   1024f,
                                                   128f);
            // All three win-meter fonts are told the 1280 by 720 reference used across this class.
            winMeter5x4LargeFont.SetPixelPerScreenDimensions(1280f, 720f);

            winMeter5x4LargeFont.AddCharacter('$', 37);
            winMeter5x4LargeFont.AddCharacter('.', 25);
            winMeter5x4LargeFont.AddCharacter('0', 51);
            winMeter5x4LargeFont.AddCharacter('1', 51);
            winMeter5x4LargeFont.AddCharacter('2', 51);
            winMeter5x4LargeFont.AddCharacter('3', 51);
            winMeter5x4LargeFont.AddCharacter('4', 51);
            winMeter5x4LargeFont.AddCharacter('5', 51);
            winMeter5x4LargeFont.AddCharacter('6', 51);
            winMeter5x4LargeFont.AddCharacter('7', 51);
            winMeter5x4LargeFont.AddCharacter('8', 51);
            winMeter5x4LargeFont.AddCharacter('9', 51);
            winMeter5x4LargeFont.AddCharacter('+', 51);
            winMeter5x4LargeFont.AddCharacter('x', 51);
            winMeter5x4LargeFont.AddCharacter(',', 26);

            // Medium digits are 0.038085938 × 1024 = 39 px wide on a 40 px pitch; the comma is
            // half that width. Only digits and ',' are mapped.
            winMeter5x4MediumFont = new PhantomFont(obderelAtlasTexture,
                                                    1024f,
                                                    1024f);
            winMeter5x4MediumFont.SetPixelPerScreenDimensions(1280f, 720f);
            winMeter5x4MediumFont.AddCharacter('0', new PhantomRect(0.0009765625f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('1', new PhantomRect(0.040039062f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('2', new PhantomRect(0.07910156f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('3', new PhantomRect(0.11816406f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('4', new PhantomRect(0.15722656f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('5', new PhantomRect(0.19628906f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('6', new PhantomRect(0.23535156f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('7', new PhantomRect(0.27441406f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('8', new PhantomRect(0.31347656f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter('9', new PhantomRect(0.35253906f, 0.69726562f, 0.038085938f, 0.0703125f));
            winMeter5x4MediumFont.AddCharacter(',', new PhantomRect(0.39160156f, 0.69726562f, 0.019085938f, 0.0703125f));

            // Small digits are 27 px wide on a 30 px pitch (0.6113281 − 0.58203125 ≈ 0.0293); only
            // digits and ',' are mapped.
            winMeter5x4SmallFont = new PhantomFont(obderelAtlasTexture,
                                                   1024f,
                                                   1024f);
            winMeter5x4SmallFont.SetPixelPerScreenDimensions(1280f, 720f);
            winMeter5x4SmallFont.AddCharacter('0', new PhantomRect(0.58203125f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('1', new PhantomRect(0.6113281f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('2', new PhantomRect(0.640625f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('3', new PhantomRect(0.6699219f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('4', new PhantomRect(0.69921875f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('5', new PhantomRect(0.7285156f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('6', new PhantomRect(0.7578125f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('7', new PhantomRect(0.7871094f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('8', new PhantomRect(0.81640625f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter('9', new PhantomRect(0.8457031f, 0.62597656f, 0.026367188f, 0.0703125f));
            winMeter5x4SmallFont.AddCharacter(',', new PhantomRect(0.875f, 0.62597656f, 0.014367187f, 0.0703125f));
        }

        /// <summary>
        /// Calls base first; needs the textures from InitPhantomTextures and the fonts from
        /// InitPhantomFonts.
        /// </summary>
        public override void InitPhantomSprites() {
            base.InitPhantomSprites();
            
            psBig_Win_Exclam_Magnificent = new PhantomSprite(ptBig_Win_Exclam_Magnificent);
            psBig_Win_Exclam_Outstanding = new PhantomSprite(ptBig_Win_Exclam_Outstanding);
            psBig_Win_Exclam_Terrific = new PhantomSprite(ptBig_Win_Exclam_Terrific);
            psBig_Win_Exclam_Unbelievable = new PhantomSprite(ptBig_Win_Exclam_Unbelievable);

            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 =
                new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09);

            psBig_Win_Title_BigWin = new PhantomSprite(ptBig_Win_Title_BigWin);
            psBig_Win_Title_MegaWin = new PhantomSprite(ptBig_Win_Title_MegaWin);
            psBig_Win_Title_SuperBigWin = new PhantomSprite(ptBig_Win_Title_SuperBigWin);

            // Text sprites begin with empty text and fade 0, so nothing shows until code sets both
            // text and fade.
            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 =
                new PhantomSprite("",
                                  pfFreeSpinsAwardedFont);
            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109.SetMidPosition(0.5f, 0.5f);
            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109.SetFadeLevel(0f);
            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109.SetScale(0.3f);

            psFreeSpinsAwarded = new PhantomSprite("",
                                                   pfFreeSpinsAwardedFont);
            psFreeSpinsAwarded.SetMidPosition(0.5f, 0.15f);
            psFreeSpinsAwarded.SetFadeLevel(0f);
            
            // The award caption is scaled 1.2 and placed at 0.3 of screen height; HandleInput
            // hides it when the start button is pressed.
            psBig_Win_GP_AwardText_FreeSpins = new PhantomSprite(ptBig_Win_GP_AwardText_FreeSpins);
            psBig_Win_GP_AwardText_FreeSpins.SetMidPosition(0.5f, 0.3f);
            psBig_Win_GP_AwardText_FreeSpins.SetScale(1.2f);
            psBig_Win_GP_AwardText_FreeSpins.SetFadeLevel(0f);

            psBig_Win_TallyAwardOverlay = new PhantomSprite(ptBig_Win_TallyAwardOverlay);
            psBig_Win_TallyAwardOverlay.SetMidPosition(0.5f, 0.5f);
            psBig_Win_TallyAwardOverlay.SetFadeLevel(0f);
            psBig_Win_TallyAwardOverlay.SetScale(1f);

            // Both dummies use the tally texture only because a sprite needs one; they serve as
            // timers.
            ps_DummySprite = new PhantomSprite(ptBig_Win_TallyAwardOverlay);
            ps_DummySprite.SetFadeLevel(0f);

            pSprite_Dummy = new PhantomSprite(ptBig_Win_TallyAwardOverlay);
            
            psFreeSpinWinAmount = new PhantomSprite("",
                                                   pfFreeSpinsAwardedFont);
            // The win amount is placed 0.05 further along y than the tally overlay's center and
            // held within 0.4 of screen width, so long amounts stay inside the overlay.
            psFreeSpinWinAmount.SetMidPosition(psBig_Win_TallyAwardOverlay.GetMidPosition().x, psBig_Win_TallyAwardOverlay.GetMidPosition().y + 0.05f);
            psFreeSpinWinAmount.SetFadeLevel(0f);
            psFreeSpinWinAmount.SetDrawWithinWidth(0.4f);

            // From here on HandleInput hit-tests the start button against this 0.412 by 0.42 rect
            // centered at 0.5, 0.5, the same center at which the three button sprites are placed
            // below.
            ctsbDrawRect = PhantomUtil.CreateRectFromCenterCoord(0.5f, 0.5f, 0.41203123f, 0.42f);
            
            psClickToStartButtonBasic = new PhantomSprite(ptClickToStartButtonBasic);
            psClickToStartButtonBasic.SetMidPosition(0.5f, 0.5f);
            psClickToStartButtonBasic.SetFadeLevel(0f);
            
            psClickToStartButtonHover = new PhantomSprite(ptClickToStartButtonHover);
            psClickToStartButtonHover.SetMidPosition(0.5f, 0.5f);
            psClickToStartButtonHover.SetFadeLevel(0f);
            
            psClickToStartButtonClick = new PhantomSprite(ptClickToStartButtonClick);
            psClickToStartButtonClick.SetMidPosition(0.5f, 0.5f);
            psClickToStartButtonClick.SetFadeLevel(0f);
            
            // Oval and banner share scale 0.91 by 0.8 and center 0.63, 0.55; their text sprites
            // start as "10" and are replaced before use by PlayRetriggerAnimation.
            bonusRetriggerOvalSprite = new PhantomSprite(bonusRetriggerOvalTexture);
            bonusRetriggerOvalSprite.SetXScale(0.91f);
            bonusRetriggerOvalSprite.SetYScale(0.8f);
            bonusRetriggerOvalSprite.SetMidPosition(0.63f, 0.55f);
            bonusRetriggerOvalSprite.SetFadeLevel(0f);
            bonusRetriggerTextSprite = new PhantomSprite("10", pfFreeSpinsAwardedFont);
            bonusRetriggerTextSprite.SetMidPositionXY(0.5f, 0.25f);
            bonusRetriggerTextSprite.SetFadeLevel(0f);
            
            pSprite_MoreFreeSpinsBanner = new PhantomSprite(pTexture_MoreFreeSpinsBanner);
            pSprite_MoreFreeSpinsBanner.SetXScale(0.91f);
            pSprite_MoreFreeSpinsBanner.SetYScale(0.8f);
            pSprite_MoreFreeSpinsBanner.SetMidPosition(0.63f, 0.55f);
            pSprite_MoreFreeSpinsBanner.SetFadeLevel(0f);
            pSprite_TextMoreFreeSpins = new PhantomSprite("10", pFont_MoreFreeSpinsFont);
            pSprite_TextMoreFreeSpins.SetMidPositionXY(0.5f, 0.25f);
            pSprite_TextMoreFreeSpins.SetFadeLevel(0f);
            
            // InitAllOtherAssets sets this particle position again to 0.78, 0.91; whichever of the
            // two runs later decides where it ends up.
            playButtonParticleSprite.SetMidPosition(new PhantomPoint(0.85f, 0.92f));
        }

        /// <summary>
        /// Replaces the base buttons rather than adding to them: pm, menuButton and the base bet
        /// buttons are nulled, and this method does not call base.InitButtons.
        /// </summary>
        public override void InitButtons() {
            pm = null;
            menuButton = null;

            decreaseBetButton = null;
            increaseBetButton = null;
            
            PhantomRect normalRect;
            PhantomRect mouseOverRect;
            PhantomRect mouseOverUVRect;
            PhantomRect outOfClickUVRect;
            PhantomRect maxBetFlashUVRect;
            
            // One local is reused as scratch for four rects; each button gets it as both normal
            // and mouse-over rect, so the hit area does not change on hover.
            PhantomRect hhMaxBetUpDrawRect = new PhantomRect(0.20078126f, 0.7430556f, 0.0734375f, 0.09583333f);
            pbHelpScreenButton = new PhantomButton(
                hhMaxBetUpDrawRect,
                hhMaxBetUpDrawRect,
                null,
                pTexture_DenomHilite,
                null,
                null);
            // Help and denomination buttons supply only pTexture_DenomHilite among their textures,
            // so that highlight is their only art.
            pbHelpScreenButton.buttonEventHandler = HandleMenuButton;
            pbHelpScreenButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            // Period is also read in HandleInput while paycharts show, where it advances to the
            // next paychart.
            pbHelpScreenButton.SetKeybind(KeyCode.Period);
            
            hhMaxBetUpDrawRect = new PhantomRect(0.27109376f, 0.7430556f, 0.0734375f, 0.09583333f);
            pbChangeDenomButton = new PhantomButton(
                hhMaxBetUpDrawRect,
                hhMaxBetUpDrawRect,
                null,
                pTexture_DenomHilite,
                null,
                null);
            pbChangeDenomButton.buttonEventHandler = HandleDenomButton;
            pbChangeDenomButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            pbChangeDenomButton.SetKeybind(KeyCode.I);
            
            hhMaxBetUpDrawRect = new PhantomRect(0.54296875f, 0.7861111f, 0.02421875f, 0.04027778f);
            // Both bet arrows take their three state textures from the reel-plate atlas; they have
            // no keybind.
            pbDecreaseBetButton = new PhantomButton(
                hhMaxBetUpDrawRect,
                hhMaxBetUpDrawRect,
                pTexture_DownArrow1,
                pTexture_DownArrow2,
                pTexture_DownArrow3,
                null);
            pbDecreaseBetButton.buttonEventHandler = HandleDecreaseBetButton;
            pbDecreaseBetButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);
                
            hhMaxBetUpDrawRect = new PhantomRect(0.6226562f, 0.7861111f, 0.02421875f, 0.04027778f);
            pbIncreaseBetButton = new PhantomButton(
                hhMaxBetUpDrawRect,
                hhMaxBetUpDrawRect,
                pTexture_UpArrow1,
                pTexture_UpArrow2,
                pTexture_UpArrow3,
                null);
            pbIncreaseBetButton.buttonEventHandler = HandleIncreaseBetButton;
            pbIncreaseBetButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);
                                            
            // The utility fills normal, mouse-over and two UV rects by out parameter for
            // m_eSlotType; the UV rects index into t2d_HotHotCaseButtons.
            SlotUtilityFunctions.GetOBDERELCollectButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                m_eSlotType);
            collectButton = new PhantomButton(
                normalRect,
                mouseOverRect,
                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect);
            collectButton.buttonEventHandler = HandleCashOutButtonEvent;
            collectButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);
            collectButton.SetKeybind(KeyCode.C);
            
            // Only the plus buttons get keybinds (N for bet per line, L for lines); the minus
            // buttons are mouse-only.
            SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                m_eSlotType);
            creditsPerLineMinusButton = new PhantomButton(
                normalRect,
                mouseOverRect,
                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect);
            creditsPerLineMinusButton.buttonEventHandler = HandleBetPerLineMinusButtonEvent;
            creditsPerLineMinusButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                m_eSlotType);
            creditsPerLinePlusButton = new PhantomButton(
                normalRect,
                mouseOverRect,
                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect);
            creditsPerLinePlusButton.buttonEventHandler = HandleBetPerLineButtonEvent;
            creditsPerLinePlusButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            creditsPerLinePlusButton.SetKeybind(KeyCode.N);

            SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                m_eSlotType);
            linesPlayedMinusButton = new PhantomButton(
                normalRect,
                mouseOverRect,
                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect);
            linesPlayedMinusButton.buttonEventHandler = HandleSelectLinesMinusButtonEvent;
            linesPlayedMinusButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);
            
            SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                m_eSlotType);
            linesPlayedPlusButton = new PhantomButton(
                normalRect,
                mouseOverRect,
                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect);
            linesPlayedPlusButton.buttonEventHandler = HandleSelectLinesButtonEvent;
            linesPlayedPlusButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            linesPlayedPlusButton.SetKeybind(KeyCode.L);

            // Max-bet, play and repeat-bet buttons all use HandlePlayRepeatBetButtonEvent and all
            // bind Space, and each also takes a flash UV rect from its utility call.
            SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                out maxBetFlashUVRect,
                m_eSlotType);
            obderelMaxBetButton = new PhantomButton(normalRect,
                                                mouseOverRect,
                                                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect,
                maxBetFlashUVRect);
            obderelMaxBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelMaxBetButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            obderelMaxBetButton.SetKeybind(KeyCode.Space);
            
            SlotUtilityFunctions.GetOBDERELPlayButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                out maxBetFlashUVRect,
                m_eSlotType);
            obderelPlayButton = new PhantomButton(normalRect,
                                                mouseOverRect,
                                                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect,
                maxBetFlashUVRect);
            obderelPlayButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelPlayButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            obderelPlayButton.SetKeybind(KeyCode.Space);
            
            SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(out normalRect,
                out mouseOverRect,
                out mouseOverUVRect,
                out outOfClickUVRect,
                out maxBetFlashUVRect,
                m_eSlotType);
            obderelRepeatBetButton = new PhantomButton(normalRect,
                                                mouseOverRect,
                                                t2d_HotHotCaseButtons,
                mouseOverUVRect,
                outOfClickUVRect,
                maxBetFlashUVRect);
            obderelRepeatBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelRepeatBetButton.SetEventSounds(mousePressSample,
                                            mouseReleaseSample,
                                            mouseOverSample);

            obderelRepeatBetButton.SetKeybind(KeyCode.Space);
    }

        /// <summary>
        /// Calls base first and then sets scaleLength, so the base cannot leave a different tween
        /// length in place.
        /// </summary>
        public override void InitPreAssetVariables() {
            base.InitPreAssetVariables();
            scaleLength = 500f;
        }

        /// <summary>
        /// Anchors are normalized screen points and every text is centered on its anchor both ways.
        /// </summary>
        public override void InitPhantomTexts() {
            base.InitPhantomTexts();
            betText = new PhantomText(obderelDashboardCreditsFont);
            betText.SetCenterAligned();
            betText.SetMiddleAligned();
            betText.SetAnchorPosition(new PhantomPoint(0.5949219f, 0.8138889f));

            creditsText = new PhantomText(obderelDashboardCreditsFont);
            creditsText.SetCenterAligned();
            creditsText.SetMiddleAligned();
            creditsText.SetAnchorPosition(new PhantomPoint(0.4675781f, 0.8138889f));
            
            freeSpinsRemainingText = new PhantomText(winMeter5x4LargeFont);
            freeSpinsRemainingText.SetCenterAligned();
            freeSpinsRemainingText.SetMiddleAligned();
            freeSpinsRemainingText.SetAnchorPosition(new PhantomPoint(0.23632812f, 0.79097223f));
            // winText's anchor and font set here are only initial; RenderCreditAndBetInformation
            // reassigns both every frame from the length of the win string.
            winText = new PhantomText(winMeter5x4SmallFont);
            winText.SetCenterAligned();
            winText.SetMiddleAligned();
            winText.SetAnchorPosition(new PhantomPoint(0.7453125f, 0.79097223f));

            // Big-win text sits near the top center; RenderGameOverlay narrows its x scale so it
            // fits.
            bigWinText = new PhantomText(winMeter5x4LargeFont);
            bigWinText.SetMiddleAligned();
            bigWinText.SetCenterAligned();
            bigWinText.SetAnchorPosition(0.50039065f, 0.07777778f);
        }

        /// <summary>
        /// Bonus ID that HandleInput compares with GetCurrentBonusID before the start button
        /// reacts; subclasses override it.
        /// </summary>
        public virtual int GetFreeSpinValue() {
            return 0;
        }
        
        /// <summary>
        /// Enable flags change only while the render state is SHOWING_GAME; in other states each
        /// button keeps the flag it had.
        /// </summary>
        public override void RenderReelPlateButtons() {
            if (m_eRenderState == RenderStates.SHOWING_GAME) {
                // Help and denomination buttons follow OkToFireCashOut, the bet arrows follow
                // OkToFireBetOneCredit, and all need input enabled and retail buttons configured.
                pbHelpScreenButton.SetEnabled(
                    !bInputDisabled && OkToFireCashOut() && CONFIG_UseRetailDashBoardButtons);
                pbChangeDenomButton.SetEnabled(
                    !bInputDisabled && OkToFireCashOut() && CONFIG_UseRetailDashBoardButtons);
                
                pbDecreaseBetButton.SetEnabled(
                    !bInputDisabled && OkToFireBetOneCredit() && CONFIG_UseRetailDashBoardButtons);
                pbIncreaseBetButton.SetEnabled(
                    !bInputDisabled && OkToFireBetOneCredit() && CONFIG_UseRetailDashBoardButtons);
            }

            // The help button and both arrows are drawn only outside free spins.
            if (!IsDoingFreeSpins) {
                pbHelpScreenButton.Draw();
                pbDecreaseBetButton.Draw();
                pbIncreaseBetButton.Draw();
            }
        }
        
        /// <summary>
        /// Fades the oval and its count in over 250 ms and starts fading them out 1900 ms later;
        /// called at time 10000 they appear by 10250 and are gone by 12150.
        /// </summary>
        public void PlayRetriggerAnimation(int numberOfFreeSpinsWon) {
            int numSpins = numberOfFreeSpinsWon;
            float time = PhantomUtil.PhantomGetTimeMS();
            bonusRetriggerOvalSprite.QueueFade(time, 0f, 1f, 250f);
            bonusRetriggerOvalSprite.QueueFade(time + 1900f, 1f, 0f, 250f);
            bonusRetriggerTextSprite.SetText(numSpins.ToString());
            bonusRetriggerTextSprite.QueueFade(time, 0f, 1f, 250f);
            bonusRetriggerTextSprite.QueueFade(time + 1900f, 1f, 0f, 250f);
        }
        
        /// <summary>
        /// Polls buttons, handles bonus, paychart and free-spin clicks, keyboard shortcuts and the
        /// free-spin start button, in that order, once per call.
        /// </summary>
        public override void HandleInput() {
            // Buttons are polled only while the game screen shows and retail buttons are
            // configured.
            if (m_eRenderState == RenderStates.SHOWING_GAME && CONFIG_UseRetailDashBoardButtons) {
                collectButton.Update();
                linesPlayedPlusButton.Update();
                creditsPerLinePlusButton.Update();
                obderelMaxBetButton.Update();
                obderelPlayButton.Update();
                obderelRepeatBetButton.Update();
                
                pbHelpScreenButton.Update();
                pbChangeDenomButton.Update();
                pbDecreaseBetButton.Update();
                pbIncreaseBetButton.Update();
                linesPlayedMinusButton.Update();
                creditsPerLineMinusButton.Update();
            }
            
            // Mouse position read once here for the click tests that follow.
            PhantomPoint currentMouseCoords = PhantomUtil.GetCurrentMouseCoord();
            
        HandleCheatInput();

            // Bonus, paychart and free-spin click handling are exclusive of each other; bonus
            // input takes priority.
            if (m_eRenderState == RenderStates.SHOWING_BONUS) {
                HandleBonusInput();
            } else if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS) {
                if (Input.GetMouseButtonUp(0)) {
                    if (PhantomUtil.IsPointInRect(currentMouseCoords, nextPaychartRect)) {
                        FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                    } else if (PhantomUtil.IsPointInRect(currentMouseCoords, previousPaychartRect)) {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    } else if (PhantomUtil.IsPointInRect(currentMouseCoords, closePaychartRect)) {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }
            } else if (IsDoingFreeSpins) {
                // During free spins any left release fires the next spin unless the cheat window
                // holds play between spins.
                if (Input.GetMouseButtonUp(0) && !CheatWindow.IsPausedBetweenFreeSpins()) {
                    FireAction(SlotActions.PLAY_REPEAT_BET);
                }
            }
            
            // The paychart hover rects are in help-screen sub-region coordinates, so the draw
            // region is switched before the mouse is read again and put back after.
            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS) {
                PhantomRect unscaledDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
                if (useHelpScreenSubRegion) {
                    DrawUtils.SetDrawRegion(helpScreenSubRegion);
                }
            
                currentMouseCoords = PhantomUtil.GetCurrentMouseCoord();
            
                if (paychartPrevButtonMORect.Contains(currentMouseCoords)) {
                    if (Input.GetMouseButtonUp(0)) {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    }
                } else if (paychartReturnButtonMORect.Contains(currentMouseCoords)) {
                    if (Input.GetMouseButtonUp(0)) {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                } else if (paychartNextButtonMORect.Contains(currentMouseCoords)) {
                    if (Input.GetMouseButtonUp(0)) {
                        FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                    }
                }
            
                if (useHelpScreenSubRegion) {
                    DrawUtils.SetDrawRegion(unscaledDrawRegion);
                }
            }
            
            // M fires MAX_BET in every render state.
            if (Input.GetKeyUp(KeyCode.M)) {
                FireAction(SlotActions.MAX_BET);
            }
            
            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS) {
                // Comma steps back one paychart, or closes the paycharts from the first one (index
                // 0).
                if (Input.GetKeyUp(KeyCode.Comma)) {
                    if (m_iCurrentPaychartIndex != 0) {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    } else {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }
            
                if (Input.GetKeyUp(KeyCode.Period)) {
                    FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                }
            }
            
            // The start button responds only when the current bonus is the free-spin bonus,
            // UpdateFreeSpinsTriggeredState has made it clickable, and the mouse is inside
            // ctsbDrawRect.
            if (GetCurrentBonusID() == GetFreeSpinValue() && clickable
                                  && ctsbDrawRect.Contains(PhantomUtil.GetCurrentMouseCoord()) && clickable) {
                // While held the click frame shows and the award caption and count are hidden;
                // otherwise hovering shows the hover frame.
                if (Input.GetMouseButtonDown(0)) {
                    StartButton.Play();
                    psClickToStartButtonBasic.SetFadeLevel(0f);
                    psClickToStartButtonHover.SetFadeLevel(0f);
                    psClickToStartButtonClick.SetFadeLevel(1f);
                    psFreeSpinsAwarded.SetFadeLevel(0f);
                    psBig_Win_GP_AwardText_FreeSpins.SetFadeLevel(0f);
                } else {
                    psClickToStartButtonHover.SetFadeLevel(1f);
                    psClickToStartButtonBasic.SetFadeLevel(0f);
                    psClickToStartButtonClick.SetFadeLevel(0f);
                }

                // On release every start-button sprite and caption is hidden and both flags
                // cleared, so a second click does nothing. The flip is queued before the grow back
                // to scale 1, so it runs first; with an empty queue the flip starts now and the
                // grow 500 ms later, just as the flip's two 250 ms halves end.
                if (Input.GetMouseButtonUp(0) && isOkToClick) {
                    isClickToStartFSButtonPressed = true;
                    
                    psClickToStartButtonHover.SetFadeLevel(0f);
                    psClickToStartButtonBasic.SetFadeLevel(0f);
                    psClickToStartButtonClick.SetFadeLevel(0f);
                    psBig_Win_GP_AwardText_FreeSpins.SetFadeLevel(0f);
                    psFreeSpinsAwarded.SetFadeLevel(0f);
                    
                    clickable = false;
                    isOkToClick = false;
                    FlipReels();
                    ScaleReels(1f, 1f, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                }
            }
        }
        
        /// <summary>
        /// Draws the meter background, free-spin count, credits, bet and win, then the dashboard
        /// buttons on top.
        /// </summary>
        public override void RenderCreditAndBetInformation() {
            RenderTransform denomPlusMinusTransform = new RenderTransform();
            denomPlusMinusTransform.globalScale = 0.55f;
            
            // The free-spin meter replaces the bottom meter while free spins run.
            if (!CONFIG_UseNonBaseUI) {
                if (!IsDoingFreeSpins) {
                    pTexture_BottomMeter.DrawMid(ppDashboardMid, rtDashboardTrans);
                } else {
                    pTexture_FreeSpinMeter.DrawMid(ppDashboardMid, rtDashboardTrans);
                }
            }

            // Remaining free spins, drawn at 0.55 scale.
            if (IsDoingFreeSpins) {
                freeSpinsRemainingText.SetText(m_iNumberOfFreeSpins.ToString());
                freeSpinsRemainingText.Draw(denomPlusMinusTransform);
            }

            bShowingWinAnimation = false;
            
            
            // Credits string from the shared formatter; CONFIG_usingCredits switches between
            // credit and currency formatting through its two boolean arguments.
            creditsText.SetText(PhantomSlotUtil.GetCreditsString(
                m_iCredits,
                m_eCurrentDenomination,
                !CONFIG_usingCredits,
                false,
                CONFIG_usingCredits,
                m_iBetPerLine));
            creditsText.Draw(null);
            
            RenderTransform scaleTransform = new RenderTransform();
            scaleTransform.xScale = 0.8f;
            
            // Total bet is bet per line times lines bet, for example 2 × 25 = 50 formatted the
            // same way as credits.
            betText.SetText(PhantomSlotUtil.GetCreditsString(
                m_iBetPerLine * m_iPaylinesBetCount, 
                m_eCurrentDenomination,
                !CONFIG_usingCredits,
                false,
                CONFIG_usingCredits,
                m_iBetPerLine));
            betText.Draw(scaleTransform);
            
            if (bShowingWinAnimation) {
                if (PhantomUtil.PhantomGetTimeMS() - lastWinAnimUpdateTime > 77f) {
                    if (++currentWinAnimFrame >= 13) {
                        currentWinAnimFrame = 0;
                        bWinAnimFirstLoop = false;
                    }

                    lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
                }

                if (bWinAnimFirstLoop) {
                    RenderTransform rt = new RenderTransform();
                    rt.color.a = (float) currentWinAnimFrame / 12f;

                    winAnims[currentWinAnimFrame].Draw(winAnimDrawRect, rt);
                } else {
                    winAnims[currentWinAnimFrame].Draw(winAnimDrawRect, null);
                }
            }

            // During free spins the meter shows the free-spin total plus its offset instead of the
            // last spin's win.
            long winAmount = m_iWinAmount;

            if (IsDoingFreeSpins) {
                winAmount = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
            }

            string sWinValue = PhantomSlotUtil.GetCreditsString(winAmount,
                                                                m_eCurrentDenomination,
                                                                !CONFIG_usingCredits,
                                                                false,
                                                                CONFIG_usingCredits,
                                                                m_iBetPerLine);

            // Font and anchor are chosen by string length: fewer than 4 characters use the large
            // font, 4 or 5 the medium, 6 or more the small; "250" is large, "1,250" medium,
            // "12,500" small.
            if (sWinValue.Length < 4) {
                winText.SetAnchorPosition(new PhantomPoint(0.7476562f, 0.7875f));
                winText.SetFont(winMeter5x4LargeFont);
            } else if (sWinValue.Length < 6) {
                winText.SetAnchorPosition(new PhantomPoint(0.7476562f, 0.7986111f));
                winText.SetFont(winMeter5x4MediumFont);
            } else {
                winText.SetAnchorPosition(new PhantomPoint(0.7476562f, 0.79583335f));
                winText.SetFont(winMeter5x4SmallFont);
            }

            // The win text is drawn at 0.85 of its font size.
            RenderTransform winTransform = new RenderTransform();
            winTransform.globalScale = 0.85f;
            winText.SetText(sWinValue);
            winText.Draw(winTransform);
            
            RenderReelPlateButtons();
        }

        /// <summary>
        /// Picks one message by priority: current winning line, triggered free spins or bonus,
        /// spinning outside free spins, free spins in play, else empty.
        /// </summary>
        public override void RenderDashboardInformationText() {
            if (CONFIG_UseRetailDashBoardInformationText) {
                // Uses the text and paybox color of the winning line now on show; requires at
                // least one winning line.
                if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1) {
                    SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text,
                        currentWinningLines[m_iCurrentWinningLineIndex].payboxColor);
                } else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
                    SetMessageText("BONUS!", new PhantomColor(1, 1, 1, 1));
                } else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) {
                    SetMessageText("BONUS!", new PhantomColor(1, 1, 1, 1));
                } else if (m_eGameState == GameStates.SPINNING_REELS && !IsDoingFreeSpins) {
                    SetMessageText("Good Luck!",
                        new PhantomColor(1,
                            1,
                            1,
                            1));
                } else if (IsDoingFreeSpins) {
                    SetMessageText("Bonus Reels In Play", new PhantomColor(1, 1, 1, 1));
                } else {
                    SetMessageText("",
                        new PhantomColor(1,
                            1,
                            1,
                            1));
                }

                // The message sits slightly right of center (0.515) during free spins and centered
                // otherwise.
                if (IsDoingFreeSpins) {
                    SetMessagePosition(0.515f,
                        0.755f);
                } else {
                    SetMessagePosition(0.5f,
                        0.755f);
                }
                
                // Stroke text is drawn before the center text so the center lies over it.
                obderelMessageStrokeText.Draw(null);
                obderelMessageCenterText.Draw(null);
            }
        }

        /// <summary>
        /// Draws the normal or free-spin reel plate, cross-fading between them while free spins
        /// start or end.
        /// </summary>
        public override void RenderReelPlateLayer() {
            // The plate is stretched 1.008 vertically and lowered by 0.0625 on top of the base
            // offsets.
            float dashboardHeightOffset = 1.008f;
            float reelPlateYOffsetModifier = 0.0625f;
            
            RenderTransform fadeTransform = new RenderTransform();
            fadeTransform.xScale = FiveReelSlotGame.reelPlateXScale;
            fadeTransform.yScale = FiveReelSlotGame.reelPlateYScale * dashboardHeightOffset;
            
            RenderTransform oldReelPlatetransform = new RenderTransform();
            oldReelPlatetransform.xScale = FiveReelSlotGame.reelPlateXScale;
            oldReelPlatetransform.yScale = FiveReelSlotGame.reelPlateYScale * dashboardHeightOffset;
            
            // Normal plate at full alpha with the free-spin plate over it, its alpha rising from 0
            // to 1 across 2000 ms; at 500 ms it is 0.25. Mathf.Max over a one-element array
            // returns that element, so only the upper bound of 1 is applied.
            if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
                fadeTransform.color.a = Mathf.Min(Mathf.Max(new[] {
                    GetLastStateUpdateTimeMS() / 2000f
                }), 1f);

                if (reelPlateDrawable != null) {
                    reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x +
                                              FiveReelSlotGame.reelPlateXOffset,
                        SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y +
                        FiveReelSlotGame.reelPlateYOffset + reelPlateYOffsetModifier,
                        oldReelPlatetransform);
                }

                if (freeSpinReelPlateDrawable != null) {
                    freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x +
                                                      FiveReelSlotGame.reelPlateXOffset,
                        SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y +
                        FiveReelSlotGame.reelPlateYOffset + reelPlateYOffsetModifier,
                        fadeTransform);
                }
            } else if (m_eGameState == GameStates.TRANSITION_OUT_OF_FREE_SPINS) {
                // Same cross-fade in reverse: the free-spin plate's alpha is 1 minus the same
                // ramp, so it fades out over 2000 ms.
                fadeTransform.color.a = 1f - Mathf.Min(Mathf.Max(new[] {
                    GetLastStateUpdateTimeMS() / 2000f
                }), 1f);

                if (reelPlateDrawable != null) {
                    reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x +
                                              FiveReelSlotGame.reelPlateXOffset,
                        SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y +
                        FiveReelSlotGame.reelPlateYOffset + reelPlateYOffsetModifier,
                        oldReelPlatetransform);
                }

                if (freeSpinReelPlateDrawable != null) {
                    freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x +
                                                      FiveReelSlotGame.reelPlateXOffset,
                        SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y +
                        FiveReelSlotGame.reelPlateYOffset + reelPlateYOffsetModifier,
                        fadeTransform);
                }
            } else if (IsDoingFreeSpins) {
                // During free spins the free-spin plate is drawn if present, otherwise the normal
                // plate.
                if (freeSpinReelPlateDrawable != null) {
                    freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x +
                                                      FiveReelSlotGame.reelPlateXOffset,
                        SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y +
                        FiveReelSlotGame.reelPlateYOffset + reelPlateYOffsetModifier,
                        oldReelPlatetransform);
                } else if (reelPlateDrawable != null) {
                    reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x +
                                              FiveReelSlotGame.reelPlateXOffset,
                        SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y +
                        FiveReelSlotGame.reelPlateYOffset + reelPlateYOffsetModifier,
                        oldReelPlatetransform);
                }
            } else {
                if (reelPlateDrawable != null) {
                    reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x +
                                              FiveReelSlotGame.reelPlateXOffset,
                        SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y +
                        FiveReelSlotGame.reelPlateYOffset + reelPlateYOffsetModifier,
                        oldReelPlatetransform);
                }
            }
        }
        
        /// <summary>
        /// Either defers to the base or draws the pay-glass image for indices 0 to 10; any other
        /// index draws nothing.
        /// </summary>
        public override void RenderPaycharts() {
            if (useBaseClassFunctionality) {
                base.RenderPaycharts();
            } else {
                PhantomRect drawRect = SlotUtilityFunctions.GetPayGlassDrawRect(m_eSlotType);
                
                if (m_iCurrentPaychartIndex == 0) {
                    payglass1Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 1) {
                    payglass2Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 2) {
                    payglass3Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 3) {
                    payglass4Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 4) {
                    payglass5Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 5) {
                    payglass6Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 6) {
                    payglass7Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 7) {
                    payglass8Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 8) {
                    payglass9Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 9) {
                    payglass10Drawable.Draw(drawRect);
                } else if (m_iCurrentPaychartIndex == 10) {
                    payglass11Drawable.Draw(drawRect);
                }
            }
        }

        /// <summary>
        /// Passed as the last argument of the free-spin music fade in StartCountup; 0 here.
        /// </summary>
        public override int GetFreeSpinMusicVolumeDuringBangup() {
            return 0;
        }
        
        /// <summary>
        /// Starts the win countup: announces the payout, adds the win to the pending payout, picks
        /// the next game state, and starts animations and sounds.
        /// </summary>
        public override void StartCountup() {
            // Free-spin music fades only when this spin has winning lines.
            if (IsDoingFreeSpins && currentWinningLines.Size() > 0) {
                m_pSampleFreeSpinMusic.SetFade(250f,
                    100f,
                    GetFreeSpinMusicVolumeDuringBangup());
            }

            // Payout event carries total win and bet, denomination, dream-world and free-spin
            // flags, whether the spin was paid for, and the last math seed.
            SlotEventDispatcher.Broadcast(new SlotEventPayout(GetTotalWinAmount(),
                GetTotalBetAmount(),
                (int) m_eCurrentDenomination,
                bDreamWorld,
                IsDoingFreeSpins,
                PaidForSpin(),
                SlotMathSeedProvider.GetLastSeedUsed()));

            long winAmount = GetTotalWinAmount();

            // Adds to, rather than replaces, the credits still to pay out.
            m_i64CreditsToPayout += winAmount;
            
            // Positive totals go to HandleWinningSpin, zero to HandleLosingSpin, and a negative
            // total to neither.
            if (GetTotalWinAmount() > 0) {
                HandleWinningSpin();
            } else if (GetTotalWinAmount() == 0) {
                HandleLosingSpin();
            }

            // Session stats count only spins outside free spins.
            if (!IsDoingFreeSpins) {
                UpdateSessionStats(PaidForSpin());
            }
            
            // Anything to pay or any winning line shows payouts from the first line; a free spin
            // with nothing shows SHOWING_PAYOUTS with all lines marked shown so play moves on;
            // otherwise the game returns to bet placement and checks payout status.
            if (m_i64CreditsToPayout > 0 || currentWinningLines.Size() > 0) {
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                
                m_iCurrentWinningLineIndex = 0;
                
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
                m_bShownAllWinningPaylines = false;

                m_bChangedPaylines = true;
                m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                // The payline renderer and the change timer are both reset so the first winning
                // line starts its display from now.
                paylineRenderer.SetLastPaylineChangedTime5x4();
                
                SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines,
                    m_iCurrentWinningLineIndex,
                    false));

                // Insta-spins skip symbol animation and winning-symbol sounds.
                if (!bInstaSpinsEnabled) {
                    SetAllWinningSymbolsToAnimate();
                    RestartSymbolAnimations();
                    PlayWinningSymbolSound();
                }
                
                if (m_i64CreditsToPayout > 0) {
                    if (!bInstaSpinsEnabled) {
                        PlayPayingOutSound();
                    }

                    // During a big win the payout loop is muted; RenderGameOverlay fades it back
                    // in 7000 ms after the big win began.
                    if (bShowingBigWin) {
                        payoutMusic.SetVolume(0);
                    }
                }
            } else if (IsDoingFreeSpins) {
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                m_bShownAllWinningPaylines = true;
            } else {
                m_eGameState = GameStates.PLACING_BETS;
                m_bShownAllWinningPaylines = true;
                CheckPayoutStatus();
            }
            
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            
            if (winAmount > 100) {
                bShowingWinAnimation = true;
                bWinAnimFirstLoop = true;
                currentWinAnimFrame = 0;
            }
        }
        
        /// <summary>
        /// Enters the bonus-triggered state using the last entry of m_CurrentBonusStack; LINQ Last
        /// throws InvalidOperationException when that stack is empty, so a bonus must be on it.
        /// </summary>
        public override void TriggerBonus() {
            m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;
            m_i64BonusWinAmount = 0;

            InitBonusTriggered();

            // A positive show time animates the triggering symbols on the bonus line; otherwise
            // the timer is zeroed and the triggered state is advanced at once.
            if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0) {
                RestartSymbolAnimations();
                SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack.Last().line);
            } else {
                m_fStateUpdateTimer = 0f;
                UpdateBonusTriggeredState();
            }

            paylineRenderer.SetLastPaylineChangedTime5x4();
            m_bChangedPaylines = true;
            m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();

            // The state timer is taken after setup, so later checks measure from here.
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// Chooses the anticipation sound, plays it and starts the anticipation animation for the
        /// given reel; skill stops suppress all of it.
        /// </summary>
        public override void DoReelAnticipation(int reel) {
            bool anticipationSoundAlreadyPlaying = false;
            
            // The feature sound is used for one call only: the flag is cleared here and the next
            // call returns to the stretched sound.
            if (bUsingFeatureAnticipationSound) {
                anticipationSound = GPlus2Anticipation2;
                bUsingFeatureAnticipationSound = false;
                anticipationSoundAlreadyPlaying = true;
            } else {
                anticipationSound = GPlus2AnticStretched;
            }

            if (!m_bDoingSkillStop) {
                // The feature sound is started only when not already playing; the stretched sound
                // is played on every call.
                if (anticipationSoundAlreadyPlaying) {
                    if (anticipationSoundAlreadyPlaying &&
                        !anticipationSound.IsPlaying()) {
                        anticipationSound.Play();
                    }
                } else if (!anticipationSoundAlreadyPlaying) {
                    anticipationSound.Play();
                }

                // RenderGameOverlay draws the anticipation animation at row 2 of anticipationReel
                // while this flag is set; spin music fades over 100.
                bDoingAnticipation = true;
                anticipationReel = reel;
                anticipationAnimatingTileMap.StartAnimating();
                spinMusic.SetFadeOut(100);
            }
        }
        
        /// <summary>
        /// Calls base first, then plays the reel-stop sound unless insta-spins are on.
        /// </summary>
        public override void HandleReelLandedEvent(int reel, int row) {
            base.HandleReelLandedEvent(reel, row);

            int i;
            int symCount = 0;
            
            for (i = 0; i <= reel; i++) {
                symCount += GetNumberOfSymbolsOnReel(i, GetBonusSymbol());
            }

            if (!this.bInstaSpinsEnabled) {
                reelstop.Play();
            }
        }

        /// <summary>
        /// Places symbols on a grid that scales around xTransPos, yTransPos: reels are 174 px apart
        /// on a 1280 width, centered on reel 2, and rows 120 px apart on a 720 height, centered on
        /// slot 2 and raised 50 px. At scale 1 reel 0 is 2 × 0.1359 = 0.272 left of center; at 0.5
        /// it is 0.136.
        /// </summary>
        public virtual PhantomPoint GetScalableSymbolMidPosition(int reel, int idx, SlotTypes slotType) {
            return new PhantomPoint(xTransPos + ((reel - 2) * 174f/1280f) * xTransScale + SlotUtilityFunctions.GetSymbolOffset().x,
                    yTransPos - (50f/720f) * yTransScale + ((idx - 2) * 120f/720f) * yTransScale + SlotUtilityFunctions.GetSymbolOffset().y);
        }

        /// <summary>
        /// Clip rect of 870 by 480 reference pixels, scaled with the grid and centered 10 px below
        /// the grid center; at scale 0.5 it covers about 0.340 by 0.333 of the screen.
        /// </summary>
        public virtual PhantomRect GetScalableSlotReelsClipRect(SlotTypes slotType) {
            return PhantomUtil.CreateRectFromCenterCoord(xTransPos,
                                                         yTransPos + (10f/720f) * yTransScale,
                                                         (870f / 1280f) * xTransScale,
                                                         (480f/720f) * yTransScale);
        }

        /// <summary>
        /// Saved reels use the same scalable layout as the live ones.
        /// </summary>
        public override void RenderSavedSymbolsLayer() {
            Render5x4SavedSymbolsLayer();
        }
        
        /// <summary>
        /// Draws symbols with the current scale, then advances position and scale, so each change
        /// shows on the next frame.
        /// </summary>
        public override void RenderSymbolsLayer() {
            Render5x4SymbolsLayer();
            
            AdjustPos();

            switch (reelState) {
                case REEL_STATE_NEUTRAL:
                    // A new tween starts only from NEUTRAL, which keeps queued tweens from
                    // overlapping.
                    if (scalingQueue.Size() > 0) {
                        float[] vals = scalingQueue.PopFront();
                        reelState = (int) vals[0];
                        xTransTargetScale = vals[1];
                        yTransTargetScale = vals[2];
                        xTransTargetPos = vals[3];
                        yTransTargetPos = vals[4];
                        xTransOriginScale = vals[5];
                        yTransOriginScale = vals[6];
                        scaleStartTime = vals[7];
                        
                        // Position tweens start from where the grid is now, not from a stored
                        // origin, so a move continues smoothly from any earlier one.
                        xTransOriginPos = xTransPos;
                        yTransOriginPos = yTransPos;

                        // A flip always begins with the squeeze half.
                        if (reelState == REEL_STATE_FLIPPING) {
                            reelSubState = REEL_SUB_STATE_INHALE;
                        }
                    }

                    break;
                // Linear tween over scaleLength; once the time fraction reaches 1 both values
                // equal their targets, so the state always ends. Example: 1 to 0.5 gives 0.75 at
                // 250 ms and ends at 500 ms.
                case REEL_STATE_SHRINKING:
                    xTransScale = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(xTransTargetScale - xTransOriginScale) + xTransOriginScale;
                    yTransScale = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(yTransTargetScale - yTransOriginScale) + yTransOriginScale;

                    if (xTransScale <= xTransTargetScale && yTransScale <= yTransTargetScale) {
                        reelState = REEL_STATE_NEUTRAL;
                        xTransScale = xTransTargetScale;
                        yTransScale = yTransTargetScale;
                    }
                    
                    break;
                // Same tween for growth; an entry whose target equals its origin ends on its first
                // frame.
                case REEL_STATE_GROWING:
                    xTransScale = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(xTransTargetScale - xTransOriginScale) + xTransOriginScale;
                    yTransScale = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(yTransTargetScale - yTransOriginScale) + yTransOriginScale;

                    if (xTransScale >= xTransTargetScale && yTransScale >= yTransTargetScale) {
                        reelState = REEL_STATE_NEUTRAL;
                        xTransScale = xTransTargetScale;
                        yTransScale = yTransTargetScale;
                    }
                    
                    break;
                case REEL_STATE_FLIPPING:
                    switch (reelSubState) {
                        case REEL_SUB_STATE_NEUTRAL:
                            break;
                        case REEL_SUB_STATE_INHALE:
                            // Squeeze half: only x moves, from its origin to 0 over scaleLength/2
                            // (250 ms); y is left as is.
                            xTransScale = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/(scaleLength/2), 
                                0f, 1f)*(xTransTargetScale - xTransOriginScale) + xTransOriginScale;

                            // At zero width the second half starts, targeting the current y scale,
                            // so after a flip x always matches y; from 0.5 by 0.5 the grid goes to
                            // 0 wide and back to 0.5.
                            if (xTransScale <= 0f) {
                                scaleStartTime = PhantomUtil.PhantomGetTimeMS();
                                reelSubState = REEL_SUB_STATE_EXHALE;
                                xTransTargetScale = yTransScale;
                                xTransOriginScale = 0;
                            }
                            
                            break;
                        case REEL_SUB_STATE_EXHALE:
                            float time = PhantomUtil.PhantomGetTimeMS();
                            xTransScale = Mathf.Clamp((time - scaleStartTime)/(scaleLength/2),
                                0f, 1f)*(xTransTargetScale - xTransOriginScale) + xTransOriginScale;
                                
                            // When x reaches its target the flip ends and x is set exactly to y.
                            if (xTransScale >= xTransTargetScale) {
                                reelSubState = REEL_SUB_STATE_NEUTRAL;
                                reelState = REEL_STATE_NEUTRAL;
                                xTransScale = yTransScale;
                            }
                    
                            break;
                    }
                    
                    break;
            }
        }
        
        /// <summary>
        /// Draws five reels of six slots each; slots 1 to the row count are the visible rows used
        /// for animation.
        /// </summary>
        public virtual void Render5x4SymbolsLayer() {
            int reel = 0;
            int symbol = 0;
            float x = 0;
            float y = 0;
            RenderTransform rt = new RenderTransform();

            for (reel = 0; reel < 5; reel++) {
                for (symbol = 0; symbol < 6; symbol++) {
                    // A slot is skipped when its reel's fade state is VISIBLE or the symbol is
                    // INVISIBLE.
                    if (slotReels[reel].iFadeState == ReelFadeStates.VISIBLE ||
                        slotReels[reel].slotSymbolAnimStates[symbol] == SymbolAnimStates.INVISIBLE) {
                        continue;
                    }
                    
                    // Fade alpha is elapsed time over fade length, clamped to 0..1; 150 ms into a
                    // 300 ms fade-in gives 0.5, and a fade-out gives 1 minus that.
                    if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN) {
                        rt.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer)/slotReels[reel].fFadeLength;
                    } else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT) {
                        rt.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer)/slotReels[reel].fFadeLength;
                    } else {
                        rt.color.a = 1f;
                    }

                    if (rt.color.a > 1f) {
                        rt.color.a = 1f;
                    } else if (rt.color.a < 0f) {
                        rt.color.a = 0f;
                    }

                    PhantomPoint midpoint = GetScalableSymbolMidPosition(reel, symbol, m_eSlotType);
                    
                    x = midpoint.x;
                    // The reel's spin offset is added to y so moving reels scroll through the
                    // fixed grid positions.
                    y = midpoint.y + slotReels[reel].fCurrentYOffset;

                    rt.xScale = xTransScale;
                    rt.yScale = yTransScale;
                    
                    // Animating symbols in visible rows go through RenderSymbolAnimation, unless
                    // they animate on the second layer, in which case nothing is drawn for them
                    // here.
                    if (slotReels[reel].slotSymbolAnimStates[symbol] == SymbolAnimStates.ANIMATING &&
                        symbol >= 1 && symbol <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)) {
                        if (!SymbolAnimatesOnSecondLayer(slotReels[reel].slotSymbolTypes[symbol])) {
                            RenderSymbolAnimation(slotReels[reel].slotSymbolTypes[symbol],
                                reel,
                                symbol);
                        }
                    } else {
                            // Static symbols are clipped to the scaled reel window, with the clip
                            // set and cleared around each symbol.
                            DrawUtils.SetClipRect(GetScalableSlotReelsClipRect(m_eSlotType));
                            animatingSymbols[slotReels[reel].slotSymbolTypes[symbol]].DrawMid(
                                x,
                                y,
                                false,
                                rt);
                            DrawUtils.UnSetClipRect();
                    }
                }
            }
        }
        
        /// <summary>
        /// Same drawing as Render5x4SymbolsLayer but from m_SavedReels, the reels saved by
        /// SetSavedReels when free spins begin.
        /// </summary>
        public virtual void Render5x4SavedSymbolsLayer() {
            int reel = 0;
            int symbol = 0;
            float x = 0;
            float y = 0;
            RenderTransform rt = new RenderTransform();

            for (reel = 0; reel < 5; reel++) {
                for (symbol = 0; symbol < 6; symbol++) {
                    if (m_SavedReels[reel].iFadeState == ReelFadeStates.VISIBLE ||
                        m_SavedReels[reel].slotSymbolAnimStates[symbol] == SymbolAnimStates.INVISIBLE) {
                        continue;
                    }
                    
                    if (m_SavedReels[reel].iFadeState == ReelFadeStates.FADE_IN) {
                        rt.color.a = (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reel].fFadeTimer)/m_SavedReels[reel].fFadeLength;
                    } else if (m_SavedReels[reel].iFadeState == ReelFadeStates.FADE_OUT) {
                        rt.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reel].fFadeTimer)/m_SavedReels[reel].fFadeLength;
                    } else {
                        rt.color.a = 1f;
                    }

                    if (rt.color.a > 1f) {
                        rt.color.a = 1f;
                    } else if (rt.color.a < 0f) {
                        rt.color.a = 0f;
                    }
                    
                    PhantomPoint midpoint = GetScalableSymbolMidPosition(reel, symbol, m_eSlotType);
                    
                    x = midpoint.x;
                    y = midpoint.y + m_SavedReels[reel].fCurrentYOffset;

                    rt.xScale = xTransScale;
                    rt.yScale = yTransScale;

                    if (m_SavedReels[reel].slotSymbolAnimStates[symbol] == SymbolAnimStates.ANIMATING &&
                        symbol >= 1 && symbol <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)) {
                        if (!SymbolAnimatesOnSecondLayer(m_SavedReels[reel].slotSymbolTypes[symbol])) {
                            RenderSymbolAnimation(m_SavedReels[reel].slotSymbolTypes[symbol], reel, symbol);
                        }
                    } else {
                            DrawUtils.SetClipRect(GetScalableSlotReelsClipRect(m_eSlotType));
                            animatingSymbols[m_SavedReels[reel].slotSymbolTypes[symbol]].DrawMid(x,
                                y,
                                false,
                                rt);
                            DrawUtils.UnSetClipRect();
                    }
                }
            }
        }

        /// <summary>
        /// Draws paylines, payboxes and symbol highlights for the current state; nothing is drawn
        /// while insta-spins are on.
        /// </summary>
        public override void RenderPaylineLayer() {
            if (bInstaSpinsEnabled) {
                return;
            }
            
            int i;
            WinningLineInfo winInfo;
            SlotSymbolPosition symPos = null;

            if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS &&
                m_iPaylinesBetCount > 0) {
                for (int s = 0; s < m_iPaylinesBetCount; s++) {
                    paylineRenderer.DrawPayline(s, 0, 0, true);
                }
            } else if (m_eGameState == GameStates.SHOWING_PAYOUTS ||
                m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
                if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0) {
                    winInfo = currentWinningLines[m_iCurrentWinningLineIndex];

                    // Normal paylines are drawn with their count and credits; scatter wins get a
                    // paybox on each symbol.
                    if (winInfo.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
                        paylineRenderer.DrawPayline(winInfo.paylineIndex,
                            winInfo.winningSymbolCount,
                            winInfo.creditsWon);
                    } else if (winInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
                        for (i = 0; i < winInfo.symbolsOfInterest.Size(); i++) {
                            symPos = winInfo.symbolsOfInterest[i];
                            // Payboxes appear only at full scale; the exact comparison works
                            // because every tween sets its final value exactly.
                            if (xTransScale == 1f) {
                            paylineRenderer.DrawPaybox(symPos.reel, symPos.row, winInfo.creditsWon, winInfo.payboxColor);
                            }
                        }
                    }
                }
            } else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED ||
                m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) {
                if (currentWinningLines.Size() > 0) {
                    winInfo = currentWinningLines[0];

                    if (winInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
                        for (i = 0; i < winInfo.symbolsOfInterest.Size(); i++) {
                            symPos = winInfo.symbolsOfInterest[i];
                            if (xTransScale == 1f) {
                                paylineRenderer.DrawPaybox(symPos.reel, symPos.row, winInfo.creditsWon, winInfo.payboxColor);
                            }
                        }
                    }
                }
            }

            // The highlighter is updated every frame, whether or not it draws.
            highlighter.Update();

            if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED ||
                m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
                if (currentWinningLines.Size() > 0) {
                    winInfo = currentWinningLines[0];

                    if (winInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
                        // Five reels by four rows, -1 meaning empty and 0 marking a scatter
                        // symbol; rows in symbolsOfInterest are 1-based, so a symbol at reel 2 row
                        // 1 marks [2, 0]. A row outside 1..4 throws IndexOutOfRangeException.
                        int[,] scatterPayboxes = new[,] {
                            {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }
                        };

                        for (int a = 0; a < winInfo.symbolsOfInterest.Size(); a++) {
                            scatterPayboxes[winInfo.symbolsOfInterest[a].reel,
                                winInfo.symbolsOfInterest[a].row - 1] = 0;
                        }

                        highlighter.CreateScatterHighlight(scatterPayboxes);
                        // Highlights, like payboxes, are drawn only at full scale, so none show
                        // while the grid is shrunk or flipping.
                        if (xTransScale == 1f) {
                            highlighter.Draw();
                        }
                    }
                }
            }
            
            // During payouts the current line gets a payline highlight for normal wins or a
            // scatter grid for symbol wins, built the same way as above.
            if (m_eGameState == GameStates.SHOWING_PAYOUTS ||
                m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
                if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0) {
                    winInfo = currentWinningLines[m_iCurrentWinningLineIndex];

                    if (winInfo.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
                        highlighter.CreateHighlight(winInfo.paylineIndex,
                            winInfo.winningSymbolCount);
                        if (xTransScale == 1f) {
                            highlighter.Draw();
                        }
                    } else if (winInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
                        int[,] paybox = new[,] {
                            {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }, {
                                -1, -1, -1, -1
                            }
                        };

                        for (i = 0; i < winInfo.symbolsOfInterest.Size(); i++) {
                            paybox[winInfo.symbolsOfInterest[i].reel, winInfo.symbolsOfInterest[i].row - 1] =
                                0;
                        }

                        highlighter.CreateScatterHighlight(paybox);
                        if (xTransScale == 1f) {
                            highlighter.Draw();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws an animating symbol at its scaled grid position with the reel's clamped fade
        /// alpha; unlike static symbols it is not clipped.
        /// </summary>
        public override void RenderSymbolAnimation(int symbolType, int reel, int row) {
            RenderTransform rt = new RenderTransform();
            
            if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN) {
                rt.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer)/slotReels[reel].fFadeLength;
            } else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT) {
                rt.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer)/slotReels[reel].fFadeLength;
            } else {
                rt.color.a = 1f;
            }

            if (rt.color.a > 1f) {
                rt.color.a = 1f;
            } else if (rt.color.a < 0f) {
                rt.color.a = 0f;
            }

            rt.xScale = xTransScale;
            rt.yScale = yTransScale;

            PhantomPoint midpoint = GetScalableSymbolMidPosition(reel, row, m_eSlotType);
            
            float x = midpoint.x;
            float y = midpoint.y + slotReels[reel].fCurrentYOffset;
            
            animatingSymbols[symbolType].DrawMid(x, y, true, rt);
        }
        
        /// <summary>
        /// Moves the grid position along the same time fraction as the scale tween, so position and
        /// size change together.
        /// </summary>
        private void AdjustPos() {
            // saveScale holds current minus new position: zero or less means the value is rising,
            // so it is capped at the target; otherwise it is falling and floored at the target.
            float saveScale = xTransPos - (
                                     Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(xTransTargetPos - xTransOriginPos) + xTransOriginPos
                                 );
                                 
            xTransPos = (
                                     Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(xTransTargetPos - xTransOriginPos) + xTransOriginPos
                                 );
            

            if (0 >= saveScale) {
                if (xTransPos >= xTransTargetPos) {
                    xTransPos = xTransTargetPos;
                }
            } else {
                if (xTransPos <= xTransTargetPos) {
                    xTransPos = xTransTargetPos;
                }
            }

            saveScale = yTransPos - (
                                     Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(yTransTargetPos - yTransOriginPos) + yTransOriginPos
                                 );
            // The y position follows the same rule; after a tween ends the fraction stays 1 and
            // the position stays at its target.
            yTransPos = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime)/scaleLength, 0f, 1f)*(yTransTargetPos - yTransOriginPos) + yTransOriginPos;
            
            if (0 >= saveScale) {
                if (yTransPos >= yTransTargetPos) {
                    yTransPos = yTransTargetPos;
                }
            } else {
                if (yTransPos <= yTransTargetPos) {
                    yTransPos = yTransTargetPos;
                }
            }
        }

        /// <summary>
        /// Scales around the current position.
        /// </summary>
        public virtual void ScaleReels(float xScale, float yScale) {
            ScaleReels(xScale, yScale, xTransPos, yTransPos);
        }

        public virtual void ScaleReels(float xScale, float yScale, PhantomPoint pos) {
            ScaleReels(xScale, yScale, pos.x, pos.y);
        }

        /// <summary>
        /// Direction is chosen from x alone: a smaller x than now queues SHRINKING, anything else
        /// GROWING. Origins are the scales at call time, and each entry starts scaleLength after
        /// the one ahead of it; two calls in one frame on an empty queue start now and 500 ms
        /// later.
        /// </summary>
        public virtual void ScaleReels(float xScale, float yScale, float xPos, float yPos) {
            if (xScale < xTransScale) {
                scalingQueue.PushBack(new[] {
                    REEL_STATE_SHRINKING,
                    xScale, yScale, xPos, yPos, xTransScale, yTransScale,
                    PhantomUtil.PhantomGetTimeMS() + scaleLength*scalingQueue.Size()
                });
            } else {
                scalingQueue.PushBack(new[] {
                    REEL_STATE_GROWING,
                    xScale, yScale, xPos, yPos, xTransScale, yTransScale,
                    PhantomUtil.PhantomGetTimeMS() + scaleLength*scalingQueue.Size()
                });
            }
        }

        public virtual void FlipReels() {
            FlipReels(xTransPos, yTransPos);
        }

        public virtual void FlipReels(PhantomPoint pos) {
            FlipReels(pos.x, pos.y);
        }

        /// <summary>
        /// Queues a flip toward zero width with y unchanged, timed after any entries already
        /// waiting.
        /// </summary>
        public virtual void FlipReels(float xPos, float yPos) {
            scalingQueue.PushBack(new[] {
                REEL_STATE_FLIPPING,
                0f, yTransScale, xPos, yPos, xTransScale, yTransScale,
                PhantomUtil.PhantomGetTimeMS() + scaleLength*scalingQueue.Size()
            });
        }

        /// <summary>
        /// Runs while free spins are being triggered: shrinks the reels, makes the start button
        /// clickable and blinking, and enters free spins once a flip passes its midpoint.
        /// </summary>
        public override void UpdateFreeSpinsTriggeredState() {
            // The first shrink waits for the 2500 ms dummy timer from InitFreeSpinsTriggered; the
            // timer is then re-armed for 6000 ms, and later shrink requests at 0.5 end at once
            // because target equals origin.
            if (pSprite_Dummy.ActionsComplete() && !bInstaSpinsEnabled) {
                ScaleReels(0.5f, 0.5f, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x, 0.53f);
                pSprite_Dummy.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 6000f);
            }

            // Clickable only after the second dummy timer ends (about 2050 ms) and the shrink has
            // finished exactly at 0.5; with the shrink from 2500 to 3000 ms the button becomes
            // usable about 3000 ms after the trigger.
            if (ps_DummySprite.ActionsComplete() && xTransScale == 0.5f) {
                isOkToClick = true;
                clickable = true;
            } else {
                isOkToClick = false;
                clickable = false;
            }

            // While clickable, the basic and hover frames swap every blinkLength, 1000 ms.
            if (clickable) {
                if (PhantomUtil.PhantomGetTimeMS() > blinkStartTime + blinkLength) {
                    lit = !lit;
                    blinkStartTime = PhantomUtil.PhantomGetTimeMS();
                }

                if (lit) {
                    psClickToStartButtonBasic.SetFadeLevel(1f);
                    psClickToStartButtonClick.SetFadeLevel(0f);
                    psClickToStartButtonHover.SetFadeLevel(0f);
                } else {
                    psClickToStartButtonBasic.SetFadeLevel(0f);
                    psClickToStartButtonClick.SetFadeLevel(0f);
                    psClickToStartButtonHover.SetFadeLevel(1f);
                }
            }

            // EXHALE means the flip has just passed zero width, so the switch to free spins
            // happens while the reels are edge-on: state, symbols and lines are reset, the start
            // event is broadcast, and the base reels are saved before free-spin probabilities
            // load.
            if (reelSubState == REEL_SUB_STATE_EXHALE) {
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                SetAllSymbolsState(SymbolStates.IDLE);
                ClearWinningLines();
                IsDoingFreeSpins = true;
                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
                
                SetSavedReels();
                InitFreeSpinReelProbs();
            }
        }
        
        /// <summary>
        /// Clearing the flag stops RenderGameOverlay from drawing the anticipation animation.
        /// </summary>
        public override void DoSkillStop() {
            base.DoSkillStop();

            bDoingAnticipation = false;
        }
        
        /// <summary>
        /// Creates the highlighter and payline renderer; obderel5x4Payline must already exist, and
        /// StartCountup, TriggerBonus and the payline methods need paylineRenderer.
        /// </summary>
        public override void InitAllOtherAssets() {
            highlighter = new OBDERELPaylineHighlighter(obderelPaylineSurround,
                m_eSlotType,
                m_iNumberOfPaylines);
            paylineRenderer = new OBDEREL5x4GPlusDeluxePaylineRenderer(obderel5x4Payline,
                obderelInnerPaybox,
                obderelOuterPaybox,
                obderelPaylineAnimationTileMap,
                m_eSlotType,
                m_iNumberOfPaylines);
                
            playButtonParticleSprite.SetMidPosition(new PhantomPoint(0.78f, 0.91f));
        }

        /// <summary>
        /// Evaluates the spin and starts its presentation: anti-cheat check, backward then forward
        /// line pays, scatter pays, then big-win, five-of-a-kind or a plain countup.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts) {
            m_bPaidOutThisSpin = true;

            m_bDoingSkillStop = false;
            
            // With anti-cheat on, the tracked bet per line is compared with the live value and the
            // result recorded for analytics.
            if (CONFIG_AntiCheatEnabled) {
                valueTracker_BetPerLine.DoComparisonOnValue(
                    betPerLineTrackerHandle,
                    m_iBetPerLine);
                slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
            }
            
            if (bDoPaylinePayouts) {
                DoBackwardPaylinePayouts();
                DoPaylinePayouts();
            }

            if (bDoScatterPayouts) {
                SetScatterPayout();
            }

            bool bFiveOfAKind = false;
            long winAmount = GetTotalWinAmount();

            if (!this.bInstaSpinsEnabled) {
                // A big win is at least 25 times the total bet; bet 2 on 25 lines gives 50, so
                // 1250 or more. Big wins start the sound, timer and coin spray and skip the
                // five-of-a-kind check.
                if (winAmount >= 25 * m_iBetPerLine * m_iPaylinesBetCount) {
                    bShowingBigWin = true;
                    bigWinSound.Play();
                    bigWinTimer = PhantomUtil.PhantomGetTimeMS();
                    bigWinSoundDone = false;
                    pCoinSpray.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                } else {
                    // Five of a kind needs a normal payline with five winning symbols; scatter
                    // wins never count.
                    for (int i = 0; i < currentWinningLines.Size(); i++) {
                        if (currentWinningLines[i].winningLineType == WinningLineTypes.NORMAL_PAYLINE &&
                            currentWinningLines[i].winningSymbolCount == 5) {
                            bFiveOfAKind = true;
                            break;
                        }
                    }
                }
                
                // Five of a kind shows its own animation and state in place of StartCountup.
                if (!bFiveOfAKind) {
                    StartCountup();
                } else {
                    StartFiveOfAKindAnim();
                    
                    m_eGameState = GameStates.SHOWING_FIVE_OF_A_KIND;
                    m_iCurrentWinningLineIndex = 0;
                        
                    m_bShownAllWinningPaylines = false;

                    m_bChangedPaylines = true;
                    m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                    paylineRenderer.SetLastPaylineChangedTime5x4();
                        
                    SetAllWinningSymbolsToAnimate();
                    RestartSymbolAnimations();
                    PlayWinningSymbolSound();
                }

                // Announces the first winning line whenever there is a win or a line to show.
                if (GetTotalWinAmount() > 0 || currentWinningLines.Size() > 0) {
                    m_iCurrentWinningLineIndex = 0;
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines,
                        m_iCurrentWinningLineIndex,
                        false));
                }
            } else {
                StartCountup();
            }
        }
        
        /// <summary>
        /// For each line bet, collects the symbol on each reel at the row the payline shape gives,
        /// then scores it from right to left.
        /// </summary>
        public void DoBackwardPaylinePayouts() {
            int i = 0;
            int j = 0;
            
            PhantomArrayList<int> paylineSymbols = new PhantomArrayList<int>();

            for (i = 0; i < m_iPaylinesBetCount; i++) {
                paylineSymbols.Clear();

                for (j = 0; j < m_iNumberOfReels; j++) {
                    paylineSymbols.PushBack(GetSymbolImageIndex(j, 
                        SlotUtilityFunctions.GetPaylineShape(i,
                            m_eSlotType).GetRowForReel(j)));
                }

                SetBackwardsPaylinePayout(paylineSymbols, i);
            }
        }

        /// <summary>
        /// No symbol pays backwards by default, so SetBackwardsPaylinePayout records nothing unless
        /// a subclass overrides this.
        /// </summary>
        public virtual bool SymbolPaysBackwards(int symbol) {
            return false;
        }

        /// <summary>
        /// Scores one payline from the rightmost reel leftward; only lines of fewer than five
        /// symbols whose symbol pays backwards are added.
        /// </summary>
        public void SetBackwardsPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline) {
            WinningLineInfo lineInfo = new WinningLineInfo();
            float credits = 0f;

            int symbolCount = 1;
            int wildCount = 0;
            int hasWild = 0;
            // Starts at reel index 4, so paylineSymbols must hold five entries.
            int currentSym = paylineSymbols[4];
            int temp = 0;

            if (SymbolIsWild(currentSym)) {
                wildCount = 1;
                hasWild = 1;
            }

            // The run grows while symbols match, a wild stands in for the current symbol, or a
            // leading wild gives way to the first symbol wilds count for. For [X, A, A, W, W] the
            // run is W, W, then A takes over, giving four with wildCount 2.
            for (int i = 3; i >= 0; i--) {
                if (paylineSymbols[i] == currentSym) {
                    symbolCount++;

                    if (SymbolIsWild(currentSym)) {
                        wildCount++;
                        hasWild = 1;
                    }
                } else if (SymbolIsWild(paylineSymbols[i]) && WildsCountForSymbol(currentSym)) {
                    symbolCount++;
                    hasWild = 1;
                } else if (SymbolIsWild(currentSym) && WildsCountForSymbol(paylineSymbols[i])) {
                    currentSym = paylineSymbols[i];
                    symbolCount++;
                    hasWild = 1;
                } else {
                    break;
                }
            }

            // A run of the scatter symbol scores nothing here.
            if (currentSym != GetScatterSymbol()) {
                float wildCredit = 0f;
                float credit = 0f;

                if (!SymbolIsWild(currentSym)) {
                    // Line credit is payout for the run times bet per line times the line
                    // multiplier, times the wild multiplier when a wild took part.
                    credit = GetSymbolPayout(currentSym, symbolCount)*m_iBetPerLine*GetMultiplierForPayline(payline);

                    if (hasWild > 0) {
                        credit *= GetWildMultiplier(paylineSymbols, symbolCount);
                    }
                }

                // wildCount counts only the wilds at the right end before any other symbol took
                // over, and they are scored as a run of their own.
                if (wildCount > 0) {
                    wildCredit = GetSymbolPayout(GetWildSymbol(),
                        wildCount)*m_iBetPerLine*GetMultiplierForPayline(payline);
                }

                // The better of the wild run and the symbol run wins; when neither pays the method
                // returns.
                if (wildCredit > credit) {
                    credits = wildCredit;
                    lineInfo.AddWinningSymbol(GetWildSymbol());
                    lineInfo.winningSymbolCount = wildCount;

                    temp = GetWildSymbol();
                } else if (credit > 0f) {
                    credits = credit;
                    lineInfo.AddWinningSymbol(currentSym);
                    lineInfo.winningSymbolCount = symbolCount;

                    temp = currentSym;
                } else {
                    return;
                }
            }

            
            if (credits > 0f && SymbolPaysBackwards(temp) && symbolCount < 5) {
                lineInfo.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
                lineInfo.paylineIndex = payline;
                lineInfo.isBackwardPayline = true;

                // credits is cast to long before the multipliers apply, so a fraction is dropped
                // first: 12.5 becomes 12.
                lineInfo.creditsWon = (long) credits * GetMultiplierForPayout() * m_iPowerMultiplier;
                // Line text uses the 1-based payline number.
                lineInfo.text = GetLinePayText(payline + 1,
                    lineInfo.creditsWon);
                lineInfo.payboxColor = SlotUtilityFunctions.GetPaylineColor(payline, m_eSlotType, m_iNumberOfPaylines);

                // The line-pay event reports the rank of the winning symbol, the count and whether
                // free spins run.
                SlotEventDispatcher.Broadcast(new SlotEventLinePay(iSymbolRank[temp],
                    lineInfo.winningSymbolCount,
                    IsDoingFreeSpins));
                    
                AddWinningLine(lineInfo);
            }
        }

        /// <summary>
        /// Starts the timers UpdateFreeSpinsTriggeredState waits on; insta-spins set EXHALE
        /// instead, so the next update enters free spins at once.
        /// </summary>
        public override void InitFreeSpinsTriggered() {
            if (bInstaSpinsEnabled) {
                reelSubState = REEL_SUB_STATE_EXHALE;
                return;
            }
            
            ZBELL_03a2.Play();
            // The 2500 ms timer gates the shrink; the second timer, a 50 ms action starting 2000
            // ms from now, gates clickability.
            pSprite_Dummy.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2500f);
            ps_DummySprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 2000f, 50f);
        }

        /// <summary>
        /// Begins leaving free spins: shrinks the reels to half size and shows the tally overlay
        /// with the free-spin total plus offset.
        /// </summary>
        public override void TransitionOutOfFreeSpins() {
            m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
            ClearWinningLines();
            if (!bInstaSpinsEnabled) {
                ScaleReels(0.5f, 0.5f, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x, 0.53f);
            }
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled) {
                psBig_Win_TallyAwardOverlay.SetFadeLevel(1f);

                psFreeSpinWinAmount.SetText(
                    PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount + iFreeSpinWinOffset,
                        m_eCurrentDenomination,
                        !CONFIG_usingCredits,
                        false,
                        CONFIG_usingCredits,
                        m_iBetPerLine));

                psFreeSpinWinAmount.SetFadeLevel(1f);
            }
        }

        /// <summary>
        /// Waits 3000 ms (5 ms with insta-spins), flips and regrows the reels, restores the base
        /// reels, and ends free spins once the grid is back to full size.
        /// </summary>
        public override void UpdateTransitionOutOfFreeSpinMode() {
            float lengthUntilFlip = 3000f;
            if (bInstaSpinsEnabled) {
                lengthUntilFlip = 5f;
            }
            // Hiding the overlay makes this test fail on later calls, so the flip and grow are
            // queued only once.
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > lengthUntilFlip &&
                (psBig_Win_TallyAwardOverlay.GetFadeLevel() == 1f || bInstaSpinsEnabled)) {
                if (!bInstaSpinsEnabled) {
                    psBig_Win_TallyAwardOverlay.SetFadeLevel(0f);
                    psFreeSpinWinAmount.SetFadeLevel(0f);

                    FlipReels();
                    ScaleReels(1f, 1f, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                }

                ClearWinningLines();
            }

            // Restores base probabilities and reels while the flip is in its second half, when the
            // reels are squeezed out of view.
            if (reelSubState == REEL_SUB_STATE_EXHALE) {
                InitReelProbs();
                RestoreSavedReels();
            }

            // Free spins end only after the delay, at full scale and with no tween waiting; totals
            // are then broadcast, pending credits and win zeroed, music stopped and the offset
            // cleared.
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > lengthUntilFlip &&
                xTransScale == 1f && scalingQueue.Size() == 0) {
                IsDoingFreeSpins = false;
                AdjustFreeSpinStats();
                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount,
                    (int) m_eCurrentDenomination,
                    bDreamWorld,
                    m_iLastFreeSpinsID));

                m_i64CreditsToPayout = 0;
                m_iWinAmount = 0;
                StopFreeSpinMusic();

                ClearFreeSpinWinOffset();
                m_bPaidOutThisSpin = false;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Dummy sprites advance here; without this their ActionsComplete never turns true and the
        /// free-spin entry stalls.
        /// </summary>
        public override void UpdateGame() {
            base.UpdateGame();
            ps_DummySprite.Update();
            pSprite_Dummy.Update();
        }
        
        public override void UpdateGameOverlayLayer() {
            base.UpdateGameOverlayLayer();
        }
        
        /// <summary>
        /// Draws overlays in order, so later sprites appear over earlier ones: tally and award
        /// text, start-button frames, retrigger and banner sprites, anticipation, five of a kind,
        /// big win and the particle.
        /// </summary>
        public override void RenderGameOverlay() {
            psBig_Win_TallyAwardOverlay.Update();
            psBig_Win_TallyAwardOverlay.Draw();
            psBig_Win_GP_AwardText_FreeSpins.Update();
            psBig_Win_GP_AwardText_FreeSpins.Draw();
            psFreeSpinsAwarded.Update();
            psFreeSpinsAwarded.Draw();
            psFreeSpinWinAmount.Update();
            psFreeSpinWinAmount.Draw();
            psClickToStartButtonClick.Draw();
            psClickToStartButtonClick.Update();
            psClickToStartButtonHover.Draw();
            psClickToStartButtonHover.Update();
            psClickToStartButtonBasic.Draw();
            psClickToStartButtonBasic.Update();
            bonusRetriggerOvalSprite.Update();
            bonusRetriggerOvalSprite.Draw();
            bonusRetriggerTextSprite.Update();
            bonusRetriggerTextSprite.Draw();
            pSprite_MoreFreeSpinsBanner.Update();
            pSprite_MoreFreeSpinsBanner.Draw();
            pSprite_TextMoreFreeSpins.Update();
            pSprite_TextMoreFreeSpins.Draw();
            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109.Update();
            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109.Draw();
            
            RenderTransform tt = new RenderTransform();
            tt.xScale = 1.2f;
            tt.yScale = 1.23f;
            // Anticipation art is placed on row 2 of anticipationReel with the unscaled symbol
            // layout, lowered 0.0125 and scaled 1.2 by 1.23.
            if (bDoingAnticipation) {
                anticipationAnimatingTileMap.Update();
                anticipationAnimatingTileMap.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(anticipationReel, 2, m_eSlotType).x,
                                SlotUtilityFunctions.GetSymbolMidPosition(anticipationReel, 2, m_eSlotType).y + 0.0125f, tt);
            }

            fiveOfAKindSprite.Draw();

            if (bShowingBigWin) {
                string sWinValue = PhantomSlotUtil.GetCreditsString(m_iWinAmount,
                                                                    m_eCurrentDenomination,
                                                                    !CONFIG_usingCredits,
                                                                    false,
                                                                    CONFIG_usingCredits,
                                                                    m_iBetPerLine);

                bigWinDrawable.Draw(bigWinDrawRect, null);
                
                bigWinText.SetText(sWinValue);
                RenderTransform bigWinRT = new RenderTransform();
                // The big-win text is narrowed so it is never wider than 0.3125 of the screen; a
                // text 0.5 wide gets x scale 0.625.
                bigWinRT.xScale = Mathf.Min(1, 0.3125f / bigWinText.GetCurrentTextWidth());
                bigWinText.Draw(bigWinRT);

                pCoinSpray.Update();
                pCoinSpray.Draw();
        
                // Seven seconds after the big win began the payout loop fades in once.
                if (!bigWinSoundDone &&
                    PhantomUtil.PhantomGetTimeMS() - bigWinTimer >= 7000) {
                    bigWinSoundDone = true;
                    payoutMusic.SetFadeIn(500);
                }
            }

            if (CONFIG_UseRetailSpinButtonParticle) {
                playButtonParticleSprite.Update();
                playButtonParticleSprite.Draw();
            }
        }
        
        /// <summary>
        /// Plays the line sound for the count before the change, then adds one line, wrapping past
        /// the payline count to 1 (50 becomes 1).
        /// </summary>
        public override void DoBetOnePayline() {
            m_iMaxRepeatPlayState = 1;

            if (m_pLineBetSound == null) {
                m_pLineBetSound = new PhantomSample();
            }

            // From 30 lines up the sound index wraps modulo 30, so 45 lines use index 14;
            // lineSamples needs 30 entries and the count must be at least 1.
            if (m_iPaylinesBetCount >= 30) {
                m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 1) % 30];
            } else {
                m_pLineBetSound = lineSamples[m_iPaylinesBetCount - 1];
            }
            
            m_pLineBetSound.Play();

            if (m_eGameState != GameStates.PLACING_BETS) {
                m_eGameState = GameStates.PLACING_BETS;
            }

            if ((m_iPaylinesBetCount += 1) > m_iNumberOfPaylines) {
                m_iPaylinesBetCount = 1;
            }

            m_bIncreasedPaylineBetCount = true;
            m_bShowingSolidPaylines = true;
            SetAllSymbolsState(SymbolStates.IDLE);
        }

        /// <summary>
        /// Same sound lookup with the count before the change; going below 1 wraps to the payline
        /// count.
        /// </summary>
        public override void DoBetOneLessPayline() {
            m_iMaxRepeatPlayState = 1;

            if (m_pLineBetSound == null) {
                m_pLineBetSound = new PhantomSample();
            }

            if (m_iPaylinesBetCount >= 30) {
                m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 1) % 30];
            } else {
                m_pLineBetSound = lineSamples[m_iPaylinesBetCount - 1];
            }
            
            m_pLineBetSound.Play();

            if (m_eGameState != GameStates.PLACING_BETS) {
                m_eGameState = GameStates.PLACING_BETS;
            }

            if ((m_iPaylinesBetCount -= 1) < 1) {
                m_iPaylinesBetCount = m_iNumberOfPaylines;
            }

            m_bIncreasedPaylineBetCount = true;
            m_bShowingSolidPaylines = true;
            SetAllSymbolsState(SymbolStates.IDLE);
        }
        
        /// <summary>
        /// Moves to the next winning line, wrapping to 0 and marking all lines shown; with one line
        /// the index stays 0 and no change is flagged.
        /// </summary>
        public override void AdvanceWinningLines() {
            int winLineIndex = m_iCurrentWinningLineIndex;
            
            if ((m_iCurrentWinningLineIndex += 1) >= currentWinningLines.Size()) {
                m_iCurrentWinningLineIndex = 0;
                m_bShownAllWinningPaylines = true;
            }

            if (m_iCurrentWinningLineIndex != winLineIndex) {
                m_bChangedPaylines = true;
            }

            paylineRenderer.SetLastPaylineChangedTime5x4();
            SetAllWinningSymbolsToAnimate();
            RestartSymbolAnimations();

            // Winning sounds stop on each advance and restart only while the cycle is not
            // finished.
            m_pSampleWinningSymbol.Stop();
            m_pSampleWinningWild.Stop();

            if (!m_bShownAllWinningPaylines) {
                PlayWinningSymbolSound();
            }
        }
        
        /// <summary>
        /// Picks a payout loop and stinger by how large the win is per line, adjusted by bet size,
        /// then starts the credit counter.
        /// </summary>
        public override void PlayPayingOutSound() {
            // Integer division by bet per line, which must not be zero. A win of 500 at bet 2
            // gives 250, above 241, so tier 9.
            long temp = GetTotalWinAmount()/m_iBetPerLine;
            int tempIdx = 0;
            
            float seekPosition = 0;
            
            if (temp > 10000000) {
                tempIdx = 16;
            } else if (temp > 1500) {
                tempIdx = 15;
            } else if (temp > 1250) {
                tempIdx = 14;
            } else if (temp > 1000) {
                tempIdx = 13;
            } else if (temp > 800) {
                tempIdx = 12;
            } else if (temp > 520) {
                tempIdx = 11;
            } else if (temp > 281) {
                tempIdx = 10;
            } else if (temp > 241) {
                tempIdx = 9;
            } else if (temp > 201) {
                tempIdx = 8;
            } else if (temp > 161) {
                tempIdx = 6;
            } else if (temp > 129) {
                tempIdx = 5;
            } else if (temp > 97) {
                tempIdx = 4;
            } else if (temp > 65) {
                tempIdx = 3;
            } else if (temp > 41) {
                tempIdx = 2;
            } else {
                tempIdx = 1;
            }

            // Total bet above two thirds of the maximum (lines × max per line) raises the tier by
            // one, below one third lowers it. With 50 lines and max 5 the bounds are 166.7 and
            // 83.3, so a bet of 100 keeps its tier.
            if (m_iBetPerLine*m_iPaylinesBetCount > m_iNumberOfPaylines*GetMaxBetPerLine()*(2.0/3.0)) {
                tempIdx += 1;
            } else if (m_iBetPerLine*m_iPaylinesBetCount < m_iNumberOfPaylines*GetMaxBetPerLine()*(1.0/3.0)) {
                tempIdx -= 1;
            }

            // Tiers clamp to 1..16; tier 7 is reached only by this adjustment from 6 or 8.
            if (tempIdx <= 0) {
                tempIdx = 1;
            } else if (tempIdx > 16) {
                tempIdx = 16;
            }

            PhantomLog.Debug("Temp index: " + tempIdx);
            
            // Three parallel tables per tier: free-spin music fade-in delay, seek offset into the
            // loop, and the loop with its stinger (none for tier 1, Stinger2to10 for 2–10,
            // Stinger11to14 for 11–14, own stingers for 15 and 16).
            switch (tempIdx) {
                case 1:
                    m_fFreeSpinsMusicFadeInDelay = 0f;
                    break;
                case 2:
                    m_fFreeSpinsMusicFadeInDelay = 567f;
                    break;
                case 3:
                    m_fFreeSpinsMusicFadeInDelay = 754f;
                    break;
                case 4:
                    m_fFreeSpinsMusicFadeInDelay = 1126f;
                    break;
                case 5:
                    m_fFreeSpinsMusicFadeInDelay = 1500f;
                    break;
                case 6:
                    m_fFreeSpinsMusicFadeInDelay = 2123f;
                    break;
                case 7:
                    m_fFreeSpinsMusicFadeInDelay = 2492f;
                    break;
                case 8:
                    m_fFreeSpinsMusicFadeInDelay = 3244f;
                    break;
                case 9:
                    m_fFreeSpinsMusicFadeInDelay = 4074f;
                    break;
                case 10:
                    m_fFreeSpinsMusicFadeInDelay = 6037f;
                    break;
                case 11:
                    m_fFreeSpinsMusicFadeInDelay = 7441f;
                    break;
                case 12:
                    m_fFreeSpinsMusicFadeInDelay = 10838f;
                    break;
                case 13:
                    m_fFreeSpinsMusicFadeInDelay = 15483f;
                    break;
                case 14:
                    m_fFreeSpinsMusicFadeInDelay = 19741f;
                    break;
                case 15:
                    m_fFreeSpinsMusicFadeInDelay = 31562f;
                    break;
                case 16:
                    m_fFreeSpinsMusicFadeInDelay = 46562f;
                    break;
            }

            switch (tempIdx) {
                default:
                    seekPosition = 0;
                    break;
                case 2:
                    seekPosition = 382f;
                    break;
                case 3:
                    seekPosition = 382f;
                    break;
                case 4:
                    seekPosition = 382f;
                    break;
                case 5:
                    seekPosition = 382f;
                    break;
                case 6:
                    seekPosition = 428f;
                    break;
                case 7:
                    seekPosition = 419f;
                    break;
                case 8:
                    seekPosition = 408f;
                    break;
                case 9:
                    seekPosition = 408f;
                    break;
                case 10:
                    seekPosition = 377f;
                    break;
                case 11:
                    seekPosition = 387f;
                    break;
                case 12:
                    seekPosition = 387f;
                    break;
                case 13:
                    seekPosition = 387f;
                    break;
                case 14:
                    seekPosition = 387f;
                    break;
                case 15:
                    seekPosition = 394f;
                    break;
                case 16:
                    seekPosition = 394f;
                    break;
            }
            
            switch (tempIdx) {
                case 1:
                    payoutMusic.Start(Bangup1, null, seekPosition);
                    break;
                case 2:
                    payoutMusic.Start(Bangup2, Stinger2to10, seekPosition);
                    break;
                case 3:
                    payoutMusic.Start(Bangup3, Stinger2to10, seekPosition);
                    break;
                case 4:
                    payoutMusic.Start(Bangup4, Stinger2to10, seekPosition);
                    break;
                case 5:
                    payoutMusic.Start(Bangup5, Stinger2to10, seekPosition);
                    break;
                case 6:
                    payoutMusic.Start(Bangup6Tempo140, Stinger2to10, seekPosition);
                    break;
                case 7:
                    payoutMusic.Start(Bangup7Tempo143, Stinger2to10, seekPosition);
                    break;
                case 8:
                    payoutMusic.Start(Bangup8Tempo147, Stinger2to10, seekPosition);
                    break;
                case 9:
                    payoutMusic.Start(Bangup9Tempo147, Stinger2to10, seekPosition);
                    break;
                case 10:
                    payoutMusic.Start(Bangup10Tempo159, Stinger2to10, seekPosition);
                    break;
                case 11:
                    payoutMusic.Start(Bangup11_7_743Tempo155, Stinger11to14, seekPosition);
                    break;
                case 12:
                    payoutMusic.Start(Bangup12_10_838Tempo155, Stinger11to14, seekPosition);
                    break;
                case 13:
                    payoutMusic.Start(Bangup13_15_486Tempo155, Stinger11to14, seekPosition);
                    break;
                case 14:
                    payoutMusic.Start(Bangup14_19_742Tempo155, Stinger11to14, seekPosition);
                    break;
                case 15:
                    payoutMusic.Start(Bangup15_31_561Tempo152, Stinger15, seekPosition);
                    break;
                case 16:
                    payoutMusic.Start(Bangup16_46_561Tempo152, Stinger16, seekPosition);
                    break;
            }
            
            // The counter starts from the free-spin total during free spins, otherwise from
            // current credits, and counts up by the total win.
            m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();

            if (IsDoingFreeSpins) {
                m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
            } else {
                m_iCreditCounterStartValue = m_iCredits;
            }

            m_iCreditCounterWinValue = GetTotalWinAmount();
            m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
            m_bShouldDoFreeSpinMusicFadeIn = true;
        }

        /// <summary>
        /// Fades the free-spin music in over 1000 when it is stopped, fading or silent, and starts
        /// it when no music exists yet.
        /// </summary>
        public override void ContinueFreeSpinMusic() {
            if (m_pSampleFreeSpinMusic != null) {
                if (!m_pSampleFreeSpinMusic.IsPlaying() ||
                    m_pSampleFreeSpinMusic.IsFading() || m_pSampleFreeSpinMusic.GetVolume() <= 0) {
                    m_pSampleFreeSpinMusic.SetFadeIn(1000,
                                                     100f,
                                                     2);
                }
            } else {
                StartFreeSpinMusic();
            }
        }
        
        /// <summary>
        /// Calls base first; the stinger plays only if credits are still pending after that, then
        /// the coin spray stops and the big-win sound fades over 250.
        /// </summary>
        public override void AwardRemainingCredits() {
            base.AwardRemainingCredits();
            if (bShowingBigWin) {
                if (m_i64CreditsToPayout > 0) {
                    BigWinStinger.Play();
                }
                
                bShowingBigWin = false;
                pCoinSpray.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());

                if (bigWinSound.IsPlaying()) {
                    bigWinSound.SetFadeOut(250f);
                }
            }
        }
        
        /// <summary>
        /// The sound index is taken from the bet before it changes, and the next bet comes from
        /// GetNextBetPerLineAmount.
        /// </summary>
        public override void DoBetOneCredit() {
            int soundToPlay = GetBetPerLineSampleToPlay(true);

            if (m_eGameState != GameStates.PLACING_BETS) {
                m_eGameState = GameStates.PLACING_BETS;
            }

            m_iBetPerLine = GetNextBetPerLineAmount();

            SetAllSymbolsState(SymbolStates.IDLE);
            m_iMaxRepeatPlayState = 1;

            if (FiveReelSlotGame.CONFIG_playBetChangeSamples) {
                m_pBetPerLineSound = linemechSamples[soundToPlay];
                m_pBetPerLineSound.Play();
            }
        }

        /// <summary>
        /// Same as DoBetOneCredit but stepping down with GetPreviousBetPerLineAmount.
        /// </summary>
        public override void DoBetOneLessCredit() {
            int soundToPlay = GetBetPerLineSampleToPlay(false);
            
            if (m_eGameState != GameStates.PLACING_BETS) {
                m_eGameState = GameStates.PLACING_BETS;
            }

            m_iBetPerLine = GetPreviousBetPerLineAmount();
            SetAllSymbolsState(SymbolStates.IDLE);
            m_iMaxRepeatPlayState = 1;

            if (FiveReelSlotGame.CONFIG_playBetChangeSamples) {
                m_pBetPerLineSound = linemechSamples[soundToPlay];
                m_pBetPerLineSound.Play();
            }
        }

        /// <summary>
        /// Going up the index is the old bet modulo 5 (5 gives 0); going down it is old bet plus 3
        /// modulo 5 (1 gives 4, 2 gives 0). Bets outside 1..5 give 0, and linemechSamples needs
        /// five entries.
        /// </summary>
        public int GetBetPerLineSampleToPlay(bool bUsingBetOneCredit) {
            int returnSound = 0;

            if (bUsingBetOneCredit) {
                if (m_iBetPerLine == 1) {
                    returnSound = 1;
                } else if (m_iBetPerLine == 2) {
                    returnSound = 2;
                } else if (m_iBetPerLine == 3) {
                    returnSound = 3;
                } else if (m_iBetPerLine == 4) {
                    returnSound = 4;
                } else if (m_iBetPerLine == 5) {
                    returnSound = 0;
                }
            } else {
                if (m_iBetPerLine == 5) {
                    returnSound = 3;
                } else if (m_iBetPerLine == 4) {
                    returnSound = 2;
                } else if (m_iBetPerLine == 3) {
                    returnSound = 1;
                } else if (m_iBetPerLine == 2) {
                    returnSound = 0;
                } else if (m_iBetPerLine == 1) {
                    returnSound = 4;
                }
            }

            return returnSound;
        }
        
        /// <summary>
        /// Moves the lines-played text anchor before the base draws the case buttons.
        /// </summary>
        public override void RenderSlotCaseButtons() {
            obderelLinesPlayedText.SetAnchorPosition(0.396875f, 0.93333334f);
            base.RenderSlotCaseButtons();
        }
    }
}
