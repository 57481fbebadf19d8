/*
 * Draws the game's random outcomes from tables supplied by Loader: reel stops, money bag prize
 * triples and wheel stops. InitMathVars and InitWeightTables fill the arrays the Get methods
 * index, so both must run before any draw. The two reel set slots both read the "Main" strips and
 * the same "MainWeightedReel_1" to "_5" weight tables. SetReelProbs leaves the slots untouched.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public class CashSpinHDMathClass : PhantomMathModel
{
	private int[][] iPickemValues;

	private int[] iWheelValues;

	private PhantomWeightTable pwtPickemIndices;

	private PhantomWeightTable pwtWheelIndices;

	private PhantomWeightTable[][] pwtReelStopWeights;

	/// <summary>
	/// Only the outer arrays are made here. Slot 0 is filled by CreateReelProbs and slot 1 by
	/// CreateFreeSpinReelProbs.
	/// </summary>
	public CashSpinHDMathClass()
	{
		ReelProbs = new int[2][][];
		SavedReelProbs = new int[2][][];
	}

	public override void InitMathVars()
	{
		int j = 0;
		string tableName = string.Empty;
		base.InitMathVars();
		iPickemValues = new int[3][];
		List<int>[] pickemTables = new List<int>[3];
		for (int i = 0; i < 3; i++)
		{
			// Each pickem row has a fixed 16 entries. Indexes beyond the loaded table's Count keep
			// their default 0.
			iPickemValues[i] = new int[16];
			tableName = "PickemValues" + (i + 1);
			pickemTables[i] = Loader.GetValueTable(tableName);
			for (j = 0; j < pickemTables[i].Count; j++)
			{
				iPickemValues[i][j] = pickemTables[i][j];
			}
		}
		// The wheel value array has a fixed 30 entries, filled from "WheelIndexValues" in order.
		iWheelValues = new int[30];
		List<int> valueTable = Loader.GetValueTable("WheelIndexValues");
		for (int i = 0; i < valueTable.Count; i++)
		{
			iWheelValues[i] = valueTable[i];
		}
	}

	public override void InitWeightTables()
	{
		string tableName = string.Empty;
		pwtPickemIndices = Loader.GetWeightTable("MoneyBagPickemValueWeights");
		pwtWheelIndices = Loader.GetWeightTable("WheelIndexWeightTable");
		pwtReelStopWeights = new PhantomWeightTable[2][];
		for (int i = 0; i < 2; i++)
		{
			pwtReelStopWeights[i] = new PhantomWeightTable[5];
			for (int j = 0; j < 5; j++)
			{
				tableName = "MainWeightedReel_" + (j + 1);
				pwtReelStopWeights[i][j] = Loader.GetWeightTable(tableName);
			}
		}
	}

	protected override void CreateReelProbs()
	{
		base.CreateReelProbs();
		ReelProbs[0] = Loader.GetReelProbs("Main");
		SavedReelProbs[0] = ReelProbs[0];
	}

	protected override void CreateFreeSpinReelProbs()
	{
		ReelProbs[1] = Loader.GetReelProbs("Main");
		SavedReelProbs[1] = ReelProbs[1];
	}

	/// <summary>
	/// Empty, so ReelProbs is never swapped when free spins start or end.
	/// </summary>
	protected override void SetReelProbs(bool bDoingFreeSpins)
	{
	}

	public override int GetNextReelStop(int iReelSetId, int iReel)
	{
		int reelLength = ReelProbs[iReelSetId][iReel].Length;
		int weightedID = pwtReelStopWeights[iReelSetId][iReel].GetWeightedRandomID();
		int stopOffset = 2;
		// Shifts the weighted ID back two places and wraps around the strip. On a 30-stop reel, ID
		// 5 gives 3 and ID 0 gives (0 + 30 - 2) % 30 = 28.
		return (weightedID + reelLength - stopOffset) % reelLength;
	}

	public int[][] GetReelProbsForSet(int iReelSetID)
	{
		return ReelProbs[iReelSetID];
	}

	public int[] GetMoneyBagPrizes()
	{
		// A single weighted draw picks one column used for all three prize rows. For example, ID 2
		// returns iPickemValues[0][2], [1][2] and [2][2] together.
		int weightedRandomID = pwtPickemIndices.GetWeightedRandomID();
		return new int[3]
		{
			iPickemValues[0][weightedRandomID],
			iPickemValues[1][weightedRandomID],
			iPickemValues[2][weightedRandomID]
		};
	}

	public int GetWheelIndexToStopOn()
	{
		return pwtWheelIndices.GetWeightedRandomID();
	}

	public int GetWheelValue(int iWheelIndex)
	{
		return iWheelValues[iWheelIndex];
	}
}
}
