/*
 * Loads each asset the slot game uses from its PhantomAssetBundle into public fields that other
 * game code reads. The fields hold nothing until InitializeAssets runs. That method first calls
 * the base version, then looks up each asset by string key: tile maps and their animation
 * wrappers, AE compositions, particle systems, sound samples, a texture, coordinate and math
 * loaders, and a font. Base-game and free-spin symbols are kept in two parallel 19-slot arrays
 * indexed by symbol ID, and each slot's tile map is paired with an AnimatingTileMap at the same
 * index. Grouped sounds and compositions are stored in flat or jagged arrays.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CheersAndBeers
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheersAndBeersAssetMap : AssetMap
    {
		//Raw Asset References
        public MathLoader pMathLoader;
        /// <summary>
        /// Both loaders are assigned near the end of InitializeAssets, after every other asset
        /// except the font. The coordinate loader is fetched by key, and the math loader is
        /// requested with no key.
        /// </summary>
        public CoordLoader pCoordLoader;

		//Maps
        public PhantomTileMap[] pTileMaps_Main = new PhantomTileMap[19];
        /// <summary>
        /// Both arrays are created with 19 empty slots at construction and filled in
        /// InitializeAssets by index from two name lists of 19 entries. Slot N in either array is
        /// the tile map for symbol ID N, and pAnims_Main and pAnims_Free use the same index.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Free = new PhantomTileMap[19];
        /// <summary>
        /// The two 1Tall symbol variants are kept outside the 19-slot arrays and get their own
        /// animation wrappers in InitializeAssets.
        /// </summary>
        public PhantomTileMap pTileMap_1TASymbol;
        public PhantomTileMap pTileMap_1TBSymbol;

		//Animating Maps
        public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[19];
        /// <summary>
        /// Each entry wraps the tile map at the same index of its tile map array. Entry 15 in both
        /// arrays is a placeholder built with no tile maps.
        /// </summary>
        public AnimatingTileMap[] pAnims_Free = new AnimatingTileMap[19];
        public AnimatingTileMap pAnims_1TASymbol;
        public AnimatingTileMap pAnims_1TBSymbol;

		//AECompositions
        public AnimatingAEComposition pAEComp_BG_BeerSlide_AECompData;
        public AnimatingAEComposition pAEComp_BG_Bkg12CutUp_AECompData;
        public AnimatingAEComposition pAEComp_BG_ReelFrame_AECompData;
        public AnimatingAEComposition pAEComp_BG_ReelFrame_Blue_BKG_AECompData;
        public AnimatingAEComposition pAEComp_BG_SymAPay_AECompData;
        public AnimatingAEComposition pAEComp_BG_SymBPay_AECompData;
        public AnimatingAEComposition pAEComp_BG_SymAPay_1Tall_AECompData;
        public AnimatingAEComposition pAEComp_BG_SymBPay_1Tall_AECompData;
        public AnimatingAEComposition pAEComp_BG_SymTapLanding_AECompData;
        public AnimatingAEComposition pAEComp_BG_SymTapPay_AECompData;
        public AnimatingAEComposition pAEComp_FG_BeerBottleLanding_AECompData;
        /// <summary>
        /// This is a jagged array whose four rows exist from construction. InitializeAssets gives
        /// each row two compositions whose trigger numbers in the key differ by four: row 0 holds 4
        /// and 8, row 1 holds 2 and 6, row 2 holds 1 and 5, and row 3 holds 3 and 7.
        /// </summary>
        public AnimatingAEComposition[][] pAEComps_FG_BeerBottle_Triggers = new AnimatingAEComposition[4][];
        public AnimatingAEComposition pAEComp_FG_BeerReelFill_AECompData;
        public AnimatingAEComposition pAEComp_FG_Bkg12CutUp_AECompData;
        public AnimatingAEComposition pAEComp_FG_ReelFrame_AECompData;
        public AnimatingAEComposition pAEComp_FG_TransIntroENTER_AECompData;
        public AnimatingAEComposition pAEComp_FG_TransIntroEXIT_AECompData;
        public AnimatingAEComposition pAEComp_FG_TransOutroENTER_AECompData;
        public AnimatingAEComposition pAEComp_FG_TransOutroEXIT_AECompData;
		public AnimatingAEComposition pAEComp_IntroMovie_Animation_AECompData;
        public AnimatingAEComposition pAEComp_Multiplier_AECompData;
        /// <summary>
        /// Loaded from the same Multiplier_AECompData key as pAEComp_Multiplier_AECompData, with no
        /// Clone call. Whether the two fields hold one object depends on what GetAeComposition
        /// returns for a repeated key.
        /// </summary>
        public AnimatingAEComposition pAEComp_SymWILD_2x;
        public AnimatingAEComposition pAEComp_SymWILD_Pay;
        public AnimatingAEComposition pAEComp_BG_SymBonusWildPay_AECompData; 
        public AnimatingAEComposition pAEComp_BG_SymBonusPayTrigger_AECompData;

		//Particles
        public PhantomParticleSystem pParticle_BeerSlide;
        /// <summary>
        /// Each particle field is assigned once by key in InitializeAssets. The keys for the
        /// SymBONUS fields are spelled SymBonus, so field names and keys do not match letter for
        /// letter.
        /// </summary>
        public PhantomParticleSystem pParticle_BG_Ambient;
        public PhantomParticleSystem pParticle_FG_Ambient;
        public PhantomParticleSystem pParticle_SymBONUS_Land;
        public PhantomParticleSystem pParticle_SymBONUS_Pay;
        public PhantomParticleSystem pParticle_SymBONUS_Trigger;
        public PhantomParticleSystem pParticle_Anticipation;
        public PhantomParticleSystem pParticle_ReelFillFoam;
        public PhantomParticleSystem pParticle_SymTap_Streams;
        public PhantomParticleSystem pParticle_ReelFill;
        public PhantomParticleSystem pParticle_ClinkingBeers;
		
		//Samples
        public PhantomSample pSample_CAnticipation;
        public PhantomSample pSample_CBeerFill;
        public PhantomSample pSample_CBeerSlideLoop;
        public PhantomSample pSample_CBeerSlideStart;
        public PhantomSample pSample_CBonus;
        public PhantomSample pSample_CBonusMusicCounterLoop;
        public PhantomSample pSample_CBonusMusicCounterStinger;
        public PhantomSample pSample_CBonusMusicIntro;
        public PhantomSample pSample_CBonusMusicLoop;
        public PhantomSample pSample_CBonusMusicOutro;
        public PhantomSample pSample_CBottleGrow;
        public PhantomSample pSample_CBottleSpin;
        public PhantomSample pSample_CBottleTrig1;
        public PhantomSample pSample_CBottleTrig2;
        public PhantomSample pSample_CBottleTrig3;
        public PhantomSample pSample_CBottleTrig4;
        public PhantomSample pSample_CBottleTrig5;
        public PhantomSample pSample_CIntro;
        public PhantomSample pSample_CIntroPiano;
        public PhantomSample pSample_CLargeJackLoop;
        public PhantomSample pSample_CLargeJackStinger;
        public PhantomSample pSample_CMicroPay;
        public PhantomSample pSample_CSmallJackLoop;
        public PhantomSample pSample_CSmallJackStinger;
        public PhantomSample pSample_CStinger;
        public PhantomSample pSample_CStoryboard;
        public PhantomSample pSample_CStoryboardAmb;
        /// <summary>
        /// These sample arrays have no initializer and stay null until InitializeAssets replaces
        /// each one with a new array. Each array's length is set by the number of keys listed
        /// there, from one to six entries.
        /// </summary>
        public PhantomSample[] pSamples_NormCelebrations;
        public PhantomSample[] pSamples_SpecialCelebrations;
        public PhantomSample[] pSamples_NormSmallCelebrations;
        public PhantomSample[] pSamples_MysteryFeature;
        public PhantomSample[] pSamples_ExpandingWilds;
        public PhantomSample[] pSamples_NormFivePays;
        public PhantomSample[] pSamples_CliffFivePays;
        public PhantomSample[] pSamples_TenFreeSpins;
        public PhantomSample[] pSamples_TwentyFreeSpins;
        public PhantomSample[] pSamples_FortyFreeSpins;
        public PhantomSample[] pSamples_BonusTally;
        public PhantomSample[] pSamples_BonusIntro;
        public PhantomSample[] pSamples_BonusAnticipationVOs;
        public PhantomSample[] pSamples_Conversations;

        /// <summary>
        /// These fixed-size arrays are allocated at construction with empty slots. InitializeAssets
        /// fills every slot by explicit index, so the sizes here (5, 5, 5, 4 and 3) must match the
        /// number of assignments there.
        /// </summary>
        public PhantomSample[] pSamples_CBonusTrigs = new PhantomSample[5];
        public PhantomSample[] pSamples_CBottleTrigs = new PhantomSample[5];
        public PhantomSample[] pSamples_CClinks = new PhantomSample[5];
        public PhantomSample[] pSamples_CCounterLoops = new PhantomSample[4];
        public PhantomSample[] pSamples_CSmallPays = new PhantomSample[3];
        /// <summary>
        /// The outer arrays of five and four rows exist from construction, but each row stays null
        /// until InitializeAssets assigns a two-entry array to it.
        /// </summary>
        public PhantomSample[][] pSamples_SpinningWilds = new PhantomSample[5][];
        public PhantomSample[][] pSamples_IdleConversations = new PhantomSample[4][];

		//Textures
        public PhantomTexture pTexture_WildSymbol;

		//Fonts
        public PhantomFont pFont_GameFont;

        /// <summary>
        /// Passes the bundle and stage size straight to AssetMap along with a fixed true flag. No
        /// assets are loaded here, so every asset field stays null or empty until InitializeAssets
        /// runs.
        /// </summary>
        public CheersAndBeersAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// This must run before any asset field is read. It replaces the empty and null fields
        /// declared above with loaded objects in a fixed order: symbols first, then compositions,
        /// particles, samples, texture, loaders and font.
        /// </summary>
        protected override void InitializeAssets()
        {
            // The base call runs before any lookup below, so whatever AssetMap prepares in its own
            // InitializeAssets is in place when the Get calls are made.
            base.InitializeAssets();

            //Load bresources.
            string [] strMainSymbols = 
            {
                "SymBeer",
                "SymA_Top",
                "SymA_Bot",
                "SymB_Top",
                "SymB_Bot",
                "SymC", 
                "SymD",
                "SymE", 
                "SymF",
                "SymG",
                "SymH", 
                "SymI", 
                "SymJ", 
                "SymK", 
                "SymL",
                "SymC",
                "SymBeer",
                "SymBONUS",
                "SymBonusWild"
            };

            // Holds the same 19 keys in the same order as strMainSymbols, so main and free slots
            // with the same index load the same key. Each list also repeats keys: index 15 repeats
            // SymC from index 5, and index 16 repeats SymBeer from index 0.
            string[] strFreeSymbols =
            {
                "SymBeer",
                "SymA_Top",
                "SymA_Bot",
                "SymB_Top",
                "SymB_Bot",
                "SymC",
                "SymD",
                "SymE",
                "SymF",
                "SymG",
                "SymH",
                "SymI",
                "SymJ",
                "SymK",
                "SymL",
                "SymC",
                "SymBeer",
                "SymBONUS",
                "SymBonusWild"
            }; 


            int iCounter = 0;

            // The name list is indexed up to the tile map array's length, so strMainSymbols must
            // hold at least as many names as pTileMaps_Main has slots.
            for (iCounter = 0; iCounter < pTileMaps_Main.Length; iCounter++)
            {
                pTileMaps_Main[iCounter] = GetPhantomTileMap(strMainSymbols[iCounter]);
            }
            // This loop uses a literal 19 rather than the array length, so growing the symbol
            // arrays also means changing this bound and the matching one in the free-spin loop.
            for (iCounter = 0; iCounter < 19; iCounter++)
            {
                // ID 15 is the second SymC entry. Its tile map is still loaded by the loop above,
                // but its animation is a placeholder.
                if (iCounter != 15)
                {
                    // Plays from frame 0 up to the tile map's last frame; for example, a tile map
                    // reporting 24 frames gives an end frame of 23. The same tile map is passed as
                    // both of the first two arguments.
                    pAnims_Main[iCounter] 
                        = new AnimatingTileMap(pTileMaps_Main[iCounter], pTileMaps_Main[iCounter], 
                            0, 0, (int)pTileMaps_Main[iCounter].GetNumFrames() - 1, 16.0f);
                }
                else
                {
                    // Built with null tile maps and a 0-to-0 frame range, so slot 15 holds an
                    // object but has no tile map behind it.
                    pAnims_Main[iCounter] = new AnimatingTileMap(null, null, 0, 0, 0, 16.0f);
                }
            }

            // Repeats the same fill-then-wrap sequence as the main set for the free-spin arrays,
            // with the same placeholder at ID 15.
            for (iCounter = 0; iCounter < pTileMaps_Free.Length; iCounter++)
            {
                pTileMaps_Free[iCounter] = GetPhantomTileMap(strFreeSymbols[iCounter]);
            }
            for (iCounter = 0; iCounter < 19; iCounter++)
            {
                if (iCounter != 15)
                {
                    pAnims_Free[iCounter] 
                        = new AnimatingTileMap(pTileMaps_Free[iCounter], pTileMaps_Free[iCounter],
                            0, 0, (int)pTileMaps_Free[iCounter].GetNumFrames() - 1, 16.0f);
                }
                else
                {
                    pAnims_Free[iCounter] = new AnimatingTileMap(null, null, 0, 0, 0, 16.0f);
                }
            }

            //1Tall Symbols
            pTileMap_1TASymbol = GetPhantomTileMap("SymA1Tall");
            // Each 1Tall map is wrapped right after loading, and GetNumFrames is called on the
            // loaded map, so each key must resolve to a tile map before its wrapper is built.
            pTileMap_1TBSymbol = GetPhantomTileMap("SymB1Tall");
            pAnims_1TASymbol = new AnimatingTileMap(pTileMap_1TASymbol, pTileMap_1TASymbol,
                0, 0, (int)pTileMap_1TASymbol.GetNumFrames() - 1, 16.0f);
            pAnims_1TBSymbol = new AnimatingTileMap(pTileMap_1TBSymbol, pTileMap_1TBSymbol,
                0, 0, (int)pTileMap_1TBSymbol.GetNumFrames() - 1, 16.0f);

            //AECompositions
            pAEComp_BG_BeerSlide_AECompData = GetAeComposition("BG_BeerSlide_AECompData");
            // The field name says Bkg12CutUp, but the key loaded is BG_BkgCutUp_AECompData; the FG
            // counterpart further down follows the same pattern.
            pAEComp_BG_Bkg12CutUp_AECompData = GetAeComposition("BG_BkgCutUp_AECompData");
            pAEComp_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");
            pAEComp_BG_ReelFrame_Blue_BKG_AECompData = GetAeComposition("BG_ReelFrame_Blue_BKG_AECompData");
            pAEComp_BG_SymAPay_AECompData = GetAeComposition("BG_SymAPay_AECompData");
            pAEComp_BG_SymBPay_AECompData = GetAeComposition("BG_SymBPay_AECompData");
            pAEComp_BG_SymAPay_1Tall_AECompData = GetAeComposition("BG_SymAPay_1Tall_AECompData");
            pAEComp_BG_SymBPay_1Tall_AECompData = GetAeComposition("BG_SymBPay_1Tall_AECompData");
            pAEComp_BG_SymTapLanding_AECompData = GetAeComposition("BG_SymTapLanding_AECompData");
            pAEComp_BG_SymTapPay_AECompData = GetAeComposition("BG_SymTapPay_AECompData");

            pAEComp_FG_BeerBottleLanding_AECompData = GetAeComposition("FG_BeerBottle_Landing_AECompData");
            pAEComps_FG_BeerBottle_Triggers[0] = new AnimatingAEComposition[] {GetAeComposition("FG_BeerBottle_Trigger4_AECompData"), GetAeComposition("FG_BeerBottle_Trigger8_AECompData"), };
            pAEComps_FG_BeerBottle_Triggers[1] = new AnimatingAEComposition[] {GetAeComposition("FG_BeerBottle_Trigger2_AECompData"), GetAeComposition("FG_BeerBottle_Trigger6_AECompData"), };
            pAEComps_FG_BeerBottle_Triggers[2] = new AnimatingAEComposition[] {GetAeComposition("FG_BeerBottle_Trigger1_AECompData"), GetAeComposition("FG_BeerBottle_Trigger5_AECompData"), };
            pAEComps_FG_BeerBottle_Triggers[3] = new AnimatingAEComposition[] {GetAeComposition("FG_BeerBottle_Trigger3_AECompData"), GetAeComposition("FG_BeerBottle_Trigger7_AECompData"), };

            pAEComp_FG_BeerReelFill_AECompData = GetAeComposition("FG_BeerReelFill_AECompData");
            pAEComp_FG_Bkg12CutUp_AECompData = GetAeComposition("FG_BkgCutUp_AECompData");
            // The FG reel frame is loaded from the BG_ReelFrame key, the same key used for
            // pAEComp_BG_ReelFrame_AECompData. It stores the result of Clone() rather than the
            // object GetAeComposition returns.
            pAEComp_FG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData").Clone();
            pAEComp_FG_TransIntroENTER_AECompData = GetAeComposition("FG_TransIntroENTER_AECompData");
            pAEComp_FG_TransIntroEXIT_AECompData = GetAeComposition("FG_TransIntroEXIT_AECompData");
            pAEComp_FG_TransOutroENTER_AECompData = GetAeComposition("FG_TransOutroENTER_AECompData");
            pAEComp_FG_TransOutroEXIT_AECompData = GetAeComposition("FG_TransOutroEXIT_AECompData");
			pAEComp_IntroMovie_Animation_AECompData = GetAeComposition("IntroMovie_Animation_AECompData");
            pAEComp_Multiplier_AECompData = GetAeComposition("Multiplier_AECompData");
            pAEComp_SymWILD_2x = GetAeComposition("Multiplier_AECompData");
            pAEComp_SymWILD_Pay = GetAeComposition("BG_SymWILDPay_AECompData");
            pAEComp_BG_SymBonusWildPay_AECompData = GetAeComposition("BG_SymBonusWildPay_AECompData");
            pAEComp_BG_SymBonusPayTrigger_AECompData = GetAeComposition("BG_SymBonusPayTrigger_AECompData");

            //Particles.
            pParticle_BeerSlide = GetParticleSystem("BeerSlide");
			pParticle_BG_Ambient = GetParticleSystem("BG_Ambient");
			// Only the background ambient system has its loop flag set here; every other particle
			// system keeps whatever loop setting GetParticleSystem gives it.
			pParticle_BG_Ambient.SetLoopFlag(true);
			pParticle_FG_Ambient = GetParticleSystem("FG_Ambient");
			pParticle_SymBONUS_Land = GetParticleSystem("SymBonus_Land");
			// The pay and trigger fields both come from the SymBonus_PayTrigger key. The pay field
			// takes the Clone() result and is assigned first, while the trigger field keeps the
			// returned object.
			pParticle_SymBONUS_Pay = GetParticleSystem("SymBonus_PayTrigger").Clone();
			pParticle_SymBONUS_Trigger = GetParticleSystem("SymBonus_PayTrigger");
			pParticle_Anticipation = GetParticleSystem("Anticipation");
			pParticle_ReelFillFoam = GetParticleSystem("ReelFillFoam");
			pParticle_SymTap_Streams = GetParticleSystem("SymTap_Streams");
			pParticle_ReelFill = GetParticleSystem("ReelFill");
			pParticle_ClinkingBeers = GetParticleSystem("ClinkingBeers");
			
			//Samples.
			pSample_CAnticipation = GetPhantomSample("CAnticipation", true);
			pSample_CBeerFill = GetPhantomSample("CBeerFill", true);
			pSample_CBeerSlideLoop = GetPhantomSample("CBeerSlideLoop", true);
			pSample_CBeerSlideStart = GetPhantomSample("CBeerSlideStart", true);
			pSample_CBonus = GetPhantomSample("CBonus", true);
			pSample_CBonusMusicCounterLoop = GetPhantomSample("CBonusMusicCounterLoop", true);
			pSample_CBonusMusicCounterStinger = GetPhantomSample("CBonusMusicCounterStinger", true);
			pSample_CBonusMusicIntro = GetPhantomSample("CBonusMusicIntro", true);
			pSample_CBonusMusicLoop = GetPhantomSample("CBonusMusicLoop", true);
			pSample_CBonusMusicOutro = GetPhantomSample("CBonusMusicOutro", true);
			// Bonus trigger sounds go straight into their array at indexes 0 to 4, with key
			// numbers 1 to 5.
			pSamples_CBonusTrigs[0] = GetPhantomSample("CBonusTrig1", true);
			pSamples_CBonusTrigs[1] = GetPhantomSample("CBonusTrig2", true);
			pSamples_CBonusTrigs[2] = GetPhantomSample("CBonusTrig3", true);
			pSamples_CBonusTrigs[3] = GetPhantomSample("CBonusTrig4", true);
			pSamples_CBonusTrigs[4] = GetPhantomSample("CBonusTrig5", true);
			pSample_CBottleGrow = GetPhantomSample("CBottleGrow", true);
			pSample_CBottleSpin = GetPhantomSample("CBottleSpin", true);
			pSample_CBottleTrig1 = GetPhantomSample("CBottleTrig1", true);
			pSample_CBottleTrig2 = GetPhantomSample("CBottleTrig2", true);
			pSample_CBottleTrig3 = GetPhantomSample("CBottleTrig3", true);
			pSample_CBottleTrig4 = GetPhantomSample("CBottleTrig4", true);
			pSample_CBottleTrig5 = GetPhantomSample("CBottleTrig5", true);
			// The bottle trigger array is filled from the five single fields loaded just above, so
			// pSamples_CBottleTrigs[0] and pSample_CBottleTrig1 refer to the same sample, and so
			// on up to index 4.
			pSamples_CBottleTrigs[0] = pSample_CBottleTrig1;
			pSamples_CBottleTrigs[1] = pSample_CBottleTrig2;
			pSamples_CBottleTrigs[2] = pSample_CBottleTrig3;
			pSamples_CBottleTrigs[3] = pSample_CBottleTrig4;
			pSamples_CBottleTrigs[4] = pSample_CBottleTrig5;
			pSamples_CClinks[0] = GetPhantomSample("CClink1", true);
			pSamples_CClinks[1] = GetPhantomSample("CClink2", true);
			pSamples_CClinks[2] = GetPhantomSample("CClink3", true);
			pSamples_CClinks[3] = GetPhantomSample("CClink4", true);
			pSamples_CClinks[4] = GetPhantomSample("CClink5", true);
			// Four counter loops, keys 1 to 4, fill all four slots of pSamples_CCounterLoops.
			pSamples_CCounterLoops[0] = GetPhantomSample("CCounterLoop1", true);
			pSamples_CCounterLoops[1] = GetPhantomSample("CCounterLoop2", true);
			pSamples_CCounterLoops[2] = GetPhantomSample("CCounterLoop3", true);
			pSamples_CCounterLoops[3] = GetPhantomSample("CCounterLoop4", true);
			pSample_CIntro = GetPhantomSample("CIntro", true);
			pSample_CIntroPiano = GetPhantomSample("CIntroPiano", true);
			pSample_CLargeJackLoop = GetPhantomSample("CLargeJackLoop", true);
			pSample_CLargeJackStinger = GetPhantomSample("CLargeJackStinger", true);
			pSample_CMicroPay = GetPhantomSample("CMicroPay", true);
			pSample_CSmallJackLoop = GetPhantomSample("CSmallJackLoop", true);
			pSample_CSmallJackStinger = GetPhantomSample("CSmallJackStinger", true);
			// Three small pay sounds fill all three slots of pSamples_CSmallPays; a fourth index
			// would be past the size set in the field's initializer.
			pSamples_CSmallPays[0] = GetPhantomSample("CSmallPay1", true);
			pSamples_CSmallPays[1] = GetPhantomSample("CSmallPay2", true);
			pSamples_CSmallPays[2] = GetPhantomSample("CSmallPay3", true);
			pSample_CStinger = GetPhantomSample("CStinger", true);
			pSample_CStoryboard = GetPhantomSample("CStoryboard", true);
			pSample_CStoryboardAmb = GetPhantomSample("CStoryboardAmb", true);
			// From here on, each voice sample group is built as a new array from its listed keys,
			// replacing the null field. Like those above, every sample is requested with true as
			// the second argument.
			pSamples_NormCelebrations = new PhantomSample[] 
										{
											GetPhantomSample("Cliff_GoodWin", true),
											GetPhantomSample("Cliff_AmazingWin", true),
											GetPhantomSample("Cliff_IncredibleWin", true),
											GetPhantomSample("Cliff_ExcellentWin", true),
										};
			pSamples_MysteryFeature = new PhantomSample[]
										{
											GetPhantomSample("Cliff_BeersOnTheHouseDontTellSam", true),
											GetPhantomSample("Cliff_HeyCanIGetBeersNawmie", true),
											GetPhantomSample("Cliff_KeepThoseBeersComin", true),
										};
			pSamples_ExpandingWilds = new PhantomSample[]
										{
											GetPhantomSample("Cliff_AReasonToLive", true),
											GetPhantomSample("Cliff_ASightForSoreEyes", true),
											GetPhantomSample("Cliff_BeerBeerEverywhere", true),
											GetPhantomSample("Cliff_GimmeAnotherBeer", true),
											GetPhantomSample("Cliff_LookAtAllTheBeer", true),
											GetPhantomSample("Norm_ItsBeautiful", true),
										};
			// Each of the five spinning wild rows gets a two-entry array. Once InitializeAssets
			// returns, every row and both of its entries are set, provided each lookup yields a
			// sample.
			pSamples_SpinningWilds[0] = new PhantomSample[] 
										{
											GetPhantomSample("Cliff_HolySmokes", true),
											GetPhantomSample("Norm_HolySmokes", true),
										};
			pSamples_SpinningWilds[1] = new PhantomSample[]
										{
											GetPhantomSample("Cliff_SpinningBeers", true),
											GetPhantomSample("Norm_SpinningBeers", true),
										};
			pSamples_SpinningWilds[2] = new PhantomSample[]
										{
											GetPhantomSample("Cliff_Yowza", true),
											GetPhantomSample("Norm_Yowza", true),
										};
			pSamples_SpinningWilds[3] = new PhantomSample[]
										{
											GetPhantomSample("Cliff_WillYaLookAtThat", true),
											GetPhantomSample("Norm_HeyWillYaLookAtThat", true),
										};
			// Row 4 lists the same key twice, so both entries of this row load the same sample
			// key.
			pSamples_SpinningWilds[4] = new PhantomSample[]
										{
											GetPhantomSample("Cliff_ItsLikeADream", true),
											GetPhantomSample("Cliff_ItsLikeADream", true),
										};
			pSamples_NormFivePays = new PhantomSample[]
										{
											GetPhantomSample("Norm_AFivePay", true),
										};
			pSamples_CliffFivePays = new PhantomSample[]
										{
											GetPhantomSample("Cliff_AFivePay", true),
										};
			pSamples_NormSmallCelebrations = new PhantomSample[]
										{
											GetPhantomSample("Cliff_GoodSpinEhNawmie", true),
											GetPhantomSample("Cliff_TakeItFromOlCliffIKnowAWinner", true),
											GetPhantomSample("Cliff_WheredASpinLikeThatComeFrom", true),
											GetPhantomSample("Norm_YouAintLyingCliffyOldBoy", true),
											GetPhantomSample("Norm_YouWon", true),
										};
			pSamples_BonusAnticipationVOs = new PhantomSample[]
										{
											GetPhantomSample("Cliff_ComeOnComeOneComeOn_Anticipation", true),
										};
			pSamples_TenFreeSpins = new PhantomSample[]
										{
											GetPhantomSample("Norm_TenFreeSpins", true),
										};
			pSamples_TwentyFreeSpins = new PhantomSample[]
										{
											GetPhantomSample("Cliff_TwentyFreeSpins", true),
										};
			pSamples_FortyFreeSpins = new PhantomSample[]
										{
											GetPhantomSample("Cliff_FortyFreeSpins", true),
										};
			pSamples_BonusTally = new PhantomSample[]
										{
											GetPhantomSample("Cliff_GreatBonusRound", true),
											GetPhantomSample("Norm_GreatBonusRound", true),
										};
			pSamples_BonusIntro = new PhantomSample[]
										{
											GetPhantomSample("Cliff_WelcomeToFreeSpins", true),
										};
			pSamples_Conversations = new PhantomSample[]
										{
											GetPhantomSample("Cliff_BonanzaFrenchCanadian", true),
											GetPhantomSample("Cliff_CurfewCmonNorm", true),
											GetPhantomSample("Cliff_NothinBeatsAHeartAttack", true),
											GetPhantomSample("Cliff_PrimafaciousNoncorupusInterruptus", true),
											GetPhantomSample("Cliff_TanPopularInBronzeAge", true),
											GetPhantomSample("Cliff_YouThinkImEntertainingMultBy100", true),
										};
			// Idle conversations use the same two-entry row layout, with four rows this time.
			pSamples_IdleConversations[0] = new PhantomSample[] 
										{ 
											GetPhantomSample("Cliff_HitThatSpinButtonLikeYouMeanIt", true),
											GetPhantomSample("Norm_HitThatSpinButtonLikeYouMeanIt", true),
										};
			// Rows 1 and 2 repeat one key in both entries, like row 4 of the spinning wild set.
			pSamples_IdleConversations[1] = new PhantomSample[]
										{
											GetPhantomSample("Cliff_OddsGoUpWhenYouSpin", true),
											GetPhantomSample("Cliff_OddsGoUpWhenYouSpin", true),
										};
			pSamples_IdleConversations[2] = new PhantomSample[]
										{
											GetPhantomSample("Cliff_SpinTheWhatchamacallits", true),
											GetPhantomSample("Cliff_SpinTheWhatchamacallits", true),
										};
			pSamples_IdleConversations[3] = new PhantomSample[]
										{
											GetPhantomSample("Cliff_WaitingOnYouPal", true),
											GetPhantomSample("Norm_WaitingOnYouPal", true),
										};
			// The special celebration group is the last sample array filled, and its four keys are
			// all different.
			pSamples_SpecialCelebrations = new PhantomSample[]
										{
											GetPhantomSample("Cliff_YouWon", true),
											GetPhantomSample("Cliff_YoureTheBigWinner", true),
											GetPhantomSample("Cliff_WellDoneMasterSlotPlayer", true),
											GetPhantomSample("Cliff_OhLookYouAreAWinner", true),
										};

			//Textures
			pTexture_WildSymbol = GetPhantomTextureFromJSON("SymBeer");

			//Data loaders
			pCoordLoader = GetCoordLoader("Cheers2Coords");
			// The math loader is fetched without a key. The coordinate loader is fetched by key on
			// the line before, and the texture before that reuses the SymBeer key that the symbol
			// lists use for IDs 0 and 16.
			pMathLoader = GetMathLoader();

            //Fonts
            pFont_GameFont = GetPhantomFont("CountupFontFinal1","GameFont_");
        }
    }

}
