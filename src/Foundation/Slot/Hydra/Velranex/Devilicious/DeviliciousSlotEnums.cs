/*
 * Collects the fixed numbers the Devilicious slot code indexes by: reel-set, game-mode,
 * bonus-state and symbol ids, a chain of coordinate-slot ids, layer indices, audio sample counts
 * and timing values. The coordinate ids form a chain where each constant is the one before it plus
 * one, ending at COORDS_COUNT. Three static arrays turn a small index (a free-spin scenario, a
 * bonus tile position, a symbol cell) into one of those coordinate or layer ids. Apart from the
 * arrays, every member is a compile-time constant or a readonly point, so there is no call order
 * to follow.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious {
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These IL2CPP options turn off null, array-bounds and divide-by-zero checks only in code
    /// generated for this class. Here that code is just the static initializer that fills the
    /// arrays. Indexing these arrays from other classes keeps whatever checks those classes have.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DeviliciousSlotEnums {
        /// <summary>
        /// Reel-set ids run 0 to 3. REEL_SET_COUNT is one past the last id, so an array sized by it
        /// has one slot per set. A new set needs the next id and a larger count.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_HOTZONE = 1;
        public const int REEL_SET_FREE = 2;
        public const int REEL_SET_FREE_HOTZONE = 3;
        public const int REEL_SET_COUNT = 4;
        public const float BLACK_OUT = 0.6f;
        /// <summary>
        /// DEFAULT_DELAY and HOLD_TALLY_DURATION are float constants set from int literals, which
        /// C# widens implicitly. All the delay and duration values in this class share one time
        /// scale: 150, 500, 2000, and the 2000/1000 sample fades. Changing the unit means rescaling
        /// every one of them.
        /// </summary>
        public const float DEFAULT_DELAY = 150;
        public const float HALF_SECOND_DELAY = 500f;
        public const float HOLD_TALLY_DURATION = 2000;
        public const int MAX_VOLUME = 100;
        /// <summary>
        /// NUM_OF_VISIBLE_SYMBOLS is written out as 15, not computed. It only stays equal to
        /// NUM_OF_REELS times NUM_OF_VISIBLE_ROWS (5 × 3) if all three are edited together. The 15
        /// entries of _iSymbolRectCoordIDs rely on that same grid size.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_VISIBLE_ROWS = 3;
        public const int PAYLINE_COUNT = 30;
        public const int NUM_OF_BONUS_SYMBOLS_FOR_BONUS = 9;
        public const int NUM_OF_SYMBOL_SET = 2;
        public const int NUM_OF_BONUS_SOUND_HIT = 3;
        public const int NUM_OF_VISIBLE_SYMBOLS = 15;
        public const int NUM_OF_BONUS_PICKEM_PRIZE = 3;
        public const int FEATURE_BET = 20;
        
        /// <summary>
        /// The inclusive range 1 to 3 spans three rows, matching NUM_OF_VISIBLE_ROWS. Row index 0
        /// falls outside it, so a visible row r counted from 0 corresponds to row r + 1 in this
        /// numbering.
        /// </summary>
        public const int FIRST_VISIBLE_ROW = 1;
        public const int LAST_VISIBLE_ROW = 3;

        public const float REEL_SPIN_SPEED = .003f;

        /// <summary>
        /// GAME_NONE is -1, below the valid range 0 to GAME_COUNT - 1 (0 to 3). Code that indexes a
        /// GAME_COUNT-sized array must rule it out first.
        /// </summary>
        public const int GAME_NONE = -1;
        public const int GAME_MAIN = 0;
        public const int GAME_FREE_GAME = 1;
        public const int GAME_WHEEL = 2;
        public const int GAME_PICKEM = 3;
        public const int GAME_COUNT = 4;

        /// <summary>
        /// BONUS_NONE is likewise -1. The real bonus ids run 0 to 8, and this class defines no
        /// BONUS_COUNT to size arrays by them.
        /// </summary>
        public const int BONUS_NONE = -1;
        public const int BONUS_FREE_SPINS = 0;
        public const int BONUS_TRANS_IN = 1;
        public const int BONUS_TRANS_OUT = 2;
        public const int BONUS_PICKEM = 3;
        public const int BONUS_WHEEL = 4;
        public const int BONUS_HOTZONE = 5;
        public const int BONUS_BIG_WIN = 6;
        public const int BONUS_END_BIG_WIN = 7;
        public const int BONUS_FIVE_OF_A_KIND = 8;

        // Physical Symbol Ids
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
        public const int SYMBOL_WHEEL = 11;
        public const int SYMBOL_BONUS = 12;
        public const int SYMBOL_WILD_BONUS = 13;
        public const int SYMBOL_HOTZONE = 14;
        public const int SYMBOL_BLANK = 15;

        /// <summary>
        /// SYMBOL_COUNT is 16, one past SYMBOL_BLANK (15). SYMBOL_CLUMP is -1 and so lies outside 0
        /// to 15; it is not a usable index into any array sized by SYMBOL_COUNT.
        /// </summary>
        public const int SYMBOL_COUNT = 16;
        // Virtual Symbol Ids
        public const int SYMBOL_CLUMP = -1;

        // actual FS awarded and corresponding multplier
        public const int FS_SCENARIO_5FS_30CV = 0;
        public const int FS_SCENARIO_7FS_15CV = 1;
        public const int FS_SCENARIO_10FS_20CV = 2;
        public const int FS_SCENARIO_20FS_50CV = 3;
        /// <summary>
        /// The scenario ids 0 to 3 are the positions used by LAYERS_Bonus_TileFade. Reordering them
        /// would change which fade layer each scenario gets.
        /// </summary>
        public const int FS_SCENARIO_COUNT = 4;

        /// <summary>
        /// The array is indexed by an FS_SCENARIO id and returns a tile-fade layer. For example,
        /// FS_SCENARIO_10FS_20CV (2) gives LAYERS_Bonus_TileFade_Bonus_10, which is 8. The
        /// constants it reads are declared further down. That works because const values are fixed
        /// at compile time, so the textual order of declarations has no effect.
        /// </summary>
        public static readonly int[] LAYERS_Bonus_TileFade = new int[] { LAYERS_Bonus_TileFade_Bonus_5, LAYERS_Bonus_TileFade_Bonus_7, LAYERS_Bonus_TileFade_Bonus_10, LAYERS_Bonus_TileFade_Bonus_20 };
        //Bonus Tile Rects Lookup For 6x5
        public static readonly int[] _iReelRectCoordIDs = new int[] { COORDS_Bonus_TileRectA1, COORDS_Bonus_TileRectA2, COORDS_Bonus_TileRectA3, COORDS_Bonus_TileRectA4, COORDS_Bonus_TileRectA5, COORDS_Bonus_TileRectA6,
                                                                     COORDS_Bonus_TileRectB1, COORDS_Bonus_TileRectB2, COORDS_Bonus_TileRectB3, COORDS_Bonus_TileRectB4, COORDS_Bonus_TileRectB5, COORDS_Bonus_TileRectB6,
                                                                     COORDS_Bonus_TileRectC1, COORDS_Bonus_TileRectC2, COORDS_Bonus_TileRectC3, COORDS_Bonus_TileRectC4, COORDS_Bonus_TileRectC5, COORDS_Bonus_TileRectC6,
                                                                     COORDS_Bonus_TileRectD1, COORDS_Bonus_TileRectD2, COORDS_Bonus_TileRectD3, COORDS_Bonus_TileRectD4, COORDS_Bonus_TileRectD5, COORDS_Bonus_TileRectD6,
                                                                     COORDS_Bonus_TileRectF1, COORDS_Bonus_TileRectF2, COORDS_Bonus_TileRectF3, COORDS_Bonus_TileRectF4, COORDS_Bonus_TileRectF5, COORDS_Bonus_TileRectF6 };
        /// <summary>
        /// There are fifteen entries, grouped by trailing digit 1 to 5, with A, B and C inside each
        /// group. Position i therefore holds digit i / 3 + 1 and letter i % 3. Because the particle
        /// constants are declared in the reverse order, the stored value is 57 - i. For example,
        /// position 4 is RectB2 = 53, and position 14 is RectC5 = 43. The field is static but not
        /// readonly, so the array reference can be replaced at runtime.
        /// </summary>
        public static int[] _iSymbolRectCoordIDs = new int[] { COORDS_Sym_Particle_RectA1, COORDS_Sym_Particle_RectB1, COORDS_Sym_Particle_RectC1, COORDS_Sym_Particle_RectA2, COORDS_Sym_Particle_RectB2, COORDS_Sym_Particle_RectC2, COORDS_Sym_Particle_RectA3, COORDS_Sym_Particle_RectB3, COORDS_Sym_Particle_RectC3, COORDS_Sym_Particle_RectA4, COORDS_Sym_Particle_RectB4, COORDS_Sym_Particle_RectC4, COORDS_Sym_Particle_RectA5, COORDS_Sym_Particle_RectB5, COORDS_Sym_Particle_RectC5 };

        /// <summary>
        /// Each COORDS constant is the previous one plus one. Inserting, removing or moving a line
        /// shifts every later id and COORDS_COUNT. Data stored against these ids must be kept in
        /// the same order.
        /// </summary>
        public const int COORDS_Background = 0;
        public const int COORDS_Center_Coordinate = COORDS_Background+1;
        public const int COORDS_TransitionFromTop = COORDS_Center_Coordinate+1;
        public const int COORDS_TransitionFromBottom = COORDS_TransitionFromTop+1;
        /// <summary>
        /// These points are static readonly fields, not part of the COORDS chain, so they do not
        /// shift any ids. All four share x = 0.5. The in-transition moves y from -2 to 2.5. The
        /// out-transition starts at that same 2.5 and ends at -1.0, so the out move begins where
        /// the in move stops.
        /// </summary>
        public static readonly PhantomPoint TRANSITION_IN_START = new PhantomPoint(0.5f, -2);
        public static readonly PhantomPoint TRANSITION_IN_END = new PhantomPoint(0.5f, 2.5f);
        public static readonly PhantomPoint TRANSITION_OUT_START = new PhantomPoint(0.5f, 2.5f);
        public static readonly PhantomPoint TRANSITION_OUT_END = new PhantomPoint(0.5f, -1.0f);
        public const int COORDS_Game_Screen = COORDS_TransitionFromBottom+1;
        /// <summary>
        /// The tile-rect ids are declared from F6 down to A1, taking values 5 up to 34.
        /// _iReelRectCoordIDs lists them in the opposite order, A1 through F6, so position i holds
        /// 34 - i. For example, position 6 is B1 = 28 and position 29 is F6 = 5. The letters are A,
        /// B, C, D and F, with no E, and there are 30 entries in total.
        /// </summary>
        public const int COORDS_Bonus_TileRectF6 = COORDS_Game_Screen+1;
        public const int COORDS_Bonus_TileRectF5 = COORDS_Bonus_TileRectF6+1;
        public const int COORDS_Bonus_TileRectF4 = COORDS_Bonus_TileRectF5+1;
        public const int COORDS_Bonus_TileRectF3 = COORDS_Bonus_TileRectF4+1;
        public const int COORDS_Bonus_TileRectF2 = COORDS_Bonus_TileRectF3+1;
        public const int COORDS_Bonus_TileRectF1 = COORDS_Bonus_TileRectF2+1;
        public const int COORDS_Bonus_TileRectD6 = COORDS_Bonus_TileRectF1+1;
        public const int COORDS_Bonus_TileRectD5 = COORDS_Bonus_TileRectD6+1;
        public const int COORDS_Bonus_TileRectD4 = COORDS_Bonus_TileRectD5+1;
        public const int COORDS_Bonus_TileRectD3 = COORDS_Bonus_TileRectD4+1;
        public const int COORDS_Bonus_TileRectD2 = COORDS_Bonus_TileRectD3+1;
        public const int COORDS_Bonus_TileRectD1 = COORDS_Bonus_TileRectD2+1;
        public const int COORDS_Bonus_TileRectC6 = COORDS_Bonus_TileRectD1+1;
        public const int COORDS_Bonus_TileRectC5 = COORDS_Bonus_TileRectC6+1;
        public const int COORDS_Bonus_TileRectC4 = COORDS_Bonus_TileRectC5+1;
        public const int COORDS_Bonus_TileRectC3 = COORDS_Bonus_TileRectC4+1;
        public const int COORDS_Bonus_TileRectC2 = COORDS_Bonus_TileRectC3+1;
        public const int COORDS_Bonus_TileRectC1 = COORDS_Bonus_TileRectC2+1;
        public const int COORDS_Bonus_TileRectB6 = COORDS_Bonus_TileRectC1+1;
        public const int COORDS_Bonus_TileRectB5 = COORDS_Bonus_TileRectB6+1;
        public const int COORDS_Bonus_TileRectB4 = COORDS_Bonus_TileRectB5+1;
        public const int COORDS_Bonus_TileRectB3 = COORDS_Bonus_TileRectB4+1;
        public const int COORDS_Bonus_TileRectB2 = COORDS_Bonus_TileRectB3+1;
        public const int COORDS_Bonus_TileRectB1 = COORDS_Bonus_TileRectB2+1;
        public const int COORDS_Bonus_TileRectA6 = COORDS_Bonus_TileRectB1+1;
        public const int COORDS_Bonus_TileRectA5 = COORDS_Bonus_TileRectA6+1;
        public const int COORDS_Bonus_TileRectA4 = COORDS_Bonus_TileRectA5+1;
        public const int COORDS_Bonus_TileRectA3 = COORDS_Bonus_TileRectA4+1;
        public const int COORDS_Bonus_TileRectA2 = COORDS_Bonus_TileRectA3+1;
        public const int COORDS_Bonus_TileRectA1 = COORDS_Bonus_TileRectA2+1;
        public const int COORDS_WB_GirlRect = COORDS_Bonus_TileRectA1+1;
        public const int COORDS_WB_WheelRect = COORDS_WB_GirlRect+1;
        /// <summary>
        /// ReelRect5 down to ReelRect1 take ids 37 to 41, so ReelRect n is 42 - n (ReelRect1 = 41).
        /// The two wheel rects before them are 35 and 36, and SymRect after them is 42.
        /// </summary>
        public const int COORDS_ReelRect5 = COORDS_WB_WheelRect+1;
        public const int COORDS_ReelRect4 = COORDS_ReelRect5+1;
        public const int COORDS_ReelRect3 = COORDS_ReelRect4+1;
        public const int COORDS_ReelRect2 = COORDS_ReelRect3+1;
        public const int COORDS_ReelRect1 = COORDS_ReelRect2+1;
        public const int COORDS_SymRect = COORDS_ReelRect1+1;
        /// <summary>
        /// The particle rects take ids 43 (C5) to 57 (A1). That span gives the 57 - i rule used by
        /// _iSymbolRectCoordIDs.
        /// </summary>
        public const int COORDS_Sym_Particle_RectC5 = COORDS_SymRect+1;
        public const int COORDS_Sym_Particle_RectB5 = COORDS_Sym_Particle_RectC5+1;
        public const int COORDS_Sym_Particle_RectA5 = COORDS_Sym_Particle_RectB5+1;
        public const int COORDS_Sym_Particle_RectC4 = COORDS_Sym_Particle_RectA5+1;
        public const int COORDS_Sym_Particle_RectB4 = COORDS_Sym_Particle_RectC4+1;
        public const int COORDS_Sym_Particle_RectA4 = COORDS_Sym_Particle_RectB4+1;
        public const int COORDS_Sym_Particle_RectC3 = COORDS_Sym_Particle_RectA4+1;
        public const int COORDS_Sym_Particle_RectB3 = COORDS_Sym_Particle_RectC3+1;
        public const int COORDS_Sym_Particle_RectA3 = COORDS_Sym_Particle_RectB3+1;
        public const int COORDS_Sym_Particle_RectC2 = COORDS_Sym_Particle_RectA3+1;
        public const int COORDS_Sym_Particle_RectB2 = COORDS_Sym_Particle_RectC2+1;
        public const int COORDS_Sym_Particle_RectA2 = COORDS_Sym_Particle_RectB2+1;
        public const int COORDS_Sym_Particle_RectC1 = COORDS_Sym_Particle_RectA2+1;
        public const int COORDS_Sym_Particle_RectB1 = COORDS_Sym_Particle_RectC1+1;
        public const int COORDS_Sym_Particle_RectA1 = COORDS_Sym_Particle_RectB1+1;
        /// <summary>
        /// HotZoneRect5 to HotZoneRect1 are 58 to 62, and the clip rect is 63. The four font rects
        /// then take 64 to 67.
        /// </summary>
        public const int COORDS_HotZoneRect5 = COORDS_Sym_Particle_RectA1+1;
        public const int COORDS_HotZoneRect4 = COORDS_HotZoneRect5+1;
        public const int COORDS_HotZoneRect3 = COORDS_HotZoneRect4+1;
        public const int COORDS_HotZoneRect2 = COORDS_HotZoneRect3+1;
        public const int COORDS_HotZoneRect1 = COORDS_HotZoneRect2+1;
        public const int COORDS_HotZoneClipRect = COORDS_HotZoneRect1+1;
        public const int COORDS_TransitionFreeSpinsFontRect = COORDS_HotZoneClipRect + 1;
        public const int COORDS_TransitionValueFontRect = COORDS_TransitionFreeSpinsFontRect + 1;
        public const int COORDS_BigWinFontRect = COORDS_TransitionValueFontRect + 1;
        public const int COORDS_CongratsFontRect = COORDS_BigWinFontRect + 1;
        /// <summary>
        /// COORDS_COUNT works out to 68, one past CongratsFontRect (67). An array sized by it has a
        /// slot for every id from 0 upward.
        /// </summary>
        public const int COORDS_COUNT = COORDS_CongratsFontRect+1;

        /**
          Layers
        */
        public const int LAYERS_ATTACH_VFX_Swirl = 0;
        /// <summary>
        /// Layer values repeat across names: Swirl and Burst are both 0, and several others are 1,
        /// 6, 8 or 9. These are not unique ids. Two of them with the same value cannot both be case
        /// labels in one switch, and they cannot serve as distinct dictionary keys.
        /// </summary>
        public const int LAYERS_ATTACH_VFX_Burst = 0;
        public const int LAYERS_ATTACH_VFX_Heart01 = 1;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_ATTACH_HeartVFX03 = 6;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_ATTACH_HeartVFX02 = 6;
        public const int LAYERS_IP_Symbols_BG_Sym_Wild_ATTACH_HeartVFX02 = 1;
        public const int LAYERS_IP_Symbols_FG_Sym_Wild_ATTACH_HeartVFX02 = 1;
        public const int LAYERS_IP_Symbols_FG_Sym_A_ATTACH_HeartVFX03 = 3;
        public const int LAYERS_IP_Symbols_BG_Sym_A_ATTACH_HeartVFX01 = 3;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWildTrans_ATTACH_HeartVFX02 = 6;
        public const int LAYERS_IP_Symbols_BG_Sym_WildTrans_ATTACH_HeartVFX02 = 1;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_ATTACH_HeartVFX02 = 4;
        public const int LAYERS_IP_Symbols_Sym_FreeGamesWild_ATTACH_HeartVFX02 = 2;
        public const int LAYERS_IP_Symbols_Sym_FreeGames_ATTACH_HeartVFX02 = 2;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWildTrans_ATTACH_HeartVFX03 = 12;
        public const int LAYERS_IP_Symbols_FG_Sym_WildTrans_ATTACH_HeartVFX02 = 1;
        public const int LAYERS_SymAnimations_FG_Sym_Glow = 2;
        public const int LAYERS_SymAnimations_BG_Sym_Glow = 2;
        public const int LAYERS_IP_Symbols_Sym_FreeGamesWild_COLOR_WildOutline = 21;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_Sym_Wheel = 0;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_BG_BonusWheelShadow01 = 12;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_Sym_Logo = 0;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_Sym_LogoWild = 1;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_LogoHeartWild = 5;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_LogoHeart = 6;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_WildText = 14;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_LogoShine01 = 15;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_LogoShine02 = 16;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_LogoFlowersWild1 = 8;
        public const int LAYERS_IP_Symbols_BG_Sym_LogoWild_BG_LogoFlowersWild2 = 9;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_BG_LogoShine02 = 26;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_BG_LogoShine01 = 25;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_FG_WildText = 24;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_FG_Sym_LogoWild = 1;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_FG_LogoFlowers02 = 18;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_FG_LogoFlowers03 = 19;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_FG_LogoFlowers04 = 20;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_FG_LogoFlowers05 = 21;
        public const int LAYERS_IP_Symbols_FG_Sym_LogoWild_FG_Sym_Logo = 0;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_Sym_WheelWild = 1;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_BG_BonusWheelShadow02 = 13;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_COLOR_WildOutline = 22;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_FG_WildPinkBlackText = 23;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_BG_LogoShine01 = 24;
        public const int LAYERS_IP_Symbols_Sym_WheelWild_BG_LogoShine02 = 25;
        /// <summary>
        /// The tile-fade layers Bonus_5, 7, 10 and 20 hold 6, 9, 8 and 7, not values in scenario
        /// order. LAYERS_Bonus_TileFade is what puts them in scenario order. The attach layer (5)
        /// and the purple fade (3) are kept separate from those four.
        /// </summary>
        public const int LAYERS_Bonus_TileFade_ATTACH_BonusTileFadeEFX = 5;
        public const int LAYERS_Celebrations_BigWinIntro01_ATTACH_BigWinIntro01EFX = 0;
        public const int LAYERS_Celebrations_BigWinIntro01_ATTACH_BigWinIntro02EFX = 3;
        public const int LAYERS_Celebrations_BigWinIntro02_ATTACH_BigWinIntro02EFX = 8;
        public const int LAYERS_Celebrations_BigWinIntro02_ATTACH_BigWinFontRect = 17;
        public const int LAYERS_Celebrations_Congratulations_ATTACH_CongratulationsIntroEFX = 8;
        public const int LAYERS_Celebrations_Congratulations_ATTACH_CongratsFontRect = 9;
        public const int LAYERS_Celebrations_FiveofaKind_ATTACH_FiveofakindEFX = 9;
        public const int LAYERS_Transition_BonusToFG_Trans_Heart = 4;
        public const int LAYERS_Transition_BonusToFG_ATTACH_TransitionValueFontRect = 15;
        public const int LAYERS_Transition_BonusToFG_ATTACH_TransitionFreeSpinsFontRect = 16;
        public const int LAYERS_Transition_BonusToFG_ATTACH_TransitionEFX = 17;
        public const int LAYERS_ReelFrames_ReelFrame_ReelFrame_Boarder_R = 1;
        public const int LAYERS_ReelFrames_ReelFrame_ReelFrame_Boarder_L = 2;
        public const int LAYERS_ReelFrames_ReelFrame_ReelFrame_Boarder_B = 3;
        public const int LAYERS_ReelFrames_ReelFrame_ReelFrame_Boarder_T = 4;
        public const int LAYERS_Bonus_TileFade_Bonus_5 = 6;
        public const int LAYERS_Bonus_TileFade_Bonus_20 = 7;
        public const int LAYERS_Bonus_TileFade_Bonus_10 = 8;
        public const int LAYERS_Bonus_TileFade_Bonus_7 = 9;
        public const int LAYERS_Bonus_TileFade_Bonus_FadePurple = 3;
        public const int LAYERS_ReelFrames_WB_WheelInner_ATTACH_AEcompSelectWedge = 2;
        public const int LAYERS_ReelFrames_WB_SelectWedge_ATTACH_WheelSelectGlowA = 0;
        public const int LAYERS_ReelFrames_WB_SelectWedge_ATTACH_WheelSelectGlowB = 1;
        public const int LAYERS_ReelFrames_WB_SelectWedge_ATTACH_WheelSelectGlowC = 2;

        /// <summary>
        /// These counts give how many variants each sound group has: 1 stinger, 5 bang-up and 5
        /// reel-spin. Any array or random pick over a group must stay within 0 to count - 1.
        /// </summary>
        public const int STINGER_SAMPLE_COUNT = 1;
        public const int BANGUP_SAMPLE_COUNT = 5;
        public const int REEL_SPIN_SAMPLE_COUNT = 5;

        /// <summary>
        /// NUM_BONUS_HIT_SAMPLE and PICKEM_HIT_SAMPLE_COUNT are both 3, as is
        /// NUM_OF_BONUS_SOUND_HIT. They are separate constants, so changing one does not change the
        /// others.
        /// </summary>
        public const int NUM_BONUS_HIT_SAMPLE = 3;
        public const int PICKEM_HIT_SAMPLE_COUNT = 3;
        /// <summary>
        /// The background fade has its own delay of 2000 and duration of 1000, on the same time
        /// scale as the other delays here.
        /// </summary>
        public const float SAMPLE_BACKGROUND_FADE_DELAY = 2000;
        public const float SAMPLE_BACKGROUND_FADE_DURATION = 1000;

        /// <summary>
        /// TRANSITION_DURATION of 2000 uses the same time scale as HOLD_TALLY_DURATION. It is
        /// independent of the TRANSITION points above, which give positions rather than times.
        /// </summary>
        public const float TRANSITION_DURATION = 2000f;
    }
}
