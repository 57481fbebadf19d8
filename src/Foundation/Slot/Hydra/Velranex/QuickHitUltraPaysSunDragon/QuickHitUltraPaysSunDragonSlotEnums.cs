/*
 * Holds the numeric IDs and sizes that the rest of this slot game passes around as plain ints.
 * These cover reel, row and payline sizes, symbol, bonus, pick-em type and color IDs, substate
 * values, indices into a rectangle table and layer indices inside art assets. Almost everything is
 * a const; the exceptions are the float reel speed and four static arrays that turn a position
 * into a rect or layer index. Where a group ends in a _COUNT or NUM_ constant, that value is one
 * past the last ID, so adding an ID means raising the count too. The IL2CPP attributes turn off
 * null, divide-by-zero and array-bounds checks for code compiled inside this partial class, which
 * here is only the static array initializers.
 */
using Unity.IL2CPP.CompilerServices;

////////////////////////////////////////////////////////////////
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
    //*************************************************************************
    // QuickHitUltraPaysSunDragonSlotEnums
    //*************************************************************************
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    internal partial class QuickHitUltraPaysSunDragonSlotEnums
    {
        //-------------------------------------------------------------------------
        // G E N E R A L
        //-------------------------------------------------------------------------
        public const float REEL_SPIN_SPEED = 0.00275f;  // pixels per millisecond
        public const int FEATURE_BET = 15;
        /// <summary>
        /// PAYLINE_COUNT counts lines, while MAX_PAYLINE_SIZE (5) caps the positions on a single
        /// line and matches NUM_OF_REELS below; changing one does not change the other.
        /// </summary>
        public const int PAYLINE_COUNT = 25;
        /// <summary>
        /// Reel-set IDs are zero-based, and REEL_SET_COUNT (2) is one past the last. A third set
        /// would take ID 2 and raise the count to 3, which also resizes any table sized by the
        /// count.
        /// </summary>
        public const int REEL_SET_BASE = 0;
        public const int REEL_SET_FREE_SPINS = 1;
        public const int REEL_SET_COUNT = 2;
        public const int MAX_PAYLINE_SIZE = 5;
        public const int NUM_OF_BONUS_SOUND_HIT = 3;
        /// <summary>
        /// NUM_TOTAL_ROWS (6) is twice NUM_ROWS_ALWAYS_VISIBLE (3). The 5x3 and 5x6 reel-set rects
        /// below share the same left, right and top in their trailing notes and differ only in
        /// bottom, 302 versus 542.
        /// </summary>
        public const int NUM_TOTAL_ROWS = 6;
        public const int NUM_ROWS_ALWAYS_VISIBLE = 3;
        /// <summary>
        /// Sets the declared length of COORDS_StandardReelRects, whose initializer lists exactly
        /// five entries. Any other value here without a matching list is a compile error, because a
        /// sized array initializer must supply exactly that many elements.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        /// <summary>
        /// The value 30 matches the 30 firework rects, the 30 ways-burst-box rects, the 30
        /// PickEmFeat firework layers and the 30-entry LAYERS_FireWorkBurst below, so these
        /// collections line up one-for-one in count.
        /// </summary>
        public const int NUM_PICK_EM_BUTTONS = 30;
        /// <summary>
        /// The needed count (5) lies inside the 3 to 9 range set by MIN_JACKPOT_SYMBOL and
        /// MAX_JACKPOT_SYMBOL. The five jackpot meter layers further down carry 5 through 9 in
        /// their names.
        /// </summary>
        public const int NUM_JACKPOT_SYMBOL_NEEDED = 5;
        public const int MAX_JACKPOT_SYMBOL = 9;
        public const int MIN_JACKPOT_SYMBOL = 3;

        /// <summary>
        /// This timer ID shares the value 100 with SUBSTATE_PICK_EM_TRANS_IN and
        /// COORDS_WaysMarker13. These are separate ID spaces held as plain ints, so the compiler
        /// cannot catch one passed where another is expected.
        /// </summary>
        public const int        TIMER_ID_DELAY_PAYLINE_CYCLING              = 100;

        /// <summary>
        /// Equal to NUM_ROWS_ALWAYS_VISIBLE but declared separately, so editing either one leaves
        /// the other at 3.
        /// </summary>
        public const int DEFAULT_VISIBLE_ROWS = 3;

        // Pick Em types
        public const int PICKEM_TYPE_A = 0;
        /// <summary>
        /// Types A to F run 0 to 5 with no gaps, and PICKEM_TYPE_COUNT (6) is one past the last, so
        /// it is the size for any per-type table.
        /// </summary>
        public const int PICKEM_TYPE_B = 1;
        public const int PICKEM_TYPE_C = 2;
        public const int PICKEM_TYPE_D = 3;
        public const int PICKEM_TYPE_E = 4;
        public const int PICKEM_TYPE_F = 5;
        public const int PICKEM_TYPE_COUNT = 6;
        /// <summary>
        /// At -1, the wild type falls outside 0..PICKEM_TYPE_COUNT-1 and cannot address a per-type
        /// table. Code reading a type has to test for it before indexing, and it is distinct from
        /// SYMBOL_WILD (11).
        /// </summary>
        public const int PICKEM_TYPE_WILD = -1;


        //-------------------------------------------------------------------------
        // S Y M B O L S
        //-------------------------------------------------------------------------
        public const int SYMBOL_A = 0;
        /// <summary>
        /// Ordinary symbols A to K take 0 to 10 in sequence, and the special symbols continue the
        /// same run below.
        /// </summary>
        public const int SYMBOL_B = 1;
        public const int SYMBOL_C = 2;
        public const int SYMBOL_D = 3;
        public const int SYMBOL_E = 4;
        public const int SYMBOL_F = 5;
        public const int SYMBOL_G = 6;
        public const int SYMBOL_H = 7;
        public const int SYMBOL_I = 8;
        public const int SYMBOL_J = 9;
        public const int SYMBOL_K = 10;
        /// <summary>
        /// Wild, bonus and quick-hit follow at 11, 12 and 13, and SYMBOL_COUNT (14) is one past the
        /// last. A new symbol appended here would take 14 and raise the count to 15.
        /// </summary>
        public const int SYMBOL_WILD = 11;
        public const int SYMBOL_BONUS = 12;
        public const int SYMBOL_QUICK_HIT = 13;
        public const int SYMBOL_COUNT = 14;


        //-------------------------------------------------------------------------
        // B O N U S
        //-------------------------------------------------------------------------
        public const int BONUS_FREE_SPINS = 0;
        /// <summary>
        /// Bonus IDs run 0 to 3 and have no count constant, so a table indexed by them is sized
        /// elsewhere.
        /// </summary>
        public const int BONUS_JACKPOT = 1;
        public const int BONUS_PICK_EM = 2;
        public const int BONUS_RETRIGGER = 3;
        /// <summary>
        /// Unlike the IDs above, the value 8 does not continue their 0 to 3 run, so it is not a
        /// further bonus ID in that sequence.
        /// </summary>
        public const int FREE_SPINS = 8;


        //-------------------------------------------------------------------------
        // P I C K  E M   C O L O R S
        //-------------------------------------------------------------------------
        public const int COLOR_PICKEM_BROWN = 0;
        /// <summary>
        /// Six colors run 0 to 5, and COLOR_PICKEM_COUNT (6) equals PICKEM_TYPE_COUNT and the
        /// number of ways burst boxes in LAYERS_PickEmFeat_Top_WaysBurstBoxes.
        /// </summary>
        public const int COLOR_PICKEM_DARK_BLUE = 1;
        public const int COLOR_PICKEM_PINK = 2;
        public const int COLOR_PICKEM_DARK_GREEN = 3;
        public const int COLOR_PICKEM_LIGHT_BLUE = 4;
        public const int COLOR_PICKEM_LIGHT_GREEN = 5;
        public const int COLOR_PICKEM_COUNT = 6;


        //-------------------------------------------------------------------------
        // J A C K P O T
        //-------------------------------------------------------------------------
        public const int JACKPOT_METER_TOP = 0;
        /// <summary>
        /// Top is 0 and bottom is 1, so NUM_JACKPOT_METERS (2) is the size of any per-meter table
        /// indexed by these two.
        /// </summary>
        public const int JACKPOT_METER_BOT = 1;
        public const int NUM_JACKPOT_METERS = 2;


        //-------------------------------------------------------------------------
        // B U N D L E  I N D I C E S
        //-------------------------------------------------------------------------
        public const int BUNDLE_INDEX_QUICK_HIT_ULTRA_PAYS_SUN_DRAGON = 0;


        //-------------------------------------------------------------------------
        // S U B S T A T E S
        //-------------------------------------------------------------------------
        // Do not alter the order. If any add. must be append to the list. Unity binary serializer doesnt save by word, otherwise binary substate saves done for reel anticip wont work.
        public const int SUBSTATE_INVALID = -1;

        /// <summary>
        /// The five pick-em substates run consecutively from 100 to 104, so an appended one would
        /// take 105. That range stays apart from SUBSTATE_INVALID (-1), SUBSTATE_JACKPOT (1) and
        /// SUBSTATE_TRANS_OUT (200), so a stored int maps to exactly one substate.
        /// </summary>
        public const int SUBSTATE_PICK_EM_TRANS_IN                      = 100;
        public const int SUBSTATE_PICK_EM_WAIT_FOR_USER_INPUT           = 101;
        public const int SUBSTATE_PICK_EM_REVEAL_SELECTION              = 102;
        public const int SUBSTATE_PICK_EM_REVEAL_UNSELECTED             = 103;
        public const int SUBSTATE_PICK_EM_YOU_WON                       = 104;


        //-------------------------------------------------------------------------
        // S U B S T A T E S   -   J A C K P O T
        //-------------------------------------------------------------------------
        // Do not alter the order. If any add. must be append to the list. Unity binary serializer doesnt save by word, otherwise binary substate saves done for reel anticip wont work.
        public const int SUBSTATE_JACKPOT                               = 1;


        //-------------------------------------------------------------------------
        // S U B S T A T E S   -   T R A N S I T I O N   O U T
        //-------------------------------------------------------------------------
        // Do not alter the order. If any add. must be append to the list. Unity binary serializer doesnt save by word, otherwise binary substate saves done for reel anticip wont work.
        public const int SUBSTATE_TRANS_OUT                             = 200;


        //-------------------------------------------------------------------------
        // C H E A T   W I N D O W S
        //-------------------------------------------------------------------------
        // Do not alter the order. If any add. must be append to the list. Unity binary serializer doesnt save by word, otherwise binary substate saves done for reel anticip wont work.
        public const int CHEAT_WINDOW_BASE_CURTAIN                      = 0;
        /// <summary>
        /// The two cheat windows are 0 and 1, with no count constant declared in this part of the
        /// class.
        /// </summary>
        public const int CHEAT_WINDOW_WAYS_PICKEM                       = 1;

        //*************************************************************************
        // Rect Coords ~ MODELROOM\Hydra\QuickHitUltraPaysSunDragon\assets\coords
        //*************************************************************************
        // Initial values below are ... Left Right Top Bottom
        public static readonly int[] COORDS_StandardReelRects = new int[NUM_OF_REELS] {
            COORDS_Reel1,
            COORDS_Reel2,
            COORDS_Reel3,
            COORDS_Reel4,
            COORDS_Reel5
        };

        /// <summary>
        /// Rect indices run 0 to 114 with no gaps into a table of COORDS_COUNT entries. The braces
        /// in the trailing notes list Left, Right, Top, Bottom, as the section header states.
        /// </summary>
        public const int        COORDS_BKG = 0;
        /// <summary>
        /// The CenterScreen and GameScreen notes match in left, right and top and differ only in
        /// bottom, 381 versus 495.
        /// </summary>
        public const int		COORDS_CenterScreen = 1;		                // {354, 657, 75, 381}
        public const int		COORDS_5x3ReelSetCoord = 2;					    // {218, 1062, 112, 302}
        public const int		COORDS_5x6ReelSetCoord = 3;						// {218, 1062, 112, 542}
        public const int		COORDS_GameScreen = 4;						    // {354, 657, 75, 495}
        public const int        COORDS_ReelFrameCoord = 5;                      // {175, 1105, 110, 545}
        public const int		COORDS_MeterFont2 = 6;						    // {-219, -18, 473, 500}
        public const int		COORDS_MeterFont1 = 7;							// {-187, 105, 473, 500}
        public const int		COORDS_InfotextCoord = 8;						// {204, 1077, 109, -512}
        public const int		COORDS_CurtainStopRect = 9;						// { 0, 0, 0, 0 }
        /// <summary>
        /// Reel1 to Reel5 are the consecutive indices 10 to 14 that COORDS_StandardReelRects lists;
        /// referring to them before their declaration compiles because they are consts. Their notes
        /// give each reel a width of 156 (352-196) and left edges 172 apart: 196, 368, 540, 712,
        /// 884.
        /// </summary>
        public const int        COORDS_Reel1 = 10;                              // {196, 352, 116, 538}
        public const int        COORDS_Reel2 = 11;                              // {368, 524, 113, 535}
        public const int        COORDS_Reel3 = 12;                              // { 540, 696, 111, 533 }
        public const int        COORDS_Reel4 = 13;                              // { 712, 868, 110, 530 }
        public const int        COORDS_Reel5 = 14;                              // { 884, 1040, 107, 527 }
        /// <summary>
        /// The oversized reel at 15 is not part of COORDS_StandardReelRects, so iterating that
        /// array never reaches it.
        /// </summary>
        public const int        COORDS_ReelOversized = 15;                      // Special scaled reel
        /// <summary>
        /// The notes give every curtain the same top 119 and bottom 495 and a width of 160, for
        /// example 355-195 and 1041-881. That is 4 wider than the 156-wide reel rects they sit
        /// over.
        /// </summary>
        public const int		COORDS_CurtainCoord1 = 16;						// { 195, 355, 119, 495 }
        public const int		COORDS_CurtainCoord2 = 17;						// { 367, 527, 119, 495 }
        public const int		COORDS_CurtainCoord3 = 18;						// { 539, 699, 119, 495 }
        public const int		COORDS_CurtainCoord4 = 19;						// { 711, 871, 119, 495 }
        public const int		COORDS_CurtainCoord5 = 20;						// { 881, 1041, 119, 495 }
        /// <summary>
        /// The note describes a 96 by 96 box centred on the origin, running from -48 to 48 on both
        /// axes.
        /// </summary>
        public const int        COORDS_SampleSymbolSize = 21;                   // { -48, 48, -48, 48 }

        /// <summary>
        /// Firework rect N sits at index 21 + N, so Coord1 is 22 and Coord30 is 51. Each note spans
        /// 100 in both directions, for example 313.1342-213.1342.
        /// </summary>
        public const int COORDS_Firework_Coord1 = 22;    // {213.1342, 313.1342, 515.8658, 615.8657}
        public const int COORDS_Firework_Coord2 = 23;    // {360.7859, 460.7859, 600.9556, 700.9556}
        public const int COORDS_Firework_Coord3 = 24;    // {800.6992, 900.6992, 569.1297, 669.1297}
        public const int COORDS_Firework_Coord4 = 25;    // {419.0731, 519.0731, 584.722, 684.722}
        public const int COORDS_Firework_Coord5 = 26;    // {174.108, 274.108, 598.4666, 698.4666}
        public const int COORDS_Firework_Coord6 = 27;    // {781.3859, 881.3859, 536.5345, 636.5345}
        public const int COORDS_Firework_Coord7 = 28;    // {549.2296, 649.2296, 518.7548, 618.7548}
        public const int COORDS_Firework_Coord8 = 29;    // {144.1844, 244.1844, 631.0571, 731.0571}
        public const int COORDS_Firework_Coord9 = 30;    // {167.2537, 267.2537, 674.8421, 774.8421}
        public const int COORDS_Firework_Coord10 = 31;    // {637.9981, 737.9981, 624.7641, 724.7641}
        public const int COORDS_Firework_Coord11 = 32;    // {411.9382, 511.9382, 545.2127, 645.2127}
        public const int COORDS_Firework_Coord12 = 33;    // {226.3523, 326.3523, 590.8801, 690.8801}
        public const int COORDS_Firework_Coord13 = 34;    // {446.7595, 546.7595, 566.5502, 666.5502}
        public const int COORDS_Firework_Coord14 = 35;    // {605.5675, 705.5675, 591.5223, 691.5223}
        public const int COORDS_Firework_Coord15 = 36;    // {282.7387, 382.7387, 566.292, 666.292}
        public const int COORDS_Firework_Coord16 = 37;    // {413.32, 513.32, 515.0653, 615.0653}
        public const int COORDS_Firework_Coord17 = 38;    // {359.6906, 459.6906, 650.0679, 750.0679}
        public const int COORDS_Firework_Coord18 = 39;    // {814.6266, 914.6266, 655.1457, 755.1457}
        public const int COORDS_Firework_Coord19 = 40;    // {484.7943, 584.7943, 544.4655, 644.4655}
        public const int COORDS_Firework_Coord20 = 41;    // {279.1727, 379.1727, 647.702, 747.702}
        public const int COORDS_Firework_Coord21 = 42;    // {549.0419, 649.0419, 591.1415, 691.1415}
        public const int COORDS_Firework_Coord22 = 43;    // {176.7175, 276.7175, 535.4282, 635.4282}
        public const int COORDS_Firework_Coord23 = 44;    // {390.2344, 490.2344, 654.3174, 754.3174}
        public const int COORDS_Firework_Coord24 = 45;    // {563.0029, 663.0029, 529.9243, 629.9243}
        public const int COORDS_Firework_Coord25 = 46;    // {764.4478, 864.4478, 583.0365, 683.0365}
        public const int COORDS_Firework_Coord26 = 47;    // {714.2908, 814.2908, 528.1638, 628.1638}
        public const int COORDS_Firework_Coord27 = 48;    // {186.697, 286.697, 514.7009, 614.7009}
        public const int COORDS_Firework_Coord28 = 49;    // {161.3127, 261.3127, 543.4516, 643.4516}
        public const int COORDS_Firework_Coord29 = 50;    // {364.1431, 464.1431, 582.0017, 682.0017}
        /// <summary>
        /// The note shares left and right (800.6992) with Coord3 but has a different top, so the
        /// two rects sit in the same column.
        /// </summary>
        public const int COORDS_Firework_Coord30 = 51;    // {800.6992, 900.6992, 631.9273, 731.9273}

        /// <summary>
        /// Burst box NN sits at index 51 + NN, so Coord01 is 52 and Coord30 is 81. Its note repeats
        /// the firework note of the same number, but the indices are distinct, so the table can
        /// hold a different rect for each.
        /// </summary>
        public const int COORDS_Ways_Burst_Box_Coord01 = 52;    // {213.1342, 313.1342, 515.8658, 615.8657}
        public const int COORDS_Ways_Burst_Box_Coord02 = 53;    // {360.7859, 460.7859, 600.9556, 700.9556}
        public const int COORDS_Ways_Burst_Box_Coord03 = 54;    // {800.6992, 900.6992, 569.1297, 669.1297}
        public const int COORDS_Ways_Burst_Box_Coord04 = 55;    // {419.0731, 519.0731, 584.722, 684.722}
        public const int COORDS_Ways_Burst_Box_Coord05 = 56;    // {174.108, 274.108, 598.4666, 698.4666}
        public const int COORDS_Ways_Burst_Box_Coord06 = 57;    // {781.3859, 881.3859, 536.5345, 636.5345}
        public const int COORDS_Ways_Burst_Box_Coord07 = 58;    // {549.2296, 649.2296, 518.7548, 618.7548}
        public const int COORDS_Ways_Burst_Box_Coord08 = 59;    // {144.1844, 244.1844, 631.0571, 731.0571}
        public const int COORDS_Ways_Burst_Box_Coord09 = 60;    // {167.2537, 267.2537, 674.8421, 774.8421}
        public const int COORDS_Ways_Burst_Box_Coord10 = 61;    // {637.9981, 737.9981, 624.7641, 724.7641}
        public const int COORDS_Ways_Burst_Box_Coord11 = 62;    // {411.9382, 511.9382, 545.2127, 645.2127}
        public const int COORDS_Ways_Burst_Box_Coord12 = 63;    // {226.3523, 326.3523, 590.8801, 690.8801}
        public const int COORDS_Ways_Burst_Box_Coord13 = 64;    // {446.7595, 546.7595, 566.5502, 666.5502}
        public const int COORDS_Ways_Burst_Box_Coord14 = 65;    // {605.5675, 705.5675, 591.5223, 691.5223}
        public const int COORDS_Ways_Burst_Box_Coord15 = 66;    // {282.7387, 382.7387, 566.292, 666.292}
        public const int COORDS_Ways_Burst_Box_Coord16 = 67;    // {413.32, 513.32, 515.0653, 615.0653}
        public const int COORDS_Ways_Burst_Box_Coord17 = 68;    // {359.6906, 459.6906, 650.0679, 750.0679}
        public const int COORDS_Ways_Burst_Box_Coord18 = 69;    // {814.6266, 914.6266, 655.1457, 755.1457}
        public const int COORDS_Ways_Burst_Box_Coord19 = 70;    // {484.7943, 584.7943, 544.4655, 644.4655}
        public const int COORDS_Ways_Burst_Box_Coord20 = 71;    // {279.1727, 379.1727, 647.702, 747.702}
        public const int COORDS_Ways_Burst_Box_Coord21 = 72;    // {549.0419, 649.0419, 591.1415, 691.1415}
        public const int COORDS_Ways_Burst_Box_Coord22 = 73;    // {176.7175, 276.7175, 535.4282, 635.4282}
        public const int COORDS_Ways_Burst_Box_Coord23 = 74;    // {390.2344, 490.2344, 654.3174, 754.3174}
        public const int COORDS_Ways_Burst_Box_Coord24 = 75;    // {563.0029, 663.0029, 529.9243, 629.9243}
        public const int COORDS_Ways_Burst_Box_Coord25 = 76;    // {764.4478, 864.4478, 583.0365, 683.0365}
        public const int COORDS_Ways_Burst_Box_Coord26 = 77;    // {714.2908, 814.2908, 528.1638, 628.1638}
        public const int COORDS_Ways_Burst_Box_Coord27 = 78;    // {186.697, 286.697, 514.7009, 614.7009}
        public const int COORDS_Ways_Burst_Box_Coord28 = 79;    // {161.3127, 261.3127, 543.4516, 643.4516}
        public const int COORDS_Ways_Burst_Box_Coord29 = 80;    // {364.1431, 464.1431, 582.0017, 682.0017}
        public const int COORDS_Ways_Burst_Box_Coord30 = 81;    // {800.6992, 900.6992, 631.9273, 731.9273}

        /// <summary>
        /// The names count down while the indices count up, so Right03 is 82, Right01 is 84, Left03
        /// is 85 and Left01 is 87.
        /// </summary>
        public const int COORDS_WayMeterRight03 = 82;
        public const int COORDS_WayMeterRight02 = 83;
        public const int COORDS_WayMeterRight01 = 84;
        public const int COORDS_WayMeterLeft03 = 85;
        public const int COORDS_WayMeterLeft02 = 86;
        public const int COORDS_WayMeterLeft01 = 87;

        /// <summary>
        /// The 18 markers at 88 to 105 match six way meters times three selections, like the
        /// WayMeterNNPickEmSelectNN layers below. The notes alternate left and right pairs {3,-213}
        /// and {213,-3} in groups of three.
        /// </summary>
        public const int COORDS_WaysMarker01 = 88; // {3, -213, -327, -747} 
        public const int COORDS_WaysMarker02 = 89; // {3, -213, 45, -375}
        public const int COORDS_WaysMarker03 = 90; // {3, -213, -327, -747}
        public const int COORDS_WaysMarker04 = 91; // {213, -3, -327, -747}
        public const int COORDS_WaysMarker05 = 92; // {213, -3, 45, -375}
        public const int COORDS_WaysMarker06 = 93; // {213, -3, -327, -747}
        public const int COORDS_WaysMarker07 = 94; // {3, -213, -327, -747}
        public const int COORDS_WaysMarker08 = 95; // {3, -213, 525, 105}
        public const int COORDS_WaysMarker09 = 96; // {3, -213, -327, -747}
        public const int COORDS_WaysMarker10 = 97; // {213, -3, -327, -747}
        public const int COORDS_WaysMarker11 = 98; // {213, -3, 525, 105}
        public const int COORDS_WaysMarker12 = 99; // {213, -3, -327, -747}
        /// <summary>
        /// Every marker note spans 420 from top to bottom: -327 to -747, 45 to -375, 525 to 105
        /// and, here, -954 to -1374.
        /// </summary>
        public const int COORDS_WaysMarker13 = 100; // {3, -213, -954, -1374}
        public const int COORDS_WaysMarker14 = 101; // {3, -213, 525, 105}
        public const int COORDS_WaysMarker15 = 102; // {3, -213, -954, -1374}
        public const int COORDS_WaysMarker16 = 103; // {213, -3, -954, -1374}
        public const int COORDS_WaysMarker17 = 104; // {213, -3, 525, 105}
        public const int COORDS_WaysMarker18 = 105; // {213, -3, -954, -1374}

        /// <summary>
        /// Number 02 comes before 01 in index order, 106 then 107. Both notes are 300 wide (-150 to
        /// 150) and 155 tall.
        /// </summary>
        public const int COORDS_JackpotWinnerTextCoord02 = 106;     // {-150, 150, 210, 365} 
        public const int COORDS_JackpotWinnerTextCoord01 = 107;     // {-150, 150, 390, 545}

        /// <summary>
        /// These two indices come straight after the winner text rects, and their notes share the
        /// top value 35.
        /// </summary>
        public const int COORDS_DimScreenCoord          = 108;      // { 100, 900, 35, -570 };
        public const int COORDS_PickEmInfotextCoord     = 109;      // { 260, 900, 35, -628 };

        /// <summary>
        /// Each winner rect is two indices before its clip rect with the same number: Rect2 is 110
        /// with ClipRect2 at 112, and Rect1 is 111 with ClipRect1 at 113.
        /// </summary>
        public const int COORDS_JackpotMeter_Winner_Rect2 = 110;
        public const int COORDS_JackpotMeter_Winner_Rect1 = 111;
        public const int COORDS_JackpotMeter_Winner_ClipRect2 = 112;
        public const int COORDS_JackpotMeter_Winner_ClipRect1 = 113;

        /// <summary>
        /// At 114 this is the last rect index, which is why COORDS_COUNT is 115.
        /// </summary>
        public const int COORDS_SymBonusRect = 114;

        /// <summary>
        /// This is one past the last rect index, 114 + 1. A new rect would take 115 and raise this
        /// to 116, and the same count sizes any table built from these indices.
        /// </summary>
        public const int COORDS_COUNT = 115;


        //*************************************************************************
        // Layer Indices ~ MODELROOM\Hydra\QuickHitUltraPaysSunDragon\assets\layers
        //*************************************************************************
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_8 = 8;
        /// <summary>
        /// Layer values are indices inside one asset, so each asset group starts its own numbering.
        /// The fifteen orange squares run 8 to 22, with the ways-text attach point following at 23.
        /// </summary>
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_9 = 9;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_10 = 10;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_11 = 11;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_12 = 12;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_13 = 13;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_14 = 14;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_15 = 15;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_16 = 16;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_17 = 17;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_18 = 18;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_19 = 19;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_20 = 20;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_21 = 21;
        public const int LAYERS_Cel_YouWon_Cel_YouWonOrangeSquare_22 = 22;
        public const int LAYERS_Cel_YouWon_ATTACH_CelYouWon_WaysText_23 = 23;
        /// <summary>
        /// The jackpot meter layers take 1 to 5, and the trailing number in each name repeats its
        /// value.
        /// </summary>
        public const int LAYERS_JackpotMeter_BangUp_QH_5_1 = 1;
        public const int LAYERS_JackpotMeter_BangUp_QH_6_2 = 2;
        public const int LAYERS_JackpotMeter_BangUp_QH_7_3 = 3;
        public const int LAYERS_JackpotMeter_BangUp_QH_8_4 = 4;
        public const int LAYERS_JackpotMeter_BangUp_QH_9_5 = 5;
        /// <summary>
        /// The quick-hit symbol attach layer follows the five meter layers at 6 and is left out of
        /// LAYERS_JackpotMeter.
        /// </summary>
        public const int LAYERS_JackpotMeter_BangUp_ATTACH_SymQuickHit_6 = 6;

        /// <summary>
        /// The list runs from the highest-named meter down: index 0 gives layer 5 (QH_9) and index
        /// 4 gives layer 1 (QH_5). The array is static but not readonly, so both the reference and
        /// its elements can change at runtime.
        /// </summary>
        public static int[] LAYERS_JackpotMeter =
        {
            LAYERS_JackpotMeter_BangUp_QH_9_5,
            LAYERS_JackpotMeter_BangUp_QH_8_4,
            LAYERS_JackpotMeter_BangUp_QH_7_3,
            LAYERS_JackpotMeter_BangUp_QH_6_2,
            LAYERS_JackpotMeter_BangUp_QH_5_1
        };

        /// <summary>
        /// The value 4 equals the last index of the five-entry LAYERS_JackpotMeter. It is a
        /// separate constant, so growing that array leaves this value at 4.
        /// </summary>
        public const int INFOTEXT_JACKPOT_METER_MAX_INDEX = 4;

        /// <summary>
        /// Several of these share 0 because each one indexes a layer in a different asset, so equal
        /// values here do not collide.
        /// </summary>
        public const int LAYERS_ReelPlate_ReelFlash_ATTACH_ReelFlashEFX_0 = 0;
        public const int LAYERS_Sym_A_ATTACH_Sym_A_FireworksEFX_2 = 2;
        public const int LAYERS_Sym_C_ATTACH_Sym_C_FlowersEFX_1 = 1;
        /// <summary>
        /// In the quick-pay symbol assets, the effect attach point is layer 0 and the additive
        /// gleam image is layer 6.
        /// </summary>
        public const int LAYERS_Sym_Quick_Pay_ATTACH_Sym_Quick_PayEFX_0 = 0;
        public const int LAYERS_Sym_QuickHitPay_Quick_Pay_IMG_GleamWhite_ADD_6 = 6;
        /// <summary>
        /// Firework layer N is 18 + N, so Firework1 is 19 and Firework30 is 48. No array gathers
        /// these 30 layers, unlike the burst placeholders below.
        /// </summary>
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework1_19 = 19;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework2_20 = 20;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework3_21 = 21;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework4_22 = 22;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework5_23 = 23;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework6_24 = 24;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework7_25 = 25;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework8_26 = 26;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework9_27 = 27;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework10_28 = 28;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework11_29 = 29;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework12_30 = 30;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework13_31 = 31;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework14_32 = 32;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework15_33 = 33;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework16_34 = 34;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework17_35 = 35;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework18_36 = 36;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework19_37 = 37;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework20_38 = 38;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework21_39 = 39;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework22_40 = 40;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework23_41 = 41;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework24_42 = 42;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework25_43 = 43;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework26_44 = 44;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework27_45 = 45;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework28_46 = 46;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework29_47 = 47;
        public const int LAYERS_PickEmFeat_PickEmFeat_Export_Firework30_48 = 48;

        /// <summary>
        /// The thirty burst placeholders are layers 0 to 29, and each name ends in its own value.
        /// </summary>
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_0 = 0;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_1 = 1;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_2 = 2;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_3 = 3;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_4 = 4;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_5 = 5;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_6 = 6;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_7 = 7;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_8 = 8;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_9 = 9;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_10 = 10;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_11 = 11;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_12 = 12;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_13 = 13;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_14 = 14;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_15 = 15;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_16 = 16;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_17 = 17;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_18 = 18;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_19 = 19;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_20 = 20;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_21 = 21;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_22 = 22;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_23 = 23;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_24 = 24;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_25 = 25;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_26 = 26;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_27 = 27;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_28 = 28;
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_29 = 29;
        /// <summary>
        /// The count of 30 equals NUM_PICK_EM_BUTTONS and the length of LAYERS_FireWorkBurst.
        /// </summary>
        public const int LAYERS_PickEmFeat000_FireworkPlaceholder_Export_COUNT = 30;

        /// <summary>
        /// For way meter m and selection s, the layer is 6 + 3*(6-m) + (3-s). For example, m=6, s=3
        /// gives 6; m=5, s=3 gives 9; and m=1, s=1 gives 23.
        /// </summary>
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter06PickEmSelect03_6 = 6;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter06PickEmSelect02_7 = 7;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter06PickEmSelect01_8 = 8;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter05PickEmSelect03_9 = 9;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter05PickEmSelect02_10 = 10;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter05PickEmSelect01_11 = 11;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter04PickEmSelect03_12 = 12;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter04PickEmSelect02_13 = 13;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter04PickEmSelect01_14 = 14;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter03PickEmSelect03_15 = 15;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter03PickEmSelect02_16 = 16;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter03PickEmSelect01_17 = 17;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter02PickEmSelect03_18 = 18;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter02PickEmSelect02_19 = 19;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter02PickEmSelect01_20 = 20;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter01PickEmSelect03_21 = 21;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter01PickEmSelect02_22 = 22;
        public const int LAYERS_PickEmFeat_Top_Export_WayMeter01PickEmSelect01_23 = 23;
        /// <summary>
        /// Burst box b is layer 30 - b, so Box_6 is 24 and Box_1 is 29, continuing straight after
        /// the way-meter layers.
        /// </summary>
        public const int LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_6_24 = 24;
        public const int LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_5_25 = 25;
        public const int LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_4_26 = 26;
        public const int LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_3_27 = 27;
        public const int LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_2_28 = 28;
        public const int LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_1_29 = 29;

        /// <summary>
        /// The entries go in box order 6, 3, 5, 2, 4, 1, which gives layers 24, 27, 25, 28, 26, 29.
        /// Position i is therefore not Box i+1; for example, position 1 yields Box_3 (27). The six
        /// entries match COLOR_PICKEM_COUNT.
        /// </summary>
        public static int[] LAYERS_PickEmFeat_Top_WaysBurstBoxes =
        {
            LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_6_24,
            LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_3_27,
            LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_5_25,
            LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_2_28,
            LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_4_26,
            LAYERS_PickEmFeat_Top_Export_ATTACH_Ways_Burst_Box_1_29
        };

        /// <summary>
        /// These are layers inside a single burst-box asset, running 0 to 3, and the count of 4 is
        /// one past the last.
        /// </summary>
        public const int LAYERS_PickEmFeat_WaysBurstBox_BurstBox_Border_0 = 0;
        public const int LAYERS_PickEmFeat_WaysBurstBox_COLORIZE_Ways_Burst_Box_1 = 1;
        public const int LAYERS_PickEmFeat_WaysBurstBox_BurstBox_WaysText_2 = 2;
        public const int LAYERS_PickEmFeat_WaysBurstBox_ATTACH_Font1_3 = 3;
        public const int LAYERS_PickEmFeat_WaysBurstBox_COUNT = 4;

        /// <summary>
        /// Each entry i holds layer i, from 0 to 29, so reordering or removing an entry changes
        /// which placeholder a given position picks. Thirty entries match
        /// LAYERS_PickEmFeat000_FireworkPlaceholder_Export_COUNT.
        /// </summary>
        public static int[] LAYERS_FireWorkBurst = new int[]
        {
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_0,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_1,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_2,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_3,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_4,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_5,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_6,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_7,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_8,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_9,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_10,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_11,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_12,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_13,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_14,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_15,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_16,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_17,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_18,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_19,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_20,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_21,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_22,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_23,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_24,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_25,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_26,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_27,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_28,
            LAYERS_PickEmFeat000_FireworkPlaceholder_Export_PickEm_FireworkBurst_29
        };

        /// <summary>
        /// In the free-game cycle infotext asset, the two fonts take layers 1 and 2 and the ways
        /// font takes 3; no layer 0 is named in this group.
        /// </summary>
        public const int LAYERS_Infotext_FGCycle_FGCycle_2_ATTACH_FGCycleFont1_1 = 1;
        public const int LAYERS_Infotext_FGCycle_FGCycle_2_ATTACH_FGCycleFont2_2 = 2;
        public const int LAYERS_Infotext_FGCycle_FGCycle_2_ATTACH_FGCycleFontWays_3 = 3;
    }
}
