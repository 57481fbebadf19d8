/*
 * Loads the game's graphics, animations, particle systems, fonts and sounds from an asset bundle
 * into public fields, and builds the sprites and cell grid for the win-stack display.
 * InitializeAssets runs the loading: it fetches the coordinate and math loaders first, then runs
 * each setup step, which fills its own group of fields. The public Get methods create new sprites
 * on every call, reading positions from coordLoader and fonts from the font fields, so they work
 * only after InitializeAssets has run. The six-entry jackpot arrays share one order across
 * compositions and particles: Major, Minor A, Minor B, Mini A, Mini B, Mini C.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.PirateQueenHD {
    using RENNOTIA.Foundation.Slot.Hydra.BladeHD;
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PirateQueenHDAssetMap : AssetMap, IWinstackAssets {
        private const string _DOC_COORDS = "PirateQueenHDcoords";
        private const float _STANDARD_FRAMERATE = 16f;
        public AnimatingTileMap[] pAnims_MainSymbols;
        public AnimatingTileMap[] pAnims_FreeSymbols;
        public AnimatingTileMap[] pAnims_JackPotSymbols;
        public AnimatingTileMap[] pAnims_JackPotSymbolsFS;
        public AnimatingAEComposition pAEComp_PLT_BG;
        public AnimatingAEComposition pAEComp_PLT_FS;
        public AnimatingAEComposition[] pAEComp_Paycharts;
        public AnimatingAEComposition pAEComp_SYM_Bonus;
        public AnimatingAEComposition pAEComp_SYM_BonusHit;
        public AnimatingAEComposition pAEComp_SYM_Wild;
        public AnimatingAEComposition[] pAEComp_WIN_JP_BackBG;
        public AnimatingAEComposition[] pAEComp_WIN_JP_ReelBG;
        public AnimatingAEComposition[] pAEComp_WIN_JP_Text;
        public AnimatingAEComposition[] pAEComp_WIN_JP_MeterGlow;
        public AnimatingAEComposition[] pAEComp_WIN_JP_BlueGlow;
        public AnimatingAEComposition[] pAEComp_ReelAnticipations;
        public AnimatingAEComposition[] pAEComp_CEL_JP_CenterWin;
        public AnimatingAEComposition[] pAEComp_PLT_WIN_Back;
        public AnimatingAEComposition pAEComp_TransitionFS;
        public PhantomTexture pTexture_Logo;
        public PhantomTexture pTexture_Shadow;
        public PhantomTexture pTexture_ShadowShip;
        public PhantomParticleSystem[] pParticle_Anticipations;
        public PhantomParticleSystem[] pParticle_WIN_JP_ReelGlow;
        public PhantomFont pFont_LargeWinstackFont;
        public PhantomFont pFont_SmallWinstackFont;
        public PhantomFont pFont_FS_TallyFont;
        public PhantomFont pFont_InfoYellowText;
        public PhantomSample pSample_Intro;
        public PhantomSample pSample_Anticipation;
        public PhantomSample pSample_BonusLoop;
        public PhantomSample pSample_BonusIntro;
        public PhantomSample pSample_BonusEnd;
        public PhantomSample pSample_PQ_Major;
        public PhantomSample pSample_PQ_Mini_Minor;
        public PhantomSample pSample_Fire;
        public PhantomSample[] pSample_JackpotWon;
        public PhantomSample[] pSample_JackpotReelLanded;
        public CoordLoader coordLoader;
        public MathLoader mathLoader;

        /// <summary>
        /// The constructor only forwards the bundle and stage size to AssetMap; every field below
        /// stays unset until InitializeAssets runs.
        /// </summary>
        public PirateQueenHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {
        }

        /// <summary>
        /// Base assets load first; the loaders come next because the Get methods read coordLoader.
        /// No setup step reads fields set by another, so their order can change without breaking
        /// anything.
        /// </summary>
        protected override void InitializeAssets() {
            base.InitializeAssets();
            // Coordinate sheet behind every position index used by the Get methods, such as entry
            // 0x42 for the logo.
            this.coordLoader = base.GetCoordLoader("PirateQueenHDcoords");
            this.mathLoader = base.GetMathLoader();
            this.SetupAEComps();
            this.SetupTextures();
            this.SetupSymbols();
            this.SetupParticles();
            this.SetupFonts();
            this.SetupSounds();
        }

        private void SetupFonts() {
            this.pFont_LargeWinstackFont = base.GetPhantomFont("Fonts1", "WinstackFontLargeBG_");
            this.pFont_SmallWinstackFont = base.GetPhantomFont("Fonts1", "WinstackSmallFontBG_");
            this.pFont_FS_TallyFont = base.GetPhantomFont("Fonts1", "WinstackTallyFont_");
            this.pFont_InfoYellowText = base.GetPhantomFont("Fonts1", "WinstackInfoFont_");
        }

        private void SetupTextures() {
            this.pTexture_Logo = base.GetPhantomTextureFromJSON("INF_Winstack_Logo");
            this.pTexture_Shadow = base.GetPhantomTextureFromJSON("SYM_XX_Shadow");
            this.pTexture_ShadowShip = base.GetPhantomTextureFromJSON("SYM_XX_Bonus_Shadow");
        }

        private void SetupSymbols() {
            // Slot i of pAnims_MainSymbols is built from name i here, so symbol ids equal
            // positions in this 15-entry list; the last entry is a transparent texture.
            string[] mainSymbolNames = new string[] { 
                "SYM_XX_Wild", "SYM_XX_PirateQueen1", "SYM_XX_PirateQueen2", "SYM_XX_PirateQueen3", "SYM_XX_PirateQueen4", "SYM_XX_M1", "SYM_XX_M2", "SYM_XX_M3", "SYM_XX_Ace", "SYM_XX_King", 
                "SYM_XX_Queen", "SYM_XX_Jack", "SYM_XX_10", "SYM_XX_09", "TEX_5x5Transparent"
             };
            // The same 15 names in the same order as the main list, so a symbol id picks the same
            // name in both games.
            string[] freeSymbolNames = new string[] { 
                "SYM_XX_Wild", "SYM_XX_PirateQueen1", "SYM_XX_PirateQueen2", "SYM_XX_PirateQueen3", "SYM_XX_PirateQueen4", "SYM_XX_M1", "SYM_XX_M2", "SYM_XX_M3", "SYM_XX_Ace", "SYM_XX_King", 
                "SYM_XX_Queen", "SYM_XX_Jack", "SYM_XX_10", "SYM_XX_09", "TEX_5x5Transparent"
             };
            // Seven-entry maps for jackpot symbols; frame k of each map is the tile for jackpot
            // slot k.
            string[] bg = new string[] { "SYM_BG_P_High", "SYM_XX_P_Blank", "SYM_XX_P_Blank", "SYM_XX_P_Blank", "SYM_XX_P_Blank", "SYM_BG_P_Low", "SYM_BG_Blank" };
            string[] textures = new string[] { "SYM_XX_FS_P_High", "SYM_XX_P_Blank", "SYM_XX_P_Blank", "SYM_XX_P_Blank", "SYM_XX_P_Blank", "SYM_XX_FS_P_Low", "SYM_XX_FS_Blank" };
            PhantomTileMap tileMap = base.GetPhantomTileMap(bg);
            PhantomTileMap tileMapFS = base.GetPhantomTileMap(textures);
            // All four arrays hold 15 entries so they can be indexed by the same symbol id.
            this.pAnims_MainSymbols = new AnimatingTileMap[15];
            this.pAnims_FreeSymbols = new AnimatingTileMap[15];
            this.pAnims_JackPotSymbols = new AnimatingTileMap[15];
            this.pAnims_JackPotSymbolsFS = new AnimatingTileMap[15];
            int index = 0;
            // Each symbol gets its own one-tile map, built from a one-name array, with no second
            // map and zero indices.
            while (index < 15) {
                this.pAnims_MainSymbols[index] = new AnimatingTileMap(base.GetPhantomTileMap(new string[] { mainSymbolNames[index] }), null, 0, 0, 0, 16f);
                this.pAnims_FreeSymbols[index] = new AnimatingTileMap(base.GetPhantomTileMap(new string[] { freeSymbolNames[index] }), null, 0, 0, 0, 16f);
                index++;
            }
            index = 0;
            // Only slots 0 to 6 are filled, matching the seven entries of bg and textures; jackpot
            // slots 7 to 14 stay null, so callers must not index past 6. For example, slot 5 uses
            // "SYM_BG_P_Low" in the base game and "SYM_XX_FS_P_Low" in free spins.
            while (index < 7) {
                // The same map is passed twice, and the slot number three times, so the animation
                // is pinned to the single tile for that slot.
                this.pAnims_JackPotSymbols[index] = new AnimatingTileMap(tileMap, tileMap, index, index, index, 16f);
                this.pAnims_JackPotSymbolsFS[index] = new AnimatingTileMap(tileMapFS, tileMapFS, index, index, index, 16f);
                index++;
            }
        }

        private void SetupAEComps() {
            this.pAEComp_PLT_BG = base.GetAeComposition("PLT_BG_Back_AECompData");
            this.pAEComp_PLT_FS = base.GetAeComposition("PLT_FS_Back_AECompData");
            // Five paychart compositions; index k is the composition named PAY_P0_0k.
            this.pAEComp_Paycharts = new AnimatingAEComposition[] { 
                base.GetAeComposition("PAY_P0_00_AECompData"), base.GetAeComposition("PAY_P0_01_AECompData"), base.GetAeComposition("PAY_P0_02_AECompData"), base.GetAeComposition("PAY_P0_03_AECompData"), base.GetAeComposition("PAY_P0_04_AECompData")
             };
            this.pAEComp_TransitionFS = base.GetAeComposition("TRN_XX_Over_Flag_AECompData");
            this.pAEComp_SYM_Wild = base.GetAeComposition("SYM_XX_Wild_Pay_AECompData");
            // The bonus compositions need some layers switched off after loading, so they are
            // built in a separate step.
            this.CreateBonusAeComp();
            // The back, text and reel arrays hold three entries in Major, Minor, Mini order.
            this.pAEComp_WIN_JP_BackBG = new AnimatingAEComposition[] { base.GetAeComposition("WIN_JP_MajorBack_AECompData"), base.GetAeComposition("WIN_JP_MinorBack_AECompData"), base.GetAeComposition("WIN_JP_MiniBack_AECompData") };
            this.pAEComp_WIN_JP_Text = new AnimatingAEComposition[] { base.GetAeComposition("WIN_JP_MajorText_AECompData"), base.GetAeComposition("WIN_JP_MinorText_AECompData"), base.GetAeComposition("WIN_JP_MiniText_AECompData") };
            this.pAEComp_WIN_JP_ReelBG = new AnimatingAEComposition[] { base.GetAeComposition("WIN_JP_MajorReels_AECompData"), base.GetAeComposition("WIN_JP_MinorReels_AECompData"), base.GetAeComposition("WIN_JP_MiniReels_AECompData") };
            this.pAEComp_CEL_JP_CenterWin = new AnimatingAEComposition[] { base.GetAeComposition("CEL_JP_Major_AECompData"), base.GetAeComposition("CEL_JP_Minor_A_AECompData"), base.GetAeComposition("CEL_JP_Minor_B_AECompData"), base.GetAeComposition("CEL_JP_Mini_A_AECompData"), base.GetAeComposition("CEL_JP_Mini_B_AECompData"), base.GetAeComposition("CEL_JP_Mini_C_AECompData") };
            // Minor appears twice and Mini three times so this array lines up one to one with the
            // six-entry Major, Minor A/B, Mini A/B/C arrays; each slot gets its own
            // GetAeComposition call.
            this.pAEComp_WIN_JP_MeterGlow = new AnimatingAEComposition[] { 
                base.GetAeComposition("WIN_JP_MajorMeterGlow_AECompData"), base.GetAeComposition("WIN_JP_MinorMeterGlow_AECompData"), base.GetAeComposition("WIN_JP_MinorMeterGlow_AECompData"), base.GetAeComposition("WIN_JP_MiniMeterGlow_AECompData"), base.GetAeComposition("WIN_JP_MiniMeterGlow_AECompData"), base.GetAeComposition("WIN_JP_MiniMeterGlow_AECompData")
             };
            this.pAEComp_WIN_JP_BlueGlow = new AnimatingAEComposition[] { 
                base.GetAeComposition("WIN_JP_MajorBlueGlow_AECompData"), base.GetAeComposition("WIN_JP_MinorBlueGlowA_AECompData"), base.GetAeComposition("WIN_JP_MinorBlueGlowB_AECompData"), base.GetAeComposition("WIN_JP_MiniBlueGlowA_AECompData"), base.GetAeComposition("WIN_JP_MiniBlueGlowB_AECompData"), base.GetAeComposition("WIN_JP_MiniBlueGlowC_AECompData")
             };
            this.pAEComp_ReelAnticipations = new AnimatingAEComposition[] { base.GetAeComposition("ANTI_Major_AECompData"), base.GetAeComposition("ANTI_Minor_A_AECompData"), base.GetAeComposition("ANTI_Minor_B_AECompData"), base.GetAeComposition("ANTI_Mini_A_AECompData"), base.GetAeComposition("ANTI_Mini_B_AECompData"), base.GetAeComposition("ANTI_Mini_C_AECompData") };
            // The loop bound of 6 relies on both glow arrays having exactly six entries.
            for (int i = 0; i < 6; i++) {
                this.pAEComp_WIN_JP_MeterGlow[i].SetLoopFlag(true, -1f);
                this.pAEComp_WIN_JP_BlueGlow[i].SetLoopFlag(true, -1f);
            }
            // Index 0 is the base-game win backing and index 1 the free-spins one.
            this.pAEComp_PLT_WIN_Back = new AnimatingAEComposition[] { base.GetAeComposition("PLT_WIN_BG_AECompData"), base.GetAeComposition("PLT_WIN_FS_AECompData") };
        }

        /// <summary>
        /// The range includes both ends: startLayer 19 and endLayer 26 disable eight layers, and a
        /// start above the end disables none.
        /// </summary>
        private void AECompTurnOffLayersRange(AnimatingAEComposition aeComp, int startLayer, int endLayer) {
            for (int i = startLayer; i <= endLayer; i++) {
                aeComp.SetLayerDisabled(i, true);
            }
        }

        private void CreateBonusAeComp() {
            this.pAEComp_SYM_Bonus = base.GetAeComposition("SYM_XX_Bonus_Pay_AECompData");
            this.pAEComp_SYM_BonusHit = base.GetAeComposition("SYM_XX_Bonus_Hit_AECompData");
            // Disables layers 19 through 26 (eight layers) of the bonus pay composition.
            this.AECompTurnOffLayersRange(this.pAEComp_SYM_Bonus, 0x13, 0x1a);
            // Disables layers 11 through 18 (eight layers) of the bonus hit composition.
            this.AECompTurnOffLayersRange(this.pAEComp_SYM_BonusHit, 11, 0x12);
        }

        private void SetupParticles() {
            // The anticipation particles follow the same six-entry jackpot order as
            // pAEComp_ReelAnticipations, so one index selects matching effects.
            this.pParticle_Anticipations = new PhantomParticleSystem[] { 
                base.GetParticleSystem("PirateQueen_5ReelAnticipation_Major"), base.GetParticleSystem("PirateQueen_4ReelAnticipation_MinorA"), base.GetParticleSystem("PirateQueen_4ReelAnticipation_MinorB"), base.GetParticleSystem("PirateQueen_3ReelAnticipation_MiniA"), base.GetParticleSystem("PirateQueen_3ReelAnticipation_MiniB"), base.GetParticleSystem("PirateQueen_3ReelAnticipation_MiniC")
             };
            this.pParticle_WIN_JP_ReelGlow = new PhantomParticleSystem[] { 
                base.GetParticleSystem("PirateQueen_CEL_JP_Major"), base.GetParticleSystem("PirateQueen_CEL_JP_MinorA"), base.GetParticleSystem("PirateQueen_CEL_JP_MinorB"), base.GetParticleSystem("PirateQueen_CEL_JP_MiniA"), base.GetParticleSystem("PirateQueen_CEL_JP_MiniB"), base.GetParticleSystem("PirateQueen_CEL_JP_MiniC")
             };
            // Both particle arrays have six entries; every one is set to loop.
            for (int i = 0; i < 6; i++) {
                this.pParticle_Anticipations[i].SetLoopFlag(true);
                this.pParticle_WIN_JP_ReelGlow[i].SetLoopFlag(true);
            }
        }

        private void SetupSounds() {
            this.pSample_Intro = base.GetPhantomSample("PQ_SLOT_INTRO", true);
            this.pSample_Anticipation = base.GetPhantomSample("ANTICIPATION_01", true);
            this.pSample_BonusLoop = base.GetPhantomSample("BonusLoop", true);
            this.pSample_BonusIntro = base.GetPhantomSample("BonusIntro", true);
            this.pSample_BonusEnd = base.GetPhantomSample("BonusEnd", true);
            this.pSample_PQ_Major = base.GetPhantomSample("pirate_progressive", true);
            this.pSample_PQ_Mini_Minor = base.GetPhantomSample("pirate_progressive_mini_or_minor", true);
            this.pSample_Fire = base.GetPhantomSample("PIRATE_FIRE", true);
            // Index 0 is major, 1 is minor and 2 is mini, the same order as the three-entry
            // jackpot compositions.
            this.pSample_JackpotWon = new PhantomSample[] { base.GetPhantomSample("major", true), base.GetPhantomSample("minor", true), base.GetPhantomSample("mini", true) };
            // The ding samples follow the same index order: DING_5 at 0, DING_4 at 1, DING_3 at 2.
            this.pSample_JackpotReelLanded = new PhantomSample[] { base.GetPhantomSample("DING_5", true), base.GetPhantomSample("DING_4", true), base.GetPhantomSample("DING_3", true) };
        }

        /// <summary>
        /// The texture is fetched again on each call rather than read from pTexture_Logo, so each
        /// caller gets its own sprite.
        /// </summary>
        public PhantomSprite GetWinstackLogo() {
            return PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("INF_Winstack_Logo"), this.coordLoader.GetMidPoint(0x42), 1f);
        }

        public PhantomSprite GetWinstackPanel() {
            return PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("TEX_5x5Transparent"), this.coordLoader.GetMidPoint(1), 1f);
        }

        public PhantomSprite GetWinstackCellBackground() {
            // Uses 0f where the panel and logo pass 1f for the same argument.
            return PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("TEX_5x5Transparent"), this.coordLoader.GetMidPoint(0x19), 0f);
        }

        public PhantomSprite GetWinstackPaysGraphic() {
            return PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, this.coordLoader.GetMidPoint(0x38), 1f, "PAYS", 1f);
        }

        public PhantomSprite GetWinstackPaysFont() {
            return PhantomSpriteFactory.CreateFontSprite(this.pFont_LargeWinstackFont, this.coordLoader.GetMidPoint(0x37), 1f, "$15.23", 1f);
        }

        public PhantomSprite GetWinstackLineIndexFont() {
            return PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, this.coordLoader.GetMidPoint(0x36), 0f, "1", 1f);
        }

        /// <summary>
        /// Returns three label sprites, indexed 0 for LINE, 1 for SCATTER and 2 for BONUS.
        /// </summary>
        public PhantomSprite[] GetWinstackLineType() {
            PhantomSprite[] spriteArray = new PhantomSprite[3];
            string[] textArray = new string[] { "LINE", "SCATTER", "BONUS" };
            // LINE uses its own coordinate entry (0x35) and a fixed last argument of 1f.
            spriteArray[0] = PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, this.coordLoader.GetMidPoint(0x35), 0f, textArray[0], 1f);
            for (int i = 1; i < textArray.Length; i++) {
                // SCATTER and BONUS share entry 0x34 at the same position, and pass that rect's
                // width as the last argument instead of 1f.
                spriteArray[i] = PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, this.coordLoader.GetMidPoint(0x34), 0f, textArray[i], this.coordLoader.GetRect(0x34).w);
            }
            return spriteArray;
        }

        /// <summary>
        /// Returns five empty sprites placed at consecutive entries 0x39 through 0x3D; callers set
        /// their images.
        /// </summary>
        public PhantomSprite[] GetWinstackMiniSymbols() {
            PhantomSprite[] spriteArray = new PhantomSprite[5];
            for (int i = 0; i < spriteArray.Length; i++) {
                spriteArray[i] = new PhantomSprite();
                spriteArray[i].SetMidPosition(this.coordLoader.GetMidPoint(0x39 + i));
            }
            return spriteArray;
        }

        /// <summary>
        /// Builds a 5 by 4 grid indexed [column][row], and both sprites in a cell start with the
        /// same texture and position.
        /// </summary>
        public WinstackGridCell[][] GetWinstackCells() {
            PhantomTexture texture = base.GetPhantomTextureFromJSON("WIN_MiniReelSym");
            WinstackGridCell[][] cellArray = new WinstackGridCell[5][];
            // Coordinate entries for cells are consecutive, starting at 0x20.
            int columnStart = 0x20;
            for (int i = 0; i < cellArray.Length; i++) {
                cellArray[i] = new WinstackGridCell[4];
                int index = 0;
                while (index < cellArray[i].Length) {
                    PhantomSprite symbolIcon = PhantomSpriteFactory.CreateTextureSprite(texture, this.coordLoader.GetMidPoint(columnStart + index), 1f);
                    PhantomSprite backgroundIcon = PhantomSpriteFactory.CreateTextureSprite(texture, this.coordLoader.GetMidPoint(columnStart + index), 1f);
                    cellArray[i][index] = new WinstackGridCell(symbolIcon, backgroundIcon);
                    index++;
                }
                // The inner loop always ends with index at 4, so each column starts four entries
                // later. Cell [i][j] uses entry 0x20 + 4*i + j; for example, [2][1] gives 0x20 + 9
                // = 0x29, and the whole grid covers 0x20 through 0x33.
                columnStart += index;
            }
            return cellArray;
        }

        /// <summary>
        /// Same coordinate entry as the first mini symbol sprite, so it gives the rect where the
        /// mini symbols begin.
        /// </summary>
        public PhantomRect GetWinstackMiniSymbolOriginRect() {
            return this.coordLoader.GetRect(0x39);
        }
    }
}
