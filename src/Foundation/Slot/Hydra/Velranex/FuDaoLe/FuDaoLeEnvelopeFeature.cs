/*
 * Runs the red-envelope dragon bonus as a state machine polled through UpdateBonus. InitBonus
 * finds the dragon symbols on the first and last reels, places the two envelope sprites over them
 * and resets to state 0. Each UpdateBonus call then advances at most one state, and only once
 * pSprite_BonusTimer has no pending actions. The steps fade the dragon symbols out and the
 * envelope animations in, hand the count to FuDaoLeRedTally, then fade everything back.
 * UpdateBonusGraphics and DrawBonusGraphics must be called each frame. With insta-spins on,
 * visuals and waits are skipped, and the tally is ended without being started or stepped.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FuDaoLeEnvelopeFeature
    {
        /// <summary>
        /// Names for _iState values; the methods here compare and assign the same numbers as
        /// literals.
        /// </summary>
        private const int _STATE_DRAGONS_FLY = 1;
        private const int _STATE_END = 4;
        private const int _STATE_FINISH_BONUS = 5;
        private const int _STATE_INIT = 0;
        private const int _STATE_TALLY_START = 2;
        private const int _STATE_TALLY_UPDATE = 3;
        private FuDaoLeAssetMap assetMap_FDL;
        private bool bInstaSpinsEnabled;
        private int _iState;
        private int iNumReels = 5;
        private int iNumRows = 3;
        private HydraReelSet pReelSet;
        /// <summary>
        /// Draws nothing; UpdateBonus queues dummy actions on it so each step waits for their time
        /// to pass.
        /// </summary>
        private PhantomSprite pSprite_BonusTimer = new PhantomSprite();
        private PhantomSprite pSprite_DragonEnvLeft;
        private PhantomSprite pSprite_DragonEnvRight;
        /// <summary>
        /// Reel and row of the dragon found on reel 0 and on reel 4; UpdateBonus indexes each
        /// reel's slotSymbols by these rows.
        /// </summary>
        private SlotSymbolPosition pSymbolPosition_LeftDragon = new SlotSymbolPosition();
        private SlotSymbolPosition pSymbolPosition_RightDragon = new SlotSymbolPosition();
        private FuDaoLeRedTally pRedTally;

        /// <summary>
        /// The tally's graphics are set up before this class's own, and both draw from the same
        /// asset map.
        /// </summary>
        public FuDaoLeEnvelopeFeature(FuDaoLeAssetMap pAMap, HydraReelSet pSet, bool bInstaSpinning)
        {
            this.assetMap_FDL = pAMap;
            this.pReelSet = pSet;
            this.bInstaSpinsEnabled = bInstaSpinning;
            this.pRedTally = new FuDaoLeRedTally(this.assetMap_FDL);
            this.pRedTally.SetupGraphicsForBonus();
            this.SetupGraphicsForBonus();
        }

        /// <summary>
        /// Both envelope sprites start at fade level 0 and stay hidden until state 1 fades them in.
        /// </summary>
        private void SetupGraphicsForBonus()
        {
            this.pSprite_DragonEnvLeft = new PhantomSprite();
            this.pSprite_DragonEnvLeft.CreateFromAnimatingAEComposition(this.assetMap_FDL.pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData);
            this.pSprite_DragonEnvLeft.SetFadeLevel(0f);
            this.pSprite_DragonEnvRight = new PhantomSprite();
            this.pSprite_DragonEnvRight.CreateFromAnimatingAEComposition(this.assetMap_FDL.pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData);
            this.pSprite_DragonEnvRight.SetFadeLevel(0f);
        }

        public void DrawBonusGraphics()
        {
            this.pSprite_DragonEnvLeft.Draw();
            this.pSprite_DragonEnvRight.Draw();
            this.pRedTally.DrawBonusGraphics();
        }

        public void EndBonus()
        {
            this._iState = 0;
        }

        /// <summary>
        /// Scans reels 0 to 4 and rows 1 to iNumRows for image indexes 0x10 to 0x13, recording
        /// matches only on reels 0 and 4. When a reel has several matches the highest row wins,
        /// because later rows overwrite earlier ones. With no match on a reel, that sprite gets a
        /// default PhantomPoint and the stored position keeps its previous value.
        /// </summary>
        public void InitBonus(long long_WinAmountToGiveBack, long long_BetPerLine)
        {
            int reel;
            PhantomPoint leftDragonPoint;
            PhantomPoint rightDragonPoint;
            int row;
            this.pRedTally.InitTallyVariables(long_WinAmountToGiveBack, long_BetPerLine);
            leftDragonPoint = new PhantomPoint();
            rightDragonPoint = new PhantomPoint();
            int symbolImageIndex = -1;
            for (reel = 0; reel < this.iNumReels; reel++)
            {
                for (row = 1; row < (this.iNumRows + 1); row++)
                {
                    symbolImageIndex = this.pReelSet.GetSymbolImageIndex(reel, row);
                    if (reel == 0)
                    {
                        if ((symbolImageIndex == 0x10) || (symbolImageIndex == 0x11) || (symbolImageIndex == 0x12) || (symbolImageIndex == 0x13))
                        {
                            leftDragonPoint = this.pReelSet.GetSymbolMidPosition(reel, row);
                            this.pSymbolPosition_LeftDragon = new SlotSymbolPosition(reel, row);
                        }
                    }
                    else if (reel == 4)
                    {
                        if ((symbolImageIndex == 0x10) || (symbolImageIndex == 0x11) || (symbolImageIndex == 0x12) || (symbolImageIndex == 0x13))
                        {
                            rightDragonPoint = this.pReelSet.GetSymbolMidPosition(reel, row);
                            this.pSymbolPosition_RightDragon = new SlotSymbolPosition(reel, row);
                        }
                    }
                }
            }
            this.pSprite_DragonEnvLeft.SetMidPosition(leftDragonPoint);
            this.pSprite_DragonEnvRight.SetMidPosition(rightDragonPoint);
            this._iState = 0;
        }

        public bool IsFinished()
        {
            return (this._iState == 5);
        }

        /// <summary>
        /// The else-if chain means one call advances at most one state.
        /// </summary>
        public void UpdateBonus()
        {
            float currentMS = PhantomUtil.PhantomGetTimeMS();
            if ((this._iState == 0) && this.pSprite_BonusTimer.ActionsComplete())
            {
                this._iState = 1;
            }
            else if ((this._iState == 1) && this.pSprite_BonusTimer.ActionsComplete())
            {
                // Times are offsets from now. Music plays now, the envelope sprites fade in from
                // +600 ms and start animating at +850, and the dragon symbols fade out from +870.
                // The 3,500 ms timer wait queued from +600 holds state 2 until about +4,100.
                if (!this.bInstaSpinsEnabled)
                {
                    this.assetMap_FDL.pSample_RPMusic.Play();
                    currentMS += 600f;
                    HydraSymbol symbol = this.pReelSet.GetReel(0).slotSymbols[this.pSymbolPosition_LeftDragon.row];
                    symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(currentMS + 270f, 10f, 1f, 0f, 10f));
                    symbol = this.pReelSet.GetReel(4).slotSymbols[this.pSymbolPosition_RightDragon.row];
                    symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(currentMS + 270f, 10f, 1f, 0f, 10f));
                    this.pSprite_DragonEnvLeft.QueueFade(currentMS, this.pSprite_DragonEnvLeft.GetFadeLevel(), 1f, 250f);
                    this.pSprite_DragonEnvRight.QueueFade(currentMS, this.pSprite_DragonEnvRight.GetFadeLevel(), 1f, 250f);
                    this.pSprite_DragonEnvLeft.QueueStartAnimation(currentMS + 250f);
                    this.pSprite_DragonEnvRight.QueueStartAnimation(currentMS + 250f);
                }
                this._iState = 2;
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_BonusTimer.QueueDummyAction(currentMS, 3500f);
                }
            }
            else if ((this._iState == 2) && this.pSprite_BonusTimer.ActionsComplete())
            {
                // Starts the tally and schedules the dragon symbols to return and the envelopes to
                // fade out 2,000 ms ahead; each envelope queue is cleared first, which drops its
                // earlier fade and start. No wait is queued, so state 3 can begin on the next
                // call.
                if (!this.bInstaSpinsEnabled)
                {
                    this.pRedTally.StartTally();
                    HydraSymbol symbol2 = this.pReelSet.GetReel(0).slotSymbols[this.pSymbolPosition_LeftDragon.row];
                    symbol2.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(currentMS + 2000f, 10f, 0f, 1f, 10f));
                    symbol2 = this.pReelSet.GetReel(4).slotSymbols[this.pSymbolPosition_RightDragon.row];
                    symbol2.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(currentMS + 2000f, 10f, 0f, 1f, 10f));
                    this.pSprite_DragonEnvLeft.ClearActionsQueue();
                    this.pSprite_DragonEnvRight.ClearActionsQueue();
                    this.pSprite_DragonEnvLeft.QueueFade(currentMS + 2000f, this.pSprite_DragonEnvLeft.GetFadeLevel(), 0f, 10f);
                    this.pSprite_DragonEnvRight.QueueFade(currentMS + 2000f, this.pSprite_DragonEnvRight.GetFadeLevel(), 0f, 10f);
                    this.pSprite_DragonEnvLeft.ClearActionsQueue();
                    this.pSprite_DragonEnvRight.ClearActionsQueue();
                    this.pSprite_DragonEnvLeft.QueueFade(currentMS + 2000f, this.pSprite_DragonEnvLeft.GetFadeLevel(), 0f, 10f);
                    this.pSprite_DragonEnvRight.QueueFade(currentMS + 2000f, this.pSprite_DragonEnvRight.GetFadeLevel(), 0f, 10f);
                }
                this._iState = 3;
            }
            else if ((this._iState == 3) && this.pSprite_BonusTimer.ActionsComplete())
            {
                // Each call steps the tally until it reports finished, then ends it; with
                // insta-spins it ends on the first call.
                if (!this.pRedTally.IsFinished() && !this.bInstaSpinsEnabled)
                {
                    this.pRedTally.UpdateTallyStates();
                }
                else
                {
                    this.pRedTally.EndTally();
                    this._iState = 4;
                }
            }
            else if ((this._iState == 4) && this.pSprite_BonusTimer.ActionsComplete())
            {
                // IsFinished becomes true here, even though a 100 ms wait is still queued on the
                // timer.
                this._iState = 5;
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_BonusTimer.QueueDummyAction(currentMS, 100f);
                }
            }
            else if ((this._iState == 5) && this.pSprite_BonusTimer.ActionsComplete())
            {
            }
        }

        /// <summary>
        /// UpdateBonus waits on the timer updated here, so this must run every frame for the bonus
        /// to progress.
        /// </summary>
        public void UpdateBonusGraphics()
        {
            this.pSprite_BonusTimer.Update();
            this.pSprite_DragonEnvLeft.Update();
            this.pSprite_DragonEnvRight.Update();
            this.pRedTally.UpdateGraphics();
        }
    }
}
