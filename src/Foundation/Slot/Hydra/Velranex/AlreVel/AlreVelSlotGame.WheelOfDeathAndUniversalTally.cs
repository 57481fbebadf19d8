/*
 * Runs the timed presentation of a wheel feature, its end-of-feature tally and the first steps of
 * a jackpot wheel. Each step is a pair: an enter or init method that queues fades, animations,
 * sounds and a final dummy action against a millisecond clock, and an update method that polls
 * that dummy action before moving on. The wheel flow goes display, then spin, then landing, then
 * substate -1. nWheelOfDeathType picks an initial award (0), which shows free games and a
 * multiplier, or a retrigger (1), which counts extra free games one at a time through timers
 * calling IncrementFreeGamesAmount. Fields such as nWheelLandingSpot,
 * nNumberOfRetriggerSymbolsLanded and the increment counters are read by the substates, so they
 * must hold their values before those substates run. When insta-spins are on, many queued visuals
 * are skipped and counts are applied immediately.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.KoozaCyriMex;
using System;
using UnityEngine;
using RENNOTIA;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
    public partial class AlreVelSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Builds the wheel-appear sequence on a running clock, curTime, that starts at startTime
        /// and only grows, so each step is queued after the ones before it. Example for type 0 with
        /// four badges: badges appear at +1000, +1400, +1800 and +2200, curTime reaches +2600, the
        /// wheel graphic fades in at +3200 and the dummy action is queued at +3950. Type 1 starts
        /// its intro fades at +0, plays the wheel sound at +1000, keeps the same badge times and
        /// adds another 500 at the end, giving +4450.
        /// </summary>
        private void EnterWheelOfDeathDisplayWheelSubstate(float startTime)
        {
            float curTime = startTime;

            // Rotation is reset before any fade is queued, so the wheel graphic appears at its
            // zero orientation.
            pSprite_WheelOfDeathWheelGraphic.SetRotation(0.0f);

            //start fade-in of intro reel on base substate before playing wheel appear
            if(nWheelOfDeathType == 0)
            {
                //delay to account for owner's fade-in
                curTime += 1000;
            }
            else
            {
                // For a retrigger the info text and intro backgrounds are queued at startTime
                // itself, and the wheel sound waits until curTime has moved on by 1000. That sound
                // keeps playing until UpdateWheelOfDeathAnimateLandingBadgeSubstate queues its
                // stop.
                pSprite_WheelOfDeathMainInfotext.QueueFade(curTime, 1, 0, 500);
                pSprite_WheelOfDeathFireBackgroundForIntro.QueueFade(curTime, 0, 1, 500);
                pSprite_WheelOfDeathFireBackgroundForIntro.QueueStartAnimation(curTime);
                pSprite_WheelOfDeathReelsBlackBackgroundForIntro.QueueFade(curTime, 0, 1, 500);
                curTime += 1000;
                pSprite_BonusDummySound.QueuePlaySound(curTime, pAssetMap.pSample_Kooza_WOFFG_Retrig_Wheel);
            }

            // The intro particle is queued at the advanced curTime, so in both branches it follows
            // the 1000 ms lead-in.
            if(!bInstaSpinsEnabled)
            {
                pSprite_WheelOfDeathIntroParticle.QueueFade(curTime, 0, 1, 0);
                pSprite_WheelOfDeathIntroParticle.QueueStartAnimation(curTime);
            }

            // Badges are filled and shown in list order, so index i of the badge list must line up
            // with index i of every amount list read below.
            for(int i = 0; i < pList_WheelOfDeathWheelBadges.Count; i++)
            {
                AlreVelWheelOfDeathWheelBadges wheelBadge = pList_WheelOfDeathWheelBadges[i];
                if(nWheelOfDeathType == 0)
                {
                    //set the badge number to the initial number of free spins the player has
                    wheelBadge.SetPrimaryBadgeFreeGamesAmount(pList_WheelOfDeathInitialFreeSpinsAmounts[i]);
                    wheelBadge.SetSecondaryBadgeMultiplier(pList_WheelOfDeathInitialMultiplierAmounts[i]);
                }
                else
                {
                    // The retrigger amount for this badge comes from the list selected by how many
                    // retrigger symbols landed, so an entry for that count must exist.
                    int currentCombiNumberToFreeSpins = pDict_WheelOfDeathNumSymsLandedToFreeSpinsAmounts[nNumberOfRetriggerSymbolsLanded][i];
                    // The amount is split across both halves of the badge, and the odd extra goes
                    // to the primary half. 7 gives 4 and 3, 6 gives 3 and 3, and 1 gives 1 and 0.
                    if(currentCombiNumberToFreeSpins % 2 == 0)
                    {
                        wheelBadge.SetPrimaryBadgeFreeGamesAmount(currentCombiNumberToFreeSpins / 2);
                        wheelBadge.SetSecondaryBadgeFreeGamesAmount(currentCombiNumberToFreeSpins / 2);
                    }
                    else
                    {
                        wheelBadge.SetPrimaryBadgeFreeGamesAmount((currentCombiNumberToFreeSpins / 2) + 1);
                        wheelBadge.SetSecondaryBadgeFreeGamesAmount(currentCombiNumberToFreeSpins / 2);
                    }
                }

                //appear wheel badges
                wheelBadge.GetPrimaryBadgeSprite().QueueFade(curTime, 0, 1, 0);
                wheelBadge.GetSecondaryBadgeSprite().QueueFade(curTime, 0, 1, 0);
                // Each badge appears 400 ms after the one before it, so the loop adds 400 times
                // the badge count to curTime.
                curTime += 400;
            }

            // The wheel graphic fades in 600 ms after the last badge step.
            curTime += 600;
            pSprite_WheelOfDeathWheelGraphic.QueueFade(curTime, 0, 1, 500);

            curTime += 750; //buffer between end of transition and start of next animation
            if(nWheelOfDeathType == 1)
            {
                //delay to account for reel lights up on retrigger bonus
                curTime += 500;
            }

            if(!bInstaSpinsEnabled)
            {
                // This dummy action is the only thing UpdateWheelOfDeathDisplayWheelSubstate waits
                // on. With insta-spins nothing from this method is queued for it to wait on.
                pSprite_BonusDummyAction.QueueDummyAction(curTime, 1.0f);
            }
        }

        /// <summary>
        /// Polled every update; it moves to the spin substate once the queued dummy action has
        /// finished.
        /// </summary>
        private void UpdateWheelOfDeathDisplayWheelSubstate()
        {
            if(pSprite_BonusDummyAction.ActionsComplete())
            {
                SwitchToSubstate((int)eWheelOfDeathSubStates.SPIN_WHEEL);
            }
        }

        /// <summary>
        /// Resets the wheel to zero degrees and sends it toward the wedge for nWheelLandingSpot.
        /// For retriggers that value is set earlier by InitWheelOfDeathRetriggerBonus.
        /// </summary>
        private void EnterWheelOfDeathSpinWheelSubstate(float startTime)
        {
            float curTime = startTime;
            pWheel_WheelOfDeath.SetRotationToDegree(0.0f);

            //randomise which side of the wheel the landing spot will be on as the odds for the badges are the same for each landing spot
            int wheelSide = UnityEngine.Random.Range(0, 2);
            int wedgeIDToStopOn = nWheelLandingSpot;
            // Unity's integer Random.Range excludes its upper bound, so wheelSide is 0 or 1. On 1
            // the target wedge moves by 4, so landing spot 2 stops on wedge 6. Only the wedge ID
            // changes; the landing substate still reads badges and particles by nWheelLandingSpot.
            if(wheelSide == 1)
            {
                //on the other side of the wheel
                wedgeIDToStopOn += 4;
            }
            pWheel_WheelOfDeath.SpinToWedgeID(wedgeIDToStopOn, true);

            if(!bInstaSpinsEnabled)
            {
                pSprite_BonusDummyAction.QueueDummyAction(curTime, 1.0f);
            }
        }

        private void UpdateWheelOfDeathSpinWheelSubstate()
        {
            // Both conditions are needed. The dummy action gives the substate a minimum length,
            // and a wheel still spinning after it ends holds the switch until the wheel stops.
            if(pSprite_BonusDummyAction.ActionsComplete() && pWheel_WheelOfDeath.IsStopped())
            {
                SwitchToSubstate((int)eWheelOfDeathSubStates.ANIMATE_WHEEL_LANDING_BADGE);
            }
        }

        /// <summary>
        /// Plays the landing celebration for badge nWheelLandingSpot. Both types first run the
        /// colour particles for 2250 ms. Type 0 then sends its effects to the free-games and
        /// multiplier counters and fades back to the reels. Type 1 instead tallies the primary and
        /// then the secondary free games one at a time through IncrementFreeGamesAmount before
        /// hiding the wheel.
        /// </summary>
        private void EnterWheelOfDeathAnimateLandingBadgeSubstate(float startTime)
        {
            float curTime = startTime;
            // The same index picks the badge, its colour particles and, for type 0, its multiplier
            // graphic, so all these lists must share one ordering.
            AlreVelWheelOfDeathWheelBadges landingBadge = pList_WheelOfDeathWheelBadges[nWheelLandingSpot];

            if(!bInstaSpinsEnabled)
            {
                pList_WheelOfDeathPrimaryBadgeLandingColorParticles[nWheelLandingSpot].QueueFade(curTime, 0, 1, 0);
                pList_WheelOfDeathPrimaryBadgeLandingColorParticles[nWheelLandingSpot].QueueStartAnimation(curTime);
                pList_WheelOfDeathSecondaryBadgeLandingColorParticles[nWheelLandingSpot].QueueFade(curTime, 0, 1, 0);
                pList_WheelOfDeathSecondaryBadgeLandingColorParticles[nWheelLandingSpot].QueueStartAnimation(curTime);
            }

            // colorParticlesDuration is also the base of the tally timer delays below, so changing
            // it moves both the queued effects and the timers.
            float colorParticlesDuration = 2250;
            curTime += colorParticlesDuration;

            if(!bInstaSpinsEnabled)
            {
                // All six particles are placed on the landing badge before anything is queued.
                // Each type uses four of them: both landing fires, plus either the two moving
                // particles or the two retrigger moving particles.
                pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle.SetMidPosition(landingBadge.GetPrimaryBadgeMidpoint());
                pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle.SetMidPosition(landingBadge.GetSecondaryBadgeMidpoint());
                pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle.SetMidPosition(landingBadge.GetPrimaryBadgeMidpoint());
                pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle.SetMidPosition(landingBadge.GetSecondaryBadgeMidpoint());
                pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle.SetMidPosition(landingBadge.GetPrimaryBadgeMidpoint());
                pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle.SetMidPosition(landingBadge.GetSecondaryBadgeMidpoint());
            }

            // Type 0 timeline from startTime: colour particles at 0, fire and moving particles at
            // 2250, counters, badge fade-out and wheel fade-out at 3500, reel and multiplier
            // explosions at 4000, and the dummy action at 5000.
            if(nWheelOfDeathType == 0)
            {
                if(!bInstaSpinsEnabled)
                {
                    pList_WheelOfDeathPrimaryBadgeLandingColorParticles[nWheelLandingSpot].QueueFade(curTime, 1, 0, 500);
                    pList_WheelOfDeathPrimaryBadgeLandingColorParticles[nWheelLandingSpot].QueueStopAnimation(curTime + 500);
                    pList_WheelOfDeathSecondaryBadgeLandingColorParticles[nWheelLandingSpot].QueueFade(curTime, 1, 0, 500);
                    pList_WheelOfDeathSecondaryBadgeLandingColorParticles[nWheelLandingSpot].QueueStopAnimation(curTime + 500);
                
                    pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle.QueueStartAnimation(curTime);
                
                    pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle.QueueStartAnimation(curTime);
                    // The moving particle travels from the point just set on the badge to the
                    // free-games counter point. Its 1250 matches the 1250 added to curTime
                    // afterwards, so the counters appear as the particle arrives.
                    pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle.QueueMove(curTime, pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle.GetMidPosition(), pAssetMap.pCoords.GetMidPoint((int)eCoordIndex.FREE_GAMES_COUNTER_PARTICLE_MID_POINT), 1250);
                    pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle.QueueMove(curTime, pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle.GetMidPosition(), pAssetMap.pCoords.GetMidPoint((int)eCoordIndex.FREE_GAMES_MULTIPLIER_COUNTER_PARTICLE_MID_POINT), 1250);
                
                    pSprite_WheelOfDeathFreeGamesGlow.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathFreeGamesGlow.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathMultiplierGlow.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathMultiplierGlow.QueueStartAnimation(curTime);
                }

                curTime += 1250; //delay for moving particles
                if(!bInstaSpinsEnabled)
                {
                    pSprite_WheelOfDeathFreeGamesExplode.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathFreeGamesExplode.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathNumberOfFreeGamesFont.QueueFade(curTime, 0, 1, 0);

                    // Only the multiplier graphic at the landing index is shown, while every badge
                    // on the wheel fades out at the same moment.
                    pList_WheelOfDeathMultiplierGraphics[nWheelLandingSpot].QueueFade(curTime, 0, 1, 0);
                    //hide other badges
                    for(int i = 0; i < pList_WheelOfDeathWheelBadges.Count; i++)
                    {
                        AlreVelWheelOfDeathWheelBadges wheelBadge = pList_WheelOfDeathWheelBadges[i];
                        wheelBadge.GetPrimaryBadgeSprite().QueueFade(curTime, 1, 0, 500);
                        wheelBadge.GetSecondaryBadgeSprite().QueueFade(curTime, 1, 0, 500);
                    }
                    pSprite_WheelOfDeathWheelGraphic.QueueFade(curTime, 1, 0, 500);
                    pSprite_WheelOfDeathMainInfotext.QueueFade(curTime, 0, 1, 500);

                    curTime += 500; //delay for eye-in fade transition

                    // The glows are switched off here and the explosions start. The explosions
                    // keep running until UpdateWheelOfDeathAnimateLandingBadgeSubstate stops them.
                    pSprite_WheelOfDeathFreeGamesGlow.QueueFade(curTime, 1, 0, 0);
                    pSprite_WheelOfDeathFreeGamesGlow.QueueStopAnimation(curTime);
                    pSprite_WheelOfDeathMultiplierGlow.QueueFade(curTime, 1, 0, 0);
                    pSprite_WheelOfDeathMultiplierGlow.QueueStopAnimation(curTime);
                    pSprite_WheelOfDeathReelsExplode.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathReelsExplode.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathMultiplierExplode.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathMultiplierExplode.QueueStartAnimation(curTime);

                    pSprite_WheelOfDeathFireBackgroundForIntro.QueueFade(curTime, 1, 0, 500);
                    pSprite_WheelOfDeathFireBackgroundForIntro.QueueStopAnimation(curTime);
                    pSprite_WheelOfDeathReelsBlackBackgroundForIntro.QueueFade(curTime, 1, 0, 500);
                }
                curTime += 1000; //delay for the explosion animation to play in-between wheel-landing and start of reel animations
            }
            else
            {
                // Type 1 timeline from startTime with 3 primary and 2 secondary games: primary
                // fire at 2250, glow at 2750, secondary fire at 4300 (after 3 × 350 and a 500
                // pause), its glow at 4800, badges hidden at 5500 (after 2 × 350), and the dummy
                // action at 6000.
                if(!bInstaSpinsEnabled)
                {
                    //any win particles for the number of free spins on the landing badge portion of the wheel
                    pList_WheelOfDeathPrimaryBadgeLandingColorParticles[nWheelLandingSpot].QueueFade(curTime, 1, 0, 500);
                    pList_WheelOfDeathPrimaryBadgeLandingColorParticles[nWheelLandingSpot].QueueStopAnimation(curTime + 500);
                    pList_WheelOfDeathSecondaryBadgeLandingColorParticles[nWheelLandingSpot].QueueFade(curTime, 1, 0, 500);
                    pList_WheelOfDeathSecondaryBadgeLandingColorParticles[nWheelLandingSpot].QueueStopAnimation(curTime + 500);
                
                    pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle.QueueStartAnimation(curTime);
                    // The retrigger particle heads to the free-games counter point. Its 500
                    // matches the 500 added to curTime before the explosion and glow start.
                    pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle.QueueMove(curTime, pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle.GetMidPosition(), pAssetMap.pCoords.GetMidPoint((int)eCoordIndex.FREE_GAMES_COUNTER_PARTICLE_MID_POINT), 500);
                    pSprite_BonusDummySound.QueuePlaySound(curTime, pAssetMap.pSample_Kooza_WOFFG_Retrig_TallyFX);
                    curTime += 500;
                    pSprite_WheelOfDeathFreeGamesExplode.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathFreeGamesExplode.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathFreeGamesGlow.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathFreeGamesGlow.QueueStartAnimation(curTime);
                }

                // Primary tally uses one timer per free game, 350 ms apart. Timers take a delay
                // from now rather than an absolute time, which is why the delay is built from
                // colorParticlesDuration + 1000 instead of curTime. For 3 games they fire at 3250,
                // 3600 and 3950 ms, while curTime advances by the same 350 steps so the later
                // effects wait for the tally.
                float timeToIncrement = 350;
                int numberPrimaryFreeGames = landingBadge.GetPrimaryFreeGamesAmount();
                // These fields hand state to IncrementFreeGamesAmount. It counts calls against
                // nNumberOfTimesToIncrement and, when the primary count is reached, takes
                // nSecondaryBadgeNumberOfTimesToIncrement as the next target.
                nNumberOfTimesToIncrement = numberPrimaryFreeGames;
                bIncrementingPrimaryFreeGamesAmount = true;
                nNumberOfTimesIncremented = 0;
                for(int i = 0; i < numberPrimaryFreeGames; i++)
                {
                    if(!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(colorParticlesDuration + 1000 + (timeToIncrement * i), false, -1, IncrementFreeGamesAmount);
                        curTime += timeToIncrement;
                    }
                    else
                    {
                        // With insta-spins each game is added at once, one call per game, so the
                        // free-spin total still grows by the badge amount.
                        IncrementFreeGamesAmount();
                    }
                }

                if(!bInstaSpinsEnabled)
                {
                    //start secondary badge effects after primary badge tally has been played
                    curTime += 500;
                    pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle.QueueMove(curTime, pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle.GetMidPosition(), pAssetMap.pCoords.GetMidPoint((int)eCoordIndex.FREE_GAMES_COUNTER_PARTICLE_MID_POINT), 500);
                    pSprite_BonusDummySound.QueuePlaySound(curTime, pAssetMap.pSample_Kooza_WOFFG_Retrig_TallyFX);
                    curTime += 500;
                    pSprite_WheelOfDeathFreeGamesExplode.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathFreeGamesExplode.QueueStartAnimation(curTime);
                    pSprite_WheelOfDeathFreeGamesGlow.QueueFade(curTime, 0, 1, 0);
                    pSprite_WheelOfDeathFreeGamesGlow.QueueStartAnimation(curTime);
                }

                // The secondary timers continue the index from numberPrimaryFreeGames and use a
                // base of colorParticlesDuration + 2000, so they begin after the whole primary
                // run. With 3 primary and 2 secondary games they fire at 5300 and 5650 ms, after
                // the last primary tick at 3950.
                nSecondaryBadgeNumberOfTimesToIncrement = landingBadge.GetSecondaryFreeGamesAmount();
                for(int i = numberPrimaryFreeGames; i < landingBadge.GetSecondaryFreeGamesAmount() + numberPrimaryFreeGames; i++)
                {
                    if(!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(colorParticlesDuration + 2000 + (timeToIncrement * i), false, -1, IncrementFreeGamesAmount);
                        curTime += timeToIncrement;
                    }
                    else
                    {
                        IncrementFreeGamesAmount();
                    }
                }

                if(!bInstaSpinsEnabled)
                {
                    //hide badges
                    for(int i = 0; i < pList_WheelOfDeathWheelBadges.Count; i++)
                    {
                        AlreVelWheelOfDeathWheelBadges wheelBadge = pList_WheelOfDeathWheelBadges[i];
                        wheelBadge.GetPrimaryBadgeSprite().QueueFade(curTime, 1, 0, 500);
                        wheelBadge.GetSecondaryBadgeSprite().QueueFade(curTime, 1, 0, 500);
                    }
                    pSprite_WheelOfDeathWheelGraphic.QueueFade(curTime, 1, 0, 500);
                    pSprite_WheelOfDeathMainInfotext.QueueFade(curTime, 0, 1, 500);

                    pSprite_WheelOfDeathFireBackgroundForIntro.QueueFade(curTime, 1, 0, 500);
                    pSprite_WheelOfDeathFireBackgroundForIntro.QueueStopAnimation(curTime + 500);
                    pSprite_WheelOfDeathReelsBlackBackgroundForIntro.QueueFade(curTime, 1, 0, 500);
                    curTime += 500; //delay for eye-in fade transition
                }
            }

            //dummy action to end the substate, but allow subsequent-animations to complete
            if(!bInstaSpinsEnabled)
            {
                pSprite_BonusDummyAction.QueueDummyAction(curTime, 1.0f);
            }
        }

        /// <summary>
        /// Called once per free game, either from a timer or directly. It adds one spin, shows the
        /// new total and counts the call. When the count reaches the current target it fades out
        /// the glow and resets the count. After the primary run it also switches the target to the
        /// secondary amount; the flag then stays false, so the next completed run only fades the
        /// glow.
        /// </summary>
        private void IncrementFreeGamesAmount()
        {
            pAssetMap.pSample_Kooza_WOFFG_Retrig_RackDing.Play();
            AdjustNumberOfFreeSpins(1);
            pSprite_WheelOfDeathNumberOfFreeGamesFont.SetText(m_iNumberOfFreeSpins.ToString());
            nNumberOfTimesIncremented++;
            if(nNumberOfTimesIncremented == nNumberOfTimesToIncrement)
            {
                // The clock is read here because a timer callback has no start time passed in.
                float curTime = PhantomUtil.PhantomGetTimeMS();
                pSprite_WheelOfDeathFreeGamesGlow.QueueFade(curTime, 1, 0, 500);
                pSprite_WheelOfDeathFreeGamesGlow.QueueStopAnimation(curTime + 500);
                pSprite_WheelOfDeathFreeGamesGlow.QueueKillParticles(curTime + 500);

                nNumberOfTimesIncremented = 0;
                if(bIncrementingPrimaryFreeGamesAmount)
                {
                    bIncrementingPrimaryFreeGamesAmount = false;
                    nNumberOfTimesToIncrement = nSecondaryBadgeNumberOfTimesToIncrement;
                }
            }
        }

        /// <summary>
        /// Once the landing sequence's dummy action ends, clears all three explosions at once. It
        /// then starts free spin music for an initial award, or stops the wheel sound started in
        /// the display substate for a retrigger, and leaves the substate chain with -1.
        /// </summary>
        private void UpdateWheelOfDeathAnimateLandingBadgeSubstate()
        {
            if(pSprite_BonusDummyAction.ActionsComplete())
            {
                float curTime = PhantomUtil.PhantomGetTimeMS();
                pSprite_WheelOfDeathReelsExplode.QueueFade(curTime, 1, 0, 0);
                pSprite_WheelOfDeathReelsExplode.QueueStopAnimation(curTime);
                pSprite_WheelOfDeathFreeGamesExplode.QueueFade(curTime, 1, 0, 0);
                pSprite_WheelOfDeathFreeGamesExplode.QueueStopAnimation(curTime);
                pSprite_WheelOfDeathMultiplierExplode.QueueFade(curTime, 1, 0, 0);
                pSprite_WheelOfDeathMultiplierExplode.QueueStopAnimation(curTime);

                if(nWheelOfDeathType == 0)
                {
                    StartFreeSpinMusic();
                }
                else
                {
                    //stop the wheel spinning sound
                    pSprite_BonusDummySound.QueueStopSound(curTime, pAssetMap.pSample_Kooza_WOFFG_Retrig_Wheel);
                }

                //no more bonus game states to play
                SwitchToSubstate(-1);
            }
        }

        /// <summary>
        /// Prepares a retrigger. The number of added free spins comes from a one-shot cheat value,
        /// cleared as soon as it is used, or from the math model for the landed symbol count. It
        /// then sets type 1 and finds the wheel spot holding that amount.
        /// </summary>
        private void InitWheelOfDeathRetriggerBonus()
        {
            int iNumberOfIncomingFreeSpins;
            if(bWheelOfDeathRetriggerCheatSet)
            {
                iNumberOfIncomingFreeSpins = nCheatWheelOfDeathNumberOfFreeSpinsAdded;
                bWheelOfDeathRetriggerCheatSet = false;
            }
            else
            {
                iNumberOfIncomingFreeSpins = (mathModel as AlreVelMathModel).GetWheelOfDeathRespins(nNumberOfRetriggerSymbolsLanded);
            }

            nWheelOfDeathType = 1;
            // IndexOf gives the first position holding the amount, so if two spots share a value
            // the earlier one is chosen. The spin substate may still stop on the mirrored wedge
            // four places on.
            nWheelLandingSpot = pDict_WheelOfDeathNumSymsLandedToFreeSpinsAmounts[nNumberOfRetriggerSymbolsLanded].IndexOf(iNumberOfIncomingFreeSpins);

            float curTime = PhantomUtil.PhantomGetTimeMS();
            //play a chime-sound cue before playing the animations
            pSprite_BonusDummySound.QueuePlaySound(curTime, pAssetMap.pSample_AlarmBell);

            //play the trigger animation on all applicable reels then the reel landing animations on those same reels
            if(!bInstaSpinsEnabled)
            {
                // Each reel with a landed retrigger symbol swaps its landing animation for the
                // trigger animation at the same moment.
                foreach(int iReelId in pList_WheelOfDeathReelsWithRetriggerSymbolsLanded)
                {
                    pDict_ReelIdToRetriggerTriggerAnimation[iReelId].QueueFade(curTime, 0, 1, 0);
                    pDict_ReelIdToRetriggerTriggerAnimation[iReelId].QueueStartAnimation(curTime);
                    pDict_ReelIdToRetriggerLandingAnimation[iReelId].QueueFade(curTime, 1, 0, 0);
                    pDict_ReelIdToRetriggerLandingAnimation[iReelId].QueueStopAnimation(curTime);
                }

                // Both waits use the length of reel 1's trigger animation for every reel, so reel
                // 1 must have an entry. With a 2000 ms animation the second run starts 3000 ms
                // after now and the dummy action is queued 5000 ms after now.
                curTime += pDict_ReelIdToRetriggerTriggerAnimation[1].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);
                //add in delay before retrigger count animation
                curTime += 1000;
                foreach(int iReelId in pList_WheelOfDeathReelsWithRetriggerSymbolsLanded)
                {
                    pDict_ReelIdToRetriggerTriggerAnimation[iReelId].QueueFade(curTime, 0, 1, 0);
                    pDict_ReelIdToRetriggerTriggerAnimation[iReelId].QueueStartAnimation(curTime);                    
                }
                curTime += pDict_ReelIdToRetriggerTriggerAnimation[1].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);

                // The dummy action is queued only without insta-spins;
                // UpdateWheelOfDeathRetriggerBonus waits on it before calling CheckPayoutStatus.
                pSprite_BonusDummyAction.QueueDummyAction(curTime, 1.0f);
            }
        }

        private void UpdateWheelOfDeathRetriggerBonus()
        {
            if(pSprite_BonusDummyAction.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Fixes the totals for the tally. The offset is added to the free spin win, the big win
        /// also includes line wins from before the bonus, and the tally shows only the free spin
        /// part. Example: 5000 plus a 200 offset gives 5200 tallied, and with 300 in earlier line
        /// wins, 5500 for the big win. A second call would add the offset again.
        /// </summary>
        private void InitWheelOfDeathFreeSpinsTransOutBonus()
        {
            EndPaylineCycling();
            m_i64FreeSpinWinAmount += iFreeSpinWinOffset;
            lBigWinAmount = m_i64FreeSpinWinAmount;
            lBigWinAmount += lPaylineWinsBeforeBonus;
            lUniversalTallyWinAmount = m_i64FreeSpinWinAmount;
        }

        private void UpdateWheelOfDeathFreeSpinsTransOutBonus()
        {
            if(pSprite_BonusDummyAction.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Shows the end-of-feature win tally and schedules the return to normal play. The mode
        /// sets two delays: transOutGamesDelay, how long the tally holds before the kite
        /// transition, and tallyDelay, the tally fade-in. Regular mode uses 5000 and 0, the
        /// trickster and wheel modes 7000 and 500, and a box-symbol trigger 5000 and 500. With no
        /// win both stay 0, and only the dummy action at curTime plus
        /// fKiteTransistionFullCoverageTime is queued.
        /// </summary>
        private void InitUniversalTallytBonus()
        {
            float curTime = PhantomUtil.PhantomGetTimeMS();
            float transOutGamesDelay = 0;
            float tallyDelay = 0;
            if(lUniversalTallyWinAmount > 0)
            {
                if(freeSpinsId == (int)eFreeSpinsMode.TRANSOUT_REGULAR)
                {
                    transOutGamesDelay = 5000;
                    pAssetMap.pSample_Kooza_Wheel_TransOut.Play();
                }
                else if(freeSpinsId == (int)eFreeSpinsMode.TRANSOUT_TRICKSTER)
                {
                    transOutGamesDelay = 7000;
                    pSlotCelebrationManager.StopFreeSpinMusic(1000);
                    pSprite_BonusDummySound.QueueFadeInSound(curTime, 1000, pAssetMap.pSample_Kooza_TFG_TransOut, false, (int)eAudioTrackIndex.ID_MUSIC_SPOT_1);
                    tallyDelay = 500;
                    if(!bInstaSpinsEnabled)
                    {
                        // Trickster visuals are hidden and the reel frame is shown at
                        // transistionStart. That is fKiteTransistionFullCoverageTime after the
                        // kite transition is queued to start, at curTime + 7500.
                        float transistionStart = curTime + transOutGamesDelay + tallyDelay + fKiteTransistionFullCoverageTime;
                        pSprite_TricksterBackground.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_TricksterReelLayout.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_TricksterMainInfoText.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_TricksterReelBackground.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_TricksterUpgradeInfoText.QueueFade(transistionStart, 1, 0, 0);
                        pReel_frame.QueueFade(transistionStart, 0, 1, 0);

                        // The timer gets the same sum without curTime because it takes a delay
                        // from now, so CalibrateNormalSpins runs when the visuals swap. With
                        // insta-spins it runs at once.
                        HydraTime.StartTimer(transOutGamesDelay + tallyDelay + fKiteTransistionFullCoverageTime, false, -1, CalibrateNormalSpins);
                    }
                    else
                    {
                        CalibrateNormalSpins();
                    }

                    //remove wild symbols on transistion down
                    foreach(int iReelId in pDict_ReelIdToListOfStacks.Keys)
                    {
                        // The stacks are cleared immediately, not at transistionStart.
                        pDict_ReelIdToListOfStacks[iReelId].Clear();
                    }
                }
                else if(freeSpinsId == (int)eFreeSpinsMode.TRANSOUT_WHEEL_OF_DEATH)
                {
                    transOutGamesDelay = 7000;
                    pSlotCelebrationManager.StopFreeSpinMusic(1000);
                    pSprite_BonusDummySound.QueueFadeInSound(curTime, 1000, pAssetMap.pSample_Kooza_WOFFG_TransOut, false, (int)eAudioTrackIndex.ID_MUSIC_SPOT_1);
                    tallyDelay = 500;
                    // Here transistionStart is computed outside the insta-spins check because the
                    // retrigger landing animations below also use it in both cases.
                    float transistionStart = curTime + transOutGamesDelay + tallyDelay + fKiteTransistionFullCoverageTime;
                    if(!bInstaSpinsEnabled)
                    {
                        pSprite_WheelOfDeathBackground.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_WheelOfDeathReelLayout.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_WheelOfDeathReelsBlackBackground.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_WheelOfDeathMeterMultiplierInfotext.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_WheelOfDeathNumberOfFreeGamesInfoText.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_WheelOfDeathMainInfotext.QueueFade(transistionStart, 1, 0, 0);
                        //hide fire animation if still playing
                        pSprite_WheelOfDeathFireBackground.QueueFade(transistionStart, 1, 0, 0);
                        pSprite_WheelOfDeathFireBackground.QueueStopAnimation(transistionStart);
                        //hide free games font
                        pSprite_WheelOfDeathNumberOfFreeGamesFont.QueueFade(transistionStart, 1, 0, 0);
                        //hide multiplier font
                        foreach(PhantomSprite multiplierFontSymbol in pList_WheelOfDeathMultiplierGraphics)
                        {
                            multiplierFontSymbol.QueueFade(transistionStart, 1, 0, 0);
                        }
                        pReel_frame.QueueFade(transistionStart, 0, 1, 0);

                        HydraTime.StartTimer(transOutGamesDelay + tallyDelay + fKiteTransistionFullCoverageTime, false, -1, CalibrateNormalSpins);
                    }
                    else
                    {
                        CalibrateNormalSpins();
                    }

                    //remove wild symbols on transistion down
                    foreach(int iReelId in pDict_ReelIdToListOfStacks.Keys)
                    {
                        pDict_ReelIdToListOfStacks[iReelId].Clear();
                    }
                    foreach(int iReelId in pDict_ReelIdToRetriggerLandingAnimation.Keys)
                    {
                        pDict_ReelIdToRetriggerLandingAnimation[iReelId].QueueFade(transistionStart, 1, 0, 0);
                        pDict_ReelIdToRetriggerLandingAnimation[iReelId].QueueStopAnimation(transistionStart);
                    }
                    //stop hidding symbols behind the reel layout
                    foreach(HydraSymbol symbol in pList_SymbolsToHide)
                    {
                        // Symbols listed in pList_SymbolsToHide are made visible at once, whatever
                        // the insta-spins setting.
                        symbol.SetVisibility(true);
                    }
                }
                else if(iNumberBoxSymbols == iNumBoxSymsToTriggerBonus)
                {
                    transOutGamesDelay = 5000;
                    tallyDelay = 500;
                }

                if(!bInstaSpinsEnabled)
                {
                    pSprite_Tally.QueueFade(curTime, 0, 1, tallyDelay);
                    pSprite_Tally.QueueStartAnimation(curTime + tallyDelay);
                    pSprite_Tally_DimmedBackground.QueueFade(curTime, 0, 0.9f, tallyDelay);
                    pSprite_TallyParticle.QueueFade(curTime, 0, 1, tallyDelay);
                    pSprite_TallyParticle.QueueStartAnimation(curTime + tallyDelay);
                    // The amount is formatted from pennies; the third argument is true only when
                    // m_iBetPerLine is at least 100.
                    pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lUniversalTallyWinAmount, true, m_iBetPerLine >= 100L, false, 1, true));
                    pSprite_TallyFont.SetFadeLevel(0.0f);
                    pSprite_TallyFont.QueueFade(curTime, 0, 1, tallyDelay);

                    // Stopping the kite transition first means the queued start begins a fresh
                    // run. It starts together with its sound at curTime + transOutGamesDelay +
                    // tallyDelay.
                    pSprite_KiteTansition.StopAnimation();
                    pSprite_KiteTansition.QueueFade(curTime + transOutGamesDelay + tallyDelay, 0, 1, 0);
                    pSprite_KiteTansition.QueueStartAnimation(curTime + transOutGamesDelay + tallyDelay);
                    pSprite_BonusDummySound.QueueFadeInSound(curTime + transOutGamesDelay + tallyDelay, 10, pAssetMap.pSample_Kooza_Kite_TransOut, false, (int)eAudioTrackIndex.ID_MUSIC_SPOT_1);
                }
            }

            if(!bInstaSpinsEnabled)
            {
                // In the trickster and wheel modes the dummy action ends at transistionStart, so
                // the update step runs only after the visuals have switched back.
                pSprite_BonusDummyAction.QueueDummyAction(curTime + transOutGamesDelay + fKiteTransistionFullCoverageTime + tallyDelay, 1.0f);
            }
        }

        /// <summary>
        /// Clears every tally visual directly rather than by queueing, then restores the base info
        /// text and hands control to CheckPayoutStatus.
        /// </summary>
        private void UpdateUniversalTallytBonus()
        {
            if(pSprite_BonusDummyAction.ActionsComplete())
            {
                pSprite_Tally.SetFadeLevel(0.0f);
                pSprite_Tally.StopAnimation();
                pSprite_TallyParticle.KillParticles();
                pSprite_TallyParticle.ClearActionsQueue();
                pSprite_TallyParticle.StopAnimation();
                pSprite_TallyParticle.SetFadeLevel(0.0f);
                pSprite_TallyFont.SetFadeLevel(0.0f);
                pSprite_Tally_DimmedBackground.SetFadeLevel(0.0f);
                ShowBaseInfoText();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Sets up the jackpot wheel strip for iJPWheelLandingSpot and enters substate 301;
        /// UpdateJPWheelTransInSubstate later moves on to 302.
        /// </summary>
        private void InitJackpotWheel()
        {
            SetupJPWheelStrip(iJPWheelLandingSpot, false);
            SwitchToSubstate(301);
        }

        private void UpdateJackpotWheel()
        {
            UpdateMyBonuses();
        }

        /// <summary>
        /// Shows the wheel at once and waits 1000 ms through the dummy action. With insta-spins
        /// neither happens, and only the base info text is shown.
        /// </summary>
        private void EnterJPWheelTransInSubstate(float startTime)
        {
            ShowBaseInfoText();
            if(!bInstaSpinsEnabled)
            {
                //jp wheel-in fade
                pSprite_JPWheel_Spin.SetFadeLevel(1);
                pSprite_JPWheel_Overlay.SetFadeLevel(1);
                float startDelay = 1000;
                pSprite_BonusDummyAction.QueueDummyAction(startTime + startDelay, 1.0f);
            }
        }

        private void UpdateJPWheelTransInSubstate()
        {
            if(pSprite_BonusDummyAction.ActionsComplete())
            {
                SwitchToSubstate(302);
            }
        }

        /// <summary>
        /// Plays the press-to-spin intro and queues the loop to replace it once the intro's
        /// duration has elapsed. After 1000 ms it starts the wait-loop sound and, through a timer,
        /// sets bPressToSpin, so the flag can become true before a longer intro ends. With
        /// insta-spins the flag is set immediately.
        /// </summary>
        private void EnterJPWheelPressToSpinSubstate(float startTime)
        {
            if(!bInstaSpinsEnabled)
            {
                pAssetMap.pSample_Kooza_JPWheel_TouchPopup.Play();

                pSprite_JPWheel_PressToSpinIntro.SetFadeLevel(1);
                pSprite_JPWheel_PressToSpinIntro.StartAnimation();
                pSprite_JPWheel_PressToSpinSideParticle.SetFadeLevel(1);
                pSprite_JPWheel_PressToSpinSideParticle.StartAnimation();

                pSprite_JPWheel_PressToSpinLoop.QueueFade(startTime + pSprite_JPWheel_PressToSpinIntro.GetAEComp().GetAnimationDuration(-1, -1, -1), 0, 1, 0);
                pSprite_JPWheel_PressToSpinLoop.QueueStartAnimation(startTime + pSprite_JPWheel_PressToSpinIntro.GetAEComp().GetAnimationDuration(-1, -1, -1));

                pSprite_JPWheel_PressToSpinIntro.QueueFade(startTime + pSprite_JPWheel_PressToSpinIntro.GetAEComp().GetAnimationDuration(-1, -1, -1), 1, 0, 0);
                pSprite_JPWheel_PressToSpinIntro.QueueStopAnimation(startTime + pSprite_JPWheel_PressToSpinIntro.GetAEComp().GetAnimationDuration(-1, -1, -1));

                float allowInputPressToSpinTime = 1000;
                pSprite_BonusDummySound.QueueFadeInSound(startTime + allowInputPressToSpinTime, 10, pAssetMap.pSample_Kooza_JPWheel_WaitLoop, true, (int)eAudioTrackIndex.ID_MUSIC_SPOT_1);
                HydraTime.StartTimer(allowInputPressToSpinTime, false, -1, AllowJPPressToSpin);
            }
            else
            {
                AllowJPPressToSpin();
            }
        }

        /// <summary>
        /// Reached either from the 1000 ms timer or directly under insta-spins.
        /// </summary>
        private void AllowJPPressToSpin()
        {
            bPressToSpin = true;
        }
    }
}
