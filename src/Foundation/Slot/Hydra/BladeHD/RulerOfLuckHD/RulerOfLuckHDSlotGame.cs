/*
 * Runs an anyway-pays slot game on the HydraBlade base class, adding free spins, a wild-multiplier
 * reveal during free spins and a single-reel feature-chance bonus. Setup runs in stages: the asset
 * bundle fills assetMap_ROL, and the coordinates, math model, sprites, symbols and three reel sets
 * (0 base game, 1 free spins, 2 feature chance) all read from it. Each reel landing starts the
 * next reel's stop and adds reels holding a bonus symbol to iNumBonusSymbolsLanded. On set 2 a
 * landing records the prize symbol. That count and the feature-chance flag decide which entries
 * AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue queue. Each bonus phase steps
 * through iBonusSubstate and advances only once the empty timer sprite's queued dummy actions
 * complete.
 */
using RENNOTIA.Foundation.Slot;

using System.Collections.Generic;


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.RulerOfLuckHD
{
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class RulerOfLuckHDSlotGame : HydraBladeSlotGameHD
    {
    #region Constants

	    /// <summary>
	    /// Shared alpha, scale and position values passed to sprite factory and fade calls
	    /// throughout the class.
	    /// </summary>
	    private const float _FLOAT0 = 0.0f;
    	private const float _FLOAT_HALF = 0.5f;
	    private const float _FLOAT1 = 1.0f;
	    /// <summary>
	    /// Delay in milliseconds passed to StopReel when a landed reel starts the next reel's stop,
	    /// so the reels stop one after another.
	    /// </summary>
	    private const float _REEL_STOP_TIME = 150.0f;
	    
	    private const float _SHORT_DURATION = 125.0f;
	    /// <summary>
	    /// Base unit for most fades. Longer waits are written as multiples of it, such as 8 times
	    /// for the 2000 ms hold of the tally graphics.
	    /// </summary>
	    private const float _STANDARD_DURATION = 250.0f;
	    private const float _1SECOND = 1000.0f;
	    
	    /// <summary>
	    /// Spin time for the feature-chance reel. It is replaced by 0 when insta spins are on.
	    /// </summary>
	    private const float _FC_SPIN_DURATION = 4000.0f;
	    private const float _FC_SLOW__DOWN_DURATION = 4000.0f;
	    
	    /// <summary>
	    /// Used as the gap between wild reveal sounds, the free-spin music fade-in time and the
	    /// feature-chance bonus's time-to-show-triggered.
	    /// </summary>
	    private const float _INTERVAL_BETWEEN_REVAL_WILD_SOUNDS = 2000.0f;
	    /// <summary>
	    /// Used as the bonus-guarantee banner time on leaving free spins, and as the hold time of
	    /// the feature-chance tally before the outro.
	    /// </summary>
	    private const float _LENGTH_SHOW_BONUS_GUARANTEE = 1500.0f;

        private const float BG_PaylineCycleRate= 2000f;

        private const float FS_PaylineCycleRate = 2000f;



        
	    /// <summary>
	    /// HandleSpinStarted compares the counter with this value, so the info text changes on
	    /// every fourth base-game spin.
	    /// </summary>
	    private const int numberOfSpinsBeforeCyclingInfoText = 3;
	    private const int _INFOTEXT_INDEX_FOR_GAME_LOGO = 0;
	    /// <summary>
	    /// The darken-screen animation plays in two parts: frames 0 to this value on entering the
	    /// feature chance, then from here to _LAST_FRAME_FOR_FC_DARKEN_SCREEN when leaving it.
	    /// </summary>
	    private const int _FRAME_TO_PAUSE_FC_DARKEN_SCREEN = 9;
        private const int _LAST_FRAME_FOR_FC_DARKEN_SCREEN = 19;
        private const int _FRAME_TO_MAKE_FC_REELSET_VISIBLE = 20;
	    
    #endregion 

    #region Variables

        // symbols
	    private HydraSymbol[] pSymbols_BG_FS;
	    /// <summary>
	    /// Eight symbols for the feature-chance reel. Index 0 pays the major prize, index 1 the
	    /// minor prize, and the rest pay credits.
	    /// </summary>
	    private HydraSymbol[] pSymbols_FCBonus;
	
	    // winstacks
	    private AnywayPayWinstack pNewWinstack;
	    
	    // sprites
	    private PhantomSprite pSprite_Background;
	    /// <summary>
	    /// Drawn after the winstack in RenderReelPlateLayer, so the frame sits over the winstack.
	    /// </summary>
	    private PhantomSprite pSprite_ReelFrame;
	
	    private PhantomSprite pSprite_WS_FeatureTriggerd_Graphic;
	    private PhantomSprite pSprite_WS_FreeGamesAwarded_Graphic;
	    private PhantomSprite pSprite_WS_TouchToStart_Graphic;
	    /// <summary>
	    /// Gets one QueueChangeText per counted spin from CountupFreeSpinsWon.
	    /// </summary>
	    private PhantomSprite pSprite_FreeSpinsAwardedCountup;  // modified per spin
	    
	    /// <summary>
	    /// The next three sprites draw nothing. Timer gates bonus substates through
	    /// QueueDummyAction and ActionsComplete. Sound schedules samples at set times.
	    /// BonusHitAnimTimer tells AreAnyReelsSpinning when the bonus hit animations have ended.
	    /// </summary>
	    private PhantomSprite pSprite_Timer;
	    private PhantomSprite pSprite_Sound;
	    
	    private PhantomSprite pSprite_WhiteTransitionTexture;

	    private PhantomSprite pSprite_FS_Retrigger_Cel;
	    private PhantomSprite pSprite_FS_Retrigger_Font;
	
	    /// <summary>
	    /// Points at one entry of pSprite_All_InfoTexts. It is swapped by CycleInfoTexts, and set
	    /// to the logo during free spins.
	    /// </summary>
	    private PhantomSprite pSprite_Current_InfoText;
	    private PhantomSprite [] pSprite_All_InfoTexts;
	
	    /// <summary>
	    /// One hit animation per reel, indexed by the reel ID passed to HandleReelLandedEvent.
	    /// </summary>
	    private PhantomSprite [] pSprite_BonusHitAnims;
	    private PhantomSprite pSprite_BonusHitAnimTimer;
	
	    private PhantomSprite pSprite_FC_Darken_Screen;
	    private PhantomSprite pSprite_FC_Background;
        private PhantomSprite pSprite_FC_Background_ForTally;
	    private PhantomSprite pSprite_FC_ReelFrame_Intro;
	    private PhantomSprite pSprite_FC_ReelFrame_Static;
	    private PhantomSprite pSprite_FC_ReelFrame_Outro;
	    private PhantomSprite pSprite_FC_MajorAwarded_Graphic;
	    private PhantomSprite pSprite_FC_MinorAwarded_Graphic;
	    private PhantomSprite pSprite_FC_CreditsAwarded_Graphic;
	    private PhantomSprite pSprite_FC_AwardedGlow;
	    /// <summary>
	    /// Its text and position are set when the feature-chance prize is shown. The position
	    /// depends on whether the prize is major, minor or credits.
	    /// </summary>
	    private PhantomSprite pSPrite_FC_Tally_Font;        // modified per spin

	    private PhantomSprite pSprite_BonusGuarantee_Large;
	    private PhantomSprite pSprite_BonusGuarantee_Small;

	    /// <summary>
	    /// One light-trail overlay per base-game reel. They are faded in at spin start, faded out
	    /// as each reel lands, and placed on feature-chance symbols by
	    /// PositionFCLightTrailOverlaySprites.
	    /// </summary>
	    private PhantomSprite [] pSprite_FCLightTrailOverlays;
	    /// <summary>
	    /// Reveal overlays created by InitBonusRevalFSWildMultiplers. They are updated and drawn
	    /// every frame until UpdateBonusRevalFSWildMultiplers hides them and clears the list.
	    /// </summary>
	    private PhantomArrayList <PhantomSprite> pList_FSWildMultipliersToReval;
	
	    // assetMap
	    private RulerOfLuckHDAssetMap assetMap_ROL;
	
	    // point and coord loader
        private PhantomPoint _CENTER_POINT = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);
	    /// <summary>
	    /// Set in InitCoords. The later sprite, symbol and feature-chance code reads coordinates
	    /// through it.
	    /// </summary>
	    private CoordLoader cl_ROL;
	
	    // paid lines stuff
	    private PhantomArrayList <WinningLineInfo> pWinningLinesBeforeFreeSpins = new PhantomArrayList<WinningLineInfo>();
	    
	    
	    
	    /**
	     *  number of lands during middle game bonus that determines what the retrigger number and initial are awarded.
	    */
	    private int iNumBonusSymbolsLanded;

        /**
         * Counter for cycling the in game logo and headlines including pays text
         */
        private int iCounter_ForInfoTextCycling;
	    
	    /**
	    * indicates which infotext / mini-logo we are currently on
	    */
	    private int iInfoText_Index;
	
	    /**
        * general variable that indicates which sub-state of a bonus is currently executing
        */
	    private int iBonusSubstate;
	
	    /**
        * track index for payying out feature chance
        */
	   private int iIndexOfWinningFCSymbol;

	    /**
	     * A spoof value for big wins, which acts as if some amount of money was won in addition
	     * to whatever the current bigwin value is.
	     */
	    private long i64SpoofOffset;
	    /// <summary>
	    /// Set by GetNumberBonusSymbolsOnReel when symbol 13 shows in a visible row, and cleared
	    /// only by ResetSpinBasedVariables. While set, it queues the feature-chance bonus and turns
	    /// on labelling of the feature-chance symbols.
	    /// </summary>
	    private bool bBonusSymbolCurrentlyisFCSymbol;

	    /**
	    * track wild revealled multiplers
	    */
	    private bool [] bWildMultiplerForReelRevealed;

	    /**
	     *  whether or not the bonus guarantee was triggered
	    */
	    private bool bHasBonusGuarnteeBeenTriggered;
	
	    /**
	     * Whether or not we want to enable the feature-chance cheat
	     */
	    private bool bEnableFeatureChanceCheat;
	    
    #endregion Variables
	    

    #region General 

        /// <summary>
        /// All state is set up in the Init overrides rather than here.
        /// </summary>
        public RulerOfLuckHDSlotGame()
            : base()
        {
        
        }

        protected override void Dispose()
        {
            // The winstack is created in InitPostAssetVariables, so this Destroy call relies on
            // that method having run.
            base.Dispose();
            pNewWinstack.Destroy();
        }

    #endregion

    #region Asset Variables

        public override void InitPreAssetVariables()
        {
            // The counters reset here are also reset per spin or per bonus elsewhere. This sets
            // their values for the first spin.
            base.InitPreAssetVariables();

            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = 40;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
            // Must match the number of pages built in InitPaycharts, which reads aeCompAnimations
            // 3 to 8 for six pages.
            m_iNumberOfPaycharts = 6;

            iNumBonusSymbolsLanded = 0;
            iInfoText_Index = 0;
            iCounter_ForInfoTextCycling = 0;

            // One reveal flag per reel, indexed by the reel ID that GetReelSymbolIsOnUsingCoord
            // returns.
            bWildMultiplerForReelRevealed = new bool[6];
            
            // Zero means no spoofed amount is added to the dash's animating value in UpdateGame.
            i64SpoofOffset = 0;

        }
	
	    public override PhantomSample GetIntroMusic ()
	    {
		    // assetMap_ROL is assigned in InitAssetBundles, so this returns null if called before
		    // that method.
		    return assetMap_ROL.pSample_Intro;
	    }
	
	
	    public override void InitAssetBundles(Dictionary <string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // The Dictionary indexer below throws KeyNotFoundException if the loaded bundles lack
            // this key. InitCoords, InitMathModel and InitPhantomSprites all read assetMap_ROL, so
            // this must run before them.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // blade map HD
            this.assetMap_ROL = new RulerOfLuckHDAssetMap(pLoadedBundles["RulerOfLuckHD.unity3d"], stageWidth, stageHeight);


        }

    #endregion 

    #region Coordinates

        protected override void InitCoords()
        {
            // The base coordinates are set up first, so that entry 1 of pList_HydraBladeCoords
            // exists for ReplaceAt to overwrite.
            base.InitCoords();

            this.cl_ROL = assetMap_ROL.coordLoader;
            // Rect 1 becomes a zero-height strip along the bottom edge of all reels. Moving y down
            // by the height and then setting the height to 0 turns the full reel area into that
            // edge.
            PhantomRect rect = GetRectForAllReels(6);
            rect.y += rect.h;
            rect.h = 0;
            pList_HydraBladeCoords.ReplaceAt(1, rect);

            InitScalingVariables();
        }

    #endregion

    #region Math Models 

        public override void InitMathModel()
        {
            // The base call runs first. The game's own model then replaces the default one and is
            // fed the math loader from the asset bundle before its variables are set up.
            base.InitMathModel();

            /* replace default math model with the one for the game */
            this.mathModel = new RulerOfLuckHDMathModel();
            this.mathModel.SetMathLoader(assetMap_ROL.mathLoader);
            this.mathModel.InitMathVars();
        }

    #endregion 

    #region Sprites

	    public override void InitPhantomSprites()
	    {
            base.InitPhantomSprites();

		    // Timer, Sound and BonusHitAnimTimer are created without art. Only their action queues
		    // are used.
		    pSprite_Timer = new PhantomSprite();
		    pSprite_Sound = new PhantomSprite();
		    pSprite_BonusHitAnimTimer = new PhantomSprite();
		    pList_FSWildMultipliersToReval = new PhantomArrayList<PhantomSprite>();
		    
		    // aeCompAnimations indices are fixed per role. 0 and 1 hold the backdrop and reel
		    // frame, 3 to 8 the paycharts, 9 to 14 symbol animations, and 15 upward the overlays
		    // created below.
		    pSprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ROL.aeCompAnimations[0], _CENTER_POINT, _FLOAT1);
		    pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ROL.aeCompAnimations[1], _CENTER_POINT, _FLOAT1);

		    pSprite_FreeSpinsAwardedCountup = PhantomSpriteFactory.CreateFontSprite (this.assetMap_ROL.pFont_FSAwarded, cl_ROL.GetMidPoint(50), _FLOAT0, string.Empty, 1.0f);
		    pSprite_FreeSpinsAwardedCountup.SetScale (0.7f);
		    pSprite_WhiteTransitionTexture = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [15], _CENTER_POINT, _FLOAT0);
		    pSprite_WS_FeatureTriggerd_Graphic = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_ROL.pTexture_FeatureTriggered, cl_ROL.GetMidPoint(49), _FLOAT0);
		    pSprite_WS_FreeGamesAwarded_Graphic = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_ROL.pTexture_FreeGamesAwarded, cl_ROL.GetMidPoint(51), _FLOAT0);
		    pSprite_WS_TouchToStart_Graphic = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_ROL.pTexture_TouchToStart, cl_ROL.GetMidPoint(52), _FLOAT0);
		    
	        // Each reel gets its own Clone of the hit animation, so reels landing close together
	        // can play their animations at the same time without sharing playback state.
	        pSprite_BonusHitAnims = new PhantomSprite[6];
		    for(int i=0; i<pSprite_BonusHitAnims.Length; i++)
		    {
			    pSprite_BonusHitAnims[i] =  PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ROL.aeCompAnimations[16].Clone(), _CENTER_POINT, _FLOAT0);
		    }
		    
		    pSprite_All_InfoTexts = new PhantomSprite [4];
		    pSprite_All_InfoTexts [0] = PhantomSpriteFactory.CreateTextureSprite (this.assetMap_ROL.pTexture_InfoText_Logo, cl_ROL.GetMidPoint(48), _FLOAT1);
		    pSprite_All_InfoTexts [1] = PhantomSpriteFactory.CreateTextureSprite (this.assetMap_ROL.pTexture_InfoText_WildSub, cl_ROL.GetMidPoint(54), _FLOAT1);
		    pSprite_All_InfoTexts [2] = PhantomSpriteFactory.CreateTextureSprite (this.assetMap_ROL.pTexture_InfoText_3OrMore, cl_ROL.GetMidPoint(55), _FLOAT1);
		    pSprite_All_InfoTexts [3] = PhantomSpriteFactory.CreateTextureSprite (this.assetMap_ROL.pTexture_InfoText_Pays, cl_ROL.GetMidPoint(53), _FLOAT1);
		    // iInfoText_Index is 0 here, so the game opens showing the logo texture.
		    pSprite_Current_InfoText = pSprite_All_InfoTexts [iInfoText_Index];
		    
		    pSprite_FS_Retrigger_Cel = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [17], _CENTER_POINT, _FLOAT0);
		    pSprite_FS_Retrigger_Font = PhantomSpriteFactory.CreateFontSprite (this.assetMap_ROL.pFont_FSAwarded, cl_ROL.GetMidPoint(71), _FLOAT0, string.Empty, 1.0f);
		    
		    pSprite_FC_Darken_Screen = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [18], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [_LAST_FRAME_FOR_FC_DARKEN_SCREEN], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_Background_ForTally = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [_FRAME_TO_MAKE_FC_REELSET_VISIBLE], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_ReelFrame_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [21], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_ReelFrame_Static = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [22], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_ReelFrame_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [23], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_MajorAwarded_Graphic = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [24], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_MinorAwarded_Graphic = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [25], _CENTER_POINT, _FLOAT0);
		    pSprite_FC_CreditsAwarded_Graphic = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [26], _CENTER_POINT, _FLOAT0);
		    pSPrite_FC_Tally_Font = PhantomSpriteFactory.CreateFontSprite(assetMap_ROL.pFont_Tally, _CENTER_POINT, _FLOAT0, string.Empty, 1.0f);
		    
		    pSprite_BonusGuarantee_Small = PhantomSpriteFactory.CreateTextureSprite (this.assetMap_ROL.pTexture_BonusGuarantee_Small, cl_ROL.GetMidPoint(47), _FLOAT0);
		    // The large guarantee banner uses the shared Blade texture at double scale. The small
		    // one uses this game's own texture.
		    pSprite_BonusGuarantee_Large = PhantomSpriteFactory.CreateTextureSprite (this.pAssetMap_Blade.pTexture_BonusGuarantee, cl_ROL.GetMidPoint(64), _FLOAT0);
		    pSprite_BonusGuarantee_Large.SetScale (2.0f);
		    
		    pSprite_FCLightTrailOverlays = new PhantomSprite [6];
		    for(int i=0; i < pSprite_FCLightTrailOverlays.Length; i++)
		    {
			    // Cloned per reel for the same reason as the hit animations. Every overlay can sit
			    // on a different reel and fade independently.
			    pSprite_FCLightTrailOverlays[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [28].Clone(), _CENTER_POINT, _FLOAT0);
		    }
		    pSprite_FC_AwardedGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [29], _CENTER_POINT, _FLOAT0);
		    
	    }

    #endregion Sprites

    #region Paycharts

	    public override void InitPaycharts()
	    {  
            // The draw rect (0, 0, 1, 1) covers the whole stage in the normalized units the other
            // coordinates use.
            this.m_pPaychartObject = new HydraPaychart();
            this.m_pPaychartObject.SetPayglassDrawRect(new PhantomRect(_FLOAT0, _FLOAT0, _FLOAT1, _FLOAT1));
		    // Page i uses aeCompAnimations[3 + i], so six paycharts read indices 3 to 8.
		    for(int i=0; i < this.m_iNumberOfPaycharts; i++) {
			    this.m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite (this.assetMap_ROL.aeCompAnimations [3 + i], _CENTER_POINT, _FLOAT1));
            }
            this.m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
	    }
	    
	    public override void HandleShowPaycharts (SlotEvent e)
	    {
		    // Hides the banner, the guarantee badge and the winstack so they do not show over the
		    // paychart. HandleReturnToGamePaychart brings back only the info text.
		    pSprite_Current_InfoText.SetFadeLevel (_FLOAT0);
		    this.pSprite_BonusGuarantee_Small.SetFadeLevel (_FLOAT0);

            this.pNewWinstack.Reset(true);
            this.pNewWinstack.FadeMiniSymbolsArea(false, _FLOAT0);
	    }
	    
	    public override void HandleReturnToGamePaychart (SlotEvent e)
	    {
		    base.HandleReturnToGamePaychart (e);
		    pSprite_Current_InfoText.SetFadeLevel (_FLOAT1);
		    assetMap_HydraBase.pSample_ButtonClick.Play();
	    }
	    
	    public override void HandleNextPaychart (SlotEvent e)
	    {
		    base.HandleNextPaychart (e);
		    assetMap_HydraBase.pSample_ButtonClick.Play();
	    }
	    
	    public override void HandlePreviousPaychart (SlotEvent e)
	    {
		    base.HandlePreviousPaychart (e);
		    assetMap_HydraBase.pSample_ButtonClick.Play();
	    }

    #endregion Paycharts

    #region Symbols and Reels

	    protected override void InitSymbolLists()
	    {
		    // Every base and free-spin symbol is sized from coordinate rect 9.
		    PhantomRect baseReelRect = cl_ROL.GetRect (9);
		    // Symbols are built with their list index as their ID. Other code uses these IDs: 0 is
		    // the wild, 12 the plain bonus scatter and 13 the feature-chance scatter.
		    pSymbols_BG_FS = new HydraSymbol [14];
		    for(int i=0; i < 14; i++)
		    {
			    pSymbols_BG_FS [i] = new HydraSymbol (i, assetMap_ROL.pAnim_BGAndFS_Symbols [i], baseReelRect.w, baseReelRect.h);
			    pSymbols_BG_FS [i].SetSymbolPay (mathModel.GetHydraSymbolPays (i));
			    
			    // Symbols 0, 1, 12 and 13 use AE compositions as their win animations.
			    // InitPostAssetVariables lists the same four IDs for AE-comp mini symbols, so the
			    // two lists must change together.
			    if (i == 0)
			    {
				    pSymbols_BG_FS[i].SetAECompAsSymbolAnimation (assetMap_ROL.aeCompAnimations[11]);
			    }
			    else if (i == 12)
			    {
				    pSymbols_BG_FS[i].SetAECompAsSymbolAnimation (assetMap_ROL.aeCompAnimations[9]);
			    }
			    else if (i == 1)
			    {
				    pSymbols_BG_FS[i].SetAECompAsSymbolAnimation (assetMap_ROL.aeCompAnimations[10]);
				    pSymbols_BG_FS[i].SetWinningSound (assetMap_ROL.pSample_RulerSYM_Anim);
			    }
			    else if (i == 13)
			    {
				    pSymbols_BG_FS[i].SetAECompAsSymbolAnimation (assetMap_ROL.aeCompAnimations[14]);
				    pSymbols_BG_FS[i].SetRenderBehavior (true, true);
			    }
		    }
		    // Symbols 12 and 13 act as scatters that need not be on adjacent reels, so any visible
		    // position counts toward the bonus.
		    pSymbols_BG_FS[0].SetWildBehavior (true, false);
		    pSymbols_BG_FS[12].SetWildBehavior (false, false);
		    pSymbols_BG_FS[12].SetIsBonusSymbol (true);
		    pSymbols_BG_FS[12].SetIsScatterSymbol (true);
		    pSymbols_BG_FS[12].SetScattersMustBeAdjacentBehavior (false);
		    pSymbols_BG_FS[13].SetWildBehavior (false, false);
		    pSymbols_BG_FS[13].SetIsBonusSymbol (true);
		    pSymbols_BG_FS[13].SetIsScatterSymbol (true);
		    pSymbols_BG_FS[13].SetScattersMustBeAdjacentBehavior (false);
		    PhantomRect fcRect = cl_ROL.GetRect (73);
		    pSymbols_FCBonus = new HydraSymbol [8];
		    for(int i=0; i < 8; i++) {
			    pSymbols_FCBonus [i] = new HydraSymbol (i, assetMap_ROL.pAnim_FC_Symbols [i], fcRect.w, fcRect.h);
			    // An empty pay array means landing on these symbols pays nothing through the reel
			    // set. Feature-chance prizes are computed in UpdateBonusFeatureChance instead.
			    pSymbols_FCBonus [i].SetSymbolPay (new int[0]); // Pays are never set for the FC symbols
		    }
	    }
	    
	    
        protected override void InitReelSets()
	    {
		    // Set 1 uses the same symbols and the same probabilities (set 0) as the base game. It
		    // differs only in being active during free spins.
		    InitReelSet (0, m_iBetPerLine, pSymbols_BG_FS, null, null, (mathModel as RulerOfLuckHDMathModel).GetReelProbsForSet (0));
		    InitReelSet (1, m_iBetPerLine, pSymbols_BG_FS, null, null, (mathModel as RulerOfLuckHDMathModel).GetReelProbsForSet (0));
		    // The feature-chance set gets a single strip of probabilities, so InitReelSet builds
		    // exactly one reel for it.
		    int [][] fcReelProbs = new int [1][];
		    fcReelProbs [0] = (mathModel as RulerOfLuckHDMathModel).GetJackpotFeatureReelProbs ();
		    InitReelSet (2, m_iBetPerLine, pSymbols_FCBonus, null, null, fcReelProbs);
		    // InitReelSet already turns on only set 0. This call sets its active, visible and
		    // broadcast flags again.
		    ToggleReelSet (0, true);
	    }
	    
	    private void ToggleReelSet(int iSetID, bool isEnabled)
	    {
		    // Active, visible and line-info broadcasting are switched together, so a set is never
		    // drawn without also reporting its lines, or the other way round.
		    pListReelSets.At(iSetID).SetIsActive (isEnabled);
		    pListReelSets.At(iSetID).SetIsVisible (isEnabled);
            pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
	    }
	    
	    
	    /// <summary>
	    /// Passes null for paylines and colours, because every set runs as anyway-pays and has no
	    /// fixed lines.
	    /// </summary>
	    protected override void InitReelSet (int iSetID, long betPerLine, HydraSymbol [] symbols, int [][] paylines, PhantomColor [] paylineColors, int [][] reelProbs)
	    {
		    /* create and populate changemachine reelset */
		    MultiScatterPayReelSet reelset = new MultiScatterPayReelSet (true, ShowAsCash);
		    // Every set routes reel landings to HandleReelLandedEvent, which chains the stops and
		    // counts bonus symbols.
		    reelset.AttachHandleReelLandedEventDelegate (new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
		    reelset.AttachGetMultiplierForPayoutDelegate (GetMultiplierForPayout);
		    reelset.SetReelSetID (iSetID);
		    reelset.AttachPaylineShapes (paylines);
		    reelset.AttachPaylineColors (paylineColors);
		    reelset.SetBetPerLine (betPerLine);
		    reelset.SetPaylinesBetCount (m_iPaylinesBetCount);
		    reelset.SetShouldStopAnimationsWhenCyclingPaylines (true);
		    reelset.AttachPaylineRenderer (GetPaylineRenderer (iSetID));
		    // Only the base-game set starts active, visible and broadcasting. Free spins and the
		    // feature chance are switched on later through Calibrate and the bonus code.
		    reelset.SetIsActive (iSetID == 0);
		    reelset.SetIsVisible (iSetID == 0);
            reelset.SetDoBroadcastLineInfo(iSetID == 0);

		    /* add reels to the reelset */
		    for (int i=0; i < reelProbs.Length; i++) {
			    // The feature-chance reel uses its own rect and shows 5 rows. The other sets use
			    // the per-reel rects and show 4 rows.
			    PhantomRect baseReelRect = (iSetID == 2)? GetRectForFCReel (i) : GetRectForReel (i);
			    int defaultVisibleRows = (iSetID == 2)? 5 : 4;
			    HydraSlotReel reel = new HydraSlotReel (i, symbols, reelProbs [i], defaultVisibleRows, baseReelRect, true);
			    if (iSetID == 2)
			    {
				    // Spin speed, slowdown amount and slowdown duration are set only for the
				    // feature-chance reel, giving its long spin before it settles.
				    reel.SetStandardReelSpinSpeed (0.00225f);
				    reel.fSlowDownAmount = 0.002f; 
				    reel.fReelSlowDownDuration = _FC_SLOW__DOWN_DURATION;
			    }
			    reelset.Add(reel);
		    }
		    reelset.SetIsAnywayPayGame (true, false, false);
		    reelset.Init ();
		    this.pListReelSets.Add (reelset);
	    }
	    
	    
	    private HydraPaylineRenderer GetPaylineRenderer (int iSetID)
	    {
		    float paylineRenderCycleInterval;
		    // Only set 0 gets the base-game interval. Sets 1 and 2 both get the free-spin
		    // interval, and both constants are 2000 ms.
		    if (iSetID == 0)
			    paylineRenderCycleInterval = GetPaylineCycleIntervals(false);
		    else
			    paylineRenderCycleInterval = GetPaylineCycleIntervals(true);

		    HydraPaylineRenderer paylines = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null,
            GetWinningSymbolMaxScale(), m_fPaylineCycleRate*.4f,
            pPoint_ReelframeMinCenter, assetMap_ROL.pTexture_Shadow, null, null, GetMaxShadowOffset());
		    (paylines as HydraSymbolScalingPaylineRenderer).SetShouldAllClonedSymbolsAnimate (true);
		    (paylines as HydraSymbolScalingPaylineRenderer).SetPaylineCycleRate (paylineRenderCycleInterval);
		    // The caller attaches this renderer to the reel set being built, so every set owns a
		    // separate renderer.
		    return paylines;
	    }
	    
    #endregion

    #region Features and Functionality

        public override float GetPaylineCycleInterval()
        {
            // Picks the interval live from IsDoingFreeSpins, unlike GetPaylineRenderer, which
            // fixes it per set at creation.
            return GetPaylineCycleIntervals(IsDoingFreeSpins);
        }

        private float GetPaylineCycleIntervals(bool isFreeSpin)
        {
            if (isFreeSpin)
                return FS_PaylineCycleRate;
            else
                return BG_PaylineCycleRate;

        }
    

        private PhantomPoint GetMaxShadowOffset()
        {
            return new PhantomPoint(_FLOAT0, _FLOAT0);
        }
	    
	    
        private void CycleInfoTexts()
        {
            // Pre-increments and then wraps by the array length. With 4 texts the index runs 0, 1,
            // 2, 3, 0.
            iInfoText_Index = (++iInfoText_Index) % pSprite_All_InfoTexts.Length;
            pSprite_Current_InfoText = pSprite_All_InfoTexts[iInfoText_Index];
        }

        private PhantomRect GetRectForFCReel(int iReelID)
        {
            PhantomRect theRect = new PhantomRect();
            // Only reel 0 has a rect. Any other ID returns a default-constructed PhantomRect,
            // which suits the feature-chance set because it builds only reel 0.
            switch (iReelID)
            {
                case 0:
                    {
                        theRect =  assetMap_ROL.coordLoader.GetRect (72);
                        break;
                    }
            }
            return theRect;
        }
        
        private PhantomRect GetRectForReel (int iReelID)
        {
            PhantomRect theRect = new PhantomRect();
            // Reels 0 to 5 use coordinate rects 3 to 8. Any other ID falls through to a
            // default-constructed rect.
            switch (iReelID)
            {
                case 0:
                {
                    theRect = assetMap_ROL.coordLoader.GetRect(3);
                    break;
                }
                case 1:
                {
                    theRect = assetMap_ROL.coordLoader.GetRect(4);
                    break;
                }
                case 2:
                {
                    theRect = assetMap_ROL.coordLoader.GetRect(5);
                    break;
                }
                case 3:
                {
                    theRect = assetMap_ROL.coordLoader.GetRect(6);
                    break;
                }
                case 4:
                {
                    theRect = assetMap_ROL.coordLoader.GetRect(7);
                    break;
                }
                case 5:
                {
                    theRect = assetMap_ROL.coordLoader.GetRect(8);
                    break;
                }
            }
            return theRect;
        }
        
        private PhantomRect GetRectForAllReels(int iNumberOfReels)
        {
            PhantomRect reelRect0 = GetRectForReel(0);
            PhantomRect reelRect5 = GetRectForReel(iNumberOfReels-1);
            // Makes one rect spanning from reel 0's top-left corner to the last reel's
            // bottom-right corner. For example, reel 0 at x 0.1 and the last reel at x 0.8 with
            // width 0.1 give a width of 0.8.
            return new PhantomRect(reelRect0.x, reelRect0.y, (reelRect5.x + reelRect5.w) - reelRect0.x, (reelRect5.y + reelRect5.h) - reelRect0.y);
        }

        public override void InitCelebrations()
        {
            // The celebration manager is recreated here. The casts below assume
            // RulerOfLuckHDCelebrations derives from HydraBladeSlotCelebrationsHD.
            pSlotCelebrationManager = new RulerOfLuckHDCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);

            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_ROL.pSample_FreeSpin_Loop, null, null);
            // The free-spin music fades in over 2000 ms, the value of the wild-reveal sound
            // interval constant.
            pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(_INTERVAL_BETWEEN_REVAL_WILD_SOUNDS);
            pSlotCelebrationManager.AddMainParticleSystem(this.pAssetMap_Blade.pParticle_CoinSpray, 3);
            pSlotCelebrationManager.AddMainParticleSystem(this.pAssetMap_Blade.pParticle_Jewels, 4);

            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetUsingWinMeter(true);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinBeams(this.pAssetMap_Blade.pParticle_BladeHoG);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, .75f);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinFont(this.pAssetMap_Blade.pFont_BigWinFont, this.pList_HydraBladeCoords[17]);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinMeterGlowAndFlash(this.pAssetMap_Blade.pParticle_BladeWinMeter);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).AddBigWinMeterBackgroundTextureAndCountupRect(this.pAssetMap_Blade.pTexture_BigWinMeter, this.pList_HydraBladeCoords[16], this.pList_HydraBladeCoords[17]);

            // The first three coin samples are used, in order, as the three big-win sounds.
            PhantomSample [] coinSamples = pAssetMap_Blade.pSample_Coins;
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinSounds (coinSamples[0], coinSamples[1], coinSamples[2]);
        }
        
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Built after the base post-asset setup. Dispose and many handlers call it without a
            // null check, so they depend on this having run.
            this.pNewWinstack = new AnywayPayWinstack(this.assetMap_ROL, ShowAsCash);
            this.pNewWinstack.MiniSymbolScale = 0.3f;
            this.pNewWinstack.AddSymbolUsesAECompForMiniSymbol (0, true);
            this.pNewWinstack.AddSymbolUsesAECompForMiniSymbol (12, true);
            this.pNewWinstack.AddSymbolUsesAECompForMiniSymbol (1, true);
            this.pNewWinstack.AddSymbolUsesAECompForMiniSymbol (13, true);
            // The winstack searches bonus lines with SymbolsInPaylineSearch, matching the bonus
            // lines that GetDummyFSTriggeringWinningLine builds from symbol positions.
            this.pNewWinstack.BonusPaylineSymbolSearch = new SymbolsInPaylineSearch();
            this.pNewWinstack.Reset(true);
        }
        
        public override void StartStoryboardMusic (float fFadeInTime)
        {
            // Starting storyboard music only fades the intro out. StopStoryboardMusic below does
            // nothing.
            FadeOutIntro(fFadeInTime);
        }

        public override void StopStoryboardMusic (float fFadeOutTime)
        {
        
        }

		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			// Runs once per landed reel. It drives the stop order, the feature-chance result and
			// the bonus hit effects for the whole spin.
			HydraReelSet reelSet = GetReelSet(reelSetID);
			// Fades out this reel's light-trail overlay as it lands. The overlays were faded in
			// when the spin started.
			pSprite_FCLightTrailOverlays[reelID].QueueFadeFromCurrent (PhantomUtil.PhantomGetTimeMS(), _FLOAT0, _STANDARD_DURATION);
			/* cue next reel to stop */
			if(reelID < reelSet.GetNumberOfReels() - 1)
			{
				// Each landing starts the next reel's stop 150 ms later, so a full spin ends only
				// after the last reel lands.
				reelSet.StopReel(reelID+1, _REEL_STOP_TIME);
			}
			
			/* handle feature chance reelset event - pay player for landing symbol */
			if (reelSetID == 2)
			{
				// The feature-chance reel shows 5 rows, and the symbol read from position 3 is
				// taken as the prize. Setting substate 2 lets UpdateBonusFeatureChance begin the
				// prize display.
				HydraSlotReel reel = reelSet.GetReel(reelID);
				iIndexOfWinningFCSymbol = reel.GetReelSymbol(3).GetIndex();
				iBonusSubstate = 2;
			}


             // The counter goes up by one per reel with any bonus symbol, not per symbol. Two
             // bonus symbols on one reel add only 1.
             if (GetNumberBonusSymbolsOnReel(reelSetID, reelID) > 0)
             {
                 iNumBonusSymbolsLanded++;
                 if (ShouldPlayBonusHitAnimation(reelID) && !bInstaSpinsEnabled)
                 {
                     // The effect starts 350 ms after the landing. The timer sprite's dummy action
                     // lasts until the animation ends, which keeps AreAnyReelsSpinning true until
                     // then.
                     float aeTime = PhantomUtil.PhantomGetTimeMS();
                     aeTime += 350f;

                     pSprite_BonusHitAnims[reelID].SetMidPosition(GetBonusSymbolMidPosition(reelSetID, reelID));
                     pSprite_BonusHitAnims[reelID].QueueFadeFromCurrent(aeTime, _FLOAT1, _FLOAT0);
                     pSprite_BonusHitAnims[reelID].QueueStartAnimation(aeTime);
                     pSprite_BonusHitAnims[reelID].QueueFadeFromCurrent(aeTime+assetMap_ROL.aeCompAnimations[16].GetAnimationDuration(-1, -1, -1f), _FLOAT0, _FLOAT0);

                     // The trigger sound is picked by the current count, so the first bonus reel
                     // plays entry 0, the second entry 1, and so on.
                     pSprite_Sound.QueuePlaySound(aeTime, pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumBonusSymbolsLanded - 1]);
                     pSprite_BonusHitAnimTimer.QueueDummyAction(aeTime + assetMap_ROL.aeCompAnimations[16].GetAnimationDuration(-1, -1, -1f), _FLOAT0);
            
                 }
             }


			pAssetMap_Blade.pSample_ReelStop.Play();
			
			// Bells play 500 ms after the last reel (ID 5) lands, but only in the base game when
			// at least three reels held bonus symbols, the same test that queues free spins.
			if(reelID == 5 && !IsDoingFreeSpins && iNumBonusSymbolsLanded >= 3)
			{
				pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS()+_STANDARD_DURATION*2, pAssetMap_Blade.pSample_Bells);
			}
			
		}

    #endregion 

    #region Bonus Management

        protected override void ResetSpinBasedVariables()
        {
            // The base call runs before this game's own per-spin state is cleared.
            base.ResetSpinBasedVariables();
            this.pNewWinstack.Reset(true);
            
            iNumBonusSymbolsLanded = 0;
            // Cleared every spin, so GetNumberBonusSymbolsOnReel sets the flag only for a
            // feature-chance symbol seen on this spin.
            bBonusSymbolCurrentlyisFCSymbol = false;
            
            pSprite_Current_InfoText.SetFadeLevel(_FLOAT1);
            
            // Reveal flags are cleared every spin, so each free spin can reveal multipliers again
            // on every reel.
            ResetWildMultiplerRevealedData();
            
            // Pre-free-spin lines and the spoofed big-win offset are cleared only in the base
            // game, so the offset set at free-spin entry stays in place for the whole free-spin
            // session.
            if (!IsDoingFreeSpins)
            {
	            pWinningLinesBeforeFreeSpins.Clear();
	            i64SpoofOffset = 0;
		        (pSlotCelebrationManager as RulerOfLuckHDCelebrations).UpdateBigWinOffset(i64SpoofOffset);
            }
        }
        
        private void ResetWildMultiplerRevealedData()
        {
	        for (int i=0; i < bWildMultiplerForReelRevealed.Length; i++)
	        {
		        bWildMultiplerForReelRevealed[i] = false;
	        }
        }

	    public override void HandleSpinStarted(SlotEvent e)
	    {
		    base.HandleSpinStarted(e);
		    
		    // Hides the guarantee badge at every spin start. HandleShowWinningLine shows it again
		    // only for the matching bonus line.
		    pSprite_BonusGuarantee_Small.SetFadeLevel(_FLOAT0);
		    
		    if (!IsDoingFreeSpins)
		    {
			    // The counter runs 0 to 3. On the spin that finds 3, the text changes and the
			    // counter returns to 0, so the text changes once every four base-game spins.
			    if (iCounter_ForInfoTextCycling == numberOfSpinsBeforeCyclingInfoText)
			    {
				    CycleInfoTexts();
				    iCounter_ForInfoTextCycling = 0;
			    }
			    else
			    {
				    iCounter_ForInfoTextCycling++;
			    }
			    
			    // All light-trail overlays fade in at spin start. Each fades out as its reel
			    // lands, and only overlays placed on a feature-chance symbol are drawn on screen.
			    for (int i=0; i < pSprite_FCLightTrailOverlays.Length; i++)
			    {
				    pSprite_FCLightTrailOverlays[i].QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), _FLOAT1, _STANDARD_DURATION);
			    }
		    }
	    }
	    
	    protected override void HandleShowWinningLine (SlotEvent e)
	    {
		    base.HandleShowWinningLine (e);
		    
		    if(!bInstaSpinsEnabled)
		    {
			    // The cast assumes every event reaching here is a SlotEventShowWinningLine. The
			    // line shown is the one at currentShowingIndex in its list.
			    SlotEventShowWinningLine showWinningLineEvent = e as SlotEventShowWinningLine;
			    WinningLineInfo theLine = showWinningLineEvent.winningLines.At(showWinningLineEvent.currentShowingIndex);
			    // The badge goes with the line only when it is a BONUS line whose text contains
			    // "Free" and the guarantee was applied when free spins ended.
			    bool isBonusGuaranteeLine = theLine.winningLineType == WinningLineTypes.BONUS && theLine.text.Contains ("Free") && bHasBonusGuarnteeBeenTriggered;
			    pSprite_BonusGuarantee_Small.SetFadeLevel((isBonusGuaranteeLine)?1.0f : 0);

			    if (!IsDoingFreeSpins)
			            pSprite_Current_InfoText.SetFadeLevel (_FLOAT0);
		    }
	    }


        protected override bool AreAnyReelsSpinning()
        {
	        // Until the bonus hit animation timer finishes, the reels count as still spinning.
	        // This holds back whatever base-class step waits on this test.
	        return base.AreAnyReelsSpinning () || !AreAllHitAnimationsFinished ();
        }


	    /* called when iIndexOfWinningFSSymbol is set */
	    private void SetColorAndFadeForTallyGraphics (float fTime)
	    {
		    // Tints the tally background and plays the award graphic for the prize type: blue with
		    // the major graphic for 0, red with the minor graphic for 1, green with the credits
		    // graphic for any other index. Each graphic fades in at fTime and fades out 2000 ms (8
		    // × 250) later.
		    switch (iIndexOfWinningFCSymbol)
		    {
			    case 0:
			    {
				    /* major symbol landed */
				    pSprite_FC_Background_ForTally.SetColor (new PhantomColor(_FLOAT0, _FLOAT0, _FLOAT1, _FLOAT1));
				    pSprite_FC_MajorAwarded_Graphic.SetFadeLevel (_FLOAT1);
				    pSprite_FC_MajorAwarded_Graphic.QueueFadeFromCurrent (fTime, _FLOAT1, _STANDARD_DURATION);
				    pSprite_FC_MajorAwarded_Graphic.QueueStartAnimation (fTime);
				    pSprite_FC_MajorAwarded_Graphic.QueueFadeFromCurrent (fTime+_STANDARD_DURATION*8, _FLOAT0, _STANDARD_DURATION);
				    break;
			    }
			    case 1:
			    {
				    /* minor symbol landed */
				    pSprite_FC_Background_ForTally.SetColor (new PhantomColor(_FLOAT1, _FLOAT0, _FLOAT0, _FLOAT1));
				    pSprite_FC_MinorAwarded_Graphic.SetFadeLevel (_FLOAT1);
				    pSprite_FC_MinorAwarded_Graphic.QueueFadeFromCurrent (fTime, _FLOAT1, _STANDARD_DURATION);
				    pSprite_FC_MinorAwarded_Graphic.QueueStartAnimation (fTime);
				    pSprite_FC_MinorAwarded_Graphic.QueueFadeFromCurrent (fTime+_STANDARD_DURATION*8, _FLOAT0, _STANDARD_DURATION);
				    break;
			    }
			    default:
			    {
				    /* credits symbol landed */
				    pSprite_FC_Background_ForTally.SetColor (new PhantomColor(_FLOAT0, _FLOAT1, _FLOAT0, _FLOAT1));
				    pSprite_FC_CreditsAwarded_Graphic.SetFadeLevel (_FLOAT1);
				    pSprite_FC_CreditsAwarded_Graphic.QueueFadeFromCurrent (fTime, _FLOAT1, _STANDARD_DURATION);
				    pSprite_FC_CreditsAwarded_Graphic.QueueStartAnimation (fTime);
				    pSprite_FC_CreditsAwarded_Graphic.QueueFadeFromCurrent (fTime+_STANDARD_DURATION*8, _FLOAT0, _STANDARD_DURATION);
				    break;
			    }
		    }

		    pSprite_FC_Background_ForTally.QueueStartAnimation (fTime);
		    // The plain feature-chance background drops to zero alpha at once, leaving only the
		    // tinted tally background visible.
		    pSprite_FC_Background.QueueFadeFromCurrent (fTime, _FLOAT0, _FLOAT0);

		    pSprite_FC_AwardedGlow.QueueFadeFromCurrent (fTime, _FLOAT1, _STANDARD_DURATION);
		    pSprite_FC_AwardedGlow.QueueStartAnimation (fTime);
		    // The glow follows the same timing as the award graphics, fading out 2000 ms after
		    // fTime.
		    pSprite_FC_AwardedGlow.QueueFade (fTime+_STANDARD_DURATION*8, _FLOAT1, _FLOAT0, _STANDARD_DURATION);
	    }
	    
	    
	    private int GetNumberBonusSymbolsOnReel(int iSetID, int iReelID)
	    {
		    int iGetNumberOfSymbols = 0;
		    
		    /* check middle symbols for bonus symbols */
		    for (int j=1; j < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID)+1; j++) {
			    HydraSymbol theSymbol = pListReelSets[iSetID].GetHydraSymbolImage (iReelID, j);
                if (theSymbol.IsBonusSymbol()) {
				    iGetNumberOfSymbols++;
				    // Besides counting, this sets the feature-chance flag for the spin when symbol
				    // 13 is seen. The flag is not cleared here when the symbol is absent.
				    if(theSymbol.GetIndex() == 13)
				    {
					    bBonusSymbolCurrentlyisFCSymbol = true;
				    }
			    }
		    }
		    
		    return iGetNumberOfSymbols;
	    }
	    
	    
	    private PhantomPoint GetBonusSymbolMidPosition(int iSetID, int iReelID)
	    {
		    HydraSymbol theSymbol;
		    PhantomPoint midPos = new PhantomPoint(_FLOAT0, _FLOAT0);
	        // Returns the position of the first bonus symbol from the top of the visible rows. If
	        // the reel has none, it returns (0, 0).
	        for (int j=1; j < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID)+1; j++)
	        {
		        theSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, j);
                if (theSymbol.IsBonusSymbol()) {
			        midPos = pListReelSets.At(iSetID).GetReel(iReelID).GetSymbolMidPosition(j);
			        break;
	            }
	        }
		    return midPos;

	    }
	    
	    
	    private int GetReelSymbolIsOnUsingCoord(PhantomPoint pSymbolMidPoint)
	    {
		    // The reel is found by matching the symbol's x × 100, as a string, against the x × 100
		    // of each reel's midpoint (coordinates 3 to 8), so the reel IDs match those of
		    // GetRectForReel.
		    string sTheCurrentSymbol = (pSymbolMidPoint.x*100).ToString();
		    int reelID = 0;
		    for (; reelID < 6; reelID ++)
		    {
			    if (sTheCurrentSymbol.Equals ((cl_ROL.GetMidPoint (3+reelID).x*100).ToString()))
			    {
				    break;
			    }
		    }
		    return reelID;
	    }
	    
	    
	    private bool AreAllHitAnimationsFinished()
        {
            // True once the dummy action queued to the end of the last bonus hit animation has run
            // out.
            return pSprite_BonusHitAnimTimer.ActionsComplete();
        }


	    public override long GetTotalWinAmount()
	    {
            long totalWin = 0;
            // Only active sets are counted. During the feature chance that means set 2 rather than
            // set 0, since the two are swapped.
            for (int a = 0; a < pListReelSets.Size(); a++)
		    {
                if (pListReelSets[a].GetIsActive())
                {
                    int i;
                    WinningLineInfo aWinningLine;
                    PhantomArrayList<WinningLineInfo> theLines = pListReelSets[a].GetCurrentWinningLines();
			        for (i = 0; i < theLines.Size(); i++)
			        {
				        aWinningLine = theLines[i];
				        // Lines with payline index -2 are skipped.
				        // AddFreeSpinWinInfoToRelevantPaylineList gives this index to the
				        // guarantee offset line, so that amount is left out of the total.
				        if (aWinningLine.paylineIndex != -2) 
				        {
					        totalWin += aWinningLine.creditsWon;
				        }
			        }
                }
		    }
		    return totalWin;
	
	    }

	    public override void InitBonus()
        {
	        base.InitBonus ();
	        // Bonus ID 98 is the wild-multiplier reveal and 99 the feature chance, matching the
	        // IDs given in AddRevealFSWildMultiplers and AddFeatureChanceBonusToQueue.
	        if (GetCurrentBonusID () == 98)
	        {
		        InitBonusRevalFSWildMultiplers ();
	        }
	        else if (GetCurrentBonusID () == 99)
	        {
		        InitBonusFeatureChance ();
	        }
        }
        
        public override void UpdateBonus()
        {
	        base.UpdateBonus ();
	        
	        // Game layers update before the bonus-specific step, on every bonus frame.
	        UpdateGameLayers ();
	        if (GetCurrentBonusID () == 98)
	        {
		        UpdateBonusRevalFSWildMultiplers ();
	        }
	        else if (GetCurrentBonusID () == 99)
	        {
		        UpdateBonusFeatureChance ();
	        }
        }
    #endregion 

    #region Update and Rendering

    protected override int GetNumberOfFreeSpinsAwarded()
        {
	        // The math model maps the count of reels with bonus symbols to a spin count. So two
	        // bonus symbols on one reel award the same as one.
	        return mathModel.GetNumberOfInitialFreeSpins (iNumBonusSymbolsLanded);
        }

        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
	        return mathModel.GetNumberOfRetriggerFreeSpins (iNumBonusSymbolsLanded);
        }

        protected override bool GameDoesClickToContinue()
        {
	        // No click-to-continue step is offered. UpdateFSTransIn waits for its own click
	        // instead.
	        return false;
        }

        protected override bool GameDoesRetriggerFreeSpins()
        {
	        return true;
        }

        protected override bool GameDoesDoTransIn()
        {
	        return true;
        }

        protected override bool GameDoesDoTransOut()
        {
	        return true;
        }
        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
	        // Only bonuses 95 and 93 get a 50 ms show-triggered time, dropping to 0 with insta
	        // spins. Every other bonus gets 0.
	        switch (iBonusID)
	        {
		        case 95:
	            {
		            return bInstaSpinsEnabled? _FLOAT0 : 50f;
	            }
	            case 93:
	            {
		            return bInstaSpinsEnabled? _FLOAT0 : 50f;
	            }
	        }
	        return _FLOAT0;
        }


        protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
	        return _FLOAT0;
        }
        
        protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddTransInBonusToQueue(theQueue);
	        // The base class has just appended the trans-in entry, so Last() is that entry. Its
	        // line is marked as a BONUS line.
	        theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
        }
        
        protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
	        base.AddRetriggerBonusToQueue(theQueue);
	    }
	    
	    
	    protected override void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
	        base.AddFreeSpinsBonusToQueue(theQueue);
	        // Same as trans-in: the free-spins entry just appended is marked BONUS.
	        theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
        }
        
        
        private void AddRevealFSWildMultiplers (PhantomArrayList<BonusInformation> theQueue)
        {
	        
	        BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
	        // ID 98 sends InitBonus and UpdateBonus to the wild-multiplier reveal methods.
	        bonusInfo.iUniqueID = 98;
	        bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.fTimeToShowTriggered = 10;
            bonusInfo.fTimeToTransitionOutOf = 10;
            bonusInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(bonusInfo, theQueue);
        }
        
        private void AddFeatureChanceBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
	        
	        BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
	        // ID 99 sends InitBonus and UpdateBonus to the feature-chance methods.
	        bonusInfo.iUniqueID = 99;
	        bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.fTimeToShowTriggered = _INTERVAL_BETWEEN_REVAL_WILD_SOUNDS;
            bonusInfo.fTimeToTransitionOutOf = 10;
            bonusInfo.m_bUsePayoutTaskQueue = false;
	        bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
	        
	        // The winning lines shown with this bonus come from reel set 0, the base game, where
	        // the feature-chance symbols landed.
	        SetWinningLinesForBonus (bonusInfo, 0);
	        bonusInfo.line.payboxColor = GetColorForBonusPaybox ();
	        
	        // 2000 ms after queueing, set 0's payline renderer is reset. This matches the entry's
	        // 2000 ms show-triggered time, so the base-game line display stops as the bonus
	        // begins.
	        HydraTime.StartTimer (_INTERVAL_BETWEEN_REVAL_WILD_SOUNDS, false, -1, ResetBaseGamePaylineRender);

            AddBonusToQueue(bonusInfo, theQueue);
        }
        
        
        private void ResetBaseGamePaylineRender()
        {
	        pListReelSets[0].GetPaylineRenderer().Reset();

        }
        

    protected override void SetWinningLinesForBonus (BonusInformation pBonusInfo, int iSetIDToQuery)
    {
	        // After the base class fills the line, the queried set's ID is written onto it, so
	        // later line handling uses the right reel set.
	        base.SetWinningLinesForBonus (pBonusInfo, iSetIDToQuery);
            
            pBonusInfo.line.iReelSet = iSetIDToQuery;
    }
	    
    
    /** called to add the winning line info to the winning lines returned by ReelSet::GetCurrentWinningLines() */
    protected override void AddFreeSpinWinInfoToRelevantPaylineList (WinningLineInfo line)
    {
	    // Two lines are added to set 0: the free-spin win, which may be raised to the guaranteed
	    // amount, and a scatter line carrying the guarantee offset with payline index -2.
	    // GetTotalWinAmount leaves the second line out.
	    WinningLineInfo fsLine =  GetDummyFSTriggeringWinningLine(0);
	    
	    // if the bonus guarentee is active, then the amount allocated for free spins win, shouldn't exceed
	    //		the amount associated with the bonus guarentee multiplier * bet
	    if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < (mathModel as RulerOfLuckHDMathModel).GetBonusGuaranteeCredits() * m_iBetPerLine) 
	    {
			// Example: guarantee credits of 20 at a bet per line of 5 give 100. With a free-spin
			// win of 30 and an offset of 40, the sum 70 is below 100, so the win is raised to 100
			// - 40 = 60.
			bUseBonusGuarantee = true;
			m_i64FreeSpinWinAmount = ((mathModel as RulerOfLuckHDMathModel).GetBonusGuaranteeCredits() * m_iBetPerLine) - i64BonusGuaranteeOffset; 
	    }
	    
	    fsLine.creditsWon = m_i64FreeSpinWinAmount;
	    fsLine.text = GetFreeSpinsPaidText (m_i64FreeSpinWinAmount);
	    fsLine.winningLineType = WinningLineTypes.BONUS;
        fsLine.payboxColor = GetColorForBonusPaybox ();

	    // Added before the offset line, so the free-spin win is shown first.
	    pListReelSets.At(0).AddWinningLine(fsLine);
	    WinningLineInfo fsOffsetLine =  GetDummyFSTriggeringWinningLine(0);
	    fsOffsetLine.creditsWon = i64BonusGuaranteeOffset;
	    fsOffsetLine.text = pListReelSets.At(0).GetLinePayTextForPayline (fsOffsetLine.paylineIndex, i64BonusGuaranteeOffset, fsOffsetLine.iPaylineMultiplier);
	    fsOffsetLine.payboxColor = GetColorForBonusPaybox ();
	    fsOffsetLine.winningLineType = WinningLineTypes.SCATTER;
	    // Setting -2 last overrides the index the dummy line had, tagging this line for
	    // GetTotalWinAmount to skip.
	    fsOffsetLine.paylineIndex = -2;
	    pListReelSets.At(0).AddWinningLine(fsOffsetLine);

    }
    
    
    /** called to get a color that paybox does while showing the bonus for alls... override to change color */
    protected override PhantomColor GetColorForBonusPaybox ()
    {
	    // Every bonus paybox in this game uses this one pink colour. The queue entries and dummy
	    // lines all read it from here.
	    return new PhantomColor (0.98f, _FLOAT0, 0.482f, _FLOAT1);
    }
    
    private WinningLineInfo GetDummyFSTriggeringWinningLine(int reelSetID)
    {
    	PhantomArrayList<HydraSymbol> dummySymbols = new PhantomArrayList<HydraSymbol>();
    	List<SlotSymbolPosition> dummyPositions = new List<SlotSymbolPosition>();
    	
    	HydraSymbol symbol = null;
    	int iSetID = reelSetID;
    	int reel, row;

    	WinningLineInfo line = new WinningLineInfo();
        line.winningLineType = WinningLineTypes.BONUS;

    	// Every visible bonus symbol on every reel of the set is added as a point of interest. The
    	// last one found becomes the line's winning symbol, and winningSymbolCount is the total
    	// found.
    	for (reel=0; reel<pListReelSets.At(iSetID).GetNumberOfReels(); reel++) 
    	{
    		for (row=1; row<pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(reel) + 1; row++) 
    		{
                symbol = pListReelSets.At(iSetID).GetHydraSymbolImage(reel, row);
                if (symbol.IsBonusSymbol())
                {
                    line.AddSymbolOfInterest(reel, row);
                    line.SetWinningHydraSymbol(symbol);
                
                    dummySymbols.Add(symbol);
                    dummyPositions.Add(new SlotSymbolPosition(reel, row));
                }
    		}
    	}
        line.winningSymbolCount = dummySymbols.Size();
    	line.SetSymbolsInPayline(dummySymbols);
    	line.SetSlotSymbolPositionsForWinningSymbols(dummyPositions);

        line.payboxColor = GetColorForBonusPaybox();

    	return line;
    }
    

    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) 
    {
	    // The reveal goes in before the feature chance. It only triggers in free spins and the
	    // feature chance only in the base game, so both are never queued for the same spin.
	    if (ShouldTriggerRevealFSWildMultiplersBonus ())
	    {
		    AddRevealFSWildMultiplers(theQueue);
	    }
	    if (!IsDoingFreeSpins && iNumBonusSymbolsLanded >= 3)
	    {
	    	// The cheat flag queues the feature chance even when no feature-chance symbol landed.
	    	if (bBonusSymbolCurrentlyisFCSymbol || bEnableFeatureChanceCheat)
	    	{
	            AddFeatureChanceBonusToQueue(theQueue);
	        }
		}
        }


	    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) 
	    {
		    // Base-game entry needs at least three reels with bonus symbols. It then queues the
		    // transition, the free-spins award and the free-spin payout event in that order.
		    if (!IsDoingFreeSpins && iNumBonusSymbolsLanded >= 3)
		    {
	            if (GameDoesDoTransIn())
	                AddTransInBonusToQueue(theQueue);

	            AddFreeSpinsBonusToQueue(theQueue);
	            AddPostPayFreeSpinPayoutEventToQueue(theQueue);
		    }
		    
            if (IsDoingFreeSpins)
            {
	            // During free spins, two bonus reels are enough to retrigger, one fewer than for
	            // entry.
	            if (GameDoesRetriggerFreeSpins() && iNumBonusSymbolsLanded >= 2)
	            {
	                bHasRetriggered = true;
	                AddRetriggerBonusToQueue(theQueue);
	            }
	            // The exit transition is queued only when no spins remain and no retrigger
	            // happened on this spin.
	            if (m_iNumberOfFreeSpins == 0 && !bHasRetriggered && GameDoesDoTransOut())
	            {
	                AddTransOutBonusToQueue(theQueue);
	            }
	       }
	    }
	    
	    protected override bool ShouldTriggerFSBonus()
	    {
    	    // Counts individual bonus symbols across the reels. Unlike the post-pay test, which
    	    // counts reels, this needs at least three symbols.
    	    return GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2;
	    }
	    
	    private bool ShouldTriggerRevealFSWildMultiplersBonus()
	    {
		    if (!IsDoingFreeSpins)
		    {
			    return false;
		    }
		    
		    int iReelID;
		    // Looks only at the free-spin set, and returns true on the first wild (index 0) in any
		    // visible row of reels 0 to 5.
		    HydraReelSet reelSet = pListReelSets.At(1);
		    for (iReelID = 0; iReelID < 6; iReelID ++)
		    {
			    HydraSlotReel theReel = reelSet.GetReel(iReelID);
			    for (int j=1; j <= theReel.iVisibleRowCount; j ++)
			    {
				    if (theReel.GetReelSymbol(j).GetIndex() == 0)
				    {
					    return true;
				    }
			    }

		    }
		    return false;
	    }


        private long AmountWonFromFCBonus()
        {
	        if(bBonusSymbolCurrentlyisFCSymbol)
	        {
		        // Major and minor prizes scale with the bet per line, while credit prizes scale
		        // with the total bet. For example, a credit prize of 5 at a total bet of 40 gives
		        // 200.
		        if (iIndexOfWinningFCSymbol == 0 || iIndexOfWinningFCSymbol == 1)
		        {
			        return (mathModel as RulerOfLuckHDMathModel).GetJackpotFeaturePrize (iIndexOfWinningFCSymbol) * m_iBetPerLine;
		        }
		        return (mathModel as RulerOfLuckHDMathModel).GetJackpotFeaturePrize (iIndexOfWinningFCSymbol) * GetTotalBetAmount(true);
	        }
	        return 0;
        }
        
        
    private long CalculateBonusGuaranteeOffset()
    {
	    int i;
	    long offset = 0;
	    // The offset is the sum of credits from scatter-only dummy lines on the base set at the
	    // current bet. It is taken at free-spin entry and later subtracted from the guaranteed
	    // amount.
	    PhantomArrayList<WinningLineInfo> theLines = pListReelSets.At(0).GetDummyScatterOnlyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
        for (i = 0; i < theLines.Size(); i++)
	    {
		    offset += theLines.At(i).creditsWon;
	    }
	    
	    return offset;
    }
    
    
    /** called to initialize the animations for the continue/trans in section using an even queue */
    protected override void InitFSTransIn()
    {
	    // Entry sequence: bells play, the feature-triggered graphic shows, and 1 s later it gives
	    // way to the free-games-awarded graphic and the spin countup. Substate 1 then waits for a
	    // touch.
	    base.InitFSTransIn();
	    
	    pNewWinstack.Reset(true);
	    bHasBonusGuarnteeBeenTriggered = false;
    	pAssetMap_Blade.pSample_Bells.Play();
	
    	/* show trigger animation */
    	float fAETime = PhantomUtil.PhantomGetTimeMS();

        // The offset has to be set before free spins start, because
        // AddFreeSpinWinInfoToRelevantPaylineList and UpdateFSTransOut both compare against it.
        SetBonusGuaranteeOffset(CalculateBonusGuaranteeOffset());

    	pSprite_WS_FeatureTriggerd_Graphic.QueueFadeFromCurrent (fAETime, _FLOAT1, _SHORT_DURATION);
	    pSprite_Current_InfoText.SetFadeLevel (_FLOAT0);
    	/* update the fs count value */
    	fAETime += _1SECOND;
    	
    	pSprite_WS_FeatureTriggerd_Graphic.QueueFadeFromCurrent (fAETime, _FLOAT0, _SHORT_DURATION);
	    pSprite_WS_FreeGamesAwarded_Graphic.QueueFadeFromCurrent (fAETime, _FLOAT1, _SHORT_DURATION);
	    pSprite_FreeSpinsAwardedCountup.QueueFadeFromCurrent (fAETime, _FLOAT1, _SHORT_DURATION);
    	// The countup starts at fAETime. The timer below waits only until then, not to the end of
    	// the countup.
    	CountupFreeSpinsWon(fAETime);
    	
	    if(!bInstaSpinsEnabled)
	    {
    		pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
	    }
    	// Substate 1 makes UpdateFSTransIn wait for a touch once the timer's action finishes.
    	iBonusSubstate = 1;
    }
    
    
    /** called to update the animations for the continue/trans in section using an even queue */
    protected override void UpdateFSTransIn()
    {
	    // Substate 1 waits for input, substate 2 clears the entry graphics and starts free-spin
	    // play, and substate 3 leaves nothing more to do here.
	    float fAETime = PhantomUtil.PhantomGetTimeMS();
        pSlotCelebrationManager.UpdateAccumulator();

	    if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 1)
        {
	        // Insta spins count as a click, so the touch prompt is skipped.
	        bool isMouseClick = PhantomUtil.IsMouseButtonUp()|| bInstaSpinsEnabled;
	        /* wait for user input... */
	        if(pSprite_WS_TouchToStart_Graphic.ActionsComplete() && !isMouseClick )
	        {
		        /* show prompt to click indicating time limit */
		        pSprite_WS_TouchToStart_Graphic.QueueFade (fAETime, _FLOAT0, _FLOAT1, _SHORT_DURATION*4);
		        // Each prompt cycle fades in over 500 ms, fades out at +750 ms and ends with a
		        // dummy action at +1500 ms. It repeats whenever its queue empties while no click
		        // has come.
		        fAETime += _SHORT_DURATION*6;
		        pSprite_WS_TouchToStart_Graphic.QueueFade (fAETime, _FLOAT1,_FLOAT0, _SHORT_DURATION*4);
		        fAETime += _SHORT_DURATION*6;
		        pSprite_WS_TouchToStart_Graphic.QueueDummyAction(fAETime, _FLOAT0);
	        }
	        
	        /* user has clicked */
	        if (isMouseClick)
	        {			
		        // The click starts the white flash and intro sound, then waits 500 ms before
		        // substate 2. No wait is queued when insta spins are on.
		        pSprite_WhiteTransitionTexture.QueueFadeFromCurrent (fAETime, _FLOAT1, _FLOAT0);
		        pSprite_WhiteTransitionTexture.QueueStartAnimation (fAETime);
		        assetMap_ROL.pSample_FreeSpin_Intro.Play ();
		        fAETime += _STANDARD_DURATION*2;
		        
			    if(!bInstaSpinsEnabled)
			    {
				    /* wait a bit */
				    pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
			    }
        		iBonusSubstate = 2;
	        }
        }
        else if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 2)
        {
    	    // Runs once as substate 2 begins. It comes before the graphics are torn down and
    	    // substate 3 is set.
    	    CheckPayoutStatus();

            /* remove the featuretriggered/continue */
            pSprite_WS_TouchToStart_Graphic.ClearActionsQueue();
            pSprite_WS_TouchToStart_Graphic.QueueFadeFromCurrent (fAETime, _FLOAT0, _SHORT_DURATION);
            pSprite_WS_FreeGamesAwarded_Graphic.QueueFadeFromCurrent (fAETime, _FLOAT0, _SHORT_DURATION);
            pSprite_FreeSpinsAwardedCountup.ClearActionsQueue();
            pSprite_FreeSpinsAwardedCountup.QueueFadeFromCurrent (fAETime, _FLOAT0, _SHORT_DURATION);
            // The logo is shown for the free-spin session. UpdateFSTransOut brings back the text
            // that iInfoText_Index points to.
            pSprite_Current_InfoText = pSprite_All_InfoTexts [_INFOTEXT_INDEX_FOR_GAME_LOGO];
	        pSprite_Current_InfoText.SetFadeLevel (_FLOAT1);
            fAETime += _STANDARD_DURATION*2;

            pSprite_WhiteTransitionTexture.QueueFadeFromCurrent (fAETime, _FLOAT0, _FLOAT0);
            if(!bInstaSpinsEnabled)
            {
                 /* wait some */
                 pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
        	}
            
	        iBonusSubstate = 3;
	        int [] pays = mathModel.GetHydraSymbolPays (12);
	        // The spoof offset is the plain bonus symbol's pay for the count of bonus reels, times
	        // the total bet. For example, 3 bonus reels read pays[2]; a pay of 5 at a total bet of
	        // 40 gives an offset of 200, added to the dash in UpdateGame.
	        i64SpoofOffset = pays [iNumBonusSymbolsLanded - 1] * GetTotalBetAmount (false);
	        // The delay is the time left until the white flash clears, plus 250 ms, so the
	        // free-spin loop starts just after the transition ends.
	        HydraTime.StartTimer (fAETime-PhantomUtil.PhantomGetTimeMS()+_STANDARD_DURATION, false, -1, PlayFSLoopMusic);
        }
    }
    
    private void PlayFSLoopMusic()
    {
	    pSlotCelebrationManager.StartFreeSpinMusic();
    }

	private void InitBonusRevalFSWildMultiplers()
	{
        float fAETime = PhantomUtil.PhantomGetTimeMS();

	    // Goes through the symbols on the free-spin set's dummy paylines at zero bet. Only the
	    // symbol positions matter here, not the amounts.
	    PhantomArrayList<WinningLineInfo> lines = pListReelSets.At(1).GetDummyPaylines(0, 0, IsDoingFreeSpins);
    	for (int i = 0; i < lines.Size(); i++)
    	{
	    	for(int j = 0; j < lines[i].winningSymbolCount; j++)
	    	{
		    	HydraSymbol theSymbol = lines[i].GetSymbolsInPayline ().At(j);
		    	int reelID = GetReelSymbolIsOnUsingCoord (theSymbol.GetMidPosition ());
		    	// The multiplier is looked up for every symbol, but only wilds on reels not yet
		    	// revealed this spin use it.
		    	int multiplier = (mathModel as RulerOfLuckHDMathModel).GetWildMultiplier (reelID, IsDoingFreeSpins);
		    	if (theSymbol.GetIndex () == 0 && !bWildMultiplerForReelRevealed [reelID])
		    	{
			    	PhantomSprite teSprite = null;
			    	// Multipliers 2 and 3 each swap the wild's animation for its own composition
			    	// (12 or 13) and set a wild-only multiplier. Any other value leaves the wild
			    	// as it is and does not mark the reel.
			    	if (multiplier == 2)
			    	{
				    	theSymbol.ClearListOfAECompsAsSymbolsAnimations ();
				    	theSymbol.SetAECompAsSymbolAnimation (assetMap_ROL.aeCompAnimations [12].Clone());
				    	theSymbol.SetWildOnlyMultiplierBehavior (multiplier, false);
				    	theSymbol.SetSymbolAsDirty ();
				    	teSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetMap_ROL.aeCompAnimations [12].Clone(), theSymbol.GetMidPosition (), _FLOAT1);
			    	}
			    	else if (multiplier == 3)
			    	{
				    	theSymbol.ClearListOfAECompsAsSymbolsAnimations ();
				    	theSymbol.SetAECompAsSymbolAnimation (assetMap_ROL.aeCompAnimations [13].Clone());
				    	theSymbol.SetWildOnlyMultiplierBehavior (multiplier, false);
				    	theSymbol.SetSymbolAsDirty ();
				    	teSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetMap_ROL.aeCompAnimations [13].Clone(), theSymbol.GetMidPosition (), _FLOAT1);
			    	}
			    	
			    	// Each revealed wild gets its own overlay animation and reel-specific sound.
			    	// The next reveal starts after 2000 ms or after this animation's length,
			    	// whichever is shorter.
			    	if (teSprite != null)
			    	{
			    	    pList_FSWildMultipliersToReval.Add(teSprite);
				    	pList_FSWildMultipliersToReval.Last().QueueStartAnimation (fAETime);
				    	pSprite_Sound.QueuePlaySound (fAETime, assetMap_ROL.pSample_Reval_FSWild[reelID]);
				    	// Example: animations of 1500 ms start reveals at t, t + 1500, t + 3000.
				    	// Animations of 2500 ms start them 2000 ms apart instead.
				    	fAETime += (_INTERVAL_BETWEEN_REVAL_WILD_SOUNDS < pList_FSWildMultipliersToReval.Last().GetAEComp().GetAnimationDuration (-1, -1, -1f))? _INTERVAL_BETWEEN_REVAL_WILD_SOUNDS : pList_FSWildMultipliersToReval.Last().GetAEComp().GetAnimationDuration (-1, -1, -1f);
				    	// Marking the reel stops a second wild on the same reel, found on another
				    	// payline, from being revealed twice.
				    	bWildMultiplerForReelRevealed [reelID] = true;
			    	}
		    	}
	    	}
    	}
    	
	    // The timer waits until the last reveal's start time, and UpdateBonusRevalFSWildMultiplers
	    // then finishes the bonus.
	    if(!bInstaSpinsEnabled)
	    {
		    pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
	    }
	}
	
	private void UpdateBonusRevalFSWildMultiplers()
	{
		if (pSprite_Timer.ActionsComplete ())
        {
	        for (int i=0; i < pList_FSWildMultipliersToReval.Size(); i ++)
	        {
		        // The overlays are hidden and released after the timer. The symbols keep the
		        // swapped animation and multiplier set during the reveal.
		        pList_FSWildMultipliersToReval.At(i).SetFadeLevel (_FLOAT0);
	        }
	        pList_FSWildMultipliersToReval.Clear();
	        
	        CheckPayoutStatus();
        }
	}
	
    protected override void InitFSRetrigger()
	{
	    base.InitFSRetrigger();
	    float fAETime = PhantomUtil.PhantomGetTimeMS();
	    // Shows the retrigger spin count, using the same math lookup on iNumBonusSymbolsLanded
	    // that awards the spins.
	    pSprite_FS_Retrigger_Font.SetText ("" + GetNumberOfRetriggerSpinsAwarded ());
        
	    pSprite_FS_Retrigger_Font.QueueFadeFromCurrent (fAETime, _FLOAT1, _STANDARD_DURATION);
	    pSprite_FS_Retrigger_Cel.QueueFadeFromCurrent (fAETime, _FLOAT1, _STANDARD_DURATION);
	    
	    // The retrigger banner stays up for 3000 ms (12 × 250) before fading out.
	    fAETime += _STANDARD_DURATION*12;
	    
	    pSprite_FS_Retrigger_Cel.QueueFadeFromCurrent (fAETime, _FLOAT0, _STANDARD_DURATION);
	    pSprite_FS_Retrigger_Font.QueueFadeFromCurrent (fAETime, _FLOAT0, _STANDARD_DURATION);
	    
	    if(!bInstaSpinsEnabled)
	    {
		    pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
	    }
	}
	
	protected override void UpdateFSRetrigger()
	{
		base.UpdateFSRetrigger();
		if (pSprite_Timer.ActionsComplete ())
        {
    	    CheckPayoutStatus();
        }
	}
    
    /** called to initialize the animations for the outro section using an even queue */
    protected override void InitFSTransOut ()
    {
	    // Both sets' payline renderers are reset, so no winning-line display carries across the
	    // return to the base game.
	    pListReelSets [1].GetPaylineRenderer ().Reset ();
	    pListReelSets [0].GetPaylineRenderer ().Reset ();
	    
    	/* transition */
    	float fAETime = PhantomUtil.PhantomGetTimeMS();
    	pSprite_WhiteTransitionTexture.QueueFadeFromCurrent (fAETime, _FLOAT1, _FLOAT0);
    	pSprite_WhiteTransitionTexture.QueueStartAnimation (fAETime);
    	
    	// Free-spin music stops at once with no fade, as the outro sample and the white flash
    	// begin.
    	pSlotCelebrationManager.StopFreeSpinMusic(_FLOAT0);
    	assetMap_ROL.pSample_FreeSpin_Outro.Play ();
    	fAETime += _STANDARD_DURATION*2;
    	
	    if(!bInstaSpinsEnabled)
	    {
    	    pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
	    }
    	iBonusSubstate = 0;
    }
    
    /** called to update the animations for the outro section using an even queue */
    protected override void UpdateFSTransOut ()
    {
	    // The two checks below are separate ifs, not else-if. When no wait is queued, substates 0
	    // and 1 can both run in the same update.
	    if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 0)
        {
	        pListReelSets.At(0).SetIsVisible (true);
	        pListReelSets.At(1).SetIsVisible (false);
    		// Brings back the info text chosen before free spins, since cycling happens only in
    		// the base game.
    		pSprite_Current_InfoText = pSprite_All_InfoTexts [iInfoText_Index];
	        pSprite_Current_InfoText.SetFadeLevel (_FLOAT1);
	        
		    float fAETime = PhantomUtil.PhantomGetTimeMS();
		    fAETime += _STANDARD_DURATION*2;
		    
            // The white overlay fades out at zero duration, 500 ms after this step, as the
            // base-game set becomes visible.
            pSprite_WhiteTransitionTexture.QueueFade (fAETime, _FLOAT0, _FLOAT1, _FLOAT0);
		    if(!bInstaSpinsEnabled)
		    {
			    pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
		    }
		    iBonusSubstate = 1;
        }
        if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 1)
        {
        	// Same test as AddFreeSpinWinInfoToRelevantPaylineList. If free-spin wins plus the
        	// offset fell short of guarantee credits × bet per line, the guarantee banner is
        	// shown.
        	if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < (mathModel as RulerOfLuckHDMathModel).GetBonusGuaranteeCredits() * m_iBetPerLine)
        	{
        		bHasBonusGuarnteeBeenTriggered = true;
	    		float fAETime = PhantomUtil.PhantomGetTimeMS();
	    		pSprite_BonusGuarantee_Large.SetFadeLevel (_FLOAT1);
	    		// The flag is set just above, so GetTransitionOutOfFreeSpinModeDuration returns
	    		// 1500 ms and the banner disappears after that.
	    		pSprite_BonusGuarantee_Large.QueueFadeFromCurrent (fAETime+GetTransitionOutOfFreeSpinModeDuration(), _FLOAT0, _FLOAT0);
	    		assetMap_ROL.pSample_BonusGuarantee.Play ();
        	}
	        (pSlotCelebrationManager as RulerOfLuckHDCelebrations).UpdateBigWinOffset(i64SpoofOffset);
    	    CheckPayoutStatus();
        }
    }
    
    protected override float GetTransitionOutOfFreeSpinModeDuration()
    {
	    // 1500 ms once the guarantee banner has been shown. Otherwise 10 ms.
	    return (bHasBonusGuarnteeBeenTriggered)? _LENGTH_SHOW_BONUS_GUARANTEE : _FLOAT1*10;
    }
    
    private void AddFontSpriteToFCSymbols()
    {
	    // Only the symbol at position 0 of the feature-chance reel is checked per call.
	    // UpdateSprites calls this every frame while the feature-chance flag or cheat is set.
	    HydraReelSet theLastReelSet = GetReelSet (2);
	    HydraSlotReel theFirstReel = theLastReelSet.GetReel (0);
	    HydraSymbol theSymbol = theFirstReel.GetReelSymbol (0);
	    // A symbol that already has an AE composition is left alone. This keeps the per-frame
	    // calls from attaching a second label.
	    if (theSymbol.GetAECompSymbolAnimations().Size() > 0)
	    {
		    return;
	    }
	    
	    // Major and minor symbols (0 and 1) get no amount label.
	    if (theSymbol.GetIndex () == 0 || theSymbol.GetIndex () == 1)
	    {
		    return;
	    }

	    string theNumberToDisplay = null;
	    // Symbols 2, 3, 4 and 6 show 50, 20, 10 and 5 times the total bet. Symbols 5 and 7 stay
	    // null, so they get no label.
	    switch (theSymbol.GetIndex ()) 
	    {
		    case 2:
		    {
			    // The two flags switch on whether the bet per line is at least 100. For example, a
			    // total bet of 40 on symbol 2 formats 2000.
			    theNumberToDisplay = HydraUtil.GetFormattedNumberStringFromPennies (GetTotalBetAmount(true)*50, true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 1, ShowAsCash);
			    break;
		    }
		    case 3:
		    {
			    theNumberToDisplay = HydraUtil.GetFormattedNumberStringFromPennies (GetTotalBetAmount(true)*20, true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 1, ShowAsCash);
			    break;
		    }
		    case 4:
		    {
			    theNumberToDisplay = HydraUtil.GetFormattedNumberStringFromPennies (GetTotalBetAmount(true)*10, true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 1, ShowAsCash);
			    break;
		    }
		    case 6:
		    {
			    theNumberToDisplay = HydraUtil.GetFormattedNumberStringFromPennies (GetTotalBetAmount(true)*5, true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 1, ShowAsCash);
			    break;
		    }
	    }
	    
	    if (theNumberToDisplay != null) 
	    {
		    AnimatingAEComposition theAnim = assetMap_ROL.aeCompAnimations [27].Clone();
		    // Layer 1 of the cloned composition is replaced by a font sprite holding the amount,
		    // sized to the width of feature-chance rect 73.
		    theAnim.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateFontSprite (assetMap_ROL.pFont_Tally, _CENTER_POINT, _FLOAT1, theNumberToDisplay, cl_ROL.GetRect (73).w), false);
		    theSymbol.SetAECompAsSymbolAnimation(theAnim);
		    theSymbol.SetSymbolAsDirty ();
	    }
    }

	private void InitBonusFeatureChance()
	{
		assetMap_ROL.pSample_FC_Explision.Play ();
		assetMap_ROL.pSample_FC_Laser.Play ();
		assetMap_ROL.pSample_FC_Wheel_Appears.Play ();
		assetMap_ROL.pSample_FC_Wheel_Spinning.Play ();

        // Set 0 is switched off and set 2 on, so reel landings and line totals during the bonus
        // come from the feature-chance reel.
        float fAETime = PhantomUtil.PhantomGetTimeMS();

	    /* change reelsets, spin, then change back */
	    pListReelSets.At(0).SetIsActive (false);
	    pListReelSets.At(2).SetIsActive (true);

	    // Only frames 0 to 9 of the darken animation play on entry. The remaining frames play in
	    // substate 2 when the bonus winds down.
	    pSprite_FC_Darken_Screen.GetAEComp().SetPlaybackInfo (0, _FRAME_TO_PAUSE_FC_DARKEN_SCREEN, 30f, false, _FLOAT0, 0, 0);
	    pSprite_FC_Darken_Screen.QueueFadeFromCurrent (fAETime, _FLOAT1, _FLOAT0);
	    pSprite_FC_Darken_Screen.QueueStartAnimation (fAETime);
	    pSprite_FC_Background.QueueStartAnimation (fAETime);
	    pSprite_FC_Background.QueueFadeFromCurrent (fAETime, _FLOAT1, _FLOAT0);
	    pSprite_FC_ReelFrame_Intro.QueueStartAnimation (fAETime);
	    pSprite_FC_ReelFrame_Intro.QueueFadeFromCurrent (fAETime, _FLOAT1, _FLOAT0);
	    // The static frame replaces the intro frame once the intro animation's length has passed,
	    // both as instant alpha changes.
	    pSprite_FC_ReelFrame_Static.QueueFadeFromCurrent (fAETime+pSprite_FC_ReelFrame_Intro.GetAEComp().GetAnimationDuration (-1, -1, -1f), _FLOAT1, _FLOAT0);
	    pSprite_FC_ReelFrame_Intro.QueueFadeFromCurrent (fAETime+pSprite_FC_ReelFrame_Intro.GetAEComp().GetAnimationDuration (-1, -1, -1f), _FLOAT0, _FLOAT0);
	    // UpdateBonusFeatureChance shows the reel set once this 666.6667 ms timer completes.
	    fAETime += 666.6667f;
	    
	    if(!bInstaSpinsEnabled)
	    {
    	    pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
	    }
	    
	    /* spin reel set */
	    pListReelSets.At(2).SpinAllReels(bInstaSpinsEnabled? 0: _FC_SPIN_DURATION, mathModel);
	    // Substate 0 is set after the spin starts and before any insta-spin landing, which moves
	    // straight to substate 2.
	    iBonusSubstate = 0;
	    
	    if (bInstaSpinsEnabled)
		    pListReelSets.At(2).HandleReelLandedEvent(0);
	}


    private void UpdateBonusFeatureChance()
    {
        // Substate 0 shows the reel, substate 1 waits for the landing, substate 2 shows the prize
        // and builds the exit timeline, and substate 3 hands control back to the base game.
        if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 0)
        {
        
	        pListReelSets.At(2).SetIsVisible (true);
            iBonusSubstate = 1;
        }
        /* we got a winning symbol, do the pays animations */
        else if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 2)
        {
    	    /* set up animation for the tally page */
	        float fAETime = PhantomUtil.PhantomGetTimeMS();

	        // The wheel sound stops on landing, and the prize sound and graphics follow 500 ms
	        // later.
	        assetMap_ROL.pSample_FC_Wheel_Spinning.Stop ();
	        assetMap_ROL.pSample_FC_Wheel_Landed.Play ();

	        fAETime += 500;

	        pSprite_Sound.QueuePlaySound(fAETime, assetMap_ROL.pSample_FC_Credits_Awarded);
	        SetColorAndFadeForTallyGraphics (fAETime);
	        long totalMoneyFromBonus;
	        // The prize is added to the bonus win amount. It is scaled by the bet per line for
	        // major and minor prizes and by the total bet otherwise, with the font placed at
	        // coordinates 74, 75 or 76 by prize type.
	        if (iIndexOfWinningFCSymbol == 0 || iIndexOfWinningFCSymbol == 1)
	        {
		        totalMoneyFromBonus = (mathModel as RulerOfLuckHDMathModel).GetJackpotFeaturePrize (iIndexOfWinningFCSymbol) * m_iBetPerLine;
		        m_i64BonusWinAmount += totalMoneyFromBonus;
		        if (iIndexOfWinningFCSymbol == 0)
		        {
			        pSPrite_FC_Tally_Font.SetMidPosition (cl_ROL.GetMidPoint (74));
			    }
			    else
			    {
				    pSPrite_FC_Tally_Font.SetMidPosition (cl_ROL.GetMidPoint (75));
			    }
	        }
	        else
	        {
		        totalMoneyFromBonus = (mathModel as RulerOfLuckHDMathModel).GetJackpotFeaturePrize (iIndexOfWinningFCSymbol) * GetTotalBetAmount(true);
		        m_i64BonusWinAmount += totalMoneyFromBonus;
		        pSPrite_FC_Tally_Font.SetMidPosition (cl_ROL.GetMidPoint (76));
	        }
	        
	        
	        pSPrite_FC_Tally_Font.SetText (HydraUtil.GetFormattedNumberStringFromPennies (totalMoneyFromBonus, true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 1, ShowAsCash));
	        pSPrite_FC_Tally_Font.QueueFadeFromCurrent (fAETime, _FLOAT1, _STANDARD_DURATION);
	        // Timeline from the prize time t: the amount holds until t + 1500, the outro starts
	        // there, the reel hides at t + 1750, and the tally and darken outro begin at t + 2000.
	        fAETime += _LENGTH_SHOW_BONUS_GUARANTEE;
	        /* hide statice frame */
	        pSprite_FC_ReelFrame_Static.QueueFadeFromCurrent (fAETime, _FLOAT0, _FLOAT0);
	        pSprite_FC_ReelFrame_Outro.QueueFadeFromCurrent (fAETime, _FLOAT1, _FLOAT0);
	        pSprite_FC_ReelFrame_Outro.QueueStartAnimation (fAETime);
	        fAETime += _STANDARD_DURATION;
	        /* make fc reelset invisible */
	        HydraTime.StartTimer (fAETime-PhantomUtil.PhantomGetTimeMS(), false, -1, MakeFCReelSetInvisible);
	        fAETime += _STANDARD_DURATION;
	        pSPrite_FC_Tally_Font.QueueFadeFromCurrent (fAETime, _FLOAT0, _STANDARD_DURATION);
	        pSprite_FC_Background_ForTally.QueueFadeFromCurrent (fAETime, _FLOAT0, _STANDARD_DURATION);
	        // Plays frames 9 to 19, which follow where the entry part stopped at frame 9.
	        pSprite_FC_Darken_Screen.GetAEComp().SetPlaybackInfo (_FRAME_TO_PAUSE_FC_DARKEN_SCREEN, _LAST_FRAME_FOR_FC_DARKEN_SCREEN, 30f, false, _FLOAT0, 0, 0);
	        pSprite_FC_Darken_Screen.QueueStartAnimation (fAETime);
	        // The last fade-outs and the timer wait for the length of the outro frame's animation.
	        fAETime += pSprite_FC_ReelFrame_Outro.GetAEComp().GetAnimationDuration (-1, -1, -1f);
	        pSprite_FC_ReelFrame_Outro.QueueFadeFromCurrent (fAETime, _FLOAT0, _FLOAT0);
	        pSprite_FC_Darken_Screen.QueueFadeFromCurrent (fAETime, _FLOAT0, _FLOAT0);
	        if(!bInstaSpinsEnabled)
	        {
    	        pSprite_Timer.QueueDummyAction (fAETime, _FLOAT0);
	        }
	        iBonusSubstate = 3;
        }
        else if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 3)
        {
	        // Set 0 becomes active again before CheckPayoutStatus. Set 2 was already hidden by the
	        // timed MakeFCReelSetInvisible call.
	        pListReelSets.At(0).SetIsActive (true);
	        pListReelSets.At(2).SetIsActive (false);
	        // The cheat applies to one feature-chance bonus and is cleared when that bonus ends.
	        bEnableFeatureChanceCheat = false;
    	    CheckPayoutStatus();
        }
	}
	
	private void MakeFCReelSetInvisible()
	{
		pListReelSets.At(2).SetIsVisible (false);
	}
	
	/** count up the number of free spins won on the bonus that shows number of free spins die during bonusround */
    protected float CountupFreeSpinsWon(float fTime)
    {
        // The step length and how often the tick sound plays depend on the spin count: every step
        // up to 10, every even step up to 20, every sixth step up to 50, and none above 50. The
        // time after the last step is returned.
        int optionBasedOneToFifteen = 0;
        int optionBasedOneToThirty = 1;
        int optionBasedOneToThirtyTwo = 2;
        int optionBasedOneToFifty = 3;

        bool [] booleans = new bool [4];
        float fLength;

	    if(GetNumberOfFreeSpinsAwarded() <= 10) 
	    {
		    fLength = _SHORT_DURATION;
		    booleans [optionBasedOneToFifteen] = true;
	    }
	    else if(GetNumberOfFreeSpinsAwarded() <= 15) 
	    {
		    // For 11 to 15 spins each step lasts 83.3 ms. For example, 12 spins take 1000 ms and
		    // play the sound on steps 2, 4, 6, 8, 10 and 12.
		    fLength = _1SECOND/12;
		    booleans [optionBasedOneToThirty] = true;
	    }
    	else if(GetNumberOfFreeSpinsAwarded() <= _FRAME_TO_MAKE_FC_REELSET_VISIBLE) 
    	{
		    // For 16 to 20 spins each step is 62.5 ms. This bound comes from a constant that is
		    // also used elsewhere as an animation index.
		    fLength = 0.0625f*_1SECOND;
		    booleans [optionBasedOneToThirtyTwo] = true;
    	}
    	else if(GetNumberOfFreeSpinsAwarded() <= 50) 
    	{
		    fLength = 0.025f*_1SECOND;
		    booleans [optionBasedOneToFifty] = true;
    	}
    	else
    	{
		    // Above 50 spins, no option flag is set, so the 25 ms steps play no sound.
		    fLength = 25;
    	}
	    
	    // The award is counted from 1 up to the total, one text change per step starting at fTime.
	    for(int iCount=1, iCountLimit=GetNumberOfFreeSpinsAwarded(); iCount <= iCountLimit; iCount ++) 
	    {
            pSprite_FreeSpinsAwardedCountup.QueueChangeText(fTime, iCount.ToString());
		    /* queue appropriate sounds if necessary */
		    if(booleans[optionBasedOneToFifteen]) 
		    {
                pSprite_FreeSpinsAwardedCountup.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
		    }
		    else if(booleans[optionBasedOneToThirty] || booleans[optionBasedOneToThirtyTwo]) 
		    {
			    if((iCount % 2) == 0) 
			    {
                    pSprite_FreeSpinsAwardedCountup.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
			    }
		    }
		    else if(booleans[optionBasedOneToFifty] && (iCount % 6) == 0) 
		    {
                pSprite_FreeSpinsAwardedCountup.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
		    }
		    fTime += fLength;
	    }
	    return fTime;
    }
    
    /** Determines if a reel has either >= 2 or >= 3 hyrdaBonus Symbols on it and returns that.
     */
    private bool ShouldPlayBonusHitAnimation(int reelID)
    {
	    // The counter already includes the landing reel. In the base game, reel 4 animates only
	    // with at least two bonus reels and reel 5 only with three, so the effect plays only when
	    // a trigger is still possible. During free spins only reel 5 is limited, needing two.
	    if (!IsDoingFreeSpins)
	    {
		    return !((reelID == 4 && iNumBonusSymbolsLanded < 2) || (reelID == 5 && iNumBonusSymbolsLanded < 3));
	    }
	    return !((reelID == 5 && iNumBonusSymbolsLanded < 2));
    }
    
    
    /** called to get expections directly from the outcomes of the game */
    public override void CalibrateFreeSpins()
    {
	    base.CalibrateFreeSpins();
	    // Snapshots the base-game lines at the current bet before the set switch below, keeping a
	    // copy that outlasts later changes to the set.
	    pWinningLinesBeforeFreeSpins = pListReelSets.At (0).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false).CreateCopy();
	    // Line-info broadcasting moves from set 0 to set 1 for the session, and the winstack is
	    // reset and turned off.
	    pListReelSets[0].SetDoBroadcastLineInfo(false);
	    pListReelSets[1].SetDoBroadcastLineInfo(true);
        this.pNewWinstack.Reset(true);
        
        // The winstack stays off during free spins. CalibrateNormalSpins turns it back on.
        this.pNewWinstack.Enabled = false;
        this.pListReelSets[0].EndPaylineCycle(true);
    }

	public override void CalibrateNormalSpins ()
	{
		base.CalibrateNormalSpins ();
	    pListReelSets[0].SetDoBroadcastLineInfo(true);
	    pListReelSets[1].SetDoBroadcastLineInfo(false);
        ClearFreeSpinWinOffset();
        this.pNewWinstack.Fade(true, _FLOAT0);
        this.pNewWinstack.Enabled = true;
        // The winstack is cleared only when free spins won nothing, so a free-spin win stays shown
        // after returning.
        if (m_i64FreeSpinWinAmount <= 0)
        {
            this.pNewWinstack.Reset(true);
        }
	}
	    

    protected override void InitCheatWindow()
    {
	    base.InitCheatWindow();
	    
	    // Builds stop positions for two cheat outcomes across six reels. Only the first position
	    // of each reel is filled in.
	    int [][][] cheatInfo = HydraUtil.CreateActiveReelStops(2, 6);
	    
	    cheatInfo [0][0][0] = 39;
	    cheatInfo [0][1][0] = 42;
	    cheatInfo [0][2][0] = 67;
	    cheatInfo [0][3][0] = 7;
	    cheatInfo [0][4][0] = 41;
	    cheatInfo [0][5][0] = 58;
	    
	    cheatInfo [1][0][0] = 69;
	    cheatInfo [1][1][0] = 42;
	    cheatInfo [1][2][0] = 67;
	    cheatInfo [1][3][0] = 7;
	    cheatInfo [1][4][0] = 24;
	    cheatInfo [1][5][0] = 58;
	    
	    
	    pCheatWindow.ActivateFreeSpinCheat (cheatInfo);
	    pCheatWindow.ActivateFreeSpinCheat (cheatInfo);
	    // "Kill Free Spins" and "Enable FC Bonus" connect to the two handlers below.
	    pCheatWindow.AddCustomCheat ("Kill Free Spins", Cheat_KillFreeSpins, true);
	    pCheatWindow.AddCustomCheat ("Enable FC Bonus", Enable_FC_Bonus, false);
    }
    
    private void Enable_FC_Bonus (ButtonEvent e)
    {
	    pCheatWindow.HandleStartFreeSpins(null);
	    // Free spins are started and the feature-chance cheat is set. AddPrePayBonusRoundsToQueue
	    // then queues the feature chance, and UpdateSprites labels its symbols, until the bonus
	    // clears the flag.
	    bEnableFeatureChanceCheat = true;
    }
    
    private void Cheat_KillFreeSpins (ButtonEvent e)
    {
	    // Sets the remaining free spins to 1, so the session ends after the next spin.
	    SetNumberOfFreeSpins (1);
    }
    
    
    public override void UpdateGameObjects()
    {
	    base.UpdateGameObjects();
	
    	UpdateSprites ();
    }

    public override void UpdateGame()
    {
        // The action queue, timers and slot logic update before the dash broadcast, so the
        // broadcast reflects this frame's state.
        pHydraActionQueue.Update(this);
        UpdateTimers();
        UpdateSlot();

        long animatingOffset = 0;
        if(pSlotCelebrationManager != null)
        {
	        // The dash shows the celebration's current value plus the spoof offset set at
	        // free-spin entry, or the raw value when the offset is 0.
	        animatingOffset = pSlotCelebrationManager.GetCurrentValue() + i64SpoofOffset;
        }
        
        // Input-enabled flags are only true while reels are showing and input is not disabled.
        // Cash-out also needs OkToFireCashOut.
        SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(true), m_iCredits, animatingOffset, m_iNumberOfFreeSpins, (bInputDisabled == false && m_eRenderState == RenderStates.SHOWING_REELS), (m_eRenderState == RenderStates.SHOWING_REELS), false, m_strEncouragementText, (m_bDoingSkillStop == false), (bInputDisabled == false && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS), (m_eGameState == GameStates.SPINNING_REELS), m_iNumberOfPaylines, false));
	
	    // Updates four reel plate borders. The array is indexed without a length check.
	    for(int i=0; i<4; i++)
        {
	        pSprites_ReelPlateBorders[i].Update();
	    }

        pSprite_IntroMusicController.Update();
    }

    protected override void UpdateSprites()
    {
        pSprite_Background.Update();
        pSprite_ReelFrame.Update();

        pNewWinstack.Update();
	    
        pSprite_Current_InfoText.Update();
        pSprite_FreeSpinsAwardedCountup.Update(); 

        pSprite_WS_FeatureTriggerd_Graphic.Update();
        pSprite_WS_FreeGamesAwarded_Graphic.Update();
        pSprite_WS_TouchToStart_Graphic.Update();
        
        pSprite_BonusGuarantee_Small.Update();
        pSprite_BonusGuarantee_Large.Update();
        
        pSprite_Timer.Update();
        pSprite_Sound.Update();
        
        pSprite_BonusHitAnimTimer.Update();
        pSprite_WhiteTransitionTexture.Update();
	     
	    UpdateAllSpritesInArray(pSprite_All_InfoTexts);
	    UpdateAllSpritesInArray(pSprite_BonusHitAnims);
	    for (int i=0; i < pList_FSWildMultipliersToReval.Size(); i ++)
	    {
		    pList_FSWildMultipliersToReval.At(i).Update();
	    }

	    pSprite_FS_Retrigger_Cel.Update();
	    pSprite_FS_Retrigger_Font.Update();

	    pSprite_FC_Darken_Screen.Update();
	    pSprite_FC_Background.Update();
        pSprite_FC_Background_ForTally.Update();
	    pSprite_FC_ReelFrame_Intro.Update();
	    pSprite_FC_ReelFrame_Outro.Update();
	    pSprite_FC_ReelFrame_Static.Update();
	    pSprite_FC_MajorAwarded_Graphic.Update();
	    pSprite_FC_MinorAwarded_Graphic.Update();
	    pSprite_FC_CreditsAwarded_Graphic.Update();
	    pSprite_FC_AwardedGlow.Update();
        pSPrite_FC_Tally_Font.Update();
	    
    	// Runs after every reel-related sprite update, and only while a feature-chance symbol
    	// landed this spin or the cheat is set.
    	if (bBonusSymbolCurrentlyisFCSymbol || bEnableFeatureChanceCheat) 
    	{
            AddFontSpriteToFCSymbols(); // should be here because must update after reel to make sure the animation begins 
        }

	    UpdateAllSpritesInArray(pSprite_FCLightTrailOverlays);
    }
    
    
    private void UpdateAllSpritesInArray(PhantomSprite[] pSprites)
    {
    	for (int i=0; i < pSprites.Length; i++)
    	{
    		pSprites[i].Update();
    	}
    }

	public override void RenderReelPlateLayer()
	{
		base.RenderReelPlateLayer();
    	pSprite_Background.Draw ();
    	// The winstack is drawn between the background and the reel frame, so the frame covers its
    	// edges.
    	pNewWinstack.Draw();
        pSprite_ReelFrame.Draw();
	}

    public override void RenderSymbolsLayer()
    {
        SetRenderTransformForSymbolDrawing();
        for (int i=0; i<pListReelSets.Size(); i++) {
	        // Set 2 is skipped here because RenderGameOverlay draws it above the darkening and
	        // background sprites of the feature chance.
	        if (i != 2) {
				pListReelSets[i].Render();
			}
        }
    }

    public override void RenderSymbolOverlayLayer()
    {
        base.RenderSymbolOverlayLayer();
    
        int i;
        for(i=0;i<pSprite_BonusHitAnims.Length;i++)
        {
	        pSprite_BonusHitAnims[i].Draw();
        }
        
        for(i=0;i<pList_FSWildMultipliersToReval.Size();i++)
        {
	        pList_FSWildMultipliersToReval.At(i).Draw();
        }
        // The light trails are drawn last in this layer, over the hit animations and reveal
        // overlays.
        RenderFCLightTrailOverlaySprites();
        
    }

    public override void RenderGameLogoAndInfoBanners()
    {
	    base.RenderGameLogoAndInfoBanners();
	    
	    pSprite_Current_InfoText.Draw ();
	    pSprite_FreeSpinsAwardedCountup.Draw ();
	    pSprite_WS_FeatureTriggerd_Graphic.Draw ();
	    pSprite_WS_FreeGamesAwarded_Graphic.Draw ();
	    pSprite_WS_TouchToStart_Graphic.Draw ();
	    pSprite_BonusGuarantee_Small.Draw ();

    }

    public override void RenderGameOverlay()
    {
        base.RenderGameOverlay();
        
        pSprite_WhiteTransitionTexture.Draw ();
        pSprite_FS_Retrigger_Cel.Draw ();
        pSprite_FS_Retrigger_Font.Draw ();
        
        pSprite_FC_Darken_Screen.Draw ();
        pSprite_FC_Background.Draw ();
        pSprite_FC_Background_ForTally.Draw ();
        // The feature-chance reel set is drawn between the tally backgrounds and the reel frames,
        // so the frames sit on top of its symbols.
        pListReelSets [2].Render ();
        
        pSprite_FC_ReelFrame_Intro.Draw ();
        pSprite_FC_ReelFrame_Static.Draw ();
        pSprite_FC_ReelFrame_Outro.Draw ();
        pSprite_FC_MajorAwarded_Graphic.Draw ();
        pSprite_FC_MinorAwarded_Graphic.Draw ();
        pSprite_FC_CreditsAwarded_Graphic.Draw ();
        pSprite_FC_AwardedGlow.Draw ();
        pSPrite_FC_Tally_Font.Draw();
        
        // The large guarantee banner is drawn last and covers everything else in the overlay.
        pSprite_BonusGuarantee_Large.Draw ();
    }
    
    private void RenderFCLightTrailOverlaySprites()
    {
	    // Trails are skipped during free spins. In the base game they are positioned on set 0 and
	    // clipped to the combined reel rect, so no part draws outside the reels.
	    if (IsDoingFreeSpins)
	    {
		    return;
	    }
	    
	    DrawUtils.SetClipRect(GetRectForAllReels(6));
	    PositionFCLightTrailOverlaySprites(pListReelSets.At(0));
	    for(int i=0; i < pSprite_FCLightTrailOverlays.Length; i++)
	    {
		    pSprite_FCLightTrailOverlays[i].Draw();
	    }
	    DrawUtils.UnSetClipRect();
    }
    
    private void PositionFCLightTrailOverlaySprites(HydraReelSet pSet)
    {
	    for (int i=0; i < pSprite_FCLightTrailOverlays.Length; i++)
	    {
		    int j;
		    HydraSlotReel theReel = pSet.GetReel(i);
		    PhantomPoint midPoint = new PhantomPoint();
		    bool foundBonusSymbol = false;
		    // Rows 1 to 5 are scanned, and the last feature-chance symbol found sets the overlay
		    // position.
		    for (j=1; j <= 5; j++)
		    {
			    if(theReel.GetReelSymbol(j).GetIndex() == 13)
			    {
				    midPoint = theReel.GetSymbolMidPosition(j);
				    foundBonusSymbol = true;
			    }
		    }
		    if (foundBonusSymbol)
		    {
			    pSprite_FCLightTrailOverlays[i].SetMidPosition(midPoint);
		    }
		    else
		    {
			    // Reels without a feature-chance symbol move their overlay to (-1, -1), off the
			    // visible stage.
			    pSprite_FCLightTrailOverlays[i].SetMidPositionXY(-1f, -1f);
		    }
	    }
    }

	public override bool CollectablesEnabled()
    {
        return true;
    }

    protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
    {
        base.SetupCollectablesInfo(collectableInfo);

        // Both the base-game set (0) and the free-spin set (1) are registered with the
        // collectables info.
        collectableInfo.SetReelSetInfo(0, 24, -1);
        collectableInfo.SetReelSetInfo(1, 24, 92);

        // For the feature chance windows
        for (int i = 0; i < 5; ++i)
        {
            // Adds a filter entry for each of reels 0 to 4 on set 2, the feature-chance set.
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, 63);
        }
    }

    #endregion 
}
}
