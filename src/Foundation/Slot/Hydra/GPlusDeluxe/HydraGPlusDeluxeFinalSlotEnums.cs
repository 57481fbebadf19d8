/*
 * Holds integer indices shared with the celebration code: exclamation ids that index the
 * exclamation textures and sounds and bound the random picks, layer indices into the big-win
 * compositions, and a list of coordinate slots.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
    public class HydraGPlusDeluxeFinalSlotEnums
    {
        public const int EXCLAMATION_Amazing = 0;
        public const int EXCLAMATION_Awesome = 1;
        public const int EXCLAMATION_Excellent = 2;
        public const int EXCLAMATION_Fantastic = 3;
		public const int EXCLAMATION_Impossible = 4;
		public const int EXCLAMATION_Inconceivable = 5;
        public const int EXCLAMATION_Incredible = 6;
        public const int EXCLAMATION_Magnificent = 7;
        public const int EXCLAMATION_Outstanding = 8;
        public const int EXCLAMATION_Terrific = 9;
        public const int EXCLAMATION_Unbelievable = 10;
        /// <summary>
        /// Used as the exclusive upper bound for random exclamation picks and as the loop count
        /// when stopping exclamation sounds.
        /// </summary>
        public const int EXCLAMATION_COUNT = 11;

        public const int LAYERS_BigWin_DescriptiveText_Attach_DescriptiveText = 0;
        public const int LAYERS_BigWin_DescriptiveText_Attach_TitleGlowEFX = 1;
        public const int LAYERS_BigWin_DescriptiveText_COUNT = 2;

        public const int LAYERS_BigWin_BigWinMeterMovement_Attach_BigWinMeterLightsAECompData = 0;
        public const int LAYERS_BigWin_BigWinMeterMovement_COUNT = 1;

        public const int LAYERS_BigWin_BigWinTextMovement_Attach_BigWinText = 0;
        public const int LAYERS_BigWin_BigWinTextMovement_COUNT = 1;

        /// <summary>
        /// Layout layers 0 and 1 form the background; 2 through 7 take attached sprites, and COUNT
        /// (8) ends the disabling loop.
        /// </summary>
        public const int LAYERS_BigWin_Layout_Attach_ChasingLightsAECompDataLeft = 2;
        public const int LAYERS_BigWin_Layout_Attach_ChasingLightsAECompDataRight = 3;
        public const int LAYERS_BigWin_Layout_Attach_BigWinTextMovementAECompData = 4;
        public const int LAYERS_BigWin_Layout_Attach_BigWinMeterMovementAECompData = 5;
        public const int LAYERS_BigWin_Layout_Attach_SearchLightsAnimAECompData = 6;
        public const int LAYERS_BigWin_Layout_Attach_DescriptiveTextAECompData = 7;
        public const int LAYERS_BigWin_Layout_COUNT = 8;

        /// <summary>
        /// Layer in each meter-light composition that holds the countup sprite.
        /// </summary>
        public const int LAYERS_BigWin_BigWinMeterLights_Attach_BigWinMeterFontRect = 35;

        // Coords...
        public const int COORDS_ReelPlate = 0;
        public const int COORDS_ReelFrame = 1;
        public const int COORDS_ReelFrame_70Percent = 2;
        public const int COORDS_Reel1 = 3;
        public const int COORDS_Reel2 = 4;
        public const int COORDS_Reel3 = 5;
        public const int COORDS_Reel4 = 6;
        public const int COORDS_Reel5 = 7;
        public const int COORDS_Reel1_70Percent = 8;
        public const int COORDS_Reel2_70Percent = 9;
        public const int COORDS_Reel3_70Percent = 10;
        public const int COORDS_Reel4_70Percent = 11;
        public const int COORDS_Reel5_70Percent = 12;
        public const int COORDS_BigWinMeterFontRect = 13;
        public const int COORDS_SymbolSize5x4 = 14;
        public const int COORDS_SymbolSize5x3 = 15;
        /// <summary>
        /// Number of coordinate slots, one past the highest index.
        /// </summary>
        public const int COORDS_COUNT = 16;
    }
}
