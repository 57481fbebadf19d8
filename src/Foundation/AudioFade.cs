/*
 * Coroutines that ramp the attached AudioSource's volume in fixed steps, up from zero to a target
 * or down to zero. The two share flags, so starting one ends the other at its next step.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class AudioFade : MonoBehaviour
    {
        public AudioFade() {}

        /// <summary>
        /// With 1000 ms and 0.05 s, each step changes the volume by 0.05, so a fade from 0 to 1
        /// takes 20 steps.
        /// </summary>
        public float fadeTimeMS = 1000.0f;
        public float updateInterval = 0.05f;
        private bool fadingOut = false;
        private bool fadingIn = false;
        private float desiredVol;

        public void Update() {} // END Update

        public IEnumerator FadeIn(float finalVol)
        {
            fadingIn = true;
            fadingOut = false;
            desiredVol = finalVol;

            AudioSource source = GetComponent<AudioSource>();
            source.volume = 0.0f;

            if (!source.isPlaying)
            {
                source.Play();
            }

            // Stops once the volume reaches desiredVol, which it can overshoot by up to one step.
            while (fadingIn &&
                source.volume < desiredVol)
            {
                source.volume += updateInterval / (fadeTimeMS / 1000.0f);

                yield return new WaitForSeconds(updateInterval);
            }

            fadingIn = false;
        } // END FadeIn

        public IEnumerator FadeOut(bool pauseAfterFade)
        {
            fadingIn = false;
            fadingOut = true;

            AudioSource source = GetComponent<AudioSource>();

            while (fadingOut &&
                source.volume > 0.0f)
            {
                source.volume -= updateInterval / (fadeTimeMS / 1000.0f);

                yield return new WaitForSeconds(updateInterval);
            }

            // Pauses only if no FadeIn cleared fadingOut during the fade.
            if (fadingOut &&
                pauseAfterFade)
            {
                source.Pause();
            }

            fadingOut = false;
        } // END FadeOut
    } // END class
} // END namespace
