/*
 * Supplies random outcomes from named weight and value tables: reel stops, the wheel bonus
 * sequence and progressive awards. The constructor registers every table key the methods later
 * read. Wheel prizes accumulate in a list that only ClearWheelSequence empties, so results from
 * earlier calls stay until it is cleared.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD
{
	public class CherryRedHDMathModel : HydraPhantomMathModel
	{
		
		private PhantomPrizeList<CherryRedWheelPrize> _pplSpinSequence;
		private PhantomPrizeList<PhantomPrize> _pplProgressivePrizes;
		private const string REEL_WEIGHT_PREFIX = "Reel_Weights_R_";
		private const string WHEEL_WEIGHTS = "Wheel_Weights";
		private const string PROG_PREFIX = "Prog_";
		private const string FREE_GAMES = "Free_Games";
		private const string MULT = "Mult";
		private const string CREDITS = "Credits";
		private const int DUMMY_WHEEL_STOP = -1;
		private const int REEL_COUNT = 5;
		private const int PROG_COUNT = 3;
		private const int PROG_PRIZE_COUNT = 3;
		private bool[] bCheatProgressive;
		
		private int iCheatWheelStop = DUMMY_WHEEL_STOP;
		
		public CherryRedHDMathModel() : base()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Main");
			for( int i = 0; i < REEL_COUNT; i++ )
			{
				WeightKeys.Add(REEL_WEIGHT_PREFIX + i);
			}
			
			WeightKeys.Add(WHEEL_WEIGHTS);
			
			for( int i = 0; i < PROG_COUNT; i++ )
			{
				WeightKeys.Add(PROG_PREFIX + i);
				ValueKeys.Add(PROG_PREFIX + i);
			}
			
			ValueKeys.Add(FREE_GAMES);
			ValueKeys.Add(MULT);
			ValueKeys.Add(CREDITS);
			
			_pplSpinSequence = new PhantomPrizeList<CherryRedWheelPrize>();
			_pplProgressivePrizes = new PhantomPrizeList<PhantomPrize>();
		}
		
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			int iStopOffset = -2;
			
			int iProb = GetWeightTable(REEL_WEIGHT_PREFIX + iReel).GetWeightedRandomID();
			int iReelProbCount = ReelProbs[iReelSetId][iReel].Length;
			
			// Shifts the weighted id back two positions with wrap-around: with 20 entries, id 5
			// gives stop 3 and id 0 gives stop 18.
			return (iProb + iStopOffset + iReelProbCount) % iReelProbCount;
		}
		
		public CherryRedWheelPrize SetWheelSequence()
		{	
			int iCredits = 0;
			int iTotalCredits = 0;
			
			CherryRedWheelPrize newWheelPrize;
			
			do 
			{
				int stop;
				
				if( iCheatWheelStop == DUMMY_WHEEL_STOP )
				{
					stop = GetWeightTable(WHEEL_WEIGHTS).GetWeightedRandomID();
				}
				else
				{
					stop = iCheatWheelStop;
					
					// A forced stop stays in effect across calls unless it is 7, which is cleared
					// after one use.
					if( iCheatWheelStop == 7 )
						iCheatWheelStop = DUMMY_WHEEL_STOP;
				}
				
				iTotalCredits += iCredits = GetArrayListValueAt(CREDITS, stop);
				
				newWheelPrize = new CherryRedWheelPrize( iCredits, stop, GetArrayListValueAt(FREE_GAMES, stop), GetArrayListValueAt(MULT, stop));
				
				_pplSpinSequence.Add(newWheelPrize);
				
			} while( iCredits == 10 );
			
			// The summary has the total credits and no stop, with the free games and multiplier of
			// the last spin only.
			return new CherryRedWheelPrize( iTotalCredits, DUMMY_WHEEL_STOP, newWheelPrize.iFreeGames, newWheelPrize.iMult );
		}
		
		public PhantomPrizeList<CherryRedWheelPrize> GetWheelSequence()
		{
			return _pplSpinSequence.Clone();
		}
		
		public void ClearWheelSequence()
		{
			_pplSpinSequence.Clear();
		}
		
		public void EnableCheatWheelStop( int wheelStop )
		{
			iCheatWheelStop = wheelStop;
		}
		
		public void EnableProgCheat( bool[] bProgToCheat )
		{
			bCheatProgressive = bProgToCheat;
		}
		
		public PhantomPrizeList<PhantomPrize> GetProgressivePrizeList()
		{
			_pplProgressivePrizes.Clear();
			
			for( int i = 0; i < PROG_COUNT; i++ )
			{
				// Progressive i is awarded when its weight table yields id 1 or its flag from
				// EnableProgCheat is set. Its prize is the first value under Prog_i.
				if( GetWeightTable(PROG_PREFIX + i).GetWeightedRandomID() == 1 || bCheatProgressive[i] )
					_pplProgressivePrizes.Add( new PhantomPrize( GetArrayListValueAt(PROG_PREFIX + i, 0) ) );
			}
			
			return _pplProgressivePrizes.Clone();
		}
	}
}
