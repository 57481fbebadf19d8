/*
 * Loads this game's textures, symbol tile sheets, animations, particle systems, font, math data
 * and coordinates from the asset bundle into public fields, so other game code can read them by
 * name. The base AssetMap calls the overridden InitializeAssets, which fills every field through
 * the base class's lookup helpers. The tile index constants must match the order of the name
 * arrays passed to GetPhantomTileMap. pAnimTilemaps_Main then links each PandaBearSlotEnums symbol
 * id to a tile in either the normal or the gold sheet.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

/// <summary>
/// Contains a reference to all assets used by the game. 
/// This class needs to know where everything is in this game's asset bundles,
/// so it will be different for each game.
/// </summary>

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries.PandaBear
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PandaBearAssetMap : AssetMap
    {
        public PandaBearAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        private const int NUMBER_OF_NON_ALPHA_SHEETS = 2;
        private const int NUMBER_OF_INFO_TEXTS = 8;
        private const int NUMBER_OF_WILD_SYMBOLS = 4;
        /// <summary>
        /// Normal tile indices are positions in the symbolTileNames array built in
        /// InitializeAssets, and they equal PandaBearSlotEnums ids 0 to 12.
        /// </summary>
        private const int WILD_TILE_INDEX = 0;
        private const int PANDA_TILE_INDEX = 1;
        private const int PAGODA_TILE_INDEX = 2;
        private const int RED_PANDA_TILE_INDEX = 3;
        private const int PARASOL_TILE_INDEX = 4;
        private const int BAMBOO_TILE_INDEX = 5;
        private const int LANTERN_TILE_INDEX = 6;
        private const int ACE_TILE_INDEX = 7;
        private const int KING_TILE_INDEX = 8;
        private const int QUEEN_TILE_INDEX = 9;
        private const int JACK_TILE_INDEX = 10;
        private const int TEN_TILE_INDEX = 11;
        private const int NINE_TILE_INDEX = 12;
        /// <summary>
        /// Gold tile indices follow the symbolGoldTileNames order, where parasol (3) comes before
        /// red panda (4), the reverse of the normal sheet.
        /// </summary>
        private const int WILD_GOLD_TILE_INDEX = 0;
        private const int PANDA_GOLD_TILE_INDEX = 1;
        private const int PAGODA_GOLD_TILE_INDEX = 2;
        private const int PARASOL_GOLD_TILE_INDEX = 3;
        private const int RED_PANDA_GOLD_TILE_INDEX = 4;
        private const int BAMBOO_GOLD_TILE_INDEX = 5;
        private const int LANTERN_GOLD_TILE_INDEX = 6;

        //================ Textures BEGIN ========================//
        private const string AE_BONUS_ANIMATION = "BonusAnim";
        private const string AE_PANDA_ANIMATION = "GreenPandaAnim";
        private const string AE_GOLD_PANDA_ANIMATION = "FSGreenPandaAnim";
        private const string PARTICLE_GOLD_WILD_ANIMATION = "FSWildAnim";
        private const string PARTICLE_WILD_ANIMATION = "WildAnim";
        private const string COORDS = "PandaBearHD_Unity";
        public PhantomTexture[] pTextures_HelpPages;
        public PhantomTexture pTexture_ReelPlateDrawable;
        public PhantomTexture pTexture_FSReelPlateDrawable;
        public PhantomTexture pTexture_Background;
        public PhantomTexture pTexture_BambooBackground;
        public PhantomTexture pTexture_FSInfotext;
        public PhantomTileMap pTileMap_MainSymbols;
        public PhantomTileMap pTileMap_InfoText;
        public PhantomTileMap pTileMap_MainGoldSymbols;
        //================ Textures END ==========================//

        //================ AE Animations BEGIN ===================//
        public AnimatingAEComposition ae_BonusAnim;
        public AnimatingAEComposition ae_PandaAnim;
        public AnimatingAEComposition ae_GoldPandaAnim;
        //================ AE Animations END =====================//

        //================== Particles ===========================//
        //================ Particle Animations BEGIN =============//
        public PhantomParticleSystem particle_GoldWildAnimation;
        /// <summary>
        /// Holds one particle system per wild symbol, NUMBER_OF_WILD_SYMBOLS (4) in all, filled in
        /// InitializeAssets.
        /// </summary>
        public PhantomParticleSystem[] particle_WildAnimation = new PhantomParticleSystem[PandaBearAssetMap.NUMBER_OF_WILD_SYMBOLS];
        public PhantomParticleSystem particle_BonusAnimation;
        //================ Particle Animations END ===============//

        //================ Fonts BEGIN ==========================//
        public PhantomFont pFont_InfoBoxWin;
        //================ Fonts END ===========================//

        public MathLoader mathLoader_GC;
        public CoordLoader coordLoader;
        /// <summary>
        /// Indexed by PandaBearSlotEnums symbol id and sized by SYMBOL_COUNT (27).
        /// </summary>
        public AnimatingTileMap[] pAnimTilemaps_Main;

        private string[] uniqueIds;

        /// <summary>
        /// Runs the loads in dependency order: the tile maps must exist before the AnimatingTileMap
        /// entries that refer to them are built.
        /// </summary>
        protected override void InitializeAssets()
        {
            pTexture_Background = GetPhantomTextureFromJSON("Background");
            pTexture_BambooBackground = GetPhantomTextureFromJSON("BambooBackground");

            pTexture_ReelPlateDrawable = GetPhantomTextureFromJSON("Reels");
            // Both reel-plate fields are loaded from the same "Reels" entry.
            pTexture_FSReelPlateDrawable = GetPhantomTextureFromJSON("Reels");

            pTexture_FSInfotext = GetPhantomTextureFromJSON("FSInfotext");

            // The order of these names sets tile positions, so it must stay in step with the
            // *_TILE_INDEX constants.
            string[] symbolTileNames = new string[] { 
            "WildSymbol",
            "GreenPandaSymbol",
            "PagodaSymbol",
            "RedPandaSymbol",
            "ParasolSymbol",
            "BambooSymbol",
            "LanternSymbol",
            "ASymbol",
            "KSymbol",
            "QSymbol",
            "JSymbol",
            "TenSymbol",
            "NineSymbol" };
            pTileMap_MainSymbols = GetPhantomTileMap(symbolTileNames);

            string[] symbolGoldTileNames = new string[] {
            "FSWildSymbol",
            "FSPandaSymbol",
            "FSPagodaSymbol",
            "FSParasolSymbol",
            "FSRedPandaSymbol",
            "FSBambooSymbol",
            "FSLanternSymbol"
            };
            pTileMap_MainGoldSymbols = GetPhantomTileMap(symbolGoldTileNames);

            string[] infoTextNames = new string[NUMBER_OF_INFO_TEXTS];
            int i;
            // Builds names from 1, not 0: i = 1 gives "Infotext_01" and i = 8 gives "Infotext_08".
            // The fixed "0" prefix gives two-digit names only while NUMBER_OF_INFO_TEXTS stays at
            // 9 or below.
            for (i = 1; i <= NUMBER_OF_INFO_TEXTS; i++)
            {
                infoTextNames[i - 1] = "Infotext_0" + i.ToString();
            }
            pTileMap_InfoText = GetPhantomTileMap(infoTextNames);

            ae_BonusAnim = GetAeComposition(AE_BONUS_ANIMATION);
            ae_PandaAnim = GetAeComposition(AE_PANDA_ANIMATION);
            ae_GoldPandaAnim = GetAeComposition(AE_GOLD_PANDA_ANIMATION);

            particle_GoldWildAnimation = GetParticleSystem(PARTICLE_GOLD_WILD_ANIMATION);
            for(i = 0; i < PandaBearAssetMap.NUMBER_OF_WILD_SYMBOLS; i++)
            {
                // Each slot gets the result of its own Clone call on the loaded "WildAnim" system,
                // not the shared object, and turns on new-style clipping for it.
                particle_WildAnimation[i] = GetParticleSystem(PARTICLE_WILD_ANIMATION).Clone();
                particle_WildAnimation[i].ActivateNewStyleClipping();
            }

            pAnimTilemaps_Main = new AnimatingTileMap[PandaBearSlotEnums.SYMBOL_COUNT];
            pAnimTilemaps_Main[WILD_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, WILD_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[PANDA_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, PANDA_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[PAGODA_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, PAGODA_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[RED_PANDA_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, RED_PANDA_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[PARASOL_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, PARASOL_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[BAMBOO_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, BAMBOO_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[LANTERN_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, LANTERN_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[ACE_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, ACE_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[KING_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, KING_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[QUEEN_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, QUEEN_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[JACK_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, JACK_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[TEN_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, TEN_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[NINE_TILE_INDEX] =  new AnimatingTileMap(pTileMap_MainSymbols, null, NINE_TILE_INDEX, 0, 0, 16);
            // The bonus symbol is built with no tile map and tile index -1.
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_BONUS] =  new AnimatingTileMap(null, null, -1, 0, 0, 16);
            // Gold symbols use enum ids 13 to 19 but index the gold sheet from 0.
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_GOLD_WILD] =  new AnimatingTileMap(pTileMap_MainGoldSymbols, null, WILD_GOLD_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_GOLD_PANDA] =  new AnimatingTileMap(pTileMap_MainGoldSymbols, null, PANDA_GOLD_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_GOLD_PAGODA] =  new AnimatingTileMap(pTileMap_MainGoldSymbols, null, PAGODA_GOLD_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_GOLD_PARASOL] =  new AnimatingTileMap(pTileMap_MainGoldSymbols, null, PARASOL_GOLD_TILE_INDEX, 0, 0, 16);
            // Red panda takes gold tile 4 and parasol takes gold tile 3, following the gold sheet
            // order.
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_GOLD_RED_PANDA] =  new AnimatingTileMap(pTileMap_MainGoldSymbols, null, RED_PANDA_GOLD_TILE_INDEX, 0, 0, 16);
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_GOLD_BAMBOO] =  new AnimatingTileMap(pTileMap_MainGoldSymbols, null, BAMBOO_GOLD_TILE_INDEX, 0, 0, 16);
            // Indices 20 to 25 (the golden card symbols) are not assigned here and stay null.
            pAnimTilemaps_Main[PandaBearSlotEnums.SYMBOL_GOLD_LANTERN] =  new AnimatingTileMap(pTileMap_MainGoldSymbols, null, LANTERN_GOLD_TILE_INDEX, 0, 0, 16);

            pFont_InfoBoxWin = GetPhantomFont("Fonts1", "InfoboxWinFont_");

            mathLoader_GC = GetMathLoader();
            coordLoader = GetCoordLoader(COORDS);
        }
    }
}
