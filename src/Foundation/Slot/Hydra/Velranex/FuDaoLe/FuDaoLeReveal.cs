/*
 * Turns every visible reveal-clump symbol on the active reel set into one symbol chosen by the
 * math model and plays a reveal animation over each changed cell. TriggeredBonus checks for
 * clumps. InitBonus swaps the symbols at once, queues per-cell animation sprites and a timer wait,
 * and enters the perform state; UpdateBonus then waits for the timer and ends. Sprite lists and
 * clip rects are indexed by reel, so each reel's sprites are drawn clipped to that reel's strip.
 * With insta spins on, the symbols still change, but no animation, sound or wait is queued.
 */
using System.Collections.Generic;

using UnityEngine;
using DG.Tweening;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    /// <summary>
    /// IL2CPP skips null, array-bounds and divide-by-zero checks here, so reel and row indexes have
    /// to stay within NUM_REELS and NUM_ROWS_VISIBLE.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class FuDaoLeReveal
    {
        private const int _STATE_INIT                                               = 0;
        private const int _STATE_PERFORM                                            = 1;
        private const int _STATE_END                                                = 2;

        //  Handle state machine
        private int iState;

        //  For creation and symbol changes
        private FuDaoLeAssetMap pAssetMap;
        private HydraReelSet pReelSet;
        private FuDaoLeMathModel pMathModel;

        //  For update and draw loops
        private PhantomSprite pSprite_Timer;
        /// <summary>
        /// One list per reel, with the list index matching the reel number. InitBonus adds sprites
        /// to these lists, and the update and draw methods walk them.
        /// </summary>
        private List<PhantomSprite>[] pSpriteList_RevealAnims;
        /// <summary>
        /// Flags per reel and visible row. The row index is offset by one from slotSymbols, so row
        /// 1 maps to flag 0.
        /// </summary>
        private bool[][] bSymbolsToSet;
        private PhantomRect[] pRectArray_ReelClipRects;

        // Instaspin disableable
        private bool bInstaSpinsEnabled;

        /// <summary>
        /// The insta-spin setting is fixed at construction. pAssetMap is assigned before
        /// CreateBonus, which reads the reel clip rects from it.
        /// </summary>
        public FuDaoLeReveal(FuDaoLeAssetMap pAMap, HydraReelSet pSet, FuDaoLeMathModel pMath, bool bInstaSpinning)
        {
            pAssetMap = pAMap;
            pReelSet = pSet;
            pMathModel = pMath;
            bInstaSpinsEnabled = bInstaSpinning;
            CreateBonus();
        }

        /// <summary>
        /// Reads slotSymbols from index 1 through the visible row count, skipping index 0. The
        /// outer loop stops after the first reel that holds a clump, and an inactive reel set never
        /// triggers.
        /// </summary>
        public bool TriggeredBonus()
        {
            if (pReelSet.GetIsActive() == false)
            {
                return false;
            }
            int iReel, iRow;
            HydraSlotReel hsrReel;
            bool bTriggered = false;
            for (iReel = 0; iReel < pReelSet.GetNumberOfReels() && !bTriggered; iReel++)
            {
                hsrReel = pReelSet.GetReel(iReel);
                for (iRow = 1; iRow < hsrReel.GetNumberOfVisibleRows() + 1; iRow++ )
                {
                    if (hsrReel.slotSymbols[iRow].GetIndex() == FuDaoLeSlotEnums.SYMBOL_N_REVEAL_CLUMP)
                    {
                        bTriggered = true;
                    }
                }
            }
            return bTriggered;
        }

        public void InitBonus()
        {
            int iReel, iRow;
            HydraSlotReel hsrReel;
            float fBaseActionTime = PhantomUtil.PhantomGetTimeMS();
            float fAnimationTime = 0.0f;
            // Animation length in milliseconds, from the end frame and the frame rate: an end
            // frame of 45 at 30 fps gives 45 * 1000 / 30 = 1500 ms.
            if (!bInstaSpinsEnabled) { fAnimationTime = pAssetMap.pAEComp_SymAnim_ModReveal_AECompData.GetEndFrame() * 1000 / pAssetMap.pAEComp_SymAnim_ModReveal_AECompData.GetFrameRate(); }
            float fCompleteTime = fBaseActionTime + fAnimationTime;
            // Every clump on every reel becomes this one symbol.
            int iNewSymbol = pMathModel.GetSymbolToReveal();
            for (iReel = 0; iReel < pReelSet.GetNumberOfReels(); iReel++)
            {
                hsrReel = pReelSet.GetReel(iReel);
                for (iRow = 1; iRow <= hsrReel.GetNumberOfVisibleRows(); iRow++)
                {
                    if (hsrReel.slotSymbols[iRow].GetIndex() == FuDaoLeSlotEnums.SYMBOL_N_REVEAL_CLUMP)
                    {
                        // The reel symbol changes at once; the animation sprite only covers the
                        // cell while it plays.
                        hsrReel.SetSymbolType(iRow, iNewSymbol);
                        bSymbolsToSet[iReel][iRow - 1] = true;
                        if (!bInstaSpinsEnabled) 
                        {
                            PhantomSprite psAnimSprite;
                            psAnimSprite = new PhantomSprite();
                            psAnimSprite.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_SymAnim_ModReveal_AECompData.Clone());
                            psAnimSprite.SetFadeLevel(1.0f);
                            psAnimSprite.SetMidPosition(hsrReel.GetSymbolMidPosition(iRow));
                            psAnimSprite.QueueStartAnimation(fBaseActionTime);
                            // A zero-length fade at the completion time hides the sprite as soon
                            // as the animation length has passed.
                            psAnimSprite.QueueFade(fCompleteTime, 1.0f, 0.0f, 0.0f);
                            pSpriteList_RevealAnims[iReel].Add(psAnimSprite);
                        } 
                    }
                }
            }
            if (!bInstaSpinsEnabled) 
            {
                pSprite_Timer.QueuePlaySound(fBaseActionTime, pAssetMap.pSample_FDL_BG_MStackReveal);
                // The timer wait equals the animation length, so UpdateBonus finishes only after
                // the reveal animation time is up.
                pSprite_Timer.QueueDummyAction(fBaseActionTime, fAnimationTime);
            }
            iState = _STATE_PERFORM;
        }

        public void UpdateBonus()
        {
            // update state if actions are done
            if (iState == _STATE_PERFORM && pSprite_Timer.ActionsComplete())
            {
                // SetSymbols ends by clearing every flag, so the flags start empty for the next
                // InitBonus.
                SetSymbols();
                iState = _STATE_END;
            }
        }

        public bool IsFinished()
        {
            return iState == _STATE_END;
        }

        public void UpdateBonusGraphics()
        {
            pSprite_Timer.Update();
            foreach (List<PhantomSprite> psSpriteList in pSpriteList_RevealAnims)
            {
                foreach (PhantomSprite psSprite in psSpriteList)
                {
                    psSprite.Update();
                }
            }
        }

        /// <summary>
        /// iIndex advances with the list order, so list n is clipped to reel n's rect, and each
        /// reel's clip is unset before the next reel is drawn.
        /// </summary>
        public void DrawBonusGraphics()
        {
            int iIndex = 0;
            foreach (List<PhantomSprite> psSpriteList in pSpriteList_RevealAnims)
            {
                DrawUtils.SetClipRect(pRectArray_ReelClipRects[iIndex]);
                foreach (PhantomSprite psSprite in psSpriteList)
                {
                    psSprite.Draw();
                }
                DrawUtils.UnSetClipRect();
                iIndex++;
            }
        }

        private void CreateBonus()
        {
            pSprite_Timer = new PhantomSprite();
            // The reel-indexed arrays are sized by NUM_REELS (5), and each reel gets a row of
            // NUM_ROWS_VISIBLE (3) flags.
            pSpriteList_RevealAnims = new List<PhantomSprite>[FuDaoLeSlotEnums.NUM_REELS];
            bSymbolsToSet = new bool[FuDaoLeSlotEnums.NUM_REELS][];
            pRectArray_ReelClipRects = new PhantomRect[FuDaoLeSlotEnums.NUM_REELS];
            for (int iReel = 0; iReel < bSymbolsToSet.Length; iReel++)
            {
                pSpriteList_RevealAnims[iReel] = new List<PhantomSprite>();
                bSymbolsToSet[iReel] = new bool[FuDaoLeSlotEnums.NUM_ROWS_VISIBLE];
                // Relies on consecutive reel strip coordinate ids: reel 0 uses COORDS_ReelStrip01
                // (2), and reel 4 uses 2 + 4 = 6, COORDS_ReelStrip05.
                pRectArray_ReelClipRects[iReel] = pAssetMap.pSlotCoords.GetRect(FuDaoLeSlotEnums.COORDS_ReelStrip01 + iReel);
            }
            ResetSymbolsToSetBools();
        }

        private void SetSymbols()
        {
            int iReel, iRow;
            HydraSlotReel hsrReel;
            for (iReel = 0; iReel < bSymbolsToSet.Length; iReel++)
            {
                hsrReel = pReelSet.GetReel(iReel);
                for (iRow = 1; iRow < hsrReel.GetNumberOfVisibleRows(); iRow++)
                {
                    if (bSymbolsToSet[iReel][iRow - 1])
                    {
                    }
                }
            }
            ResetSymbolsToSetBools();
        }

        private void ResetSymbolsToSetBools()
        {
            for (int iReel = 0; iReel < bSymbolsToSet.Length; iReel++)
            {
                for (int iRow = 0; iRow < bSymbolsToSet[iReel].Length; iRow++)
                {
                    bSymbolsToSet[iReel][iRow] = false;
                }
            }
        }
    }
}
