/*
 * Extends the Hydra slot celebrations with three things: a credit tally sprite that mirrors the
 * running win amount, a replaceable stinger sample played when the credit counter loop stops, and
 * a timed mute. MuteBangupAndStinger fades the current counter loop, suppresses the stinger and
 * starts a timer. When the timer fires, UnmuteBangupAndStinger clears the flag and restores the
 * loop volume.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JadeMonkeyHD
{
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.DivisionByZeroChecks, false)]
    public class JadeMonkeyHDCelebrations : HydraSlotCelebrations
    {
        protected PhantomSprite pSprite_TallyCredit;
        protected PhantomSample pSample_Stinger;
        protected bool bIsStingerMuted;
        protected int iMuteTimerID;

        public JadeMonkeyHDCelebrations(bool showingCash, PhantomSprite pTallyCredit) : base(showingCash)
        {
            this.pSprite_TallyCredit = pTallyCredit;
            this.bIsStingerMuted = false;
            // The timer ID is stored once here and handed back to StartTimer on each mute.
            this.iMuteTimerID = HydraTime.InitializeTimer(-1, null);
        }

        public void MuteBangupAndStinger(bool bIsFirstWinningLine, float fDuration)
        {
            this.bIsStingerMuted = true;
            base.GetCounterLoop(this.iCurrentCelebrationLevel).SetFadeOut(100f, bIsFirstWinningLine ? 0 : -1, 0);
            // The level is read again when the timer fires, so the restored loop is the one
            // current at that moment.
            this.iMuteTimerID = HydraTime.StartTimer(fDuration, false, this.iMuteTimerID, UnmuteBangupAndStinger);
        }

        public void SetCustomStinger(PhantomSample stinger)
        {
            this.pSample_Stinger = stinger;
        }

        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();
            if (!this.bIsStingerMuted)
            {
                // SetCustomStinger must have supplied a sample before this unmuted path runs.
                this.pSample_Stinger.Play();
            }
        }

        public void UnmuteBangupAndStinger()
        {
            this.bIsStingerMuted = false;
            base.GetCounterLoop(this.iCurrentCelebrationLevel).SetVolume(100f);
        }

        protected override void UpdateWinAmount()
        {
            base.UpdateWinAmount();
            // The third flag is true from 100 pennies per line upward, so a bet of 100 sets it and
            // 99 does not.
            this.pSprite_TallyCredit.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.m_Accumulator_winAmount.GetCurrentValue(), true, this.m_iBetPerLine >= 100L, true, 1, true));
        }
    }
}
