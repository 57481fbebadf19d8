/*
 * Base for all interpreters: InterpretFrames passes each frame to InterpretFrame, which runs every
 * registered FrameInterpreter delegate in registration order. Subclasses add delegates to
 * FrameInterpreters to hook in per-frame logic.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public abstract class Interpreter<T>
        where T : IInterpreterData
    {
        protected delegate void FrameInterpreter(Frame frame, T interpreterData);

        protected Interpreter()
        {
            FrameInterpreters = new List<FrameInterpreter>();
        }

        protected List<FrameInterpreter> FrameInterpreters { get; set; }

        public virtual void InterpretFrames(List<Frame> frames, T interpreterData)
        {
            foreach (Frame frame in frames)
            {
                InterpretFrame(frame, interpreterData);
            }
        }

        protected virtual void InterpretFrame(Frame frame, T interpreterData)
        {
            // With no delegates registered this does nothing, unless a subclass overrides it.
            foreach (FrameInterpreter interpret in FrameInterpreters)
            {
                interpret(frame, interpreterData);
            }
        }

        public abstract void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true);
    }
}
