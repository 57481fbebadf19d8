/*
 * Holds the fixed numbers for a five-reel slot game and its eight gig reel sets: grid sizes,
 * reel-set indices, bonus phase ids, symbol ids, indices into a table of screen rectangles, canvas
 * layer orders, sound sample counts and timings. Every member is a public const int or float, so
 * there is no state and no call order; callers read the values through the class name. Several
 * groups are dense index ranges closed by a count (REEL_SET_COUNT, SYMBOL_COUNT, COORDS_COUNT)
 * that equals the last index plus one, so an array sized by the count holds exactly one slot per
 * id. Timings are in milliseconds, and positions are shader or screen fractions, as the trailing
 * comments mark.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Fireball
{
    /// <summary>
    /// C# inlines const values into the assemblies that use them, so a changed value only takes
    /// effect in callers rebuilt against this class.
    /// </summary>
    public class FireballSlotEnums
    {
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_REELS_3X3 = 3;
        public const int NUM_OF_REELS_4X3 = 4;
        
        public const int NUM_OF_VISIBLE_ROWS = 4;
        public const int NUM_OF_VISIBLE_ROWS_3X3 = 5;
        public const int NUM_OF_VISIBLE_ROWS_4X3 = 5;
        public const int NUM_OF_GRAPHICALLY_VISIBLE_GIG_ROWS = 4;

        /// <summary>
        /// Index 0 is the main reel set and indices 1 to 8 give one reel set per gig, which is why
        /// GIG_COUNT is 8, one less than REEL_SET_COUNT.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_GIG_BLAZING_7S = 1;
        public const int REEL_SET_GIG_BONUS_FRENZY = 2;
        public const int REEL_SET_GIG_DIAMOND_LINE = 3;
        public const int REEL_SET_GIG_DOUBLE_JACKPOT = 4;
        public const int REEL_SET_GIG_TRIPLE_BONUS_FRENZY = 5;
        public const int REEL_SET_GIG_TRIPLE_JACKPOT = 6;
        public const int REEL_SET_GIG_FIREBALL_FRENZY = 7;
        public const int REEL_SET_GIG_7X = 8;
        /// <summary>
        /// One past the last index (8 + 1 = 9); a new reel set goes before this line and raises it
        /// by one.
        /// </summary>
        public const int REEL_SET_COUNT = 9;

        public const int BONUS_FIREBALL = 0;

        /// <summary>
        /// The phase ids run 0 to 8 with no gaps and no duplicates. FIREBALL_BONUS_NONE is 0, so an
        /// int field never assigned a phase reads as no bonus, since C# ints default to zero.
        /// </summary>
        public const int FIREBALL_BONUS_NONE = 0;
        public const int FIREBALL_BONUS_TRANSIN = 1;
        public const int FIREBALL_BONUS_GIG_TRANSIN = 2;
        public const int FIREBALL_BONUS_GIG_PAY_TRANSIN = 3;
        public const int FIREBALL_BONUS_GIG_SPIN = 4;
        public const int FIREBALL_BONUS_GIG_PAY = 5;
        public const int FIREBALL_BONUS_GIG_RESPIN = 6;
        public const int FIREBALL_BONUS_GIG_PAY_TRANSOUT = 7;
        public const int FIREBALL_BONUS_TRANSOUT = 8;

        /// <summary>
        /// The last symbol id is 88, so 89 slots cover ids 0 to 88. Adding a symbol anywhere but
        /// the end shifts every later id, and this count must grow with it.
        /// </summary>
        public const int SYMBOL_COUNT = 89; // max number
        /// <summary>
        /// The main reels use ids 0 to 8, nine in all, so the first mini-reel id equals
        /// SYMBOL_COUNT_MAIN and any id of 9 or more belongs to a mini reel.
        /// </summary>
        public const int SYMBOL_COUNT_MAIN = 9; 
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A = 1;
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_FEATURE = 8;

        // slot 1 blaz7
        public const int SYMBOL_MINIREEL1_BLANK = 9;
        /// <summary>
        /// Each mini-reel block starts one past the last id of the block before it, with no gaps.
        /// For example, slot 1 takes 9 to 14 and slot 2 starts at 15.
        /// </summary>
        public const int SYMBOL_MINIREEL1_BAR_J = 10;
        public const int SYMBOL_MINIREEL1_BAR_5 = 11;
        public const int SYMBOL_MINIREEL1_BLZ7_1 = 12;
        public const int SYMBOL_MINIREEL1_BLZ7_2 = 13;
        public const int SYMBOL_MINIREEL1_BLZ7_3 = 14;

        // slot 2 BF
        public const int SYMBOL_MINIREEL2_BLANK = 15;
        public const int SYMBOL_MINIREEL2_BAR_1 = 16;
        public const int SYMBOL_MINIREEL2_BAR_2 = 17;
        public const int SYMBOL_MINIREEL2_BAR_3 = 18;
        public const int SYMBOL_MINIREEL2_RED7 = 19;
        public const int SYMBOL_MINIREEL2_BLZ7_D = 20;
        public const int SYMBOL_MINIREEL2_BLANK_D1 = 21;
        public const int SYMBOL_MINIREEL2_BLANK_D2 = 22;
        public const int SYMBOL_MINIREEL2_BLANK_D3 = 23;

        // slot 3 Bl7Dj
        public const int SYMBOL_MINIREEL3_BLANK = 24;
        public const int SYMBOL_MINIREEL3_BAR_J = 25;
        public const int SYMBOL_MINIREEL3_BAR_5 = 26;
        public const int SYMBOL_MINIREEL3_BLZ7_1 = 27;
        public const int SYMBOL_MINIREEL3_BLZ7_2 = 28;
        public const int SYMBOL_MINIREEL3_BLZ7_3 = 29;
        public const int SYMBOL_MINIREEL3_JACKPOT_D = 30;

        // slot 4 
        public const int SYMBOL_MINIREEL4_BLANK = 31;
        public const int SYMBOL_MINIREEL4_BAR_J = 32;
        public const int SYMBOL_MINIREEL4_BAR_5 = 33;
        public const int SYMBOL_MINIREEL4_BLZ7_1 = 34;
        public const int SYMBOL_MINIREEL4_BLZ7_2 = 35;
        public const int SYMBOL_MINIREEL4_BLZ7_3 = 36;
        public const int SYMBOL_MINIREEL4_JACKPOT_T = 37;

        // slot 5
        public const int SYMBOL_MINIREEL5_BLANK = 38;
        public const int SYMBOL_MINIREEL5_CHERRY = 39;
        public const int SYMBOL_MINIREEL5_BAR_1 = 40;
        public const int SYMBOL_MINIREEL5_BAR_2 = 41;
        public const int SYMBOL_MINIREEL5_BAR_3 = 42;
        public const int SYMBOL_MINIREEL5_BLZ7 = 43;
        public const int SYMBOL_MINIREEL5_7PAY = 44;

        // slot 6
        public const int SYMBOL_MINIREEL6_BLANK = 45;
        /// <summary>
        /// Slot 6 takes 14 ids (45 to 58), and slots 7 and 8 take 15 each (59 to 73 and 74 to 88).
        /// These are the largest blocks.
        /// </summary>
        public const int SYMBOL_MINIREEL6_BLANK_RESPIN = 46;
        public const int SYMBOL_MINIREEL6_3XMULT = 47;
        public const int SYMBOL_MINIREEL6_2XMULT = 48;
        public const int SYMBOL_MINIREEL6_RESPIN = 49;
        public const int SYMBOL_MINIREEL6_3PLUS = 50;
        public const int SYMBOL_MINIREEL6_2PLUS = 51;
        public const int SYMBOL_MINIREEL6_JACKPOT = 52;
        public const int SYMBOL_MINIREEL6_BLZ7_3 = 53;
        public const int SYMBOL_MINIREEL6_BLZ7_2 = 54;
        public const int SYMBOL_MINIREEL6_BLZ7_1 = 55;
        public const int SYMBOL_MINIREEL6_BAR_5 = 56                ;
        public const int SYMBOL_MINIREEL6_BAR_J = 57;
        public const int SYMBOL_MINIREEL6_DOLLAR = 58;

        // slot 7
        public const int SYMBOL_MINIREEL7_BLANK = 59;
        public const int SYMBOL_MINIREEL7_BLANK_RESPIN = 60;
        public const int SYMBOL_MINIREEL7_9XMULT = 61;
        public const int SYMBOL_MINIREEL7_6XMULT = 62;
        public const int SYMBOL_MINIREEL7_3XMULT = 63;
        public const int SYMBOL_MINIREEL7_RESPIN = 64;
        public const int SYMBOL_MINIREEL7_30PLUS = 65;
        public const int SYMBOL_MINIREEL7_5PLUS = 66;
        public const int SYMBOL_MINIREEL7_JACKPOT = 67;
        public const int SYMBOL_MINIREEL7_BLZ7_3 = 68;
        public const int SYMBOL_MINIREEL7_BLZ7_2 = 69;
        public const int SYMBOL_MINIREEL7_BLZ7_1 = 70;
        public const int SYMBOL_MINIREEL7_BAR_5 = 71;
        public const int SYMBOL_MINIREEL7_BAR_J = 72;
        public const int SYMBOL_MINIREEL7_DOLLAR = 73;

        // slot 8
        public const int SYMBOL_MINIREEL8_BLANK = 74;
        public const int SYMBOL_MINIREEL8_BLANK_RESPIN = 75;
        public const int SYMBOL_MINIREEL8_10XMULT = 76;
        public const int SYMBOL_MINIREEL8_5XMULT = 77;
        public const int SYMBOL_MINIREEL8_3XMULT = 78;
        public const int SYMBOL_MINIREEL8_2XMULT = 79;
        public const int SYMBOL_MINIREEL8_10PLUS = 80;
        public const int SYMBOL_MINIREEL8_RESPIN = 81;
        public const int SYMBOL_MINIREEL8_JACKPOT = 82;
        public const int SYMBOL_MINIREEL8_BLZ7_3 = 83;
        public const int SYMBOL_MINIREEL8_BLZ7_2 = 84;
        public const int SYMBOL_MINIREEL8_BLZ7_1 = 85;
        public const int SYMBOL_MINIREEL8_BAR_DOLLAR = 86;
        public const int SYMBOL_MINIREEL8_BAR_J = 87;
        public const int SYMBOL_MINIREEL8_CHERRY = 88;

        /// <summary>
        /// The COORDS values are indices 0 to 60 into a rectangle table, one entry per named screen
        /// area, with no index used twice.
        /// </summary>
        public const int COORDS_HelpPageRect = 0;

        public const int COORDS_CenterRect = 1;
        public const int COORDS_GameScreenWindow = 2;
        public const int COORDS_MiniPays_BFRect = 3;
        public const int COORDS_MiniPays_Blaz7s_DJRect = 4;
        public const int COORDS_MiniPays_Blaz7s_TJRect = 5;
        public const int COORDS_MiniPays_Blaz7s_7XPRect = 6;
        public const int COORDS_MiniPays_Blaz7sRect = 7;
        public const int COORDS_MiniPays_Blaz7s_DLRect = 8;
        public const int COORDS_MiniPays_BF_TBFRect = 9;
        public const int COORDS_MiniPays_FBFRect = 10;
        
        /// <summary>
        /// The reel rectangles are numbered backwards: ReelRect05 has index 11 and ReelRect01 has
        /// index 15. To map reel number n to its index, use 16 - n, so n = 1 gives 15 and n = 5
        /// gives 11.
        /// </summary>
        public const int COORDS_ReelRect05 = 11;
        public const int COORDS_ReelRect04 = 12;
        public const int COORDS_ReelRect03 = 13;
        public const int COORDS_ReelRect02 = 14;
        public const int COORDS_ReelRect01 = 15;
        public const int COORDS_SampleSymbolSize = 16;
        public const int COORDS_BlankSymbolSize = 17;

        /// <summary>
        /// Each gig block lists its logo rectangle, then a white background rectangle, then its
        /// reel rectangles from the highest-numbered reel down. That gives five entries for a
        /// three-reel gig and six for a four-reel gig, and each block starts right after the one
        /// before it.
        /// </summary>
        public const int COORDS_BF_LogoRect = 18;
        public const int COORDS_FourReelWhiteBkgRect03 = 19;
        public const int COORDS_BF_ReelRect04 = 20;
        public const int COORDS_BF_ReelRect03 = 21;
        public const int COORDS_BF_ReelRect02 = 22;
        public const int COORDS_BF_ReelRect01 = 23;

        public const int COORDS_B7_DJP_LogoRect = 24;
        /// <summary>
        /// The ThreeReelWhiteBkgRect suffixes fall as the index rises: 05 is at 25 and 01 is at 45.
        /// The FourReelWhiteBkgRect entries are spread out, with 03 at 19, 02 at 50 and 01 at 56.
        /// Look a rectangle up by its name, not by its suffix.
        /// </summary>
        public const int COORDS_ThreeReelWhiteBkgRect05 = 25;
        public const int COORDS_B7_DJP_ReelRect03 = 26;
        public const int COORDS_B7_DJP_ReelRect02 = 27;
        public const int COORDS_B7_DJP_ReelRect01 = 28;

        public const int COORDS_B7_TJP_LogoRect = 29;
        public const int COORDS_ThreeReelWhiteBkgRect04 = 30;
        public const int COORDS_B7_TJP_ReelRect03 = 31;
        public const int COORDS_B7_TJP_ReelRect02 = 32;
        public const int COORDS_B7_TJP_ReelRect01 = 33;

        public const int COORDS_B7_7XP_LogoRect = 34;
        public const int COORDS_ThreeReelWhiteBkgRect03 = 35;
        public const int COORDS_B7_7XP_ReelRect03 = 36;
        public const int COORDS_B7_7XP_ReelRect02 = 37;
        public const int COORDS_B7_7XP_ReelRect01 = 38;

        public const int COORDS_B7_LogoRect = 39;
        public const int COORDS_ThreeReelWhiteBkgRect02 = 40;
        public const int COORDS_B7_ReelRect03 = 41;
        public const int COORDS_B7_ReelRect02 = 42;
        public const int COORDS_B7_ReelRect01 = 43;

        public const int COORDS_B7_DL_LogoRect = 44;
        public const int COORDS_ThreeReelWhiteBkgRect01 = 45;
        public const int COORDS_B7_DL_ReelRect03 = 46;
        public const int COORDS_B7_DL_ReelRect02 = 47;
        public const int COORDS_B7_DL_ReelRect01 = 48;

        public const int COORDS_BF_TBF_LogoRect = 49;
        public const int COORDS_FourReelWhiteBkgRect02 = 50;
        public const int COORDS_BF_TBF_ReelRect04 = 51;
        public const int COORDS_BF_TBF_ReelRect03 = 52;
        public const int COORDS_BF_TBF_ReelRect02 = 53;
        public const int COORDS_BF_TBF_ReelRect01 = 54;

        public const int COORDS_FBF_LogoRect = 55;
        public const int COORDS_FourReelWhiteBkgRect01 = 56;
        public const int COORDS_FBF_ReelRect04 = 57;
        public const int COORDS_FBF_ReelRect03 = 58;
        public const int COORDS_FBF_ReelRect02 = 59;
        public const int COORDS_FBF_ReelRect01 = 60;

        //** The count constant must be last in this list
        public const int COORDS_COUNT = 61;
        //**

        public const int LAYERS_Sym_A_ATTACH_BG_7FireRearEFX = 0;
        /// <summary>
        /// Symbols A, B and C share the same rear/front pair of 0 and 2, so these layer values
        /// repeat across constants and cannot serve as unique ids.
        /// </summary>
        public const int LAYERS_Sym_A_ATTACH_BG_7FireFrontEFX = 2;
        public const int LAYERS_Sym_B_ATTACH_BG_7FireRearEFX = 0;
        public const int LAYERS_Sym_B_ATTACH_BG_7FireFrontEFX = 2;
        public const int LAYERS_Sym_C_ATTACH_BG_7FireRearEFX = 0;
        public const int LAYERS_Sym_C_ATTACH_BG_7FireFrontEFX = 2;
        public const int LAYERS_Sym_F_ATTACH_BG_Sym_EFX = 0;
        public const int LAYERS_Sym_Payline_ATTACH_BG_FirePaylineEFX = 0;
        public const int LAYERS_Sym_Payline_ATTACH_BG_FirePaylineChaserEFX = 1;

        //2.  Dimensions - Canvas layers, to ensure proper stacking.
        public const int LAYERS_GigReel_BlazingSevensTimesPay_ATTACH_GigWinFont = 6;
        public const int LAYERS_GigReel_BlazingSevens_ATTACH_GigWinFont = 6;
        public const int LAYERS_GigReel_BonusFrenzy_ATTACH_GigWinFont = 6;
        public const int LAYERS_GigReel_DiamondLine_ATTACH_GigWinFont = 6;
        public const int LAYERS_GigReel_DoubleJackpot_ATTACH_GigWinFont = 6;
        public const int LAYERS_GigReel_FireballFrenzy_ATTACH_GigWinFont = 6;
        public const int LAYERS_GigReel_TripleBonusFrenzy_ATTACH_GigWinFont = 6;
        public const int LAYERS_GigReel_TripleJackpot_ATTACH_GigWinFont = 6;

        public const int LAYERS_GigReel_BlazingSevensTimesPay_ATTACH_BlueGlowMaskRect01 = 2;
        public const int LAYERS_GigReel_BlazingSevens_ATTACH_ThreeWheel_LBG_MaskRect01 = 2;
        public const int LAYERS_GigReel_BonusFrenzy_ATTACH_FourWheel_PG_MaskRect01 = 2;
        public const int LAYERS_GigReel_DiamondLine_ATTACH_ThreeWheel_LBG_MaskRect01 = 2;
        public const int LAYERS_GigReel_DoubleJackpot_ATTACH_ThreeWheel_LBG_MaskRect01 = 2;
        public const int LAYERS_GigReel_FireballFrenzy_ATTACH_FourWheel_LBG_MaskRect01 = 2;
        public const int LAYERS_GigReel_TripleBonusFrenzy_ATTACH_FourWheel_PG_MaskRect01 = 2;
        public const int LAYERS_GigReel_TripleJackpot_ATTACH_BlueGlowMaskRect01 = 2;
        
        /// <summary>
        /// The eight gigs share payline layer 3 and meter layer 5, so changing one gig's value
        /// gives it a stacking different from the rest.
        /// </summary>
        public const int LAYERS_GigReel_BonusFrenzy_4ReelPayline = 3;
        public const int LAYERS_GigReel_BonusFrenzy_GigWinMeter = 5;
        public const int LAYERS_GigReel_DoubleJackpot_3ReelPayline = 3;
        public const int LAYERS_GigReel_DoubleJackpot_GigWinMeter = 5;
        public const int LAYERS_GigReel_TripleJackpot_3ReelPayline = 3;
        public const int LAYERS_GigReel_TripleJackpot_GigWinMeter = 5;                
        public const int LAYERS_GigReel_BlazingSevensTimesPay_3ReelPayline = 3;
        public const int LAYERS_GigReel_BlazingSevensTimesPay_GigWinMeter = 5;
        public const int LAYERS_GigReel_BlazingSevens_3ReelPayline = 3;
        public const int LAYERS_GigReel_BlazingSevens_GigWinMeter = 5;
        public const int LAYERS_GigReel_DiamondLine_DLPayline = 3;
        public const int LAYERS_GigReel_DiamondLine_GigWinMeter = 5;
        public const int LAYERS_GigReel_TripleBonusFrenzy_4ReelPayline = 3;
        public const int LAYERS_GigReel_TripleBonusFrenzy_GigWinMeter = 5;
        public const int LAYERS_GigReel_FireballFrenzy_4ReelPayline = 3;
        public const int LAYERS_GigReel_FireballFrenzy_GigWinMeter = 5;

        public const int HELP_PAGE_COUNT = 4;

        public const int REEL_SPIN_SAMPLE_COUNT = 9;
        public const int FIREBALL_SYMBOL_SAMPLE_COUNT = 5;
        public const int WILD_SYMBOL_SAMPLE_COUNT = 3;
        public const int GIG_BONUS_SAMPLE_COUNT = 4;
        public const int GIG_MAX_PAYOUT_SAMPLE_COUNT = 6;
        public const int BANGUP_SAMPLE_COUNT = 1;
        public const int STINGER_SAMPLE_COUNT = 1;

        public const int PAYLINE_COUNT = 40;

        /// <summary>
        /// Each anticipation threshold is one below a bonus trigger size or reel count. The general
        /// threshold of 2 is one less than MIN_FIREBALLS_FOR_BONUS (3), the three-reel value of 2
        /// is one less than NUM_OF_REELS_3X3, and the four-reel value of 3 is one less than
        /// NUM_OF_REELS_4X3.
        /// </summary>
        public const int NUM_SYMBOLS_FOR_ANTICIPATION = 2;
        public const int BONUS_3_REEL_SYMBOLS_FOR_ANTIC = 2;
        public const int BONUS_4_REEL_SYMBOLS_FOR_ANTIC = 3;
        public const int MIN_FIREBALLS_FOR_BONUS = 3;
        /// <summary>
        /// Equals REEL_SET_COUNT minus the main reel set (9 - 1 = 8).
        /// </summary>
        public const int GIG_COUNT = 8;
        public const int WILD_REEL_GUARANTEED_SOUND_INDEX = 1; // play the sound on the 2nd land
        public const int SOUND_END_VOLUME = 100;

        /// <summary>
        /// The diamond line's top and bottom payline rows, 2 and 4, are the rows directly above and
        /// below this main payline row 3.
        /// </summary>
        public const int GIG_MAIN_PAYLINE_ROW = 3;
        public const int DIAMOND_LINE_UNIQUE_REEL = 1;
        public const int DIAMOND_LINE_PAYLINE_TOP = 2;                
        public const int DIAMOND_LINE_PAYLINE_BOTTOM = 4;
        public const int MAIN_REEL_SET_COLLECTABLE_ID = -1; // put the one with collectable as main reel set
        public const int UNIQUE_ID_FOR_MATH = 42; 
        /// <summary>
        /// The shader-space span of -0.25 to 1.25 reaches a quarter unit past each edge of the 0 to
        /// 1 range, and TRANSITION_X of 0.5 is its horizontal midpoint.
        /// </summary>
        public const float TRANSITION_TOP_Y = -0.25f; //In shader space
        public const float TRANSITION_BOTTOM_Y = 1.25f; //In shader space
        public const float TRANSITION_X = 0.5f; //In shader space
        /// <summary>
        /// Integer literals such as 1750 convert implicitly to float in these float constants, so
        /// no f suffix is needed here.
        /// </summary>
        public const float FEATURE_TRANS_TIME = 1750; //ms
        public const float ANTICIPATION_REEL_TIME = 1500; //ms
        public const float PROJECTILE_FIRE_DELAY = 700; //ms
        public const float PROJECTILE_DURATION = 800; //ms
        public const float SOUND_FADE_DURATION = 150f; //ms
        public const float GIG_REEL_DELAY = 1050; //ms
        public const float GIG_REEL_FADE = 150; //ms
        public const float GIG_PAY_TABLE_PROJECTILE_DURATION = 500f; //ms
        public const float GIG_PAY_TABLE_TRANS_DELAY = 250f; //ms
        public const float GIG_PAY_TABLE_TRANS_TIME = 500f; //ms
        public const float GIG_COUNT_UP_DURATION = 5800; //ms
        /// <summary>
        /// The f suffixes matter: 86 / 1440 in integer division is 0. As floats, the three heights
        /// are about 0.0597, 0.0347 and 0.0139, shrinking with each bounce.
        /// </summary>
        public const float BOUNCE_HEIGHT_1 = 86f / 1440f; //in screen space
        public const float BOUNCE_HEIGHT_2 = 50f / 1440f; //in screen space
        public const float BOUNCE_HEIGHT_3 = 20f / 1440f; //in screen space
        public const float PAYLINE_CYCLE_INTERVAL = 1500; //MS
        public const float GIG_JACKPOT_DELAY = 1250f; //slow down if fireballs are right after jackpot
        /// <summary>
        /// Evaluates at compile time to 1500 + 150 + 750 = 2400 ms. A change to
        /// PAYLINE_CYCLE_INTERVAL carries through here, but only in rebuilt callers.
        /// </summary>
        public const float FEATURE_START_DELAY = PAYLINE_CYCLE_INTERVAL + 150f + 750f; //wait for the paylines to play to make sure the reveal doesn't happen too soon
        public const float GIG_REEL_TIME = 400; //ms
    }
}
