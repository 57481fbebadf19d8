using System;

using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.Utility;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitUltraPaysSunDragonMathModel : HydraPhantomMathModel
	{
		public bool IsCheatingEnabled{get;set;}
		public int _iCHEATBaseCurtainConfig = -1;
		public int _iCHEATWaysPickemBucket = -1;

		// Keys for our value of interest
		private const string _STR_REEL_MAIN = "Main";
		private const string _STR_REEL_FREE = "Free";
		private const string _STR_WEIGHT_REEL_SHAPE_BASE = "ReelShape_Base";
		private const string _STR_WEIGHT_REEL_SHAPE_BIN_FREE = "ReelShapeBin_FG";
		private const string _STR_VALUE_NUMBER_FREE_GAMES = "NumberFreeGames";
		private const string _STR_VALUE_QH_PAYS = "QH_Pays";
		private const string _STR_VALUE_BIN_A = "Bin_A";
		private const string _STR_VALUE_BIN_B = "Bin_B";
		private const string _STR_VALUE_BIN_C = "Bin_C";
		private const string _STR_VALUE_BIN_D = "Bin_D";
		private const string _STR_VALUE_BIN_E = "Bin_E";
		private const string _STR_VALUE_BIN_F = "Bin_F";
		private const string _STR_VALUE_BIN_A_WAYS = "Bin_A_Ways";
		private const string _STR_VALUE_BIN_B_WAYS = "Bin_B_Ways";
		private const string _STR_VALUE_BIN_C_WAYS = "Bin_C_Ways";
		private const string _STR_VALUE_BIN_D_WAYS = "Bin_D_Ways";
		private const string _STR_VALUE_BIN_E_WAYS = "Bin_E_Ways";
		private const string _STR_VALUE_BIN_F_WAYS = "Bin_F_Ways";
		private const string _STR_VALUE_BIN_WILD_COUNT = "Bin_Wild_Count";
		private const string _STR_VALUE_BIN_A_COUNT = "Bin_A_Count";
		private const string _STR_VALUE_BIN_B_COUNT = "Bin_B_Count";
		private const string _STR_VALUE_BIN_C_COUNT = "Bin_C_Count";
		private const string _STR_VALUE_BIN_D_COUNT = "Bin_D_Count";
		private const string _STR_VALUE_BIN_E_COUNT = "Bin_E_Count";
		private const string _STR_VALUE_BIN_F_COUNT = "Bin_F_Count";

		// Constants
		private const int _INT_REEL_ONE_DIVISOR		= 10000; // The divisor required to obtain the value to multiply for reel 1
		private const int _INT_POWER_OF_TEN			= 10; // The base used with Pow() to obtain the divisor for each reel
		private const int _INT_NUMBER_OF_PICK_TYPES = 6; // The number of pick types
		private const int _INT_WINNING_NUMBER_PICKS = 3; // The number of matching picks needed to win

		// Our prizes
		private PhantomPrizeList<QuickHitUltraPaysSunDragonPrize> _prizes_FullPickemList; // The list we use for the pickem game
		private PhantomPrizeList<QuickHitUltraPaysSunDragonPrize> _prize_WinningPrize; // Our winning prize list, just to support the IPrize interface

		public QuickHitUltraPaysSunDragonMathModel() 
		{
		    // When we see this key and query our weighted tables we need to look up this value
		    ReelProbKeys.Add(_STR_REEL_MAIN);
		    ReelProbKeys.Add(_STR_REEL_FREE);

		    WeightKeys.Add(_STR_WEIGHT_REEL_SHAPE_BASE);
		    WeightKeys.Add(_STR_WEIGHT_REEL_SHAPE_BIN_FREE);

		    // Both adds use the same key, so it is registered twice.
		    FreeSpinKeys.Add(_STR_VALUE_NUMBER_FREE_GAMES);
		    FreeSpinKeys.Add(_STR_VALUE_NUMBER_FREE_GAMES);

		    ValueKeys.Add(_STR_VALUE_QH_PAYS);
		    ValueKeys.Add(_STR_VALUE_BIN_A);
		    ValueKeys.Add(_STR_VALUE_BIN_B);
		    ValueKeys.Add(_STR_VALUE_BIN_C);
		    ValueKeys.Add(_STR_VALUE_BIN_D);
		    ValueKeys.Add(_STR_VALUE_BIN_E);
		    ValueKeys.Add(_STR_VALUE_BIN_F);
		    ValueKeys.Add(_STR_VALUE_BIN_A_WAYS);
		    ValueKeys.Add(_STR_VALUE_BIN_B_WAYS);
		    ValueKeys.Add(_STR_VALUE_BIN_C_WAYS);
		    ValueKeys.Add(_STR_VALUE_BIN_D_WAYS);
		    ValueKeys.Add(_STR_VALUE_BIN_E_WAYS);
		    ValueKeys.Add(_STR_VALUE_BIN_F_WAYS);
		    ValueKeys.Add(_STR_VALUE_BIN_WILD_COUNT);
		    ValueKeys.Add(_STR_VALUE_BIN_A_COUNT);
		    ValueKeys.Add(_STR_VALUE_BIN_B_COUNT);
		    ValueKeys.Add(_STR_VALUE_BIN_C_COUNT);
		    ValueKeys.Add(_STR_VALUE_BIN_D_COUNT);
		    ValueKeys.Add(_STR_VALUE_BIN_E_COUNT);
		    ValueKeys.Add(_STR_VALUE_BIN_F_COUNT);
		}	

		/// <summary>
		/// In base spins the free-game pickem and winning layout are rebuilt before the base setup
		/// runs; free spins keep the layout picked when they were triggered.
		/// </summary>
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// Setup our free spins reels before we setup reels from XML
			if (bDoingFreeSpins)
			{} // Nothing to do in free spins
			else
			{
				SetupFreeGamesReels(); // Base Reels
			}
			
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		/// <summary>
		/// Splits a five-digit shape into one height per reel, left digit first. Example: 34543
		/// gives {3,4,5,4,3}. Digits above five digits all land in reel one (123456 gives
		/// {12,3,4,5,6}), and shorter numbers give leading zeros.
		/// </summary>
		private int[] SetupReelHeights(int iReelShape)
		{
			int 	iMultiplier;
			int 	iDivisor;
			int[] 	reelConfiguration = new int[5];

			// For our heights, PIE stores each reel as x amount of reels. In order to determine that x,
			// we need to do some string manipulation.
			// The string is 5 numbers long, each number representing our reel.
			for(int iIter = 0; iIter < 5; iIter++)
			{
				// We obtain the reel value by dividing by the divisor for this reel (integer division),
				// then remove that part from the shape so the remaining digits are left for the next reels
				iDivisor = _INT_REEL_ONE_DIVISOR / (int)Math.Pow(_INT_POWER_OF_TEN, iIter);
				// Integer division keeps only the leading digit for this reel; the subtraction
				// below strips it so the next divisor sees the rest.
				iMultiplier = iReelShape / iDivisor;
				iReelShape -= iMultiplier * iDivisor;

				reelConfiguration[iIter] = iMultiplier;
			}

			return reelConfiguration;
		}

		private void SetupFreeGamesReels()
		{ 
			// We have to setup the storage for a reel, the number of elements in our two arrays is the number
			// of unique prize types
			int 	iITer;
			int[] 	arrayFreeGamesBinCount = new int[_INT_NUMBER_OF_PICK_TYPES] {0, 0, 0, 0, 0, 0};
			int 	iPickemCount = 0;
			int 	iPickemPrizeWinning = 999; // When we have a ways pickem scenario we need to give the bucket a default value when one hasn't been figured out
			int 	iPrizeType;

			// We need to randomly shuffle our list.

			// Create our free spins pickem list
			// Select a Free Games bucket based on weighted table "ReelShapeBin_FG"
			int 	iFreeGamesReelShape = IsCheatingEnabled && this._iCHEATWaysPickemBucket > -1 ? this._iCHEATWaysPickemBucket : (int)this.GetWeightTable(_STR_WEIGHT_REEL_SHAPE_BIN_FREE).GetWeightedRandomID();
			// The cheat bucket is used for one draw only, then cleared so later spins go back to
			// the weighted table.
			this._iCHEATWaysPickemBucket = -1;

			// Now we need the constants that we want from our array lists
			int 	iBinA = GetArrayListValueAt(_STR_VALUE_BIN_A, iFreeGamesReelShape);
			int 	iBinB = GetArrayListValueAt(_STR_VALUE_BIN_B, iFreeGamesReelShape);
			int 	iBinC = GetArrayListValueAt(_STR_VALUE_BIN_C, iFreeGamesReelShape);
			int 	iBinD = GetArrayListValueAt(_STR_VALUE_BIN_D, iFreeGamesReelShape);
			int 	iBinE = GetArrayListValueAt(_STR_VALUE_BIN_E, iFreeGamesReelShape);
			int 	iBinF = GetArrayListValueAt(_STR_VALUE_BIN_F, iFreeGamesReelShape);

			int 	iBinAWays = GetArrayListValueAt(_STR_VALUE_BIN_A_WAYS, iFreeGamesReelShape);
			int 	iBinBWays = GetArrayListValueAt(_STR_VALUE_BIN_B_WAYS, iFreeGamesReelShape);
			int 	iBinCWays = GetArrayListValueAt(_STR_VALUE_BIN_C_WAYS, iFreeGamesReelShape);
			int 	iBinDWays = GetArrayListValueAt(_STR_VALUE_BIN_D_WAYS, iFreeGamesReelShape);
			int 	iBinEWays = GetArrayListValueAt(_STR_VALUE_BIN_E_WAYS, iFreeGamesReelShape);
			int 	iBinFWays = GetArrayListValueAt(_STR_VALUE_BIN_F_WAYS, iFreeGamesReelShape);

			int[] 	iReelABinConfiguration = SetupReelHeights(iBinA);
			int[] 	iReelBBinConfiguration = SetupReelHeights(iBinB);
			int[] 	iReelCBinConfiguration = SetupReelHeights(iBinC);
			int[] 	iReelDBinConfiguration = SetupReelHeights(iBinD);
			int[] 	iReelEBinConfiguration = SetupReelHeights(iBinE);
			int[] 	iReelFBinConfiguration = SetupReelHeights(iBinF);

			QuickHitUltraPaysSunDragonPrize		prefab_prizNoMatch		= new QuickHitUltraPaysSunDragonPrize(null, -1, -1);
			QuickHitUltraPaysSunDragonPrize 	prefab_prizReelA 		= new QuickHitUltraPaysSunDragonPrize(iReelABinConfiguration, iBinAWays, 0);
			QuickHitUltraPaysSunDragonPrize 	prefab_prizReelB 		= new QuickHitUltraPaysSunDragonPrize(iReelBBinConfiguration, iBinBWays, 1);
			QuickHitUltraPaysSunDragonPrize 	prefab_prizReelC 		= new QuickHitUltraPaysSunDragonPrize(iReelCBinConfiguration, iBinCWays, 2);
			QuickHitUltraPaysSunDragonPrize 	prefab_prizReelD 		= new QuickHitUltraPaysSunDragonPrize(iReelDBinConfiguration, iBinDWays, 3);
			QuickHitUltraPaysSunDragonPrize 	prefab_prizReelE 		= new QuickHitUltraPaysSunDragonPrize(iReelEBinConfiguration, iBinEWays, 4);
			QuickHitUltraPaysSunDragonPrize 	prefab_prizReelF 		= new QuickHitUltraPaysSunDragonPrize(iReelFBinConfiguration, iBinFWays, 5);

			_prizes_FullPickemList = new PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>();
			_prize_WinningPrize = new PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>();

			// Exactly one no-match entry is added, so at most one no-match pick can come up in the
			// three draws.
			_prizes_FullPickemList.Add(prefab_prizNoMatch.Clone());
			// Bin counts are always read at index 0, so how many of each type go into the pickem
			// list does not depend on the chosen bucket; only heights and ways do.
			for(iITer = 0; iITer < GetArrayListValueAt(_STR_VALUE_BIN_A_COUNT, 0); iITer++)
			{
				// Clone an object each time since the list stores references to the object we add with Add
				_prizes_FullPickemList.Add(prefab_prizReelA.Clone());
			}
			for(iITer = 0; iITer < GetArrayListValueAt(_STR_VALUE_BIN_B_COUNT, 0); iITer++)
			{
				_prizes_FullPickemList.Add(prefab_prizReelB.Clone());
			}
			for(iITer = 0; iITer < GetArrayListValueAt(_STR_VALUE_BIN_C_COUNT, 0); iITer++)
			{
				_prizes_FullPickemList.Add(prefab_prizReelC.Clone());
			}
			for(iITer = 0; iITer < GetArrayListValueAt(_STR_VALUE_BIN_D_COUNT, 0); iITer++)
			{
				_prizes_FullPickemList.Add(prefab_prizReelD.Clone());
			}
			for(iITer = 0; iITer < GetArrayListValueAt(_STR_VALUE_BIN_E_COUNT, 0); iITer++)
			{
				_prizes_FullPickemList.Add(prefab_prizReelE.Clone());
			}
			for(iITer = 0; iITer < GetArrayListValueAt(_STR_VALUE_BIN_F_COUNT, 0); iITer++)
			{
				_prizes_FullPickemList.Add(prefab_prizReelF.Clone());
			}
    
			// We now have a full list of prizes, we need to reset this now
			_prizes_FullPickemList.Reset();
			// From this list we now pick three prizes

			_prizes_FullPickemList.Shuffle();

		// Now we need to figure out which one is our largest type. We're going to do this manually since we don't know
		// Which type could come up after we call GetNext() 3 times

		while(iPickemCount < _INT_WINNING_NUMBER_PICKS)
		{
		    // Draws continue until some type reaches three matches. This assumes the list holds
		    // enough entries for that; GetNext past the end is not handled here.
		    iPrizeType = _prizes_FullPickemList.GetNext().iPrizeType;

		    // A no-match pick adds one to every type's count. When several types hit three on the
		    // same pick, the highest index wins because the loop overwrites iPickemPrizeWinning.
		    if(iPrizeType == -1)
		    {
		        // A no-match pick counts towards every type
		        for(iITer = 0; iITer < _INT_NUMBER_OF_PICK_TYPES; iITer++)
		        {
		            arrayFreeGamesBinCount[iITer] += 1;
		            if (arrayFreeGamesBinCount[iITer] == _INT_WINNING_NUMBER_PICKS)
		            {
		                iPickemCount = arrayFreeGamesBinCount[iITer];
		                iPickemPrizeWinning = iITer;
		            }
		        }
		    }
		    else
		    {
				arrayFreeGamesBinCount[iPrizeType] += 1;
				// For a normal pick, the running maximum count and its type are tracked; the loop
				// ends once that maximum reaches three.
				if(iPickemCount < arrayFreeGamesBinCount[iPrizeType])
				{
					iPickemCount = arrayFreeGamesBinCount[iPrizeType];
					iPickemPrizeWinning = iPrizeType;
				}
			}
		}

		_prizes_FullPickemList.Reset();
		// Only one winning prize is stored. If no index from 0 to 5 was set, the list stays empty.
		if (iPickemPrizeWinning == 0)
		{
		    _prize_WinningPrize.Add(prefab_prizReelA.Clone());
		}
		else if (iPickemPrizeWinning == 1)
		{
		    _prize_WinningPrize.Add(prefab_prizReelB.Clone());
		}
		else if (iPickemPrizeWinning == 2)
		{
		    _prize_WinningPrize.Add(prefab_prizReelC.Clone());
		}
		else if (iPickemPrizeWinning == 3)
		{
		    _prize_WinningPrize.Add(prefab_prizReelD.Clone());
		}
		else if (iPickemPrizeWinning == 4)
		{
		    _prize_WinningPrize.Add(prefab_prizReelE.Clone());
		}
		else if (iPickemPrizeWinning == 5)
		{
		    _prize_WinningPrize.Add(prefab_prizReelF.Clone());
		}

		// Have to reset this, we're iterating through every element first then we'll iterate through only the
		// winning picks after the list is prepared
		_prize_WinningPrize.Reset(); 
		}


		// Beginning of druid API
		// Public methods the druid will call and expect solid returns on
		// Qh Pays contains a table with a set number of rows wherein each row increases by one. This value is an index into that table.
		public int GetQuickHitPays(int iNumberOfQuickHitLanded)
		{
			// iNumberOfQuickHitLanded is used directly as the row index into the QH_Pays table.
			return GetArrayListValueAt(_STR_VALUE_QH_PAYS, iNumberOfQuickHitLanded);
		}

		// This is to setup our base reel heights.
	    public int[] GetBaseGameReelHeights()
	    {
	    	// The cheat config is only used when cheating is enabled and set; it is cleared after
	    	// each call either way.
	    	int iReelDistribution = IsCheatingEnabled && this._iCHEATBaseCurtainConfig != -1 ? this._iCHEATBaseCurtainConfig : (int)GetWeightTable(_STR_WEIGHT_REEL_SHAPE_BASE).GetWeightedRandomID();
	    	int[] reelConfiguration = SetupReelHeights(iReelDistribution);
		
			// Cheating nonsense
			this._iCHEATBaseCurtainConfig = -1;

		    return reelConfiguration;
	    }


	   	// Leave this Druid API up in this section so we can globally reference it if ever need be
	   	public PhantomPrizeList<QuickHitUltraPaysSunDragonPrize> GetFullPickemPrizeList()
	   	{
			// Callers get a clone so their iteration does not move the model's own list position.
			return _prizes_FullPickemList.Clone();
	   	}

		public PhantomPrizeList<QuickHitUltraPaysSunDragonPrize> GetWinningPrize()
		{
			return _prize_WinningPrize.Clone();
		}

	   	// Same as SidePickEmGame. Seems a little redundant
	   	public PhantomPrizeList<QuickHitUltraPaysSunDragonPrize> GetPickemBucketPrizes(int iBucketId)
	   	{
			PhantomPrizeList<QuickHitUltraPaysSunDragonPrize> 	ret_list = new PhantomPrizeList<QuickHitUltraPaysSunDragonPrize>();
			int 												iBinA = GetArrayListValueAt(_STR_VALUE_BIN_A, iBucketId);
			int 												iBinB = GetArrayListValueAt(_STR_VALUE_BIN_B, iBucketId);
			int 												iBinC = GetArrayListValueAt(_STR_VALUE_BIN_C, iBucketId);
			int 												iBinD = GetArrayListValueAt(_STR_VALUE_BIN_D, iBucketId);
			int 												iBinE = GetArrayListValueAt(_STR_VALUE_BIN_E, iBucketId);
			int 												iBinF = GetArrayListValueAt(_STR_VALUE_BIN_F, iBucketId);
			int 												iBinAWays = GetArrayListValueAt(_STR_VALUE_BIN_A_WAYS, iBucketId);
			int 												iBinBWays = GetArrayListValueAt(_STR_VALUE_BIN_B_WAYS, iBucketId);
			int 												iBinCWays = GetArrayListValueAt(_STR_VALUE_BIN_C_WAYS, iBucketId);
			int 												iBinDWays = GetArrayListValueAt(_STR_VALUE_BIN_D_WAYS, iBucketId);
			int 												iBinEWays = GetArrayListValueAt(_STR_VALUE_BIN_E_WAYS, iBucketId);
			int 												iBinFWays = GetArrayListValueAt(_STR_VALUE_BIN_F_WAYS, iBucketId);
			int[] 												iReelABinConfiguration = SetupReelHeights(iBinA);
			int[] 												iReelBBinConfiguration = SetupReelHeights(iBinB);
			int[] 												iReelCBinConfiguration = SetupReelHeights(iBinC);
			int[] 												iReelDBinConfiguration = SetupReelHeights(iBinD);
			int[] 												iReelEBinConfiguration = SetupReelHeights(iBinE);
			int[] 												iReelFBinConfiguration = SetupReelHeights(iBinF);

			ret_list.Add(new QuickHitUltraPaysSunDragonPrize(iReelABinConfiguration, iBinAWays, 0));
			ret_list.Add(new QuickHitUltraPaysSunDragonPrize(iReelBBinConfiguration, iBinBWays, 1));
			ret_list.Add(new QuickHitUltraPaysSunDragonPrize(iReelCBinConfiguration, iBinCWays, 2));
			ret_list.Add(new QuickHitUltraPaysSunDragonPrize(iReelDBinConfiguration, iBinDWays, 3));
			ret_list.Add(new QuickHitUltraPaysSunDragonPrize(iReelEBinConfiguration, iBinEWays, 4));
			ret_list.Add(new QuickHitUltraPaysSunDragonPrize(iReelFBinConfiguration, iBinFWays, 5));

			return ret_list;
	   	}
	}
}
