/*
 * Builds each spin's frames for this game. Before a sequence is generated, the math model picks
 * this spin's wheel outcome. Pay generation then adjusts the second frame's last reel and scores
 * the frames. If the first frame's line pays include symbol 12, the first frame's window is
 * rewritten through the math model's on-reel feature, and both frames are scored again.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using NorbeLia.Janus;


namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	public class GameOfLifePayDayFrameSequenceGenerator : ContractedFrameSequenceGenerator
	{
		public GameOfLifePayDayFrameSequenceGenerator( GameOfLifePayDayMathModel mathModel ) : base( mathModel ) { }

		/// <summary>
		/// The wheel outcome has to be stored before the base generator builds frames, because
		/// PayGenerator may apply it through ChangeReelsForOnReelFeatures.
		/// </summary>
		public override FrameSequence GetNextFrameSequence( bool bIsDoingFreeSpins, List<Frame> frames = null )
		{
			(MathModel as GameOfLifePayDayMathModel).SetWheelOutcomeInMathModel();
			return base.GetNextFrameSequence( bIsDoingFreeSpins, frames );
		}

		public override List<Frame> PayGenerator( List<Frame> framesIn )
		{
			List<Frame> framesOut = new List<Frame>();
			List<Frame> testOut = SafeguardWatermarks( framesIn );
			// first pass pay generation
			testOut = base.PayGenerator( testOut );
			
			if ( (MathModel as GameOfLifePayDayMathModel).HasWheelTriggered( testOut ) )
			{
				// The rewritten first frame and the unchanged second frame are rescored from
				// scratch, so pays reflect the edited window.
				framesOut.Add( (MathModel as GameOfLifePayDayMathModel).ChangeReelsForOnReelFeatures( testOut[0] ) );
				framesOut.Add( testOut[1] );
				return base.PayGenerator( framesOut );
			}
			return base.PayGenerator( testOut );
		}

		/// <summary>
		/// Compares reel index 4 of frame 0 with a clone of frame 1's window. At the first row
		/// where frame 0 shows 13 and frame 1 shows 17, frame 1's stop on that reel advances by one
		/// and wraps at the strip length; for example, a stop of 39 on a 40-entry strip becomes 0.
		/// The clone is then refilled from the stops and assigned to frame 1. The returned list is
		/// framesIn itself, edited in place.
		/// </summary>
		private List<Frame> SafeguardWatermarks( List<Frame> framesIn )
		{

			PayWindow origPW = (framesIn[0] as SpinFrame).FramePayWindow;
			PayWindow newPW = (framesIn[1] as SpinFrame).FramePayWindow.Clone();
			List<Frame> testOut = framesIn;
			int iLastReel = 4;
			int reelSet = (testOut[1] as SpinFrame).ReelSetId;
			for ( int j = 0; j < origPW.Window[iLastReel].Length; j++ )
			{
				if ( origPW.Window[iLastReel][j] == 13 && newPW.Window[iLastReel][j] == 17 ) // Career
				{
					(testOut[1] as SpinFrame).ReelStops[iLastReel]
					    = ( (testOut[1] as SpinFrame).ReelStops[iLastReel] + 1 )
					    % MathModel.GetReelProbsForSet( reelSet )[iLastReel].Length; // Cycle up one row to fix it
					break;
				}
			}
			MathModel.SetSymbolsInPayWindow( newPW, reelSet, (testOut[1] as SpinFrame).ReelStops );
			(testOut[1] as SpinFrame).FramePayWindow = newPW;
			return testOut;
		}
		
	}
}
