/** @file RocketBashMathModel.cs */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
	/**
	 * @brief 
	 *
	 * Mathematical model for Rocket Bash
	 */
	/**
	 * @addtogroup Hydra
	 * @{
	 */
	/**
	 * 
	 * @class RocketBashMathModel RocketBash/RocketBashMathModel.cs "RocketBash/RocketBashMathModel.cs"
	 * @brief Define math model for Rocket Bash game
	 *
	 * File: RocketBashMathModel.cs \n
	 * Date: 2019-01-25
	 */
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public partial class RocketBashMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// Reel strip keys for bottom and top reels in main and free games, registered with the
		/// base model in the constructor.
		/// </summary>
		private const string _STR_REEL_MAIN_BOTTOM = "Main_Bottom";
		private const string _STR_REEL_MAIN_TOP = "Main_Top"; 
		private const string _STR_REEL_FREE_BOTTOM = "Free_Bottom";
		private const string _STR_REEL_FREE_TOP = "Free_Top";
		
		/// <summary>
		/// Feature_Game and its free spin variant roll each reel's feature; the other tables give
		/// pickem values, full wild reels, random wild counts and multipliers.
		/// </summary>
		private const string _STR_WEIGHT_FEATURE_GAME = "Feature_Game";
		private const string _STR_WEIGHT_PICKEM_VALUE = "Pickem_Values";
		private const string _STR_WEIGHT_FULL_REEL_WILD = "Full_Reel_Wild";
		private const string _STR_WEIGHT_NUMBER_RANDOM_WILDS = "Number_Of_Random_Wilds";
		private const string _STR_WEIGHT_MULTIPLIER = "Multiplier";
		private const string _STR_WEIGHT_FEATURE_GAME_FS = "Feature_Game_Free_Spins";
		
		/// <summary>
		/// Each value key is read at index 0 by GetArrayListValueAt.
		/// </summary>
		private const string _STR_VALUE_NUMBER_FREE_SPINS = "InitialFreeSpins";
		private const string _STR_VALUE_RETRIGGER_FREE_SPINS = "RetriggerFreeSpins";
		private const string _STR_VALUE_BONUS_GUARANTEE = "BonusGuarantee";

		/// <summary>
		/// Weighted IDs from the feature tables. SetupFireworkGameTypes maps them to
		/// listReelFeatures indices: -1 to 0, -5 to 1, -3 to 2, -4 to 3 and -2 to 4.
		/// </summary>
		private const int _INT_GAME_PICKEM = -1;
		private const int _INT_GAME_FREE_SPINS = -2;
		private const int _INT_GAME_FULL_REEL_WILDS = -3;
		private const int _INT_GAME_RANDOM_WILDS = -4;
		private const int _INT_GAME_MULTIPLIER = -5;
		
		private const int _INT_NUMBER_OF_RANDOM_VALUES = 2;

		/// <summary>
		/// Per-spin counts of fireworks landing on a reel with each feature, filled by
		/// CreateFireworkGameTypes and reset in SetMysteryReplacementSymbols.
		/// </summary>
		private int _iNumberOfPickemRounds;
		private int _iNumberOfFreeSpinRounds;
		private int _iNumberOfFullReelWildRounds;
		private int _iNumberOfRandomWildRounds;
		private int _iNumberOfMultiplierRounds;
		
		/// <summary>
		/// Feature index from 0 to 4 rolled for each of the five reels, or -1 when the roll matched
		/// no feature.
		/// </summary>
		private int[] _listGameTypesForEachReel = new int[5];
		/// <summary>
		/// Features of the triggering fireworks in ascending order, one entry per firework, so
		/// repeats appear twice. Its emptiness also tells GetFireworkGameTypesSorted whether to
		/// rebuild.
		/// </summary>
		private List<int> _listSortedGameTypes = new List<int>();
		
		/// <summary>
		/// Reels drawn for full reel wilds, consumed from the front by GetBottomFullReelWild and
		/// GetTopFullReelWild.
		/// </summary>
		private List<int> _listBottomReelsToTurnWild = new List<int>();
		private List<int> _listTopReelsToTurnWild = new List<int>();
		
		/// <summary>
		/// Cells still free for random wilds, numbered (row - 1) * 5 + reel for rows 1 to 3 and
		/// reels 0 to 4, giving 0 to 14. Full wild reels and cells already used are removed.
		/// </summary>
		private List<int> _listBottomAvailableWilds = new List<int>();
		private List<int> _listTopAvailableWilds = new List<int>();
		
		/// <summary>
		/// Every wild position chosen this spin for each reel set, from both full reels and random
		/// wilds.
		/// </summary>
		private List<SlotSymbolPosition> _listSSPWildLocationsBottomReels = new List<SlotSymbolPosition>();
		private List<SlotSymbolPosition> _listSSPWildLocationsTopReels = new List<SlotSymbolPosition>();

		/// <summary>
		/// Set once SetupFullReelWilds has run this spin, so the lazy callers do not draw reels a
		/// second time.
		/// </summary>
		private bool _bHaveSetUpFRW = false;
		
		/// <summary>
		/// The weighted pickem draw picks the winning value from this list, and two others are
		/// drawn from the rest.
		/// </summary>
		private List<int> _listPickemValues = new List<int>()
		{
			5, 6, 7, 8, 9, 10, 15, 20, 25, 30, 35, 40, 50, 60, 70, 80, 90, 100
		};

		private List<int> _listMultiplierValues = new List<int>()
		{
			2, 3, 4, 5, 6, 7, 8, 9, 10
		};
		
		/// <summary>
		/// Names indexed by the feature numbers stored in _listGameTypesForEachReel.
		/// </summary>
		public List<string> listReelFeatures = new List<string>()
		{
			"Pickem", "Multiplier", "Full Reel Wilds", "Raining Wilds", "Free Spins"
		};
		
		/// <summary>
		/// Wild counts selectable by the raining wild cheats, indexed by the cheat value.
		/// </summary>
		public List<int> listWildNumberAdded = new List<int>()
		{
			3, 4, 5, 6, 9, 10
		};

		private PhantomPickemPrizeList _pickemPrizeList;

		/// <summary>
		/// A value of -1 means no override for that reel or count.
		/// </summary>
		private int _iCheatReelOneFeature = -1;
		private int _iCheatReelTwoFeature = -1;
		private int _iCheatReelThreeFeature = -1;
		private int _iCheatReelFourFeature = -1;
		private int _iCheatReelFiveFeature = -1;
		private int _iCheatBottomReelRainingWilds = -1;
		private int _iCheatTopReelRainingWilds = -1;

		/// <summary>
		/// Registers the keys for each category; the same string constants are later passed to
		/// GetWeightTable and GetArrayListValueAt.
		/// </summary>
		public RocketBashMathModel()
		{
			ReelProbKeys.Add(_STR_REEL_MAIN_BOTTOM);
			ReelProbKeys.Add(_STR_REEL_FREE_BOTTOM);
			ReelProbKeys.Add(_STR_REEL_MAIN_TOP);
			ReelProbKeys.Add(_STR_REEL_FREE_TOP);
			
			WeightKeys.Add(_STR_WEIGHT_FEATURE_GAME);
			WeightKeys.Add(_STR_WEIGHT_PICKEM_VALUE);
			WeightKeys.Add(_STR_WEIGHT_FULL_REEL_WILD);
			WeightKeys.Add(_STR_WEIGHT_NUMBER_RANDOM_WILDS);
			WeightKeys.Add(_STR_WEIGHT_MULTIPLIER);
			WeightKeys.Add(_STR_WEIGHT_FEATURE_GAME_FS);
			
			ValueKeys.Add(_STR_VALUE_NUMBER_FREE_SPINS);
			ValueKeys.Add(_STR_VALUE_RETRIGGER_FREE_SPINS);
			ValueKeys.Add(_STR_VALUE_BONUS_GUARANTEE);
		}

		public bool IsCheatingEnabled { get; set; }

		public int iNumberOfPickemRounds { get {return _iNumberOfPickemRounds; } }
		public int iNumberOfFreeSpinRounds { get { return _iNumberOfFreeSpinRounds; } }

		/// <summary>
		/// Cheat getters return -1 while cheats are disabled. The setup code checks the getters
		/// before applying a stored field.
		/// </summary>
		public int iCheatReelOneFeature { get { return IsCheatingEnabled ? _iCheatReelOneFeature : -1; } set { _iCheatReelOneFeature = value; } }
		public int iCheatReelTwoFeature { get { return IsCheatingEnabled ? _iCheatReelTwoFeature : -1; } set { _iCheatReelTwoFeature = value; } }
		public int iCheatReelThreeFeature { get { return IsCheatingEnabled ? _iCheatReelThreeFeature : -1; } set { _iCheatReelThreeFeature = value; } }
		public int iCheatReelFourFeature { get { return IsCheatingEnabled ? _iCheatReelFourFeature : -1; } set { _iCheatReelFourFeature = value; } }
		public int iCheatReelFiveFeature { get { return IsCheatingEnabled ? _iCheatReelFiveFeature : -1; } set { _iCheatReelFiveFeature = value; } }
		public int iCheatBottomReelRainingWilds { get { return IsCheatingEnabled ? _iCheatBottomReelRainingWilds : -1; } set { _iCheatBottomReelRainingWilds = value; } }
		public int iCheatTopReelRainingWilds { get { return IsCheatingEnabled ? _iCheatTopReelRainingWilds : -1; } set { _iCheatTopReelRainingWilds = value; } }
 
		/// <summary>
		/// Clears all per-spin counters and lists and the full reel wild flag, refills the free
		/// cells, rolls new reel features, then defers to the base. The reset must come first
		/// because GetFireworkGameTypesSorted and the lazy full reel wild setup rebuild only when
		/// their state is empty or unset.
		/// </summary>
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			_iNumberOfPickemRounds = 0;
			_iNumberOfFreeSpinRounds = 0;
			_iNumberOfFullReelWildRounds = 0;
			_iNumberOfRandomWildRounds = 0;
			_iNumberOfMultiplierRounds = 0;
			
			_listGameTypesForEachReel = new int[5];
			_listSortedGameTypes.Clear();

			_listBottomReelsToTurnWild.Clear();
			_listTopReelsToTurnWild.Clear();
			
			_listSSPWildLocationsBottomReels.Clear();
			_listSSPWildLocationsTopReels.Clear();

			_bHaveSetUpFRW = false;
			
			SetupAvailableWildLocations();
			
			SetupFireworkGameTypes(bDoingFreeSpins);
			
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}
		
		/// <summary>
		/// Fills both free cell lists with 0 to 14, one entry per cell of a five reel, three row
		/// window.
		/// </summary>
		private void SetupAvailableWildLocations()
		{
			_listBottomAvailableWilds.Clear();
			_listTopAvailableWilds.Clear();
			
			for (int i = 0; i < 5 * 3; i++)
			{
				_listBottomAvailableWilds.Add(i);
				_listTopAvailableWilds.Add(i);
			}
		}

		/// <summary>
		/// Rolls a feature for each reel from the free spin or base table, maps it to a
		/// listReelFeatures index, then applies any cheat overrides. For example, a roll of -3
		/// stores 2; an ID outside -1 to -5 stores -1, and that reel triggers nothing.
		/// </summary>
		private void SetupFireworkGameTypes(bool bDoingFreeSpins)
		{
			int rng;
			
			for (int i = 0; i < 5; i++)
			{
				rng = (bDoingFreeSpins ? GetWeightTable(_STR_WEIGHT_FEATURE_GAME_FS).GetWeightedRandomID() : GetWeightTable(_STR_WEIGHT_FEATURE_GAME).GetWeightedRandomID());
				
				switch (rng)
				{
					case _INT_GAME_PICKEM:
						rng = 0;
						break;
					
					case _INT_GAME_FREE_SPINS:
						rng = 4;
						break;
					
					case _INT_GAME_FULL_REEL_WILDS:
						rng = 2;
						break;
					
					case _INT_GAME_RANDOM_WILDS:
						rng = 3;
						break;
					
					case _INT_GAME_MULTIPLIER:
						rng = 1;
						break;
					
					default:
						rng = -1;
						break;
				}
				
				_listGameTypesForEachReel[i] = rng;
			}

			// Cheat overrides win over the roll whenever set and enabled.
			if (iCheatReelOneFeature != -1)
				_listGameTypesForEachReel[0] = _iCheatReelOneFeature;
			
			if (iCheatReelTwoFeature != -1)
				_listGameTypesForEachReel[1] = _iCheatReelTwoFeature;
			
			if (iCheatReelThreeFeature != -1)
				_listGameTypesForEachReel[2] = _iCheatReelThreeFeature;
			
			if (iCheatReelFourFeature != -1)
				_listGameTypesForEachReel[3] = _iCheatReelFourFeature;

			if (iCheatReelFiveFeature != -1)
				_listGameTypesForEachReel[4] = _iCheatReelFiveFeature;
		}

		/// <summary>
		/// Draws _iNumberOfFullReelWildRounds distinct reels for each reel set and blocks their
		/// cells from random wilds. Each table is a clone, so RemoveWeight drops a drawn reel only
		/// for this spin, and the next draw cannot repeat it. With zero rounds both lists stay
		/// empty.
		/// </summary>
		private void SetupFullReelWilds()
		{
			int i, rng_wild_bottom, rng_wild_top;
			
			PhantomWeightTable weightTable_fullReel_bottom = new PhantomWeightTable();
			PhantomWeightTable weightTable_fullReel_top = new PhantomWeightTable();
			SlotSymbolPosition sspMid = new SlotSymbolPosition();
			
			weightTable_fullReel_bottom = GetWeightTable(_STR_WEIGHT_FULL_REEL_WILD).Clone();
			weightTable_fullReel_top = GetWeightTable(_STR_WEIGHT_FULL_REEL_WILD).Clone();
			
			// Set before drawing, so later lazy checks treat the setup as done even when nothing
			// is drawn.
			_bHaveSetUpFRW = true;
			
			for (i = 0; i < _iNumberOfFullReelWildRounds; i++)
			{
				rng_wild_bottom = weightTable_fullReel_bottom.GetWeightedRandomID();
				_listBottomReelsToTurnWild.Add(rng_wild_bottom);
				weightTable_fullReel_bottom.RemoveWeight(rng_wild_bottom);
				
				rng_wild_top = weightTable_fullReel_top.GetWeightedRandomID();
				_listTopReelsToTurnWild.Add(rng_wild_top);
				weightTable_fullReel_top.RemoveWeight(rng_wild_top);
			}
			
			// For each chosen reel, rows 1 to 3 are recorded as wild, and cells reel, reel + 5 and
			// reel + 10 leave the free list; for reel 2 that removes cells 2, 7 and 12. Only reel
			// IDs 0 to 4 are handled.
			if (_listBottomReelsToTurnWild.Contains(0))
			{
				sspMid.reel = 0;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsBottomReels.Add(sspMid.Clone());
				}
				
				_listBottomAvailableWilds.Remove(0);
				_listBottomAvailableWilds.Remove(5);
				_listBottomAvailableWilds.Remove(10);
			}
			
			if (_listBottomReelsToTurnWild.Contains(1))
			{
				sspMid.reel = 1;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsBottomReels.Add(sspMid.Clone());
				}
				
				_listBottomAvailableWilds.Remove(1);
				_listBottomAvailableWilds.Remove(6);
				_listBottomAvailableWilds.Remove(11);
			}
			
			if (_listBottomReelsToTurnWild.Contains(2))
			{
				sspMid.reel = 2;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsBottomReels.Add(sspMid.Clone());
				}
				
				_listBottomAvailableWilds.Remove(2);
				_listBottomAvailableWilds.Remove(7);
				_listBottomAvailableWilds.Remove(12);
			}
			
			if (_listBottomReelsToTurnWild.Contains(3))
			{
				sspMid.reel = 3;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsBottomReels.Add(sspMid.Clone());
				}
				
				_listBottomAvailableWilds.Remove(3);
				_listBottomAvailableWilds.Remove(8);
				_listBottomAvailableWilds.Remove(13);
			}
			
			if (_listBottomReelsToTurnWild.Contains(4))
			{
				sspMid.reel = 4;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsBottomReels.Add(sspMid.Clone());
				}
				
				_listBottomAvailableWilds.Remove(4);
				_listBottomAvailableWilds.Remove(9);
				_listBottomAvailableWilds.Remove(14);
			}
			
			// Same steps for the top reel set, using its own lists.
			if (_listTopReelsToTurnWild.Contains(0))
			{
				sspMid.reel = 0;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsTopReels.Add(sspMid.Clone());
				}
				
				_listTopAvailableWilds.Remove(0);
				_listTopAvailableWilds.Remove(5);
				_listTopAvailableWilds.Remove(10);
			}
			
			if (_listTopReelsToTurnWild.Contains(1))
			{
				sspMid.reel = 1;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsTopReels.Add(sspMid.Clone());
				}
				
				_listTopAvailableWilds.Remove(1);
				_listTopAvailableWilds.Remove(6);
				_listTopAvailableWilds.Remove(11);
			}
			
			if (_listTopReelsToTurnWild.Contains(2))
			{
				sspMid.reel = 2;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsTopReels.Add(sspMid.Clone());
				}
				
				_listTopAvailableWilds.Remove(2);
				_listTopAvailableWilds.Remove(7);
				_listTopAvailableWilds.Remove(12);
			}
			
			if (_listTopReelsToTurnWild.Contains(3))
			{
				sspMid.reel = 3;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsTopReels.Add(sspMid.Clone());
				}
				
				_listTopAvailableWilds.Remove(3);
				_listTopAvailableWilds.Remove(8);
				_listTopAvailableWilds.Remove(13);
			}
			
			if (_listTopReelsToTurnWild.Contains(4))
			{
				sspMid.reel = 4;
				
				for (i = 1; i <= 3; i++)
				{
					sspMid.row = i;
					_listSSPWildLocationsTopReels.Add(sspMid.Clone());
				}
				
				_listTopAvailableWilds.Remove(4);
				_listTopAvailableWilds.Remove(9);
				_listTopAvailableWilds.Remove(14);
			}
		}

		/// <summary>
		/// Counts one feature per firework symbol, taken from the feature rolled for that
		/// firework's reel. A null firework entry is skipped, and outside free spins so is a
		/// firework whose flare entry at the same index is null. For example, reel features {2, -1,
		/// 0, 2, 4} with fireworks on reels 0, 2 and 3 give {0, 2, 2}: one pickem round and two
		/// full reel wild rounds.
		/// </summary>
		private void CreateFireworkGameTypes(HydraSymbol[] symbols_Firework, HydraSymbol[] symbols_Flare, bool bDoingFreeSpins)
		{
			int i = 0;
			
			for (i = 0; i < symbols_Firework.Length; i++)
			{
				if (symbols_Firework[i] == null || (!bDoingFreeSpins && symbols_Flare[i] == null))
					continue;
				
				int reelIndex = symbols_Firework[i].SymbolPosition.reel;
				
				if (_listGameTypesForEachReel[reelIndex] != -1)
					_listSortedGameTypes.Add(_listGameTypesForEachReel[reelIndex]);
					
				if (_listGameTypesForEachReel[reelIndex] == 0)
					_iNumberOfPickemRounds++;
				else if (_listGameTypesForEachReel[reelIndex] == 4)
					_iNumberOfFreeSpinRounds++;
				else if (_listGameTypesForEachReel[reelIndex] == 2)
					_iNumberOfFullReelWildRounds++;
				else if (_listGameTypesForEachReel[reelIndex] == 3)
					_iNumberOfRandomWildRounds++;
				else if (_listGameTypesForEachReel[reelIndex] == 1)
				{
					_iNumberOfMultiplierRounds++;
				}
			}
			
			// Ascending order follows the feature indices, so Pickem comes first and Free Spins
			// last.
			_listSortedGameTypes.Sort();
		}

		/**
		 * 
		 * @fn GetFireworkGameTypesSorted()
		 * @brief Get the firework game types sorted
		 * @param[in] symbols_Firework a reference to a fireworks list.
		 * @param[in] symbols_Flare a reference to a flare list.
		 * @param[in] bDoingFreeSpins a boolean which determines whether or not free spins are being played.
		 * @return Returns a sorted fireworks game types list
		 */
		public List<int> GetFireworkGameTypesSorted(HydraSymbol[] symbols_Firework, HydraSymbol[] symbols_Flare, bool bDoingFreeSpins)
		{
			// Built only on the first call after the spin reset; later calls return the same list
			// object. A spin with no feature fireworks stays empty and rescans on each call, which
			// changes nothing because a counter rises only when an entry is added.
			if (_listSortedGameTypes.Count == 0)
				CreateFireworkGameTypes(symbols_Firework, symbols_Flare, bDoingFreeSpins);
			
			return _listSortedGameTypes;
		}

		/**
		 * 
		 * @fn SetupPickemPrizeList()
		 * @brief Sets up the pickem prize list
		 */
		public void SetupPickemPrizeList()
		{
			PhantomPickemPrizeList totalPrizeList = new PhantomPickemPrizeList();
			PhantomPickemPrizeList pickemPrizeList = new PhantomPickemPrizeList();
			
			// The weighted ID is itself the winning prize value.
			int rng = GetWeightTable(_STR_WEIGHT_PICKEM_VALUE).GetWeightedRandomID();

			int i = 0;
			
			for (i = 0; i < _listPickemValues.Count; i++)
			{
				// Skipping the winner keeps it from appearing twice. For example, a draw of 20
				// gives a list starting with 20, followed by two of the other seventeen values
				// after the shuffle.
				if (_listPickemValues[i] != rng)
				{
					totalPrizeList.AddPrize(_listPickemValues[i], 0);
				}
			}
			
			totalPrizeList.Shuffle();
			
			pickemPrizeList.AddPrize(rng, 0);
			
			for (i = 0; i < 2; i++)
				pickemPrizeList.AddPrize((int)totalPrizeList.GetNext().iPrizeValue, 0);
			
			_pickemPrizeList = pickemPrizeList;
		}

		/**
		 * 
		 * @fn GetPickemPrizeList()
		 * @brief Gets the prize list used in Pickem bonus
		 * @return Returns a reference to a clone of the previously set up pickem list
		 */
		public PhantomPickemPrizeList GetPickemPrizeList()
		{
			// SetupPickemPrizeList must run first, since the field is assigned only there.
			return _pickemPrizeList.Clone();
		}

		/**
		 * 
		 * @fn GetBottomFullReelWild()
		 * @brief Gets the bottom reel which is full resulting in wilds in bottom reel
		 * @return Returns the bottom reel which is full
		 */
		public int GetBottomFullReelWild()
		{
			// Draws the full reel wilds lazily on the first request of the spin, then pops the
			// front entry, so successive calls return the drawn reels in order. A full reel wild
			// round must have been counted; otherwise nothing is drawn, and reading index 0 of the
			// empty list throws.
			if (_listBottomReelsToTurnWild.Count == 0 && !_bHaveSetUpFRW)
				SetupFullReelWilds();
				
			int reelToTurnWild = _listBottomReelsToTurnWild[0];
			
			_listBottomReelsToTurnWild.RemoveAt(0);
			
			return reelToTurnWild;
		}

		/**
		 * 
		 * @fn GetTopFullReelWild()
		 * @brief Gets the top reel which is full resulting in wilds in top reel
		 * @return Returns the top reel which is full
		 */
		public int GetTopFullReelWild()
		{
			// Same as GetBottomFullReelWild for the top reel set; InitBonus in
			// RocketBashFullReelWild calls each once per bonus.
			if (_listTopReelsToTurnWild.Count == 0 && !_bHaveSetUpFRW)
				SetupFullReelWilds();
				
			int reelToTurnWild = _listTopReelsToTurnWild[0];
			
			_listTopReelsToTurnWild.RemoveAt(0);
			
			return reelToTurnWild;
		}

		/**
		 * 
		 * @fn GetBottomRandomWilds()
		 * @brief Gets the bottom random wild symbols' positions
		 * @return Returns a reference to a list of slot symbol locations for bottom reel random wild symbols
		 */
		public List<SlotSymbolPosition> GetBottomRandomWilds()
		{	
			// Chooses random wild cells on the bottom reels that are not already wild. Full reel
			// wilds are set up first when rounds exist, so their cells are excluded before the
			// shuffle.
			int i, rand;
			
 			int numberOfWilds = GetWeightTable(_STR_WEIGHT_NUMBER_RANDOM_WILDS).GetWeightedRandomID();
			PhantomPickemPrizeList wildsToTurn = new PhantomPickemPrizeList();
			List<SlotSymbolPosition> listRandomWilds = new List<SlotSymbolPosition>();
			
			SlotSymbolPosition sspMid = new SlotSymbolPosition();
			
			if (_iNumberOfFullReelWildRounds > 0 && !_bHaveSetUpFRW)
				SetupFullReelWilds();
				
			// The cheat value indexes listWildNumberAdded; for example, a value of 2 gives 5
			// wilds.
			if (iCheatBottomReelRainingWilds != -1)
				numberOfWilds = listWildNumberAdded[_iCheatBottomReelRainingWilds];
			
			// The round count is checked but not decremented here; GetTopRandomWilds decrements
			// it, so a bottom call followed by a top call uses one round.
			if (_iNumberOfRandomWildRounds == 0)
				return listRandomWilds;
			
			// Clamped to the number of free cells; a draw of 10 with 9 free cells gives 9.
			if (numberOfWilds > _listBottomAvailableWilds.Count)
				numberOfWilds = _listBottomAvailableWilds.Count;
			
			for (i = 0; i < _listBottomAvailableWilds.Count; i++)
			{
				// Cell indices travel in the prize type field; the value field is left at 0.
				wildsToTurn.AddPrize(0, _listBottomAvailableWilds[i]);
			}
			
			wildsToTurn.Shuffle();
			
			for (i = 0; i < numberOfWilds; i++)
			{
				// Decoding reverses the free cell numbering: cell 12 becomes reel 12 % 5 = 2 and
				// row 12 / 5 + 1 = 3.
				rand = wildsToTurn.GetNext().iPrizeType;
				sspMid.reel = rand % 5;
				sspMid.row = rand / 5 + 1;
				
				listRandomWilds.Add(sspMid.Clone());
				
				_listSSPWildLocationsBottomReels.Add(sspMid.Clone());
				
				// Removing the cell keeps later random wild calls this spin away from it.
				_listBottomAvailableWilds.Remove(rand);
			}			
			
			return listRandomWilds;
		}

		/**
		 * 
		 * @fn GetTopRandomWilds()
		 * @brief Gets the top random wild symbols' positions
		 * @return Returns a reference to a list of slot symbol locations for top reel random wild symbols
		 */
		public List<SlotSymbolPosition> GetTopRandomWilds()
		{	
			int i, rand;
			
 			int numberOfWilds = GetWeightTable(_STR_WEIGHT_NUMBER_RANDOM_WILDS).GetWeightedRandomID();
			PhantomPickemPrizeList wildsToTurn = new PhantomPickemPrizeList();
			List<SlotSymbolPosition> listRandomWilds = new List<SlotSymbolPosition>();
			
			SlotSymbolPosition sspMid = new SlotSymbolPosition();
			
			if (_iNumberOfFullReelWildRounds > 0 && !_bHaveSetUpFRW)
				SetupFullReelWilds();
				
			// The top reels use their own cheat value and their own free cell list.
			if (iCheatTopReelRainingWilds != -1)
				numberOfWilds = listWildNumberAdded[_iCheatTopReelRainingWilds];
			
			if (_iNumberOfRandomWildRounds == 0)
				return listRandomWilds;
			
			if (numberOfWilds > _listTopAvailableWilds.Count)
				numberOfWilds = _listTopAvailableWilds.Count;
			
			for (i = 0; i < _listTopAvailableWilds.Count; i++)
			{
				wildsToTurn.AddPrize(0, _listTopAvailableWilds[i]);
			}
			
			wildsToTurn.Shuffle();
			
			for (i = 0; i < numberOfWilds; i++)
			{
				rand = wildsToTurn.GetNext().iPrizeType;
				sspMid.reel = rand % 5;
				sspMid.row = rand / 5 + 1;
				
				listRandomWilds.Add(sspMid.Clone());
				
				_listSSPWildLocationsTopReels.Add(sspMid.Clone());
				
				_listTopAvailableWilds.Remove(rand);
			}

			// Ends one random wild round; once the count reaches zero, later calls this spin
			// return empty lists.
			_iNumberOfRandomWildRounds--;
			
			return listRandomWilds;
		}

		/**
		 * 
		 * @fn GetMultiplierForBonus()
		 * @brief Gets the multipliers for multiplier bonus
		 * @return Returns a reference to multiplier prize list
		 */
		public PhantomPickemPrizeList GetMultiplierForBonus()
		{
			// Same scheme as the pickem list, but the multipliers go in the prize type field: the
			// weighted draw comes first and two other multipliers follow. For example, a draw of 4
			// gives 4 and then two of the remaining eight values. The list is returned to the
			// caller, not stored.
			PhantomPickemPrizeList totalPrizeList = new PhantomPickemPrizeList();
			PhantomPickemPrizeList multiplierPrizeList = new PhantomPickemPrizeList();
			
			int rng = GetWeightTable(_STR_WEIGHT_MULTIPLIER).GetWeightedRandomID();
			int i = 0;
			
			for (i = 0; i < _listMultiplierValues.Count; i++)
			{
				if (_listMultiplierValues[i] != rng)
				{
					totalPrizeList.AddPrize(0, _listMultiplierValues[i]);
				}
			}
			
			totalPrizeList.Shuffle();
			
			multiplierPrizeList.AddPrize(0, rng);
			
			for (i = 0; i < 2; i++)
				multiplierPrizeList.AddPrize(0, totalPrizeList.GetNext().iPrizeType);
			
			return multiplierPrizeList;
		}

		/**
		 * 
		 * @fn GetBonusGuarantee()
		 * @brief Gets the bonus guarantee
		 * @return Returns the bonus guarantee
		 */
		public int GetBonusGuarantee()
		{
			// Reads the first entry of the BonusGuarantee values.
			return GetArrayListValueAt(_STR_VALUE_BONUS_GUARANTEE, 0);
		}
		
		/**
		 * 
		 * @fn GetNumberOfInitialFreeSpins()
		 * @brief Gets the number of initial free spins
		 * @param[in] iNumberOfFreeSpinsFireworks an int to determine the number of free spins fireworks.
		 * @return Returns the number of initial free spins
		 */
		public override int GetNumberOfInitialFreeSpins(int iNumberOfFreeSpinsFireworks)
		{
			// Scales the configured count by the number of free spin fireworks; a value of 5 with
			// 3 fireworks gives 15.
			return GetArrayListValueAt(_STR_VALUE_NUMBER_FREE_SPINS, 0) * iNumberOfFreeSpinsFireworks;
		}
		
		/**
		 * 
		 * @fn GetNumberOfRetriggerFreeSpins()
		 * @brief Gets the number of retrigger free spins
		 * @param[in] iNumberOfFreeSpinsFireworks an int to determine the number of free spins fireworks.
		 * @return Returns the number of retrigger free spins
		 */
		public override int GetNumberOfRetriggerFreeSpins(int iNumberOfFreeSpinsFireworks)
		{
			// Scales the retrigger count the same way; a value of 2 with 2 fireworks gives 4.
			return GetArrayListValueAt(_STR_VALUE_RETRIGGER_FREE_SPINS, 0) * iNumberOfFreeSpinsFireworks;
		}
	}
}
