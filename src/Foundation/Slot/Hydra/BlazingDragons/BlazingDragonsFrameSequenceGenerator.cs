/*
 * Builds the frame sequences for this game's spins and for the GIG feature that can follow them.
 * GetNextFrameSequence resets the model's active reel sets to 0 for base spins or 1 for free
 * spins. SpinGenerator then appends one GIG reel set and spin frame per bonus symbol when more
 * than two land. SetUpFrameSequenceForSpin copies the primary sequence into the model's
 * CheatSequence, which InterruptFrameSequence later rebuilds on a requested GIG reel set, so an
 * interrupt needs a spin to have been set up first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
	public class BlazingDragonsFrameSequenceGenerator : ContractedFrameSequenceGenerator
	{
		public BlazingDragonsFrameSequenceGenerator(BlazingDragonsMathModel mathModel) : base(mathModel)
		{
			// The evaluator is wired to ask the math model which multi-data index belongs to a
			// reel set, and it is given the model's multi-data.
			Evaluator = new BlazingDragonsPayoutEvaluator(MathModel.Loader, MathModel.PayLineConfigDataList);
			Evaluator.MultiDataIndexForReelSetDelegate = new RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator.CombinationPayoutEvaluator.MultiDataIndexForReelSet
				((MathModel as BlazingDragonsMathModel).GetMultiDataIndexForReelSet);
			Evaluator.SetMultiData(MathModel.MultiData);
		}

		public override FrameSequence InterruptFrameSequence(InterruptData id)
		{
			(MathModel as BlazingDragonsMathModel).GigReelSetToCheat = id.type;

			if( MathModel.MultiData != null )
			{
				Evaluator.SetPayoutDataFromMultiSource((MathModel as BlazingDragonsMathModel).GigReelSetToCheat);
			}
			// Replace the SpinResult legs of the CheatSequence as well.
			List<Frame> result=(MathModel as BlazingDragonsMathModel).CheatSequence.ReplaceResults((MathModel as BlazingDragonsMathModel).FindGigRelevantGigSpinResult, ChangeStopsAndPayOnGigSet);
			result = PayGenerator(result);
			FrameSequence_Primary.Frames = result;
			(MathModel as BlazingDragonsMathModel).CheatSequence.Frames = result;
			return (MathModel as BlazingDragonsMathModel).CheatSequence;
		}

		private Frame ChangeStopsAndPayOnGigSet(Frame frame)
		{
			// Only the old frame's reel set id is kept; its stops and result are generated anew.
			frame = SetupReelSpinFrame((frame as SpinFrame).ReelSetId);
			(frame as SpinFrame).SetupResult();
			return frame;
		}

		protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = null)
		{
			base.SetUpFrameSequenceForSpin(bDoingFreeSpins, frames_Reference);

			 (MathModel as BlazingDragonsMathModel).CheatSequence = FrameSequence_Primary.Clone();
		}

		public override FrameSequence GetNextFrameSequence(bool bIsDoingFreeSpins, List<Frame> frames = null)
		{
			MathModel.ActiveSets.Clear();

			if( bIsDoingFreeSpins )
				MathModel.ActiveSets.Add(1);
			else
				MathModel.ActiveSets.Add(0);

			return base.GetNextFrameSequence(bIsDoingFreeSpins, frames);
		}
		public override List<Frame> SpinGenerator()
		{
			List<Frame> spinFrames = new List<Frame>();

			spinFrames.Add(SetupReelSpinFrame(MathModel.ActiveSets[0]));
			PayWindow window = (spinFrames[0] as SpinFrame).FramePayWindow;

			List<int> gigBonusReelStopsToResultIn = new List<int>();
			int bonusSymbolCount = 0;
			for(int i=0; i<window.Window.Length; ++i)
			{
				for(int j=0; j<window.Window[i].Length; ++j)
				{
					// Codes 9 to 13 add reel set i + 2, and code 14 adds set 7 + i. For example,
					// code 11 at outer index 2 adds set 4, and code 14 at index 0 adds set 7.
					// These codes sit at the same positions as the element and dragon mini-reel
					// names in the asset map's main symbol list.
					if(window.Window[i][j] >= 9 && window.Window[i][j] < 14)
					{
						int gig3LineFeatureForExtraGigSpinsReelSet = i + 2;
						gigBonusReelStopsToResultIn.Add(gig3LineFeatureForExtraGigSpinsReelSet);
						bonusSymbolCount++;
					}
					else if(window.Window[i][j] == 14)
					{
						int gig5LineFeatureForExtraGigSpinsReelSet = 7 + i;
						gigBonusReelStopsToResultIn.Add(gig5LineFeatureForExtraGigSpinsReelSet);
						bonusSymbolCount++;
					}
				}
			}

			// Three or more bonus symbols trigger the feature. Each one adds its own frame and
			// active set in scan order, so two on the same outer index add that set twice; with
			// two or fewer symbols, only the base frame is returned.
			if(bonusSymbolCount > 2)
			{
				(MathModel as BlazingDragonsMathModel).SetGIGBonusWillTriggerOnThisSpin(true);

				foreach(int set in gigBonusReelStopsToResultIn)
				{
					spinFrames.Add(SetupReelSpinFrame(set));
					MathModel.ActiveSets.Add(set);
				}
			}
			else
				(MathModel as BlazingDragonsMathModel).SetGIGBonusWillTriggerOnThisSpin(false);

			return spinFrames;
		}
	}
}
