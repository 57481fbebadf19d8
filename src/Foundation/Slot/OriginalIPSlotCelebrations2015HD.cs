/*
 * Extends the base slot celebrations with per-level celebration samples, voice-over and win sample
 * arrays, a graphics mode, an asset map and a bet-level adjustment flag. The Add and Set methods
 * only store or replace these values.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The win celebrations of the 2015 HD original-IP games: the Hydra celebrations plus the
    /// per-level celebration samples, voice-overs, win samples and the art of the game's asset map.
    /// </summary>
    public class OriginalIPSlotCelebrations2015HD : HydraSlotCelebrations, IOriginalIPSlotCelebrations
    {
        protected int iGraphicsMode;
        protected ICelebrationsManagerAssetMap pAssetMap;
        /// <summary>
        /// One sample per celebration level; adding a second one for the same level replaces the
        /// first.
        /// </summary>
        protected readonly Dictionary<int, OriginalIPSlotCelebrationsSample> pDict_CelebrationSamples = new Dictionary<int, OriginalIPSlotCelebrationsSample>();
        protected PhantomSample[] pSamples_Voice;
        protected PhantomSample[] pSamples_Win;
        /// <summary>
        /// Starts true; SetAllowBangUpIndexToChangeBecauseOfBetLevel with no argument also sets it
        /// to true.
        /// </summary>
        protected bool bAllowBangUpIndexToChangeBecauseOfBetLevel = true;

        public OriginalIPSlotCelebrations2015HD(bool showingCash, int iGraphicsMode)
            : base(showingCash)
        {
            this.iGraphicsMode = iGraphicsMode;
        }

        public void AddCelebrationSample(int iCelebrationLevel, OriginalIPSlotCelebrationsSample celSample)
        {
            pDict_CelebrationSamples[iCelebrationLevel] = celSample;
        }

        public void AddCelebrationVoiceSamples(PhantomSample[] samples_Voice)
        {
            pSamples_Voice = samples_Voice;
        }

        public void AddCelebrationWinSamples(PhantomSample[] samples_Win)
        {
            pSamples_Win = samples_Win;
        }

        /// <summary>
        /// One threshold per celebration level, lowest level first.
        /// </summary>
        public void SetThresholds(float[] fThresholds)
        {
            // The array position becomes the level, so thresholds[0] sets level 0. An empty array
            // changes nothing.
            for (int i = 0; i < fThresholds.Length; i++)
            {
                SetThreshold(i, fThresholds[i]);
            }
        }

        public virtual void AddAssetMap(ICelebrationsManagerAssetMap assetMap)
        {
            pAssetMap = assetMap;
        }

        public virtual void AddEffects(int iGraphicsMode)
        {
            // Only stores the mode, replacing the value given to the constructor.
            this.iGraphicsMode = iGraphicsMode;
        }

        public void SetAllowBangUpIndexToChangeBecauseOfBetLevel(bool bShouldUseAdjustment = true)
        {
            bAllowBangUpIndexToChangeBecauseOfBetLevel = bShouldUseAdjustment;
        }
    }
}
