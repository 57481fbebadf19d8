/*
 * Integer constants for the Billie Jean game. They cover symbol ids that index the asset map's
 * per-symbol arrays, coordinate slots, reel and row counts, and reel-set ids. They also hold layer
 * attachment indices and the ids and counts for bonuses, transitions, poses and sounds.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
    public class BillieJeanSlotEnums
    {
        #region General Symbols
        /// <summary>
        /// The values run from 0 to 11 with no gaps, so SYMBOL_COUNT (12) serves as both the array
        /// length and the loop bound in BillieJeanAssetMap.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A = 1;
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_H = 8;
        public const int SYMBOL_I = 9;
        public const int SYMBOL_BONUS = 10;
        public const int SYMBOL_BONUS_WILD = 11;
        public const int SYMBOL_COUNT = 12;
        #endregion

        #region Coordinates
        public const int COORDS_Gamescreen = 0;
        /// <summary>
        /// Reels are numbered in reverse, so reel n sits at slot 6 - n; for example, Reel2 gives 4.
        /// </summary>
        public const int COORDS_Reel5 = 1;
        public const int COORDS_Reel4 = 2;
        public const int COORDS_Reel3 = 3;
        public const int COORDS_Reel2 = 4;
        public const int COORDS_Reel1 = 5;
        public const int COORDS_SymbolSize = 6;
        public const int COORDS_COUNT = 7;
        #endregion

        #region General Constants
        // Reels and Rows
        public const int REELS_COUNT = 5;
        /// <summary>
        /// Five reels by three rows gives 15 visible positions.
        /// </summary>
        public const int ROWS_COUNT = 3;

        // Reel Sets
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        public const int MIN_BONUS_FG = 3;
        #endregion

        #region Layer Attachments
        // Sidewalk Layer Attachments
        public const int LAYERS_Sidewalk_MysteryFeature_ATTACH_MJDisappear = 4;
        public const int LAYERS_Sidewalk_MysteryFeature_ATTACH_EnergyBurst = 5;

        // Travel Particle Layer Attachments
        public const int LAYERS_Sidewalk_TravelParticle_ATTACH_MJParticle = 0;

        // Trans Layer Attachments
        public const int LAYERS_TRANS_TransENTER_ATTACH_TransOutFX = 0;
        public const int LAYERS_TRANS_TransENTER_ATTACH_TallyFontRect = 35;

        // Coin Bounce Post FX
        public const int LAYERS_CoinBounce_CoinBounce3_ATTACH_CoinSpin = 0;

        #endregion

        #region Bonuses/Transitions/Poses
        // ENUMS
        public const int BONUS_TRANS_IN_A = 0;
        public const int BONUS_TRANS_IN_B = 1;
        public const int BONUS_TRANS_OUT_A = 2;
        public const int BONUS_TRANS_OUT_B = 3;
        public const int BONUS_FREE_SPINS = 4;
        public const int BONUS_FREE_SPINS_MYSTERY_FEATURE = 5;

        /// <summary>
        /// These index the inner ENTER and EXIT pair of the asset map's intro transitions, and
        /// TYPES_OF_TRANSITIONS equals the number of intro variants.
        /// </summary>
        public const int TRANSITION_PART_1 = 0;
        public const int TRANSITION_PART_2 = 1;
        public const int TRANSITION_COUNT = 2;
        public const int TYPES_OF_TRANSITIONS = 3;

        /// <summary>
        /// These values are not zero-based: POSES_COUNT is 3, but they run from 2 to 4, so they
        /// can't index a three-element array directly.
        /// </summary>
        public const int MJ_POSE_1 = 2;
        public const int MJ_POSE_2 = 3;
        public const int MJ_POSE_3 = 4;
        public const int POSES_COUNT = 3;


        /// <summary>
        /// Equal to the sizes of the matching sample arrays in BillieJeanAssetMap.
        /// </summary>
        public const int CREATE_WILDS_SOUND_COUNT = 5;

        public const int COIN_DROP_SOUND_COUNT = 5;

        public const int COIN_APPEAR_SOUND_COUNT = 5;

        #endregion
    }
}
