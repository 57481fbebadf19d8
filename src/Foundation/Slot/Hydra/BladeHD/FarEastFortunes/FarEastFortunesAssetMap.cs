/*
 * Loads the slot's art, sound and data assets from a bundle by name into public fields and two
 * symbol arrays. The constructor hands the bundle and stage size to AssetMap. InitializeAssets
 * runs the base version first. It then builds the symbol tile maps from two parallel name tables.
 * Finally it resolves compositions, particle systems, samples, shadow textures, the math loader
 * and a coordinate loader by fixed indexes into private string tables. Each index must match the
 * field it fills, so reordering a table assigns assets to the wrong fields.
 */
using RENNOTIA.Foundation.Cloud.Amazon;
using RENNOTIA.Foundation.Data;
using RENNOTIA.Foundation.Services;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.FarEastFortunes
{
    public class FarEastFortunesAssetMap : AssetMap
    {
        #region Asset Map Variables

            public AnimatingAEComposition aeComp_BGReelPlate;
            public AnimatingAEComposition aeComp_BGReelFrame;
            public AnimatingAEComposition aeComp_FSReelPlate;
            public AnimatingAEComposition aeComp_FSTrigger;
            public AnimatingAEComposition aeComp_FSRetrigger;
            public AnimatingAEComposition aeComp_BGWild;
            public AnimatingAEComposition aeComp_Bonus;
            public AnimatingAEComposition aeComp_BonusHit;
            public AnimatingAEComposition aeComp_BGBonusWild;
            public AnimatingAEComposition aeComp_FSBonusWild;
            public AnimatingAEComposition aeComp_FSWild;
            public AnimatingAEComposition aeComp_WildLift;
            public AnimatingAEComposition aeComp_WildScale;

            public PhantomParticleSystem particleSystem_Sym_Bonus_Particles;
            public PhantomParticleSystem particleSystem_Sym_BonusWild_Particles;
            public PhantomParticleSystem particleSystem_WILD_Multiplier_Particles;

            public PhantomSample sample_FSIntro;
            public PhantomSample sample_FSChoose;
            public PhantomSample sample_FSMusicLoop;
            public PhantomSample sample_FSOutro;

            public PhantomSample sample_PandaLands;
            public PhantomSample sample_PandaTransient;
            public PhantomSample sample_2XMultiplier;
            public PhantomSample sample_3XMultiplier;
            public PhantomSample sample_5XMultiplier;
            public PhantomSample sample_BonusGuaranteeBell;

            public PhantomTexture texture_BGShadow;
            public PhantomTexture texture_FSShadow;
            public PhantomTexture texture_BonusShadow;

            /// <summary>
            /// Indexed by symbol id 0–16 and set only in InitializeAssets. Every slot holds an
            /// AnimatingTileMap object, but only ids 1–10, plus id 15 in MainSymbols, wrap a real
            /// tile map.
            /// </summary>
            public AnimatingTileMap[] MainSymbols { get; private set; }
            public AnimatingTileMap[] FreeSymbols { get; private set; }

            public MathLoader assetMapMathLoader;

            #endregion // Asset Map Variables

        #region Special Strings

            /// <summary>
            /// Entry 0 stays empty because symbol id 0 never reads this table. Entries 1–10 line up
            /// with symbol ids 1–10 in InitializeAssets.
            /// </summary>
            private string[] _strings_MainSymbols = new string[] 
            {
                string.Empty,
                "SYM_BG_Dragon",
                "SYM_BG_Fish",
                "SYM_BG_Gold",
                "SYM_BG_Elephant",
                "SYM_BG_Coin",
                "SYM_BG_A",
                "SYM_BG_K",
                "SYM_BG_Q",
                "SYM_BG_J",
                "SYM_BG_Ten"
            };

            /// <summary>
            /// Parallel to _strings_MainSymbols. The same index must name the matching symbol in
            /// the second set, because both are read with the same i.
            /// </summary>
            private string[] _strings_FreeSymbols = new string[]
            {
                string.Empty,
                "SYM_FG_Dragon",
                "SYM_FG_Fish",
                "SYM_FG_Gold",
                "SYM_FG_Elephant",
                "SYM_FG_Coin",
                "SYM_FG_A",
                "SYM_FG_K",
                "SYM_FG_Q",
                "SYM_FG_J",
                "SYM_FG_Ten"
            };

            //AECompositionNames
            private string[] _strings_AECompositionNames = new string[]
            {
                "Bkg_BG_AECompData",
                "Bkg_BG_Reel_AECompData",
                "Bkg_FG_AECompData",
                "Overlay_FreeSpinsAwarded_AECompData",
                "Overlay_Retrigger_AECompData",
                "Sym_BG_Wild_AECompData",
                "Sym_Bonus_2_AECompData",
                "Sym_Bonus_AECompData",
                "Sym_Bonus_RedWild_AECompData",
                "Sym_BonusWild_AECompData",
                "Sym_Wild_AECompData",
                "Sym_Wild_Lift_AECompData",
                "SymbolHorizontalWildScaleUp_AECompData"
            };

            //ParticleSystemNames
            private string[] _strings_ParticleSystemNames = new string[]
            {
                "Sym_Bonus_Particles",
                "Sym_BonusWild_Particles",
                "WILD_Multiplier_Particles"
            };

            //SoundAssetNames
            private string[] _strings_SoundAssetNames = new string[]
            {
                "FEFortuneIntroLoop",
                "FreeSpinChoose",
                "fareast_freespinmusic",
                "FEFortuneOutro_JT_v1",

                "PandaLands",
                "PandaTransientTone",
                "G3Tone",
                "C3Tone",
                "C4Tone",
                "BoxingBell"
            };

        #endregion // Special Strings

        /// <summary>
        /// Forwards the bundle and stage size to AssetMap with a fixed true flag. No assets are
        /// resolved here.
        /// </summary>
        public FarEastFortunesAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            // The base assets are resolved before any of this map's own lookups.
            base.InitializeAssets();

            // Seventeen slots cover symbol ids 0 to 16, so code elsewhere can index by id
            // directly.
            MainSymbols = new AnimatingTileMap[17];
            FreeSymbols = new AnimatingTileMap[17];
            for (int i = 0; i < 17; ++i)
            {
                // Ids 1–10 each look up one name from both tables. For example, i = 1 reads entry
                // 1 of _strings_MainSymbols and entry 1 of _strings_FreeSymbols.
                if (i > 0 && i < 11)
                {
                    // GetPhantomTileMap takes an array of names, so a one-element array is built
                    // per symbol.
                    string[] mainSymNames = new string[] { _strings_MainSymbols[i] };
                    MainSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(mainSymNames), null, 0, 0, 0, 16f);

                    string[] freeSymNames = new string[] { _strings_FreeSymbols[i] };
                    FreeSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(freeSymNames), null, 0, 0, 0, 16f);
                }
                else if( i == 15 )
                {
                    // Wild
                    string[] mainSymWild = new string[] { "SymbolHorizontalWild" };
                    // Id 15 gets a real tile map only in MainSymbols. FreeSymbols[15] wraps a null
                    // tile map.
                    MainSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(mainSymWild), null, 0, 0, 0, 16f);
                    FreeSymbols[i] = new AnimatingTileMap(null, null, 0, 0, 0, 16f);
                }
                else
                {
                    // Ids 0, 11–14 and 16 still get objects, with a null tile map. Indexing any id
                    // from 0 to 16 therefore never yields a null array element.
                    MainSymbols[i] = new AnimatingTileMap(null, null, 0, 0, 0, 16f);
                    FreeSymbols[i] = new AnimatingTileMap(null, null, 0, 0, 0, 16f);
                }
            }

            // Indexes 0–12 follow the order of _strings_AECompositionNames. Inserting a name
            // shifts every later field.
            aeComp_BGReelPlate = GetAeComposition(_strings_AECompositionNames[0]);
            aeComp_BGReelFrame = GetAeComposition(_strings_AECompositionNames[1]);
            aeComp_FSReelPlate = GetAeComposition(_strings_AECompositionNames[2]);
            aeComp_FSTrigger = GetAeComposition(_strings_AECompositionNames[3]);
            aeComp_FSRetrigger = GetAeComposition(_strings_AECompositionNames[4]);
            aeComp_BGWild = GetAeComposition(_strings_AECompositionNames[5]);
            aeComp_Bonus = GetAeComposition(_strings_AECompositionNames[6]);
            aeComp_BonusHit = GetAeComposition(_strings_AECompositionNames[7]);
            aeComp_BGBonusWild = GetAeComposition(_strings_AECompositionNames[8]);
            aeComp_FSBonusWild = GetAeComposition(_strings_AECompositionNames[9]);
            aeComp_FSWild = GetAeComposition(_strings_AECompositionNames[10]);
            aeComp_WildLift = GetAeComposition(_strings_AECompositionNames[11]);
            aeComp_WildScale = GetAeComposition(_strings_AECompositionNames[12]);

            // Indexes 0–2 follow _strings_ParticleSystemNames in order.
            particleSystem_Sym_Bonus_Particles = GetParticleSystem(_strings_ParticleSystemNames[0]);
            particleSystem_Sym_BonusWild_Particles = GetParticleSystem(_strings_ParticleSystemNames[1]);
            particleSystem_WILD_Multiplier_Particles = GetParticleSystem(_strings_ParticleSystemNames[2]);

            // Sound indexes 0–3 fill the first group of samples and 4–9 the second, matching the
            // blank-line split in _strings_SoundAssetNames.
            sample_FSIntro = GetPhantomSample(_strings_SoundAssetNames[0], true);
            sample_FSChoose = GetPhantomSample(_strings_SoundAssetNames[1], true);
            sample_FSMusicLoop = GetPhantomSample(_strings_SoundAssetNames[2], true);
            sample_FSOutro = GetPhantomSample(_strings_SoundAssetNames[3], true);

            sample_PandaLands = GetPhantomSample(_strings_SoundAssetNames[4], true);
            sample_PandaTransient = GetPhantomSample(_strings_SoundAssetNames[5], true);
            sample_2XMultiplier = GetPhantomSample(_strings_SoundAssetNames[6], true);
            sample_3XMultiplier = GetPhantomSample(_strings_SoundAssetNames[7], true);
            sample_5XMultiplier = GetPhantomSample(_strings_SoundAssetNames[8], true);
            sample_BonusGuaranteeBell = GetPhantomSample(_strings_SoundAssetNames[9], true);

            // Shadow textures use literal names rather than a table, so they are unaffected by
            // table reordering.
            texture_BGShadow = GetPhantomTextureFromJSON("Sym_BG_Shadow");
            texture_FSShadow = GetPhantomTextureFromJSON("Sym_FG_Shadow");
            texture_BonusShadow = GetPhantomTextureFromJSON("Sym_Bonus_Shadow");

            assetMapMathLoader = GetMathLoader();
            // assetMapCoordLoader is not declared in this class, so this fills the field inherited
            // from AssetMap.
            assetMapCoordLoader = GetCoordLoader("Coord");
        }
    }
}
