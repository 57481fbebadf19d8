/*
 * Loads and holds the sounds, textures, tile maps, AE compositions and animated symbols that the
 * Wild Shootout HD slot uses, fetching each one by name through the AssetMap helper methods.
 * InitializeAssets runs the base setup and then the Setup methods in a fixed order. Each Setup
 * method fills its own public fields, which other code reads afterward. Base-game and free-spin
 * assets come in matching pairs, with the free-spin names carrying an FS prefix. Two-element
 * arrays hold the base version at index 0 and the free-spin version at index 1. The single asset
 * fields stay null until InitializeAssets has run.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Whisper.Utils;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.WildShootoutHD {
    /**
    * A class that extends AssetMap and defines all the assets needed for Wild Shootout.
    */
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    
    public class WildShootoutAssetMapHD : AssetMap
    {
        // samples
        public PhantomSample pSample_WS_SLOT_INTRO;
        public PhantomSample pSample_BONUS_MUSIC_END;
        public PhantomSample pSample_BONUS_MUSIC_LOOP;
        public PhantomSample pSample_BONUS_TALLY;
        public PhantomSample pSample_EXP_WILD_BASE_GAME;
        public PhantomSample pSample_EXP_WILD_FREESPIN;
        public PhantomSample pSample_WILD_GUNSHOT;

        /// <summary>
        /// These sample arrays are allocated here at their final sizes, and SetupSounds only fills
        /// their slots, so the indices it uses (0–4, 0–11 and 0–2) must match these lengths.
        /// </summary>
        public PhantomSample[] pSample_BONUS_TRIGGER = new PhantomSample[5];
        public PhantomSample[] pSample_REELSPIN = new PhantomSample[12];
        public PhantomSample[] pSample_WILD_SHOOTOUT_INTRO_LOOP = new PhantomSample[3];
        
        // textures
        public PhantomTexture pTexture_Background;
        public PhantomTexture pTexture_FSBackground;
        public PhantomTexture pTexture_Help01Text01;
        public PhantomTexture pTexture_Help01Text02;
        public PhantomTexture pTexture_Help01Text03;
        public PhantomTexture pTexture_Help02Text01;
        public PhantomTexture pTexture_Help02Text02;
        public PhantomTexture pTexture_Help03Text01;
        public PhantomTexture pTexture_Help03Text02;
        public PhantomTexture pTexture_Help04Text01;
        public PhantomTexture pTexture_Help04Text02;
        public PhantomTexture pTexture_Help04Text03;
        public PhantomTexture pTexture_HelpBasePaylines01;
        public PhantomTexture pTexture_HelpBasePaylines02;
        public PhantomTexture pTexture_HelpFSPaylines01;
        public PhantomTexture pTexture_HelpFSPaylines02;
        public PhantomTexture pTexture_HelpBackground;
        public PhantomTexture pTexture_HelpPageShootOutLogo;
        public PhantomTexture pTexture_WinLines;  
        public PhantomTexture pTexture_WinRules;
        public PhantomTexture pTexture_Wood;

        // tilemaps
        public PhantomTileMap pTileMap_MainStaticSymbols;  
        public PhantomTileMap pTileMap_FreeStaticSymbols;  
        public PhantomTileMap pTileMap_SheriffMainSymbolTop;
        public PhantomTileMap pTileMap_SheriffMainSymbolBottom;
        public PhantomTileMap pTileMap_SheriffFreeSymbolTop;
        public PhantomTileMap pTileMap_SheriffFreeSymbolBottom;
        public PhantomTileMap pTileMap_BadgeSymbolFullMain;
        public PhantomTileMap pTileMap_BadgeSymbolFullFree;
        public PhantomTileMap pTileMap_WildSymbolFullMain;
        public PhantomTileMap pTileMap_WildSymbolFullFree;
        /// <summary>
        /// Allocated in SetupTextures with six reel frame textures, SherrifFrameReel01 at index 0
        /// through SherrifFrameReel06 at index 5.
        /// </summary>
        public PhantomTexture[] pTexture_SherrifFrameReel;

        //composition
        public AnimatingAEComposition aeComp_BonusHitAECompData;
        public AnimatingAEComposition aeComp_BonusTriggerAECompData;
        public AnimatingAEComposition aeComp_FSBonusHitAECompData;         
        public AnimatingAEComposition aeComp_FSBonusTriggerAECompData;     
        public AnimatingAEComposition aeComp_FSWildAECompData;             
        public AnimatingAEComposition aeComp_WildAECompData;               
        public AnimatingAEComposition aeComp_SheriffWildTextAECompData;    

        /// <summary>
        /// Both arrays are built in SetupAEComps with two entries: index 0 holds the base-game
        /// composition and index 1 the FS free-spin one.
        /// </summary>
        public AnimatingAEComposition[] aeComp_BackgroundAECompData;     
        public AnimatingAEComposition[] aeComp_SheriffWildCompData;        

        /// <summary>
        /// Each array has seventeen animated symbol entries, one array for the base game and one
        /// for free spins, built in SetupAnimatedTileMaps from the tile map fields.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main;
        public AnimatingTileMap[] pAnims_Free;

        // loaders
        public CoordLoader coordLoader;
        public MathLoader mathLoader;
        
        /// <summary>
        /// Passes the bundle and stage size, along with true, to AssetMap. The body is empty, so no
        /// asset is fetched here; the fields are set only by InitializeAssets.
        /// </summary>
        public WildShootoutAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
            
        }

        protected override void InitializeAssets()
        {
            // The base initialization runs first, and then each Setup step fills its own group of
            // fields.
            base.InitializeAssets();

            SetupLoaders();
            SetupTextures();
            // SetupTileMaps must run before SetupAnimatedTileMaps, which reads the tile map
            // fields; if the order were reversed, every AnimatingTileMap would be built from a
            // null tile map.
            SetupTileMaps();
            SetupFonts();
            SetupSounds();
            SetupAEComps();
            SetupAnimatedTileMaps();
            SetupParticles();
        }

        private void SetupLoaders()
        {
            // The coordinate loader is looked up under the name WildShootout_UnityHD, while the
            // math loader is fetched without a name.
            coordLoader = GetCoordLoader("WildShootout_UnityHD");
            mathLoader = GetMathLoader();
        }

        /// <summary>
        /// Has no body, so this map sets up no particle assets.
        /// </summary>
        private void SetupParticles()
        {
        }

        private void SetupTextures()
        {
            // Each texture is fetched by its name through GetPhantomTextureFromJSON and stored in
            // the field whose suffix matches that name.
            pTexture_Background = GetPhantomTextureFromJSON("Background");
            pTexture_FSBackground = GetPhantomTextureFromJSON("FSBackground");
            pTexture_WinLines = GetPhantomTextureFromJSON("WinLines");
            pTexture_WinRules = GetPhantomTextureFromJSON("WinRules");
            pTexture_Wood = GetPhantomTextureFromJSON("Wood");
            pTexture_HelpPageShootOutLogo = GetPhantomTextureFromJSON("HelpPageShootOutLogo");
            pTexture_Help01Text01 = GetPhantomTextureFromJSON("Help01Text01");
            pTexture_Help01Text02 = GetPhantomTextureFromJSON("Help01Text02");
            pTexture_Help01Text03 = GetPhantomTextureFromJSON("Help01Text03");
            pTexture_Help02Text01 = GetPhantomTextureFromJSON("Help02Text01");
            pTexture_Help02Text02 = GetPhantomTextureFromJSON("Help02Text02");
            pTexture_Help03Text01 = GetPhantomTextureFromJSON("Help03Text01");
            pTexture_Help03Text02 = GetPhantomTextureFromJSON("Help03Text02");
            pTexture_Help04Text01 = GetPhantomTextureFromJSON("Help04Text01");
            pTexture_Help04Text02 = GetPhantomTextureFromJSON("Help04Text02");
            pTexture_Help04Text03 = GetPhantomTextureFromJSON("Help04Text03");
            pTexture_HelpBasePaylines01 = GetPhantomTextureFromJSON("HelpBasePaylines01");
            pTexture_HelpBasePaylines02 = GetPhantomTextureFromJSON("HelpBasePaylines02");
            pTexture_HelpFSPaylines01 = GetPhantomTextureFromJSON("HelpFSPaylines01");
            pTexture_HelpFSPaylines02 = GetPhantomTextureFromJSON("HelpFSPaylines02");
            pTexture_HelpBackground = GetPhantomTextureFromJSON("HelpBackground");

            // The six reel frame textures go into a new array in name order, so index n holds
            // SherrifFrameReel0(n+1); for example, index 2 holds SherrifFrameReel03.
            pTexture_SherrifFrameReel = new [] { GetPhantomTextureFromJSON("SherrifFrameReel01"), GetPhantomTextureFromJSON("SherrifFrameReel02"), GetPhantomTextureFromJSON("SherrifFrameReel03"), GetPhantomTextureFromJSON("SherrifFrameReel04"), GetPhantomTextureFromJSON("SherrifFrameReel05"), GetPhantomTextureFromJSON("SherrifFrameReel06") };
        }

        private void SetupAEComps()
        {
            aeComp_BonusHitAECompData = GetAeComposition("BonusHitAECompData");
            aeComp_BonusTriggerAECompData = GetAeComposition("BonusTriggerAECompData");
            aeComp_FSBonusHitAECompData = GetAeComposition("FSBonusHitAECompData");
            aeComp_FSBonusTriggerAECompData = GetAeComposition("FSBonusTriggerAECompData"); 
            aeComp_BonusTriggerAECompData = GetAeComposition("BonusTriggerAECompData");
            aeComp_SheriffWildTextAECompData = GetAeComposition("SheriffWildTextAECompData");
            aeComp_FSWildAECompData = GetAeComposition("FSWildAECompData");
            aeComp_WildAECompData = GetAeComposition("WildAECompData");

            // Index 0 takes the base-game sheriff wild composition and index 1 the FS version,
            // following the base/free pairing used across this map.
            aeComp_SheriffWildCompData = new AnimatingAEComposition[2];
            aeComp_SheriffWildCompData[0] = GetAeComposition("SheriffWildAECompData");
            aeComp_SheriffWildCompData[1] = GetAeComposition("FSSheriffWildAECompData");

            aeComp_BackgroundAECompData = new AnimatingAEComposition[2];
            aeComp_BackgroundAECompData[0] = GetAeComposition("BackgroundAECompData");
            // Each background composition has its loop flag set right after it is fetched, so the
            // flag is already in place by the time the array is read.
            aeComp_BackgroundAECompData[0].SetLoopFlag(true, -1);
            aeComp_BackgroundAECompData[1] = GetAeComposition("FSBackgroundAECompData");
            aeComp_BackgroundAECompData[1].SetLoopFlag(true, -1);
        }

        /// <summary>
        /// The two static maps are built from the twelve-name lists at the bottom of the class,
        /// while each sheriff, badge and wild full-symbol map is built from an array holding a
        /// single name.
        /// </summary>
        private void SetupTileMaps()
        {
            // main static tile map setup
            pTileMap_MainStaticSymbols = GetPhantomTileMap(GetMainSymbolStringArray());
            // main freespin static tile map setup
            pTileMap_FreeStaticSymbols = GetPhantomTileMap(GetFreeSymbolStringArray());
            // Sheriff symbols setup
            pTileMap_SheriffMainSymbolTop = GetPhantomTileMap(new[] { "SherrifTopSymbol" });
            // The sheriff symbol is split into separate top and bottom maps, and each pair comes
            // in a base version and an FS free-spin version.
            pTileMap_SheriffMainSymbolBottom = GetPhantomTileMap(new[] { "SherrifBottomSymbol" });
            pTileMap_SheriffFreeSymbolTop = GetPhantomTileMap(new[] { "FSSherrifTopSymbol" });
            pTileMap_SheriffFreeSymbolBottom = GetPhantomTileMap(new[] { "FSSherrifBottomSymbol" });
            //Setup Full symbols
            pTileMap_BadgeSymbolFullMain = GetPhantomTileMap(new[] { "BadgeFullSymbol" });
            pTileMap_BadgeSymbolFullFree = GetPhantomTileMap(new[] { "FSBadgeFullSymbol" });
            pTileMap_WildSymbolFullMain = GetPhantomTileMap(new[] { "WildFullSymbol" });
            pTileMap_WildSymbolFullFree = GetPhantomTileMap(new[] { "FSWildFullSymbol" });
        }

        private void SetupAnimatedTileMaps()
        {
            // Slots 1–10 use the static map and pass their own slot number as the third argument.
            // Slot 0 uses the full wild map and slot 11 the full badge map, matching positions 0
            // and 11 of the twelve-name static list. Slots 12–16 reuse earlier sources: slots 12
            // and 15 the sheriff top map, slots 13 and 16 the sheriff bottom map, and slot 14 the
            // static map with argument 1, as in slot 1.
            pAnims_Main = new AnimatingTileMap[17];
            pAnims_Main[0] = new AnimatingTileMap(pTileMap_WildSymbolFullMain, null, 0, 0, 0, 16f);
            pAnims_Main[1] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 1, 0, 0, 16f);
            pAnims_Main[2] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 2, 0, 0, 16f);
            pAnims_Main[3] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 3, 0, 0, 16f);
            pAnims_Main[4] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 4, 0, 0, 16f);
            pAnims_Main[5] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 5, 0, 0, 16f);
            pAnims_Main[6] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 6, 0, 0, 16f);
            pAnims_Main[7] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 7, 0, 0, 16f);
            pAnims_Main[8] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 8, 0, 0, 16f);
            pAnims_Main[9] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 9, 0, 0, 16f);
            pAnims_Main[10] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 10, 0, 0, 16f);

            pAnims_Main[11] = new AnimatingTileMap(pTileMap_BadgeSymbolFullMain, null, 0, 0, 0, 16f);
            pAnims_Main[12] = new AnimatingTileMap(pTileMap_SheriffMainSymbolTop, null, 0, 0, 0, 16f);
            pAnims_Main[13] = new AnimatingTileMap(pTileMap_SheriffMainSymbolBottom, null, 0, 0, 0, 16f);
            pAnims_Main[14] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 1, 0, 0, 16f);
            pAnims_Main[15] = new AnimatingTileMap(pTileMap_SheriffMainSymbolTop, null, 0, 0, 0, 16f);
            pAnims_Main[16] = new AnimatingTileMap(pTileMap_SheriffMainSymbolBottom, null, 0, 0, 0, 16f);

            // Mirrors pAnims_Main slot for slot, replacing each base-game tile map with its
            // free-spin counterpart, so a given slot number stands for the same symbol role in
            // both arrays.
            pAnims_Free = new AnimatingTileMap[17];
            pAnims_Free[0] = new AnimatingTileMap(pTileMap_WildSymbolFullFree, null, 0, 0, 0, 16f);
            pAnims_Free[1] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 1, 0, 0, 16f);
            pAnims_Free[2] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 2, 0, 0, 16f);
            pAnims_Free[3] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 3, 0, 0, 16f);
            pAnims_Free[4] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 4, 0, 0, 16f);
            pAnims_Free[5] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 5, 0, 0, 16f);
            pAnims_Free[6] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 6, 0, 0, 16f);
            pAnims_Free[7] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 7, 0, 0, 16f);
            pAnims_Free[8] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 8, 0, 0, 16f);
            pAnims_Free[9] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 9, 0, 0, 16f);
            pAnims_Free[10] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 10, 0, 0, 16f);

            pAnims_Free[11] = new AnimatingTileMap(pTileMap_BadgeSymbolFullFree, null, 0, 0, 0, 16f);
            pAnims_Free[12] = new AnimatingTileMap(pTileMap_SheriffFreeSymbolTop, null, 0, 0, 0, 16f);
            pAnims_Free[13] = new AnimatingTileMap(pTileMap_SheriffFreeSymbolBottom, null, 0, 0, 0, 16f);
            pAnims_Free[14] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 1, 0, 0, 16f);
            pAnims_Free[15] = new AnimatingTileMap(pTileMap_SheriffFreeSymbolTop, null, 0, 0, 0, 16f);
            pAnims_Free[16] = new AnimatingTileMap(pTileMap_SheriffFreeSymbolBottom, null, 0, 0, 0, 16f);
        }


        private void SetupSounds()
        {
            // Every sample is requested with true as the second argument; single samples go into
            // their own fields and the rest into the arrays allocated at the field declarations.
            pSample_WS_SLOT_INTRO = GetPhantomSample("WS_SLOT_INTRO", true);
            pSample_BONUS_MUSIC_END = GetPhantomSample("BONUS_MUSIC_END", true);
            pSample_BONUS_MUSIC_LOOP = GetPhantomSample("BONUS_MUSIC_LOOP", true);
            pSample_BONUS_TALLY = GetPhantomSample("BONUS_TALLY", true);
            // The five trigger slots receive BONUS_TRIGGER_2, _4, _5, _4 and _5 in that order, so
            // slots 1 and 3 share one name and slots 2 and 4 share another.
            pSample_BONUS_TRIGGER[0] = GetPhantomSample("BONUS_TRIGGER_2", true);
            pSample_BONUS_TRIGGER[1] = GetPhantomSample("BONUS_TRIGGER_4", true);
            pSample_BONUS_TRIGGER[2] = GetPhantomSample("BONUS_TRIGGER_5", true);
            pSample_BONUS_TRIGGER[3] = GetPhantomSample("BONUS_TRIGGER_4", true);
            pSample_BONUS_TRIGGER[4] = GetPhantomSample("BONUS_TRIGGER_5", true);
            pSample_EXP_WILD_BASE_GAME = GetPhantomSample("EXP_WILD_BASE_GAME", true);
            pSample_EXP_WILD_FREESPIN = GetPhantomSample("EXP_WILD_FREESPIN", true);
            // The reel spin sample names count from 1, but the array counts from 0, so REELSPIN1
            // lands at index 0 and REELSPIN12 at index 11.
            pSample_REELSPIN[0] = GetPhantomSample("REELSPIN1", true);
            pSample_REELSPIN[1] = GetPhantomSample("REELSPIN2", true);
            pSample_REELSPIN[2] = GetPhantomSample("REELSPIN3", true);
            pSample_REELSPIN[3] = GetPhantomSample("REELSPIN4", true);
            pSample_REELSPIN[4] = GetPhantomSample("REELSPIN5", true);
            pSample_REELSPIN[5] = GetPhantomSample("REELSPIN6", true);
            pSample_REELSPIN[6] = GetPhantomSample("REELSPIN7", true);
            pSample_REELSPIN[7] = GetPhantomSample("REELSPIN8", true);
            pSample_REELSPIN[8] = GetPhantomSample("REELSPIN9", true);
            pSample_REELSPIN[9] = GetPhantomSample("REELSPIN10", true);
            pSample_REELSPIN[10] = GetPhantomSample("REELSPIN11", true);
            pSample_REELSPIN[11] = GetPhantomSample("REELSPIN12", true);
            pSample_WILD_GUNSHOT = GetPhantomSample("WILD_GUNSHOT", true);
            // The same offset applies here: INTRO1 goes to index 0 and INTRO3 to index 2.
            pSample_WILD_SHOOTOUT_INTRO_LOOP[0] = GetPhantomSample("WILD_SHOOTOUT_INTRO1_LOOP", true);
            pSample_WILD_SHOOTOUT_INTRO_LOOP[1] = GetPhantomSample("WILD_SHOOTOUT_INTRO2_LOOP", true);
            pSample_WILD_SHOOTOUT_INTRO_LOOP[2] = GetPhantomSample("WILD_SHOOTOUT_INTRO3_LOOP", true);
        }

        /// <summary>
        /// Has no body, so this map sets up no fonts.
        /// </summary>
        private void SetupFonts()
        {
        }

        /// <summary>
        /// Returns the twelve base-game symbol names, building a new array on each call. Their
        /// order is kept in step with GetFreeSymbolStringArray, so the same position names the same
        /// symbol in both lists.
        /// </summary>
        private string[] GetMainSymbolStringArray()
        {
            return new [] {"WildSymbol", "SherrifSymbol", "BanditSymbol", "LadySymbol", "BulletsSymbol", "LootSymbol", "HatSymbol", "SpadeSymbol", "DiamondSymbol", "ClubSymbol", "HeartSymbol", "BadgeSymbol" };
        }

        /// <summary>
        /// Free-spin counterpart of GetMainSymbolStringArray, with the same twelve names in the
        /// same order and each one prefixed with FS.
        /// </summary>
        private string[] GetFreeSymbolStringArray()
        {
            return new [] { "FSWildSymbol", "FSSherrifSymbol", "FSBanditSymbol", "FSLadySymbol", "FSBulletsSymbol", "FSLootSymbol", "FSHatSymbol", "FSSpadeSymbol", "FSDiamondSymbol", "FSClubSymbol", "FSHeartSymbol", "FSBadgeSymbol" };
        }
    }
}
