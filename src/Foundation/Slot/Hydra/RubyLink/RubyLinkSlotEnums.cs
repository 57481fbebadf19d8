/*
 * Holds integer constants for the RubyLink slot: frame and sound counts, jackpot tier codes,
 * indices into a coordinate table of COORDS_COUNT entries, and layer numbers used when attaching
 * to named animations. The values are plain ints, so each group means something only to the code
 * that reads it. Several groups depend on contiguous numbering.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.RubyLink
{
    /// <summary>
    /// Every member is a public const, so no instance is needed to use them.
    /// </summary>
    public sealed class RubyLinkSlotEnums
    {
        //===================================    Animation Enums  ==========================================
        public const int RUBY_BORDER_ANIMATION_FRAME_COUNT = 60;
        public const int RUBY_LINK_INTRO_ANIMATION_FRAME_COUNT = 20;

        public const int NUM_TALLY_SOUNDS = 15;
        public const int NUM_RUBY_LAUNCH_SOUNDS = 3;

        //===================================    Jackpot Enums  ==========================================

        public const int JACKPOT_TYPE_NONE = 0;
        /// <summary>
        /// Tier codes rise from 0 for no jackpot to 4 for GRAND, so code comparing tiers by value
        /// depends on this order.
        /// </summary>
        public const int JACKPOT_TYPE_MINI = 1;
        public const int JACKPOT_TYPE_MINOR = 2;
        public const int JACKPOT_TYPE_MAJOR = 3;
        public const int JACKPOT_TYPE_GRAND = 4;

        //===================================    Coords Enums  ===========================================

        public const int COORDS_CenterScreen = 0;
        public const int COORDS_GameScreen = 1;
        public const int COORDS_Reel_01 = 2;
        public const int COORDS_Reel_02 = 3;
        public const int COORDS_Reel_03 = 4;
        public const int COORDS_Reel_04 = 5;
        public const int COORDS_Reel_05 = 6;
        public const int COORDS_SampleSymbolSize = 7;

        /// <summary>
        /// The fifteen RubyLink reel entries follow directly: COORDS_RubyLink_Reel_n equals n + 7,
        /// so reel 15 is 22.
        /// </summary>
        public const int COORDS_RubyLink_Reel_01 = 8;
        public const int COORDS_RubyLink_Reel_02 = 9;
        public const int COORDS_RubyLink_Reel_03 = 10;
        public const int COORDS_RubyLink_Reel_04 = 11;
        public const int COORDS_RubyLink_Reel_05 = 12;
        public const int COORDS_RubyLink_Reel_06 = 13;
        public const int COORDS_RubyLink_Reel_07 = 14;
        public const int COORDS_RubyLink_Reel_08 = 15;
        public const int COORDS_RubyLink_Reel_09 = 16;
        public const int COORDS_RubyLink_Reel_10 = 17;
        public const int COORDS_RubyLink_Reel_11 = 18;
        public const int COORDS_RubyLink_Reel_12 = 19;
        public const int COORDS_RubyLink_Reel_13 = 20;
        public const int COORDS_RubyLink_Reel_14 = 21;
        public const int COORDS_RubyLink_Reel_15 = 22;

        /// <summary>
        /// Horizontal frame entries equal n + 22, so entry 10 is 32.
        /// </summary>
        public const int COORDS_ReelFrame_Horizontal_01 = 23;
        public const int COORDS_ReelFrame_Horizontal_02 = 24;
        public const int COORDS_ReelFrame_Horizontal_03 = 25;
        public const int COORDS_ReelFrame_Horizontal_04 = 26;
        public const int COORDS_ReelFrame_Horizontal_05 = 27;
        public const int COORDS_ReelFrame_Horizontal_06 = 28;
        public const int COORDS_ReelFrame_Horizontal_07 = 29;
        public const int COORDS_ReelFrame_Horizontal_08 = 30;
        public const int COORDS_ReelFrame_Horizontal_09 = 31;
        public const int COORDS_ReelFrame_Horizontal_10 = 32;

        public const int COORDS_SymFeatureFontRect = 33;

        public const int COORDS_SpinsMeter = 34;
        public const int COORDS_SpinsMeter_FreeSpin = 35;
        public const int COORDS_SpinsMeter_FreeSpins = 36;
        public const int COORDS_SpinsMeter_FontRect = 37;

        public const int COORDS_FeatureTally_FontRect = 38;

        /// <summary>
        /// The jackpot coordinates are listed GRAND first, the reverse of the JACKPOT_TYPE codes:
        /// the entry for a tier equals 43 minus its type code, so MINI (1) maps to 42 and GRAND (4)
        /// to 39.
        /// </summary>
        public const int COORDS_Jackpot_Grand = 39;
        public const int COORDS_Jackpot_Major = 40;
        public const int COORDS_Jackpot_Minor = 41;
        public const int COORDS_Jackpot_Mini = 42;

        /// <summary>
        /// The font rects follow the same reversed order and equal 47 minus the type code, so MAJOR
        /// (3) maps to 44.
        /// </summary>
        public const int COORDS_JackpotGrand_FontRect = 43;
        public const int COORDS_JackpotMajor_FontRect = 44;
        public const int COORDS_JackpotMinor_FontRect = 45;
        public const int COORDS_JackpotMini_FontRect = 46;

        /// <summary>
        /// One past the last index, usable as the length of a coordinate table; it must be raised
        /// if an entry is added after index 46.
        /// </summary>
        public const int COORDS_COUNT = 47;

        //===================================    Layer Attaching Enums  ==========================================
        public const int LAYERS_RubyLink_Intro_ATTACH_Gleams_2 = 2;

        public const int LAYERS_RubyLink_JackpotTally_Intro_ATTACH_Gleams_2 = 2;
        public const int LAYERS_RubyLink_JackpotTally_Intro_Feature_JackpotTally_Major_3 = 3;
        public const int LAYERS_RubyLink_JackpotTally_Intro_Feature_JackpotTally_Major_4 = 4;
        public const int LAYERS_RubyLink_JackpotTally_Intro_Feature_JackpotTally_Grand_5 = 5;
        public const int LAYERS_RubyLink_JackpotTally_Intro_Feature_JackpotTally_Grand_6 = 6;
        public const int LAYERS_RubyLink_JackpotTally_Intro_ATTACH_SymFeatureFont_18 = 18;

        /// <summary>
        /// The outro has its own numbering, so its Major, Grand and SymFeatureFont entries sit at
        /// 1, 2 and 3, unlike the intro's values.
        /// </summary>
        public const int LAYERS_RubyLink_JackpotTally_Outro_Feature_JackpotTally_Major_1 = 1;
        public const int LAYERS_RubyLink_JackpotTally_Outro_Feature_JackpotTally_Grand_2 = 2;
        public const int LAYERS_RubyLink_JackpotTally_Outro_ATTACH_SymFeatureFont_3 = 3;
    }
}//end namespace
