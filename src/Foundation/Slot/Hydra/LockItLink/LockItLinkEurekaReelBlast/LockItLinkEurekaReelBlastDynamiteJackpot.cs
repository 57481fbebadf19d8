/*
 * Runs a timed bonus round on its own stacked reel set. It spins that set up to five times and
 * matches the landed dynamite cells against 45 pattern definitions from dynamiteSymbolTypes, with
 * the lowest pattern index winning among overlapping matches. It queues per-cell and whole-pattern
 * animations for each accepted pattern. UpdateBonus is a substate machine that advances only when
 * _pSprite_DummyTimer has no pending actions, and the gig's SpinComplete callback drives it from
 * one spin to the next. Callers construct the object, call InitBonus, then call UpdateBonus,
 * Update and Draw each frame until IsFinished is true. Reset unlocks the reels and clears the
 * landed and accepted lists before another round.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
    /// <summary>
    /// These attributes remove IL2CPP's generated divide-by-zero, null and array-bounds checks for
    /// this class. Indexes into the 20- and 15-slot sprite arrays must therefore stay in range,
    /// because a bad index is not caught here.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class LockItLinkEurekaReelBlastDynamiteJackpot : LockItLinkEurekaReelBlastGigManager
    {
        /// <summary>
        /// Cells where a dynamite symbol has landed, stored as (reel, row). The insta-spin path
        /// adds a cell only if it is not already present, so each cell appears once.
        /// </summary>
        public List<SlotSymbolPosition> slotSymbolPositions_dynamiteSymLandedList;
        /// <summary>
        /// Working copy rebuilt at the start of every FormPattern pass. Matched cells are removed
        /// from it, so within one pass a cell can complete at most one pattern.
        /// </summary>
        public List<SlotSymbolPosition> slotSymbolPositions_dynamiteSymLandedList_Copy;
        /// <summary>
        /// Indexes (0 to 44) into dynamiteSymbolTypes of the patterns accepted so far.
        /// RemoveOverlappedCombinations sorts this list and keeps no two entries that share a cell.
        /// </summary>
        public List<int> iDynamiteIndexes;
        /// <summary>
        /// The reel set handed to the constructor. It backs the single gig, and Reset reads it as 5
        /// reels of 3 stacked sub-reels each.
        /// </summary>
        private HydraReelSet _reelSet_HydraReelSet;
        /// <summary>
        /// While this is true, substate 5 waits every frame and no new spin starts. This class only
        /// reads it.
        /// </summary>
        public bool bPausedBetweenSpin;
        /// <summary>
        /// The number of spins granted per round, copied into NoOfDynamiteSpinRemaining by
        /// InitBonus.
        /// </summary>
        private int _iNoOf_Dynamitespin;
        /// <summary>
        /// Set by RemoveOverlappedCombinations when the newest accepted pattern caused a removal.
        /// RenderDynamiteIntroAndLoop reads it and then skips the per-cell transition, because
        /// HandleOverlappingAnimations has already played it.
        /// </summary>
        public bool bIsOverLappedCombinationExist;
        /// <summary>
        /// Signals the nested loops in RemoveOverlappedCombinations to unwind after a removal. It
        /// is cleared before the method calls itself again.
        /// </summary>
        public bool bBreakAfterOverLapped;
        /// <summary>
        /// Set by FormPattern whenever a new pattern index is accepted. Substate 13 clears it
        /// before the check and then reads it to choose the wait and sound timing.
        /// </summary>
        public bool bIsAnyCombinationFormed;
        /// <summary>
        /// Becomes true when pattern 0 is accepted. This zeroes the remaining spins, suppresses the
        /// spin-start sound and sends substate 13 to the end state. Substate 14 clears it.
        /// </summary>
        public bool bIs3x5Formed;
        /// <summary>
        /// Twenty whole-pattern intro sprites, indexed by GetReelsetIndexFromPatternIndex, so that
        /// index must stay within 0 to 19.
        /// </summary>
        private PhantomSprite[] _sprites_Dynamite_NougatSym_Intro;
        public PhantomSprite[] _sprites_Dynamite_NougatSymbol_Loop;
        private PhantomSprite[] _sprites_Dynamite_NougatSymbol_Transition;
        /// <summary>
        /// Fifteen per-cell sprites in each of these three arrays, indexed through Get1x1Index.
        /// </summary>
        public PhantomSprite[] _sprites_Dynamite_Intro1x1;
        public PhantomSprite[] _sprites_Dynamite_Loop1x1;
        public PhantomSprite[] _sprites_Dynamite_Transition1x1;
        /// <summary>
        /// Duration of the asset map's aeComp_PaylineAnim1x1. UpdateBonus uses it as the wait after
        /// a pattern check.
        /// </summary>
        private float _fIntroDuration;
        /// <summary>
        /// Landed cells that belong to no accepted pattern. Get1x1BombPositions fills this list and
        /// returns the same instance.
        /// </summary>
        public List<SlotSymbolPosition> symbolpositions_1x1Bombpos;
        /// <summary>
        /// Caller-supplied callback invoked in substate 5 just before every spin.
        /// </summary>
        private LockItLinkEurekaReelBlastDynamiteJackpot.ResetSpinBasedVariablesForDynamiteJackpot _ResetSpinBasedVariablesForDynamiteJackpot;
        /// <summary>
        /// The constructor argument. When it is true, substate 5 resolves reel landing straight
        /// after Spin. The gig itself is built with PhantomUtil.bInstaSpinsEnabled rather than with
        /// this value.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        public LockItLinkEurekaReelBlastDynamiteJackpot(HydraReelSet dynamiteReelSet, LockItLinkEurekaReelBlastDynamiteJackpot.ResetSpinBasedVariablesForDynamiteJackpot ResetSpinBasedVariablesForDynamite, LockItLinkEurekaReelBlastAssetMap assetMap, LockItLinkEurekaReelBlastMathModel mathModel, HydraReelSet mainReelSet, bool bInstaSpinsEnabled) : base(assetMap, mathModel, mainReelSet)
        {
            this._ResetSpinBasedVariablesForDynamiteJackpot = ResetSpinBasedVariablesForDynamite;
            this.slotSymbolPositions_dynamiteSymLandedList = new List<SlotSymbolPosition>();
            this.slotSymbolPositions_dynamiteSymLandedList_Copy = new List<SlotSymbolPosition>();
            this.iDynamiteIndexes = new List<int>();
            this.symbolpositions_1x1Bombpos = new List<SlotSymbolPosition>();
            this._reelSet_HydraReelSet = dynamiteReelSet;
            this._iNoOf_Dynamitespin = 5;
            // Builds the one gig this class uses. Its completion callback is SpinComplete, which
            // moves the state machine to substate 12. Its per-reel callback is ReelLanded, which
            // returns 500 for every reel.
            LockItLinkEurekaReelBlastGIG lockItLinkEurekaReelBlastGIG = new LockItLinkEurekaReelBlastGIG(this._reelSet_HydraReelSet, this._mathModel_LLERB, new Action(this.SpinComplete), PhantomUtil.bInstaSpinsEnabled, 1000f, new Func<HydraSlotReel, float>(this.ReelLanded));
            lockItLinkEurekaReelBlastGIG.GigType = 1;
            lockItLinkEurekaReelBlastGIG.SetMidPosition(this.GetDynamiteReelsetMidPoint());
            // InitBonus picks index 0 of _list_Active as the active gig, so this must be the first
            // entry added.
            this._list_Active.Add(lockItLinkEurekaReelBlastGIG);
            this._bInstaSpinsEnabled = bInstaSpinsEnabled;
            // A single wick-spark particle sprite serves as a template. Each AE comp below
            // receives its own Clone of it, so no two comps share a spark instance.
            PhantomSprite phantomSprite = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_LLERB.particle_WickSpark, default(PhantomPoint), 1f, true, true);
            // Slots 0 to 9 are built one by one, and the loop below fills slots 10 to 19. Slots 3
            // and 4 each take a separate clone of comp 3, and slots 8 and 9 of comp 8. Slots built
            // without Clone use the asset map's comp instance directly.
            this._sprites_Dynamite_NougatSym_Intro = new PhantomSprite[20];
            this._sprites_Dynamite_NougatSym_Intro[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[0], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[0].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[0].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[1], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[1].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[2], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[2].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[2].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[3].GetAEComp().ReplaceLayerWithPhantomSprite(25, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[3].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[4].GetAEComp().ReplaceLayerWithPhantomSprite(25, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[4].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[5], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[5].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[5].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[6] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[6], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[6].GetAEComp().ReplaceLayerWithPhantomSprite(25, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[6].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[7] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[7], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[7].GetAEComp().ReplaceLayerWithPhantomSprite(26, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[7].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[8] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[8].GetAEComp().ReplaceLayerWithPhantomSprite(23, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[8].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSym_Intro[9] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[9].GetAEComp().ReplaceLayerWithPhantomSprite(23, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSym_Intro[9].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            // Each pass fills two slots: i = 10 fills 10 and 15, and i = 14 fills 14 and 19. Slots
            // 10 to 14 clone comp 4 and slots 15 to 19 clone comp 9.
            int iSpriteIndex = 10;
            while (iSpriteIndex < 15)
            {
                this._sprites_Dynamite_NougatSym_Intro[iSpriteIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[4].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_NougatSym_Intro[iSpriteIndex].GetAEComp().ReplaceLayerWithPhantomSprite(15, phantomSprite.Clone(), false);
                this._sprites_Dynamite_NougatSym_Intro[iSpriteIndex].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                this._sprites_Dynamite_NougatSym_Intro[iSpriteIndex + 5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Intro[9].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_NougatSym_Intro[iSpriteIndex + 5].GetAEComp().ReplaceLayerWithPhantomSprite(15, phantomSprite.Clone(), false);
                this._sprites_Dynamite_NougatSym_Intro[iSpriteIndex + 5].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                iSpriteIndex++;
            }
            // Uses the same slot-to-comp layout as the intro array, so a pattern's intro and loop
            // share one slot index.
            this._sprites_Dynamite_NougatSymbol_Loop = new PhantomSprite[20];
            this._sprites_Dynamite_NougatSymbol_Loop[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[0], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[0].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[0].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[1], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[1].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[2], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[2].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[2].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[3].GetAEComp().ReplaceLayerWithPhantomSprite(25, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[3].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[4].GetAEComp().ReplaceLayerWithPhantomSprite(25, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[4].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[5], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[5].GetAEComp().ReplaceLayerWithPhantomSprite(27, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[5].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[6] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[6], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[6].GetAEComp().ReplaceLayerWithPhantomSprite(25, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[6].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[7] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[7], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[7].GetAEComp().ReplaceLayerWithPhantomSprite(26, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[7].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[8] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[8].GetAEComp().ReplaceLayerWithPhantomSprite(23, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[8].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this._sprites_Dynamite_NougatSymbol_Loop[9] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[9].GetAEComp().ReplaceLayerWithPhantomSprite(23, phantomSprite.Clone(), false);
            this._sprites_Dynamite_NougatSymbol_Loop[9].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            iSpriteIndex = 10;
            while (iSpriteIndex < 15)
            {
                this._sprites_Dynamite_NougatSymbol_Loop[iSpriteIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[4].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_NougatSymbol_Loop[iSpriteIndex].GetAEComp().ReplaceLayerWithPhantomSprite(15, phantomSprite.Clone(), false);
                this._sprites_Dynamite_NougatSymbol_Loop[iSpriteIndex].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                this._sprites_Dynamite_NougatSymbol_Loop[iSpriteIndex + 5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Loop[9].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_NougatSymbol_Loop[iSpriteIndex + 5].GetAEComp().ReplaceLayerWithPhantomSprite(15, phantomSprite.Clone(), false);
                this._sprites_Dynamite_NougatSymbol_Loop[iSpriteIndex + 5].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                iSpriteIndex++;
            }
            // Same slot layout again, but these comps get no spark layer replaced.
            this._sprites_Dynamite_NougatSymbol_Transition = new PhantomSprite[20];
            this._sprites_Dynamite_NougatSymbol_Transition[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[0], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[1], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[2], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[5], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[6] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[6], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[7] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[7], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[8] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[9] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            iSpriteIndex = 10;
            while (iSpriteIndex < 15)
            {
                this._sprites_Dynamite_NougatSymbol_Transition[iSpriteIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[4].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_NougatSymbol_Transition[iSpriteIndex + 5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComps_Dynamite_Transition[9].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                iSpriteIndex++;
            }
            // Each of the 15 cells gets its own cloned intro, loop and transition comp, so cells
            // animate independently.
            this._sprites_Dynamite_Intro1x1 = new PhantomSprite[15];
            this._sprites_Dynamite_Loop1x1 = new PhantomSprite[15];
            this._sprites_Dynamite_Transition1x1 = new PhantomSprite[15];
            // The bound comes from the loop array, but all three arrays hold 15 entries, so each
            // index is valid in all of them.
            for (int i = 0; i < this._sprites_Dynamite_Loop1x1.Length; i++)
            {
                this._sprites_Dynamite_Intro1x1[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComp_PaylineAnim1x1.Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_Intro1x1[i].GetAEComp().ReplaceLayerWithPhantomSprite(22, phantomSprite.Clone(), false);
                this._sprites_Dynamite_Intro1x1[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                this._sprites_Dynamite_Loop1x1[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComp_Dynamite_1x1_Loop.Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_Loop1x1[i].GetAEComp().ReplaceLayerWithPhantomSprite(21, phantomSprite.Clone(), false);
                this._sprites_Dynamite_Loop1x1[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                this._sprites_Dynamite_Transition1x1[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_LLERB.aeComp_Dynamite_1x1_Transition.Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_Transition1x1[i].GetAEComp().ReplaceLayerWithPhantomSprite(22, phantomSprite.Clone(), false);
                this._sprites_Dynamite_Transition1x1[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }
            // Read from the asset map's comp, not from one of the clones above.
            this._fIntroDuration = this._assetMap_LLERB.aeComp_PaylineAnim1x1.GetAnimationDuration(-1, -1, -1f);
        }
        /// <summary>
        /// Counts down once per spin in substate 6, never below 0. FormPattern forces it to 0 when
        /// pattern 0 forms.
        /// </summary>
        public int NoOfDynamiteSpinRemaining
        {
            get;
            private set;
        }
        /// <summary>
        /// Runs base setup first, then selects the gig, enters substate 1, marks the bonus active
        /// and restores the full spin count. The parameter hides the field of the same name and is
        /// only forwarded to base. The field keeps whatever entries it holds until Reset clears it.
        /// </summary>
        public override void InitBonus(List<int> iDynamiteIndexes = null)
        {
            base.InitBonus(iDynamiteIndexes);
            this._activeGig = this._list_Active[0];
            this.iSubstate = 1;
            this._isActive = true;
            this.NoOfDynamiteSpinRemaining = this._iNoOf_Dynamitespin;
        }
        /// <summary>
        /// The gig calls this when its spin completes. Substate 7 has no case of its own, so the
        /// machine waits there until this sets 12.
        /// </summary>
        public void SpinComplete()
        {
            this.iSubstate = 12;
        }
        /// <summary>
        /// Returns the same value, 500, for every reel. The value goes back to the gig that invoked
        /// this callback.
        /// </summary>
        public float ReelLanded(HydraSlotReel hSlotReel)
        {
            return 500f;
        }
        /// <summary>
        /// Substate path: 1 shows the gig and waits 2000 ms, then 4 runs a first pattern check and
        /// waits the intro length. From there, 6 uses up a spin and 5 starts it, then 7 waits for
        /// SpinComplete, 12 waits 200 ms and 13 checks again. Substate 13 returns to 6, or goes to
        /// 14 and then to 11 to finish. With 5 spins, substate 6 leaves 4, 3, 2, 1 and 0 before
        /// spins 1 to 5. After spin 5, substate 13 sees 0 and ends, so exactly five spins run
        /// unless pattern 0 ends the round earlier.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // No substate moves while the timer still has queued actions, so every
            // QueueDummyAction below acts as a wait. The timer itself is updated on every call.
            if (this._pSprite_DummyTimer.ActionsComplete())
            {
                switch (this.iSubstate)
                {
                case 1:
                    this._activeGig.ClearWinningLines();
                    this._activeGig.ShowGIG();
                    this._activeGig.ReelSetForGameInGame.SetIsActive(true);
                    this._pSprite_DummyTimer.QueueDummyAction(fTime, 2000f);
                    this.iSubstate = 4;
                    break;
                case 4:
                    // This check runs before any spin, so cells already in the landed list can
                    // form patterns at once.
                    this.FormPattern();
                    this._pSprite_DummyTimer.QueueDummyAction(fTime, this._fIntroDuration);
                    this.iSubstate = 6;
                    break;
                case 6:
                    this.iSubstate = 5;
                    // Decreases the count by one, clamped so it never goes below 0.
                    this.NoOfDynamiteSpinRemaining = ((this.NoOfDynamiteSpinRemaining >= 1) ? (this.NoOfDynamiteSpinRemaining = this.NoOfDynamiteSpinRemaining - 1) : 0);
                    break;
                case 5:
                    if (!this.bPausedBetweenSpin)
                    {
                        // Substate 7 has no case here, so nothing runs until SpinComplete sets 12.
                        this.iSubstate = 7;
                        if (!this.bIs3x5Formed)
                        {
                            this._assetMap_LLERB.sample_Dynamite_SpinInit.Play();
                        }
                        this._ResetSpinBasedVariablesForDynamiteJackpot();
                        this._activeGig.Spin(500f);
                        // With insta-spins, every sub-reel is landed and stopped immediately after
                        // Spin is requested, in this same frame.
                        if (this._bInstaSpinsEnabled)
                        {
                            this.InstaSpinHandleReelLandedForDynamiteJackpot();
                        }
                    }
                    break;
                case 12:
                    this.iSubstate = 13;
                    this._pSprite_DummyTimer.QueueDummyAction(fTime, 200f);
                    break;
                case 13:
                    // Cleared first so the flag reports only patterns accepted in this pass.
                    this.bIsAnyCombinationFormed = false;
                    this.FormPattern();
                    // The next state is chosen before the waits are queued. The waits below delay
                    // the move, but they do not change where it goes.
                    if (this.NoOfDynamiteSpinRemaining == 0 || this.bIs3x5Formed)
                    {
                        this.iSubstate = 14;
                    }
                    else
                    {
                        this.iSubstate = 6;
                    }
                    // If the round is ending after a new pattern, the trigger loop and the
                    // pre-blast sound start once the intro length has passed. The state holds
                    // until the pre-blast finishes, and a second fade-in of the loop is queued 50
                    // ms later. For example, with a 1500 ms intro and a 2000 ms pre-blast, the
                    // sounds start at +1500, the state holds until +3500 and the second fade-in
                    // comes at +3550.
                    if (this.bIsAnyCombinationFormed)
                    {
                        if (this.NoOfDynamiteSpinRemaining == 0 || this.bIs3x5Formed)
                        {
                            this._pSprite_DummyTimer.QueueFadeInSound(fTime + this._fIntroDuration, 50f, this._assetMap_LLERB.sample_DynamiteTrigge_Loop, true, 60);
                            this._pSprite_DummyTimer.QueuePlaySound(fTime + this._fIntroDuration, this._assetMap_LLERB.sample_Dynamite_PreBlast);
                            this._pSprite_DummyTimer.QueueDummyAction(fTime, this._fIntroDuration + this._assetMap_LLERB.sample_Dynamite_PreBlast.GetAssetDuration());
                            this._pSprite_DummyTimer.QueueFadeInSound(fTime + this._fIntroDuration + this._assetMap_LLERB.sample_Dynamite_PreBlast.GetAssetDuration() + 50f, 50f, this._assetMap_LLERB.sample_DynamiteTrigge_Loop, true, 100);
                        }
                        else
                        {
                            // A new pattern mid-round only delays the next spin by the intro
                            // length.
                            this._pSprite_DummyTimer.QueueDummyAction(fTime, this._fIntroDuration);
                        }
                    }
                    else if (this.NoOfDynamiteSpinRemaining == 0 || this.bIs3x5Formed)
                    {
                        this._pSprite_DummyTimer.QueueFadeInSound(fTime, 50f, this._assetMap_LLERB.sample_DynamiteTrigge_Loop, true, 60);
                        this._pSprite_DummyTimer.QueuePlaySound(fTime, this._assetMap_LLERB.sample_Dynamite_PreBlast);
                        this._pSprite_DummyTimer.QueueDummyAction(fTime, this._assetMap_LLERB.sample_Dynamite_PreBlast.GetAssetDuration());
                        this._pSprite_DummyTimer.QueueFadeInSound(fTime + this._assetMap_LLERB.sample_Dynamite_PreBlast.GetAssetDuration() + 50f, 50f, this._assetMap_LLERB.sample_DynamiteTrigge_Loop, true, 100);
                    }
                    break;
                case 14:
                    // Computed before the reel set is switched off. The landed list and accepted
                    // indexes are kept until Reset, so they are still readable afterwards.
                    this.symbolpositions_1x1Bombpos = this.Get1x1BombPositions();
                    this._activeGig.ReelSetForGameInGame.SetIsActive(false);
                    this.bIs3x5Formed = false;
                    this._isActive = false;
                    // Substate 11 has no case, so the machine stays there, and IsFinished reports
                    // true.
                    this.iSubstate = 11;
                    break;
                }
            }
            this._pSprite_DummyTimer.Update();
        }
        /// <summary>
        /// Walks every reel and every stacked sub-reel of the active gig's reel set, fires each
        /// landing event and stops each sub-reel. A sub-reel whose symbol image at index 1 is 10 is
        /// recorded as (reel i, row j + 1) and locked the first time it is seen. For example,
        /// sub-reel 0 of reel 2 becomes (2, 1). Locked sub-reels stay locked until Reset. The reel
        /// set and reels are cast with as, so they must be the stacked types.
        /// </summary>
        private void InstaSpinHandleReelLandedForDynamiteJackpot()
        {
            HydraStackedReelsReelSet hydraStackedReelsReelSet = this._activeGig.ReelSetForGameInGame as HydraStackedReelsReelSet;
            for (int i = 0; i < hydraStackedReelsReelSet.GetNumberOfReels(); i++)
            {
                for (int j = 0; j < (hydraStackedReelsReelSet.GetReel(i) as HydraStackedSlotReel).GetNumberOfStackedReels(); j++)
                {
                    (hydraStackedReelsReelSet.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).InstaSpinHandleReelLandedEvent(j);
                    int symbolImageIndex = (hydraStackedReelsReelSet.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).GetSymbolImageIndex(1);
                    if (symbolImageIndex == 10)
                    {
                        SlotSymbolPosition item = new SlotSymbolPosition(i, j + 1);
                        // List.Contains compares by SlotSymbolPosition's equality, so a cell that
                        // is already recorded is neither relocked nor added again.
                        if (!this.slotSymbolPositions_dynamiteSymLandedList.Contains(item))
                        {
                            (hydraStackedReelsReelSet.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).SetReelLocked(true);
                            this.slotSymbolPositions_dynamiteSymLandedList.Add(item);
                        }
                    }
                    (hydraStackedReelsReelSet.GetReel(i) as HydraStackedSlotReel).StopStackedReel(j, 5f);
                }
            }
        }
        /// <summary>
        /// Scans the patterns in index order. For each one it checks the contributing cells against
        /// the working copy and stops at the first missing cell. When every cell is present, those
        /// cells leave the copy, so later patterns in the same pass cannot reuse them. This gives
        /// lower indexes priority. For example, if patterns 2 and 9 share a landed cell and both
        /// are complete, only pattern 2 matches in this pass. Already-accepted patterns still
        /// consume their cells but trigger nothing new.
        /// </summary>
        private void FormPattern()
        {
            List<SlotSymbolPosition> matchedPositions = new List<SlotSymbolPosition>();
            SlotSymbolPosition item = new SlotSymbolPosition();
            this.slotSymbolPositions_dynamiteSymLandedList_Copy.Clear();
            for (int i = 0; i < this.slotSymbolPositions_dynamiteSymLandedList.Count; i++)
            {
                this.slotSymbolPositions_dynamiteSymLandedList_Copy.Add(this.slotSymbolPositions_dynamiteSymLandedList[i]);
            }
            // The count of 45 is fixed, so dynamiteSymbolTypes must hold at least 45 entries.
            for (int i = 0; i < 45; i++)
            {
                int iContributingPosCount = this.dynamiteSymbolTypes[i].iContributingPosCount;
                int iMatchedCount = 0;
                for (int j = 0; j < iContributingPosCount; j++)
                {
                    item = this.dynamiteSymbolTypes[i].symbol_ContributingPositions[j];
                    if (this.IsContaining(this.slotSymbolPositions_dynamiteSymLandedList_Copy, item))
                    {
                        iMatchedCount++;
                        matchedPositions.Add(item);
                        // The completion check sits inside the loop, so it fires on the last
                        // contributing cell.
                        if (iMatchedCount == iContributingPosCount)
                        {
                            for (int k = 0; k < matchedPositions.Count; k++)
                            {
                                this.slotSymbolPositions_dynamiteSymLandedList_Copy.Remove(matchedPositions[k]);
                            }
                            matchedPositions.Clear();
                            // Only a pattern not yet accepted triggers the steps below.
                            if (!this.IsContaining(this.iDynamiteIndexes, i))
                            {
                                // Pattern 0 ends the round at once: the remaining spins are set to
                                // 0, and substate 13 then moves to the end state.
                                if (i == 0)
                                {
                                    this.bIs3x5Formed = true;
                                    this.NoOfDynamiteSpinRemaining = 0;
                                }
                                // Reset before the overlap pass so that only a removal caused by
                                // this pattern sets it. RenderDynamiteIntroAndLoop reads it next.
                                this.bIsOverLappedCombinationExist = false;
                                this.iDynamiteIndexes.Add(i);
                                this.RemoveOverlappedCombinations();
                                // Called with the newly matched index even if the overlap pass has
                                // just removed that index from the accepted list.
                                this.RenderDynamiteIntroAndLoop(i);
                                this.bIsAnyCombinationFormed = true;
                            }
                        }
                    }
                    else
                    {
                        // A missing cell abandons this pattern, and the partial matchedPositions is dropped so
                        // it cannot leak into the next pattern.
                        matchedPositions.Clear();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Repeats until no two accepted patterns share a cell. The list is sorted first. In each
        /// pass, the first overlapping pair found loses its higher index. By symmetry, any entry at
        /// a lower position already overlaps nothing, so the kept entry at position i never shifts.
        /// For example, with [3, 7] sharing a cell, 7 is removed and its cells animate into pattern
        /// 3. The method then calls itself on [3].
        /// </summary>
        private void RemoveOverlappedCombinations()
        {
            this.iDynamiteIndexes.Sort();
            List<int> iDynamiteIndexesSnapshot = new List<int>();
            iDynamiteIndexesSnapshot.Clear();
            for (int i = 0; i < this.iDynamiteIndexes.Count; i++)
            {
                iDynamiteIndexesSnapshot.Add(this.iDynamiteIndexes[i]);
            }
            for (int i = 0; i < this.iDynamiteIndexes.Count; i++)
            {
                for (int j = 0; j < iDynamiteIndexesSnapshot.Count; j++)
                {
                    if (this.iDynamiteIndexes[i] != iDynamiteIndexesSnapshot[j])
                    {
                        int count = this.dynamiteSymbolTypes[iDynamiteIndexesSnapshot[j]].symbol_ContributingPositions.Count;
                        for (int k = 0; k < count; k++)
                        {
                            SlotSymbolPosition item = this.dynamiteSymbolTypes[iDynamiteIndexesSnapshot[j]].symbol_ContributingPositions[k];
                            if (this.IsContaining(this.dynamiteSymbolTypes[this.iDynamiteIndexes[i]].symbol_ContributingPositions, item))
                            {
                                this.bIsOverLappedCombinationExist = true;
                                this.bBreakAfterOverLapped = true;
                                // Removing an entry shifts the live iDynamiteIndexesSnapshot. This is why every loop
                                // breaks out immediately and the scan restarts from the top.
                                this.iDynamiteIndexes.Remove(iDynamiteIndexesSnapshot[j]);
                                // Passes the removed index together with the surviving pattern,
                                // which is read after the removal at an unchanged position.
                                this.HandleOverlappingAnimations(iDynamiteIndexesSnapshot[j], this.dynamiteSymbolTypes[this.iDynamiteIndexes[i]]);
                                break;
                            }
                        }
                    }
                    if (this.bBreakAfterOverLapped)
                    {
                        break;
                    }
                }
                if (this.bBreakAfterOverLapped)
                {
                    break;
                }
            }
            if (this.bBreakAfterOverLapped)
            {
                this.bBreakAfterOverLapped = false;
                this.RemoveOverlappedCombinations();
            }
        }
        /// <summary>
        /// Moves the display from the removed pattern (patternIndex) to the surviving one
        /// (newPattern). On each surviving cell, the per-cell intro and loop are stopped and
        /// hidden. Cells that were not in the removed pattern also play the per-cell transition.
        /// Cells of the removed pattern that fall outside the survivor get their per-cell loop back
        /// after the transition delay. Finally, the removed pattern's whole-pattern intro and loop
        /// are hidden, and its transition plays at its dynamite position.
        /// </summary>
        private void HandleOverlappingAnimations(int patternIndex, LockItLinkEurekaReelBlastDynamiteSymbolType newPattern)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int reelsetIndexFromPatternIndex = this.GetReelsetIndexFromPatternIndex(patternIndex);
            // The delay comes from slot 0's transition comp whatever the pattern, minus 500 ms.
            // For example, a 1500 ms comp gives a 1000 ms delay.
            float fTransitionDuration = this._sprites_Dynamite_NougatSymbol_Transition[0].GetAEComp().GetAnimationDuration(-1, -1, -1f);
            fTransitionDuration -= 500f;
            for (int i = 0; i < newPattern.iContributingPosCount; i++)
            {
                SlotSymbolPosition slotSymbolPosition = newPattern.symbol_ContributingPositions[i];
                int i1x1Index = this.Get1x1Index(slotSymbolPosition.reel, slotSymbolPosition.row);
                this._sprites_Dynamite_Intro1x1[i1x1Index].ClearActionsQueue();
                this._sprites_Dynamite_Loop1x1[i1x1Index].ClearActionsQueue();
                this._sprites_Dynamite_Intro1x1[i1x1Index].StopAnimation();
                this._sprites_Dynamite_Loop1x1[i1x1Index].StopAnimation();
                this._sprites_Dynamite_Intro1x1[i1x1Index].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_Loop1x1[i1x1Index].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                if (!this.IsContaining(this.dynamiteSymbolTypes[patternIndex].symbol_ContributingPositions, slotSymbolPosition))
                {
                    this._sprites_Dynamite_Transition1x1[i1x1Index].SetMidPosition(this.Get1x1MidPos(slotSymbolPosition.reel, slotSymbolPosition.row));
                    this._sprites_Dynamite_Transition1x1[i1x1Index].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
                    this._sprites_Dynamite_Transition1x1[i1x1Index].StartAnimation();
                }
            }
            this._assetMap_LLERB.sample_Dynamite_Transform.Play();
            for (int i = 0; i < this.dynamiteSymbolTypes[patternIndex].iContributingPosCount; i++)
            {
                SlotSymbolPosition slotSymbolPosition = this.dynamiteSymbolTypes[patternIndex].symbol_ContributingPositions[i];
                int i1x1Index = this.Get1x1Index(slotSymbolPosition.reel, slotSymbolPosition.row);
                if (!this.IsContaining(newPattern.symbol_ContributingPositions, slotSymbolPosition))
                {
                    this._sprites_Dynamite_Loop1x1[i1x1Index].SetMidPosition(this.Get1x1MidPos(slotSymbolPosition.reel, slotSymbolPosition.row));
                    this._sprites_Dynamite_Loop1x1[i1x1Index].QueueFade(fTime + fTransitionDuration, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                    this._sprites_Dynamite_Loop1x1[i1x1Index].QueueStartAnimation(fTime + fTransitionDuration);
                }
            }
            this._sprites_Dynamite_NougatSym_Intro[reelsetIndexFromPatternIndex].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[reelsetIndexFromPatternIndex].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[reelsetIndexFromPatternIndex].SetMidPosition(this.dynamiteSymbolTypes[patternIndex].point_DynamitePosition);
            this._sprites_Dynamite_NougatSymbol_Transition[reelsetIndexFromPatternIndex].QueueFade(fTime, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Transition[reelsetIndexFromPatternIndex].QueueStartAnimation(fTime);
        }
        /// <summary>
        /// Unless an overlap removal has just animated the cells, each cell of the pattern drops
        /// its per-cell intro and loop and plays the per-cell transition. The whole-pattern intro
        /// then starts 200 ms before that slot's transition ends. When the intro's own duration has
        /// passed, the intro is queued to fade and stop and the loop to fade and start. For
        /// example, with a 1200 ms transition and an 800 ms intro, the intro starts at +1000 and
        /// the loop at +1800.
        /// </summary>
        private void RenderDynamiteIntroAndLoop(int patternIndex)
        {
            int reelsetIndexFromPatternIndex = this.GetReelsetIndexFromPatternIndex(patternIndex);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fTransitionDuration = this._sprites_Dynamite_NougatSymbol_Transition[reelsetIndexFromPatternIndex].GetAEComp().GetAnimationDuration(-1, -1, -1f);
            float fBigIntroDuration = this._sprites_Dynamite_NougatSym_Intro[reelsetIndexFromPatternIndex].GetAEComp().GetAnimationDuration(-1, -1, -1f);
            if (!this.bIsOverLappedCombinationExist)
            {
                for (int i = 0; i < this.dynamiteSymbolTypes[patternIndex].iContributingPosCount; i++)
                {
                    SlotSymbolPosition slotSymbolPosition = this.dynamiteSymbolTypes[patternIndex].symbol_ContributingPositions[i];
                    int i1x1Index = this.Get1x1Index(slotSymbolPosition.reel, slotSymbolPosition.row);
                    this._sprites_Dynamite_Intro1x1[i1x1Index].ClearActionsQueue();
                    this._sprites_Dynamite_Loop1x1[i1x1Index].ClearActionsQueue();
                    this._sprites_Dynamite_Intro1x1[i1x1Index].StopAnimation();
                    this._sprites_Dynamite_Loop1x1[i1x1Index].StopAnimation();
                    this._sprites_Dynamite_Intro1x1[i1x1Index].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                    this._sprites_Dynamite_Loop1x1[i1x1Index].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                    this._sprites_Dynamite_Transition1x1[i1x1Index].SetMidPosition(this.Get1x1MidPos(slotSymbolPosition.reel, slotSymbolPosition.row));
                    this._sprites_Dynamite_Transition1x1[i1x1Index].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
                    this._sprites_Dynamite_Transition1x1[i1x1Index].StartAnimation();
                }
                this._assetMap_LLERB.sample_Dynamite_Transform.Play();
            }
            fTime += fTransitionDuration - 200f;
            this._sprites_Dynamite_NougatSym_Intro[reelsetIndexFromPatternIndex].SetMidPosition(this.dynamiteSymbolTypes[patternIndex].point_DynamitePosition);
            this._sprites_Dynamite_NougatSym_Intro[reelsetIndexFromPatternIndex].QueueFade(fTime, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[reelsetIndexFromPatternIndex].QueueStartAnimation(fTime);
            fTime += fBigIntroDuration;
            this._sprites_Dynamite_NougatSym_Intro[reelsetIndexFromPatternIndex].QueueFade(fTime, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSym_Intro[reelsetIndexFromPatternIndex].QueueStopAnimation(fTime);
            this._sprites_Dynamite_NougatSymbol_Loop[reelsetIndexFromPatternIndex].SetMidPosition(this.dynamiteSymbolTypes[patternIndex].point_DynamitePosition);
            this._sprites_Dynamite_NougatSymbol_Loop[reelsetIndexFromPatternIndex].QueueFade(fTime, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            this._sprites_Dynamite_NougatSymbol_Loop[reelsetIndexFromPatternIndex].QueueStartAnimation(fTime);
        }
        /// <summary>
        /// Starts from every landed cell and removes each one that lies in any accepted pattern.
        /// For example, landed {A, B, C, D} with an accepted pattern covering A, B and C gives {D}.
        /// The method clears and refills the field, then returns that same list.
        /// </summary>
        private List<SlotSymbolPosition> Get1x1BombPositions()
        {
            this.symbolpositions_1x1Bombpos.Clear();
            for (int i = 0; i < this.slotSymbolPositions_dynamiteSymLandedList.Count; i++)
            {
                this.symbolpositions_1x1Bombpos.Add(this.slotSymbolPositions_dynamiteSymLandedList[i]);
            }
            for (int i = 0; i < this.iDynamiteIndexes.Count; i++)
            {
                for (int j = 0; j < this.dynamiteSymbolTypes[this.iDynamiteIndexes[i]].iContributingPosCount; j++)
                {
                    for (int k = 0; k < this.slotSymbolPositions_dynamiteSymLandedList.Count; k++)
                    {
                        if (this.dynamiteSymbolTypes[this.iDynamiteIndexes[i]].symbol_ContributingPositions.Contains(this.slotSymbolPositions_dynamiteSymLandedList[k]) && this.symbolpositions_1x1Bombpos.Contains(this.slotSymbolPositions_dynamiteSymLandedList[k]))
                        {
                            this.symbolpositions_1x1Bombpos.Remove(this.slotSymbolPositions_dynamiteSymLandedList[k]);
                        }
                    }
                }
            }
            return this.symbolpositions_1x1Bombpos;
        }
        /// <summary>
        /// Stops and hides every sprite, unlocks all 5 × 3 sub-reels and clears the landed, working
        /// and accepted lists. The substate and spin count are left alone, because InitBonus sets
        /// them. The first loop's bound is the transition array's length and indexes all three
        /// 20-slot arrays.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < this._sprites_Dynamite_NougatSymbol_Transition.Length; i++)
            {
                this._sprites_Dynamite_NougatSym_Intro[i].StopAnimation();
                this._sprites_Dynamite_NougatSym_Intro[i].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_NougatSymbol_Transition[i].StopAnimation();
                this._sprites_Dynamite_NougatSymbol_Transition[i].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_NougatSymbol_Loop[i].StopAnimation();
                this._sprites_Dynamite_NougatSymbol_Loop[i].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            }
            for (int i = 0; i < this._sprites_Dynamite_Loop1x1.Length; i++)
            {
                this._sprites_Dynamite_Loop1x1[i].StopAnimation();
                this._sprites_Dynamite_Loop1x1[i].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_Intro1x1[i].StopAnimation();
                this._sprites_Dynamite_Intro1x1[i].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                this._sprites_Dynamite_Transition1x1[i].StopAnimation();
                this._sprites_Dynamite_Transition1x1[i].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            }
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    (this._reelSet_HydraReelSet.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).SetReelLocked(false);
                }
            }
            this.iDynamiteIndexes.Clear();
            this.slotSymbolPositions_dynamiteSymLandedList.Clear();
            this.slotSymbolPositions_dynamiteSymLandedList_Copy.Clear();
        }
        /// <summary>
        /// Positions come from the main reel set, not the dynamite reel set, so per-cell animations
        /// are placed over the main reels' cells.
        /// </summary>
        public PhantomPoint Get1x1MidPos(int reel, int row)
        {
            return this._reelset_Main.GetSymbolMidPosition(reel, row);
        }
        /// <summary>
        /// Despite the name, this returns nothing. It only clears _isActive.
        /// </summary>
        public override void IsActive()
        {
            this._isActive = false;
        }
        public LockItLinkEurekaReelBlastGIG GetActiveGig()
        {
            return this._activeGig;
        }
        public void DisableReelVisibility()
        {
            this._activeGig.ReelSetForGameInGame.SetIsVisible(false);
        }
        /// <summary>
        /// True only in substate 11, the state UpdateBonus enters after substate 14.
        /// </summary>
        public bool IsFinished()
        {
            return (this.iSubstate == 11) ? true : false;
        }
        /// <summary>
        /// The gig is centred on rectangle 0 of the asset map.
        /// </summary>
        private PhantomPoint GetDynamiteReelsetMidPoint()
        {
            return this._assetMap_LLERB.GetRect(0).Center();
        }
        /// <summary>
        /// Every sprite must be updated each frame, or its queued fades and starts never run.
        /// </summary>
        public override void Update()
        {
            base.Update();
            for (int i = 0; i < this._sprites_Dynamite_Intro1x1.Length; i++)
            {
                this._sprites_Dynamite_Intro1x1[i].Update();
            }
            for (int i = 0; i < this._sprites_Dynamite_Loop1x1.Length; i++)
            {
                this._sprites_Dynamite_Loop1x1[i].Update();
            }
            for (int i = 0; i < this._sprites_Dynamite_Transition1x1.Length; i++)
            {
                this._sprites_Dynamite_Transition1x1[i].Update();
            }
            for (int i = 0; i < this._sprites_Dynamite_NougatSym_Intro.Length; i++)
            {
                this._sprites_Dynamite_NougatSym_Intro[i].Update();
            }
            for (int i = 0; i < this._sprites_Dynamite_NougatSymbol_Loop.Length; i++)
            {
                this._sprites_Dynamite_NougatSymbol_Loop[i].Update();
            }
            for (int i = 0; i < this._sprites_Dynamite_NougatSymbol_Transition.Length; i++)
            {
                this._sprites_Dynamite_NougatSymbol_Transition[i].Update();
            }
        }
        /// <summary>
        /// Sprites are drawn in this fixed sequence: per-cell transition, whole-pattern transition,
        /// per-cell intro, whole-pattern intro, whole-pattern loop, then per-cell loop. Moving a
        /// block changes which animations are drawn over which.
        /// </summary>
        public override void Draw()
        {
            base.Draw();
            for (int i = 0; i < this._sprites_Dynamite_Transition1x1.Length; i++)
            {
                this._sprites_Dynamite_Transition1x1[i].Draw();
            }
            for (int i = 0; i < this._sprites_Dynamite_NougatSymbol_Transition.Length; i++)
            {
                this._sprites_Dynamite_NougatSymbol_Transition[i].Draw();
            }
            for (int i = 0; i < this._sprites_Dynamite_Intro1x1.Length; i++)
            {
                this._sprites_Dynamite_Intro1x1[i].Draw();
            }
            for (int i = 0; i < this._sprites_Dynamite_NougatSym_Intro.Length; i++)
            {
                this._sprites_Dynamite_NougatSym_Intro[i].Draw();
            }
            for (int i = 0; i < this._sprites_Dynamite_NougatSymbol_Loop.Length; i++)
            {
                this._sprites_Dynamite_NougatSymbol_Loop[i].Draw();
            }
            for (int i = 0; i < this._sprites_Dynamite_Loop1x1.Length; i++)
            {
                this._sprites_Dynamite_Loop1x1[i].Draw();
            }
        }
        /// <summary>
        /// Signature of the callback invoked before each spin in substate 5.
        /// </summary>
        public delegate void ResetSpinBasedVariablesForDynamiteJackpot();
    }
}
