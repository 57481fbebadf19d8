/*
 * Renders a winning payline on a five-reel set by cloning its winning symbols for the base class's
 * scaling win display, and adds animated overlays for tall "man" symbols (indices 1 to 4) and
 * "lady" symbols (indices 5 to 8) stacked on one reel. CreatePayline first calls
 * HandleWinningLines to fade out overlays from earlier paylines and re-show the ones on this
 * line's reels. It then expands each tall winning symbol to every matching part on its reel,
 * clones them, and builds at most one man and one lady overlay per reel: a full-reel composition
 * clipped to the stacked parts, or a face composition when one edge part is visible. Update moves
 * and scales the overlays every frame to follow the winning-symbol scale, and Draw paints each one
 * inside its own scaled clip rectangle after the base drawing. The per-reel dictionaries and flags
 * last across paylines until the CLEAR_WINNING_LINES event empties them, so within one round each
 * reel's overlay is created once and afterwards only faded in or out.
 */
using System.Collections.Generic;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
    /// <summary>
    /// These IL2CPP options turn off generated null, array-bounds and divide-by-zero checks for
    /// this class, so a reel index outside 0 to 4 used on the five-slot flag arrays is not stopped
    /// by a bounds check; callers must keep reel ids in that range.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class HighClassSymbolScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {

        /// <summary>
        /// Template compositions: no overlay animates them directly, and each per-reel sprite built
        /// in CreatePayline is given a Clone() of one of them.
        /// </summary>
        AnimatingAEComposition fullReelLadyAeComp;
        AnimatingAEComposition fullReelLadyFaceAeComp;
        /// <summary>
        /// Searched by GetActiveReelset for the active set; every symbol lookup in this class goes
        /// through that set.
        /// </summary>
        PhantomArrayList<HydraReelSet> reelsets;

        /// <summary>
        /// One flag per reel (index 0 to 4): true when that reel's man or lady overlay should be
        /// the face variant rather than the full-reel one; set in CreatePayline and reset to false
        /// on construction and in HandleClearWinningLines.
        /// </summary>
        bool[] btriggerManFaceAecomp = new bool[5];
        bool[] btriggerLadyFaceAecomp = new bool[5];
        AnimatingAEComposition fullReelManAeComp;
        /// <summary>
        /// Full-reel man sprites keyed by reel id; Update repositions and Draw paints every entry,
        /// so each key must also be present in pNudgeMan and pRectManNudgeClip, which are filled
        /// and cleared alongside it.
        /// </summary>
        Dictionary<int, PhantomSprite> list_FullReelManAEComps;
        /// <summary>
        /// The _REF dictionaries hold the same sprite objects as the working dictionaries under the
        /// same reel keys, and HandleWinningLines fades and stops sprites through them;
        /// list_FullReelManFaceAEComps_REF mirrors list_FullReelFaceManAEComps.
        /// </summary>
        Dictionary<int, PhantomSprite> list_FullReelManAEComps_REF;
        Dictionary<int, PhantomSprite> list_FullReelManFaceAEComps_REF;

        Dictionary<int, PhantomSprite> list_FullReelLadyAEComps_REF;
        Dictionary<int, PhantomSprite> list_FullReelLadyFaceAEComps_REF;

        /// <summary>
        /// Reel ids that already got a man (or lady) overlay in the current round; checked before
        /// any Dictionary.Add so a later payline winning on the same reel does not add a duplicate
        /// key, which Add would reject with an exception.
        /// </summary>
        List<int> list_ReelsClonedForMan;
        List<int> list_ReelsClonedForLady;
        Dictionary<int, PhantomSprite> list_FullReelLadyAEComps;
        Dictionary<int, PhantomSprite> list_FullReelFaceManAEComps;
        Dictionary<int, PhantomSprite> list_FullReelFaceLadyAEComps;

        AnimatingAEComposition fullReelManFaceAeComp;
        AnimatingAEComposition aeWildForMystery;
        HighClassAssetMap assetMap_HighClass;

        /// <summary>
        /// Unscaled clip rectangles per reel, captured when the overlay is created; Draw scales
        /// them each frame around the reel-plate minimum point.
        /// </summary>
        Dictionary<int, PhantomRect> pRectLadyFaceNudgeClip = new Dictionary<int, PhantomRect>();
        Dictionary<int, PhantomRect> pRectManFaceNudgeClip = new Dictionary<int, PhantomRect>();
        Dictionary<int, PhantomRect> pRectManNudgeClip = new Dictionary<int, PhantomRect>();
        Dictionary<int, PhantomRect> pRectLadyNudgeClip = new Dictionary<int, PhantomRect>();
        /// <summary>
        /// Original reel symbol per reel that each overlay follows; Update reads its position, row
        /// and height every frame.
        /// </summary>
        Dictionary<int, HydraSymbol> pNudgeLadyFace = new Dictionary<int, HydraSymbol>();
        Dictionary<int, HydraSymbol> pNudgeManFace = new Dictionary<int, HydraSymbol>();
        Dictionary<int, HydraSymbol> pNudgeMan = new Dictionary<int, HydraSymbol>();
        Dictionary<int, HydraSymbol> pNudgeLady = new Dictionary<int, HydraSymbol>();
        /// <summary>
        /// Collects every rerouted winning symbol of every payline shown since the last clear, so a
        /// symbol can appear once per payline that contains it.
        /// </summary>
        List<HydraSymbol> list_winningSymbols_All = new List<HydraSymbol>();
        /// <summary>
        /// Passes the scaling, winstack and texture settings to the base renderer, stores the
        /// overlay templates and reel sets, and allocates the per-reel dictionaries that
        /// CreatePayline fills.
        /// </summary>
        public HighClassSymbolScalingPaylineRenderer(
            HighClassAssetMap assetMap_HighClass,
            AnimatingAEComposition aeWildForMystery,
            AnimatingAEComposition fullReelManFaceAeComp,
            AnimatingAEComposition fullReelManAeComp,
            AnimatingAEComposition fullReelLadyFaceAeComp,
            AnimatingAEComposition fullReelLadyAeComp,
            PhantomArrayList<HydraReelSet> reelsets,
            ReelplateScaleFunc globalScaleFunc,
            HydraWinstack winstack,
            float fMaxScale,
            float fScaleDuration,
            PhantomPoint pMinScalePoint,
            PhantomTexture shadowTexture,
            PhantomTexture outlineTexture,
            PhantomTexture symbolVoidTexture,
            PhantomPoint maxShadowOffset,
            HighClassSlotGame highClassSlotGameObjectRef
        )
            : base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
        {

            for (int i = 0; i < 5; i++)
            {
                btriggerManFaceAecomp[i] = false;
                btriggerLadyFaceAecomp[i] = false;
            }
            this.aeWildForMystery = aeWildForMystery;
            this.assetMap_HighClass = assetMap_HighClass;
            this.reelsets = reelsets;
            this.fullReelManFaceAeComp = fullReelManFaceAeComp;
            this.fullReelManAeComp = fullReelManAeComp;
            this.fullReelLadyFaceAeComp = fullReelLadyFaceAeComp;
            this.fullReelLadyAeComp = fullReelLadyAeComp;
            list_FullReelManAEComps = new Dictionary<int, PhantomSprite>();
            list_FullReelManAEComps_REF = new Dictionary<int, PhantomSprite>();
            list_FullReelLadyAEComps_REF = new Dictionary<int, PhantomSprite>();
            list_FullReelLadyFaceAEComps_REF = new Dictionary<int, PhantomSprite>();
            list_FullReelManFaceAEComps_REF = new Dictionary<int, PhantomSprite>();
            list_FullReelFaceManAEComps = new Dictionary<int, PhantomSprite>();
            list_FullReelLadyAEComps = new Dictionary<int, PhantomSprite>();
            list_FullReelFaceLadyAEComps = new Dictionary<int, PhantomSprite>();
            list_ReelsClonedForMan = new List<int>();
            list_ReelsClonedForLady = new List<int>();
        }

        /// <summary>
        /// Man parts are the inclusive index range 1 to 4; CreatePayline, the nudge counters and
        /// the clip sizing all classify symbols through this test.
        /// </summary>
        private bool IsManTallSymbol(HydraSymbol symbol)
        {
            return symbol.GetIndex() >= 1 && symbol.GetIndex() <= 4;
        }

        /// <summary>
        /// Lady parts are the inclusive index range 5 to 8, laid out like the man range shifted by
        /// four (5 matches 1, 8 matches 4).
        /// </summary>
        private bool IsLadyTallSymbol(HydraSymbol symbol)
        {
            return symbol.GetIndex() >= 5 && symbol.GetIndex() <= 8;
        }

        /// <summary>
        /// Returns the first reel set reporting itself active; when none does it falls back to
        /// element 0, so at least one reel set must exist.
        /// </summary>
        private HydraReelSet GetActiveReelset()
        {
            for (int i = 0; i < reelsets.Size(); i++)
            {
                if (reelsets.At(i).GetIsActive())
                    return reelsets.At(i);
            }
            return reelsets[0];
        }

        /// <summary>
        /// Vertical offset that places a full-reel overlay from the mid point of the part with this
        /// index, then adds half a symbol height. With a height of 100: index 1 or 5 gives 150,
        /// index 2 or 6 gives 50, index 3 or 7 gives -50, index 4 or 8 gives -150, and any other
        /// index gives 50.
        /// </summary>
        private PhantomPoint GetOffsetForSymbolIndex(int nSymbolId, float fSymbolHeight)
        {
            PhantomPoint pOffsetPoint = new PhantomPoint();
            switch (nSymbolId)
            {
                case 1:
                case 5:
                    pOffsetPoint.y += fSymbolHeight;
                    break;
                case 2:
                case 6:
                    //Do nothing
                    break;
                case 3:
                case 7:
                    pOffsetPoint.y -= fSymbolHeight;
                    break;
                case 4:
                case 8:
                    pOffsetPoint.y -= fSymbolHeight * 2;
                    break;
                default:
                    break;
            }

            pOffsetPoint.y += fSymbolHeight * 0.5f;

            return pOffsetPoint;
        }
        /// <summary>
        /// Row-based offset added to a full-reel source symbol's mid point in Update. With a height
        /// of 100: rows 1, 2 and 3 each give 150, row 4 gives -200, and any other row leaves the
        /// new point as created.
        /// </summary>
        private PhantomPoint GetOffsetForSymbolIndexRowWise(int row, float fSymbolHeight)
        {
            PhantomPoint pOffsetPoint = new PhantomPoint();
            switch (row)
            {
                case 1:
                    pOffsetPoint.y = fSymbolHeight * 1.5f;
                    break;
                case 2:
                    pOffsetPoint.y += fSymbolHeight * 1.5f;
                    break;
                case 3:
                    pOffsetPoint.y += fSymbolHeight * 1.5f;
                    break;
                case 4:
                    pOffsetPoint.y -= fSymbolHeight * 2;
                    break;
                default:
                    break;
            }

            return pOffsetPoint;
        }

        /// <summary>
        /// Unlike the other offsets, its y is used in Update as the overlay's y position itself,
        /// not added to the symbol's position. Face overlays are only created for parts in row 1 or
        /// row 4, the two rows handled here: with a height of 100, row 1 gives 200 and row 4 gives
        /// 500.
        /// </summary>
        private PhantomPoint GetOffsetForZoomedSymbolIndexRowWise(int row, float fSymbolHeight)
        {
            PhantomPoint pOffsetPoint = new PhantomPoint();
            switch (row)
            {
                case 1:
                    pOffsetPoint.y = fSymbolHeight * 2f;
                    break;
                case 4:
                    pOffsetPoint.y = fSymbolHeight * 5f;
                    break;
                default:
                    break;
            }
            return pOffsetPoint;
        }
        /// <summary>
        /// Maps reel 0 to 4 onto coordinate-loader rectangles 3 to 7 (reel 2 gives rectangle 5);
        /// any other reel id returns a new, unfilled rectangle.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect pRect = new PhantomRect();
            switch (iReelID)
            {
                case 0:
                    pRect = assetMap_HighClass.coordLoader.GetRect(3);
                    break;
                case 1:
                    pRect = assetMap_HighClass.coordLoader.GetRect(4);
                    break;
                case 2:
                    pRect = assetMap_HighClass.coordLoader.GetRect(5);
                    break;
                case 3:
                    pRect = assetMap_HighClass.coordLoader.GetRect(6);
                    break;
                case 4:
                    pRect = assetMap_HighClass.coordLoader.GetRect(7);
                    break;
                default:
                    break;
            }
            return pRect;
        }

        /// <summary>
        /// Builds the clone list for one payline, expands tall symbols, creates the per-reel
        /// overlays the first time a reel wins in this round, and starts the base scaling effect.
        /// </summary>
        public override void CreatePayline(WinningLineInfo payline)
        {
            // Runs before any new overlay is built so that overlays from earlier paylines are
            // faded out and those on this line's reels are faded back in; overlays created further
            // down for new reels are not touched by this call.
            HandleWinningLines(payline);
            if (pWinstack != null)
            {
                pWinstack.SetPaylineToDisplay(payline);
            }
            // Copies the payline's symbol references into a fresh list, so the reversing and
            // trimming below leave the payline's own list unchanged.
            pSymbols_SymbolBases = new PhantomArrayList<HydraSymbol>();
            for (int i = 0; i < payline.GetSymbolsInPayline().Size(); i++)
            {
                pSymbols_SymbolBases.Add(payline.GetSymbolsInPayline().At(i));
            }
            // When symbols are not rendered top-down, only the first winningSymbolCount entries
            // are kept and reversed through PushFront: with A, B, C, D and a count of 3 the result
            // is C, B, A.
            if (bRenderSymbolsTopDown == false)
            {
                PhantomArrayList<HydraSymbol> pSymbols_SymbolBases_reverse = new PhantomArrayList<HydraSymbol>();
                for (int i = 0; i < payline.winningSymbolCount; i++)
                {
                    pSymbols_SymbolBases_reverse.PushFront(pSymbols_SymbolBases.At(i));
                }
                pSymbols_SymbolBases = new PhantomArrayList<HydraSymbol>();
                for (int i = 0; i < pSymbols_SymbolBases_reverse.Size(); i++)
                {
                    pSymbols_SymbolBases.Add(pSymbols_SymbolBases_reverse.At(i));
                }
            }

            if (pSymbols_SymbolBases == null)
            {
                return;
            }
            // Drops entries past winningSymbolCount; in the top-down case this is the only place
            // the non-winning tail is removed.
            while (pSymbols_SymbolBases.Size() > payline.winningSymbolCount)
            {
                pSymbols_SymbolBases.RemoveAt(pSymbols_SymbolBases.Size() - 1);
            }
            // Rerouted list: each tall winning symbol is replaced by every matching tall part
            // visible on its reel, in row order, and all other symbols pass through unchanged. A
            // winning man part in row 2 of a reel with man parts in rows 1 to 4 contributes four
            // entries.
            PhantomArrayList<HydraSymbol> pSymbols_SymbolBases_TallToReroute = new PhantomArrayList<HydraSymbol>();
            HydraReelSet pReelset = GetActiveReelset();
            for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
            {
                HydraSymbol pSym = pSymbols_SymbolBases.At(i);
                // Index 17 has its animation list replaced by the bonus-trigger composition on the
                // original symbol, before the cloning loop below runs.
                if (pSym.GetIndex() == 17)
                {
                    pSym.ClearListOfAECompsAsSymbolsAnimations();
                    pSym.SetAECompAsSymbolAnimation(assetMap_HighClass.ae_Sym_Bonus_Trigger);
                }
                if (IsManTallSymbol(pSym))
                {
                    int reelId = pSym.pSymbolInfo.iReelID;
                    // Rows are 1-based and run up to the reel's visible row count inclusive.
                    for (int row = 1; row <= pReelset.GetNumberOfVisibleRowsForReel(reelId); row++)
                    {
                        HydraSymbol symbol = pReelset.GetHydraSymbolImage(reelId, row);
                        if (IsManTallSymbol(symbol))
                        {
                            pSymbols_SymbolBases_TallToReroute.Add(symbol);
                        }
                    }
                }
                else if (IsLadyTallSymbol(pSym))
                {
                    int reelId = pSym.pSymbolInfo.iReelID;
                    for (int row = 1; row <= pReelset.GetNumberOfVisibleRowsForReel(reelId); row++)
                    {
                        HydraSymbol symbol = pReelset.GetHydraSymbolImage(reelId, row);
                        if (IsLadyTallSymbol(symbol))
                        {
                            pSymbols_SymbolBases_TallToReroute.Add(symbol);
                        }
                    }
                }
                else
                {
                    pSymbols_SymbolBases_TallToReroute.Add(pSymbols_SymbolBases.At(i));
                }
            }
            pSymbols_SymbolBases.Clear();
            pSymbols_SymbolBases = pSymbols_SymbolBases_TallToReroute;
            // Reel of the last tall symbol handled; the expansion above puts a reel's parts next
            // to each other, so only the first part in each run reaches the overlay setup. The man
            // and lady branches share this value.
            int iMemReelID = -1;
            for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
            {
                list_winningSymbols_All.Add(pSymbols_SymbolBases[i]);
                HydraSymbol pSymbol = pSymbols_SymbolBases.At(i);
                HydraSymbol pClone = pSymbol.Clone(true);
                // Clones with indices 18 to 23 lose their own animations, take a clone-shared
                // mystery wild composition and start it immediately, whatever the check at the end
                // of this loop decides.
                if (pClone.GetIndex() == 18 ||
                    pClone.GetIndex() == 19 ||
                    pClone.GetIndex() == 20 ||
                    pClone.GetIndex() == 21 ||
                    pClone.GetIndex() == 22 ||
                    pClone.GetIndex() == 23)
                {
                    pClone.ClearListOfAECompsAsSymbolsAnimations();
                    pClone.SetAECompAsSymbolAnimation(aeWildForMystery);
                    pClone.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                }
                if (IsManTallSymbol(pClone))
                {
                    // Same as the previous tall symbol's reel means another part of a stack
                    // already handled, so only the clone is hidden.
                    if (iMemReelID != pSymbol.pSymbolInfo.iReelID)
                    {
                        iMemReelID = pSymbol.pSymbolInfo.iReelID;
                        if (!list_ReelsClonedForMan.Contains(iMemReelID))
                        {
                            // The face variant is chosen only when exactly one man part is visible
                            // on the reel and it is an edge piece: index 4 in row 1 or index 1 in
                            // row 4. Two or more parts, or none, force the flag to false; any
                            // other single part leaves it as it was, false after construction or
                            // the last clear.
                            if (TotalNudgePartOnReel(pSymbols_SymbolBases[i].SymbolPosition.reel, true) == 1)
                            {
                                if (pSymbols_SymbolBases[i].GetIndex() == 4 && pSymbols_SymbolBases[i].SymbolPosition.row == 1 ||
                                    pSymbols_SymbolBases[i].GetIndex() == 1 && pSymbols_SymbolBases[i].SymbolPosition.row == 4)
                                {
                                    btriggerManFaceAecomp[pSymbols_SymbolBases[i].SymbolPosition.reel] = true;
                                }
                            }
                            else
                            {
                                btriggerManFaceAecomp[pSymbols_SymbolBases[i].SymbolPosition.reel] = false;
                            }
                            // Recorded before the dictionaries are filled; together with the
                            // Contains check it ensures each reel key is added at most once per
                            // dictionary in a round.
                            list_ReelsClonedForMan.Add(iMemReelID);
                            if (btriggerManFaceAecomp[pSymbols_SymbolBases[i].SymbolPosition.reel])
                            {
                                // Face overlay: created at the original symbol's mid point and
                                // clipped to the clone's current rectangle, a single symbol's
                                // area. Update later moves it to the rectangle's centre x and a
                                // row-based y.
                                pNudgeManFace.Add(iMemReelID, pSymbol);
                                list_FullReelFaceManAEComps.Add(iMemReelID, PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                    fullReelManFaceAeComp.Clone(),
                                    pSymbol.GetMidPosition(), 1f));
                                pRectManFaceNudgeClip.Add(iMemReelID, pClone.GetRectAtCurrentPosition());
                                list_FullReelFaceManAEComps[iMemReelID].StartAnimation();
                                list_FullReelManFaceAEComps_REF.Add(iMemReelID, list_FullReelFaceManAEComps[iMemReelID]);
                            }
                            else
                            {
                                // Full-reel overlay: created at the clone's mid point plus the
                                // index offset, then SetPosition is given the bare offset; both
                                // are replaced every frame by Update's SetMidPosition.
                                pNudgeMan.Add(iMemReelID, pSymbol);
                                list_FullReelManAEComps.Add(iMemReelID, PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                    fullReelManAeComp.Clone(),
                                    pClone.GetMidPosition().Add(GetOffsetForSymbolIndex(pClone.GetIndex(), pClone.GetSymbolHeight())), 1f));
                                // Clip spans the stacked parts from this symbol down to row 4, as
                                // computed by CalculateNudgeClipRect.
                                pRectManNudgeClip.Add(iMemReelID, CalculateNudgeClipRect(pSymbol, true));
                                list_FullReelManAEComps[iMemReelID].SetPosition(GetOffsetForSymbolIndex(pClone.GetIndex(), pClone.GetSymbolHeight()).x, GetOffsetForSymbolIndex(pClone.GetIndex(), pClone.GetSymbolHeight()).y);
                                list_FullReelManAEComps[iMemReelID].StartAnimation();
                                list_FullReelManAEComps_REF.Add(iMemReelID, list_FullReelManAEComps[iMemReelID]);
                            }
                        }
                    }
                    // Tall-part clones are hidden so only the overlay shows over the stack; their
                    // shadow, outline and void sprites are still created below.
                    pClone.SetVisibility(false);
                }
                // Lady stacks follow the same steps as the man branch, with index 8 in row 1 or
                // index 5 in row 4 as the edge pieces that select the face variant.
                if (IsLadyTallSymbol(pClone))
                {
                    if (iMemReelID != pSymbol.pSymbolInfo.iReelID)
                    {
                        iMemReelID = pSymbol.pSymbolInfo.iReelID;
                        if (!list_ReelsClonedForLady.Contains(iMemReelID))
                        {
                            if (TotalNudgePartOnReel(pSymbols_SymbolBases[i].SymbolPosition.reel, false) == 1)
                            {
                                if (pSymbols_SymbolBases[i].GetIndex() == 8 && pSymbols_SymbolBases[i].SymbolPosition.row == 1 ||
                                    pSymbols_SymbolBases[i].GetIndex() == 5 && pSymbols_SymbolBases[i].SymbolPosition.row == 4)
                                {
                                    btriggerLadyFaceAecomp[pSymbols_SymbolBases[i].SymbolPosition.reel] = true;
                                }
                            }
                            else
                            {
                                btriggerLadyFaceAecomp[pSymbols_SymbolBases[i].SymbolPosition.reel] = false;
                            }
                            list_ReelsClonedForLady.Add(iMemReelID);
                            if (btriggerLadyFaceAecomp[pSymbols_SymbolBases[i].SymbolPosition.reel])
                            {
                                pNudgeLadyFace.Add(iMemReelID, pSymbol);
                                list_FullReelFaceLadyAEComps.Add(iMemReelID, PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                    fullReelLadyFaceAeComp.Clone(),
                                    pSymbol.GetMidPosition(), 1f));
                                pRectLadyFaceNudgeClip.Add(iMemReelID, pClone.GetRectAtCurrentPosition());
                                list_FullReelFaceLadyAEComps[iMemReelID].StartAnimation();
                                list_FullReelLadyFaceAEComps_REF.Add(iMemReelID, list_FullReelFaceLadyAEComps[iMemReelID]);
                            }
                            else
                            {
                                pNudgeLady.Add(iMemReelID, pSymbol);
                                list_FullReelLadyAEComps.Add(iMemReelID, PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                    fullReelLadyAeComp.Clone(),
                                    pClone.GetMidPosition().Add(GetOffsetForSymbolIndex(pClone.GetIndex(), pClone.GetSymbolHeight())), 1f));
                                pRectLadyNudgeClip.Add(iMemReelID, CalculateNudgeClipRect(pSymbol, false));
                                list_FullReelLadyAEComps[iMemReelID].SetPosition(GetOffsetForSymbolIndex(pClone.GetIndex(), pClone.GetSymbolHeight()).x, GetOffsetForSymbolIndex(pClone.GetIndex(), pClone.GetSymbolHeight()).y);
                                list_FullReelLadyAEComps[iMemReelID].StartAnimation();
                                list_FullReelLadyAEComps_REF.Add(iMemReelID, list_FullReelLadyAEComps[iMemReelID]);
                            }
                        }
                    }
                    pClone.SetVisibility(false);
                }
                // A clone animates when its source was already animating or when the base flag
                // asks for all clones to animate; tall-part clones are started too even though
                // they are hidden.
                if (pSymbol.GetAnimatingComposition().IsAnimating() || bShouldAllClonedSymbolsAnimate)
                {
                    pClone.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                }
                pSymbols_SymbolClones.Add(pClone);

                // The original reel symbol is hidden while its clone is drawn by the base
                // renderer's scaling display.
                pSymbol.SetVisibility(false);
                PhantomSprite pShadowSprite = CreateShadowSprite(pSymbol);
                pSprites_SymbolShadows.Add(pShadowSprite);
                PhantomSprite pOutlineSprite = CreateOutlineSprite(pSymbol);
                pSprites_SymbolOutlines.Add(pOutlineSprite);
                PhantomSprite pVoidSprite = CreateVoidSprite(pSymbol);
                // CreateVoidSprite can return null, and only non-null void sprites are kept.
                if (pVoidSprite != null)
                {
                    pSprites_SymbolVoids.Add(pVoidSprite);
                }
            }

            // Starts the base scaling effect, timed from the longest animation on the payline.
            BeginWinningSymbolScaling(payline.GetLongestAnimationInPayline());
        }
        /// <summary>
        /// Runs the base update first, so the current winning-symbol scale is up to date before
        /// each overlay is moved and resized.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (list_FullReelManAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelManAEComps)
                {
                    // Full-reel position: the source symbol's mid point plus the row offset,
                    // passed through PhantomUtil.InterpolatePointsGlobally with the reel-plate
                    // minimum and the winning-symbol scale, the same inputs Draw uses for the
                    // clip, so overlay and clip move together.
                    PhantomPoint fullReelManFaceSpritePos = pNudgeMan[reelManSpriteData.Key].GetMidPosition().Add(GetOffsetForSymbolIndexRowWise(pNudgeMan[reelManSpriteData.Key].SymbolPosition.row, pNudgeMan[reelManSpriteData.Key].GetSymbolHeight()));
                    fullReelManFaceSpritePos = PhantomUtil.InterpolatePointsGlobally(fullReelManFaceSpritePos, pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());

                    list_FullReelManAEComps[reelManSpriteData.Key].SetMidPosition(fullReelManFaceSpritePos);
                    list_FullReelManAEComps[reelManSpriteData.Key].SetScale(GetCurrentScale());
                }
            }
            if (list_FullReelFaceManAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelFaceManAEComps)
                {
                    // Face position: x is the centre of the source symbol's current rectangle and
                    // y comes straight from GetOffsetForZoomedSymbolIndexRowWise, not from the
                    // symbol's own y.
                    PhantomPoint fullReelManSpritePos = new PhantomPoint(pNudgeManFace[reelManSpriteData.Key].GetRectAtCurrentPosition().Center().x, GetOffsetForZoomedSymbolIndexRowWise(pNudgeManFace[reelManSpriteData.Key].SymbolPosition.row, pNudgeManFace[reelManSpriteData.Key].GetSymbolHeight()).y);
                    fullReelManSpritePos = PhantomUtil.InterpolatePointsGlobally(fullReelManSpritePos, pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());


                    list_FullReelFaceManAEComps[reelManSpriteData.Key].SetMidPosition(fullReelManSpritePos.x, fullReelManSpritePos.y);
                    list_FullReelFaceManAEComps[reelManSpriteData.Key].SetScale(GetCurrentScale());
                }
            }
            if (list_FullReelFaceLadyAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelFaceLadyAEComps)
                {
                    PhantomPoint fullReelManSpritePos = new PhantomPoint(pNudgeLadyFace[reelManSpriteData.Key].GetRectAtCurrentPosition().Center().x, GetOffsetForZoomedSymbolIndexRowWise(pNudgeLadyFace[reelManSpriteData.Key].SymbolPosition.row, pNudgeLadyFace[reelManSpriteData.Key].GetSymbolHeight()).y);
                    fullReelManSpritePos = PhantomUtil.InterpolatePointsGlobally(fullReelManSpritePos, pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());


                    list_FullReelFaceLadyAEComps[reelManSpriteData.Key].SetMidPosition(fullReelManSpritePos.x, fullReelManSpritePos.y);
                    list_FullReelFaceLadyAEComps[reelManSpriteData.Key].SetScale(GetCurrentScale());
                }
            }

            if (list_FullReelLadyAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelLadySpriteData in list_FullReelLadyAEComps)
                {
                    // Lady full-reel overlays use the same placement as the man full-reel overlays
                    // above.
                    PhantomPoint fullReelLadySpritePos = pNudgeLady[reelLadySpriteData.Key].GetMidPosition().Add(GetOffsetForSymbolIndexRowWise(pNudgeLady[reelLadySpriteData.Key].SymbolPosition.row, pNudgeLady[reelLadySpriteData.Key].GetSymbolHeight()));
                    fullReelLadySpritePos = PhantomUtil.InterpolatePointsGlobally(fullReelLadySpritePos, pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    list_FullReelLadyAEComps[reelLadySpriteData.Key].SetMidPosition(fullReelLadySpritePos);
                    list_FullReelLadyAEComps[reelLadySpriteData.Key].SetScale(GetCurrentScale());
                }
            }
        }
        /// <summary>
        /// Overlays are painted after the base drawing so they sit over the clones, in the order
        /// man full-reel, man face, lady full-reel, lady face.
        /// </summary>
        public override void Draw()
        {
            base.Draw();
            if (list_FullReelManAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelManAEComps)
                {
                    // The stored clip rectangle's centre is mapped with the same scaling as the
                    // overlays and its size is multiplied by the current scale: a 200 by 300 clip
                    // at scale 1.1 becomes 220 by 330 around the mapped centre.
                    PhantomPoint clipRectCenter = PhantomUtil.InterpolatePointsGlobally(pRectManNudgeClip[reelManSpriteData.Key].Center(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    PhantomRect clipRect = pRectManNudgeClip[reelManSpriteData.Key].CreateRectFromCenterCoord(clipRectCenter.x, clipRectCenter.y, pRectManNudgeClip[reelManSpriteData.Key].w * pSprite_WinningSymbolScale.GetScale(), pRectManNudgeClip[reelManSpriteData.Key].h * pSprite_WinningSymbolScale.GetScale());

                    // AddClipRect and RemoveLastClipRectAdded must stay paired around each single
                    // Draw, since the removal takes off the most recently added rectangle.
                    DrawUtils.AddClipRect(clipRect);
                    reelManSpriteData.Value.Draw();
                    DrawUtils.RemoveLastClipRectAdded();
                }
            }
            if (list_FullReelFaceManAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelFaceManAEComps)
                {
                    PhantomPoint clipRectCenter = PhantomUtil.InterpolatePointsGlobally(pRectManFaceNudgeClip[reelManSpriteData.Key].Center(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    PhantomRect clipRect = pRectManFaceNudgeClip[reelManSpriteData.Key].CreateRectFromCenterCoord(clipRectCenter.x, clipRectCenter.y, pRectManFaceNudgeClip[reelManSpriteData.Key].w * pSprite_WinningSymbolScale.GetScale(), pRectManFaceNudgeClip[reelManSpriteData.Key].h * pSprite_WinningSymbolScale.GetScale());

                    DrawUtils.AddClipRect(clipRect);
                    reelManSpriteData.Value.Draw();
                    DrawUtils.RemoveLastClipRectAdded();
                }
            }
            if (list_FullReelLadyAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelLadySpriteData in list_FullReelLadyAEComps)
                {
                    PhantomPoint clipRectCenter = PhantomUtil.InterpolatePointsGlobally(pRectLadyNudgeClip[reelLadySpriteData.Key].Center(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    PhantomRect clipRect = pRectLadyNudgeClip[reelLadySpriteData.Key].CreateRectFromCenterCoord(clipRectCenter.x, clipRectCenter.y, pRectLadyNudgeClip[reelLadySpriteData.Key].w * pSprite_WinningSymbolScale.GetScale(), pRectLadyNudgeClip[reelLadySpriteData.Key].h * pSprite_WinningSymbolScale.GetScale());

                    DrawUtils.AddClipRect(clipRect);
                    reelLadySpriteData.Value.Draw();
                    DrawUtils.RemoveLastClipRectAdded();
                }
            }
            if (list_FullReelFaceLadyAEComps.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelLadySpriteData in list_FullReelFaceLadyAEComps)
                {
                    PhantomPoint clipRectCenter = PhantomUtil.InterpolatePointsGlobally(pRectLadyFaceNudgeClip[reelLadySpriteData.Key].Center(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    PhantomRect clipRect = pRectLadyFaceNudgeClip[reelLadySpriteData.Key].CreateRectFromCenterCoord(clipRectCenter.x, clipRectCenter.y, pRectLadyFaceNudgeClip[reelLadySpriteData.Key].w * pSprite_WinningSymbolScale.GetScale(), pRectLadyFaceNudgeClip[reelLadySpriteData.Key].h * pSprite_WinningSymbolScale.GetScale());

                    DrawUtils.AddClipRect(clipRect);
                    reelLadySpriteData.Value.Draw();
                    DrawUtils.RemoveLastClipRectAdded();
                }
            }
        }

        /// <summary>
        /// Scales the active reel set's clip rectangle and moves its centre up by half the height
        /// gained. With a height of 400 at scale 1.2 the new height is 480, amt is 40, and the
        /// centre y drops by 40.
        /// </summary>
        private PhantomRect CalculatePaylineClipRect()
        {
            PhantomRect reelClipRect = GetActiveReelset().GetClipRect();
            // Read before the scaling below, since the growth amount is the difference between the
            // scaled and original heights.
            float originalHeight = reelClipRect.h;
            PhantomPoint reelClipRectCenter = reelClipRect.Center();
            reelClipRect.w *= GetCurrentScale();
            reelClipRect.h *= GetCurrentScale();
            float amt = (reelClipRect.h - originalHeight) * 0.5f;
            return reelClipRect.CreateRectFromCenterCoord(reelClipRectCenter.x, reelClipRectCenter.y - amt, reelClipRect.w, reelClipRect.h);
        }

        /// <summary>
        /// Clip rectangle for a full-reel overlay: the symbol's reel clip rectangle, with its top
        /// set to the symbol's current y and its height set to one symbol height per matching part
        /// from the symbol's row down to row 4.
        /// </summary>
        private PhantomRect CalculateNudgeClipRect(HydraSymbol _pSymbol, bool _isManNudge)
        {
            int reelId = _pSymbol.SymbolPosition.reel;
            int row = _pSymbol.SymbolPosition.row;
            int count = 0;
            int lady = 0;
            int man = 0;
            row = _pSymbol.SymbolPosition.row;
            // Counts rows from the symbol's row through 4 inclusive. When _isManNudge is true a
            // non-man part falls through to the lady test, but only the counter for the requested
            // kind is used below.
            for (; row < 5; row++)
            {
                if (_isManNudge && IsManTallSymbol(GetActiveReelset().GetHydraSymbolImage(reelId, row)))
                {
                    man++;
                }
                else if (IsLadyTallSymbol(GetActiveReelset().GetHydraSymbolImage(reelId, row)))
                {
                    lady++;
                }
            }
            if (_isManNudge)
            {
                count = man;
            }
            else
            {
                count = lady;
            }

            float height = 0;
            // One to four parts give that many symbol heights; e.g. a man part in row 2 with man
            // parts in rows 2, 3 and 4 gives count 3 and a clip three symbols tall. Any other
            // count leaves the height at 0, and nothing drawn inside the clip shows.
            switch (count)
            {
                case 1:
                    height = _pSymbol.GetRectAtCurrentPosition().h * 1;
                    break;
                case 2:
                    height = _pSymbol.GetRectAtCurrentPosition().h * 2;
                    break;
                case 3:
                    height = _pSymbol.GetRectAtCurrentPosition().h * 3;
                    break;
                case 4:
                    height = _pSymbol.GetRectAtCurrentPosition().h * 4;
                    break;
                default:
                    break;
            }
            PhantomRect pRect1 = GetActiveReelset().GetReel(_pSymbol.SymbolPosition.reel).GetClipRect();
            pRect1.h = height;
            pRect1.y = _pSymbol.GetRectAtCurrentPosition().y;
            return pRect1;
        }
        /// <summary>
        /// Removes the two handlers added in AddSlotEventListeners; the two methods must be called
        /// in pairs so HandleClearWinningLines is not registered twice.
        /// </summary>
        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
        }

        void HandleFinishedPayout(SlotEvent e)
        {
        }

        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
        }
        /// <summary>
        /// Hides every overlay created so far this round, fade 0 and stopped, then fades in and
        /// restarts only the overlays on reels where this payline has a tall paying symbol.
        /// </summary>
        private void HandleWinningLines(WinningLineInfo winningLineInfo)
        {
            if (list_FullReelManAEComps_REF.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelManAEComps_REF)
                {
                    reelManSpriteData.Value.SetFadeLevel(0f);
                    reelManSpriteData.Value.StopAnimation();
                }
            }
            if (list_FullReelManFaceAEComps_REF.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelManFaceAEComps_REF)
                {
                    reelManSpriteData.Value.SetFadeLevel(0f);
                    reelManSpriteData.Value.StopAnimation();
                }
            }
            if (list_FullReelLadyAEComps_REF.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelLadyAEComps_REF)
                {
                    reelManSpriteData.Value.SetFadeLevel(0f);
                    reelManSpriteData.Value.StopAnimation();
                }
            }
            if (list_FullReelLadyFaceAEComps_REF.Count > 0)
            {
                foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelLadyFaceAEComps_REF)
                {
                    reelManSpriteData.Value.SetFadeLevel(0f);
                    reelManSpriteData.Value.StopAnimation();
                }
            }
            // Reads the paying-symbol list, not the full symbol list used in CreatePayline,
            // limited to its first winningSymbolCount entries.
            for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
            {
                HydraSymbol pSym = winningLineInfo.GetPayingSymbolsInPayline()[i];
                if (IsManTallSymbol(pSym))
                {
                    // Stacks of more than one part are looked up among full-reel overlays, and
                    // single parts among face overlays; a reel with no entry in the chosen
                    // dictionary shows no overlay.
                    if (TotalNudgePartOnReel(pSym.SymbolPosition.reel, true) > 1)
                    {
                        foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelManAEComps_REF)
                        {
                            if (pSym.SymbolPosition.reel == reelManSpriteData.Key)
                            {
                                reelManSpriteData.Value.SetFadeLevel(1f);
                                reelManSpriteData.Value.StartAnimation();
                            }
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelManFaceAEComps_REF)
                        {
                            if (pSym.SymbolPosition.reel == reelManSpriteData.Key)
                            {
                                reelManSpriteData.Value.SetFadeLevel(1f);
                                reelManSpriteData.Value.StartAnimation();
                            }
                        }
                    }
                }
                else if (IsLadyTallSymbol(pSym))
                {
                    if (TotalNudgePartOnReel(pSym.SymbolPosition.reel, false) > 1)
                    {
                        foreach (KeyValuePair<int, PhantomSprite> reelManSpriteData in list_FullReelLadyAEComps_REF)
                        {
                            if (pSym.SymbolPosition.reel == reelManSpriteData.Key)
                            {
                                reelManSpriteData.Value.SetFadeLevel(1f);
                                reelManSpriteData.Value.StartAnimation();
                            }
                        }
                    }
                    else
                    {
                        foreach (KeyValuePair<int, PhantomSprite> reelLadySpriteData in list_FullReelLadyFaceAEComps_REF)
                        {
                            if (pSym.SymbolPosition.reel == reelLadySpriteData.Key)
                            {
                                reelLadySpriteData.Value.SetFadeLevel(1f);
                                reelLadySpriteData.Value.StartAnimation();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Ends the round: removes the animation lists of symbols with indices 19 to 23 on reels 0
        /// to 4, rows 1 to 4, resets the face flags and empties every per-reel dictionary and list,
        /// so the next payline rebuilds overlays from scratch.
        /// </summary>
        void HandleClearWinningLines(SlotEvent e)
        {
            HydraReelSet reelSet = GetActiveReelset();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    HydraSymbol pSym = reelSet.GetHydraSymbolImage(i, j);
                    if (pSym.GetIndex() == 19 ||
                        pSym.GetIndex() == 20 ||
                        pSym.GetIndex() == 21 ||
                        pSym.GetIndex() == 22 ||
                        pSym.GetIndex() == 23)
                    {
                        pSym.ClearListOfAECompsAsSymbolsAnimations();
                    }
                }
            }
            for (int i = 0; i < 5; i++)
            {
                btriggerManFaceAecomp[i] = false;
                btriggerLadyFaceAecomp[i] = false;
            }
            // Working dictionaries and their _REF counterparts are all cleared together, keeping
            // the rule that every overlay key has matching source and clip entries.
            list_FullReelFaceLadyAEComps.Clear();
            list_FullReelLadyAEComps.Clear();
            list_FullReelFaceManAEComps.Clear();
            list_FullReelManAEComps.Clear();
            list_ReelsClonedForMan.Clear();
            list_ReelsClonedForLady.Clear();
            pNudgeLadyFace.Clear();
            pNudgeManFace.Clear();
            pNudgeMan.Clear();
            pNudgeLady.Clear();

            pRectLadyFaceNudgeClip.Clear();
            pRectManFaceNudgeClip.Clear();
            pRectManNudgeClip.Clear();
            pRectLadyNudgeClip.Clear();

            list_winningSymbols_All.Clear();
            list_FullReelLadyAEComps_REF.Clear();
            list_FullReelLadyFaceAEComps_REF.Clear();
            list_FullReelManAEComps_REF.Clear();
            list_FullReelManFaceAEComps_REF.Clear();
        }

        /// <summary>
        /// Counts the man or lady parts on rows 1 to 4 of one reel in the active reel set, whatever
        /// the reel's visible row count. Man parts in rows 3 and 4 give 2; a count of 1 is what
        /// allows the face variant.
        /// </summary>
        int TotalNudgePartOnReel(int _reelId, bool _checkForManSymbol)
        {
            int row = 1;
            int totalPart = 0;
            for (row = 1; row <= 4; row++)
            {
                if (_checkForManSymbol)
                {
                    if (IsManTallSymbol(GetActiveReelset().GetHydraSymbolImage(_reelId, row)))
                    {
                        totalPart++;
                    }
                }
                else
                {
                    if (IsLadyTallSymbol(GetActiveReelset().GetHydraSymbolImage(_reelId, row)))
                    {
                        totalPart++;
                    }
                }
            }
            return totalPart;
        }
    }
}
