/*
 * Gives fixed integer ids to one slot game's grid size, main symbols, weapon pieces, reel sets,
 * screen coordinates, bonuses, transitions, animation layers, prizes, multipliers and free-spin
 * modes, plus a wheel step angle. Most groups start at zero, have no gaps and end in a *_COUNT
 * constant equal to the number of ids, so they can size arrays and index into them. Each group is
 * its own numbering space, so one number means different things in different groups: 0 is
 * SYMBOL_WILD, SYMBOL_WRENCH_1, REEL_SET_MAIN and BONUS_MAGNIFYING_GLASS at once. Because these
 * are const, their values are copied into the code that uses them when that code is compiled.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ClueConfidential
{
    /// <summary>
    /// These IL2CPP options turn off generated null, array-bound and divide-by-zero checks for code
    /// inside this class, which declares only constants.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ClueConfidentialSlotEnums
    {
        //Physical symbols = 5 * 4.
        public const int REELS_COUNT = 5;
        public const int ROWS_COUNT = 4;

        /// <summary>
        /// Main symbol ids fill 0 to 15 with each value used once. SYMBOL_K takes 15 after
        /// SYMBOL_SUSPECT at 14, so the order of this list is not numeric order, and SYMBOL_COUNT
        /// of 16 still covers every id. A new symbol would take 16 and raise the count to 17.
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
        public const int SYMBOL_J = 10;
        public const int SYMBOL_K = 15;
        public const int SYMBOL_MAGNIFYING_GLASS = 11;
        public const int SYMBOL_BONUS_TOP = 12;
        public const int SYMBOL_BONUS_BOT = 13;
        public const int SYMBOL_SUSPECT = 14;
        public const int SYMBOL_COUNT = 16;

        //Individual symbols.
        public const int SYMBOL_WRENCH_1 = 0;

        /// <summary>
        /// Weapon piece ids form a second space from 0 to 88 that overlaps the main symbol ids, so
        /// a value has to be read with its group in mind. Each weapon's numbered pieces run in
        /// sequence and are followed by its _SPECIAL variants: wrench 0-18, gun 19-33, candlestick
        /// 34-45, pipe 46-54, rope 55-72, knife 73-86 and blank 87-88. Adding a piece mid-range
        /// means renumbering every later id and SYMBOL_WEAPON_COUNT.
        /// </summary>
        public const int SYMBOL_WRENCH_2 = 1;
        public const int SYMBOL_WRENCH_3 = 2;
        public const int SYMBOL_WRENCH_4 = 3;
        public const int SYMBOL_WRENCH_5 = 4;
        public const int SYMBOL_WRENCH_6 = 5;
        public const int SYMBOL_WRENCH_7 = 6;
        public const int SYMBOL_WRENCH_8 = 7;
        public const int SYMBOL_WRENCH_9 = 8;
        public const int SYMBOL_WRENCH_10 = 9;
        public const int SYMBOL_WRENCH_11 = 10;
        public const int SYMBOL_WRENCH_12 = 11;
        public const int SYMBOL_WRENCH_13 = 12;
        public const int SYMBOL_WRENCH_14 = 13;
        public const int SYMBOL_WRENCH_15 = 14;
        public const int SYMBOL_WRENCH_16 = 15;
        public const int SYMBOL_WRENCH_17 = 16;
        public const int SYMBOL_WRENCH_18 = 17;
        public const int SYMBOL_WRENCH_18_SPECIAL = 18;

        public const int SYMBOL_GUN_1 = 19;
        public const int SYMBOL_GUN_2 = 20;
        public const int SYMBOL_GUN_3 = 21;
        public const int SYMBOL_GUN_4 = 22;
        public const int SYMBOL_GUN_5 = 23;
        public const int SYMBOL_GUN_6 = 24;
        public const int SYMBOL_GUN_7 = 25;
        public const int SYMBOL_GUN_8 = 26;
        public const int SYMBOL_GUN_9 = 27;
        public const int SYMBOL_GUN_10 = 28;
        public const int SYMBOL_GUN_11 = 29;
        public const int SYMBOL_GUN_12 = 30;
        public const int SYMBOL_GUN_13 = 31;
        public const int SYMBOL_GUN_14 = 32;
        public const int SYMBOL_GUN_14_SPECIAL = 33;

        public const int SYMBOL_CANDLESTICK_1 = 34;
        public const int SYMBOL_CANDLESTICK_2 = 35;
        public const int SYMBOL_CANDLESTICK_3 = 36;
        public const int SYMBOL_CANDLESTICK_4 = 37;
        public const int SYMBOL_CANDLESTICK_5 = 38;
        public const int SYMBOL_CANDLESTICK_6 = 39;
        public const int SYMBOL_CANDLESTICK_7 = 40;
        public const int SYMBOL_CANDLESTICK_8 = 41;
        public const int SYMBOL_CANDLESTICK_9 = 42;
        /// <summary>
        /// Candlestick and rope each have three special variants, for pieces 7-9 and 13-15, where
        /// the other weapons have one. The candlestick range therefore holds 9 plain ids plus 3
        /// specials, 12 in all.
        /// </summary>
        public const int SYMBOL_CANDLESTICK_7_SPECIAL = 43;
        public const int SYMBOL_CANDLESTICK_8_SPECIAL = 44;
        public const int SYMBOL_CANDLESTICK_9_SPECIAL = 45;

        public const int SYMBOL_PIPE_1 = 46;
        public const int SYMBOL_PIPE_2 = 47;
        public const int SYMBOL_PIPE_3 = 48;
        public const int SYMBOL_PIPE_4 = 49;
        public const int SYMBOL_PIPE_5 = 50;
        public const int SYMBOL_PIPE_6 = 51;
        public const int SYMBOL_PIPE_7 = 52;
        public const int SYMBOL_PIPE_8 = 53;
        public const int SYMBOL_PIPE_8_SPECIAL = 54;

        public const int SYMBOL_ROPE_1 = 55;
        public const int SYMBOL_ROPE_2 = 56;
        public const int SYMBOL_ROPE_3 = 57;
        public const int SYMBOL_ROPE_4 = 58;
        public const int SYMBOL_ROPE_5 = 59;
        public const int SYMBOL_ROPE_6 = 60;
        public const int SYMBOL_ROPE_7 = 61;
        public const int SYMBOL_ROPE_8 = 62;
        public const int SYMBOL_ROPE_9 = 63;
        public const int SYMBOL_ROPE_10 = 64;
        public const int SYMBOL_ROPE_11 = 65;
        public const int SYMBOL_ROPE_12 = 66;
        public const int SYMBOL_ROPE_13 = 67;
        public const int SYMBOL_ROPE_14 = 68;
        public const int SYMBOL_ROPE_15 = 69;
        public const int SYMBOL_ROPE_13_SPECIAL = 70;
        public const int SYMBOL_ROPE_14_SPECIAL = 71;
        public const int SYMBOL_ROPE_15_SPECIAL = 72;

        public const int SYMBOL_KNIFE_1 = 73;
        public const int SYMBOL_KNIFE_2 = 74;
        public const int SYMBOL_KNIFE_3 = 75;
        public const int SYMBOL_KNIFE_4 = 76;
        public const int SYMBOL_KNIFE_5 = 77;
        public const int SYMBOL_KNIFE_6 = 78;
        public const int SYMBOL_KNIFE_7 = 79;
        public const int SYMBOL_KNIFE_8 = 80;
        public const int SYMBOL_KNIFE_9 = 81;
        public const int SYMBOL_KNIFE_10 = 82;
        public const int SYMBOL_KNIFE_11 = 83;
        public const int SYMBOL_KNIFE_12 = 84;
        public const int SYMBOL_KNIFE_13 = 85;
        public const int SYMBOL_KNIFE_13_SPECIAL = 86;

        public const int SYMBOL_BLANK = 87;
        public const int SYMBOL_BLANK_SPECIAL = 88;
        /// <summary>
        /// Equals the number of pieces, 89, which is one more than the highest id,
        /// SYMBOL_BLANK_SPECIAL at 88.
        /// </summary>
        public const int SYMBOL_WEAPON_COUNT = 89;

        //Reels.
        public const int REEL_SET_MAIN = 0;

        /// <summary>
        /// Each free reel set id is its FREE_SPINS_* value plus one. For example, FREE_SPINS_ROOMS
        /// 2 pairs with REEL_SET_FREE_ROOMS 3. This offset holds only while both groups keep the
        /// same order.
        /// </summary>
        public const int REEL_SET_FREE_PEOPLE = 1;
        public const int REEL_SET_FREE_WEAPONS = 2;
        public const int REEL_SET_FREE_ROOMS = 3;
        public const int REEL_SET_WEAPONS_OVERLAY = 4;
        public const int REEL_SET_COUNT = 5;

        //Coordinates.
        public const int COORDS_GameScreen = 0;

        /// <summary>
        /// Reel coordinates run backwards. COORDS_ReelN equals 6 - N, so Reel5 is 1 and Reel1 is 5.
        /// The room reels repeat the pattern as 14 - N, from RoomReel5 at 9 to RoomReel1 at 13.
        /// Each block ends with its own Reel1Sym1 entry.
        /// </summary>
        public const int COORDS_Reel5 = 1;
        public const int COORDS_Reel4 = 2;
        public const int COORDS_Reel3 = 3;
        public const int COORDS_Reel2 = 4;
        public const int COORDS_Reel1 = 5;
        public const int COORDS_Reel1Sym1 = 6;
        public const int COORDS_MagnifyBox = 7;
        public const int COORDS_Fingerprint = 8;
        public const int COORDS_RoomReel5 = 9;
        public const int COORDS_RoomReel4 = 10;
        public const int COORDS_RoomReel3 = 11;
        public const int COORDS_RoomReel2 = 12;
        public const int COORDS_RoomReel1 = 13;
        public const int COORDS_RoomReel1Sym1 = 14;
        public const int COORDS_WheelCoord = 15;
        public const int COORDS_COUNT = 16;

        //Bonuses.
        public const int BONUS_MAGNIFYING_GLASS = 0;

        /// <summary>
        /// Bonus ids 0-9 are distinct, with BONUS_COUNT at 10. The two TRANS_IN ids, 2 and 3, sit
        /// just before BONUS_FREE_SPINS at 4, and the two TRANS_OUT ids, 5 and 6, sit just after
        /// it.
        /// </summary>
        public const int BONUS_PICK_EM = 1;
        public const int BONUS_TRANS_IN_A = 2;
        public const int BONUS_TRANS_IN_B = 3;
        public const int BONUS_FREE_SPINS = 4;
        public const int BONUS_TRANS_OUT_A = 5;
        public const int BONUS_TRANS_OUT_B = 6;
        public const int BONUS_WEAPON_WILDS = 7;
        public const int BONUS_WHEEL = 8;
        public const int BONUS_WHEEL_SPIN = 9;
        public const int BONUS_COUNT = 10;

        //Transitions.
        public const int TRANSITION_PART_1 = 0;

        /// <summary>
        /// Two parts, 0 and 1, so TRANSITION_COUNT is 2.
        /// </summary>
        public const int TRANSITION_PART_2 = 1;
        public const int TRANSITION_COUNT = 2;

        //Layers.
        public const int LAYERS_BG_Ambient_ATTACH_BGAmbient = 0;

        /// <summary>
        /// Layer values are not unique and have no count. Three of them are 0 and three are 12, so
        /// a value has meaning only within its own named group. The nine room entries of the wheel
        /// take 9 to 17 in alphabetical order, Ballroom to Study, and WheelDark follows at 19.
        /// </summary>
        public const int LAYERS_Sym_WILDAppear_SymWILD = 0;
        public const int LAYERS_Sym_WILDAppear_SymWILD2 = 1;
        public const int LAYERS_Sym_WILDAppear_FiveX = 2;
        public const int LAYERS_Magnifier_Grow_MagnifyBox = 0;
        public const int LAYERS_Clue_FG1ReelOverlay_ATTACH_SpinsFont = 3;
        public const int LAYERS_FG1_CardPick_ATTACH_Pick = 1;
        public const int LAYERS_Trans_3_IntroOut_ATTACH_SpinsFont = 16;
        public const int LAYERS_Trans_2_OutroIn_ATTACH_IntroMovie = 12;
        public const int LAYERS_Trans_2_OutroIn_ATTACH_TallyFontRect = 21;
        public const int LAYERS_Trans_2_OutroIn_ATTACH_TransOut = 22;
        public const int LAYERS_Clue_IM_ATTACH_IntroMovie = 12;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Ballroom = 9;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Billiard = 10;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Conservatory = 11;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Dining = 12;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Hall = 13;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Kitchen = 14;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Library = 15;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Lounge = 16;
        public const int LAYERS_Clue_RoomWheel_ATTACH_Study = 17;
        public const int LAYERS_Clue_RoomWheel_WheelDark = 19;
        public const int LAYERS_Clue_FG4Reels_WheelDark2 = 5;
        public const int LAYERS_Clue_FG4Reels_WheelDark2_2 = 6;

        //Prizes.
        public const int PRIZE_1_FREE_SPIN = 0;

        /// <summary>
        /// Prize ids split into ranges: 0-2 are spin awards and 3-8 run GREEN to WHITE. The range
        /// 9-14 holds the six weapons in the same order as the weapon piece groups, and 15-23 holds
        /// nine rooms. Room prizes and wheel layers share an order, so a room prize minus 6 gives
        /// its layer: PRIZE_HALL 19 - 6 = 13 = LAYERS_Clue_RoomWheel_ATTACH_Hall. PRIZE_COUNT is
        /// 24.
        /// </summary>
        public const int PRIZE_2_FREE_SPINS = 1;
        public const int PRIZE_3_FREE_SPINS = 2;
        public const int PRIZE_GREEN = 3;
        public const int PRIZE_MUSTARD = 4;
        public const int PRIZE_PEACOCK = 5;
        public const int PRIZE_PLUM = 6;
        public const int PRIZE_SCARLET = 7;
        public const int PRIZE_WHITE = 8;
        public const int PRIZE_WRENCH = 9;
        public const int PRIZE_GUN = 10;
        public const int PRIZE_CANDLESTICK = 11;
        public const int PRIZE_PIPE = 12;
        public const int PRIZE_ROPE = 13;
        public const int PRIZE_KNIFE = 14;
        public const int PRIZE_BALLROOM = 15;
        public const int PRIZE_BILLIARD = 16;
        public const int PRIZE_CONSERVATORY = 17;
        public const int PRIZE_DINING = 18;
        public const int PRIZE_HALL = 19;
        public const int PRIZE_KITCHEN = 20;
        public const int PRIZE_LIBRARY = 21;
        public const int PRIZE_LOUNGE = 22;
        public const int PRIZE_STUDY = 23;
        public const int PRIZE_COUNT = 24;

        //Multipliers.
        public const int MULTIPLIER_50 = 0;

        /// <summary>
        /// Each value is a position, not the factor in its name. MULTIPLIER_50 comes first at 0,
        /// then factors 2 to 25 follow in ascending order at 1-8, so MULTIPLIER_10 is 6. Any
        /// mapping from a position to its factor has to be kept in this order.
        /// </summary>
        public const int MULTIPLIER_2 = 1;
        public const int MULTIPLIER_3 = 2;
        public const int MULTIPLIER_4 = 3;
        public const int MULTIPLIER_5 = 4;
        public const int MULTIPLIER_8 = 5;
        public const int MULTIPLIER_10 = 6;
        public const int MULTIPLIER_15 = 7;
        public const int MULTIPLIER_25 = 8;
        public const int MULTIPLIER_COUNT = 9;
        public const int FREE_SPINS_PEOPLE = 0;
        public const int FREE_SPINS_WEAPONS = 1;
        public const int FREE_SPINS_ROOMS = 2;
        /// <summary>
        /// Three free-spin modes, 0-2, in the same order as the free reel sets and the prize ranges
        /// for the GREEN-to-WHITE entries, weapons and rooms.
        /// </summary>
        public const int FREE_SPINS_COUNT = 3;

        public const int CHOSEN_WEAPON_MULTIPLIER = 5;

        /// <summary>
        /// Nine rooms at 40 each give 9 × 40 = 360, one full turn in degrees. A room four places
        /// after the first would therefore sit 160 round.
        /// </summary>
        public const float ANGLE_INCREMENT_PER_ROOM = 40.0f;
    }
}
