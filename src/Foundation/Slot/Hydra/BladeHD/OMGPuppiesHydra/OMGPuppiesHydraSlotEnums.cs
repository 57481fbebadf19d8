/*
 * Holds the integer identifiers a slot game uses as indices: four reel sets, five reels,
 * twenty-nine symbols, seven bonus kinds, six states, six cheat reel values and fifty-three
 * coordinate slots. The class has only public constants, with no state or methods, so there is no
 * call order to keep. Most groups run from zero without gaps. Where a group has a COUNT constant,
 * it is one past the highest index, so it can size an array indexed by that group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra {
    using System;

    using Unity.IL2CPP.CompilerServices;


    /// <summary>
    /// The attribute turns off IL2CPP's null, array-bounds and divide-by-zero checks for this
    /// class's code.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false),
    Il2CppSetOption(Option.ArrayBoundsChecks, false),
    Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class OMGPuppiesHydraSlotEnums {
        /// <summary>
        /// Reel-set indices run 0 to 3, and REEL_SET_COUNT (4) is one past the last.
        /// </summary>
        public const Int32 REEL_SET_MAIN = 0;

        public const Int32 REEL_SET_FREE = 1;

        public const Int32 REEL_SET_DOG_MAIN = 2;

        public const Int32 REEL_SET_DOG_FREE = 3;

        public const Int32 REEL_SET_COUNT = 4;

        /// <summary>
        /// NUM_OF_REELS (5) matches the five per-reel slots COORDS_Reel1 to COORDS_Reel5 further
        /// down.
        /// </summary>
        public const Int32 NUM_OF_REELS = 5;

        /// <summary>
        /// Symbols 0 to 15 form four blocks of four, with variants A to D in order, so block start
        /// plus variant offset gives the id; for example COCO starts at 12, and offset 2 for C
        /// gives 14.
        /// </summary>
        public const Int32 OMGP_SYMBOL_OMG_WILD_A = 0;

        public const Int32 OMGP_SYMBOL_OMG_WILD_B = 1;

        public const Int32 OMGP_SYMBOL_OMG_WILD_C = 2;

        public const Int32 OMGP_SYMBOL_OMG_WILD_D = 3;

        public const Int32 OMGP_SYMBOL_OMG_SPIKE_A = 4;

        public const Int32 OMGP_SYMBOL_OMG_SPIKE_B = 5;

        public const Int32 OMGP_SYMBOL_OMG_SPIKE_C = 6;

        public const Int32 OMGP_SYMBOL_OMG_SPIKE_D = 7;

        public const Int32 OMGP_SYMBOL_OMG_LADY_A = 8;

        public const Int32 OMGP_SYMBOL_OMG_LADY_B = 9;

        public const Int32 OMGP_SYMBOL_OMG_LADY_C = 10;

        public const Int32 OMGP_SYMBOL_OMG_LADY_D = 11;

        public const Int32 OMGP_SYMBOL_OMG_COCO_A = 12;

        public const Int32 OMGP_SYMBOL_OMG_COCO_B = 13;

        public const Int32 OMGP_SYMBOL_OMG_COCO_C = 14;

        public const Int32 OMGP_SYMBOL_OMG_COCO_D = 15;

        /// <summary>
        /// Four plain symbols and a blank take 16 to 20, then BONUS A to D take 21 to 24.
        /// </summary>
        public const Int32 OMGP_SYMBOL_FIREHYDRANT = 16;

        public const Int32 OMGP_SYMBOL_BOWL = 17;

        public const Int32 OMGP_SYMBOL_COLLAR = 18;

        public const Int32 OMGP_SYMBOL_BONE = 19;

        public const Int32 OMGP_SYMBOL_BLANK = 20;

        public const Int32 OMGP_SYMBOL_BONUS_A = 21;

        public const Int32 OMGP_SYMBOL_BONUS_B = 22;

        public const Int32 OMGP_SYMBOL_BONUS_C = 23;

        public const Int32 OMGP_SYMBOL_BONUS_D = 24;

        /// <summary>
        /// The four FIFTH symbols take 25 to 28, so a new symbol after them means raising
        /// OMGP_SYMBOL_COUNT from 29.
        /// </summary>
        public const Int32 OMGK_SYMBOL_OMG_FIFTH_WILD_D = 25;

        public const Int32 OMGK_SYMBOL_OMG_FIFTH_SPIKE_D = 26;

        public const Int32 OMGK_SYMBOL_OMG_FIFTH_LADY_D = 27;

        public const Int32 OMGK_SYMBOL_OMG_FIFTH_COCO_D = 28;

        public const Int32 OMGP_SYMBOL_COUNT = 29;

        /// <summary>
        /// Bonus kinds run 0 to 6 and have no count constant.
        /// </summary>
        public const Int32 OMGK_BONUS_FREE_SPINS = 0;

        public const Int32 OMGK_BONUS_TRANS_IN_A = 1;

        public const Int32 OMGK_BONUS_TRANS_IN_B = 2;

        public const Int32 OMGK_BONUS_PICTUREPAY = 3;

        public const Int32 OMGK_BONUS_WHISKERSCOUNTUP_FREESPINS = 4;

        public const Int32 OMGK_BONUS_TRANS_OUT_A = 5;

        public const Int32 OMGK_BONUS_TRANS_OUT_B = 6;

        /// <summary>
        /// State values run 0 to 5, and OMGK_START_FREESPINS holds 3 within this sequence.
        /// </summary>
        public const Int32 OMGK_STATE_INITIAL = 0;

        public const Int32 OMGK_STATE_WAIT_FOR_CLICK = 1;

        public const Int32 OMGK_STATE_CHANGE_TO_NORMAL = 2;

        public const Int32 OMGK_START_FREESPINS = 3;

        public const Int32 OMGK_STATE_IDLE = 4;

        public const Int32 OMGK_STATE_SPINNING_FREESPINS = 5;

        /// <summary>
        /// These stop values are separate literals and are not computed from the symbol or reel
        /// constants.
        /// </summary>
        public const Int32 OMGP_TIGER_STOP = 23;
        public const Int32 OMGP_BUBBLES_STOP = 7;
        public const Int32 OMGP_WHISKERS_STOP = 15;
        /// <summary>
        /// This is the only Single here; every other constant is Int32.
        /// </summary>
        public const Single WINNING_SYMBOL_MAX_SCALE_INCREMENT = 0.05f;

        /// <summary>
        /// These group ids put COCO at 2 and LADY at 3, the reverse of the symbol blocks, so symbol
        /// divided by 4 equals the group id only for wild and spike.
        /// </summary>
        public const Int32 WILD_ID = 0;
        public const Int32 SPIKE_ID = 1;
        public const Int32 COCO_ID = 2;
        public const Int32 LADY_ID = 3;
        public const Int32 BONUS_ID = 4;
        public const Int32 REEL_NODOG_CHEAT = 0;
        public const Int32 REEL_SPIKE_CHEAT = 1;
        public const Int32 REEL_LADY_CHEAT = 2;
        public const Int32 REEL_COCO_CHEAT = 3;
        public const Int32 REEL_MAXX_CHEAT = 4;
        public const Int32 REEL_BONUS_CHEAT = 5;
        /// <summary>
        /// Coordinate slots run 0 to 52, and COORDS_COUNT (53) is one past the last.
        /// </summary>
        public const Int32 COORDS_Background = 0;
        public const Int32 COORDS_ReelFrame = 1;
        public const Int32 COORDS_Reel1 = 2;
        public const Int32 COORDS_Reel2 = 3;
        public const Int32 COORDS_Reel3 = 4;
        public const Int32 COORDS_Reel4 = 5;
        public const Int32 COORDS_Reel5 = 6;
        public const Int32 COORDS_SymbolSize_270x178 = 7;
        public const Int32 COORDS_WinStackPanel = 8;
        public const Int32 COORDS_WinstackLogo = 9;
        public const Int32 COORDS_WinstackMiniReelText_FontRect = 10;
        public const Int32 COORDS_WinstackPaysText_FontRect = 11;
        public const Int32 COORDS_WinstackPaysAmount_FontRect = 12;
        public const Int32 COORDS_WinstackCenterText_FontRect = 13;
        public const Int32 COORDS_WinstackSymbol_FontRect = 14;
        public const Int32 COORDS_WinstackMultiplierPanel_FontRect = 15;
        public const Int32 COORDS_WinstackScatterPanel_FontRect = 16;
        public const Int32 COORDS_WinstackSpinsPanel_FontRect = 17;
        public const Int32 COORDS_WinstackMiniReelBG = 18;
        /// <summary>
        /// The mini-reel slots follow 19 + (reel − 1) × 4 + (row − 1); for reel 3, row 2 that gives
        /// 19 + 8 + 1 = 28.
        /// </summary>
        public const Int32 COORDS_WinstackReel1Row1 = 19;
        public const Int32 COORDS_WinstackReel1Row2 = 20;
        public const Int32 COORDS_WinstackReel1Row3 = 21;
        public const Int32 COORDS_WinstackReel1Row4 = 22;
        public const Int32 COORDS_WinstackReel2Row1 = 23;
        public const Int32 COORDS_WinstackReel2Row2 = 24;
        public const Int32 COORDS_WinstackReel2Row3 = 25;
        public const Int32 COORDS_WinstackReel2Row4 = 26;
        public const Int32 COORDS_WinstackReel3Row1 = 27;
        public const Int32 COORDS_WinstackReel3Row2 = 28;
        public const Int32 COORDS_WinstackReel3Row3 = 29;
        public const Int32 COORDS_WinstackReel3Row4 = 30;
        public const Int32 COORDS_WinstackReel4Row1 = 31;
        public const Int32 COORDS_WinstackReel4Row2 = 32;
        public const Int32 COORDS_WinstackReel4Row3 = 33;
        public const Int32 COORDS_WinstackReel4Row4 = 34;
        public const Int32 COORDS_WinstackReel5Row1 = 35;
        public const Int32 COORDS_WinstackReel5Row2 = 36;
        public const Int32 COORDS_WinstackReel5Row3 = 37;
        public const Int32 COORDS_WinstackReel5Row4 = 38;
        /// <summary>
        /// Popup slots exist only for reels 1 to 4, at 39 to 42.
        /// </summary>
        public const Int32 COORDS_Reel1Popup = 39;
        public const Int32 COORDS_Reel2Popup = 40;
        public const Int32 COORDS_Reel3Popup = 41;
        public const Int32 COORDS_Reel4Popup = 42;
        public const Int32 COORDS_WinStackPopupMultiplier = 43;
        public const Int32 COORDS_WinStackPopupScatter = 44;
        public const Int32 COORDS_WinStackPopupSpins = 45;
        public const Int32 COORDS_MultiplierOverlay = 46;
        public const Int32 COORDS_ScatterOverlay = 47;
        public const Int32 COORDS_PPMultiplierBG = 48;
        public const Int32 COORDS_PPMultiplier = 49;
        public const Int32 COORDS_StartButton = 50;
        public const Int32 COORDS_Blade_Reelplate_Min = 51;
        public const Int32 COORDS_LinesFont_FontRect = 52;
        public const Int32 COORDS_COUNT = 53;
    }
}
