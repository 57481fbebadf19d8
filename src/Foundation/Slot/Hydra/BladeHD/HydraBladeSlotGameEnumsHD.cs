using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD 
{
	public class HydraBladeSlotGameEnumsHD
	{
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = REEL_SET_MAIN + 1;
		public const int REEL_SET_MAX = REEL_SET_FREE + 1;
		
		// numbers begin at 92 because the number of reelsets are defined elsewhere in P31 software still need to keep numbers sequential so there is room for more reelsets
		public const int BONUS_FREE_SPINS		= 92; //One of Hydra's bonus setup to work without soul / forge, this game is unlike any other
		public const int BONUS_TRANS_IN			= 93; //Transitioning from base to bonus
		public const int BONUS_TRANS_OUT		= 94; //Transitioning from bonus to base
		public const int BONUS_RETRIGGER		= 95; //Retriggering our bonus featured
		public const int BONUS_TALLY			= 96; //Tally up the total bonus payout at the end
		public const int BONUS_CLICK_TO_CONTINUE = 97; //Allow Player to click to continue from tally state

		public const int COORDS_BLADE_REELPLATE_MAX =  0;
		public const int COORDS_BLADE_REELPLATE_MIN =  1;
		public const int COORDS_BLADE_WINSTACK_PANEL = 2;			//winstack panel position
		public const int COORDS_BLADE_LEFT_LINE_PANEL = 3;			//left line indicator panels positions
		public const int COORDS_BLADE_RIGHT_LINE_PANEL = 4;			//right line indicator panels positions
		public const int COORDS_BLADE_WINSTACK_MINI_REEL = 5;		//winstack mini reel position
		public const int COORDS_BLADE_LINES_LEFT = 6;				//Blade Lines left text positions
		public const int COORDS_BLADE_LINES_RIGHT = 7;				//Blade Lines right text positions
		public const int COORDS_BLADE_LINES_TEXT_LEFT = 8;			//Left pay based text positions for the paylines
		public const int COORDS_BLADE_LINES_TEXT_RIGHT = 9;			//Right pay based text positions for the pay lines
		public const int COORDS_BLADE_CREDITS_METER_BACKGROUND = 10;//Credits text log background box
		public const int COORDS_BLADE_CREDITS_METER_TEXT = 11;		//Credits text position
		public const int COORDS_BLADE_TOTAL_BET_BACKGROUND = 12;	//Total Bet text background box
		public const int COORDS_BLADE_TOTAL_BET_TEXT = 13;			//Total Bet text position
		public const int COORDS_BLADE_WIN_METER_BACKGROUND = 14;	//Win Meter Background
		public const int COORDS_BLADE_WIN_METER_TEXT = 15;			//Win Meter Text
		public const int COORDS_BLADE_WIN_METER_BACKGROUND_BIG_WIN = 16;	//Win Meter Background during big win
		public const int COORDS_BLADE_WIN_METER_TEXT_BIG_WIN = 17;	//Win Meter Text during big wins
		public const int COORDS_BLADE_HELP_MENU_BUTTON = 18;		//Help Menu Button Position
		public const int COORDS_BLADE_WINSTACK_PAYS = 19;			//Winstack pays banner position
		public const int COORDS_BLADE_WINSTACK_PAY_FONT = 20;		//Winstack payfont based on banner position
		public const int COORDS_BLADE_DENOM_BUTTON = 21;			//Opens denom select menu
		public const int COORDS_BLADE_WIN_METER_FLASH_SMALL = 22;	//Win Meter small flash
		public const int COORDS_BLADE_WIN_METER_FLASH_LARGE = 23;	//Win Meter large flash
		public const int COORDS_BLADE_WIN_METER_GLOW_SMALL = 24;	//Win Meter small glow
		public const int COORDS_BLADE_WIN_METER_GLOW_LARGE = 25;	//Win Meter large glow
		public const int COORDS_BLADE_WIN_METER_LIGHTBEAMS = 26;	//Light beams
		public const int COORDS_BLADE_WINSTACK_MINIREEL_TEXT = 27;	//Mini-reel text position
		public const int COORDS_BLADE_WINSTACK_LINE_COUNT = 28;		//Winstack line count text position
		public const int COORDS_BLADE_WINSTACK_LINE_TEXT = 29;		//Winstack line banners text position
		public const int COORDS_BLADE_BONUS_GUARANTEE = 30;			//Guaranteed Ending bonus text position

		/// <summary>
		/// Has to stay one more than the highest COORDS_BLADE index; raise it whenever one is
		/// added.
		/// </summary>
		public const int COORDS_BLADE_COUNT = 31;
		

		public const int COORDS_BigWin_FontRect = 0;			//Big Win Countup end position
		/// <summary>
		/// Has to stay one more than the highest index in this second set, which begins again at
		/// zero.
		/// </summary>
		public const int COORDS_COUNT = 1;
	}
}
