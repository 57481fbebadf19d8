// FuDaoLeNudgingWild.cs
// phantom-games-shared

using System;
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    //-------------------------------------------------------------------------
    public class FuDaoLeNudgingWild
    {
        const int _NUDGE_DIRECTION_DOWN 	= 0;
        const int _NUDGE_DIRECTION_UP	= 1;

        const int _SYMBOL_ROW_ONE		= 1;
        const int _SYMBOL_ROW_TWO		= 2;
        const int _SYMBOL_ROW_THREE		= 3;

        /// <summary>
        /// Times are in milliseconds, the same clock as PhantomUtil.PhantomGetTimeMS. The move
        /// duration of 1000 also serves in NudgeReel as the factor that turns frames per second
        /// into milliseconds.
        /// </summary>
        const float _NUDGE_MOVE_DURATION = 1000;
        const float _NUDGE_PAUSE_TIME = 250;
        const float _NUDGE_TOTAL_TIME = 1250;

        /// <summary>
        /// InitBonus moves INIT to PERFORMING, UpdateBonus moves PERFORMING to END once the timers
        /// finish, and EndBonus returns to INIT.
        /// </summary>
        const int _STATE_INIT			= 0;
        const int _STATE_PERFORMING		= 1;
        const int _STATE_END			= 2;


        FuDaoLeAssetMap pAssetMap;
        HydraReelSet pReelSet;

        int _iState;

        /// <summary>
        /// Each reel index has one overlay, one timer and one clip rect, and each array holds five
        /// entries. The mystery pot and its particle sprite are single sprites shared by every
        /// nudged reel.
        /// </summary>
        PhantomSprite[] pSpriteArray_NudgeOverlayAnimations;
        PhantomSprite[] pSpriteArray_NudgeOverlayTimers;
        PhantomRect[] pRectArray_ReelClipRects;
        PhantomSprite pSprite_MysteryPot;
        PhantomSprite pSprite_MysteryPotParticle;
        
        /// <summary>
        /// These are the sprites whose Update runs from UpdateBonusGraphics: the timers, the
        /// overlays and the pot.
        /// </summary>
        List<PhantomSprite> pSpriteList_UpdateRender;
        
        PhantomSample pSample_WildMoveUp;
        PhantomSample pSample_BabyCoinInBucket;
        
        /// <summary>
        /// Half the vertical distance between rows three and one on reel 0, set in the constructor
        /// and used to offset nudge start points.
        /// </summary>
        float fDistanceToAddForCentering;

        /// <summary>
        /// Holds, per reel, the row where a nudgeable symbol was found, or 0 for no nudge.
        /// InitBonus sets it and SwitchSymbols zeroes it reel by reel.
        /// </summary>
        int[] iNudgeStartRows;

        /// <summary>
        /// When set, NudgeReel queues no animation or sound, and UpdateBonus skips waiting on the
        /// timers.
        /// </summary>
        bool bInstaSpinsEnabled;

        //---------------------------------------------------------------------
        public FuDaoLeNudgingWild(FuDaoLeAssetMap pAMap, HydraReelSet pSet, bool bInstaSpinning)
        {
            pAssetMap = pAMap;
            pReelSet = pSet;
            bInstaSpinsEnabled = bInstaSpinning;

            // The reel set must be assigned before this call, because CreateBonusGraphics places
            // the pot at reel 2 row two.
            if (!this.CreateBonusGraphics())
            {
                throw new Exception("Failed to make the assets for the bonus round: Fu Dao Le Nudging Wild");
            }

            // Example: with row one mid y at 100 and row three mid y at 300, this gives (300 −
            // 100) / 2 = 100.
            fDistanceToAddForCentering = (pReelSet.GetSymbolMidPosition(0, _SYMBOL_ROW_THREE).y - pReelSet.GetSymbolMidPosition(0, _SYMBOL_ROW_ONE).y) / 2;

            _iState = _STATE_INIT;
        }
        //---------------------------------------------------------------------
        public bool TriggeredBonus()
        {
            int iCountOfAnimalPowerUpSymbols;
            bool bDidTriggerBonus = false;

            // Counts symbols with indices 3, 4 and 5 on reel 2 only. Any one of them present
            // triggers the bonus, and the loop keeps going after the first hit without changing
            // the result.
            for (int i = 3; i <= 5; i++)
            {
                iCountOfAnimalPowerUpSymbols = pReelSet.GetNumberOfSymbolsOnReel(2, i);
                if (iCountOfAnimalPowerUpSymbols > 0)
                {
                    bDidTriggerBonus = true;
                }
            }
            return bDidTriggerBonus;
        }
        //---------------------------------------------------------------------
        public void InitBonus()
        {
            // Every reel with a nonzero start row gets its actions queued from the same start
            // time, so the nudges play together.
            this.iNudgeStartRows = this.GetStartingSymbolRowForNudge();
            
            int i = -1;
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
            for (i = 0; i < this.iNudgeStartRows.Length; i++)
            {
                if (this.iNudgeStartRows[i] > 0)
                {
                    NudgeReel(i, this.iNudgeStartRows[i], fCurrentTimeMS);
                }
            }

            this._iState = _STATE_PERFORMING;
        }

        //---------------------------------------------------------------------
        public void UpdateBonus()
        {
            // In INIT or END this method has no effect, whether it is called before InitBonus or
            // after completion.
            if (_iState == _STATE_PERFORMING)
            {
                bool bAllTimersComplete = true;
                // In insta-spin mode bAllTimersComplete stays true, so symbols are switched on the
                // first update after InitBonus.
                if (!bInstaSpinsEnabled)
                {
                    foreach (PhantomSprite pPS in pSpriteArray_NudgeOverlayTimers)
                    {
                        if (!pPS.ActionsComplete())
                        {
                            bAllTimersComplete = false;
                        }
                    }
                }

                if (bAllTimersComplete)
                {
                    // Symbols are replaced only once every timer queue is done, and SwitchSymbols
                    // also hides the overlays.
                    SwitchSymbols();
                    this._iState = _STATE_END;
                }
            }
        }

        //---------------------------------------------------------------------
        public bool IsFinished()
        {
            return (this._iState == _STATE_END);
        }

        //---------------------------------------------------------------------
        public void EndBonus()
        {
            // Only the state is reset here; sprite fades are handled by ResetBonus and
            // SwitchSymbols.
            _iState = _STATE_INIT;
        }

        //---------------------------------------------------------------------
        public void ResetBonus()
        {
            // In insta-spin mode NudgeReel queued nothing, so there is nothing to fade or kill.
            if (bInstaSpinsEnabled)
            {
                return;
            }

            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
            foreach (PhantomSprite pPS in pSpriteArray_NudgeOverlayAnimations)
            {
                pPS.ClearActionsQueue();
                // After whatever the overlay still had queued is dropped, a zero-duration fade
                // from its current level to 0 hides it at once.
                pPS.QueueFade(fCurrentTimeMS, pPS.GetFadeLevel(), 0, 0);
            }

            pSprite_MysteryPotParticle.QueueKillParticles(fCurrentTimeMS);
            pSprite_MysteryPot.ClearActionsQueue();
            pSprite_MysteryPot.QueueFade(fCurrentTimeMS, pSprite_MysteryPot.GetFadeLevel(), 0, 0);
        }

        //---------------------------------------------------------------------
        public void UpdateBonusGraphics()
        {
            foreach (PhantomSprite pS in pSpriteList_UpdateRender)
            {
                pS.Update();
            }
        }

        //---------------------------------------------------------------------
        public void DrawBonusGraphics()
        {
            for (int i = 0; i < pSpriteArray_NudgeOverlayAnimations.Length; i++)
            {
                // Each overlay is clipped to its own reel's rect, and the pot is drawn afterwards,
                // unclipped, on top of them.
                DrawUtils.SetClipRect(pRectArray_ReelClipRects[i]);
                pSpriteArray_NudgeOverlayAnimations[i].Draw();
                DrawUtils.UnSetClipRect();
            }
            
            pSprite_MysteryPot.Draw();
        }

        //---------------------------------------------------------------------
        #region Nudge Methods

        //---------------------------------------------------------------------
        void NudgeReel(int iReelID, int iStartingRow, float fTime)
        {
            // The reel still has a nonzero entry in iNudgeStartRows, so SwitchSymbols still
            // changes its symbols even though nothing animates.
            if (bInstaSpinsEnabled)
            {
                return;
            }

            PhantomSprite pWildNudgeBacking = pSpriteArray_NudgeOverlayAnimations[iReelID];
            PhantomSprite pWildNudgeBackingTimer = pSpriteArray_NudgeOverlayTimers[iReelID];

            bool bDidUseWildToOverlay = false;

            // Both checks look at reel 2, not at iReelID, so all nudged reels make the same
            // choice. If reel 2 holds none of indices 3, 4, 5, or already shows them in order,
            // only the pot plays.
            if (ShouldWeActuallyNudge() && !IsItAlreadyFullOfEveryWildSymbols())
            {
                PhantomPoint phOverlayTopPoint = GetNudgeBeginPoint(iReelID, iStartingRow);
                PhantomPoint phOverlayEndPoint = pReelSet.GetSymbolMidPosition(iReelID, _SYMBOL_ROW_TWO);

                pWildNudgeBacking.QueueFade(fTime, pWildNudgeBacking.GetFadeLevel(), 1, 0);
                // The overlay slides from the offset start point to the row-two centre over 1000
                // ms. fTime is then advanced past the move so the pot starts after it.
                pWildNudgeBacking.QueueMove(fTime, phOverlayTopPoint, phOverlayEndPoint, _NUDGE_MOVE_DURATION);
                pWildNudgeBacking.QueuePlaySound(fTime, pSample_WildMoveUp);
                
                bDidUseWildToOverlay = true;

                fTime += _NUDGE_MOVE_DURATION;
            }

            // The shared pot receives these actions once per nudged reel, at the same times when
            // several reels nudge together.
            pSprite_MysteryPot.QueueFade(fTime, pSprite_MysteryPot.GetFadeLevel(), 1, 0);
            pSprite_MysteryPot.QueueStartAnimation(fTime);
            pSprite_MysteryPotParticle.QueueStartAnimation(fTime);

            // The coin sample plays only when no overlay moved, since a move already queued the
            // wild-move sound.
            if (!bDidUseWildToOverlay)
            {
                pSprite_MysteryPot.QueuePlaySound(fTime, pSample_BabyCoinInBucket);
            }

            // End frame divided by frame rate gives seconds, and multiplying by 1000 gives
            // milliseconds. Example: end frame 48 at 24 fps gives 2000 ms.
            float fAnimationLength = pSprite_MysteryPot.GetAnimatingComposition().GetEndFrame() * _NUDGE_MOVE_DURATION / pSprite_MysteryPot.GetAnimatingComposition().GetFrameRate();
            float fSampleLength = pSample_BabyCoinInBucket.GetSampleLength();

            // The longer of the animation and the sample decides when the timer ends. For example,
            // a 2000 ms animation and a 1500 ms sample give 2000.
            float fDurationThatWillBlockBackingTimer = (fAnimationLength > fSampleLength) ? fAnimationLength : fSampleLength;

            fTime += fDurationThatWillBlockBackingTimer;
            // The zero-length dummy action sits at the end time on the timer sprite that
            // UpdateBonus polls with ActionsComplete, so that reel counts as done only after the
            // move and the pot have had their time.
            pWildNudgeBackingTimer.QueueDummyAction(fTime, 0);
        }
        
        //---------------------------------------------------------------------
        bool ShouldWeActuallyNudge()
        {
            HydraSlotReel pReel = pReelSet.GetReel(2);

            if (pReel.GetSymbolCountOnReel(3, true) > 0 ||
                pReel.GetSymbolCountOnReel(4, true) > 0 ||
                pReel.GetSymbolCountOnReel(5, true) > 0)
            {
                return true;
            }

            return false;
        }
        //---------------------------------------------------------------------
        bool IsItAlreadyFullOfEveryWildSymbols()
        {
            HydraSlotReel pReel = pReelSet.GetReel(2);
            
            // Returns true only when rows one, two and three hold indices 3, 4 and 5 in that exact
            // order, the layout SwitchSymbols writes.
            if (pReel.slotSymbols[_SYMBOL_ROW_ONE].GetIndex() == 3 &&
                 pReel.slotSymbols[_SYMBOL_ROW_TWO].GetIndex() == 4 &&
                  pReel.slotSymbols[_SYMBOL_ROW_THREE].GetIndex() == 5)
            {
                return true;
            }
            return false;
        }

        //---------------------------------------------------------------------
        PhantomPoint GetNudgeBeginPoint(int iReel, int iStartingPos)
        {
            // This point is kept when row two holds neither index 5 nor 3, such as index 4.
            PhantomPoint phReturn = new PhantomPoint(0.5f, 0.5f);

            // With a start in row two, index 5 there shifts the start down and index 3 shifts it
            // up. A start in row one always shifts down, and a start in row three always shifts
            // up.
            if (iStartingPos == _SYMBOL_ROW_TWO)
            {
                if (pReelSet.GetReel(iReel).slotSymbols[_SYMBOL_ROW_TWO].GetIndex() == 5)
                {
                    phReturn = GetPointWithModifier(_NUDGE_DIRECTION_DOWN, iReel, iStartingPos);
                }
                else if (pReelSet.GetReel(iReel).slotSymbols[_SYMBOL_ROW_TWO].GetIndex() == 3)
                {
                    phReturn = GetPointWithModifier(_NUDGE_DIRECTION_UP, iReel, iStartingPos);
                }
            }
            else if (iStartingPos == _SYMBOL_ROW_ONE)
            {
                phReturn = GetPointWithModifier(_NUDGE_DIRECTION_DOWN, iReel, iStartingPos);
            }
            else if (iStartingPos == _SYMBOL_ROW_THREE)
            {
                phReturn = GetPointWithModifier(_NUDGE_DIRECTION_UP, iReel, iStartingPos);
            }
            else
            {
                // NudgeReel never passes row 0 here, because InitBonus skips zero start rows.
                throw new Exception("Somehow, we've gotten into asking for a phantom point for nudge end position,"
                    + "but our starting symbol row is..." + iStartingPos.ToString());
            }

            return phReturn;
        }
        //---------------------------------------------------------------------
        PhantomPoint GetPointWithModifier(int iDirection, int iReel, int iStartRow)
        {
            PhantomPoint ph = pReelSet.GetSymbolMidPosition(iReel, iStartRow);
            // Example: with a distance of 100 and a row-one mid y of 100, DOWN yields y = 0 and UP
            // would yield 200.
            ph.y += iDirection == _NUDGE_DIRECTION_DOWN? -1 * fDistanceToAddForCentering : fDistanceToAddForCentering;

            return ph;
        }

        //---------------------------------------------------------------------
        int[] GetStartingSymbolRowForNudge()
        {
            // C# already zero-fills a new int array; the explicit loop keeps 0 as the no-nudge
            // value.
            int[] iSymbolRows = new int[pReelSet.GetNumberOfReels()];
            for (int i = 0; i < iSymbolRows.Length; i++)
            {
                iSymbolRows[i] = 0;
            }
            
            HydraSlotReel pReel;
            for (int i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                pReel = pReelSet.GetReel(i);

                // Row two takes priority over row one, which takes priority over row three. For
                // example, index 4 in row one and index 3 in row two gives row two.
                if (IsNudgableSymbolIndex(pReel.slotSymbols[_SYMBOL_ROW_TWO].GetIndex()))
                {
                    iSymbolRows[ i ] = _SYMBOL_ROW_TWO;
                }
                else if (IsNudgableSymbolIndex(pReel.slotSymbols[_SYMBOL_ROW_ONE].GetIndex()))
                {
                    iSymbolRows[i] = _SYMBOL_ROW_ONE;
                }
                else if (IsNudgableSymbolIndex(pReel.slotSymbols[_SYMBOL_ROW_THREE].GetIndex()))
                {
                    iSymbolRows[i] = _SYMBOL_ROW_THREE;
                }
            }
            return iSymbolRows;
        }
        //---------------------------------------------------------------------
        bool IsNudgableSymbolIndex(int iIndex)
        {
            if (iIndex == 3 ||
                iIndex == 4 ||
                iIndex == 5)
            {
                return true;
            }

            return false;
        }

        //---------------------------------------------------------------------
        void SwitchSymbols()
        {
            for (int i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                HydraSlotReel pReel = pReelSet.GetReel(i);

                if (this.iNudgeStartRows[i] > 0)
                {
                    // Rows one to three become indices 3, 4 and 5, and position 4 becomes 10.
                    // Zeroing the entry afterwards keeps a second call from rewriting this reel.
                    pReel.SetSymbolType(_SYMBOL_ROW_ONE,		3);
                    pReel.SetSymbolType(_SYMBOL_ROW_TWO,		4);
                    pReel.SetSymbolType(_SYMBOL_ROW_THREE,	5);
                    pReel.SetSymbolType(4, 10);

                    this.iNudgeStartRows[i] = 0;
                }
            }

            for (int i = 0; i < pSpriteArray_NudgeOverlayAnimations.Length; i++)
            {
                // Any remaining move is dropped and each overlay is hidden right away.
                pSpriteArray_NudgeOverlayAnimations[i].ClearActionsQueue();
                pSpriteArray_NudgeOverlayAnimations[i].SetFadeLevel(0);
               
            }
        }
        #endregion

        #region Create Methods

        //---------------------------------------------------------------------
        void AddSpriteToUpdateAndRender(PhantomSprite pSprite)
        {
            this.pSpriteList_UpdateRender.Add(pSprite);
        }

        //---------------------------------------------------------------------
        bool CreateBonusGraphics()
        {
            bool bDidSucceed = true;

            this.pSpriteList_UpdateRender = new List<PhantomSprite>();

            // These arrays are fixed at five entries and indexed by reel id in NudgeReel and
            // DrawBonusGraphics.
            this.pSpriteArray_NudgeOverlayAnimations = new PhantomSprite[5];
            this.pSpriteArray_NudgeOverlayTimers = new PhantomSprite[5];
            this.pRectArray_ReelClipRects = new PhantomRect[5];

            AnimatingAEComposition pAECompForMysteryPot = this.pAssetMap.pAEComp_SymAnim_MysteryPot_AECompData;
            pSprite_MysteryPotParticle = new PhantomSprite();
            pSprite_MysteryPotParticle.CreateFromParticleSystem(this.pAssetMap.pParticleSystem_SymMysteryPotParticle);
            // The particle sprite replaces layer 11 of the pot composition before the pot sprite
            // is built from it. The particles therefore live inside that composition, and only the
            // pot is added to the update list.
            pAECompForMysteryPot.ReplaceLayerWithPhantomSprite(11, pSprite_MysteryPotParticle, false);
            pSprite_MysteryPot = new PhantomSprite();
            pSprite_MysteryPot.CreateFromAnimatingAEComposition(pAECompForMysteryPot);
            pSprite_MysteryPot.SetMidPosition(this.pReelSet.GetSymbolMidPosition(2, _SYMBOL_ROW_TWO));
            // The pot starts invisible at reel 2 row two, and NudgeReel fades it in.
            pSprite_MysteryPot.SetFadeLevel(0f);

            for (int i = 0; i < 5; i++)
            {
                this.pSpriteArray_NudgeOverlayTimers[i] = new PhantomSprite();

                this.pSpriteArray_NudgeOverlayAnimations[i] = new PhantomSprite();
                // Each overlay gets its own clone of the stack composition, so the five can move
                // and fade independently. The pot, by contrast, uses the asset map's composition
                // directly.
                this.pSpriteArray_NudgeOverlayAnimations[i].CreateFromAnimatingAEComposition(this.pAssetMap.pAEComp_SymAnim_MysteryStack_AECompData.Clone());
                this.pSpriteArray_NudgeOverlayAnimations[i].SetFadeLevel(0f);
                
                // The clip rects come from slot coordinate entries 2 to 6, one per reel.
                this.pRectArray_ReelClipRects[i] = pAssetMap.pSlotCoords.GetRect(2 + i);
            }

            foreach (PhantomSprite pPS in pSpriteArray_NudgeOverlayTimers)
            {
                this.AddSpriteToUpdateAndRender(pPS);
            }
            foreach (PhantomSprite pPS in pSpriteArray_NudgeOverlayAnimations)
            {
                this.AddSpriteToUpdateAndRender(pPS);
            }

            this.pSample_WildMoveUp = this.pAssetMap.pSample_FDL_BG_BabyCoinInBucket_WildMoveUp;
            this.pSample_BabyCoinInBucket = this.pAssetMap.pSample_FDL_BG_BabyCoinInBucket;
            
            // The pot joins the update list last, after the timers and overlays.
            AddSpriteToUpdateAndRender(this.pSprite_MysteryPot);

            return bDidSucceed;
        }
        #endregion

    }
    //-------------------------------------------------------------------------
}
