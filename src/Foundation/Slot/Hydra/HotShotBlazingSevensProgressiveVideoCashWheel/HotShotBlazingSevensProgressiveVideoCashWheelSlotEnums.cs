/*
 * Holds the integer constants the game's classes share: reel set indices, window sizes, symbol
 * IDs, bonus type IDs, and the layer and coordinate indices for its art. The math model relies on
 * the reel set values and on symbols H to L mapping onto reel sets 1 to 5. It also sizes its
 * weight table array with REEL_SET_COUNT. Symbol IDs run without gaps from 0 to 48, so
 * SYMBOL_COUNT can size per-symbol arrays.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HotShotBlazingSevensProgressiveVideoCashWheel
{
    using System;

    public class HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums
    {
        #region Reelset Enums
        /// <summary>
        /// Reel set indices: 0 is the main set, and 1 to 5 are the sets reached from symbols H to L
        /// in the math model.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_BLAZING_SEVENS = 1;
        public const int REEL_SET_DIAMOND_LINE = 2;
        public const int REEL_SET_DJ = 3;
        public const int REEL_SET_TJ = 4;
        public const int REEL_SET_B_SEVEN_X = 5;
        /// <summary>
        /// One past the last reel set; the math model allocates this many rows of reel weight
        /// tables.
        /// </summary>
        public const int REEL_SET_COUNT = 6;
        #endregion

        #region Game Constant Enums
        /// <summary>
        /// The main window is five reels by three rows.
        /// </summary>
        public const int NUM_REELS = 5;
        public const int NUM_ROWS = 3;
        /// <summary>
        /// Reel sets 1 to 5 use three reels of three rows, and InitReelStopWeights loads three
        /// weight tables per set to match.
        /// </summary>
        public const int NUM_REELS_GIG = 3;
        public const int NUM_ROWS_GIG = 3;
        #endregion

        //Symbol Enums
        #region Symbol IDs
        //Main
        public const int SYMBOL_A = 0;
        /// <summary>
        /// Main reel set symbols run from 0 to 11.
        /// </summary>
        public const int SYMBOL_B = 1;
        public const int SYMBOL_C = 2;
        public const int SYMBOL_D = 3;
        public const int SYMBOL_E = 4;
        public const int SYMBOL_F = 5;
        public const int SYMBOL_G = 6;
        /// <summary>
        /// H, I, J, K and L (7 to 11) select reel sets 1 to 5 through the math model's mapping, so
        /// changing these values changes which symbols start those sets.
        /// </summary>
        public const int SYMBOL_H = 7;
        public const int SYMBOL_I = 8;
        public const int SYMBOL_J = 9;
        public const int SYMBOL_K = 10;
        public const int SYMBOL_L = 11;
        //Blazing7
        public const int SYMBOL_B7_TRIPLE_B7 = 12;
        /// <summary>
        /// Each symbol group below continues the numbering from the one before it: this group runs
        /// 12 to 17, then 18 to 26, 27 to 33, 34 to 40 and 41 to 48.
        /// </summary>
        public const int SYMBOL_B7_DOUBLE_B7 = 13;
        public const int SYMBOL_B7_SINGLE_B7 = 14;
        public const int SYMBOL_B7_BAR5 = 15;
        public const int SYMBOL_B7_BAR1 = 16;
        public const int SYMBOL_B7_BLANK = 17;
        //DiamondLine
        public const int SYMBOL_DL_B7 = 18;
        public const int SYMBOL_DL_B7_BLANK= 19;
        public const int SYMBOL_DL_R7 = 20;
        public const int SYMBOL_DL_R7_BLANK = 21;
        public const int SYMBOL_DL_BAR3 = 22;
        public const int SYMBOL_DL_BAR2 = 23;
        public const int SYMBOL_DL_BAR1 = 24;
        public const int SYMBOL_DL_R7_BAR_BLANK = 25;
        public const int SYMBOL_DL_BLANK = 26;
        //DoubleJP
        public const int SYMBOL_DJ_DJ = 27;
        public const int SYMBOL_DJ_TRIPLE7 = 28;
        public const int SYMBOL_DJ_DOUBLE7 = 29;
        public const int SYMBOL_DJ_B7 = 30;
        public const int SYMBOL_DJ_BAR5 = 31;
        public const int SYMBOL_DJ_BAR1 = 32;
        /// <summary>
        /// SYMBOL_BLANK sits in the DoubleJP group, which runs from 27 to 33.
        /// </summary>
        public const int SYMBOL_BLANK = 33;
        //TripleJP
        public const int SYMBOL_TJ_TJ = 34;
        public const int SYMBOL_TJ_TRIPLE7 = 35;
        public const int SYMBOL_TJ_DOUBLE7 = 36;
        public const int SYMBOL_TJ_DOUBLE7_TWO = 37;
        public const int SYMBOL_TJ_BAR5 = 38;
        public const int SYMBOL_TJ_BAR1 = 39;
        public const int SYMBOL_TJ_BLANK = 40;
        //B7X
        public const int SYMBOL_7X_JACKPOT = 41;
        public const int SYMBOL_7X_B7 = 42;
        public const int SYMBOL_7X_BAR3 = 43;
        public const int SYMBOL_7X_BAR2 = 44;
        public const int SYMBOL_7X_BAR1 = 45;
        public const int SYMBOL_7X_CHERRY = 46;
        public const int SYMBOL_7X_WHEEL = 47;
        public const int SYMBOL_7X_BLANK = 48;

        /// <summary>
        /// One past the highest symbol ID (48), so adding a symbol means raising this count.
        /// </summary>
        public const int SYMBOL_COUNT = 49;
        #endregion

        //state enums
        #region Bonus Type IDs
        public const int BONUS_WHEEL = 0;
        /// <summary>
        /// Bonus type IDs: 0 for the wheel and 1 for the GIG reels.
        /// </summary>
        public const int BONUS_GIG = 1;
        #endregion

        //Win Meter Enums
        #region Art Setup for WinMeter
        public const int LAYERS_SymbolAni_Comp2_ATTACH_BellSparkle = 0x04;

        /// <summary>
        /// Layer indices are local to the group named in their prefix, so equal values in different
        /// groups refer to different layers. Within a group, they are the numbers used to look up
        /// each attached element.
        /// </summary>
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_MiniPayCoord_MiniPay1_AECompData = 0x01;
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_MiniPayFont1 = 0x02;
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_MiniPayFont2 = 0x03;
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_MiniPayFont3 = 0x04;
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_MiniPayFont4 = 0x05;
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_MiniPayFont5 = 0x06;
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_MiniPayFont6 = 0x07;
        public const int LAYERS_MiniPay_ReelPlate_ATTACH_ProFont = 0x09;

        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayCoord_MiniPay3_AECompData = 0x01;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont1 = 0x02;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont2 = 0x03;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont3 = 0x04;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont4 = 0x05;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont5 = 0x06;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont6 = 0x07;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont7 = 0x08;
        public const int LAYERS_MiniPay_Comp2_ATTACH_MiniPayFont8 = 0x09;
        public const int LAYERS_MiniPay_Comp2_ATTACH_ProFont = 0x0B;


        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayCoord_MiniPay2_AECompData = 0x01;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont1 = 0x02;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont2 = 0x03;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont3 = 0x04;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont4 = 0x05;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont5 = 0x06;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont6 = 0x07;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont7 = 0x08;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont8 = 0x09;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_MiniPayFont9 = 0x0A;
        public const int LAYERS_MiniPay_Comp1And4_ATTACH_ProFont = 0x0C;

        public const int LAYERS_TopAward_TopAward_ATTACH_TopAwardNumber = 0x0D;

        #endregion

        #region Gig Overlay Art Setup
        public const int LAYERS_GigReelOverlay_GigBackground_ATTACH_GigPay = 0x00;
        #endregion

        #region FirePayBox Art Setup
        public const int LAYERS_FirePayBox_flameCycle_ATTACH_FirePayBox = 0x00;
        #endregion

        #region Shared library header values

        public const int LAYERS_GigReelOverlay_GigBackground_ATTACH_ProLogo = 0x01;
        public const int LAYERS_GigReelOverlay_GigBackground_ATTACH_GigWinFont = 0x01;

        #endregion

        #region Coords
        /// <summary>
        /// Coordinate indices form one shared list from 0 to 28, and COORDS_COUNT sits one past the
        /// last so it can size a coordinate array.
        /// </summary>
        public const int COORDS_CenterCoord = 0;
        public const int COORDS_Reel1 = 1;
        public const int COORDS_Reel2 = 2;
        public const int COORDS_Reel3 = 3;
        public const int COORDS_Reel4 = 4;
        public const int COORDS_Reel5 = 5;
        public const int COORDS_SymbolSize = 6;

        /// <summary>
        /// The five progressive meter coordinates (7 to 11) and their font coordinates (12 to 16)
        /// follow the same meter order: Blazing, Diamond, Double, Triple, BlazingSeven.
        /// </summary>
        public const int COORDS_ProMeterBlazing = 7;
        public const int COORDS_ProMeterDiamond = 8;
        public const int COORDS_ProMeterDouble = 9;
        public const int COORDS_ProMeterTriple = 10;
        public const int COORDS_ProMeterBlazingSeven = 11;

        public const int COORDS_ProFont_BlazingMeter = 12;
        public const int COORDS_ProFont_DiamondMeter = 13;
        public const int COORDS_ProFont_DoubleMeter = 14;
        public const int COORDS_ProFont_TripleMeter = 15;
        public const int COORDS_ProFont_BlazingSevenMeter = 16;

        public const int COORDS_WeelCenterPoint = 17;
        public const int COORDS_WheelClickRect = 18;

        public const int COORDS_TallyFont = 19;

        /// <summary>
        /// There are three GIG reel coordinates, one for each of the NUM_REELS_GIG reels.
        /// </summary>
        public const int COORDS_GigReel1 = 20;
        public const int COORDS_GigReel2 = 21;
        public const int COORDS_GigReel3 = 22;

        public const int COORDS_SymbolGigSize = 23;

        public const int COORDS_ATTACH_GigWinFont = 24;

        public const int COORDS_ATTACH_MiniPayFont = 25;
        public const int COORDS_ATTACH_ProFont = 26;
        public const int COORDS_TopAwardFont = 27;
        public const int COORDS_HotShotLogo = 28;
        /// <summary>
        /// Adding a coordinate means inserting its index and raising this count.
        /// </summary>
        public const int COORDS_COUNT = 29;
        #endregion
    }
}
