/*
 * Interprets a contracted frame sequence that is handed out whole rather than frame by frame.
 * GetNextFrames returns the entire frame list, IsInterpreting always reports false, spin pay
 * results are 0, and the cheat and additional-frame methods throw NotImplementedException.
 * Instead, interrupt data rebuilds the sequence through ModifyFrameSequenceForSpin, and the
 * initialize and deinitialize methods set and clear the cheated flag on a GigMathModel.
 */
using Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class ContractedSlotGameInterpreter : SlotGameInterpreter
    {
        protected ContractedFrameSequenceGenerator SequenceGenerator { get; set; }

        public ContractedSlotGameInterpreter(ContractedFrameSequenceGenerator frameSequenceGenerator)
            : base(frameSequenceGenerator)
        {
            SequenceGenerator = frameSequenceGenerator;
        }

        /// <summary>
        /// Contracted frame sequence generators cannot be modified.
        /// </summary>
        public override bool HasModifiedSpin
        {
            get { return false; }
        }

        public override List<Frame> GetNextFrames()
        {
            // The returned list is this interpreter's own Frames, so callers see later changes
            // made by ModifyFrameSequenceForSpin.
            return Frames;
        }

        /// <summary>
        /// Contracted frame sequence generators only have one frame sequence, of arbitrary size, so it never finishes.
        /// </summary>
        public override bool IsInterpreting()
        {
            return false;
        }

        protected override long GetSpinPayResult(Frame frame)
        {
            return 0;
        }

        public List<Frame> ModifyFrameSequenceForSpin(InterruptData interruptData, PhantomMathModel mathModel)
        {
            FrameSequence frameSequence = (this.SequenceGenerator as ContractedFrameSequenceGenerator).InterruptFrameSequence(interruptData);
            // Frames is emptied and refilled in place rather than replaced, so references obtained
            // earlier show the new frames.
            Frames.Clear();
            Frames.AddRange(frameSequence.Frames);
            return Frames;
        }

        public void InitializeFrameSequenceModification(InterruptData interruptData, PhantomMathModel mathModel)
        {
            // Any other math model is left unchanged.
            if (mathModel is GigMathModel)
            {
                (mathModel as GigMathModel).SetGigSpinCheated(true);
            }
        }

        public void DeinitializeFrameSequenceModification(InterruptData interruptData, PhantomMathModel mathModel)
        {
            if (mathModel is GigMathModel)
            {
                (mathModel as GigMathModel).SetGigSpinCheated(false);
            }
        }


        public override void Cheat(params object[] args)
        {
            throw new NotImplementedException("ContractedSlotGameInterpreter does not support the cheat method");
        }

        public override void CreateAdditionalFrames(bool IsDoingFreeSpins, params object[] args)
        {
            throw new NotImplementedException("ContractedSlotGameInterpreter does not support the create additional frames method");
        }
    }
}
