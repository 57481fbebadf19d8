/*
 * Lists the Hydra Super Multi Pay slot's reel-set indexes and screen-coordinate indexes as integer
 * constants in one static class. The coordinate indexes run without gaps from 0 to 78. They are
 * grouped as base-game layout, free-spin layout, a touch-to-start prompt and help screens.
 * COORDS_COUNT is one past the last, 79.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPay
{
	/// <summary>
	/// Define the Hydra Super Multi Pay slot enums
	/// </summary>
	public static class HydraSuperMultiPaySlotEnums
	{
		#region Constants
        
		/// <summary>
		/// The reel-set numbering is the same 0 to 4 used in the Epic Monopoly constants.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_TOP = 2;
		public const int REEL_SET_MID = 3;
		public const int REEL_SET_BOT = 4;
		public const int REEL_SET_COUNT = 5;
        
		// These entries correspond (by index) with the Element Children indexes
		// found in HydraCoordsMap.  These entries define where and how their 
		// corresponding coord for elements is mapped into the Background by
		// the Layer loading information (MapLayerTexture function and its
		// children non-static members in base class HydraBackground).

		public const int COORDS_ReelPlate = 0;
		/// <summary>
		/// The small reel glows count up from 1 to 3, but the small reel frames are listed 3, 2, 1,
		/// so SmallReelFrame1 has the highest index of the three (7).
		/// </summary>
		public const int COORDS_LargeReelFrame_Base = 1;    
        public const int COORDS_SmallReelGlow1 = 2;
        public const int COORDS_SmallReelGlow2 = 3;
        public const int COORDS_SmallReelGlow3 = 4;       
        public const int COORDS_SmallReelFrame3 = 5;       
		public const int COORDS_SmallReelFrame2 = 6;       
        public const int COORDS_SmallReelFrame1 = 7;       
		/// <summary>
		/// Base reel sets are not evenly spaced. Set 1 takes 8 to 12, BaseSampleLargeSymbol takes
		/// 13, and sets 2 to 4 take 14 to 28 in blocks of five. For set 2 or higher the index is 14
		/// + (set - 2) * 5 + (reel - 1), so set 4, reel 3 = 14 + 10 + 2 = 26.
		/// </summary>
		public const int COORDS_Set1_Reel1 = 8;               
		public const int COORDS_Set1_Reel2 = 9;              
		public const int COORDS_Set1_Reel3 = 10;             
		public const int COORDS_Set1_Reel4 = 11;               
		public const int COORDS_Set1_Reel5 = 12;              
		public const int COORDS_BaseSampleLargeSymbol = 13;         
		public const int COORDS_Set2_Reel1 = 14;               
		public const int COORDS_Set2_Reel2 = 15;              
		public const int COORDS_Set2_Reel3 = 16;             
		public const int COORDS_Set2_Reel4 = 17;               
		public const int COORDS_Set2_Reel5 = 18;              
		public const int COORDS_Set3_Reel1 = 19;               
		public const int COORDS_Set3_Reel2 = 20;              
		public const int COORDS_Set3_Reel3 = 21;             
		public const int COORDS_Set3_Reel4 = 22;               
		public const int COORDS_Set3_Reel5 = 23;              
		public const int COORDS_Set4_Reel1 = 24;               
		public const int COORDS_Set4_Reel2 = 25;              
		public const int COORDS_Set4_Reel3 = 26;             
		public const int COORDS_Set4_Reel4 = 27;               
		public const int COORDS_Set4_Reel5 = 28;              
		public const int COORDS_BaseSampleSmallSymbol = 29;
		public const int COORDS_Dash_Base = 30;
		public const int COORDS_MenuButton = 31;
		public const int COORDS_BaseWinFontRect = 32; 
		public const int COORDS_BaseBetFontRect = 33;
		public const int COORDS_BaseCreditsFontRect = 34;
		/// <summary>
		/// One message bar font rect per base reel set, sets 1 to 4.
		/// </summary>
		public const int COORDS_BaseMessageBarFontRect_Set1 = 35;
		public const int COORDS_BaseMessageBarFontRect_Set2 = 36;
		public const int COORDS_BaseMessageBarFontRect_Set3 = 37;
		public const int COORDS_BaseMessageBarFontRect_Set4 = 38;
		/// <summary>
		/// Each big-win panel and text pair lists the STOP entry before the START entry.
		/// </summary>
		public const int COORDS_BigWinPanel_BaseSTOP = 39;
		public const int COORDS_BigWinText_BaseSTOP = 40;		
		public const int COORDS_BigWinPanel_BaseSTART = 41;
		public const int COORDS_BigWinText_BaseSTART = 42;		
		public const int COORDS_BigWinFontRect_Base = 43;
		/// <summary>
		/// Only set 1's bonus-awarded coordinate lacks the _Scaled suffix.
		/// </summary>
		public const int COORDS_BonusAwardedSet1 = 44;
		public const int COORDS_BonusAwardedSet2_Scaled = 45;
		public const int COORDS_BonusAwardedSet3_Scaled = 46;
		public const int COORDS_BonusAwardedSet4_Scaled = 47;
		
		/// <summary>
		/// Free-spin entries start at 48, directly after the base-game block, and run through 72.
		/// </summary>
		public const int COORDS_Dash_FS = 48;
        public const int COORDS_FSRemaining = 49;
        public const int COORDS_LargeReelFrame_FS = 50;
        public const int COORDS_FSReel1 = 51;        
        public const int COORDS_FSReel2 = 52;        
        public const int COORDS_FSReel3 = 53;       
        public const int COORDS_FSReel4 = 54;
        public const int COORDS_FSReel5 = 55;
        public const int COORDS_FSSampleSymbol = 56;
		public const int COORDS_FSFontRect = 57;	

		public const int COORDS_FSWinFontRect = 58;		
		public const int COORDS_FSBetFontRect = 59;
		public const int COORDS_FSCreditsFontRect = 60;
        public const int COORDS_FSMessageBarFontRect = 61;
		public const int COORDS_BigWinPanel_FSSTOP = 62;
		public const int COORDS_BigWinText_FSSTOP = 63;		
		public const int COORDS_BigWinPanel_FSSTART = 64;
		public const int COORDS_BigWinText_FSSTART = 65;		
		public const int COORDS_BigWinFontRect_FS = 66;
		public const int COORDS_CreditsWon = 67;
		public const int COORDS_CreditsWonFontRect = 68;
		public const int COORDS_Retrigger = 69;
		public const int COORDS_FiveOfAKind = 70;
		public const int COORDS_FreeSpinsAwarded = 71;
        public const int COORDS_FSAwardedFontRect = 72;

        /// <summary>
        /// The touch-to-start prompt takes 73, between the free-spin block and the help block.
        /// </summary>
        public const int COORDS_TouchToStart = 73;

        /// <summary>
        /// Help page and navigation entries take the last five indexes, 74 to 78.
        /// </summary>
        public const int COORDS_HelpPage = 74;
		public const int COORDS_HelpInterface = 75;		
		public const int COORDS_ReturnToGame = 76;
		public const int COORDS_Next = 77;
		public const int COORDS_Previous = 78;
		
		// This is the coords counter
		public const int COORDS_COUNT = 79;

		#endregion
	}
}
