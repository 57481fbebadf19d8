using UnityEngine;
using Sg.Slot.V3.Unity;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{
	public class OMGKittensHydraMathClass : HydraPhantomMathModel
	{
		private int[] iCatCheats = { 2, 3, 5, 10, 100 };

		private int iIndex = 0;
		protected int[] iCatMultiplierSymbol = null;
		private string[] sCatCheats = { "None", "Tiger", "Bubbles", "Whiskers" };
		protected int iTallSymbolTracker;

		protected const int CAT_HEIGHT = 4;

		public OMGKittensHydraMathClass() : base()
		{
			WeightKeys.Add("MultiplierSymbol");
			WeightKeys.Add("MultiplierValue");
			WeightKeys.Add("FSMultiplierSymbol");
			WeightKeys.Add("FSMultiplierValue");

			ValueKeys.Add("MixedPay");
			ValueKeys.Add("Multiplier");
			ValueKeys.Add("CreditAward");

			FreeSpinKeys.Add("InitialSpins");
			FreeSpinKeys.Add("InitialSpins");

			ReelProbKeys.Add("Main Reels");
			ReelProbKeys.Add("FS Reels");
			ReelProbKeys.Add("Main Cat Reels");
			ReelProbKeys.Add("FS Cat Reels");
		}

		public int GetCatForMultiplier(bool bDoingFreeSpins)
		{
			int index = bDoingFreeSpins ? 3 : 2;

			return iCatMultiplierSymbol[index];
		}

		public int GetMultiplierForCat(bool bDoingFreeSpins)
		{
			string Key = bDoingFreeSpins ? "FSMultiplierValue" : "MultiplierValue";
			int Multiplier = ((iIndex & 0x03) == 0x00) ? WeightTables[Key].GetWeightedRandomID() : iCatCheats[iIndex >> 2];

			iIndex = 0;

			return Multiplier;
		}

		public int GetFSMultiplierByCatLanded(int numCatLanded)
		{
			return ValueTables["Multiplier"][numCatLanded];
		}

		public int GetFSScatterPayByCatLanded(int numCatLanded)
		{
			return ValueTables["CreditAward"][numCatLanded];
		}

		public int GetMixedPay(int numCatLanded)
		{
			if(0 < numCatLanded && numCatLanded <= 5)
			{
				return ValueTables["MixedPay"][numCatLanded - 1];
			}
			else
			{
				return 0;
			}
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			int iReelLength = ReelProbs[iReelSetId][iReel].Length;

			int iAlignment	= ((iReelSetId == 2) || (iReelSetId == 3))
							?	4 : 1;

			return (SDRandomSingleton.Instance.IntRange(0, iReelLength /iAlignment) * iAlignment - 1 + iReelLength) % iReelLength;
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			iCatMultiplierSymbol = new int[] { -1, -1, -1, -1 };

			iCatMultiplierSymbol[2] = ((iIndex & 0x03) == 0x00) ? WeightTables["MultiplierSymbol"].GetWeightedRandomID() : (iIndex & 0x03) - 1;
			iCatMultiplierSymbol[3] = ((iIndex & 0x03) == 0x00) ? WeightTables["FSMultiplierSymbol"].GetWeightedRandomID() : (iIndex & 0x03) - 1;

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			int iCat = iCatMultiplierSymbol[iReelSetId];

			if ((iReel == 4) && (iCat != -1) && ((iClumpIndex - (iCat + 1) * CAT_HEIGHT + 1) == 0))
			{
				return 21 + iCat;
			}

			return iClumpIndex;
		}

		public int GetCatReelStop(int iReelSetID, int iReelID, int iCatID)
		{
			if (iReelID == 0)
			{
				switch (iCatID)
				{
					case 0: return 7;
					case 1: return 19;
					case 2: return 11;
					case 3: return 27;
				}
			}
			else if (iReelID == 1)
			{
				switch (iCatID)
				{
					case 0: return 7;
					case 1: return 23;
					case 2: return 31;
					case 3: return 15;
				}
			}
			else if (iReelID == 2)
			{
				switch (iCatID)
				{
					case 0: return 7;
					case 1: return 19;
					case 2: return 27;
					case 3: return 11;
				}
			}
			else if (iReelID == 3)
			{
				switch (iCatID)
				{
					case 0: return 7;
					case 1: return 27;
					case 2: return 11;
					case 3: return 19;
				}
			}
			else if (iReelID == 4)
			{
				switch (iCatID)
				{
					case 0: return 7;
					case 1: return 3;
					case 2: return 27;
					case 3: return 35;
					case 4: return 19;
				}
			}

			return 3;
		}

		public int GetWhiskersScatterPayout(int iTriggeredNumberOfWhiskers)
		{
			switch (iTriggeredNumberOfWhiskers)
			{
				case 0: return 0;
				case 1: return 50;
				case 2: return 100;
				case 3: return 200;
				case 4: return 400;
			}
			return 0;
		}

#if DEBUG || TRITON_LME || ENABLE_CHEATS
		public void SetCatForMult(ButtonEvent e)
		{
			iIndex++;

			if ((iIndex & 0x03) == 0x00)
			{
				iIndex = 0;
			}

			PhantomLog.Debug(sCatCheats[iIndex & 0x03]);
		}

		public void SetMultForCat(ButtonEvent e)
		{
			iIndex += 4;

			if (((iIndex & 0x14) == 0x14) || ((iIndex & 0x03) == 0x00))
			{
				iIndex &= 0x03;
			}

			PhantomLog.Debug(iCatCheats[iIndex >> 2] + "X");
		}
#endif
	}
}
