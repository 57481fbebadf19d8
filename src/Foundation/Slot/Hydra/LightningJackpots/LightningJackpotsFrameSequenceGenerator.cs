/*
 * Builds the spin frames of a round from the math model and lets a forced result replace them.
 * SpinGenerator always spins reel set 0. If more than two distinct symbols from 10–24 appear in
 * that window, it adds one extra spin frame per such symbol and records every spun set in
 * ActiveSets. SetUpFrameSequenceForSpin keeps a clone of the primary sequence as CheatSequence,
 * which must be set before InterruptFrameSequence runs.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots{

	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class LightningJackpotsFrameSequenceGenerator : ContractedFrameSequenceGenerator
	{	
		public LightningJackpotsFrameSequenceGenerator(LightningJackpotsMathModel mathModel)
            : base(mathModel) {
			// The evaluator receives the model's multi data once, at construction.
			Evaluator.SetMultiData (MathModel.MultiData);
		}

		public override List<Frame> SpinGenerator(){
			 List<Frame> frameList = new List<Frame> (); //裡面只放SpinFrame
			 List<int> gigsInWindow = new List<int>();
            int gigSymCounts = 0;//the combination of gig in main/partial window

			(MathModel as LightningJackpotsMathModel).plasmaGenerated.Clear();
			MathModel.ActiveSets.Clear();
            MathModel.ActiveSets.Add(0);

			frameList.Add (SetupReelSpinFrame (MathModel.ActiveSets [MathModel.ActiveSets.Count - 1]));

			(MathModel as LightningJackpotsMathModel).CurrentWindow = (frameList [0] as SpinFrame).FramePayWindow;
			// Symbol ids 10–24 map to sets 1–15 via i - 10 + 1, so a window showing 10, 17 and 24
			// gives sets 1, 8 and 15. Each id counts once, however many times it appears.
			for(int i = 10; i <= 24; i++){
			
				if((MathModel as LightningJackpotsMathModel).CurrentWindow.GetSymbolCount(i) > 0){
					int iTempSet = i - 10 + 1;
					gigsInWindow.Add (iTempSet);
					gigSymCounts += 1;
				}
			
			}


			// At least three distinct ids are needed; with only two, no extra frame is added.
			if(gigSymCounts > 2){
				foreach (int i in gigsInWindow) {
					frameList.Add (SetupReelSpinFrame (i));
					MathModel.ActiveSets.Add (i);
				}
			}


			if ((MathModel as LightningJackpotsMathModel).CurrentWindow.GetSymbolCount (0) > 0) {
				int[][] window = (MathModel as LightningJackpotsMathModel).CurrentWindow.Window;

				foreach (int i in (MathModel as LightningJackpotsMathModel).GetPlasmaPositionIDs()) {
					// Position id i means reel i % 5 and row i / 5, so id 7 is reel 2, row 1. Only
					// positions already showing symbol 0 are recorded.
					if (window [i % 5] [i / 5] == 0) {
						(MathModel as LightningJackpotsMathModel).AddToPlasmaGeneratedSymbolPosition (i);
					}
				}

				// Every recorded plasma position is then written as symbol 0 in the window.
				foreach (List<TypedSymbolPosition> plasmaLists in (MathModel as LightningJackpotsMathModel).plasmaGenerated) {
					foreach (TypedSymbolPosition sPositions in plasmaLists) {
						window [sPositions.reel][sPositions.row] = 0;
					}
				}
			}
			return frameList;
		}

		public override FrameSequence InterruptFrameSequence(InterruptData id){
            (MathModel as LightningJackpotsMathModel).GigReelSetToCheat = id.type;

			if(MathModel.MultiData != null){
				Evaluator.SetPayoutDataFromMultiSource((MathModel as LightningJackpotsMathModel).GigReelSetToCheat);
			}
            // Frames picked by FindGigRelevantGigSpinResult are rebuilt by
            // ChangeStopsAndPayOnGigSet and then paid again. The result becomes both the primary
            // frames and the cheat sequence's frames.
            List<Frame> frames = (MathModel as LightningJackpotsMathModel).CheatSequence.ReplaceResults((MathModel as LightningJackpotsMathModel).FindGigRelevantGigSpinResult, ChangeStopsAndPayOnGigSet);

			frames = PayGenerator(frames);
			FrameSequence_Primary.Frames = frames;
            (MathModel as LightningJackpotsMathModel).CheatSequence.Frames = frames;
            return (MathModel as LightningJackpotsMathModel).CheatSequence;
		}

		/// <summary>
		/// Discards the given frame, spins a new one on the same reel set and sets up its result.
		/// </summary>
		private Frame ChangeStopsAndPayOnGigSet(Frame frame){
			frame = SetupReelSpinFrame ((frame as SpinFrame).ReelSetId);
			(frame as SpinFrame).SetupResult ();
			return frame;
		}

		//Controllers ==================================
		protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = default(List<Frame>)){
			base.SetUpFrameSequenceForSpin(bDoingFreeSpins, frames_Reference);
            (MathModel as LightningJackpotsMathModel).CheatSequence = FrameSequence_Primary.Clone();
        }
	}
}
