/*
 * Adds a big-win animation and sound, and a cash-or-credit win amount, to the base celebrations.
 * SetBigWinAssets must run first, since the big-win sprite and sample are used with no null check.
 * On celebration level 1 or higher outside free spins, HandleMainAreaCelebrations starts the sound
 * and animation and sets a timer that shows the win text. StopCelebrations cancels that timer and
 * queues the fade-out. DrawMainAreaCelebrations updates and draws the sprites each frame.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BonsaiGardenSlotCelebrations : HydraSlotCelebrations
    {
        PhantomSprite           _sprite_BigWin;
        PhantomSample           _sample_BigWin;
        bool                    _bShowAsCash;

        /// <summary>
        /// Holds the last timer ID, -1 before any timer, so the next StartTimer call gets it back
        /// and StopTimer can cancel it.
        /// </summary>
        int                     iBigwinTimerID = -1;

        public BonsaiGardenSlotCelebrations(bool bShowingCash) : base(bShowingCash)
        {
            _bShowAsCash = bShowingCash;
        }

        public void SetBigWinAssets(AnimatingAEComposition aeBigWin, PhantomSample sampleBigWin)
        {
            // The sprite is placed at the half-way point on both axes.
            PhantomPoint location = new PhantomPoint(0.5f, 0.5f);

            _sprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin, location, 0.0f);
            _sample_BigWin = sampleBigWin;
        }
        
        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            // Big-win effects only run for celebration level 1 and up, and never during free
            // spins; StopCelebrations checks the same condition.
            if (iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins)
            {
                float fStartTime = PhantomUtil.PhantomGetTimeMS();

                _sample_BigWin.Play();

                // ShowBigWinText makes the win amount visible after this delay, so the amount
                // appears a little after the animation starts.
                iBigwinTimerID = HydraTime.StartTimer(300f, false, iBigwinTimerID, ShowBigWinText);

                _sprite_BigWin.ClearActionsQueue();
                _sprite_BigWin.QueueFade(fStartTime, 0f,     1.0f,   0f);
                _sprite_BigWin.QueueStartAnimation(fStartTime);
            }
        }

        void ShowBigWinText() 
        {
            SetWinAmountFadeLevel(1.0f);
        }

        public override void StopCelebrations()
        {
            base.StopCelebrations();

            if (iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins)
            {
                // Stopping the timer first keeps ShowBigWinText from firing after the celebration
                // has ended.
                HydraTime.StopTimer(iBigwinTimerID, true);

                float fStartTime = PhantomUtil.PhantomGetTimeMS();
                // The fade-out and the stop of the animation are queued 500 ms in the future, not
                // applied at once.
                fStartTime += 500f;

                _sample_BigWin.Stop();

                pSprite_WinAmountControl.QueueFade( fStartTime,     1.0f,     0f,         0f );
                _sprite_BigWin.QueueStopAnimation( fStartTime );
                _sprite_BigWin.QueueFade(fStartTime, 1.0f,         0f,   0f);
            }
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            _sprite_BigWin.Update();
            _sprite_BigWin.Draw();

            pSprite_WinAmount.Update();
            pSprite_WinAmount.Draw();
        }

        protected override void UpdateWinAmount()
        {
            if (pSprite_WinAmount != null)
            {
                // The text is built from the accumulator's current value, and one of the
                // formatting flags is set when the bet per line is 100 or more.
                pSprite_WinAmount.SetText( HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, _bShowAsCash) );
            }
        }

        /// <summary>
        /// The win text is hidden, then the accumulator is cleared.
        /// </summary>
        public override void ResetWinAmount()
        {
            SetWinAmountFadeLevel(0f);
            m_Accumulator_winAmount.Reset();
        }
    }
}
