/*
 * Supplies the random outcomes for the Havana Cubana HD reels. The constructor registers the names
 * of the probability, value and weight tables that the base math model works with. The two public
 * methods draw from those weight tables by the same names. GetNextReelStop picks the base or
 * free-games stop table for a reel and moves the drawn stop back two positions, wrapping around
 * the strip. GetCompassSpinAngle draws from the base or free-games directional-wild table.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HavanaCubanaHD
{
	using Unity.IL2CPP.CompilerServices;
	using Foundation.Scripts.FastSpin;

	/// <summary>
	/// Model of game maths using lookup tables
	/// </summary>
	[ Il2CppSetOption( Option.NullChecks, false ) ]
	[ Il2CppSetOption( Option.ArrayBoundsChecks, false ) ]
	[ Il2CppSetOption( Option.DivideByZeroChecks, false ) ]
	public class HavanaCubanaHDMathModel:HydraPhantomMathModel
	{
		private string[] str_DirectionalWildWeights = {
											"BASE_DW_WEIGHTS",
											"FREE_DW_WEIGHTS",
		};

		private string[] str_MainWeightedReelstops = {
											"BASE_STOP_1",
											"BASE_STOP_2",
											"BASE_STOP_3",
											"BASE_STOP_4",
											"BASE_STOP_5"
		};

		private string[] str_FreeWeightedReelstops = {
											"FREE_STOP_1",
											"FREE_STOP_2",
											"FREE_STOP_3",
											"FREE_STOP_4",
											"FREE_STOP_5"
		};

		// Keys for Probability tables
		private const string STR_CONST_MAIN =			"Main";
		private const string STR_CONST_FREE =			"Free";
		private const string STR_CONST_SCATTER_PAY =	"SCATTER_PAY";
		private const string STR_CONST_FREE_GAMES =		"FREE_GAMES";

		protected const int NUM_REELS = 5; 

		/// <summary>
		/// Constructor
		/// </summary>
		public HavanaCubanaHDMathModel()
		{
			int i = 0;

			ReelProbKeys.Add(STR_CONST_MAIN);
			ReelProbKeys.Add(STR_CONST_FREE);

			ValueKeys.Add(STR_CONST_SCATTER_PAY);

			for (i = 0; i < str_DirectionalWildWeights.Length; ++i)
				WeightKeys.Add(str_DirectionalWildWeights[i]);

			// Adds main and free stop keys interleaved per reel, as BASE_STOP_1, FREE_STOP_1,
			// BASE_STOP_2 and so on; NUM_REELS must not exceed the five entries in each array.
			for (i = 0; i < NUM_REELS; i++ )
			{
				WeightKeys.Add(str_MainWeightedReelstops[i]);
				WeightKeys.Add(str_FreeWeightedReelstops[i]);
			}

		}

		// Returns the new reelstop to spin the reels to.
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			// Any iReelSetId other than MAIN selects the free-games table, and iReel must be 0 to
			// 4 to index the five-entry key arrays.
			string weightKey = iReelSetId == (int)HydraReelSlotGame.REEL_SET.MAIN ? str_MainWeightedReelstops[iReel] : str_FreeWeightedReelstops[iReel];

			PhantomWeightTable wt = GetWeightTable(weightKey);

			int NEW_REELSTOP_OFFSET = -2;		// Note due to the way the previous code and reelstrips function, the reel has to go past the stop by 2

			int newRandomReelstopID = wt.GetWeightedRandomID();
			int numReelStrips = wt.GetNumberOfItems();
			
			// Adding numReelStrips before the modulo keeps the result non-negative when the draw
			// is 0 or 1, because C# % keeps the dividend's sign. With 30 items, ID 0 gives (0 - 2
			// + 30) % 30 = 28, and ID 5 gives 3.
			int reelstopDest = ((newRandomReelstopID + NEW_REELSTOP_OFFSET + numReelStrips) % numReelStrips);
			
			return reelstopDest;
		}

		public int GetCompassSpinAngle(bool bDoingFreeSpins)
		{
			// Index 0 is the base-game table and index 1 the free-spins table; the drawn ID is
			// returned as is, without conversion.
			string weightKey = str_DirectionalWildWeights[(bDoingFreeSpins ? 1 : 0)];
			PhantomWeightTable wt = GetWeightTable(weightKey);
		
			return wt.GetWeightedRandomID();
		}
		

	};
}
