/*
 * Holds the fixed numbers this slot layout shares: screen points, indices into a table of
 * coordinates, reel and row counts, layer indices for attaching sprites, lock thresholds and bonus
 * identifiers. The class has no logic of its own; other code reads these values, so each value and
 * its relation to its neighbours must stay as it is. The coordinate indices run without gaps from
 * 0 to 80 and COORDS_COUNT is their total, while the REEL_ and LOCKED_REEL_ indices start at zero.
 * The class is partial, and its IL2CPP options turn off null, array-bound and divide-by-zero
 * checks for any code in it.
 */
using UnityEngine;
using RENNOTIA.SlotBaseGame.SlotPlayoutManager.Proto.Runtime;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    partial class UltimateFirelinkEnums5x8
    {
        /// <summary>
        /// Built once when the class is first used and shared by every caller. Top and Top2 keep
        /// the 0.5 x of the mid point and differ only in y, 0.13 against 0.22.
        /// </summary>
        public static PhantomPoint pWorld_Mid_Point = new PhantomPoint(0.5f, 0.5f);
        public static PhantomPoint pWorld_Zero_Point = new PhantomPoint(0f, 0f);
        public static PhantomPoint pWorld_Top_Point = new PhantomPoint(0.5f, 0.13f);
        public static PhantomPoint pWorld_Top2_Point = new PhantomPoint(0.5f, 0.22f);

        /// <summary>
        /// Indices into a table of 81 coordinates. Index 0 is the game window, and Reel_1 to Reel_5
        /// take 1 to 5, one above the zero-based REEL_1 to REEL_5 below: reel index 2 (REEL_3) maps
        /// to COORDS_Reel_3 = 3.
        /// </summary>
        public const int COORDS_Gamewindow = 0;
        public const int COORDS_Reel_1 = 1;
        public const int COORDS_Reel_2 = 2;
        public const int COORDS_Reel_3 = 3;
        public const int COORDS_Reel_4 = 4;
        public const int COORDS_Reel_5 = 5;
        public const int COORDS_SymbolSize = 6;
        /// <summary>
        /// Forty expanded-reel entries take 7 through 46, as many as FIRELINK_REEL_COUNT times
        /// FIRELINK_ROW_COUNT (5 × 8 = 40). Entry k sits at 7 + k, so ExpandedReel_39 is 46.
        /// </summary>
        public const int COORDS_ExpandedReel_0 = 7;
        public const int COORDS_ExpandedReel_1 = 8;
        public const int COORDS_ExpandedReel_2 = 9;
        public const int COORDS_ExpandedReel_3 = 10;
        public const int COORDS_ExpandedReel_4 = 11;
        public const int COORDS_ExpandedReel_5 = 12;
        public const int COORDS_ExpandedReel_6 = 13;
        public const int COORDS_ExpandedReel_7 = 14;
        public const int COORDS_ExpandedReel_8 = 15;
        public const int COORDS_ExpandedReel_9 = 16;
        public const int COORDS_ExpandedReel_10 = 17;
        public const int COORDS_ExpandedReel_11 = 18;
        public const int COORDS_ExpandedReel_12 = 19;
        public const int COORDS_ExpandedReel_13 = 20;
        public const int COORDS_ExpandedReel_14 = 21;
        public const int COORDS_ExpandedReel_15 = 22;
        public const int COORDS_ExpandedReel_16 = 23;
        public const int COORDS_ExpandedReel_17 = 24;
        public const int COORDS_ExpandedReel_18 = 25;
        public const int COORDS_ExpandedReel_19 = 26;
        public const int COORDS_ExpandedReel_20 = 27;
        public const int COORDS_ExpandedReel_21 = 28;
        public const int COORDS_ExpandedReel_22 = 29;
        public const int COORDS_ExpandedReel_23 = 30;
        public const int COORDS_ExpandedReel_24 = 31;
        public const int COORDS_ExpandedReel_25 = 32;
        public const int COORDS_ExpandedReel_26 = 33;
        public const int COORDS_ExpandedReel_27 = 34;
        public const int COORDS_ExpandedReel_28 = 35;
        public const int COORDS_ExpandedReel_29 = 36;
        public const int COORDS_ExpandedReel_30 = 37;
        public const int COORDS_ExpandedReel_31 = 38;
        public const int COORDS_ExpandedReel_32 = 39;
        public const int COORDS_ExpandedReel_33 = 40;
        public const int COORDS_ExpandedReel_34 = 41;
        public const int COORDS_ExpandedReel_35 = 42;
        public const int COORDS_ExpandedReel_36 = 43;
        public const int COORDS_ExpandedReel_37 = 44;
        public const int COORDS_ExpandedReel_38 = 45;
        public const int COORDS_ExpandedReel_39 = 46;
        public const int COORDS_JackPot_Meter2 = 47;
        public const int COORDS_JackPot_Meter1 = 48;
        public const int COORDS_Help_Coord = 49;
        public const int COORDS_InfoText_01 = 50;
        public const int COORDS_InfoText_02 = 51;
        public const int COORDS_FireLink_Reel1 = 52;
        public const int COORDS_FireLink_Reel2 = 53;
        public const int COORDS_FireLink_Reel3 = 54;
        public const int COORDS_FireLink_Reel4 = 55;
        public const int COORDS_FireLink_Reel5 = 56;
        public const int COORDS_ReelLock1 = 57;
        public const int COORDS_ReelLock2 = 58;
        public const int COORDS_ReelLock3 = 59;
        public const int COORDS_ReelLock4 = 60;
        /// <summary>
        /// The FL entries run in reverse: FL_8 takes 61 and FL_1 takes 68.
        /// </summary>
        public const int COORDS_FL_8 = 61;
        public const int COORDS_FL_7 = 62;
        public const int COORDS_FL_6 = 63;
        public const int COORDS_FL_5 = 64;
        public const int COORDS_FL_4 = 65;
        public const int COORDS_FL_3 = 66;
        public const int COORDS_FL_2 = 67;
        public const int COORDS_FL_1 = 68;
        public const int COORDS_FG_Meter = 69;
        public const int COORDS_Firelink_Meter = 70;
        public const int COORDS_ATTACH_FL_1 = 71;
        public const int COORDS_ATTACH_FL_2 = 72;
        public const int COORDS_ATTACH_FL_3 = 73;
        /// <summary>
        /// The numbered cards run from 20 down to 5, the same counts as BONUS_FREE_SPINS_20 to
        /// BONUS_FREE_SPINS_5 at the end of the class, followed by the mystery and middle cards.
        /// </summary>
        public const int COORDS_20FGCard = 74;
        public const int COORDS_15FGCard = 75;
        public const int COORDS_10FGCard = 76;
        public const int COORDS_7FGCard = 77;
        public const int COORDS_5FGCard = 78;
        public const int COORDS_MysteryFGCard = 79;
        public const int COORDS_FGMiddleCard = 80;
        /// <summary>
        /// Equals the number of COORDS entries above (0 to 80). A new entry must take 81 and raise
        /// this count, or a table sized by it will be one short.
        /// </summary>
        public const int COORDS_COUNT = 81;

        public const int NUM_PAYLINES = 50;

        /// <summary>
        /// Index 2 is the middle of the five zero-based reels 0 to 4 and has the same value as
        /// REEL_3.
        /// </summary>
        public const int CENTER_REEL = 2;

        public const int NUM_VISIBLE_ROWS = 4;

        public const int NUM_LOCK_LEVELS = 4;

        /// <summary>
        /// The FireLink grid has 8 rows against 4 in the base view. NUM_REELS_FIRELINK and
        /// NUM_STACKED_REELS below both equal 5 × 8.
        /// </summary>
        public const int NUM_VISIBLE_ROWS_FIRELINK = 8;

        public const int NUM_REELS_FIRELINK = 40;

        public const int NUM_REELS = 5;

        public const int REEL_1 = 0;
        public const int REEL_2 = 1;
        public const int REEL_3 = 2;
        public const int REEL_4 = 3;
        public const int REEL_5 = 4;
        public const int NUM_STACKED_REELS = 40;
        /// <summary>
        /// Reel-set indices run 0 to 2, and REEL_SET_COUNT is one past the last.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_FIRELINK = 2;
        public const int REEL_SET_COUNT = 3;

        /// <summary>
        /// Layer indices inside animated compositions. Each name ends with the same number as its
        /// value, so changing a value leaves its name out of step.
        /// </summary>
        public const int LAYERS_FireLink_ReelLock_ATTACH_ReelLockValue_6 = 6;

        public const int LAYERS_FireLink_SpinsRemaining_ATTACH_SpinsRemaining_4 = 4;

        public const int LAYERS_FireLink_ReelLock_ATTACH_LockNumberExplosion_8 = 8;

        /// <summary>
        /// The highest zero-based position among MAX_NUM_LOCKING_REELS (20) locking reels, so valid
        /// positions run 0 to 19.
        /// </summary>
        public const int MAX_LOCKING_REEL_POS = 19;

        public const int MAX_NUM_LOCKING_REELS = 20;
        /// <summary>
        /// Zero-based indices for the four levels counted by NUM_LOCK_LEVELS.
        /// </summary>
        public const int LOCKED_REEL_1 = 0;
        public const int LOCKED_REEL_2 = 1;
        public const int LOCKED_REEL_3 = 2;
        public const int LOCKED_REEL_4 = 3;

        public const int FIRELINK_REEL_COUNT = 5;

        public const int FIRELINK_ROW_COUNT = 8;

        /// <summary>
        /// Thresholds step down by 4, from 16 for the first unlocking reel to 4 for the fourth.
        /// They pair with the zero-based FIRELINK_REMAINING_REEL indices 0 to 3 below.
        /// </summary>
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_1 = 16;
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_2 = 12;
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_3 = 8;
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_4 = 4;

        public const int FIRELINK_REMAINING_REEL_1 = 0;
        public const int FIRELINK_REMAINING_REEL_2 = 1;
        public const int FIRELINK_REMAINING_REEL_3 = 2;
        public const int FIRELINK_REMAINING_REEL_4 = 3;

        public const int LAYERS_FireLink_ReelLock_Border_Design_4 = 4;

        public const int LAYERS_FireLink_ReelLock_Border_Design_5 = 5;

        public const int LAYERS_Sym_FireLink_ATTACH_FireLink_Value_7 = 7;

        public const float fFLOAT_0 = 0f;

        public const float fFLOAT_1 = 1f;

        public const int NUM_FIRELINK_SPINS = 3;

        public const int BONUS_FREE_SPINS = 10;

        /// <summary>
        /// Bonus identifiers run from 105 to 113; no name here takes 110.
        /// </summary>
        public const int BONUS_FIRELINK_TRANSIN = 105;
        public const int BONUS_FIRELINK_CLICKTOSTART = 106;
        public const int BONUS_FIRELINK = 107;
        public const int BONUS_FIRELINK_TALLY = 108;
        public const int BONUS_FIRELINK_TRANSOUT = 109;
        public const int BONUS_FIRELINK_TOUCH_TO_START = 111;
        public const int BONUS_FIRELINK_COMPLETE = 112;
        public const int BONUS_FS_DUMMY = 113;

        /// <summary>
        /// Free-spin counts; BONUS_FREE_SPINS_10 has the same value as BONUS_FREE_SPINS above.
        /// </summary>
        public const int BONUS_FREE_SPINS_20 = 20;
        public const int BONUS_FREE_SPINS_15 = 15;
        public const int BONUS_FREE_SPINS_10 = 10;

        public const int BONUS_FREE_SPINS_7 = 7;
        public const int BONUS_FREE_SPINS_5 = 5;
    }
}
