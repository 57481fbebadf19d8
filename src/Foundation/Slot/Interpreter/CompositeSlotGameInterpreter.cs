/*
 * Drives a slot game whose frame sequence comes from a composite generator and is read through
 * component interpreters registered by frame type. Each component sees every frame in
 * InterpretFrames and handles its own types, and GetNextFrames uses the current frame's type to
 * decide how many frames to hand out. Cheat sends reel-stop edits to the component for the
 * upcoming frame, and HasModifiedSpin reports whether any component has written such edits. Spin
 * resets and sequence clears go to every component after the base class has handled them.
 */
using RENNOTIA.Foundation.Slot.Interpreter.Components;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class CompositeSlotGameInterpreter : SlotGameInterpreter
    {
        private readonly Dictionary<int, ComponentInterpreter<InterpreterSpinData>> _components;
        private readonly List<int[]> _iPayWindowSize;

        protected CompositeFrameSequenceGenerator SequenceGenerator { get; set; }

        /// <summary>
        /// Only the directly registered components are checked, not any children they hold.
        /// </summary>
        public override bool HasModifiedSpin
        {
            get
            {
                foreach (ComponentInterpreter<InterpreterSpinData> interpreter in _components.Values)
                {
                    if (interpreter.IsModified)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public CompositeSlotGameInterpreter(CompositeFrameSequenceGenerator frameSequenceGenerator,
                                            bool bUsesLinePays,
                                            bool bUsesScatterPays,
                                            bool bUsesPatternPays,
                                            bool bUsesAnywayPays)
            : base(frameSequenceGenerator)
        {
            _components = new Dictionary<int, ComponentInterpreter<InterpreterSpinData>>();

            List<PaylineConfigData> paylineConfigDatas = frameSequenceGenerator.GetPayLineConfigData();

            // Components index this list by reel set id when Cheat passes it to them.
            _iPayWindowSize = frameSequenceGenerator.GetPayWindowSizes();
            for (int i = 0; i < paylineConfigDatas.Count; i++)
            {
                // The first paylineConfigDatas.Count entries are replaced by each payline config's
                // own window size; more configs than sizes would throw
                // ArgumentOutOfRangeException.
                _iPayWindowSize[i] = paylineConfigDatas[i].GetPayWindowSize();
            }

            SequenceGenerator = frameSequenceGenerator;
            SequenceGenerator.SetPayoutConfiguration(bUsesLinePays, bUsesScatterPays, bUsesPatternPays, bUsesAnywayPays);
        }

        public virtual void AddInterpreter(int iFrameType, ComponentInterpreter<InterpreterSpinData> interpreter)
        {
            // Registering the same frame type twice throws ArgumentException.
            _components.Add(iFrameType, interpreter);
        }

        public virtual ComponentInterpreter<InterpreterSpinData> GetInterpreter(int iFrameType)
        {
            return _components[iFrameType];
        }

        public override void InterpretFrames(List<Frame> frames, InterpreterSpinData interpreterData)
        {
            base.InterpretFrames(frames, interpreterData);
            foreach (ComponentInterpreter<InterpreterSpinData> interpreter in _components.Values)
            {
                interpreter.InterpretFrames(frames, interpreterData);
            }
        }

        public override bool IsInterpreting()
        {
            // With 3 frames, indexes 0 to 2 are still interpreting and index 3 is done; an empty
            // list never counts as interpreting.
            return Frames.Count > 0 && !(Frames.Count == CurrentFrameIndex);
        }

        public override List<Frame> GetNextFrames()
        {
            // The frame type must be registered, or this lookup throws KeyNotFoundException.
            ComponentInterpreter<InterpreterSpinData> interpreter = _components[Frames[CurrentFrameIndex].FrameTypeId];
            List<Frame> frames = new List<Frame>();
            // The index advances once per frame taken: a chunk size of 2 at index 4 returns frames
            // 4 and 5 and leaves the index at 6.
            for (int i = 0; i < interpreter.FrameChunkSize; i++)
            {
                frames.Add(Frames[CurrentFrameIndex++]);
            }

            // Mystery replacement symbols on the first frame are sent to the generator by position
            // i for that frame's reel set.
            if (frames[0] is SpinFrame && (frames[0] as SpinFrame).MysteryReplacementSymbolIDs != null)
            {
                for (int i = 0; i < (frames[0] as SpinFrame).MysteryReplacementSymbolIDs.Length; i++)
                {
                    SequenceGenerator.SetMysteryReplacementSymbol((frames[0] as SpinFrame).ReelSetId, i, (frames[0] as SpinFrame).MysteryReplacementSymbolIDs[i]);
                }
            }

            return frames;
        }

        /// <summary>
        /// Provides a framework for modification, particularly when a game has different inputs for different situations.
        /// </summary>
        /// <param name="args">Simply passed through to the component interpreters.</param>
        public override void Cheat(params object[] args)
        {
            if (ModifiedFrames == null)
            {
                ModifiedFrames = new List<Frame>();
            }

            ComponentInterpreter<InterpreterSpinData> interpreter;
            // At the start of a sequence, the component registered under type 1 handles the cheat,
            // so it must be registered.
            if (CurrentFrameIndex == 0)
            {
                interpreter = _components[1];
            }
            else
            {
                // Because GetNextFrames has already advanced the index, this is the type of the
                // next frame not yet handed out; an index equal to the frame count throws.
                interpreter = _components[Frames[CurrentFrameIndex].FrameTypeId];
            }

            interpreter.Cheat(CurrentFrameIndex, SequenceGenerator.GetFrameSequence(), ModifiedFrames, _iPayWindowSize, args);
        }

        public override void CreateAdditionalFrames(bool IsDoingFreeSpins, params object[] args)
        {
            // The generator appends frames first, then the sequence is loaded into this
            // interpreter again.
            SequenceGenerator.CreateAdditionalFrames(args);
            SetFrameSequence(IsDoingFreeSpins, true);
        }

        public override void ResetSpinBasedVariables(bool bIsDoingFreeSpins)
        {
            base.ResetSpinBasedVariables(bIsDoingFreeSpins);
            foreach (ComponentInterpreter<InterpreterSpinData> interpreter in _components.Values)
            {
                interpreter.ResetSpinBasedVariables();
            }
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            base.ClearFrameSequenceData(bClearFrameSequenceGenerator);
            foreach (ComponentInterpreter<InterpreterSpinData> interpreter in _components.Values)
            {
                // Components always receive true here, whatever flag the caller passed.
                interpreter.ClearFrameSequenceData(true);
            }
        }
    }
}
