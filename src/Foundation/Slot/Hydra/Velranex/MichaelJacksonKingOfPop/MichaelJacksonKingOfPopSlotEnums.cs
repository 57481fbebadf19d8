namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop
{
    #if (UNITY_IOS && !UNITY_EDITOR)
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    #endif
    public class MichaelJacksonKingOfPopSlotEnums
    {
        public const int FEATURE_BET = 15;

        // Total number of paylines in this game.
        public const int PAYLINE_COUNT = 25;

        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_SMOOTH_CRIMINAL_FREE = 1;
        public const int REEL_SET_BEAT_IT_FREE = 2;
        public const int REEL_SET_COUNT = 3;

        // Max number possible of Bonus sound hit.
        public const int NUM_OF_BONUS_SOUND_HIT = 3;

        // Number of visible rows on a reel.
        public const int NUM_OF_VISIBLE_ROWS = 3;

        public const int NUM_OF_REELS = 5;
        
        // Symbols.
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
        public const int SYMBOL_SCATTER = 11;
        public const int SYMBOL_BONUS = 12;
        public const int SYMBOL_STACK_WILD = 13;
        public const int SYMBOL_STACK_WILD_SCATTER = 14;
        public const int SYMBOL_STACK_WILD_BONUS = 15;
        public const int SYMBOL_DOUBLE_WILD = 16; // This is a _piggyback wild_, DOUBLE WILD Text + Regular Wild
        public const int SYMBOL_DOUBLE_WILD_SCATTER = 17; // This is a _piggyback wild_, DOUBLE WILD Text + Regular Wild
        public const int SYMBOL_DOUBLE_WILD_BONUS = 18; // This is a _piggyback wild_, DOUBLE WILD Text + Regular Wild        
        public const int SYMBOL_COUNT = 19;

        public const int GAME_MAIN = 0;
        public const int GAME_FREE = 1;

        // Assets
        public const int ASSET_AECOMP = 0;
        public const int ASSET_PARTICLE = 1;
        public const int ASSET_TEXTURE = 2;
        public const int ASSET_MOVIE = 3;
        public const int ASSET_NONE = -1;

        // Celebrations.
        public const int CELEBRATIONS_BASE = 0;
        public const int CELEBRATIONS_FEATURES = 1;

        public const int SOUNDS_BANGUP = 0;
        public const int SOUNDS_STINGER = 1;

        public const int SOUNDS_MEGA = 0;
        public const int SOUNDS_HIGH = 1;
        public const int SOUNDS_MED = 2;
        public const int SOUNDS_LOW = 3;
        public const int SOUNDS_NUM_BANGUPS = 4;

        public const int SOUNDS_BEAT_IT = 0;
        public const int SOUNDS_SMOOTH_CRIMINAL = 1;
        public const int SOUNDS_WHEEL = 2;
        public const int SOUNDS_NUM_BANGUP_TYPES = 3;

        public const float SAMPLE_BACKGROUND_FADE_DELAY = 4000f;
        public const float SAMPLE_BACKGROUND_FADE_DURATION = 2000f;

        // Bonus
        public const int BONUS_FREE_SPINS = 0;
        public const int BONUS_WHEEL = 1;
        public const int BONUS_MOONWALK_WILD_CHANGE_WILDS = 2;
        public const int BONUS_SMOOTH_CRIMINAL = 3;
        public const int BONUS_BEAT_IT = 4;
        public const int BONUS_BEAT_IT_SC_WILDS_CHANGE_SYMBOLS = 5;
        public const int BONUS_FREE_GAMES_TALLY = 6;
        public const int BONUS_DUMMY = 7;

        //Smooth Criminal: The player gets five free games.
        public const int SMOOTH_CRIMINAL_FREE_SPINS_COUNT = 5;

        // Beat It: The player gets ten free games.
        public const int BEAT_IT_FREE_SPINS_COUNT = 10;

        // Wheel prizes.
        public const int WHEEL_PRIZE_BEAT_IT_FS = -2;
        public const int WHEEL_PRIZE_SMOOTH_CRIMINAL_FS = -1;
        public const int WHEEL_PRIZE_CREDITS = 0;
        public const int WHEEL_PRIZE_CREDITS_WITH_MULT = 1;
        public const int CHEAT_WHEEL_SC_FS = 8;
        public const int CHEAT_WHEEL_BEAT_IT_FS = 3;

        // Moonwalk Wilds Feature.
        public const int FEATURE_TYPE_NONE = 0;
        public const int FEATURE_TYPE_FULL_REEL_WILDS = 1;
        public const int FEATURE_TYPE_MOONWALK_WILDS = 2;
        public const int FEATURE_TYPE_COUNT = 3;
        public const int CHEAT_WINDOW_MOONWALK_WILDS = 0;

        // Bad Wilds Feature.
        public const int CHEAT_WINDOW_BAD_WILDS = 1;
        public const int BONUS_SC_WILD_LEFT = 0;
        public const int BONUS_SC_WILD_MID = 1;
        public const int BONUS_SC_WILD_RIGHT = 2;
        public const int NUM_BONUS_SC_WILD = 3;

        // Beat-It Wild Reveal
        public const int BEAT_IT_WILD_REVEAL_1 = 0;
        public const int BEAT_IT_WILD_REVEAL_2 = 1;
        public const int BEAT_IT_WILD_REVEAL_3 = 2;
        public const int BEAT_IT_WILD_REVEAL_2_FLIPPED = 3;
        public const int BEAT_IT_WILD_REVEAL_3_FLIPPED = 4;
        public const int NUM_BEAT_IT_WILD_REVEAL = 5;

        // Other.
        public const float BONUS_ANTICIPATION = 2400f;
        public const float REEL_SPIN_SPEED = 0.0015499999f;
        public const float MOVIE_FADE_LEVEL = 0.85f;

        // Substates.
        public const int SUBSTATE_INVALID = -1;

        // Wheel
        public const int SUBSTATE_WHEEL_TRANS_IN = 101;
        public const int SUBSTATE_USER_PRESS_TO_SPIN = 102;
        public const int SUBSTATE_WHEEL_SPIN = 103;
        public const int SUBSTATE_WHEEL_SPIN_MULT_WHEEL = 104;
        public const int SUBSTATE_WHEEL_TRANS_OUT = 105;

        // Moonwalk Wilds
        public const int SUBSTATE_MOONWALK_WILDS_INTRO = 123;
        public const int SUBSTATE_MOONWALK_WILDS_PLACE_WILDS = 124;
        public const int SUBSTATE_MOONWALK_WILDS_EXIT = 125;

        // Smooth Criminal
        public const int SUBSTATE_SC_FREE_SPINS_ENTER = 135;
        public const int SUBSTATE_SC_FREE_SPINS_EXIT = 136;
        public const int SUBSTATE_SC_FREE_SPINS_UPDATE = 137;

        // Bad Wilds
        public const int SUBSTATE_BAD_WILDS_INTRO = 223;
        public const int SUBSTATE_BAD_WILDS_PLACE_WILDS = 224;
        public const int SUBSTATE_BAD_WILDS_EXIT = 225;

        // Beat-It
        public const int SUBSTATE_BEAT_IT_INTRO = 331;
        public const int SUBSTATE_BEAT_IT_STICKY_WILDS_INTRO = 323;

        // SC Wilds Change Symbols
        public const int SUBSTATE_SC_WILDS_INTRO = 353;
        public const int SUBSTATE_SC_WILDS_PLACE_WILDS = 354;
        public const int SUBSTATE_SC_WILDS_EXIT = 355;

        // Rollups.
        public const int ROLLUP_BASE = 0;
        public const int ROLLUP_WHEEL = 1;
        public const int ROLLUP_MOONWALK_WILDS = 2;
        public const int ROLLUP_BAD_WILDS = 3;
        public const int ROLLUP_MULT_WHEEL = 4;
        public const int ROLLUP_BEAT_IT = 5;
        public const int ROLLUP_SMOOTH_CRIMINAL = 6;

        // Wheel Multiplier.
        public const int CHEAT_WINDOW_WHEEL = 2;
        public const int CHEAT_WINDOW_WHEEL_MULT = 3;

        // Standard Reel Rects.
        public static readonly int[] COORDS_StandardReelRects =
        {
            COORDS_Reel_01,
            COORDS_Reel_02,
            COORDS_Reel_03,
            COORDS_Reel_04,
            COORDS_Reel_05
        };

        // Coords.
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_GameScreen = 1;
        public const int COORDS_Reel_01 = 2;
        public const int COORDS_Reel_02 = 3;
        public const int COORDS_Reel_03 = 4;
        public const int COORDS_Reel_04 = 5;
        public const int COORDS_Reel_05 = 6;
        public const int COORDS_SampleSymSize = 7;
        public const int COORDS_HelpPage = 8;
        public const int COORDS_Wheel = 9;
        public const int COORDS_Wheel_Needle = 10;
        public const int COORDS_Reel_All = 11;
        public const int COORDS_WheelTally_FontRect = 12;
        public const int COORDS_BadWild_ClipRect = 13;
        public const int COORDS_FGTally_FontRect = 14;
        public const int COORDS_Cel_Statue_Start = 15;
        public const int COORDS_Cel_Statue_End = 16;

        public const int COORDS_COUNT = 17;

        // Layers.
        public const int LAYERS_Symbols_Wild_ATTACH_SymWildBkgEFX = 1;
        public const int LAYERS_Symbols_Wild_ATTACH_SymWildEFX = 16;

        public const int LAYERS_Symbols_Bns_Trigger_ATTACH_SymBnsBkgEFX = 6;
        public const int LAYERS_Symbols_Bns_Trigger_ATTACH_SymBnsFrameEFX = 12;

        public const int LAYERS_Symbols_Sym_A_ATTACH_SymABkgEFX = 1;
        public const int LAYERS_Symbols_Sym_A_ATTACH_SymAEFX = 3;

        public const int LAYERS_Symbols_Sym_B_ATTACH_SymBEFX = 1;

        public const int LAYERS_Symbols_Sym_C_ATTACH_SymCEFX = 1;

        public const int LAYERS_Symbols_Sym_D_ATTACH_SymDBkgEFX = 1;
        public const int LAYERS_Symbols_Sym_D_ATTACH_SymDEFX = 3;

        public const int LAYERS_Symbols_MStack_Wild_ATTACH_PaylineAE = 2;
        public const int LAYERS_Symbols_MStack_Wild_ATTACH_WildTextEFX = 7;

        public const int LAYERS_Symbols_MStack_WildBns_ATTACH_PaylineAE = 2;
        public const int LAYERS_Symbols_MStack_WildBns_ATTACH_WildSparklesEFX = 7;
        public const int LAYERS_Symbols_MStack_WildBns_ATTACH_WildTextEFX = 12;

        public const int LAYERS_Symbols_MStack_WildJackpot_ATTACH_PaylineAE = 2;
        public const int LAYERS_Symbols_MStack_WildJackpot_ATTACH_WildSparklesEFX = 7;
        public const int LAYERS_Symbols_MStack_WildJackpot_ATTACH_WildTextEFX = 12;

        public const int LAYERS_Symbols_MW_DWild_ATTACH_SymWildBkgEFX = 2;
        public const int LAYERS_Symbols_MW_DWild_ATTACH_SymWildEFX = 15;

        public const int LAYERS_Symbols_MW_DWildBns_ATTACH_PaylineAE = 10;
        public const int LAYERS_Symbols_MW_DWildBns_ATTACH_WildSparklesEFX = 15;
        public const int LAYERS_Symbols_MW_DWildBns_ATTACH_WildTextEFX = 20;

        public const int LAYERS_Symbols_MW_DWildJackpot_ATTACH_PaylineAE = 9;
        public const int LAYERS_Symbols_MW_DWildJackpot_ATTACH_WildSparklesEFX = 15;
        public const int LAYERS_Symbols_MW_DWildJackpot_ATTACH_WildTextEFX = 20;

        // Stack wild app.
        public const int LAYERS_MStack_WildStackPass_ATTACH_MStack_WildStackPass_EFX = 0;
        public const int LAYERS_MStack_WildStackStop_ATTACH_MStack_WildStackStop_EFX = 0;

        // Moonwalk wild app.
        public const int LAYERS_MW_Wild_Reveal_ATTACH_MW_Wild_Reveal_EFX = 5;

        public const int LAYERS_Symbols_Payline_ATTACH_PaylineEFX = 7;
        public const int LAYERS_Symbols_Jackpot_ATTACH_PaylineAE = 5;
        public const int LAYERS_Symbols_Jackpot_ATTACH_JackpotEFX = 6;
        public const int LAYERS_Wheel_Title_ATTACH_Wheel_Title_EFX = 2;
        public const int LAYERS_Wheel_PressToSlide_Intro_ATTACH_Wheel_PressToSlide_EFX = 3;
        public const int LAYERS_Wheel_Arm_Intro_Wheel_Needle = 1;
        public const int LAYERS_Wheel_Multi_Intro_ATTACH_Wheel_Multi = 0;
    }
}
