namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkNeptunesDynasty
{
    /// <summary>
    /// This class provides various enums in our slot implementation. To use, include the following line as a preprocessor
    /// </summary>
    /// <example>
    /// using static RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkNeptunesDynasty.RubyLinkNeptunesDynastySlotEnums;
    /// </example>
    public sealed class RubyLinkNeptunesDynastySlotEnums
    {
        /// <summary>
        /// The main reel set.
        /// </summary>
        public const int REEL_SET_MAIN = 0;

        /// <summary>
        /// The free spins reel set.
        /// </summary>
        public const int REEL_SET_FREE = 1;

        /// <summary>
        /// The Ruby Link reel set.
        /// </summary>
        public const int REEL_SET_RUBY_LINK = 2;

        /// <summary>
        /// The count of reel sets without the Ruby Link reel set.
        /// </summary>
        public const int REEL_SET_COUNT_NO_RUBY_LINK = REEL_SET_RUBY_LINK;

        /// <summary>
        /// The count of all reel sets.
        /// </summary>
        public const int REEL_SET_COUNT_ALL = REEL_SET_RUBY_LINK + 1;
        
        /// <summary>
        /// The wild symbol.
        /// </summary>
        public const int SYMBOL_WILD = 0;

        /// <summary>
        /// The A symbol.
        /// </summary>
        public const int SYMBOL_A = 1;

        /// <summary>
        /// The B symbol.
        /// </summary>
        public const int SYMBOL_B = 2;

        /// <summary>
        /// The C symbol.
        /// </summary>
        public const int SYMBOL_C = 3;

        /// <summary>
        /// The D symbol.
        /// </summary>
        public const int SYMBOL_D = 4;

        /// <summary>
        /// The E symbol.
        /// </summary>
        public const int SYMBOL_E = 5;

        /// <summary>
        /// The F symbol.
        /// </summary>
        public const int SYMBOL_F = 6;

        /// <summary>
        /// The G symbol.
        /// </summary>
        public const int SYMBOL_G = 7;

        /// <summary>
        /// The H symbol.
        /// </summary>
        public const int SYMBOL_H = 8;

        /// <summary>
        /// The I symbol.
        /// </summary>
        public const int SYMBOL_I = 9;

        /// <summary>
        /// The bonus symbol.
        /// </summary>
        public const int SYMBOL_BONUS = 10;

        /// <summary>
        /// The grand symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_GRAND = 11;

        /// <summary>
        /// The major symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_MAJOR = 12;

        /// <summary>
        /// The minor symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_MINOR = 13;

        /// <summary>
        /// The mini symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_MINI = 14;

        /// <summary>
        /// The 5000 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_5000 = 15;

        /// <summary>
        /// The 2500 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_2500 = 16;

        /// <summary>
        /// The 2000 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_2000 = 17;

        /// <summary>
        /// The 1500 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_1500 = 18;

        /// <summary>
        /// The 1000 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_1000 = 19;

        /// <summary>
        /// The 500 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_500 = 20;

        /// <summary>
        /// The 400 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_400 = 21;

        /// <summary>
        /// The 300 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_300 = 22;

        /// <summary>
        /// The 200 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_200 = 23;

        /// <summary>
        /// The 150 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_150 = 24;

        /// <summary>
        /// The 100 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_100 = 25;

        /// <summary>
        /// The 50 symbol.
        /// </summary>
        public const int SYMBOL_FEATURE_50 = 26;
        
        /// <summary>
        /// All feature symbols.
        /// </summary>
        public const int SYMBOL_FEATURE = SYMBOL_FEATURE_50 + 1;
        
        /// <summary>
        /// Count of all non-feature symbols.
        /// </summary>
        public const int SYMBOL_COUNT_NON_FEATURE = SYMBOL_BONUS + 1;

        /// <summary>
        /// Count of all feature symbols.
        /// </summary>
        public const int SYMBOL_COUNT_FEATURE = SYMBOL_FEATURE_50 - SYMBOL_FEATURE_GRAND + 1;

        /// <summary>
        /// Total symbol count.
        /// </summary>
        public const int SYMBOL_COUNT = SYMBOL_COUNT_NON_FEATURE + SYMBOL_COUNT_FEATURE;

        /// <summary>
        /// The index of the art for the feature symbol in the visual symbols list.
        /// </summary>
        public const int SYMBOL_FEATURE_ART_INDEX = 15;

        /// <summary>
        /// The total amount of symbols art.
        /// </summary>
        public const int SYMBOL_ART_COUNT = SYMBOL_FEATURE_ART_INDEX + 1;

        /// <summary>
        /// The index for the bundle that contains the bonus wrapper.
        /// </summary>
        public const int BUNDLE_INDEX = 0;

        /// <summary>
        /// The total number of reels.
        /// </summary>
        public const int NUM_REELS = 5;

        /// <summary>
        /// The total number of rows.
        /// </summary>
        public const int NUM_ROWS = 3;

        /// <summary>
        /// The number of rows that are visible on the reels.
        /// </summary>
        public const int NUM_VISIBLE_ROWS = 3;

        /// <summary>
        /// The total number of paylines.
        /// </summary>
        public const int NUM_PAYLINES = 50;

        /// <summary>
        /// Maximum number of bonus symbols allowed on the screen at the same time.
        /// </summary>
        public const int MAX_NUM_BONUS_SYMBOLS = NUM_REELS;

        /// <summary>
        /// Total number of free spins.
        /// </summary>
        public const int NUM_INITIAL_FREE_SPINS = 6;

        /// <summary>
        /// The number of bonus symbols required to trigger the feature.
        /// </summary>
        public const int NUM_SYMBOLS_TO_TRIGGER_FEATURE = 6;

        /// <summary>
        /// The wild field representing one wild on row 1.
        /// </summary>
        public const int WILD_SINGLE_A = 0;

        /// <summary>
        /// The wild field representing one wild on row 2.
        /// </summary>
        public const int WILD_SINGLE_B = 1;

        /// <summary>
        /// The wild field representing two wilds.
        /// </summary>
        public const int WILD_DOUBLE = 2;

        /// <summary>
        /// The wild field representing three wilds.
        /// </summary>
        public const int WILD_TRIPLE = 3;

        /// <summary>
        /// The number of possible wild pays.
        /// </summary>
        public const int WILD_SYM_COUNT = 4;

        /// <summary>
        /// The symbol for a wild-only pay in row 1.
        /// </summary>
        public const int WILD_SYM_ROW_1 = 1;

        /// <summary>
        /// The symbol for a wild-only pay in row 2.
        /// </summary>
        public const int WILD_SYM_ROW_2 = 4;

        /// <summary>
        /// The symbol for a wild-only pay in row 3.
        /// </summary>
        public const int WILD_SYM_ROW_3 = 9;

        /// <summary>
        /// The symbol for a wild-only pay in rows 1 and 2.
        /// </summary>
        public const int WILD_SYM_ROW_1_2 = 5;

        /// <summary>
        /// The symbol for a wild-only pay in rows 1 and 3.
        /// </summary>
        public const int WILD_SYM_ROW_1_3 = 10;

        /// <summary>
        /// The symbol for a wild-only pay in rows 2 and 3.
        /// </summary>
        public const int WILD_SYM_ROW_2_3 = 13;

        /// <summary>
        /// The symbol for a wild-only pay in rows 1, 2, and 3.
        /// </summary>
        public const int WILD_SYM_ROW_1_2_3 = 14;

        /// <summary>
        /// The number of symbols required to trigger the Ruby Link.
        /// </summary>
        public const int NUM_REQUIRED_SYMS_FOR_RUBY_LINK = 6;
        
        /// <summary>
        /// The number of times respin is played in the Ruby Link.
        /// </summary>
        public const int NUM_RESPINS_FOR_RUBY_LINK = 3;

        /// <summary>
        /// Number of sound variants for the micro pay celebration. At 1 there is a single clip, so
        /// the only valid variant index is 0. Raising it means more clips must be available at
        /// indices 0 to count minus 1.
        /// </summary>
        public const int CELEBRATIONS_MICRO_PAY_SOUND_COUNT = 1;

        /// <summary>
        /// Number of sound variants for the small pay celebration. At 3, the valid variant indices
        /// are 0, 1 and 2. Any code that picks or cycles a variant by this count relies on that
        /// many clips being present.
        /// </summary>
        public const int CELEBRATIONS_SMALL_PAY_SOUND_COUNT = 3;

        /// <summary>
        /// Number of sound variants for the looping counter sound played while a win is counted up.
        /// At 3, the valid indices are 0 to 2. It is kept apart from the small pay count, so the
        /// two can change independently even though both are 3 now.
        /// </summary>
        public const int CELEBRATIONS_COUNTER_LOOP_SOUND_COUNT = 3;

        /// <summary>
        /// Number of loop sound variants for the small jackpot celebration. At 1, the only valid
        /// index is 0. Any selection that depends on this count always resolves to that single
        /// loop.
        /// </summary>
        public const int CELEBRATIONS_SMALL_JACK_LOOP_SOUND_COUNT = 1;

        /// <summary>
        /// Number of loop sound variants for the large jackpot celebration. At 1, the only valid
        /// index is 0. It is kept apart from the small jackpot loop count, so either can gain
        /// variants without affecting the other.
        /// </summary>
        public const int CELEBRATIONS_LARGE_JACK_LOOP_SOUND_COUNT = 1;

        /// <summary>
        /// Number of stinger sound variants played as a closing accent to a celebration. At 1, the
        /// only valid index is 0. The value must stay at least 1 wherever it is used as a count to
        /// choose from, because with 0 there is no valid index.
        /// </summary>
        public const int CELEBRATIONS_STINGER_SOUND_COUNT = 1;
        /// <summary>
        /// The index of the free spins bonus.
        /// </summary>
        public const int BONUS_ID_FREE_SPINS = 0;

        /// <summary>
        /// The index of the free spins transition in bonus.
        /// </summary>
        public const int BONUS_ID_FREE_SPINS_TRANS_IN = 1;

        /// <summary>
        /// The index of the free spins transition out bonus.
        /// </summary>
        public const int BONUS_ID_FREE_SPINS_TRANS_OUT = 2;

        /// <summary>
        /// The index of the free spins retrigger bonus.
        /// </summary>
        public const int BONUS_ID_RETRIGGER = 3;

        /// <summary>
        /// The index of the Ruby Link bonus.
        /// </summary>
        public const int BONUS_ID_RUBY_LINK = 4;
        
        /// <summary>
        /// Value for when no jackpot is triggered.
        /// </summary>
        public const int JACKPOT_NONE = -1;

        /// <summary>
        /// Value for when grand jackpot is triggered.
        /// </summary>
        public const int JACKPOT_GRAND = 0;

        /// <summary>
        /// Value for when major jackpot is triggered.
        /// </summary>
        public const int JACKPOT_MAJOR = 1;

        /// <summary>
        /// Value for when minor jackpot is triggered.
        /// </summary>
        public const int JACKPOT_MINOR = 2;

        /// <summary>
        /// Value for when mini jackpot is triggered.
        /// </summary>
        public const int JACKPOT_MINI = 3;

        /// <summary>
        /// Value for when the substate is invalid.
        /// </summary>
        public const int SUBSTATE_INVALID = -1;

        /// <summary>
        /// Value for when the substate is transition in enter.
        /// </summary>
        public const int SUBSTATE_TRANS_IN_ENTER = 100;

        /// <summary>
        /// Value for when the substate is transition in idle.
        /// </summary>
        public const int SUBSTATE_TRANS_IN_IDLE = 101;

        /// <summary>
        /// Value for when the substate is transition in exit.
        /// </summary>
        public const int SUBSTATE_TRANS_IN_EXIT = 102;

        /// <summary>
        /// Value for when the substate is transition out enter.
        /// </summary>
        public const int SUBSTATE_TRANS_OUT_ENTER = 200;

        /// <summary>
        /// Value for when the substate is transition out idle.
        /// </summary>
        public const int SUBSTATE_TRANS_OUT_IDLE = 201;

        /// <summary>
        /// Value for when the substate is transition out exit.
        /// </summary>
        public const int SUBSTATE_TRANS_OUT_EXIT = 202;

        /// <summary>
        /// The index of the RubyLinkNeptunesDynasty_ATTACH_RubyLinkNeptunesDynastyEFX_6 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_IM_RubyLinkNeptunesDynasty_ATTACH_IM_RubyLinkNeptunesDynastyEFX_6 = 6;

        /// <summary>
        /// The index of the Sym_A_Pay_ATTACH_SymAParticles_1 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_A_Pay_ATTACH_SymAParticles_1 = 1;

        /// <summary>
        /// The index of the Sym_B_Pay_ATTACH_SymbolBubbles_0 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_B_Pay_ATTACH_SymbolBubbles_0 = 0;

        /// <summary>
        /// The index of the Sym_C_Pay_ATTACH_SymbolBubbles_0 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_C_Pay_ATTACH_SymbolBubbles_0 = 0;

        /// <summary>
        /// The index of the Sym_D_Pay_ATTACH_SymbolBubbles_0 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_D_Pay_ATTACH_SymbolBubbles_0 = 0;

        /// <summary>
        /// The index of the Sym_Feat_Land_ATTACH_Sym_Feat_EFX_6 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_ATTACH_Sym_Feat_EFX_6 = 6;

        /// <summary>
        /// The index of the Sym_Feat_Land_Feat_Grand_2 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_Feat_Grand_2 = 2;

        /// <summary>
        /// The index of the Sym_Feat_Land_Feat_Major_3 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_Feat_Major_3 = 3;

        /// <summary>
        /// The index of the Sym_Feat_Land_Feat_Minor_4 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_Feat_Minor_4 = 4;

        /// <summary>
        /// The index of the Sym_Feat_Land_Feat_Mini_5 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_Feat_Mini_5 = 5;

        /// <summary>
        /// The index of the Sym_Feat_Land_ATTACH_FeatFont_21 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_ATTACH_FeatFont_21 = 21;

        /// <summary>
        /// Counter for all elements on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Feat_Land_COUNT = 22;

        /// <summary>
        /// The index of the FG_Bkg_Waves_ATTACH_FG_Bkg_WavesEFX_4 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Bkg_Waves_ATTACH_FG_Bkg_WavesEFX_4 = 4;

        /// <summary>
        /// The index of the FG_Intro_Enter_ATTACH_FG_Bkg_0 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Intro_Enter_ATTACH_FG_Bkg_0 = 0;

        /// <summary>
        /// The index of the FG_Intro_Enter_ATTACH_BG_Bkg_1 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Intro_Enter_ATTACH_BG_Bkg_1 = 1;

        /// <summary>
        /// The index of the FG_Intro_Enter_ATTACH_TransitionEFX_3 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Intro_Enter_ATTACH_TransitionEFX_3 = 3;

        /// <summary>
        /// The index of the FG_Intro_Idle_ATTACH_FG_Idle_EFX_4 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Intro_Idle_ATTACH_FG_Idle_EFX_4 = 4;

        /// <summary>
        /// The index of the FG_Outro_Enter_ATTACH_FG_Outro_Idle_EFX_8 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Outro_Enter_ATTACH_FG_Outro_Idle_EFX_8 = 8;

        /// <summary>
        /// The index of the FG_Outro_Enter_ATTACH_TallyFontRect_11 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Outro_Enter_ATTACH_TallyFontRect_11 = 11;

        /// <summary>
        /// The index of the FG_Outro_Enter_ATTACH_FG_Outro_Enter_EFX_15 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Outro_Enter_ATTACH_FG_Outro_Enter_EFX_15 = 15;

        /// <summary>
        /// The index of the FG_Outro_Exit_ATTACH_FG_Outro_Exit_EFX_0 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Outro_Exit_ATTACH_FG_Outro_Exit_EFX_0 = 0;

        /// <summary>
        /// The index of the FG_Outro_Exit_ATTACH_FG_Outro_Idle_EFX_9 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Outro_Exit_ATTACH_FG_Outro_Idle_EFX_9 = 9;

        /// <summary>
        /// The index of the FG_Outro_Exit_ATTACH_TallyFontRect_10 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Outro_Exit_ATTACH_TallyFontRect_10 = 10;

        /// <summary>
        /// The index of the Retrigger_Retrigger_ATTACH_RetriggerEFX_5 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Retrigger_Retrigger_ATTACH_RetriggerEFX_5 = 5;

        /// <summary>
        /// The index of the FG_Sym_Wild_Pay_ATTACH_Sym_0 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Sym_Wild_Pay_ATTACH_Sym_0 = 0;

        /// <summary>
        /// The index of the FG_Sym_Wild_Pay_ATTACH_FGWildPayEFX_1 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_FG_Sym_Wild_Pay_ATTACH_FGWildPayEFX_1 = 1;

        /// <summary>
        /// The index of the Sym_Bns_Land_ATTACH_Sym_Bns_Land_EFX_2 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Bns_Land_ATTACH_Sym_Bns_Land_EFX_2 = 2;

        /// <summary>
        /// The index of the Sym_Bns_Pay_ATTACH_Sym_Bns_Pay_EFX_2 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Bns_Pay_ATTACH_Sym_Bns_Pay_EFX_2 = 2;

        /// <summary>
        /// The index of the Sym_Bns_Pay_ATTACH_Sym_Bns_Pay02_EFX_12 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Bns_Pay_ATTACH_Sym_Bns_Pay02_EFX_12 = 12;

        /// <summary>
        /// The index of the Sym_Wild_Pay_ATTACH_Sym_Wild_EFX_7 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_Wild_Pay_ATTACH_Sym_Wild_EFX_7 = 7;

        /// <summary>
        /// The index of the Sym_2Wild_Pay_ATTACH_Sym_Wild_EFX_7 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_2Wild_Pay_ATTACH_Sym_Wild_EFX_7 = 7;

        /// <summary>
        /// The index of the Sym_3Wild_Pay_ATTACH_Sym_Wild_EFX_7 layer on the Layers GameObject.
        /// </summary>
        public const int LAYERS_Sym_3Wild_Pay_ATTACH_Sym_Wild_EFX_7 = 7;

        /// <summary>
        /// The index of pickem window for the feature symbol selection.
        /// </summary>
        public const int CHEAT_PICKEM_WINDOW_ID_FEATURE_SYMBOL_SELECTION = 0;
    }
}
