using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	/* ------------------------------------------------------------------------------------ 
	 * CLASS:  AlohaIslandHDMathModel: inherits general form random outcomes and clump restitution
	 * PURPOSE: maintains the rules, and phantom definitions
	 * ------------------------------------------------------------------------------------ */
	[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
	public class AlohaIslandHDMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN = "Main";

		// MEMBERS: ---------------------------------------------
		private int iWildReelID;
		private int iForceWildReelID = -1;

		// FUNCTIONS: -------------------------------------------

	    public AlohaIslandHDMathModel()
		{
			ReelProbKeys.Add(STR_CONST_MAIN);
		}

		public int GetForceWildReelID()
		{
			return iForceWildReelID;
		}

		public void SetForceWildReelID ( int iReelID )
		{
			iForceWildReelID = iReelID;       
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// A forced reel ID of zero or more replaces the random choice; -1 means no forcing.
			iWildReelID = iForceWildReelID >= 0 ? iForceWildReelID : GetReelIDThatShouldTurnWild();

			// Returns null because the wild choice is only stored in iWildReelID and then read by
			// GetMysteryReplacementSymbol.
			return null;

		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Every position on the chosen wild reel becomes symbol 0; all other reels keep their
			// clump index.
			return iReel == iWildReelID? 0 : iClumpIndex;
		}

		public int GetReelIDThatShouldTurnWild()
		{
			// Picks the wild reel for the spin, using the range the random singleton's IntRange
			// takes for 0 and 5.
			return SDRandomSingleton.Instance.IntRange(0, 5);
		}

	}
}
