/*
 * Integer IDs shared by the PeekaBooPixieHD classes: symbol and wheel-symbol indexes, reel-set and
 * reel counts, bonus types and sub-states, pick-em buttons and prize types, and indexes into
 * animation layers and coordinate rectangles. Every member is a compile-time constant, so the math
 * model, payline renderer and pick-em media controller read them by class name and never need an
 * instance. The values are plain ints rather than an enum type, so nothing stops two groups from
 * sharing a value. Each group only has meaning against the table, array or composition it indexes.
 */
using UnityEngine;
using SimpleJSON;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
#pragma warning disable 1591 // xml doc
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PeekaBooPixieHDEnums
    {
        // The values of these constants must correspond EXACTLY with the math package.

        // Symbols
        public const int SYM_WILD                                       = 0;
        public const int SYM_SQUARE_PIXIE                               = 1;
        public const int SYM_OVAL_PIXIE                                 = 2;
        public const int SYM_MIRROR                                     = 3;
        public const int SYM_PERFUME                                    = 4;
        public const int SYM_PURPLE_FLOWER                              = 5;
        public const int SYM_ORANGE_FLOWER                              = 6;
        public const int SYM_BLUE_MUSHROOM                              = 7;
        public const int SYM_ORANGE_MUSHROOM                            = 8;
        public const int SYM_PURPLE_MUSHROOM                            = 9;
        public const int SYM_BONUS_FREE_GAMES                           = 10;
        public const int SYM_BONUS_WHEEL                                = 11;
        /// <summary>
        /// Symbol IDs run without gaps from 0 to 11, so SYM_COUNT is one past the last ID. The math
        /// model decodes clump symbol choices as base-12 digits, so each digit from 0 to 11 lands
        /// on one of these IDs.
        /// </summary>
        public const int SYM_COUNT                                      = 12;
        /// <summary>
        /// SYM_CLUMP lies outside the 0 to SYM_COUNT-1 range. The math model's replacement lookup
        /// treats a clump index of -1 as the case where it supplies its own chosen symbol.
        /// </summary>
        public const int SYM_CLUMP                                      = -1;

        // Bonus Wheel Symbols
        public const int WHEEL_SYM_1                                    = 0;
        public const int WHEEL_SYM_2                                    = 1;         
        public const int WHEEL_SYM_3                                    = 2;         
        public const int WHEEL_SYM_4                                    = 3;          
        public const int WHEEL_SYM_5                                    = 4;           
        public const int WHEEL_SYM_6                                    = 5;           
        public const int WHEEL_SYM_7                                    = 6;
        public const int WHEEL_SYM_8                                    = 7;
        public const int WHEEL_SYM_9                                    = 8;
        public const int WHEEL_SYM_10                                   = 9;
        public const int WHEEL_SYM_11                                   = 10;
        public const int WHEEL_SYM_12                                   = 11;
        public const int WHEEL_SYM_13                                   = 12;
        public const int WHEEL_SYM_14                                   = 13;
        public const int WHEEL_SYM_15                                   = 14;
        public const int WHEEL_SYM_16                                   = 15;
        public const int WHEEL_SYM_17                                   = 16;
        public const int WHEEL_SYM_18                                   = 17;
        public const int WHEEL_SYM_19                                   = 18;
        public const int WHEEL_SYM_20                                   = 19;
        public const int WHEEL_SYM_21                                   = 20;
        public const int WHEEL_SYM_22                                   = 21;
        public const int WHEEL_SYM_23                                   = 22;
        public const int WHEEL_SYM_24                                   = 23;
        public const int WHEEL_SYM_25                                   = 24;
        public const int WHEEL_SYM_26                                   = 25;
        public const int WHEEL_SYM_27                                   = 26;
        public const int WHEEL_SYM_28                                   = 27;
        public const int WHEEL_SYM_29                                   = 28;
        public const int WHEEL_SYM_30                                   = 29;
        /// <summary>
        /// WHEEL_SYM_COUNT is one past WHEEL_SYM_30. It sizes the array returned by the math
        /// model's GetWheelProbs, which fills slot i with the value i, giving 0 through 29.
        /// </summary>
        public const int WHEEL_SYM_COUNT                                = 30;

        // Reel Sets
        public const int REEL_SET_MAIN                                  = 0;
        public const int REEL_SET_FREE                                  = 1;
        /// <summary>
        /// The math model compares a reel set ID against REEL_SET_FREE to pick the free-spin clump
        /// choice, and REEL_SET_COUNT counts both sets. REEL_COUNT, just below, is 5. It bounds the
        /// math model's per-reel clump pattern loop and sizes the payline renderer's paybox sprite
        /// array.
        /// </summary>
        public const int REEL_SET_COUNT                                 = 2;

        // Num of reels.
        public const int REEL_COUNT                                     = 5;
        
        // The number of rows (1 + number of center rows)
        public const int REEL_ROW_COUNT                                 = 4;
        /// <summary>
        /// The bonus wheel has five rows against four for the reels. PAYLINE_FULLSTACK, just below,
        /// is the negative value -9, which cannot equal a real payline index, and the payline
        /// renderer draws no pay boxes for a win that carries it.
        /// </summary>
        public const int BONUS_WHEEL_ROW_COUNT                          = 5;

        // Paylines 
        public const int PAYLINE_FULLSTACK                              = -9;

        // Bonus Type
        public const int BONUS_BIG_WIN                                  = 0;
        public const int BONUS_PICKEM                                   = 1;
        public const int BONUS_TRANS_OUT                                = 2;
        public const int BONUS_FOAK			                            = 3;
        public const int BONUS_WHEEL                                    = 4;
        /// <summary>
        /// Bonus type IDs run 0 to 5 and have no trailing count constant.
        /// </summary>
        public const int BONUS_RETRIGGER                                = 5;

        // Trans Out Sub States
        public const int BONUS_TRANSOUT_SUBSTATE_PLAY_LEAF_ANIM         = 0;
        public const int BONUS_TRANSOUT_SUBSTATE_MAKE_REEL_SWITCH       = 1;
        /// <summary>
        /// Sub-states are numbered in sequence, and DONE has the highest value.
        /// </summary>
        public const int BONUS_TRANSOUT_SUBSTATE_DONE                   = 2;
        
        // Pickme 
        public const int PICKEM_BUTTON_RED                              = 0;
        /// <summary>
        /// Button IDs 0 to 3 match the indexes of the four bobbing, opening and font window sprites
        /// in the pick-em media controller. The winning ID passed to PlayShowPicked is compared
        /// against those indexes.
        /// </summary>
        public const int PICKEM_BUTTON_PURPLE                           = 1;
        public const int PICKEM_BUTTON_BLUE                             = 2;
        public const int PICKEM_BUTTON_GREEN                            = 3;

        /// <summary>
        /// FREE_SPINS is the only prize type, so PICKEM_PRIZE_TYPE_COUNT is 1. The math model tags
        /// every prize in its free-spin pick-em list with it.
        /// </summary>
        public const int PICKEM_PRIZE_TYPE_FREE_SPINS                   = 0;
        public const int PICKEM_PRIZE_TYPE_COUNT                        = 1;
        
        /// <summary>
        /// These are layer indexes within particular animation compositions, not one shared
        /// numbering. Several share the value 3 because each one applies to a different
        /// composition. The pick-em controller disables or replaces layers by these indexes, so
        /// each value has to follow the layer order in its composition's animation data.
        /// </summary>
        public const int LAYERS_INF_XX_Congratulations_Frame = 3 ;
        public const int LAYERS_INF_XX_Retrigger_Frame = 6 ;
        public const int LAYERS_PICKEM_BACKGROUND_PICK_YOUR_FREE_GAMES = 3 ;
        public const int LAYERS_PICKEM_BOBBING_WINDOW_SHADOW = 7 ;
        public const int LAYERS_PICKEM_OPENING_WINDOW_FONT = 9 ;
        public const int LAYERS_PICKEM_OPENING_WINDOW_SHADOW = 12 ;
        public const int LAYERS_CEL_Wheel_Spin_Wood_Shadow = 0 ;
        /// <summary>
        /// Coordinate slots are numbered 0 to 23 without gaps, with COORDS_COUNT at 24, so the
        /// values can size and index one array. The reel frames and ANTC rectangles count down:
        /// Reel_04 is slot 0 and Reel_00 is slot 4.
        /// </summary>
        public const int COORDS_FRM_XX_Reel_04 = 0 ;
        public const int COORDS_FRM_XX_Reel_03 = 1 ;
        public const int COORDS_FRM_XX_Reel_02 = 2 ;
        public const int COORDS_FRM_XX_Reel_01 = 3 ;
        public const int COORDS_FRM_XX_Reel_00 = 4 ;
        public const int COORDS_ANTC_Rect_04 = 5 ;
        public const int COORDS_ANTC_Rect_03 = 6 ;
        public const int COORDS_ANTC_Rect_02 = 7 ;
        public const int COORDS_ANTC_Rect_01 = 8 ;
        public const int COORDS_ANTC_Rect_00 = 9 ;
        public const int COORDS_Symbol_Rect = 10 ;
        public const int COORDS_Big_Winner_Font_Rect = 11 ;
        public const int COORDS_Congratulations_Tally_Rect = 12 ;
        public const int COORDS_Bonus_Wheel_Wood_Rect = 13 ;
        public const int COORDS_Pick_Rect_03 = 14 ;
        public const int COORDS_Pick_Rect_02 = 15 ;
        public const int COORDS_Pick_Rect_01 = 16 ;
        public const int COORDS_Pick_Rect_00 = 17 ;
        public const int COORDS_Wheel_Spin_Rect = 18 ;
        public const int COORDS_Idle_BR = 19 ;
        public const int COORDS_Idle_BL = 20 ;
        public const int COORDS_Idle_TR = 21 ;
        public const int COORDS_Idle_TL = 22 ;
        public const int COORDS_Wheel_Spin_Font_Rect = 23 ;
        /// <summary>
        /// A new slot goes before COORDS_COUNT, with the count raised by one, so the range stays
        /// contiguous.
        /// </summary>
        public const int COORDS_COUNT  = 24 ;
        
        public PeekaBooPixieHDEnums () {}
    }
}
