/*
 * Defines the integer ids for the game's reel sets, symbols, bonus steps, substates, pickem
 * prizes, ship states and frames, screen coordinate slots and animation layers. Every member is a
 * public const int, so the class holds no state and no methods, and each value is copied into the
 * code that uses it when that code is compiled. Many groups are chains in which each value is the
 * previous one plus one, often ending in a count that sits one past the last member, so inserting
 * or removing a member shifts every later value and the count. The layer constants are plain
 * literals that repeat across groups, so a layer number means something only together with its
 * name group. Several groups line up by simple arithmetic with ship ids or state ids; these
 * relations are worked out at each group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// The three IL2CPP options tell Unity's IL2CPP converter to leave null, array-bounds and
    /// divide-by-zero checks out of the C++ it generates for code in this class.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class BattleshipColossalReelsSlotEnums
    {
        public const int SYMBOL_COUNT_TOTAL = (int)45;
        /// <summary>
        /// Reel set indices run 0, 1, 2, and REEL_SET_COUNT is the exclusive bound, so a valid reel
        /// set index r satisfies 0 &lt;= r &lt; 3.
        /// </summary>
        public const int REEL_SET_MAIN = (int)0;
        public const int REEL_SET_SUBMARINE_SPINS = (int)1;
        public const int REEL_SET_BATTLESHIP_SPINS = (int)2;
        public const int REEL_SET_COUNT = (int)3;
        public const int NUM_OF_REELS = (int)10;
        /// <summary>
        /// Derived, not literal: 10 - 1 = 9. Changing NUM_OF_REELS changes this value with it.
        /// </summary>
        public const int NUM_OF_HELP_SCREENS = (int)(NUM_OF_REELS - 1);
        /// <summary>
        /// Twelve is also the number of entries in each of the A_1 and B_1 symbol runs below,
        /// suffixes _0 through _11, though neither run is computed from this value.
        /// </summary>
        public const int NUM_COLOSSAL_ROWS = (int)12;
        /// <summary>
        /// Symbol ids form one chain from WILD = 0, each one being the previous plus one: WILD 0,
        /// A_0_0..A_0_3 are 1-4, B_0_0..B_0_3 are 5-8, C..J are 9-16, BONUS_0 17, BONUS_1 18.
        /// </summary>
        public const int SYMBOL_WILD = (int)0;
        /// <summary>
        /// The A_0 run has four entries, and A_0_k equals 1 + k, so A_0_2 is 3.
        /// </summary>
        public const int SYMBOL_A_0_0 = SYMBOL_WILD + 1;
        public const int SYMBOL_A_0_1 = SYMBOL_A_0_0 + 1;
        public const int SYMBOL_A_0_2 = SYMBOL_A_0_1 + 1;
        public const int SYMBOL_A_0_3 = SYMBOL_A_0_2 + 1;
        /// <summary>
        /// The B_0 run follows directly: B_0_k equals 5 + k, so B_0_0 is 5 and B_0_3 is 8.
        /// </summary>
        public const int SYMBOL_B_0_0 = SYMBOL_A_0_3 + 1;
        public const int SYMBOL_B_0_1 = SYMBOL_B_0_0 + 1;
        public const int SYMBOL_B_0_2 = SYMBOL_B_0_1 + 1;
        public const int SYMBOL_B_0_3 = SYMBOL_B_0_2 + 1;
        /// <summary>
        /// C through J are eight consecutive ids, C = 9 and J = 16, with no suffixes.
        /// </summary>
        public const int SYMBOL_C = SYMBOL_B_0_3 + 1;
        public const int SYMBOL_D = SYMBOL_C + 1;
        public const int SYMBOL_E = SYMBOL_D + 1;
        public const int SYMBOL_F = SYMBOL_E + 1;
        public const int SYMBOL_G = SYMBOL_F + 1;
        public const int SYMBOL_H = SYMBOL_G + 1;
        public const int SYMBOL_I = SYMBOL_H + 1;
        public const int SYMBOL_J = SYMBOL_I + 1;
        /// <summary>
        /// BONUS_0 is 17 and BONUS_1 is 18. A symbol inserted anywhere above here raises
        /// NUM_REGULAR_SYMS and every id after it by one.
        /// </summary>
        public const int SYMBOL_BONUS_0 = SYMBOL_J + 1;
        public const int SYMBOL_BONUS_1 = SYMBOL_BONUS_0 + 1;
        /// <summary>
        /// Works as an exclusive bound: ids 0 through 18 lie below it, and every id from A_1_0
        /// onward is at or above it.
        /// </summary>
        public const int NUM_REGULAR_SYMS = SYMBOL_BONUS_1 + 1; // 19
        /// <summary>
        /// Starts exactly at NUM_REGULAR_SYMS rather than one past it, so the second block
        /// continues the numbering with no gap. A_1_k equals 19 + k, so A_1_11 is 30.
        /// </summary>
        public const int SYMBOL_A_1_0 = NUM_REGULAR_SYMS; // 19
        public const int SYMBOL_A_1_1 = SYMBOL_A_1_0 + 1;
        public const int SYMBOL_A_1_2 = SYMBOL_A_1_1 + 1;
        public const int SYMBOL_A_1_3 = SYMBOL_A_1_2 + 1;
        public const int SYMBOL_A_1_4 = SYMBOL_A_1_3 + 1;
        public const int SYMBOL_A_1_5 = SYMBOL_A_1_4 + 1;
        public const int SYMBOL_A_1_6 = SYMBOL_A_1_5 + 1;
        public const int SYMBOL_A_1_7 = SYMBOL_A_1_6 + 1;
        public const int SYMBOL_A_1_8 = SYMBOL_A_1_7 + 1;
        public const int SYMBOL_A_1_9 = SYMBOL_A_1_8 + 1;
        public const int SYMBOL_A_1_10 = SYMBOL_A_1_9 + 1;
        public const int SYMBOL_A_1_11 = SYMBOL_A_1_10 + 1;
        /// <summary>
        /// B_1_k equals 31 + k, which is also A_1_k + 12: B_1_0 is 31 and B_1_11 is 42.
        /// </summary>
        public const int SYMBOL_B_1_0 = SYMBOL_A_1_11 + 1;
        public const int SYMBOL_B_1_1 = SYMBOL_B_1_0 + 1;
        public const int SYMBOL_B_1_2 = SYMBOL_B_1_1 + 1;
        public const int SYMBOL_B_1_3 = SYMBOL_B_1_2 + 1;
        public const int SYMBOL_B_1_4 = SYMBOL_B_1_3 + 1;
        public const int SYMBOL_B_1_5 = SYMBOL_B_1_4 + 1;
        public const int SYMBOL_B_1_6 = SYMBOL_B_1_5 + 1;
        public const int SYMBOL_B_1_7 = SYMBOL_B_1_6 + 1;
        public const int SYMBOL_B_1_8 = SYMBOL_B_1_7 + 1;
        public const int SYMBOL_B_1_9 = SYMBOL_B_1_8 + 1;
        public const int SYMBOL_B_1_10 = SYMBOL_B_1_9 + 1;
        public const int SYMBOL_B_1_11 = SYMBOL_B_1_10 + 1;
        /// <summary>
        /// PLUS_ONE is 43, FIRE 44, WILD_RAND 45 and WILD_RAND2 46.
        /// </summary>
        public const int SYMBOL_PLUS_ONE = SYMBOL_B_1_11 + 1;
        public const int SYMBOL_FIRE = SYMBOL_PLUS_ONE + 1;
        public const int SYMBOL_WILD_RAND = SYMBOL_FIRE + 1;
        public const int SYMBOL_WILD_RAND2 = SYMBOL_WILD_RAND + 1;
        /// <summary>
        /// Evaluates to 46 + 1 = 47, one past the last id in the chain, so it bounds symbol ids 0
        /// through 46 exclusively and grows with any symbol added to the chain.
        /// </summary>
        public const int SYMBOL_COUNT = SYMBOL_WILD_RAND2 + 1;
        public const int NUM_PICK_OPPONENTS = (int)5;
        /// <summary>
        /// Bonus ids are literals 100 to 107, one apart. They fall outside both the substate values
        /// (-1, 123 to 130) and the symbol range. Since they are not chained, a new one needs its
        /// value written out and checked against the rest.
        /// </summary>
        public const int BONUS_TRANSIN = (int)100;
        public const int BONUS_TOUCH_TO_CONTINUE = (int)101;
        public const int BONUS_BATTLESHIP_FS = (int)102;
        public const int BONUS_PEG_LAUNCH = (int)103;
        public const int BONUS_TRANSOUT = (int)104;
        public const int BONUS_SHIPSINK_TALLY = (int)105;
        public const int BONUS_PLUS_ONE = (int)106;
        public const int BONUS_WIN_GUARANTEE = (int)107;
        /// <summary>
        /// Base prize kinds chain from 0: MULT 0, WILD_RAND 1, WILD_FULL 2, CRED 3, and
        /// PICKEM_PRIZE_BASE_COUNT 4 is one past CRED.
        /// </summary>
        public const int PICKEM_PRIZE_MULT = (int)0;
        public const int PICKEM_PRIZE_WILD_RAND = PICKEM_PRIZE_MULT + 1;
        public const int PICKEM_PRIZE_WILD_FULL = PICKEM_PRIZE_WILD_RAND + 1;
        public const int PICKEM_PRIZE_CRED = PICKEM_PRIZE_WILD_FULL + 1;
        public const int PICKEM_PRIZE_BASE_COUNT = PICKEM_PRIZE_CRED + 1;
        /// <summary>
        /// Anchored to CRED + 1 = 4, the same value as PICKEM_PRIZE_BASE_COUNT, so each pick-again
        /// id is its base id plus 4: WILD_FULL 2 gives WILD_FULL_PICK_AGAIN 6, CRED 3 gives 7. A
        /// base prize added after CRED would raise BASE_COUNT but leave this chain where it is, and
        /// the two would then differ.
        /// </summary>
        public const int PICKEM_PRIZE_MULT_PICK_AGAIN = PICKEM_PRIZE_CRED + 1;
        public const int PICKEM_PRIZE_WILD_RAND_PICK_AGAIN = PICKEM_PRIZE_MULT_PICK_AGAIN + 1;
        public const int PICKEM_PRIZE_WILD_FULL_PICK_AGAIN = PICKEM_PRIZE_WILD_RAND_PICK_AGAIN + 1;
        public const int PICKEM_PRIZE_CRED_PICK_AGAIN = PICKEM_PRIZE_WILD_FULL_PICK_AGAIN + 1;
        /// <summary>
        /// Ship states are 0, 1, 2, and NUM_SHIP_STATES = 3 is the exclusive bound for a state
        /// index.
        /// </summary>
        public const int IDLE_SHIP = 0;
        public const int HIT_SHIP = IDLE_SHIP + 1;
        public const int SINKING_SHIP = HIT_SHIP + 1;
        public const int NUM_SHIP_STATES = SINKING_SHIP + 1;
        /// <summary>
        /// Ship ids are PatrolBoat 0, Destroyer 1, Battleship 2, Carrier 3. BATTLSHIP_ALL_SUNK is
        /// one past Carrier, which makes it 4: the number of ships, and a value that no single ship
        /// id takes.
        /// </summary>
        public const int BATTLESHIP_PATROL_BOAT = 0;
        public const int BATTLESHIP_DESTROYER = BATTLESHIP_PATROL_BOAT + 1;
        public const int BATTLESHIP_BATTLESHIP = BATTLESHIP_DESTROYER + 1;
        public const int BATTLESHIP_CARRIER = BATTLESHIP_BATTLESHIP + 1;
        public const int BATTLSHIP_ALL_SUNK = BATTLESHIP_CARRIER + 1;
        /// <summary>
        /// Frames chain from 0 to 5, and BATTLESHIP_FRAME_COUNT = 6 = 2 * NUM_SHIP_STATES. The
        /// values line up so that state * 2 is that state's star frame and state * 2 + 1 its peg
        /// frame: HIT_SHIP 1 gives HIT_STAR 2 and HIT_PEG 3, SINKING_SHIP 2 gives 4 and 5.
        /// </summary>
        public const int BATTLESHIP_STAR = 0;
        public const int BATTLESHIP_PEG = BATTLESHIP_STAR + 1;
        public const int BATTLESHIP_HIT_STAR = BATTLESHIP_PEG + 1;
        public const int BATTLESHIP_HIT_PEG = BATTLESHIP_HIT_STAR + 1;
        public const int BATTLESHIP_SINK_STAR = BATTLESHIP_HIT_PEG + 1;
        public const int BATTLESHIP_SINK_PEG = BATTLESHIP_SINK_STAR + 1;
        public const int BATTLESHIP_FRAME_COUNT = BATTLESHIP_SINK_PEG + 1;
        public const int TALLY_FONT = (int)2;
        public const int NUM_FIRECAKE_LAUNCHES = (int)6;
        public const int MISS = (int)0;
        public const int HIT = (int)1;
        public const int BATTLE_BOARD_SOUND_STANDARD_PICK = (int)0;
        public const int BATTLE_BOARD_SOUND_FULL_REEL_WILD_PICK = (int)1;
        /// <summary>
        /// SUBSTATE_INVALID = -1 lies below every other substate, so it cannot match one. The rest
        /// are literals, not a chain: 123 to 128 are consecutive, then 130, and no constant here
        /// takes 129. A new substate needs its value chosen by hand.
        /// </summary>
        public const int SUBSTATE_INVALID = (int)-1;
        public const int SUBSTATE_BATTLE_BOARD_WAIT_FOR_PICK = (int)123;
        public const int SUBSTATE_BATTLE_BOARD_REVEAL_PICK = (int)124;
        public const int SUBSTATE_BATTLE_BOARD_SPINS_ENTER = (int)125;
        public const int SUBSTATE_BATTLE_BOARD_APPLY_ENHANCEMENTS_INIT = (int)126;
        public const int SUBSTATE_BATTLE_BOARD_APPLY_ENHANCEMENTS_MOVE = (int)127;
        public const int SUBSTATE_BATTLE_BOARD_APPLY_ENHANCEMENTS_LANDING_ANIMATION = (int)128;
        public const int SUBSTATE_BATTLE_BOARD_APPLY_ENHANCEMENTS_TRANS_OUT = (int)130;
        public const int NUM_BONUS_SYMBOLS = (int)6;
        /// <summary>
        /// Eight matches the eight ids BONUS_HIT..BONUS_TRIGGER_LOOP2 (0 to 7) below. It is a
        /// literal, though, so adding to that chain does not update it.
        /// </summary>
        public const int NUM_LANDING_BONUS_ANIMS = (int)8;
        /// <summary>
        /// Two sets of four, 0-3 and 4-7. Each id ending in 2 is its first-set id plus 4:
        /// BONUS_TRIGGER 2 gives BONUS_TRIGGER2 6, BONUS_LOOP 1 gives BONUS_LOOP2 5.
        /// </summary>
        public const int BONUS_HIT = 0;
        public const int BONUS_LOOP = BONUS_HIT + 1;
        public const int BONUS_TRIGGER = BONUS_LOOP + 1;
        public const int BONUS_TRIGGER_LOOP = BONUS_TRIGGER + 1;
        public const int BONUS_HIT2 = BONUS_TRIGGER_LOOP + 1;
        public const int BONUS_LOOP2 = BONUS_HIT2 + 1;
        public const int BONUS_TRIGGER2 = BONUS_LOOP2 + 1;
        public const int BONUS_TRIGGER_LOOP2 = BONUS_TRIGGER2 + 1;
        /// <summary>
        /// Coordinate slots form one chain from 0: GameScreen 0, Heatmeter 1,
        /// ReelCol_01..ReelCol_05 are 2-6, ReelCol_05_WIDE 7.
        /// </summary>
        public const int COORDS_GameScreen = 0;
        public const int COORDS_Heatmeter = COORDS_GameScreen + 1;
        public const int COORDS_ReelCol_01 = COORDS_Heatmeter + 1;
        public const int COORDS_ReelCol_02 = COORDS_ReelCol_01 + 1;
        public const int COORDS_ReelCol_03 = COORDS_ReelCol_02 + 1;
        public const int COORDS_ReelCol_04 = COORDS_ReelCol_03 + 1;
        public const int COORDS_ReelCol_05 = COORDS_ReelCol_04 + 1;
        public const int COORDS_ReelCol_05_WIDE = COORDS_ReelCol_05 + 1;
        /// <summary>
        /// Reel_01..Reel_05 are 8-12, so Reel_n equals 7 + n.
        /// </summary>
        public const int COORDS_Reel_01 = COORDS_ReelCol_05_WIDE + 1;
        public const int COORDS_Reel_02 = COORDS_Reel_01 + 1;
        public const int COORDS_Reel_03 = COORDS_Reel_02 + 1;
        public const int COORDS_Reel_04 = COORDS_Reel_03 + 1;
        public const int COORDS_Reel_05 = COORDS_Reel_04 + 1;
        /// <summary>
        /// FG_Heatmeter is 13 and FG_Reel_01..FG_Reel_05 are 14-18, which makes FG_Reel_n equal to
        /// Reel_n + 6. FG_Reel_05_WIDE is 19.
        /// </summary>
        public const int COORDS_FG_Heatmeter = COORDS_Reel_05 + 1;
        public const int COORDS_FG_Reel_01 = COORDS_FG_Heatmeter + 1;
        public const int COORDS_FG_Reel_02 = COORDS_FG_Reel_01 + 1;
        public const int COORDS_FG_Reel_03 = COORDS_FG_Reel_02 + 1;
        public const int COORDS_FG_Reel_04 = COORDS_FG_Reel_03 + 1;
        public const int COORDS_FG_Reel_05 = COORDS_FG_Reel_04 + 1;
        public const int COORDS_FG_Reel_05_WIDE = COORDS_FG_Reel_05 + 1;
        /// <summary>
        /// Symbol_Col is 20 and Symbol_Main is 21.
        /// </summary>
        public const int COORDS_Symbol_Col = COORDS_FG_Reel_05_WIDE + 1;
        public const int COORDS_Symbol_Main = COORDS_Symbol_Col + 1;
        /// <summary>
        /// A1 through D5 are twenty ids, 22 to 41, laid out row by row with five per row: the id is
        /// COORDS_A1 + row * 5 + (col - 1), rows A to D being 0 to 3, so C3 is 22 + 10 + 2 = 34.
        /// Twenty is also the value of NUMBER_OF_BATTLE_BOARD_BUTTONS.
        /// </summary>
        public const int COORDS_A1 = COORDS_Symbol_Main + 1;
        public const int COORDS_A2 = COORDS_A1 + 1;
        public const int COORDS_A3 = COORDS_A2 + 1;
        public const int COORDS_A4 = COORDS_A3 + 1;
        public const int COORDS_A5 = COORDS_A4 + 1;
        public const int COORDS_B1 = COORDS_A5 + 1;
        public const int COORDS_B2 = COORDS_B1 + 1;
        public const int COORDS_B3 = COORDS_B2 + 1;
        public const int COORDS_B4 = COORDS_B3 + 1;
        public const int COORDS_B5 = COORDS_B4 + 1;
        public const int COORDS_C1 = COORDS_B5 + 1;
        public const int COORDS_C2 = COORDS_C1 + 1;
        public const int COORDS_C3 = COORDS_C2 + 1;
        public const int COORDS_C4 = COORDS_C3 + 1;
        public const int COORDS_C5 = COORDS_C4 + 1;
        public const int COORDS_D1 = COORDS_C5 + 1;
        public const int COORDS_D2 = COORDS_D1 + 1;
        public const int COORDS_D3 = COORDS_D2 + 1;
        public const int COORDS_D4 = COORDS_D3 + 1;
        public const int COORDS_D5 = COORDS_D4 + 1;
        /// <summary>
        /// Prize award slots come in groups of 6, 5 and 4 (ids 42-47, 48-52, 53-56), each group
        /// running from its highest suffix down. So 6_k = 48 - k, 5_k = 53 - k and 4_k = 57 - k.
        /// For example, 5_02 is 51 and 4_01 is 56.
        /// </summary>
        public const int COORDS_PrizeAward_6_06 = COORDS_D5 + 1;
        public const int COORDS_PrizeAward_6_05 = COORDS_PrizeAward_6_06 + 1;
        public const int COORDS_PrizeAward_6_04 = COORDS_PrizeAward_6_05 + 1;
        public const int COORDS_PrizeAward_6_03 = COORDS_PrizeAward_6_04 + 1;
        public const int COORDS_PrizeAward_6_02 = COORDS_PrizeAward_6_03 + 1;
        public const int COORDS_PrizeAward_6_01 = COORDS_PrizeAward_6_02 + 1;
        public const int COORDS_PrizeAward_5_05 = COORDS_PrizeAward_6_01 + 1;
        public const int COORDS_PrizeAward_5_04 = COORDS_PrizeAward_5_05 + 1;
        public const int COORDS_PrizeAward_5_03 = COORDS_PrizeAward_5_04 + 1;
        public const int COORDS_PrizeAward_5_02 = COORDS_PrizeAward_5_03 + 1;
        public const int COORDS_PrizeAward_5_01 = COORDS_PrizeAward_5_02 + 1;
        public const int COORDS_PrizeAward_4_04 = COORDS_PrizeAward_5_01 + 1;
        public const int COORDS_PrizeAward_4_03 = COORDS_PrizeAward_4_04 + 1;
        public const int COORDS_PrizeAward_4_02 = COORDS_PrizeAward_4_03 + 1;
        public const int COORDS_PrizeAward_4_01 = COORDS_PrizeAward_4_02 + 1;
        /// <summary>
        /// SpinMultiplier is 57 and MeterFontRect 58.
        /// </summary>
        public const int COORDS_SpinMultiplier = COORDS_PrizeAward_4_01 + 1;
        public const int COORDS_MeterFontRect = COORDS_SpinMultiplier + 1;
        /// <summary>
        /// The mini font rects run Carrier 59, Battleship 60, Destroyer 61, PatrolBoat 62, the
        /// reverse of ship id order. COORDS_MiniPatrolBoatFontRect minus a ship id gives that
        /// ship's rect, so Destroyer, id 1, maps to 61.
        /// </summary>
        public const int COORDS_MiniCarrierFontRect = COORDS_MeterFontRect + 1;
        public const int COORDS_MiniBattleshipFontRect = COORDS_MiniCarrierFontRect + 1;
        public const int COORDS_MiniDestroyerFontRect = COORDS_MiniBattleshipFontRect + 1;
        public const int COORDS_MiniPatrolBoatFontRect = COORDS_MiniDestroyerFontRect + 1;
        /// <summary>
        /// BattleshipSpinsFontRect is 63 and BigWinFontRect 64.
        /// </summary>
        public const int COORDS_BattleshipSpinsFontRect = COORDS_MiniPatrolBoatFontRect + 1;
        public const int COORDS_BigWinFontRect = COORDS_BattleshipSpinsFontRect + 1;
        /// <summary>
        /// Evaluates to 65, one past BigWinFontRect, and bounds coordinate ids 0 to 64 exclusively.
        /// An insertion anywhere in the chain shifts every later id and this count.
        /// </summary>
        public const int COORDS_COUNT = COORDS_BigWinFontRect + 1;
        /// <summary>
        /// From here on, the LAYERS_ values are literals that repeat across groups; 2, for example,
        /// appears in many of them. They are not unique ids, and changing one moves no other value.
        /// </summary>
        public const int LAYERS_BG_Bkg_BG_Logo = 41;
        /// <summary>
        /// Tile n sits on layer 19 + n, so tile 13 is on 32 and tile 20 on 39. The twenty tiles
        /// match NUMBER_OF_BATTLE_BOARD_BUTTONS and the twenty A1..D5 coordinate slots in count.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_1 = 20; // 20-39
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_2 = 21;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_3 = 22;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_4 = 23;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_5 = 24;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_6 = 25;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_7 = 26;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_8 = 27;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_9 = 28;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_10 = 29;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_11 = 30;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_12 = 31;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_13 = 32;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_14 = 33;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_15 = 34;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_16 = 35;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_17 = 36;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_18 = 37;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_19 = 38;
        public const int LAYERS_BG_BONUS_BattleBoard_BoardBkg_BG_BONUS_BattleBoardTile_20 = 39;
        /// <summary>
        /// A literal twenty, not derived from the tile layers or the coordinate chain, so it must
        /// be kept in step with them by hand.
        /// </summary>
        public const int NUMBER_OF_BATTLE_BOARD_BUTTONS = 20;
        /// <summary>
        /// In PickIntro, PrizeAward AEComp n sits on layer 8 - n, from AEComp6 on 2 to AEComp1 on
        /// 7, with PickMulti directly after on 8.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PrizeAward_AEComp6 = 2;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PrizeAward_AEComp5 = 3;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PrizeAward_AEComp4 = 4;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PrizeAward_AEComp3 = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PrizeAward_AEComp2 = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PrizeAward_AEComp1 = 7;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PickMulti = 8;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PickATile_Idle_AEComp = 10;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_MeterFont = 12;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_PicksRemainExplosion_EFX = 13;
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_ATTACH_BoardBkg_AEComp = 14;
        /// <summary>
        /// A literal. It is not computed from the layers listed above it, whose highest is 14.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_PickIntro_COUNT = 21;
        /// <summary>
        /// The three SpinsEnter groups share one layout for N awards (4, 5 or 6): AEComp k on N + 2
        /// - k, PickMulti on N + 2, PickExplosion_EFX on N + 3, MeterFont on N + 6 and
        /// BoardBkg_AEComp on N + 7. For N = 4 that gives AEComp1 on 5, MeterFont on 10 and
        /// BoardBkg on 11.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_PrizeAward_AEComp4 = 2;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_PrizeAward_AEComp3 = 3;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_PrizeAward_AEComp2 = 4;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_PrizeAward_AEComp1 = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_PickMulti = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_PickExplosion_EFX = 7;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_MeterFont = 10;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter4_ATTACH_BoardBkg_AEComp = 11;
        /// <summary>
        /// With N = 5: AEComp5 on 2, AEComp1 on 6, PickMulti on 7, PickExplosion on 8, MeterFont on
        /// 11, BoardBkg on 12.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_PrizeAward_AEComp5 = 2;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_PrizeAward_AEComp4 = 3;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_PrizeAward_AEComp3 = 4;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_PrizeAward_AEComp2 = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_PrizeAward_AEComp1 = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_PickMulti = 7;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_PickExplosion_EFX = 8;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_MeterFont = 11;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter5_ATTACH_BoardBkg_AEComp = 12;
        /// <summary>
        /// With N = 6: PickMulti on 8, MeterFont on 12, BoardBkg on 13. AEComp6..AEComp1 on 2-7 and
        /// PickMulti on 8 are the same numbers PickIntro uses.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PrizeAward_AEComp6 = 2;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PrizeAward_AEComp5 = 3;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PrizeAward_AEComp4 = 4;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PrizeAward_AEComp3 = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PrizeAward_AEComp2 = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PrizeAward_AEComp1 = 7;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PickMulti = 8;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_PickExplosion_EFX = 9;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_MeterFont = 12;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsEnter6_ATTACH_BoardBkg_AEComp = 13;
        /// <summary>
        /// The SpinsExit groups keep AEComp k on N + 2 - k and PickMulti on N + 2, then put
        /// PickExplosionEFX on N + 3 and PickMultiGlowAEComp on N + 4. For Exit4 these are 6, 7 and
        /// 8.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit4_ATTACH_PrizeAward_AEComp4 = 2;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit4_ATTACH_PrizeAward_AEComp3 = 3;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit4_ATTACH_PrizeAward_AEComp2 = 4;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit4_ATTACH_PrizeAward_AEComp1 = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit4_ATTACH_PickMulti = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit4_ATTACH_PickExplosionEFX = 7;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit4_ATTACH_PickMultiGlowAEComp = 8;
        /// <summary>
        /// With N = 5: PickMulti 7, PickExplosionEFX 8, PickMultiGlowAEComp 9.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PrizeAward_AEComp5 = 2;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PrizeAward_AEComp4 = 3;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PrizeAward_AEComp3 = 4;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PrizeAward_AEComp2 = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PrizeAward_AEComp1 = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PickMulti = 7;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PickExplosionEFX = 8;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit5_ATTACH_PickMultiGlowAEComp = 9;
        /// <summary>
        /// With N = 6: PickMulti 8, PickExplosionEFX 9, PickMultiGlowAEComp 10.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PrizeAward_AEComp6 = 2;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PrizeAward_AEComp5 = 3;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PrizeAward_AEComp4 = 4;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PrizeAward_AEComp3 = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PrizeAward_AEComp2 = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PrizeAward_AEComp1 = 7;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PickMulti = 8;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PickExplosionEFX = 9;
        public const int LAYERS_BG_BONUS_BattleBoard_SpinsExit6_ATTACH_PickMultiGlowAEComp = 10;
        /// <summary>
        /// In each of the four award groups, GrayWindow sits one layer above PickPlus1: Credit 8
        /// and 9, FullWild 9 and 10, Multiplier 8 and 9, Wild 9 and 10.
        /// </summary>
        public const int LAYERS_BG_BONUS_BattleBoard_CreditAward_ATTACH_CreditFont = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_CreditAward_PickPlus1 = 8;
        public const int LAYERS_BG_BONUS_BattleBoard_CreditAward_BONUS_GrayWindow = 9;
        public const int LAYERS_BG_BONUS_BattleBoard_FullWildAward_PickPlus1 = 9;
        public const int LAYERS_BG_BONUS_BattleBoard_FullWildAward_BONUS_GrayWindow = 10;
        public const int LAYERS_BG_BONUS_BattleBoard_MultiplierAward_ATTACH_PickPlus = 5;
        public const int LAYERS_BG_BONUS_BattleBoard_MultiplierAward_PickPlus1 = 8;
        public const int LAYERS_BG_BONUS_BattleBoard_MultiplierAward_BONUS_GrayWindow = 9;
        public const int LAYERS_BG_BONUS_BattleBoard_WildAward_ATTACH_PickWildFont = 6;
        public const int LAYERS_BG_BONUS_BattleBoard_WildAward_PickPlus1 = 9;
        public const int LAYERS_BG_BONUS_BattleBoard_WildAward_BONUS_GrayWindow = 10;
        /// <summary>
        /// In BigWin Enter the font is on 6 and the two meter edges and the meter on 2, 3 and 4.
        /// Those three are the same numbers the LAYERS_TALLYEXIT_ constants use.
        /// </summary>
        public const int LAYERS_BG_CEL_BigWin_Enter_ATTACH_BigWinFont = 6;
        public const int LAYERS_BG_CEL_BigWin_Enter_BigWin_MeterEdge1 = 2;
        public const int LAYERS_BG_CEL_BigWin_Enter_BigWin_MeterEdge2 = 3;
        public const int LAYERS_BG_CEL_BigWin_Enter_BigWin_Meter = 4;
        /// <summary>
        /// In BigWin Idle, explosion n sits on layer n. The meter edges and meter move to 7, 8 and
        /// 9, the same numbers as LAYERS_TALLY_, and the font sits on 17.
        /// </summary>
        public const int LAYERS_BG_CEL_BigWin_Idle_ATTACH_PegsExplosionEFX1 = 1; // 1-5
        public const int LAYERS_BG_CEL_BigWin_Idle_ATTACH_PegsExplosionEFX2 = 2;
        public const int LAYERS_BG_CEL_BigWin_Idle_ATTACH_PegsExplosionEFX3 = 3;
        public const int LAYERS_BG_CEL_BigWin_Idle_ATTACH_PegsExplosionEFX4 = 4;
        public const int LAYERS_BG_CEL_BigWin_Idle_ATTACH_PegsExplosionEFX5 = 5;
        public const int LAYERS_BG_CEL_BigWin_Idle_BigWin_MeterEdge1 = 7;
        public const int LAYERS_BG_CEL_BigWin_Idle_BigWin_MeterEdge2 = 8;
        public const int LAYERS_BG_CEL_BigWin_Idle_BigWin_Meter = 9;
        public const int LAYERS_BG_CEL_BigWin_Idle_ATTACH_BigWinFont = 17;
        public const int LAYERS_BG_SYM_WildTransfer_ATTACH_WildBubbleTransferEFX = 0;
        /// <summary>
        /// Main frame sides run Bottom, Right, Left, Top on 21-24. The column frame uses the same
        /// side order on 25-28, so each ColFrame side is its MainFrame side + 4.
        /// </summary>
        public const int LAYERS_BG_Bkg_MainFrameBottom = 21;
        public const int LAYERS_BG_Bkg_MainFrameRight = 22;
        public const int LAYERS_BG_Bkg_MainFrameLeft = 23;
        public const int LAYERS_BG_Bkg_MainFrameTop = 24;
        public const int LAYERS_BG_Bkg_ColFrameBottom = 25;
        public const int LAYERS_BG_Bkg_ColFrameRight = 26;
        public const int LAYERS_BG_Bkg_ColFrameLeft = 27;
        public const int LAYERS_BG_Bkg_ColFrameTop = 28;
        /// <summary>
        /// Unselected layer n sits on 15 - n (05 on 10, 01 on 14) and selected layer n on 21 - n,
        /// which puts each selected layer six above its unselected one. Each set has five entries,
        /// the same count as NUM_PICK_OPPONENTS.
        /// </summary>
        public const int LAYERS_Select_Bkg_ATTACH_UnselectedGirl05AEComp = 10;
        public const int LAYERS_Select_Bkg_ATTACH_UnselectedGirl04AEComp = 11;
        public const int LAYERS_Select_Bkg_ATTACH_UnselectedGirl03AEComp = 12;
        public const int LAYERS_Select_Bkg_ATTACH_UnselectedGirl02AEComp = 13;
        public const int LAYERS_Select_Bkg_ATTACH_UnselectedGirl01AEComp = 14;
        public const int LAYERS_Select_Bkg_ATTACH_SelectGirl05AEComp = 16;
        public const int LAYERS_Select_Bkg_ATTACH_SelectGirl04AEComp = 17;
        public const int LAYERS_Select_Bkg_ATTACH_SelectGirl03AEComp = 18;
        public const int LAYERS_Select_Bkg_ATTACH_SelectGirl02AEComp = 19;
        public const int LAYERS_Select_Bkg_ATTACH_SelectGirl01AEComp = 20;
        /// <summary>
        /// These layers run PatrolBoat 1, Battleship 2, Carrier 3, Destroyer 4, which is not ship
        /// id order: Destroyer has id 1 but layer 4. No single offset turns a ship id into its
        /// layer here.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_Bkg_ATTACH_PatrolBoatAEComp = 1;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ATTACH_BattleshipAEComp = 2;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ATTACH_CarrierAEComp = 3;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ATTACH_DestroyerAEComp = 4;
        /// <summary>
        /// The frame layers that follow repeat the BG side order, with each ColFrame side 4 above
        /// its MainFrame side (13-16 and 17-20). COUNT = 26 is one past MeterFont on 25.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_Bkg_ATTACH_SunkAmbienceAEComp = 11;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ATTACH_FGBattleshipSpinsAmbienceEFX = 12;
        public const int LAYERS_FG_BattleshipSpins_Bkg_MainFrameBottom = 13;
        public const int LAYERS_FG_BattleshipSpins_Bkg_MainFrameRight = 14;
        public const int LAYERS_FG_BattleshipSpins_Bkg_MainFrameLeft = 15;
        public const int LAYERS_FG_BattleshipSpins_Bkg_MainFrameTop = 16;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ColFrameBottom = 17;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ColFrameRight = 18;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ColFrameLeft = 19;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ColFrameTop = 20;
        public const int LAYERS_FG_BattleshipSpins_Bkg_ATTACH_MeterFont = 25;
        public const int LAYERS_FG_BattleshipSpins_Bkg_COUNT = 26;
        /// <summary>
        /// Each ship panel has S stars, where S is ship id + 2: PatrolBoat 2, Destroyer 3,
        /// Battleship 4, Carrier 5. HitStar k sits on 4 + k, Peg k on 4 + S + k and the mini font
        /// rect on 5 + 2S. For Battleship, S = 4, so PegB1 is on 9 and the font rect on 13.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_HitStarB1 = 5; // 5 - 12
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_HitStarB2 = 6;
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_HitStarB3 = 7;
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_HitStarB4 = 8;
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_PegB1 = 9;
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_PegB2 = 10;
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_PegB3 = 11;
        public const int LAYERS_FG_BattleshipSpins_Battleship_BattleshipSpins_PegB4 = 12;
        public const int LAYERS_FG_BattleshipSpins_Battleship_MiniBattleshipFontRect = 13;
        /// <summary>
        /// Same numbers as the idle Battleship group; only the peg names gain ATTACH.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_BattleshipSpins_HitStarB1 = 5; // 5 - 12
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_BattleshipSpins_HitStarB2 = 6;
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_BattleshipSpins_HitStarB3 = 7;
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_BattleshipSpins_HitStarB4 = 8;
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_ATTACH_BattleshipSpins_PegB1 = 9;
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_ATTACH_BattleshipSpins_PegB2 = 10;
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_ATTACH_BattleshipSpins_PegB3 = 11;
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_ATTACH_BattleshipSpins_PegB4 = 12;
        public const int LAYERS_FG_BattleshipSpins_BattleshipHit_MiniBattleshipFontRect = 13;
        /// <summary>
        /// Sink groups reverse the order, pegs first: Peg k sits on 2 + k. The stars come later and
        /// the font rect directly after the last star, so Battleship stars are on 14-17 and its
        /// font rect on 18.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_PegB1 = 3; // 3 - 6
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_PegB2 = 4;
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_PegB3 = 5;
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_PegB4 = 6;
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_HitStarB1 = 14; // 14 - 17
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_HitStarB2 = 15;
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_HitStarB3 = 16;
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_BattleshipSpins_HitStarB4 = 17;
        public const int LAYERS_FG_BattleshipSpins_BattleshipSink_MiniBattleshipFontRect = 18;
        /// <summary>
        /// Carrier has S = 5: stars on 5-9, pegs on 10-14 and the font rect on 15 = 5 + 2 * 5.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_BattleshipSpins_HitStarC1 = 5; // 5 - 14
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_BattleshipSpins_HitStarC2 = 6;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_BattleshipSpins_HitStarC3 = 7;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_BattleshipSpins_HitStarC4 = 8;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_BattleshipSpins_HitStarC5 = 9;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_ATTACH_BattleshipSpins_PegC1 = 10;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_ATTACH_BattleshipSpins_PegC2 = 11;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_ATTACH_BattleshipSpins_PegC3 = 12;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_ATTACH_BattleshipSpins_PegC4 = 13;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_ATTACH_BattleshipSpins_PegC5 = 14;
        public const int LAYERS_FG_BattleshipSpins_CarrierHit_MiniCarrierFontRect = 15;
        /// <summary>
        /// Identical numbers to CarrierHit.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_HitStarC1 = 5; // 5 - 14
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_HitStarC2 = 6;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_HitStarC3 = 7;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_HitStarC4 = 8;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_HitStarC5 = 9;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_PegC1 = 10;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_PegC2 = 11;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_PegC3 = 12;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_PegC4 = 13;
        public const int LAYERS_FG_BattleshipSpins_Carrier_BattleshipSpins_PegC5 = 14;
        public const int LAYERS_FG_BattleshipSpins_Carrier_MiniCarrierFontRect = 15;
        /// <summary>
        /// Carrier sink pegs sit on 2 + k (3-7), stars on 15-19 and the font rect on 20, one after
        /// the last star.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_PegC1 = 3; // 3 - 7
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_PegC2 = 4;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_PegC3 = 5;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_PegC4 = 6;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_PegC5 = 7;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_HitStarC1 = 15; // 15 - 19
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_HitStarC2 = 16;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_HitStarC3 = 17;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_HitStarC4 = 18;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_BattleshipSpins_HitStarC5 = 19;
        public const int LAYERS_FG_BattleshipSpins_CarrierSink_MiniCarrierFontRect = 20;
        /// <summary>
        /// Destroyer has S = 3: stars on 5-7, pegs on 8-10 and the font rect on 11 = 5 + 2 * 3.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_Destroyer_BattleshipSpins_HitStarD1 = 5; // 5 - 10
        public const int LAYERS_FG_BattleshipSpins_Destroyer_BattleshipSpins_HitStarD2 = 6;
        public const int LAYERS_FG_BattleshipSpins_Destroyer_BattleshipSpins_HitStarD3 = 7;
        public const int LAYERS_FG_BattleshipSpins_Destroyer_BattleshipSpins_PegD1 = 8;
        public const int LAYERS_FG_BattleshipSpins_Destroyer_BattleshipSpins_PegD2 = 9;
        public const int LAYERS_FG_BattleshipSpins_Destroyer_BattleshipSpins_PegD3 = 10;
        public const int LAYERS_FG_BattleshipSpins_Destroyer_MiniDestroyerFontRect = 11;
        /// <summary>
        /// Same numbers as the idle Destroyer group. Here the font rect name also carries ATTACH.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_DestroyerHit_BattleshipSpins_HitStarD1 = 5; // 5 - 10
        public const int LAYERS_FG_BattleshipSpins_DestroyerHit_BattleshipSpins_HitStarD2 = 6;
        public const int LAYERS_FG_BattleshipSpins_DestroyerHit_BattleshipSpins_HitStarD3 = 7;
        public const int LAYERS_FG_BattleshipSpins_DestroyerHit_ATTACH_BattleshipSpins_PegD1 = 8;
        public const int LAYERS_FG_BattleshipSpins_DestroyerHit_ATTACH_BattleshipSpins_PegD2 = 9;
        public const int LAYERS_FG_BattleshipSpins_DestroyerHit_ATTACH_BattleshipSpins_PegD3 = 10;
        public const int LAYERS_FG_BattleshipSpins_DestroyerHit_ATTACH_MiniDestroyerFontRect = 11;
        /// <summary>
        /// Destroyer sink pegs sit on 2 + k (3-5). The stars start at 13, and the font rect takes
        /// 16, right after the last star.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_DestroyerSink_BattleshipSpins_PegD1 = 3; // 3 - 5
        public const int LAYERS_FG_BattleshipSpins_DestroyerSink_BattleshipSpins_PegD2 = 4;
        public const int LAYERS_FG_BattleshipSpins_DestroyerSink_BattleshipSpins_PegD3 = 5;
        public const int LAYERS_FG_BattleshipSpins_DestroyerSink_BattleshipSpins_HitStarD1 = 13;  // 13 - 16
        public const int LAYERS_FG_BattleshipSpins_DestroyerSink_BattleshipSpins_HitStarD2 = 14;
        public const int LAYERS_FG_BattleshipSpins_DestroyerSink_BattleshipSpins_HitStarD3 = 15;
        public const int LAYERS_FG_BattleshipSpins_DestroyerSink_MiniDestroyerFontRect = 16;
        /// <summary>
        /// PatrolBoat has S = 2: stars on 5-6, pegs on 7-8 and the font rect on 9 = 5 + 2 * 2.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_PatrolBoat_BattleshipSpins_HitStarP1 = 5; // 5 - 9
        public const int LAYERS_FG_BattleshipSpins_PatrolBoat_BattleshipSpins_HitStarP2 = 6;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoat_BattleshipSpins_PegP1 = 7;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoat_BattleshipSpins_PegP2 = 8;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoat_MiniPatrolBoatFontRect = 9;
        /// <summary>
        /// Identical numbers to the idle PatrolBoat group.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatHit_BattleshipSpins_HitStarP1 = 5; // 5 - 9
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatHit_BattleshipSpins_HitStarP2 = 6;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatHit_ATTACH_BattleshipSpins_PegP1 = 7;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatHit_ATTACH_BattleshipSpins_PegP2 = 8;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatHit_MiniPatrolBoatFontRect = 9;
        /// <summary>
        /// PatrolBoat sink pegs sit on 3-4, stars on 11-12 and the font rect on 13, directly after
        /// the last star.
        /// </summary>
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatSink_BattleshipSpins_PegP1 = 3; // 3 - 4
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatSink_BattleshipSpins_PegP2 = 4;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatSink_BattleshipSpins_HitStarP1 = 11; // 11 - 12
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatSink_BattleshipSpins_HitStarP2 = 12;
        public const int LAYERS_FG_BattleshipSpins_PatrolBoatSink_MiniPatrolBoatFontRect = 13;
        public const int LAYERS_FG_BattleshipSpins_MissileLaunch_ATTACH_MissleBubblesEFX = 0;
        public const int LAYERS_FG_BattleshipSpins_MissileHit_ATTACH_PegExplosionEFX = 2;
        /// <summary>
        /// In all four Tally groups the five explosions sit on 1-5 and the font on 11, while the
        /// face layer is 14 + ship id: PatrolBoat 14, Destroyer 15, Battleship 16, Carrier 17.
        /// </summary>
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_ATTACH_PatrolBoatPegsExplosionEFX1 = 1;  // 1-5
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_ATTACH_PatrolBoatPegsExplosionEFX2 = 2;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_ATTACH_PatrolBoatPegsExplosionEFX3 = 3;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_ATTACH_PatrolBoatPegsExplosionEFX4 = 4;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_ATTACH_PatrolBoatPegsExplosionEFX5 = 5;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_ATTACH_BattleshipSpins_PatrolBoat_Font = 11;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_ATTACH_FG_BSWin_Face_Girl = 14;
        /// <summary>
        /// In every TallyExit group the font sits on 6, and the face layer is 9 + ship id.
        /// PatrolBoat, id 0, is on 9.
        /// </summary>
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_ATTACH_BattleshipSpins_PatrolBoat_Font = 6;
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_ATTACH_FG_BSWin_Face_Girl = 9;
        /// <summary>
        /// Destroyer, id 1, gets face 15 in Tally and 10 in TallyExit.
        /// </summary>
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_ATTACH_DestroyerPegsExplosionEFX1 = 1;  // 1-5
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_ATTACH_DestroyerPegsExplosionEFX2 = 2;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_ATTACH_DestroyerPegsExplosionEFX3 = 3;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_ATTACH_DestroyerPegsExplosionEFX4 = 4;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_ATTACH_DestroyerPegsExplosionEFX5 = 5;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_ATTACH_BattleshipSpins_Destroyer_Font = 11;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_ATTACH_FG_BSWin_Face_Girl = 15;
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_ATTACH_BattleshipSpins_Destroyer_Font = 6;
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_ATTACH_FG_BSWin_Face_Girl = 10;
        /// <summary>
        /// Battleship, id 2, gets face 16 in Tally and 11 in TallyExit.
        /// </summary>
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_ATTACH_BattleshipPegsExplosionEFX1 = 1;  // 1-5
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_ATTACH_BattleshipPegsExplosionEFX2 = 2;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_ATTACH_BattleshipPegsExplosionEFX3 = 3;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_ATTACH_BattleshipPegsExplosionEFX4 = 4;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_ATTACH_BattleshipPegsExplosionEFX5 = 5;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_ATTACH_BattleshipSpins_Battleship_Font = 11;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_ATTACH_FG_BSWin_Face_Girl = 16;
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_ATTACH_BattleshipSpins_Battleship_Font = 6;
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_ATTACH_FG_BSWin_Face_Girl = 11;
        /// <summary>
        /// Carrier, id 3, gets face 17 in Tally and 12 in TallyExit.
        /// </summary>
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_CarrierSunk_ATTACH_CarrierPegsExplosionEFX1 = 1;  // 1-5
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_CarrierSunk_ATTACH_CarrierPegsExplosionEFX2 = 2;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_CarrierSunk_ATTACH_CarrierPegsExplosionEFX3 = 3;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_CarrierSunk_ATTACH_CarrierPegsExplosionEFX4 = 4;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_CarrierSunk_ATTACH_CarrierPegsExplosionEFX5 = 5;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_CarrierSunk_ATTACH_BattleshipSpins_Carrier_Font = 11;
        public const int LAYERS_FG_CEL_BattleshipSpins_Tally_CarrierSunk_ATTACH_FG_BSWin_Face_Girl = 17;
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_ATTACH_BattleshipSpins_Carrier_Font = 6;
        public const int LAYERS_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_ATTACH_FG_BSWin_Face_Girl = 12;
        /// <summary>
        /// Seven, eight and nine are the same numbers as the BigWin Idle meter edge and meter
        /// layers. They are separate literals, so changing one set does not change the other.
        /// </summary>
        public const int LAYERS_TALLY_METEREDGE1 = 7;
        public const int LAYERS_TALLY_METEREDGE2 = 8;
        public const int LAYERS_TALLY_METER = 9;
        /// <summary>
        /// Two, three and four match the BigWin Enter meter edge and meter layers, again as
        /// separate literals.
        /// </summary>
        public const int LAYERS_TALLYEXIT_METEREDGE1 = 2;
        public const int LAYERS_TALLYEXIT_METEREDGE2 = 3;
        public const int LAYERS_TALLYEXIT_METER = 4;
        /// <summary>
        /// The Main and Col retrigger variants use the same numbers, text on 4 and explosion on 5,
        /// so the explosion sits one layer above the text.
        /// </summary>
        public const int LAYERS_FG_SYM_Main_SubmarineSpins_Retrigger_ATTACH_FG_SubmarineSpins_RetriggerText = 4;
        public const int LAYERS_FG_SYM_Main_SubmarineSpins_Retrigger_ATTACH_PicksRemainExplosionEFX = 5;
        public const int LAYERS_FG_SYM_Col_SubmarineSpins_Retrigger_ATTACH_FG_SubmarineSpins_RetriggerText = 4;
        public const int LAYERS_FG_SYM_Col_SubmarineSpins_Retrigger_ATTACH_PicksRemainExplosionEFX = 5;
        /// <summary>
        /// In the PlusOne variants, text and explosion move to 0 and 1, again the same for Main and
        /// Col and again one apart.
        /// </summary>
        public const int LAYERS_FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_ATTACH_FG_SubmarineSpins_RetriggerText = 0;
        public const int LAYERS_FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_ATTACH_PicksRemainExplosionEFX = 1;
        public const int LAYERS_FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_ATTACH_FG_SubmarineSpins_RetriggerText = 0;
        public const int LAYERS_FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_ATTACH_PicksRemainExplosionEFX = 1;
    }
}
