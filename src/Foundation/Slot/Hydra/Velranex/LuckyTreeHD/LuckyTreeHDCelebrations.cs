/*
 * Adds level-indexed main-area animations and an optional pair of big-win sounds to the base slot
 * celebrations. Callers register up to ten sprites, one per celebration level, through the Add
 * methods, and the sounds through SetBigWinSamples. When main-area textures are handled, the
 * current level's sprite is faded in and started and the sounds play. When celebrations stop, the
 * sprite fades out and stops and the sounds are halted. During free spins the extra sprites are
 * neither started, stopped nor drawn.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD {
    public class LuckyTreeHDCelebrations : HydraSlotCelebrations {

        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_Congrats;

        /// <summary>
        /// One slot per celebration level, 0 to 9. A null slot means that level has no extra
        /// animation, and a level outside 0 to 9 throws when indexed.
        /// </summary>
        protected PhantomSprite[] pSprite_MainAreaAnimations = new PhantomSprite[10];

        public LuckyTreeHDCelebrations(bool showingCash) : base(showingCash) {
            
        }

        /// <summary>
        /// Whether the game will display a celebration when the win rolls up.
        /// This is great for suppressing celebrations and showing nothing on upgrade.
        /// </summary>
        public virtual bool IsCelebrationPossible(long betAmount, long winAmount) {
            // Returns false only when the payout threshold for this bet and win is 0.
            return !(this.GetPayoutThreshold(betAmount, winAmount) == 0);
        }

        public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnimTileMap,
                                                int celebrationLevel, PhantomRect pRect) {
            // The sprite starts centred in pRect and fully faded out, so nothing shows until
            // HandleMainAreaTextures fades it in.
            this.pSprite_MainAreaAnimations[celebrationLevel] = new PhantomSprite(pAnimTileMap);
            this.pSprite_MainAreaAnimations[celebrationLevel].SetMidPosition(pRect.Center());
            this.pSprite_MainAreaAnimations[celebrationLevel].SetFadeLevel(0f);
        }

        public void AddMainAreaAnimatingAEComp(AnimatingAEComposition pAnimTileMap,
                                               int celebrationLevel, PhantomRect pRect) {
            this.pSprite_MainAreaAnimations[celebrationLevel] = new PhantomSprite(pAnimTileMap);
            this.pSprite_MainAreaAnimations[celebrationLevel].SetMidPosition(pRect.Center());
            this.pSprite_MainAreaAnimations[celebrationLevel].SetFadeLevel(0f);
        }

        public void SetBigWinSamples(PhantomSample sampleBigWin, PhantomSample sampleCongrats) {
            
            this.pSample_BigWin = sampleBigWin;
            this.pSample_Congrats = sampleCongrats;
            
        }

        protected override void HandleMainAreaTextures() {
            base.HandleMainAreaTextures();

            if (this.pSprite_MainAreaAnimations[this.iCurrentCelebrationLevel] != null && 
                !base.m_bDoingFreeSpins) {
                float fTimeStamp = PhantomUtil.PhantomGetTimeMS();

                // Fades from the sprite's current level to full, with 0 as the last argument, and
                // starts the animation at the same timestamp.
                this.pSprite_MainAreaAnimations[this.iCurrentCelebrationLevel].QueueFade(fTimeStamp,
                    this.pSprite_MainAreaAnimations[this.iCurrentCelebrationLevel].GetFadeLevel(),
                    1.0f, 0.0f);
                this.pSprite_MainAreaAnimations[this.iCurrentCelebrationLevel].QueueStartAnimation(fTimeStamp);

                if (this.pSample_BigWin != null) {
                    this.pSample_BigWin.Play();
                }
                if (this.pSample_Congrats != null) {
                    this.pSample_Congrats.Play();
                }

                this.SetWinAmountFadeLevel(1f);
            }
        }

        protected override void StopMainAreaCelebrations() {
            base.StopMainAreaCelebrations();

            if (pSprite_MainAreaAnimations[iCurrentCelebrationLevel] != null && 
                !m_bDoingFreeSpins) {
                float fTimeStamp = PhantomUtil.PhantomGetTimeMS();

                pSprite_MainAreaAnimations[iCurrentCelebrationLevel].QueueFade(fTimeStamp,
                    pSprite_MainAreaAnimations[iCurrentCelebrationLevel].GetFadeLevel(), 0.0f,
                    500f);
                // The stop is queued 500 ms after the fade begins, the same 500 given to
                // QueueFade, so the animation runs until it has faded out.
                pSprite_MainAreaAnimations[iCurrentCelebrationLevel].QueueStopAnimation(fTimeStamp + 500f);

                // Each sound is stopped only if it was set and is still playing.
                if (pSample_BigWin != null && pSample_BigWin.IsPlaying()) {
                    pSample_BigWin.Stop();
                }
                if (pSample_Congrats != null && pSample_Congrats.IsPlaying()) {
                    pSample_Congrats.Stop();
                }
                this.SetWinAmountFadeLevel(0f);
            }
        }

        public override void DrawMainAreaCelebrations() {
            if (!this.m_bDoingFreeSpins) {
            
                // Loops over all ten slots. The base celebrations are drawn after these sprites,
                // and during free spins nothing is drawn at all.
                for (int index = 0; index < 10; ++index) {
                    if (this.pSprite_MainAreaAnimations[index] != null) {
                        this.pSprite_MainAreaAnimations[index].Draw();
                    }
                }
                base.DrawMainAreaCelebrations();
            }
        }

        public override void Update() {
            // Every registered sprite is updated, even during free spins, so fades and stops
            // queued earlier still advance.
            for (int i = 0; i < this.pSprite_MainAreaAnimations.Length; i++) {
                if (this.pSprite_MainAreaAnimations[i] != null) {
                    this.pSprite_MainAreaAnimations[i].Update();
                }
            }
            base.Update();
        }

        
    }
}
