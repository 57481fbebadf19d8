/*
 * Integer constants for the SuperCharged HD slot: reel set indices, top set ids, reel grid sizes,
 * bonus state codes, sub-state codes for the mini reel and redeem sequences, and indices into a
 * screen coordinate list. Most groups run through consecutive values from a fixed start, and count
 * constants give sizes where one is defined.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD
{
    /// <summary>
    /// Holds only const fields, and C# compiles their values into each place that uses them, so
    /// changing a value means rebuilding the code that reads it.
    /// </summary>
    public class HydraSuperChargedSlotEnumsHD
    {
        //Reel Sets 
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// Each free-spin set sits 4 above its base-game counterpart, so REEL_SET_TOP_MIDDLE is 2
        /// and REEL_SET_FS_TOP_MIDDLE is 6. REEL_SET_COUNT, 8, is one past the last index.
        /// </summary>
        public const int REEL_SET_TOP_LEFT = 1;
        public const int REEL_SET_TOP_MIDDLE = 2;
        public const int REEL_SET_TOP_RIGHT = 3;
        public const int REEL_SET_FS_MAIN = 4;
        public const int REEL_SET_FS_TOP_LEFT = 5;
        public const int REEL_SET_FS_TOP_MIDDLE = 6;
        public const int REEL_SET_FS_TOP_RIGHT = 7;
        public const int REEL_SET_COUNT = 8;

        //Top Sets
        public const int TOP_SET_LEFT = 1;
        public const int TOP_SET_CENTER = 2;
        public const int TOP_SET_RIGHT = 3;

        //Main aspects
        public const int REEL_COUNT = 5;
        /// <summary>
        /// ROW_COUNT_NONVISIBLE is one greater than ROW_COUNT_VISIBLE: 4 against 3.
        /// </summary>
        public const int ROW_COUNT_NONVISIBLE = 4;
        public const int ROW_COUNT_VISIBLE = 3;

        //Bonus states
        public const int BONUS_FREE_SPINS = 92;
        public const int BONUS_TRANS_IN = 93;
        public const int BONUS_TRANS_OUT = 94;
        public const int BONUS_RETRIGGER = 95;
        public const int BONUS_SUPERCHARGE_SPIN = 96;
        public const int BONUS_KILL_MINI_SETS = 97;
        public const int BONUS_UNLOCK_MINI_SETS = 98;
        public const int BONUS_REDEEM_BUTTON = 99;

        public const int BONUS_BROADCAST_SPECIAL_AWARD = 86;

        //Mini reelset subs
        public const int SUB_INITIAL = 0;
        public const int SUB_MINI_SPIN_SETUP = 1;
        public const int SUB_MINI_SPIN_REELS = 2;
        public const int SUB_MINI_SPIN_END = 3;

        //Redeem subs
        public const int SUB_REDEEM_START = 4;
        public const int SUB_REDEEM_FADED = 5;
        public const int SUB_REDEEM_WAIT_FOR_INPUT = 6;
        public const int SUB_REDEEM_END = 7;
        
        //Coords
        public const int COORDS_gameWindow = 0;
        public const int COORDS_Coord_FRM_Reel5 = 1;
        public const int COORDS_Coord_FRM_Reel4 = 2;
        public const int COORDS_Coord_FRM_Reel3 = 3;
        public const int COORDS_Coord_FRM_Reel2 = 4;
        public const int COORDS_Coord_FRM_Reel1 = 5;
        public const int COORDS_Coord_SYM = 6;
        public const int COORDS_Coord_MiniReelA = 7;
        public const int COORDS_Coord_MiniReelA_FRM_Reel1 = 8;
        public const int COORDS_Coord_MiniReelA_FRM_Reel2 = 9;
        public const int COORDS_Coord_MiniReelA_FRM_Reel3 = 10;
        public const int COORDS_Coord_MiniReelA_FRM_Reel4 = 11;
        public const int COORDS_Coord_MiniReelA_FRM_Reel5 = 12;
        public const int COORDS_Coord_MiniReelB = 13;
        public const int COORDS_Coord_MiniReelB_FRM_Reel1 = 14;
        public const int COORDS_Coord_MiniReelB_FRM_Reel2 = 15;
        public const int COORDS_Coord_MiniReelB_FRM_Reel3 = 16;
        public const int COORDS_Coord_MiniReelB_FRM_Reel4 = 17;
        public const int COORDS_Coord_MiniReelB_FRM_Reel5 = 18;
        public const int COORDS_Coord_MiniReelC = 19;
        public const int COORDS_Coord_MiniReelC_FRM_Reel1 = 20;
        public const int COORDS_Coord_MiniReelC_FRM_Reel2 = 21;
        public const int COORDS_Coord_MiniReelC_FRM_Reel3 = 22;
        public const int COORDS_Coord_MiniReelC_FRM_Reel4 = 23;
        public const int COORDS_Coord_MiniReelC_FRM_Reel5 = 24;
        public const int COORDS_Coord_MiniReel_SYM = 25;
        public const int COORDS_Coord_MultiplierBurstA = 26;
        public const int COORDS_Coord_MultiplierBurstB = 27;
        public const int COORDS_Coord_MultiplierBurstC = 28;
        /// <summary>
        /// Tally rectangles come in threes per reel set: win, multiplier, then multiplied font. Set
        /// k, counted from 0 for A, starts at 29 + 3k, so C's win font is 35.
        /// </summary>
        public const int COORDS_Coord_ReelsetA_Tally_WinFont = 29;
        public const int COORDS_Coord_ReelsetA_Tally_MultiplierFont = 30;
        public const int COORDS_Coord_ReelsetA_Tally_MultipliedFont = 31;
        public const int COORDS_Coord_ReelsetB_Tally_WinFont = 32;
        public const int COORDS_Coord_ReelsetB_Tally_MultiplierFont = 33;
        public const int COORDS_Coord_ReelsetB_Tally_MultipliedFont = 34;
        public const int COORDS_Coord_ReelsetC_Tally_WinFont = 35;
        public const int COORDS_Coord_ReelsetC_Tally_MultiplierFont = 36;
        public const int COORDS_Coord_ReelsetC_Tally_MultipliedFont = 37;
        /// <summary>
        /// Text rectangles come in pairs with multiplied before multiplier: set k, counted from 0,
        /// has multiplied at 38 + 2k and multiplier at 39 + 2k.
        /// </summary>
        public const int COORDS_Coord_MultipliedTextSetA = 38;
        public const int COORDS_Coord_MultiplierTextSetA = 39;
        public const int COORDS_Coord_MultipliedTextSetB = 40;
        public const int COORDS_Coord_MultiplierTextSetB = 41;
        public const int COORDS_Coord_MultipliedTextSetC = 42;
        public const int COORDS_Coord_MultiplierTextSetC = 43;
        public const int COORDS_Coord_RedeemChargeButton = 44;
        public const int COORDS_Coord_RedeemPanel = 45;
        public const int COORDS_Coord_RedeemPanel_FontRect = 46;
        public const int COORDS_Coord_PanelRedeemButton = 47;
        public const int COORDS_Coord_PanelReturnButton = 48;
        public const int COORDS_Coord_CreditsWonTally = 49;
        /// <summary>
        /// One past the last index, 49. A coordinate added at the end takes 50 and raises this
        /// count to 51.
        /// </summary>
        public const int COORDS_COUNT = 50;
    }
}
