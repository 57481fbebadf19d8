/*
 * Adds DragonsFireHD game math on top of HydraPhantomMathModel: table keys, reel stop choice, a
 * per-spin multiplier dragon and multiplier value, and pay lookups. The constructor registers the
 * weight, value, free spin and reel table keys, and the weight and value names are the keys this
 * class later reads. SetMysteryReplacementSymbols stores this spin's picks in fields that
 * GetMysteryReplacementSymbol, GetMultiplierDragon and GetMultiplierValue read, so it has to run
 * before them. A cheat pair set through SetMultiplierCheat overrides the weighted picks until it
 * is set back to -1.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
    public class DragonsFireHDMathModel : HydraPhantomMathModel
    {

		/// <summary>
		/// Four slots indexed by reel set ID; only the MAIN_DRAGON and FREE_DRAGON slots receive
		/// picks, and the rest stay -1, meaning no multiplier dragon.
		/// </summary>
		protected int[] iDragonMultiplierSymbol;
		/// <summary>
		/// Weighted pick from the MultiplierValue or FSMultiplierValue table, depending on which
		/// one the last spin used.
		/// </summary>
		protected int iMultiplierValue;

		protected int iTallSymbolTracker;

		protected const int DRAGON_HEIGHT = 4;

		/// <summary>
		/// -1 means no cheat; any other value replaces the weighted picks.
		/// </summary>
		private int iCheatMultiplierDragon = -1;
		private int iCheatMultiplierValue = -1;

		/*************************************************************************************
		 * INITIALIZERS
		 *************************************************************************************/

		#region initializers

		public DragonsFireHDMathModel()		// Uses constructor
		{

			//Define tablejson keys
			this.WeightKeys.Add("MultiplierSymbol");
			this.WeightKeys.Add("MultiplierValue");
			this.WeightKeys.Add("FSMultiplierSymbol");
			this.WeightKeys.Add("FSMultiplierValue");

			this.ValueKeys.Add("MixedPay");
			this.ValueKeys.Add("Multiplier");
			this.ValueKeys.Add("CreditAward");

			this.FreeSpinKeys.Add("InitialSpins");
			this.FreeSpinKeys.Add("InitialSpins");

			this.ReelProbKeys.Add("Main");
			this.ReelProbKeys.Add("Free");
			this.ReelProbKeys.Add("MainDragon");
			this.ReelProbKeys.Add("FreeDragon");
		}

		#endregion


		/// <summary>
		/// Dragon reel sets report position 7 and all other sets report 0; iReel is not read.
		/// </summary>
		public int GetReelEmptyPosition(int iReelSetId, int iReel)
		{
			switch (iReelSetId)
			{
				case (int)GameReelSets.MAIN_DRAGON:
				case (int)GameReelSets.FREE_DRAGON:
					return 7;

				default:
					return 0;
			}
		}

        /*************************************************************************************
         * CLASS FUNCTIONS
         *************************************************************************************/

        #region functions

        public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			// On dragon reel sets the stop is drawn from every fourth position, which is the same
			// step as DRAGON_HEIGHT.
			int reelProbs = ReelProbs[iReelSetId][iReel].Length;

			int increment = 1;
			if (iReelSetId == (int)GameReelSets.MAIN_DRAGON || iReelSetId == (int)GameReelSets.FREE_DRAGON)
				increment = 4;

			int iRand = SDRandomSingleton.Instance.IntRange(0, reelProbs / increment);

			// Subtracting one and adding the strip length before the modulo keeps the result
			// non-negative. With length 40 and increment 4: iRand 0 gives 39, iRand 1 gives 3 and
			// iRand 5 gives 19, so dragon stops fall on 3, 7, 11 and so on. On other sets, iRand 0
			// gives the last position.
			int nextPos = (iRand * increment) + (-1) + reelProbs;

            nextPos = nextPos % reelProbs;

            return nextPos;
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{

			//Initialize the dragon multipliers to an invalid value
			iDragonMultiplierSymbol = new int[] { -1, -1, -1, -1 };

			// When a cheat dragon is set, both dragon reel sets use it instead of their weight
			// tables; the cheat value is applied in GetMultiplierValue, not here.
			if (iCheatMultiplierDragon == -1)
			{
				iDragonMultiplierSymbol[(int)GameReelSets.MAIN_DRAGON] = WeightTables["MultiplierSymbol"].GetWeightedRandomID();
				iDragonMultiplierSymbol[(int)GameReelSets.FREE_DRAGON] = WeightTables["FSMultiplierSymbol"].GetWeightedRandomID();
			}
			else
			{
				iDragonMultiplierSymbol[(int)GameReelSets.MAIN_DRAGON] = iCheatMultiplierDragon;
				iDragonMultiplierSymbol[(int)GameReelSets.FREE_DRAGON] = iCheatMultiplierDragon;
			}

			string reelRandomValue = bDoingFreeSpins ? "FSMultiplierValue" : "MultiplierValue";
			iMultiplierValue = WeightTables[reelRandomValue].GetWeightedRandomID();

			// The fields are set before the base call, so anything that reads them during that
			// call sees this spin's picks.
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		// Override method defined in ProgressiveCurveHydraMathModel abstract class
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// The test below reduces to iClumpIndex == 4 * dragon + 3, the last position of that
			// dragon's four-position block, and only that index becomes 21 + dragon. For example,
			// dragon 1 turns clump 7 into 22. Any other clump, any other reel, or a dragon of -1
			// returns the index unchanged.
			int iDragonMultiplier = (int)iDragonMultiplierSymbol[iReelSetId];

			// Update the symbol IDs only for the bottom section of the large symbol. The top part is never selected by the progressive, so only the densest part of jackpot needs update
			if (iReel == (int)GameReels.SMALL && iDragonMultiplier != -1 && ((iClumpIndex - 4 * (iDragonMultiplier + 1)) + 1) == 0)
			{
				return 21 + iDragonMultiplier;
			}
			else
			{
				return iClumpIndex;
			}
		}


		//---------

		// Generic cheat overlay mechanism would be a better compliment to the other cheating methods
		// but this narrow use case doesn't justify the added work yet
		public int GetCheatOverlayReelStop(int iReelSetID, int iReelID, int iDragonID)
		{
			// This is a bit messy...

			if (iReelID == 0)
			{
				// Each reel maps the dragon ID to a fixed stop, and iReelSetID is not read. Every
				// stop returned is a multiple of 4 plus 3, the same spacing GetNextReelStop uses
				// on dragon reel sets, and Multiplier gives 7 on every reel.
				switch (iDragonID)
				{
					case (int)HydraSymbol.WinLines.IDs.Multiplier:
						return 7;

					case (int)HydraSymbol.WinLines.IDs.Orange_Dragon:
						return 19;

					case (int)HydraSymbol.WinLines.IDs.Green_Dragon:
						return 11;

					case (int)HydraSymbol.WinLines.IDs.Purple_Dragon:
						return 27;
				}
			}
			else if (iReelID == 1)
			{
				switch (iDragonID)
				{
					case (int)HydraSymbol.WinLines.IDs.Multiplier:
						return 7;

					case (int)HydraSymbol.WinLines.IDs.Orange_Dragon:
						return 23;

					case (int)HydraSymbol.WinLines.IDs.Green_Dragon:
						return 31;

					case (int)HydraSymbol.WinLines.IDs.Purple_Dragon:
						return 15;
				}
			}
			else if (iReelID == 2)
			{
				switch (iDragonID)
				{
					case (int)HydraSymbol.WinLines.IDs.Multiplier:
						return 7;

					case (int)HydraSymbol.WinLines.IDs.Orange_Dragon:
						return 19;

					case (int)HydraSymbol.WinLines.IDs.Green_Dragon:
						return 27;

					case (int)HydraSymbol.WinLines.IDs.Purple_Dragon:
						return 11;
				}
			}
			else if (iReelID == 3)
			{
				switch (iDragonID)
				{
					case (int)HydraSymbol.WinLines.IDs.Multiplier:
						return 7;

					case (int)HydraSymbol.WinLines.IDs.Orange_Dragon:
						return 27;

					case (int)HydraSymbol.WinLines.IDs.Green_Dragon:
						return 11;

					case (int)HydraSymbol.WinLines.IDs.Purple_Dragon:
						return 19;
				}
			}
			else if (iReelID == 4)
			{
				switch (iDragonID)
				{
					case (int)HydraSymbol.WinLines.IDs.Multiplier:
						return 7;

					// Reel 4 is the only reel with a J_Ring entry.
					case (int)HydraSymbol.WinLines.IDs.J_Ring:
						return 19;

					case (int)HydraSymbol.WinLines.IDs.Orange_Dragon:
						return 3;

					case (int)HydraSymbol.WinLines.IDs.Green_Dragon:
						return 27;

					case (int)HydraSymbol.WinLines.IDs.Purple_Dragon:
						return 35;
				}
			}

			// A reel outside 0 to 4, or an ID not listed for that reel, falls through to stop 3.
			return 3;
		}

		// note: Does not cheat freespins!
		public void SetMultiplierCheat(int dragonId, int multiplier)
		{
			// Passing -1 for either argument turns that part of the cheat off.
			this.iCheatMultiplierDragon = dragonId;
			this.iCheatMultiplierValue = multiplier;
		}

		public int GetMultiplierDragon(bool bDoingFreeSpins)
		{
			if (iCheatMultiplierDragon != -1)
			{
				return iCheatMultiplierDragon; //Note that this only supports cheating the main game, not both reel sets
			}
			else
			{
				// Reads the slot filled by the latest SetMysteryReplacementSymbols call; until
				// that first call the array is null.
				int reelIndex = bDoingFreeSpins ? (int)GameReelSets.FREE_DRAGON : (int)GameReelSets.MAIN_DRAGON;
				return iDragonMultiplierSymbol[reelIndex]; //Array built in SetMysteryReplacementSymbols
			}
		}

		public int GetMultiplierValue(bool bDoingFreeSpins)
		{
			// bDoingFreeSpins is not read: without a cheat, this returns the value from the last
			// SetMysteryReplacementSymbols call, which was already drawn from the free spin or the
			// main table.
			if (iCheatMultiplierValue != -1)
			{
				return iCheatMultiplierValue;
			}
			else
			{
				return iMultiplierValue;
			}
		}

		public int GetSameDragonsPay(int symbolId, int numSymbols)
		{
			// Fixed table indexed by count: 3, 4 and 5 symbols pay 200, 400 and 1000, and fewer
			// pay 0. symbolId is not read, and numSymbols must be 0 to 5.
			int[] arrPaylines = new int[] { 0, 0, 0, 200, 400, 1000 };
			return arrPaylines[numSymbols];
		}

		public int GetMixedDragonsPay(int numDragons)
		{
			// If there are no dragons on this win position, return 0
			if (numDragons == 0)
				return 0;

			// MixedPay is indexed by count minus one, so one dragon reads entry 0.
			int[] arrPaylines = GetArrayList("MixedPay").ToArray();
			return arrPaylines[numDragons - 1];
		}

		public int GetFreeSpinAwards(int numGreenDragons)
		{
			// Looks up numGreenDragons + 1, so 2 green dragons read the entry for 3.
			return FreeSpinAwardMap[numGreenDragons + 1];
		}

		public int GetFreeSpinBonusCredits(int numPurpleDragons)
		{
			int[] arrPaylines = GetArrayList("CreditAward").ToArray();
			// Unlike MixedPay, CreditAward and Multiplier are indexed directly by the count, so
			// zero dragons read entry 0.
			return arrPaylines[numPurpleDragons];
		}

		public int GetFreeSpinMultiplier(int numOrangeDragons)
		{
			int[] arrPaylines = GetArrayList("Multiplier").ToArray();
			return arrPaylines[numOrangeDragons];
		}

		#endregion

	}

}
