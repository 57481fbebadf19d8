/*
 * Builds spin results for TwinFireHD. After the base spin, it checks the first frame for bonus
 * symbols and, when enough appear, runs a second base spin on the matching bonus reel sets and
 * appends those frames. The shared math model's ActiveSets list is rewritten before each base
 * SpinGenerator call: to the current reel set for the main spin and to the bonus sets for the
 * bonus spin. A clone of the primary sequence is kept in the model as CheatSequence, which
 * InterruptFrameSequence regenerates on a forced reel set and then repays.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using Direct2RealLib;

namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD {
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class TwinFireHDFrameSequenceGenerator : ContractedFrameSequenceGenerator {
    public TwinFireHDFrameSequenceGenerator (TwinFireHDMathModel mathModel) : base(mathModel) {
    }
    protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = null) {
      base.SetUpFrameSequenceForSpin (bDoingFreeSpins, frames_Reference);
      ((TwinFireHDMathModel)MathModel).CheatSequence = FrameSequence_Primary.Clone ();
    }
    public override List<Frame> SpinGenerator() {
      ((TwinFireHDMathModel)MathModel).ActiveSets.Clear ();
      ((TwinFireHDMathModel)this.MathModel).ActiveSets.Add (((TwinFireHDMathModel)this.MathModel).GetActiveReelSet ());
      List<Frame> spinFrames = base.SpinGenerator ();
      return DoBonusLogic (spinFrames);
    }
    protected List<Frame> DoBonusLogic(List<Frame> spinFramesIn)
    {
      List<Frame> frames = new List<Frame>();
      List<int> diffs = new List<int> ();
      int total = 0;
      ((TwinFireHDMathModel)MathModel).ActiveSets.Clear();
      frames.Add(spinFramesIn[0]);
      // Symbol ids 9 to 13 each map to reel set id-9+2, that is sets 2 to 6, while sets 0 and 1
      // are the main and free sets. Example: symbols 9, 11 and 13 present give total 3 and sets 2,
      // 4 and 6.
      for(int i = 9; i < 14; i++)
      {
        if(0 < ((SpinFrame)spinFramesIn[0]).FramePayWindow.GetSymbolCount(i))
        {
          int b_idx = (i-9)+2;
          diffs.Add(b_idx);
          total++;
        }
      }
      List<Frame> list_frames = new List<Frame>();
      // At least three distinct bonus symbols are needed; with two or fewer, the result is just
      // the first spin frame.
      if(2 < total) {
        foreach(int id in diffs){
          ((TwinFireHDMathModel)MathModel).ActiveSets.Add(id);
        }
        list_frames = base.SpinGenerator();
      }
      ((TwinFireHDMathModel)MathModel).ActiveSets.Insert(0, ((TwinFireHDMathModel)MathModel).GetActiveReelSet());
      if(list_frames.Count > 0) frames.AddRange(list_frames);
      ((TwinFireHDMathModel)MathModel).SetFreeSpinCountBasedOnFrame((SpinFrame)frames[0]);
      return frames;
    }
    public override FrameSequence InterruptFrameSequence (InterruptData id) {
      ((TwinFireHDMathModel)MathModel).GigReelSetToCheat = id.type;
      if (this.MathModel.MultiData != null) {
        Evaluator.SetPayoutDataFromMultiSource (((TwinFireHDMathModel)MathModel).GigReelSetToCheat);
      }
      // Each relevant frame is rebuilt on its own reel set id. For sets 2 and above, SetReelStops
      // returns cheated stops when the model's gig cheat flag is on. The whole list is then
      // repaid.
      List<Frame> new_frames = ((TwinFireHDMathModel)MathModel).CheatSequence.ReplaceResults (
        ((TwinFireHDMathModel)MathModel).FindGigRelevantGigSpinResult,
        ChangeStopsAndPayOnGigSet
      );
      new_frames = PayGenerator (new_frames);

      // Both sequences get the same new frame list, so the primary and cheat sequences stay in
      // agreement.
      FrameSequence_Primary.Frames = new_frames;
      ((TwinFireHDMathModel)MathModel).CheatSequence.Frames = new_frames;
      return ((TwinFireHDMathModel)MathModel).CheatSequence;
    }
    private Frame ChangeStopsAndPayOnGigSet(Frame frame) {
      frame = this.SetupReelSpinFrame (((SpinFrame)frame).ReelSetId);
      ((SpinFrame)frame).SetupResult ();
      return frame;
    }
  }
}
