/*
 * Produces the frames for one spin: set 0 is spun first, then, when the math model finds three or
 * more GIG entries in that frame's pay window, each entry is added as an active set and spun, with
 * its frame appended in order.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Server.Model;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.HotShotBlazingSevensProgressiveVideoCashWheel
{
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    public class HotShotBlazingSevensPRogressiveVideoCashWheelFrameSequenceGenerator : ContractedFrameSequenceGenerator
    {
        public HotShotBlazingSevensPRogressiveVideoCashWheelFrameSequenceGenerator(HotShotBlazingSevensProgressiveVideoCashWheelMathModel mathModel) : base(mathModel)
        {
        }

        public override List<Frame> SpinGenerator()
        {
            var frames = new List<Frame>();
            // Clearing drops any sets left from an earlier spin, so the loop below spins set 0
            // alone.
            MathModel.ActiveSets.Clear();
            MathModel.ActiveSets.Add(0);

            foreach (var setIndex in MathModel.ActiveSets)
            {
                frames.Add(SetupReelSpinFrame(setIndex));
            }

            // handle new GIGs      
            var payWindow = (frames[0] as SpinFrame).FramePayWindow;
            var newGigs = (MathModel as HotShotBlazingSevensProgressiveVideoCashWheelMathModel).AdjustActiveSetsForGIGs(payWindow);
            // With fewer than three entries, the result holds only the base frame.
            if (newGigs.Count >= 3)
            {
                foreach (var columnGigs in newGigs)
                {
                    // The set is added after the loop above has finished, so that enumeration is
                    // not disturbed.
                    MathModel.ActiveSets.Add(columnGigs);
                    frames.Add(SetupReelSpinFrame(columnGigs));
                }
            }
            return frames;
        }
    }
}
