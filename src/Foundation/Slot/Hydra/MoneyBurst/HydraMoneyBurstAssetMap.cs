using System.Resources;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst
{
    /// <summary>
    /// Loads and holds every texture, tile map, animation, font, particle system, sound and
    /// coordinate set that this bonus game draws from one asset bundle.
    /// </summary>
    public class HydraMoneyBurstAssetMap : AssetMap
    {

        //
        // Public variables
        //
        public PhantomTexture[ ] pTexture_PaychartNavigationButtons_Previous = new PhantomTexture[4];
        public PhantomTexture[ ] pTexture_PaychartNavigationButtons_ReturnToGame = new PhantomTexture[4];
        public PhantomTexture[ ] pTexture_PaychartNavigationButtons_Next = new PhantomTexture[4];
        public PhantomTexture[ ] pTexture_BaseUIButtons_Help = new PhantomTexture[4];
        public PhantomTexture pTexture_BaseCreditsMeter;
        public PhantomTexture pTexture_BaseKidneyLeft;
        public PhantomTexture pTexture_BaseKidneyRight;
        public PhantomTexture pTexture_BaseReelFrame;
        public PhantomTexture pTexture_BaseTeeth;
        public PhantomTexture pTexture_BaseTotalBetMeter;
        public PhantomTexture pTexture_BaseWinMeter;
        public PhantomTexture pTexture_BigWinMeter;
        public PhantomTexture pTexture_BonusReelsInPlay;
        public PhantomTexture pTexture_BurstBar;
        public PhantomTexture pTexture_BurstLines;
        public PhantomTexture pTexture_ChangeDenom;
        public PhantomTexture pTexture_FSCreditsMeter;
        public PhantomTexture pTexture_FSKidneyLeft;
        public PhantomTexture pTexture_FSKidneyRight;
        public PhantomTexture pTexture_FSReelFrame;
        public PhantomTexture pTexture_FSTeeth;
        public PhantomTexture pTexture_FSTotalBetMeter;
        public PhantomTexture pTexture_FSWinMeter;
        public PhantomTexture pTexture_SpinsLeftMeter;
        public PhantomTexture pTexture_TransparentBurstBar;
        public PhantomTexture pTexture_GoldRing;
        public PhantomTexture pTexture_RedBall;
        public PhantomTexture pTexture_TransitionCreditsWon;
        public PhantomTexture pTexture_TransitionNE;
        public PhantomTexture pTexture_TransitionNW;
        public PhantomTexture pTexture_TransitionSE;
        public PhantomTexture pTexture_TransitionSW;
        public PhantomTileMap pTileMap_BigWin;
        public PhantomTileMap pTileMap_Denom;
        public PhantomTileMap pTileMap_LineMultiplierDown;
        public PhantomTileMap pTileMap_LineMultiplierUp;
        public PhantomTileMap pTileMap_LineMultiplier;
        public PhantomTileMap pTileMap_Logo;
        public PhantomTileMap pTileMap_RedBallOpens;
        public PhantomTileMap pTileMap_AnticipationLarge;
        public PhantomTileMap pTileMap_AnticipationSmall;
        public PhantomTileMap pTileMap_Fireworks;
        public AnimatingTileMap animTileMap_WhiteRectangle;
        public AnimatingTileMap animTileMap_AnticipationLarge;
        public AnimatingTileMap animTileMap_AnticipationSmall;
        public AnimatingTileMap pAnim_BigWin;
        public AnimatingTileMap pAnim_Fireworks;
        public PhantomFont pFont_BigWinAndTally;
        public PhantomFont pFont_BigWinNarrow;
        public PhantomFont pFont_BurstLines;
        public PhantomFont pFont_MessageBar;
        public PhantomFont pFont_SmallMeter;
        public PhantomFont pFont_WinMeter;
        public PhantomFont pFont_WinMeterNarrow;
        public PhantomParticleSystem pParticle_TransitionGold;
        public PhantomParticleSystem pParticle_TransitionGold2;
        public PhantomSample[ ] pSample_BonusWinLine = new PhantomSample[16];
        public PhantomSample pSample_BigWin;
        public PhantomSample pSample_ChunkReelStop;
        public PhantomSample pSample_MoneyBurstTransCloseV4;
        public PhantomSample pSample_MoneyBurstTransitionOpen;
        public PhantomSample pSample_ReelStop;
        public PhantomSample pSample_help;
        public PhantomSample[] pSample_helpPrevious = new PhantomSample[3];
        public PhantomSample[] pSample_helpReturnToGame = new PhantomSample[3];
        public PhantomSample[ ] pSample_helpNext = new PhantomSample[3];
        public PhantomSample pSample_MBFireworksSequence;
        public CoordLoader cl_HydraMoneyBurst;

        /// <summary>
        /// Passes true as the fourth base argument for every instance of this map.
        /// </summary>
        public HydraMoneyBurstAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) :
            base( pBundle, stageWidth, stageHeight, true )
        {
        }

        /// <summary>
        /// Fills every public asset field; the base initialization runs first so the bundle and its
        /// lookups are ready before any asset is fetched.
        /// </summary>
        protected override void InitializeAssets( )
        {
            base.InitializeAssets( );
            // Only this exact bundle filename selects the silent-sound path below; a renamed
            // bundle falls back to loading real sounds.
            bool isQK2hack = (bundle.Filename == "QueensKnightTwoMoneyBurstHack.unity3d");
            int assets_num_width = 1280; // At the moment we are using a fixed asset resolution of 1280x720
            int assets_num_height = 720; // At the moment we are using a fixed asset resolution of 1280x720
            // Each paychart button has four textures, numbered 01 to 04 in the bundle and stored
            // at indexes 0 to 3.
            pTexture_PaychartNavigationButtons_Previous[0] = GetPhantomTextureFromJSON( "PreviousButton_01", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_Previous[1] = GetPhantomTextureFromJSON( "PreviousButton_02", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_Previous[2] = GetPhantomTextureFromJSON( "PreviousButton_03", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_Previous[3] = GetPhantomTextureFromJSON( "PreviousButton_04", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_ReturnToGame[0] = GetPhantomTextureFromJSON( "ReturnButton_01", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_ReturnToGame[1] = GetPhantomTextureFromJSON( "ReturnButton_02", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_ReturnToGame[2] = GetPhantomTextureFromJSON( "ReturnButton_03", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_ReturnToGame[3] = GetPhantomTextureFromJSON( "ReturnButton_04", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_Next[0] = GetPhantomTextureFromJSON( "NextButton_01", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_Next[1] = GetPhantomTextureFromJSON( "NextButton_02", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_Next[2] = GetPhantomTextureFromJSON( "NextButton_03", assets_num_width, assets_num_height );
            pTexture_PaychartNavigationButtons_Next[3] = GetPhantomTextureFromJSON( "NextButton_04", assets_num_width, assets_num_height );
            pTexture_BaseUIButtons_Help[0] = GetPhantomTextureFromJSON("HelpPaysButton_01", assets_num_width, assets_num_height);
            pTexture_BaseUIButtons_Help[1] = GetPhantomTextureFromJSON("HelpPaysButton_02", assets_num_width, assets_num_height);
            pTexture_BaseUIButtons_Help[2] = GetPhantomTextureFromJSON("HelpPaysButton_03", assets_num_width, assets_num_height);
            pTexture_BaseUIButtons_Help[3] = GetPhantomTextureFromJSON("HelpPaysButton_04", assets_num_width, assets_num_height);
            pTexture_BaseCreditsMeter = GetPhantomTextureFromJSON("BaseCreditsMeter", assets_num_width, assets_num_height);
            pTexture_BaseKidneyLeft = GetPhantomTextureFromJSON("BaseKidneyLeft", assets_num_width, assets_num_height);
            pTexture_BaseKidneyRight = GetPhantomTextureFromJSON("BaseKidneyRight", assets_num_width, assets_num_height);
            pTexture_BaseReelFrame = GetPhantomTextureFromJSON("BaseReelFrame", assets_num_width, assets_num_height);
            pTexture_BaseTeeth = GetPhantomTextureFromJSON("BaseTeeth", assets_num_width, assets_num_height);
            pTexture_BaseTotalBetMeter = GetPhantomTextureFromJSON("BaseTotalBetMeter", assets_num_width, assets_num_height);
            pTexture_BaseWinMeter = GetPhantomTextureFromJSON("BaseWinMeter", assets_num_width, assets_num_height);
            pTexture_BigWinMeter = GetPhantomTextureFromJSON("BigWinMeter", assets_num_width, assets_num_height);
            pTexture_BonusReelsInPlay = GetPhantomTextureFromJSON("BonusReelsInPlay", assets_num_width, assets_num_height);
            pTexture_BurstBar = GetPhantomTextureFromJSON("BurstBar", assets_num_width, assets_num_height);
            pTexture_BurstLines = GetPhantomTextureFromJSON("BurstLines", assets_num_width, assets_num_height);
            pTexture_ChangeDenom = GetPhantomTextureFromJSON("ChangeDenom", assets_num_width, assets_num_height);
            pTexture_FSCreditsMeter = GetPhantomTextureFromJSON("FSCreditsMeter", assets_num_width, assets_num_height);
            pTexture_FSKidneyLeft = GetPhantomTextureFromJSON("FSKidneyLeft", assets_num_width, assets_num_height);
            pTexture_FSKidneyRight = GetPhantomTextureFromJSON("FSKidneyRight", assets_num_width, assets_num_height);
            pTexture_FSReelFrame = GetPhantomTextureFromJSON("FSReelFrame", assets_num_width, assets_num_height);
            pTexture_FSTeeth = GetPhantomTextureFromJSON("FSTeeth", assets_num_width, assets_num_height);
            pTexture_FSTotalBetMeter = GetPhantomTextureFromJSON("FSTotalBetMeter", assets_num_width, assets_num_height);
            pTexture_FSWinMeter = GetPhantomTextureFromJSON("FSWinMeter", assets_num_width, assets_num_height);
            pTexture_SpinsLeftMeter = GetPhantomTextureFromJSON("SpinsLeftMeter", assets_num_width, assets_num_height);
            pTexture_TransparentBurstBar = GetPhantomTextureFromJSON("TransparentBurstBar", assets_num_width, assets_num_height);

            // Shared loop counter for all the tile name loops below.
            int i;
            // Use "normalized" texture sizes, since we're overlaying the assets on top of a game configured to assets of sizes 1280x720
            float dimensions = 512;     // dimensions of raw images
            float datamapMax = 1024;    // max size of DataMaps
            // Raw 512 pixel images are scaled against the 1280x720 layout, so the factors are
            // 512/1280 = 0.4 across and 512/720 ≈ 0.711 down.
            pTexture_GoldRing = GetPhantomTexture("GoldRing", dimensions / assets_num_width, dimensions / assets_num_height);
            pTexture_RedBall = GetPhantomTexture("RedBall", dimensions / assets_num_width, dimensions / assets_num_height);
            pTexture_TransitionCreditsWon = GetPhantomTexture("Transition_CreditsWon", dimensions / assets_num_width, dimensions / assets_num_height);
            pTexture_TransitionNE = GetPhantomTexture("TransitionNE", dimensions / assets_num_width, dimensions / assets_num_height);
            pTexture_TransitionNW = GetPhantomTexture("TransitionNW", dimensions / assets_num_width, dimensions / assets_num_height);
            pTexture_TransitionSE = GetPhantomTexture("TransitionSE", dimensions / assets_num_width, dimensions / assets_num_height);
            pTexture_TransitionSW = GetPhantomTexture("TransitionSW", dimensions / assets_num_width, dimensions / assets_num_height);
            // The red ball opening is a single sheet cut into uniform frames rather than named
            // tiles.
            UnityEngine.Texture2D RedBallOpens2d = GetTexture2D("RedBallOpens");
            // A 3 by 2 grid of 340x257 frames gives 6 frames and covers 1020x514 pixels, inside
            // the 1024 data map limit.
            pTileMap_RedBallOpens = PhantomTileMap.CreateUniformMap(
                RedBallOpens2d,
                dimensions / assets_num_width,
                dimensions / assets_num_height,
                340, 257,    // frame width, height
                3, 2,       // num tiles Across, Down
                0, datamapMax, dimensions);

            // Each array length is the frame count of its sequence, and the animations below
            // derive their last index from these lengths.
            string[ ] tileNames_Denom = new string[8];
            string[ ] tileNames_LineDown = new string[4];
            string[ ] tileNames_LineUp = new string[4];
            string[ ] tileNames_Line = new string[2];
            string[ ] tileNames_Logo = new string[2];
            string[ ] tileNames_AnticipationLarge = new string[15];
            string[ ] tileNames_AnticipationSmall = new string[15];
            string[ ] tileNames_BigWin = new string[28];
            string[ ] tileNames_Fireworks = new string[26];

            //
            // Populate the numbered tile names
            //
            for( i = 0; i < tileNames_AnticipationLarge.Length; ++i )
            {
                // Names are padded to two digits, so index 8 becomes "_09" and index 9 becomes
                // "_10"; the same rule applies to the other long sequences.
                if( i < 9 )
                {
                    tileNames_AnticipationLarge[i] = "FullSymbolAnticipation_0" + ( i + 1 );
                }
                else
                {
                    tileNames_AnticipationLarge[i] = "FullSymbolAnticipation_" + ( i + 1 );
                }
            }

            for( i = 0; i < tileNames_AnticipationSmall.Length; ++i )
            {
                if( i < 9 )
                {
                    tileNames_AnticipationSmall[i] = "SymbolAnticipation_0" + ( i + 1 );
                }
                else
                {
                    tileNames_AnticipationSmall[i] = "SymbolAnticipation_" + ( i + 1 );
                }
            }

            // These sequences have fewer than ten frames, so a fixed "_0" prefix is enough;
            // growing any of them past nine would produce names such as "_010".
            for( i = 0; i < tileNames_Denom.Length; ++i )
            {
                tileNames_Denom[i] = "Denom_0" + ( i + 1 );
            }

            for( i = 0; i < tileNames_LineDown.Length; ++i )
            {
                tileNames_LineDown[i] = "LineMultiplierDown_0" + ( i + 1 );
            }

            for( i = 0; i < tileNames_LineUp.Length; ++i )
            {
                tileNames_LineUp[i] = "LineMultiplierUp_0" + ( i + 1 );
            }

            for( i = 0; i < tileNames_Line.Length; ++i )
            {
                tileNames_Line[i] = "LineMultiplier_0" + ( i + 1 );
            }

            for( i = 0; i < tileNames_Logo.Length; ++i )
            {
                tileNames_Logo[i] = "Logo_0" + ( i + 1 );
            }

            for( i = 0; i < tileNames_BigWin.Length; ++i )
            {
                if( i < 9 )
                {
                    tileNames_BigWin[i] = "BigWin_0" + ( i + 1 );
                }
                else
                {
                    tileNames_BigWin[i] = "BigWin_" + ( i + 1 );
                }
            }

            for( i = 0; i < tileNames_Fireworks.Length; ++i )
            {
                if( i < 9 )
                {
                    tileNames_Fireworks[i] = "Fireworks_0" + ( i + 1 );
                }
                else
                {
                    tileNames_Fireworks[i] = "Fireworks_" + ( i + 1 );
                }
            }

            // Each tile map is built from the names filled in above, so the loops must run before
            // these calls.
            pTileMap_Denom = GetPhantomTileMap( tileNames_Denom );
            pTileMap_LineMultiplierDown = GetPhantomTileMap( tileNames_LineDown );
            pTileMap_LineMultiplierUp = GetPhantomTileMap( tileNames_LineUp );
            pTileMap_LineMultiplier = GetPhantomTileMap( tileNames_Line );
            pTileMap_Logo = GetPhantomTileMap( tileNames_Logo );
            pTileMap_AnticipationLarge = GetPhantomTileMap( tileNames_AnticipationLarge );
            pTileMap_AnticipationSmall = GetPhantomTileMap( tileNames_AnticipationSmall );
            pTileMap_BigWin = GetPhantomTileMap( tileNames_BigWin );
            pTileMap_Fireworks = GetPhantomTileMap(tileNames_Fireworks);

            // Each AnimatingTileMap entry takes:	a remapped TileMap of my choosing
            //										a remapped TileMap that describes the predefined animation
            //										The starting tile index
            //										the ending tile index
            //										The animation speed
            //										Whether to loop the animation (true) or to just play it back once (false = end on the last frame)

            animTileMap_WhiteRectangle = new AnimatingTileMap(
                GetPhantomTileMap(new string[2] { "TransparentBurstBar", "BurstBar" }),
                0, // startIndex
                1, // endIndex
                8);     // speed

            // The end index is the length minus one, so 15 names give a last tile of 14.
            animTileMap_AnticipationLarge = new AnimatingTileMap(
                pTileMap_AnticipationLarge,
                pTileMap_AnticipationLarge, // We're using the pTileMap_AnticipationLarge to drive the pTileMap_AnticipationLarge animation
                0,								// We want to start with the first tile from the pTileMap_AnticipationLarge
                0,								// pTileMap_AnticipationLarge may be overwritten on a per-symbol basis, but we start with 0
                tileNames_AnticipationLarge.Length - 1, // We want to end with the last tile from the pTileMap_AnticipationLarge
                16, // Meant to match the sound frame rate.
                true, 	// loop over pTileMap_AnticipationLarge or play it back just once?
                0.0f, // Set to zero since we have the factory controlling when the animation begins.
                0, 0	// Offsets are zero, as graphics have been trimmed as far as possible
               );

            animTileMap_AnticipationSmall = new AnimatingTileMap(
                pTileMap_AnticipationSmall,
                pTileMap_AnticipationSmall,							            // start with the pTileMap_AnticipationSmall being informed by the pTileMap_AnticipationSmall
                0,													                        // We want to start with the first tile from the pTileMap_AnticipationSmall
                0,													                        // pTileMap_AnticipationSmall may be overwritten on a per-symbol basis, but we start with 0
                tileNames_AnticipationSmall.Length - 1,				        // We want to end with the last tile from the pTileMap_AnticipationSmall
                16, // Meant to match the sound frame rate.
                true,						    		                        // loop over pTileMap_AnticipationSmall or play it back just once?
                0.0f, // Set to zero since we have the factory controlling when the animation begins.
                0, 0									                        // Offsets are zero, as graphics have been trimmed as far as possible
               );

            // Runs at 12 frames per second, slower than the anticipation animations at 16.
            pAnim_BigWin = new AnimatingTileMap(
                pTileMap_BigWin,
                pTileMap_BigWin, // We're using the pTileMap_BigWin to drive the pAnim_BigWin animation
                0,								// We want to start with the first tile from the pTileMap_BigWin
                0,								// pTileMap_BigWin may be overwritten on a per-symbol basis, but we start with 0
                tileNames_BigWin.Length - 1, // We want to end with the last tile from the pTileMap_BigWin
                12, // Meant to match the sound frame rate.
                true, 	// loop over pTileMap_BigWin or play it back just once?
                0.0f, // Set to zero since we have the factory controlling when the animation begins.
                0, 0	// Offsets are zero, as graphics have been trimmed as far as possible
               );

            // Unlike the other animations this one is given a 6500 ms start offset, so it begins
            // 6.5 seconds into the sequence.
            pAnim_Fireworks = new AnimatingTileMap(
                pTileMap_Fireworks,
                pTileMap_Fireworks, // We're using the pTileMap_Fireworks to drive the pAnim_Fireworks animation
                0,								// We want to start with the first tile from the pTileMap_Fireworks
                0,								// pTileMap_Fireworks may be overwritten on a per-symbol basis, but we start with 0
                tileNames_Fireworks.Length - 1, // We want to end with the last tile from the pTileMap_Fireworks
                12, // Meant to match the sound frame rate.
                true, 	// loop over pTileMap_Fireworks or play it back just once?
                6500.0f, // Timing in milliseconds to start this fireworks animation during the overall sound track
                0, 0	// Offsets are zero, as graphics have been trimmed as far as possible
               );
            // Every font is taken from the "Fonts1" source and picked by its name prefix.
            pFont_BigWinAndTally = GetPhantomFont( "Fonts1", "BigWinAndTallyFont_" );
            pFont_BigWinNarrow = GetPhantomFont( "Fonts1", "BigWinFontNarrow_" );
            pFont_BurstLines = GetPhantomFont( "Fonts1", "BurstLinesFont_" );
            pFont_MessageBar = GetPhantomFont( "Fonts1", "MessageBarFont_" );
            pFont_SmallMeter = GetPhantomFont( "Fonts1", "SmallMeterFont_" );
            pFont_WinMeter = GetPhantomFont( "Fonts1", "WinMeterFont_" );
            pFont_WinMeterNarrow = GetPhantomFont( "Fonts1", "WinMeterFontNarrow_" );

            pParticle_TransitionGold = GetParticleSystem("TransitionGold");
            pParticle_TransitionGold2 = GetParticleSystem("TransitionGold2");

            // Only one bundle gets silent empty samples in place of loaded sounds, so callers can
            // still play every sound field without checking for null.
            if( !isQK2hack )
            {
                // Win line indexes do not follow the sound numbers in order: index 0 plays
                // WINLINE_5 and index 12 plays WINLINE_1.
                pSample_BonusWinLine[0] = GetPhantomSample( "JW2_BONUS_WINLINE_5", true );
                pSample_BonusWinLine[1] = GetPhantomSample( "JW2_BONUS_WINLINE_7", true );
                pSample_BonusWinLine[2] = GetPhantomSample( "JW2_BONUS_WINLINE_8", true );
                pSample_BonusWinLine[3] = GetPhantomSample( "JW2_BONUS_WINLINE_6", true );
                pSample_BonusWinLine[4] = GetPhantomSample( "JW2_BONUS_WINLINE_9", true );
                pSample_BonusWinLine[5] = GetPhantomSample( "JW2_BONUS_WINLINE_11", true );
                pSample_BonusWinLine[6] = GetPhantomSample( "JW2_BONUS_WINLINE_12", true );
                pSample_BonusWinLine[7] = GetPhantomSample( "JW2_BONUS_WINLINE_10", true );
                pSample_BonusWinLine[8] = GetPhantomSample( "JW2_BONUS_WINLINE_13", true );
                pSample_BonusWinLine[9] = GetPhantomSample( "JW2_BONUS_WINLINE_15", true );
                pSample_BonusWinLine[10] = GetPhantomSample( "JW2_BONUS_WINLINE_16", true );
                pSample_BonusWinLine[11] = GetPhantomSample( "JW2_BONUS_WINLINE_14", true );
                pSample_BonusWinLine[12] = GetPhantomSample( "JW2_BONUS_WINLINE_1", true );
                pSample_BonusWinLine[13] = GetPhantomSample( "JW2_BONUS_WINLINE_3", true );
                pSample_BonusWinLine[14] = GetPhantomSample( "JW2_BONUS_WINLINE_4", true );
                pSample_BonusWinLine[15] = GetPhantomSample( "JW2_BONUS_WINLINE_2", true );
                pSample_BigWin = GetPhantomSample( "BIG_WIN", true );
                pSample_ChunkReelStop = GetPhantomSample( "CHUNKREELSTOP", true );
                pSample_MoneyBurstTransCloseV4 = GetPhantomSample( "MONEYBURST_TRANS_CLOSE_v4", true );
                pSample_MoneyBurstTransitionOpen = GetPhantomSample( "MONEYBURST_TRANSITION_OPEN", true );

                pSample_help = GetPhantomSample("HELP_PAY_IN", true);
                // Only index 1 of each three-slot help sound array is filled here, and indexes 0
                // and 2 stay null on both paths.
                pSample_helpPrevious[1] = GetPhantomSample("BACK", true);
                pSample_helpReturnToGame[1] = GetPhantomSample("HELP_PAY_OUT", true);
                pSample_helpNext[1] = GetPhantomSample("FORWARD", true);

                pSample_MBFireworksSequence = GetPhantomSample("MBFireworksSequence", true);
            }
            else
            {
                pSample_BonusWinLine[0] = new PhantomSample();
                pSample_BonusWinLine[1] = new PhantomSample();
                pSample_BonusWinLine[2] = new PhantomSample();
                pSample_BonusWinLine[3] = new PhantomSample();
                pSample_BonusWinLine[4] = new PhantomSample();
                pSample_BonusWinLine[5] = new PhantomSample();
                pSample_BonusWinLine[6] = new PhantomSample();
                pSample_BonusWinLine[7] = new PhantomSample();
                pSample_BonusWinLine[8] = new PhantomSample();
                pSample_BonusWinLine[9] = new PhantomSample();
                pSample_BonusWinLine[10] = new PhantomSample();
                pSample_BonusWinLine[11] = new PhantomSample();
                pSample_BonusWinLine[12] = new PhantomSample();
                pSample_BonusWinLine[13] = new PhantomSample();
                pSample_BonusWinLine[14] = new PhantomSample();
                pSample_BonusWinLine[15] = new PhantomSample();
                pSample_BigWin = new PhantomSample();
                pSample_ChunkReelStop = new PhantomSample();
                pSample_MoneyBurstTransCloseV4 = new PhantomSample();
                pSample_MoneyBurstTransitionOpen = new PhantomSample();
                pSample_help = new PhantomSample();
                pSample_helpPrevious[1] = new PhantomSample();
                pSample_helpReturnToGame[1] = new PhantomSample();
                pSample_helpNext[1] = new PhantomSample();
                pSample_MBFireworksSequence = new PhantomSample();
            }
            // The reel stop sound is loaded on both paths, so the special bundle also has to
            // contain it.
            pSample_ReelStop = GetPhantomSample( "REELSTOP", true );

            // Screen positions for this bonus game come from this coordinate set.
            cl_HydraMoneyBurst = GetCoordLoader( "MoneyBurstBaseUnity_ScreenCoords" );
        }
    }
}
