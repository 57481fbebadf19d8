namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Plays a game's ambient music loop: fades it in, fades it out, or plays it for a while and
    /// fades it out (times in ms of the Phantom clock). The fades go through FadeController.
    /// </summary>
    public class AmbientMusicController
    {
        private readonly PhantomSample pSample_Ambience;
        private readonly float fFadeInDuration;
        private readonly float fFadeOutDuration;
        private readonly int iVolume;
        private readonly bool bFadeOutAfterPlayback;
        private float fFadeOutTime = -1f;

        public AmbientMusicController(PhantomSample sample, float fFadeInDuration, float fFadeOutDuration, bool bLoops = true,
            int iVolume = 100, float fPlayBackDurationBeforeFadingOut = 0f, bool bFadeOutAfterPlayback = false)
        {
            pSample_Ambience = sample;
            this.fFadeInDuration = fFadeInDuration;
            this.fFadeOutDuration = fFadeOutDuration;
            this.iVolume = iVolume;
            this.bFadeOutAfterPlayback = bFadeOutAfterPlayback;
            PlayBackDurationBeforeFadingOut = fPlayBackDurationBeforeFadingOut;
            FadeController = new ContinuousPlayAmbientFader(sample, iVolume, bLoops);
        }

        /// <summary>
        /// Does the fading of the sample.
        /// </summary>
        public IAmbientFader FadeController { get; set; }

        /// <summary>
        /// How long (ms) the sample plays at full volume before FadeInThenFadeOutAmbientSample fades it out.
        /// </summary>
        public float PlayBackDurationBeforeFadingOut { get; set; }

        public void FadeInAmbience()
        {
            fFadeOutTime = -1f;
            FadeController.StopPreviousFade();
            FadeController.FadeInSound(PhantomUtil.PhantomGetTimeMS(), fFadeInDuration, pSample_Ambience, iVolume);
        }

        /// <summary>
        /// Fades in, and fades out again once PlayBackDurationBeforeFadingOut has passed (each call
        /// while playing pushes the fade-out back).
        /// </summary>
        public void FadeInThenFadeOutAmbientSample()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (fFadeOutTime < 0f)
            {
                FadeController.StopPreviousFade();
                FadeController.FadeInSound(fTime, fFadeInDuration, pSample_Ambience, iVolume);
            }
            fFadeOutTime = fTime + fFadeInDuration + PlayBackDurationBeforeFadingOut;
        }

        public void FadeOutAmbience()
        {
            FadeOutAmbienceOverDuration(fFadeOutDuration);
        }

        public void FadeOutAmbienceOverDuration(float fDuration)
        {
            fFadeOutTime = -1f;
            FadeController.StopPreviousFade();
            FadeController.FadeOutSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_Ambience);
        }

        public void StopAmbientMusic()
        {
            fFadeOutTime = -1f;
            FadeController.StopPreviousFade();
            FadeController.StopSound(pSample_Ambience);
        }

        public void Update()
        {
            if (fFadeOutTime >= 0f && PhantomUtil.PhantomGetTimeMS() >= fFadeOutTime)
            {
                FadeOutAmbience();
            }
            FadeController.Update();
        }
    }
}
