/*
 * Builds every graphic, font, particle and sound handle the Emerald Fortunes slot uses from a
 * PhantomAssetBundle, and exposes them as public fields for the rest of the game. InitializeAssets
 * runs the base setup first and then one Setup step per asset kind, so every field is filled once
 * that call finishes. SetupLoaders runs before the other steps and sets the math loader and the
 * coordinate loader. Symbol tile maps are built in the same order as the SYMBOL_ constants in
 * EmeraldFortunesSlotEnums, so a symbol index can be used directly as an index into
 * animTileMaps_MainSymbols.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EmeraldFortunes
{
    public class EmeraldFortunesAssetMap : AssetMap
    {
        /// <summary>
        /// Document name passed to GetCoordLoader in SetupLoaders.
        /// </summary>
        const string _DOC_COORDS = "EmeraldFortunesCoord";
        /// <summary>
        /// Frame rate given to every symbol AnimatingTileMap built in SetupSymbols.
        /// </summary>
        const float _STANDARD_FRAMERATE = 30f;

#region Member Variables
        /// <summary>
        /// One entry per symbol, indexed by the SYMBOL_ constants; the array is allocated and
        /// filled in SetupSymbols.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_MainSymbols;

        public PhantomTexture texture_Basebackground;
        public PhantomTexture texture_FreespinsBackground;
        public PhantomTexture texture_PressToStart;

        public AnimatingAEComposition aeComp_ReelsBackground;
        public AnimatingAEComposition aeComp_SYM_Wild;
        public AnimatingAEComposition aeComp_SYM_Bonus;
        public AnimatingAEComposition aeComp_GoldScatter_CreditsWonTally;
        public AnimatingAEComposition aeComp_GoldScatter_MiniJackpotTally;
        public AnimatingAEComposition aeComp_GoldScatter_MajorJackpotTally;
        public AnimatingAEComposition aeComp_GoldScatter_GrandJackpotTally;
        public AnimatingAEComposition aeComp_AnticipationHighlight;

        public PhantomFont font_JackpotTally;
        public PhantomFont font_FeatureCreditTally;

        public PhantomParticleSystem particle_MiniJackpotTally;
        public PhantomParticleSystem particle_MajorJackpotTally;
        public PhantomParticleSystem particle_GrandJackpotTally;

        public MathLoader mathLoader;
        
        public PhantomSample sample_EF_GameIntro;
        public PhantomSample sample_feature_trigger;
        public PhantomSample sample_bonus_intro;
        public PhantomSample sample_bonus_loop;
        public PhantomSample sample_glow_hit;
        public PhantomSample sample_gong_reel_1;
        public PhantomSample sample_gong_reel_2;
        public PhantomSample sample_gong_reel_3;
        public PhantomSample sample_gong_reel_4;
        public PhantomSample sample_gong_reel_5;

        public PhantomSample sample_hyper_spin_1_9;
        public PhantomSample sample_hyper_spin_2_2;
        public PhantomSample sample_hyper_spin_2_5;
        public PhantomSample sample_jackpot_feature_credit_prize;
        public PhantomSample sample_jackpot_feature_jackpot_prize;
          
        public PhantomSample sample_reel_stop;

        /// <summary>
        /// Win count-up sounds, filled by SetupSounds with 18 samples.
        /// </summary>
        public PhantomSample[] samples_Bangups;
        #endregion Member Variables
        /// <summary>
        /// Only forwards its arguments to the base, together with a fixed true flag; the fields are
        /// filled later, when the base calls InitializeAssets.
        /// </summary>
        public EmeraldFortunesAssetMap 
        (
            PhantomAssetBundle  pBundle,
            int                 stageWidth,
            int                 stageHeight
        ) 
        : base (pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// The base setup runs first so that its state exists before the game-specific steps.
        /// SetupLoaders runs next and assigns mathLoader and assetMapCoordLoader.
        /// </summary>
        protected override void InitializeAssets ()
        {
            base.InitializeAssets();
            SetupLoaders();
            SetupSymbols();
            SetupTextures();
            SetupAEComps();
            SetupFonts();
            SetupParticles();
            SetupSounds();
        }

        void SetupLoaders ()
        {
            mathLoader = GetMathLoader();
            assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);
        }

        void SetupSymbols ()
        {
            // The order of these names must match the SYMBOL_ constants, from SYMBOL_WILD = 0 to
            // SYMBOL_BONUS = 9. The ten names also match SYMBOL_COUNT, which sizes the animated
            // map array below.
            string[] symbols = { 
                "SYM_Wild",
                "SYM_Pirannha",
                "SYM_Condor_Gold",
                "SYM_Macaw_Gold",
                "SYM_Crocodile_Gold",
                "SYM_Panther_Gold",
                "SYM_Ace",
                "SYM_King",
                "SYM_Queen",
                "SYM_Scatter"
            };
            
            // All symbols share this single tile map, and each animating map selects its own tile
            // by index.
            PhantomTileMap symbolMap = GetPhantomTileMap(symbols);
            
            // The array is sized from SYMBOL_COUNT, not from symbols.Length, so both values must
            // stay equal.
            animTileMaps_MainSymbols = new AnimatingTileMap[EmeraldFortunesSlotEnums.SYMBOL_COUNT];
            for (int i = 0; i < animTileMaps_MainSymbols.Length; i++)
            {
                // Symbol i passes i in all three index slots, so entry 3 uses tile 3 for each of
                // them.
                animTileMaps_MainSymbols[i] = new AnimatingTileMap(symbolMap, null, i, i, i, _STANDARD_FRAMERATE);
            }
        }
        
        void SetupTextures ()
        {
            texture_PressToStart = GetPhantomTextureFromJSON("PressToStart");
			texture_Basebackground = GetPhantomTextureFromJSON("BG_BKG");
            texture_FreespinsBackground = GetPhantomTextureFromJSON("FG_BKG");
        }

        void SetupAEComps ()
        {
            aeComp_ReelsBackground = GetAeComposition("BKG_Reel_AECompData");
            aeComp_SYM_Wild = GetAeComposition("SYM_Wild_AECompData");
            aeComp_SYM_Bonus = GetAeComposition("SYM_Scatter_AECompData");

            aeComp_GoldScatter_CreditsWonTally = GetAeComposition("Tally_CreditsScreen_AECompData");

            aeComp_GoldScatter_MiniJackpotTally = GetAeComposition("Tally_JackpotMini_AECompData");
            // Each jackpot tally tints layer 1, the same index held by the LAYERS_ constants in
            // EmeraldFortunesSlotEnums. Dividing each channel by 255 turns 0–255 values into the
            // 0–1 range that PhantomColor takes.
            aeComp_GoldScatter_MiniJackpotTally.GetLayer(1).SetColorForLayer(new PhantomColor(7 / 255.0f, 47 / 255.0f, 206 / 255.0f));

            aeComp_GoldScatter_MajorJackpotTally = GetAeComposition("Tally_JackpotMajor_AECompData");
            aeComp_GoldScatter_MajorJackpotTally.GetLayer(1).SetColorForLayer(new PhantomColor(18 / 255.0f, 189 / 255.0f, 74 / 255.0f));

            aeComp_GoldScatter_GrandJackpotTally = GetAeComposition("Tally_JackpotGrand_AECompData");
            aeComp_GoldScatter_GrandJackpotTally.GetLayer(1).SetColorForLayer(new PhantomColor(219 / 255.0f, 0 / 255.0f, 44 / 255.0f));

            aeComp_AnticipationHighlight = GetAeComposition("SYM_ScatterBox_AECompData");
        }

        void SetupFonts ()
        {
            font_JackpotTally = GetPhantomFont("Fonts1", "JackpotTallyFont_");
            font_FeatureCreditTally = GetPhantomFont("Fonts1", "FeatureCreditPrizeFont_");
        }

        void SetupParticles ()
        {
            particle_MiniJackpotTally = GetParticleSystem("MiniJackpot");
            particle_MajorJackpotTally = GetParticleSystem("MajorJackpot");
            particle_GrandJackpotTally = GetParticleSystem("GrandJackpot");
        }

        void SetupSounds ()
        {
            sample_EF_GameIntro = GetPhantomSample("EF_GameIntro", true);
            sample_feature_trigger = GetPhantomSample("feature_trigger", true);
            sample_glow_hit = GetPhantomSample("glow_hit", true);
            sample_bonus_intro = GetPhantomSample("BonusIntro", true);
            sample_bonus_loop = GetPhantomSample("BonusLoop", true);
            sample_gong_reel_1 = GetPhantomSample("gong_reel_1", true);
            sample_gong_reel_2 = GetPhantomSample("gong_reel_2", true);
            sample_gong_reel_3 = GetPhantomSample("gong_reel_3", true);
            sample_gong_reel_4 = GetPhantomSample("gong_reel_4", true);
            sample_gong_reel_5 = GetPhantomSample("gong_reel_5", true);

            sample_hyper_spin_1_9 = GetPhantomSample("hyper_spin_1_9", true);
            sample_hyper_spin_2_2 = GetPhantomSample("hyper_spin_2_2", true);
            sample_hyper_spin_2_5 = GetPhantomSample("hyper_spin_2_5", true);
            sample_jackpot_feature_credit_prize = GetPhantomSample("jackpot_feature_credit_prize", true);
            sample_jackpot_feature_jackpot_prize = GetPhantomSample("jackpot_feature_jackpot_prize", true);
            sample_reel_stop = GetPhantomSample("reel_stop", true);

            // Two lettered sounds come first and then 16 numbered ones. Slot i (from 2) loads
            // "win" + (i-1), so slot 2 gets win1 and slot 17 gets win16.
            int iNumBangups = 18;
            samples_Bangups = new PhantomSample[iNumBangups];
            samples_Bangups[0] = GetPhantomSample ("wina", true);
            samples_Bangups[1] = GetPhantomSample ("winb", true);
            for (int i = 2; i < iNumBangups; i++)
            {
                samples_Bangups[i] =  GetPhantomSample ("win" + (i-1), true);
            }
        }
}
}
