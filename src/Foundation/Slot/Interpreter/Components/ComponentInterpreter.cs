/*
 * Base for interpreters that each handle one frame type and can hold child interpreters keyed by
 * frame type. InterpretFrames handles frames of its own type, then passes the whole frame list to
 * every child, and each child filters again by its own type. IsModified marks that Cheat has
 * written replacement frames, and ClearFrameSequenceData clears it through the whole child tree.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    public abstract class ComponentInterpreter<T> : Interpreter<T>
        where T : IInterpreterData
    {
        private readonly Dictionary<int, ComponentInterpreter<T>> _components;

        public abstract int FrameType();

        /// <summary>
        /// Constructs a new <see cref="ComponentInterpreter{T}"/> instance.
        /// </summary>
        public ComponentInterpreter()
        {
            // The composite interpreter's GetNextFrames takes this many consecutive frames per
            // call, one by default.
            FrameChunkSize = 1;
            _components = new Dictionary<int, ComponentInterpreter<T>>();
        }

        public int FrameChunkSize { get; set; }

        public virtual bool IsModified { get; protected set; }

        /// <summary>
        /// Clears only this instance's flag; child components keep theirs.
        /// </summary>
        public virtual void ResetSpinBasedVariables()
        {
            IsModified = false;
        }

        public virtual void AddInterpreter(int iFrameType, ComponentInterpreter<T> interpreter)
        {
            // Dictionary.Add throws ArgumentException if the frame type is already registered.
            _components.Add(iFrameType, interpreter);
        }

        public virtual ComponentInterpreter<T> GetInterpreter(int iFrameType)
        {
            // Throws KeyNotFoundException for an unregistered frame type.
            return _components[iFrameType];
        }

        public override void InterpretFrames(List<Frame> frames, T interpreterData)
        {
            foreach (Frame frame in frames)
            {
                if (frame.FrameTypeId == FrameType())
                {
                    InterpretFrame(frame, interpreterData);
                }
            }

            foreach (ComponentInterpreter<T> component in _components.Values)
            {
                component.InterpretFrames(frames, interpreterData);
            }
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            IsModified = false;
            foreach (ComponentInterpreter<T> component in _components.Values)
            {
                component.ClearFrameSequenceData(bClearFrameSequenceGenerator);
            }
        }

        /// <summary>
        /// By default this does nothing; interpreters that support reel-stop edits override it.
        /// </summary>
        public virtual void Cheat(int iCurrentFrame, FrameSequence frameSequence, List<Frame> modifiedFrames, List<int[]> iPayWindowSize, params object[] args)
        {
        }
    }
}
