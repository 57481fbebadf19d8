/*
 * Adds a fireworks particle sprite and a rubies particle sprite to the shared slot celebrations
 * and ties both to the current celebration level. The draw, update, start and stop overrides run
 * the base work first and then act on the sprites: they update and draw on every call, start when
 * a celebration is handled and stop when it ends. The paying-out sound path also keeps the
 * inherited HasStingerPlayed flag in step with the win counter.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu {
    using Unity.IL2CPP.CompilerServices;
    
    
    #line 1 "C:\\UnityBuilds\\unity-slot-2182-17-master2\\Project_Scripts\\Original_Game\\DuanWu\\DuanWuCelebrations.cs"
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]

    #line default
    #line hidden
    public class DuanWuCelebrations : HydraSlotCelebrations {
        
        private PhantomSprite sprite_ParticleFireWorks;
        
        private PhantomSprite sprite_ParticleRubies;
        
        /// <summary>
        /// Both sprites are used without null checks by every override that touches them, so both
        /// must be supplied.
        /// </summary>
        public DuanWuCelebrations(bool bShowAsCash, PhantomSprite particleSprite_FireWorks, PhantomSprite particleSprite_Rubies) : 
                base(bShowAsCash) {
            this.sprite_ParticleFireWorks = particleSprite_FireWorks;
            this.sprite_ParticleRubies = particleSprite_Rubies;
        }
        
        public override void DrawMainAreaCelebrations() {
            base.DrawMainAreaCelebrations();
            this.sprite_ParticleFireWorks.Draw();
            this.sprite_ParticleRubies.Draw();
        }
        
        public override void Update() {
            base.Update();
            this.sprite_ParticleFireWorks.Update();
            this.sprite_ParticleRubies.Update();
        }
        
        /// <summary>
        /// Example: level 2 starts only the fireworks, level 3 starts both because 3 &gt;= 2 and 3
        /// == 3, and levels 0 or 1 start neither. Each start first clears queued actions and sets
        /// full fade.
        /// </summary>
        protected override void HandleMainAreaCelebrations() {
            base.HandleMainAreaCelebrations();
            if ((this.iCurrentCelebrationLevel >= 2)) {
                this.sprite_ParticleFireWorks.ClearActionsQueue();
                this.sprite_ParticleFireWorks.SetFadeLevel(1F);
                this.sprite_ParticleFireWorks.StartAnimation();
            }
            if ((this.iCurrentCelebrationLevel == 3)) {
                this.sprite_ParticleRubies.ClearActionsQueue();
                this.sprite_ParticleRubies.SetFadeLevel(1F);
                this.sprite_ParticleRubies.StartAnimation();
            }
        }
        
        /// <summary>
        /// Reads the level after base.StopCelebrations has run and applies the same tests as the
        /// start path. Each matching sprite is faded to 0, stopped and has its particles removed.
        /// </summary>
        public override void StopCelebrations() {
            base.StopCelebrations();
            if ((this.iCurrentCelebrationLevel >= 2)) {
                this.sprite_ParticleFireWorks.ClearActionsQueue();
                this.sprite_ParticleFireWorks.SetFadeLevel(0F);
                this.sprite_ParticleFireWorks.StopAnimation();
                this.sprite_ParticleFireWorks.KillParticles();
            }
            if ((this.iCurrentCelebrationLevel == 3)) {
                this.sprite_ParticleRubies.ClearActionsQueue();
                this.sprite_ParticleRubies.SetFadeLevel(0F);
                this.sprite_ParticleRubies.StopAnimation();
                this.sprite_ParticleRubies.KillParticles();
            }
        }
        
        /// <summary>
        /// A stop while the win accumulator is still counting clears the stinger flag before the
        /// base call.
        /// </summary>
        public override void StopCreditCounterLoop() {
            if (this.m_Accumulator_winAmount.IsAdjusting()) {
                this.HasStingerPlayed = false;
            }
            base.StopCreditCounterLoop();
        }
        
        /// <summary>
        /// The flag is set before the level test, so it is true even when a negative level plays
        /// nothing. A null celebration sample is skipped.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins) {
            this.HasStingerPlayed = true;
            if ((this.iCurrentCelebrationLevel >= 0)) {
                if (m_bDoingFreeSpins) {
                    this.PlayFreeSpinsPayingOutSound();
                }
                else {
                    PhantomSample sample_celebrate = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
                    if ((sample_celebrate != null)) {
                        sample_celebrate.Play();
                    }
                }
            }
        }
    }
}
