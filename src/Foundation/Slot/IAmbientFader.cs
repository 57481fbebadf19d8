/*
 * Contract for fading sounds in and out, stopping them now or at a given time, and looping while
 * playing, with an Update method; each sound is a PhantomSample.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
  public interface IAmbientFader
  {
    bool LoopsWhilePlaying
    {
      get;
      set;
    }
    void StopPreviousFade();
    void FadeOutSound
    (
      float _fadeStartTime,
      float _fFadeDuration,
      PhantomSample _sampleToFade,
      float _fFadeOutVolume = 0.0f
    );
    /// <summary>
    /// Unlike FadeOutSound, this method takes its target volume as an int.
    /// </summary>
    void FadeInSound
    (
      float _fadeStartTime,
      float _fFadeDuration,
      PhantomSample _sampleToFade,
      int _playbackVolume
    );
    void StopSound
    (
      PhantomSample _sampleToStop
    );
    void StopSoundAtTime
    (
      float _fStopTime,
      PhantomSample _sampleToStop
    );
    void Update();
  }
}
