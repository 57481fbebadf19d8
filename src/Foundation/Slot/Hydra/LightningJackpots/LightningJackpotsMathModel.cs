/*
 * Extends the GIG math model for a main reel set (ID 0) and fifteen GIG reel sets, whose names are
 * registered as reel-probability keys in this order. The main set fills its 5x3 pay window from a
 * separate strip per cell and leaves stop generation to the base class; GIG sets do the reverse.
 * It also draws random plasma patterns from weight tables keyed by position and keeps them as
 * lists of grid cells.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation;
using P31.Foundation;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
    public class LightningJackpotsMathModel : GigMathModel
    {
		private string[] reelSetNames = new string[] {"Main", "LightningJackpots", "LightningLine","LightningDoubleJackpot","LightningTripleJackpot","MaximumLightning","LightningSevens",
														"LightningReels", "LightningSpins", "LightningWins", "WhiteLightning", "ThunderBolt", "SilverLining", "DoubleThunderBolt", "TripleThunderBolt", "MaxThunder" };
		private const int WINDOW_POS_COUNT = 15;
		private const string PATTERN_PREFIX = "Pattern_";
        private List<List<TypedSymbolPosition>> _plasmaGenerated = new List<List<TypedSymbolPosition>>();
        /// <summary>
        /// Cell IDs with a plasma weight table named PATTERN_PREFIX + ID; an ID is reel + row * 5,
        /// so 7 is reel 2, row 1.
        /// </summary>
        private int[] plasmaPosIds = { 0, 4, 7, 10, 14 };

        public LightningJackpotsMathModel()
        {
			for(int i = 0; i < reelSetNames.Length; i++){
				ReelProbKeys.Add(reelSetNames[i]);
			}
					
        	foreach (int posId in plasmaPosIds) {
				WeightKeys.Add(PATTERN_PREFIX+posId);	
			}   
        }

		public List<List<TypedSymbolPosition>> plasmaGenerated
		{
			get { return _plasmaGenerated; }
		}

		public PayWindow  CurrentWindow { get; set; }


		public override void InitMathVars()
		{
			base.InitMathVars();
			MultiData = (Loader as CombinationMathLoader).GetMultiPayoutData();
		}


		public override void SetSymbolsInPayWindow(PayWindow pPayWindow, int iReelSetID, int[] iReelStops) 
		{
			if(1 <= iReelSetID)
			{
				base.SetSymbolsInPayWindow(pPayWindow, iReelSetID, iReelStops);
			}
			else 
			{
				// Cell (reel i, row j) reads strip i + 5 * j. Adding the strip length before the
				// modulo keeps the index non-negative down to minus one length; for example, stop
				// 0, offset -1 and length 20 give 19.
				for(int i = 0; i < pPayWindow.Window.Length; i++)
				{
					int iOffset = PayLineConfigDataList[iReelSetID].GetPayWindowOffset()[i];
					for(int j = 0; j < pPayWindow.Window[i].Length; j++)
					{
						int iReelProbsLength    = ReelProbs[iReelSetID][i + 5 * j].Length;
						int iLocation           = (iReelStops[i + 5 * j] + iOffset + iReelProbsLength) % iReelProbsLength; 
						
						pPayWindow.Window[i][j] = ReelProbs[iReelSetID][i + 5 * j][iLocation];
					}
				}
			}
		}

		/// <summary>
		/// Bit i of bin selects cell i at reel i % 5, row i / 5, tagged with origin; only the low
		/// 15 bits count. For example, 33 sets bits 0 and 5, giving (0,0) and (0,1).
		/// </summary>
		private List<TypedSymbolPosition> GetPosListFromBinRep(int bin, int origin){
			List<TypedSymbolPosition> lst = new List<TypedSymbolPosition>();
			for(int i = 0; i < WINDOW_POS_COUNT; i++){
				if((bin >> i & 1) == 1){
					lst.Add(new TypedSymbolPosition(origin, i%5, i/5));
				}
			}
			return lst;
		}


		public override int[] SetReelStops(int iReelSet)
		{
			if(1 <= iReelSet) 
			{
				int iReelCount = ReelProbs[iReelSet].Length;
				int[] iReelStops = new int[iReelCount];

				// Cheated GIG spins skip random stops entirely.
				if(gigSpinCheated == true)
				{
					return GetCheatedReelStops(iReelSet);
				}
				for(int i = 0; i < iReelCount; i++)
				{
					iReelStops[i] = GetRandomStopForReel(iReelSet, i);
				}
				return iReelStops;
			}
			return base.SetReelStops(iReelSet);
		}

		public override void SetCheatedReels(int iReelSetID, int[][] iCheatStops)
		{
			SpinIsCheated = true;
			// For the main set, cheat stops are indexed [reel][row] per cell; GIG sets take only
			// the first stop of each of three reels.
			if(iReelSetID == 0){
				for(int i =0; i < WINDOW_POS_COUNT; i++){
					 CheatedReels[iReelSetID][i][0] = iCheatStops[i%5][i/5];
				}
			}
			else {
				for(int i = 0; i < 3; i++){
					 CheatedReels[iReelSetID][i][0] = iCheatStops[i][0];
				}
			}
			
		}

		public int[] GetPlasmaPositionIDs() {
			return plasmaPosIds;
		}

		/// <summary>
		/// iPos must be one of the plasma IDs so its weight table exists; each call appends another
		/// pattern list.
		/// </summary>
		public void AddToPlasmaGeneratedSymbolPosition(int iPos) {
			_plasmaGenerated.Add(GetPosListFromBinRep(GetWeightTable(PATTERN_PREFIX+iPos).GetWeightedRandomID(), iPos));
		}

    }
}
