/*
 * Adds a big-win layer to the base celebrations: an intro composition, a looping big-win
 * composition with a fire particle background, an outro, and a sound. HandleMainAreaCelebrations
 * plays the intro and queues the loop and fire to fade in when the intro ends, with a HydraTime
 * timer revealing the win amount at that same delay. StopCelebrations cancels that timer, forces
 * the loop to full, and queues the loop, fire and win amount to fade out 500 ms later while the
 * outro fades in. Start and stop act only when the celebration level is at least 1 and free spins
 * are not running. SetBigWinAssets must run before any of these.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD
{
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// Replaces the count-up duration table and formats the win amount with its own cash flag.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HotShotProgressiveDualWheelHDSlotCelebrations : HydraSlotCelebrations
    {
        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;
        private const float _FLOAT_HALF = 0.5f;

        PhantomSprite pSprite_BigWin;
        PhantomSprite pSprite_BigWinIntro;
        PhantomSprite pSprite_BigWinOutro;
        PhantomSprite pSprite_BigWinFire;
        PhantomSample pSample_BigWin;

        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
        /// <summary>
        /// Holds the id from HydraTime.StartTimer, -1 before the first start. The previous id is
        /// passed back in on each start and is used by StopCelebrations to cancel.
        /// </summary>
        int iBigwinTimerID = -1;
        /// <summary>
        /// Kept here because UpdateWinAmount passes it to the number formatter.
        /// </summary>
        bool _bShowAsCash = true;

        public HotShotProgressiveDualWheelHDSlotCelebrations(bool bShowingCash)
            : base(bShowingCash)
        {
            //	Countups
            this.fCountupDurations = new float[] { _FLOAT0, 450f, 900f, 1200f, 1500f, 2400f, 2800f, 3500f, 3700f, 5400f, 6800f, 9800f, 1.55E04f, 2.225E04f, 2.8E04f, 3.4E04f, 3.95E04f, 4.065E04f };


            // The same flag also goes to the base constructor. This copy is what UpdateWinAmount
            // reads.
            ShowAsCash = bShowingCash;
        }

        protected bool ShowAsCash
        {
            get
            {
                return this._bShowAsCash;
            }
            set
            {
                this._bShowAsCash = value;
            }
        }

        /// <summary>
        /// Exposes the protected base lookup unchanged, so it reads the table set in the
        /// constructor.
        /// </summary>
        public float GetCountupDurationPublic(long betAmount, long totalWinAmount)
        {
            return base.GetCountupDuration(betAmount, totalWinAmount);
        }

        /// <summary>
        /// aeBigWin must hold at least AE_BIGWIN_COUNT (3) entries, indexed by the AE_BIGWIN
        /// constants.
        /// </summary>
        public void SetBigWinAssets(AnimatingAEComposition[] aeBigWin, PhantomSample sampleBigWin, PhantomParticleSystem fireBigWin)
        {
            // All four sprites are created at point (0.5, 0.5) with fade 0, so they stay hidden
            // until a celebration queues them in.
            this.pSprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin[HotShotProgressiveDualWheelHDSlotEnums.AE_BIGWIN], _CENTER, _FLOAT0);
            this.pSprite_BigWinIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin[HotShotProgressiveDualWheelHDSlotEnums.AE_BIGWIN_INTRO], _CENTER, _FLOAT0);
            this.pSprite_BigWinOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin[HotShotProgressiveDualWheelHDSlotEnums.AE_BIGWIN_OUTRO], _CENTER, _FLOAT0);

            this.pSprite_BigWinFire = PhantomSpriteFactory.CreateParticleSprite(fireBigWin, _CENTER, _FLOAT0, true, true);
            this.pSample_BigWin = sampleBigWin;
        }

        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            // Any celebration level of 1 or more plays the big win, but never during free spins.
            // StopCelebrations tests the same condition.
            if (this.iCurrentCelebrationLevel >= 1 && this.m_bDoingFreeSpins == false)
            {
                float fStartTimeMS = PhantomUtil.PhantomGetTimeMS();

                this.pSample_BigWin.Play();

                this.pSprite_BigWinIntro.ClearActionsQueue();
                this.pSprite_BigWinIntro.SetFadeLevel(_FLOAT1);
                this.pSprite_BigWinIntro.StartAnimation();
                // After this line fStartTimeMS is now plus the intro length. With a 1500 ms intro,
                // the loop and fire fade in at now + 1500.
                fStartTimeMS += this.pSprite_BigWinIntro.GetAEComp().GetAnimationDuration();

                // Delay winAmount till Big Win Intro has played 
                this.iBigwinTimerID = HydraTime.StartTimer(pSprite_BigWinIntro.GetAEComp().GetAnimationDuration(), false, this.iBigwinTimerID, ShowBigWinText);

                // The intro fades out at the same moment the loop and fire fade in, so one hands
                // off to the other.
                this.pSprite_BigWinIntro.QueueFade(fStartTimeMS, _FLOAT1, _FLOAT0);

                this.pSprite_BigWin.ClearActionsQueue();
                this.pSprite_BigWin.QueueFade(fStartTimeMS, _FLOAT0, _FLOAT1);
                this.pSprite_BigWin.QueueStartAnimation(fStartTimeMS);

                this.pSprite_BigWinFire.ClearActionsQueue();
                this.pSprite_BigWinFire.QueueFade(fStartTimeMS, _FLOAT0, _FLOAT1);
                this.pSprite_BigWinFire.QueueStartAnimation(fStartTimeMS);
            }
        }

        /// <summary>
        /// Timer callback. It only reveals the win amount; the count-up is left to the base.
        /// </summary>
        private void ShowBigWinText()
        {
            this.SetWinAmountFadeLevel(_FLOAT1);
        }

        public override void StopCelebrations()
        {
            base.StopCelebrations();

            if (iCurrentCelebrationLevel >= 1 && m_bDoingFreeSpins == false)
            {
                // Cancels the pending reveal, which matters if the stop comes during the intro.
                HydraTime.StopTimer(this.iBigwinTimerID, true);

                this.pSprite_BigWinIntro.ClearActionsQueue();
                this.pSprite_BigWinIntro.SetFadeLevel(_FLOAT0);

                this.pSprite_BigWin.ClearActionsQueue();
                // Forcing the loop to full means its fade-out always starts from 1, even if the
                // stop comes before it faded in.
                this.pSprite_BigWin.SetFadeLevel(_FLOAT1);

                float fStartTimeMS = PhantomUtil.PhantomGetTimeMS();

                // Little overlap of Big Win outro and the Stop Effects
                fStartTimeMS += 500f;
                this.pSample_BigWin.Stop();
                this.pSprite_WinAmountControl.QueueFade(fStartTimeMS, _FLOAT1, _FLOAT0, _FLOAT0);

                this.pSprite_BigWin.QueueStopAnimation(fStartTimeMS);
                this.pSprite_BigWin.QueueFade(fStartTimeMS, _FLOAT1, _FLOAT0);

                // Clears a fade-in that may still be queued from the start, so it can't run after
                // this fade-out.
                this.pSprite_BigWinFire.ClearActionsQueue();
                this.pSprite_BigWinFire.QueueStopAnimation(fStartTimeMS);
                this.pSprite_BigWinFire.QueueFade(fStartTimeMS, _FLOAT1, _FLOAT0);

                // The outro fades in as the loop and fire fade out. Its own stop and fade are
                // queued for one outro length later.
                this.pSprite_BigWinOutro.QueueFade(fStartTimeMS, _FLOAT0, _FLOAT1);
                this.pSprite_BigWinOutro.QueueStartAnimation(fStartTimeMS);
                fStartTimeMS += this.pSprite_BigWinOutro.GetAEComp().GetAnimationDuration();

                // Stop AE Comp after its complete fade it out again just to be safe
                this.pSprite_BigWinOutro.QueueStopAnimation(fStartTimeMS);
                this.pSprite_BigWinOutro.QueueFade(fStartTimeMS, _FLOAT1, _FLOAT0);
            }
        }

        /// <summary>
        /// Draws back to front: fire, intro, loop, outro, then the base layers, with the win amount
        /// last so it sits on top.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            // Big Big Win Fire first, they are a background element
            this.pSprite_BigWinFire.Update();
            this.pSprite_BigWinFire.Draw();

            this.pSprite_BigWinIntro.Update();
            this.pSprite_BigWinIntro.Draw();

            this.pSprite_BigWin.Update();
            this.pSprite_BigWin.Draw();

            this.pSprite_BigWinOutro.Update();
            this.pSprite_BigWinOutro.Draw();

            base.DrawMainAreaCelebrations();

            // Update the win accumulator samples etc..
            this.pSample_BigWin.Update();
            this.pSprite_WinAmount.Update();
            this.pSprite_WinAmount.Draw();
        }

        public void PlayFreeSpinMusic(float fadeInDuration)
        {
            // Fades the base free-spins music up to level 100 over fadeInDuration.
            this.pSample_FreeSpinsMusic.SetFadeIn(fadeInDuration, 100.0f);
        }

        protected override void UpdateWinAmount()
        {
            // Does nothing until pSprite_WinAmount exists.
            if (this.pSprite_WinAmount != null)
            {
                // The amount comes from the accumulator in pennies. The third flag is true when
                // m_iBetPerLine is 100 or more (100 gives true, 99 gives false).
                this.pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.m_Accumulator_winAmount.GetCurrentValue(), true, this.m_iBetPerLine >= 100L, true, 1, this.ShowAsCash));
            }
        }

        /// <summary>
        /// Hides the amount first, then resets the accumulator.
        /// </summary>
        public override void ResetWinAmount()
        {
            SetWinAmountFadeLevel(0.0f);
            m_Accumulator_winAmount.Reset();
        }
    }
}
