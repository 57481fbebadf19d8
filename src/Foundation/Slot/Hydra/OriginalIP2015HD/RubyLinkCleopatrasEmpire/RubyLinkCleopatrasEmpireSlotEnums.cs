/*
 * Holds the fixed integer ids and sizes shared by this slot game: reel set indices, symbol ids and
 * their group counts, grid dimensions, wild row codes, bonus, jackpot and substate ids, animation
 * layer indices and sound counts. It has no state or methods, so callers read the constants
 * directly. Several counts are defined to bound the ranges of the ids listed above them.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkCleopatrasEmpire {
    /// <summary>
    /// These options turn off the divide-by-zero, null and array bounds checks that IL2CPP would
    /// otherwise generate for this class's code.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public sealed class RubyLinkCleopatrasEmpireSlotEnums {
        /// <summary>
        /// Being const, each value is copied at compile time into the code that reads it, so a
        /// change takes effect only where that code is rebuilt.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_RUBY_LINK = 2;
        /// <summary>
        /// These counts bound loops over reel set ids starting at 0: a loop below
        /// REEL_SET_COUNT_NO_RUBY_LINK visits only MAIN and FREE, while REEL_SET_COUNT_ALL also
        /// reaches RUBY_LINK at 2.
        /// </summary>
        public const int REEL_SET_COUNT_NO_RUBY_LINK = 2;
        public const int REEL_SET_COUNT_ALL = 3;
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
        /// <summary>
        /// GRAND to MINI keep the same order as JACKPOT_GRAND to JACKPOT_MINI, so subtracting 11
        /// turns one into the other, e.g. MINOR 13 - 11 = 2 = JACKPOT_MINOR.
        /// </summary>
        public const int SYMBOL_FEATURE_GRAND = 11;
        public const int SYMBOL_FEATURE_MAJOR = 12;
        public const int SYMBOL_FEATURE_MINOR = 13;
        public const int SYMBOL_FEATURE_MINI = 14;
        public const int SYMBOL_FEATURE_5000 = 15;
        public const int SYMBOL_FEATURE_2500 = 16;
        public const int SYMBOL_FEATURE_2000 = 17;
        public const int SYMBOL_FEATURE_1500 = 18;
        public const int SYMBOL_FEATURE_1000 = 19;
        public const int SYMBOL_FEATURE_500 = 20;
        public const int SYMBOL_FEATURE_400 = 21;
        public const int SYMBOL_FEATURE_300 = 22;
        public const int SYMBOL_FEATURE_200 = 23;
        public const int SYMBOL_FEATURE_150 = 24;
        public const int SYMBOL_FEATURE_100 = 25;
        public const int SYMBOL_FEATURE_50 = 26;
        /// <summary>
        /// SYMBOL_FEATURE equals SYMBOL_COUNT at 27, so it sits one past the last counted id rather
        /// than inside the counted range.
        /// </summary>
        public const int SYMBOL_FEATURE = 27;
        /// <summary>
        /// 11 non-feature ids (WILD 0 to BONUS 10) plus 16 feature ids (GRAND 11 to FEATURE_50 at
        /// 26) make SYMBOL_COUNT 27.
        /// </summary>
        public const int SYMBOL_COUNT_NON_FEATURE = 11;
        public const int SYMBOL_COUNT_FEATURE = 16;
        public const int SYMBOL_COUNT = 27;
        /// <summary>
        /// Art indices form a range of SYMBOL_ART_COUNT entries, 0 to 15, and the feature art index
        /// takes the last of them.
        /// </summary>
        public const int SYMBOL_FEATURE_ART_INDEX = 15;
        public const int SYMBOL_ART_COUNT = 16;
        public const int BUNDLE_INDEX = 0;
        public const int NUM_REELS = 5;
        public const int NUM_ROWS = 3;
        public const int NUM_VISIBLE_ROWS = 3;
        public const int NUM_PAYLINES = 50;
        public const int MAX_NUM_BONUS_SYMBOLS = 5;
        public const int NUM_INITIAL_FREE_SPINS = 6;
        public const int NUM_SYMBOLS_TO_TRIGGER_FEATURE = 6;
        public const int WILD_SINGLE_A = 0;
        public const int WILD_SINGLE_B = 1;
        public const int WILD_DOUBLE = 2;
        public const int WILD_TRIPLE = 3;
        /// <summary>
        /// Counts the four wild variants, ids 0 to 3.
        /// </summary>
        public const int WILD_SYM_COUNT = 4;
        /// <summary>
        /// Row codes combine by addition: each multi-row value is the sum of its single-row values,
        /// e.g. rows 1 and 3 give 1 + 9 = 10 and all three rows give 1 + 4 + 9 = 14, and the seven
        /// results are all distinct.
        /// </summary>
        public const int WILD_SYM_ROW_1 = 1;
        public const int WILD_SYM_ROW_2 = 4;
        public const int WILD_SYM_ROW_3 = 9;
        public const int WILD_SYM_ROW_1_2 = 5;
        public const int WILD_SYM_ROW_1_3 = 10;
        public const int WILD_SYM_ROW_2_3 = 13;
        public const int WILD_SYM_ROW_1_2_3 = 14;
        public const int NUM_REQUIRED_SYMS_FOR_RUBY_LINK = 6;
        public const int NUM_RESPINS_FOR_RUBY_LINK = 3;
        public const int CELEBRATIONS_MICRO_PAY_SOUND_COUNT = 1;
        public const int CELEBRATIONS_SMALL_PAY_SOUND_COUNT = 3;
        public const int CELEBRATIONS_COUNTER_LOOP_SOUND_COUNT = 3;
        public const int CELEBRATIONS_SMALL_JACK_LOOP_SOUND_COUNT = 1;
        public const int CELEBRATIONS_LARGE_JACK_LOOP_SOUND_COUNT = 1;
        public const int CELEBRATIONS_STINGER_SOUND_COUNT = 1;
        public const int BONUS_ID_FREE_SPINS = 0;
        public const int BONUS_ID_FREE_SPINS_TRANS_IN = 1;
        public const int BONUS_ID_FREE_SPINS_TRANS_OUT = 2;
        public const int BONUS_ID_RETRIGGER = 3;
        public const int BONUS_ID_RUBY_LINK = 4;
        /// <summary>
        /// JACKPOT_NONE is -1, outside the 0 to 3 range of real jackpots, so it cannot be used as
        /// an index into that range.
        /// </summary>
        public const int JACKPOT_NONE = -1;
        public const int JACKPOT_GRAND = 0;
        public const int JACKPOT_MAJOR = 1;
        public const int JACKPOT_MINOR = 2;
        public const int JACKPOT_MINI = 3;
        /// <summary>
        /// Transition substates step by one through enter, idle and exit, using the 100s for the
        /// way in and the 200s for the way out; -1 marks no substate.
        /// </summary>
        public const int SUBSTATE_INVALID = -1;
        public const int SUBSTATE_TRANS_IN_ENTER = 100;
        public const int SUBSTATE_TRANS_IN_IDLE = 101;
        public const int SUBSTATE_TRANS_IN_EXIT = 102;
        public const int SUBSTATE_TRANS_OUT_ENTER = 200;
        public const int SUBSTATE_TRANS_OUT_IDLE = 201;
        public const int SUBSTATE_TRANS_OUT_EXIT = 202;
        /// <summary>
        /// Each LAYERS value is a layer index within the animation named in the constant, and the
        /// number at the end of each name matches its value.
        /// </summary>
        public const int LAYERS_IM_RubyLinkNeptunesDynasty_ATTACH_IM_RubyLinkNeptunesDynastyEFX_6 = 6;
        public const int LAYERS_Sym_A_Pay_ATTACH_SymAParticles_1 = 1;
        public const int LAYERS_Sym_B_Pay_ATTACH_SymbolBubbles_0 = 0;
        public const int LAYERS_Sym_C_Pay_ATTACH_SymbolBubbles_0 = 0;
        public const int LAYERS_Sym_D_Pay_ATTACH_SymbolBubbles_0 = 0;
        public const int LAYERS_Sym_Feat_Land_ATTACH_Sym_Feat_EFX_6 = 6;
        public const int LAYERS_Sym_Feat_Land_Feat_Grand_2 = 2;
        public const int LAYERS_Sym_Feat_Land_Feat_Major_3 = 3;
        public const int LAYERS_Sym_Feat_Land_Feat_Minor_4 = 4;
        public const int LAYERS_Sym_Feat_Land_Feat_Mini_5 = 5;
        /// <summary>
        /// FeatFont at 21 is the last valid index below LAYERS_Sym_Feat_Land_COUNT of 22.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_ATTACH_FeatFont_21 = 21;
        public const int LAYERS_Sym_Feat_Land_COUNT = 22;
        public const int LAYERS_FG_Bkg_Waves_ATTACH_FG_Bkg_WavesEFX_4 = 4;
        public const int LAYERS_FG_Intro_Enter_ATTACH_FG_Bkg_0 = 0;
        public const int LAYERS_FG_Intro_Enter_ATTACH_BG_Bkg_1 = 1;
        public const int LAYERS_FG_Intro_Enter_ATTACH_TransitionEFX_3 = 3;
        public const int LAYERS_FG_Intro_Idle_ATTACH_FG_Idle_EFX_4 = 4;
        public const int LAYERS_FG_Outro_Enter_ATTACH_FG_Outro_Idle_EFX_8 = 8;
        public const int LAYERS_FG_Outro_Enter_ATTACH_TallyFontRect_11 = 11;
        public const int LAYERS_FG_Outro_Enter_ATTACH_FG_Outro_Enter_EFX_15 = 15;
        public const int LAYERS_FG_Outro_Exit_ATTACH_FG_Outro_Exit_EFX_0 = 0;
        public const int LAYERS_FG_Outro_Exit_ATTACH_FG_Outro_Idle_EFX_9 = 9;
        public const int LAYERS_FG_Outro_Exit_ATTACH_TallyFontRect_10 = 10;
        public const int LAYERS_Retrigger_Retrigger_ATTACH_RetriggerEFX_5 = 5;
        public const int LAYERS_FG_Sym_Wild_Pay_ATTACH_Sym_0 = 0;
        public const int LAYERS_FG_Sym_Wild_Pay_ATTACH_FGWildPayEFX_1 = 1;
        public const int LAYERS_Sym_Bns_Land_ATTACH_Sym_Bns_Land_EFX_2 = 2;
        public const int LAYERS_Sym_Bns_Pay_ATTACH_Sym_Bns_Pay_EFX_2 = 2;
        public const int LAYERS_Sym_Bns_Pay_ATTACH_Sym_Bns_Pay02_EFX_12 = 12;
        public const int LAYERS_Sym_Wild_Pay_ATTACH_Sym_Wild_EFX_7 = 7;
        public const int LAYERS_Sym_2Wild_Pay_ATTACH_Sym_Wild_EFX_7 = 7;
        public const int LAYERS_Sym_3Wild_Pay_ATTACH_Sym_Wild_EFX_7 = 7;
        public const int CHEAT_PICKEM_WINDOW_ID_FEATURE_SYMBOL_SELECTION = 0;
    }
}
