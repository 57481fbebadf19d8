/*
 * Collects the game's assets into public fields: tally font, compositions, textures, audio
 * samples, particle systems, per-symbol tile maps, and the coordinate and math loaders.
 * InitializeAssets looks each one up by a name string. Other code reads the fields directly, and
 * CreateCelebrationSprites turns one of three nine-texture scroll sets into sprites.
 * InitializeAssets has to run before any field is read or CreateCelebrationSprites is called.
 * Until then the fields are null, and the texture arrays that CreateCelebrationSprites indexes are
 * not even allocated.
 */
using System;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLotus
{
    //================================================================================================================//
    //================================================================================================================//
    public class WildLotusAssetMap : AssetMap
    {
        /// <summary>
        /// Looked up in InitializeAssets with the "Font1" and "Tally_" arguments; null until then.
        /// </summary>
        public PhantomFont font_Tally;

        /// <summary>
        /// Compositions, each filled in InitializeAssets from a key ending in _AECompData; none is
        /// set by the constructor.
        /// </summary>
        public AnimatingAEComposition aeComp_BG_BKG_AECompData;
        public AnimatingAEComposition aeComp_BG_FeatOverlay_AECompData;
        public AnimatingAEComposition aeComp_Cel_5oaKind_AECompData;
        public AnimatingAEComposition aeComp_Cel_BigWin_AECompData;
        public AnimatingAEComposition aeComp_Cel_HugeWin_AECompData;
        public AnimatingAEComposition aeCompe_Cel_Tally_AECompData;
        public AnimatingAEComposition aeComp_Cel_Tally_Doors_AECompData;
        public AnimatingAEComposition aeComp_Cel_Tally_Leaves_AECompData;
        public AnimatingAEComposition aeComp_FG_BKG_AECompData;
        public AnimatingAEComposition aeComp_FG_FeatOverlay_AECompData;
        public AnimatingAEComposition aeComp_Sym_A_AECompData;
        public AnimatingAEComposition aeComp_Sym_Bonus_AECompData;
        public AnimatingAEComposition aeComp_Sym_B_AECompData;
        public AnimatingAEComposition aeComp_Sym_C_AECompData;
        public AnimatingAEComposition aeComp_Sym_D_AECompData;
        public AnimatingAEComposition aeComp_Sym_E_AECompData;
        public AnimatingAEComposition aeComp_Sym_FeatWild_Intro_AECompData;
        public AnimatingAEComposition aeComp_Sym_FeatWild_Pay_AECompData;
        public AnimatingAEComposition aeComp_Sym_Payline_AECompData;
        public AnimatingAEComposition aeComp_Sym_Wild_AECompData;
        public AnimatingAEComposition aeComp_Trans_DoorsIn_AECompData;
        public AnimatingAEComposition aeComp_Trans_In_AECompData;
        public AnimatingAEComposition aeComp_Trans_Out_AECompData;
        public AnimatingAEComposition aeComp_BG_ReelBkg;
        public AnimatingAEComposition aeComp_FG_ReelBkg;
        public AnimatingAEComposition aeComp_PressToStart;
        public AnimatingAEComposition aeComp_PressToStartStatic;
        public AnimatingAEComposition aeComp_Trans_Leaves;
        public AnimatingAEComposition aeComp_Trans_DoorsInStatic;
        public AnimatingAEComposition aeComp_Trans_Tally_Static;

        /// <summary>
        /// Single textures read with GetPhantomTextureFromJSON; keys can differ from the field
        /// names, e.g. texture_BGOverlayTrans comes from "Attach_BG_FeatOverlay".
        /// </summary>
        public PhantomTexture texture_BaseGameInfoText;
        public PhantomTexture texture_FreeGamesTriggeredInfoText;
        public PhantomTexture texture_FreeGameInfoText;
        public PhantomTexture texture_BGOverlayTrans;
        public PhantomTexture texture_BigWinColumn;
        public PhantomTexture texture_HugeWinColumn;
        public PhantomTexture texture_FiveOAKColumn;

        /// <summary>
        /// Allocated in InitializeAssets, not here. The three celebration sets get nine entries
        /// each, textures_Multipliers five, and each symbol set two, with the base game at index 0
        /// and free games at index 1.
        /// </summary>
        public PhantomTexture[] textures_BigWinTextures;
        public PhantomTexture[] textures_HugeWinTextures;
        public PhantomTexture[] textures_FiveOAKTextures;
        public PhantomTexture[] textures_SymbolF;
        public PhantomTexture[] textures_SymbolG;
        public PhantomTexture[] textures_SymbolH;
        public PhantomTexture[] textures_SymbolI;
        public PhantomTexture[] textures_SymbolJ;
        public PhantomTexture[] textures_SymbolK;
        public PhantomTexture[] textures_Multipliers;

        public PhantomSample sample_Set3_BG_ReelStop1_4;
        public PhantomSample sample_Set3_BG_ReelStop5;
        public PhantomSample sample_Set3_Coins;
        public PhantomSample sample_Set3_CoinsAndGems;
        public PhantomSample sample_S_RackEnd;
        public PhantomSample sample_S_RackLoop;
        public PhantomSample sample_WildLotus_BigWin;
        public PhantomSample sample_WildLotus_FGMusicIntro_01;
        public PhantomSample sample_WildLotus_FGMusicLoop_01;
        public PhantomSample sample_WildLotus_FGMusicOutro_01;
        public PhantomSample sample_WildLotus_FGTracer;
        public PhantomSample sample_WildLotus_FGTransitionIn_01;
        public PhantomSample sample_WildLotus_FGTransitionOut_01;
        public PhantomSample sample_WildLotus_FG_GRFMusicLoop_01;
        public PhantomSample sample_WildLotus_FG_Trigger_Ant2;
        public PhantomSample sample_WildLotus_FiveOfKind;
        public PhantomSample sample_WildLotus_HugeWin;
        public PhantomSample sample_WildLotus_NiceWin;
        public PhantomSample sample_WildLotus_PreCog;
        public PhantomSample sample_WildLotus_StackHit;
        public PhantomSample sample_WildLotus_StackTransition;
        /// <summary>
        /// Sized nine at construction. InitializeAssets loops over Length, so this size alone
        /// decides how many numbered samples, counting up from Set3_BG_CR1, are loaded.
        /// </summary>
        public PhantomSample[] samples_Set3_BG_Bangup = new PhantomSample[9];

        /// <summary>
        /// Particle systems fetched by name in InitializeAssets; the keys are the field names
        /// without the particle_ prefix.
        /// </summary>
        public PhantomParticleSystem particle_BG_FeatOverlay;
        public PhantomParticleSystem particle_FG_FeatOverlayBehindReel;
        public PhantomParticleSystem particle_FG_FeatOverlayGlow;
        public PhantomParticleSystem particle_FG_FeatOverlayTopReel;
        public PhantomParticleSystem particle_Trans_Precog;

        /// <summary>
        /// Thirteen base-game tile maps, one per entry of the symbol name list in InitializeAssets
        /// and in that order: Wild, A to K, then Bonus at index 12.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_BGSymbols = new AnimatingTileMap[13];
        /// <summary>
        /// Twelve free-game tile maps at the same indices as the base-game ones; there is no slot
        /// for Bonus at index 12.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_FGSymbols = new AnimatingTileMap[12];

        /// <summary>
        /// Filled by GetMathLoader as the last step of InitializeAssets.
        /// </summary>
        public MathLoader mathLoader_Game;

        /// <summary>
        /// Forwards the bundle and stage size to AssetMap with a fixed true flag; no asset is
        /// fetched here, that happens in InitializeAssets.
        /// </summary>
        public WildLotusAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Fills the fields from the bundle by name. Base setup runs first, then tile maps, font,
        /// compositions, particles, textures and samples, and finally the coordinate and math
        /// loaders.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            //symbols
            {
                // The order of this list fixes each symbol's index in both tile map arrays: 0
                // Wild, 1 to 5 A to E, 6 to 11 F to K, 12 Bonus.
                string[] symbolNames = { "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_J", "Sym_K", "Sym_Bonus" };
                for (int i = 0; i < 13; ++i)
                {
                    animTileMaps_BGSymbols[i] = this.GetSymbolAnimTileMapFromString(symbolNames[i]);
                    // The free-game array has only twelve slots, so Bonus at i = 12 gets a
                    // base-game tile map only.
                    if(i < 12)
                    {
                        // Indices 0 to 5 reuse the base-game name for free games, so those symbols
                        // share one tile map key. Indices 6 to 11 add an "FG" prefix, e.g. i = 6
                        // gives "FGSym_F".
                        string sym = i >= 0 && i <= 5 ? symbolNames[i] : "FG" + symbolNames[i];
                        animTileMaps_FGSymbols[i] = this.GetSymbolAnimTileMapFromString(sym);
                    }
                }
            }

            //tallies
            font_Tally = this.GetPhantomFont("Font1", "Tally_");
            aeComp_BG_BKG_AECompData = this.GetAeComposition("BG_BKG_AECompData");
            aeComp_BG_FeatOverlay_AECompData = this.GetAeComposition("BG_FeatOverlay_AECompData");
            aeComp_Cel_5oaKind_AECompData = this.GetAeComposition("Cel_5oaKind_AECompData");
            aeComp_Cel_BigWin_AECompData = this.GetAeComposition("Cel_BigWin_AECompData");
            aeComp_Cel_HugeWin_AECompData = this.GetAeComposition("Cel_HugeWin_AECompData");
            aeCompe_Cel_Tally_AECompData = this.GetAeComposition("Cel_Tally_AECompData");
            aeComp_Cel_Tally_Doors_AECompData = this.GetAeComposition("Cel_Tally_Doors_AECompData");
            aeComp_Cel_Tally_Leaves_AECompData = this.GetAeComposition("Cel_Tally_Leaves_AECompData");
            aeComp_FG_BKG_AECompData = this.GetAeComposition("FG_BKG_AECompData");
            aeComp_FG_FeatOverlay_AECompData = this.GetAeComposition("FG_FeatOverlay_AECompData");
            aeComp_Sym_A_AECompData = this.GetAeComposition("Sym_A_AECompData");
            aeComp_Sym_Bonus_AECompData = this.GetAeComposition("Sym_Bonus_AECompData");
            aeComp_Sym_B_AECompData = this.GetAeComposition("Sym_B_AECompData");
            aeComp_Sym_C_AECompData = this.GetAeComposition("Sym_C_AECompData");
            aeComp_Sym_D_AECompData = this.GetAeComposition("Sym_D_AECompData");
            aeComp_Sym_E_AECompData = this.GetAeComposition("Sym_E_AECompData");
            aeComp_Sym_FeatWild_Intro_AECompData = this.GetAeComposition("Sym_FeatWild_Intro_AECompData");
            aeComp_Sym_FeatWild_Pay_AECompData = this.GetAeComposition("Sym_FeatWild_Pay_AECompData");
            aeComp_Sym_Payline_AECompData = this.GetAeComposition("Sym_Payline_AECompData");
            aeComp_Sym_Wild_AECompData = this.GetAeComposition("Sym_Wild_AECompData");
            aeComp_Trans_DoorsIn_AECompData = this.GetAeComposition("Trans_DoorsIn_AECompData");
            aeComp_Trans_In_AECompData = this.GetAeComposition("Trans_In_AECompData");
            aeComp_Trans_Out_AECompData = this.GetAeComposition("Trans_Out_AECompData");
            aeComp_Trans_Tally_Static = this.GetAeComposition("Trans_TallySatic_AECompData");
            aeComp_BG_ReelBkg = this.GetAeComposition("BG_ReelBkg_AECompData");
            aeComp_FG_ReelBkg = this.GetAeComposition("FG_ReelBkg_AECompData");
            aeComp_Trans_Leaves = this.GetAeComposition("Trans_Leaves_AECompData");


            //feature triggers
            
            aeComp_PressToStart = this.GetAeComposition("PressToStart_AECompData");
            // Static variants of the press-to-start and doors-in compositions are loaded as
            // separate keys from their animated counterparts.
            aeComp_PressToStartStatic = this.GetAeComposition("PressToStartStatic_AECompData");
            aeComp_Trans_DoorsInStatic = this.GetAeComposition("Trans_DoorsInStatic_AECompData");

            particle_BG_FeatOverlay = this.GetParticleSystem("BG_FeatOverlay");
            particle_FG_FeatOverlayBehindReel = this.GetParticleSystem("FG_FeatOverlayBehindReel");
            particle_FG_FeatOverlayGlow = this.GetParticleSystem("FG_FeatOverlayGlow");
            particle_FG_FeatOverlayTopReel = this.GetParticleSystem("FG_FeatOverlayTopReel");
            particle_Trans_Precog = this.GetParticleSystem("Trans_Precog");


            // Info-text textures for the base game, the free-games trigger and the free games,
            // plus the overlay attachment.
            texture_BaseGameInfoText = this.GetPhantomTextureFromJSON("BG_Infotext");
            texture_FreeGamesTriggeredInfoText = this.GetPhantomTextureFromJSON("FG_Trigger_Infotext");
            texture_FreeGameInfoText = this.GetPhantomTextureFromJSON("FG_Infotext");
            texture_BGOverlayTrans = this.GetPhantomTextureFromJSON("Attach_BG_FeatOverlay");

            // Single column textures for the three celebration kinds, separate from the nine-part
            // scroll sets below.
            texture_BigWinColumn = this.GetPhantomTextureFromJSON("Cel_BigWinColumn");
            texture_HugeWinColumn = this.GetPhantomTextureFromJSON("Cel_HugeWinColumn");
            texture_FiveOAKColumn = this.GetPhantomTextureFromJSON("Cel_5ofakindColumn");

            String strBigWinScrollTexture = "Cel_ScrollBigWin0";
            String strHugeWinScrollTexture = "Cel_ScrollHugeWin0";
            String strFiveOAKScrollTexture = "Cel_Scroll5ofaKind0";
            // Nine entries each; CreateCelebrationSprites reads indices 0 to 8 of all three, so
            // these counts must stay in step with its loops.
            textures_BigWinTextures= new PhantomTexture[9];
            textures_HugeWinTextures = new PhantomTexture[9];
            textures_FiveOAKTextures = new PhantomTexture[9];
            // The prefixes end in 0 and the loop appends i + 1, so indices 0 to 8 load keys ending
            // 01 to 09, e.g. i = 0 gives "Cel_ScrollBigWin01".
            for (int i = 0; i < 9; i++)
            {
                textures_BigWinTextures[i] = this.GetPhantomTextureFromJSON(strBigWinScrollTexture + (i + 1).ToString());
                textures_HugeWinTextures[i] = this.GetPhantomTextureFromJSON(strHugeWinScrollTexture + (i + 1).ToString());
                textures_FiveOAKTextures[i] = this.GetPhantomTextureFromJSON(strFiveOAKScrollTexture + (i + 1).ToString());
            }

            // Index i holds the (i + 1)x texture, so multiplier m sits at index m - 1, e.g.
            // "SymFeatWild_3x" at index 2.
            textures_Multipliers = new PhantomTexture[5];
            for (int i = 0; i < 5; i++)
            {
                textures_Multipliers[i] = this.GetPhantomTextureFromJSON("SymFeatWild_"+(i+1).ToString() + "x");
            }

            textures_SymbolF = new PhantomTexture[2];
            textures_SymbolG = new PhantomTexture[2];
            textures_SymbolH = new PhantomTexture[2];
            textures_SymbolI = new PhantomTexture[2];
            textures_SymbolJ = new PhantomTexture[2];
            textures_SymbolK = new PhantomTexture[2];
            // Index 0 gets the base-game texture and index 1 the "FG" variant, matching the
            // symbols F to K that get "FG" tile maps above.
            for (int i = 0; i < 2; i++)
            {
                if(i == 0)
                {
                    textures_SymbolF[i] = this.GetPhantomTextureFromJSON("Sym_F");
                    textures_SymbolG[i] = this.GetPhantomTextureFromJSON("Sym_G");
                    textures_SymbolH[i] = this.GetPhantomTextureFromJSON("Sym_H");
                    textures_SymbolI[i] = this.GetPhantomTextureFromJSON("Sym_I");
                    textures_SymbolJ[i] = this.GetPhantomTextureFromJSON("Sym_J");
                    textures_SymbolK[i] = this.GetPhantomTextureFromJSON("Sym_K");
                }
                else
                {
                    textures_SymbolF[i] = this.GetPhantomTextureFromJSON("FGSym_F");
                    textures_SymbolG[i] = this.GetPhantomTextureFromJSON("FGSym_G");
                    textures_SymbolH[i] = this.GetPhantomTextureFromJSON("FGSym_H");
                    textures_SymbolI[i] = this.GetPhantomTextureFromJSON("FGSym_I");
                    textures_SymbolJ[i] = this.GetPhantomTextureFromJSON("FGSym_J");
                    textures_SymbolK[i] = this.GetPhantomTextureFromJSON("FGSym_K");
                }
            }

            // Key numbering starts at 1: index 0 loads "Set3_BG_CR1" and index 8 loads
            // "Set3_BG_CR9". These lookups pass an extra true argument that the single samples
            // below do not.
            for (int i = 0; i < samples_Set3_BG_Bangup.Length; i++)
            {
                samples_Set3_BG_Bangup[i] = this.GetPhantomSample("Set3_BG_CR" + (i + 1).ToString(), true);
            }
            sample_Set3_BG_ReelStop1_4 = this.GetPhantomSample("Set3_BG_ReelStop1_4");
            sample_Set3_BG_ReelStop5 = this.GetPhantomSample("Set3_BG_ReelStop5");
            sample_Set3_Coins = this.GetPhantomSample("Set3_Coins");
            sample_Set3_CoinsAndGems = this.GetPhantomSample("Set3_CoinsAndGems");
            sample_S_RackEnd = this.GetPhantomSample("S_RackEnd");
            sample_S_RackLoop = this.GetPhantomSample("S_RackLoop");
            sample_WildLotus_BigWin = this.GetPhantomSample("WildLotus_BigWin");
            sample_WildLotus_FGMusicIntro_01 = this.GetPhantomSample("WildLotus_FGMusicIntro_01");
            sample_WildLotus_FGMusicLoop_01 = this.GetPhantomSample("WildLotus_FGMusicLoop_01");
            sample_WildLotus_FGMusicOutro_01 = this.GetPhantomSample("WildLotus_FGMusicOutro_01");
            sample_WildLotus_FGTracer = this.GetPhantomSample("WildLotus_FGTracer");
            sample_WildLotus_FGTransitionIn_01 = this.GetPhantomSample("WildLotus_FGTransitionIn_01");
            sample_WildLotus_FGTransitionOut_01 = this.GetPhantomSample("WildLotus_FGTransitionOut_01");
            sample_WildLotus_FG_GRFMusicLoop_01 = this.GetPhantomSample("WildLotus_FG_GRFMusicLoop_01");
            sample_WildLotus_FG_Trigger_Ant2 = this.GetPhantomSample("WildLotus_FG_Trigger_Ant2");
            sample_WildLotus_FiveOfKind = this.GetPhantomSample("WildLotus_FiveOfKind");
            sample_WildLotus_HugeWin = this.GetPhantomSample("WildLotus_HugeWin");
            sample_WildLotus_NiceWin = this.GetPhantomSample("WildLotus_NiceWin");
            sample_WildLotus_PreCog = this.GetPhantomSample("WildLotus_PreCog");
            sample_WildLotus_StackHit = this.GetPhantomSample("WildLotus_StackHit");
            sample_WildLotus_StackTransition = this.GetPhantomSample("WildLotus_StackTransition");

            // Stores into the inherited assetMapCoordLoader field, not a field declared in this
            // class.
            assetMapCoordLoader = this.GetCoordLoader("WildLotus_Unity_Coords");
            mathLoader_Game = this.GetMathLoader();

        }

        /// <summary>
        /// Builds a fresh array of nine sprites, one per scroll texture, all at point_Center with
        /// scale 1. When bIsFiveOAK is true, the five-of-a-kind set is used whatever
        /// iCelebrationLevel is. Otherwise level 1 picks the huge-win set, and every other value,
        /// such as 0 or 2, picks the big-win set. Calling this before InitializeAssets throws,
        /// because the texture arrays are still null.
        /// </summary>
        public PhantomSprite[] CreateCelebrationSprites(int iCelebrationLevel, PhantomPoint point_Center, bool bIsFiveOAK = false)
        {
            // Shared by all nine sprites; callers have no way to pass another scale.
            float itemScale = 1.0f;
            PhantomSprite[] localPhantomSprites = new PhantomSprite[9];
            if(!bIsFiveOAK)
            {
                // Only exactly 1 selects huge win; level 2, for example, falls through to the
                // big-win branch.
                if(iCelebrationLevel == 1)
                {
                    for(int  i = 0; i < 9; i++)
                    {
                        // Sprite i takes scroll texture i, so the array order follows the key
                        // numbering 01 to 09.
                        localPhantomSprites[i] = PhantomSpriteFactory.CreateTextureSprite(textures_HugeWinTextures[i], point_Center, itemScale);
                    }
                }
                else
                {
                    for (int i = 0; i < 9; i++)
                    {
                        localPhantomSprites[i] = PhantomSpriteFactory.CreateTextureSprite(textures_BigWinTextures[i], point_Center, itemScale);
                    }
                }
            }
            else
            {
                for (int i = 0; i < 9; i++)
                {
                    localPhantomSprites[i] = PhantomSpriteFactory.CreateTextureSprite(textures_FiveOAKTextures[i], point_Center, itemScale);
                }
            }

            // Each call returns a new array; the asset map keeps no reference to these sprites.
            return localPhantomSprites;
        }
    }
}
