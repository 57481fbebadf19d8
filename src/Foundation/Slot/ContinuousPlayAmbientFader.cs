/*
 * Plays and fades one ambient sample at a time, driven by the Phantom clock. FadeInSound starts
 * the sample if it is silent, and FadeOutSound only sets up a fade. Both record a single fade
 * through StartFade, and Update applies it frame by frame. Update also fires one pending timed
 * stop set by StopSoundAtTime. Update must be called every frame, or neither fades nor timed stops
 * take effect.
 */
namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Fades a sample that keeps playing: a fade in starts it (looping when asked) and raises its
    /// volume over the fade, a fade out lowers it and stops it at volume 0. One fade runs at a
    /// time; times are in ms of the Phantom clock.
    /// </summary>
    public class ContinuousPlayAmbientFader : IAmbientFader
    {
        /// <summary>
        /// Fallback sample, used whenever a method is passed a null sample.
        /// </summary>
        private readonly PhantomSample pSample;
        /// <summary>
        /// Fade-in target used when the caller passes a playback volume of 0 or less.
        /// </summary>
        private readonly int iVolume;
        /// <summary>
        /// The sample the current fade acts on; a new StartFade replaces it and leaves the old
        /// sample at whatever volume it had reached.
        /// </summary>
        private PhantomSample pSample_Fading;
        private float fFadeStart;
        private float fFadeDuration;
        private float fFromVolume;
        private float fToVolume;
        private bool bFading;
        /// <summary>
        /// -1 means no timed stop is pending; Update checks for a value of 0 or more.
        /// </summary>
        private float fStopTime = -1f;
        private PhantomSample pSample_ToStop;

        public ContinuousPlayAmbientFader(PhantomSample sample, int iVolume = 100, bool bLoops = false)
        {
            pSample = sample;
            this.iVolume = iVolume;
            LoopsWhilePlaying = bLoops;
        }

        public bool LoopsWhilePlaying { get; set; }

        public void StopPreviousFade()
        {
            // Only halts the volume ramp, so the sample keeps playing at its current volume; a
            // pending timed stop is unaffected.
            bFading = false;
        }

        public void FadeInSound(float _fadeStartTime, float _fFadeDuration, PhantomSample _sampleToFade, int _playbackVolume)
        {
            PhantomSample sample = _sampleToFade ?? pSample;
            if (sample == null)
            {
                return;
            }
            // A sample that is already playing is not restarted, so the fade continues from its
            // current volume.
            if (!sample.IsPlaying())
            {
                if (LoopsWhilePlaying)
                {
                    sample.Loop(0f);
                }
                else
                {
                    sample.Play(0f);
                }
            }
            // Fades from the current volume; for example, _playbackVolume 0 with the default
            // iVolume gives a target of 100.
            StartFade(sample, _fadeStartTime, _fFadeDuration, sample.GetVolume(), _playbackVolume > 0 ? _playbackVolume : iVolume);
        }

        public void FadeOutSound(float _fadeStartTime, float _fFadeDuration, PhantomSample _sampleToFade, float _fFadeOutVolume = 0.0f)
        {
            PhantomSample sample = _sampleToFade ?? pSample;
            if (sample == null)
            {
                return;
            }
            // Stopping happens in Update, and only if the fade ends at volume 0 or below; a fade
            // out to 30 leaves the sample playing.
            StartFade(sample, _fadeStartTime, _fFadeDuration, sample.GetVolume(), _fFadeOutVolume);
        }

        public void StopSound(PhantomSample _sampleToStop)
        {
            PhantomSample sample = _sampleToStop ?? pSample;
            if (sample != null)
            {
                sample.Stop();
            }
        }

        public void StopSoundAtTime(float _fStopTime, PhantomSample _sampleToStop)
        {
            // Only one timed stop is kept, so a later call replaces an earlier one.
            fStopTime = _fStopTime;
            pSample_ToStop = _sampleToStop ?? pSample;
        }

        public void Update()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // The timed stop is handled before the fade check, so it fires even when no fade is
            // running.
            if (fStopTime >= 0f && fTime >= fStopTime)
            {
                fStopTime = -1f;
                StopSound(pSample_ToStop);
            }
            // A fade whose start time lies in the future waits here, so fades can be scheduled
            // ahead.
            if (!bFading || fTime < fFadeStart)
            {
                return;
            }
            // Example: start 1000, duration 500, now 1250 gives 0.5, and from 0 to 100 that sets
            // 50; a zero duration jumps straight to the end.
            float fProgress = fFadeDuration > 0f ? (fTime - fFadeStart) / fFadeDuration : 1f;
            if (fProgress >= 1f)
            {
                fProgress = 1f;
                bFading = false;
            }
            float fVolume = fFromVolume + (fToVolume - fFromVolume) * fProgress;
            pSample_Fading.SetVolume(fVolume);
            // Only the final step of a fade can stop the sample, because bFading is cleared only
            // when progress reaches 1.
            if (!bFading && fVolume <= 0f)
            {
                pSample_Fading.Stop();
            }
        }

        private void StartFade(PhantomSample sample, float fStart, float fDuration, float fFrom, float fTo)
        {
            pSample_Fading = sample;
            fFadeStart = fStart;
            fFadeDuration = fDuration;
            fFromVolume = fFrom;
            fToVolume = fTo;
            bFading = true;
        }
    }
}
