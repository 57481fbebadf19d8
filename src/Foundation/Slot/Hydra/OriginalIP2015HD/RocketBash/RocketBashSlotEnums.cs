/*
 * Holds the fixed values the RocketBash slot code uses as symbol IDs, reel set, reel and row
 * indices, indices into a coordinate table, bonus and intro state codes, layer indices and timing
 * values. Every member is a compile-time const, so nothing here holds state or needs a call order,
 * and code using a changed value has to be rebuilt. Several groups run from zero in steps of one
 * and end with a COUNT member one past the last index, which can size an array or bound a loop
 * over that group.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
    //!--------------------------------------------------------------------------
    /*! \ingroup App
     */ //!-- Begin ---------------------------------------------------
    //      \class RocketBashSlotEnums
    //------------------------------------------------------------------------
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class RocketBashSlotEnums
    {
        /// <summary>
        /// Symbol IDs run from 0 to 14 with no gaps: the four wild forms take 0 to 3, the nine
        /// letter symbols take 4 to 12, and the two specials take 13 and 14.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_FULL_REEL_WILD_A = 1;
        public const int SYMBOL_FULL_REEL_WILD_B = 2;
        public const int SYMBOL_FULL_REEL_WILD_C = 3;
        public const int SYMBOL_A = 4;
        public const int SYMBOL_B = 5;
        public const int SYMBOL_C = 6;
        public const int SYMBOL_D = 7;
        public const int SYMBOL_E = 8;
        public const int SYMBOL_F = 9;
        public const int SYMBOL_G = 10;
        public const int SYMBOL_H = 11;
        public const int SYMBOL_I = 12;
        public const int SYMBOL_FIREWORK_SPECIAL = 13;
        public const int SYMBOL_FLARE_SPECIAL = 14;
        /// <summary>
        /// One past the last symbol ID (14 + 1 = 15), so an array indexed by symbol ID needs this
        /// length.
        /// </summary>
        public const int SYMBOL_COUNT = 15;

        public const int BUNDLE_INDEX = 0;

        /// <summary>
        /// Indices for the four reel sets, a bottom and a top set for both main play and free play,
        /// bounded by REEL_SET_COUNT.
        /// </summary>
        public const int REEL_SET_MAIN_BOTTOM = 0;
        public const int REEL_SET_FREE_BOTTOM = 1;
        public const int REEL_SET_MAIN_TOP = 2;
        public const int REEL_SET_FREE_TOP = 3;
        public const int REEL_SET_COUNT = 4;

        /// <summary>
        /// Bottom and top here index only the VISIBLE_REEL_SET_COUNT sets, 0 and 1. REEL_SET_TOP is
        /// the literal 1, the same value as REEL_SET_FREE_BOTTOM, so it is not interchangeable with
        /// REEL_SET_MAIN_TOP, which is 2.
        /// </summary>
        public const int REEL_SET_BOTTOM = REEL_SET_MAIN_BOTTOM;
        public const int REEL_SET_TOP = 1;
        public const int VISIBLE_REEL_SET_COUNT = 2;


        /// <summary>
        /// Reels are zero-based, so with REELS_COUNT at 5 the last reel index is 4.
        /// </summary>
        public const int REEL_1 = 0;


        public const int REELS_COUNT = 5; // Total width
        public const int ROWS_COUNT = 3; // Total height

        public const int ROW_TOP = 1;
        public const int ROW_CENTER = 2;


        /// <summary>
        /// Each MIN and MAX pair bounds a delay range. The shooting star pair spans 10000 to 20000,
        /// and the rocket pair spans 50 to 300.
        /// </summary>
        public const float SHOOTING_STAR_DELAY_MIN = 10000.0f;
        public const float SHOOTING_START_DELAY_MAX = 20000.0f;

        public const float ROCKET_DELAY_MIN = 50.0f;
        public const float ROCKET_DELAY_MAX = 300.0f;

        // The Highest point in the arch is -0.513f but that is quite large.
        public const float FIREWORK_ARCH_LARGE_MAX = -0.2f;

        // The lowest point in the arch is -0.14f but that doesn't seem to look right in our game.
        public const float FIREWORK_ARCH_LARGE_MIN = -0.15f;

        // Length of arch is 1.108. Mag divisor is therefore 1.0f/1.108 = 0.903f.
        // Scale to 0.6 for smaller firework. Then dividend of small scaling = 0.903 * 0.6 = 1.0f/0.9030 * 1.108 / 0.6
        public const float FIREWORK_SMALL_SCALE = 0.65f;       // NOT 0.6f as is described above because the required 0.5406909722222223 feel way too small. So 0.65f works nicely.

        /// <summary>
        /// Indices into a coordinate table of COORDS_COUNT entries. Each reel set takes six slots,
        /// five reels and then a symbol size, so reel r of set s sits at 2 + 6 × (s − 1) + (r − 1).
        /// For set 2, reel 3 that is 2 + 6 + 2 = 10, which matches COORDS_ReelSet2_Reel3.
        /// </summary>
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_SafeZone = 1;
        public const int COORDS_ReelSet1_Reel1 = 2;
        public const int COORDS_ReelSet1_Reel2 = 3;
        public const int COORDS_ReelSet1_Reel3 = 4;
        public const int COORDS_ReelSet1_Reel4 = 5;
        public const int COORDS_ReelSet1_Reel5 = 6;
        public const int COORDS_ReelSet1_SymbolSize = 7;
        public const int COORDS_ReelSet2_Reel1 = 8;
        public const int COORDS_ReelSet2_Reel2 = 9;
        public const int COORDS_ReelSet2_Reel3 = 10;
        public const int COORDS_ReelSet2_Reel4 = 11;
        public const int COORDS_ReelSet2_Reel5 = 12;
        public const int COORDS_ReelSet2_SymbolSize = 13;
        public const int COORDS_Tally_FontRect = 14;
        /// <summary>
        /// The three pick-em firework slots, 15 to 17, and the three font rects after them, 18 to
        /// 20, pair up one to one with the NUM_OF_PICKEM_CHOICES choices.
        /// </summary>
        public const int COORDS_Pickem_Firework_1 = 15;
        public const int COORDS_Pickem_Firework_2 = 16;
        public const int COORDS_Pickem_Firework_3 = 17;
        public const int COORDS_Pickem_Font_Rect1 = 18;
        public const int COORDS_Pickem_Font_Rect2 = 19;
        public const int COORDS_Pickem_Font_Rect3 = 20;
        public const int COORDS_MultiFontRect = 21;
        public const int COORDS_FireworkCenter = 22;
        public const int COORDS_COUNT = 23;

        public const int SMALL_PAY_COUNT = 3;

        public const int COUNTER_LOOP_COUNT = 3;

        public const int RBFEATURE3_SFX_COUNT = 3;



        /// <summary>
        /// BONUS_FIREWORKS_FEATURE_COUNT counts only the five firework features, codes 0 to 4. The
        /// free spins intro, outro and retrigger codes, 5 to 9, lie past that count.
        /// BONUS_NO_FEATURE is -1, so it can never equal any of the codes from 0 to 9.
        /// </summary>
        public const int BONUS_FIREWORKS_FEATURE_COUNT = 5;
        public const int BONUS_NO_FEATURE = -1;
        public const int BONUS_FIREWORKS_PICKEM = 0;
        public const int BONUS_FIREWORKS_MULTIPLIER = 1;
        public const int BONUS_FIREWORKS_FULL_REEL_WILD = 2;
        public const int BONUS_FIREWORKS_RAINING_WILDS = 3;
        public const int BONUS_FIREWORKS_FREE_SPINS = 4;
        public const int BONUS_FREE_SPINS_INTRO_ENTER = 5;
        public const int BONUS_FREE_SPINS_INTRO_EXIT = 6;
        public const int BONUS_FREE_SPINS_OUTRO_ENTER = 7;
        public const int BONUS_FREE_SPINS_OUTRO_EXIT = 8;
        public const int BONUS_FREE_SPINS_RETRIGGER = 9;


        /// <summary>
        /// Intro state codes run in order from 0 to 3, with no count member after them.
        /// </summary>
        public const int INTRO_STATE_LIMBO = 0;
        public const int INTRO_STATE_START = 1;
        public const int INTRO_STATE_FINISH_ANIMATIONS = 2;
        public const int INTRO_STATE_END = 3;


        //Start of Layer Constants
        //----------------------------------------------------------

        public const int LAYERS_BG_BKG_ShootingStar_ATTACH_BG_BKG_ShootingStarEFX = 0;
        /// <summary>
        /// Each layer constant is an index within the composition named before ATTACH, so equal
        /// values under different compositions do not collide. For example, Feat_Firework_1 holds
        /// three attachments at 0, 1 and 2, while Feat_Firework_2 reuses 0 for its own.
        /// </summary>
        public const int LAYERS_Feat_Firework_1_ATTACH_Feat_Firework_1 = 0;
        public const int LAYERS_Feat_Firework_1_ATTACH_Feat_Firework_2 = 1;
        public const int LAYERS_Feat_Firework_1_ATTACH_Feat_Firework_3 = 2;
        public const int LAYERS_Feat_Firework_2_ATTACH_Feat_Firework_2 = 0;
        public const int LAYERS_Feat_Firework_3_ATTACH_Feat_Firework_3 = 0;
        public const int LAYERS_Feat_Firework_4_ATTACH_Feat_Firework_4 = 0;
        public const int LAYERS_Feat_Firework_5_ATTACH_Feat_Firework_5 = 0;
        public const int LAYERS_FG_Firework_1_Text_ATTACH_Feat_Firework_1_TextEFX = 0;
        public const int LAYERS_FG_Intro_Enter_Plaque_ATTACH_FG_Intro_Press_AEComp = 9;
        public const int LAYERS_FG_Intro_Enter_Plaque_ATTACH_FG_FontRect = 10;
        public const int LAYERS_FG_Intro_Enter_ROOT_ATTACH_FG_Intro_Plaque_AEComp = 0;
        public const int LAYERS_FG_Intro_Exit_Press_ATTACH_Feat_Firework_1 = 3;
        public const int LAYERS_FG_Intro_Exit_Press_ATTACH_Feat_Firework_2 = 4;
        public const int LAYERS_FG_Intro_Exit_Press_ATTACH_FG_Intro_ExitEFX = 6;
        public const int LAYERS_FG_Outro_Exit_Plaque_ATTACH_FG_Outro_Press_AEComp = 18;
        public const int LAYERS_FG_Outro_Exit_Press_ATTACH_Feat_Firework_1 = 3;
        public const int LAYERS_FG_Outro_Exit_Press_ATTACH_Feat_Firework_2 = 4;
        public const int LAYERS_FG_Outro_Exit_ROOT_ATTACH_FG_Outro_Plaque_AEComp = 0;
        public const int LAYERS_IM_RocketBash_ATTACH_IM_RocketBashEFX = 3;
        public const int LAYERS_Sym_Feat_Wild_Pay_ATTACH_Sym_Feat_Wild_PayEFX = 5;
        public const int LAYERS_Sym_Special_Firework_Pay_ATTACH_Sym_Special_Firework_PayEFX = 2;
        public const int LAYERS_Sym_Special_Firework_Trigger_Sym_Special_Firework_Bkg = 0;
        public const int LAYERS_Sym_Special_Firework_Trigger_Sym_Special_Firework_Empty = 1;
        public const int LAYERS_Sym_Special_Firework_Trigger_ATTACH_Sym_Special_Firework_TriggerEFX = 2;
        public const int LAYERS_Sym_Special_Flare_Pay_ATTACH_Sym_Special_Flare_PayEFX = 0;
        public const int LAYERS_Sym_Special_Flare_Trigger_ATTACH_Sym_Special_Flare_TriggerEFX = 2;
        public const int LAYERS_Sym_Wild_FullReel_Pay_ATTACH_Sym_Wild_FullReel_PayEFX = 2;

        /// <summary>
        /// The three constellation layers take 0 to 2, and LAYERS_BG_BKG_Constellation_COUNT sits
        /// one past them.
        /// </summary>
        public const int LAYERS_BG_BKG_Constellation_Constellation_01 = 0;
        public const int LAYERS_BG_BKG_Constellation_Constellation_02 = 1;
        public const int LAYERS_BG_BKG_Constellation_Constellation_03 = 2;
        public const int LAYERS_BG_BKG_Constellation_COUNT = 3;

        //----------------------------------------------------------
        //End of Layer Constants


        /* ANIMATION DURATIONS */

        public const float STANDARD_FADE_DURATION = 250f;

        /// <summary>
        /// A short nonzero fade length, 10 against the standard 250.
        /// </summary>
        public const float INSTANT_FADE = 10f;

        public const float PAYLINE_CYCLE_DURATION = 1500f;

        public const int NUM_OF_PAYLINES = 50;

        /// <summary>
        /// A second fade length of 150, separate from STANDARD_FADE_DURATION at 250. Each value is
        /// used by name, so changing one leaves the other unchanged.
        /// </summary>
        public const float DEFAULT_FADE_DURATION = 150;

        public const float PAYLINE_THICKNESS = 4f;

        public const float LAND_PARTICLE_DURATION = 300f;

        public const float SHOW_TALLY_DELAY = 3000.0f;

        public const float MULTIPLIER_SHOW_DURATION = 1000.0f;

        /// <summary>
        /// The firework trigger timing is split into a burst delay of 750 and an after-burst delay
        /// of 250, which add up to 1000.
        /// </summary>
        public const float TRIGGER_FIREWORK_AFTER_BURST_DELAY = 250f;
        public const float TRIGGER_FIREWORK_BURST_DELAY = 750f;

        public const float FREE_SPINS_BANNER_VISIBILITY_DURATION = 1500f;

        public const float PICKEM_ANIMATION_DELAY = 2500f;
        /// <summary>
        /// Equals the number of COORDS_Pickem_Firework entries and of COORDS_Pickem_Font_Rect
        /// entries, three each.
        /// </summary>
        public const int NUM_OF_PICKEM_CHOICES = 3;

        /* END OF ANIMATIONS DURATIONS */


    }//-- End -------------------------------------------------
}
