/*
 * Waits until the attached AudioSource's playback crosses into its next beat, polling every 0.05
 * s, then stops the source and plays stingerClip once.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class AudioStinger : MonoBehaviour
    {
        public AudioStinger() {}

        public AudioClip stingerClip;
        public float bpm;

        public void Update() {} // END Update

        public IEnumerator DoStinger()
        {
            AudioSource source = GetComponent<AudioSource>();

            // The beat index is time multiplied by beats per second: at 120 bpm and 2.3 s it is 4,
            // so the loop waits until 2.5 s.
            int startingBeat = (int)((source.time) * (bpm / 60.0f));
            int currentBeat = (int)((source.time) * (bpm / 60.0f));

            while (currentBeat <= startingBeat)
            {
                currentBeat = (int)((source.time) * (bpm / 60.0f));
                yield return new WaitForSeconds(0.05f);
            }

            source.Stop();
            source.PlayOneShot(stingerClip);
        } // END DoStinger
    } // END class
} // END namespace
