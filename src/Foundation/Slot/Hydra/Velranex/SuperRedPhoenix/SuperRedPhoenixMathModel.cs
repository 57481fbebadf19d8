namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
	using Unity.IL2CPP.CompilerServices;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Super red phoenix math model.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)] [Il2CppSetOption(Option.NullChecks, false)] [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class SuperRedPhoenixMathModel : HydraPhantomMathModel
	{
		private const string	REEL_WEIGHT_INFIX 		= "_Reel_Weights_R_";
		private const string	CLUMP_WEIGHTS			= "Clump_Weights";
		private const string	PROG_TRIG				= "Prog_Trig";
		
		private const string	FS_COUNT				= "FS_Count";
		private const string	FS_MULT					= "FS_Mult";
		private const string	SCATTER_PAY				= "Scatter_Pay";
		private const string	PROG_PAY				= "Prog_Pay";

		/// <summary>
		/// Index order matches REELSET_Base (0) and REELSET_FreeSpins (1).
		/// </summary>
		private readonly string[] sReelSets = new string[] { "Main", "Free" };
		
		private const int REEL_COUNT = 5;
		private const int REEL_SET_COUNT = 2;
		private const int VISIBLE_ROW_COUNT = 4;
		/// <summary>
		/// Weight tables give the stop of the top row shown; shifting by -2 moves it to the stop
		/// index the reel expects.
		/// </summary>
		private const int VELRANEX_ROW_OFFSET = -2;
		
		private const int DO_IT		= 1;
		private const int CLUMP_ID	= -1;
		private const int SCATTER_COUNT = 2;
		
		private bool bDoProg;
		private Dictionary<int, int> dSymbolMap;
		private int iClump;
		
		public SuperRedPhoenixMathModel()
		{
			// Keys are built as set name, infix, reel number, so the config must hold
			// "Main_Reel_Weights_R_0" through "Free_Reel_Weights_R_4".
			for( int rs = 0; rs < REEL_SET_COUNT; rs ++ )
			{
				string _rs = sReelSets[ rs ];
				ReelProbKeys.Add( _rs );
				
				for ( int R = 0; R < REEL_COUNT; R++ )
				{
					WeightKeys.Add( _rs + REEL_WEIGHT_INFIX + R );
				}
			}
			
			WeightKeys.Add( CLUMP_WEIGHTS );
			WeightKeys.Add( PROG_TRIG );
			
			ValueKeys.Add(FS_COUNT);
			ValueKeys.Add(FS_MULT);
			ValueKeys.Add(SCATTER_PAY);
			ValueKeys.Add(PROG_PAY);
			
			dSymbolMap = new Dictionary<int, int>();
			// Each progressive symbol falls back to a plain symbol when no progressive trigger is
			// rolled; both ten symbols become SYMBOL_J.
			dSymbolMap.Add( SuperRedPhoenixSlotEnums.SYMBOL_ENV_QUEEN_R, SuperRedPhoenixSlotEnums.SYMBOL_H );
			dSymbolMap.Add( SuperRedPhoenixSlotEnums.SYMBOL_ENV_JACK_R,  SuperRedPhoenixSlotEnums.SYMBOL_I );
			dSymbolMap.Add( SuperRedPhoenixSlotEnums.SYMBOL_ENV_TEN_R, 	 SuperRedPhoenixSlotEnums.SYMBOL_J );
			dSymbolMap.Add( SuperRedPhoenixSlotEnums.SYMBOL_ENV_TEN_L, 	 SuperRedPhoenixSlotEnums.SYMBOL_J );
		}

		/// <summary>
		/// Gets the next reel stop.
		/// </summary>
		/// <returns>The next reel stop.</returns>
		/// <param name="iReelSetId">Reel Strip</param>
		/// <param name="iReel">Reel number</param>
		public override int GetNextReelStop( int iReelSetId, int iReel )
		{
			string _reelKey = sReelSets[ iReelSetId ] + REEL_WEIGHT_INFIX + iReel;
			// With a strip of 50 and a weighted ID of 1, iCoord is -1 and the stop becomes 49.
			int iCoord 	= GetWeightTable( _reelKey ).GetWeightedRandomID() + VELRANEX_ROW_OFFSET;
			int count 	= ReelProbs[ iReelSetId ][ iReel ].Length;
			
			// Adding count before the modulo keeps negative coordinates from going negative; this
			// holds only while the offset is no less than minus the strip length.
			return ( iCoord + count ) % count; // counter balance offset
		}

		/// <summary>
		/// Sets the mystery replacement symbols.
		/// </summary>
		/// <returns>The mystery replacement symbols.</returns>
		/// <param name="bDoingFreeSpins">If set to <c>true</c> do free spins.</param>
		protected override int[][][] SetMysteryReplacementSymbols( bool bDoingFreeSpins )
		{
			//Roll for prog trigger against configed weight
			bDoProg = ( GetWeightTable( PROG_TRIG ).GetWeightedRandomID() == DO_IT );
			
			//Roll for clump id
			iClump = GetWeightTable(CLUMP_WEIGHTS).GetWeightedRandomID();
			
			// Only the two rolls are kept; each symbol is swapped later through
			// GetMysteryReplacementSymbol.
			return null;
		}

		/// <summary>
		/// Gets the mystery replacement symbol.
		/// </summary>
		/// <returns>The mystery replacement symbol.</returns>
		/// <param name="iClumpIndex">I clump index.</param>
		/// <param name="iReelSetId">I reel set identifier.</param>
		/// <param name="iReel">I reel.</param>
		protected override int GetMysteryReplacementSymbol( int iClumpIndex, int iReelSetId, int iReel )
		{
			// Any symbol that is neither progressive nor the clump marker passes through
			// unchanged.
			int mySym = iClumpIndex;
			
			if( IsProgSymbol( iClumpIndex ) )
			{
				if( !bDoProg )
				{
					// Relies on IsProgSymbol covering exactly the keys of dSymbolMap, so the range
					// and the map must change together.
					mySym = dSymbolMap[ iClumpIndex ];
				}
			}
			else if( iClumpIndex == CLUMP_ID )
			{
				// Every clump position in one spin gets the same symbol, rolled once in
				// SetMysteryReplacementSymbols.
				mySym = iClump;
			}
			
			return mySym;
		}
		
		/// <summary>
		/// Determines whether the specified iSymbol is a progressive symbol
		/// </summary>
		/// <returns>True if the symbol is prog related, otherwise false</returns>
		/// <param name="iSymbol">Symbol.</param>
		private bool IsProgSymbol( int iSymbol )
		{
			// Depends on the four envelope symbols keeping consecutive values 16 to 19.
			return ( SuperRedPhoenixSlotEnums.SYMBOL_ENV_QUEEN_R <= iSymbol && iSymbol <= SuperRedPhoenixSlotEnums.SYMBOL_ENV_TEN_L );
		}
		
		/// <summary>
		/// Grabs configured value for progressive trigger
		/// </summary>
		/// <returns>The prog pay.</returns>
		public int GetProgPay()
		{
			return GetArrayListValueAt( PROG_PAY, 0 );
		}
		
		/// <summary>
		/// Grabs configured value for scatter trigger
		/// </summary>
		/// <returns>The scatter pay.</returns>
		public int[] GetScatterPay()
		{
			// Five entries per scatter count; only index 2 pays, which is three scatters, the
			// free-spin trigger count.
			return new int[] { 0, 0, GetArrayListValueAt( SCATTER_PAY, SCATTER_COUNT ), 0, 0 };
		}
		
		/// <summary>
		/// Gets the free spins and mult.
		/// </summary>
		/// <returns>The free spins and mult.</returns>
		/// <param name="iPickID">I pick I.</param>
		public PhantomPickemPrize GetFreeSpinsAndMult( int iPickID )
		{
			// FS_COUNT and FS_MULT must both have an entry at each pick ID.
			return new PhantomPickemPrize( GetArrayListValueAt( FS_COUNT, iPickID ), GetArrayListValueAt( FS_MULT, iPickID ) );
		}
	}
}
