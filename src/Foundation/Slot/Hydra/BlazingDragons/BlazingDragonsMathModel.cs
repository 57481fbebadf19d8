using RENNOTIA.Foundation.Slot.MathFoundation;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons {
	using GigMathModel = Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation.GigMathModel;

	public class BlazingDragonsMathModel : GigMathModel
	{
		private const string _STR_CONST_MIX_WEIGHT = "MixedWeight";
		private const string _STR_CONST_JP_VALUES = "Gig_Jackpot_Prizes";

		//bool indicating whether there will be a GIG bonus on this spin
		private bool _bGIGBonusWillTriggerOnThisSpin;

		//Cheating
		private bool _bMixedGIGSettingsHaveBeenCheated;
		private bool[] _bReplaceMixedGigOnReels = new bool[BlazingDragonsSlotEnums.NUM_OF_REELS];


		public BlazingDragonsMathModel()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			ReelProbKeys.Add("Reel1GIG");
			ReelProbKeys.Add("Reel2GIG");
			ReelProbKeys.Add("Reel3GIG");
			ReelProbKeys.Add("Reel4GIG");
			ReelProbKeys.Add("Reel5GIG");
			ReelProbKeys.Add("Reel1GIG_DRAGON");
			ReelProbKeys.Add("Reel2GIG_DRAGON");
			ReelProbKeys.Add("Reel3GIG_DRAGON");
			ReelProbKeys.Add("Reel4GIG_DRAGON");
			ReelProbKeys.Add("Reel5GIG_DRAGON");

			WeightKeys.Add(_STR_CONST_MIX_WEIGHT);

			ValueKeys.Add(_STR_CONST_JP_VALUES);

			FreeSpinKeys.Add("FreeSpinsAwarded");
			FreeSpinKeys.Add("FreeSpinsAwarded");
		}

		public bool IsCheatingEnabled { get; set; }

		public override void InitMathVars()
		{
			base.InitMathVars();
			// Needs a CombinationMathLoader; any other loader makes the cast null and this line
			// throws.
			MultiData = (Loader as CombinationMathLoader).GetMultiPayoutData();
		}

		public override int [] SetReelStops(int iReelSet)
		{
			// Main and free spins use the base stop logic; every other reel set belongs to a
			// bonus.
			if (iReelSet == BlazingDragonsSlotEnums.REEL_SET_MAIN || iReelSet == BlazingDragonsSlotEnums.REEL_SET_FREE)
			{
				return base.SetReelStops(iReelSet);
			}
			else
			{
				int reelIndex;

				int reelCount = ReelProbs[iReelSet].Length;

				int[] iStops = new int[reelCount];

				// if the spin is cheated, return the stops using the cheated methodology
				if(gigSpinCheated)
				{
					return GetCheatedReelStops(iReelSet);
				}
				
				// set each reel's stop the normal way
				for (reelIndex = 0; reelIndex < reelCount; reelIndex++)
				{
					iStops[reelIndex] = GetRandomStopForReel(iReelSet, reelIndex);
				}

				return iStops;
			}
		}

		/// <summary>
		/// Maps a reel set to its win data index. Example: REEL_SET_GIG3 (4) gives 3, and any
		/// dragon set (7 to 11) gives 6.
		/// </summary>
		public int GetMultiDataIndexForReelSet(int iReelSet)
		{
			if (iReelSet == BlazingDragonsSlotEnums.REEL_SET_MAIN || iReelSet == BlazingDragonsSlotEnums.REEL_SET_FREE)
			{
				return 0;
			}
			// gig dragon reel sets share one win data index
			else if (BlazingDragonsSlotEnums.REEL_SET_GIG_DRAGON1 <= iReelSet && iReelSet <= BlazingDragonsSlotEnums.REEL_SET_GIG_DRAGON5)
			{
				return 6;
			}
			// gigs use the win data one below their reel set
			else
			{
				return iReelSet - 1;
			}
		}

		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			// The award is the same whatever the count of bonus symbols, so only the first map
			// entry is read.
			return FreeSpinAwardMap[0];
		}

		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return FreeSpinRetriggerAwardMap[0];
		}

		// sets this spin's mixed replacement symbols
		protected override int [][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			int reelIndex;

			// A cheat already set the flags for this spin, so the random draw is skipped once and
			// the cheat flag cleared, letting the next spin draw normally.
			if (!_bMixedGIGSettingsHaveBeenCheated)
			{
				// set whether each reel will be replaced by 'Mixed Gigs'
				for (reelIndex = 0; reelIndex < BlazingDragonsSlotEnums.NUM_OF_REELS; reelIndex++)
				{
					// Each reel gets its own draw from the MixedWeight table; only ID 1 turns on
					// mixed replacement.
					_bReplaceMixedGigOnReels[reelIndex] = (GetWeightTable(_STR_CONST_MIX_WEIGHT).GetWeightedRandomID() == 1) ? true : false;
				}
			}
			else
			{
				_bMixedGIGSettingsHaveBeenCheated = false;
			}

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		// returns the symbol to place at the given clump index, reelset, and reel index
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Only clumps 9 to 13, the per-reel feature symbols, become the mixed feature symbol;
			// other clumps keep the base choice.
			if (_bReplaceMixedGigOnReels[iReel] && iClumpIndex < BlazingDragonsSlotEnums.SYMBOL_FEATURE_MIXED && iClumpIndex >= BlazingDragonsSlotEnums.SYMBOL_FEATURE_REEL1)
			{
				return BlazingDragonsSlotEnums.SYMBOL_FEATURE_MIXED;
			}
			else
			{
				return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
		}

		// returns the prize of the symbol at the given jackpot level index
		public int GetJackpotPrizeForGig(int iJackpotLevel)
		{
			return GetArrayListValueAt(_STR_CONST_JP_VALUES, iJackpotLevel); 
		}

		public bool WillTheGameInGameBonusOccurOnThisSpin()
		{
			return _bGIGBonusWillTriggerOnThisSpin;
		}

		public void SetGIGBonusWillTriggerOnThisSpin(bool bWillTrigger)
		{
			_bGIGBonusWillTriggerOnThisSpin = bWillTrigger;
		}

		// a cheating method to set the next spin to have a mixed jackpot on the given reel
		public void CheatForceMixedJackpotGIGOnReel(int iReel)
		{
			// Out-of-range reels or disabled cheating cancel any pending cheat instead of forcing
			// one.
			if (IsCheatingEnabled && iReel >= 0 && iReel < BlazingDragonsSlotEnums.NUM_OF_REELS)
			{
				_bReplaceMixedGigOnReels[iReel] = true;
				_bMixedGIGSettingsHaveBeenCheated = true;
			}
			else
			{
				_bMixedGIGSettingsHaveBeenCheated = false;
			}
		}
	}
}
