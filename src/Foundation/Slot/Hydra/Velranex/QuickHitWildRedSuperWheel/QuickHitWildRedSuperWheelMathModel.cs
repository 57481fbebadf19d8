/*
 * Drives the bonus wheel and paytable lookups for a slot with an outer and an inner wheel.
 * Weighted draws pick wedge indices, and value lists turn those indices into game types, pays,
 * spin counts, multipliers and wild counts. The constructor registers every reel strip, weight and
 * value key with the base model, and SetMysteryReplacementSymbols clears all per-spin results
 * before the base spin logic runs. Calls must go in order: the outer wheel draw sets the game
 * type, the inner draw branches on it, and each value getter reads the index its own draw stored.
 * When IsCheatingEnabled is true, any draw can be replaced by a set cheat index.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitWildRedSuperWheel
{
	public class QuickHitWildRedSuperWheelMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// Reel strip keys; the constructor appends a number from 0 to 80 to Wild_Free_, giving 81
		/// keys from Wild_Free_0 to Wild_Free_80.
		/// </summary>
		const string STR_REELS_MAIN					= "Main";
		const string STR_REELS_FREE					= "Free";
		const string STR_REELS_WILD_FREE			= "Wild_Free_";
		
		/// <summary>
		/// Weight table names; the ID each weighted draw returns is used as an index into the
		/// matching value list.
		/// </summary>
		const string STR_WEIGHTS_SUPER_WHEEL		= "SuperWheelOuterWheelWeights";
		const string STR_WEIGHTS_QH_WHEEL			= "QuickHitInnerWheelWeights";
		const string STR_WEIGHTS_XPAYS_WHEEL		= "XPaysInnerWheelWeights";
		const string STR_WEIGHTS_FREE_SPINS_WHEEL	= "FreeGamesInnerWheelWeights";
		const string STR_WEIGHTS_FREE_MULTIPLIER_WHEEL		= "FreeGamesMultiplierWheelWeights";
		const string STR_WEIGHTS_WILD_FREE_SPINS_WHEEL		= "WildGamesInnerWheelWeights";
		const string STR_WEIGHTS_WILD_FREE_WILDS_ADDED_WHEEL = "WildGamesWildsAddedWheelWeights";
		
		/// <summary>
		/// Value list names, read by index through GetArrayListValueAt: the scatter and any-pay
		/// lists by symbol count, the rest by a wheel landing index.
		/// </summary>
		const string STR_VALUES_QH_SCATTER				= "QuickHitScatterPay";
		const string STR_VALUES_ANY_SEVENS				= "AnySevenPay";
		const string STR_VALUES_ANY_BAR					= "AnyBarPay";
		const string STR_VALUES_SUPER_WHEEL_GAME		= "SuperWheelGameType";
		const string STR_VALUES_QH_WHEEL				= "QuickHitWheelScatterPay";
		const string STR_VALUES_XPAYS_MULTIPLIER		= "XPaysWheelMultiplier";
		const string STR_VALUES_FREE_INITIAL_FS			= "FreeGamesWheelInitialFreeSpins";
		const string STR_VALUES_FREE_MULTIPLIER			= "FreeGamesMultiplier";
		const string STR_VALUES_WILD_FREE_INITIAL_FS	= "WildGamesWheelInitialFreeSpins";
		const string STR_VALUES_WILD_FREE_WILDS_ADDED	= "WildGamesWildsAdded";
		
		/// <summary>
		/// Must equal REEL_SET_WILD_FREE_COUNT in the enums file, both 81, so each wild reel set ID
		/// has a registered key.
		/// </summary>
		const int iNumberOfWildFreeReels				= 81;
		
		/// <summary>
		/// Game type codes read from the SuperWheelGameType list; iQuickHitGame, -1, is also the
		/// no-override value the cheat getters return.
		/// </summary>
		public const int iQuickHitGame					= -1;
		public const int iXPaysGame						= -2;
		public const int iFreeGames						= -3;
		public const int iWildFreeGames						= -4;
		
		const int 	iResetIndexVariables				= 999;  // High number for indexes so it doesn't match any values in the arrayLists.

		int _iSuperWheelLandingIndex;
		int _iSuperWheelGameType;
		int _iQHWheelLandingIndex;
		int _iXPaysWheelLandingIndex;
		int _iFSLandingIndex;
		int _iFSMultiplierLandingIndex;
		int _iFSMultiplier;
		int _iWildFSLandingIndex;
		int _iWildFSWildsAddedLandingIndex;
		int _iWildFSWildsAdded;
		int _iWildFSWildsAddedPerReel;

		int _iCheatOuterWheel;
		int _iCheatInnerWheel;
		int _iCheatFreeGamesMultiplier;
		int _iCheatWildFreeGamesWildsAdded;

		/// <summary>
		/// Cheat overrides start at -1, meaning no override. Keys are added in the order Main,
		/// Free, then Wild_Free_0 to 80, which puts them at positions 0, 1 and 2 to 82, the same
		/// numbers as REEL_SET_MAIN, REEL_SET_X_FREE and REEL_SET_WILD_FREE_0 to 80.
		/// </summary>
		public QuickHitWildRedSuperWheelMathModel() : base()
		{
			_iCheatOuterWheel = -1;
			_iCheatInnerWheel = -1;
			_iCheatFreeGamesMultiplier = -1;
			_iCheatWildFreeGamesWildsAdded = -1;
			
			ReelProbKeys.Add			(STR_REELS_MAIN);
			ReelProbKeys.Add			(STR_REELS_FREE);
			for (int i = 0; i < iNumberOfWildFreeReels; i++)
			{
				ReelProbKeys.Add		(STR_REELS_WILD_FREE + i);
			}
			
			WeightKeys.Add				(STR_WEIGHTS_SUPER_WHEEL);
			WeightKeys.Add				(STR_WEIGHTS_QH_WHEEL);
			WeightKeys.Add				(STR_WEIGHTS_XPAYS_WHEEL);
			WeightKeys.Add				(STR_WEIGHTS_FREE_SPINS_WHEEL);
			WeightKeys.Add				(STR_WEIGHTS_FREE_MULTIPLIER_WHEEL);
			WeightKeys.Add				(STR_WEIGHTS_WILD_FREE_SPINS_WHEEL);
			WeightKeys.Add				(STR_WEIGHTS_WILD_FREE_WILDS_ADDED_WHEEL);
			
			ValueKeys.Add				(STR_VALUES_QH_SCATTER);
			ValueKeys.Add				(STR_VALUES_ANY_SEVENS);
			ValueKeys.Add				(STR_VALUES_ANY_BAR);
			ValueKeys.Add				(STR_VALUES_SUPER_WHEEL_GAME);
			ValueKeys.Add				(STR_VALUES_QH_WHEEL);
			ValueKeys.Add				(STR_VALUES_XPAYS_MULTIPLIER);
			ValueKeys.Add				(STR_VALUES_FREE_INITIAL_FS);
			ValueKeys.Add				(STR_VALUES_FREE_MULTIPLIER);
			ValueKeys.Add				(STR_VALUES_WILD_FREE_INITIAL_FS);
			ValueKeys.Add				(STR_VALUES_WILD_FREE_WILDS_ADDED);
		}
		
		public bool IsCheatingEnabled						{ get; set; }

		/// <summary>
		/// With cheating off, the getters report -1 (no override). The wheel methods read these
		/// getters, so an override set here applies only when IsCheatingEnabled is
		/// true.
		/// </summary>
		public int iCheatOuterWheel							{ get { if(IsCheatingEnabled) { return _iCheatOuterWheel;} else {return iQuickHitGame;}} 				set { _iCheatOuterWheel = value; } }
		public int iCheatInnerWheel							{ get { if(IsCheatingEnabled) { return _iCheatInnerWheel;} else {return iQuickHitGame;}} 				set { _iCheatInnerWheel = value; } }
		public int iCheatFreeGamesMultiplier				{ get { if(IsCheatingEnabled) { return _iCheatFreeGamesMultiplier;} else {return iQuickHitGame;}} 				set { _iCheatFreeGamesMultiplier = value; } }
		public int iCheatWildFreeGamesWildsAdded			{ get { if(IsCheatingEnabled) { return _iCheatWildFreeGamesWildsAdded;} else {return iQuickHitGame;}} 				set { _iCheatWildFreeGamesWildsAdded = value; } }

		/// <summary>
		/// Runs before each spin's base logic. Every landing index goes back to 999 and the game
		/// type to 0, which matches none of the four game codes. The multiplier goes to 1, so an
		/// unmultiplied win is unchanged, and the wild counts go to 0, so nothing from the previous
		/// spin carries over.
		/// </summary>
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{	
  	 		_iSuperWheelLandingIndex = iResetIndexVariables;
		

	    	_iQHWheelLandingIndex = iResetIndexVariables;
		

    		_iXPaysWheelLandingIndex = iResetIndexVariables;
		

    		_iFSLandingIndex = iResetIndexVariables;
		

    		_iFSMultiplierLandingIndex = iResetIndexVariables;
		

   	 		_iWildFSLandingIndex = iResetIndexVariables;
		

   	 		_iWildFSWildsAddedLandingIndex = iResetIndexVariables;

			_iSuperWheelGameType = 0;
			_iFSMultiplier = 1;
			_iWildFSWildsAdded = 0;
			_iWildFSWildsAddedPerReel = 0;

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		public int GetQuickHitScatterPay(int iNumberOfQHSymbolsLanded)
		{
			return GetArrayListValueAt(STR_VALUES_QH_SCATTER, iNumberOfQHSymbolsLanded);
		}
		
		public int GetAnySevensPay(int iNumberOfSevensSymbolsLanded)
		{	
			return GetArrayListValueAt(STR_VALUES_ANY_SEVENS, iNumberOfSevensSymbolsLanded);
		}
		
		public int GetAnyBarsPay(int iNumberOfBarsSymbolsLanded)
		{
			return GetArrayListValueAt(STR_VALUES_ANY_BAR, iNumberOfBarsSymbolsLanded);
		}
		
		/// <summary>
		/// Draws the outer wedge, substitutes the cheat index when one is set, then looks up the
		/// game type at that wedge. It must run before GetWedgeStopForInnerWheel, which branches on
		/// that type.
		/// </summary>
		public int GetWedgeStopForOuterWheel()
		{
	    	_iSuperWheelLandingIndex = GetWeightTable(STR_WEIGHTS_SUPER_WHEEL).GetWeightedRandomID();

			if(iCheatOuterWheel != iQuickHitGame)
			{
				_iSuperWheelLandingIndex = iCheatOuterWheel;
			}
			_iSuperWheelGameType = GetArrayListValueAt(STR_VALUES_SUPER_WHEEL_GAME, _iSuperWheelLandingIndex);
			return _iSuperWheelLandingIndex;
		}
		
		public int GetSuperWheelGameType()
		{
			return _iSuperWheelGameType; 
		}
		
		
		/// <summary>
		/// Picks the inner table from the current game type; for example, -3 draws from
		/// FreeGamesInnerWheelWeights and stores the result in _iFSLandingIndex. The same inner
		/// cheat value overrides whichever table is drawn, and a cheat of -1 can never be forced
		/// because -1 means no override.
		/// </summary>
		public int GetWedgeStopForInnerWheel()
		{	// get the index for whatever game is active
			if(_iSuperWheelGameType == iQuickHitGame)
			{
		    	_iQHWheelLandingIndex = GetWeightTable(STR_WEIGHTS_QH_WHEEL).GetWeightedRandomID();
			
				if(iCheatInnerWheel != iQuickHitGame)
				{
					_iQHWheelLandingIndex = iCheatInnerWheel;
				}
			
				return _iQHWheelLandingIndex;
			}
			
			if(_iSuperWheelGameType == iXPaysGame)
			{
	    		_iXPaysWheelLandingIndex = GetWeightTable(STR_WEIGHTS_XPAYS_WHEEL).GetWeightedRandomID();
			
				if(iCheatInnerWheel != iQuickHitGame)
				{
					_iXPaysWheelLandingIndex = iCheatInnerWheel;
				}
			
				return _iXPaysWheelLandingIndex;
			}
			
			if(_iSuperWheelGameType == iFreeGames)
			{
    			_iFSLandingIndex = GetWeightTable(STR_WEIGHTS_FREE_SPINS_WHEEL).GetWeightedRandomID();
			
				if(iCheatInnerWheel != iQuickHitGame)
				{
					_iFSLandingIndex = iCheatInnerWheel;
				}

				return _iFSLandingIndex;
			}
			
			if(_iSuperWheelGameType == iWildFreeGames)
			{
   				_iWildFSLandingIndex = GetWeightTable(STR_WEIGHTS_WILD_FREE_SPINS_WHEEL).GetWeightedRandomID();
			
				if(iCheatInnerWheel != iQuickHitGame)
				{
					_iWildFSLandingIndex = iCheatInnerWheel;
				}
			
				return _iWildFSLandingIndex;
			}
			
			// default
			return GetArrayList(STR_VALUES_SUPER_WHEEL_GAME).Count+1;
		}
		
		/// <summary>
		/// These getters read at the index the matching draw last stored; until that draw runs
		/// after a reset, the index is 999.
		/// </summary>
		public int GetNumberOfQHSymbolsFromWheel()
		{	
			return GetArrayListValueAt(STR_VALUES_QH_WHEEL, _iQHWheelLandingIndex);
		}
		
		public int GetXPaysMultiplier()
		{
			return GetArrayListValueAt(STR_VALUES_XPAYS_MULTIPLIER, _iXPaysWheelLandingIndex);
		}
		
		public int GetNumberOfFreeSpins()
		{
			return GetArrayListValueAt(STR_VALUES_FREE_INITIAL_FS, _iFSLandingIndex);
		}
		
		/// <summary>
		/// Draws the free-game multiplier wedge and caches its value for GetFreeSpinWinMultiplier,
		/// which returns the reset value 1 until this runs.
		/// </summary>
		public int GetFreeSpinsMultiplierLandingIndex()
		{
    		_iFSMultiplierLandingIndex = GetWeightTable(STR_WEIGHTS_FREE_MULTIPLIER_WHEEL).GetWeightedRandomID();
			
			if(iCheatFreeGamesMultiplier != iQuickHitGame)
			{
				_iFSMultiplierLandingIndex = iCheatFreeGamesMultiplier;
			}

			_iFSMultiplier = GetArrayListValueAt(STR_VALUES_FREE_MULTIPLIER, _iFSMultiplierLandingIndex);

			return _iFSMultiplierLandingIndex;
		}
		
		public int GetFreeSpinWinMultiplier()
		{
			return _iFSMultiplier;
		}
		
		public int GetNumberOfWildFreeSpins()
		{
			return GetArrayListValueAt(STR_VALUES_WILD_FREE_INITIAL_FS, _iWildFSLandingIndex);
		}
		
		public int GetWildsAddedLandingIndex()
		{
    		_iWildFSWildsAddedLandingIndex = GetWeightTable(STR_WEIGHTS_WILD_FREE_WILDS_ADDED_WHEEL).GetWeightedRandomID();
			
			if(iCheatWildFreeGamesWildsAdded != iQuickHitGame)
			{
				_iWildFSWildsAddedLandingIndex = iCheatWildFreeGamesWildsAdded;
			}
			
			_iWildFSWildsAdded = GetArrayListValueAt(STR_VALUES_WILD_FREE_WILDS_ADDED, _iWildFSWildsAddedLandingIndex);
			// Integer division by 5, the NUM_OF_REELS value, truncates: 12 wilds gives 2 per reel,
			// 10 gives 2, and 4 gives 0.
			_iWildFSWildsAddedPerReel = GetArrayListValueAt(STR_VALUES_WILD_FREE_WILDS_ADDED, _iWildFSWildsAddedLandingIndex) / 5;

			return _iWildFSWildsAddedLandingIndex;
		}
		
		public int GetNumberOfWildsAdded()
		{
			return _iWildFSWildsAdded;
		}
		
		public int GetNumberOfWildsAddedPerReel()
		{
			return _iWildFSWildsAddedPerReel;
		}
	}
}
