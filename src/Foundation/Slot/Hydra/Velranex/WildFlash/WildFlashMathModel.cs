/*
 * Holds the Wild Flash game math. The constructor registers the names of the reel, weight, value
 * and free-spin tables in the base model's key lists, and the methods read those tables to draw
 * outcomes. It builds pick-game prize lists and counts the picks they grant, draws wheel stops and
 * reads their prizes, returns jackpot prizes, and decides whether a base spin gets random wilds on
 * a 4-reel by 3-row grid. When IsCheatingEnabled is set, several methods accept a forced result in
 * place of the random draw. iTotalPickemPicks is set only by GetPickemPrizeList.
 */
using System.Collections.Generic;

using UnityEngine;

using Unity.IL2CPP.CompilerServices;

//*****************************************************************************
//	WildFlashMathModel
//*****************************************************************************

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class WildFlashMathModel : HydraPhantomMathModel
	{
		//#############################################################################
		#region Constants

		const string _STR_CONST_MAIN = "Main"; //Main Weights Table
		const string _STR_CONST_FREE = "Free"; //Free Games Weights Table

		const string _STR_CONST_RND_WILD_TRIGGER = "BaseRandomWildTrigger";
		const string _STR_CONST_RND_WILDS_AWARDED = "BaseRandomWildsAwarded";

		const string _STR_CONST_WHEEL_WEIGHTS = "WheelWeights"; //Chance of each Pickem Wheel Prize
		const string _STR_CONST_PICK_BIN_WEIGHTS = "WhichPickBin"; //Which Prize Table to use
		const string _STR_CONST_EXTRA_PICK_WEIGHTS = "ExtraPickWeights"; //Chance that a 3 Pick picked, turns into 7 Picks.
		const string _STR_CONST_WHEEL_PRIZE_VALUES = "WheelPrizes"; //Prize index

		const string _STR_CONST_FREE_SPINS_AWARDED = "FreeSpinsAwarded"; //Free spins awarded on initial trigger
		const string _STR_CONST_RETRIGGER_FREE_SPINS_AWARDED = "RetriggerFreeSpinsAwarded"; //Free spins awarded on RETRigger
		const string _STR_CONST_FREE_SPINS_CEILING = "FreeSpinsCap"; //Maximum amount of spins allowed

		/// <summary>
		/// Starting pick count. CountTotalPickemPicks begins from it and reads this many leading
		/// prize entries.
		/// </summary>
		const int _NUM_INITIAL_PICKS = 3;

		#endregion
		//#############################################################################

		//#############################################################################
		#region Class Members

		string[] _strPickBinValues = { "Bin0Values",
                                       "Bin1Values",
									   "Bin2Values", 
                                       "Bin3Values",
									   "Bin4Values", 
                                       "Bin5Values", 
                                       "Bin6Values", 
                                       "Bin7Values", 
                                       "Bin8Values", 
                                       "Bin9Values", 
                                       "Bin10Values", 
                                       "Bin11Values", 
                                       "Bin12Values", 
                                       "Bin13Values", 
                                       "Bin14Values", 
                                       "Bin15Values", 
                                       "Bin16Values", 
                                       "Bin17Values", 
                                       "Bin18Values", 
                                       "Bin19Values",
                                       "Bin20Values"}; 

		#endregion
		//#############################################################################

		//#############################################################################
		#region Construction & Initialization

		//-------------------------------------------------------------------------
		/// <summary>
		/// Constructs a new instance of the Wild Flash math model.
		/// Adds reel weight and value keys to the lists to track the generic phantom level configuration data.
		/// </summary>
		//-------------------------------------------------------------------------
		public WildFlashMathModel() : base()
		{
			// Reel probability tables for the main game and for free games.
			ReelProbKeys.Add( _STR_CONST_MAIN );
			ReelProbKeys.Add( _STR_CONST_FREE );

			WeightKeys.Add( _STR_CONST_RND_WILD_TRIGGER );
			WeightKeys.Add( _STR_CONST_RND_WILDS_AWARDED );

			WeightKeys.Add( _STR_CONST_WHEEL_WEIGHTS );
			WeightKeys.Add( _STR_CONST_PICK_BIN_WEIGHTS );
			WeightKeys.Add( _STR_CONST_EXTRA_PICK_WEIGHTS );

			ValueKeys.Add( _STR_CONST_WHEEL_PRIZE_VALUES );
			ValueKeys.Add( _STR_CONST_FREE_SPINS_CEILING );

			// Every pick bin name is registered, so each bin index from 0 to 20 that the
			// WhichPickBin table can return has a matching value key.
			for( int i = 0; i < _strPickBinValues.Length; ++i )
			{
				ValueKeys.Add( _strPickBinValues[ i ] );
			}

			// Initial and retrigger free-spin award tables.
			FreeSpinKeys.Add( _STR_CONST_FREE_SPINS_AWARDED );
			FreeSpinKeys.Add( _STR_CONST_RETRIGGER_FREE_SPINS_AWARDED );
		}
		#endregion
		//#############################################################################

		//#############################################################################
		#region Properties
		//-------------------------------------------------------------------------
		/// <summary>
		/// Whether cheating is enabled.
		/// </summary>
		/// <value><c>true</c> if cheating is enabled; otherwise, <c>false</c>.</value>
		//-------------------------------------------------------------------------
		public bool IsCheatingEnabled { get; set; }

		//-------------------------------------------------------------------------
		public int iTotalPickemPicks
		{
			// Recomputed on every GetPickemPrizeList call, so it describes the most recently
			// returned list.
			get;
			private set;
		}
		//-------------------------------------------------------------------------
		#endregion
		//#############################################################################


		//#############################################################################
		#region Generic SFHMMExtended

		//-------------------------------------------------------------------------
		/// <summary>
		/// Gets the number of initial free spins based on the number of bonus symbols.
		/// </summary>
		/// <returns>The number of initial free spins.</returns>
		/// <param name="nBonusSymbols">Number of bonus symbols.</param>
		//-------------------------------------------------------------------------
		public override int GetNumberOfInitialFreeSpins( int nBonusSymbols )
		{
			// The bonus symbol count is ignored, and every trigger returns the first entry of
			// FreeSpinAwardMap.
			return FreeSpinAwardMap[ 0 ];
		}

		//-------------------------------------------------------------------------
		/// <summary>
		/// Gets the number of re-trigger free spins based on the number of bonus symbols.
		/// </summary>
		/// <returns>The number of re-trigger free spins.</returns>
		/// <param name="nBonusSymbols">Number of bonus symbols.</param>
		//-------------------------------------------------------------------------
		public override int GetNumberOfRetriggerFreeSpins( int nBonusSymbols )
		{
			// Like the initial award, this ignores the symbol count and returns entry 0 of
			// FreeSpinRetriggerAwardMap.
			return FreeSpinRetriggerAwardMap[ 0 ];
		}
		#endregion



		//#############################################################################
		#region Game Specific Math Functions

		//-------------------------------------------------------------------------
		public int GetMaximumNumberOfFreeSpin()
		{
			// Reads entry 0 of the FreeSpinsCap value list.
			return GetArrayListValueAt( _STR_CONST_FREE_SPINS_CEILING, 0 );
		}
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		public PhantomPickemPrizeList GetPickemPrizeList( PhantomPickemPrizeList ppplCheatList = null )
		{
			int i = 0;
			// Draws a bin index from the WhichPickBin weights and reads that bin's values. The
			// position chosen by IntRange gets its multiplier from the ExtraPickWeights table;
			// every other position gets 0 when its value is 0, and 4 otherwise. For example,
			// values {0, 50, 100}, extra index 2 and a drawn ID of 2 give the pairs (0,0), (50,4),
			// (100,2) before shuffling.
			int iBin = GetWeightTable( _STR_CONST_PICK_BIN_WEIGHTS ).GetWeightedRandomID();
			int[] values = GetArrayList( _strPickBinValues[ iBin ] ).ToArray();
			int extraPickIndex = SDRandomSingleton.Instance.IntRange( 0, values.Length-1 );
			
			PhantomPickemPrizeList ppplReturn = new PhantomPickemPrizeList();

			for( i = 0; i < values.Length; i++ )
			{
				int iMultiplier =	( i == extraPickIndex )? 
									GetWeightTable( _STR_CONST_EXTRA_PICK_WEIGHTS ).GetWeightedRandomID() : 
									( values[ i ] == 0 )? 
									0 : 4;
				ppplReturn.AddPrize( values[ i ], iMultiplier );
			}

			// Shuffling happens before counting, so CountTotalPickemPicks reads entries in the
			// order the list is returned.
			ppplReturn.Shuffle();

			// A cheat list replaces the generated list only when cheating is enabled. The cheat
			// list is returned unshuffled but is still counted.
			if( IsCheatingEnabled && ppplCheatList != null )
			{
				ppplReturn = ppplCheatList;
			}

			CountTotalPickemPicks( ppplReturn );

			return ppplReturn;
		}
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		///<param name="iStop">The stop id</param> 
		public int GetPrizeForWheelStop( int iStop )
		{
			// Copies the WheelPrizes list to an array on every call and indexes it by stop, so
			// iStop must be a valid position in that list, such as a value from GetNextWheelStop.
			int[] values = GetArrayList( _STR_CONST_WHEEL_PRIZE_VALUES ).ToArray();
			return values[ iStop ];
		}
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		public int GetNextWheelStop( int iCheatStop = -1 )
		{
			// The default of -1 means no forced stop. A cheat stop is used only when cheating is
			// enabled and the stop is 0 or more; otherwise the WheelWeights table picks the stop.
			int iStop = ( IsCheatingEnabled && iCheatStop >= 0 )? iCheatStop : GetWeightTable( _STR_CONST_WHEEL_WEIGHTS ).GetWeightedRandomID();
			return iStop;
		}
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		public int GetJackpotPrize( int jackpotIdx )
		{
			// Index 0 returns the WheelPrizes entry at MEGA_JACKPOT, index 1 the entry at
			// MAXI_JACKPOT and index 2 the entry at MINI_JACKPOT, so jackpotIdx must be 0 to 2.
			int [] jackpotPrizes = new int[ 3 ] 
			{ 
				GetArrayListValueAt( _STR_CONST_WHEEL_PRIZE_VALUES, (int)WildFlashWheelPrizes.MEGA_JACKPOT ),
				GetArrayListValueAt( _STR_CONST_WHEEL_PRIZE_VALUES, (int)WildFlashWheelPrizes.MAXI_JACKPOT ),
				GetArrayListValueAt( _STR_CONST_WHEEL_PRIZE_VALUES, (int)WildFlashWheelPrizes.MINI_JACKPOT )
			};
			return jackpotPrizes[ jackpotIdx ];
		}
		//-------------------------------------------------------------------------


		//-------------------------------------------------------------------------
		public List<SlotSymbolPosition> GetRandomWildsForNextSpin(	bool cheatRandomWildFeature,
																	bool bDoingFreeSpins )
		{
			List<SlotSymbolPosition> rndWilds = new List<SlotSymbolPosition>();

			// The feature triggers when the BaseRandomWildTrigger table returns ID 1, or when
			// cheating is enabled and cheatRandomWildFeature is true.
			bool triggerRndFeature = ( GetWeightTable( _STR_CONST_RND_WILD_TRIGGER ).GetWeightedRandomID() == 1 ) || ( IsCheatingEnabled && cheatRandomWildFeature );
			// Free spins block the feature even when it is cheated, so during free spins the
			// returned list is always empty.
			triggerRndFeature &= !bDoingFreeSpins;

			if( triggerRndFeature )
			{
				rndWilds = CreateRandomWildList();
			}

			return rndWilds;
		}
		//-------------------------------------------------------------------------

		#endregion
		//#############################################################################

		//#############################################################################
		#region Private Methods
		//-------------------------------------------------------------------------
		private void CountTotalPickemPicks( PhantomPickemPrizeList pppListToCheck )
		{
			int i = 0;

			// Starts at 3 and adds the prize type of each of the first three entries only when
			// that type is 1 to 3. For example, types 2, 0 and 4 give 3 + 2 = 5.
			iTotalPickemPicks = _NUM_INITIAL_PICKS;

			for( i = 0; i < _NUM_INITIAL_PICKS; i++ )
			{
				int iPrize = pppListToCheck.GetNext().iPrizeType;
				if( iPrize > 0 && iPrize < 4 )
				{
					iTotalPickemPicks += iPrize;
				}
			}

			// Reset is called so that the three GetNext reads here do not leave the list advanced
			// for the caller.
			pppListToCheck.Reset();
		}
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		private List<SlotSymbolPosition> CreateRandomWildList()
		{
			int i = 0;
			// A local table with an equal weight of 1 for each of the 12 grid positions, IDs 0 to
			// 11.
			PhantomWeightTable pwt = new PhantomWeightTable( null );

			List<SlotSymbolPosition> sspReturnList = new List<SlotSymbolPosition>();

			// The drawn ID is used directly as the number of wilds to place.
			int numWildsToTrigger = GetWeightTable( _STR_CONST_RND_WILDS_AWARDED ).GetWeightedRandomID();

			for( i = 0; i < 12; i++ )
			{
				pwt.AddWeightPair( i, 1 );
			}

			for( i = 0; i < numWildsToTrigger; i++ )
			{
				int iPosID = pwt.GetWeightedRandomID();
				// Removing the drawn ID keeps the same position from being chosen twice in one
				// list.
				pwt.RemoveWeight( iPosID );

				// Generate Col-Row
				sspReturnList.Add( new SlotSymbolPosition( GetReelForPositionID( iPosID ), GetRowForPositionID( iPosID ) ) );
			}
			return sspReturnList;
		}
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		//3 rows, 4 reels
		//-------------------------------------------------------------------------
		private int GetReelForPositionID( int iPosID )
		{
			// Three positions per reel, with reels numbered from 1: IDs 0 to 2 map to reel 1 and
			// ID 11 to reel 4. For example, ID 7 gives 7 / 3 + 1 = 3.
			return iPosID / 3 + 1;
		}
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		private int GetRowForPositionID( int iPosID )
		{
			// Rows are also numbered from 1: ID 7 gives 7 % 3 + 1 = 2, so ID 7 is reel 3, row 2.
			return iPosID % 3 + 1;
		}
		//-------------------------------------------------------------------------
		#endregion
		//#############################################################################
	} //end WildFlashMathModel
}
