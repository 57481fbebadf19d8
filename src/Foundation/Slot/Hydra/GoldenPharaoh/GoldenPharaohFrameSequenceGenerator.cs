/*
 * Builds each spin's frame sequence for a slot math model with a bonus that needs three or more of
 * symbol value 15. GetNextFrameSequence makes reel set 1 (free spins) or 0 the only active set
 * before the base class runs. SpinGenerator spins that set and, on a trigger, adds one extra spin
 * frame per hit. After setup, a clone of the primary sequence is kept on the model as
 * CheatSequence. InterruptFrameSequence later reworks that clone and writes its frames back to
 * both sequences.
 */
using RENNOTIA.Foundation.Slot.MathFoundation;
using RENNOTIA.Foundation.Slot.MathFoundation.Unity;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    [Il2CppSetOption (Option.NullChecks, false)]
    [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption (Option.DivideByZeroChecks, false)]
    public class GoldenPharaohFrameSequenceGenerator : ContractedFrameSequenceGenerator{

        public GoldenPharaohFrameSequenceGenerator(GoldenPharaohMathModel mathModel) : base(mathModel)
        {
            // The delegate is assigned before SetMultiData is called.
            Evaluator = new GoldenPharaohPayoutEvaluator(MathModel.Loader, MathModel.PayLineConfigDataList);
            Evaluator.MultiDataIndexForReelSetDelegate = ((MathModel as GoldenPharaohMathModel).GetMultiDataIndexForReelSet);
            Evaluator.SetMultiData(MathModel.MultiData);
        }

        protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, System.Collections.Generic.List<Frame> frames_Reference = null)
        {
            base.SetUpFrameSequenceForSpin(bDoingFreeSpins, frames_Reference);
            (MathModel as GoldenPharaohMathModel).CheatSequence = FrameSequence_Primary.Clone();
        }

        public override FrameSequence GetNextFrameSequence(bool bIsDoingFreeSpins, System.Collections.Generic.List<Frame> frames = null) {
            // Cleared so that index 0 holds this sequence's base set; SpinGenerator reads index 0
            // and appends trigger sets after it.
            MathModel.ActiveSets.Clear();
            if (bIsDoingFreeSpins) {
                MathModel.ActiveSets.Add(1);
            } else {
                MathModel.ActiveSets.Add(0);
            }

            return base.GetNextFrameSequence(bIsDoingFreeSpins, frames);
        }

        public override System.Collections.Generic.List<Frame> SpinGenerator()
        {
			System.Collections.Generic.List<Frame> spinFrames = new System.Collections.Generic.List<Frame>();

            spinFrames.Add(SetupReelSpinFrame(MathModel.ActiveSets[0]));
			PayWindow currentWindow = (spinFrames[0] as SpinFrame).FramePayWindow;

            System.Collections.Generic.List<int> CheatReelSetIDs = new System.Collections.Generic.List<int> ();
			int count3s = 0;

			int y;
            for(int i = 0; i < currentWindow.Window.Length; i++) {
                for(int j = 0; j < currentWindow.Window[i].Length; j++) {
                    if(currentWindow.Window[i][j] == 15) {  
                        // The reel set is the outer window index plus two. Hits at [0][2], [2][1]
                        // and [4][0] give sets 2, 4 and 6. Two hits with the same outer index add
                        // that set twice.
                        y = i + 2;
                        CheatReelSetIDs.Add (y);
						count3s++;
                    }
                }
            }

            // Below three hits, no extra frames are added and the bonus flag is cleared.
            if(count3s >= 3) {
				(MathModel as GoldenPharaohMathModel).SetGIGBonusWillTriggerOnThisSpin(true);
				foreach(int CheatReelSetID in CheatReelSetIDs) {
					spinFrames.Add(SetupReelSpinFrame(CheatReelSetID));
					MathModel.ActiveSets.Add(CheatReelSetID);
				}
			}
            else {
				(MathModel as GoldenPharaohMathModel).SetGIGBonusWillTriggerOnThisSpin(false);
            }

			return spinFrames;
        }

        public override FrameSequence InterruptFrameSequence(InterruptData id)
        {
			(MathModel as GoldenPharaohMathModel).GigReelSetToCheat = id.type;

            // Payout data is switched only when the model has multi data.
            if (MathModel.MultiData != null) {
                Evaluator.SetPayoutDataFromMultiSource((MathModel as GoldenPharaohMathModel).GigReelSetToCheat);
            }
			System.Collections.Generic.List<Frame> frames = (MathModel as GoldenPharaohMathModel).CheatSequence.ReplaceResults(
					(MathModel as GoldenPharaohMathModel).FindGigRelevantGigSpinResult, ChangeStopsAndPayOnGigSet);

            // Pays are recomputed after the replacement, and the result is shared by both
            // sequences.
            frames = PayGenerator(frames);
            this.FrameSequence_Primary.Frames = frames;
			(MathModel as GoldenPharaohMathModel).CheatSequence.Frames = frames;
            return (MathModel as GoldenPharaohMathModel).CheatSequence;
        }

        private Frame ChangeStopsAndPayOnGigSet(Frame frame) {
            // Rebuilds the frame from scratch on its own ReelSetId, dropping the old stops and
            // results.
            frame = SetupReelSpinFrame((frame as SpinFrame).ReelSetId);
            (frame as SpinFrame).SetupResult();
            return frame;
        }
    }
}
