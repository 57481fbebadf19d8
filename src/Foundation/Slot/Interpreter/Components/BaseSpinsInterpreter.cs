using System;
using System.Collections.Generic;
using InterpreterSpinData = RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData;

namespace RENNOTIA.Foundation.Slot.Interpreter.Components
{
    /// <summary>
    /// Interprets frames of type 1, the regular spin frames that other interpreters treat as their
    /// trigger frames.
    /// </summary>
    public class BaseSpinsInterpreter : ComponentInterpreter<InterpreterSpinData>
    {
        public BaseSpinsInterpreter(int iPaylineCount = 0,
                                    long lFeatureBet = 0L,
                                    bool bScatterUsesFeature = false)
        {
            this.PaylineCount = iPaylineCount;
            this.FeatureBet = lFeatureBet;
            this.ScatterUsesFeature = bScatterUsesFeature;
        }

        protected long FeatureBet { get; private set; }

        protected int PaylineCount { get; private set; }

        protected bool ScatterUsesFeature { get; private set; }

        public override int FrameType()
        {
            return 1;
        }

        /// <summary>
        /// Provides a framework for modification, particularly when a game has different inputs for different situations.
        /// This overload is meant for Base Spins, as further differentiation is unlikely.
        /// </summary>
        /// <param name="iCurrentFrame">The frame to cheat to.</param>
        /// <param name="frameSequence">The frame sequence for modifications.</param>
        /// <param name="modifiedFrames">The resulting set of modified frames.</param>
        /// <param name="iPayWindowSize">Window size for various situations, each different situation being indexed the same as in the RNG.</param>
        /// <param name="args">1 nullable int followed by an int[][].</param>
        public override void Cheat(int iCurrentFrame, FrameSequence frameSequence, List<Frame> modifiedFrames, List<int[]> iPayWindowSize, params object[] args)
        {
            // Expects exactly a nullable int reel set ID and an int[][] of reel stops; any other
            // count throws.
            if (args.Length == 2)
            {
                // Throws if the first argument is not an int, since Value is read on a null
                // nullable.
                int iReelSetId = (args[0] as int?).Value;
                // The reel set ID also indexes the pay window size list, so it must be within the
                // sizes supplied by the generator.
                this.HandleReelStopModifications(iCurrentFrame, frameSequence, modifiedFrames, (args[0] as int?).Value, args[1] as int[][], iPayWindowSize[iReelSetId]);
            }
            else
            {
                throw new ArgumentException("Unexpected parameter count for base spin modification.");
            }
        }

        protected virtual void HandleReelStopModifications(int iCurrentFrame,
                                                           FrameSequence frameSequence,
                                                           List<Frame> modifiedFrames,
                                                           int iReelSetId,
                                                           int[][] iReelStops,
                                                           int[] iPayWindowSize)
        {
            int[] iStops = new int[iReelStops.Length];
            for (int i = 0; i < iReelStops.Length; i++)
            {
                // Only the first entry of each reel's stop array is used; for example {{4,9},{2}}
                // gives stops {4,2}.
                iStops[i] = iReelStops[i][0];
            }

            // A placeholder frame is appended only on the first modification; slot 0 is what gets
            // replaced below.
            if (!this.IsModified)
            {
                Frame frame = new Frame();
                modifiedFrames.Add(frame);
                this.IsModified = true;
            }

            SpinFrame fSpin = null;
            // An existing modified spin frame is reused only when it belongs to the same reel set;
            // otherwise it is replaced.
            if (modifiedFrames[0] is SpinFrame)
            {
                fSpin = modifiedFrames[0] as SpinFrame;
                if (fSpin.ReelSetId != iReelSetId)
                {
                    fSpin = null;
                }
            }

            if (fSpin == null)
            {
                // Built with empty stops for the reel count, then filled in by ModifyReelStops
                // just after.
                fSpin = new SpinFrame(iReelSetId, new int[iReelStops.Length], iPayWindowSize, 1, this.PaylineCount, this.FeatureBet, this.ScatterUsesFeature);
                modifiedFrames[0] = fSpin;
            }
            fSpin.ModifyReelStops(iStops);
        }
    }
}
