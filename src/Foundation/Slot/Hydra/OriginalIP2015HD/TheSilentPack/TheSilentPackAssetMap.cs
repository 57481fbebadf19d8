/*
 * Looks up every asset this game uses by name and stores each in a public field. InitializeAssets
 * first runs the base setup. It then builds one animated tile map per symbol for the main and free
 * reel sets, and fetches the compositions, particle systems and sound samples. It also picks up
 * the coordinate loader, math loader and tally font. Its last step swaps chosen layers of the
 * symbol-pay and bonus-land compositions for particle sprites, so those compositions and particle
 * systems must be fetched earlier in the same method. Every field declared here stays null until
 * InitializeAssets has run.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSilentPack {
    public partial class TheSilentPackAssetMap : AssetMap {
        /*===============================================================================================
         MEMBERS
        ===============================================================================================*/
        public MathLoader mathLoader_Game;

        #region Reel Strips

        /// <summary>
        /// One tile map per symbol, indexed by symbol id: index 0 is Sym_Wild and index 12 is
        /// Sym_Bns, the same order as the SYMBOL_ constants in TheSilentPackSlotEnums.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_Main;
        /// <summary>
        /// Same layout and names as animTileMaps_Main, but filled with its own AnimatingTileMap
        /// objects for the free-spin reels.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_Free;

        #endregion

        #region Materials

        /// <summary>
        /// Each field holds the composition whose name is the field name without the aeComp_
        /// prefix; of these, only the two Idle compositions are set to loop.
        /// </summary>
        public AnimatingAEComposition aeComp_BG_Bkg_AECompData;
        public AnimatingAEComposition aeComp_BG_ReelBkg_AECompData;
        public AnimatingAEComposition aeComp_BG_ReelFrame_AECompData;
        public AnimatingAEComposition aeComp_FG_Bkg_AECompData;
        public AnimatingAEComposition aeComp_FG_Intro_Enter_AECompData;
        public AnimatingAEComposition aeComp_FG_Intro_Exit_AECompData;
        public AnimatingAEComposition aeComp_FG_Intro_Idle_AECompData;
        public AnimatingAEComposition aeComp_FG_Outro_Enter_AECompData;
        public AnimatingAEComposition aeComp_FG_Outro_Exit_AECompData;
        public AnimatingAEComposition aeComp_FG_Outro_Idle_AECompData;
        public AnimatingAEComposition aeComp_FG_ReelBkg_AECompData;
        public AnimatingAEComposition aeComp_FG_ReelFrame_AECompData;
        public AnimatingAEComposition aeComp_FG_Retrigger_AECompData;
        public AnimatingAEComposition aeComp_FG_Sym_Wild_Pay_AECompData;
        public AnimatingAEComposition aeComp_IntroMovie_AECompData;
        /// <summary>
        /// Like FG_Sym_Wild_Pay above, the Sym_A, Sym_Bns_Land, Sym_Bns_Pay and Sym_Wild pay
        /// compositions each have two layers replaced by particle sprites at the end of
        /// InitializeAssets.
        /// </summary>
        public AnimatingAEComposition aeComp_Sym_A_Pay_AECompData;
        public AnimatingAEComposition aeComp_Sym_Bns_Land_AECompData;
        public AnimatingAEComposition aeComp_Sym_Bns_Pay_AECompData;
        public AnimatingAEComposition aeComp_Sym_Wild_Pay_AECompData;

        #endregion

        #region Particles

        /// <summary>
        /// Each field holds the particle system whose name is the field name without the particle_
        /// prefix.
        /// </summary>
        public PhantomParticleSystem particle_Anticipation;
        /// <summary>
        /// The A, BnsLand, BnsPay and Wild ATTACH systems, plus FGWild, are placed into composition
        /// layers by this class; the IM, Intro, Outro, Retrigger and ambient systems are only
        /// stored in fields here.
        /// </summary>
        public PhantomParticleSystem particle_ATTACH_A_01EFX;
        public PhantomParticleSystem particle_ATTACH_A_02EFX;
        public PhantomParticleSystem particle_ATTACH_BnsLand_01;
        public PhantomParticleSystem particle_ATTACH_BnsLand_02;
        public PhantomParticleSystem particle_ATTACH_BnsPay_01;
        public PhantomParticleSystem particle_ATTACH_BnsPay_02;
        public PhantomParticleSystem particle_ATTACH_IM_01EFX;
        public PhantomParticleSystem particle_ATTACH_IM_02EFX;
        public PhantomParticleSystem particle_ATTACH_IntroEnter_01EFX;
        public PhantomParticleSystem particle_ATTACH_IntroEnter_02EFX;
        public PhantomParticleSystem particle_ATTACH_IntroExit_01EFX;
        public PhantomParticleSystem particle_ATTACH_IntroExit_02EFX;
        public PhantomParticleSystem particle_ATTACH_IntroIdle_01EFX;
        public PhantomParticleSystem particle_ATTACH_IntroIdle_02EFX;
        public PhantomParticleSystem particle_ATTACH_OutroEnter_01EFX;
        public PhantomParticleSystem particle_ATTACH_OutroEnter_02EFX;
        public PhantomParticleSystem particle_ATTACH_OutroExit_01EFX;
        public PhantomParticleSystem particle_ATTACH_OutroExit_02EFX;
        public PhantomParticleSystem particle_ATTACH_OutroIdle_01EFX;
        public PhantomParticleSystem particle_ATTACH_OutroIdle_02EFX;
        public PhantomParticleSystem particle_ATTACH_Wild_01EFX;
        public PhantomParticleSystem particle_ATTACH_Wild_02EFX;
        public PhantomParticleSystem particle_BG_Bkg_Ambient;
        public PhantomParticleSystem particle_FGWild_01;
        public PhantomParticleSystem particle_FGWild_02;
        public PhantomParticleSystem particle_FG_Bkg_Ambient;
        public PhantomParticleSystem particle_Retrigger_01;
        public PhantomParticleSystem particle_Retrigger_02;

        #endregion

        #region Samples

        /// <summary>
        /// Each sample is fetched by the name after the sample_ prefix, and every call passes true
        /// as the second argument.
        /// </summary>
        public PhantomSample sample_TSPAnticipation;
        public PhantomSample sample_TSPBonus;
        public PhantomSample sample_TSPBonusBangUp;
        public PhantomSample sample_TSPBonusBangUpStinger;
        public PhantomSample sample_TSPBonusIntro;
        public PhantomSample sample_TSPBonusLoop;
        public PhantomSample sample_TSPBonusOutro;
        /// <summary>
        /// Five entries, TSPBonusTrig1 to TSPBonusTrig5, stored at indices 0 to 4.
        /// </summary>
        public PhantomSample[] samples_TSPBonusTrigs;
        /// <summary>
        /// Three entries, TSPCounterLoop1 to TSPCounterLoop3; the count matches COUNTER_LOOP_COUNT
        /// in TheSilentPackSlotEnums.
        /// </summary>
        public PhantomSample[] samples_TSPCounterLoops;
        public PhantomSample sample_TSPFG_Intro_Enter;
        public PhantomSample sample_TSPFG_Intro_Exit;
        public PhantomSample sample_TSPFG_Outro_Exit;
        public PhantomSample sample_TSPIntro;
        public PhantomSample sample_TSPLargeJack;
        public PhantomSample sample_TSPLargeStinger;
        public PhantomSample sample_TSPMicroPay;
        public PhantomSample sample_TSPReelStop1;
        public PhantomSample sample_TSPReelStop2;
        public PhantomSample sample_TSPRetrigger;
        public PhantomSample sample_TSPSmallJack;
        /// <summary>
        /// Three entries, TSPSmallPay1 to TSPSmallPay3; the count matches SMALL_PAY_COUNT in
        /// TheSilentPackSlotEnums.
        /// </summary>
        public PhantomSample[] samples_TSPSmallPays;
        public PhantomSample sample_TSPSmallStinger;
        public PhantomSample sample_TSPStinger;
        public PhantomSample sample_TSPStoryboard;
        public PhantomSample sample_TSPStoryboardAmb;
        public PhantomSample sample_TSPWildMult;
        #endregion

        #region Fonts

        /// <summary>
        /// Fetched from the Fonts1 group with the TallyFont_ prefix.
        /// </summary>
        public PhantomFont font_Tally;
        #endregion

        /*===============================================================================================
         CONSTRUCTOR
        ===============================================================================================*/
        public TheSilentPackAssetMap(PhantomAssetBundle assetBundle, int iViewWidth, int iViewHeight) : base(assetBundle, iViewWidth, iViewHeight, true) {

        }
        /*===============================================================================================
         OVERRIDE METHODS
        ===============================================================================================*/
        #region PhantomAssets
        /*-----------------------------------------------------------------------------------------------
         - INITIALIZE ASSETS
        -----------------------------------------------------------------------------------------------*/
        protected override void InitializeAssets() {
            // The base initialization runs before any game-specific lookup, so everything below is
            // layered on top of it.
            base.InitializeAssets();

            //Reel Strips
            string[] astrSymbolNames = new string[] { "Sym_Wild",
                                                      "Sym_A",
                                                      "Sym_B",
                                                      "Sym_C",
                                                      "Sym_D",
                                                      "Sym_E",
                                                      "Sym_F",
                                                      "Sym_G",
                                                      "Sym_H",
                                                      "Sym_I",
                                                      "Sym_J",
                                                      "Sym_K",
                                                      "Sym_Bns" };

            //MAIN
            animTileMaps_Main = new AnimatingTileMap[astrSymbolNames.Length];
            // astrSymbolNames has 13 names, so each loop creates 13 tile maps; adding a name here
            // also needs a matching SYMBOL_ constant and a larger SYMBOL_COUNT.
            for (int i = 0; i < astrSymbolNames.Length; i++) {
                // GetPhantomTileMap takes an array of names; passing a single name gives each
                // symbol its own tile map, and the second constructor argument is null.
                animTileMaps_Main[i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { astrSymbolNames[i] }), null);
            }

            //FREE
            animTileMaps_Free = new AnimatingTileMap[astrSymbolNames.Length];
            for (int i = 0; i < astrSymbolNames.Length; i++) {
                // Uses the same symbol names as the main set, so both reel sets use the same tile
                // map names but hold separate AnimatingTileMap objects.
                animTileMaps_Free[i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { astrSymbolNames[i] }), null);
            }

            //Materials
            aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
            aeComp_BG_ReelBkg_AECompData = GetAeComposition("BG_ReelBkg_AECompData");
            aeComp_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");
            aeComp_FG_Bkg_AECompData = GetAeComposition("FG_Bkg_AECompData");
            aeComp_FG_Intro_Enter_AECompData = GetAeComposition("FG_Intro_Enter_AECompData");
            aeComp_FG_Intro_Exit_AECompData = GetAeComposition("FG_Intro_Exit_AECompData");
            aeComp_FG_Intro_Idle_AECompData = GetAeComposition("FG_Intro_Idle_AECompData");
            // Only the Intro and Outro Idle compositions are given a loop flag; the Enter and Exit
            // compositions keep whatever loop setting GetAeComposition returns.
            aeComp_FG_Intro_Idle_AECompData.SetLoopFlag(true);
            aeComp_FG_Outro_Enter_AECompData = GetAeComposition("FG_Outro_Enter_AECompData");
            aeComp_FG_Outro_Exit_AECompData = GetAeComposition("FG_Outro_Exit_AECompData");
            aeComp_FG_Outro_Idle_AECompData = GetAeComposition("FG_Outro_Idle_AECompData");
            aeComp_FG_Outro_Idle_AECompData.SetLoopFlag(true);
            aeComp_FG_ReelBkg_AECompData = GetAeComposition("FG_ReelBkg_AECompData");
            aeComp_FG_ReelFrame_AECompData = GetAeComposition("FG_ReelFrame_AECompData");
            aeComp_FG_Retrigger_AECompData = GetAeComposition("FG_Retrigger_AECompData");
            aeComp_FG_Sym_Wild_Pay_AECompData = GetAeComposition("FG_Sym_Wild_Pay_AECompData");
            aeComp_IntroMovie_AECompData = GetAeComposition("IntroMovie_AECompData");
            aeComp_Sym_A_Pay_AECompData = GetAeComposition("Sym_A_Pay_AECompData");
            aeComp_Sym_Bns_Land_AECompData = GetAeComposition("Sym_Bns_Land_AECompData");
            aeComp_Sym_Bns_Pay_AECompData = GetAeComposition("Sym_Bns_Pay_AECompData");
            aeComp_Sym_Wild_Pay_AECompData = GetAeComposition("Sym_Wild_Pay_AECompData");

            //Particles
            particle_Anticipation = GetParticleSystem("Anticipation");
            particle_ATTACH_A_01EFX = GetParticleSystem("ATTACH_A_01EFX");
            particle_ATTACH_A_02EFX = GetParticleSystem("ATTACH_A_02EFX");
            particle_ATTACH_BnsLand_01 = GetParticleSystem("ATTACH_BnsLand_01");
            particle_ATTACH_BnsLand_02 = GetParticleSystem("ATTACH_BnsLand_02");
            particle_ATTACH_BnsPay_01 = GetParticleSystem("ATTACH_BnsPay_01");
            particle_ATTACH_BnsPay_02 = GetParticleSystem("ATTACH_BnsPay_02");
            particle_ATTACH_IM_01EFX = GetParticleSystem("ATTACH_IM_01EFX");
            particle_ATTACH_IM_02EFX = GetParticleSystem("ATTACH_IM_02EFX");
            particle_ATTACH_IntroEnter_01EFX = GetParticleSystem("ATTACH_IntroEnter_01EFX");
            particle_ATTACH_IntroEnter_02EFX = GetParticleSystem("ATTACH_IntroEnter_02EFX");
            particle_ATTACH_IntroExit_01EFX = GetParticleSystem("ATTACH_IntroExit_01EFX");
            particle_ATTACH_IntroExit_02EFX = GetParticleSystem("ATTACH_IntroExit_02EFX");
            particle_ATTACH_IntroIdle_01EFX = GetParticleSystem("ATTACH_IntroIdle_01EFX");
            particle_ATTACH_IntroIdle_02EFX = GetParticleSystem("ATTACH_IntroIdle_02EFX");
            particle_ATTACH_OutroEnter_01EFX = GetParticleSystem("ATTACH_OutroEnter_01EFX");
            particle_ATTACH_OutroEnter_02EFX = GetParticleSystem("ATTACH_OutroEnter_02EFX");
            particle_ATTACH_OutroExit_01EFX = GetParticleSystem("ATTACH_OutroExit_01EFX");
            particle_ATTACH_OutroExit_02EFX = GetParticleSystem("ATTACH_OutroExit_02EFX");
            particle_ATTACH_OutroIdle_01EFX = GetParticleSystem("ATTACH_OutroIdle_01EFX");
            particle_ATTACH_OutroIdle_02EFX = GetParticleSystem("ATTACH_OutroIdle_02EFX");
            particle_ATTACH_Wild_01EFX = GetParticleSystem("ATTACH_Wild_01EFX");
            particle_ATTACH_Wild_02EFX = GetParticleSystem("ATTACH_Wild_02EFX");
            particle_BG_Bkg_Ambient = GetParticleSystem("BG_Bkg_Ambient");
            particle_FGWild_01 = GetParticleSystem("FGWild_01");
            particle_FGWild_02 = GetParticleSystem("FGWild_02");
            particle_FG_Bkg_Ambient = GetParticleSystem("FG_Bkg_Ambient");
            particle_Retrigger_01 = GetParticleSystem("Retrigger_01");
            particle_Retrigger_02 = GetParticleSystem("Retrigger_02");

            //Samples
            sample_TSPAnticipation = GetPhantomSample("TSPAnticipation", true);
            sample_TSPBonus = GetPhantomSample("TSPBonus", true);
            sample_TSPBonusBangUp = GetPhantomSample("TSPBonusBangUp", true);
            sample_TSPBonusBangUpStinger = GetPhantomSample("TSPBonusBangUpStinger", true);
            sample_TSPBonusIntro = GetPhantomSample("TSPBonusIntro", true);
            sample_TSPBonusLoop = GetPhantomSample("TSPBonusLoop", true);
            sample_TSPBonusOutro = GetPhantomSample("TSPBonusOutro", true);
            // The name suffix is i + 1, so index 0 loads TSPBonusTrig1 and index 4 loads
            // TSPBonusTrig5.
            samples_TSPBonusTrigs = new PhantomSample[5];
            for (int i = 0; i < 5; i++) {
                samples_TSPBonusTrigs[i] = GetPhantomSample("TSPBonusTrig" + (i + 1), true);
            }
            samples_TSPCounterLoops = new PhantomSample[3];
            // Same pattern: indices 0 to 2 load TSPCounterLoop1 to TSPCounterLoop3.
            for (int i = 0; i < 3; i++) {
                samples_TSPCounterLoops[i] = GetPhantomSample("TSPCounterLoop" + (i + 1), true);
            }
            sample_TSPFG_Intro_Enter = GetPhantomSample("TSPFG_Intro_Enter", true);
            sample_TSPFG_Intro_Exit = GetPhantomSample("TSPFG_Intro_Exit", true);
            sample_TSPFG_Outro_Exit = GetPhantomSample("TSPFG_Outro_Exit", true);
            sample_TSPIntro = GetPhantomSample("TSPIntro", true);
            sample_TSPLargeJack = GetPhantomSample("TSPLargeJack", true);
            sample_TSPLargeStinger = GetPhantomSample("TSPLargeStinger", true);
            sample_TSPMicroPay = GetPhantomSample("TSPMicroPay", true);
            sample_TSPReelStop1 = GetPhantomSample("TSPReelStop1", true);
            sample_TSPReelStop2 = GetPhantomSample("TSPReelStop2", true);
            sample_TSPRetrigger = GetPhantomSample("TSPRetrigger", true);
            sample_TSPSmallJack = GetPhantomSample("TSPSmallJack", true);
            samples_TSPSmallPays = new PhantomSample[3];
            // Indices 0 to 2 load TSPSmallPay1 to TSPSmallPay3.
            for (int i = 0; i < 3; i++) {
                samples_TSPSmallPays[i] = GetPhantomSample("TSPSmallPay" + (i + 1), true);
            }
            sample_TSPSmallStinger = GetPhantomSample("TSPSmallStinger", true);
            sample_TSPStinger = GetPhantomSample("TSPStinger", true);
            sample_TSPStoryboard = GetPhantomSample("TSPStoryboard", true);
            sample_TSPStoryboardAmb = GetPhantomSample("TSPStoryboardAmb", true);
            sample_TSPWildMult = GetPhantomSample("TSPWildMult", true);

            // The coordinate loader is fetched by the name TheSilentPack_UNITY, and the math
            // loader is fetched without a name.
            assetMapCoordLoader = GetCoordLoader("TheSilentPack_UNITY");
            mathLoader_Game = GetMathLoader();

            // replacing some layers with particles
            aeComp_Sym_Bns_Land_AECompData.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_BnsLand_01, default(PhantomPoint), 1, true, true), true);
            // Together with the call above, this turns layers 1 and 9 of the bonus-land
            // composition into particle sprites for ATTACH_BnsLand_01 and ATTACH_BnsLand_02. These
            // indices equal the LAYERS_Sym_Bns_Land constants in TheSilentPackSlotEnums, so both
            // places must change together if the composition's layers are reordered. The block
            // must stay after the composition and particle lookups, because before them the
            // composition fields are still null.
            aeComp_Sym_Bns_Land_AECompData.ReplaceLayerWithPhantomSprite(9, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_BnsLand_02, default(PhantomPoint), 1, true, true), true);
            // Each of the five compositions with replaced layers gets this call with true, right
            // after its two replacements.
            aeComp_Sym_Bns_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            // Bonus-pay composition: layers 2 and 11, matching the LAYERS_Sym_Bns_Pay constants.
            aeComp_Sym_Bns_Pay_AECompData.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_BnsPay_01, default(PhantomPoint), 1, true, true), true);
            aeComp_Sym_Bns_Pay_AECompData.ReplaceLayerWithPhantomSprite(11, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_BnsPay_02, default(PhantomPoint), 1, true, true), true);
            aeComp_Sym_Bns_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            // Sym_A pay composition: layers 2 and 8, matching the LAYERS_Sym_A_Pay constants.
            aeComp_Sym_A_Pay_AECompData.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_A_01EFX, default(PhantomPoint), 1, true, true), true);
            aeComp_Sym_A_Pay_AECompData.ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_A_02EFX, default(PhantomPoint), 1, true, true), true);
            aeComp_Sym_A_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            // Base-game wild pay composition: layers 2 and 8, the same indices as Sym_A and the
            // LAYERS_Sym_Wild_Pay constants.
            aeComp_Sym_Wild_Pay_AECompData.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_Wild_01EFX, default(PhantomPoint), 1, true, true), true);
            aeComp_Sym_Wild_Pay_AECompData.ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_Wild_02EFX, default(PhantomPoint), 1, true, true), true);
            aeComp_Sym_Wild_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            // Free-game wild pay composition: layers 0 and 6. Layers 1 to 4, named by the other
            // LAYERS_FG_Sym_Wild_Pay constants, are left as they are.
            aeComp_FG_Sym_Wild_Pay_AECompData.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(particle_FGWild_01, default(PhantomPoint), 1, true, true), true);
            aeComp_FG_Sym_Wild_Pay_AECompData.ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(particle_FGWild_02, default(PhantomPoint), 1, true, true), true);
            aeComp_FG_Sym_Wild_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            font_Tally = GetPhantomFont("Fonts1", "TallyFont_");

        }
        #endregion
    }
}
