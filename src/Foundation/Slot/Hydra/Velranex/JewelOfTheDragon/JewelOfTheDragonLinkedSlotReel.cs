/*
 * Keeps a group of reels moving in lockstep. A reel made master through SetSlotReelsAsChildren
 * runs the base spin logic, and on each Update it copies its offset, skill-stop flag, state, next
 * and final stops and distance moved onto every child. Symbol shifts, symbol clones and landed
 * events go to the master first and are then forwarded to each child. Stop-adjustment checks on
 * the master pass only when the master and every child agree.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class JewelOfTheDragonLinkedSlotReel : HydraSlotReel
    {
        /// <summary>
        /// Set only by SetSlotReelsAsChildren, and every override below branches on it.
        /// </summary>
        public bool bMasterReel = false;
        /// <summary>
        /// Null until SetSlotReelsAsChildren runs, yet the master-only loops index it, so a reel
        /// flagged master needs this array set.
        /// </summary>
        public JewelOfTheDragonLinkedSlotReel[] linkedSlotReels_Children;

        public JewelOfTheDragonLinkedSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true) { }

        // update all children to same stuff as master
        public override void Update()
        {
            int i = 0;

            // Only the master advances. A child's Update does nothing, so its motion comes only
            // from the values copied below.
            if (bMasterReel)
            {
                // The base update runs before the copy so children get this frame's values, not
                // the previous frame's.
                base.Update();

                for (i = 0; i < linkedSlotReels_Children.Length; ++i)
                {
                    linkedSlotReels_Children[i].fCurrentYOffset = fCurrentYOffset;
                    linkedSlotReels_Children[i].bDoingSkillStop = bDoingSkillStop;
                    linkedSlotReels_Children[i].iState = iState;
                    linkedSlotReels_Children[i].iNextReelStop = iNextReelStop;
                    linkedSlotReels_Children[i].iFinalReelStop = iFinalReelStop;
                    linkedSlotReels_Children[i].fAmountMoved = fAmountMoved;
                }
            }
        }

        /// <summary>
        /// Replaces any earlier child list. Called with no arguments it stores an empty array, and
        /// the master then behaves like a lone reel.
        /// </summary>
        public void SetSlotReelsAsChildren(params JewelOfTheDragonLinkedSlotReel[] slotReelNewChildren)
        {
            linkedSlotReels_Children = slotReelNewChildren;
            bMasterReel = true;
        }

        public override void ShiftSlotSymbols(bool forward)
        {
            int i = 0;

            if (bMasterReel)
            {
                base.ShiftSlotSymbols(forward);

                for (i = 0; i < linkedSlotReels_Children.Length; ++i)
                {
                    // Each child is not a master, so it takes the else branch and shifts only
                    // itself.
                    linkedSlotReels_Children[i].ShiftSlotSymbols(forward);
                }
            }
            else // child reels
            {
                base.ShiftSlotSymbols(forward);
            }
        }

        public override void CloneSymbolAtPoint(int row, int stripIndex)
        {
            int i = 0;

            if (bMasterReel)
            {
                base.CloneSymbolAtPoint(row, stripIndex);

                for (i = 0; i < linkedSlotReels_Children.Length; ++i)
                {
                    // The same row and strip index are applied to every child as to the master.
                    linkedSlotReels_Children[i].CloneSymbolAtPoint(row, stripIndex);
                }
            }
            else // child reels
            {
                base.CloneSymbolAtPoint(row, stripIndex);
            }
        }

        protected override void HandleReelLandedEvent(int iReelID)
        {
            int i = 0;

            // A reel that is not master ignores its own landed event here and is told only through
            // its master's loop.
            if (bMasterReel)
            {
                base.HandleReelLandedEvent(iReelID);

                for (i = 0; i < linkedSlotReels_Children.Length; ++i)
                {
                    // Children are sent to handleReelLandedEvent with their own reel ID rather
                    // than through this override.
                    linkedSlotReels_Children[i].handleReelLandedEvent(linkedSlotReels_Children[i].iSlotReelID);
                }
            }
        }

        /// <summary>
        /// The base implementation is never called, for the master as well as for children.
        /// </summary>
        public override void SetReelToCheat(int cheatedReelStop)
        {
            // pass, no need to set children reels when cheating, master reel does an offset so the child reels should be on the same row since they don't nudge
        }

        public override bool ShouldAdjustNextReelStop(bool bForwards)
        {
            // Starts true, so a child or a master with no children returns just the base answer.
            bool bSomethingWentWrong = true;

            if (bMasterReel)
            {
                for (int i = 0; i < linkedSlotReels_Children.Length; ++i)
                {
                    // The &= operator calls every child's check even after one returns false.
                    bSomethingWentWrong &= linkedSlotReels_Children[i].ShouldAdjustNextReelStop(bForwards);
                }
            }
            // With children, the master returns true only when its base check and every child's
            // check are all true.
            return base.ShouldAdjustNextReelStop(bForwards) && bSomethingWentWrong;
        }

        protected override bool CanAdjustDestinationReelStop(int iNextDestinationReelStop)
        {
            bool bPass = true;

            if (bMasterReel)
            {
                for (int i = 0; i < linkedSlotReels_Children.Length; ++i)
                {
                    // Same all-must-agree rule as ShouldAdjustNextReelStop: every child is checked
                    // against the same destination stop.
                    bPass &= linkedSlotReels_Children[i].CanAdjustDestinationReelStop(iNextDestinationReelStop);
                }
            }
            return base.CanAdjustDestinationReelStop(iNextDestinationReelStop) && bPass;
        }
    }
}
