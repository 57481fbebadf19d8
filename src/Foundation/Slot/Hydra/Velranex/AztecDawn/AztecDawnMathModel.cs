using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
/*
* 	<title>AztecDawnMathModel</title>
* 	<summary>
* 		This class excapsulates all the math involved in handling a game. It handles the math/weight tables,
* 		reel probability tables, number of free spins and symbols. 
* 	</summary>
*/
	
public class AztecDawnMathModel : HydraPhantomMathModel
{
#region CONST VARS
	// The key value for the base reel probability tables. This is used in the 
	// beginning of the game and the beginning of the bonus round.
	private const string _STR_REEL_MAIN = "Main";
	// The key value for the free spin reel probability tables.
	private const string _STR_REEL_FREE = "Free";
	// The key value for the final free spin reel probability tables.
	private const string _STR_REEL_FREE_MIDDLE = "Free_Middle";
	// This is for determining whether the mystery replacement is Myst1
	// or Myst2 for the B Symbol
	private const string _STR_WEIGHT_B_IS_MYST1 = "B_Sym_Is_Mys1";
	// The number of free spins
	private const string _STR_VALUE_FREE_SPINS = "FreeSpins";
	// The number of reels during free spins
	private const int _INT_FREE_SPIN_REELS = 3;
	// The clump indices for the Mystery One symbols
	private const int _INT_MYST1_TOP = -1;
	/// <summary>
	/// The clump indices are negative so they can never collide with real symbol ids.
	/// </summary>
	private const int _INT_MYST1_MID = -2;
	private const int _INT_MYST1_BOT = -3;
	// The clump indices for the Mystery Two symbols
	private const int _INT_MYST2_TOP = -4;
	private const int _INT_MYST2_MID = -5;
	private const int _INT_MYST2_BOT = -6;
#endregion

	private bool _bIsBSymbolMysteryOne;

#region INIT
	public AztecDawnMathModel() : base()
	{
		// The reel probability keys that this game uses
		ReelProbKeys.Add(_STR_REEL_MAIN);
		// The free reel table is added once for each of the three free spin reels, so a key can
		// appear in the list more than once.
		for(int i = 0; i < _INT_FREE_SPIN_REELS; i++)
		{
			ReelProbKeys.Add(_STR_REEL_FREE);
		}
		ReelProbKeys.Add(_STR_REEL_FREE_MIDDLE);
		// The weights that this game uses
		WeightKeys.Add(_STR_WEIGHT_B_IS_MYST1);
		// The free spin keys that this game uses
		FreeSpinKeys.Add(_STR_VALUE_FREE_SPINS);
		// The same free spin key is added twice, so the list holds two entries.
		FreeSpinKeys.Add(_STR_VALUE_FREE_SPINS);
	}
#endregion
	
#region OVERRIDES
	protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
	{
		// Roll on the weight table whether the replacement occurs
		// for myst 1 or myst 2 symbols
		if(!bDoingFreeSpins)
		{
			// The roll happens only outside free spins, so free spins keep the mystery choice made
			// by the last base spin.
			_bIsBSymbolMysteryOne = (GetWeightTable(_STR_WEIGHT_B_IS_MYST1).GetWeightedRandomID() == 1);
		}

		// Continue to the default method for setting the replacement symbols
		return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
	}

	/// <summary>
	/// Myst1 and Myst2 always resolve to opposite groups. If weight id 1 is rolled, Myst1 top maps
	/// to 4 and Myst2 top maps to 7; otherwise the two are swapped.
	/// </summary>
	protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
	{
		// Match the clump index so that the correct symbol is passed
		// If the B symbol is set to Mystery One, then 4,5,6 are B symbols
		// otherwise, 7,8,9 are B symbols
		if(iClumpIndex == _INT_MYST1_TOP)
		{
			return (_bIsBSymbolMysteryOne) ? 4 : 7;
		}
		else if(iClumpIndex == _INT_MYST1_MID)
		{
			return (_bIsBSymbolMysteryOne) ? 5 : 8;
		}
		else if(iClumpIndex == _INT_MYST1_BOT)
		{
			return (_bIsBSymbolMysteryOne) ? 6 : 9;
		}
		else if(iClumpIndex == _INT_MYST2_TOP)
		{
			return (_bIsBSymbolMysteryOne) ? 7 : 4;
		}
		else if(iClumpIndex == _INT_MYST2_MID)
		{
			return (_bIsBSymbolMysteryOne) ? 8 : 5;
		}
		else if(iClumpIndex == _INT_MYST2_BOT)
		{
			return (_bIsBSymbolMysteryOne) ? 9 : 6;
		}
		// Clump indices that are not mystery symbols fall through to the default replacement.
		return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
	}
#endregion
}
}
