/*
 * An abstract base that holds the frames produced by a FrameSequenceGenerator, the index of the
 * frame being processed, the modified frames, and the total win scaled by BetPerLine. Several
 * methods simply forward to the generator. SetFrameSequence loads frames, either by re-reading the
 * current sequence or by requesting the next one. ModifyFrameSequence marks the current frame as
 * modified, swaps in a new sequence and keeps the current index. Subclasses decide how frames are
 * handed out and when interpretation is done.
 */
using System.Collections.Generic;
using System.Text;

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    /// <summary>
    /// Base Implementation of Slot Game Interpreter
    /// </summary>
    public abstract class SlotGameInterpreter : Interpreter<InterpreterSpinData>
    {
        protected FrameSequenceGenerator SequenceGenerator { get; private set; }
        protected virtual List<Frame> Frames { get; private set; }
        protected virtual int CurrentFrameIndex { get; set; }
        /// <summary>
        /// Passed to the generator when the next sequence is requested; clearing and
        /// ResetSpinBasedVariables set it back to null.
        /// </summary>
        public virtual List<Frame> ModifiedFrames { get; protected set; }
        public virtual long TotalWinAmount { get; protected set; }
        public virtual long BetPerLine { get; set; }
        public abstract bool HasModifiedSpin { get; }

        protected SlotGameInterpreter(FrameSequenceGenerator sequenceGenerator)
        {
            Frames = new List<Frame>();
            SequenceGenerator = sequenceGenerator;
        }

        public int[][] GetReelProbs(int iReelSetID)
        {
            return SequenceGenerator.GetReelSetProbs(iReelSetID);
        }

        public void SetAnalyticsData(HydraSlotAnalytics analytics)
        {
            SequenceGenerator.SetAnalyticsData(analytics);
        }

        public void DispatchAnalyticsData()
        {
            SequenceGenerator.DispatchAnalyticsData();
        }

        public void HandleSpinStarted(SlotEvent e)
        {
            SequenceGenerator.HandleSpinStarted(e);
        }

        public void HandleSpinEnded(SlotEvent e)
        {
            SequenceGenerator.HandleSpinEnded(e);
        }

        public int GetNumberOfFreeSpinsAwarded(int iNumberBonusSymbols, bool bGetRetriggerSpinsAwarded)
        {
            return SequenceGenerator.GetNumberFreeSpinsAwarded(iNumberBonusSymbols, bGetRetriggerSpinsAwarded);
        }

        public abstract bool IsInterpreting();

        public abstract List<Frame> GetNextFrames();

        /// <summary>
        /// With bUpdateSequence, the frame list is cleared and the generator's current sequence is
        /// re-read, with its TotalPay zeroed and then re-accumulated. Otherwise the next sequence
        /// is requested and its frames are appended to the list without clearing it.
        /// </summary>
        public virtual void SetFrameSequence(bool bIsDoingFreeSpins, bool bUpdateSequence = false)
        {
            FrameSequence frameSequence = null;
            if (bUpdateSequence)
            {
                Frames.Clear();
                frameSequence = SequenceGenerator.GetFrameSequence();
                frameSequence.TotalPay = 0;
                frameSequence.AccumulatePays();
            }
            else
            {
                if (IsInterpreting())
                {
                    // The warning is only logged; the new sequence is still fetched.
                    PhantomLog.Warning("Requesting to interpret frames when previous interpretation is not complete");
                }

                frameSequence = SequenceGenerator.GetNextFrameSequence(bIsDoingFreeSpins, ModifiedFrames);
            }

            Frames.AddRange(frameSequence.Frames);
            // The total comes from the generator multiplied by BetPerLine, not from summing the
            // stored frames.
            TotalWinAmount = GetTotalPayResultFromFrameSequence();
        }

        public virtual void ModifyFrameSequence(bool bIsDoingFreeSpins)
        {
            // The current frame is marked as modified before the replacement sequence is
            // requested.
            SequenceGenerator.SetFrameModified(CurrentFrameIndex);
            FrameSequence modifiedFrames = SequenceGenerator.GetNextFrameSequence(bIsDoingFreeSpins, ModifiedFrames);
            // Clearing resets CurrentFrameIndex to 0, so it is saved here and restored.
            // Interpretation then resumes at the same position within the replacement frames.
            // Passing false keeps the generator's own sequence.
            int iCurrentFrameIndex = CurrentFrameIndex;
            ClearFrameSequenceData(false);
            CurrentFrameIndex = iCurrentFrameIndex;
            Frames.AddRange(modifiedFrames.Frames);
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            CurrentFrameIndex = 0;
            ModifiedFrames = null;
            Frames.Clear();

            if (bClearFrameSequenceGenerator)
            {
                SequenceGenerator.ClearFrameSequence();
            }
        }

        public bool CanSubmitSpin()
        {
            // Only the last frame is checked, and Frames must not be empty.
            return !Frames[Frames.Count - 1].RequireUserChoice;
        }

        public abstract void Cheat(params object[] args);
        public virtual void ResetSpinBasedVariables(bool bIsDoingFreeSpins)
        {
            SequenceGenerator.ResetSpinBasedVariables(bIsDoingFreeSpins);
            ModifiedFrames = null;
        }

        protected virtual long GetSpinPayResult(Frame frame)
        {
            SpinFrame spinFrame = frame as SpinFrame;
            if (spinFrame != null)
            {
                return spinFrame.TotalPay;
            }

            // For a frame that is not a SpinFrame, a warning is logged and 0 is returned.
            PhantomLog.Warning("Spin total pay modification cannot be recalculated");
            return 0;
        }

        public virtual long GetTotalWinForSpin()
        {
            long lTotalWin = 0;
            int iFrameIndex = CurrentFrameIndex;

            // Adds up TotalPay from the current frame onward and stops before the next
            // FreeSpinFrame. The current frame is always counted, even if it is itself a
            // FreeSpinFrame. Example: pays 10 and 5 followed by a FreeSpinFrame paying 8 give 15 ×
            // BetPerLine. The frame at CurrentFrameIndex must exist.
            do
            {
                lTotalWin += Frames[iFrameIndex].TotalPay;
            } while (++iFrameIndex < Frames.Count && !(Frames[iFrameIndex] is FreeSpinFrame));

            return lTotalWin * BetPerLine;
        }

        public virtual long GetTotalPayResultFromFrameSequence()
        {
            return SequenceGenerator.GetTotalPay() * BetPerLine;
        }

        public abstract void CreateAdditionalFrames(bool IsDoingFreeSpins, params object[] args);

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append(string.Format("[Interpreter Data] TotalWinAmount:{0} CurrentFrameIndex:{1}\n", TotalWinAmount, CurrentFrameIndex));

            foreach (Frame frame in Frames)
            {
                strBuilder.AppendLine();
                frame.ToString(strBuilder, BetPerLine);
            }

            // Modified frames are printed only when the subclass's HasModifiedSpin is true.
            if (HasModifiedSpin)
            {
                strBuilder.Append("[Modified Frames]");
                foreach (Frame modifiedFrame in ModifiedFrames)
                {
                    strBuilder.AppendLine();
                    modifiedFrame.ToString(strBuilder, BetPerLine);
                }
            }

            return strBuilder.ToString();
        }
    }
}
