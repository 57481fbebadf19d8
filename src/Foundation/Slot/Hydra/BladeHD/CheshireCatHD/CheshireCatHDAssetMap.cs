/*
 * Loads the Cheshire Cat HD game's art, sound, fonts, coordinates and math loader into public
 * fields through the base AssetMap lookups by name, and builds winstack sprites on request.
 * InitializeAssets runs base setup, then fetches the coordinate and math loaders, then calls
 * InitSounds, InitTextures and InitSymbols. InitSymbols lays out main reel symbol animations by
 * index (0 wild, 1 to 10 the lettered symbols, 11 bonus), with a parallel array of small symbols
 * for free spins. The IWinstackAssets methods create new sprites on every call and place them at
 * midpoints of numbered rects in coordLoader, so they depend on InitializeAssets having set
 * coordLoader and the fonts first.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.CheshireCatHD
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(
        Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(
        Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(
        Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheshireCatHDAssetMap : AssetMap, IWinstackAssets
    {
        /// <summary>
        /// Frame rate passed to every AnimatingTileMap built in InitSymbols, for both the main and
        /// the free symbol arrays.
        /// </summary>
        private const float _STANDARD_FRAMERATE = 16.0f;
        /// <summary>
        /// Sizes pSample_WheelSpinClick, and so sets how many click samples InitSounds loads.
        /// </summary>
        private const int CONST_NUM_WHEELSPINCLICK = 7;
        private const string CONST_STR_WHEELSPINCLICK = "WheelSpinClick";

        //coordinate rect ids
        private const int contentRect_BonusWinPanel__Logo = 132;
        /// <summary>
        /// Rect ids looked up in the coordinates loaded from "CheshireCatHDcoords"; some of them
        /// are the first id of a consecutive range that a getter walks.
        /// </summary>
        private const int contentRect_BonusWinPanel__MiniReelFrameBackdrop = 90;
        private const int contentRect_BonusWinPanel__Pays = 121;
        private const int contentRect_Pays = 120;
        private const int contentRect_BonusWinPanel__LineMultiplierFont = 119;
        private const int contentRect_BonusWinPanel__LineMultiplierFont_LINE = 118;
        private const int contentRect_BonusWinPanel__LineMultiplierFont_SCATTER = 117;
        /// <summary>
        /// First of five consecutive ids, 122 to 126, read by GetWinstackMiniSymbols;
        /// GetWinstackMiniSymbolOriginRect returns the rect of this id itself.
        /// </summary>
        private const int contentRect_BonusWinPanel__MiniReelSym_WILD = 122;
        /// <summary>
        /// First of twenty consecutive ids, 97 to 116, that GetWinstackCells walks four per column.
        /// </summary>
        private const int contentRect_BonusWinPanel__MiniReel1_Cell1 = 97;
        
        //animating compositions
        public AnimatingComposition[] pAnims_MainSymbols;
        /// <summary>
        /// Holds 11 entries: index 0 is the small wild and 1 to 10 the small lettered symbols,
        /// matching main symbol indices 0 to 10, while main index 11, the bonus, has no entry here.
        /// </summary>
        public AnimatingComposition[] pAnims_FreeSymbols;
        public AnimatingAEComposition pAEComp_FRM_Regular;
        public AnimatingAEComposition pAEComp_Test;
        public AnimatingAEComposition pAEComp_BKG;
        public AnimatingAEComposition pAEComp_SYM_WILD;
        public AnimatingAEComposition pAEComp_SYM_BONUS;
        public AnimatingAEComposition pAEComp_SYM_BONUS_HIT;
        // AEs for Big Wheel
        public AnimatingAEComposition pAEComp_IntroWheel;
        public AnimatingAEComposition pAEComp_InnerWheel;
        public AnimatingAEComposition pAEComp_OuterWheel;
        public AnimatingAEComposition pAEComp_FaceWheel;
        public AnimatingAEComposition pAEComp_AnticipationWheel;
        public AnimatingAEComposition pAEComp_HighlightWheel;
        public AnimatingAEComposition pAEComp_SparkWheel;
        public AnimatingAEComposition pAEComp_PointerWheel;
        public AnimatingAEComposition pAEComp_CenterWheel;

        //hold and spin hud animating composition
        public AnimatingAEComposition pAEComp_TRN_Orange;

        //self contained free spin symbol frames
        public AnimatingAEComposition[] pAEComp_FSFrames;
        
        //arrays of samples
        public PhantomSample[] pSample_WheelSpinClick = new PhantomSample[CONST_NUM_WHEELSPINCLICK];

        //harness bonus textures stack
        public PhantomTexture pTexture_BonusGuaranteeWinStack;
        public PhantomTexture pTexture_LogoBanner;
        public PhantomTexture pTexture_Shadow;
        public PhantomTexture pTexture_ShadowCat;
        public PhantomTexture pTexture_ShadowBonus;
        /// <summary>
        /// Filled in the same order as the mini symbol name list in InitTextures: index 0 is WILD,
        /// 1 to 10 are A to J.
        /// </summary>
        public PhantomTexture[] pTextures_MiniSymbols;
        public PhantomTexture pTexture_BonusTriggered;
        public PhantomTexture pTexture_FreeSpinsAwarded;
        public PhantomTexture pTexture_TouchToStartBonus;

        //self contained free spin symbol frames
        public PhantomTexture pTexture_Shadow_Small;
        public PhantomTexture pTexture_ShadowCat_Small;

        //loaders
        public CoordLoader coordLoader;
        /// <summary>
        /// Set in InitializeAssets right after the coordinate loader and not read anywhere else in
        /// this class.
        /// </summary>
        public MathLoader mathLoader;

        //samples
        public PhantomSample pSample_CheshireMusicEnding = new PhantomSample();
        public PhantomSample pSample_CheshireMusicIntroLoop = new PhantomSample();
        public PhantomSample pSample_CheshireMusicLoop = new PhantomSample();
        /// <summary>
        /// The "_2" field holds the "CheshireWheelStop_lg" sample and the unsuffixed field holds
        /// "CheshireWheelStop_sm".
        /// </summary>
        public PhantomSample pSample_CheshireWheelStop_2 = new PhantomSample();
        public PhantomSample pSample_CheshireWheelStop = new PhantomSample();
        public PhantomSample pSample_CYMBAL = new PhantomSample();
        public PhantomSample pSample_Sparkle = new PhantomSample();
        public PhantomSample pSample_Wheel_lg_loop_fast = new PhantomSample();
        public PhantomSample pSample_Wheel_lg_loop_slow = new PhantomSample();
        public PhantomSample pSample_Wheel_sm_loop_fast = new PhantomSample();
        public PhantomSample pSample_Wheel_sm_loop_slow = new PhantomSample();
        public PhantomSample pSample_WOOSH = new PhantomSample();
        public PhantomSample pSample_BoxingBell = new PhantomSample();

        //particles
        public PhantomParticleSystem pParticle_WheelSparkle;
        public PhantomParticleSystem pParticle_TransitionBurst;

        //fonts
        public PhantomFont pFont_LargeWinstackFont;
        public PhantomFont pFont_SmallWinstackFont;
        public PhantomFont pFont_TallyWinStackFont;
        public PhantomFont pFont_InfoWinStackFont;

        /// <summary>
        /// Passes true as the base constructor's fourth argument; loading itself happens in
        /// InitializeAssets.
        /// </summary>
        public CheshireCatHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight):
            base(pBundle, stageWidth, stageHeight, true)
        { }

        /// <summary>
        /// Base setup runs first, then coordLoader is set, which every winstack getter needs; none
        /// of InitSounds, InitTextures or InitSymbols reads a field another of them sets.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            //the coordinate loader
			coordLoader = GetCoordLoader("CheshireCatHDcoords");

            //the math model
            mathLoader = GetMathLoader();

            InitSounds();
            InitTextures();
            InitSymbols();
        }

        /// <summary>
        /// Fetches particles, compositions, textures and fonts by name; only pAEComp_Test and
        /// pAEComp_FaceWheel are switched to looping here.
        /// </summary>
        private void InitTextures()
        {
            //the particle sparkle
            pParticle_WheelSparkle = GetParticleSystem("BONUS_WIN_Sparkle_A");
            
            //the particle transition burst
            pParticle_TransitionBurst = GetParticleSystem("FG_Transition_Burst");

            //the main background bonus art
            pAEComp_BKG = GetAeComposition("BG_Bkg_AECompData");

            pAEComp_Test = GetAeComposition("Bonus_Wheel_WIN_Sparkles_AECompData");
            // Uses the same composition name as pAEComp_SparkWheel, but only this field is set to
            // loop.
            pAEComp_Test.SetLoopFlag(true, -1.0f);

            //the regular frame
            pAEComp_FRM_Regular = GetAeComposition("FRM_AECompData");

            pAEComp_SYM_WILD = GetAeComposition("Sym_WILD_Hit_AECompData");

            pAEComp_SYM_BONUS = GetAeComposition("BG_Sym_BONUS_Trigger_AECompData");

            pAEComp_SYM_BONUS_HIT = GetAeComposition("BG_Sym_BONUS_Hit_AECompData");

            // big wheel AE's
            pAEComp_IntroWheel = GetAeComposition("Bonus_Wheel_Intro_AECompData");
            pAEComp_InnerWheel = GetAeComposition("Bonus_Wheel_Inner_AECompData");
            pAEComp_OuterWheel = GetAeComposition("Bonus_Wheel_Outer_AECompData");
            pAEComp_FaceWheel = GetAeComposition("Bonus_Wheel_Face_AECompData");
            // The wheel face composition is the only big wheel composition set to loop.
            pAEComp_FaceWheel.SetLoopFlag(true, -1.0f);
            pAEComp_AnticipationWheel = GetAeComposition("Bonus_Wheel_Anticipation_AECompData");
            pAEComp_HighlightWheel = GetAeComposition("Bonus_Wheel_WIN_Highlight_AECompData");
            pAEComp_SparkWheel = GetAeComposition("Bonus_Wheel_WIN_Sparkles_AECompData");
            pAEComp_PointerWheel = GetAeComposition("Bonus_Wheel_Pointer_AECompData");
            pAEComp_CenterWheel = GetAeComposition("Bonus_Wheel_Center_AECompData");

            //the transitions
            pAEComp_TRN_Orange = GetAeComposition("FG_Transition_AECompData");

            //texture frame that should be attached to the win stack
            pTexture_BonusGuaranteeWinStack = GetPhantomTextureFromJSON("Info_Winstack_BonusG");
            pTexture_LogoBanner = GetPhantomTextureFromJSON("Info_Winstack_Logo");

            //the texture for the hold
            pTexture_Shadow = GetPhantomTextureFromJSON("Sym_Shadow");
            pTexture_ShadowCat = GetPhantomTextureFromJSON("Sym_A_Shadow");

            //the texture for the bonus symbol shadow
            pTexture_ShadowBonus = GetPhantomTextureFromJSON("BG_Sym_BONUS_Shadow");

            pTexture_BonusTriggered = GetPhantomTextureFromJSON("Info_Winstack_BonusTriggered");

            //the texture for the free spins awarded
            pTexture_FreeSpinsAwarded = GetPhantomTextureFromJSON("Info_Winstack_FreeSpinAwarded");

            //the texture for touch to start
            pTexture_TouchToStartBonus = GetPhantomTextureFromJSON("Info_WinstackTouchAnyButton");

            //the texture for the hold on free spins
            pTexture_Shadow_Small = GetPhantomTextureFromJSON("Array_Sym_Shadow");
            pTexture_ShadowCat_Small = GetPhantomTextureFromJSON("Array_Sym_A_Shadow");

            //the array of hold and spin free spin symbol frames
            pAEComp_FSFrames = new AnimatingAEComposition[4];

            // Frame composition names run from 1 to 4, so each index is the number in its name
            // minus one.
            pAEComp_FSFrames[0] = GetAeComposition("FRM_Array_1_AECompData");
            pAEComp_FSFrames[1] = GetAeComposition("FRM_Array_2_AECompData");
            pAEComp_FSFrames[2] = GetAeComposition("FRM_Array_3_AECompData");
            pAEComp_FSFrames[3] = GetAeComposition("FRM_Array_4_AECompData");

            //fonts
            pFont_LargeWinstackFont = GetPhantomFont("Fonts1", "WinstackFontLargeBG_");
            pFont_SmallWinstackFont = GetPhantomFont("Fonts1", "WinstackSmallFontBG_");
            pFont_TallyWinStackFont = GetPhantomFont("Fonts1", "WinstackTallyFont_");
            pFont_InfoWinStackFont = GetPhantomFont("Fonts1", "WinstackInfoFont_");

            //mini symbols
            string[] sStr_MiniSymbolTextures = new string[]{
                                                               "BG_WIN_MiniSym_WILD",
                                                               "BG_WIN_MiniSym_A",
                                                               "BG_WIN_MiniSym_B",
                                                               "BG_WIN_MiniSym_C",
                                                               "BG_WIN_MiniSym_D",
                                                               "BG_WIN_MiniSym_E",
                                                               "BG_WIN_MiniSym_F",
                                                               "BG_WIN_MiniSym_G",
                                                               "BG_WIN_MiniSym_H",
                                                               "BG_WIN_MiniSym_I",
                                                               "BG_WIN_MiniSym_J"
                                                           };
            
            // The size 11 and the loop bound below both match the eleven names above, so adding a
            // mini symbol means changing the list, the size and the bound together.
            pTextures_MiniSymbols = new PhantomTexture[11];
            int iCount;
            for(int i = 0; i < 11; i++)
            {
                iCount = i;
                pTextures_MiniSymbols[iCount] = GetPhantomTextureFromJSON(sStr_MiniSymbolTextures[iCount]);
            }
        }
        
        private void InitSounds()
        {
            // Numbering starts at 1 because of i + 1, so indices 0 to 6 load WheelSpinClick1 to
            // WheelSpinClick7.
            for(int i = 0; i < pSample_WheelSpinClick.Length; i++)
            {
                pSample_WheelSpinClick[i] = GetPhantomSample(CONST_STR_WHEELSPINCLICK + (i + 1).ToString(), true);
            }
            pSample_CheshireMusicEnding = GetPhantomSample("CheshireMusicEnding", true);
			pSample_CheshireMusicIntroLoop = GetPhantomSample("CheshireMusicIntroLoop", true);
			pSample_CheshireMusicLoop = GetPhantomSample("CheshireMusicLoop", true);
			pSample_CheshireWheelStop_2 = GetPhantomSample("CheshireWheelStop_lg", true);
			pSample_CheshireWheelStop = GetPhantomSample("CheshireWheelStop_sm", true);
			pSample_CYMBAL = GetPhantomSample("CYMBAL", true);
			pSample_Sparkle = GetPhantomSample("Sparkle", true);
			pSample_Wheel_lg_loop_fast = GetPhantomSample("Wheel_lg_loop_fast", true);
			pSample_Wheel_lg_loop_slow = GetPhantomSample("Wheel_lg_loop_slow", true);
			pSample_Wheel_sm_loop_fast = GetPhantomSample("Wheel_sm_loop_fast", true);
			pSample_Wheel_sm_loop_slow = GetPhantomSample("Wheel_sm_loop_slow", true);
			pSample_WOOSH = GetPhantomSample("WOOSH", true);
            pSample_BoxingBell = GetPhantomSample("BoxingBell", true);
        }
        
        /// <summary>
        /// Builds the main symbol array of 12 and the free symbol array of 11 in one pass over
        /// indices 0 to 11.
        /// </summary>
        private void InitSymbols()
        {
            // strings for symbols
            string[] symStrings = new string[] 
                { 
                    "Sym_A",
                    "Sym_B",
                    "Sym_C",
                    "Sym_D",
                    "Sym_E",
                    "Sym_F",
                    "Sym_G",
                    "Sym_H",
                    "Sym_I",
                    "Sym_J",
                };

            // This list has WILD at index 0, so it is read at i directly, while symStrings has no
            // wild and is read at i - 1.
            string[] symStrings_SmallVersion = new string[] 
                { 
                    "Array_Sym_WILD",
                    "Array_Sym_A",
                    "Array_Sym_B",
                    "Array_Sym_C",
                    "Array_Sym_D",
                    "Array_Sym_E",
                    "Array_Sym_F",
                    "Array_Sym_G",
                    "Array_Sym_H",
                    "Array_Sym_I",
                    "Array_Sym_J"
                };

            //the main reel symbols
            pAnims_MainSymbols = new AnimatingComposition[12];

            //the free spin symbols
            pAnims_FreeSymbols = new AnimatingComposition[11]; //11 is by design, the 10 main symbols and the one array symbol

            //loops through all the assets so we can reduce the number of frames
            for(int i = 0; i < 12; i++)
            {
                //wild
                if(i == 0)
                {
                    // Index 0 is the wild: an AE composition on the main reels and a tile map on
                    // the free spin reels.
                    pAnims_MainSymbols[i] = GetAeComposition("Sym_WILD_AECompData");
                    pAnims_FreeSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { symStrings_SmallVersion[i] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
                }
                //bonus symbol
                else if (i == 11)
                {
                    // Index 11 is the bonus, set only in the main array because the free array
                    // ends at index 10.
                    pAnims_MainSymbols[i] = GetAeComposition("BG_Sym_BONUS_AECompData");
                }
                //anything else is a cat icon
                else
                {
                    // For example i = 1 reads symStrings[0], "Sym_A", and
                    // symStrings_SmallVersion[1], "Array_Sym_A"; i = 10 gives "Sym_J" and
                    // "Array_Sym_J".
                    pAnims_MainSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { symStrings[i - 1] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
                    pAnims_FreeSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { symStrings_SmallVersion[i] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
                }
            }
        }

        #region IWinstackAssets implementation
        /// <summary>
        /// Fetches the logo texture by name again on every call and centres it on rect 132.
        /// </summary>
        public PhantomSprite GetWinstackLogo()
        {
            return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Info_Winstack_Logo"), coordLoader.GetMidPoint(contentRect_BonusWinPanel__Logo), 1.0f);
		}
		public PhantomSprite GetWinstackPanel()
		{
			// Fetches the winstack frame composition by name on each call, with its point set to
			// (0.5, 0.5).
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("FRM_Winstack_AECompData"), new PhantomPoint(0.5f, 0.5f), 1.0f);
		}
		public PhantomSprite GetWinstackCellBackground()
		{
			// Cell backdrop centred on rect 90, passed 0.0f where the logo is passed 1.0f.
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("BG_WIN_MiniReelFrame"), coordLoader.GetMidPoint(contentRect_BonusWinPanel__MiniReelFrameBackdrop), 0.0f);
		}
		public PhantomSprite GetWinstackPaysGraphic()
		{
            // Fixed "PAYS" label in the small winstack font, centred on rect 121.
            return PhantomSpriteFactory.CreateFontSprite(pFont_SmallWinstackFont, coordLoader.GetMidPoint(contentRect_BonusWinPanel__Pays), 1.0f, "PAYS", 1.0f);
		}
		public PhantomSprite GetWinstackPaysFont()
		{
            // Large font sprite centred on rect 120, built with the fixed text "$15.23" and given
            // that rect's width from GetNewRect as its last argument.
            return PhantomSpriteFactory.CreateFontSprite(pFont_LargeWinstackFont, coordLoader.GetMidPoint(contentRect_Pays), 1.0f, "$15.23", coordLoader.GetNewRect(contentRect_Pays).w);
		}
		public PhantomSprite GetWinstackLineIndexFont()
		{
            // Line index text "1" in the small font, centred on rect 119.
            return PhantomSpriteFactory.CreateFontSprite(pFont_SmallWinstackFont, coordLoader.GetMidPoint(contentRect_BonusWinPanel__LineMultiplierFont), 0.0f, "1", 1.0f);
		}
		/// <summary>
		/// Returns three sprites in fixed order: index 0 LINE, 1 SCATTER, 2 BONUS.
		/// </summary>
		public PhantomSprite[] GetWinstackLineType()
		{
			PhantomSprite[] p = new PhantomSprite[3];
            string[] sText = new string[] { "LINE", "SCATTER", "BONUS" };
            p[0] = PhantomSpriteFactory.CreateFontSprite(pFont_SmallWinstackFont, coordLoader.GetMidPoint(contentRect_BonusWinPanel__LineMultiplierFont_LINE), 0.0f, sText[0], 1.0f);
            // SCATTER and BONUS are both centred on the SCATTER rect and given its width, so they
            // share one spot, while LINE uses its own rect and 1.0f.
            for (int i = 1; i < sText.Length; i++)
            {
                p[i] = PhantomSpriteFactory.CreateFontSprite(pFont_SmallWinstackFont, coordLoader.GetMidPoint(contentRect_BonusWinPanel__LineMultiplierFont_SCATTER), 0.0f, sText[i], coordLoader.GetRect(contentRect_BonusWinPanel__LineMultiplierFont_SCATTER).w);
            }
			return p;
		}

		/// <summary>
		/// Creates five bare sprites with no texture set here, sprite i centred on rect 122 + i, so
		/// sprite 4 sits on rect 126.
		/// </summary>
		public PhantomSprite[] GetWinstackMiniSymbols()
		{
			//create the mini symbol render list
			PhantomSprite[] p_miniSyms = new PhantomSprite[5];
			for(int i = 0; i <  p_miniSyms.Length; i++)
			{
				p_miniSyms[i] = new PhantomSprite();
                p_miniSyms[i].SetMidPosition(coordLoader.GetMidPoint(contentRect_BonusWinPanel__MiniReelSym_WILD + i));
			}
			return p_miniSyms;
		}
		/// <summary>
		/// Builds five columns of four cells, each cell pairing a cool and a hot sprite at the same
		/// rect midpoint.
		/// </summary>
		public WinstackGridCell[][] GetWinstackCells()
		{
			//store in phantom textures so we can reuse a lot of them
			PhantomTexture p_miniReel = GetPhantomTextureFromJSON("BG_WIN_MiniReelSym");
			WinstackGridCell[][] p_cells = new WinstackGridCell[5][];
			PhantomSprite p_cellCool;
			PhantomSprite p_cellHot;
			int iCurrentRectNumber = contentRect_BonusWinPanel__MiniReel1_Cell1;
			for(int i = 0; i <  p_cells.Length; i++)
			{
				p_cells[i] = new WinstackGridCell[4];
				//displayed and not displayed
                int ii;
				for(ii = 0; ii < p_cells[i].Length; ii++)
				{
					// Cool and hot are two separate sprites made from the same texture at the same
					// point.
					p_cellCool = PhantomSpriteFactory.CreateTextureSprite(p_miniReel, coordLoader.GetMidPoint(iCurrentRectNumber+ii), 1.0f);
					p_cellHot = PhantomSpriteFactory.CreateTextureSprite(p_miniReel, coordLoader.GetMidPoint(iCurrentRectNumber+ii), 1.0f);
				
					p_cells[i][ii] = new WinstackGridCell(p_cellCool, p_cellHot);
				}
				// After the inner loop ii equals 4, so each column starts four ids later: column 0
				// uses 97 to 100, column 1 uses 101 to 104, and column 4 uses 113 to 116.
				iCurrentRectNumber += ii;
			}
			return p_cells;
		}

		/// <summary>
		/// Returns the rect of id 122, the first of the five mini symbol rects.
		/// </summary>
		public PhantomRect GetWinstackMiniSymbolOriginRect()
		{
            return coordLoader.GetRect(contentRect_BonusWinPanel__MiniReelSym_WILD);
		}


		#endregion
    }
}
