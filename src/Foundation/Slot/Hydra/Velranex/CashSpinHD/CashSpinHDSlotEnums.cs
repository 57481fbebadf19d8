/*
 * Defines integer constants for a slot game: symbol ids, reel set ids, animation events, bonus
 * round types, money bag and wheel bonus states, wheel values and screen layout indices. Each id
 * group is numbered from zero without gaps, and each COUNT constant equals one past its group's
 * highest id, so it can size an array indexed by those ids. The class holds only compile-time
 * constants, with no state or methods.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD
{
	public class CashSpinHDSlotEnums
	{
		//reel symbols
		public const int SYMBOL_WILD				= 0;
		public const int SYMBOL_DIAMOND				= 1;
		public const int SYMBOL_RUBY				= 2;
		public const int SYMBOL_EMERALD				= 3;
		public const int SYMBOL_DOLLARSIGN			= 4;
		public const int SYMBOL_ACE					= 5;
		public const int SYMBOL_KING				= 6;
		public const int SYMBOL_QUEEN				= 7;
		public const int SYMBOL_JACK				= 8;
		public const int SYMBOL_TEN					= 9;
		public const int SYMBOL_NINE				= 10;
		public const int SYMBOL_MONEYBAG			= 11;
		public const int SYMBOL_BONUS				= 12;
		/// <summary>
		/// SYMBOL_COUNT is 13, one past SYMBOL_BONUS at 12; a new symbol must take 13 and the count
		/// must rise to 14, or arrays sized by it come up one short.
		/// </summary>
		public const int SYMBOL_COUNT				= 13;
		
		//reel sets
		public const int REEL_SET_MAIN				= 0;
		public const int REEL_SET_FREE				= 1;
		/// <summary>
		/// REEL_SET_COUNT of 2 covers main at 0 and free at 1.
		/// </summary>
		public const int REEL_SET_COUNT				= 2;
		
		//animation event
		public const int	EVENT_SHIFT_TRANS_IN	= 0;
		public const int	EVENT_SHIFT_TRANS_OUT	= 1;

		//bonus round types
		public const int	BONUS_MONEYBAG			= 0;
		public const int	BONUS_WHEEL				= 1;
		public const int	BONUS_FREESPIN			= 2;
		/// <summary>
		/// The two transition entries continue the same range as the three bonus kinds, taking 3
		/// and 4, so no bonus type value collides with another.
		/// </summary>
		public const int	BONUS_TRANSIN			= 3;
		public const int	BONUS_TRANSOUT			= 4;
		

		//money bag tile state -sub ig state

    	public const int TILE_MONEYBAG_ACTIVE						= 2;
		/// <summary>
		/// Values do not follow declaration order: ACTIVE, listed first, is 2, while SELECTED is 0
		/// and DEACTIVED is 1, so comparisons and indexing must go by the numbers.
		/// </summary>
		public const int TILE_MONEYBAG_SELECTED						= 0;
		public const int TILE_MONEYBAG_DEACTIVED					= 1;
		
		//money bag ig state
		
    	public const int STATE_INITIAL										= 0;
		public const int STATE_MONEYBAG_FADEIN								= 1;
		public const int STATE_MONEYBAG_PLAYERINPUT							= 2;
		public const int STATE_MONEYBAG_COUNTINGRESULT						= 3;
		public const int STATE_MONEYBAG_REVEAL								= 4;
		public const int STATE_MONEYBAG_FADEOUT								= 5;
		/// <summary>
		/// Pick ids 0 to 2 follow the same order as COORDS_MoneyBagPos1 to Pos3 at 22 to 24, so
		/// adding 22 to a pick id gives the matching position index, for example pick 2 plus 22
		/// gives 24.
		/// </summary>
		public const int MONEY_BAG_PICK_ITEM_1								= 0;
		public const int MONEY_BAG_PICK_ITEM_2								= 1;
		public const int MONEY_BAG_PICK_ITEM_3								= 2;
		public const int MONEY_BAG_PICK_ITEM_COUNT							= 3;
		public const int MONEY_BAG_NUMBER_POSSIBLE_PICK_VALUE_COMBINATIONS	= 16;
		
		//wheel bonus
		
		public const int WHEEL_BONUS_NUMBER_POSITIONS				= 30; //slots
		
		
		//state
		public const int WHEEL_STATE_INIT							= 0;
		/// <summary>
		/// Wheel states run from INIT at 0 to END at 4 in the order the listing gives.
		/// </summary>
		public const int WHEEL_STATE_WAIT_FOR_CLICK					= 1;
		public const int WHEEL_STATE_SPINNING						= 2;
		public const int WHEEL_STATE_EVALUATE						= 3;
		public const int WHEEL_STATE_END							= 4;
		/// <summary>
		/// These two are prize amounts rather than ids, so they sit outside the zero-based
		/// numbering.
		/// </summary>
		public const int WHEEL_PRIZE_MAJOR_JACKPOT					= 2500;
		public const int WHEEL_PRIZE_MINOR_JACKPOT					= 50;
		
		//coords
		public const int COORDS_ReelPlate							= 0;
		
		public const int COORDS_BSReelFrame							= 1;
		public const int COORDS_FSReelFrame							= 2;
		public const int COORDS_Reel1								= 3;
		public const int COORDS_Reel2								= 4;
		public const int COORDS_Reel3								= 5;
		public const int COORDS_Reel4								= 6;
		public const int COORDS_Reel5								= 7;
		
		public const int	COORDS_WaysToWinText					= 8;
		public const int 	COORDS_TwoTimes							= 9;
		
		/// <summary>
		/// Free spin reels 10 to 14 are each 7 above the matching base reels 3 to 7, for example
		/// reel 1 at 3 and free spin reel 1 at 10.
		/// </summary>
		public const int	COORDS_FSReel1							= 10;
		public const int	COORDS_FSReel2							= 11;
		public const int	COORDS_FSReel3							= 12;
		public const int	COORDS_FSReel4							= 13;
		public const int	COORDS_FSReel5							= 14;
		
		public const int	COORDS_CSWheel							= 15;
		public const int	COORDS_Pointer							= 16;
		public const int	COORDS_SpinTheWheelText					= 17;
		public const int	COORDS_WheelCenter						= 18;
		public const int	COORDS_WheelMeter						= 19;
		public const int	COORDS_WheelFontRect					= 20;
		
		public const int	COORDS_MBBonusBkg						= 21;
		public const int	COORDS_MoneyBagPos1						= 22;
		public const int	COORDS_MoneyBagPos2						= 23;
		public const int	COORDS_MoneyBagPos3						= 24;
		public const int	COORDS_PickText							= 25;
		public const int	COORDS_AText							= 26;
		public const int	COORDS_PrizeText						= 27;
		public const int	COORDS_MBBonusHeadline					= 28;

		public const int	COORDS_HelpPgBkg						= 29;
		public const int	COORDS_Pg1JackpotPays					= 30;
		public const int	COORDS_Pg1WheelPays						= 31;
		public const int	COORDS_Pg1LaunchesUSpinFeature			= 32;
		public const int	COORDS_Pg1LaunchesMBFeature				= 33;
		public const int	COORDS_Pg1Pays							= 34;
		public const int	COORDS_Pg2WildAppearsText				= 35;
		public const int	COORDS_Pg2MalfuntionVoidsText			= 36;
		public const int	COORDS_Pg2AllowedBetsText				= 37;
		public const int	COORDS_Pg2AllPaysText					= 38;
		public const int	COORDS_Pg2SpecialPaysHeadline			= 39;
		public const int	COORDS_Pg3USpinAppearsText				= 40;
		public const int	COORDS_Pg3TheMannerInWhichText			= 41;
		public const int	COORDS_Pg3IfTheWheelStopsText			= 42;
		public const int	COORDS_Pg3ThreeScatteredText			= 43;
		public const int	COORDS_Pg3USpinHeadline					= 44;
		public const int	COORDS_Pg4MBAppears						= 45;
		public const int	COORDS_Pg4MoneyBagBonusFeature2			= 46;
		public const int	COORDS_Pg4MoneyBagBonusFeature1			= 47;
		public const int	COORDS_Pg4FreeGamesBonusFeature			= 48;
		public const int	COORDS_Pg5PayBoxDetails					= 49;
		public const int	COORDS_Pg5BetWaysWin					= 50;
		public const int	COORDS_Pg5PaylinesHeadline				= 51;
		/// <summary>
		/// Although it belongs to page 3, this entry takes 52, after the page 5 entries, so its
		/// value sets its slot, not its page.
		/// </summary>
		public const int	COORDS_Pg3TouchingAnywhere				= 52;
		
		public const int	COORDS_CSpinLogo						= 53;
		public const int	COORDS_MoneyBagFontRect01				= 54;
		public const int	COORDS_MoneyBagFontRect02				= 55;
		public const int	COORDS_MoneyBagFontRect03				= 56;
		

		/// <summary>
		/// COORDS_COUNT of 57 is one past the last index 56, and it must rise with every new COORDS
		/// constant.
		/// </summary>
		public const int	COORDS_COUNT							= 57;
	}
}
