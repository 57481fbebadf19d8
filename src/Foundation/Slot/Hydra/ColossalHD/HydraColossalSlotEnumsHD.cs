/*
 * Defines integer constants for the Colossal HD slot code: reel set and reel array selectors,
 * nudge directions, a row number, bonus audio identifiers, exclamation indices and a dense list of
 * coordinate slot numbers. Within each group the values run one after another with no gaps. Groups
 * that end in a COUNT constant set it to one past their last entry, so it equals the number of
 * entries before it. The class has no methods and no state; callers read the values through the
 * class name.
 */
using UnityEngine;

using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD
{
    /// <summary>
    /// Every member is a const, so C# copies each value into the code that uses it when that code
    /// is compiled. Renumbering anything here therefore needs a rebuild of every assembly that
    /// reads these values, or old numbers stay in use.
    /// </summary>
    public class HydraColossalSlotEnumsHD
    {
		// ReelArray
		public const int REEL_SET_MAIN		= 0;
		/// <summary>
		/// The free reel set follows the main set, and REEL_SET_COUNT below is 2, one past
		/// REEL_SET_FREE, so a loop from 0 to the count visits both sets.
		/// </summary>
		public const int REEL_SET_FREE		= 1;
		public const int REEL_SET_COUNT     = 2;
		
		/// <summary>
		/// SMALL_ARRAY and LARGE_ARRAY form a second two-entry selector with its own ARRAY_COUNT of
		/// 2, separate from the reel set values even though both use 0 and 1.
		/// </summary>
		public const int SMALL_ARRAY        = 0;
		public const int LARGE_ARRAY        = 1;
		public const int ARRAY_COUNT        = 2;
		
		/// <summary>
		/// Down is 0 and up is 1; no count constant is defined for the nudge directions.
		/// </summary>
		public const int NUDGE_DIRECTION_DOWN   = 0;
        public const int NUDGE_DIRECTION_UP     = 1;

		/// <summary>
		/// ROW_ONE holds 1, not 0.
		/// </summary>
		public const int ROW_ONE            = 1;
		
		//BonusGame Audios
        public const int BONUS_PAYLINE_COUNTUP_HEAT_METER   = 93;
        /// <summary>
        /// The bonus audio values continue the run that starts at 93 with the heat meter countup
        /// and end at 99. If they are used as indices into one array, that array needs at least 100
        /// slots, not seven.
        /// </summary>
        public const int BONUS_FREE_SPINS                   = 94;
        public const int BONUS_TRANS_IN                     = 95;
        public const int BONUS_TRANS_OUT                    = 96;
        public const int BONUS_RETRIGGER                    = 97;
        public const int BONUS_TALLY                        = 98;
        public const int BONUS_CLICK_TO_CONTINUE            = 99;
		
		//Exclamations
        public const int EXCLAMATION_Amazing        = 0;
        public const int EXCLAMATION_Awesome        = 1;
        public const int EXCLAMATION_Excellent      = 2;
        public const int EXCLAMATION_Fantastic      = 3;
        public const int EXCLAMATION_Impossible     = 4;
        public const int EXCLAMATION_Inconceivable  = 5;
        public const int EXCLAMATION_Incredible     = 6;
        public const int EXCLAMATION_Magnificent    = 7;
        public const int EXCLAMATION_Outstanding    = 8;
        public const int EXCLAMATION_Terrific       = 9;
        public const int EXCLAMATION_Unbelievable   = 10;
        /// <summary>
        /// The eleven exclamations are numbered in alphabetical order from Amazing at 0 to
        /// Unbelievable at 10, and EXCLAMATION_COUNT is 11. Adding a word in alphabetical place
        /// would shift every later value and the count.
        /// </summary>
        public const int EXCLAMATION_COUNT          = 11;
		


		//Coordinates
		public const int COORDS_ReelPlate			= 0;
		/// <summary>
		/// The coordinate indices form one dense range from 0 to 201 with COORDS_COUNT closing it;
		/// the first four name whole frame and meter areas.
		/// </summary>
		public const int COORDS_ColossalReelFrame	= 1;
		public const int COORDS_MainReelFrame		= 2;
		public const int COORDS_HeatMeter			= 3;
		/// <summary>
		/// Reel n sits at 3 + n, for example reel 03 at 6.
		/// </summary>
		public const int COORDS_Reel_01				= 4;
		public const int COORDS_Reel_02				= 5;
		public const int COORDS_Reel_03   			= 6;
		public const int COORDS_Reel_04				= 7;
		public const int COORDS_Reel_05				= 8;
		/// <summary>
		/// Column reel n sits at 8 + n, for example column reel 05 at 13, directly after the five
		/// reels.
		/// </summary>
		public const int COORDS_ReelCol_01			= 9;
		public const int COORDS_ReelCol_02			= 10;
		public const int COORDS_ReelCol_03			= 11;
		public const int COORDS_ReelCol_04			= 12;
		public const int COORDS_ReelCol_05			= 13;
		/// <summary>
		/// Symbol groups 01 to 05 each have six entries, suffix 00 to 05, so group g and suffix s
		/// give 14 + (g - 1) * 6 + s; for group 03, suffix 02 that is 14 + 12 + 2 = 28.
		/// </summary>
		public const int COORDS_Symbol_01_00		= 14;
		public const int COORDS_Symbol_01_01		= 15;
		public const int COORDS_Symbol_01_02		= 16;
		public const int COORDS_Symbol_01_03		= 17;
		public const int COORDS_Symbol_01_04		= 18;
		public const int COORDS_Symbol_01_05		= 19;
		public const int COORDS_Symbol_02_00		= 20;
		public const int COORDS_Symbol_02_01		= 21;
		public const int COORDS_Symbol_02_02		= 22;
		public const int COORDS_Symbol_02_03		= 23;
		public const int COORDS_Symbol_02_04		= 24;
		public const int COORDS_Symbol_02_05		= 25;
		public const int COORDS_Symbol_03_00		= 26;
		public const int COORDS_Symbol_03_01		= 27;
		public const int COORDS_Symbol_03_02		= 28;
		public const int COORDS_Symbol_03_03		= 29;
		public const int COORDS_Symbol_03_04		= 30;
		public const int COORDS_Symbol_03_05		= 31;
		public const int COORDS_Symbol_04_00		= 32;
		public const int COORDS_Symbol_04_01		= 33;
		public const int COORDS_Symbol_04_02		= 34;
		public const int COORDS_Symbol_04_03		= 35;
		public const int COORDS_Symbol_04_04		= 36;
		public const int COORDS_Symbol_04_05		= 37;
		public const int COORDS_Symbol_05_00		= 38;
		public const int COORDS_Symbol_05_01		= 39;
		public const int COORDS_Symbol_05_02		= 40;
		public const int COORDS_Symbol_05_03		= 41;
		public const int COORDS_Symbol_05_04		= 42;
		public const int COORDS_Symbol_05_05		= 43;
		/// <summary>
		/// From group 06 on, each group has fourteen entries, suffix 00 to 13, starting at 44 right
		/// after group 05 ends at 43. The index is 44 + (g - 6) * 14 + s; for group 09, suffix 05
		/// that is 44 + 42 + 5 = 91.
		/// </summary>
		public const int COORDS_Symbol_06_00		= 44;
		public const int COORDS_Symbol_06_01		= 45;
		public const int COORDS_Symbol_06_02		= 46;
		public const int COORDS_Symbol_06_03		= 47;
		public const int COORDS_Symbol_06_04		= 48;
		public const int COORDS_Symbol_06_05		= 49;
		public const int COORDS_Symbol_06_06		= 50;
		public const int COORDS_Symbol_06_07		= 51;
		public const int COORDS_Symbol_06_08		= 52;
		public const int COORDS_Symbol_06_09		= 53;
		public const int COORDS_Symbol_06_10		= 54;
		public const int COORDS_Symbol_06_11		= 55;
		public const int COORDS_Symbol_06_12		= 56;
		public const int COORDS_Symbol_06_13		= 57;
		public const int COORDS_Symbol_07_00		= 58;
		public const int COORDS_Symbol_07_01		= 59;
		public const int COORDS_Symbol_07_02		= 60;
		public const int COORDS_Symbol_07_03		= 61;
		public const int COORDS_Symbol_07_04		= 62;
		public const int COORDS_Symbol_07_05		= 63;
		public const int COORDS_Symbol_07_06		= 64;
		public const int COORDS_Symbol_07_07		= 65;
		public const int COORDS_Symbol_07_08		= 66;
		public const int COORDS_Symbol_07_09		= 67;
		public const int COORDS_Symbol_07_10		= 68;
		public const int COORDS_Symbol_07_11		= 69;
		public const int COORDS_Symbol_07_12		= 70;
		/// <summary>
		/// The _13 entries of groups 07 to 13 are named with Symbool and must be referenced that
		/// way, but they keep the same numbering: 58 + 13 = 71 here.
		/// </summary>
		public const int COORDS_Symbool_07_13		= 71;
		public const int COORDS_Symbol_08_00		= 72;
		public const int COORDS_Symbol_08_01		= 73;
		public const int COORDS_Symbol_08_02		= 74;
		public const int COORDS_Symbol_08_03		= 75;
		public const int COORDS_Symbol_08_04		= 76;
		public const int COORDS_Symbol_08_05		= 77;
		public const int COORDS_Symbol_08_06		= 78;
		public const int COORDS_Symbol_08_07		= 79;
		public const int COORDS_Symbol_08_08		= 80;
		public const int COORDS_Symbol_08_09		= 81;
		public const int COORDS_Symbol_08_10		= 82;
		public const int COORDS_Symbol_08_11		= 83;
		public const int COORDS_Symbol_08_12		= 84;
		public const int COORDS_Symbool_08_13		= 85;
		public const int COORDS_Symbol_09_00		= 86;
		public const int COORDS_Symbol_09_01		= 87;
		public const int COORDS_Symbol_09_02		= 88;
		public const int COORDS_Symbol_09_03		= 89;
		public const int COORDS_Symbol_09_04		= 90;
		public const int COORDS_Symbol_09_05		= 91;
		public const int COORDS_Symbol_09_06		= 92;
		public const int COORDS_Symbol_09_07		= 93;
		public const int COORDS_Symbol_09_08		= 94;
		public const int COORDS_Symbol_09_09		= 95;
		public const int COORDS_Symbol_09_10		= 96;
		public const int COORDS_Symbol_09_11		= 97;
		public const int COORDS_Symbol_09_12		= 98;
		public const int COORDS_Symbool_09_13		= 99;
		public const int COORDS_Symbol_10_00		= 100;
		public const int COORDS_Symbol_10_01		= 101;
		public const int COORDS_Symbol_10_02		= 102;
		public const int COORDS_Symbol_10_03		= 103;
		public const int COORDS_Symbol_10_04		= 104;
		public const int COORDS_Symbol_10_05		= 105;
		public const int COORDS_Symbol_10_06		= 106;
		public const int COORDS_Symbol_10_07		= 107;
		public const int COORDS_Symbol_10_08		= 108;
		public const int COORDS_Symbol_10_09		= 109;
		public const int COORDS_Symbol_10_10		= 110;
		public const int COORDS_Symbol_10_11		= 111;
		public const int COORDS_Symbol_10_12		= 112;
		public const int COORDS_Symbool_10_13		= 113;
		public const int COORDS_Symbol_11_00		= 114;
		public const int COORDS_Symbol_11_01		= 115;
		public const int COORDS_Symbol_11_02		= 116;
		public const int COORDS_Symbol_11_03		= 117;
		public const int COORDS_Symbol_11_04		= 118;
		public const int COORDS_Symbol_11_05		= 119;
		public const int COORDS_Symbol_11_06		= 120;
		public const int COORDS_Symbol_11_07		= 121;
		public const int COORDS_Symbol_11_08		= 122;
		public const int COORDS_Symbol_11_09		= 123;
		public const int COORDS_Symbol_11_10		= 124;
		public const int COORDS_Symbol_11_11		= 125;
		public const int COORDS_Symbol_11_12		= 126;
		public const int COORDS_Symbool_11_13		= 127;
		public const int COORDS_Symbol_12_00		= 128;
		public const int COORDS_Symbol_12_01		= 129;
		public const int COORDS_Symbol_12_02		= 130;
		public const int COORDS_Symbol_12_03		= 131;
		public const int COORDS_Symbol_12_04		= 132;
		public const int COORDS_Symbol_12_05		= 133;
		public const int COORDS_Symbol_12_06		= 134;
		public const int COORDS_Symbol_12_07		= 135;
		public const int COORDS_Symbol_12_08		= 136;
		public const int COORDS_Symbol_12_09		= 137;
		public const int COORDS_Symbol_12_10		= 138;
		public const int COORDS_Symbol_12_11		= 139;
		public const int COORDS_Symbol_12_12		= 140;
		public const int COORDS_Symbool_12_13		= 141;
		public const int COORDS_Symbol_13_00		= 142;
		public const int COORDS_Symbol_13_01		= 143;
		public const int COORDS_Symbol_13_02		= 144;
		public const int COORDS_Symbol_13_03		= 145;
		public const int COORDS_Symbol_13_04		= 146;
		public const int COORDS_Symbol_13_05		= 147;
		public const int COORDS_Symbol_13_06		= 148; 
		public const int COORDS_Symbol_13_07		= 149;
		public const int COORDS_Symbol_13_08		= 150;
		public const int COORDS_Symbol_13_09		= 151;
		public const int COORDS_Symbol_13_10		= 152;
		public const int COORDS_Symbol_13_11		= 153;
		public const int COORDS_Symbol_13_12		= 154;
		public const int COORDS_Symbool_13_13		= 155;
		/// <summary>
		/// The two symbol size entries take 156 and 157, right after the last symbol entry at 155
		/// (group 13, suffix 13: 44 + 98 + 13).
		/// </summary>
		public const int COORDS_SymbolSize163x105	= 156;   
		public const int COORDS_SymbolColSize108x71	= 157; 
		/// <summary>
		/// The 70Percent block repeats the frame, meter, reel and column reel layout from 158 on.
		/// Reel n is at 160 + n, including COORDS_ReelPercent_04 at 164, and column reel n is at
		/// 165 + n, starting with COORDS_ReeCol70Percent_01 at 166.
		/// </summary>
		public const int COORDS_ColossalReelFrame70Percent 		= 158;   
		public const int COORDS_MainReelFrame70Percent		 	= 159;   
		public const int COORDS_HeatMeter70Percent		 		= 160;   
		public const int COORDS_Reel70Percent_01  	 			= 161;   
		public const int COORDS_Reel70Percent_02  	 			= 162;   
		public const int COORDS_Reel70Percent_03    			= 163;   
		public const int COORDS_ReelPercent_04  	 			= 164;   
		public const int COORDS_Reel70Percent_05  	 			= 165;   
		public const int COORDS_ReeCol70Percent_01		 		= 166;   
		public const int COORDS_ReelCol70Percent_02		 		= 167;   
		public const int COORDS_ReelCol70Percent_03		 		= 168;   
		public const int COORDS_ReelCol70Percent_04		 		= 169;   
		public const int COORDS_ReelCol70Percent_05		 		= 170;   
		public const int COORDS_ReelsZeroPoint		 			= 171;   
		/// <summary>
		/// The start button entries run from the core at 172 through the overlay at 177.
		/// </summary>
		public const int COORDS_StartButtonCore		 			= 172;   
		public const int COORDS_StartButtonTop_01			 	= 173;   
		public const int COORDS_StartButtonBottom			 	= 174;   
		public const int COORDS_StartButtonRight			 	= 175;   
		public const int COORDS_StartButtonLeft				 	= 176;
		public const int COORDS_StartButtonOnlickOverlay		= 177;
		/// <summary>
		/// Each awarded text entry is followed directly by its font rectangle: free spins at 178
		/// and 179, more spins at 180 and 181.
		/// </summary>
		public const int COORDS_FreeSpinAwardedText				= 178;
		public const int COORDS_FreeSpinAwardedFontRect		    = 179;
		public const int COORDS_MoreSpinsAwarded				= 180;
		public const int COORDS_MoreSpinsAwardedFontRect	    = 181;
		/// <summary>
		/// The six End entries at 182 to 187 list text, mega text, meter core, center, left and
		/// right.
		/// </summary>
		public const int COORDS_BigWinTextEnd					= 182;
		public const int COORDS_MegaBigWinTextEnd				= 183;
		public const int COORDS_BigWinMeterCoreEnd				= 184;
		public const int COORDS_BigWinMeterCenterEnd			= 185;
		public const int COORDS_BigWinMeterLeftEnd		 		= 186;
		public const int COORDS_BigWinMeterRightEnd		 		= 187;
		/// <summary>
		/// The Open entries repeat the End entries in the same order, so each Open index is its End
		/// index plus 6; BigWinTextEnd 182 pairs with BigWinTextOpen 188 and BigWinMeterRightEnd
		/// 187 with BigWinMeterRightOpen 193.
		/// </summary>
		public const int COORDS_BigWinTextOpen					= 188;
		public const int COORDS_MegaBigWinTextOpen				= 189;
		public const int COORDS_BigWinMeterCoreOpen				= 190;
		public const int COORDS_BigWinMeterCenterOpen		 	= 191;
		public const int COORDS_BigWinMeterLeftOpen		 		= 192;
		public const int COORDS_BigWinMeterRightOpen		 	= 193;		
		public const int COORDS_DescriptiveText					= 194;
		public const int COORDS_ChaseLights_Right 				= 195;
		public const int COORDS_ChaseLights_Left				= 196;
		/// <summary>
		/// Each search light is followed by its base: left at 197 and 198, right at 199 and 200.
		/// </summary>
		public const int COORDS_SearchLightLeft					= 197;
		public const int COORDS_SearchLightBaseLeft				= 198;
		public const int COORDS_SearchLightRight				= 199;
		public const int COORDS_SearchLightBaseRight			= 200;
		public const int COORDS_BigWinMeterFontRect				= 201;
		/// <summary>
		/// COORDS_COUNT is 202, one past BigWinMeterFontRect at 201. A new coordinate appended at
		/// the end would take 202, and this count would then have to become 203.
		/// </summary>
		public const int COORDS_COUNT					   		= 202;
    }
}
