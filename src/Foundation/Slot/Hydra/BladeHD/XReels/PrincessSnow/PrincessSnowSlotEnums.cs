/*
 * Holds the game's shared constants: reel set indexes, reel layout, symbol IDs, bonus state IDs,
 * and timing and scale values. The math model compares its second base-game mystery pick against
 * SYMBOL_MYST1 from here.
 */
using Unity.IL2CPP.CompilerServices;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PrincessSnowSlotEnums
    {
        /// <summary>
        /// Reel set indexes in the same order as the Main and Free keys the math model registers.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        public const int NUM_OF_BONUS_SYMBOLS_REQUIRED_TO_TRIGGER_FS = 3;
        public const int LAST_REEL_ID_FOR_BONUS = 3;

        public const int NUM_OF_REELS = 5;

        public const int NUM_TOTAL_MULTIPLIER_SETS = 2;
        public const int NUM_TOTAL_MULTIPLIERS = 4;

        public const int MULTIPLIERS_NEXT = 0;
        public const int MULTIPLIERS_ACTIVE = 1;

        /// <summary>
        /// One entry per reel, so each array has NUM_OF_REELS (5) entries.
        /// </summary>
        public static readonly int[] NUM_OF_VISIBLE_ROWS = new int[] { 4, 4, 3, 4, 4 };
        public static readonly int[] NUM_OF_STACKED_REELS = new int[] { 2, 1, 1, 1, 2 };

        /// <summary>
        /// Symbol IDs run from 0 to 15 with no gaps, and SYMBOL_COUNT is one past the last.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A    = 1;
        public const int SYMBOL_B    = 2;
        public const int SYMBOL_C    = 3;
        public const int SYMBOL_D    = 4;
        public const int SYMBOL_E    = 5;
        public const int SYMBOL_F    = 6;
        public const int SYMBOL_G    = 7;
        public const int SYMBOL_H    = 8;
        public const int SYMBOL_I    = 9;
        public const int SYMBOL_J    = 10;
        public const int SYMBOL_K    = 11;
        public const int SYMBOL_L    = 12;
        public const int SYMBOL_BONUS= 13;
        public const int SYMBOL_MYST1= 14;
        public const int SYMBOL_MYST2= 15;
        public const int SYMBOL_COUNT= 16;

        /// <summary>
        /// Bonus state IDs run from 0 to 5.
        /// </summary>
        public const int BONUS_FREE_SPINS   = 0;
        public const int BONUS_TRANS_IN     = 1;
        public const int BONUS_TRANS_OUT    = 2;
        public const int BONUS_RETRIGGER    = 3;
        public const int BONUS_CLUMP        = 4;
        public const int BONUS_GARUNTEE     = 5;

        public const float SAMPLE_BACKGROUND_FADE_DELAY     = 4000f;
        public const float SAMPLE_BACKGROUND_FADE_DURATION  = 2000f;

        public const int WILD_ANIMATION_LAST_FRAME_INDEX    = 25;

        public const float MAX_SYMBOL_SCALE = 1.03f;

        public const float HOLD_AFTER_CYCLE = 300f;     // hold on last anim for 300ms

        public const float BASE_PAYLINE_CYCLE = 1500f;
        public const float FREE_PAYLINE_CYCLE = 1000f;

        public const float DEFAULT_BASE_PAYLINE_CYCLE_RATE = 2000f;
        public const float DEFAULT_FREE_PAYLINE_CYCLE_RATE = 1000f;

        public const float HEATUP_ANTICIPATION = 2000f;
        public const float BONUS_ANTICIPATION = 2400f;

        public const float REEL_SPIN_SPEED = 0.0032f;

        public const int CHEAT_CLUMP_SYMBOL = 0;

        public const float RETRIGGER_DURATION = 2500f;

        public const int LAYERS_Sym_Bonus_Pay_Anim_Attach_BONUSParticle_12 = 12;
        public const int NUM_BACKGROUND_LAYERS = 16;

    }
}
