/*
 * Integer constants that the game uses as indices and codes: reel set ids, grid size, symbol ids,
 * layout coordinate slots, bonus event codes, state-machine states and composition layer indices.
 * The payline renderer switches on the symbol ids, picks its reel background from the reel set id
 * and swaps sprites into the attach layers named here. Each group is numbered from its own base,
 * so values repeat across groups and should be compared only within one group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class MuGuiyingSlotEnums
    {
        //****** Enum Reel Sets ***********
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// The renderer uses the base-game background for id 0 and the free-game background for any
        /// other id, this one included.
        /// </summary>
        public const int REEL_SET_FREE = 1;
        /// <summary>
        /// One past the last reel set id, so it can size per-reel-set arrays.
        /// </summary>
        public const int REEL_SET_COUNT = 2;

        //Reel set contents.
        public const int NUM_REELS = 5;
        /// <summary>
        /// 5 reels by 4 rows gives 20 cells, the same count as MAX_NO_OF_SCATTER_SYM_ON_REELS and
        /// as the mini reel coordinate slots.
        /// </summary>
        public const int NUM_ROWS = 4;

        //Symbol Enumeration
        public const int SYM_GIRL = 0;
        public const int SYM_GIRL_2 = 1;
        public const int SYM_GIRL_3 = 2;
        public const int SYM_GIRL_4 = 3;
        /// <summary>
        /// Ids 4 to 7 form the group that the renderer gives tall-symbol particles on the A1 attach
        /// layer.
        /// </summary>
        public const int SYM_BONUS_GIRL_1 = 4;
        public const int SYM_BONUS_GIRL_2 = 5;
        public const int SYM_BONUS_GIRL_3 = 6;
        public const int SYM_BONUS_GIRL_4 = 7;
        /// <summary>
        /// Ids 8 to 14 are the symbols that the renderer backs with a reel-frame background sprite.
        /// </summary>
        public const int SYM_SHIP = 8;
        public const int SYM_MAP = 9;
        public const int SYM_ACE = 10;
        public const int SYM_KING = 11;
        public const int SYM_QUEEN = 12;
        public const int SYM_JACK = 13;
        public const int SYM_TEN = 14;
        /// <summary>
        /// The renderer attaches the scatter particle sprites to this symbol's composition, on the
        /// scatter attach layer 0.
        /// </summary>
        public const int SYM_DIAMOND = 15;	//SCATTER
        public const int SYM_BONUS = 16;    //BONUS
        /// <summary>
        /// Symbol ids run from 0 to 16 without gaps, so this value is one past the last id and can
        /// size per-symbol arrays.
        /// </summary>
        public const int SYM_COUNT = 17;	//total symbols

        //XML Coordinates Enumeration
        public const int COORDS_GameWindow = 0;
        public const int COORDS_ReelFrame = 1;
        public const int COORDS_Winstack = 2;
        public const int COORDS_Winstackimage01 = 3;
        public const int COORDS_Winstackimage02 = 4;
        public const int COORDS_Winstackimage03 = 5;
        public const int COORDS_Winstackimage04 = 6;
        public const int COORDS_Winstackimage05 = 7;
        public const int COORDS_Reel01 = 8;
        public const int COORDS_Reel02 = 9;
        public const int COORDS_Reel03 = 10;
        public const int COORDS_Reel04 = 11;
        public const int COORDS_Reel05 = 12;
        public const int COORDS_Sym = 13;
        public const int COORDS_Winstack_MiniReel_Bkg = 14;
        /// <summary>
        /// Mini reel slots go reel by row, from 1_1 to 5_4, so slot = 15 + (reel - 1) * 4 + (row -
        /// 1); for example, 3_2 is 15 + 8 + 1 = 24.
        /// </summary>
        public const int COORDS_Winstack_MiniReel_1_1 = 15;
        public const int COORDS_Winstack_MiniReel_1_2 = 16;
        public const int COORDS_Winstack_MiniReel_1_3 = 17;
        public const int COORDS_Winstack_MiniReel_1_4 = 18;
        public const int COORDS_Winstack_MiniReel_2_1 = 19;
        public const int COORDS_Winstack_MiniReel_2_2 = 20;
        public const int COORDS_Winstack_MiniReel_2_3 = 21;
        public const int COORDS_Winstack_MiniReel_2_4 = 22;
        public const int COORDS_Winstack_MiniReel_3_1 = 23;
        public const int COORDS_Winstack_MiniReel_3_2 = 24;
        public const int COORDS_Winstack_MiniReel_3_3 = 25;
        public const int COORDS_Winstack_MiniReel_3_4 = 26;
        public const int COORDS_Winstack_MiniReel_4_1 = 27;
        public const int COORDS_Winstack_MiniReel_4_2 = 28;
        public const int COORDS_Winstack_MiniReel_4_3 = 29;
        public const int COORDS_Winstack_MiniReel_4_4 = 30;
        public const int COORDS_Winstack_MiniReel_5_1 = 31;
        public const int COORDS_Winstack_MiniReel_5_2 = 32;
        public const int COORDS_Winstack_MiniReel_5_3 = 33;
        public const int COORDS_Winstack_MiniReel_5_4 = 34;
        public const int COORDS_Winstack_ScattePays = 35;
        public const int COORDS_WinstackLogo = 36;
        public const int COORDS_BonusTriggered = 37;
        public const int COORDS_WINNINGPAY = 38;
        public const int COORDS_WINNINGPAYSfont = 39;  
        public const int COORDS_CombinationImages = 40;  
        public const int COORDS_Combinationfont = 41;  
        public const int COORDS_COMBINATION = 42;  
        public const int COORDS_FreeSpinsAwarded = 43;   
        public const int COORDS_Presstostart = 44;   
        public const int COORDS_x5COMBINATION = 45;   
        public const int COORDS_Paysnumber = 46;  
        public const int COORDS_Pays = 47;  
        public const int COORDS_Line = 48;
        public const int COORDS_SactterLinefont = 49;
        public const int COORDS_Bonus = 50;
        public const int COORDS_FreespinsAwardedfont = 51;
        public const int COORDS_WINNINGPAY_S = 52;
        public const int COORDS_COMBINATION_s = 53;
        public const int COORDS_X = 54;
        public const int COORDS_X_numbers = 55;
        public const int COORDS_X_Number_SingleDigit = 56;
        public const int COORDS_x5COMBINATION_SingleDigit = 57;

        public const int COORDS_Help = 58;
        public const int COORDS_GameScreen = 59;

        public const int COORDS_Bonusguarantee_Winstack = 60;

        /// <summary>
        /// One past the last coordinate slot, so it can size the coordinate table.
        /// </summary>
        public const int COORDS_COUNT = 61;

        //constant values
        public const float CONST_FLOAT_ZERO = 0f;
        public const float CONST_FLOAT_ONE = 1f;

        /// <summary>
        /// Bonus event codes are consecutive from 98 to 102 and form their own group, separate from
        /// the state values.
        /// </summary>
        public const int BONUS_ADD_DIAMOND_SCATTER_PAYLINE = 98;
        public const int BONUS_CLEAR_LANDING_SYM_ANIM = 99;
        public const int BONUS_FS_MUSIC_END = 100;
        public const int BONUS_DELAY_BEFORE_NEXTSPIN_START = 101;
        public const int BONUS_FREEGAMES_TRIGGERED = 102;

        /// <summary>
        /// Three bonus symbols is the bonus threshold, while scatter counts use the separate 5 to
        /// 20 range below.
        /// </summary>
        public const int MIN_NO_OF_BONUS_SYMBOLS_ON_REEL = 3;    //minimum number of scatter screens on screen to trugger free spins.
        /// <summary>
        /// Free-spin award amounts, whose values are the spin counts themselves.
        /// </summary>
        public const int FREE_SPIN_WON_10 = 10;
        public const int FREE_SPIN_WON_20 = 20;
        public const int FREE_SPIN_WON_50 = 50;

        public const int MIN_NO_OF_SCATTER_SYM_ON_REELS = 5;    //minimum number of scatter screens on screen to trugger free spins.
        public const int MAX_NO_OF_SCATTER_SYM_ON_REELS = 20;   //maxinum number of scatter symbols on reels playable for the game
        
        //Audio
        public const int SCATTER_SYMBOL_SOUND_COUNT = 4;

        public const int BONUS_GUARANTEE_MULTIPLIER = 10;
        
        /// <summary>
        /// States of the free-game entry sequence, 0 to 7, with the LIMBO name on 0 as in the other
        /// state group.
        /// </summary>
        public const int STATE_FREE_GAME_TRANSIN_LIMBO = 0;
        public const int STATE_FREE_GAME_TRANSIN_TRIGGERED = 1;
        public const int STATE_FREE_GAME_TRANSIN_FREE_GAMES_WON_COUNTUP = 2;
        public const int STATE_FREE_GAME_TRANSIN_BLINK_PRESS_TO_START = 3;
        public const int STATE_FREE_GAME_TRANSIN_SHOW_FREE_GAMES_WON = 4;
        public const int STATE_CHANGE_REEL_PLATE = 5;

        public const int STATE_FREE_GAME_TRANSIN_DISPLAY_INTRO_BANNER = 6;
        public const int STATE_FREE_GAME_TRANSIN_EXIT = 7;


        
        
        /// <summary>
        /// A second state sequence that restarts at 0, so its values overlap the free-game entry
        /// states.
        /// </summary>
        public const int STATE_CLEAR_LANDING_ANIM_LIMBO = 0;
        public const int STATE_CLEAR_LANDING_ANIM_PLAY_LANDING_ANIM_TWICE = 1;
        public const int STATE_CLEAR_LANDING_ANIM_STOP_LANDING_ANIMS = 2;

        //*****************Particle Effects / Shader Animations*************************************

        //LAYERS_FS_Retrigger_FS_ReTgr10_7
        public const int LAYERS_FS_Retrigger_FS_ReTgr10_7 = 7;

        //LAYERS_FS_Retrigger_FS_ReTgr20_8
        public const int LAYERS_FS_Retrigger_FS_ReTgr20_8 = 8;

        //LAYERS_FS_Retrigger_FS_ReTgr50_9
        public const int LAYERS_FS_Retrigger_FS_ReTgr50_9 = 9;

        //SYM_Scatter_Count
        public const int LAYERS_Scatter_Count_Attach_ScatterCount_0 = 0;

        //SYM_A1                        1
        public const int LAYERS_Sym_A1_Attach_Sym_A_1 = 1;

        //SYM_A1                        7
        public const int LAYERS_Sym_A1_Attach_Sym_ADiamond_19 = 7;

        //SYM_Scatter                   0
        public const int LAYERS_Sym_Scatter_Attach_Scatter_0 = 0;

        //SYM_Scatter                   1
        public const int LAYERS_Sym_Scatter_Sctr_BKG1L_1 = 1;

        //SYM_Scatter                   2
        public const int LAYERS_Sym_Scatter_Sctr_BKG1R_2 = 2;

        //SYM_Scatter                   14
        public const int LAYERS_Sym_Scatter_Sctr_FrameL_14 = 14;

        //SYM_Scatter                   15
        public const int LAYERS_Sym_Scatter_Sctr_FrameR_15 = 15;
    }
}
