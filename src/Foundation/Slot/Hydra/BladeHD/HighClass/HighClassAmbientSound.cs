/*
 * Fades a looping ambient sample in and out. It does this by running fades on a PhantomSprite that
 * is never drawn and copying that sprite's fade level into the sample's volume on each Update.
 * PlayAmbientSound starts or extends playback toward full level, and PauseAmbientSound queues a
 * fade toward zero. Update moves the controller forward, applies the volume, and settles the state
 * to idle or playing once the queued fades finish. When a fade-out check was requested and the
 * play window has passed, Update starts the fade-out itself. The sample loops from construction
 * onward, so silence is only a volume of zero until Cleanup stops it.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HighClassAmbientSound 
    {
        // Begin Hydra created constants.
        private const int _MAX_VOLUME = 100;
        private const int _STATE_IDLE = 1;
        private const int _STATE_PLAYING = 2;
        private const int _STATE_FADE_IN = 3;
        private const int _STATE_FADE_OUT = 4;

        // End Hydra created constants.
        
        float fFadeInDuration;
        float fFadeOutDuration;
        float fPlayDurationBeforeFadeOut;

        PhantomSample pAmbientSample;
        /// <summary>
        /// Used only as a timeline for fade levels between 0 and 1; the class reads its level but
        /// never draws it.
        /// </summary>
        PhantomSprite pAmbientSoundController;

        int iCurrentState;
        /// <summary>
        /// Time in milliseconds after which Update may begin the automatic fade-out; each
        /// PlayAmbientSound call pushes it forward.
        /// </summary>
        float fFadeOutTimestamp;
        bool bNeedFadeOutCheck;

		public HighClassAmbientSound(PhantomSample ambientSample,
            float fadeInDuration,
            float fadeOutDuration,
            float playDurationBeforeFadeOut)
        {
            pAmbientSample = ambientSample;
            fFadeInDuration = fadeInDuration;
            fFadeOutDuration = fadeOutDuration;
            fPlayDurationBeforeFadeOut = playDurationBeforeFadeOut;
            fFadeOutTimestamp = PhantomUtil.PhantomGetTimeMS();

            pAmbientSoundController = new PhantomSprite();
            pAmbientSoundController.SetFadeLevel(0.0f);
            bNeedFadeOutCheck = false;

            // The sample keeps running from here on; whether it can be heard depends only on the
            // volume that Update sets.
            pAmbientSample.Loop();
            iCurrentState = _STATE_IDLE;
        }

        public void PlayAmbientSound(bool fadeOutCheck)
        {
            float timestamp = PhantomUtil.PhantomGetTimeMS();
            bNeedFadeOutCheck = fadeOutCheck;
            switch (iCurrentState) 
            {
                case _STATE_IDLE:
                {
                    pAmbientSoundController.QueueFade(timestamp,
                        0.0f, 1.0f, fFadeInDuration);
                    // Example: with fPlayDurationBeforeFadeOut 5000 at timestamp 10000, the
                    // automatic fade-out becomes eligible after 15000.
                    fFadeOutTimestamp = timestamp + fPlayDurationBeforeFadeOut;
                    iCurrentState = _STATE_FADE_IN;
                    break;
                }

                case _STATE_PLAYING:
                case _STATE_FADE_IN:
                {
                    // Already fading in or playing, so no new fade is queued and only the deadline
                    // is extended.
                    fFadeOutTimestamp = timestamp + fPlayDurationBeforeFadeOut;
                    break;
                }

                case _STATE_FADE_OUT:
                {
                    // Drops the pending fade-out and fades up from the level already reached, so
                    // the volume does not jump.
                    pAmbientSoundController.ClearActionsQueue();
                    pAmbientSoundController.QueueFadeFromCurrent(timestamp,
                        1.0f, fFadeInDuration);
                    fFadeOutTimestamp = timestamp + fPlayDurationBeforeFadeOut;
                    iCurrentState = _STATE_FADE_IN;
                    break;
                }
            }
        }
        

        public void PauseAmbientSound(float fadeOut)
        {
            float timestamp = PhantomUtil.PhantomGetTimeMS();
            switch (iCurrentState)
            {
                // Repeated pauses do nothing here, so a fade-out already running is not restarted.
                case _STATE_IDLE:
                case _STATE_FADE_OUT:
                {
                    // did not play anything yet,
                    // so nothing to pause here.
                    break;
                }

                case _STATE_PLAYING:
                case _STATE_FADE_IN:
                {
                    pAmbientSoundController.ClearActionsQueue();
                    pAmbientSoundController.QueueFadeFromCurrent(timestamp,
                        0.0f, fadeOut);
                    iCurrentState = _STATE_FADE_OUT;
                    // Turns off the automatic check so Update does not pause again once this fade
                    // finishes.
                    bNeedFadeOutCheck = false;

                    break;
                }
            }
        }
        
        public void Update()
        {
            pAmbientSoundController.Update();

            float currentFadeLevel = pAmbientSoundController.GetFadeLevel();
            // Maps the 0..1 fade level onto 0..100, e.g. 0.5 becomes 50.
            float currentAmbientVolume = currentFadeLevel * _MAX_VOLUME;
            pAmbientSample.SetVolume(currentAmbientVolume);

            if (pAmbientSoundController.ActionsComplete())
            {
                // The state changes only when the finished level is exactly 0 or 1; any other
                // final level leaves iCurrentState as it is.
                if (currentFadeLevel == 0.0f)
                {
                    iCurrentState = _STATE_IDLE;
                }
                else if (currentFadeLevel == 1.0f)
                {
                    iCurrentState = _STATE_PLAYING;

                    if (bNeedFadeOutCheck && (PhantomUtil.PhantomGetTimeMS() > fFadeOutTimestamp))
                    {
                        // The automatic fade-out uses the duration set in the constructor, not a
                        // caller-supplied one.
                        PauseAmbientSound(fFadeOutDuration);
                    }
                }
            }
        }

        public void Cleanup()
        {

            // Clears queued fades before stopping, so later Update calls have no pending fade to
            // apply.
            pAmbientSoundController.ClearActionsQueue();
            pAmbientSample.Stop();
        }
    }
}
