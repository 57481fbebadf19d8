/*
 * Loads the textures, tile maps, animation sets, sound samples and loaders used by the Nile Lotus
 * game from an asset bundle, and exposes them as public fields for other classes such as the
 * infotext manager. InitializeAssets runs the base initialization first. It then builds numbered
 * frame names with PopulateStringArray, turns them into tile maps, and wraps those in
 * AnimatingTileMap objects for the base game and free spin symbol sets. In both symbol arrays,
 * entry 0 comes from the wild frames, entries 1 to 12 from the regular symbol map, and entry 13
 * from bonus frames.
 */
#region Using Statements


#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NileLotus
{
    /// <summary>
    /// Class for the Lotus variant asset map object
    /// </summary>
    public class NileLotusAssetMap : AssetMap
    {
        #region Public Properties
        // Textures
        public PhantomTexture pTexture_ReelPlateDrawable;
        public PhantomTexture pTexture_FreeSpinReelPlateDrawable;
        public PhantomTexture pTexture_FreeSpinInfoText;
        /// <summary>
        /// Eight help screen pages, loaded as HelpScreen01 through HelpScreen08.
        /// </summary>
        public PhantomTexture[] pTextures_PayglassPage = new PhantomTexture[8];
        /// <summary>
        /// The left and right border fields are loaded from the same ExtendedBorder texture.
        /// </summary>
        public PhantomTexture pTexture_BorderSpriteLeft;
        public PhantomTexture pTexture_BorderSpriteRight;

        // TileMaps
        public PhantomTileMap pTileMap_InfoText;
        public PhantomTileMap pTileMap_BonusHit;
        public PhantomTileMap pTileMap_WildTransDown;
        public PhantomTileMap pTileMap_WildTransUp;
        public PhantomTileMap pTileMap_SymbolAnticipation;
        public PhantomTileMap pTileMap_ReelAnticipation;
        public PhantomTileMap pTileMap_FSReelAnticipation;

        // Animating TileMaps
        public AnimatingTileMap pAnim_Glitter;
        /// <summary>
        /// Fourteen base-game animations: entry 0 from the wild frames, 1 to 12 from the main
        /// symbol tile map, and 13 from the bonus hit and trigger frames.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main;
        /// <summary>
        /// Fourteen free-spin counterparts built from the reveal tile maps, each with a 0 to 0
        /// range.
        /// </summary>
        public AnimatingTileMap[] pAnims_Free;

        // Samples
        public PhantomSample[] pSamples_BonusTrigger = new PhantomSample[3];
        public PhantomSample pSample_Bangup;
        public PhantomSample pSample_Stinger;
        public PhantomSample pSample_Ending;
        public PhantomSample pSample_FreeSpinLoop;
        public PhantomSample pSample_Anticipation;
        public PhantomSample pSample_Ambience;
        public PhantomSample pSample_WildTransition;
        
        // Math Loader
        public MathLoader ml_NileLotus;
        /// <summary>
        /// Coordinate loader for the NileLotus_Unity layout; the infotext manager reads rect 17
        /// from it.
        /// </summary>
        public CoordLoader cl_NileLotus;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the Nile Lotus asset map
        /// </summary>
        /// <param name="pBundle">Asset Bundle with Specified Assets</param>
        public NileLotusAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight )
            : base(pBundle, stageWidth, stageHeight, true)
        {

        }
        #endregion

        /// <summary>
        /// Create string array of base strings for animation names
        /// </summary>
        /// <param name="strArray">String Array to Hold Animations</param>
        /// <param name="baseName">Base Name of Animation</param>
        private void PopulateStringArray( string[] strArray, string baseName )
        {
            // Fills every slot with baseName, an underscore and a one-based number, padded to two
            // digits below ten. For "Glitter" and six slots this gives Glitter_01 to Glitter_06.
            // For 24 slots the tenth name ends in _10, with no padding.
            for( int j = 0; j < strArray.Length; j++ )
            {
                strArray[j] = baseName + "_";

                if( j < 9 )
                {
                    strArray[j] += "0";
                }

                strArray[j] += ( j + 1 ).ToString();
            }
        }

        /// <summary>
        /// Protected function for initializing all of the assets for the Hydra style games
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // Initialize Payglass Textures
            for( int i = 1; i <= pTextures_PayglassPage.Length; i++ )
                pTextures_PayglassPage[i - 1] = GetPhantomTextureFromJSON( "HelpScreen0" + i.ToString(), 1280, 720 );

            // Set Background Textures
            pTexture_ReelPlateDrawable = GetPhantomTextureFromJSON( "BaseBackground", 1280, 720 );
            pTexture_FreeSpinReelPlateDrawable = GetPhantomTextureFromJSON( "FSBackground", 1280, 720 );
            
            pTexture_BorderSpriteLeft = GetPhantomTextureFromJSON("ExtendedBorder", 1280, 720);
            pTexture_BorderSpriteRight = GetPhantomTextureFromJSON("ExtendedBorder", 1280, 720);

            // Initialize Glitter
            string[] strTemp = new string[6];
            // Six glitter frames become one tile map, passed as both tile maps of the animation;
            // the 5 equals six minus one, matching the Length - 1 value passed for the wild
            // animation below.
            PopulateStringArray( strTemp, "Glitter" );
            PhantomTileMap pTileMapTemp = GetPhantomTileMap( strTemp );
            pAnim_Glitter = new AnimatingTileMap( pTileMapTemp, pTileMapTemp, 0, 0, 5, 4.75f );

            // Info Text
            strTemp = new string[6];
            // The six info text frames stay a plain tile map; NileLotusInfotextManager shows one
            // tile of it at a time.
            PopulateStringArray( strTemp, "InfoText" );
            pTileMap_InfoText = GetPhantomTileMap( strTemp );

            // FreeSpin Info Text
            pTexture_FreeSpinInfoText = GetPhantomTextureFromJSON( "FSInfoText" );

            // Wild Transition Animations
            strTemp = new string[24];
            // The wild transition down and up sets each get 24 frames, named _01 to _24.
            PopulateStringArray(strTemp, "WildTransDownSymbol" );
            pTileMap_WildTransDown = GetPhantomTileMap(strTemp);

            strTemp = new string[24];
            PopulateStringArray(strTemp, "WildTransUpSymbol");
            pTileMap_WildTransUp = GetPhantomTileMap(strTemp);

            // Initialize Anticipation Sets
            strTemp = new string[14];
            // Each anticipation set uses 14 frames.
            PopulateStringArray( strTemp, "AnticipationAnimSymbol" );
            pTileMap_SymbolAnticipation = GetPhantomTileMap( strTemp );

            strTemp = new string[14];
            PopulateStringArray( strTemp, "AniticipationReel" );
            pTileMap_ReelAnticipation = GetPhantomTileMap( strTemp );

            strTemp = new string[14];
            PopulateStringArray( strTemp, "FSAnticipationReel" );
            pTileMap_FSReelAnticipation = GetPhantomTileMap( strTemp );

            // Initialize Regular Symbol Animations
            string[] strJ = new string[] { "JSymbol",
                                           "QueenSymbol",
                                           "RowSymbol",
                                           "RingSymbol",
                                           "FruitSymbol",
                                           "HippoSymbol",
                                           "BirdSymbol",
                                           "FlowersSymbol",
                                           "PaddleSymbol",
                                           "ASymbol",
                                           "KSymbol",
                                           "QSymbol",
                                           "JSymbol", // Base and FS assets have "JSymbol" locations reversed
                                           "JSymbol" // Another offset for FS assets
                                         };
            // One tile per name, so tile i matches entry i of strJ; pAnims_Main reads only tiles 1
            // to 12 of this map, because slots 0 and 13 are filled by the wild and bonus
            // animations.
            PhantomTileMap pTileMap_BaseGame_MainSymbols = GetPhantomTileMap(strJ);

            string[] strK = new string[] { "JRevealSymbol",
                                           "QueenRevealSymbol",
                                           "RowRevealSymbol",
                                           "RingRevealSymbol",
                                           "FruitRevealSymbol",
                                           "HippoRevealSymbol",
                                           "BirdRevealSymbol",
                                           "FlowersRevealSymbol",
                                           "PaddleRevealSymbol",
                                           "ARevealSymbol",
                                           "KRevealSymbol",
                                           "QRevealSymbol",
                                           "JRevealSymbol", // Base and FS assets have "JSymbol" locations reversed
                                           "JRevealSymbol" // Another offset for FS assets
                                         };
            // Same layout as strJ with the reveal names; pAnims_Free reads tiles 1 to 12.
            PhantomTileMap pTileMap_BaseGame_MainSymbolsRevealed = GetPhantomTileMap(strK);

            // 24 names, WildAnimRevealSymbol_01 to _24, so strWildJ.Length - 1 below is 23.
            string[] strWildJ = new string[4 * 6]; // 4 Sets of 6 Animations
            PopulateStringArray( strWildJ, "WildAnimRevealSymbol" );
            PhantomTileMap pTileMap_BaseGame_WildSymbol = GetPhantomTileMap(strWildJ);

            // 36 names, BonusTriggerSymbol_01 to _36; for pAnims_Main[13] this makes 36 - 1 - 12 =
            // 23 and 36 - 1 = 35.
            string[] strTriggerSymbols = new string[6 * 6]; // Make room to deal with some offset issues when populating bonus anim sets
            PopulateStringArray(strTriggerSymbols, "BonusTriggerSymbol");
            PhantomTileMap pTileMap_BaseGame_BonusFrames = GetPhantomTileMap(strTriggerSymbols);

         	string[] strBonusHit = new string[] { "BonusSymbol" };
            // This BonusSymbol tile map is captured by pAnims_Main[13] before the field is
            // reassigned further down.
            pTileMap_BonusHit = GetPhantomTileMap( strBonusHit );

            string[] strStaticBonus = new string[] { "BonusRevealSymbol" };
            PhantomTileMap pTileMap_BaseGame_BonusSymbol = GetPhantomTileMap(strStaticBonus);

            // Initialize Regular Animating TileMaps
            pAnims_Main = new AnimatingTileMap[14];
            pAnims_Main[1] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 1, 0, 0, 16.0f);
            pAnims_Main[2] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 2, 0, 0, 16.0f);
            pAnims_Main[3] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 3, 0, 0, 16.0f);
            pAnims_Main[4] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 4, 0, 0, 16.0f);
            pAnims_Main[5] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 5, 0, 0, 16.0f);
            pAnims_Main[6] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 6, 0, 0, 16.0f);
            pAnims_Main[7] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 7, 0, 0, 16.0f);
            pAnims_Main[8] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 8, 0, 0, 16.0f);
            pAnims_Main[9] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 9, 0, 0, 16.0f);
            pAnims_Main[10] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 10, 0, 0, 16.0f);
            pAnims_Main[11] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 11, 0, 0, 16.0f);
            pAnims_Main[12] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbols, null, 12, 0, 0, 16.0f);
            // The wild and bonus entries take their frame bounds from the name array lengths, so
            // resizing those arrays changes these animations too.
            pAnims_Main[0] = new AnimatingTileMap(pTileMap_BaseGame_WildSymbol, pTileMap_BaseGame_WildSymbol, 0, 0, strWildJ.Length - 1, 12f);
            pAnims_Main[13] = new AnimatingTileMap(pTileMap_BonusHit, pTileMap_BaseGame_BonusFrames, 0, strTriggerSymbols.Length - 1 - 12, strTriggerSymbols.Length - 1, 12.0f);

            pAnims_Free = new AnimatingTileMap[14];
            pAnims_Free[1] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 1, 0, 0, 16.0f);
            pAnims_Free[2] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 2, 0, 0, 16.0f);
            pAnims_Free[3] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 3, 0, 0, 16.0f);
            pAnims_Free[4] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 4, 0, 0, 16.0f);
            pAnims_Free[5] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 5, 0, 0, 16.0f);
            pAnims_Free[6] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 6, 0, 0, 16.0f);
            pAnims_Free[7] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 7, 0, 0, 16.0f);
            pAnims_Free[8] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 8, 0, 0, 16.0f);
            pAnims_Free[9] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 9, 0, 0, 16.0f);
            pAnims_Free[10] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 10, 0, 0, 16.0f);
            pAnims_Free[11] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 11, 0, 0, 16.0f);
            pAnims_Free[12] = new AnimatingTileMap(pTileMap_BaseGame_MainSymbolsRevealed, null, 12, 0, 0, 16.0f);
            // The free spin wild and bonus use the same 0, 0, 0 pattern as the regular free
            // symbols, built from the wild tile map and the static BonusRevealSymbol map.
            pAnims_Free[0] = new AnimatingTileMap(pTileMap_BaseGame_WildSymbol, null, 0, 0, 0, 12.0f);
            pAnims_Free[13] = new AnimatingTileMap(pTileMap_BaseGame_BonusSymbol, null, 0, 0, 0, 12.0f);

            // Init Free Game Symbol Sets
            pTileMap_BonusHit = GetPhantomTileMap(strStaticBonus);

            // Init Audio
            pSamples_BonusTrigger[0] = GetPhantomSample("NileLotusTrigger1", true);
            // The three bonus trigger samples fill the three-slot array in order.
            pSamples_BonusTrigger[1] = GetPhantomSample("NileLotusTrigger2", true);
            pSamples_BonusTrigger[2] = GetPhantomSample("NileLotusTrigger3", true);
            pSample_Bangup = GetPhantomSample("BANGUP_SPARKLE_LOOP", true);
            pSample_Stinger = GetPhantomSample("BANGUP_SPARKLE_STINGER", true);
            pSample_Ending = GetPhantomSample("NileLotusEnding", true);
            pSample_FreeSpinLoop = GetPhantomSample("NileLotusBonusTune", true);
            pSample_Anticipation = GetPhantomSample("NileLotusAnticipation", true);
            pSample_Ambience = GetPhantomSample("NileLotusAmbienceREV", true);
            pSample_WildTransition = GetPhantomSample("NileLotus_WildTransition", true);
            
            // Get Math File from BaseGame Math
            ml_NileLotus = GetMathLoader();
            // ml_NileLotus comes from the base math loader; coordinates come from the
            // NileLotus_Unity loader.
            cl_NileLotus = GetCoordLoader("NileLotus_Unity");
        }
    }
}
