/*
 * Adds bonus-trigger detection to a component interpreter. On each spin frame it counts how often
 * the triggering symbol appears in the pay window, and when the count reaches SymbolCountToTrigger
 * it records an InterpreterBonusData entry. The check is registered as a frame interpreter in the
 * constructor, so it runs inside every InterpretFrame call, before any subclass code that follows
 * base.InterpretFrame. InterpretFrames accepts this interpreter's own frame type and any type
 * listed in TriggeredFrameType, which lets a bonus watch base spin frames.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    public abstract class TriggerableComponentInterpreter<T> : ComponentInterpreter<InterpreterSpinData>
    {
        private int _iSymbolCountTriggering;

        /// <summary>
        /// Constructs a new <see cref="TriggerableComponentInterpreter{T}"/> instance.
        /// </summary>
        protected TriggerableComponentInterpreter()
        {
            // A value of -1 means unset; with SymbolCountToTrigger at -1 any spin frame passed
            // in triggers, since a count of 0 already meets it.
            SymbolCountToTrigger = -1;
            TriggeringSymbolID = -1;
            ReelSetID = -1;
            BonusID = -1;
            IsCasinoDrivenBonusEnabled = false;

            // The delegate binds virtually, so a subclass override of SetShouldTrigger is the
            // version that runs.
            FrameInterpreters.Add(SetShouldTrigger);
        }

        public virtual bool IsTriggered { get; protected set; }

        public int SymbolCountTriggering
        {
            get { return _iSymbolCountTriggering; }
        }

        public int TriggeringSymbolID { get; set; }

        public int SymbolCountToTrigger { get; set; }

        public int BonusID { get; set; }

        public int ReelSetID { get; set; }

        public int[] TriggeredFrameType { get; set; }

        public bool IsCasinoDrivenBonusEnabled { get; set; }

        /// <summary>
        /// Unlike the base version, this loop does not visit child interpreters added with
        /// AddInterpreter.
        /// </summary>
        public override void InterpretFrames(List<Frame> frames, InterpreterSpinData interpreterData)
        {
            foreach (Frame frame in frames)
            {
                if (frame.FrameTypeId == FrameType() || CanFrameTrigger(frame))
                {
                    InterpretFrame(frame, interpreterData);
                }
            }
        }

        public override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            IsTriggered = false;
            _iSymbolCountTriggering = 0;
        }

        protected virtual void SetShouldTrigger(Frame frame, InterpreterSpinData interpreterData)
        {
            // Only spin frames are evaluated; other frames leave the trigger state untouched.
            if (!(frame is SpinFrame))
            {
                return;
            }
            // Reassigned per spin frame, so with several spin frames the last one decides IsTriggered.
            _iSymbolCountTriggering = GetSymbolCount(frame, TriggeringSymbolID);
            // With SymbolCountToTrigger 3, a count of 3 or more triggers and a count of 2 does
            // not.
            IsTriggered = _iSymbolCountTriggering >= SymbolCountToTrigger;

            // A null interpreterData still updates IsTriggered and the count but records no bonus
            // entry.
            if (IsTriggered && interpreterData != null)
            {
                InterpreterBonusData data = new InterpreterBonusData(true, IsCasinoDrivenBonusEnabled);
                // The trigger reel set comes from the frame, while the bonus reel set is the
                // configured ReelSetID.
                data.ReelSetTriggerID = frame.ReelSetId;
                data.BonusReelSetID = ReelSetID;
                data.SymbolTriggerID = TriggeringSymbolID;
                data.BonusID = BonusID;
                interpreterData.BonusData.Add(data);
            }
        }

        public bool CanFrameTrigger(Frame frame)
        {
            // A null TriggeredFrameType means no extra frame types are accepted.
            if (TriggeredFrameType != null)
            {
                foreach (int type in TriggeredFrameType)
                {
                    if (type == frame.FrameTypeId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected virtual int GetSymbolCount(Frame frame, int iSymbol)
        {
            int iSymbolCount = 0;
            if (frame is SpinFrame)
            {
                // Counts every cell equal to iSymbol: for the window {{3,7,3},{1,3,2}} and symbol
                // 3 the result is 3.
                int[][] iWindow = frame.FramePayWindow.Window;
                for (int i = 0; i < iWindow.Length; i++)
                {
                    for (int j = 0; j < iWindow[i].Length; j++)
                    {
                        if (iSymbol == iWindow[i][j])
                        {
                            iSymbolCount++;
                        }
                    }
                }
            }

            return iSymbolCount;
        }
    }
}
