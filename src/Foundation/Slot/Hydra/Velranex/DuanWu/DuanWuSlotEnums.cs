/*
 * Holds the fixed numbers the DuanWu slot game is built on: symbol ids and counts, reel sets and
 * grid size, timing values, jackpot and bonus ids, sub-state ids, animation layer numbers and
 * coordinate indexes. All members are compile-time constants, so their values are copied into the
 * code that uses them, and a change only takes effect where that code is rebuilt. Several groups
 * reuse the same small numbers, so a value only means something inside its own group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu {
    using Unity.IL2CPP.CompilerServices;
    
    
    #line 1 "C:\\UnityBuilds\\unity-slot-2182-17-master2\\Project_Scripts\\Original_Game\\DuanWu\\DuanWuSlotEnums.cs"
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]

    #line default
    #line hidden
    public class DuanWuSlotEnums {
        
        /// <summary>
        /// Symbol ids run from 0 to 14 with no gaps, so they can serve directly as array indexes
        /// below SYM_COUNT.
        /// </summary>
        public const int SYM_WILD = 0;
        
        public const int SYM_A = 1;
        
        public const int SYM_B = 2;
        
        public const int SYM_C = 3;
        
        public const int SYM_D = 4;
        
        public const int SYM_E = 5;
        
        public const int SYM_F = 6;
        
        public const int SYM_G = 7;
        
        public const int SYM_H = 8;
        
        public const int SYM_I = 9;
        
        public const int SYM_J = 10;
        
        public const int SYM_K = 11;
        
        public const int SYM_QUICKSHOT = 12;
        
        public const int SYM_SCATTER_COIN = 13;
        
        public const int SYM_SCATTER_JADECASE = 14;
        
        /// <summary>
        /// One more than the highest symbol id (14 + 1 = 15), so it works as an array size or loop
        /// bound covering every symbol.
        /// </summary>
        public const int SYM_COUNT = 15;
        
        /// <summary>
        /// One less than SYM_COUNT. A loop with i &lt; SYM_FS_COUNT covers ids 0 to 13 and stops
        /// before SYM_SCATTER_JADECASE (14).
        /// </summary>
        public const int SYM_FS_COUNT = 14;
        
        /// <summary>
        /// Reel set indexes are 0 and 1, and REEL_SET_COUNT (2) is the matching array size.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        
        public const int REEL_SET_FREE = 1;
        
        public const int REEL_SET_COUNT = 2;
        
        /// <summary>
        /// Five reels of four rows give 5 * 4 = 20 symbol positions.
        /// </summary>
        public const int NUM_OF_REEL = 5;
        
        public const int NUM_OF_ROWS = 4;
        
        public const int PICKEM_PRIZE_COUNT = 3;
        
        public const float PICKEM_ANIM_FADE_TIME = 150F;
        
        public const float PICKEM_TEXT_FADE_DELAY = 800F;
        
        public const float INTRO_LOGO_DELAY = 1500F;
        
        public const float INTRO_FADE_TIME = 250F;
        
        public const float PAYINE_CYCLE_INTERVAL = 1500F;
        
        public const float TRANS_BONUS_TIME = 3000F;
        
        /// <summary>
        /// Named float values 1 and 0, the same values the celebrations pass as full and zero fade
        /// levels.
        /// </summary>
        public const float FLOAT_ONE = 1F;
        
        public const float FLOAT_ZERO = 0F;
        
        public const int SPECIAL_EVENT_INFOTEXT = 1569076;
        
        public const int BANGUP_STINGER_SOUND_COUNT = 12;
        
        /// <summary>
        /// Two jackpots are shown at a time, matching the two meter coordinates
        /// COORDS_JackpotMeter_Left and COORDS_JackpotMeter_Right, while four jackpot ids exist.
        /// </summary>
        public const int NUM_OF_VISIBLE_JACKPOTS = 2;
        
        /// <summary>
        /// Jackpot ids run from 20 to 23 and do not overlap the symbol ids or the bonus ids.
        /// </summary>
        public const int JACKPOT_GRAND = 20;
        
        public const int JACKPOT_MAJOR = 21;
        
        public const int JACKPOT_MINOR = 22;
        
        public const int JACKPOT_MINI = 23;
        
        /// <summary>
        /// -1 lies outside 20 to 23, so it can never match a real jackpot id.
        /// </summary>
        public const int JACKPOT_WINNING_DEFAULT = -1;
        
        public const int RENDER_LAYER_COUNT = 7;
        
        public const float HOLD_AFTER_CYCLE = 50F;
        
        /// <summary>
        /// Bonus state ids run from 0 to 5, and each one is distinct.
        /// </summary>
        public const int BONUS_FREE_SPINS = 0;
        
        public const int BONUS_JACKPOT = 1;
        
        public const int BONUS_FS_TRANS_IN = 2;
        
        public const int BONUS_TALLY = 3;
        
        public const int BONUS_PICKEM = 4;
        
        public const int BONUS_FADE_DUMMY_PAYLINE = 5;
        
        /// <summary>
        /// Sub-state ids restart at 0 in each group: the free-spins transition uses 0 to 3 and the
        /// jackpot flow uses 0 to 4. A sub-state value can therefore only be read together with the
        /// bonus state it belongs to.
        /// </summary>
        public const int SUBSTATE_FS_TRANSIN_LOOP = 0;
        
        public const int SUBSTATE_FS_TRANSIN_LOOPWAIT = 1;
        
        public const int SUBSTATE_FS_TRANSIN_OUTRO = 2;
        
        public const int SUBSTATE_FS_TRANSIN_END = 3;
        
        public const int SUBSTATE_JACKPOT_INIT = 0;
        
        public const int SUBSTATE_JACKPOT_PLAY = 1;
        
        public const int SUBSTATE_JACKPOT_PAYLINE_CYCLE_IN = 2;
        
        public const int SUBSTATE_JACKPOT_PAYLINE_CYCLE_OUT = 3;
        
        public const int SUBSTATE_JACKPOT_FINISH = 4;
        
        /// <summary>
        /// Each LAYERS name ends with its own value (for example ..._BabiesEFX_A_3 = 3), so keep
        /// the suffix and the value equal when changing either. Values repeat freely across
        /// animations: 1, 12 and 14 appear in all four jackpot winner animations. A layer number
        /// therefore only identifies a layer inside the animation named before it.
        /// </summary>
        public const int LAYERS_Symbol_SymA_Anim_ATTACH_SymA_BabiesEFX_A_3 = 3;
        
        public const int LAYERS_Symbol_SymA_Anim_ATTACH_SymA_BabiesEFX_B_4 = 4;
        
        public const int LAYERS_BaseGame_Winner_MaxiJackpot_Anim_ATTACH_JMeterWinEFX_B_1 = 1;
        
        public const int LAYERS_BaseGame_Winner_MaxiJackpot_Anim_ATTACH_JMeterFont_12 = 12;
        
        public const int LAYERS_BaseGame_Winner_MaxiJackpot_Anim_ATTACH_JMeterWinEFX_A_14 = 14;
        
        public const int LAYERS_BaseGame_Winner_MiniJackpot_Anim_ATTACH_JMeterWinEFX_B_1 = 1;
        
        public const int LAYERS_BaseGame_Winner_MiniJackpot_Anim_ATTACH_JMeterFont_12 = 12;
        
        public const int LAYERS_BaseGame_Winner_MiniJackpot_Anim_ATTACH_JMeterWinEFX_A_14 = 14;
        
        public const int LAYERS_BaseGame_Winner_MinorJackpot_Anim_ATTACH_JMeterWinEFX_A_14 = 14;
        
        public const int LAYERS_BaseGame_Winner_MinorJackpot_Anim_ATTACH_JMeterFont_12 = 12;
        
        public const int LAYERS_BaseGame_Winner_MinorJackpot_Anim_ATTACH_JMeterWinEFX_B_1 = 1;
        
        public const int LAYERS_BaseGame_Winner_MajorJackpot_Anim_ATTACH_JMeterWinEFX_B_1 = 1;
        
        public const int LAYERS_BaseGame_Winner_MajorJackpot_Anim_ATTACH_JMeterFont_12 = 12;
        
        public const int LAYERS_BaseGame_Winner_MajorJackpot_Anim_ATTACH_JMeterWinEFX_A_14 = 14;
        
        public const int LAYERS_Symbol_JadeCase_BoxReveal_Anim_ATTACH_SymJadecase_Font_14 = 14;
        
        /// <summary>
        /// The six rocket fireworks layers take the odd numbers 1 to 11, in the order F, E, D, A,
        /// B, C.
        /// </summary>
        public const int LAYERS_BaseGame_RocketCelebration_Anim_ATTACH_RocketFireworks_FEFX_1 = 1;
        
        public const int LAYERS_BaseGame_RocketCelebration_Anim_ATTACH_RocketFireworks_EEFX_3 = 3;
        
        public const int LAYERS_BaseGame_RocketCelebration_Anim_ATTACH_RocketFireworks_DEFX_5 = 5;
        
        public const int LAYERS_BaseGame_RocketCelebration_Anim_ATTACH_RocketFireworks_AEFX_7 = 7;
        
        public const int LAYERS_BaseGame_RocketCelebration_Anim_ATTACH_RocketFireworks_BEFX_9 = 9;
        
        public const int LAYERS_BaseGame_RocketCelebration_Anim_ATTACH_RocketFireworks_CEFX_11 = 11;
        
        public const int LAYERS_FreeGame_PreCog_Anim_ATTACH_PreCog_EFX_A_20 = 20;
        
        /// <summary>
        /// The second JadeCase reveal uses the consecutive layers 14 to 17, and 14 is also the font
        /// layer of the first reveal.
        /// </summary>
        public const int LAYERS_Symbol_JadeCase_BoxReveal_B_Anim_ATTACH_DoubleFont_1_14 = 14;
        
        public const int LAYERS_Symbol_JadeCase_BoxReveal_B_Anim_ATTACH_DoubleFont_X_15 = 15;
        
        public const int LAYERS_Symbol_JadeCase_BoxReveal_B_Anim_ATTACH_SingleFont_1_16 = 16;
        
        public const int LAYERS_Symbol_JadeCase_BoxReveal_B_Anim_ATTACH_SingleFont_X_17 = 17;
        
        public const int LAYERS_Symbol_SymB_Anim_ATTACH_SymB_ParticlesA_4 = 4;
        
        public const int LAYERS_Symbol_SymC_Anim_ATTACH_SymC_DrumEFX_4 = 4;
        
        public const int LAYERS_Symbol_SymD_Anim_ATTACH_SymD_EFX_5 = 5;
        
        public const int LAYERS_Symbol_SymE_Anim_ATTACH_SymE_EFX_2 = 2;
        
        public const int LAYERS_Symbol_WildLantern_Anim_ATTACH_SymWild_TextEFX_5 = 5;
        
        /// <summary>
        /// Layer 0 is a real value here, so code reading these constants cannot use 0 to mean no
        /// layer.
        /// </summary>
        public const int LAYERS_Symbol_ScattreCoin_FSTrigger_Anim_ATTACH_SymScatter_CoinEFX_0 = 0;
        
        /// <summary>
        /// The intro, loop and outro press-to-start animations all put their FS number on layer 2.
        /// </summary>
        public const int LAYERS_FreeGame_PressToStart_Intro_Anim_ATTACH_FSNumber_2 = 2;
        
        public const int LAYERS_FreeGame_PressToStart_Loop_Anim_ATTACH_FSNumber_2 = 2;
        
        public const int LAYERS_FreeGame_PressToStart_Outro_Anim_ATTACH_FSNumber_2 = 2;
        
        /// <summary>
        /// Award effect layers run from 0 to 11 without gaps, and the C effects fill 2 to 11.
        /// </summary>
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_A_0 = 0;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_B_1 = 1;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_2 = 2;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_3 = 3;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_4 = 4;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_5 = 5;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_6 = 6;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_7 = 7;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_8 = 8;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_9 = 9;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_10 = 10;
        
        public const int LAYERS_FreeGame_PressToStart_Celebration_Anim_ATTACH_FSAward_EFX_C_11 = 11;
        
        public const int LAYERS_FreeGame_WildReel_Anim_ATTACH_WildReel_TextEFX_1 = 1;
        
        public const int LAYERS_FreeGame_WildReel_Anim_ATTACH_WildReel_FrameEFX_6 = 6;
        
        public const int LAYERS_FreeGame_WildReel_Anim_ATTACH_WildReel_FrameEFX_7 = 7;
        
        public const int LAYERS_FreeGame_WildReel_Anim_ATTACH_WildReel_FadeEFX_8 = 8;
        
        /// <summary>
        /// Moving-particle layers run from 1 to 8, with the font on 21.
        /// </summary>
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_1 = 1;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_2 = 2;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_3 = 3;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_4 = 4;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_5 = 5;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_6 = 6;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_7 = 7;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_MovingParticles_EFX_8 = 8;
        
        public const int LAYERS_FreeGame_CreditsWon_Anim_ATTACH_FGCredits_Font_21 = 21;
        
        /// <summary>
        /// Coordinate indexes run from 0 to 19, and COORDS_COUNT (20) is the matching table size.
        /// </summary>
        public const int COORDS_CenterCoord = 0;
        
        public const int COORDS_GameWindow = 1;
        
        public const int COORDS_HelpPays_Rect = 2;
        
        public const int COORDS_ReelplateMask_Rect = 3;
        
        /// <summary>
        /// Reel coordinates are numbered in reverse: Reel_5 is 4 and Reel_1 is 8, so reel n (1 to
        /// 5) sits at index 9 - n. For example, Reel_3 = 9 - 3 = 6.
        /// </summary>
        public const int COORDS_Reel_5 = 4;
        
        public const int COORDS_Reel_4 = 5;
        
        public const int COORDS_Reel_3 = 6;
        
        public const int COORDS_Reel_2 = 7;
        
        public const int COORDS_Reel_1 = 8;
        
        public const int COORDS_SymbolSize = 9;
        
        public const int COORDS_BG_Infotext_Rect = 10;
        
        public const int COORDS_JackpotMeter_Left = 11;
        
        public const int COORDS_JackpotMeter_Right = 12;
        
        public const int COORDS_JMFont_Left = 13;
        
        public const int COORDS_JMFont_Right = 14;
        
        public const int COORDS_JadeCase_Infotext_Rect = 15;
        
        public const int COORDS_FG_InfoBRIP_Rect = 16;
        
        public const int COORDS_FG_InfoLFGR_Rect = 17;
        
        public const int COORDS_FG_InfoFGR_Rect = 18;
        
        public const int COORDS_FG_InfoFont_Rect = 19;
        
        /// <summary>
        /// One past the highest index (19), so a table sized by this value holds every COORDS
        /// entry.
        /// </summary>
        public const int COORDS_COUNT = 20;
    }
}
