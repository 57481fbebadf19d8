/*
 * Adds a dimmed backdrop and two big-win particle overlays to the base celebrations. Celebration
 * level 1 uses particle sprite 0 and level 2 uses sprite 1. HandleMainAreaCelebrations queues a
 * backdrop fade and a particle fade and start. StopCelebrations clears the flag and queues
 * fade-outs and a stop. DrawMainAreaCelebrations updates and draws the backdrop and both particles
 * each frame. SetBigWinAssets must be called before any of these three, because they dereference
 * the sprites it stores.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    public class DiamondHeatCelebration : HydraSlotCelebrations
    {
        /// <summary>
        /// Used in milliseconds, both as a fade argument and as the offset for queued animation
        /// starts and stops.
        /// </summary>
        private int _iCelebrationdelay = 300;
        private PhantomSprite[] _sprite_BigWin_Particle;
        private PhantomSprite _sprite_BlackBG;
        /// <summary>
        /// Set true when a level 1 or level 2 celebration begins, and false in StopCelebrations.
        /// </summary>
        public bool bIsBigWinTrriggered;

        public DiamondHeatCelebration(bool showingCash)
            : base(showingCash)
        {
        }

        /// <summary>
        /// Returns the base count-up duration for the given bet and win amounts.
        /// </summary>
        public float GetRackingDuration(long betAmount, long winamount)
        {
            return GetCountupDuration(betAmount, winamount);
        }

        /// <summary>
        /// Copies only the first two entries of particle_BigWin into a new two-slot array, so the
        /// caller must pass at least two. The backdrop sprite is kept by reference.
        /// </summary>
        public void SetBigWinAssets(PhantomSprite[] particle_BigWin,PhantomSprite blackBG)
        {
            _sprite_BlackBG = blackBG;
            _sprite_BigWin_Particle = new PhantomSprite[2];
            _sprite_BigWin_Particle[0] = particle_BigWin[0];
            _sprite_BigWin_Particle[1] = particle_BigWin[1];
        }

        protected override void HandleMainAreaCelebrations()
        {
            // The time is read once, before the base call, so every action queued below shares one
            // start time.
            float iTimenow = PhantomUtil.PhantomGetTimeMS();
            base.HandleMainAreaCelebrations();


            // Only levels 1 and 2 add overlays; any other level leaves them untouched. Each case
            // first clears its particle's queue, so actions left from an earlier celebration do
            // not run. The animation then starts 300 ms later: with a time of 10000 it starts at
            // 10300.
            switch (iCurrentCelebrationLevel)
            {
                case 1:
                    // Level 1 passes 500 as the last backdrop fade argument, while level 2 passes
                    // the 300 delay.
                    _sprite_BlackBG.QueueFade(iTimenow, 0.35f, 500);
                    bIsBigWinTrriggered = true;
                    _sprite_BigWin_Particle[0].ClearActionsQueue();
                    _sprite_BigWin_Particle[0].QueueFade(iTimenow, 1f, _iCelebrationdelay);
                    _sprite_BigWin_Particle[0].QueueStartAnimation(iTimenow + _iCelebrationdelay);
                    break;
                case 2:
                    _sprite_BlackBG.QueueFade(iTimenow, 0.35f, _iCelebrationdelay);
                    bIsBigWinTrriggered = true;
                    _sprite_BigWin_Particle[1].ClearActionsQueue();
                    _sprite_BigWin_Particle[1].QueueFade(iTimenow, 1f, _iCelebrationdelay);
                    _sprite_BigWin_Particle[1].QueueStartAnimation(iTimenow + _iCelebrationdelay);
                    break;
            }
        }

        /// <summary>
        /// Runs the base stop first, then clears the flag, fades the backdrop and the win amount,
        /// and stops the particle picked by the current level.
        /// </summary>
        public override void StopCelebrations()
        {
           base.StopCelebrations();

            float iTimenow = PhantomUtil.PhantomGetTimeMS();

            bIsBigWinTrriggered = false;
            _sprite_BlackBG.QueueFade(iTimenow, 0.0f, _iCelebrationdelay);
            pSprite_WinAmountControl.QueueFade(iTimenow, 1f, 1f, 0f);

            switch (iCurrentCelebrationLevel)
            {
                case 1:
                    _sprite_BigWin_Particle[0].ClearActionsQueue();
                    // Both the stop and the fade are queued at now plus 300, after the queue is
                    // cleared.
                    _sprite_BigWin_Particle[0].QueueStopAnimation(iTimenow + _iCelebrationdelay);
                    _sprite_BigWin_Particle[0].QueueFade(iTimenow + _iCelebrationdelay, 1f, 0f,500);
                    break;
                case 2:
                    _sprite_BigWin_Particle[1].ClearActionsQueue();
                    _sprite_BigWin_Particle[1].QueueStopAnimation(iTimenow + _iCelebrationdelay);
                    _sprite_BigWin_Particle[1].QueueFade(iTimenow + _iCelebrationdelay, 1f, 0f, 500);
                    break;
            }
        }

        /// <summary>
        /// Draws after the base, so the backdrop and particles are layered over the base
        /// celebration. Both particle sprites are updated and drawn every frame whatever the level,
        /// and their queued fades decide what shows.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            _sprite_BlackBG.Update();
            _sprite_BlackBG.Draw();

            _sprite_BigWin_Particle[0].Update();
            _sprite_BigWin_Particle[0].Draw();

            _sprite_BigWin_Particle[1].Update();
            _sprite_BigWin_Particle[1].Draw();
        }

        /// <summary>
        /// A sample that is already playing is stopped before the check, so the result is true
        /// whenever the count-up duration is positive. With a duration of 0 it returns false.
        /// </summary>
        protected override bool ShouldPlayCelebrationSample(PhantomSample sample_Celebration)
        {
            if (sample_Celebration.IsPlaying())
            {
                sample_Celebration.Stop();
            }

            return fCurrentCountUpDuration > 0 && !sample_Celebration.IsPlaying();
        }
    }
}
