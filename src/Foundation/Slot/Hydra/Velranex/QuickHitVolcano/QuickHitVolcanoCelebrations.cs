/*
 * Plays the big-win and award-spray celebrations for this game on top of the shared slot
 * celebration flow. When the celebration level is above 1, HandleMainAreaTextures queues four
 * things at the current time: the big-win composition, its particle sprite 20 units later, the
 * big-win sound, and a timer as long as the composition's animation. The particle path and the
 * draw path both wait on that same timer. Once it has run out, they restart the award sprite for
 * the current level and re-arm the timer for 3200 units, so the spray repeats.
 * StopMainAreaCelebrations empties the timer and raises a flag that halts the repeat in the draw
 * path.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitVolcanoCelebrations : HydraSlotCelebrations
    {
 
        /// <summary>
        /// Length of each award-spray cycle, in the time units returned by PhantomGetTimeMS; every
        /// restart re-arms the timer for this long.
        /// </summary>
        const float particleSprayAnimationDuration = 3200.0f;

        /// <summary>
        /// StopMainAreaCelebrations raises this flag and DrawMainAreaCelebrations reads it to stop
        /// restarting the spray, while HandleMainAreaParticles sets it back to false on every call.
        /// </summary>
        bool hasStopCelebrations = false;

        /// <summary>
        /// The constructor supplies the big-win composition, its particle sprite and its sound,
        /// replacing these initial instances.
        /// </summary>
        PhantomSprite bigWinAeComp = new PhantomSprite();
        PhantomSprite pSprite_bigWinParticle = new PhantomSprite();
        PhantomSample pSample_BigWin = new PhantomSample();

        /// <summary>
        /// These sprites are ticked in Update; pSpriteSample plays the big-win sound and
        /// dummyTimerSprite serves only as a timer through queued dummy actions.
        /// </summary>
        PhantomSprite pSpriteSample = new PhantomSprite();
        PhantomSprite dummyTimerSprite = new PhantomSprite();
        PhantomSprite coinGemSoundSprite = new PhantomSprite();

        public QuickHitVolcanoCelebrations(bool bShowAsCash,
                                        PhantomSprite bigWinAe,
                                        PhantomSample bwSound,
                                        PhantomSprite bigWinParticle
                                        )
            : base(bShowAsCash)
        {

            bigWinAeComp        = bigWinAe;
            pSprite_bigWinParticle = bigWinParticle;

            pSample_BigWin      = bwSound;
        }



        public override void Update()
        {
            base.Update();

            // Ticking these sprites each frame lets their queued sound and timer actions run.
            pSpriteSample.Update();
            dummyTimerSprite.Update();
            coinGemSoundSprite.Update();
        }

        protected override void HandleMainAreaTextures()
        {
            base.HandleMainAreaTextures();

            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (iCurrentCelebrationLevel > 1)
            {

                bigWinAeComp.QueueStartAnimation( fTime );
                pSprite_bigWinParticle.QueueStartAnimation( fTime + 20.0f );
                pSpriteSample.QueuePlaySound( fTime, pSample_BigWin );
                // Arming the timer for the composition's full duration holds off the spray,
                // because the particle and draw paths wait for ActionsComplete, until the big-win
                // animation has had its full length.
                dummyTimerSprite.QueueDummyAction( fTime, bigWinAeComp.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ) );
            }

        }

        protected override void HandleMainAreaParticles()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            hasStopCelebrations = false;

            if (!hasStopCelebrations)
            {

                // Acts only when the timer is empty, and the re-arm below then blocks further
                // restarts for 3200 units; a level of 0 or below starts nothing.
                if (dummyTimerSprite.ActionsComplete())
                {

                    if ( iCurrentCelebrationLevel == 1 ) {
                        pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fTime );
                        dummyTimerSprite.QueueDummyAction( fTime, particleSprayAnimationDuration );
                    }
                    else if (iCurrentCelebrationLevel > 1)
                    {

                        pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fTime );
                        dummyTimerSprite.QueueDummyAction( fTime, particleSprayAnimationDuration );
                    }

                }
            }
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            bigWinAeComp.Draw();

            // The restart check repeats each frame, so the spray loops until a stop raises the
            // flag.
            if (!hasStopCelebrations)
            {

                if (dummyTimerSprite.ActionsComplete())
                {

                    float fTime = PhantomUtil.PhantomGetTimeMS();

                    if ( iCurrentCelebrationLevel == 1 ) {
                        pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fTime );
                        dummyTimerSprite.QueueDummyAction( fTime, particleSprayAnimationDuration );
                    }
                    else if ( iCurrentCelebrationLevel > 1 ) {
                        pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation( fTime );
                        dummyTimerSprite.QueueDummyAction( fTime, particleSprayAnimationDuration );
                    }
                }

            }
        }

        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();
            // The timer is cleared before the flag is raised, so a later HandleMainAreaParticles
            // call, which resets the flag, finds the timer complete and restarts the spray at
            // once.
            dummyTimerSprite.ClearActionsQueue();
            hasStopCelebrations = true;
        }
    }
}
