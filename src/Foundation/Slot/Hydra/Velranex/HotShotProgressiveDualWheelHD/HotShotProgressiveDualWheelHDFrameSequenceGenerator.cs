/*
 * Builds the frame list for one spin: a reel spin frame for the base or free spin reel set, plus
 * one frame per GIG reel set when at least three different logo symbols land. It records which
 * reel sets are active in the math model, with index k matching frame k. After each spin setup it
 * keeps a clone of the primary sequence in the math model. InterruptFrameSequence later rebuilds
 * the matching frames of that clone on the reel set named by the interrupt, reprices them, and
 * shares the new list with the primary sequence.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD
{
	/// <summary>
	/// Hot shot progressive frame sequence generator.
	/// </summary>
	public class HotShotProgressiveDualWheelHDFrameSequenceGenerator : ContractedFrameSequenceGenerator
	{
        /// <summary>
        /// Set on each SetUpFrameSequenceForSpin call; picks reel set 1 for free spins and 0
        /// otherwise.
        /// </summary>
        private bool _bDoingFreeSpins;

        // Constructor

        public HotShotProgressiveDualWheelHDFrameSequenceGenerator(HotShotProgressiveDualWheelHDMathModel mathModel) : base(mathModel)
		{
		}

		/// <summary>
		/// Creates a sequence of Spin Frames that constitute one Spin presentation.
		/// </summary>
		/// <returns>The generator.</returns>
		public override List<Frame> SpinGenerator()
		{
			List<Frame> frames = new List<Frame>();
			List<int> gigsPresent = new List<int>();
			int sets = 0;

            // Clearing first keeps ActiveSets in step with frames: entry k names the reel set of
            // frame k.
            MathModel.ActiveSets.Clear();
            MathModel.ActiveSets.Add(_bDoingFreeSpins ? 1 : 0);
            frames.Add(SetupReelSpinFrame(MathModel.ActiveSets[0]));

            // Symbol ids 8 to 12 map to sets 2 to 6, so 8 gives set 2 and 12 gives set 6. Each id
            // counts once, however many copies land.
            for (int i = 8; i < 13; i++)
            {
                if (0 < (frames[0] as SpinFrame).FramePayWindow.GetSymbolCount(i))
                {
                    int set = ((i - 8) + 2);
                    gigsPresent.Add(set);
                    sets++;
                }
            }
            // Needs three or more distinct ids: for example 8, 10 and 11 add frames for sets 2, 4
            // and 5, while only two ids add nothing.
            if (2 < sets) 
            {
                foreach (int setID in gigsPresent)
                {
                    frames.Add(SetupReelSpinFrame(setID));
                    MathModel.ActiveSets.Add(setID);
                }
            }
            return frames;
		}

        // Override

        protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = null)
        {
            // The flag is stored before the base call runs.
            base.SetUpFrameSequenceForSpin(_bDoingFreeSpins = bDoingFreeSpins, frames_Reference);

            (MathModel as HotShotProgressiveDualWheelHDMathModel).CheatSequence = FrameSequence_Primary.Clone();
        }

		public override FrameSequence InterruptFrameSequence(InterruptData id)
		{
            (MathModel as HotShotProgressiveDualWheelHDMathModel).GigReelSetToCheat = id.type;
            
            if (MathModel.MultiData != null)
            {
                // Switches payout data to the chosen set only when multi-source data exists.
                Evaluator.SetPayoutDataFromMultiSource((MathModel as HotShotProgressiveDualWheelHDMathModel).GigReelSetToCheat);
            }

            // Frames matched by FindGigRelevantGigSpinResult are rebuilt by
            // ChangeStopsAndPayOnGigSet; pays are then recomputed, and one list is shared by both
            // sequences.
            List<Frame> _newResults = (MathModel as HotShotProgressiveDualWheelHDMathModel).CheatSequence.ReplaceResults((MathModel as HotShotProgressiveDualWheelHDMathModel).FindGigRelevantGigSpinResult, ChangeStopsAndPayOnGigSet);
            _newResults = PayGenerator(_newResults);
            FrameSequence_Primary.Frames = _newResults;
            (MathModel as HotShotProgressiveDualWheelHDMathModel).CheatSequence.Frames = _newResults;

            return (MathModel as HotShotProgressiveDualWheelHDMathModel).CheatSequence;
		}

        private Frame ChangeStopsAndPayOnGigSet(Frame frame)
        {
            // Discards the incoming frame and builds a fresh one on the same reel set.
            frame = SetupReelSpinFrame((frame as SpinFrame).ReelSetId);
            (frame as SpinFrame).SetupResult();

            return frame;
        }
	}
}
