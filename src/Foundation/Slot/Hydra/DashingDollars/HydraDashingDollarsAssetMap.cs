/*
 * Defines the asset catalogue for the Dashing Dollars game as public fields that other classes
 * read directly, for example the pick'em media controller. The constructor passes the bundle and
 * the stage size to the base AssetMap, together with a fixed true flag. InitializeAssets runs base
 * initialisation first and then attaches the coordinate loader for the named document. It then
 * fills the fields in a fixed order: textures, fonts, AE compositions, particle systems and
 * sounds. Every field stays unassigned until InitializeAssets has run, so callers must not read
 * the map before then.
 */
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    public partial class HydraDashingDollarsAssetMap : AssetMap
    {
        /// <summary>
        /// Document name given to GetCoordLoader; the resulting loader is stored in
        /// assetMapCoordLoader before any asset field is filled.
        /// </summary>
        private const string _DOC_COORDS = "DashingDollars_Base_Coords";

        #region AECOMPS
        /// <summary>
        /// The pick'em comps are wrapped in sprites by HydraDashingDollarsMediaController; it
        /// replaces layers in the jackpot-prize and select-meter comps with font sprites.
        /// </summary>
        public AnimatingAEComposition aeComp_PickemBG;
        public AnimatingAEComposition aeComp_PickemJackpotPrize;
        public AnimatingAEComposition aeComp_PickemDollarIntro;
        public AnimatingAEComposition aeComp_PickemDollarLoop;
        public AnimatingAEComposition aeComp_PickemDollarSelect;
        public AnimatingAEComposition aeComp_PickemStarAward;
        public AnimatingAEComposition aeComp_PickemSelection;
        public AnimatingAEComposition aeComp_PickemSelectDDMeter;
        public AnimatingAEComposition aeComp_Coin;
        public AnimatingAEComposition aeComp_CoinThreeShine;
        #endregion //AECOMPS
        #region TEXTURES
        public PhantomTexture texture_CoinMeter;
        public PhantomTexture texture_PaylineSegmentStart;
        public PhantomTexture texture_PaylineSegmentLine;
        public PhantomTexture texture_PaylineSegmentLineLong;
        #endregion//TEXTURES
        #region FONTS
        public PhantomFont font_CreditTally;
        public PhantomFont font_CreditTallyGrey;
        public PhantomFont font_JackpotTally;
        public PhantomFont font_SelectDDTally;
        #endregion //FONTS
        #region PARTICLES
        public PhantomParticleSystem part_BigWinCoins;
        public PhantomParticleSystem part_DancingDollarIntro;
        public PhantomParticleSystem part_DancingDollarLoop;
        /// <summary>
        /// Fixed three-element array filled from the systems named Credit_3, Credit_4 and Credit_5,
        /// in that order, at indexes 0 to 2.
        /// </summary>
        public PhantomParticleSystem[] parts_CreditPrizeGlow;
        #endregion //PARTICLES
        #region SOUNDS
        public PhantomSample sample_Liquid_BigWinCoinsLoop;
        public PhantomSample sample_fx_coin_win;
        public PhantomSample sample_fx_dollar_appear;
        public PhantomSample sample_fx_dollar_reveal_credit;
        public PhantomSample sample_fx_dollar_reveal_jackpot;
        public PhantomSample sample_fx_dollar_select;
        public PhantomSample sample_fx_feature_trigger;
        public PhantomSample sample_fx_reel_stop;
        /// <summary>
        /// Five entries, with index 0 holding _FX__Scatter_1 up to index 4 holding _FX__Scatter_5.
        /// </summary>
        public PhantomSample[] samples_fx_scatter;
        public PhantomSample sample_music_dancing_dollars_feature;
        public PhantomSample sample_music_dancing_dollars_intro;
        /// <summary>
        /// Sized by IPhantomSlotGameSRC.Names.BANGUP_SIZE but always written at indexes 0 to 17, so
        /// that constant must be at least 18 or SetupSounds throws IndexOutOfRangeException.
        /// </summary>
        public PhantomSample[] samples_Bangups;
        /// <summary>
        /// Keyed by the pick'em jackpot phase IDs; the media controller indexes this dictionary
        /// with a prize's iPrizeType, so those IDs must equal the jackpot prize types or the lookup
        /// throws.
        /// </summary>
        public Dictionary<int,PhantomSample> samples_music_jackpot;
        #endregion //SOUNDS

        /// <summary>
        /// Holds no state of its own; every asset field is assigned later in InitializeAssets.
        /// </summary>
        public HydraDashingDollarsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) { }

        protected override void InitializeAssets()
        {
            // Base initialisation runs first, before this class adds its own coordinate loader and
            // assets.
            base.InitializeAssets();

            assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);

            SetupTextures();
            SetupFonts();
            SetupAEComps();
            SetupParticles();
            SetupSounds();
        }

        private void SetupTextures()
        {
            texture_CoinMeter = GetPhantomTextureFromJSON("dd_coin_meter_box");
            texture_PaylineSegmentStart = GetPhantomTextureFromJSON("line_indicator_end_left_feature");
            texture_PaylineSegmentLine = GetPhantomTextureFromJSON("line_indicator");
            texture_PaylineSegmentLineLong = GetPhantomTextureFromJSON("line_indicator_long_down_feature");
        }

        private void SetupFonts()
        {
            font_CreditTally = GetPhantomFont("Fonts1", "CreditTallyFont_");
            font_CreditTallyGrey = GetPhantomFont("Fonts1", "CreditTallyGreyFont_");
            font_JackpotTally = GetPhantomFont("Fonts1", "GrandTallyFont_");
            font_SelectDDTally = GetPhantomFont("Fonts1", "SelectDDTallyFont_");
        }

        private void SetupAEComps()
        {
            aeComp_PickemBG = GetAeComposition("Pickem_BG_AECompData");
            aeComp_PickemJackpotPrize = GetAeComposition("Pickem_PrizeAwarded_AECompData");
            aeComp_PickemDollarIntro = GetAeComposition("Pickem_DashingDollar_Intro_AECompData");
            aeComp_PickemDollarLoop = GetAeComposition("Pickem_DashingDollar_Loop_AECompData");
            // Only this loop comp, the star award and the coin shine get SetLoopFlag(true); the
            // intro, select and other comps keep whatever flag GetAeComposition gave them.
            aeComp_PickemDollarLoop.SetLoopFlag(true);
            aeComp_PickemDollarSelect = GetAeComposition("Pickem_DashingDollar_Select_AECompData");
            aeComp_PickemStarAward = GetAeComposition("Pickem_StarAward_AECompData");
            aeComp_PickemStarAward.SetLoopFlag(true);
            aeComp_PickemSelection = GetAeComposition("Pickem_Selection_AECompData");
            aeComp_PickemSelectDDMeter = GetAeComposition("Pickem_SelectDDMeter_AECompData");
            aeComp_Coin = GetAeComposition("Pickem_CoinFlip_AECompData");
            aeComp_CoinThreeShine = GetAeComposition("Pickem_CoinShine_AECompData");
            aeComp_CoinThreeShine.SetLoopFlag(true);
        }

        private void SetupParticles()
        {
            part_BigWinCoins = GetParticleSystem("VerticalCoinspray");

            part_DancingDollarIntro = GetParticleSystem("DollarDanceIntro_Sparkles");
            part_DancingDollarLoop = GetParticleSystem("DollarDanceLoop_Sparkles");
            // The intro sparkle system is left at its default loop flag, while the loop sparkles
            // are flagged.
            part_DancingDollarLoop.SetLoopFlag(true);

            // Length 3 matches the three named systems; adding a fourth name means growing this
            // array too.
            parts_CreditPrizeGlow = new PhantomParticleSystem[3];
            parts_CreditPrizeGlow[0] = GetParticleSystem("Credit_3");
            parts_CreditPrizeGlow[1] = GetParticleSystem("Credit_4");
            parts_CreditPrizeGlow[2] = GetParticleSystem("Credit_5");

            // Every glow system gets the loop flag and bKillOnStop set to true, not only the
            // first.
            for(int i=0; i<parts_CreditPrizeGlow.Length; i++)
            {
                parts_CreditPrizeGlow[i].SetLoopFlag(true);
                parts_CreditPrizeGlow[i].bKillOnStop = true;
            }
        }

        private void SetupSounds()
        {
            sample_Liquid_BigWinCoinsLoop = GetPhantomSample(Names.Samples._Liquid_S8__BigWin_Coins_Loop, true);
            sample_fx_coin_win = GetPhantomSample(Names.Samples._FX__Coin_Win_LowAndSlow, true);
            sample_fx_dollar_appear = GetPhantomSample(Names.Samples._FX__Dollar_Appear, true);
            sample_fx_dollar_reveal_credit = GetPhantomSample(Names.Samples._FX__Dollar_Reveal_Credit, true);
            sample_fx_dollar_reveal_jackpot = GetPhantomSample(Names.Samples._FX__Dollar_Reveal_Jackpot, true);
            sample_fx_dollar_select = GetPhantomSample(Names.Samples._FX__Dollar_Select, true);
            sample_fx_feature_trigger = GetPhantomSample(Names.Samples._FX__Feature_Trigger, true);
            sample_fx_reel_stop = GetPhantomSample(Names.Samples._FX__Reel_Stop, true);
            // Length 5 matches the five scatter names assigned below.
            samples_fx_scatter = new PhantomSample[5];
            samples_fx_scatter[0] = GetPhantomSample(Names.Samples._FX__Scatter_1, true);
            samples_fx_scatter[1] = GetPhantomSample(Names.Samples._FX__Scatter_2, true);
            samples_fx_scatter[2] = GetPhantomSample(Names.Samples._FX__Scatter_3, true);
            samples_fx_scatter[3] = GetPhantomSample(Names.Samples._FX__Scatter_4, true);
            samples_fx_scatter[4] = GetPhantomSample(Names.Samples._FX__Scatter_5, true);
            sample_music_dancing_dollars_feature = GetPhantomSample(Names.Samples._Music__Dancing_Dollars_Feature, true);
            sample_music_dancing_dollars_intro = GetPhantomSample(Names.Samples._Music__Dancing_Dollars_Intro, true);
            samples_Bangups = new PhantomSample[IPhantomSlotGameSRC.Names.BANGUP_SIZE];
            // Bangup samples are requested without the second true argument that every other
            // sample in this method passes.
            samples_Bangups[0] = GetPhantomSample(HydraSlotGameHydra.Names.Samples._WIN_A);
            samples_Bangups[1] = GetPhantomSample(HydraSlotGameHydra.Names.Samples._WIN_B);
            // Fills indexes 2 to 17; for example i = 0 stores the name built from _WIN_ and 1 at
            // index 2, and i = 15 stores the one built from _WIN_ and 16 at index 17.
            for(int i=0; i<16; i++)
            {
                samples_Bangups[2+i] = GetPhantomSample(HydraSlotGameHydra.Names.Samples._WIN_ + (i+1));
            }
            // Dictionary.Add throws ArgumentException on a duplicate key, so the four phase ID
            // constants must be distinct.
            samples_music_jackpot = new Dictionary<int, PhantomSample>();
            samples_music_jackpot.Add(IPhantomPickemGameSRC.Names.Jackpot.PHASE_ID_MINI, GetPhantomSample(Names.Samples._Music__Dancing_Dollars__Jackpot__Mini, true));
            samples_music_jackpot.Add(IPhantomPickemGameSRC.Names.Jackpot.PHASE_ID_MINOR, GetPhantomSample(Names.Samples._Music__Dancing_Dollars__Jackpot__Minor, true));
            samples_music_jackpot.Add(IPhantomPickemGameSRC.Names.Jackpot.PHASE_ID_MAJOR, GetPhantomSample(Names.Samples._Music__Dancing_Dollars__Jackpot__Major, true));
            samples_music_jackpot.Add(IPhantomPickemGameSRC.Names.Jackpot.PHASE_ID_GRAND, GetPhantomSample(Names.Samples._Music__Dancing_Dollars__Jackpot__Grand, true));
        }
    }
    
}
