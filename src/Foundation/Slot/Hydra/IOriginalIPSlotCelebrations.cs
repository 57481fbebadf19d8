/*
 * Declares how a celebrations component is configured. It takes free-spin music, bang-up and
 * stinger samples, per-level celebration samples, voice and win samples, win amounts with count-up
 * durations, thresholds, an asset map and graphics-mode effects.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IOriginalIPSlotCelebrations
    {
        void InitFreeSpinSamples(PhantomSample sample_FSMusic, PhantomSample sample_Bangup, PhantomSample sample_Stinger);
        void AddCelebrationSample(int iCelebrationLevel, OriginalIPSlotCelebrationsSample celSample);
        void AddCelebrationVoiceSamples(PhantomSample[] samples_Voice);
        void SetWinAmountsAndCountupDurations(int[] iWinAmounts, float[] fCountupDurations);
        void SetThresholds(float[] fThresholds);
        void AddAssetMap(ICelebrationsManagerAssetMap assetMap);
        void AddEffects(int iGraphicsMode);
        void AddCelebrationWinSamples(PhantomSample[] samples_Win);
        /// <summary>
        /// Called with no argument, this passes true.
        /// </summary>
        void SetAllowBangUpIndexToChangeBecauseOfBetLevel(bool bShouldUseAdjustment = true);
    }
}
