/*
 * Provides the shared behaviour for a five-reel slot game built on OBDERELFiveReelSlotGame: it
 * loads its textures and sounds from one asset bundle, builds sprites, fonts and retail dashboard
 * buttons, and drives the free-spin start, end and payout presentation. The Init methods read each
 * other's fields, so asset loading must come before texture wrapping, and textures and fonts must
 * exist before sprites and buttons are built. Reel zoom and flip effects run through scalingQueue:
 * ScaleReels and FlipReels push timed entries, SetupSymbolScaling pops and eases them every frame,
 * and GetScalableSymbolMidPosition and GetScalableSlotReelsClipRect read the resulting scale and
 * position. Entering and leaving free spins both wait for a flip to reach its second half, watched
 * through reelSubState, while SetSlotToPayout and PlayPayingOutSound choose between big win,
 * five-of-a-kind and the tempo of the countup music.
 */
using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slotmath.OBDEREL;
using RENNOTIA.Foundation.Slotmath.OBDEREL.Math;
using Phantom;

/// <summary>
/// Abstract GPlus Deluxe Game
/// </summary>
namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Abstract base for a game variant. GetFreeSpinValue and SymbolPaysBackwards are virtual
    /// defaults, bonus id 0 and no backward payers, that a derived class can replace. Most fields
    /// below are presentation assets filled in by the Init overrides; the trans* fields, reelState,
    /// reelSubState and scalingQueue form the reel scaling state shared by SetupSymbolScaling,
    /// AdjustPos, ScaleReels and FlipReels.
    /// </summary>
    public abstract class WMSGPlusDeluxeSlotGame : OBDERELFiveReelSlotGame
    {
        // The status message sits centred above the buttons, a little higher during free
        // spins; the free spin counter fits in 50 of 1280 pixels.
        protected const float OBDEREL_G_PLUS_DELUXE_STATUS_POS_X = 0.5f;
        protected const float OBDEREL_G_PLUS_DELUXE_STATUS_POS_Y_NO_BONUS = 0.755f;
        protected const float OBDEREL_G_PLUS_DELUXE_STATUS_POS_Y_BONUS = 0.735f;
        /// <summary>
        /// 50 / 1280 is 0.0390625 of the screen width; RenderDashboardInformationText passes it to
        /// DrawWithinWidth so the free spins remaining number is fitted inside that width.
        /// </summary>
        protected const float OBDEREL_G_PLUS_DELUXE_FREE_SPIN_COUNTER_WIDTH = 50f / 1280f;

        #region Config Options

        /// <summary>
        /// Declared static new, these hide the base class flags of the same names: code in this
        /// class reads these copies, while code compiled into the base class keeps reading its own
        /// fields, so setting one of these does not change base behaviour. This one gates the text
        /// drawn in RenderCreditAndBetInformation and RenderDashboardInformationText.
        /// </summary>
        public static new bool CONFIG_UseRetailDashBoardInformationText = true;

        /// <summary>
        /// Checked in HandleInput; when false, HandleInput skips the Update call of every dashboard
        /// button built in InitButtons.
        /// </summary>
        public static new bool CONFIG_UseRetailDashBoardButtons = true;

        /// <summary>
        /// Read by RenderGameOverlay to decide whether the play button particle sprite is updated
        /// and drawn each frame.
        /// </summary>
        public static new bool CONFIG_UseRetailSpinButtonParticle = true;

        /// <summary>
        /// Read only in InitPhantomTextures, where true swaps the start button frames to the
        /// TouchToStart sheet; changing it after the textures are built has no effect on the
        /// button.
        /// </summary>
        public static new bool CONFIG_UseTouchToStart = false;

        #endregion

        #region Variables

        // These variables represent states to transform the reels so that they cover the entire game area  

        /// <summary>
        /// If reel transformations are occuring, the time the transformation started
        /// </summary>
        protected float scaleStartTime;

        /// <summary>
        /// Defines the length of time it takes to transform the Reel scale and position using scaleReels
        /// </summary>
        protected float scaleLength = 500;

        /// <summary>
        /// The X, Y scaling factor the reels started the current transformation from
        /// </summary>
        protected float xTransOriginScale = 1, yTransOriginScale = 1;

        /// <summary>
        /// The current X, Y scaling factor of the reels
        /// </summary>
        protected float xTransScale = 1, yTransScale = 1;

        /// <summary>
        /// The X, Y scaling factor the current transformation ends at
        /// </summary>
        protected float xTransTargetScale = 1, yTransTargetScale = 1;

        /// <summary>
        /// The X, Y Center position of the reel plate origin
        /// </summary>
        protected float xTransOriginPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).x, yTransOriginPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).y;

        /// <summary>
        /// The current X, Y Center position of the scaled reel plate
        /// </summary>
        protected float xTransPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).x, yTransPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).y;

        /// <summary>
        /// The target scaled reel plate
        /// </summary>
        protected float xTransTargetPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).x, yTransTargetPos = SlotUtilityFunctions.GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).y;

        /// <summary>
        /// Reel is performing no animated action.  This is the default state.        
        /// </summary>
        protected const int REEL_STATE_NEUTRAL = 0;

        /// <summary>
        /// The animated action the reel is currently performing.
        /// </summary>
        protected int reelState = 0;

        /// <summary>
        /// Reel is shrinking up to a distance. 
        /// </summary>
        protected const int REEL_STATE_SHRINKING = 1;

        /// <summary>
        /// Reel is growing back to normal.
        /// </summary>
        protected const int REEL_STATE_GROWING = 2;

        /// <summary>
        /// Reel is performing a flip action on itself.
        /// </summary>
        protected const int REEL_STATE_FLIPPING = 3;

        /// <summary>
        /// If reel is flipping, REEL_SUB_STATE_NEUTRAL means it is not flipping.
        /// </summary>
        protected const int REEL_SUB_STATE_NEUTRAL = 0;

        /// <summary>
        /// If reel is flipping, REEL_SUB_STATE_INHALE means it is shrinking to 0 width.
        /// </summary>
        protected const int REEL_SUB_STATE_INHALE = 1;

        /// <summary>
        /// If reel is flipping, REEL_SUB_STATE_EXHALE means it is growing from 0 width.
        /// </summary>
        protected const int REEL_SUB_STATE_EXHALE = 2;

        /// <summary>
        /// If the reel is flipping, this is what sub state it is in.
        /// </summary>
        protected int reelSubState = REEL_SUB_STATE_INHALE;

        /// <summary>
        /// Whether or not the Start Free Spins button is clickable.
        /// </summary>
        protected bool clickable = false;

        /// <summary>
        /// The last time the button blinked.
        /// </summary>
        protected float blinkStartTime;

        /// <summary>
        /// The duration of the button blinking.
        /// </summary>
        protected float blinkLength = 1000;

        /// <summary>
        /// Whether or not the button texture should be Lit or Dimmed.
        /// </summary>
        protected bool lit = true;

        /// <summary>
        /// A queue containing scaling information.
        /// </summary>
        protected PhantomArrayList<float[]> scalingQueue = new PhantomArrayList<float[]>();

        // Retail dashboard buttons
        protected PhantomButton pbChangeDenomButton, pbHelpScreenButton, pbIncreaseBetButton, pbDecreaseBetButton;

        // The asset bundle of this game
        private PhantomAssetBundle bundle;

        #endregion

        #region Dashboard info

        /// <summary>
        /// Mid point of the dashboard
        /// </summary>
        protected PhantomPoint ppDashboardMid = new PhantomPoint(0.50078124f, 0.79097223f);
        protected RenderTransform rtDashboardTrans = new RenderTransform();

        /// <summary>
        /// Rectangle for the denomination bill drawing
        /// </summary>
        protected PhantomRect prDenomDrawRect = new PhantomRect(0.2890625f, 0.76111114f, 0.0375f, 0.033333335f);
        #endregion

        #region Audio
        // Audio
        protected PhantomSample[] bonusLandSamples = new PhantomSample[5];
        /// <summary>
        /// Each of these gets a new PhantomSample in InitAssetBundles. PlayPayingOutSound picks one
        /// Bangup track and one Stinger by win size, reelstop plays on each reel landing,
        /// StartButton on a press while the free spins prompt is clickable, and BigWinStinger when
        /// a big win rollup is cut short in AwardRemainingCredits.
        /// </summary>
        protected PhantomSample Bangup1, Bangup2, Bangup3, Bangup4, Bangup5, Bangup10Tempo159, Bangup11_7_743Tempo155, Bangup12_10_838Tempo155, Bangup13_15_486Tempo155, Bangup14_19_742Tempo155, Bangup15_31_561Tempo152, Bangup16_46_561Tempo152, Bangup6Tempo140, Bangup7Tempo143, Bangup8Tempo147, Bangup9Tempo147, BONUS_TRIGGER_1, BONUS_TRIGGER_2, BONUS_TRIGGER_3, BONUS_TRIGGER_4, BONUS_TRIGGER_5, BW_ExplosionFXAt15225, DummyFileForGraphicExplosionSync, Explosion1, Explosion2, Explosion3, ExplosionCoinsGlitter, ExplosionGlitter, ExplosionGlitter2, freespinstart, GPlus2Anticipation2, GPlus2Anticipation2SymbolLands, GPlus2AnticStretched, GPlus2ProgressiveHit, launchSparkle, MBW_ExplosionFXAt34049, reelstop, REVISEDBigWinwFX, REVISEDMegaWinwFX, REVISEDSuperWinwFX, RocketLaunch1wWhistle, RocketLaunch2, RocketLaunch2wWhistle, RocketLaunch3wWhistle, SBW_ExplosionFXAt24638, Stinger11to14, Stinger15, Stinger16, Stinger2to10, StartButton, BigWinStinger, SymbolTransition, TrophyAward1, ZBELL_03a2;
        #endregion

        #region Renderables

        // Textures
        protected Texture2D Big_Win_Exclam_Magnificent, Big_Win_Exclam_Outstanding, Big_Win_Exclam_Terrific, Big_Win_Exclam_Unbelievable, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08, Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09, Big_Win_GP_AwardText_FreeSpins, Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109, Big_Win_TallyAwardOverlay, Big_Win_Title_BigWin, Big_Win_Title_MegaWin, Big_Win_Title_SuperBigWin, KronosFreeSpinsAwardedFixedWidthFont80x109, ClickToStartButton, TouchToStartButton, MoreSpinsAwardedOval, PaylineColors_100, t2d_PaylineColors_50, t2d_MoreFreeSpinsAwardedBanner, t2d_MoreFreeSpinsFont, t2d_HotHotCaseButtons;
        /// <summary>
        /// Built in InitPhantomTextures from the Texture2D fields loaded in InitAssetBundles. The
        /// three ptClickToStartButton textures cut different frames out of one sheet, and the
        /// sprites made in InitPhantomSprites wrap these textures.
        /// </summary>
        protected PhantomTexture ptBig_Win_Exclam_Magnificent, ptBig_Win_Exclam_Outstanding, ptBig_Win_Exclam_Terrific, ptBig_Win_Exclam_Unbelievable, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08, ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09, ptBig_Win_GP_AwardText_FreeSpins, ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109, ptBig_Win_TallyAwardOverlay, ptBig_Win_Title_BigWin, ptBig_Win_Title_MegaWin, ptBig_Win_Title_SuperBigWin, ptKronosFreeSpinsAwardedFixedWidthFont80x109, ptClickToStartButtonBasic, ptClickToStartButtonHover, ptClickToStartButtonClick, ptPaylineColors_100, ptPaylineColors_50, pTexture_MoreFreeSpinsBanner;
        /// <summary>
        /// Its width and height, 0.2289 by 0.2333 of the screen, size the start button textures in
        /// InitPhantomTextures. InitPhantomSprites later replaces it with a 0.412 by 0.42
        /// rectangle, which does not resize textures already created.
        /// </summary>
        protected PhantomRect ctsbDrawRect = PhantomUtil.CreateRectFromCenterCoord(0.5f, 0.4f, 0.22890624f, 0.23333333f);
        /// <summary>
        /// Source rectangles of the three start button frames laid side by side on a
        /// 1024-pixel-wide sheet: each is 295 by 350 pixels, starting at x = 0, 295 and 590, so the
        /// hover frame begins at 295 / 1024 ≈ 0.288. The touch variant in InitPhantomTextures uses
        /// 340-pixel-high frames instead.
        /// </summary>
        protected PhantomRect ctsbExtrRectBasic = new PhantomRect(0f, 0f, 295.0f / 1024f, 350.0f / 1024f);
        protected PhantomRect ctsbExtrRectHover = new PhantomRect(295.0f / 1024f, 0f, 295.0f / 1024f, 350.0f / 1024f);
        protected PhantomRect ctsbExtrRectClick = new PhantomRect(590.0f / 1024f, 0f, 295.0f / 1024f, 350.0f / 1024f);
        /// <summary>
        /// Holds 18 denomination graphics, filled in InitPhantomTextures by explicit index rather
        /// than in order, so the index is the lookup key and not the position on the atlas.
        /// </summary>
        protected PhantomTexture[] ptDenoms;
        /// <summary>
        /// Pieces of the ReelPlateAssets atlas cut in InitPhantomTextures; each arrow set gives
        /// three frames to a bet button, and DenomHilite serves as the highlight of the help and
        /// denomination buttons.
        /// </summary>
        protected PhantomTexture pTexture_BottomMeter, pTexture_BubbleOff, pTexture_BubbleOn, pTexture_DenomHilite, pTexture_DownArrow1, pTexture_DownArrow2, pTexture_DownArrow3, pTexture_FreeSpinMeter, pTexture_UpArrow1, pTexture_UpArrow2, pTexture_UpArrow3;

        // Reel plate texture
        protected Texture2D t2d_ReelPlateAssets;

        // Sprites
        protected PhantomSprite psBig_Win_Exclam_Magnificent, psBig_Win_Exclam_Outstanding, psBig_Win_Exclam_Terrific, psBig_Win_Exclam_Unbelievable, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08, psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09, psBig_Win_GP_AwardText_FreeSpins, psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109, psBig_Win_TallyAwardOverlay, psBig_Win_Title_BigWin, psBig_Win_Title_MegaWin, psBig_Win_Title_SuperBigWin, psKronosFreeSpinsAwardedFixedWidthFont80x109, psClickToStartButtonBasic, psClickToStartButtonHover, psClickToStartButtonClick;
        
        // Fonts
        protected PhantomFont pfFreeSpinsAwardedFont;
        /// <summary>
        /// Text sprites drawn with pfFreeSpinsAwardedFont, which defines only digits and the $ , .
        /// characters; both start fully faded.
        /// </summary>
        protected PhantomSprite psFreeSpinsAwarded, psFreeSpinWinAmount;

        // The Button that appears on more FreeSpins
        protected PhantomTexture bonusRetriggerOvalTexture;
        /// <summary>
        /// Oval graphic and its number for retriggered spins; both are created faded and are
        /// updated and drawn every frame by RenderGameOverlay, so their fade level decides whether
        /// they show.
        /// </summary>
        protected PhantomSprite bonusRetriggerOvalSprite, bonusRetriggerTextSprite;

        //  Won more free spins 
        protected PhantomSprite pSprite_MoreFreeSpinsBanner;
        /// <summary>
        /// Proportional font built in InitPhantomFonts with digits and $ + , - . / only;
        /// pSprite_TextMoreFreeSpins uses it to show the count passed to PlayRetriggerAnimation.
        /// </summary>
        protected PhantomFont pFont_MoreFreeSpinsFont;
        protected PhantomSprite pSprite_TextMoreFreeSpins;

        #endregion

        #region Functions

        /// <summary>
        /// InitAssetBundles
        /// This gets called whenever the asset bundles are loaded.  Here is where you assign globals to the asset bundle elements loaded from disk
        /// </summary>
        public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // Initialize these base first
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // The dictionary indexer throws KeyNotFoundException when this key was not loaded, so
            // the bundle name has to match exactly; every asset loaded below comes from this one
            // bundle.
            bundle = pLoadedBundles["WMSGPlusDeluxeSlotGame.unity3d"];

            // Big Win
            Big_Win_Exclam_Magnificent = (Texture2D)bundle.Load("Big_Win_Exclam_Magnificent", typeof(Texture2D));
            Big_Win_Exclam_Outstanding = (Texture2D)bundle.Load("Big_Win_Exclam_Outstanding", typeof(Texture2D));
            Big_Win_Exclam_Terrific = (Texture2D)bundle.Load("Big_Win_Exclam_Terrific", typeof(Texture2D));
            Big_Win_Exclam_Unbelievable = (Texture2D)bundle.Load("Big_Win_Exclam_Unbelievable", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08", typeof(Texture2D));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 = (Texture2D)bundle.Load("Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09", typeof(Texture2D));
            Big_Win_GP_AwardText_FreeSpins = (Texture2D)bundle.Load("Big_Win_GP_AwardText_FreeSpins", typeof(Texture2D));
            Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 = (Texture2D)bundle.Load("Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109", typeof(Texture2D));
            Big_Win_TallyAwardOverlay = (Texture2D)bundle.Load("Big_Win_TallyAwardOverlay", typeof(Texture2D));
            Big_Win_Title_BigWin = (Texture2D)bundle.Load("Big_Win_Title_BigWin", typeof(Texture2D));
            Big_Win_Title_MegaWin = (Texture2D)bundle.Load("Big_Win_Title_MegaWin", typeof(Texture2D));
            Big_Win_Title_SuperBigWin = (Texture2D)bundle.Load("Big_Win_Title_SuperBigWin", typeof(Texture2D));
            KronosFreeSpinsAwardedFixedWidthFont80x109 = (Texture2D)bundle.Load("KronosFreeSpinsAwardedFixedWidthFont80x109", typeof(Texture2D));
            // Both the click and the touch sheets are loaded regardless of CONFIG_UseTouchToStart;
            // InitPhantomTextures decides which one the button uses.
            ClickToStartButton = (Texture2D)bundle.Load("ClickToStartButton.000", typeof(Texture2D));
            TouchToStartButton = (Texture2D)bundle.Load("TouchToStartButton.000", typeof(Texture2D));

            // Bonus Game
            MoreSpinsAwardedOval = (Texture2D)bundle.Load("MoreSpinsAwardedOval", typeof(Texture2D));
            PaylineColors_100 = (Texture2D)bundle.Load("PaylineColors_100", typeof(Texture2D));
            // Field and asset names differ here: this field holds the bundle asset
            // PaylineColors_50, and the next two fields load MoreFreeSpinsBanner and
            // MoreFreeSpinsAwardedFont.
            t2d_PaylineColors_50 = (Texture2D)bundle.Load("PaylineColors_50", typeof(Texture2D));
            t2d_MoreFreeSpinsAwardedBanner = (Texture2D)bundle.Load("MoreFreeSpinsBanner", typeof(Texture2D));
            t2d_MoreFreeSpinsFont = (Texture2D)bundle.Load("MoreFreeSpinsAwardedFont", typeof(Texture2D));

            // Sounds
            Bangup1 = new PhantomSample(); Bangup1.LoadSound(bundle, "Bangup1");
            Bangup2 = new PhantomSample(); Bangup2.LoadSound(bundle, "Bangup2");
            Bangup3 = new PhantomSample(); Bangup3.LoadSound(bundle, "Bangup3");
            Bangup4 = new PhantomSample(); Bangup4.LoadSound(bundle, "Bangup4");
            Bangup5 = new PhantomSample(); Bangup5.LoadSound(bundle, "Bangup5");
            // The Bangup samples are the countup tracks chosen by tempo level in
            // PlayPayingOutSound, level n using the sample whose name starts with Bangup followed
            // by n.
            Bangup10Tempo159 = new PhantomSample(); Bangup10Tempo159.LoadSound(bundle, "Bangup10Tempo159");
            Bangup11_7_743Tempo155 = new PhantomSample(); Bangup11_7_743Tempo155.LoadSound(bundle, "Bangup11_7_743Tempo155");
            Bangup12_10_838Tempo155 = new PhantomSample(); Bangup12_10_838Tempo155.LoadSound(bundle, "Bangup12_10_838Tempo155");
            Bangup13_15_486Tempo155 = new PhantomSample(); Bangup13_15_486Tempo155.LoadSound(bundle, "Bangup13_15_486Tempo155");
            Bangup14_19_742Tempo155 = new PhantomSample(); Bangup14_19_742Tempo155.LoadSound(bundle, "Bangup14_19_742Tempo155");
            Bangup15_31_561Tempo152 = new PhantomSample(); Bangup15_31_561Tempo152.LoadSound(bundle, "Bangup15_31_561Tempo152");
            Bangup16_46_561Tempo152 = new PhantomSample(); Bangup16_46_561Tempo152.LoadSound(bundle, "Bangup16_46_561Tempo152");
            Bangup6Tempo140 = new PhantomSample(); Bangup6Tempo140.LoadSound(bundle, "Bangup6Tempo140");
            Bangup7Tempo143 = new PhantomSample(); Bangup7Tempo143.LoadSound(bundle, "Bangup7Tempo143");
            Bangup8Tempo147 = new PhantomSample(); Bangup8Tempo147.LoadSound(bundle, "Bangup8Tempo147");
            Bangup9Tempo147 = new PhantomSample(); Bangup9Tempo147.LoadSound(bundle, "Bangup9Tempo147");
            BONUS_TRIGGER_1 = new PhantomSample(); BONUS_TRIGGER_1.LoadSound(bundle, "BONUS_TRIGGER_1");
            BONUS_TRIGGER_2 = new PhantomSample(); BONUS_TRIGGER_2.LoadSound(bundle, "BONUS_TRIGGER_2");
            BONUS_TRIGGER_3 = new PhantomSample(); BONUS_TRIGGER_3.LoadSound(bundle, "BONUS_TRIGGER_3");
            BONUS_TRIGGER_4 = new PhantomSample(); BONUS_TRIGGER_4.LoadSound(bundle, "BONUS_TRIGGER_4");
            BONUS_TRIGGER_5 = new PhantomSample(); BONUS_TRIGGER_5.LoadSound(bundle, "BONUS_TRIGGER_5");
            BW_ExplosionFXAt15225 = new PhantomSample(); BW_ExplosionFXAt15225.LoadSound(bundle, "BW_ExplosionFXAt15225");
            DummyFileForGraphicExplosionSync = new PhantomSample(); DummyFileForGraphicExplosionSync.LoadSound(bundle, "DummyFileForGraphicExplosionSync");
            Explosion1 = new PhantomSample(); Explosion1.LoadSound(bundle, "Explosion1");
            Explosion2 = new PhantomSample(); Explosion2.LoadSound(bundle, "Explosion2");
            Explosion3 = new PhantomSample(); Explosion3.LoadSound(bundle, "Explosion3");
            ExplosionCoinsGlitter = new PhantomSample(); ExplosionCoinsGlitter.LoadSound(bundle, "ExplosionCoinsGlitter");
            ExplosionGlitter = new PhantomSample(); ExplosionGlitter.LoadSound(bundle, "ExplosionGlitter");
            ExplosionGlitter2 = new PhantomSample(); ExplosionGlitter2.LoadSound(bundle, "ExplosionGlitter2");
            freespinstart = new PhantomSample(); freespinstart.LoadSound(bundle, "freespinstart");
            GPlus2Anticipation2 = new PhantomSample(); GPlus2Anticipation2.LoadSound(bundle, "GPlus2Anticipation2");
            GPlus2Anticipation2SymbolLands = new PhantomSample(); GPlus2Anticipation2SymbolLands.LoadSound(bundle, "GPlus2Anticipation2SymbolLands");
            GPlus2AnticStretched = new PhantomSample(); GPlus2AnticStretched.LoadSound(bundle, "GPlus2AnticStretched");
            GPlus2ProgressiveHit = new PhantomSample(); GPlus2ProgressiveHit.LoadSound(bundle, "GPlus2ProgressiveHit");
            launchSparkle = new PhantomSample(); launchSparkle.LoadSound(bundle, "launchSparkle");
            MBW_ExplosionFXAt34049 = new PhantomSample(); MBW_ExplosionFXAt34049.LoadSound(bundle, "MBW_ExplosionFXAt34049");
            reelstop = new PhantomSample(); reelstop.LoadSound(bundle, "reelstop");
            REVISEDBigWinwFX = new PhantomSample(); REVISEDBigWinwFX.LoadSound(bundle, "REVISEDBigWinwFX");
            REVISEDMegaWinwFX = new PhantomSample(); REVISEDMegaWinwFX.LoadSound(bundle, "REVISEDMegaWinwFX");
            REVISEDSuperWinwFX = new PhantomSample(); REVISEDSuperWinwFX.LoadSound(bundle, "REVISEDSuperWinwFX");
            RocketLaunch1wWhistle = new PhantomSample(); RocketLaunch1wWhistle.LoadSound(bundle, "RocketLaunch1wWhistle");
            RocketLaunch2 = new PhantomSample(); RocketLaunch2.LoadSound(bundle, "RocketLaunch2");
            RocketLaunch2wWhistle = new PhantomSample(); RocketLaunch2wWhistle.LoadSound(bundle, "RocketLaunch2wWhistle");
            RocketLaunch3wWhistle = new PhantomSample(); RocketLaunch3wWhistle.LoadSound(bundle, "RocketLaunch3wWhistle");
            SBW_ExplosionFXAt24638 = new PhantomSample(); SBW_ExplosionFXAt24638.LoadSound(bundle, "SBW_ExplosionFXAt24638");
            Stinger11to14 = new PhantomSample(); Stinger11to14.LoadSound(bundle, "Stinger11to14");
            Stinger15 = new PhantomSample(); Stinger15.LoadSound(bundle, "Stinger15");
            Stinger16 = new PhantomSample(); Stinger16.LoadSound(bundle, "Stinger16");
            Stinger2to10 = new PhantomSample(); Stinger2to10.LoadSound(bundle, "Stinger2to10");
            SymbolTransition = new PhantomSample(); SymbolTransition.LoadSound(bundle, "SymbolTransition");
            TrophyAward1 = new PhantomSample(); TrophyAward1.LoadSound(bundle, "TrophyAward1");
            ZBELL_03a2 = new PhantomSample(); ZBELL_03a2.LoadSound(bundle, "ZBELL_03a2");
            // StartButton and BigWinStinger are loaded last; HandleInput plays StartButton on any
            // mouse press while the free spins prompt is clickable, and AwardRemainingCredits
            // plays BigWinStinger.
            StartButton = new PhantomSample(); StartButton.LoadSound(bundle, "StartButton");
            BigWinStinger = new PhantomSample(); BigWinStinger.LoadSound(bundle, "BigWinStinger");

            // Bonus Game Bonus On Sounds
            bonusLandSamples[0] = BONUS_TRIGGER_1;
            // bonusLandSamples was allocated with five slots at its declaration, so index n holds
            // BONUS_TRIGGER_(n+1) and the five triggers fill it exactly.
            bonusLandSamples[1] = BONUS_TRIGGER_2;
            bonusLandSamples[2] = BONUS_TRIGGER_3;
            bonusLandSamples[3] = BONUS_TRIGGER_4;
            bonusLandSamples[4] = BONUS_TRIGGER_5;

            // Retail Dashboard
            t2d_ReelPlateAssets = (Texture2D)bundle.Load("ReelPlateAssets", typeof(Texture2D));

            // Buttons that appear during a bonus game
            t2d_HotHotCaseButtons = (Texture2D)bundle.Load("HotHotCaseButtons", typeof(Texture2D));
        }


        /// <summary>
        /// Create all PhantomTextures here.  This happens after the asset bundles are loaded so all textures are instantiated
        /// </summary>
        public override void InitPhantomTextures()
        {
            // Initialize these textures first
            base.InitPhantomTextures();

            // Big Win Textures
            ptBig_Win_Exclam_Magnificent = new PhantomTexture(Big_Win_Exclam_Magnificent);
            ptBig_Win_Exclam_Outstanding = new PhantomTexture(Big_Win_Exclam_Outstanding);
            ptBig_Win_Exclam_Terrific = new PhantomTexture(Big_Win_Exclam_Terrific);
            ptBig_Win_Exclam_Unbelievable = new PhantomTexture(Big_Win_Exclam_Unbelievable);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09);
            // The award text and tally overlay get an explicit size as a fraction of the screen
            // and the full source rectangle 0,0,1,1, while most other textures here use the
            // one-argument constructor.
            ptBig_Win_GP_AwardText_FreeSpins = new PhantomTexture(Big_Win_GP_AwardText_FreeSpins, 0.39296874f, 0.08888889f, new PhantomRect(0f, 0f, 1f, 1f));
            ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 = new PhantomTexture(Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109);
            ptBig_Win_TallyAwardOverlay = new PhantomTexture(Big_Win_TallyAwardOverlay, 0.48203126f, 0.47083333f, new PhantomRect(0f, 0f, 1f, 1f));
            ptBig_Win_Title_BigWin = new PhantomTexture(Big_Win_Title_BigWin);
            ptBig_Win_Title_MegaWin = new PhantomTexture(Big_Win_Title_MegaWin);
            ptBig_Win_Title_SuperBigWin = new PhantomTexture(Big_Win_Title_SuperBigWin);
            ptPaylineColors_100 = new PhantomTexture(PaylineColors_100);
            ptPaylineColors_50 = new PhantomTexture(t2d_PaylineColors_50);
            // All three frames take their size from ctsbDrawRect as it stands now, the field
            // initializer's 0.2289 by 0.2333, and differ only in the extract rectangle picking the
            // basic, hover or click frame.
            ptClickToStartButtonBasic = new PhantomTexture(ClickToStartButton, ctsbDrawRect.w, ctsbDrawRect.h, ctsbExtrRectBasic);
            ptClickToStartButtonHover = new PhantomTexture(ClickToStartButton, ctsbDrawRect.w, ctsbDrawRect.h, ctsbExtrRectHover);
            ptClickToStartButtonClick = new PhantomTexture(ClickToStartButton, ctsbDrawRect.w, ctsbDrawRect.h, ctsbExtrRectClick);
            // With touch start configured, the extract rectangles shrink to 340 pixels high and
            // the three textures are rebuilt from the TouchToStart sheet, replacing the click
            // versions just created.
            if (CONFIG_UseTouchToStart)
            {
                ctsbExtrRectBasic = new PhantomRect(0f, 0f, 295.0f / 1024f, 340.0f / 1024f);
                ctsbExtrRectHover = new PhantomRect(295.0f / 1024f, 0f, 295.0f / 1024f, 340.0f / 1024f);
                ctsbExtrRectClick = new PhantomRect(590.0f / 1024f, 0f, 295.0f / 1024f, 340.0f / 1024f);
                ptClickToStartButtonBasic = new PhantomTexture(TouchToStartButton, ctsbDrawRect.w, ctsbDrawRect.h, ctsbExtrRectBasic);
                ptClickToStartButtonHover = new PhantomTexture(TouchToStartButton, ctsbDrawRect.w, ctsbDrawRect.h, ctsbExtrRectHover);
                ptClickToStartButtonClick = new PhantomTexture(TouchToStartButton, ctsbDrawRect.w, ctsbDrawRect.h, ctsbExtrRectClick);
            }


            // Bonus Game Textures
            bonusRetriggerOvalTexture = new PhantomTexture(MoreSpinsAwardedOval, 0.62437505f, 0.46f);
            pTexture_MoreFreeSpinsBanner = new PhantomTexture(t2d_MoreFreeSpinsAwardedBanner);

            // Retail Textures
            ptDenoms = new PhantomTexture[18];
            float fTextureW = 1280f;
            float fTextureH = 720f;
            ptDenoms[8] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.15136719f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[11] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.15136719f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[15] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.1015625f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[9] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.1015625f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[12] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.051757812f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[16] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.051757812f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[13] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.001953125f, 0.89453125f, 0.047851562f, 0.09375f));
            ptDenoms[10] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.001953125f, 0.79296875f, 0.047851562f, 0.09375f));
            ptDenoms[14] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.93359375f, 0.67578125f, 0.047851562f, 0.09375f));
            ptDenoms[17] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.8613281f, 0.69140625f, 0.047851562f, 0.09375f));
            ptDenoms[0] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.9433594f, 0.57421875f, 0.047851562f, 0.09375f));
            ptDenoms[5] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.8613281f, 0.58984375f, 0.047851562f, 0.09375f));
            ptDenoms[6] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.9433594f, 0.47265625f, 0.047851562f, 0.09375f));
            ptDenoms[1] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.8613281f, 0.48828125f, 0.047851562f, 0.09375f));
            ptDenoms[2] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.9433594f, 0.37109375f, 0.047851562f, 0.09375f));
            ptDenoms[7] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.8613281f, 0.38671875f, 0.047851562f, 0.09375f));
            ptDenoms[3] = new PhantomTexture(t2d_ReelPlateAssets, 49 / fTextureW, 24 / fTextureH, new PhantomRect(0.8613281f, 0.28515625f, 0.047851562f, 0.09375f));
            // Slot 4 is one pixel smaller in each direction, 47 by 23, with a matching smaller
            // source rectangle.
            ptDenoms[4] = new PhantomTexture(t2d_ReelPlateAssets, 47 / fTextureW, 23 / fTextureH, new PhantomRect(0.8623047f, 0.78515625f, 0.045898438f, 0.08984375f));
            // The bottom meter and the free spin meter have the same 878 by 87 size and are cut
            // from the same atlas column, one above the other.
            pTexture_BottomMeter = new PhantomTexture(t2d_ReelPlateAssets, 878 / fTextureW, 87 / fTextureH, new PhantomRect(0.001953125f, 0.35546875f, 0.8574219f, 0.33984375f));
            pTexture_BubbleOff = new PhantomTexture(t2d_ReelPlateAssets, 21 / fTextureW, 13 / fTextureH, new PhantomRect(0.9111328f, 0.6953125f, 0.020507812f, 0.05078125f));
            pTexture_BubbleOn = new PhantomTexture(t2d_ReelPlateAssets, 21 / fTextureW, 13 / fTextureH, new PhantomRect(0.9111328f, 0.63671875f, 0.020507812f, 0.05078125f));
            // DenomHilite is 94 by 69 pixels and is passed in InitButtons as the second texture of
            // the help and denomination buttons.
            pTexture_DenomHilite = new PhantomTexture(t2d_ReelPlateAssets, 94 / fTextureW, 69 / fTextureH, new PhantomRect(0.8613281f, 0.0078125f, 0.091796875f, 0.26953125f));
            // The three down and three up arrow frames are handed in order to PhantomButton for
            // the decrease and increase bet buttons.
            pTexture_DownArrow1 = new PhantomTexture(t2d_ReelPlateAssets, 31 / fTextureW, 28 / fTextureH, new PhantomRect(0.9111328f, 0.51953125f, 0.030273438f, 0.109375f));
            pTexture_DownArrow2 = new PhantomTexture(t2d_ReelPlateAssets, 31 / fTextureW, 28 / fTextureH, new PhantomRect(0.9111328f, 0.40234375f, 0.030273438f, 0.109375f));
            pTexture_DownArrow3 = new PhantomTexture(t2d_ReelPlateAssets, 31 / fTextureW, 28 / fTextureH, new PhantomRect(0.9111328f, 0.28515625f, 0.030273438f, 0.109375f));
            pTexture_FreeSpinMeter = new PhantomTexture(t2d_ReelPlateAssets, 878 / fTextureW, 87 / fTextureH, new PhantomRect(0.001953125f, 0.0078125f, 0.8574219f, 0.33984375f));
            pTexture_UpArrow1 = new PhantomTexture(t2d_ReelPlateAssets, 31 / fTextureW, 29 / fTextureH, new PhantomRect(0.9550781f, 0.25f, 0.030273438f, 0.11328125f));
            pTexture_UpArrow2 = new PhantomTexture(t2d_ReelPlateAssets, 31 / fTextureW, 29 / fTextureH, new PhantomRect(0.9550781f, 0.12890625f, 0.030273438f, 0.11328125f));
            pTexture_UpArrow3 = new PhantomTexture(t2d_ReelPlateAssets, 31 / fTextureW, 29 / fTextureH, new PhantomRect(0.9550781f, 0.0078125f, 0.030273438f, 0.11328125f));

        }


        /// <summary>
        /// Builds the two bitmap fonts after the base fonts; the Texture2D fields they read come
        /// from InitAssetBundles, and InitPhantomSprites needs both fonts to exist.
        /// </summary>
        public override void InitPhantomFonts()
        {
            // Free Spins Awarded Font
            base.InitPhantomFonts();
            // Fixed-width sheet of 1024 by 128 pixels: each digit cell is 80 pixels wide and 109
            // high, digit n starting at n × 80, so '7' starts at 560 / 1024 ≈ 0.547. The $ , .
            // cells continue the 80-pixel stride at 800, 880 and 960 but are cut narrower.
            pfFreeSpinsAwardedFont = new PhantomFont(KronosFreeSpinsAwardedFixedWidthFont80x109, 1024f, 128f);
            pfFreeSpinsAwardedFont.AddCharacter('0', new PhantomRect(0f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('1', new PhantomRect(80f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('2', new PhantomRect(160f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('3', new PhantomRect(240f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('4', new PhantomRect(320f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('5', new PhantomRect(400f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('6', new PhantomRect(480f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('7', new PhantomRect(560f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('8', new PhantomRect(640f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('9', new PhantomRect(720f / 1024f, 0f, 80f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('$', new PhantomRect(800f / 1024f, 0f, 57f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter(',', new PhantomRect(880f / 1024f, 0f, 27f / 1024f, 109f / 128f));
            pfFreeSpinsAwardedFont.AddCharacter('.', new PhantomRect(960f / 1024f, 0f, 27f / 1024f, 109f / 128f));

            // Proportional font given directly as texture fractions, each glyph starting where the
            // previous one ends: '$' covers 0 to 0.0674, '+' 0.0674 to 0.1299, ',' 0.1299 to
            // 0.1533, and so on; every glyph uses 120 of the 128 pixel rows.
            pFont_MoreFreeSpinsFont = new PhantomFont(t2d_MoreFreeSpinsFont, 1024f, 128f);
            pFont_MoreFreeSpinsFont.AddCharacter('$', new PhantomRect(0, 0, 0.0674f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('+', new PhantomRect(0.0674f, 0, 0.0625f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter(',', new PhantomRect(0.1299f, 0, 0.0234f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('-', new PhantomRect(0.1533f, 0, 0.0381f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('.', new PhantomRect(0.1914f, 0, 0.0244f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('/', new PhantomRect(0.2158f, 0, 0.0537f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('0', new PhantomRect(0.2695f, 0, 0.0654f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('1', new PhantomRect(0.335f, 0, 0.0645f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('2', new PhantomRect(0.3994f, 0, 0.0654f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('3', new PhantomRect(0.4648f, 0, 0.0645f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('4', new PhantomRect(0.5293f, 0, 0.0654f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('5', new PhantomRect(0.5947f, 0, 0.0645f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('6', new PhantomRect(0.6592f, 0, 0.0654f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('7', new PhantomRect(0.7246f, 0, 0.0654f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('8', new PhantomRect(0.79f, 0, 0.0645f, 120f / 128f));
            pFont_MoreFreeSpinsFont.AddCharacter('9', new PhantomRect(0.8545f, 0, 0.0645f, 120f / 128f));
        }


        /// <summary>
        /// Creates the sprites, so it needs the textures from InitPhantomTextures and the fonts
        /// from InitPhantomFonts. Overlay sprites start at fade level 0 and are shown later by
        /// setting or queuing fades.
        /// </summary>
        public override void InitPhantomSprites()
        {
            // Initialize these base sprites first
            base.InitPhantomSprites();

            // Big Win Sprites
            psBig_Win_Exclam_Magnificent = new PhantomSprite(ptBig_Win_Exclam_Magnificent);
            psBig_Win_Exclam_Outstanding = new PhantomSprite(ptBig_Win_Exclam_Outstanding);
            psBig_Win_Exclam_Terrific = new PhantomSprite(ptBig_Win_Exclam_Terrific);
            psBig_Win_Exclam_Unbelievable = new PhantomSprite(ptBig_Win_Exclam_Unbelievable);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09);
            psBig_Win_Title_BigWin = new PhantomSprite(ptBig_Win_Title_BigWin);
            psBig_Win_Title_MegaWin = new PhantomSprite(ptBig_Win_Title_MegaWin);
            psBig_Win_Title_SuperBigWin = new PhantomSprite(ptBig_Win_Title_SuperBigWin);
            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 = new PhantomSprite(ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109);

            // Free Spins Awarded
            psFreeSpinsAwarded = new PhantomSprite(string.Empty, pfFreeSpinsAwardedFont);
            psFreeSpinsAwarded.SetMidPosition(0.50f, 0.15f);
            psFreeSpinsAwarded.SetFadeLevel(0f);
            psBig_Win_GP_AwardText_FreeSpins = new PhantomSprite(ptBig_Win_GP_AwardText_FreeSpins);
            psBig_Win_GP_AwardText_FreeSpins.SetMidPosition(0.50f, 0.3f);
            psBig_Win_GP_AwardText_FreeSpins.SetFadeLevel(0f);
            // The tally overlay sits in the screen middle at 0.8 scale and is faded in by
            // TransitionOutOfFreeSpins; the win amount sprite below is placed 0.05 further along y
            // than the overlay middle, at 0.55.
            psBig_Win_TallyAwardOverlay = new PhantomSprite(ptBig_Win_TallyAwardOverlay);
            psBig_Win_TallyAwardOverlay.SetMidPosition(0.50f, 0.5f);
            psBig_Win_TallyAwardOverlay.SetFadeLevel(0f);
            psBig_Win_TallyAwardOverlay.SetScale(0.8f);
            psFreeSpinWinAmount = new PhantomSprite(string.Empty, pfFreeSpinsAwardedFont);
            psFreeSpinWinAmount.SetMidPosition(psBig_Win_TallyAwardOverlay.GetMidPosition().x, psBig_Win_TallyAwardOverlay.GetMidPosition().y + 0.05f);
            psFreeSpinWinAmount.SetFadeLevel(0f);

            // Click to Start Button
            ctsbDrawRect = PhantomUtil.CreateRectFromCenterCoord(0.5f, 0.5f, 0.41203123f, 0.42f);
            psClickToStartButtonBasic = new PhantomSprite(ptClickToStartButtonBasic);
            psClickToStartButtonBasic.SetMidPosition(0.50f, 0.5f);
            psClickToStartButtonBasic.SetFadeLevel(0f);
            psClickToStartButtonHover = new PhantomSprite(ptClickToStartButtonHover);
            psClickToStartButtonHover.SetMidPosition(0.50f, 0.5f);
            psClickToStartButtonHover.SetFadeLevel(0f);
            psClickToStartButtonClick = new PhantomSprite(ptClickToStartButtonClick);
            psClickToStartButtonClick.SetMidPosition(0.50f, 0.5f);
            psClickToStartButtonClick.SetFadeLevel(0f);

            // If the game awarded retriggers, then show number of retriggers in oval graphic
            bonusRetriggerOvalSprite = new PhantomSprite(bonusRetriggerOvalTexture);
            bonusRetriggerOvalSprite.SetMidPosition(0.5f, 0.33f);
            bonusRetriggerOvalSprite.SetFadeLevel(0f);

            // If the game awarded more retrigger spins
            bonusRetriggerTextSprite = new PhantomSprite("10", pfFreeSpinsAwardedFont);
            bonusRetriggerTextSprite.SetMidPositionXY(0.5f, 0.25f);
            bonusRetriggerTextSprite.SetFadeLevel(0f);

            // Offset for retail dashboard to align the Particle Play animation to the Play Button
            playButtonParticleSprite.SetMidPosition(0.85f, 0.92f);

            // Won More Free Spins Banner
            pSprite_MoreFreeSpinsBanner = new PhantomSprite(pTexture_MoreFreeSpinsBanner);
            // The banner is squashed to 0.91 by 0.80 and placed at 0.63, 0.55;
            // PlayRetriggerAnimation fades it and the text sprite below in and out together.
            pSprite_MoreFreeSpinsBanner.SetXScale(0.91f);
            pSprite_MoreFreeSpinsBanner.SetYScale(0.80f);
            pSprite_MoreFreeSpinsBanner.SetMidPosition(0.63f, 0.55f);
            pSprite_MoreFreeSpinsBanner.SetFadeLevel(0f);

            // Won More Free Spins Text
            pSprite_TextMoreFreeSpins = new PhantomSprite("10", pFont_MoreFreeSpinsFont);
            pSprite_TextMoreFreeSpins.SetMidPositionXY(0.5f, 0.25f);
            pSprite_TextMoreFreeSpins.SetFadeLevel(0f);
        }


        /// <summary>
        /// Initialize dashboard buttons
        /// </summary>
        public override void InitButtons()
        {
            // InitButtons does not call the base version; it clears these inherited button fields
            // and builds the retail dashboard set instead.
            pm = null;
            menuButton = null;
            decreaseBetButton = null;
            increaseBetButton = null;
            PhantomRect draw;

            // Help screen button
            draw = new PhantomRect(0.20078126f, 0.7430556f, 0.0734375f, 0.09583333f);
            pbHelpScreenButton = new PhantomButton(draw, draw, null, pTexture_DenomHilite, null, null);
            pbHelpScreenButton.buttonEventHandler = HandleMenuButton;
            pbHelpScreenButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            pbHelpScreenButton.SetKeybind(KeyCode.Period);

            // Change denomination button
            draw = new PhantomRect(0.27109376f, 0.7430556f, 0.0734375f, 0.09583333f);
            pbChangeDenomButton = new PhantomButton(draw, draw, null, pTexture_DenomHilite, null, null);
            pbChangeDenomButton.buttonEventHandler = HandleDenomButton;
            pbChangeDenomButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            pbChangeDenomButton.SetKeybind(KeyCode.I);

            // Bet decrease button
            draw = new PhantomRect(0.54296875f, 0.7861111f, 0.02421875f, 0.04027778f);
            pbDecreaseBetButton = new PhantomButton(draw, draw, pTexture_DownArrow1, pTexture_DownArrow2, pTexture_DownArrow3, null);
            pbDecreaseBetButton.buttonEventHandler = HandleDecreaseBetButton;
            pbDecreaseBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

            // Bet increase button
            draw = new PhantomRect(0.6226562f, 0.7861111f, 0.02421875f, 0.04027778f);
            // The up arrow mirrors the down arrow at x 0.6227 with the UpArrow frames.
            pbIncreaseBetButton = new PhantomButton(draw, draw, pTexture_UpArrow1, pTexture_UpArrow2, pTexture_UpArrow3, null);
            pbIncreaseBetButton.buttonEventHandler = HandleIncreaseBetButton;
            pbIncreaseBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);


            // Out parameters for the SlotUtilityFunctions lookups below; pushdown is filled only
            // by the three calls that take it.
            PhantomRect paint, pushdown, extra1, extra2;

            // OBDEREL Cashout Button
            SlotUtilityFunctions.GetOBDERELCollectButtonRects(out draw, out paint, out extra1, out extra2, m_eSlotType);
            collectButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, extra1, extra2);
            collectButton.buttonEventHandler = HandleCashOutButtonEvent;
            collectButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            collectButton.SetKeybind(KeyCode.C);

            // OBDEREL Credits Per Line and Plus Button Group
            SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(out draw, out paint, out extra1, out extra2, m_eSlotType);
            creditsPerLineMinusButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, extra1, extra2);
            creditsPerLineMinusButton.buttonEventHandler = HandleBetPerLineMinusButtonEvent;
            creditsPerLineMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

            SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(out draw, out paint, out extra1, out extra2, m_eSlotType);
            creditsPerLinePlusButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, extra1, extra2);
            creditsPerLinePlusButton.buttonEventHandler = HandleBetPerLineButtonEvent;
            creditsPerLinePlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            creditsPerLinePlusButton.SetKeybind(KeyCode.N);


            // OBDEREL Lines Played and Plus Button Group
            SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects(out draw, out paint, out extra1, out extra2, m_eSlotType);
            // The lines played minus and plus buttons follow the same pattern; only the plus one
            // gets a key, L.
            linesPlayedMinusButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, extra1, extra2);
            linesPlayedMinusButton.buttonEventHandler = HandleSelectLinesMinusButtonEvent;
            linesPlayedMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

            SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects(out draw, out paint, out extra1, out extra2, m_eSlotType);
            linesPlayedPlusButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, extra1, extra2);
            linesPlayedPlusButton.buttonEventHandler = HandleSelectLinesButtonEvent;
            linesPlayedPlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            linesPlayedPlusButton.SetKeybind(KeyCode.L);


            // OBDEREL Max Bet Button
            SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(out draw, out paint, out pushdown, out extra1, out extra2, m_eSlotType);
            obderelMaxBetButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, pushdown, extra1, extra2);
            obderelMaxBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelMaxBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            obderelMaxBetButton.SetKeybind(KeyCode.Space);


            // OBDEREL Play Button
            SlotUtilityFunctions.GetOBDERELPlayButtonRects(out draw, out paint, out pushdown, out extra1, out extra2, m_eSlotType);
            obderelPlayButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, pushdown, extra1, extra2);
            obderelPlayButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelPlayButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            obderelPlayButton.SetKeybind(KeyCode.Space);


            // OBDEREL Repeat Button
            SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(out draw, out paint, out pushdown, out extra1, out extra2, m_eSlotType);
            obderelRepeatBetButton = new PhantomButton(draw, paint, t2d_HotHotCaseButtons, pushdown, extra1, extra2);
            obderelRepeatBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelRepeatBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            obderelRepeatBetButton.SetKeybind(KeyCode.Space);

            // The credits or cash toggle has no textures, so it works as an invisible hit area
            // over winAreaCashCreditsToggleRect; HandleInput updates it only when
            // CONFIG_allowCashCreditsToggle is set.
            winAreaCreditsOrCashToggleButton = new PhantomButton(winAreaCashCreditsToggleRect, winAreaCashCreditsToggleRect, null, null, null, null);
            winAreaCreditsOrCashToggleButton.buttonEventHandler = HandleCreditsOrCashButtonEvent;

            // We no longer show Paytable / Rules / Settings. Activate this if you want to show them. 
            pbHelpScreenButton.SetEnabled(false);
            // The help, denomination and arrow buttons are disabled here but stay in the
            // HandleInput update list.
            pbChangeDenomButton.SetEnabled(false);
            pbDecreaseBetButton.SetEnabled(false);
            pbIncreaseBetButton.SetEnabled(false);
        }


        /// <summary>
        /// Used to init any variables that need to be changed based on particular bundle assets that were loaded, before assets are available.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            // Init pre asset vars for base game
            base.InitPreAssetVariables();
            // scaleLength, 500 ms, is the duration of every ScaleReels entry and of a full flip,
            // and the spacing added per waiting entry when queued start times are set; it is set
            // again after the base pre-asset setup.
            scaleLength = 500; // Length of scale animation.
        }


        /// <summary>
        /// Initialize strings dependent on some settings and with defaults
        /// </summary>
        public override void InitPhantomTexts()
        {
            // Main bottom screen
            base.InitPhantomTexts();

            // Bet and credits anchors come from SlotUtilityFunctions by slot type, and their fade
            // level is set to 0; RenderCreditAndBetInformation sets their text and draws them with
            // DrawWithinWidth each frame.
            betText.SetAnchorPosition(SlotUtilityFunctions.GetTotalBetTextAnchorPoint(m_eSlotType));
            betText.SetFadeLevel(0f);
            creditsText.SetAnchorPosition(SlotUtilityFunctions.GetCreditsTextAnchorPoint(m_eSlotType));
            creditsText.SetFadeLevel(0f);

            // Free spins remaining uses the small win meter font and a fixed anchor;
            // RenderDashboardInformationText draws it only during free spins.
            freeSpinsRemainingText.SetFont(winMeterSmallFont);
            freeSpinsRemainingText.SetAnchorPosition(new PhantomPoint(0.23789063f, 0.7972222f));
            freeSpinsRemainingText.SetFadeLevel(0f);
            // The win text anchor is fixed here, while its font is chosen every frame in
            // RenderCreditAndBetInformation by the length of the amount string.
            winText.SetAnchorPosition(new PhantomPoint(0.7453125f, 0.79097223f));
            winText.SetFadeLevel(0f);
        }

        /// <summary>
        /// PlayRetriggerAnimation
        /// When free spins are won message, play animation
        /// </summary>
        public void PlayRetriggerAnimation(int numberOfFreeSpinsWon)
        {
            int fsWon = numberOfFreeSpinsWon;
            float currentTimeMS = PhantomUtil.PhantomGetTimeMS();

            // Both sprites get the same two queued fades: 250 ms from 0 to 1 starting now, then
            // 250 ms from 1 to 0 starting 1900 ms later. Started at t, the pair is fully visible
            // from t+250 to t+1900 and gone at t+2150; RenderGameOverlay updates them every frame
            // to play the queue.
            pSprite_MoreFreeSpinsBanner.QueueFade(currentTimeMS, 0f, 1f, 250f);
            pSprite_MoreFreeSpinsBanner.QueueFade(currentTimeMS + 1900f, 1f, 0f, 250f);
            pSprite_TextMoreFreeSpins.SetText(fsWon.ToString());
            pSprite_TextMoreFreeSpins.QueueFade(currentTimeMS, 0f, 1f, 250f);
            pSprite_TextMoreFreeSpins.QueueFade(currentTimeMS + 1900f, 1f, 0f, 250f);
        }

        /// <summary>
        /// Get index to spin from when spinning free spins
        /// </summary>
        public virtual int GetFreeSpinValue()
        {
            // Bonus id 0 counts as the free spins bonus: HandleInput and UpdateGameOverlayLayer
            // compare GetCurrentBonusID with this value before handling the start prompt.
            return 0;
        }

        public override void StopCreditCounterLoop()
        {
            // The base stop is skipped while a big win is showing and its sound has not finished,
            // so the credit counter keeps looping; once bigWinSoundDone is set in
            // RenderGameOverlay or AwardRemainingCredits, or no big win is showing, the base stop
            // runs.
            if (bigWinSoundDone || !bShowingBigWin)
                base.StopCreditCounterLoop();
        }


        /// <summary>
        /// Renders dashboard-specific buttons
        /// </summary>
        public override void RenderReelPlateButtons()
        {
            // No buttons in reel plate for this game
        }


        /// <summary>
        /// Handle input
        /// </summary>
        public override void HandleInput()
        {
            // Update all of the dashboard buttons
            if (m_eRenderState == RenderStates.STANDARD && CONFIG_UseRetailDashBoardButtons)
            {
                // Dashboard buttons are polled only in the standard render state with retail
                // buttons configured, so they get no Update while paycharts or a bonus are shown.
                // The disabled buttons are still polled.
                collectButton.Update();
                linesPlayedPlusButton.Update();
                creditsPerLinePlusButton.Update();
                obderelMaxBetButton.Update();
                obderelPlayButton.Update();
                obderelRepeatBetButton.Update();
                // Buttons we no longer use on Hot Fruit
                pbHelpScreenButton.Update();
                pbChangeDenomButton.Update();
                pbDecreaseBetButton.Update();
                pbIncreaseBetButton.Update();
                linesPlayedMinusButton.Update();
                creditsPerLineMinusButton.Update();
                if (CONFIG_allowCashCreditsToggle)
                    winAreaCreditsOrCashToggleButton.Update();
            }

            // Store mouse coords to return later
            PhantomPoint mouseCoords = PhantomUtil.GetCurrentMouseCoord();

            // Cheat input is handled every frame, before any state-specific input.
            HandleCheatInput();

            // Bonus, paycharts and free spins are exclusive branches here; in free spins, a left
            // button release anywhere on the screen requests the next spin unless the cheat window
            // is pausing between free spins.
            if (m_eRenderState == RenderStates.SHOWING_BONUS)
            {
                HandleBonusInput();
            }
            else if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                // On a release, the stored mouse position is tested against the next, previous and
                // close rectangles in that order, and the first hit fires its action.
                if (Input.GetMouseButtonUp(0))
                {
                    if (PhantomUtil.IsPointInRect(mouseCoords, nextPaychartRect))
                    {
                        FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                    }
                    else if (PhantomUtil.IsPointInRect(mouseCoords, previousPaychartRect))
                    {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    }
                    else if (PhantomUtil.IsPointInRect(mouseCoords, closePaychartRect))
                    {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }
            }
            else if (IsDoingFreeSpins)
            {
                // Do same logic as normal game, allows initiating spin while reels are spinning
                if (Input.GetMouseButtonUp(0) && !CheatWindow.IsPausedBetweenFreeSpins())
                {
                    FireAction(SlotActions.PLAY_REPEAT_BET);
                }
            }

            // Handle clicking on the paycharts when they are showing
            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                // A second pass over the paychart buttons uses their mouse-over rectangles: with a
                // help screen sub-region, the draw region is switched before the mouse position is
                // read again and is restored to the saved camera rectangle afterwards, so later
                // drawing is not left in the sub-region.
                PhantomRect cameraRect = DrawUtils.GetUnscaledDrawRegionRect();
                if (useHelpScreenSubRegion)
                {
                    DrawUtils.SetDrawRegion(helpScreenSubRegion);
                }
                mouseCoords = PhantomUtil.GetCurrentMouseCoord();
                if (paychartPrevButtonMORect.Contains(mouseCoords))
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    }
                }
                else if (paychartReturnButtonMORect.Contains(mouseCoords))
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }
                else if (paychartNextButtonMORect.Contains(mouseCoords))
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                    }
                }
                if (useHelpScreenSubRegion)
                {
                    DrawUtils.SetDrawRegion(cameraRect);
                }
            }

            // M requests max bet in any render or game state.
            if (Input.GetKeyUp(KeyCode.M))
            {
                FireAction(SlotActions.MAX_BET);
            }

            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                // Comma steps back through the paycharts and closes them when on the first chart,
                // index 0; Period steps forward.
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

            // HandleClickToStart for Free Spins
            if (GetCurrentBonusID() == GetFreeSpinValue())
            {
                // The start prompt reacts only while the current bonus is the free spins bonus and
                // clickable was set by InitFreeSpinsTriggered.
                if (clickable)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        StartButton.Play();
                    }
                    // Releasing the button hides the prompt and award sprites, clears clickable so
                    // the prompt reacts only once, and queues a flip followed by a scale to full
                    // size at the reel plate middle. With an empty queue at time t, the flip
                    // starts at t and the scale at t + 500; UpdateFreeSpinsTriggeredState starts
                    // free spins when the flip reaches its exhale half.
                    if (Input.GetMouseButtonUp(0))
                    {
                        psClickToStartButtonHover.SetFadeLevel(0f);
                        psClickToStartButtonBasic.SetFadeLevel(0f);
                        psClickToStartButtonClick.SetFadeLevel(0f);
                        psBig_Win_GP_AwardText_FreeSpins.SetFadeLevel(0f);
                        psFreeSpinsAwarded.SetFadeLevel(0f);
                        clickable = false;
                        FlipReels();
                        ScaleReels(1f, 1f, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                    }
                }
            }
        }

        /// <summary>
        /// Update game logic for the overlay layer
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            // Color change blinking
            if (GetCurrentBonusID() == GetFreeSpinValue() && clickable && clickable)
            {
                // Blinks the start prompt while it is clickable: each time blinkLength, 1000 ms,
                // has passed, lit flips. Lit shows only the basic frame; unlit shows click and
                // hover together, and since RenderGameOverlay draws hover after click, hover ends
                // up on top.
                if (PhantomUtil.PhantomGetTimeMS() > blinkStartTime + blinkLength)
                {
                    lit = !lit;
                    blinkStartTime = PhantomUtil.PhantomGetTimeMS();
                }
                if (lit)
                {
                    psClickToStartButtonBasic.SetFadeLevel(1f);
                    psClickToStartButtonClick.SetFadeLevel(0f);
                    psClickToStartButtonHover.SetFadeLevel(0f);
                }
                else
                {
                    psClickToStartButtonBasic.SetFadeLevel(0f);
                    psClickToStartButtonClick.SetFadeLevel(1f);
                    psClickToStartButtonHover.SetFadeLevel(1f);
                }
            }
        }

        /// <summary>
        /// Render credit & bet information
        /// </summary>
        public override void RenderCreditAndBetInformation()
        {
            if (CONFIG_UseRetailDashBoardInformationText)
            {
                bShowingWinAnimation = false;

                // Update and draw the credits 
                creditsText.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));

                // Credits are formatted by PhantomSlotUtil for the current denomination and cash
                // or credit display, then fitted into 0.1289 of the screen width; the bet text
                // gets 0.0406.
                creditsText.DrawWithinWidth(0.12890625f);

                RenderTransform betTransform = new RenderTransform();
                betTransform.xScale = 0.8f;

                betText.SetText(PhantomSlotUtil.GetCreditsString(GetTotalBetAmount(), m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
                betText.DrawWithinWidth(0.040625f);


                // Update and draw win animations and amounts
                if (bShowingWinAnimation)
                {
                    if ((PhantomUtil.PhantomGetTimeMS() - lastWinAnimUpdateTime) > 77f)
                    {
                        if (++currentWinAnimFrame >= 13)
                        {
                            currentWinAnimFrame = 0;
                            bWinAnimFirstLoop = false;  // Always do alpha on first animation
                        }
                        lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
                    }

                    if (bWinAnimFirstLoop)
                    {
                        RenderTransform winAnimTransform = new RenderTransform();
                        winAnimTransform.color.a = currentWinAnimFrame / 12f; // fade in on the first anim play through
                        winAnims[(int)currentWinAnimFrame].Draw(winAnimDrawRect, winAnimTransform);
                    }
                    else
                    {
                        winAnims[(int)currentWinAnimFrame].Draw(winAnimDrawRect);
                    }
                }

                // Draw win amount if the increasing amount isn't playing
                long totalWinAmount = m_iWinAmount;

                // During free spins the win meter shows the running free spin total instead of the
                // last spin's win.
                if (IsDoingFreeSpins)
                {
                    totalWinAmount = m_i64FreeSpinWinAmount;
                }

                string sText = PhantomSlotUtil.GetCreditsString(totalWinAmount, this.m_eCurrentDenomination, this.ShowAsCash, false, CONFIG_usingCredits, this.m_iBetPerLine);
                // Font size steps down with string length: under 6 characters large, 6 or 7
                // medium, 8 or more small, so a 7-character amount such as 1234.56 gets the medium
                // font; DrawWithinWidth then fits it into 0.1602 of the width.
                if (sText.Length < 6)
                {
                    winText.SetFont(winMeterLargeFont);
                }
                else if (sText.Length < 8)
                {
                    winText.SetFont(winMeterMediumFont);
                }
                else
                {
                    winText.SetFont(winMeterSmallFont);
                }

                winText.SetText(sText);
                winText.DrawWithinWidth(0.16015625f);
            }

            // RenderReelPlateButtons has an empty body in this class, so this call draws something
            // only when a derived class overrides it.
            RenderReelPlateButtons();
        }

        /// <summary>
        /// Render the lights, buttons, etc that go on the reel plate.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            float fineTuner = 1.008f; // This is to match the ReelPlate to the fade out area. If this number is wrong, the ReelPlate will be bigger or smaller than it should.
            float fineTunerMoveY = 0.0625f; // I still couldn't match the ReelPlate with the fade out area, after changing fineTuner, so I moved it this small amount. This number moves everything in the Y axis.
            // Both transforms start with the same scale; only rtReelPlateNormal has its alpha
            // changed below, so it carries the fading plate while rtReelPlateFineTuned draws the
            // plate that stays opaque.
            RenderTransform rtReelPlateNormal = new RenderTransform();
            rtReelPlateNormal.xScale = reelPlateXScale;
            rtReelPlateNormal.yScale = reelPlateYScale * fineTuner;

            RenderTransform rtReelPlateFineTuned = new RenderTransform();
            rtReelPlateFineTuned.xScale = reelPlateXScale;
            rtReelPlateFineTuned.yScale = reelPlateYScale * fineTuner;


            // Scale ReelPlate
            if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
            {
                // blend in 2s (0ms - 2000ms)
                rtReelPlateNormal.color.a = Mathf.Min(Mathf.Max(new float[] { GetLastStateUpdateTimeMS() / 2000f }), 1f);

                // While free spins are triggered, the base plate is drawn opaque and the free spin
                // plate on top fades in: alpha is GetLastStateUpdateTimeMS() / 2000 capped at 1,
                // so a value of 500 gives 0.25 and anything from 2000 up gives 1. Mathf.Max over a
                // one-element array just returns that element.
                if (reelPlateDrawable != null)
                {
                    reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset + fineTunerMoveY, rtReelPlateFineTuned);
                }

                if (freeSpinReelPlateDrawable != null)
                {
                    freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset + fineTunerMoveY, rtReelPlateNormal);
                }
            }
            else if (m_eGameState == GameStates.TRANSITION_OUT_OF_FREE_SPINS)
            {
                // Leaving free spins reverses the fade: alpha is 1 minus the same ratio, so 500
                // gives 0.75 and the free spin plate is gone at 2000, with the base plate still
                // drawn underneath.
                rtReelPlateNormal.color.a = 1.0f - Mathf.Min(Mathf.Max(new float[] { GetLastStateUpdateTimeMS() / 2000f }), 1f);

                if (reelPlateDrawable != null)
                {
                    reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset + fineTunerMoveY, rtReelPlateFineTuned);
                }

                if (freeSpinReelPlateDrawable != null)
                {
                    freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset + fineTunerMoveY, rtReelPlateNormal);
                }
            }
            else
            {
                // Outside the two transitions only one plate is drawn: in free spins the free spin
                // plate, falling back to the base plate when it is null; otherwise the base plate.
                if (IsDoingFreeSpins)
                {
                    if (freeSpinReelPlateDrawable != null)
                    {
                        freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset + fineTunerMoveY, rtReelPlateFineTuned);
                    }
                    else if (reelPlateDrawable != null)
                    {
                        reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset + fineTunerMoveY, rtReelPlateFineTuned);
                    }
                }
                else
                {
                    if (reelPlateDrawable != null)
                    {
                        reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset + fineTunerMoveY, rtReelPlateFineTuned);
                    }
                }
            }
        }

        public override void StartCountup()
        {
            base.StartCountup();
        }


        /// <summary>
        /// Determine how loud we should position free spin music
        /// </summary>
        public override int GetFreeSpinMusicVolumeDuringBangup()
        {
            return 0;
        }

        /// <summary>
        /// reelstop
        /// </summary>
        public override void HandleReelLandedEvent(int reel, int row)
        {
            base.HandleReelLandedEvent(reel, row);
            // The reelstop sound plays after the base handling for every landing event, whatever
            // reel and row are passed.
            reelstop.Play();
        }

        /// <summary>
        /// Get the mid position of a symbol on the scaled reels
        /// </summary>
        public virtual PhantomPoint GetScalableSymbolMidPosition(int reel, int idx, SlotTypes slotType)
        {
            // Reels are 176 of 1280 pixels apart and rows 161 of 720, counted from reel 2 and row
            // 2 at the current centre, multiplied by the current scale, plus the fixed symbol
            // offset. Example: reel 4 at scale 1 sits 2 × 0.1375 = 0.275 right of xTransPos; at
            // scale 0.5 it sits 0.1375 right.
            return new PhantomPoint(xTransPos + (reel - 2) * 176f / 1280f * xTransScale + SlotUtilityFunctions.GetSymbolOffset().x, yTransPos + (idx - 2) * 161f / 720f * yTransScale + SlotUtilityFunctions.GetSymbolOffset().y);
        }

        /// <summary>
        /// Get the clip rect of the scaled reels
        /// </summary>
        public virtual PhantomRect GetScalableSlotReelsClipRect(SlotTypes slotType)
        {
            // The clip area is 0.6875 by 0.6708 of the screen, 880 by 483 pixels at 1280 by 720,
            // at scale 1, and shrinks with the current scale around the current centre; at 0.5 it
            // becomes 440 by about 242 pixels.
            return PhantomUtil.CreateRectFromCenterCoord(xTransPos, yTransPos, 0.68750f * xTransScale, 0.67083335f * yTransScale);
        }

        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
        }


        /// <summary>
        /// Update symbol animations
        /// </summary>
        public override void UpdateSymbolsLayer()
        {
            // Scaling advances after the base symbol update on every frame, so the scale and
            // position read by the two helpers above change once per frame.
            base.UpdateSymbolsLayer();
            SetupSymbolScaling();
        }

        /// <summary>
        /// Transform the reels based on the queue of scaleReel calls
        /// </summary>
        protected void SetupSymbolScaling()
        {

            // Position easing runs every frame whatever reelState is, using the start time and the
            // origin and target positions of the entry popped last.
            AdjustPos();

            switch (reelState)
            {
                case REEL_STATE_NEUTRAL:
                    // A new entry is taken only while no transformation runs, so entries play one
                    // after another. An entry whose start time lies in the future holds its origin
                    // values until then, because the elapsed time below is clamped at 0.
                    if (scalingQueue.Size() > 0)
                    {
                        float[] queueEntry = scalingQueue.PopFront();

                        // Entry layout: [0] state, [1] and [2] target scale, [3] and [4] target
                        // position, [5] and [6] scale when queued, [7] start time in ms.
                        reelState = (int)queueEntry[0];

                        // Always destructure this list of items the same way so that no one gets confused
                        xTransTargetScale = queueEntry[1];
                        yTransTargetScale = queueEntry[2];
                        xTransTargetPos = queueEntry[3];
                        yTransTargetPos = queueEntry[4];
                        // The origin scale comes from the moment the entry was queued, not from
                        // now, so an entry queued behind another starts from the scale that was
                        // current at queue time.
                        xTransOriginScale = queueEntry[5];
                        yTransOriginScale = queueEntry[6];
                        scaleStartTime = queueEntry[7];

                        // The origin position, unlike the scale, is the live position at pop time;
                        // AdjustPos already ran this frame, so easing toward the new target begins
                        // next frame.
                        xTransOriginPos = xTransPos;
                        yTransOriginPos = yTransPos;

                        // A flip begins with the inhale half, whatever sub state the previous flip
                        // ended in.
                        if (reelState == REEL_STATE_FLIPPING)
                        {
                            reelSubState = REEL_SUB_STATE_INHALE;
                        }
                    }
                    break;
                case REEL_STATE_SHRINKING:
                    // Linear easing over scaleLength: elapsed time is clamped to 0..500 ms and
                    // turned into a 0..1 fraction of the distance. Example: origin 1, target 0.5,
                    // 250 ms elapsed gives 0.75.
                    xTransScale = Mathf.Clamp(PhantomUtil.PhantomGetTimeMS() - scaleStartTime, 0f, scaleLength) / scaleLength * (xTransTargetScale - xTransOriginScale) + xTransOriginScale;
                    yTransScale = Mathf.Clamp(PhantomUtil.PhantomGetTimeMS() - scaleStartTime, 0f, scaleLength) / scaleLength * (yTransTargetScale - yTransOriginScale) + yTransOriginScale;
                    // Shrinking ends only when both axes are at or below their targets, and then
                    // snaps both to the targets exactly.
                    if (xTransScale <= xTransTargetScale && yTransScale <= yTransTargetScale)
                    {
                        reelState = REEL_STATE_NEUTRAL;
                        xTransScale = xTransTargetScale;
                        yTransScale = yTransTargetScale;
                    }
                    break;
                // Growing mirrors shrinking with >= checks. When the new scale equals the current
                // one on both axes, ScaleReels queues a growing entry, both checks pass on its
                // first frame and it ends at once.
                case REEL_STATE_GROWING:
                    xTransScale = Mathf.Clamp(PhantomUtil.PhantomGetTimeMS() - scaleStartTime, 0f, scaleLength) / scaleLength * (xTransTargetScale - xTransOriginScale) + xTransOriginScale;
                    yTransScale = Mathf.Clamp(PhantomUtil.PhantomGetTimeMS() - scaleStartTime, 0f, scaleLength) / scaleLength * (yTransTargetScale - yTransOriginScale) + yTransOriginScale;
                    if (xTransScale >= xTransTargetScale && yTransScale >= yTransTargetScale)
                    {
                        reelState = REEL_STATE_NEUTRAL;
                        xTransScale = xTransTargetScale;
                        yTransScale = yTransTargetScale;
                    }
                    break;
                case REEL_STATE_FLIPPING:
                    switch (reelSubState)
                    {
                        case REEL_SUB_STATE_NEUTRAL:
                            break;
                        case REEL_SUB_STATE_INHALE:
                            // Inhale narrows only the x scale toward the FlipReels target 0 in
                            // half of scaleLength, 250 ms; y is left alone. Example: from x scale
                            // 1, 125 ms in gives 0.5.
                            xTransScale = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime) / (scaleLength / 2), 0f, 1f) * (xTransTargetScale - xTransOriginScale) + xTransOriginScale;
                            // At zero width the exhale half starts: the clock restarts, the origin
                            // becomes 0 and the target becomes the current y scale, so the reels
                            // widen back to match their height.
                            if (xTransScale <= 0)
                            {
                                scaleStartTime = PhantomUtil.PhantomGetTimeMS();
                                reelSubState = REEL_SUB_STATE_EXHALE;
                                xTransTargetScale = yTransScale;
                                xTransOriginScale = 0;
                            }
                            break;
                        case REEL_SUB_STATE_EXHALE:
                            float time = PhantomUtil.PhantomGetTimeMS();
                            xTransScale = Mathf.Clamp((time - scaleStartTime) / (scaleLength / 2), 0f, 1f) * (xTransTargetScale - xTransOriginScale) + xTransOriginScale;
                            // Once x reaches the y scale the flip ends and x is set equal to y,
                            // leaving both states neutral so the next queued entry can be popped.
                            if (xTransScale >= xTransTargetScale)
                            {
                                reelSubState = REEL_SUB_STATE_NEUTRAL;
                                reelState = REEL_STATE_NEUTRAL;
                                xTransScale = yTransScale;
                            }
                            break;
                    }
                    break;
            }
        }

        private void AdjustPos()
        {
            // Position eases like the scale, over scaleLength from origin to target. The sign of
            // the difference between the current position and the new eased value gives the
            // direction of movement, and the matching check snaps the position to the target once
            // it is reached or passed. Example: origin 0.5, target 0.53, 250 ms elapsed gives
            // 0.515.
            float lastDeltaX = xTransPos - ((Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime), 0f, scaleLength) / scaleLength) * (xTransTargetPos - xTransOriginPos) + xTransOriginPos);
            xTransPos = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime), 0f, scaleLength) / scaleLength * (xTransTargetPos - xTransOriginPos) + xTransOriginPos;
            if (0f >= lastDeltaX)
            {
                if (xTransPos >= xTransTargetPos)
                {
                    xTransPos = xTransTargetPos;
                }
            }
            else
            {
                if (xTransPos <= xTransTargetPos)
                {
                    xTransPos = xTransTargetPos;
                }
            }
            // The y axis repeats the same easing and snapping.
            float lastDeltaY = yTransPos - ((Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime), 0f, scaleLength) / scaleLength) * (yTransTargetPos - yTransOriginPos) + yTransOriginPos);
            yTransPos = Mathf.Clamp((PhantomUtil.PhantomGetTimeMS() - scaleStartTime), 0f, scaleLength) / scaleLength * (yTransTargetPos - yTransOriginPos) + yTransOriginPos;
            if (0f >= lastDeltaY)
            {
                if (yTransPos >= yTransTargetPos)
                {
                    yTransPos = yTransTargetPos;
                }
            }
            else
            {
                if (yTransPos <= yTransTargetPos)
                {
                    yTransPos = yTransTargetPos;
                }
            }
        }

        /// <summary>
        /// Scale the symbols
        /// </summary>
        public virtual void ScaleReels(float xScale, float yScale)
        {
            // Keeps the current centre and changes only the scale.
            ScaleReels(xScale, yScale, xTransPos, yTransPos);
        }

        /// <summary>
        /// Scale symbols
        /// </summary>
        public virtual void ScaleReels(float xScale, float yScale, PhantomPoint pos)
        {
            ScaleReels(xScale, yScale, pos.x, pos.y);
        }

        /// <summary>
        /// General function to adjust the reel area.
        /// </summary>
        public virtual void ScaleReels(float xScale, float yScale, float xPos, float yPos)
        {
            // Shrink or grow is decided by comparing the new x scale with the x scale current now,
            // not with the scale the queue will have reached. The start time is now plus 500 ms
            // for each entry still waiting, so with two entries waiting it starts at now + 1000;
            // an entry already popped does not count.
            if (xScale < xTransScale)
            {
                // Example: TransitionOutOfFreeSpins asks for 0.5 at x scale 1 with an empty queue,
                // which queues a shrink starting now.
                scalingQueue.PushBack(new float[] { REEL_STATE_SHRINKING, xScale, yScale, xPos, yPos, xTransScale, yTransScale, PhantomUtil.PhantomGetTimeMS() + scaleLength * scalingQueue.Size() });
            }
            else
            {
                scalingQueue.PushBack(new float[] { REEL_STATE_GROWING, xScale, yScale, xPos, yPos, xTransScale, yTransScale, PhantomUtil.PhantomGetTimeMS() + scaleLength * scalingQueue.Size() });
            }
        }

        /// <summary>
        /// Flip the symbols
        /// </summary>
        public virtual void FlipReels()
        {
            // Flips in place at the current centre.
            FlipReels(xTransPos, yTransPos);
        }

        /// <summary>
        /// Flip the symbols
        /// </summary>
        public virtual void FlipReels(PhantomPoint pos)
        {
            FlipReels(pos.x, pos.y);
        }

        /// <summary>
        /// Flip the symbols
        /// </summary>
        public virtual void FlipReels(float xPos, float yPos)
        {
            // A flip entry aims x at 0 and keeps the current y scale as both target and origin y;
            // the exhale half later replaces the x target with the y scale.
            scalingQueue.PushBack(new float[] { REEL_STATE_FLIPPING, 0.0f, yTransScale, xPos, yPos, xTransScale, yTransScale, PhantomUtil.PhantomGetTimeMS() + scaleLength * scalingQueue.Size() });
        }

        /// <summary>
        /// Musical
        /// </summary>
        public override void UpdateMusicFreeSpinsPayingOutState()
        {
            // Once the delay chosen in PlayPayingOutSound has passed since the timer set there,
            // the flag is cleared so this fade runs a single time for each PlayPayingOutSound
            // call.
            if (PhantomUtil.PhantomGetTimeMS() - m_fFreeSpinsMusicFadeInTimer > m_fFreeSpinsMusicFadeInDelay && m_bShouldDoFreeSpinMusicFadeIn)
            {
                m_bShouldDoFreeSpinMusicFadeIn = false;
                if (m_pSampleFreeSpinMusic != null)
                {
                    m_pSampleFreeSpinMusic.SetFade(1000f, 0, 100);  // Hot fruit, the music stays the same volume
                }
            }
        }

        /// <summary>
        /// Show FreeSpinsTriggeredState
        /// </summary>
        public override void UpdateFreeSpinsTriggeredState()
        {
            // Polled while free spins are triggered; nothing happens until the flip queued by the
            // start button reaches its exhale half, when the reels have zero width. Then the state
            // becomes SHOWING_PAYOUTS, lines and symbol animations are cleared, free spins are
            // marked active, both timers reset and the music starts. The current reels are saved
            // before the free spin reel probabilities are set up, and
            // UpdateTransitionOutOfFreeSpinMode restores them at the end.
            if (reelSubState == REEL_SUB_STATE_EXHALE)
            {
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                SetAllSymbolsState(SymbolStates.IDLE);
                ClearWinningLines();
                IsDoingFreeSpins = true;
                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
                StartFreeSpinMusic();

                //set savedReels to Current Reels
                SetSavedReels();

                // Figure out reel probabilities for free spins
                InitFreeSpinReelProbs();
            }
        }


        public override void DoSkillStop()
        {
            base.DoSkillStop();
            // Clearing bDoingAnticipation stops RenderGameOverlay from drawing the anticipation
            // tile map after a skill stop.
            bDoingAnticipation = false;
        }

        /// <summary>
        /// SetSlotToPayout
        /// This handles transitioning from the end of a spin to the beginning.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts)
        {
            // The game has paid out this spin
            m_bPaidOutThisSpin = true;

            // Reset this always here.  It has been set true during a reel spin in a variety of conditions
            m_bDoingSkillStop = false;

            // With anti-cheat on, the tracked bet per line is compared with the live value and the
            // result is recorded as whether this spin is clean.
            if (SlotGame.CONFIG_AntiCheatEnabled)
            {
                valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
            }

            // Backward paylines are evaluated before the forward ones, so any backward winning
            // lines are added first.
            if (bDoPaylinePayouts)
            {
                //Do backward Paylines First.
                DoBackwardPaylinePayouts();

                //  Do Paylines Next
                DoPaylinePayouts();
            }
            if (bDoScatterPayouts)
            {
                //  Scatters Next
                SetScatterPayout();
            }

            // Begin Big Win OBDEREL
            bool fiveOfAKindWin = false;
            // With insta spins on, the big win and five-of-a-kind presentation are skipped and
            // only the countup starts.
            if (!bInstaSpinsEnabled)
            {
                // A big win is a total win above 25 times the total bet. Example: 2 credits on 20
                // lines is 40, so a win of 1001 or more is a big win and 1000 is not. The big win
                // sound, its timer and the coin spray start here.
                if (GetTotalWinAmount() > 25L * m_iBetPerLine * m_iPaylinesBetCount)
                {
                    bShowingBigWin = true;
                    bigWinSound.Play();
                    bigWinTimer = PhantomUtil.PhantomGetTimeMS();
                    bigWinSoundDone = false;
                    pCoinSpray.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                }
                else
                {
                    // Five of a kind is looked for only when there is no big win: any normal
                    // payline whose winning symbol count is 5.
                    for (int wl = 0; wl < currentWinningLines.Size(); wl++)
                    {
                        if (currentWinningLines[wl].winningLineType == WinningLineTypes.NORMAL_PAYLINE && currentWinningLines[wl].winningSymbolCount == 5)
                        {
                            fiveOfAKindWin = true;
                            break;
                        }
                    }
                }
                // A big win also goes through StartCountup, since fiveOfAKindWin stays false in
                // that branch.
                if (!fiveOfAKindWin)
                {
                    StartCountup();
                }
                else
                {
                    StartFiveOfAKindAnim();

                    // Five of a kind replaces the countup: the game enters SHOWING_FIVE_OF_A_KIND,
                    // payline cycling restarts from the first line, and the winning symbols are
                    // set to animate and play their sound.
                    m_eGameState = GameStates.SHOWING_FIVE_OF_A_KIND;
                    m_iCurrentWinningLineIndex = 0;
                    m_bShownAllWinningPaylines = false;
                    m_bChangedPaylines = true;
                    m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                    paylineRenderer.SetLastPaylineChangedTime();

                    // for sound scatter symbol win
                    SetAllWinningSymbolsToAnimate();

                    RestartSymbolAnimations();
                    PlayWinningSymbolSound();
                }
                // The first winning line is broadcast whenever anything was won or any line was
                // recorded, whichever presentation was chosen above.
                if (GetTotalWinAmount() > 0L || currentWinningLines.Size() > 0)
                {
                    m_iCurrentWinningLineIndex = 0;
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false));
                }
            }
            else
            {
                StartCountup();
            }
            // End Big Win OBDEREL
        }

        public void DoBackwardPaylinePayouts()
        {
            // One list is reused for every payline and cleared each time. For each bet payline
            // 0..m_iPaylinesBetCount-1 it collects, reel by reel, the symbol image index at the
            // row that payline's shape gives for that reel.
            PhantomArrayList<int> paylineSymbols = new PhantomArrayList<int>();
            for (int index = 0; index < m_iPaylinesBetCount; ++index)
            {
                paylineSymbols.Clear();
                for (int reel = 0; reel < m_iNumberOfReels; ++reel)
                {
                    paylineSymbols.PushBack(GetSymbolImageIndex(reel, SlotUtilityFunctions.GetPaylineShape(index, m_eSlotType).GetRowForReel(reel)));
                }
                SetBackwardsPaylinePayout(paylineSymbols, index);
            }
        }
        public virtual bool SymbolPaysBackwards(int symbol)
        {
            // The default says no symbol pays backwards, and SetBackwardsPaylinePayout records a
            // line only when this returns true for the paying symbol, so with this default no
            // backward win is added.
            return false;
        }

        /// <summary>
        /// Pays a payline read from the last reel backwards, for symbols that pay backwards.
        /// </summary>
        public void SetBackwardsPaylinePayout(   PhantomArrayList<int> paylineSymbols, int payline )
        {
            WinningLineInfo winningLineInfo = new WinningLineInfo();
            // payout stays 0 unless one of the branches below sets it, and option records which
            // symbol, the wild or the run symbol, won.
            long payout = 0;
            int winningSymbolCount = 1;
            int wildCount = 0;
            int hasWild = 0;
            // The run is read from index 4, the fifth reel, toward index 0, so the list needs at
            // least five entries; winningSymbolCount starts at 1 for that last-reel symbol.
            int symbolPaying = paylineSymbols[4];
            int option = 0; // Index of which symbol type won (wild or regular symbol)

            if (SymbolIsWild(symbolPaying))
            {
                wildCount = 1;
                hasWild = 1;
            }
            // Each step extends the run when the symbol matches, when it is a wild that counts for
            // the paying symbol, or when the run so far is wilds and this symbol accepts wilds,
            // which then makes it the paying symbol. Example with W wild and A accepting wilds,
            // [Q, A, A, W, W]: start W, wildCount 2 after index 3, A takes over at index 2, index
            // 1 makes 4, Q stops it, giving A × 4 with two wilds.
            for (int index = 3; index >= 0; --index)
            {
                if (paylineSymbols[index] == symbolPaying)
                {
                    ++winningSymbolCount;
                    // symbolPaying is only a wild when the run is made of wilds so far, so this counts the
                    // wilds at the start of a run that is all wilds.
                    if (SymbolIsWild(symbolPaying))
                    {
                        ++wildCount;
                        hasWild = 1;
                    }
                }
                else if (SymbolIsWild(paylineSymbols[index]) && WildsCountForSymbol(symbolPaying))
                {
                    ++winningSymbolCount;
                    hasWild = 1;
                }
                else if (SymbolIsWild(symbolPaying) && WildsCountForSymbol(paylineSymbols[index]))
                {
                    symbolPaying = paylineSymbols[index];
                    ++winningSymbolCount;
                    hasWild = 1;
                }
                else
                    break;
            }

            // A run paid as the scatter symbol earns nothing here.
            if (symbolPaying != GetScatterSymbol())
            {
                long wildPayout = 0;
                long symbolPayout = 0;
                if (!SymbolIsWild(symbolPaying))
                {
                    // Symbol pay is the paytable value for the run length times bet per line times
                    // the payline multiplier, multiplied again by GetWildMultiplier when any wild
                    // took part. The leading wilds alone are priced as a wild run of wildCount.
                    symbolPayout = GetSymbolPayout(symbolPaying, winningSymbolCount) * m_iBetPerLine * GetMultiplierForPayline(payline);
                    if (hasWild > 0)
                        symbolPayout *= GetWildMultiplier(paylineSymbols, winningSymbolCount);
                }
                if (wildCount > 0)
                    wildPayout = GetSymbolPayout(GetWildSymbol(), wildCount) * m_iBetPerLine * GetMultiplierForPayline(payline);

                // The larger of the two pays and a tie goes to the symbol; in the example above
                // the wild pay for 2 wilds is compared with the pay for A × 4.
                if (wildPayout > symbolPayout)
                {
                    payout = wildPayout;
                    winningLineInfo.AddWinningSymbol(GetWildSymbol());
                    winningLineInfo.winningSymbolCount = wildCount;
                    option = GetWildSymbol();
                }
                else if (symbolPayout > 0)
                {
                    payout = symbolPayout;
                    winningLineInfo.AddWinningSymbol(symbolPaying);
                    winningLineInfo.winningSymbolCount = winningSymbolCount;
                    option = symbolPaying;
                }
            }

            // The line is kept only when the chosen symbol, or the wild when the wild pay won,
            // pays backwards and the run covers fewer than five reels; a run over all five reels
            // is not recorded here.
            if ( payout > 0 && SymbolPaysBackwards( option ) && winningSymbolCount < 5 )
            {
                winningLineInfo.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
                winningLineInfo.paylineIndex = payline;
                winningLineInfo.isBackwardPayline = true;
                // Credits won multiply the payout further by the payout multiplier and the power
                // multiplier; the pay text uses the 1-based line number.
                winningLineInfo.creditsWon = payout * GetMultiplierForPayout() * m_iPowerMultiplier;
                winningLineInfo.text = GetLinePayText( payline + 1, winningLineInfo.creditsWon );
                winningLineInfo.payboxColor = SlotUtilityFunctions.GetPaylineColor( payline, m_eSlotType, m_iNumberOfPaylines );
                // Before the line is stored, a line pay event with the symbol rank, the recorded
                // count and the free spins flag is broadcast.
                SlotEventDispatcher.Broadcast( new SlotEventLinePay( iSymbolRank[ option ], winningLineInfo.winningSymbolCount, IsDoingFreeSpins ) );
                AddWinningLine( winningLineInfo );
            }
        }


        public override void InitFreeSpinsTriggered()
        {
            // Only arms the start prompt; UpdateGameOverlayLayer then blinks it and HandleInput
            // waits for the click that flips the reels into free spins.
            clickable = true; // The start button becomes clickable; clicking it sets this back to false.
        }

        /// <summary>
        /// This function is called when entering the GameState.TRANSITION_TO_BONUS_OFF state.
        /// It starts the reel spinning transition for the game.  Not all games need to play a transition.
        /// </summary>
        public override void TransitionOutOfFreeSpins()
        {
            // Enters the transition state and clears lines before the reels shrink to half size
            // around the reel plate x centre and y 0.53; insta spins skip both the shrink and the
            // tally overlay.
            m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
            ClearWinningLines();
            if (!bInstaSpinsEnabled)
            {
                ScaleReels(0.5f, 0.5f, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x, 0.53f); // 0.53f = 386/723
            }
            // This timer starts the 3000 ms wait, 5 ms with insta spins, checked in
            // UpdateTransitionOutOfFreeSpinMode.
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                psBig_Win_TallyAwardOverlay.SetFadeLevel(1.0f);
                string freeSpinAmount = PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
                // The amount includes iFreeSpinWinOffset, and strings longer than 5 characters are
                // squeezed horizontally to the width of 5: an 8-character amount gets x scale 5 /
                // 8 = 0.625.
                if (freeSpinAmount.Length > 5)
                {
                    float scaleFactor = 5f / freeSpinAmount.Length;
                    psFreeSpinWinAmount.SetXScale(scaleFactor);
                }
                else
                {
                    psFreeSpinWinAmount.SetXScale(1f);
                }
                psFreeSpinWinAmount.SetText(freeSpinAmount);
                psFreeSpinWinAmount.SetFadeLevel(1.0f);
            }
        }

        /// <summary>
        /// Wait and update the reel transition animation
        /// </summary>
        public override void UpdateTransitionOutOfFreeSpinMode()
        {
            float waitTime = 3000.0f;
            if (bInstaSpinsEnabled)
            {
                waitTime = 5.0f;
            }
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > waitTime)
            {
                // After the wait, the overlay being fully shown marks the first pass: it is hidden
                // at once, so the flip back and the scale to full size are queued a single time.
                // With insta spins only the lines are cleared, on each frame after the wait.
                if (psBig_Win_TallyAwardOverlay.GetFadeLevel() == 1.0f || bInstaSpinsEnabled)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        psBig_Win_TallyAwardOverlay.SetFadeLevel(0f);
                        psFreeSpinWinAmount.SetFadeLevel(0f);
                        FlipReels();
                        ScaleReels(1f, 1f, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                    }
                    ClearWinningLines();
                }
            }
            // During the flip's exhale half, while the reels are narrow, the base reel
            // probabilities and the reels saved when free spins began are restored; this repeats
            // on each frame of that half.
            if (reelSubState == REEL_SUB_STATE_EXHALE)
            {
                InitReelProbs();
                RestoreSavedReels();
            }

            if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > waitTime)
            {
                // The transition ends once x scale is exactly 1 and nothing is queued; GROWING
                // snaps the scale to its target, so the exact comparison is met after the scale to
                // 1 finishes. Then free spin state, payout amounts and music are reset before
                // CheckPayoutStatus runs.
                if (xTransScale == 1.0f && scalingQueue.Size() == 0)
                {
                    // Must set this state before using GetCurrentBonusID(). 
                    IsDoingFreeSpins = false;

                    // Toss this over to the game-specific call to determine what the reward was; fix up freespins
                    AdjustFreeSpinStats();
                    // The ended event carries the free spin total as it stands after
                    // AdjustFreeSpinStats, before the win offset is cleared.
                    SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
                    ClearFreeSpinWinOffset();

                    // We are done doing the free spins so set this to 0
                    m_i64CreditsToPayout = 0;
                    m_iWinAmount = 0;

                    // Tally Music Turned On
                    StopFreeSpinMusic();

                    // Now that we're out of FreeSpins, game can now pay out
                    m_bPaidOutThisSpin = false;
                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Render dashboard information text
        /// </summary>
        public override void RenderDashboardInformationText()
        {
            if (CONFIG_UseRetailDashBoardInformationText)
            {
                // Message priority: the current winning line's text and colour while showing
                // payouts, BONUS! for either trigger state, Good Luck! while base-game reels spin,
                // Bonus Reels In Play during free spins, otherwise empty.
                // m_iCurrentWinningLineIndex must be within currentWinningLines here.
                if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1)
                {
                    SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text, currentWinningLines[m_iCurrentWinningLineIndex].payboxColor);
                }
                else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
                    SetMessageText("BONUS!", new PhantomColor(1f, 1f, 1f, 1f));
                else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
                    SetMessageText("BONUS!", new PhantomColor(1f, 1f, 1f, 1f));
                else if (m_eGameState == GameStates.SPINNING_REELS && !IsDoingFreeSpins)
                    SetMessageText("Good Luck!", new PhantomColor(1f, 1f, 1f, 1f));
                else if (IsDoingFreeSpins)
                    SetMessageText("Bonus Reels In Play", new PhantomColor(1f, 1f, 1f, 1f));
                else
                    SetMessageText("", new PhantomColor(1f, 1f, 1f, 1f));

                // During free spins the message sits at y 0.735, otherwise at 0.755, both centred
                // at x 0.5.
                if (IsDoingFreeSpins)
                    SetMessagePosition(OBDEREL_G_PLUS_DELUXE_STATUS_POS_X, OBDEREL_G_PLUS_DELUXE_STATUS_POS_Y_BONUS);
                else
                    SetMessagePosition(OBDEREL_G_PLUS_DELUXE_STATUS_POS_X, OBDEREL_G_PLUS_DELUXE_STATUS_POS_Y_NO_BONUS);


                if (IsDoingFreeSpins)
                {
                    // The remaining spin count is drawn only in free spins, fitted into 50 / 1280
                    // of the width.
                    freeSpinsRemainingText.SetText("" + m_iNumberOfFreeSpins);
                    freeSpinsRemainingText.DrawWithinWidth(OBDEREL_G_PLUS_DELUXE_FREE_SPIN_COUNTER_WIDTH);
                }
            }
        }

        /// <summary>
        /// Render big win text, tally award, and free spin(s) win text
        /// </summary>
        public override void RenderGameOverlay()
        {
            // Render anticipation
            if (bDoingAnticipation)
                RenderAnticipationTileMap();

            // The five-of-a-kind sprite is drawn every frame, after the anticipation tile map and
            // before the big win.
            fiveOfAKindSprite.Draw();

            //OBDEREL Big Win Text
            if (bShowingBigWin && DoesGameUseBigWins())
            {
                // Default big win view: the amount text is scaled down so its width fits 0.3125 of
                // the screen, never up; a width of 0.5 gives x scale 0.625.
                if (!bUsesCustomBigWin)
                {
                    string winAmount = PhantomSlotUtil.GetCreditsString(m_iWinAmount, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
                    bigWinDrawable.Draw(bigWinDrawRect);
                    bigWinText.SetText(winAmount);
                    RenderTransform winTextTransform = new RenderTransform();
                    winTextTransform.xScale = Mathf.Min(1.0f, 0.3125f / bigWinText.GetCurrentTextWidth());
                    bigWinText.Draw(winTextTransform);
                }

                //OBDEREL BigWin Particle and audio
                pCoinSpray.Update();
                pCoinSpray.Draw();
                // When the big win sound's duration has passed, it is marked done and the payout
                // music fades in over 500 ms; from then on StopCreditCounterLoop lets the base
                // stop run.
                if (bigWinSoundDone == false && PhantomUtil.PhantomGetTimeMS() - bigWinTimer >= GetBigWinSoundDuration())
                {
                    // The big win sound is done, fade the payout music in
                    bigWinSoundDone = true;
                    payoutMusic.SetFadeIn(500);
                }
            }

            //OBDEREL Play Button Particle effect - put here so it is on the LAST layer (on top)
            if (CONFIG_UseRetailSpinButtonParticle)
            {
                playButtonParticleSprite.Update();
                playButtonParticleSprite.Draw();
            }


            //Free Spins awarded
            psBig_Win_TallyAwardOverlay.Update();
            // Every overlay sprite below is updated and drawn every frame whether shown or not;
            // its fade level decides whether it is visible.
            psBig_Win_TallyAwardOverlay.Draw();
            psBig_Win_GP_AwardText_FreeSpins.Update();
            psBig_Win_GP_AwardText_FreeSpins.Draw();
            psFreeSpinsAwarded.Update();
            psFreeSpinsAwarded.Draw();
            psFreeSpinWinAmount.Update();
            psFreeSpinWinAmount.Draw();
            // Start prompt frames are drawn click, hover, basic, so basic is on top when lit and
            // hover is on top when unlit; these three are drawn before their Update.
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

            // Won more free spins banner and text
            pSprite_MoreFreeSpinsBanner.Update();
            // Banner and text are both updated before either is drawn, so the text is drawn over
            // the banner with this frame's fade.
            pSprite_TextMoreFreeSpins.Update();
            pSprite_MoreFreeSpinsBanner.Draw();
            pSprite_TextMoreFreeSpins.Draw();



            //OBDEREL tally timer
            if (bShowingBigWin == true && bigWinSoundDone == false && PhantomUtil.PhantomGetTimeMS() - bigWinTimer >= 7000)
            {
                // Separate cap: 7000 ms after a big win starts, the sound is treated as done and
                // the payout music fades in, even when GetBigWinSoundDuration is longer.
                bigWinSoundDone = true;
                payoutMusic.SetFadeIn(500);
            }
        }

        /// <summary>
        /// Award remainings credits when user presses spin button during credit rollup on a big win
        /// </summary>
        public override void AwardRemainingCredits()
        {
            // Cutting a big win rollup short: the stinger plays only if the big win sound had not
            // finished, then the big win ends, the coin spray is queued to stop, and the big win
            // sound fades out over 250 ms if it is still playing.
            base.AwardRemainingCredits();
            if (bShowingBigWin)
            {
                if (bigWinSoundDone == false)
                {
                    BigWinStinger.Play();
                    bigWinSoundDone = true;
                }
                bShowingBigWin = false;
                pCoinSpray.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
                if (bigWinSound.IsPlaying())
                {
                    bigWinSound.SetFadeOut(250);
                }
            }
        }

        /// <summary>
        /// Resume background FreeSpin music
        /// </summary>
        public override void ContinueFreeSpinMusic()
        {
            if (m_pSampleFreeSpinMusic != null)
            {
                // Free spin music is faded in again only when it has stopped, is fading or is
                // silent; music already playing with volume is left alone, and a null sample leads
                // to StartFreeSpinMusic instead.
                if (!m_pSampleFreeSpinMusic.IsPlaying() || m_pSampleFreeSpinMusic.IsFading() || m_pSampleFreeSpinMusic.GetVolume() <= 0)
                {
                    m_pSampleFreeSpinMusic.SetFadeIn(1000f, 100f, 2);
                }
            }
            else
            {
                StartFreeSpinMusic();
            }
        }

		/// <summary>
		/// Starts the payout bangup music and the credit counter, chosen by the size of the win
		/// </summary>
        public override void PlayPayingOutSound()
        {
            // The win is measured in multiples of bet per line with integer division: 500 credits
            // at 2 per line gives 250, which falls in the band above 241, tempo 9. A bet per line
            // of 0 throws DivideByZeroException here.
            long totalWinAmount = GetTotalWinAmount() / (long)m_iBetPerLine;
            int tempo = 0;
            float loopBeatTime = 0f;

            // tempo is now a number between 1 and 16 depending on how many credits were won
            if (totalWinAmount > 10000000)
            {
                // Above 10 million a win
                tempo = 16;
            }
            else if (totalWinAmount > 1500)
            {
                tempo = 15;
            }
            else if (totalWinAmount > 1250)
            {
                tempo = 14;
            }
            else if (totalWinAmount > 1000)
            {
                tempo = 13;
            }
            else if (totalWinAmount > 800)
            {
                tempo = 12;
            }
            else if (totalWinAmount > 520)
            {
                tempo = 11;
            }
            else if (totalWinAmount > 281)
            {
                tempo = 10;
            }
            else if (totalWinAmount > 241)
            {
                tempo = 9;
            }
            else if (totalWinAmount > 201)
            {
                tempo = 8;
            }
            else if (totalWinAmount > 161)
            {
                // No threshold yields 7: values from 162 to 201 give 6 and 202 to 241 give 8, so 7
                // is reached only when the bet adjustment below raises a 6.
                tempo = 6;
            }
            else if (totalWinAmount > 129)
            {
                tempo = 5;
            }
            else if (totalWinAmount > 97)
            {
                tempo = 4;
            }
            else if (totalWinAmount > 65)
            {
                tempo = 3;
            }
            else if (totalWinAmount > 41)
            {
                tempo = 2;
            }
            else
            {
                tempo = 1;
            }

            // Bet size shifts the tempo by one: above two thirds of the maximum total bet it goes
            // up, below one third it goes down. Example: 20 lines with a maximum of 5 per line
            // gives 100; a bet of 70 adds 1, 30 subtracts 1, 50 leaves it. The result is then held
            // within 1 to 16.
            long currentCreditsInBet = m_iBetPerLine * m_iPaylinesBetCount;
            long maxBetPerLine = GetMaxBetPerLine();
            if (currentCreditsInBet > m_iNumberOfPaylines * maxBetPerLine * (2.0 / 3))
            {
                tempo++;
            }
            else if (currentCreditsInBet < m_iNumberOfPaylines * maxBetPerLine * (1.0 / 3))
            {
                tempo--;
            }
            // We are out of range, because of multiplier 
            if (tempo <= 0)
                tempo = 1;
            else if (tempo > 16)
                tempo = 16;
            PhantomLog.Debug("Temp index: " + tempo);

            // Delay in ms before UpdateMusicFreeSpinsPayingOutState fades the free spin music back
            // in, one value per tempo level; level 1 fades it in without waiting.
            switch (tempo)
            {
                case 1:
                    m_fFreeSpinsMusicFadeInDelay = 0;
                    break;
                case 2:
                    m_fFreeSpinsMusicFadeInDelay = 567;
                    break;
                case 3:
                    m_fFreeSpinsMusicFadeInDelay = 754;
                    break;
                case 4:
                    m_fFreeSpinsMusicFadeInDelay = 1126;
                    break;
                case 5:
                    m_fFreeSpinsMusicFadeInDelay = 1500;
                    break;
                case 6:
                    m_fFreeSpinsMusicFadeInDelay = 2123;
                    break;
                case 7:
                    m_fFreeSpinsMusicFadeInDelay = 2492;
                    break;
                case 8:
                    m_fFreeSpinsMusicFadeInDelay = 3244;
                    break;
                case 9:
                    m_fFreeSpinsMusicFadeInDelay = 4074;
                    break;
                case 10:
                    m_fFreeSpinsMusicFadeInDelay = 6037;
                    break;
                case 11:
                    m_fFreeSpinsMusicFadeInDelay = 7441;
                    break;
                case 12:
                    m_fFreeSpinsMusicFadeInDelay = 10838;
                    break;
                case 13:
                    m_fFreeSpinsMusicFadeInDelay = 15483;
                    break;
                case 14:
                    m_fFreeSpinsMusicFadeInDelay = 19741;
                    break;
                case 15:
                    m_fFreeSpinsMusicFadeInDelay = 31562;
                    break;
                case 16:
                    m_fFreeSpinsMusicFadeInDelay = 46562;
                    break;
                case 17:
                    m_fFreeSpinsMusicFadeInDelay = 34000;
                    break;
                case 18:
                    m_fFreeSpinsMusicFadeInDelay = 39500;
                    break;
                case 19:
                    m_fFreeSpinsMusicFadeInDelay = 48000;
                    break;
                case 20:
                    m_fFreeSpinsMusicFadeInDelay = 15090;
                    break;
            }

            // Timing value for each bangup file
            switch (tempo)
            {
                // Loop beat time passed to payoutMusic.Start for each level; level 1 and any level
                // without a case get 0.
                case 1:
                default:
                    loopBeatTime = 0.0f;
                    break;
                case 2:
                    loopBeatTime = 382f;
                    break;
                case 3:
                    loopBeatTime = 382f;
                    break;
                case 4:
                    loopBeatTime = 382f;
                    break;
                case 5:
                    loopBeatTime = 382f;
                    break;
                case 6:
                    loopBeatTime = 428f;
                    break;
                case 7:
                    loopBeatTime = 419f;
                    break;
                case 8:
                    loopBeatTime = 408f;
                    break;
                case 9:
                    loopBeatTime = 408f;
                    break;
                case 10:
                    loopBeatTime = 377f;
                    break;
                case 11:
                    loopBeatTime = 387f;
                    break;
                case 12:
                    loopBeatTime = 387f;
                    break;
                case 13:
                    loopBeatTime = 387f;
                    break;
                case 14:
                    loopBeatTime = 387f;
                    break;
                case 15:
                    loopBeatTime = 394;
                    break;
                case 16:
                    loopBeatTime = 394;
                    break;
                case 20:
                    loopBeatTime = 387f;
                    break;
            }

            //MUSIC
            switch (tempo)
            {
                // Level 1 and any level without a case play Bangup1 with no stinger; levels 2 to
                // 10 share Stinger2to10, 11 to 14 share Stinger11to14, and 15 and 16 have their
                // own stingers.
                default:
                    payoutMusic.Start(Bangup1, null, loopBeatTime);
                    break;
                case 2:
                    payoutMusic.Start(Bangup2, Stinger2to10, loopBeatTime);
                    break;
                case 3:
                    payoutMusic.Start(Bangup3, Stinger2to10, loopBeatTime);
                    break;
                case 4:
                    payoutMusic.Start(Bangup4, Stinger2to10, loopBeatTime);
                    break;
                case 5:
                    payoutMusic.Start(Bangup5, Stinger2to10, loopBeatTime);
                    break;
                case 6:
                    payoutMusic.Start(Bangup6Tempo140, Stinger2to10, loopBeatTime);
                    break;
                case 7:
                    payoutMusic.Start(Bangup7Tempo143, Stinger2to10, loopBeatTime);
                    break;
                case 8:
                    payoutMusic.Start(Bangup8Tempo147, Stinger2to10, loopBeatTime);
                    break;
                case 9:
                    payoutMusic.Start(Bangup9Tempo147, Stinger2to10, loopBeatTime);
                    break;
                case 10:
                    payoutMusic.Start(Bangup10Tempo159, Stinger2to10, loopBeatTime);
                    break;
                case 11:
                    payoutMusic.Start(Bangup11_7_743Tempo155, Stinger11to14, loopBeatTime);
                    break;
                case 12:
                    payoutMusic.Start(Bangup12_10_838Tempo155, Stinger11to14, loopBeatTime);
                    break;
                case 13:
                    payoutMusic.Start(Bangup13_15_486Tempo155, Stinger11to14, loopBeatTime);
                    break;
                case 14:
                    payoutMusic.Start(Bangup14_19_742Tempo155, Stinger11to14, loopBeatTime);
                    break;
                case 15:
                    payoutMusic.Start(Bangup15_31_561Tempo152, Stinger15, loopBeatTime);
                    break;
                case 16:
                    payoutMusic.Start(Bangup16_46_561Tempo152, Stinger16, loopBeatTime);
                    break;
                case 20:
                    payoutMusic.Start(null, null, loopBeatTime);
                    break;
            }

            // The counter starts from the free spin total during free spins or from credits
            // otherwise and counts toward the total win; the free spin music fade-in timer and
            // flag are started in the same call.
            m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
            if (IsDoingFreeSpins)
            {
                m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
            }
            else
            {
                m_iCreditCounterStartValue = m_iCredits;
            }
            m_iCreditCounterWinValue = GetTotalWinAmount();

            m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
            m_bShouldDoFreeSpinMusicFadeIn = true;

        }

        /// <summary>
        /// DoBetOneCredit
        /// </summary>
        public override void DoBetOneCredit()
        {
            // Any bet change moves the game into PLACING_BETS first.
            if (m_eGameState != GameStates.PLACING_BETS)
                m_eGameState = GameStates.PLACING_BETS;

            m_iBetPerLine = GetNextBetPerLineAmount();
            int bpl = GetBetPerLineRestrictedIndex();
            SetAllSymbolsState(SymbolStates.IDLE);
            // Restricted index 5 plays the sample at index 0, so the bet sound wraps around within
            // linemechSamples; bet change sounds play only when CONFIG_playBetChangeSamples is
            // set.
            if (bpl == 5)
                bpl = 0;
            m_iMaxRepeatPlayState = 1; // After user adjusts bet manually, always pay animations after spin
            if (CONFIG_playBetChangeSamples)
            {
                m_pBetPerLineSound = linemechSamples[bpl];
                m_pBetPerLineSound.Play();
            }
        }

        /// <summary>
        /// DoBetOneLessCredit
        /// </summary>
        public override void DoBetOneLessCredit()
        {
            if (m_eGameState != GameStates.PLACING_BETS)
                m_eGameState = GameStates.PLACING_BETS;

            m_iBetPerLine = GetPreviousBetPerLineAmount();
            int bpl = GetBetPerLineRestrictedIndex();
            SetAllSymbolsState(SymbolStates.IDLE);
            // Here the check is on the bet per line value, not the index: a bet of 5 per line
            // picks sample 4, and other bets use their restricted index.
            if (m_iBetPerLine == 5)
                bpl = 4;
            m_iMaxRepeatPlayState = 1; // After user adjusts bet manually, always pay animations after spin
            if (CONFIG_playBetChangeSamples)
            {
                m_pBetPerLineSound = linemechSamples[bpl];
                m_pBetPerLineSound.Play();
            }
        }
        #endregion
    }
}
