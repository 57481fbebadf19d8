using RENNOTIA.Foundation.Slot.MathFoundation;

namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
	public class BlackWhiteDoubleJackpotHDSlotEnums
	{
        /// <summary>
        /// Must stay in step with the "Main" key that the math model registers first.
        /// </summary>
        public const int REEL_SET_MAIN = 0; //BlackWhiteDoubleJackpotHDMathModel STR_CONST_MAIN = "Main";

        public const int NUM_REELS = 3;
        public const int NUM_ROWS = 3;

        public const int SYMBOL_A = 0; //LOGO
        public const int SYMBOL_B = 1; //RED_7
        public const int SYMBOL_C = 2; //BLACK_7
        public const int SYMBOL_D = 3; //WHITE_7
        public const int SYMBOL_E = 4; //FIVE_BARS
        public const int SYMBOL_F = 5; //BAR
        /// <summary>
        /// Must stay the last symbol id, since the asset map builds its symbol array from
        /// SYMBOL_COUNT.
        /// </summary>
        public const int SYMBOL_BLANK = 6; //Dummy symbol row index (instead of putting a BAR in a hard coded blank slot)
        public const int SYMBOL_COUNT = 7; 


        // These match up to the BlackOutput_0, and BlackOutput_1 composition names.
        // They are subcomps on the Symbol Overlays.
        public const int BLACK_OVERLAY_LEFT = 0;
        public const int BLACK_OVERLAY_RIGHT = 1;
        public const int BLACK_OVERLAY_TOP = 2;
        public const int BLACK_OVERLAY_BOT = 3;

        //COORDS
        public const int COORDS_ReelPlateBG = 0; //Rect_1 in coords file
        /// <summary>
        /// Reel rect ids run in reverse, with reel 3 coming first in the coords file.
        /// </summary>
        public const int COORDS_ReelRect03 = 1; //Rect_24 in coords file
        public const int COORDS_ReelRect02 = 2; //Rect_23 in coords file
        public const int COORDS_ReelRect01 = 3; //Rect_22 in coords file
        public const int COORDS_ClipToReel = 4; //Rect in coords file
        public const int COORDS_BlankSymbolRect = 5; //Rect_32 in coords file
        public const int COORDS_ReelCover = 6; //Rect_10 in coords file
        public const int COORDS_GameWindow = 7; //Rect_10292 in coords file

        public const int COORDS_COUNT = 8; 
    }//End of Class BlackWhiteDoubleJackpotHDSlotEnums
}//End of Namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
