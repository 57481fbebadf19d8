/*
 * Loads the art, animation, particle, audio, font and data assets of the Fire Moon slot and
 * exposes them as public fields that other game classes read, such as FireMoonCelebrations.
 * InitializeAssets first runs the base loading and then fetches each asset by its bundle name
 * through the base class getters. Symbol tile maps come in two parallel 11-entry sets, one for the
 * main game and one for free spins, and both sets use the same symbol order. After all particle
 * systems are fetched, several AE compositions have one layer swapped for a particle sprite. For
 * that reason the particle block has to stay ahead of those swaps.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.FireMoon
{
	/// <summary>
	/// Fire Moon Asset Map
	/// </summary>
	public class FireMoonAssetMap : AssetMap
    {
        /// <summary>
        /// Indexed by symbol in the order of tilemap_strings_Main and tilemap_strings_Free in
        /// InitializeAssets. The size 11 must match those name arrays, because the load loops run
        /// to these lengths and index the name arrays with the same counter.
        /// </summary>
        public PhantomTileMap[] tileMaps_Main = new PhantomTileMap[11];
        public PhantomTileMap[] tileMaps_Free = new PhantomTileMap[11];

        /// <summary>
        /// After InitializeAssets only indices 4 to 9 hold an animation. Entries 0 to 3 and 10 are
        /// set back to null, so a reader must check for null before use.
        /// </summary>
        public AnimatingTileMap[] animTileMap_Main = new AnimatingTileMap[11];
        public AnimatingTileMap[] animTileMap_Free = new AnimatingTileMap[11];

        public PhantomFont _font_TallyFont;

        public PhantomFont _font_SymbolFont;
        public PhantomFont _font_WinMeterFont;
        public PhantomFont _font_FGFont;

        /// <summary>
        /// Each composition is fetched by its field name without the aeComp_ prefix. After loading,
        /// BigWin_Loop and Cel_Super are set to loop, and the wild stack, Cel_Super, Trans, Tally
        /// and WinMeter compositions get a particle sprite in one of their layers.
        /// </summary>
        public AnimatingAEComposition aeComp_Bkg_AECompData;
        public AnimatingAEComposition aeComp_Cel_BigWin_Intro_AECompData;
        public AnimatingAEComposition aeComp_Cel_BigWin_Loop_AECompData;
        public AnimatingAEComposition aeComp_Cel_Super_AECompData;
        public AnimatingAEComposition aeComp_ReelFrame_AECompData;
        public AnimatingAEComposition aeComp_Retrigger_AECompData;
        public AnimatingAEComposition aeComp_Sym_A_AECompData;
        public AnimatingAEComposition aeComp_Sym_Bns_AECompData;
        public AnimatingAEComposition aeComp_Sym_B_AECompData;
        public AnimatingAEComposition aeComp_Sym_C_AECompData;
        public AnimatingAEComposition aeComp_Sym_WildStack02_Land_AECompData;
        public AnimatingAEComposition aeComp_Sym_WildStack02_Pay_AECompData;
        public AnimatingAEComposition aeComp_Sym_WildStack03_Land_AECompData;
        public AnimatingAEComposition aeComp_Sym_WildStack03_Pay_AECompData;
        public AnimatingAEComposition aeComp_Sym_WildStack04_Land_AECompData;
        public AnimatingAEComposition aeComp_Sym_WildStack04_Pay_AECompData;
        public AnimatingAEComposition aeComp_Sym_Wild_AECompData;
        public AnimatingAEComposition aeComp_Tally_AECompData;
        public AnimatingAEComposition aeComp_Trans_AECompData;
        public AnimatingAEComposition aeComp_FG_Sym_A_AECompData;
        public AnimatingAEComposition aeComp_FG_Sym_Bns_AECompData;
        public AnimatingAEComposition aeComp_FG_Sym_B_AECompData;
        public AnimatingAEComposition aeComp_FG_Sym_C_AECompData;
        public AnimatingAEComposition aeComp_FG_Sym_Wild_AECompData;
        public AnimatingAEComposition aeComp_Cel_WinMeter_AECompData;

        /// <summary>
        /// Both coin sprays are set to loop. WildStack_Chaser is used here only as the source of
        /// clones for the six wild stack compositions.
        /// </summary>
        public PhantomParticleSystem particle_BigWin;
        public PhantomParticleSystem particle_BigWin_Coinspray;
        public PhantomParticleSystem particle_Paybox;
        public PhantomParticleSystem particle_Super;
        public PhantomParticleSystem particle_SuperBigWin_Coinspray;
        public PhantomParticleSystem particle_SymA;
        public PhantomParticleSystem particle_SymB;
        public PhantomParticleSystem particle_SymBns;
        public PhantomParticleSystem particle_SymC;
        public PhantomParticleSystem particle_Tally;
        public PhantomParticleSystem particle_Trans;
        public PhantomParticleSystem particle_Wild;
        public PhantomParticleSystem particle_WildStack_02_Land;
        public PhantomParticleSystem particle_WildStack_02_Pay;
        public PhantomParticleSystem particle_WildStack_03_Land;
        public PhantomParticleSystem particle_WildStack_03_Pay;
        public PhantomParticleSystem particle_WildStack_04_Land;
        public PhantomParticleSystem particle_WildStack_04_Pay;
        public PhantomParticleSystem particle_WildStack_Chaser;
        public PhantomParticleSystem particle_WinMeter;

        public PhantomSample sample_b3_Loop;
        public PhantomSample sample_Base_2;
        public PhantomSample sample_Base_3;
        public PhantomSample sample_bonus;
        public PhantomSample sample_Bonus_2;
        public PhantomSample sample_Bonus_2_Stinger;
        public PhantomSample sample_Bonus_3;
        public PhantomSample sample_fm_intro;
        public PhantomSample sample_fs_loop;
        public PhantomSample sample_fs_rollup_loop;
        public PhantomSample sample_fs_rollup_snap;
        public PhantomSample sample_h1;
        public PhantomSample sample_h2;
        public PhantomSample sample_h3;
        public PhantomSample sample_intro_doors;
        public PhantomSample sample_pickem;
        public PhantomSample sample_rstop3;
        public PhantomSample sample_snap;
        public PhantomSample sample_symbol_02;
        public PhantomSample sample_wait;
        public PhantomSample sample_wild;

        public PhantomSample sample_respin;
        public PhantomSample sample_TotalBonus_3;
        public PhantomSample sample_ProgressiveAlarm_5Sec;

        /// <summary>
        /// sample_b and samples_stinger keep null slots, sample_b[0] and samples_stinger[1] and
        /// [2]. samples_rs holds rs1 through rs13 in order, so rs1 sits at index 0.
        /// </summary>
        public PhantomSample[] sample_b = new PhantomSample[3];
        public PhantomSample[] samples_rs = new PhantomSample[13];
        public PhantomSample[] samples_stinger = new PhantomSample[3];
        /// <summary>
        /// Three countup durations, indexed as computed in FireMoonCelebrations.GetCountupDuration.
        /// That class reads this array directly in the base game and works on a clone during free
        /// spins, so its free-spin writes do not land here.
        /// </summary>
        public float[] fCountupDurations = new float[3];

        public PhantomTexture texture_FGInfotext;

        public MathLoader mathLoader_Game;

        /// <summary>
        /// The constructor only forwards the bundle, the stage size and a flag; every asset of this
        /// game is loaded in InitializeAssets.
        /// </summary>
        public FireMoonAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {

        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            // Main game symbol order: a name's position is the index it gets in tileMaps_Main and
            // animTileMap_Main. Entries 4 to 9 are the BG_ variants, the only ones that differ
            // from the free-spin list.
            string[] tilemap_strings_Main = new string[11]{
                "Sym_Wild",
                "Sym_A",
                "Sym_B",
                "Sym_C",
                "BG_Sym_D",
                "BG_Sym_E",
                "BG_Sym_F",
                "BG_Sym_G",
                "BG_Sym_H",
                "BG_Sym_I",
                "Sym_Bns" };

            string[] names = new string[0];

            int index = 0;


            // Each tile map is requested with a one-element name list, so index i holds exactly
            // the map named at position i.
            for (index = 0; index < tileMaps_Main.Length; index++)
            {
                names = new string[1] { tilemap_strings_Main[index] };

                tileMaps_Main[index] = GetPhantomTileMap(names);
            }

            // Every map gets an animation over its full frame range, from frame 0 to its last
            // frame. A map reporting zero frames would get an end frame of -1.
            for (index = 0; index < tileMaps_Main.Length; index++)
            {
                animTileMap_Main[index] = new AnimatingTileMap(
                    tileMaps_Main[index],
                    tileMaps_Main[index],
                    0,
                    0,
                    tileMaps_Main[index].GetNumFrames() - 1,
                    16f);
            }

            // Drops the animations for Sym_Wild, Sym_A, Sym_B, Sym_C and Sym_Bns, which leaves
            // only the BG_ entries with an AnimatingTileMap. Those five names also have AE
            // compositions loaded below.
            animTileMap_Main[0] = null;
            animTileMap_Main[1] = null;
            animTileMap_Main[2] = null;
            animTileMap_Main[3] = null;
            animTileMap_Main[10] = null;

            // Free-spin symbol order. It must line up index for index with the main list, and only
            // entries 4 to 9 differ, with FG_ in place of BG_.
            string[] tilemap_strings_Free = new string[11]{
                "Sym_Wild",
                "Sym_A",
                "Sym_B",
                "Sym_C",
                "FG_Sym_D",
                "FG_Sym_E",
                "FG_Sym_F",
                "FG_Sym_G",
                "FG_Sym_H",
                "FG_Sym_I",
                "Sym_Bns" };

            // Same load as the main set, one name per tile map.
            for (index = 0; index < tileMaps_Free.Length; index++)
            {
                names = new string[1] { tilemap_strings_Free[index] };

                tileMaps_Free[index] = GetPhantomTileMap(names);
            }

            for (index = 0; index < tileMaps_Free.Length; index++)
            {
                animTileMap_Free[index] = new AnimatingTileMap(
                    tileMaps_Free[index],
                    tileMaps_Free[index],
                    0,
                    0,
                    tileMaps_Free[index].GetNumFrames() - 1,
                    16f);
            }

            // Same null pattern as the main set, so only the FG_ entries keep an animation.
            animTileMap_Free[0] = null;
            animTileMap_Free[1] = null;
            animTileMap_Free[2] = null;
            animTileMap_Free[3] = null;
            animTileMap_Free[10] = null;

            //Aecomps;
            //--------------------------------------------------------
            aeComp_Bkg_AECompData = GetAeComposition("Bkg_AECompData");
            aeComp_Cel_BigWin_Intro_AECompData = GetAeComposition("Cel_BigWin_Intro_AECompData");
            aeComp_Cel_BigWin_Loop_AECompData = GetAeComposition("Cel_BigWin_Loop_AECompData");
            // Only the BigWin loop and Super compositions are switched to looping in this method.
            aeComp_Cel_BigWin_Loop_AECompData.SetLoopFlag(true);
            aeComp_Cel_Super_AECompData = GetAeComposition("Cel_Super_AECompData");
            aeComp_Cel_Super_AECompData.SetLoopFlag(true);
            aeComp_ReelFrame_AECompData = GetAeComposition("ReelFrame_AECompData");
            aeComp_Retrigger_AECompData = GetAeComposition("Retrigger_AECompData");
            aeComp_Sym_A_AECompData = GetAeComposition("Sym_A_AECompData");
            aeComp_Sym_Bns_AECompData = GetAeComposition("Sym_Bns_AECompData");
            aeComp_Sym_B_AECompData = GetAeComposition("Sym_B_AECompData");
            aeComp_Sym_C_AECompData = GetAeComposition("Sym_C_AECompData");
            aeComp_Sym_WildStack02_Land_AECompData = GetAeComposition("Sym_WildStack02_Land_AECompData");
            aeComp_Sym_WildStack02_Pay_AECompData = GetAeComposition("Sym_WildStack02_Pay_AECompData");
            aeComp_Sym_WildStack03_Land_AECompData = GetAeComposition("Sym_WildStack03_Land_AECompData");
            aeComp_Sym_WildStack03_Pay_AECompData = GetAeComposition("Sym_WildStack03_Pay_AECompData");
            aeComp_Sym_WildStack04_Land_AECompData = GetAeComposition("Sym_WildStack04_Land_AECompData");
            aeComp_Sym_WildStack04_Pay_AECompData = GetAeComposition("Sym_WildStack04_Pay_AECompData");
            aeComp_Sym_Wild_AECompData = GetAeComposition("Sym_Wild_AECompData");
            aeComp_Tally_AECompData = GetAeComposition("Tally_AECompData");
            aeComp_Trans_AECompData = GetAeComposition("Trans_AECompData");
            aeComp_FG_Sym_A_AECompData = GetAeComposition("FG_Sym_A_AECompData");
            aeComp_FG_Sym_Bns_AECompData = GetAeComposition("FG_Sym_Bns_AECompData");
            aeComp_FG_Sym_B_AECompData = GetAeComposition("FG_Sym_B_AECompData");
            aeComp_FG_Sym_C_AECompData = GetAeComposition("FG_Sym_C_AECompData");
            aeComp_FG_Sym_Wild_AECompData = GetAeComposition("FG_Sym_Wild_AECompData");
            aeComp_Cel_WinMeter_AECompData = GetAeComposition("Cel_WinMeter_AECompData");

            //ParticleSystems
            particle_BigWin = GetParticleSystem("BigWin");
            particle_BigWin_Coinspray = GetParticleSystem("BigWin_Coinspray");
            // Only the two coin sprays are set to loop; every other particle system keeps the
            // setting it was loaded with.
            particle_BigWin_Coinspray.SetLoops(true);
            particle_Paybox = GetParticleSystem("Paybox");
            particle_Super = GetParticleSystem("Super");
            particle_SuperBigWin_Coinspray = GetParticleSystem("SuperBigWin_Coinspray");
            particle_SuperBigWin_Coinspray.SetLoops(true);
            particle_SymA = GetParticleSystem("SymA");
            particle_SymB = GetParticleSystem("SymB");
            particle_SymBns = GetParticleSystem("SymBns");
            particle_SymC = GetParticleSystem("SymC");
            particle_Tally = GetParticleSystem("Tally");
            particle_Trans = GetParticleSystem("Trans");
            particle_Wild = GetParticleSystem("Wild");
            particle_WildStack_02_Land = GetParticleSystem("WildStack_02_Land");
            particle_WildStack_02_Pay = GetParticleSystem("WildStack_02_Pay");
            particle_WildStack_03_Land = GetParticleSystem("WildStack_03_Land");
            particle_WildStack_03_Pay = GetParticleSystem("WildStack_03_Pay");
            particle_WildStack_04_Land = GetParticleSystem("WildStack_04_Land");
            particle_WildStack_04_Pay = GetParticleSystem("WildStack_04_Pay");
            particle_WildStack_Chaser = GetParticleSystem("WildStack_Chaser");
            particle_WinMeter = GetParticleSystem("WinMeter");

            //Sym_WildStack02_Land
            aeComp_Sym_WildStack02_Land_AECompData.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(particle_WildStack_Chaser.Clone(), new PhantomPoint(0, 0), 1, false));
            // Each wild stack composition receives particle_WildStack_Chaser.Clone() in the
            // replaced layer, not the shared instance. The layer number depends on stack size: 4
            // for 02, 6 for 03 and 8 for 04. It is tied to each composition's layer layout, so it
            // must change with that layout. The attached sprite is then set to animate together
            // with the composition.
            aeComp_Sym_WildStack02_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            //Sym_WildStack03_Land
            aeComp_Sym_WildStack03_Land_AECompData.ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(particle_WildStack_Chaser.Clone(), new PhantomPoint(0, 0), 1, false));
            aeComp_Sym_WildStack03_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            //Sym_WildStack04_Land
            aeComp_Sym_WildStack04_Land_AECompData.ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(particle_WildStack_Chaser.Clone(), new PhantomPoint(0, 0), 1, false));
            aeComp_Sym_WildStack04_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            //Sym_WildStack04_Pay
            aeComp_Sym_WildStack04_Pay_AECompData.ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(particle_WildStack_Chaser.Clone(), new PhantomPoint(0, 0), 1, false));
            // The Pay compositions repeat the Land swaps, with the same layer number for each
            // stack size and a separate clone for each composition.
            aeComp_Sym_WildStack04_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            //Sym_WildStack03_Pay
            aeComp_Sym_WildStack03_Pay_AECompData.ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(particle_WildStack_Chaser.Clone(), new PhantomPoint(0, 0), 1, false));
            aeComp_Sym_WildStack03_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            //Sym_WildStack02_Pay
            aeComp_Sym_WildStack02_Pay_AECompData.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(particle_WildStack_Chaser.Clone(), new PhantomPoint(0, 0), 1, false));
            aeComp_Sym_WildStack02_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            //Cel_Super_AECompData
            aeComp_Cel_Super_AECompData.ReplaceLayerWithPhantomSprite(11, PhantomSpriteFactory.CreateParticleSprite(particle_Super, new PhantomPoint(0, 0), 1, true));
            // Unlike the wild stacks, Cel_Super, Trans, Tally and WinMeter receive the particle
            // system field itself rather than a clone, with the last sprite flag set to true. The
            // same particle_Super reference is also passed to a standalone sprite in
            // FireMoonCelebrations.
            aeComp_Cel_Super_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            //Trans_AECompData
            aeComp_Trans_AECompData.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(particle_Trans, new PhantomPoint(0, 0), 1, true));
            aeComp_Trans_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            //Tally_AECompData
            aeComp_Tally_AECompData.ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(particle_Tally, new PhantomPoint(0, 0), 1, true));
            aeComp_Tally_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            //Cel_WinMeter_AECompData
            aeComp_Cel_WinMeter_AECompData.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(particle_WinMeter, new PhantomPoint(0, 0), 1, true));
            aeComp_Cel_WinMeter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            //Samples----------------------------------------------------------
            sample_b3_Loop = GetPhantomSample("b3_Loop", true);
            sample_Base_2 = GetPhantomSample("Base_2", true);
            sample_Base_3 = GetPhantomSample("Base_3", true);
            sample_bonus = GetPhantomSample("bonus", true);
            sample_Bonus_2 = GetPhantomSample("Bonus_2", true);
            sample_Bonus_2_Stinger = GetPhantomSample("Bonus_2_Stinger", true);
            sample_Bonus_3 = GetPhantomSample("Bonus_3", true);
            sample_fm_intro = GetPhantomSample("fm_intro", true);
            sample_fs_loop = GetPhantomSample("fs_loop", true);
            sample_fs_rollup_loop = GetPhantomSample("fs_rollup_loop", true);
            sample_fs_rollup_snap = GetPhantomSample("fs_rollup_snap", true);
            sample_h1 = GetPhantomSample("h1", true);
            sample_h2 = GetPhantomSample("h2", true);
            sample_h3 = GetPhantomSample("h3", true);
            sample_intro_doors = GetPhantomSample("intro_doors", true);
            sample_pickem = GetPhantomSample("pickem", true);
            sample_respin = GetPhantomSample("respin", true);
            sample_TotalBonus_3 = GetPhantomSample("TotalBonus_3", true);
            sample_ProgressiveAlarm_5Sec = GetPhantomSample("ProgressiveAlarm_5Sec", true);

            // Fills samples_rs with rs1 through rs13: i runs from 0 to 12 and the name uses i + 1.
            // The bound 13 is written out, so it must be kept equal to the array size.
            for (int i = 0; i < 13; i++)
            {
                samples_rs[i] = GetPhantomSample("rs" + (i + 1), true);
            }

            sample_rstop3 = GetPhantomSample("rstop3", true);
            sample_snap = GetPhantomSample("snap", true);
            sample_symbol_02 = GetPhantomSample("symbol_02", true);
            sample_wait = GetPhantomSample("wait", true);
            sample_wild = GetPhantomSample("wild", true);

            // Slot 0 is left null, and slots 1 and 2 hold b2 and b4, so the index does not follow
            // the sample number. Readers of sample_b must handle the null first slot.
            sample_b[0] = null;
            sample_b[1] = GetPhantomSample("b2", true);
            sample_b[2] = GetPhantomSample("b4", true);

            // Only the first stinger slot is filled, with b1; slots 1 and 2 stay null.
            samples_stinger[0] = GetPhantomSample("b1", true);
            samples_stinger[1] = null;
            samples_stinger[2] = null;

            // Entry 0 is zero, so a countup that maps to index 0 gets a duration of 0.
            // FireMoonCelebrations overwrites entries 1 and 2 only in its free-spin copy.
            fCountupDurations[0] = 0.0f;
            fCountupDurations[1] = 1295.0f;
            fCountupDurations[2] = 8110.0f;

            //Textures
            texture_FGInfotext = GetPhantomTextureFromJSON("FG_Infotext");

            //Fonts 
            //--------------------------------
            _font_SymbolFont = GetPhantomFont("Font1", "SymFont_");
            // All three fonts come from the same Font1 asset and differ only by the second
            // argument.
            _font_WinMeterFont = GetPhantomFont("Font1", "WinMeterFont_");
            _font_FGFont = GetPhantomFont("Font1", "FGFont_");
            assetMapCoordLoader = GetCoordLoader("FireMoonUNITY_Coords");
            mathLoader_Game = GetMathLoader();
        }
    }
}
