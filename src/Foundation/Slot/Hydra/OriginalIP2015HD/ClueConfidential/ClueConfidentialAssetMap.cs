/*
 * Looks up, by name in the asset bundle given to the constructor, the tile maps, AE compositions,
 * particle systems, audio samples, fonts, textures and loaders for the ClueConfidential slot game,
 * and stores them in public fields and arrays. The arrays are allocated at construction, but in
 * this class their entries are set only by InitializeAssets. InitializeAssets runs the base
 * AssetMap setup first and then fills the fields through the inherited Get lookups. Symbol art
 * comes in four parallel 16-slot tile map sets (base, FG2, FG3 and FG4), plus six people and 89
 * weapon tile maps. Each tile map is wrapped in an AnimatingTileMap at the same index of the
 * matching pAnims_ array. Several arrays share one index order, so changing one order means
 * changing its partners too.
 */
using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ClueConfidential
{
    /// <summary>
    /// With these options, IL2CPP builds emit no divide-by-zero, null or array-bounds checks for
    /// this class, so a null asset or an index past an array's end here is not reported as a
    /// managed exception in those builds.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class ClueConfidentialAssetMap : AssetMap
    {
        public CoordLoader pCoordLoader;
        public MathLoader pMathLoader;
        public AnimatingAEComposition pAEComp_BG_Ambient_AECompData;
        public AnimatingAEComposition pAEComp_BGBkg_AECompData;
        public AnimatingAEComposition pAEComp_Clue_BGReels_AECompData;
        public AnimatingAEComposition pAEComp_Clue_FG1ReelOverlay_AECompData;
        public AnimatingAEComposition pAEComp_Clue_IM_AECompData;
        public AnimatingAEComposition pAEComp_FG1_CardPick_AECompData;
        public AnimatingAEComposition pAEComp_FG1_SymToCard_AECompData;
        public AnimatingAEComposition pAEComp_Magnifier_Grow_AECompData;
        public AnimatingAEComposition pAEComp_Magnifier_Obscure_AECompData;
        public AnimatingAEComposition pAEComp_RoomWheel_AECompData;
        public AnimatingAEComposition pAEComp_Sym_WILDAppear_AECompData;
        public PhantomParticleSystem pParticle_Anticipation;
        public PhantomParticleSystem pParticle_Anticipation_Wheel;
        public PhantomParticleSystem pParticle_BGAmbient;
        public PhantomParticleSystem pParticle_BGSymA_Pay;
        public PhantomParticleSystem pParticle_BGSymBONUS_Land;
        public PhantomParticleSystem pParticle_BGSymBONUS_Pay;
        public PhantomParticleSystem pParticle_BGSymWILD_Pay;
        public PhantomParticleSystem pParticle_IntroMovie;
        public PhantomParticleSystem pParticle_Magnifier_Land;
        public PhantomParticleSystem pParticle_PickAgain;
        public PhantomParticleSystem pParticle_PickSymbol;
        public PhantomParticleSystem pParticle_PickTrigger;
        public PhantomParticleSystem pParticle_PickTriggerL;
        public PhantomParticleSystem pParticle_TransOut;
        public PhantomSample pSample_CLAddFreeSpin;
        public PhantomSample pSample_CLAnticipation;
        public PhantomSample pSample_CLASymbol;
        public PhantomSample pSample_CLBigReelStop;
        public PhantomSample pSample_CLBonus;
        public PhantomSample pSample_CLBonusWildReveal;
        public PhantomSample pSample_CLFreeSpinsCounterLoop;
        public PhantomSample pSample_CLFreeSpinsCounterStinger;
        public PhantomSample pSample_CLFreeSpinsMusicIntro;
        public PhantomSample pSample_CLFreeSpinsMusicLoop;
        public PhantomSample pSample_CLFreeSpinsMusicOutro;
        public PhantomSample pSample_CLIntro;
        public PhantomSample pSample_CLLargeJackLoop;
        public PhantomSample pSample_CLLargeJackStinger;
        public PhantomSample pSample_CLLeverPull;
        public PhantomSample pSample_CLMicroPay;
        public PhantomSample pSample_CLPeoplePooper;
        public PhantomSample pSample_CLMagnifyingGlassTrig;
        public PhantomSample pSample_CLMagnifyingGlassMove;
        public PhantomSample pSample_CLMagnifyingGlassExpand;
        public PhantomSample pSample_CLPickemMusic;
        public PhantomSample pSample_CLReelStop;
        public PhantomSample pSample_CLRoomPooper;
        public PhantomSample pSample_CLSmallJackLoop;
        public PhantomSample pSample_CLSmallJackStinger;
        public PhantomSample pSample_CLStinger;
        public PhantomSample pSample_CLStoryboard;
        public PhantomSample pSample_CLStoryboardAmb;
        public PhantomSample pSample_CLTransitionDoorsClose;
        public PhantomSample pSample_CLTransitionDoorsOpen;
        public PhantomSample pSample_CLWeaponPooper;
        public PhantomSample pSample_CLWheelLand;
        public PhantomSample pSample_CLWheelSpinLoop;
        public PhantomSample pSample_CLWild;
        public PhantomSample pSample_CLWildAppear;
        public PhantomFont pFont_GameFont;
        public PhantomFont pFont_SpinsFont;
        public PhantomTexture pTexture_Fingerprint;
        public PhantomTexture pTexture_BGWild;
        public PhantomTexture pTexture_WeaponsWild;
        
        
        /// <summary>
        /// Sixteen base-game symbol slots: 0 is the wild, 1 to 10 and 15 are BGSym art, 11 is the
        /// magnifier, 12 and 13 are the two bonus symbols, and 14 repeats slot 1's BGSymAScarlet
        /// art. The three Free_ arrays below keep the same slot meanings.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Main = new PhantomTileMap[0x10];
        public PhantomTileMap[] pTileMaps_Free_People = new PhantomTileMap[0x10];
        public PhantomTileMap[] pTileMaps_Free_Weapons = new PhantomTileMap[0x10];
        public PhantomTileMap[] pTileMaps_Free_Rooms = new PhantomTileMap[0x10];
        /// <summary>
        /// Six entries in the order Green, Mustard, Peacock, Plum, Scarlet, White; pTextures_Cards
        /// 3 to 8 use the same order.
        /// </summary>
        public PhantomTileMap[] pTileMaps_People = new PhantomTileMap[6];
        /// <summary>
        /// 89 slots in contiguous blocks: Wrench 0-18, Gun 19-33, Candlestick 34-45, Pipe 46-54,
        /// Rope 55-72, Knife 73-86, then two blanks at 87 and 88.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Weapons = new PhantomTileMap[89];
        /// <summary>
        /// Each AnimatingTileMap array is parallel to the PhantomTileMap array with the matching
        /// suffix, and each entry is built from the tile map at the same index.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[0x10];
        public AnimatingTileMap[] pAnims_Free_People = new AnimatingTileMap[16];
        public AnimatingTileMap[] pAnims_Free_Weapons = new AnimatingTileMap[16];
        public AnimatingTileMap[] pAnims_Free_Rooms = new AnimatingTileMap[16];
        public AnimatingTileMap[] pAnims_People = new AnimatingTileMap[6];
        public AnimatingTileMap[] pAnims_Weapons = new AnimatingTileMap[89]; 
        /// <summary>
        /// Index 0, 1 and 2 hold the FG2, FG3 and FG4 reel compositions, matching the outer index
        /// of the Trans_ arrays below; FG1 has its own overlay field instead.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_Clue_FGReels = new AnimatingAEComposition[3];
        public AnimatingAEComposition[] pAEComps_HelpPages = new AnimatingAEComposition[5];
        /// <summary>
        /// The outer index 0 to 2 follows the FG2 to FG4 order. Each inner array is allocated in
        /// InitializeAssets with two entries: 0 for the In composition and 1 for the Out one.
        /// </summary>
        public AnimatingAEComposition[][] pAEComps_Trans_Intros = new AnimatingAEComposition[3][];
        public AnimatingAEComposition[][] pAEComps_Trans_Outros = new AnimatingAEComposition[3][];
        
        /// <summary>
        /// Index 0 is the 50x multiplier, and 1 to 8 run 2x, 3x, 4x, 5x, 8x, 10x, 15x, 25x;
        /// pParticles_MultiplierPay and pTextures_Multipliers use the same order.
        /// </summary>
        public PhantomParticleSystem[] pParticles_Multipliers = new PhantomParticleSystem[9]; 
        public PhantomParticleSystem[] pParticles_MultiplierPay = new PhantomParticleSystem[9];
            
        public PhantomSample[] pSamples_CLBonusTrigs = new PhantomSample[3];
        public PhantomSample[] pSamples_CLCounterLoops = new PhantomSample[3];
        /// <summary>
        /// Five inner arrays of five samples each, allocated in InitializeAssets, whose slots 1 to
        /// 4 are loaded from CLRevealWilds.
        /// </summary>
        public PhantomSample[][] pSamples_CLFingerprints = new PhantomSample[5][];
        public PhantomSample[] pSamples_CLSmallPays = new PhantomSample[3];
        /// <summary>
        /// 24 slots: 0-2 are FreeSpins1 to 3, 3-8 the six people, 9-14 the six weapons in weapon
        /// block order, and 15-23 the nine rooms in alphabetical order from Ballroom to Study.
        /// </summary>
        public PhantomTexture[] pTextures_Cards = new PhantomTexture[24];
        public PhantomTexture[] pTextures_Multipliers = new PhantomTexture[9];
        
        /// <summary>
        /// Only forwards the bundle, the stage size and a fixed true flag to AssetMap; this
        /// constructor body loads nothing itself.
        /// </summary>
        public ClueConfidentialAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : base( pBundle, stageWidth, stageHeight, true )
        {
        }

        /// <summary>
        /// Order matters in each section: tile maps are fetched before the AnimatingTileMap loops
        /// read them, and each jagged array's inner array is allocated before its entries are set;
        /// swapping those steps would read a null entry.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // Main Tilemap
            String[] mainTileMapNames = new String[16];
            // Each slot's asset name is set here, and the loop below fetches one tile map per
            // slot, so a slot left unnamed would be looked up with a null name.
            mainTileMapNames[0] = "SymWILD";
            mainTileMapNames[1] = "BGSymAScarlet";
            mainTileMapNames[2] = "BGSymB";
            mainTileMapNames[3] = "BGSymC";
            mainTileMapNames[4] = "BGSymD";
            mainTileMapNames[5] = "BGSymE";
            mainTileMapNames[6] = "BGSymF";
            mainTileMapNames[7] = "BGSymG";
            mainTileMapNames[8] = "BGSymH";
            mainTileMapNames[9] = "BGSymI";
            mainTileMapNames[10] = "BGSymJ";
            // Slot 15 is written before 11 to 14, but the order of these writes has no effect;
            // only the final index-to-name pairs matter.
            mainTileMapNames[15] = "BGSymK";
            mainTileMapNames[11] = "SymMagnifier";
            mainTileMapNames[12] = "SymBONUS1";
            mainTileMapNames[13] = "SymBONUS2";
            // Slot 14 reuses slot 1's BGSymAScarlet name, so both slots get tile maps fetched by
            // the same name.
            mainTileMapNames[14] = "BGSymAScarlet";
            
            for (int i = 0; i < pTileMaps_Main.Length; i++)
            {
                // GetPhantomTileMap takes an array of names, so each lookup wraps its single name
                // in a one-element array.
                String[] tileMapNames = { mainTileMapNames[i] };
                this.pTileMaps_Main[i] = this.GetPhantomTileMap( tileMapNames );
            }
            
            // The bound is the literal 16, equal to pAnims_Main.Length and pTileMaps_Main.Length;
            // resizing either array needs this bound changed too.
            for (int i = 0; i < 16; i++)
            {
                // The same tile map is passed twice, and the frame range runs from 0 to
                // GetNumFrames() - 1, so a 12-frame tile map gives a range of 0 to 11.
                pAnims_Main[i] = new AnimatingTileMap(pTileMaps_Main[i], pTileMaps_Main[i], 0, 0, pTileMaps_Main[i].GetNumFrames() - 1, 16);
            }
            
            // Free_People Tilemap
            String[] freePeopleTileMapNames = new String[16];
            // Same 16-slot layout as the base set, with FG2Sym art in slots 0, 4 to 10 and 15;
            // slots 1 to 3 and 11 to 14 keep the base-game names.
            freePeopleTileMapNames[0] = "FG2SymWILD";
            freePeopleTileMapNames[1] = "BGSymAScarlet";
            freePeopleTileMapNames[2] = "BGSymB";
            freePeopleTileMapNames[3] = "BGSymC";
            freePeopleTileMapNames[4] = "FG2SymD";
            freePeopleTileMapNames[5] = "FG2SymE";
            freePeopleTileMapNames[6] = "FG2SymF";
            freePeopleTileMapNames[7] = "FG2SymG";
            freePeopleTileMapNames[8] = "FG2SymH";
            freePeopleTileMapNames[9] = "FG2SymI";
            freePeopleTileMapNames[10] = "FG2SymJ";
            freePeopleTileMapNames[15] = "FG2SymK";
            freePeopleTileMapNames[11] = "SymMagnifier";
            freePeopleTileMapNames[12] = "SymBONUS1";
            freePeopleTileMapNames[13] = "SymBONUS2";
            freePeopleTileMapNames[14] = "BGSymAScarlet";
            
            for (int i = 0; i < pTileMaps_Free_People.Length; i++)
            {
                String[] tileMapNames = { freePeopleTileMapNames[i] };
                this.pTileMaps_Free_People[i] = this.GetPhantomTileMap(tileMapNames);
            }
            
            for (int i = 0; i < 16; i++)
            {
                pAnims_Free_People[i] = new AnimatingTileMap(pTileMaps_Free_People[i], pTileMaps_Free_People[i], 0, 0, pTileMaps_Free_People[i].GetNumFrames() - 1, 16);
            }
            
            // Free_Weapons Tilemap
            String[] freeWeaponsTileMapNames = new String[16];
            // FG3 set: FG3Sym art in slots 0, 2 to 10 and 15, and base names in slots 1 and 11 to
            // 14. Slot 0's FG3SymWILD name also backs pTexture_WeaponsWild.
            freeWeaponsTileMapNames[0] = "FG3SymWILD";
            freeWeaponsTileMapNames[1] = "BGSymAScarlet";
            freeWeaponsTileMapNames[2] = "FG3SymB";
            freeWeaponsTileMapNames[3] = "FG3SymC";
            freeWeaponsTileMapNames[4] = "FG3SymD";
            freeWeaponsTileMapNames[5] = "FG3SymE";
            freeWeaponsTileMapNames[6] = "FG3SymF";
            freeWeaponsTileMapNames[7] = "FG3SymG";
            freeWeaponsTileMapNames[8] = "FG3SymH";
            freeWeaponsTileMapNames[9] = "FG3SymI";
            freeWeaponsTileMapNames[10] = "FG3SymJ";
            freeWeaponsTileMapNames[15] = "FG3SymK";
            freeWeaponsTileMapNames[11] = "SymMagnifier";
            freeWeaponsTileMapNames[12] = "SymBONUS1";
            freeWeaponsTileMapNames[13] = "SymBONUS2";
            freeWeaponsTileMapNames[14] = "BGSymAScarlet";
            
            for (int i = 0; i < pTileMaps_Free_Weapons.Length; i++)
            {
                String[] tileMapNames = { freeWeaponsTileMapNames[i] };
                this.pTileMaps_Free_Weapons[i] = this.GetPhantomTileMap(tileMapNames);
            }
            
            for (int i = 0; i < 16; i++)
            {
                pAnims_Free_Weapons[i] = new AnimatingTileMap(pTileMaps_Free_Weapons[i], pTileMaps_Free_Weapons[i], 0, 0, pTileMaps_Free_Weapons[i].GetNumFrames() - 1, 16);
            }
            
            // Free_Rooms Tilemap
            String[] freeRoomsTileMapNames = new String[16];
            // FG4 set, laid out like the FG3 set, with FG4Sym art in slots 0, 2 to 10 and 15.
            freeRoomsTileMapNames[0] = "FG4SymWILD";
            freeRoomsTileMapNames[1] = "BGSymAScarlet";
            freeRoomsTileMapNames[2] = "FG4SymB";
            freeRoomsTileMapNames[3] = "FG4SymC";
            freeRoomsTileMapNames[4] = "FG4SymD";
            freeRoomsTileMapNames[5] = "FG4SymE";
            freeRoomsTileMapNames[6] = "FG4SymF";
            freeRoomsTileMapNames[7] = "FG4SymG";
            freeRoomsTileMapNames[8] = "FG4SymH";
            freeRoomsTileMapNames[9] = "FG4SymI";
            freeRoomsTileMapNames[10] = "FG4SymJ";
            freeRoomsTileMapNames[15] = "FG4SymK";
            freeRoomsTileMapNames[11] = "SymMagnifier";
            freeRoomsTileMapNames[12] = "SymBONUS1";
            freeRoomsTileMapNames[13] = "SymBONUS2";
            freeRoomsTileMapNames[14] = "BGSymAScarlet";
            
            for (int i = 0; i < pTileMaps_Free_Rooms.Length; i++)
            {
                String[] tileMapNames = { freeRoomsTileMapNames[i] };
                this.pTileMaps_Free_Rooms[i] = this.GetPhantomTileMap(tileMapNames);
            }
            
            for (int i = 0; i < 16; i++)
            {
                pAnims_Free_Rooms[i] = new AnimatingTileMap(pTileMaps_Free_Rooms[i], pTileMaps_Free_Rooms[i], 0, 0, pTileMaps_Free_Rooms[i].GetNumFrames() - 1, 16);
            }
            
            // People Tilemap
            pTileMaps_People[0] = GetPhantomTileMap(new String[] { "BGSymAGreen" });
            pTileMaps_People[1] = GetPhantomTileMap(new String[] { "BGSymAMustard" });
            pTileMaps_People[2] = GetPhantomTileMap(new String[] { "BGSymAPeacock" });
            pTileMaps_People[3] = GetPhantomTileMap(new String[] { "BGSymAPlum" });
            pTileMaps_People[4] = GetPhantomTileMap(new String[] { "BGSymAScarlet" });
            pTileMaps_People[5] = GetPhantomTileMap(new String[] { "BGSymAWhite" });
            // Each people tile map gets an AnimatingTileMap over its full frame range, in the same
            // index order as the fetch lines above.
            pAnims_People[0] = new AnimatingTileMap(pTileMaps_People[0], pTileMaps_People[0], 0, 0, pTileMaps_People[0].GetNumFrames() - 1, 16);
            pAnims_People[1] = new AnimatingTileMap(pTileMaps_People[1], pTileMaps_People[1], 0, 0, pTileMaps_People[1].GetNumFrames() - 1, 16);
            pAnims_People[2] = new AnimatingTileMap(pTileMaps_People[2], pTileMaps_People[2], 0, 0, pTileMaps_People[2].GetNumFrames() - 1, 16);
            pAnims_People[3] = new AnimatingTileMap(pTileMaps_People[3], pTileMaps_People[3], 0, 0, pTileMaps_People[3].GetNumFrames() - 1, 16);
            pAnims_People[4] = new AnimatingTileMap(pTileMaps_People[4], pTileMaps_People[4], 0, 0, pTileMaps_People[4].GetNumFrames() - 1, 16);
            pAnims_People[5] = new AnimatingTileMap(pTileMaps_People[5], pTileMaps_People[5], 0, 0, pTileMaps_People[5].GetNumFrames() - 1, 16);
            
            // Weapons Tilemap
            String[] weaponsTileMapNames = new String[89];
            // Each index gets its name from exactly one branch: the numbered ranges build
            // two-digit suffixes, and the single indexes between them get fixed names. Branch
            // order does not matter because no index matches two branches.
            for (int i = 0; i < 89; i++)
            {
                // Wrench
                if (i <= 17)
                {
                    // The suffix is the tens digit then the ones digit of i + 1, so i = 0 gives
                    // SymWrench01, i = 9 gives SymWrench10 and i = 17 gives SymWrench18.
                    weaponsTileMapNames[i] = "SymWrench" + Convert.ToInt32((i + 1) / 10) + Convert.ToInt32((i + 1) % 10);
                }
                // Gun
                else if (i >= 19 && i <= 32)
                {
                    // Offsets by 18 so the block starts at 01: i = 19 gives SymGun01 and i = 32
                    // gives SymGun14.
                    weaponsTileMapNames[i] = "SymGun" + Convert.ToInt32((i - 18) / 10) + Convert.ToInt32((i - 18) % 10);
                }
                // Candlestick
                else if (i >= 34 && i <= 42)
                {
                    // i - 33 runs 1 to 9, giving SymCandlestick01 to SymCandlestick09.
                    weaponsTileMapNames[i] = "SymCandlestick" + Convert.ToInt32((i - 33) / 10) + Convert.ToInt32((i - 33) % 10);
                }
                // Pipe
                else if (i >= 46 && i <= 53)
                {
                    // i - 45 runs 1 to 8, giving SymPipe01 to SymPipe08.
                    weaponsTileMapNames[i] = "SymPipe" + Convert.ToInt32((i - 45) / 10) + Convert.ToInt32((i - 45) % 10);
                }
                // Rope
                else if (i >= 55 && i <= 69)
                {
                    // i - 54 runs 1 to 15, giving SymRope01 to SymRope15.
                    weaponsTileMapNames[i] = "SymRope" + Convert.ToInt32((i - 54) / 10) + Convert.ToInt32((i - 54) % 10);
                }
                // Knife
                else if (i >= 73 && i <= 85)
                {
                    // i - 72 runs 1 to 13, giving SymKnife01 to SymKnife13.
                    weaponsTileMapNames[i] = "SymKnife" + Convert.ToInt32((i - 72) / 10) + Convert.ToInt32((i - 72) % 10);
                }
                // Blanks
                else if (i == 87 || i == 88)
                {
                    // Indexes 87 and 88 both use the SymBlank name.
                    weaponsTileMapNames[i] = "SymBlank";
                }
                // Wrench Special
                else if (i == 18)
                {
                    // Index 18 closes the Wrench block with SymWrench18, the same name that i = 17
                    // builds above.
                    weaponsTileMapNames[i] = "SymWrench18";
                }
                // Gun Special
                else if (i == 33)
                {
                    // Index 33 closes the Gun block with SymGun14, the same name that i = 32
                    // builds.
                    weaponsTileMapNames[i] = "SymGun14";
                }
                // Candlestick Special
                else if (i == 43)
                {
                    // Indexes 43 to 45 take the unpadded names SymCandlestick7, SymCandlestick8
                    // and SymCandlestick9 rather than the generated two-digit form.
                    weaponsTileMapNames[i] = "SymCandlestick7";
                }
                else if (i == 44)
                {
                    weaponsTileMapNames[i] = "SymCandlestick8";
                }
                else if (i == 45)
                {
                    weaponsTileMapNames[i] = "SymCandlestick9";
                }
                // Pipe Special
                else if (i == 54)
                {
                    // Index 54 closes the Pipe block with the unpadded name SymPipe8.
                    weaponsTileMapNames[i] = "SymPipe8";
                }
                // Rope Special
                else if (i == 70)
                {
                    // Indexes 70 to 72 take SymRope13 to SymRope15, the same names built for i =
                    // 67 to 69.
                    weaponsTileMapNames[i] = "SymRope13";
                }
                else if (i == 71)
                {
                    weaponsTileMapNames[i] = "SymRope14";
                }
                else if (i == 72)
                {
                    weaponsTileMapNames[i] = "SymRope15";
                }
                // Knife Special
                else if (i == 86)
                {
                    // Index 86 closes the Knife block with SymKnife13, the same name that i = 85
                    // builds.
                    weaponsTileMapNames[i] = "SymKnife13";
                }
            }
            
            // One tile map per name, fetched in index order; duplicate names, such as SymBlank at
            // 87 and 88, are each looked up separately.
            for (int i = 0; i < pTileMaps_Weapons.Length; i++)
            {
                String[] tileMapNames = { weaponsTileMapNames[i] };
                this.pTileMaps_Weapons[i] = this.GetPhantomTileMap(tileMapNames);
            }
            
            // As in the other sets, the loop bound is a literal that matches the 89-entry arrays.
            for (int i = 0; i < 89; i++)
            {
                pAnims_Weapons[i] = new AnimatingTileMap(pTileMaps_Weapons[i], pTileMaps_Weapons[i], 0, 0, pTileMaps_Weapons[i].GetNumFrames() - 1, 16);
            }
            

            pAEComp_BG_Ambient_AECompData = GetAeComposition("BG_Ambient_AECompData");
            // Only this composition is set to loop here; the rest keep whatever loop setting
            // GetAeComposition gives them.
            pAEComp_BG_Ambient_AECompData.SetLoopFlag(true);
            pAEComp_BGBkg_AECompData = GetAeComposition("BGBkg_AECompData");
            pAEComp_Clue_BGReels_AECompData = GetAeComposition("Clue_BGReels_AECompData");
            pAEComp_Clue_FG1ReelOverlay_AECompData = GetAeComposition("Clue_FG1ReelOverlay_AECompData");
            
            pAEComps_Clue_FGReels[0] = GetAeComposition("Clue_FG2Reels_AECompData");
            pAEComps_Clue_FGReels[1] = GetAeComposition("Clue_FG3Reels_AECompData");
            pAEComps_Clue_FGReels[2] = GetAeComposition("Clue_FG4Reels_AECompData");
            
            pAEComp_Clue_IM_AECompData = GetAeComposition("Clue_IM_AECompData");
            pAEComp_FG1_CardPick_AECompData = GetAeComposition("FG1_CardPick_AECompData");
            pAEComp_FG1_SymToCard_AECompData = GetAeComposition("FG1_SymToCard_AECompData");
            pAEComps_HelpPages[0] = GetAeComposition("Help_1_AECompData");
            pAEComps_HelpPages[1] = GetAeComposition("Help_2_AECompData");
            pAEComps_HelpPages[2] = GetAeComposition("Help_3_AECompData");
            pAEComps_HelpPages[3] = GetAeComposition("Help_4_AECompData");
            pAEComps_HelpPages[4] = GetAeComposition("Help_5_AECompData");
            pAEComp_Magnifier_Grow_AECompData = GetAeComposition("Magnifier_Grow_AECompData");
            pAEComp_Magnifier_Obscure_AECompData = GetAeComposition("Magnifier_Obscure_AECompData");
            pAEComp_RoomWheel_AECompData = GetAeComposition("RoomWheel_AECompData");
            pAEComp_Sym_WILDAppear_AECompData = GetAeComposition("Sym_WILDAppear_AECompData");
            // Layer 2 of the wild-appear composition is disabled right after loading, so code that
            // plays it sees that layer off unless it re-enables it.
            pAEComp_Sym_WILDAppear_AECompData.SetLayerDisabled(2, true);
            // Intro index 0, 1 and 2 load the Trans_2, Trans_3 and Trans_4 intro pairs.
            pAEComps_Trans_Intros[0] = new AnimatingAEComposition[2];
            pAEComps_Trans_Intros[0][0] = GetAeComposition("Trans_2_IntroIn_AECompData");
            pAEComps_Trans_Intros[0][1] = GetAeComposition("Trans_2_IntroOut_AECompData");
            pAEComps_Trans_Outros[0] = new AnimatingAEComposition[2];
            pAEComps_Trans_Outros[0][0] = GetAeComposition("Trans_2_OutroIn_AECompData");
            pAEComps_Trans_Outros[0][1] = GetAeComposition("Trans_2_OutroOut_AECompData");
            
            pAEComps_Trans_Intros[1] = new AnimatingAEComposition[2];
            pAEComps_Trans_Intros[1][0] = GetAeComposition("Trans_3_IntroIn_AECompData");
            pAEComps_Trans_Intros[1][1] = GetAeComposition("Trans_3_IntroOut_AECompData");
            pAEComps_Trans_Outros[1] = new AnimatingAEComposition[2];
            // All three outro pairs load the Trans_2 OutroIn and OutroOut names, so index 1 and 2
            // get the same named compositions as index 0.
            pAEComps_Trans_Outros[1][0] = GetAeComposition("Trans_2_OutroIn_AECompData");
            pAEComps_Trans_Outros[1][1] = GetAeComposition("Trans_2_OutroOut_AECompData");
            
            pAEComps_Trans_Intros[2] = new AnimatingAEComposition[2];
            pAEComps_Trans_Intros[2][0] = GetAeComposition("Trans_4_IntroIn_AECompData");
            pAEComps_Trans_Intros[2][1] = GetAeComposition("Trans_4_IntroOut_AECompData");
            pAEComps_Trans_Outros[2] = new AnimatingAEComposition[2];
            pAEComps_Trans_Outros[2][0] = GetAeComposition("Trans_2_OutroIn_AECompData");
            pAEComps_Trans_Outros[2][1] = GetAeComposition("Trans_2_OutroOut_AECompData");
            
            
            // Particle Systems
            pParticle_Anticipation = GetParticleSystem("Anticipation");
            // Each particle system is fetched by its field name without the pParticle_ prefix.
            pParticle_Anticipation_Wheel = GetParticleSystem("Anticipation_Wheel");
            pParticle_BGAmbient = GetParticleSystem("BGAmbient");
            pParticle_BGSymA_Pay = GetParticleSystem("BGSymA_Pay");
            pParticle_BGSymBONUS_Land = GetParticleSystem("BGSymBONUS_Land");
            pParticle_BGSymBONUS_Pay = GetParticleSystem("BGSymBONUS_Pay");
            pParticle_BGSymWILD_Pay = GetParticleSystem("BGSymWILD_Pay");
            pParticle_IntroMovie = GetParticleSystem("IntroMovie");
            pParticle_Magnifier_Land = GetParticleSystem("Magnifier_Land");
            pParticle_PickAgain = GetParticleSystem("PickAgain");
            pParticle_PickSymbol = GetParticleSystem("PickSymbol");
            pParticle_PickTrigger = GetParticleSystem("PickTrigger");
            pParticle_PickTriggerL = GetParticleSystem("PickTriggerL");
            
            // Multiplier Particles
            pParticles_Multipliers[0] = GetParticleSystem("Room50x_Pay");
            // Room pay particles follow the multiplier index order: 50x at 0, then ascending from
            // 2x to 25x.
            pParticles_Multipliers[1] = GetParticleSystem("Room2x_Pay");
            pParticles_Multipliers[2] = GetParticleSystem("Room3x_Pay");
            pParticles_Multipliers[3] = GetParticleSystem("Room4x_Pay");
            pParticles_Multipliers[4] = GetParticleSystem("Room5x_Pay");
            pParticles_Multipliers[5] = GetParticleSystem("Room8x_Pay");
            pParticles_Multipliers[6] = GetParticleSystem("Room10x_Pay");
            pParticles_Multipliers[7] = GetParticleSystem("Room15x_Pay");
            pParticles_Multipliers[8] = GetParticleSystem("Room25x_Pay");
            
            // Multiplier Symbol Particles
            pParticles_MultiplierPay[0] = GetParticleSystem("SymRoom50x_Pay");
            // The SymRoom variants use the same index order, so one multiplier index selects both
            // the Room and the SymRoom particle.
            pParticles_MultiplierPay[1] = GetParticleSystem("SymRoom2x_Pay");
            pParticles_MultiplierPay[2] = GetParticleSystem("SymRoom3x_Pay");
            pParticles_MultiplierPay[3] = GetParticleSystem("SymRoom4x_Pay");
            pParticles_MultiplierPay[4] = GetParticleSystem("SymRoom5x_Pay");
            pParticles_MultiplierPay[5] = GetParticleSystem("SymRoom8x_Pay");
            pParticles_MultiplierPay[6] = GetParticleSystem("SymRoom10x_Pay");
            pParticles_MultiplierPay[7] = GetParticleSystem("SymRoom15x_Pay");
            pParticles_MultiplierPay[8] = GetParticleSystem("SymRoom25x_Pay");
            
            pParticle_TransOut = GetParticleSystem("TransOut");

            // Audio
            pSample_CLAddFreeSpin = GetPhantomSample("CLAddFreeSpin", true);
            // All samples are fetched with the second argument true, and each field's sample name
            // is its field name without the pSample_ prefix.
            pSample_CLAnticipation = GetPhantomSample("CLAnticipation", true);
            pSample_CLASymbol = GetPhantomSample("CLASymbol", true);
            pSample_CLBigReelStop = GetPhantomSample("CLBigReelStop", true);
            pSample_CLBonus = GetPhantomSample("CLBonus", true);
            // Numbered samples go to zero-based slots: CLBonusTrig1 at index 0 up to CLBonusTrig3
            // at index 2; the counter loops and small pays follow the same rule.
            pSamples_CLBonusTrigs[0] = GetPhantomSample("CLBonusTrig1", true);
            pSamples_CLBonusTrigs[1] = GetPhantomSample("CLBonusTrig2", true);
            pSamples_CLBonusTrigs[2] = GetPhantomSample("CLBonusTrig3", true);
            pSample_CLBonusWildReveal = GetPhantomSample("CLBonusWildReveal", true);
            pSamples_CLCounterLoops[0] = GetPhantomSample("CLCounterLoop1", true);
            pSamples_CLCounterLoops[1] = GetPhantomSample("CLCounterLoop2", true);
            pSamples_CLCounterLoops[2] = GetPhantomSample("CLCounterLoop3", true);
            
            for (int i = 0; i < pSamples_CLFingerprints.Length; i++)
            {
                pSamples_CLFingerprints[i] = new PhantomSample[5];
                
                // The inner loop starts at 1 and is bounded by the outer array's length of 5, not
                // the inner array's, so slots 1 to 4 of each inner array are assigned and slot 0
                // is left unassigned.
                for (int j = 1; j < pSamples_CLFingerprints.Length; j++)
                {
                    // Every filled slot asks for the same CLRevealWilds name, one call per slot: 5
                    // outer times 4 inner, 20 calls in all.
                    pSamples_CLFingerprints[i][j] = GetPhantomSample("CLRevealWilds", true);
                }
            }
            
            pSample_CLFreeSpinsCounterLoop = GetPhantomSample("CLFreeSpinsCounterLoop", true);
            pSample_CLFreeSpinsCounterStinger = GetPhantomSample("CLFreeSpinsCounterStinger", true);
            pSample_CLFreeSpinsMusicIntro = GetPhantomSample("CLFreeSpinsMusicIntro", true);
            pSample_CLFreeSpinsMusicLoop = GetPhantomSample("CLFreeSpinsMusicLoop", true);
            pSample_CLFreeSpinsMusicOutro = GetPhantomSample("CLFreeSpinsMusicOutro", true);
            pSample_CLIntro = GetPhantomSample("CLIntro", true);
            pSample_CLLargeJackLoop = GetPhantomSample("CLLargeJackLoop", true);
            pSample_CLLargeJackStinger = GetPhantomSample("CLLargeJackStinger", true);
            pSample_CLLeverPull = GetPhantomSample("CLLeverPull", true);
            pSample_CLMagnifyingGlassExpand = GetPhantomSample("CLMagnifyingGlassExpand", true);
            pSample_CLMagnifyingGlassMove = GetPhantomSample("CLMagnifyingGlassMove", true);
            pSample_CLMagnifyingGlassTrig = GetPhantomSample("CLMagnifyingGlassTrig", true);
            pSample_CLMicroPay = GetPhantomSample("CLMicroPay", true);
            pSample_CLPeoplePooper = GetPhantomSample("CLPeoplePooper", true);
            pSample_CLPickemMusic = GetPhantomSample("CLPickemMusic", true);
            pSample_CLReelStop = GetPhantomSample("CLReelStop", true);
            pSample_CLRoomPooper = GetPhantomSample("CLRoomPooper", true);
            pSample_CLSmallJackLoop = GetPhantomSample("CLSmallJackLoop", true);
            pSample_CLSmallJackStinger = GetPhantomSample("CLSmallJackStinger", true);
            pSamples_CLSmallPays[0] = GetPhantomSample("CLSmallPay1", true);
            pSamples_CLSmallPays[1] = GetPhantomSample("CLSmallPay2", true);
            pSamples_CLSmallPays[2] = GetPhantomSample("CLSmallPay3", true);
            pSample_CLStinger = GetPhantomSample("CLStinger", true);
            pSample_CLStoryboard = GetPhantomSample("CLStoryboard", true);
            pSample_CLStoryboardAmb = GetPhantomSample("CLStoryboardAmb", true);
            pSample_CLTransitionDoorsClose = GetPhantomSample("CLTransitionDoorsClose", true);
            pSample_CLTransitionDoorsOpen = GetPhantomSample("CLTransitionDoorsOpen", true);
            pSample_CLWeaponPooper = GetPhantomSample("CLWeaponPooper", true);
            pSample_CLWheelLand = GetPhantomSample("CLWheelLand", true);
            pSample_CLWheelSpinLoop = GetPhantomSample("CLWheelSpinLoop", true);
            pSample_CLWild = GetPhantomSample("CLWild", true);
            pSample_CLWildAppear = GetPhantomSample("CLWildAppear", true);

            // The coordinate loader is looked up under Clue_Coords, while GetMathLoader takes no
            // name argument.
            pCoordLoader = GetCoordLoader("Clue_Coords");
            pMathLoader = GetMathLoader();
            // Both fonts come from the ClueFont1 asset and differ only by the TallyFont_ and
            // SpinsFont_ prefixes.
            pFont_GameFont = GetPhantomFont( "ClueFont1", "TallyFont_" );
            pFont_SpinsFont = GetPhantomFont( "ClueFont1", "SpinsFont_" );
            // These standalone textures reuse names from the tile map sets: SymWILD is base slot 0
            // and FG3SymWILD is FG3 slot 0.
            pTexture_Fingerprint = GetPhantomTextureFromJSON("Fingerprint");
            pTexture_BGWild = GetPhantomTextureFromJSON( "SymWILD" );
            pTexture_WeaponsWild = GetPhantomTextureFromJSON("FG3SymWILD");
            
            // Textures for Defeated Cards
            pTextures_Cards[ 0 ] = GetPhantomTextureFromJSON("FreeSpins1");
            // Slots 0 to 2 hold FreeSpins1 to FreeSpins3, and slots 3 to 8 hold the six people in
            // pTileMaps_People order, so people index p maps to card p + 3. The weapon cards at 9
            // to 14 follow the Wrench, Gun, Candlestick, Pipe, Rope, Knife block order.
            pTextures_Cards[ 1 ] = GetPhantomTextureFromJSON("FreeSpins2");
            pTextures_Cards[ 2 ] = GetPhantomTextureFromJSON("FreeSpins3");
            pTextures_Cards[ 3 ] = GetPhantomTextureFromJSON("BGSymAGreen");
            pTextures_Cards[ 4 ] = GetPhantomTextureFromJSON("BGSymAMustard");
            pTextures_Cards[ 5 ] = GetPhantomTextureFromJSON("BGSymAPeacock");
            pTextures_Cards[ 6 ] = GetPhantomTextureFromJSON("BGSymAPlum");
            pTextures_Cards[ 7 ] = GetPhantomTextureFromJSON("BGSymAScarlet");
            pTextures_Cards[ 8 ] = GetPhantomTextureFromJSON("BGSymAWhite");
            pTextures_Cards[ 9 ] = GetPhantomTextureFromJSON("FG3_SymWrench");
            pTextures_Cards[ 10 ] = GetPhantomTextureFromJSON("FG3_SymGun");
            pTextures_Cards[ 11 ] = GetPhantomTextureFromJSON("FG3_SymCandlestick");
            pTextures_Cards[ 12 ] = GetPhantomTextureFromJSON("FG3_SymPipe");
            pTextures_Cards[ 13 ] = GetPhantomTextureFromJSON("FG3_SymRope");
            pTextures_Cards[ 14 ] = GetPhantomTextureFromJSON("FG3_SymKnife");
            // The room cards are written out of order, but their indexes place them
            // alphabetically: 15 Ballroom, 16 Billiard, 17 Conservatory, 18 Dining, 19 Hall, 20
            // Kitchen, 21 Library, 22 Lounge, 23 Study. All 24 slots end up filled.
            pTextures_Cards[ 18 ] = GetPhantomTextureFromJSON("FG4_SymDining");
            pTextures_Cards[ 20 ] = GetPhantomTextureFromJSON("FG4_SymKitchen");
            pTextures_Cards[ 19 ] = GetPhantomTextureFromJSON("FG4_SymHall");
            pTextures_Cards[ 15 ] = GetPhantomTextureFromJSON("FG4_SymBallroom");
            pTextures_Cards[ 21 ] = GetPhantomTextureFromJSON("FG4_SymLibrary");
            pTextures_Cards[ 16 ] = GetPhantomTextureFromJSON("FG4_SymBilliard");
            pTextures_Cards[ 22 ] = GetPhantomTextureFromJSON("FG4_SymLounge");
            pTextures_Cards[ 23 ] = GetPhantomTextureFromJSON("FG4_SymStudy");
            pTextures_Cards[ 17 ] = GetPhantomTextureFromJSON("FG4_SymConservatory");
            
            // Textures for Multipliers
            pTextures_Multipliers[ 0 ] = GetPhantomTextureFromJSON("Room50x");
            // Multiplier textures use the same index order as the two multiplier particle arrays,
            // with Room50x at 0 and Room2x to Room25x at 1 to 8.
            pTextures_Multipliers[ 1 ] = GetPhantomTextureFromJSON("Room2x");
            pTextures_Multipliers[ 2 ] = GetPhantomTextureFromJSON("Room3x");
            pTextures_Multipliers[ 3 ] = GetPhantomTextureFromJSON("Room4x");
            pTextures_Multipliers[ 4 ] = GetPhantomTextureFromJSON("Room5x");
            pTextures_Multipliers[ 5 ] = GetPhantomTextureFromJSON("Room8x");
            pTextures_Multipliers[ 6 ] = GetPhantomTextureFromJSON("Room10x");
            pTextures_Multipliers[ 7 ] = GetPhantomTextureFromJSON("Room15x");
            pTextures_Multipliers[ 8 ] = GetPhantomTextureFromJSON("Room25x");
        }
    }
}
