using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    /// <summary>
    /// Bonus prize wheel with eight equal wedges, driven as a state machine in UpdateBonus: 0 waits
    /// for a press, 1 spins, 3 pays the prize, 4 picks the next prize or ends, 5 is done.
    /// </summary>
    public class FiftiesSeriesDriveInWheel : HydraWheelv2
    {
        public long lTotalWheelCreditPay;
        private PhantomSprite _sprite_PointerSprite;
        private PhantomSprite _sprite_WheelBaseSprite;
        private PhantomSprite _sprite_TransIn;
        private PhantomSprite _sprite_DummyTimer;

        private PhantomSprite _sprite_PressToSpinLeft;
        private PhantomSprite _sprite_PressToSpinRight;
        private PhantomSprite _sprite_ReelFrame;

        private long _lCurrentBetAmount;
        private FiftiesSeriesDriveInWheelPrize _prize_CurrentPrize;

        private ArrayList _prizeCurList;
        private FiftiesSeriesDriveInAssetMap _assetMap_Game;
        private FiftiesSeriesDriveInCelebrations _celebManager;

        private bool _bInstaSpinsEnabled;

        /// <summary>
        /// Stays -1 until InitBonus runs, and no case in UpdateBonus matches -1 or 5, so the wheel
        /// does nothing in those states.
        /// </summary>
        public int iCUR_STATE = -1;
        
        public FiftiesSeriesDriveInWheel(FiftiesSeriesDriveInAssetMap assetMap, FiftiesSeriesDriveInCelebrations celebrationManager, bool bInstaSpinsEnabled)
        {
            _assetMap_Game = assetMap;
            
            // Wheel Layers
            PhantomPoint pointAnim = assetMap.Coords.GetMidPoint(0);
            lTotalWheelCreditPay = 0;
            _lCurrentBetAmount = 0;

            // Initialize our celebration manager
            _celebManager = celebrationManager;

            // Is the demo set to Insta-Spins?
            _bInstaSpinsEnabled = bInstaSpinsEnabled;
            SetInstaSpinsEnabled(_bInstaSpinsEnabled);
           
            // Sounds
            SetSpinStoppedSound(_assetMap_Game.sample_WheelStop);
            SetSpinStartedSound(_assetMap_Game.sample_WheelStart);

            PhantomPoint pointAnimOverlay = assetMap.Coords.GetMidPoint(19);
            _sprite_WheelBaseSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_WheelBase, pointAnimOverlay.Clone());

            // Frame animation 
            _sprite_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Transition, pointAnim.Clone());

            // Create the dummy animations for Press To Spin animation  
            PhantomPoint pointPTSL = assetMap.Coords.GetMidPoint(17);
            _sprite_PressToSpinLeft = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PressToSpin.Clone(), pointPTSL.Clone());
            _sprite_PressToSpinLeft.GetAEComp().SetLoopFlag(true);

            PhantomPoint pointPTSR = assetMap.Coords.GetMidPoint(18);
            _sprite_PressToSpinRight = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PressToSpin.Clone(), pointPTSR.Clone());
            _sprite_PressToSpinRight.GetAEComp().SetLoopFlag(true);
            
            _sprite_DummyTimer = new PhantomSprite();

            // Pointer sprite animation
            _sprite_PointerSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_WheelSpanner, pointAnimOverlay.Clone());

            // Attach pointer to the wheel sprite
            AttachControlSprite(_sprite_PointerSprite);

            // Create the wedges for the wheel
            float fWidth = 360.0f / (float)(8);                 // Each wedge has equal width, this is the width in degrees
            // With 45-degree wedges this is 25 degrees, so wedge 0 spans 335 to 20 and wedge 1
            // spans 20 to 65; every boundary is shifted off the multiples of 45.
            float fOverlap = fWidth / 1.8f;                     // Prevents wheel from landing on division boundaries
            float fEnd, fStart = (360.0f - fOverlap);           // Wheel always start from end to beginning
            // Wedge index and ID are both i, so MapWheelWedge must return a value from 0 to 7 for
            // SpinToWedgeID to find a wedge.
            for (int i = 0; i < 8; ++i)
            {
                // Only the wedge whose end crosses 360 wraps; here wedge 0 ends at 20 rather than
                // 380.
                fEnd = GetWheelWedgeEnd(fStart, fWidth);
                AddWedge(new HydraWheelWedge(fStart, fEnd, i, i));
                fStart = fEnd;
            }

            // Populate Reelframes

            _sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_RF_BG, new PhantomPoint());
            _sprite_ReelFrame.SetMidPosition(pointAnim.Clone());

            // Set Wheel-specific variables
            SetControlVariables(50f, 50f,
                _assetMap_Game.sample_WheelStart.GetAssetDuration(), 600f);

            // Set the wheel to zero and fade everything out
            SetRotationToDegree(0);
            // Starts hidden; InitBonus fades the wheel in only after the transition has played.
            SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);

            _prizeCurList = new ArrayList();

        }

        // Initializes the wheel prior to a bonus spin
        internal void InitBonus(ArrayList prizeList, long currentBet)
        {
            // All queued actions below are timed from this one timestamp, so their order is fixed
            // by offsets rather than by call order.
            float fTime = _sprite_DummyTimer.GetTimeMS();
            // The second transition half starts one second after the first one ends; with a 2000
            // ms transition that is at fTime + 3000.
            float transInFadeLength = _sprite_TransIn.GetAEComp().GetAssetDuration() + 1000f;
            // Covers both transition halves plus the one-second gap; with a 2000 ms transition
            // that is 5000 ms, and no press is accepted before it ends.
            float transOutLength = _sprite_TransIn.GetAEComp().GetAssetDuration() * 2 + 1000f;


            lTotalWheelCreditPay = 0;
            _lCurrentBetAmount = currentBet;

            SetRotationToDegree(FiftiesSeriesDriveInSlotEnums.FLOAT0);
            // Division 9 is never re-enabled by DisableWheelDivision, so this hides all eight
            // division layers at the start.
            DisableWheelDivision(9, fTime);

            _prizeCurList = prizeList;
            // Requires a non-empty prizeList whose first entry is a
            // FiftiesSeriesDriveInWheelPrize; a wrong type gives null here and fails at the first
            // spin.
            _prize_CurrentPrize = (_prizeCurList[0] as FiftiesSeriesDriveInWheelPrize);
            
            // Trans In sprite animations
            _sprite_TransIn.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
            SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1, fTime + _sprite_TransIn.GetAEComp().GetAssetDuration());
            _sprite_TransIn.StartAnimation();
            _assetMap_Game.sample_Curtains.Play();

            // Queue up trans out
            _sprite_TransIn.QueueFlipAnimationPlayback(fTime + transInFadeLength);
            _sprite_TransIn.QueueStartAnimation(fTime + transInFadeLength);
            _sprite_DummyTimer.QueueDummyAction(fTime, transOutLength);
            _sprite_TransIn.QueueFadeFromCurrent(fTime + transOutLength, FiftiesSeriesDriveInSlotEnums.FLOAT0, FiftiesSeriesDriveInSlotEnums.FLOAT0);
            // Flipping the playback again leaves the transition set to play forward for the next
            // InitBonus.
            _sprite_TransIn.QueueFlipAnimationPlayback(fTime + transOutLength);

            // Update the state to wait until we press the left button
            iCUR_STATE = 0;

            // Disable reels
            GetControlSprite().GetAEComp().SetLayerDisabled(1, true);

            // Disable the PressToSpin overlay
            _sprite_PressToSpinLeft.GetAEComp().SetLayerDisabled(0, true);
            _sprite_PressToSpinLeft.GetAEComp().SetLayerDisabled(1, true);
            _sprite_PressToSpinRight.GetAEComp().SetLayerDisabled(0, true);
            _sprite_PressToSpinRight.GetAEComp().SetLayerDisabled(1, true);
            _sprite_PressToSpinLeft.QueueStartAnimation(fTime + transOutLength);
            _sprite_PressToSpinRight.QueueStartAnimation(fTime + transOutLength);
           

        }

        // Updates the wheel controller
        internal void UpdateBonus()
        {

            // First, check if the accumulator is doing anything
            _celebManager.UpdateAccumulator();
            if (_celebManager.IsWinAmountAdjusting())
            {
                // A press or insta-spins ends a running count-up at once and drops the pay pause
                // queued in state 3, so state 4 runs on the next update.
                if (PhantomUtil.IsMouseButtonDown() || _bInstaSpinsEnabled)
                {
                    _celebManager.AwardRemainingCredits();
                    _sprite_DummyTimer.ClearActionsQueue(); 
                }
            }

            // Cache internal info for wheel controller
            _sprite_DummyTimer.Update();
            float fTime = _sprite_DummyTimer.GetTimeMS();

            // States advance only once every queued timer action has finished, which holds input
            // back during the transition and the payout pause.
            if (_sprite_DummyTimer.ActionsComplete())
            {
                switch (iCUR_STATE)
                {
                    case 0:     // PRESS TO SPIN state

                        if (PhantomUtil.IsMouseButtonDown() || _bInstaSpinsEnabled)
                        {
                            // Stop the PressToSpin animation
                            _sprite_PressToSpinLeft.StopAnimation();
                            _sprite_PressToSpinLeft.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
                            _sprite_PressToSpinRight.StopAnimation();
                            _sprite_PressToSpinRight.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT0);
                            
                            // Map the Math Wedge ID to start at the upper right hand corner of the wheel and work clockwise to upper left
                            FiftiesSeriesDriveInWheelPrize prizeCopy = _prize_CurrentPrize.Clone();

                            int iMappedWedgeID = MapWheelWedge(prizeCopy.iStopSegment);

                            SpinToWedgeID(iMappedWedgeID, true);
                            iCUR_STATE = 1;
                            break;
                        }
                        break;

                    case 1:     // Spinning world state

                        // By default, we want to show the player which division we are landing on.
                        if (IsStopped())
                        {
                            // Jumps straight to 3; there is no state 2.
                            iCUR_STATE = 3;
                        }
                        else
                        {
                            // Disable wedge divisions, so that the player can see exactly where on the wheel we are
                            int iWedgeID = GetCurrentWedgeID();
                            DisableWheelDivision(iWedgeID, fTime);
                        }

                        break;

                    case 3:     // Stopped at wedge, wait for prize credits to be paid out

                        // The prize credits are multiplied by the bet, so 5 credits at a bet of 40
                        // add 200.
                        lTotalWheelCreditPay += (long)(_prize_CurrentPrize.iCredits * _lCurrentBetAmount);

                        GetControlSprite().GetAEComp().SetLayerDisabled(1, false);
                        float fCountUpDuration = 0f;
                        // Pay out credits to player and account
                        if (_prize_CurrentPrize.iCredits > 0)
                        {
                            // Always show the division that we stopped at
                            fCountUpDuration = _celebManager.GetTotalCountupDuration(_lCurrentBetAmount, (long)(_prize_CurrentPrize.iCredits * _lCurrentBetAmount));
                            _celebManager.DoPrePayCountup(_prize_CurrentPrize.iCredits * _lCurrentBetAmount, fCountUpDuration, fTime);
                            _celebManager.UpdateAccumulator();

                            // Play Paying out sound 
                            _celebManager.TriggerPlayPayingOutSound();
                        }
                        
                        // Pause for award 
                        fCountUpDuration = (fCountUpDuration > _assetMap_Game.sample_WheelStop.GetAssetDuration() ? fCountUpDuration : _assetMap_Game.sample_WheelStop.GetAssetDuration());
                        _sprite_DummyTimer.QueueDummyAction(fTime, fCountUpDuration);

                        iCUR_STATE = 4;
                        break;

                    case 4:     // Exit state streamlined for clarity

                        _celebManager.AwardRemainingCredits();
                        _sprite_DummyTimer.ClearActionsQueue();

                        // Only a prize on stop segment 7 leads to another spin; any other segment
                        // ends the bonus even if more prizes remain in the list.
                        if (_prize_CurrentPrize.iStopSegment == 7)
                        {
                            // Remove current prize from list
                            _prizeCurList.RemoveAt(0);

                            // Are we still spinning?
                            if (_prizeCurList.Count != 0)
                            {
                                // Reenable the PressToSpin sprite 
                                _sprite_PressToSpinLeft.GetAEComp().SetLayerDisabled(0, false);
                                _sprite_PressToSpinLeft.GetAEComp().SetLayerDisabled(1, false);
                                _sprite_PressToSpinRight.GetAEComp().SetLayerDisabled(0, false);
                                _sprite_PressToSpinRight.GetAEComp().SetLayerDisabled(1, false);
                                // Layer 2 stays off on a respin, while the other layers come back
                                // on.
                                _sprite_PressToSpinLeft.GetAEComp().SetLayerDisabled(2, true);
                                _sprite_PressToSpinRight.GetAEComp().SetLayerDisabled(2, true);
                                _sprite_PressToSpinLeft.StartAnimation();
                                _sprite_PressToSpinLeft.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);
                                _sprite_PressToSpinRight.StartAnimation();
                                _sprite_PressToSpinRight.SetFadeLevel(FiftiesSeriesDriveInSlotEnums.FLOAT1);

                                // Disable the reels
                                GetControlSprite().GetAEComp().SetLayerDisabled(1, true);

                                // Determine the next prize we are wedging into
                                _prize_CurrentPrize = (_prizeCurList[0] as FiftiesSeriesDriveInWheelPrize);

                                iCUR_STATE = 0;
                                break;
                            }
                            else     // No more prizes, bonus done
                            {
                                iCUR_STATE = 5;
                                break;
                            }
                        }
                        else // Drop through, no more prizes, bonus done
                        {
                            iCUR_STATE = 5;
                            break;
                        }
                        
                }
            }
        }

        // Maps the wheel wedge
        private int MapWheelWedge(int mathWedgeID)
        {
            // Math segment 0 stays at wedge 0 and 1 to 7 reverse to 7 to 1, so the math order runs
            // the other way round the wheel; any value outside 0 to 7 falls back to wedge 0.
            int iWedgeID = 0;
            switch (mathWedgeID)
            {
                case 0:
                    iWedgeID = 0;
                    break;
                case 1:
                    iWedgeID = 7;
                    break;
                case 2:
                    iWedgeID = 6;
                    break;
                case 3:
                    iWedgeID = 5;
                    break;
                case 4:
                    iWedgeID = 4;
                    break;
                case 5:
                    iWedgeID = 3;
                    break;
                case 6:
                    iWedgeID = 2;
                    break;
                case 7:
                    iWedgeID = 1;
                    break;
            }
            return iWedgeID;
        }

        // Disables all divisions on the base wheel overlay sprite except the given one
        private void DisableWheelDivision(int division, float fTime)
        {
            // Wedge ID 0 maps to overlay layer 8, since the overlay's division layers are numbered
            // 1 to 8.
            if (division == 0)
            {
                division = 8;
            }

            for (int i = 1; i <= 8; ++i) // 8 divisions in the base
            {
                _sprite_WheelBaseSprite.QueueDisableAECompLayer(fTime, i, true);
            }
            
            if (division != 9) // Layer 9 is the wedge division outline, we don't need it
            {
                _sprite_WheelBaseSprite.QueueDisableAECompLayer(fTime, division, false);
            }
        }

        // Gets the end of the wheel wedge
        private float GetWheelWedgeEnd(float fStart, float fWidth)
        {
            float fEnd = fStart + fWidth;
            // Keeps the result in [0, 360); 350 + 45 gives 35.
            if (fEnd >= 360f)
            {
                fEnd -= 360f;
            }
            return fEnd;
        }

        // Sets the wheel's fade level
        public void SetFadeLevel(float Enable, float time = 0f)
        {
            // Fades are queued at a given time, so a later time lets the fade wait for a
            // transition.
            GetControlSprite().QueueFade(time, Enable);
            _sprite_ReelFrame.QueueFade(time, Enable);
            _sprite_WheelBaseSprite.QueueFade(time, Enable);
            _sprite_PressToSpinLeft.QueueFade(time, Enable);
            _sprite_PressToSpinRight.QueueFade(time, Enable);
        }

        // Re-enables the left PressToSpin layers
        private void ResetPressToSpin()
        {
            for (int i = 0; i < 5; i++)
            {
                _sprite_PressToSpinLeft.GetAEComp().SetLayerDisabled(i, false);
            }


        }

        // Draws the reel frame and overlays, then the wheel
        public override void Draw()
        {
            
            // Draw order sets layering: reel frame first, then the press-to-spin overlays and base
            // overlay, with the wheel and its pointer on top.
            _sprite_ReelFrame.Draw();
            _sprite_PressToSpinLeft.Draw();
            _sprite_PressToSpinRight.Draw();            
            _sprite_WheelBaseSprite.Draw();
            base.Draw();
        }
        

        // Draws the trans:in
        public void DrawTransIn()
        {
            _sprite_TransIn.Draw();
        }
        
        public override void Update()
        {
            
            _sprite_ReelFrame.Update();
            _sprite_PressToSpinLeft.Update();
            _sprite_WheelBaseSprite.Update();
            _sprite_PressToSpinRight.Update();
            base.Update();
            // The transition updates last, and it is drawn only through DrawTransIn, never by
            // Draw.
            _sprite_TransIn.Update();
        }

    }
}
