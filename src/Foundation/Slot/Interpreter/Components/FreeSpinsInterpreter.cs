/*
 * Interprets free spin frames of a configurable type, 2 by default, and watches base spin frames
 * (type 1) for the trigger that starts them. After SetRetriggerData is called, it also checks its
 * own free spin frames for retriggers and adds a bonus entry for each one. Through Cheat it either
 * removes the remaining free spins from the sequence or writes modified reel stops into a
 * FreeSpinFrame in the shared modified-frame list. Retrigger state is cleared on each spin reset.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    public class FreeSpinsInterpreter : TriggerableComponentInterpreter<InterpreterSpinData>
    {
        private int _iSymbolCountRetriggering;
        private readonly int FrameTypeID;

        public FreeSpinsInterpreter(int iPaylineCount = 0,
                                    long lFeatureBet = 0L,
                                    bool bScatterUsesFeature = false,
                                    int iFrameTypeID = 2)
        {
            this.PaylineCount = iPaylineCount;
            this.FeatureBet = lFeatureBet;
            this.ScatterUsesFeature = bScatterUsesFeature;
            // Lets InterpretFrames pass base spin frames here, so the inherited trigger check can
            // start free spins from them.
            TriggeredFrameType = new[] { 1 }; 
            this.FrameTypeID = iFrameTypeID;
        }

        public int SymbolCountRetriggering
        {
            get { return _iSymbolCountRetriggering; }
        }

        protected long FeatureBet { get; private set; }

        protected int PaylineCount { get; private set; }

        protected bool ScatterUsesFeature { get; private set; }


        /// <summary>
        /// Either set out right by data or by that of what the main game will pass through, this is the ID number for what symbol
        /// will cause re-triggering.
        /// </summary>
        public int RetriggeringSymbolID { get; set; }

        /// <summary>
        /// As with the Retriggering symbol, when that symbol causes a re-trigger, it must be linked to some bonus to give when it does.
        /// This bonus must be set up manually.
        /// </summary>
        public int RetriggerBonusID { get; set; }

        /// <summary>
        /// Data provisions for retriggering.
        /// </summary>
        public int SymbolCountToRetrigger { get; set; }

        /// <summary>
        /// Only SetRetriggerData sets this; until then free spin frames are never checked for
        /// retriggers.
        /// </summary>
        protected bool HasRetrigger { get; set; }

        /// <summary>
        /// Data provisions for retriggering.
        /// </summary>
        public void SetRetriggerData(int iRetriggerSymbolID, int iSymbolsCountToRetrigger, int iRetriggerBonusID)
        {
            HasRetrigger = true;

            RetriggeringSymbolID = iRetriggerSymbolID;
            SymbolCountToRetrigger = iSymbolsCountToRetrigger;
            RetriggerBonusID = iRetriggerBonusID;
        }

        public override int FrameType()
        {
            return FrameTypeID;
        }

        protected override void SetShouldTrigger(Frame frame, InterpreterSpinData interpreterData)
        {
            if (frame.FrameTypeId == 1)
            {
                // Base spin frames use the inherited check against TriggeringSymbolID and
                // SymbolCountToTrigger.
                base.SetShouldTrigger(frame, interpreterData);
            }
            else if (frame is FreeSpinFrame && frame.FrameTypeId == FrameTypeID && HasRetrigger)
            {
                // GetSymbolCount returns 0 for any frame that is not a SpinFrame.
                _iSymbolCountRetriggering = GetSymbolCount(frame, RetriggeringSymbolID);
                // Example: with SymbolCountToRetrigger 3 and four retrigger symbols in the window,
                // the frame retriggers.
                IsRetriggered = _iSymbolCountRetriggering >= SymbolCountToRetrigger;
                if (IsRetriggered && interpreterData != null)
                {
                    InterpreterBonusData data = new InterpreterBonusData(true, false);
                    // Unlike the first trigger, both reel set ids here use the configured
                    // ReelSetID rather than the frame's own.
                    data.ReelSetTriggerID = ReelSetID;
                    data.BonusReelSetID = ReelSetID;
                    data.SymbolTriggerID = RetriggeringSymbolID;
                    data.BonusID = RetriggerBonusID;
                    interpreterData.BonusData.Add(data);
                }
            }
        }

        public bool IsRetriggered { get; private set; }

        /// <summary>
        /// Provides a framework for modification, particularly when a game has different inputs for different situations.
        /// Called with no arguments indicates an end to the freespins.
        /// This call type is typically for Mystery bonus games, as the Mystery Action State never kills the free spins currently.
        /// </summary>
        public override void Cheat(int iCurrentFrame, FrameSequence frameSequence, List<Frame> modifiedFrames, List<int[]> iPayWindowSize, params object[] args)
        {
            // Called with no arguments, this ends the free spins at the current frame.
            if (args.Length == 0)
            {
                KillFreeSpins(iCurrentFrame, frameSequence);
            }
            else if (args.Length == 2)
            {
                // If the first argument is not an int, the Nullable is null and .Value throws
                // InvalidOperationException; the id also indexes iPayWindowSize.
                int iReelSetId = (args[0] as int?).Value;
                this.HandleReelStopModifications(iCurrentFrame, frameSequence, modifiedFrames, iReelSetId, args[1] as int[][], iPayWindowSize[iReelSetId]);
            }
            else
            {
                throw new ArgumentException("Unexpected parameter count for free spin modification.");
            }
        }

        protected virtual void KillFreeSpins(int iCurrentFrame, FrameSequence frameSequence)
        {
            // TotalPay is zeroed before AccumulatePays runs on the shortened sequence.
            frameSequence.TotalPay = 0;
            // Only the unbroken run starting at iCurrentFrame is removed: with reel sets
            // [0,2,2,0], iCurrentFrame 1 and ReelSetID 2, frames 1 and 2 are removed and the last
            // frame stays.
            while (frameSequence.Frames.Count > iCurrentFrame && frameSequence.Frames[iCurrentFrame].ReelSetId == ReelSetID)
            {
                frameSequence.Frames.RemoveAt(iCurrentFrame);
            }
            frameSequence.AccumulatePays();
        }

        protected virtual void HandleReelStopModifications(int iCurrentFrame,
                                                           FrameSequence frameSequence,
                                                           List<Frame> modifiedFrames,
                                                           int iReelSetId,
                                                           int[][] iReelStops,
                                                           int[] iPayWindowSize)
        {
            // The current frame must be a FreeSpinFrame, and its remaining count is copied into
            // any frame built here.
            int iFSRemaining = (frameSequence.Frames[iCurrentFrame] as FreeSpinFrame).FreeSpinsRemaining;
            int[] iStops = new int[iReelStops.Length];
            for (int i = 0; i < iReelStops.Length; i++)
            {
                // Only the first stop of each reel is used, so {{5,9},{12},{3,4}} gives {5,12,3}.
                iStops[i] = iReelStops[i][0];
            }

            // The first modification appends a FreeSpinFrame that already holds the stops; later
            // calls skip this step.
            if (!this.IsModified)
            {
                FreeSpinFrame f = new FreeSpinFrame(iReelSetId, iStops, iPayWindowSize, this.FrameType(), iFSRemaining, this.PaylineCount, this.FeatureBet, this.ScatterUsesFeature);
                modifiedFrames.Add(f);
            }

            FreeSpinFrame fSpin = null;
            // Slot 0 is reused only if it is a FreeSpinFrame on the same reel set; otherwise a new
            // frame with zero stops replaces it, and the stops are then written into it.
            if (modifiedFrames[0] is FreeSpinFrame)
            {
                fSpin = modifiedFrames[0] as FreeSpinFrame;
                if (fSpin.ReelSetId != iReelSetId)
                {
                    fSpin = null;
                }
            }

            if (fSpin == null)
            {
                fSpin = new FreeSpinFrame(iReelSetId, new int[iReelStops.Length], iPayWindowSize, this.FrameType(), iFSRemaining, this.PaylineCount, this.FeatureBet, this.ScatterUsesFeature);
                modifiedFrames[0] = fSpin;
            }
            fSpin.ModifyReelStops(iStops);

            // This is set after the frame is written, so the next call on the same reel set edits
            // slot 0 instead of appending again.
            IsModified = true;
        }

        public override void ResetSpinBasedVariables()
        {
            // The base resets the trigger state and IsModified; the retrigger result and its count
            // are cleared here.
            base.ResetSpinBasedVariables();
            IsRetriggered = false;
            _iSymbolCountRetriggering = 0;
        }
    }
}
