/*
 * Runs a seven-reel Money Burst slot on top of the five-reel slot class. Four single-window reels
 * (physical 0–3) stand in for logical reels 0 and 1, and three full reels (4–6) fill logical reels
 * 2–4. GetSymbolImageIndex, SetSymbolToAnimate and HandleRequestSetReelsExternal translate between
 * the logical grid and the physical reels. The Init* overrides each call their base and then load
 * bundle textures, fonts, texts, sprites and buttons; Start then sets the reel count to seven and
 * builds the reels. Each frame UpdateGameState dispatches on game and render state, Draw renders
 * the layers in a fixed order, and HandleInput routes clicks and keys into FireAction. After a
 * spin, SetSlotToPayout builds the winning lines and RenderPaylineLayer reveals them in 250 ms
 * steps; PlayPayingOutSound then picks a count-up duration that the paying-out update methods use
 * to move the credits.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Abstract base for Money Burst games. DrawMoneyBurstBigWin and InitCaseButtons have empty
    /// bodies here and a subclass supplies them. Several loops below use the literal 7 for reels
    /// and 6 for rows per reel, so they assume the reel count set in Start and six symbol slots per
    /// reel. Changing the layout means updating those literals, the position table in
    /// GetMoneyBurstSymbolMidPosition, and the logical-to-physical mapping methods together.
    /// </summary>
    public abstract class OBDERELMoneyBurstSlotGame : OBDERELFiveReelSlotGame
    {
        public static bool CONFIG_usingJpscFormat = false;

        //////////////////////////////////////////////////////////////
        //	OBDERELMoneyBurstSlotGame class variables
        //////////////////////////////////////////////////////////////

        //texture variables
        protected PhantomTexture[] pDenom_Textures = new PhantomTexture[19];                //MB denomination

        /// <summary>
        /// Loaded from the extras bundle in InitAssetBundles; every case button built in
        /// InitButtons cuts its normal, mouse-over, pressed and disabled regions from this one
        /// atlas.
        /// </summary>
        protected Texture2D obderelMoneyBurstButtonTexture;			//the atlas texture containing the case buttons for Money Burst
        protected Texture2D obderelMoneyBurstAtlasTexture;			// the atlas texture containing the symbols for Money Burst
        protected Texture2D MoneyBurst_WhiteBar;						// the Money Burst meter
        protected Texture2D obderelMoneyBurstHelpAtlas;					// the help screen atlas for Money Burst
        protected PhantomTexture pChangeDenom_Texture;
        protected PhantomButton changeDenomButtonMB;						// the new button for cycling through denominations in Money Burst (does not exist elsewhere)
        /// <summary>
        /// Values are fractions of a 720-unit square: x 90/720 = 0.125, y 12/720 ≈ 0.0167, width
        /// 540/720 = 0.75, height (720 − 2 × 60)/720 = 600/720 ≈ 0.833. RenderGameOverlay builds a
        /// rectangle with the same numbers inline to clip the transition panels.
        /// </summary>
        protected PhantomRect rReelPlateClipRect = new PhantomRect((90f / 720f), (12f / 720f), (540f / 720f), ((720f - 2f * 60f) / 720f));		//the rect cutting off the reel plate
        protected PhantomTexture m_pBurstLinesMeterTexture;			// the bar that shows the number of lines played on Money Burst
        protected PhantomTexture m_pBurstLinesMeterDarkTexture;
        protected PhantomTexture m_pBurstLinesMeterLightTexture;
        protected Texture2D lowerRightInfoFontBitmapData;				// not used
        protected Texture2D obderelMB_CreditTotalBetFont_texture;		//the texture to use for drawing the font for Money Burst credit and total bet text
        protected Texture2D obderelMB_LineMultFont_texture;					//the texture to use for drawing the font for Money Burst line multiplier
        protected Texture2D obderelMB_LineMultFontThin_texture;			//the thinner texture to use for drawing the font for Money Burst line multiplier
        protected Texture2D obderelMB_LowerRightInfoFont_texture;		//the texture to use for drawing the font for Money Burst lower right info text
        protected Texture2D obderelMB_MessageFont_texture;					//the texture to use for drawing the font for Money Burst message text
        protected Texture2D obderelMB_WinMeterFont_texture;					//the texture to use for drawing the font for Money Burst win meter
        protected Texture2D obderelMB_WinMeterFont_BigWin_texture;	//the texture to use for drawing the font for Money Burst win meter for big wins
        protected Texture2D obderelMB_WhiteBar_texture;							//Money Burst meter for denomination selection
        protected Texture2D redBallOpenBitmapData;							//Money Burst ball search
        protected Texture2D GradientBlastBlueTexture;						//Money Burst big win background
        protected Texture2D GradientBlueTexture;								//Money Burst big win background
        protected Texture2D GradientGreenTexture;								//Money Burst big win background
        protected Texture2D GradientPurpleTexture;							//Money Burst big win background
        protected Texture2D bigWinPanelTexture;									//Money Burst Big Win
        protected Texture2D bigWinPanelOverlayTexture;					//Money Burst Big Win
        protected Texture2D bigWinMeterTexture;									//Money Burst Big Win
        protected Texture2D bigWinMeterOverlayTexture;					//Money Burst Big Win
        protected Texture2D t2dTransitionSE;											//Transition effect textures
        protected Texture2D t2dTransitionSW;											//Transition effect textures
        protected Texture2D t2dTransitionNE;											//Transition effect textures
        protected Texture2D t2dTransitionNW;											//Transition effect textures
        protected Texture2D t2dTransitionDisc;										//Transition effect textures
        protected Texture2D t2dTransitionCW;											//Transition effect textures
        protected PhantomSprite psTransitionSE;										//Transition effect sprites
        protected PhantomSprite psTransitionSW;										//Transition effect sprites
        protected PhantomSprite psTransitionNE;										//Transition effect sprites
        protected PhantomSprite psTransitionNW;										//Transition effect sprites
        protected PhantomSprite psTransitionDisc;									//Transition effect sprites
        protected PhantomSprite psTransitionCW;										//Transition effect sprites

        //help screen button textures
        protected PhantomTexture pHelp_Next_Texture;
        protected PhantomTexture pHelp_Next_MO_Texture;
        protected PhantomTexture pHelp_Next_OC_Texture;
        protected PhantomTexture pHelp_Next_Unclickable_Texture;
        protected PhantomTexture pHelp_Previous_Texture;
        protected PhantomTexture pHelp_Previous_MO_Texture;
        protected PhantomTexture pHelp_Previous_OC_Texture;
        protected PhantomTexture pHelp_Previous_Unclickable_Texture;
        protected PhantomTexture pHelp_Return_Texture;
        protected PhantomTexture pHelp_Return_MO_Texture;
        protected PhantomTexture pHelp_Return_OC_Texture;
        protected PhantomButton pHelpNextButton;
        protected PhantomButton pHelpPrevButton;
        protected PhantomButton pHelpReturnButton;

        /// <summary>
        /// All start as zero-size rectangles. InitButtons later overwrites cashOutButtonRect and
        /// spinButtonRect with the mouse-over rects of the collect and play buttons.
        /// </summary>
        protected PhantomRect cashOutButtonRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect payTablesButtonRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect selectLinesPlusButtonRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect selectLinesMinusButtonRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect betPerLinePlusButtonRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect betPerLineMinusButtonRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect spinButtonRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect cashOutButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect payTablesButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect selectLinesPlusButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect selectLinesMinusButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect betPerLinePlusButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect betPerLineMinusButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect maxBetButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect spinButtonMOUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect cashOutButtonOCUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect payTablesButtonOCUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect selectLinesPlusButtonOCUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect selectLinesMinusButtonOCUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect betPerLinePlusButtonOCUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect betPerLineMinusButtonOCUVRect = new PhantomRect(0, 0, 0, 0);
        protected PhantomRect spinButtonOCUVRect = new PhantomRect(0, 0, 0, 0);

        protected PhantomSample denomPhantomSample = new PhantomSample();		//click sound for changing denominations
        protected PhantomSample helpPhantomSample = new PhantomSample();			//click sound for opening help menu
        protected PhantomSample helpbackPhantomSample = new PhantomSample();		//click sound for back button on help menu
        protected PhantomSample helpexitPhantomSample = new PhantomSample();		//click sound for exit button on help menu
        protected PhantomSample helpforwardPhantomSample = new PhantomSample();	//click sound for forward button on help menu
        protected PhantomSample maxbetPhantomSample = new PhantomSample();		//click sound for betting max
        protected PhantomSample ambientmusic;									//the music that plays in the base game
        protected PhantomSample ambientfreemusic;								//the music that plays in freespins
        protected PhantomSample anticipationPhantomSample = new PhantomSample();		//played during a slot anticipation animation
        protected PhantomSample symbolTransitionPhantomSample = new PhantomSample();	//not used
        protected PhantomSample highestPayoutPhantomSample;					//played when you win a lot
        protected PhantomSample bigwinPhantomSample;						//played when you win a lot in the base game
        protected PhantomSample bigwinfreePhantomSample;					//played when you win a lot in freespins
        protected PhantomSample bangupPhantomSample;						//played during countup (countup counts subcoins down)
        protected PhantomSample bangupfreePhantomSample;					//played during countup in freespins
        protected PhantomSample bangupstopPhantomSample;
        protected PhantomSample bangupstopfreePhantomSample;
        protected PhantomSample reelstop = new PhantomSample();				//played as each reel comes to a stop (in the ReelLanded function)
        protected PhantomSample moNEYBURST_TRANSITION_OPENPhantomSample;	//the boom noise when a spin starts
        protected PhantomSample moNEYBURST_TRANS_CLOSE_v4PhantomSample;		//the clicking noise when a spin ends
        /// <summary>
        /// The array holds 60 slots, but InitAssetBundles loads only the first
        /// NUM_OF_LINE_INCREMENTS (50) entries. DoBetOnePayline and DoBetOneLessPayline pick an
        /// entry from the current payline count, wrapping counts above 50 back to the start of the
        /// array.
        /// </summary>
        protected PhantomSample[] lineIncrementSamples = new PhantomSample[60];	//sounds for incrementing the number of lines played
        /// <summary>
        /// Number of line-increment sounds loaded, and the point where the payline count wraps when
        /// a sound is chosen: 51 lines reuses index 0, 52 reuses index 1, and so on.
        /// </summary>
        protected const int NUM_OF_LINE_INCREMENTS = 50;

        protected PhantomParticleSystem m_pFreeSpinTransitionParticleSystem;	//nitro boost in from free spins
        protected PhantomSprite m_pFreeSpinTransitionSprite;
        protected PhantomParticleSystem m_pTallyTransitionParticleSystem;		//nitro boost out from free spins
        protected PhantomSprite m_pTallyTransitionSprite;
        protected PhantomSprite m_pFreeSpinTallySprite;							//text that shows weighted total of free spins

        protected PhantomFont obderelMB_CreditTotalBetFont;		//(yellow) font for displaying total bet and credits. Holds the bitmap font prefabs to use
        protected PhantomFont obderelMB_LineMultFont;						//font for displaying line multiplier. Holds the bitmap font prefabs to use
        protected PhantomFont obderelMB_LineMultFontThin;					//font for displaying line multiplier (thinner). Holds the bitmap font prefabs to use
        protected PhantomFont obderelMB_LowerRightInfoFont;				//(white-ish) font for displaying game logo and other stuff. Holds the bitmap font prefabs to use
        protected PhantomFont obderelMB_MessageFont;							//font for displaying game messages. Holds the bitmap font prefabs to use
        protected PhantomFont obderelMB_WinMeterFont;							//font for w i n displayed in center cash out button. Holds the bitmap font prefabs to use
        protected PhantomFont obderelMB_WinMeterFont_BigWin;			//font for big win displayed in center cash out button. Holds the bitmap font prefabs to use

        protected PhantomText obderelMessageText1;			//the fist line of text in messages that are displayed during game wins, bonuses, game status, etc.
        protected PhantomText obderelMessageText2;			//the second line of text in messages that are displayed during game wins, bonuses, game status, etc.

        protected PhantomRect paychartReturnButtonDrawRect;		//the draw rect for returning to the reels from the paytables
        protected PhantomRect paychartReturnButtonUVRect;		//the uv rect for returning to the reels from the paytables
        protected PhantomRect paychartPrevButtonDrawRect;		//the draw rect for paging back through the paytables
        protected PhantomRect paychartPrevButtonUVRect;			//the uv rect for paging back through the paytables
        protected PhantomRect paychartNextButtonDrawRect;		//the draw rect for paging forward through the paytables
        protected PhantomRect paychartNextButtonUVRect;			//the uv rect for paging forward through the paytables

        protected PhantomTexture paychartBackgroundTexture;	//the paytable background texture
        protected Texture2D gfxPaychartBackground;						//the paytable background bitmap data
        /// <summary>
        /// x 72/720 = 0.1, width (720 − 144)/720 = 0.8, height 600/720. It starts at the same top
        /// as paychartDrawRect from InitPreAssetVariables, which is only 512/720 tall, so the
        /// background extends 88 units below the pay page.
        /// </summary>
        protected PhantomRect paychartBackgroundDrawRect = new PhantomRect((72f / 720f), (0f / 720f), ((720f - 2f * 72f) / 720f), (600f / 720f));	//the coordinates of the paytable background

        /// <summary>
        /// Cleared by PreSpinCleanUp and set by RenderPaylineLayer once every winning line has been
        /// added to the staged composite. While it is false, UpdatePaylineLayer does not cycle
        /// lines, and UpdatePayingOutState holds back the count-up unless insta-spins are on.
        /// </summary>
        protected bool bFinishedShowingPaylineGroups = false;

        /// <summary>
        /// Millisecond time of the last reveal step. RenderPaylineLayer adds one more line to the
        /// composite each time 250 ms have passed since this value.
        /// </summary>
        protected float fShowPaylineGroupTimer;

        protected int iShowPaylineGroupCounter;

        protected PhantomText obderelCreditsPerLineText2;		//the text div over the 44 in the box under the lines played number
        protected PhantomText pBurstMeterLinesText;
        /// <summary>
        /// Set to false in both branches of StartBigWin.
        /// </summary>
        protected bool m_bHoldBigWinEnd = false;
        protected float m_fHoldBigWinTime = 0.0f;

        //////////////////////////////////////////////////////////////
        //	OBDERELMoneyBurstSlotGame class functions
        //////////////////////////////////////////////////////////////

        //	Virtual Functions
        //	These functions should be implemented by child classes

        //Awake
        //called before Start - use this to load assets
        //you will need to call the parent's Awake function to initialize the asset bundles, etc.
        public override void Awake()
        {
            base.Awake();

            // Minimum milliseconds a winning line stays shown before UpdatePaylineLayer advances
            // to the next one, and only once no non-looping symbol animation is still playing.
            m_fPaylineCycleRate = 667f;
            lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
        }

        //InitPreAssetVariables
        //this function initializes variables related to this slot that need to be set before the assets
        //are loaded in Awake
        //you will need to call the parent's InitPreAssetVariables function to initialize its pre asset variables
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // Two paylines per bet step. The bet totals computed in this class divide
            // m_iPaylinesBetCount by the same factor of 2: at 10 per line with 50 paylines, the
            // shown bet is 10 × 25 = 250.
            m_iLinesPerBet = 2;
            // Free-spin win display gets no offset in this slot.
            bHasFreeSpinWinOffset = false;
            iFreeSpinWinOffset = 0;
            // Pay pages are drawn at x 0.1 and width 0.8 of the 720-unit square, from the top down
            // to 512/720 ≈ 0.711. RenderPaycharts stretches the selected payglass drawable into
            // this rectangle.
            paychartDrawRect = new PhantomRect((72f / 720f), (0f / 720f), ((720f - 2f * 72f) / 720f), (512f / 720f));
        }

        /// <summary>
        /// References to the main and extras bundles, looked up by file name in InitAssetBundles;
        /// all asset loads in that method go through one of these two fields.
        /// </summary>
        private PhantomAssetBundle bundle;
        private PhantomAssetBundle bundleExtras;

        //InitAssetBundles
        //loads the asset bundles necessary for this slot
        //you will need to call the parent's InitAssetBundles function to initialize its asset bundles
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // The base call runs first. The dictionary indexers below throw KeyNotFoundException
            // if either bundle name is absent, so both bundles must already be loaded and keyed by
            // these exact file names.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            bundle = pLoadedBundles["OBDERELMoneyBurstSlotGame.unity3d"];
            bundleExtras = pLoadedBundles["OBDERELMoneyBurstSlotGameExtras.unity3d"];

            // These samples are created here rather than in their field initializers. Earlier
            // instances are replaced, including reelstop, which also has a field initializer.
            ambientmusic = new PhantomSample();
            ambientfreemusic = new PhantomSample();
            bigwinPhantomSample = new PhantomSample();
            bigwinfreePhantomSample = new PhantomSample();
            bangupPhantomSample = new PhantomSample();
            bangupfreePhantomSample = new PhantomSample();
            bangupstopPhantomSample = new PhantomSample();
            bangupstopfreePhantomSample = new PhantomSample();
            highestPayoutPhantomSample = new PhantomSample();
            reelstop = new PhantomSample();

            // Case buttons, the help atlas and both big-win meter textures come from the extras
            // bundle; every other texture here comes from the main bundle. Each load is cast
            // straight to Texture2D.
            obderelMoneyBurstButtonTexture = (Texture2D)bundleExtras.Load("MoneyBurstCaseButtons", typeof(Texture2D));
            obderelMoneyBurstAtlasTexture = (Texture2D)bundle.Load("MoneyBurst_BaseAssets", typeof(Texture2D));
            obderelMoneyBurstHelpAtlas = (Texture2D)bundleExtras.Load("MoneyBurstHelpAsset", typeof(Texture2D));
            obderelMB_CreditTotalBetFont_texture = (Texture2D)bundle.Load("CreditsTotalBetFont", typeof(Texture2D));
            obderelMB_LineMultFont_texture = (Texture2D)bundle.Load("LineMultFont", typeof(Texture2D));
            obderelMB_LineMultFontThin_texture = (Texture2D)bundle.Load("LineMultFontThin", typeof(Texture2D));
            obderelMB_LowerRightInfoFont_texture = (Texture2D)bundle.Load("LowerRightInfoFont", typeof(Texture2D));
            obderelMB_MessageFont_texture = (Texture2D)bundle.Load("MessageFont", typeof(Texture2D));
            obderelMB_WinMeterFont_texture = (Texture2D)bundle.Load("WinMeterFont", typeof(Texture2D));
            obderelMB_WinMeterFont_BigWin_texture = (Texture2D)bundle.Load("WinMeterFont_BigWin", typeof(Texture2D));
            obderelMB_WhiteBar_texture = (Texture2D)bundle.Load("MoneyBurst_WhiteBar", typeof(Texture2D));
            redBallOpenBitmapData = (Texture2D)bundle.Load("RedBallOpens", typeof(Texture2D));
            GradientBlastBlueTexture = (Texture2D)bundle.Load("GradientBlastBlue", typeof(Texture2D));
            GradientBlueTexture = (Texture2D)bundle.Load("GradientBlue", typeof(Texture2D));
            GradientGreenTexture = (Texture2D)bundle.Load("GradientGreen", typeof(Texture2D));
            GradientPurpleTexture = (Texture2D)bundle.Load("GradientPurple", typeof(Texture2D));
            bigWinPanelTexture = (Texture2D)bundle.Load("BigWinPanel", typeof(Texture2D));
            bigWinPanelOverlayTexture = (Texture2D)bundle.Load("BigWinPanelOverlay", typeof(Texture2D));
            bigWinMeterTexture = (Texture2D)bundleExtras.Load("BigWinMeter", typeof(Texture2D));
            bigWinMeterOverlayTexture = (Texture2D)bundleExtras.Load("BigWinMeterOverlay", typeof(Texture2D));
            t2dTransitionSE = (Texture2D)bundle.Load("TransitionSE", typeof(Texture2D));
            t2dTransitionSW = (Texture2D)bundle.Load("TransitionSW", typeof(Texture2D));
            t2dTransitionNE = (Texture2D)bundle.Load("TransitionNE", typeof(Texture2D));
            t2dTransitionNW = (Texture2D)bundle.Load("TransitionNW", typeof(Texture2D));
            t2dTransitionDisc = (Texture2D)bundle.Load("TransitionDisc", typeof(Texture2D));
            t2dTransitionCW = (Texture2D)bundle.Load("Transition_CreditsWon", typeof(Texture2D));

            // Loads Line_Increment1 through Line_Increment50 into indices 0–49. The asset name is
            // the index plus one, so index 0 holds Line_Increment1.
            for (int i = 0; i < NUM_OF_LINE_INCREMENTS; ++i)
            {
                lineIncrementSamples[i] = new PhantomSample();
                lineIncrementSamples[i].LoadSound(bundleExtras, "Line_Increment" + (i + 1).ToString());
            }

            // Spin-open and spin-close effects are queued on the tally transition sprite by
            // StartFreeSpinTransition, at +500 ms and +5000 ms.
            moNEYBURST_TRANSITION_OPENPhantomSample = new PhantomSample();
            moNEYBURST_TRANSITION_OPENPhantomSample.LoadSound(bundle, "MONEYBURST_TRANSITION_OPEN");

            moNEYBURST_TRANS_CLOSE_v4PhantomSample = new PhantomSample();
            moNEYBURST_TRANS_CLOSE_v4PhantomSample.LoadSound(bundle, "MONEYBURST_TRANS_CLOSE_v4");

            // TransitionGold feeds the particle effect for entering free spins and TransitionGold2
            // the one for leaving them. InitPhantomSprites wraps each in a sprite, and
            // StartFreeSpinTransition starts one or the other depending on direction.
            m_pFreeSpinTransitionParticleSystem = new PhantomParticleSystem(bundle.GetParticleSystemDef("TransitionGold"));
            m_pTallyTransitionParticleSystem = new PhantomParticleSystem(bundle.GetParticleSystemDef("TransitionGold2"));

            bundle.GetAudioClip("BIG_WIN_BONUS");
            bundle.GetAudioClip("LINE01");
            bundle.GetTexture("RedBall");
            bundle.GetTexture("GoldRing");
        }

        //InitPhantomTextures
        //initializes the phantom texture objects used by this slot
        //choose a subset of the stored assets so all of the assets don't have to be on screen at once
        //you will need to call the parent's InitPhantomTextures function to initialize its phantom textures
        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();

            //create the paychart background texture
            paychartBackgroundTexture = new PhantomTexture(gfxPaychartBackground);

            // Each PhantomTexture takes a draw size as fractions of a 1280×720 screen (49/1280
            // wide, 182/720 tall) and a UV rect in the 1024-pixel atlas. The normal and dark
            // meters are the same 98×400 region, 100 pixels apart horizontally (720 versus 820).
            m_pBurstLinesMeterTexture = new PhantomTexture(obderelMoneyBurstAtlasTexture, (49f / 1280f), (182f / 720f), new PhantomRect((720f / 1024f), (320f / 1024f), (98f / 1024f), (400f / 1024f)));
            m_pBurstLinesMeterDarkTexture = new PhantomTexture(obderelMoneyBurstAtlasTexture, (49f / 1280f), (182f / 720f), new PhantomRect((820f / 1024f), (320f / 1024f), (98f / 1024f), (400f / 1024f)));
            // The light meter strip is only 2/720 tall and samples the middle of the white bar
            // texture: u from 0.0156 over 0.75, v from 0.25 over 0.5.
            m_pBurstLinesMeterLightTexture = new PhantomTexture(MoneyBurst_WhiteBar, (49f / 1280f), (2f / 720f), new PhantomRect(0.015625f, 0.25f, 0.75f, 0.5f));

            // Every badge is 56/720 tall, half of its 112-pixel atlas height. Its width is
            // likewise half its atlas pixel width over 1280: 114 pixels gives 57/1280, and 146
            // pixels gives 73/1280. The trailing comments give the denomination each slot shows.
            pDenom_Textures[0] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 57f / 1280f, 56f / 720f, new PhantomRect(302f / 1024f, 120f / 1024f, 114f / 1024f, 112f / 1024f));		//1
            pDenom_Textures[1] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 64f / 1280f, 56f / 720f, new PhantomRect(444f / 1024f, 118f / 1024f, 128f / 1024f, 112f / 1024f));		//2
            pDenom_Textures[3] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 65f / 1280f, 56f / 720f, new PhantomRect(302f / 1024f, 004f / 1024f, 130f / 1024f, 112f / 1024f));		//4
            pDenom_Textures[4] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 72f / 1280f, 56f / 720f, new PhantomRect(154f / 1024f, 640f / 1024f, 144f / 1024f, 112f / 1024f));		//5
            pDenom_Textures[6] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 72f / 1280f, 56f / 720f, new PhantomRect(152f / 1024f, 872f / 1024f, 144f / 1024f, 112f / 1024f));		//10
            pDenom_Textures[7] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 73f / 1280f, 56f / 720f, new PhantomRect(004f / 1024f, 640f / 1024f, 146f / 1024f, 112f / 1024f));		//20
            pDenom_Textures[8] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 56f / 1280f, 56f / 720f, new PhantomRect(444f / 1024f, 234f / 1024f, 112f / 1024f, 112f / 1024f));		//40
            pDenom_Textures[9] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 56f / 1280f, 56f / 720f, new PhantomRect(808f / 1024f, 120f / 1024f, 112f / 1024f, 112f / 1024f));		//25
            pDenom_Textures[10] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 56f / 1280f, 56f / 720f, new PhantomRect(576f / 1024f, 118f / 1024f, 112f / 1024f, 112f / 1024f));		//50
            pDenom_Textures[11] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 70f / 1280f, 56f / 720f, new PhantomRect(740f / 1024f, 004f / 1024f, 140f / 1024f, 112f / 1024f));		//100
            pDenom_Textures[13] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 71f / 1280f, 56f / 720f, new PhantomRect(154f / 1024f, 756f / 1024f, 142f / 1024f, 112f / 1024f));	//200
            pDenom_Textures[14] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 70f / 1280f, 56f / 720f, new PhantomRect(300f / 1024f, 756f / 1024f, 140f / 1024f, 112f / 1024f));	//250
            pDenom_Textures[15] = new PhantomTexture(obderelMoneyBurstAtlasTexture, 72f / 1280f, 56f / 720f, new PhantomRect(004f / 1024f, 872f / 1024f, 144f / 1024f, 112f / 1024f));		//500

            // The reel plate's draw size comes from the slot type. The free-spin plate drawable is
            // only created when its texture was loaded, so it stays null otherwise.
            reelPlateDrawable = new PhantomTexture(reelPlateTexture, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            if (freeSpinReelPlateTexture != null)
            {
                freeSpinReelPlateDrawable = new PhantomTexture(freeSpinReelPlateTexture, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
            }
            // Pay pages 1–7 get drawables only when their textures exist; Unity's implicit bool on
            // a texture is false for a null or destroyed object. They are created at scale 1.0,
            // and RenderPaycharts stretches whichever page is selected into paychartDrawRect.
            if (payglass1Texture)
            {
                payglass1Drawable = new PhantomTexture(payglass1Texture, 1.0f, 1.0f);
            }
            if (payglass2Texture)
            {
                payglass2Drawable = new PhantomTexture(payglass2Texture, 1.0f, 1.0f);
            }
            if (payglass3Texture)
            {
                payglass3Drawable = new PhantomTexture(payglass3Texture, 1.0f, 1.0f);
            }
            if (payglass4Texture)
            {
                payglass4Drawable = new PhantomTexture(payglass4Texture, 1.0f, 1.0f);
            }
            if (payglass5Texture)
            {
                payglass5Drawable = new PhantomTexture(payglass5Texture, 1.0f, 1.0f);
            }
            if (payglass6Texture)
            {
                payglass6Drawable = new PhantomTexture(payglass6Texture, 1.0f, 1.0f);
            }
            if (payglass7Texture)
            {
                payglass7Drawable = new PhantomTexture(payglass7Texture, 1.0f, 1.0f);
            }
        }

        //InitPhantomTileMaps
        // you will need to call the parent's function to initialize the parent's phantom tile maps
        public override void InitPhantomTileMaps()
        {
            base.InitPhantomTileMaps();
        }

        public override void InitAnimatingTileMaps()
        {
            base.InitAnimatingTileMaps();
            // The anticipation tile map is stopped right after the base creates it, so it sits
            // idle until something explicitly starts it again.
            if (anticipationAnimatingTileMap != null)
            {
                anticipationAnimatingTileMap.StopAnimating();
            }
        }

        //InitPhantomFonts
        //initializes the phantom font objects used by this slot
        //choose a subset of the stored assets so all of the assets don't have to be on screen at once
        //you will need to call the parent's InitPhantomFonts function to initialize its phantom fonts
        public override void InitPhantomFonts()
        {
            base.InitPhantomFonts();

            // PhantomFont takes the texture and its pixel size. Each AddCharacter maps a glyph to
            // a UV rect given as fractions of the texture width, at full height. In this 256-pixel
            // font the digits are 0.0703 wide (about 18 pixels) and begin at 0.125, after the $,
            // comma and period glyphs.
            obderelMB_CreditTotalBetFont = new PhantomFont(obderelMB_CreditTotalBetFont_texture, 256, 64);
            obderelMB_CreditTotalBetFont.AddCharacter('$', new PhantomRect(0f, 0f, 0.0547f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter(',', new PhantomRect(0.0547f, 0f, 0.0391f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('.', new PhantomRect(0.0938f, 0f, 0.0313f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('0', new PhantomRect(0.125f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('1', new PhantomRect(0.1953f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('2', new PhantomRect(0.2656f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('3', new PhantomRect(0.3359f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('4', new PhantomRect(0.4063f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('5', new PhantomRect(0.4766f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('6', new PhantomRect(0.5469f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('7', new PhantomRect(0.6172f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('8', new PhantomRect(0.6875f, 0f, 0.0703f, 1f));
            obderelMB_CreditTotalBetFont.AddCharacter('9', new PhantomRect(0.7578f, 0f, 0.0703f, 1f));

            // In this 512-pixel line multiplier font, digits step by about 0.0566 (roughly 29
            // pixels). The last glyph's width, 0.4883 from 0.5098, runs to 0.998, just short of
            // the right edge of the texture.
            obderelMB_LineMultFont = new PhantomFont(obderelMB_LineMultFont_texture, 512, 64);
            obderelMB_LineMultFont.AddCharacter('0', new PhantomRect(0f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('1', new PhantomRect(0.0586f, 0f, 0.0546f, 1f));
            obderelMB_LineMultFont.AddCharacter('2', new PhantomRect(0.1133f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('3', new PhantomRect(0.1699f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('4', new PhantomRect(0.2266f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('5', new PhantomRect(0.2832f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('6', new PhantomRect(0.3398f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('7', new PhantomRect(0.3965f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('8', new PhantomRect(0.4531f, 0f, 0.0566f, 1f));
            obderelMB_LineMultFont.AddCharacter('9', new PhantomRect(0.5098f, 0f, 0.4883f, 1f));

            // Thin variant on a 256-pixel texture, with an even 0.0703 step per digit. Its last
            // glyph also runs from 0.6328 to 0.996, near the texture edge.
            obderelMB_LineMultFontThin = new PhantomFont(obderelMB_LineMultFontThin_texture, 256, 64);
            obderelMB_LineMultFontThin.AddCharacter('0', new PhantomRect(0f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('1', new PhantomRect(0.0703f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('2', new PhantomRect(0.1406f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('3', new PhantomRect(0.2109f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('4', new PhantomRect(0.2813f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('5', new PhantomRect(0.3516f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('6', new PhantomRect(0.4219f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('7', new PhantomRect(0.4922f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('8', new PhantomRect(0.5625f, 0f, 0.0703f, 1f));
            obderelMB_LineMultFontThin.AddCharacter('9', new PhantomRect(0.6328f, 0f, 0.3633f, 1f));

            // Both offsets are 1/1280 of the texture width. Each glyph's start moves right by that
            // amount and its width shrinks by the same amount, so the left edge is trimmed while
            // the right edge stays where it was. For example, 'A' samples 0.13458 to 0.1455
            // instead of 0.1338 to 0.1455.
            float tempHalfPixel = (float)(1.0f / 1280.0f);
            float spaceingChar = (float)(1.0f / 1280.0f);
            // A 1024×32 info font covering punctuation, digits, upper and lower case letters, '@'
            // and space. The message text lines created in InitPhantomTexts use this font.
            obderelMB_LowerRightInfoFont = new PhantomFont(obderelMB_LowerRightInfoFont_texture, 1024, 32);
            obderelMB_LowerRightInfoFont.AddCharacter('!', new PhantomRect(0.0f + tempHalfPixel, 0f, 0.0049f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('$', new PhantomRect(0.0049f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter(',', new PhantomRect(0.0146f + tempHalfPixel, 0f, 0.0049f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('.', new PhantomRect(0.0195f + tempHalfPixel, 0f, 0.0049f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('0', new PhantomRect(0.0244f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('1', new PhantomRect(0.0352f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('2', new PhantomRect(0.042f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('3', new PhantomRect(0.0508f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('4', new PhantomRect(0.0605f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('5', new PhantomRect(0.0703f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('6', new PhantomRect(0.0791f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('7', new PhantomRect(0.0898f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('8', new PhantomRect(0.0986f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('9', new PhantomRect(0.1084f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter(':', new PhantomRect(0.1182f + tempHalfPixel, 0f, 0.0049f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter(';', new PhantomRect(0.123f + tempHalfPixel, 0f, 0.0039f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('?', new PhantomRect(0.127f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('A', new PhantomRect(0.1338f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('B', new PhantomRect(0.1455f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('C', new PhantomRect(0.1553f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('D', new PhantomRect(0.165f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('E', new PhantomRect(0.1768f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('F', new PhantomRect(0.1855f + tempHalfPixel, 0f, 0.0078f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('G', new PhantomRect(0.1934f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('H', new PhantomRect(0.2051f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('I', new PhantomRect(0.2158f + tempHalfPixel, 0f, 0.0039f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('J', new PhantomRect(0.2197f + tempHalfPixel, 0f, 0.0078f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('K', new PhantomRect(0.2275f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('L', new PhantomRect(0.2383f + tempHalfPixel, 0f, 0.0078f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('M', new PhantomRect(0.2461f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('N', new PhantomRect(0.2607f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('O', new PhantomRect(0.2715f + tempHalfPixel, 0f, 0.0127f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('P', new PhantomRect(0.2842f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('Q', new PhantomRect(0.2939f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('R', new PhantomRect(0.3057f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('S', new PhantomRect(0.3164f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('T', new PhantomRect(0.3252f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('U', new PhantomRect(0.3359f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('V', new PhantomRect(0.3467f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('W', new PhantomRect(0.3584f + tempHalfPixel, 0f, 0.0156f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('X', new PhantomRect(0.374f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('Y', new PhantomRect(0.3848f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('Z', new PhantomRect(0.3955f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('a', new PhantomRect(0.4053f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('b', new PhantomRect(0.415f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('c', new PhantomRect(0.4248f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('d', new PhantomRect(0.4316f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('e', new PhantomRect(0.4414f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('f', new PhantomRect(0.4502f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('g', new PhantomRect(0.457f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('h', new PhantomRect(0.4668f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('i', new PhantomRect(0.4756f + tempHalfPixel, 0f, 0.0039f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('j', new PhantomRect(0.4795f + tempHalfPixel, 0f, 0.0059f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('k', new PhantomRect(0.4854f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('l', new PhantomRect(0.4951f + tempHalfPixel, 0f, 0.0049f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('m', new PhantomRect(0.5f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('n', new PhantomRect(0.5137f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('o', new PhantomRect(0.5234f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('p', new PhantomRect(0.5342f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('q', new PhantomRect(0.5439f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('r', new PhantomRect(0.5547f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('s', new PhantomRect(0.5615f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('t', new PhantomRect(0.5684f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('u', new PhantomRect(0.5752f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('v', new PhantomRect(0.585f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('w', new PhantomRect(0.5947f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('x', new PhantomRect(0.6094f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('y', new PhantomRect(0.6191f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('z', new PhantomRect(0.6299f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter('@', new PhantomRect(0.6387f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_LowerRightInfoFont.AddCharacter(' ', new PhantomRect(0.6475f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));

            //MessageFont
            tempHalfPixel = (float)(1.0f / 1280.0f);
            // The same one-pixel-over-1280 trim is applied to every glyph of the message font.
            spaceingChar = (float)(1.0f / 1280.0f);
            // A 1024×64 message font with the same glyph set as the info font plus '/' and '='.
            // InitPhantomTexts assigns it to obderelMessageCenterText for the dashboard message.
            obderelMB_MessageFont = new PhantomFont(obderelMB_MessageFont_texture, 1024, 64);
            obderelMB_MessageFont.AddCharacter('!', new PhantomRect(0.0f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('$', new PhantomRect(0.0068f + tempHalfPixel, 0f, 0.0156f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter(',', new PhantomRect(0.0225f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('.', new PhantomRect(0.0293f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('/', new PhantomRect(0.0381f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('0', new PhantomRect(0.0488f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('1', new PhantomRect(0.0596f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('2', new PhantomRect(0.0703f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('3', new PhantomRect(0.0811f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('4', new PhantomRect(0.0918f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('5', new PhantomRect(0.1025f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('6', new PhantomRect(0.1133f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('7', new PhantomRect(0.124f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('8', new PhantomRect(0.1348f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('9', new PhantomRect(0.1455f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter(':', new PhantomRect(0.1563f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter(';', new PhantomRect(0.1631f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('=', new PhantomRect(0.1699f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('?', new PhantomRect(0.1836f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('A', new PhantomRect(0.1973f + tempHalfPixel, 0f, 0.0176f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('B', new PhantomRect(0.2148f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('C', new PhantomRect(0.2295f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('D', new PhantomRect(0.2441f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('E', new PhantomRect(0.2578f + tempHalfPixel, 0f, 0.0127f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('F', new PhantomRect(0.2705f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('G', new PhantomRect(0.2822f + tempHalfPixel, 0f, 0.0156f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('H', new PhantomRect(0.2979f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('I', new PhantomRect(0.3125f + tempHalfPixel, 0f, 0.0059f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('J', new PhantomRect(0.3184f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('K', new PhantomRect(0.3301f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('L', new PhantomRect(0.3447f + tempHalfPixel, 0f, 0.0117f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('M', new PhantomRect(0.3564f + tempHalfPixel, 0f, 0.0166f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('N', new PhantomRect(0.373f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('O', new PhantomRect(0.3877f + tempHalfPixel, 0f, 0.0166f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('P', new PhantomRect(0.4043f + tempHalfPixel, 0f, 0.0127f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('Q', new PhantomRect(0.417f + tempHalfPixel, 0f, 0.0166f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('R', new PhantomRect(0.4336f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('S', new PhantomRect(0.4482f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('T', new PhantomRect(0.4629f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('U', new PhantomRect(0.4766f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('V', new PhantomRect(0.4912f + tempHalfPixel, 0f, 0.0176f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('W', new PhantomRect(0.5088f + tempHalfPixel, 0f, 0.0234f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('X', new PhantomRect(0.5322f + tempHalfPixel, 0f, 0.0166f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('Y', new PhantomRect(0.5488f + tempHalfPixel, 0f, 0.0166f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('Z', new PhantomRect(0.5654f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('a', new PhantomRect(0.5801f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('b', new PhantomRect(0.5938f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('c', new PhantomRect(0.6074f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('d', new PhantomRect(0.6221f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('e', new PhantomRect(0.6367f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('f', new PhantomRect(0.6514f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('g', new PhantomRect(0.6621f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('h', new PhantomRect(0.6768f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('i', new PhantomRect(0.6904f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('j', new PhantomRect(0.6973f + tempHalfPixel, 0f, 0.0088f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('k', new PhantomRect(0.7061f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('l', new PhantomRect(0.7197f + tempHalfPixel, 0f, 0.0068f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('m', new PhantomRect(0.7266f + tempHalfPixel, 0f, 0.0205f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('n', new PhantomRect(0.7471f + tempHalfPixel, 0f, 0.0127f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('o', new PhantomRect(0.7598f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('p', new PhantomRect(0.7744f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('q', new PhantomRect(0.7881f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('r', new PhantomRect(0.8018f + tempHalfPixel, 0f, 0.0098f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('s', new PhantomRect(0.8115f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('t', new PhantomRect(0.8252f + tempHalfPixel, 0f, 0.0107f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('u', new PhantomRect(0.8359f + tempHalfPixel, 0f, 0.0127f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('v', new PhantomRect(0.8486f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('w', new PhantomRect(0.8633f + tempHalfPixel, 0f, 0.0195f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('x', new PhantomRect(0.8828f + tempHalfPixel, 0f, 0.0137f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('y', new PhantomRect(0.8965f + tempHalfPixel, 0f, 0.0146f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('z', new PhantomRect(0.9111f + tempHalfPixel, 0f, 0.0127f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter('@', new PhantomRect(0.9238f + tempHalfPixel, 0f, 0.0195f - spaceingChar, 1f));
            obderelMB_MessageFont.AddCharacter(' ', new PhantomRect(0.9433f + tempHalfPixel, 0f, 0.0195f - spaceingChar, 1f));

            // Win meter glyphs are placed in pixels over 512. Digits are 35 pixels wide on a
            // 37-pixel pitch, so '3' starts at 3 × 37 = 111. Comma, period and dollar continue at
            // the same pitch with narrower widths of 20, 16 and 30 pixels.
            obderelMB_WinMeterFont = new PhantomFont(obderelMB_WinMeterFont_texture, 512, 128);
            obderelMB_WinMeterFont.AddCharacter('0', new PhantomRect(0f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('1', new PhantomRect(37f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('2', new PhantomRect(74f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('3', new PhantomRect(111f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('4', new PhantomRect(148f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('5', new PhantomRect(185f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('6', new PhantomRect(222f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('7', new PhantomRect(259f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('8', new PhantomRect(296f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('9', new PhantomRect(333f / 512f, 0f, 35f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter(',', new PhantomRect(370f / 512f, 0f, 20f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('.', new PhantomRect(407f / 512f, 0f, 16f / 512f, 1f));
            obderelMB_WinMeterFont.AddCharacter('$', new PhantomRect(444f / 512f, 0f, 30f / 512f, 1f));

            // Big-win variant with a 33-pixel pitch and 31-pixel glyphs, so '9' starts at 9 × 33 =
            // 297. InitPhantomSprites uses it for the free-spin tally text.
            obderelMB_WinMeterFont_BigWin = new PhantomFont(obderelMB_WinMeterFont_BigWin_texture, 512, 128);
            obderelMB_WinMeterFont_BigWin.AddCharacter('0', new PhantomRect(0 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('1', new PhantomRect(33 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('2', new PhantomRect(66 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('3', new PhantomRect(99 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('4', new PhantomRect(132 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('5', new PhantomRect(165 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('6', new PhantomRect(198 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('7', new PhantomRect(231 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('8', new PhantomRect(264 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('9', new PhantomRect(297 / 512f, 0f, 31f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter(',', new PhantomRect(330 / 512f, 0f, 18f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('.', new PhantomRect(363 / 512f, 0f, 14f / 512f, 1f));
            obderelMB_WinMeterFont_BigWin.AddCharacter('$', new PhantomRect(396 / 512f, 0f, 31f / 512f, 1f));
        }

        public override void InitPhantomTexts()
        {
            base.InitPhantomTexts();

            //MONEY BURST MODIFICATIONS

            obderelMessageText1 = new PhantomText(obderelMB_LowerRightInfoFont);
            obderelMessageText1.SetAnchorPosition(148f / 1024f, 609f / 720f);
            obderelMessageText1.SetText(string.Empty);
            obderelMessageText1.SetLeftAligned();

            // The second message line shares the first line's font and anchor, and
            // RenderCreditAndBetInformation draws both. In this class only obderelMessageText2 is
            // ever given non-empty text ("Play … Credits" or "Game Over"); obderelMessageText1 is
            // always reset to empty.
            obderelMessageText2 = new PhantomText(obderelMB_LowerRightInfoFont);
            obderelMessageText2.SetAnchorPosition(148f / 1024f, 609f / 720f);
            obderelMessageText2.SetText(string.Empty);
            obderelMessageText2.SetLeftAligned();

            // This is the base-game anchor. RenderSlotCaseButtons moves the text to (504/1024,
            // 577/720) during free spins and back to this point every frame.
            obderelCreditsPerLineText2 = new PhantomText(obderelMB_LineMultFont);
            obderelCreditsPerLineText2.SetAnchorPosition(652 / 1280.0f, (567f / 720f));

            pBurstMeterLinesText = new PhantomText(obderelMB_CreditTotalBetFont);
            pBurstMeterLinesText.SetAnchorPosition(218 / 1024f, (357f / 720f));

            // These text objects come from the base class; only their fonts and anchors are
            // replaced here. That works because base.InitPhantomTexts runs at the top of this
            // method and has already created them.
            obderelMessageCenterText.SetFont(obderelMB_MessageFont);
            obderelMessageCenterText.SetAnchorPosition(416f / 1280f, (420f / 720f));

            betText.SetFont(obderelMB_CreditTotalBetFont);
            betText.SetAnchorPosition(536 / 1280.0f, (524f / 720f));

            creditsText.SetFont(obderelMB_CreditTotalBetFont);
            creditsText.SetAnchorPosition(392 / 1024.0f, (472f / 720f));
            // Right alignment makes the credits string grow leftward from its anchor as digits are
            // added. freeSpinsRemainingText and winText below do the same.
            creditsText.SetRightAligned();

            freeSpinsRemainingText.SetFont(obderelMB_CreditTotalBetFont);
            freeSpinsRemainingText.SetAnchorPosition(312 / 1024.0f, (531f / 720f));
            freeSpinsRemainingText.SetRightAligned();

            // The win meter uses the 512-pixel win font, anchored at its right edge at (1113/1280,
            // 570/720). RenderCreditAndBetInformation refreshes its text each frame.
            winText.SetFont(obderelMB_WinMeterFont);
            winText.SetAnchorPosition(new PhantomPoint((1113f / 1280f), (570f / 720f)));
            winText.SetRightAligned();

            obderelLinesPlayedText.SetAnchorPosition(408 / 1024.0f, (672f / 720f));
        }

        //InitPhantomSprites
        // you will need to call the parent's function to initialize the parent's phantom sprites
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            PhantomRect buttonRect, buttonMBRect, buttonOCRect, buttonMORect, buttonMOUVRect;
            // Only the first rectangle is used here, to centre the play-button particle effect on
            // the play button. The other out values are fetched and left unused.
            SlotUtilityFunctions.GetOBDERELPlayButtonRects(out buttonRect, out buttonMORect, out buttonMOUVRect,
                                               out buttonOCRect, out buttonMBRect, m_eSlotType);

            playButtonParticleSprite.SetMidPosition(buttonRect.Center());

            // Both particle sprites are centred on the screen and fully visible. They show nothing
            // until StartFreeSpinTransition queues their start animation.
            m_pFreeSpinTransitionSprite = new PhantomSprite(m_pFreeSpinTransitionParticleSystem);
            m_pFreeSpinTransitionSprite.SetMidPosition(0.5f, 0.5f);
            m_pFreeSpinTransitionSprite.SetFadeLevel(1f);
            m_pTallyTransitionSprite = new PhantomSprite(m_pTallyTransitionParticleSystem);
            m_pTallyTransitionSprite.SetMidPosition(0.5f, 0.5f);
            m_pTallyTransitionSprite.SetFadeLevel(1f);

            // Six transition panels, each wrapping one loaded texture. The scales below size them
            // on screen. Fade level 0 keeps them hidden until StartFreeSpinTransition positions
            // them and raises the fade to 1.
            psTransitionSE = new PhantomSprite(new PhantomTexture(t2dTransitionSE));
            psTransitionSW = new PhantomSprite(new PhantomTexture(t2dTransitionSW));
            psTransitionNE = new PhantomSprite(new PhantomTexture(t2dTransitionNE));
            psTransitionNW = new PhantomSprite(new PhantomTexture(t2dTransitionNW));
            psTransitionDisc = new PhantomSprite(new PhantomTexture(t2dTransitionDisc));
            psTransitionCW = new PhantomSprite(new PhantomTexture(t2dTransitionCW));

            psTransitionSE.SetXScale(0.4010006f);
            psTransitionSW.SetXScale(0.4010006f);
            psTransitionNE.SetXScale(0.4000003f);
            psTransitionNW.SetXScale(0.4050007f);
            psTransitionDisc.SetXScale(0.4140005f);
            psTransitionCW.SetXScale(0.4090003f);

            psTransitionSE.SetYScale(0.6500003f);
            psTransitionSW.SetYScale(0.6850005f);
            psTransitionNE.SetYScale(0.6720003f);
            psTransitionNW.SetYScale(0.6560004f);
            psTransitionDisc.SetYScale(0.7260002f);
            psTransitionCW.SetYScale(0.712f);

            psTransitionSE.SetFadeLevel(0f);
            psTransitionSW.SetFadeLevel(0f);
            psTransitionNE.SetFadeLevel(0f);
            psTransitionNW.SetFadeLevel(0f);
            psTransitionDisc.SetFadeLevel(0f);
            psTransitionCW.SetFadeLevel(0f);

            // The tally text starts as "0" in the big-win font and is hidden.
            // StartFreeSpinTransition replaces the text with the free-spin total and queues its
            // fade in and out.
            m_pFreeSpinTallySprite = new PhantomSprite("0", obderelMB_WinMeterFont_BigWin);
            m_pFreeSpinTallySprite.SetMidPositionXY(0.5f, 0.59916663f);
            m_pFreeSpinTallySprite.SetFadeLevel(0f);
        }

        //InitButtons
        // you will need to call the parent's InitButtons function to initialize the parent's buttons
        public override void InitButtons()
        {
            base.InitButtons();

            //collect

            PhantomRect buttonNormalRect, buttonDisabledRect, buttonMORect, buttonOCRect, buttonMOUVRect;
            // For each case button, SlotUtilityFunctions returns the rectangles for this slot
            // type, all cut from obderelMoneyBurstButtonTexture. The button is given its click
            // handler, the shared press, release and hover sounds, and optionally a key.
            SlotUtilityFunctions.GetOBDERELCollectButtonRects(out buttonNormalRect, out buttonMORect, out buttonOCRect,
                                                  out buttonMOUVRect, m_eSlotType);

            // The mouse-over rectangle is kept as the cash-out area.
            cashOutButtonRect = buttonMORect;

            collectButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonOCRect, buttonMOUVRect);
            collectButton.buttonEventHandler = HandleCashOutButtonEvent;
            collectButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            collectButton.SetKeybind(KeyCode.C);

            //x2

            SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects(out buttonNormalRect, out buttonMORect,
                                                           out buttonOCRect, out buttonMOUVRect, m_eSlotType);

            // The minus buttons for lines and credits per line get no keybind. The matching plus
            // buttons are bound to L and N.
            linesPlayedMinusButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonOCRect, buttonMOUVRect);
            linesPlayedMinusButton.buttonEventHandler = HandleSelectLinesMinusButtonEvent;
            linesPlayedMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

            //1

            SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects(out buttonNormalRect, out buttonMORect,
                                                          out buttonOCRect, out buttonMOUVRect, m_eSlotType);

            linesPlayedPlusButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonOCRect, buttonMOUVRect);
            linesPlayedPlusButton.buttonEventHandler = HandleSelectLinesButtonEvent;
            linesPlayedPlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            linesPlayedPlusButton.SetKeybind(KeyCode.L);

            //-

            SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(out buttonNormalRect, out buttonMORect,
                                                          out buttonOCRect, out buttonMOUVRect, m_eSlotType);

            creditsPerLineMinusButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonOCRect, buttonMOUVRect);
            creditsPerLineMinusButton.buttonEventHandler = HandleBetPerLineMinusButtonEvent;
            creditsPerLineMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

            //+

            SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(out buttonNormalRect, out buttonMORect,
                                                             out buttonOCRect, out buttonMOUVRect, m_eSlotType);

            creditsPerLinePlusButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonOCRect, buttonMOUVRect);
            creditsPerLinePlusButton.buttonEventHandler = HandleBetPerLineButtonEvent;
            creditsPerLinePlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            creditsPerLinePlusButton.SetKeybind(KeyCode.N);

            //max bet

            SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(out buttonNormalRect, out buttonMORect,
                                                 out buttonDisabledRect, out buttonOCRect, out buttonMOUVRect, m_eSlotType);

            // Max bet, repeat bet and play all route to HandlePlayRepeatBetButtonEvent and all
            // bind Space. The first two are made invisible and disabled here, and
            // SetCaseButtonsEnabled never touches them, so only the play button is shown.
            obderelMaxBetButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonDisabledRect, buttonOCRect, buttonMOUVRect);
            obderelMaxBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelMaxBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            obderelMaxBetButton.SetKeybind(KeyCode.Space);
            obderelMaxBetButton.SetVisible(false);
            obderelMaxBetButton.SetEnabled(false);

            //repeat bet

            SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(out buttonNormalRect, out buttonMORect,
                                                    out buttonDisabledRect, out buttonOCRect, out buttonMOUVRect, m_eSlotType);

            obderelRepeatBetButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonDisabledRect, buttonOCRect, buttonMOUVRect);
            obderelRepeatBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelRepeatBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            obderelRepeatBetButton.SetKeybind(KeyCode.Space);
            obderelRepeatBetButton.SetVisible(false);
            obderelRepeatBetButton.SetEnabled(false);

            //play
            SlotUtilityFunctions.GetOBDERELPlayButtonRects(out buttonNormalRect, out buttonMORect, out buttonDisabledRect,
                                               out buttonOCRect, out buttonMOUVRect, m_eSlotType);

            // The play button's mouse-over rect becomes spinButtonRect.
            spinButtonRect = buttonMORect;

            obderelPlayButton = new PhantomButton(buttonNormalRect, buttonMORect, obderelMoneyBurstButtonTexture, buttonDisabledRect, buttonOCRect, buttonMOUVRect);
            obderelPlayButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
            obderelPlayButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
            obderelPlayButton.SetKeybind(KeyCode.Space);

            //denomination handle buttons
            decreaseBetButton = new OBDERELSmallDashboardButton(obderelMoneyBurstAtlasTexture, new PhantomPoint(0.4777344f, 0.7763889f), new PhantomRect(0.41015625f, 0.6944444f, 0.02578125f, 0.06111111f), new PhantomRect(0.19726562f, 0.109375f, 0.080078125f, 0.1015625f));
            decreaseBetButton.buttonEventHandler = HandleBetPerLineMinusButtonEvent;
            decreaseBetButton.SetPlayAnimations(false);
            decreaseBetButton.SetDrawLabel(false);
            decreaseBetButton.SetButtonSize(0.02578125f, 0.06111111f);
            decreaseBetButton.SetButtonRects(new PhantomRect(0.36328125f, 0.3203125f, 0.064453125f, 0.0859375f), new PhantomRect(0.19726562f, 0.109375f, 0.080078125f, 0.1015625f), new PhantomRect(0.29492188f, 0.29101562f, 0.064453125f, 0.0859375f), new PhantomRect(0.19726562f, 0.45507812f, 0.064453125f, 0.0859375f));

            increaseBetButton = new OBDERELSmallDashboardButton(obderelMoneyBurstAtlasTexture, new PhantomPoint(0.5414063f, 0.7763889f), new PhantomRect(0.47421876f, 0.6944444f, 0.025f, 0.06111111f), new PhantomRect(0.19726562f, 0.36523438f, 0.0625f, 0.0859375f));
            increaseBetButton.buttonEventHandler = HandleBetPerLineButtonEvent;
            increaseBetButton.SetPlayAnimations(false);
            increaseBetButton.SetDrawLabel(false);
            increaseBetButton.SetButtonSize(0.025f, 0.06111111f);
            increaseBetButton.SetButtonRects(new PhantomRect(0.19726562f, 0.36523438f, 0.0625f, 0.0859375f), new PhantomRect(0.19726562f, 0.00390625f, 0.08203125f, 0.1015625f), new PhantomRect(0.3671875f, 0.23046875f, 0.0625f, 0.0859375f), new PhantomRect(0.19726562f, 0.27539062f, 0.0625f, 0.0859375f));
        }

        //InitAllOtherAssets
        //all/most phantom objects should be initialized before starting countup and spin threads
        //override this function to initialize any additional assets at this time
        public override void InitAllOtherAssets()
        {
            // The renderer and highlighter below are created after the base call and sized by
            // m_iNumberOfPaylines. RenderPaylineLayer casts paylineRenderer back to
            // OBDERELPaylineRenderer, so it must stay that type.
            base.InitAllOtherAssets();

            // paylines
            paylineRenderer = new OBDERELPaylineRenderer(obderelPayline, obderelInnerPaybox, obderelOuterPaybox, obderelPaylineAnimationTileMap, m_eSlotType, m_iNumberOfPaylines);

            // line highlights
            highlighter = new OBDERELPaylineHighlighter(obderelPaylineSurround, m_eSlotType, m_iNumberOfPaylines);
        }

        //InitPostAssetVariables
        //this function initializes variables related to this slot that need to be set after the assets
        //are loaded in Awake and initalized in InitAllOtherAssets
        //you will need to call the parent's InitPostAssetVariables function to initialize its post asset variables
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
        }

        //Start
        //slot variables that should be initialized in the parent's start function:
        //those not set by InitPostAssetVariables
        public override void Start()
        {
            // Set before base.Start, so anything the base builds from m_iNumberOfReels sees seven
            // reels.
            m_iNumberOfReels = 7;

            base.Start();

            // Every per-reel array below is sized from the seven-reel count and created after
            // base.Start.
            iCheatSymbols = new int[m_iNumberOfReels];
            nextSymbolUpdateTime = PhantomUtil.PhantomGetTimeMS();
            slotReels = new SlotReel[m_iNumberOfReels];
            m_SavedReels = new SlotReel[m_iNumberOfReels];
            symbolPays = new int[MAX_SYMBOL_COUNT, m_iNumberOfReels];
            // Ranks start at −1, marking symbols that have no rank assigned.
            iSymbolRank = new int[MAX_SYMBOL_COUNT];

            //initialize all of the symbol ranks to -1
            for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
            {
                iSymbolRank[i] = -1;
            }

            for (int i = 0; i < m_iNumberOfReels; i++)
            {
                // Each reel is created with zero stops; strips arrive later through InitReelStrip,
                // for example from HandleRequestSetReelsExternal. Saved reels are hidden so they
                // are never drawn in place of the live ones.
                slotReels[i] = new SlotReel(i, 0, this);
                m_SavedReels[i] = new SlotReel(i, 0, this);
                m_SavedReels[i].SetInvisible();
            }


            // Click areas for pay page navigation, chosen by slot type and hit-tested in
            // HandleInput.
            nextPaychartRect = SlotUtilityFunctions.GetNextPaychartRect(m_eSlotType);
            previousPaychartRect = SlotUtilityFunctions.GetPreviousPaychartRect(m_eSlotType);
            closePaychartRect = SlotUtilityFunctions.GetClosePaychartRect(m_eSlotType);

            // New empty list of winning lines. The payout check is flagged as needed so
            // UpdatePayingOutState calls CheckPayoutStatus once a count-up ends.
            currentWinningLines = new PhantomArrayList<WinningLineInfo>();
            m_bNeedToCheckPayoutStatus = true;

            // Init runs only after the reels and arrays exist. The finished-loading event is
            // broadcast last, so listeners react to a fully built game.
            Init();

            SlotEventDispatcher.Broadcast(new SlotEventFinishedLoading());
        }

        //RenderReelPlateLayer
        //renders the background/reel graphics for the classic slot
        //you will need to call the parent's RenderReelPlateLayer function to render the parent's reel plate layer
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
        }

        //GetFreeSpinMusicSoundFilename
        //returns the filename for the classic slot free spin music
        //you will need to call the parent's GetFreeSpinMusicSoundFilename function to return its free spin music filename
        public override PhantomSample GetFreeSpinMusicSoundFilename()
        {
            return base.GetFreeSpinMusicSoundFilename();
        }

        //UpdateSlot
        //called each frame to update the timed behaviors of the slot
        //you will need to call the parent's UpdateSlot function to update the parent's variables
        public override void UpdateSlot()
        {
            base.UpdateSlot();

            // payoutMusic is the count-up player that PlayPayingOutSound starts. It receives the
            // pause and focus flags each frame so it can respond to them.
            if (payoutMusic != null)
            {
                payoutMusic.Update(isPaused, hasFocus);
            }
        }

        protected virtual void AmbientMusicFadeOut()
        {
            // The value 100 is passed to SetFadeOut; the fade-in below uses the same value.
            // StartBigWin and StopBigWin call these only in the base game.
            ambientmusic.SetFadeOut(100);
        }

        protected virtual void AmbientMusicFadeIn()
        {
            ambientmusic.SetFadeIn(100);
        }

        public override void TransitionOutOfFreeSpins()
        {
            base.TransitionOutOfFreeSpins();
            // With insta-spins on, the panel animation is skipped. Otherwise it starts now in
            // outgoing mode, which also shows the free-spin tally.
            if (!bInstaSpinsEnabled)
            {
                StartFreeSpinTransition(PhantomUtil.PhantomGetTimeMS(), false);
            }
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // Same insta-spin gate; the transition runs in incoming mode, which shows the disc
            // panel instead of the credits-won panel.
            if (!bInstaSpinsEnabled)
            {
                StartFreeSpinTransition(PhantomUtil.PhantomGetTimeMS(), true);
            }
        }

        /// <summary>
        /// Queues the whole transition against startTime. Every move, fade and sound below is
        /// queued ahead of time on sprites that RenderGameOverlay updates and draws each frame, so
        /// nothing here waits or blocks.
        /// </summary>
        public virtual void StartFreeSpinTransition(float startTime, bool transIn)
        {
            // Timeline in ms from startTime: the panels slide in over 900 ms (NE, NW, Disc and CW
            // at 0, SW at 150, SE at 300). They hold, slide back out starting at 4000 + 900 =
            // 4900, and are hidden at 4000 + 2 × 900 = 5800.
            float duration1 = 4000f; //delay between transitions
            float duration2 = 900f; //speed of transition sprites

            if (transIn)
            {
                // The dummy action pads the incoming particle sprite's queue to 5000 ms, so it
                // stays active for the whole transition.
                m_pFreeSpinTransitionSprite.QueueStartAnimation(startTime);
                m_pFreeSpinTransitionSprite.QueueDummyAction(startTime, 5000); //make it last the proper total amount of time
            }
            else
            {
                // The outgoing branch uses the second particle sprite and shows the tally text.
                m_pTallyTransitionSprite.QueueStartAnimation(startTime);
                m_pTallyTransitionSprite.QueueDummyAction(startTime, 5000); //make it last the proper total amount of time
                m_pFreeSpinTallySprite.SetFadeLevel(0f);
                // The tally shows the accumulated free-spin win as a credits or cash string for
                // the current denomination.
                m_pFreeSpinTallySprite.SetText(PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
                // The tally fades in from 1600 to 1850 ms and out from 4750 to 5000 ms, inside the
                // window when the panels are in place.
                m_pFreeSpinTallySprite.QueueFade(startTime + 1600f, 0f, 1f, 250);
                m_pFreeSpinTallySprite.QueueFade(startTime + 4750f, 1f, 0f, 250);
            }

            // Both sounds are queued on the tally transition sprite in either direction: open at
            // +500 ms and close at +5000 ms. RenderGameOverlay calls that sprite's Update every
            // frame, even when the transition is incoming.
            m_pTallyTransitionSprite.QueuePlaySound(startTime + 500f, moNEYBURST_TRANSITION_OPENPhantomSample);
            m_pTallyTransitionSprite.QueuePlaySound(startTime + 5000f, moNEYBURST_TRANS_CLOSE_v4PhantomSample);

            // Final on-screen centres of the six panels. Disc and credits-won sit near the centre,
            // almost on top of each other.
            PhantomPoint outerPos1 = new PhantomPoint(0.6859996f, 0.63311094f);
            PhantomPoint outerPos2 = new PhantomPoint(0.3200001f, 0.6539996f);
            PhantomPoint outerPos3 = new PhantomPoint(0.6809996f, 0.22038889f);
            PhantomPoint outerPos4 = new PhantomPoint(0.3130001f, 0.2370001f);
            PhantomPoint outerPos5 = new PhantomPoint(0.4994998f, 0.4319997f);
            PhantomPoint outerPos6 = new PhantomPoint(0.4989998f, 0.4259998f);

            // Start positions are 0.75 away from the outer spots: SE and NE to the right, SW and
            // NW to the left, Disc and CW along y. SE, for example, starts at x 0.686 + 0.75 ≈
            // 1.436, past the right edge of the screen.
            PhantomPoint innerPos1 = new PhantomPoint(outerPos1.x + 0.75f, outerPos1.y);
            PhantomPoint innerPos2 = new PhantomPoint(outerPos2.x - 0.75f, outerPos2.y);
            PhantomPoint innerPos3 = new PhantomPoint(outerPos3.x + 0.75f, outerPos3.y);
            PhantomPoint innerPos4 = new PhantomPoint(outerPos4.x - 0.75f, outerPos4.y);
            PhantomPoint innerPos5 = new PhantomPoint(outerPos5.x, outerPos5.y + 0.75f);
            PhantomPoint innerPos6 = new PhantomPoint(outerPos6.x, outerPos6.y + 0.75f);

            // Panels are placed at their start positions before being made visible, so the first
            // drawn frame never shows them at the previous run's location.
            psTransitionSE.SetMidPosition(innerPos1.x, innerPos1.y);
            psTransitionSW.SetMidPosition(innerPos2.x, innerPos2.y);
            psTransitionNE.SetMidPosition(innerPos3.x, innerPos3.y);
            psTransitionNW.SetMidPosition(innerPos4.x, innerPos4.y);
            psTransitionDisc.SetMidPosition(innerPos5.x, innerPos5.y);
            psTransitionCW.SetMidPosition(innerPos6.x, innerPos6.y);

            // The four corner panels show in both directions.
            psTransitionSE.SetFadeLevel(1f);
            psTransitionSW.SetFadeLevel(1f);
            psTransitionNE.SetFadeLevel(1f);
            psTransitionNW.SetFadeLevel(1f);

            // The disc shows only on the way in and the credits-won panel only on the way out. The
            // unused one keeps fade 0, from InitPhantomSprites or from the previous run's final
            // fade.
            if (transIn)
            {
                psTransitionDisc.SetFadeLevel(1f);
            }
            else
            {
                psTransitionCW.SetFadeLevel(1f);
            }

            // Slide in from the off-screen start to the outer spot over duration2 (900 ms). The
            // staggered starts of SE and SW make those two arrive 300 and 150 ms later.
            psTransitionSE.QueueMove(startTime + 300f, innerPos1, outerPos1, duration2);
            psTransitionSW.QueueMove(startTime + 150f, innerPos2, outerPos2, duration2);
            psTransitionNE.QueueMove(startTime, innerPos3, outerPos3, duration2);
            psTransitionNW.QueueMove(startTime, innerPos4, outerPos4, duration2);
            psTransitionDisc.QueueMove(startTime, innerPos5, outerPos5, duration2);
            psTransitionCW.QueueMove(startTime, innerPos6, outerPos6, duration2);

            // Slide back out at 4900 ms. All six leave together, regardless of the staggered
            // arrival.
            psTransitionSE.QueueMove(startTime + duration1 + duration2, outerPos1, innerPos1, duration2);
            psTransitionSW.QueueMove(startTime + duration1 + duration2, outerPos2, innerPos2, duration2);
            psTransitionNE.QueueMove(startTime + duration1 + duration2, outerPos3, innerPos3, duration2);
            psTransitionNW.QueueMove(startTime + duration1 + duration2, outerPos4, innerPos4, duration2);
            psTransitionDisc.QueueMove(startTime + duration1 + duration2, outerPos5, innerPos5, duration2);
            psTransitionCW.QueueMove(startTime + duration1 + duration2, outerPos6, innerPos6, duration2);

            // A zero-length fade to 0 at 5800 ms hides each panel once it is off screen again.
            // This leaves every panel hidden for the next call.
            psTransitionSE.QueueFade(startTime + duration1 + duration2 * 2, 0, 0f);
            psTransitionSW.QueueFade(startTime + duration1 + duration2 * 2, 0, 0f);
            psTransitionNE.QueueFade(startTime + duration1 + duration2 * 2, 0, 0f);
            psTransitionNW.QueueFade(startTime + duration1 + duration2 * 2, 0, 0f);
            psTransitionDisc.QueueFade(startTime + duration1 + duration2 * 2, 0, 0f);
            psTransitionCW.QueueFade(startTime + duration1 + duration2 * 2, 0, 0f);
        }

        public override void FireAction(SlotActions action)
        {
            // Both totals use half the payline count plus the feature bet. At 10 per line, 50
            // lines and feature bet 0 the total is 10 × 25 = 250; with a maximum of 20 per line
            // the max total is 500. They only decide when SlotEventInsufficientFundsBet is
            // broadcast.
            long totalBetAmount = m_iBetPerLine * (m_iPaylinesBetCount / 2) + m_iFeatureBet * m_iBetPerLine;
            // Integer division applies here too: 51 paylines count as 25.
            long maxBetAmount = GetMaxBetPerLine() * (m_iPaylinesBetCount / 2) + m_iFeatureBet * GetMaxBetPerLine();
            switch (action)
            {
                // Each action tries its handlers in priority order and runs only the first that
                // applies. For bets the order is: start the action, skill-stop spinning reels,
                // finish a payout in progress, or end the five-of-a-kind display.
                case SlotActions.MAX_BET:
                    {
                        // During free spins, MAX_BET behaves like a repeat-bet press and never
                        // raises the funds warning.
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
                        else
                        {
                            // In the base game a max bet is placed if allowed; otherwise the press
                            // stops reels or completes the current payout.
                            if (OkToFireMaxBet())
                            {
                                DoMaxBet();
                            }
                            else if (OkayToDoSkillStop())
                            {
                                DoSkillStop();
                            }
                            else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
                            {
                                // After a payout is completed early, the funds warning is raised
                                // at once if credits are below maxBetAmount.
                                AwardRemainingCredits();
                                if (m_iCredits < maxBetAmount)
                                {
                                    SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                                }
                            }
                            else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
                            {
                                StopFiveOfAKindAnim();
                                AwardRemainingCredits();
                            }
                            else if (m_iCredits < maxBetAmount)
                            {
                                // Reached only when no action above applied and credits can't
                                // cover a max bet. The warning is broadcast only in the betting or
                                // payout states.
                                if (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS)
                                {
                                    SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                                }
                            }
                            break;
                        }
                        break;
                    }
                // Same priority order as MAX_BET in the base game, but checked against the current
                // total bet. During free spins the warning is never raised after a payout.
                case SlotActions.PLAY_REPEAT_BET:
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
                            if (m_iCredits < totalBetAmount && !IsDoingFreeSpins)
                            {
                                SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                            }   
                        }
                        else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
                        {
                            StopFiveOfAKindAnim();
                            AwardRemainingCredits();
                        }
                        else if (m_iCredits < totalBetAmount && m_eGameState == GameStates.PLACING_BETS)
                        {
                            SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                        }
                        break;
                    }
                // Credit changes have no funds check here. When a change is not allowed, the press
                // still completes any payout in progress.
                case SlotActions.BET_ONE_CREDIT:
                    {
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
                    }
                case SlotActions.BET_ONE_PAYLINE:
                    {
                        if (OkToFireBetOnePayline())
                        {
                            // If the last spin's count-up and spin are finished, a payline change
                            // first returns to PLACING_BETS and wipes the old result. Winning
                            // lines are cleared, symbols go idle and the win meter is zeroed
                            // before the count changes.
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
                    }
                case SlotActions.BET_ONE_LESS_CREDIT:
                    {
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
                    }
                case SlotActions.BET_ONE_LESS_PAYLINE:
                    {
                        if (OkToFireBetOneLessPayline())
                        {
                            // Same reset as for adding a payline, applied before the count goes
                            // down.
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
                    }
                // Page navigation does nothing when paycharts are not allowed. Only SHOW_PAYCHART
                // falls back to completing a payout.
                case SlotActions.SHOW_PREVIOUS_PAYCHART:
                    {
                        if (OkToShowOrChangePaychart())
                        {
                            DoShowPreviousPaychart();
                        }
                        break;
                    }
                case SlotActions.SHOW_PAYCHART:
                    {
                        // SHOW_PAYCHART opens the pages, or steps forward if they are already
                        // open. If paycharts are not allowed, the press completes any payout in
                        // progress instead.
                        if (OkToShowOrChangePaychart())
                        {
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
                    }
                case SlotActions.SHOW_NEXT_PAYCHART:
                    {
                        if (OkToShowOrChangePaychart())
                        {
                            DoShowNextPaychart();
                        }
                        break;
                    }
                case SlotActions.CLOSE_PAYCHARTS:
                    {
                        if (OkToShowOrChangePaychart())
                        {
                            DoClosePaycharts();
                        }
                        break;
                    }
                case SlotActions.SHOW_INSERT_MONEY:
                    {
                        if (OkToShowInsertMoneyDiaglogue())
                        {
                            DoShowInsertMoney();
                        }
                        break;
                    }
                case SlotActions.FINISH_PAYOUTS:
                    {
                        // Unconditional: completes the payout in progress, or runs the payout
                        // status check when nothing is pending.
                        AwardRemainingCredits();
                        break;
                    }
                // Both cash-out actions share one path; only FORCE_CASH_OUT passes true to
                // DoCashOut.
                case SlotActions.CASH_OUT:
                case SlotActions.FORCE_CASH_OUT:
                    {
                        if (OkToFireCashOut())
                        {
                            DoCashOut(action == SlotActions.FORCE_CASH_OUT ? true : false);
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
            }
        }

        public override void DoPlayRepeatBet()
        {
            base.DoPlayRepeatBet();
            // 2 records that the last action was a spin; the bet-changing overrides below set it
            // to 1.
            m_iMaxRepeatPlayState = 2;
            playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

            // The max-bet sound plays only when the full payline count times the bet per line
            // equals all paylines at the maximum bet per line, outside free spins and not on the
            // cascade slot type. With a maximum of 20, 50 lines × 20 = 50 × 20 plays it, but 49
            // lines do not.
            if (m_iPaylinesBetCount * m_iBetPerLine == m_iNumberOfPaylines * GetMaxBetPerLine() && !IsDoingFreeSpins && m_eSlotType != SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
            {
                maxBetSample.Play();
            }
        }

        public override void DoMaxBet()
        {
            base.DoMaxBet();
            m_iMaxRepeatPlayState = 2;
            playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

            // Same sound rule as DoPlayRepeatBet, applied after the base places the max bet.
            if (m_iPaylinesBetCount * m_iBetPerLine == m_iNumberOfPaylines * GetMaxBetPerLine() && !IsDoingFreeSpins && m_eSlotType != SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
            {
                maxBetSample.Play();
            }
        }

        //UpdateGameState
        //called each frame to update the game logic
        //you will need to call the parent's UpdateGameState function to update the parent's game logic
        public override void UpdateGameState()
        {
            int index;

            // Every symbol animation is advanced each frame in any state, before the state logic
            // runs. UpdatePaylineLayer later reads their IsAnimating status in this same frame.
            for (index = 0; index < animatingSymbolCount; ++index)
            {
                animatingSymbols[index].Update();
            }

            // Game-state dispatch; the payout state uses the free-spin variant during free spins.
            // INSERTING_MONEY and any state not listed do nothing here.
            switch (m_eGameState)
            {
                case GameStates.INSERTING_MONEY:	//the player is inserting coins into hte slot
                    {
                        //do nothing
                        break;
                    }
                case GameStates.PLACING_BETS:		//the player is placing bets and has no wins on his last spin
                    {
                        UpdatePlacingBetsState();
                        break;
                    }

                case GameStates.SHOWING_PAYOUTS:
                    {
                        if (IsDoingFreeSpins)
                        {
                            UpdateFreeSpinsPayingOutState();
                        }
                        else
                        {
                            UpdatePayingOutState();
                        }
                        break;
                    }

                case GameStates.SHOWING_FIVE_OF_A_KIND:
                    {
                        UpdateFiveOfAKindState();
                        break;
                    }


                case GameStates.SPINNING_REELS:		//slot is spinning the reels
                    {
                        UpdateSpinningReelsState();
                        break;
                    }

                case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
                    {
                        UpdateFreeSpinsTriggeredState();
                        break;
                    }
                case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
                    {
                        UpdateTransitionOutOfFreeSpinMode();
                        break;
                    }
                case GameStates.TRANSITION_OUT_OF_BONUS:
                    {
                        UpdateTransitionOutOfBonusRound();
                        break;
                    }
                case GameStates.SHOWING_BONUS_TRIGGERED:
                    {
                        UpdateBonusTriggeredState();
                        break;
                    }
                default:
                    break;

            }

            // Render-state updates. The paychart view updates the same reel layers as the reels
            // view so the reels behind the pages stay current, but calls UpdatePaycharts in place
            // of the game overlay update. The bonus view updates only the bonus.
            switch (m_eRenderState)
            {
                case RenderStates.SHOWING_REELS:
                    {
                        UpdateReelPlateLayer();
                        UpdatePreSymbolLayer();
                        UpdateSymbolsLayer();
                        UpdateSavedSymbolsLayer();
                        UpdateSymbolOverlayLayer();
                        UpdatePaylineLayer();
                        UpdatePaylineOverlayLayer();
                        UpdateGameOverlayLayer();
                        break;
                    }
                case RenderStates.SHOWING_PAYCHARTS:
                    {
                        UpdateReelPlateLayer();
                        UpdatePreSymbolLayer();
                        UpdateSymbolsLayer();
                        UpdateSavedSymbolsLayer();
                        UpdateSymbolOverlayLayer();
                        UpdatePaylineLayer();
                        UpdatePaylineOverlayLayer();
                        UpdatePaycharts();
                        break;
                    }
                case RenderStates.SHOWING_BONUS:
                    {
                        UpdateBonus();
                        break;
                    }
                default:
                    break;
            }
        }

        //SetSavedReels
        //saved reels are used to keep the slots in multiple states
        //this function puts the current back/fade reel in the saved reel slot
        public override void SetSavedReels()
        {
            // Copies each of the seven reels: a new SlotReel with the same strip, stop count,
            // position and six symbol types. Each copy is then hidden, so only the live slotReels
            // are drawn.
            for (int i = 0; i < 7; ++i)
            {
                m_SavedReels[i] = new SlotReel(i, slotReels[i].GetNumberOfStops(), this);
                m_SavedReels[i].InitReelStrip(slotReels[i].iReelStrip, slotReels[i].GetNumberOfStops());
                m_SavedReels[i].SetReelPosition(slotReels[i].GetReelPosition());
                for (int j = 0; j < 6; ++j)
                {
                    m_SavedReels[i].slotSymbolTypes[j] = slotReels[i].GetReelSymbol(j);
                }

                m_SavedReels[i].SetInvisible();
            }
        }

        //RestoreSavedReels
        //puts the saved reel results onto the active reel
        public override void RestoreSavedReels()
        {
            // Copies position and six symbol types back onto the live reels and makes them
            // visible; the strips themselves are not copied back. ClearSavedReels runs after the
            // copy, once the saved data has been read.
            for (int i = 0; i < 7; ++i)
            {
                slotReels[i].SetReelPosition(m_SavedReels[i].GetReelPosition());
                slotReels[i].SetVisible();
                for (int j = 0; j < 6; ++j)
                {
                    slotReels[i].slotSymbolTypes[j] = m_SavedReels[i].GetReelSymbol(j);
                }
            }
            ClearSavedReels();
        }

        public override void RenderSlotCaseButtons()
        {
            // Buttons are re-enabled each frame only while the reels are shown. Behind the pay
            // pages or in the bonus they keep whatever state they last had.
            if (m_eRenderState == RenderStates.SHOWING_REELS)
            {
                SetCaseButtonsEnabled(!bInputDisabled);
            }

            RenderReelPlateButtons();

            collectButton.Draw();

            linesPlayedMinusButton.Draw();
            linesPlayedPlusButton.Draw();
            // The lines-played text is refreshed from the current count every frame before
            // drawing.
            obderelLinesPlayedText.SetText(m_iPaylinesBetCount.ToString());
            obderelLinesPlayedText.Draw();

            creditsPerLineMinusButton.Draw();
            creditsPerLinePlusButton.Draw();

            // Bet per line is shown as a plain number when configured, otherwise as a credits or
            // cash string for the current denomination.
            if (FiveReelSlotGame.CONFIG_bShouldDisplayBetPerLineAsCredit)
            {
                obderelCreditsPerLineText.SetText(m_iBetPerLine.ToString());
            }
            else
            {
                obderelCreditsPerLineText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
            }

            // The second credits-per-line text moves between a free-spin position and its
            // base-game position; the anchor is rewritten every frame.
            if (IsDoingFreeSpins)
            {
                obderelCreditsPerLineText2.SetAnchorPosition(504 / 1024.0f, 577f / 720f);
            }
            else
            {   
                obderelCreditsPerLineText2.SetAnchorPosition(652 / 1280.0f, 567f / 720f);

            }

            if (FiveReelSlotGame.CONFIG_bShouldDisplayBetPerLineAsCredit)
            {
                obderelCreditsPerLineText2.SetText(m_iBetPerLine.ToString());
            }
            else
            {
                obderelCreditsPerLineText2.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
            }
        }

        protected override void SetCaseButtonsEnabled(bool bEnabled)
        {
            // Only the play button follows bEnabled; the other five read !bInputDisabled directly.
            // RenderSlotCaseButtons passes that same value, so from there they agree. The play
            // button is made visible on every call.
            obderelPlayButton.SetEnabled(bEnabled);
            obderelPlayButton.SetVisible(true);

            collectButton.SetEnabled(!bInputDisabled);
            linesPlayedMinusButton.SetEnabled(!bInputDisabled);
            linesPlayedPlusButton.SetEnabled(!bInputDisabled);
            creditsPerLineMinusButton.SetEnabled(!bInputDisabled);
            creditsPerLinePlusButton.SetEnabled(!bInputDisabled);
        }

        //RenderCreditAndBetInformation
        //renders the player's credits and current bet for the slot
        public override void RenderCreditAndBetInformation()
        {
            // Credits are reformatted and drawn every frame, so any change to m_iCredits during a
            // count-up shows on the next frame.
            creditsText.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
            creditsText.Draw();

            // The shown bet is bet per line times half the payline count: 10 × (51 / 2) = 10 × 25
            // = 250 by integer division.
            long amountBet = m_iBetPerLine * (m_iPaylinesBetCount / 2);
            betText.SetText(PhantomSlotUtil.GetCreditsString(amountBet, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
            betText.Draw();

            // During free spins the win meter shows the running free-spin total, which the
            // free-spin payout update increases; m_iWinAmount is used otherwise.
            long winAmount = m_iWinAmount;
            if (IsDoingFreeSpins)
            {
                winAmount = m_i64FreeSpinWinAmount;
            }
            string winAmountString = PhantomSlotUtil.GetCreditsString(winAmount, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
            winText.SetText(winAmountString);
            winText.Draw();

            obderelMessageText1.Draw();
            obderelMessageText2.Draw();
        }

        //SetMessageText
        //sets the text that goes in the center of the dashboard, between the total bet and total win text fields
        public virtual void SetMessageText(string text)
        {
            obderelMessageCenterText.SetText(text);
        }

        //RenderDashboardInformationText
        //renders the dashboard info related text
        public override void RenderDashboardInformationText()
        {
            // Message priority: the current winning line's text while paying out, then either
            // trigger state, then the spinning message in the base game, then the free-spin
            // banner, otherwise blank. The line index stays inside currentWinningLines because
            // AdvanceWinningLines wraps it to 0.
            if ((m_eGameState == GameStates.SHOWING_PAYOUTS) && (currentWinningLines.Size() >= 1))
            {
                SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text);
            }
            else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
            {
                SetMessageText("Bonus Trigger");
            }
            else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
            {
                SetMessageText("Bonus Trigger");
            }
            else if ((m_eGameState == GameStates.SPINNING_REELS) && !IsDoingFreeSpins)
            {
                SetMessageText("Good Luck!");
            }
            else if (IsDoingFreeSpins)
            {
                SetMessageText("Bonus Reels In Play");
            }
            else
            {
                SetMessageText(string.Empty);
            }

            // During free spins the message is centred slightly further left, at x 0.47 instead of
            // 0.5.
            if (IsDoingFreeSpins)
            {
                SetMessagePosition(0.47f, 0.745f);
            }
            else
            {
                SetMessagePosition(0.5f, 0.745f);
            }

            obderelMessageCenterText.Draw();
        }

        //GetFreeSpinsPaidText
        //gets the displayable free spin text.
        public override string GetFreeSpinsPaidText(long credits)
        {
            return "Free Spins Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
        }

        public override string GetBonusPaidText(long credits)
        {
            return "Bonus Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
        }

        //GetLinePayText
        //gets the displayable line payout text, e.g. Line X Pays CREDITS
        public override string GetLinePayText(int paylineIndex, long creditsWon)
        {
            return "Line " + paylineIndex + " Pays " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
        }

        //RenderGameOverlay
        //renders the game overlay (big win, free spin tally, etc)
        public override void RenderGameOverlay()
        {
            // The big win is drawn over the reels but not while the pay pages are open.
            if (bShowingBigWin && m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                DrawMoneyBurstBigWin();
            }

            // Clips the transition panels to the reel window (x 0.125, y 12/720, 0.75 by 600/720
            // in 720 units), so their off-screen start positions never show.
            DrawUtils.SetClipRect(new PhantomRect((90f / 720f), (12f / 720f), (540f / 720f), (600f / 720f)));

            // Each panel is updated just before it is drawn, which advances its queued moves and
            // fades. Later draws appear on top, so Disc and CW cover the corner panels.
            psTransitionNW.Update();
            psTransitionNW.Draw();
            psTransitionSE.Update();
            psTransitionSE.Draw();
            psTransitionSW.Update();
            psTransitionSW.Draw();
            psTransitionNE.Update();
            psTransitionNE.Draw();
            psTransitionDisc.Update();
            psTransitionDisc.Draw();
            psTransitionCW.Update();
            psTransitionCW.Draw();

            DrawUtils.UnSetClipRect();

            // The draw region is captured before the first particle sprite and restored before the
            // tally sprites. This keeps any region that sprite's drawing leaves set from affecting
            // the sprites after it.
            PhantomRect drawRegion = DrawUtils.GetUnscaledDrawRegionRect();
            m_pFreeSpinTransitionSprite.Update();
            m_pFreeSpinTransitionSprite.Draw();

            DrawUtils.SetDrawRegion(drawRegion);
            m_pTallyTransitionSprite.Update();
            m_pTallyTransitionSprite.Draw();
            m_pFreeSpinTallySprite.Update();
            m_pFreeSpinTallySprite.Draw();
        }

        /// <summary>
        /// Empty here; RenderGameOverlay calls it each frame while bShowingBigWin is set and the
        /// pay pages are closed.
        /// </summary>
        public virtual void DrawMoneyBurstBigWin()
        {
        }

        protected virtual void StartBigWin()
        {
            // The flag starts the big-win overlay. In free spins only the free-spin big-win sample
            // plays; in the base game the ambient music fades out first. StopBigWin reverses both.
            bShowingBigWin = true;

            if (IsDoingFreeSpins)
            {
                m_bHoldBigWinEnd = false;
                bigwinfreePhantomSample.Play();
            }
            else
            {
                m_bHoldBigWinEnd = false;
                AmbientMusicFadeOut();
                bigwinPhantomSample.Play();
            }

        }

        protected virtual void StopBigWin()
        {
            bShowingBigWin = false;

            if (IsDoingFreeSpins)
            {
                bigwinfreePhantomSample.Stop();
            }
            else
            {
                // Ambient music is faded back in only if it is not already playing, so a second
                // stop leaves it alone.
                if (!ambientmusic.IsPlaying())
                {
                    AmbientMusicFadeIn();
                }
                bigwinPhantomSample.Stop();
            }
        }

        public override void RenderPaylineLayer()
        {
            int i, j;
            WinningLineInfo currentWinningLine;
            SlotSymbolPosition symPos = null;

            // The highlighter is updated every frame, even during the reveal phase when nothing is
            // highlighted.
            highlighter.Update();

            // Reveal phase: until every winning line has been staged, the credit counter start
            // time is pushed forward each frame and the current line index is held at 0. This
            // keeps the count-up from starting early.
            if (!bFinishedShowingPaylineGroups)
            {
                m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
                //reset the current winning line index to 0
                m_iCurrentWinningLineIndex = 0;

                if (currentWinningLines.Size() > 0)
                {
                    DoPaylinePayouts();

                    SetScatterPayout();
                }

                if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
                {
                    if (currentWinningLines.Size() > 0)
                    {
                        // A counter of −1 means the reveal has not started, so the first frame
                        // with winning lines starts the 250 ms clock.
                        if (iShowPaylineGroupCounter == -1)
                        {
                            fShowPaylineGroupTimer = PhantomUtil.PhantomGetTimeMS();
                            iShowPaylineGroupCounter = 0;
                        }

                        PhantomArrayList<int> paylineCompIndices = new PhantomArrayList<int>();
                        for (i = 0; (i <= iShowPaylineGroupCounter) && (i < currentWinningLines.Size()); ++i)
                        {
                            currentWinningLine = currentWinningLines[i];

                            if (currentWinningLine.paylineIndex != -1)
                                paylineCompIndices.PushBack(currentWinningLine.paylineIndex);
                        }
                        ((OBDERELPaylineRenderer)paylineRenderer).DrawPaylineComposite(paylineCompIndices, true);

                        // Every 250 ms one more line is revealed. With 3 winning lines they appear
                        // at 0, 250 and 500 ms; at 750 ms the counter reaches 3, the reveal ends
                        // and the count-up sound starts.
                        if ((fShowPaylineGroupTimer + (0.25f) * 1000.0) < PhantomUtil.PhantomGetTimeMS())
                        {
                            fShowPaylineGroupTimer = PhantomUtil.PhantomGetTimeMS();

                            ++iShowPaylineGroupCounter;
                            if (iShowPaylineGroupCounter >= currentWinningLines.Size())
                            {
                                bFinishedShowingPaylineGroups = true;

                                PlayPayingOutSound();
                            }
                        }
                    }
                }
            }
            else
            {
                // After the reveal, on a bonus or free-spin trigger, the scatter positions of the
                // first winning line are highlighted.
                if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED || m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
                {
                    if (currentWinningLines.Size() > 0)
                    {
                        currentWinningLine = currentWinningLines[0];
                        if (currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                        {
                            // A grid of 5 logical reels by 4 rows, indexed [reel, row]. −1 means
                            // no highlight and 0 marks a scatter cell.
                            int[,] indexArray = new int[,] { { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } };

                            for (i = 0; i < currentWinningLine.symbolsOfInterest.Size(); ++i)
                            {
                                indexArray[currentWinningLine.symbolsOfInterest[i].reel, currentWinningLine.symbolsOfInterest[i].row] = 0;
                            }
                            highlighter.CreateScatterHighlight(indexArray);
                            highlighter.Draw();
                        }
                    }
                }

                // draw payouts 
                if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
                {
                    // While paying out, the line at m_iCurrentWinningLineIndex is highlighted: a
                    // payline highlight up to its winning symbol count, or scatter cells.
                    if (m_iCurrentWinningLineIndex >= 0)
                    {
                        if (currentWinningLines.Size() > 0)
                        {
                            currentWinningLine = currentWinningLines[m_iCurrentWinningLineIndex];
                            if (currentWinningLine.winningLineType == WinningLineTypes.PAYLINE)
                            {
                                highlighter.CreateHighlight(currentWinningLine.paylineIndex, currentWinningLine.winningSymbolCount);
                                highlighter.Draw();
                            }
                            else if (currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                            {
                                int[,] indexArray = new int[,] { { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 }, { -1, -1, -1, -1 } };

                                for (i = 0; i < currentWinningLine.symbolsOfInterest.Size(); ++i)
                                {
                                    indexArray[currentWinningLine.symbolsOfInterest[i].reel, currentWinningLine.symbolsOfInterest[i].row] = 0;
                                }
                                highlighter.CreateScatterHighlight(indexArray);
                                highlighter.Draw();
                            }
                        }
                    }
                }

                // draw lines
                if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0)
                {
                    // While betting with solid paylines on, every bet line from 0 to
                    // m_iPaylinesBetCount − 1 is drawn as one composite.
                    PhantomArrayList<int> paylineCompIndices = new PhantomArrayList<int>();
                    for (i = 0; i < m_iPaylinesBetCount; ++i)
                    {
                        paylineCompIndices.PushBack(i);
                    }

                    ((OBDERELPaylineRenderer)paylineRenderer).DrawPaylineComposite(paylineCompIndices, true);
                }
                else if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
                {
                    // While paying out, the current line is drawn with its credit amount: a full
                    // payline for payline wins, or a paybox on each scatter cell.
                    if (m_iCurrentWinningLineIndex >= 0)
                    {
                        if (currentWinningLines.Size() > 0)
                        {
                            currentWinningLine = currentWinningLines[m_iCurrentWinningLineIndex];
                            if (currentWinningLine.winningLineType == WinningLineTypes.PAYLINE)
                            {
                                ((OBDERELPaylineRenderer)paylineRenderer).DrawMoneyBurstPayline(currentWinningLine.paylineIndex, currentWinningLine.winningSymbolCount, currentWinningLine.creditsWon, false);
                            }
                            else if (currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                            {
                                for (j = 0; j < currentWinningLine.symbolsOfInterest.Size(); ++j)
                                {
                                    symPos = currentWinningLine.symbolsOfInterest[j];
                                    paylineRenderer.DrawPaybox(symPos.reel, symPos.row, currentWinningLine.creditsWon, currentWinningLine.payboxColor);
                                }
                            }
                        }
                    }
                }
                else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED || m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
                {
                    // On a trigger, a paybox is drawn on each scatter cell of the first winning
                    // line.
                    if (currentWinningLines.Size() > 0)
                    {
                        currentWinningLine = currentWinningLines[0];
                        if (currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                        {
                            for (j = 0; j < currentWinningLine.symbolsOfInterest.Size(); ++j)
                            {
                                symPos = currentWinningLine.symbolsOfInterest[j];
                                paylineRenderer.DrawPaybox(symPos.reel, symPos.row, currentWinningLine.creditsWon, currentWinningLine.payboxColor);
                            }
                        }
                    }
                }
            }
        }

        public override void UpdatePayingOutState()
        {
            // The count-up is held until the reveal finishes, unless insta-spins are on. The pass
            // timer is restamped each frame, so the first pass comes 15 ms after the reveal ends.
            if (!bFinishedShowingPaylineGroups && !bInstaSpinsEnabled)
            {
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
                return;
            }
            // Payout passes run at most once every 15 ms.
            if ((PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer) > 15.0)
            {
                if (m_i64CreditsToPayout > 0)
                {
                    // By default a pass pays everything pending. With a count-up duration
                    // (m_fFreeSpinsMusicFadeInDelay, set by PlayPayingOutSound), credits follow a
                    // straight line from the start value to start plus win over that duration.
                    // Example: start 1000, win 600, 1500 ms duration, 750 ms elapsed gives a
                    // target of 1300; with credits now at 1200 this pass pays 100.
                    long paidOutThisPass = m_i64CreditsToPayout;
                    double creditCounterCompletionPercent = 0f;
                    if (m_fFreeSpinsMusicFadeInDelay > 0)
                    {
                        creditCounterCompletionPercent = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
                    }
                    if (creditCounterCompletionPercent > 1)
                    {
                        creditCounterCompletionPercent = 1;
                    }
                    else if (creditCounterCompletionPercent < 0)
                    {
                        creditCounterCompletionPercent = 0;
                    }
                    if (m_fFreeSpinsMusicFadeInDelay > 0)
                    {
                        paidOutThisPass = (long)Mathf.Floor((float)(creditCounterCompletionPercent * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_iCredits));
                    }

                    // At 100 or more per line, passes pay whole hundreds and at least 100: a
                    // computed 250 pays 200, a computed 40 pays 100.
                    if (m_iBetPerLine >= 100)
                    {
                        if (paidOutThisPass < 100)
                        {
                            paidOutThisPass = 100;
                        }
                        paidOutThisPass -= paidOutThisPass % 100;
                    }
                    if (!bInstaSpinsEnabled)
                    {
                        // A pass never pays more than is pending; if the computed amount is
                        // larger, only the remainder is paid and the pending total becomes 0.
                        if (m_i64CreditsToPayout >= paidOutThisPass)
                        {
                            m_iWinAmount += paidOutThisPass;
                            m_iCredits += paidOutThisPass;
                            m_i64CreditsToPayout -= paidOutThisPass;
                        }
                        else
                        {
                            m_iWinAmount += m_i64CreditsToPayout;
                            m_iCredits += m_i64CreditsToPayout;
                            m_i64CreditsToPayout = 0;
                        }

                    }
                    else
                    {
                        // Insta-spins pay everything pending in one pass.
                        m_iWinAmount += (m_i64CreditsToPayout);
                        m_iCredits += (m_i64CreditsToPayout);
                        m_i64CreditsToPayout = 0;
                    }
                    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                }
                // Once nothing is pending, the win animation flag is cleared and the count-up
                // sound stopped. The payout status is checked when flagged; the win-line timer is
                // restamped until every line has been shown.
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
                        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                    }
                    if (m_bNeedToCheckPayoutStatus)
                    {
                        CheckPayoutStatus();
                    }

                }

                // Restamped after every 15 ms pass, including ones that found nothing to pay.
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        public override void UpdateFreeSpinsPayingOutState()
        {
            // Insta-spins add all pending credits to the win meter and the free-spin total at once
            // and mark every line as shown. In free spins m_iCredits itself is never changed here.
            if (bInstaSpinsEnabled)
            {
                m_fCreditPaidOutTimer = 0;
                m_iWinAmount += (m_i64CreditsToPayout);
                m_i64FreeSpinWinAmount += (m_i64CreditsToPayout);
                m_i64CreditsToPayout = 0;
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0;
            }
            // During the reveal, the state, payline-change and pass timers and the line index are
            // all held, so cycling and the count-up both start from the end of the reveal.
            if (!bFinishedShowingPaylineGroups && m_i64CreditsToPayout > 0 && !bInstaSpinsEnabled)
            {
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();

                //reset the current winning line index to 0
                m_iCurrentWinningLineIndex = 0;
                return;
            }

            if ((PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer) > 15.0)
            {
                if (m_i64CreditsToPayout > 0)
                {
                    // Same linear count-up as in the base game, but measured against the free-spin
                    // total, where free-spin wins accumulate instead of in credits. Example: a
                    // total of 200 at the start, a win of 300 and half the duration gone give a
                    // target of 350, so this pass pays 350 minus the current total.
                    long paidOutThisPass = m_i64CreditsToPayout;
                    double creditCounterCompletionPercent = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
                    if (creditCounterCompletionPercent > 1)
                    {
                        creditCounterCompletionPercent = 1;
                    }
                    else if (creditCounterCompletionPercent < 0)
                    {
                        creditCounterCompletionPercent = 0;
                    }
                    if (m_fFreeSpinsMusicFadeInDelay > 0)
                    {
                        paidOutThisPass = (long)Mathf.Floor((float)(creditCounterCompletionPercent * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_i64FreeSpinWinAmount));
                    }

                    if (m_iBetPerLine >= 100)
                    {
                        if (paidOutThisPass < 100)
                        {
                            paidOutThisPass = 100;
                        }
                        paidOutThisPass -= paidOutThisPass % 100;
                    }
                    if (m_i64CreditsToPayout >= paidOutThisPass)
                    {
                        m_iWinAmount += paidOutThisPass;
                        m_i64FreeSpinWinAmount += paidOutThisPass;
                        m_i64CreditsToPayout -= paidOutThisPass;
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
                    // With nothing left, the payout status check waits until 2000 ms after
                    // m_fStateUpdateTimer. That timer is restamped every pass until all winning
                    // lines have been shown, so the two seconds count from the end of the line
                    // cycle.
                    bShowingWinAnimation = false;
                    StopCreditCounterLoop();
                    if (!m_bShownAllWinningPaylines)
                    {
                        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
                    }
                    if ((PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer) > 2000)
                    {
                        CheckPayoutStatus();
                    }
                }
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
            }

            // One-shot fade-in of the free-spin music once the count-up duration has passed since
            // PlayPayingOutSound started this timer. Clearing the flag makes it fire once per
            // count-up.
            if ((PhantomUtil.PhantomGetTimeMS() - m_fFreeSpinsMusicFadeInTimer) > m_fFreeSpinsMusicFadeInDelay && m_bShouldDoFreeSpinMusicFadeIn)
            {
                m_bShouldDoFreeSpinMusicFadeIn = false;
                if (m_pSampleFreeSpinMusic != null)
                {
                    m_pSampleFreeSpinMusic.SetFadeIn(1000f, 100, 1);
                }
            }
        }

        //SetSlotToPayout
        //this function is called when the reels have stopped. This function counts up the lines/paylines
        //and does the winning animation stuff.
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            // Marks this spin as paid and ends any skill stop before the payout lines are built.
            m_bPaidOutThisSpin = true;
            m_bDoingSkillStop = false;

            // Both message lines are blanked; the no-win check below may set "Game Over".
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

            bool bMaxWinAnimTriggered = false;

            // A big win starts when the total win exceeds 25 × bet per line × the full payline
            // count: at 10 per line with 50 lines, that is anything over 12,500.
            if (GetTotalWinAmount() > 25 * m_iBetPerLine * m_iPaylinesBetCount)
            {
                StartBigWin();
            }
            else
            {
                //Max Win Checks
                int kk;
                //DETECTING 5 OF A KIND
                for (kk = 0; kk < currentWinningLines.Size(); ++kk)
                {
                    WinningLineInfo currentWinningLine = (WinningLineInfo)currentWinningLines[kk];
                    if (currentWinningLine.winningLineType == WinningLineTypes.PAYLINE && currentWinningLine.winningSymbolCount == 5)
                    {
                        bMaxWinAnimTriggered = true;
                        break;
                    }
                }
            }

            // "Game Over" appears only on a losing base-game spin; free spins keep the line blank.
            if (GetTotalWinAmount() == 0 && !IsDoingFreeSpins) //do when no win
            {
                obderelMessageText2.SetText("Game Over");
                obderelMessageText1.SetText(string.Empty);
            }

            bMaxWinAnimTriggered = false;

            // The first winning line is broadcast whenever there is any win amount or any winning
            // line, and the line index starts at 0.
            if ((GetTotalWinAmount() > 0) || (currentWinningLines.Size() > 0))
            {
                m_iCurrentWinningLineIndex = 0;
                SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex));
            }

            if (!bMaxWinAnimTriggered)
            {
                StartCountup();
            }
            else
            {
                StartFiveOfAKindAnim();
                m_eGameState = GameStates.SHOWING_FIVE_OF_A_KIND;
                m_iCurrentWinningLineIndex = 0;
                m_bShownAllWinningPaylines = false;
                m_bChangedPaylines = true;
                m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                paylineRenderer.SetLastPaylineChangedTime();
                //show animations of all winning symbols
                SetAllWinningSymbolsToAnimate();
                RestartSymbolAnimations();
                PlayWinningSymbolSound();
            }
        }

        //UpdateSpinningReelsState
        //this function is called each frame when the game is in the GameStates.SPINNING_REELS state
        //you may need to call the parent's UpdateSpinningReelsState function to handle the parent's spinning
        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();

            int i;
            bool bAnyReelSpinning = false;
            // Once no reel reports spinning, the message is cleared and the spin music faded. This
            // repeats every frame for as long as the game stays in the spinning state.
            for (i = 0; i < m_iNumberOfReels; ++i)
            {
                if (slotReels[i].IsSpinning())
                {
                    bAnyReelSpinning = true;
                }
            }

            if (!bAnyReelSpinning)
            {
                SetMessageText(string.Empty);
                spinMusic.SetFadeOut(100);
            }

        }


        //SetAllReelsToSpin
        //this function tells the reels to start spinning
        public override void SetAllReelsToSpin()
        {
            base.SetAllReelsToSpin();

            // Set on every reel after the base starts the spin.
            for (int i = 0; i < m_iNumberOfReels; ++i)
            {
                slotReels[i].bAlwaysAdjustWhenStopping = true;
            }

            // Spin music plays only in the base game, and only when storyboardOn is set and the
            // sample exists.
            if (!IsDoingFreeSpins)
            {
                if (storyboardOn)
                {
                    if (spinMusic != null)
                    {
                        spinMusic.Play();
                    }
                }
            }
        }

        //ContinueFreeSpinMusic
        //free spin music is not continued by this slot
        public override void ContinueFreeSpinMusic()
        {
        }

        //StopFreeSpinMusic
        //stops the free spin music loop
        public override void StopFreeSpinMusic()
        {
            // Fades the free-spin music out only when it is playing.
            if (m_pSampleFreeSpinMusic != null && m_pSampleFreeSpinMusic.IsPlaying(0))
            {
                m_pSampleFreeSpinMusic.SetFadeOut(20, 100, 4);
            }
        }

        //PlayPayingOutSound
        //stars a sound loop for the slot
        //the sound is the bangup/banging up/countup sound
        public override void PlayPayingOutSound()
        {
            // The bang level comes from the total win in bet-per-line units. A win of 500 at 10
            // per line is 50, which is over 41, so level 6.
            long winAmount = GetTotalWinAmount();

            // Integer division: a win of 95 at 10 per line counts as 9, which is level 1.
            winAmount /= m_iBetPerLine;

            int bangLevel = 0;

            if (winAmount > 10000000)
            {
                bangLevel = 19;
            }
            else if (winAmount > 1500)
            {
                bangLevel = 18;
            }
            else if (winAmount > 1250)
            {
                bangLevel = 17;
            }
            else if (winAmount > 1000)
            {
                bangLevel = 16;
            }
            else if (winAmount > 800)
            {
                bangLevel = 15;
            }
            else if (winAmount > 520)
            {
                bangLevel = 14;
            }
            else if (winAmount > 281)
            {
                bangLevel = 13;
            }
            else if (winAmount > 241)
            {
                bangLevel = 12;
            }
            else if (winAmount > 201)
            {
                bangLevel = 11;
            }
            else if (winAmount > 161)
            {
                bangLevel = 10;
            }
            else if (winAmount > 129)
            {
                bangLevel = 9;
            }
            else if (winAmount > 97)
            {
                bangLevel = 8;
            }
            else if (winAmount > 65)
            {
                bangLevel = 7;
            }
            else if (winAmount > 41)
            {
                bangLevel = 6;
            }
            else if (winAmount > 33)
            {
                bangLevel = 5;
            }
            else if (winAmount > 25)
            {
                bangLevel = 4;
            }
            else if (winAmount > 17)
            {
                bangLevel = 3;
            }
            else if (winAmount > 9)
            {
                bangLevel = 2;
            }
            else
            {
                bangLevel = 1;
            }

            //hack to match bang level
            if (m_iBetPerLine * m_iPaylinesBetCount > m_iNumberOfPaylines * GetMaxBetPerLine() * (2.0 / 3.0))
            {
                // Bet-size adjustment: a total bet above two-thirds of the maximum raises the
                // level by one, and one below a third lowers it by one. With 50 lines and a max of
                // 20 per line (max 1000), a bet of 10 × 50 = 500 lies between about 333 and 667,
                // so level 6 stays.
                bangLevel += 1;
            }
            else if (m_iBetPerLine * m_iPaylinesBetCount < m_iNumberOfPaylines * GetMaxBetPerLine() * (1.0 / 3.0))
            {
                bangLevel -= 1;
            }

            //final check, there should never be a bangLevel of 0 no matter what
            if (bangLevel <= 0)
            {
                // The level is clamped to 1–19 after the adjustment: a level-1 win on a small bet
                // drops to 0 and is raised back to 1.
                bangLevel = 1;
            }
            else if (bangLevel > 19)
            {
                bangLevel = 19;
            }

            float syncMusTimeTemp = 0;

            // The level picks the count-up duration in ms: 0 for levels 1–2, rising to 48000 at
            // level 19. Both payout update methods spread the payout over it, and the free-spin
            // music fade-in waits for it.
            switch (bangLevel)
            {
                case 1:
                default:
                    m_fFreeSpinsMusicFadeInDelay = 0;
                    break;
                case 2:
                    m_fFreeSpinsMusicFadeInDelay = 0;
                    break;
                case 3:
                    m_fFreeSpinsMusicFadeInDelay = 450;
                    break;
                case 4:
                    m_fFreeSpinsMusicFadeInDelay = 900;
                    break;
                case 5:
                    m_fFreeSpinsMusicFadeInDelay = 1200;
                    break;
                case 6:
                    m_fFreeSpinsMusicFadeInDelay = 1500;
                    break;
                case 7:
                    m_fFreeSpinsMusicFadeInDelay = 2400;
                    break;
                case 8:
                    m_fFreeSpinsMusicFadeInDelay = 2800;
                    break;
                case 9:
                    m_fFreeSpinsMusicFadeInDelay = 3500;
                    break;
                case 10:
                    m_fFreeSpinsMusicFadeInDelay = 3700;
                    break;
                case 11:
                    m_fFreeSpinsMusicFadeInDelay = 5400;
                    break;
                case 12:
                    m_fFreeSpinsMusicFadeInDelay = 6800;
                    break;
                case 13:
                    m_fFreeSpinsMusicFadeInDelay = 9800;
                    break;
                case 14:
                    m_fFreeSpinsMusicFadeInDelay = 15500;
                    break;
                case 15:
                    m_fFreeSpinsMusicFadeInDelay = 22250;
                    break;
                case 16:
                    m_fFreeSpinsMusicFadeInDelay = 28000;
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
            }

            // A second table gives the sync offset passed to payoutMusic.Start for the same level.
            switch (bangLevel)
            {
                case 1:
                default:
                    syncMusTimeTemp = 0;
                    break;
                case 2:
                    syncMusTimeTemp = 0;
                    break;
                case 3:
                    syncMusTimeTemp = 0;
                    break;
                case 4:
                    syncMusTimeTemp = 300;
                    break;
                case 5:
                    syncMusTimeTemp = 435;
                    break;
                case 6:
                    syncMusTimeTemp = 735;
                    break;
                case 7:
                    syncMusTimeTemp = 800;
                    break;
                case 8:
                    syncMusTimeTemp = 400;
                    break;
                case 9:
                    syncMusTimeTemp = 883;
                    break;
                case 10:
                    syncMusTimeTemp = 932;
                    break;
                case 11:
                    syncMusTimeTemp = 900;
                    break;
                case 12:
                    syncMusTimeTemp = 850;
                    break;
                case 13:
                    syncMusTimeTemp = 540;
                    break;
                case 14:
                    syncMusTimeTemp = 780;
                    break;
                case 15:
                    syncMusTimeTemp = 725;
                    break;
                case 16:
                    syncMusTimeTemp = 535;
                    break;
                case 17:
                    syncMusTimeTemp = 520;
                    break;
                case 18:
                    syncMusTimeTemp = 500;
                    break;
                case 19:
                    syncMusTimeTemp = 668;
                    break;
            }

            // Stingers are used only above level 3. bangSamples and stingerSamples are indexed
            // directly by level, so they need entries up to index 19.
            if (bangLevel > 3)
            {
                payoutMusic.Start(bangSamples[bangLevel], stingerSamples[bangLevel], syncMusTimeTemp);
            }
            else
            {
                payoutMusic.Start(bangSamples[bangLevel], null, syncMusTimeTemp);
            }

            // Records the count-up line: start time, starting value (the free-spin total during
            // free spins, otherwise credits) and total win. The payout update methods compute each
            // pass from these.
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

        //StopCreditCounterLoop
        //stops the sound loop (bangup sound) that gets played while counting up wins
        public override void StopCreditCounterLoop()
        {
            if (payoutMusic != null)
            {
                payoutMusic.Stop();
            }
        }

        //DoShowPreviousPaychart
        //this function is called to show the previous paychart to the one currently being shown.
        //you need to call the parent's function to execute any code te prior to showing the paychart
        public override void DoShowPreviousPaychart()
        {
            // Wraps below 0 to the last page: with 7 pages, index 0 goes to 6. The render state is
            // not changed.
            m_iCurrentPaychartIndex -= 1;
            if (m_iCurrentPaychartIndex < 0)
            {
                m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
            }
            m_pMenuPreviousButtonSound.Play();
        }

        //DoShowNextPaychart
        //this function is called to show the next paychart after the one currently being shown.
        //you need to call the parent's function to execute any code te prior to showing the paychart
        public override void DoShowNextPaychart()
        {
            // The first call opens the pages at index 0 and broadcasts that they are shown; later
            // calls step forward and wrap from the last page back to 0.
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
                m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
                m_iCurrentPaychartIndex = 0;
                m_pMenuButtonSound.Play();
            }
            else
            {
                m_iCurrentPaychartIndex += 1;
                if (m_iCurrentPaychartIndex >= m_iNumberOfPaycharts)
                {
                    m_iCurrentPaychartIndex = 0;
                }
                m_pMenuNextButtonSound.Play();
            }
        }

        //DoClosePaycharts
        //this function is called to close the paycharts and go back to showing the regular slot pay reels
        //you need to call the parent's function to execute any code prior to closing the paycharts
        public override void DoClosePaycharts()
        {
            // Broadcasts the close, returns to the reels and resets the page index so the next
            // open starts at page 0.
            SlotEventDispatcher.Broadcast(new SlotEventClosePaycharts());
            m_eRenderState = RenderStates.SHOWING_REELS;
            m_iCurrentPaychartIndex = 0;
            m_pMenuExitButtonSound.Play();
        }

        //Draw
        //this function is called each frame to render the game
        //you will need to call the parent's RenderReelPlateLayer function to render the parent's reel plate layer
        //each render function in the SlotGame (RenderSlotCaseButtons, RenderPreSymbolLayer, RenderSymbolOverlayLayer, etc)
        public override void Draw()
        {
            // In bonus mode only the bonus round is drawn. Otherwise the layers go back to front
            // in this fixed order, with the game overlay after the credit and message text.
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

                // The pay pages are drawn last, over everything else, inside the help sub-region
                // when configured. The previous draw region is restored afterwards.
                if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
                {
                    PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();

                    if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
                    {
                        DrawUtils.SetDrawRegion(OBDERELFiveReelSlotGame.helpScreenSubRegion);
                    }
                    RenderPaycharts();
                    if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
                    {
                        DrawUtils.SetDrawRegion(oldDrawRegion);
                    }
                }
            }
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
        }

        /// <summary>
        /// Empty, so saved reels are never drawn by this class.
        /// </summary>
        public override void RenderSavedSymbolsLayer()
        {
        }

        //RenderPaycharts
        //this function is called to render the paycharts. 
        public override void RenderPaycharts()
        {
            // The background is drawn first, then the selected page inside paychartDrawRect, then
            // the button panel.
            paychartBackgroundTexture.Draw(paychartBackgroundDrawRect);

            // Page index 0–6 selects payglass1 to payglass7; any other index draws only the
            // background and the panel.
            if (m_iCurrentPaychartIndex == 0)
            {
                payglass1Drawable.Draw(paychartDrawRect);
            }
            else if (m_iCurrentPaychartIndex == 1)
            {
                payglass2Drawable.Draw(paychartDrawRect);
            }
            else if (m_iCurrentPaychartIndex == 2)
            {
                payglass3Drawable.Draw(paychartDrawRect);
            }
            else if (m_iCurrentPaychartIndex == 3)
            {
                payglass4Drawable.Draw(paychartDrawRect);
            }
            else if (m_iCurrentPaychartIndex == 4)
            {
                payglass5Drawable.Draw(paychartDrawRect);
            }
            else if (m_iCurrentPaychartIndex == 5)
            {
                payglass6Drawable.Draw(paychartDrawRect);
            }
            else if (m_iCurrentPaychartIndex == 6)
            {
                payglass7Drawable.Draw(paychartDrawRect);
            }

            paychartPanel.Draw(paychartButtonPanelDrawRect);

            // A mouse-over image is drawn only for the button under the pointer, checked in the
            // order previous, return, next.
            PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();
            if (paychartPrevButtonMORect.Contains(mousePos))
            {
                paychartPrevButton.Draw(paychartPrevButtonMODrawRect);
            }
            else if (paychartReturnButtonMORect.Contains(mousePos))
            {
                paychartReturnButton.Draw(paychartReturnButtonMODrawRect);
            }
            else if (paychartNextButtonMORect.Contains(mousePos))
            {
                paychartPrevButton.Draw(paychartNextButtonMODrawRect);
            }
        }


        //HandleInput
        //called each frame to handle the state of the buttons and other objects related to input
        public override void HandleInput()
        {
            // Case buttons are updated only while the reels are shown, so clicks behind the pay
            // pages or the bonus never reach them.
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

            PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();
            // Cheat handling runs before the bonus, paychart and free-spin routing below.
            HandleCheatInput();

            //HANDLE BONUS INPUT
            if (m_eRenderState == RenderStates.SHOWING_BONUS)
            {
                HandleBonusInput();
            }
            ///////////////////////
            //PAYCHART AREAS
            else if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                // The rect-based paychart clicks are checked with the help sub-region set when
                // configured, and the old region is restored afterwards.
                PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
                if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
                {
                    DrawUtils.SetDrawRegion(OBDERELFiveReelSlotGame.helpScreenSubRegion);
                }
                if (Input.GetMouseButtonUp(0))
                {
                    if (PhantomUtil.IsPointInRect(mousePos, nextPaychartRect))
                    {
                        FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                    }
                    else if (PhantomUtil.IsPointInRect(mousePos, previousPaychartRect))
                    {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    }
                    else if (PhantomUtil.IsPointInRect(mousePos, closePaychartRect))
                    {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }

                if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
                {
                    DrawUtils.SetDrawRegion(oldDrawRegion);
                }
            }
            ///////////////////////
            //PLAY BUTTON
            else if (IsDoingFreeSpins)
            {
                // In free spins, with the pay pages closed and no bonus showing, a left-button
                // release anywhere fires PLAY_REPEAT_BET.
                if (Input.GetMouseButtonUp(0))
                {
                    FireAction(SlotActions.PLAY_REPEAT_BET);
                }
            }

            // A second set of paychart clicks, tested against the mouse-over rects of the
            // previous, return and next buttons.
            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
                if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
                {
                    DrawUtils.SetDrawRegion(OBDERELFiveReelSlotGame.helpScreenSubRegion);
                }
                if (paychartPrevButtonMORect.Contains(mousePos))
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    }
                }
                else if (paychartReturnButtonMORect.Contains(mousePos))
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }
                else if (paychartNextButtonMORect.Contains(mousePos))
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                    }
                }
                if (OBDERELFiveReelSlotGame.useHelpScreenSubRegion)
                {
                    DrawUtils.SetDrawRegion(oldDrawRegion);
                }
            }

            //MAX BET BUTTON
            if (Input.GetKeyUp(KeyCode.M))
            {
                // The M key fires MAX_BET in any render state; FireAction decides whether it does
                // anything.
                FireAction(SlotActions.MAX_BET);
            }

            //PAYCHART KEYBOARD SHORTCUTS
            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                // While the pay pages are open, comma on the first page closes them instead of
                // wrapping to the last page. Period steps forward and wraps.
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
        }

        //PreSpinCleanUp
        //this function is called time the player presses the spin button.
        //any special code to delete things/rest things should be placed here.
        public override void PreSpinCleanUp()
        {
            // The big win is stopped before the base cleanup runs, which also fades ambient music
            // back in during the base game.
            if (bShowingBigWin)
            {
                StopBigWin();
            }
            base.PreSpinCleanUp();

            // Winning-symbol and wild sounds still playing fade out over 250 ms instead of cutting
            // off.
            if (m_pSampleWinningWild != null && m_pSampleWinningWild.IsPlaying())
            {
                m_pSampleWinningWild.SetFadeOut(250f);
            }
            if (m_pSampleWinningSymbol != null && m_pSampleWinningSymbol.IsPlaying())
            {
                m_pSampleWinningSymbol.SetFadeOut(250f);
            }

            // Resets the line reveal for the next result. This must happen before
            // RenderPaylineLayer sees new winning lines, or the old reveal state would carry over.
            bFinishedShowingPaylineGroups = false;
            iShowPaylineGroupCounter = -1;
            fShowPaylineGroupTimer = PhantomUtil.PhantomGetTimeMS();
            // The bet uses half the payline count: 10 per line with 50 lines gives an amount of
            // 250, formatted by GetCreditsString.
            long amountBet = m_iBetPerLine * (m_iPaylinesBetCount / 2);
            // "Play … Credits" appears only in the base game and only when amounts are shown as
            // credits; otherwise the line is blanked.
            if (!IsDoingFreeSpins && !ShowAsCash)
            {
                obderelMessageText2.SetText("Play " + PhantomSlotUtil.GetCreditsString(amountBet, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine) + " Credits");
            }
            else
            {
                obderelMessageText2.SetText(string.Empty);
            }
            obderelMessageText1.SetText(string.Empty);

        }

        //HandleReelLandedEvent
        //handles the reel landed event
        public override void HandleReelLandedEvent(int reel, int row)
        {
            base.HandleReelLandedEvent(reel, row);

            // Each landing ends anticipation, stops its sound and plays the reel stop sample, so
            // the sample plays once per reel.
            bDoingAnticipation = false;
            if (anticipationSound != null)
            {
                anticipationSound.Stop();
            }
            reelstop.Play();
        }

        //RenderSymbolsLayer
        //this function renders the reels with their symbols
        public override void RenderSymbolsLayer()
        {
            int i = 0;
            int j = 0;
            float symbolMiddleX = 0;
            float symbolMiddleY = 0;

            RenderTransform pRenderTransform = new RenderTransform();

            for (i = 0; i < 7; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    // Reels with no fade state and invisible symbol slots are skipped.
                    if (slotReels[i].iFadeState == ReelFadeStates.FADE_NONE || slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.INVISIBLE)
                        continue;

                    // Alpha is the elapsed fraction of the fade, clamped to 0–1. With a 400 ms
                    // fade and 100 ms elapsed it is 0.25 when fading in and 0.75 when fading out.
                    if (slotReels[i].iFadeState == ReelFadeStates.FADE_IN)
                    {
                        pRenderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
                    }
                    else if (slotReels[i].iFadeState == ReelFadeStates.FADE_OUT)
                    {
                        pRenderTransform.color.a = 1 - (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
                    }
                    else
                    {
                        pRenderTransform.color.a = 1;
                    }

                    //clamp the fade values/symbolColors
                    if (pRenderTransform.color.a > 1)
                    {
                        pRenderTransform.color.a = 1;
                    }
                    else if (pRenderTransform.color.a < 0)
                    {
                        pRenderTransform.color.a = 0;
                    }

                    // The symbol centre comes from the seven-reel position table plus the reel's
                    // current scroll offset.
                    PhantomPoint ccMBSMPos = GetMoneyBurstSymbolMidPosition(i, j);
                    symbolMiddleX = ccMBSMPos.x;
                    symbolMiddleY = ccMBSMPos.y + slotReels[i].fCurrentYOffset;

                    // Reels 0–3 each show a single window. The clip rect is one symbol cell
                    // centred on row 2 of that reel, so rows scrolling past are cut off; reel 0's
                    // window is centred at (379/1280, 193/720).
                    if (i < 4) //top four reels (the weird ones)
                    {
                        //setting a second clip rect for each reel so offset rows don't overlap others
                        PhantomPoint pReset = GetMoneyBurstSymbolMidPosition(i, 2);
                        DrawUtils.SetClipRect(PhantomUtil.CreateRectFromCenterCoord(pReset.x, pReset.y, SlotUtilityFunctions.GetSymbolWidth(m_eSlotType), SlotUtilityFunctions.GetSymbolHeight(m_eSlotType)));

                        if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING)
                        {
                            RenderSymbolAnimation(slotReels[i].slotSymbolTypes[j], i, j);
                        }
                        else
                        {
                            animatingSymbols[slotReels[i].slotSymbolTypes[j]].DrawMid(symbolMiddleX, symbolMiddleY, (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING), pRenderTransform);
                        }
                        DrawUtils.UnSetClipRect();
                    }
                    else //bottom three reels (the normal ones)
                    {
                        // Reels 4–6 clip to the shared reel area for this slot type, so all their
                        // rows can show.
                        DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
                        if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING)
                        {
                            RenderSymbolAnimation(slotReels[i].slotSymbolTypes[j], i, j);
                        }
                        else
                        {
                            animatingSymbols[slotReels[i].slotSymbolTypes[j]].DrawMid(symbolMiddleX, symbolMiddleY, (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING), pRenderTransform);
                        }
                        DrawUtils.UnSetClipRect();
                    }
                }
            }
        }

        //RenderSymbolAnimation
        //this function renders one symbols animation for the reels on the second layer
        public override void RenderSymbolAnimation(int symbolType, int reel, int row)
        {
            // Same fade alpha rules as RenderSymbolsLayer. The symbol is always drawn with its
            // animating flag set.
            RenderTransform pRenderTransform = new RenderTransform();

            if (slotReels[reel].iFadeState == ReelFadeStates.FADE_IN)
            {
                pRenderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
            }
            else if (slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT)
            {
                pRenderTransform.color.a = 1 - (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
            }
            else
            {
                pRenderTransform.color.a = 1;
            }

            //clamp the fade values/symbolColors
            if (pRenderTransform.color.a > 1)
            {
                pRenderTransform.color.a = 1;
            }
            else if (pRenderTransform.color.a < 0)
            {
                pRenderTransform.color.a = 0;
            }

            PhantomPoint ccMBSMPos = GetMoneyBurstSymbolMidPosition(reel, row);
            float symbolMiddleX = ccMBSMPos.x;
            float symbolMiddleY = ccMBSMPos.y + slotReels[reel].fCurrentYOffset;
            animatingSymbols[symbolType].DrawMid(symbolMiddleX, symbolMiddleY, true, pRenderTransform);
        }

        //RenderSymbolsSecondLayer
        //this function renders the reel symbol animations that fall off the reel and render ontop of the reel plate
        public override void RenderSymbolsSecondLayer()
        {
            int i = 0;
            int j = 0;

            RenderTransform pRenderTransform = new RenderTransform();

            for (i = 0; i < m_iNumberOfReels; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    if (slotReels[i].iFadeState == ReelFadeStates.FADE_NONE || slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.INVISIBLE)
                        continue;

                    if (slotReels[i].iFadeState == ReelFadeStates.FADE_IN)
                    {
                        pRenderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
                    }
                    else if (slotReels[i].iFadeState == ReelFadeStates.FADE_OUT)
                    {
                        pRenderTransform.color.a = 1 - (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
                    }
                    else
                    {
                        pRenderTransform.color.a = 1;
                    }

                    //clamp the fade values/symbolColors
                    if (pRenderTransform.color.a > 1)
                    {
                        pRenderTransform.color.a = 1;
                    }
                    else if (pRenderTransform.color.a < 0)
                    {
                        pRenderTransform.color.a = 0;
                    }

                    // Only animating symbols in rows 1 through the slot's row count whose symbol
                    // type opts in are redrawn, on top of the reel plate; row 0 and the rows below
                    // the window are skipped.
                    if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING && j >= 1 && j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) && SymbolAnimatesOnSecondLayer(slotReels[i].slotSymbolTypes[j]))
                    {
                        RenderSymbolAnimation(slotReels[i].slotSymbolTypes[j], i, j);
                    }
                }
            }
        }
        public override void DoBetOnePayline()
        {
            base.DoBetOnePayline();
            m_iMaxRepeatPlayState = 1;
            // A placeholder sample is created if none exists; it is replaced below by the chosen
            // line sound.
            if (m_pLineBetSound == null)
            {
                m_pLineBetSound = new PhantomSample();
            }
            // Sound index: counts 1–50 use index count − 1, and higher counts wrap, so 53 lines
            // gives 53 − 50 − 1 = 2.
            if (m_iPaylinesBetCount > NUM_OF_LINE_INCREMENTS)
            {
                m_pLineBetSound = lineIncrementSamples[m_iPaylinesBetCount - NUM_OF_LINE_INCREMENTS - 1];
            }
            else
            {
                m_pLineBetSound = lineIncrementSamples[m_iPaylinesBetCount - 1];
            }
            m_pLineBetSound.Play();
        }

        public override void DoBetOneLessPayline()
        {
            base.DoBetOneLessPayline();
            m_iMaxRepeatPlayState = 1;
            if (m_pLineBetSound == null)
            {
                m_pLineBetSound = new PhantomSample();
            }
            // Same mapping as in DoBetOnePayline, using the payline count after the decrease.
            if (m_iPaylinesBetCount > NUM_OF_LINE_INCREMENTS)
            {
                m_pLineBetSound = lineIncrementSamples[m_iPaylinesBetCount - NUM_OF_LINE_INCREMENTS - 1];
            }
            else
            {
                m_pLineBetSound = lineIncrementSamples[m_iPaylinesBetCount - 1];
            }
            m_pLineBetSound.Play();
        }

        public override void DoBetOneCredit()
        {
            base.DoBetOneCredit();
            m_iMaxRepeatPlayState = 1;
        }

        public override void DoBetOneLessCredit()
        {
            base.DoBetOneLessCredit();
            m_iMaxRepeatPlayState = 1;
        }

        //SetAllWinningSymbolsToAnimate
        //sets the winning symbols to animate
        public override void SetAllWinningSymbolsToAnimate()
        {
            int i, j, m;
            SlotSymbolPosition pSlotSymbolPos = new SlotSymbolPosition();

            for (m = 0; m < currentWinningLines.Size(); m++)
            {
                WinningLineInfo currentWinningLine = (WinningLineInfo)currentWinningLines[m];
                if (currentWinningLine.winningLineType == WinningLineTypes.PAYLINE)
                {
                    // For payline wins, each of the first winningSymbolCount logical reels is
                    // checked at the row its payline shape gives. The symbol animates if it is one
                    // of the line's winning types or the wild. Reel and row are logical and are
                    // translated to physical reels by GetSymbolImageIndex and SetSymbolToAnimate.
                    for (i = 0; i < currentWinningLine.winningSymbolCount; ++i)
                    {
                        j = SlotUtilityFunctions.GetPaylineShape(currentWinningLine.paylineIndex, m_eSlotType).paylineIndexes[i];
                        if (currentWinningLine.IsWinningSymbolType(GetSymbolImageIndex(i, j)) || GetSymbolImageIndex(i, j) == GetWildSymbol())
                        {
                            SetSymbolToAnimate(i, j);
                        }
                    }
                }
                else if (currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    // For scatter and special-symbol wins, every listed position is animated.
                    for (int k = 0; k < currentWinningLine.symbolsOfInterest.Size(); ++k)
                    {
                        pSlotSymbolPos = currentWinningLine.symbolsOfInterest[k];
                        SetSymbolToAnimate(pSlotSymbolPos.reel, pSlotSymbolPos.row);
                    }
                }
            }
        }

        //SetTriggeredBonusSymbolsToAnimate
        //sets the symbols to animate if a bonus was triggered
        public override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            // A null line returns before anything is added or animated.
            if (line == null)
                return;

            // The trigger line is added to the winning lines, so the trigger states in
            // RenderPaylineLayer find it at index 0.
            AddWinningLine(line);

            if (line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                SlotSymbolPosition pSlotSymbolPos = new SlotSymbolPosition();

                for (int k = 0; k < line.symbolsOfInterest.Size(); ++k)
                {
                    pSlotSymbolPos = (SlotSymbolPosition)line.symbolsOfInterest[k];
                    SetSymbolToAnimate(pSlotSymbolPos.reel, pSlotSymbolPos.row);
                }
            }
        }

        //AdvanceWinningLines
        //called each frame to advanced through all of the winning lines
        public override void AdvanceWinningLines()
        {
            int prevWinningLineIndex = m_iCurrentWinningLineIndex;
            m_iCurrentWinningLineIndex += 1;

            // Wrapping past the last line marks all lines as shown. With only one line the index
            // goes 1 → 0, equals the previous value, and m_bChangedPaylines keeps its old value.
            if (m_iCurrentWinningLineIndex >= currentWinningLines.Size())
            {
                m_iCurrentWinningLineIndex = 0;
                m_bShownAllWinningPaylines = true;
            }

            if (m_iCurrentWinningLineIndex != prevWinningLineIndex)
            {
                m_bChangedPaylines = true;
            }

            // Each advance restamps the renderer's change time and stops the winning-symbol and
            // wild sounds.
            paylineRenderer.SetLastPaylineChangedTime();
            m_pSampleWinningSymbol.Stop();
            m_pSampleWinningWild.Stop();
        }

        //UpdatePaylineLayer
        //this function is called each frame to update the payline layer prior to rendering the payline layer
        public override void UpdatePaylineLayer()
        {
            // Lines do not cycle until the reveal in RenderPaylineLayer has finished.
            if (!bFinishedShowingPaylineGroups)
            {
                return;
            }

            if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
            {
                // With no winning lines, everything counts as shown straight away.
                if (currentWinningLines.Size() < 1)
                {
                    m_bShownAllWinningPaylines = true;
                    return;
                }

                bool bIsAnyWinningSymbolAnimating = false;
                int i, j;

                // A line change waits for non-looping symbol animations still playing; looping
                // animations never block it.
                for (i = 0; i < m_iNumberOfReels; ++i)
                {
                    for (j = 0; j < 6; ++j)
                    {
                        if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING && !(animatingSymbols[slotReels[i].GetReelSymbol(j)].Loops()) && animatingSymbols[slotReels[i].GetReelSymbol(j)].IsAnimating())
                        {
                            bIsAnyWinningSymbolAnimating = true;
                            break;
                        }
                    }
                }

                // The next line is shown only after m_fPaylineCycleRate (667 ms from Awake) has
                // passed and the animations are done; the new line is broadcast.
                if (!bIsAnyWinningSymbolAnimating && (PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer) > m_fPaylineCycleRate)
                {
                    AdvanceWinningLines();
                    m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();

                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex));
                }
            }
        }

        //DoPaylinePayouts
        //this function does the count up for the paylines in the current spin result
        public override void DoPaylinePayouts()
        {
            int i, j;
            PhantomArrayList<int> symbolIndices = new PhantomArrayList<int>();
            // Each bet payline from 0 to m_iPaylinesBetCount − 1 is evaluated on the five logical
            // reels, reading the row its shape gives for each reel. SetPaylinePayout decides any
            // win.
            for (i = 0; i < m_iPaylinesBetCount; ++i)
            {
                symbolIndices.Clear();
                for (j = 0; j < 5; ++j)
                {
                    symbolIndices.PushBack(GetSymbolImageIndex(j, SlotUtilityFunctions.GetPaylineShape(i, m_eSlotType).GetRowForReel(j)));
                }

                SetPaylinePayout(symbolIndices, i);
            }
        }

        //Get Symbol Position
        //this function gets the position the symbol should be drawn based on reel and (grid) position on the reel
        public PhantomPoint GetMoneyBurstSymbolMidPosition(int reel, int idx)
        {
            // Reels 0 and 2 share x 379/1280, and reels 1 and 3 share x 522/1280; reels 2 and 3
            // sit one 121-unit row lower. Row 2 is at y (−49 + 242)/720 ≈ 0.268 on reel 0 but (−49
            // + 363)/720 ≈ 0.436 on reel 2. Reels 4–6 use a 112-unit pitch from −26, so row 1 is
            // at 86/720. Any other reel returns (0, 0).
            switch (reel)
            {
                case 0:
                    return new PhantomPoint(379f / 1280f, ((-49f + (float)(idx) * 121f) / 720f));
                case 1:
                    return new PhantomPoint(522f / 1280f, ((-49f + (float)(idx) * 121f) / 720f));
                case 2:
                    return new PhantomPoint(379f / 1280f, ((-49f + (float)(idx + 1) * 121f) / 720f));
                case 3:
                    return new PhantomPoint(522f / 1280f, ((-49f + (float)(idx + 1) * 121f) / 720f));
                case 4:
                    return new PhantomPoint(666f / 1280f, (-26f + (float)(idx) * 112f) / 720f);
                case 5:
                    return new PhantomPoint(811f / 1280f, (-26f + (float)(idx) * 112f) / 720f);
                case 6:
                    return new PhantomPoint(956f / 1280f, (-26f + (float)(idx) * 112f) / 720f);
            }
            return new PhantomPoint(0, 0);
        }

        //GetTotalNumberOfSymbolsOnReels
        //counts the given symbol on the five payline reels
        public override int GetTotalNumberOfSymbolsOnReels(int symbolType)
        {
            int totalOfThisSymbol = 0;
            // Sums only indices 0–4, the five logical reels used for paylines and scatters.
            for (int i = 0; i < 5; ++i)
            {
                totalOfThisSymbol += GetNumberOfSymbolsOnReel(i, symbolType);
            }
            return totalOfThisSymbol;
        }

        //GetSymbolImageIndex
        //this function gets the symbol sprite index for the slot
        public override int GetSymbolImageIndex(int reel, int row)
        {
            // Logical reels 0 and 1 each have two cells: row 2 reads the centre symbol of physical
            // reel 0 or 1, and any other row reads the centre of reel 2 or 3. Logical reels 2–4
            // read physical reels 4–6 at the same row, so (0, 3) reads reel 2 row 2 and (3, 1)
            // reads reel 5 row 1.
            if (reel == 0)
            {
                if (row == 2)
                    return slotReels[0].GetReelSymbol(2);

                return slotReels[2].GetReelSymbol(2);
            }
            else if (reel == 1)
            {
                if (row == 2)
                    return slotReels[1].GetReelSymbol(2);

                return slotReels[3].GetReelSymbol(2);
            }
            else
                return slotReels[reel + 2].GetReelSymbol(row);
        }

        protected void SetSymbolToAnimate(int reel, int row)
        {
            // Uses the same logical-to-physical mapping as GetSymbolImageIndex and must stay in
            // step with it, or the animated cell would not be the one that was evaluated.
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
        }

        //AwardRemainingCredits
        //called when the player interrupts a countup by hitting spin or collect, among other things
        //awards the rest of the credits to the player, stop the sound loop, and other related behaviors
        public override void AwardRemainingCredits()
        {
            // The winning-symbol and wild sounds and the count-up loop are stopped before any
            // credits move.
            m_pSampleWinningSymbol.Stop();
            m_pSampleWinningWild.Stop();

            StopCreditCounterLoop();
            // In free spins any pending music fade-in is cancelled.
            if (IsDoingFreeSpins)
            {
                m_bShouldDoFreeSpinMusicFadeIn = false;
                ContinueFreeSpinMusic();
            }

            // Pending credits go to the free-spin total during free spins, otherwise to credits;
            // the win meter gets them in both cases, and all lines count as shown.
            if (m_i64CreditsToPayout > 0)
            {
                if (IsDoingFreeSpins)
                {
                    m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
                    m_bShownAllWinningPaylines = true;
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
                // With nothing pending, the press moves the game on by running the payout status
                // check instead.
                CheckPayoutStatus();
            }
        }

        //GetReelSpinDuration
        //returns how long the given reel spins before stopping
        public override float GetReelSpinDuration(int reel)
        {
            // Random.Range with int arguments returns 0–99. That gives 75 (60%), an integer from
            // 125 to 200 (30%) or 200 (10%).
            float slowSpinDuration = UnityEngine.Random.Range(0, 100);

            if (slowSpinDuration < 60)  // 60% of the time
            {
                slowSpinDuration = 75.0f;
            }
            else if (slowSpinDuration < 90) // 30% of the time
            {
                slowSpinDuration = UnityEngine.Random.Range(125, 201);
            }
            else // 10% of the time
            {
                slowSpinDuration = 200.0f;
            }

            // Window reels 0–3 are scaled by 0.325, so 75 becomes 24.375. Reels 4–6 add 250 and
            // scale by 0.2975, so 75 becomes 325 × 0.2975 = 96.6875.
            if (reel < 4)
            {
                slowSpinDuration *= 0.325f;
            }
            else
            {
                slowSpinDuration += 250.0f;
                slowSpinDuration *= 0.2975f;
            }

            // A reel doing a slow-down spins 1500 ms longer.
            if (slotReels[reel].bDoingReelSlowDown)
            {
                slowSpinDuration += 1500f;
            }

            // Reel 0 gets 1000 ms more, so its shortest spin is 24.375 + 1000 = 1024.375.
            if (reel == 0)
            {
                slowSpinDuration += 1000f;
            }

            return slowSpinDuration;
        }

        //UpdateGameObjects
        //this function updates the reels using their custom logic
        public override void UpdateGameObjects()
        {
            int i = 0;
            // Both the live reels and the saved copies are updated each frame, skipping null
            // entries.
            for (i = 0; i < m_iNumberOfReels; ++i)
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

            // Reel 0 may always stop.
            slotReels[0].SetOKToStopSpinning(true);

            // Reel i + 1 is released only when reels 0 through i have all finished, so the seven
            // reels come to rest in order 0 → 6.
            for (i = 0; i < 6; ++i)
            {
                if (slotReels[i].IsDoneSpinning())
                {
                    bool bPreviousReelsStopped = true;
                    for (int j = i; j >= 0; --j)
                    {
                        if (!slotReels[j].IsDoneSpinning())
                        {
                            bPreviousReelsStopped = false;
                        }
                    }
                    if (bPreviousReelsStopped)
                    {
                        slotReels[i + 1].SetOKToStopSpinning(true);
                    }
                }
            }

            for (i = 0; i < animatingSymbolCount; ++i)
            {
                animatingSymbols[i].Update();
            }
        }

        //GetMultiplierForPayout
        //this function returns the payout multiplier for the slot game
        public override int GetMultiplierForPayout()
        {
            // The multiplier is always 1; SetScatterPayout multiplies by it.
            return 1;
        }

        //DoShowInsertMoney
        //allows credits to be added until the insert money dialogue is dismissed and the game state returns to GameStates.PLACING_BETS
        public override void DoShowInsertMoney()
        {
            base.DoShowInsertMoney();
            // Opening the insert-money dialogue also ends any big win display.
            if (bShowingBigWin)
            {
                StopBigWin();
            }
        }

        //SetScatterPayout
        //counts up the payout for scatters/special symbols on the currently displayed slot reels
        public override void SetScatterPayout()
        {
            WinningLineInfo winInfo = new WinningLineInfo();
            // The scatter count on the five logical reels is clamped to 0–5 before the pay table
            // lookup.
            int totalNumberOfScatters = GetTotalNumberOfSymbolsOnReels(GetScatterSymbol());
            if (totalNumberOfScatters < 0)
            {
                totalNumberOfScatters = 0;
            }
            else if (totalNumberOfScatters > 5)
            {
                totalNumberOfScatters = 5;
            }

            // Scatter pay uses the full payline count, not half: a pay of 2 at 10 per line with 50
            // lines is 2 × 500 = 1000, then times GetMultiplierForPayout (1) and
            // m_iPowerMultiplier.
            long totalCreditsWon = (long)(GetSymbolPayout(GetScatterSymbol(), totalNumberOfScatters)) * (m_iBetPerLine * m_iPaylinesBetCount);
            if (totalCreditsWon > 0)
            {
                winInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                winInfo.paylineIndex = -1;
                winInfo.creditsWon = totalCreditsWon * GetMultiplierForPayout() * m_iPowerMultiplier;

                winInfo.winningSymbolCount = totalNumberOfScatters;

                winInfo.ClearWinningSymbols();
                winInfo.AddWinningSymbol(GetScatterSymbol());

                // Scatter cells are collected over logical reels 0–4, rows 1 to the slot's row
                // count, through GetSymbolImageIndex.
                for (int i = 0; i < 5; ++i)
                {
                    for (int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); ++j)
                    {
                        if (GetSymbolImageIndex(i, j) == GetScatterSymbol())
                        {
                            winInfo.AddSymbolOfInterest(i, j);
                        }
                    }
                }

                winInfo.text = "Scatter Pays " + PhantomSlotUtil.GetCreditsString(winInfo.creditsWon, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
                // The scatter win is added as a line and broadcast with its count, the free-spin
                // flag and the final credits.
                AddWinningLine(winInfo);
                SlotEventDispatcher.Broadcast(new SlotEventScatterPay(totalNumberOfScatters, IsDoingFreeSpins, winInfo.creditsWon));
            }
        }

        //HandleChangeDenomButtonState
        public override void HandleChangeDenomButtonState(SlotEvent e)
        {
            // The cast throws InvalidCastException if the event is not a
            // SlotEventChangeDenomButtonState.
            SlotEventChangeDenomButtonState sebs = (SlotEventChangeDenomButtonState)e;
            changeDenomButtonMB.SetVisible(sebs.visible);
        }

        public virtual void InitCaseButtons()
        {

        }
        public override void OnApplicationFocus(bool focus)
        {
            base.OnApplicationFocus(focus);

            // On Android, regaining focus also notifies the payline highlighter.
            if (Application.platform == RuntimePlatform.Android && focus)
            {
                highlighter.OnApplicationFocus();
            }
        }

        //HandleRequestSetReelsExternal
        //handles the request set reels event sets the reels if the game wants externally set reels and it is the right time to change them
        public override void HandleRequestSetReelsExternal(SlotEvent e)
        {
            int i;
            SlotEventSetReels seReelChange = (SlotEventSetReels)e;
            // Incoming strips are logical. Strips 0 and 1 each load two physical reels (0 and 2,
            // then 1 and 3), and strips 2–4 load reels 4–6, so a five-strip request fills all
            // seven reels.
            for (i = 0; i < seReelChange.slotReels.Length; ++i)
            {
                if (i < 2)
                {
                    slotReels[i].InitReelStrip(seReelChange.slotReels[i], seReelChange.slotReels[i].Length);
                }

                slotReels[i + 2].InitReelStrip(seReelChange.slotReels[i], seReelChange.slotReels[i].Length);
            }

            // The pay table is replaced together with the strips.
            symbolPays = seReelChange.symbolPays;
        }

        public override void HandleCheatInput()
        {
            // Does nothing unless cheating is enabled in configuration.
            if (!PhantomGame.CONFIG_IsCheatingEnabled)
                return;

            bool bAltKeyIsPressed = Input.GetKey(KeyCode.LeftAlt) || SlotGame.CONFIG_handleCheatInputWithoutAltKey;
            PhantomPoint mousePos = PhantomUtil.GetCurrentMouseCoord();

            // A drag ends when Alt is released (unless configured to work without it) or the left
            // button comes up.
            if (!bAltKeyIsPressed || Input.GetMouseButtonUp(0))
            {
                bIsCheatingReels = false;
            }

            if (Input.GetMouseButtonDown(0) && bAltKeyIsPressed)
            {
                // A click with Alt first completes any payout in progress. Otherwise, once the
                // count-up and spin are complete, it clears the result and looks for a reel under
                // the pointer.
                if (NeedToAwardRemainingCredits())
                {
                    AwardRemainingCredits();
                    bHaveHandledInputEvent = true;
                }
                else if (IsCountupAndSpinCompleted())
                {
                    ClearWinningLines();
                    SetAllSymbolsState(SymbolStates.IDLE);

                    fCheatLastYPos = mousePos.y;
                    iCheatReel = -1;

                    int i;
                    int row = 1;
                    int reel = 0;

                    // Maps physical reel i to the logical reel and row used for its bounding rect:
                    // 0 and 1 use row 2 of logical reels 0 and 1, 2 and 3 use row 3, and 4–6 use
                    // logical reels 2–4 at row 1.
                    for (i = 0; i < m_iNumberOfReels; ++i)
                    {
                        switch (i)
                        {
                            case 0:
                                reel = 0;
                                row = 2;
                                break;
                            case 1:
                                reel = 1;
                                row = 2;
                                break;
                            case 2:
                                reel = 0;
                                row = 3;
                                break;
                            case 3:
                                reel = 1;
                                row = 3;
                                break;
                            case 4:
                            case 5:
                            case 6:
                                reel = i - 2;
                                row = 1;
                                break;
                        }

                        PhantomRect boundingRect = SlotUtilityFunctions.GetSymbolBoundingRect(reel, row, m_eSlotType);
                        // Window reels need the pointer inside their single cell; full reels only
                        // need x within the column.
                        if (i < 4)
                        {
                            if (mousePos.x >= boundingRect.x && mousePos.x <= (boundingRect.x + boundingRect.w) && mousePos.y >= boundingRect.y && mousePos.y <= (boundingRect.y + boundingRect.h))
                            {
                                iCheatReel = i;
                                break;
                            }
                        }
                        else
                        {
                            if (mousePos.x >= boundingRect.x && mousePos.x <= (boundingRect.x + boundingRect.w))
                            {
                                iCheatReel = i;
                                break;
                            }
                        }
                    }

                    // On a hit, the drag starts, the next spin is flagged as a cheat spin and
                    // every reel's current stop is recorded.
                    if (iCheatReel >= 0)
                    {
                        bIsCheatingReels = true;
                        fCheatLastYPos = mousePos.y;
                        bShouldNextSpinBeCheat = true;

                        for (i = 0; i < m_iNumberOfReels; ++i)
                        {
                            iCheatSymbols[i] = slotReels[i].GetReelPosition() % slotReels[i].GetNumberOfStops();
                        }
                    }
                    bHaveHandledInputEvent = true;
                }
            }

            // Each 0.025 of vertical mouse travel moves the reel one stop. With 20 stops at
            // position 1, a yDist of 0.06 moves 2 stops to −1, which wraps to 19. Any leftover
            // travel is dropped, because the anchor resets to the current y.
            if (bIsCheatingReels && Input.GetMouseButton(0))
            {
                float yDist = mousePos.y - fCheatLastYPos;

                if (yDist >= 0.025f || yDist <= -0.025f)
                {
                    if (iCheatReel != -1)
                    {
                        int numSymbolsToMove = (int)(yDist / 0.025f);
                        int pos = slotReels[iCheatReel].GetReelPosition() - numSymbolsToMove;

                        // This loop has an empty body: it subtracts the stop count while the
                        // position is at or above it, and the while loop after it adds it back
                        // while negative.
                        for (; pos >= slotReels[iCheatReel].GetNumberOfStops(); pos -= slotReels[iCheatReel].GetNumberOfStops())
                        {
                        }
                        while (pos < 0)
                        {
                            pos += slotReels[iCheatReel].GetNumberOfStops();
                        }
                        slotReels[iCheatReel].SetReelPosition(pos);

                        iCheatSymbols[iCheatReel] = pos % slotReels[iCheatReel].GetNumberOfStops();

                        fCheatLastYPos = mousePos.y;
                        bHaveHandledInputEvent = true;
                    }
                }
            }
        }
    }
}
