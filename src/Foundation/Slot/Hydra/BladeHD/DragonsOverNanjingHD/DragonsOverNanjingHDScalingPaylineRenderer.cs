/*
 * Extends the scaling payline renderer so that, in free-spin mode, a winning symbol at the wild
 * dragon's reel position is hidden and shown instead as a separate set of sprite pieces.
 * CreatePayline clones each winning symbol and records, in a list kept in step with the clones,
 * either the attached piece array or null. Draw then scales and moves each recorded piece array
 * along with the winning-symbol scaling. Pieces must be supplied through AttatchFSWildDrgPieces
 * for any to be drawn, and Reset clears the list and returns the pieces to scale 1.
 */
using System;
using System.Linq;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsOverNanjingHD
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DragonsOverNanjingHDScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
        #region members

        private PhantomArrayList<SlotSymbolPosition> pList_SlotSymbolPositions;
        private DragonsOverNanjingHDMathModel mathModel_DON;
        private CoordLoader cl_DON;

        private PhantomSprite[] pSprite_FS_WildDrg_Pieces;
        /// <summary>
        /// Holds one entry per cloned winning symbol, in clone order: the shared piece array when
        /// that clone stands in for the wild dragon, otherwise null. Draw reads it by clone index.
        /// </summary>
        protected PhantomArrayList<PhantomSprite[]> pList_FS_WildDrgs_For_Scaling;

        #endregion

        public DragonsOverNanjingHDScalingPaylineRenderer(HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset, DragonsOverNanjingHDMathModel mathModel, CoordLoader coordLoader) : base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
        {
            pList_FS_WildDrgs_For_Scaling = new PhantomArrayList<PhantomSprite[]>();
            mathModel_DON = mathModel;
            cl_DON = coordLoader;
        }
        /// <summary>
        /// Stores the array by reference, and CreatePayline adds this same array for every matching
        /// clone, so all non-null entries share these sprites.
        /// </summary>
        public void AttatchFSWildDrgPieces(PhantomSprite[] pSprite)
        {
            pSprite_FS_WildDrg_Pieces = pSprite;
        }
        public override void Reset()
        {
            base.Reset();
            pList_FS_WildDrgs_For_Scaling.Clear();

            // Only Draw changes the scale of the pieces, so they are put back to 1 here. This step
            // is skipped when no pieces were attached.
            if (pSprite_FS_WildDrg_Pieces != null)
                for (int i = 0; i < pSprite_FS_WildDrg_Pieces.Length; i++)
                    pSprite_FS_WildDrg_Pieces[i].SetScale(1f);
        }
        public override void CreatePayline(WinningLineInfo payline)
        {
            if (pWinstack != null) pWinstack.SetPaylineToDisplay(payline);

            pSymbols_SymbolBases = payline.GetSymbolsInPayline();

            if (pSymbols_SymbolBases == null) // this way we don't bother with pSprite allocation if there are no symbols to clone
                return;

            for (int k = 0; k < pSymbols_SymbolBases.Size(); k++)
            {
                // Only the first winningSymbolCount symbols are cloned and given shadows, outlines
                // and voids; the rest of the payline is left untouched.
                if (k < payline.winningSymbolCount)
                {
                    HydraSymbol pSymbol = pSymbols_SymbolBases[k];

                    HydraSymbol pClone = pSymbol.Clone(true);
                    if (pSymbol.GetAnimatingComposition().IsAnimating() || bShouldAllClonedSymbolsAnimate)
                    {
                        pClone.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    }
                    pSymbols_SymbolClones.Add(pClone);

                    PhantomSprite pSprite;

                    // Both x coordinates are multiplied by 100 and formatted as text, so a symbol
                    // matches the wild dragon's reel only when the two strings are identical, e.g.
                    // 3.5 on both sides gives "350" and "350".
                    string test1 = (cl_DON.GetMidPoint(20 + mathModel_DON.GetReelNumberWildDragonOn()).x * 100).ToString();
                    string test2 = (pSymbol.GetMidPosition().x * 100).ToString();

                    // If this is a winning WildDrgSymbol wild in FS, it gets assigned its associated sprites
                    if (test1.Equals(test2) && m_freeSpinMode)
                    {
                        // The clone is hidden so that only the pieces show. A clone with index 15
                        // is hidden too but gets null instead of pieces.
                        pSymbols_SymbolClones.Last().SetVisibility(false);
                        if (pSymbols_SymbolClones.Last().GetIndex() != 15)
                            pList_FS_WildDrgs_For_Scaling.Add(pSprite_FS_WildDrg_Pieces);
                        else
                            pList_FS_WildDrgs_For_Scaling.Add(null);
                    }

                    else
                    {
                        // A null is still added so that the list index stays aligned with the
                        // clone just added.
                        pList_FS_WildDrgs_For_Scaling.Add(null);
                    }

                    pSymbol.SetVisibility(false);

                    pSprite = CreateShadowSprite(pSymbol);
                    pSprites_SymbolShadows.Add(pSprite);

                    pSprite = CreateOutlineSprite(pSymbol);
                    pSprites_SymbolOutlines.Add(pSprite);

                    pSprite = CreateVoidSprite(pSymbol);
                    if (pSprite != null) pSprites_SymbolVoids.Add(pSprite);
                    
                    
                }
            }

            // Starts the winning-symbol scale that Draw reads back through
            // pSprite_WinningSymbolScale.
            BeginWinningSymbolScaling(0f);
        }

        public override void Draw()
        {
            // Resize the WildDrg sprites
            base.Draw();
            if (pSprite_FS_WildDrg_Pieces != null)
            {
                // Uses the same scale as the clones: reel plate global scale times the current
                // winning-symbol scale, e.g. 0.8 × 1.25 = 1.0.
                RenderTransform symbolTransform = new RenderTransform(0.0f, new PhantomColor(1f, 1f, 1f, 1f),
                    getReelplateGlobalScale.Invoke() * pSprite_WinningSymbolScale.GetScale());
                for (int iSymbol = 0; iSymbol < pSymbols_SymbolClones.Size(); iSymbol++)
                {
                    if (pList_FS_WildDrgs_For_Scaling.At(iSymbol) != null)
                    {
                        for (int i = 0; i < pSprite_FS_WildDrg_Pieces.Length; i++)
                        {
                            pList_FS_WildDrgs_For_Scaling.At(iSymbol)[i].SetScale(symbolTransform.globalScale);
                            // Every piece gets the same midpoint. It is the wild dragon reel's
                            // midpoint interpolated from the reel plate minimum by the current
                            // scale, so the pieces follow the symbol as it grows.
                            PhantomPoint globalPos = PhantomUtil.InterpolatePointsGlobally(cl_DON.GetMidPoint(20 + mathModel_DON.GetReelNumberWildDragonOn()), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                            pList_FS_WildDrgs_For_Scaling.At(iSymbol)[i].SetMidPosition(globalPos);
                        }
                    }
                }
            }
        }
    }
}
