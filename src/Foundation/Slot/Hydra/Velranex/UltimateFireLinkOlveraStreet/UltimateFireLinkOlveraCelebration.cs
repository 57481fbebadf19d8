/*
 * Plays two big-win celebration levels on top of the base celebrations. SetBigWinAssets builds a
 * banner sprite and keeps two particle sprites; HandleMainAreaCelebrations starts the particle for
 * level 1 or 2, StopCelebrations stops it, and DrawMainAreaCelebrations updates and draws all
 * three sprites. SetBigWinAssets must run before the other three methods, because they use its
 * fields without checks. bIsBigWin turns true at level 2 and turns false when the banner timer
 * fires or the celebration stops.
 */
using UnityEngine;
using RENNOTIA.SlotBaseGame.SlotPlayoutManager.Proto.Runtime;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkOlveraCelebration : HydraSlotCelebrations
    {
        public UltimateFireLinkOlveraCelebration(bool bShowingCash)
            : base(bShowingCash)
        {
        }

        public float GetRackingDuration(long betAmount, long winamount)
        {
            // Forwards to the base count-up duration, so racking lasts as long as the count-up for
            // the same bet and win.
            return GetCountupDuration(betAmount, winamount);
        }

        private PhantomSprite _sprite_BigWin;
        private PhantomSprite[] _sprite_BigWin_Particle;
        private HydraTimer _timer_BigWin;
        private float _fBigWin_BannerTime;
        public bool bIsBigWin = false;

        /// <summary>
        /// particle_BigWin needs at least three entries: entry 2 goes into layer 9 of the banner,
        /// and entries 0 and 1 serve levels 1 and 2.
        /// </summary>
        public void SetBigWinAssets(AnimatingAEComposition aeBigWin, PhantomSample sampleBigWin, PhantomSprite[] particle_BigWin)
        {
            _sprite_BigWin_Particle = new PhantomSprite[2];

            PhantomPoint point_NoControls = new PhantomPoint(0.5f, 0.5f);
            float fStartTime_BigWin = 0f;

            _sprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin, point_NoControls, fStartTime_BigWin);

            _sprite_BigWin.GetAEComp().ReplaceLayerWithPhantomSprite(9, particle_BigWin[2]);

            _sprite_BigWin_Particle[0] = particle_BigWin[0];
            _sprite_BigWin_Particle[1] = particle_BigWin[1];

            // The timer is set to the banner's animation length and calls SetBigWinBool, which
            // clears the flag once that time has run.
            _timer_BigWin = new HydraTimer(SetBigWinBool);
            _fBigWin_BannerTime = _sprite_BigWin.GetAEComp().GetAnimationDuration();
        }

        private void SetBigWinBool()
        {
            bIsBigWin = false;
        }

        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();   

            float timeSec = PhantomUtil.PhantomGetTimeMS();
            

            // Reads the level after the base call has run; levels other than 1 and 2 start nothing
            // here. Clearing the queue first drops actions left from an earlier run before the
            // fade and start are queued.
            switch (iCurrentCelebrationLevel)
            {
                case 1:
                    _sprite_BigWin_Particle[0].ClearActionsQueue();
                    _sprite_BigWin_Particle[0].QueueFade(timeSec, 0.0f,1.0f,0.0f);
                    _sprite_BigWin_Particle[0].QueueStartAnimation(timeSec);
                    _sprite_BigWin_Particle[0].GetParticleSystem().SetLoopFlag(true);
                    break;
                case 2:
                    bIsBigWin = true;
                    _timer_BigWin.StartTimer(_fBigWin_BannerTime);
                    _sprite_BigWin_Particle[1].ClearActionsQueue();
                    _sprite_BigWin_Particle[1].QueueFade(timeSec, 0.0f, 1.0f, 0.0f);
                    _sprite_BigWin_Particle[1].QueueStartAnimation(timeSec);
                    _sprite_BigWin_Particle[1].GetParticleSystem().SetLoopFlag(true);
                    break;
                default:
                    break;
            }
        }

        public override void StopCelebrations()
        {
            base.StopCelebrations();
            
            // Cleared at once, even if the banner timer is still running; a later timer call only
            // sets it false again.
            bIsBigWin = false;
            float timeSec = PhantomUtil.PhantomGetTimeMS();
            pSprite_WinAmountControl.QueueFade(timeSec,1.0f,0.0f,0.0f);

            // Stops only the particle for the current level. Its fade repeats the start fade with
            // the first two values swapped.
            switch (iCurrentCelebrationLevel)
            {
                case 1:
                    _sprite_BigWin_Particle[0].ClearActionsQueue();
                    _sprite_BigWin_Particle[0].QueueStopAnimation(timeSec);
                    _sprite_BigWin_Particle[0].QueueFade(timeSec,1.0f,0.0f,0.0f);
                    break;
                case 2:
                    _sprite_BigWin_Particle[1].ClearActionsQueue();
                    _sprite_BigWin_Particle[1].QueueStopAnimation(timeSec);
                    _sprite_BigWin_Particle[1].QueueFade(timeSec,1.0f,0.0f,0.0f);
                    break;
                default:
                    break;
            }
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            // The banner and both particles are updated and drawn at every level, and the timer is
            // ticked here after them.
            _sprite_BigWin.Update();
            _sprite_BigWin.Draw();
            _sprite_BigWin_Particle[0].Update();
            _sprite_BigWin_Particle[0].Draw();
            _sprite_BigWin_Particle[1].Update();
            _sprite_BigWin_Particle[1].Draw();
            _timer_BigWin.Update();
        }
    }
}
